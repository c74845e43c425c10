/*
 * Links a user-info record to industry ids in the UserIndustry table, one row per industry. Add
 * inserts a link and returns its identity. Delete soft-deletes one link by its id, while
 * DeleteWith physically removes every link of a user-info record. GetUserIndustry joins the
 * industry ids of the non-deleted links into a comma-separated string. Reads go through FillModel,
 * which reads the three id columns by name.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Alnelia.Framework;
using Alnelia.ServerSide.Model;

namespace Alnelia.ServerSide.DAL
{
    /// <summary>
    /// 数据访问类:UserIndustry
    /// </summary>
    public class UserIndustry
    {

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Alnelia.ServerSide.Model.UserIndustry model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into UserIndustry(");
            strSql.Append("UserInfoId,IndustryId");
            strSql.Append(") values (");
            strSql.Append("@UserInfoId,@IndustryId");
            strSql.Append(") ");
            // The select @@IDENTITY in the same batch makes ExecuteScalar return the last identity
            // produced in this session, normally the new link's key.
            strSql.Append(";select @@IDENTITY");
            // Only the two link columns are inserted; IsDel is not in the column list, so the new
            // row's IsDel comes from the table definition.
            SqlParameter[] parameters = {
					new SqlParameter("@UserInfoId", SqlDbType.Int,4),
					new SqlParameter("@IndustryId", SqlDbType.Int,4)};
            parameters[0].Value = model.UserInfoId;
            parameters[1].Value = model.IndustryId;

            object obj = SqlHelper.ExecuteScalar(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            // A null scalar yields 0, meaning no key came back; otherwise the numeric identity is
            // converted to int.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int UserIndustryId)
        {

            // Soft delete of one link: only IsDel changes, which hides it from GetModel and
            // GetUserIndustry. Because IsDel is not tested, a repeated call still returns true.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update UserIndustry set IsDel=1 ");
            strSql.Append(" where UserIndustryId=@UserIndustryId ");
            SqlParameter[] parameters = {
					new SqlParameter("@UserIndustryId", SqlDbType.Int,4)			};
            parameters[0].Value = UserIndustryId;

            return SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters) > 0;
        }
        /// <summary>
        ///  删除用户专长
        /// </summary>
        /// <param name="userInfoId"></param>
        public void DeleteWith(int userInfoId)
        {
            // Unlike Delete, this removes the rows outright, both deleted and live ones, for every
            // link of the user-info record. The affected count is discarded, so a call that
            // matches nothing is not reported.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete UserIndustry  ");
            strSql.Append(" where UserInfoId=@UserInfoId ");
            SqlParameter[] parameters = {
					new SqlParameter("@UserInfoId", SqlDbType.Int,4)			};
            parameters[0].Value = userInfoId;

            SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
        }
        /// <summary>
        /// Reads the three id columns by name from the current row, so Read() must already have
        /// returned true; every query in this class selects exactly these columns.
        /// </summary>
        private Alnelia.ServerSide.Model.UserIndustry FillModel(SqlDataReader dataReader)
        {
            Alnelia.ServerSide.Model.UserIndustry model = new Alnelia.ServerSide.Model.UserIndustry();

            int ordinal_UserIndustryId = dataReader.GetOrdinal("UserIndustryId");
            if (ordinal_UserIndustryId >= 0)
            {
                model.UserIndustryId = dataReader.GetInt32(ordinal_UserIndustryId);
            }
            int ordinal_UserInfoId = dataReader.GetOrdinal("UserInfoId");
            if (ordinal_UserInfoId >= 0)
            {
                model.UserInfoId = dataReader.GetInt32(ordinal_UserInfoId);
            }
            int ordinal_IndustryId = dataReader.GetOrdinal("IndustryId");
            if (ordinal_IndustryId >= 0)
            {
                model.IndustryId = dataReader.GetInt32(ordinal_IndustryId);
            }
            return model;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Alnelia.ServerSide.Model.UserIndustry GetModel(int UserIndustryId)
        {

            // Returns null when the id is unknown or the link is soft-deleted; only the first row
            // is mapped.
            Alnelia.ServerSide.Model.UserIndustry model = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select UserIndustryId, UserInfoId, IndustryId  ");
            strSql.Append("  from UserIndustry ");
            strSql.Append(" where UserIndustryId=@UserIndustryId and IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@UserIndustryId", SqlDbType.Int,4)			};
            parameters[0].Value = UserIndustryId;

            SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            try
            {
                if (dataReader.Read())
                {
                    model = FillModel(dataReader);
                }
            }
            finally
            {
                if (dataReader != null) dataReader.Dispose();
            }
            return model;
        }
        /// <summary>
        /// 得到用户专长
        /// </summary>
        /// <param name="userInfoId"></param>
        /// <returns></returns>
        public string GetUserIndustry(int userInfoId)
        {

            // Only the last mapped model is kept in this variable; each row's IndustryId is
            // appended to ids as it is read.
            Alnelia.ServerSide.Model.UserIndustry model = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select UserIndustryId, UserInfoId, IndustryId  ");
            strSql.Append("  from UserIndustry ");
            // Soft-deleted rows are left out, as in GetModel.
            strSql.Append(" where UserInfoId=@UserInfoId and IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@UserInfoId", SqlDbType.Int,4)			};
            parameters[0].Value = userInfoId;
            string ids = string.Empty;
            SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            try
            {
                while (dataReader.Read())
                {
                    model = FillModel(dataReader);
                    ids +=  model.IndustryId + ",";
                }
            }
            finally
            {
                if (dataReader != null) dataReader.Dispose();
            }

            // Rows with IndustryId 3 and 7 build "3,7,", and TrimEnd turns it into "3,7"; with no
            // rows the result is the empty string. The query has no ORDER BY, so the order of the
            // ids is whatever the database returns.
            return ids.TrimEnd(',');
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Alnelia.ServerSide.Model.UserIndustry model)
        {
            // IsDel is not touched, so updating a soft-deleted link keeps it deleted. Returns
            // false when no row has that UserIndustryId.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update UserIndustry set ");
            strSql.Append(" UserInfoId = @UserInfoId , ");
            strSql.Append(" IndustryId = @IndustryId  ");
            strSql.Append(" where UserIndustryId=@UserIndustryId ");
            SqlParameter[] parameters = {
					new SqlParameter("@UserIndustryId", SqlDbType.Int,4),
					new SqlParameter("@UserInfoId", SqlDbType.Int,4),
					new SqlParameter("@IndustryId", SqlDbType.Int,4)};
            parameters[0].Value = model.UserIndustryId;
            parameters[1].Value = model.UserInfoId;
            parameters[2].Value = model.IndustryId;

            return SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters) > 0;
        }
    }
}
