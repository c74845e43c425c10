/*
 * Keeps a user's education entries (school, education id, major, order, start and end dates) in
 * the UserEducation table through parameterized SQL run by SqlHelper. Add inserts and returns the
 * new identity, Update overwrites a row by key, and Delete only sets IsDel; both reads return rows
 * with IsDel=0 alone. GetModel and GetUserEducationList share FillModel, which maps whichever
 * columns the query returned. GetUserEducationList also fills EducationName for each row by
 * converting EducationId to an EducationEnum value and asking EnumHelper for its description.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Alnelia.Framework;
using Alnelia.ServerSide.Model;
using System.Collections.Generic;

namespace Alnelia.ServerSide.DAL
{
    /// <summary>
    /// 数据访问类:UserEducation
    /// </summary>
    public class UserEducation
    {

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Alnelia.ServerSide.Model.UserEducation model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into UserEducation(");
            strSql.Append("UserId,SchoolName,EducationId,Major,OrderNo,StartTime,EndTime,IsDel");
            strSql.Append(") values (");
            strSql.Append("@UserId,@SchoolName,@EducationId,@Major,@OrderNo,@StartTime,@EndTime,@IsDel");
            strSql.Append(") ");
            // The select @@IDENTITY in the same batch makes ExecuteScalar return the last identity
            // produced in this session, which is the new row's key unless another identity insert,
            // such as one from a trigger, happens in that session.
            strSql.Append(";select @@IDENTITY");
            // SchoolName is limited to 500 characters and Major to 50 as sent. The parameters[n]
            // assignments below follow this array's order, with IsDel last, so reordering here
            // means renumbering them.
            SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.Int,4),
					new SqlParameter("@SchoolName", SqlDbType.NVarChar,500),
					new SqlParameter("@EducationId", SqlDbType.Int,4),
					new SqlParameter("@Major", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderNo", SqlDbType.Int,4),
					new SqlParameter("@StartTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
            parameters[0].Value = model.UserId;
            // Null strings become empty strings, so these fields read back as "" rather than null.
            parameters[1].Value = model.SchoolName ?? "";
            parameters[2].Value = model.EducationId;
            parameters[3].Value = model.Major ?? "";
            parameters[4].Value = model.OrderNo;
            // Missing dates go out as DBNull.Value, giving SQL NULL; a null Value would make SQL
            // Server report the parameter as not supplied.
            if (model.StartTime == null)
                parameters[5].Value = DBNull.Value;
            else
                parameters[5].Value = model.StartTime;
            if (model.EndTime == null)
                parameters[6].Value = DBNull.Value;
            else
                parameters[6].Value = model.EndTime;
            parameters[7].Value = model.IsDel;

            // A null scalar yields 0, which callers should read as "no key returned"; otherwise
            // the numeric identity is converted to int.
            object obj = SqlHelper.ExecuteScalar(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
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
        public bool Delete(int UserEducationId)
        {

            // Soft delete: only IsDel changes, which hides the row from both reads. IsDel is not
            // tested in the where clause, so repeating the call on a deleted row still returns
            // true; false means no row has that id.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update UserEducation set IsDel=1 ");
            strSql.Append(" where UserEducationId=@UserEducationId ");
            SqlParameter[] parameters = {
					new SqlParameter("@UserEducationId", SqlDbType.Int,4)			};
            parameters[0].Value = UserEducationId;

            return SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// Maps the reader's current row, so Read() must already have returned true. A property is
        /// set only if its column is in the result set and not NULL; otherwise it keeps the model's
        /// default. EducationName is never set here, so models from GetModel leave it unset.
        /// </summary>
        private Alnelia.ServerSide.Model.UserEducation FillModel(SqlDataReader dataReader)
        {
            Alnelia.ServerSide.Model.UserEducation model = new Alnelia.ServerSide.Model.UserEducation();

            if (SqlHelper.ExistsColumn(dataReader, "UserEducationId"))
            {
                int ordinal = dataReader.GetOrdinal("UserEducationId");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.UserEducationId = dataReader.GetInt32(ordinal);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "UserId"))
            {
                int ordinal = dataReader.GetOrdinal("UserId");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.UserId = dataReader.GetInt32(ordinal);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "SchoolName"))
            {
                int ordinal = dataReader.GetOrdinal("SchoolName");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.SchoolName = dataReader.GetString(ordinal);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "EducationId"))
            {
                int ordinal = dataReader.GetOrdinal("EducationId");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.EducationId = dataReader.GetInt32(ordinal);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "Major"))
            {
                int ordinal = dataReader.GetOrdinal("Major");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.Major = dataReader.GetString(ordinal);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "OrderNo"))
            {
                int ordinal = dataReader.GetOrdinal("OrderNo");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.OrderNo = dataReader.GetInt32(ordinal);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "StartTime"))
            {
                int ordinal = dataReader.GetOrdinal("StartTime");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.StartTime = dataReader.GetDateTime(ordinal);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "EndTime"))
            {
                int ordinal = dataReader.GetOrdinal("EndTime");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.EndTime = dataReader.GetDateTime(ordinal);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "IsDel"))
            {
                int ordinal = dataReader.GetOrdinal("IsDel");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.IsDel = dataReader.GetBoolean(ordinal);
                }
            }
            return model;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Alnelia.ServerSide.Model.UserEducation GetModel(int UserEducationId)
        {

            // Returns null when the id is unknown or the row is soft-deleted; only the first row
            // is mapped.
            Alnelia.ServerSide.Model.UserEducation model = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select UserEducationId, UserId, SchoolName, EducationId, Major, OrderNo, StartTime, EndTime, IsDel  ");
            strSql.Append("  from UserEducation ");
            strSql.Append(" where UserEducationId=@UserEducationId and IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@UserEducationId", SqlDbType.Int,4)			};
            parameters[0].Value = UserEducationId;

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
        /// Returns the user's non-deleted entries in ascending OrderNo, or an empty list when there
        /// are none.
        /// </summary>
        public List<Alnelia.ServerSide.Model.UserEducation> GetUserEducationList(int userId)
        {

            List<Alnelia.ServerSide.Model.UserEducation> list = new List<Alnelia.ServerSide.Model.UserEducation>();
            StringBuilder strSql = new StringBuilder();
            // select * works with FillModel because it looks columns up by name and ignores any it
            // does not know.
            strSql.Append("select *  ");
            strSql.Append("  from UserEducation ");
            strSql.Append(" where UserId=@UserId and IsDel=0 order by OrderNo asc");
            SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.Int,4)			};
            parameters[0].Value = userId;
            SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            try
            {
                while (dataReader.Read())
                {
                    Alnelia.ServerSide.Model.UserEducation model = FillModel(dataReader);

                    // Enum.ToObject accepts any int, including one that matches no named
                    // EducationEnum member, and the cast does not check it. EducationName is
                    // computed here for each row and is not stored in the table.
                    model.EducationName = EnumHelper.GetEnumDescription((EducationEnum)Enum.ToObject(typeof(EducationEnum), model.EducationId));
                    list.Add(model);
                }
            }
            finally
            {
                // Disposing in finally releases the reader even when mapping or the enum lookup
                // throws.
                if (dataReader != null) dataReader.Dispose();
            }
            return list;
        }
        /// <summary>
        /// Overwrites all columns from the model, IsDel included, without testing IsDel in the
        /// where clause, so it can bring a soft-deleted row back. Returns false only when no row
        /// has that UserEducationId.
        /// </summary>
        public bool Update(Alnelia.ServerSide.Model.UserEducation model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update UserEducation set ");
            strSql.Append(" UserId = @UserId , ");
            strSql.Append(" SchoolName = @SchoolName , ");
            strSql.Append(" EducationId = @EducationId , ");
            strSql.Append(" Major = @Major , ");
            strSql.Append(" OrderNo = @OrderNo , ");
            strSql.Append(" StartTime = @StartTime , ");
            strSql.Append(" EndTime = @EndTime , ");
            strSql.Append(" IsDel = @IsDel  ");
            strSql.Append(" where UserEducationId=@UserEducationId ");
            SqlParameter[] parameters = {
					new SqlParameter("@UserEducationId", SqlDbType.Int,4),
					new SqlParameter("@UserId", SqlDbType.Int,4),
					new SqlParameter("@SchoolName", SqlDbType.NVarChar,500),
					new SqlParameter("@EducationId", SqlDbType.Int,4),
					new SqlParameter("@Major", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderNo", SqlDbType.Int,4),
					new SqlParameter("@StartTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
            // The key is at index 0, so every other index here is one higher than in Add.
            parameters[0].Value = model.UserEducationId;
            parameters[1].Value = model.UserId;
            parameters[2].Value = model.SchoolName ?? "";
            parameters[3].Value = model.EducationId;
            parameters[4].Value = model.Major ?? "";
            parameters[5].Value = model.OrderNo;
            if (model.StartTime == null)
                parameters[6].Value = DBNull.Value;
            else
                parameters[6].Value = model.StartTime;
            if (model.EndTime == null)
                parameters[7].Value = DBNull.Value;
            else
                parameters[7].Value = model.EndTime;
            parameters[8].Value = model.IsDel;

            return SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters) > 0;
        }
    }
}
