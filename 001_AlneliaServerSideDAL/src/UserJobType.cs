/*
 * Maps rows of the UserJobType table, each linking a UserInfoId to a JobTypeId, to and from
 * Alnelia.ServerSide.Model.UserJobType objects. Each method builds its own parameterized SQL and
 * runs it through SqlHelper against ConnectString.Alnelia, with no state kept between calls.
 * Delete only sets IsDel=1, and both reads skip rows flagged that way, but DeleteWith removes a
 * user's rows outright. FillModel is the single place where reader columns become model
 * properties, shared by GetModel and GetUserJopType.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Alnelia.Framework;
using Alnelia.ServerSide.Model;

namespace Alnelia.ServerSide.DAL
{
    /// <summary>
    /// 数据访问类:UserJobType
    /// </summary>
    public partial class UserJobType
    {
        #region 增加一条数据
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Alnelia.ServerSide.Model.UserJobType model)
        {
            // The insert and the identity query go as one batch, so the new key comes back in the
            // same round trip.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into UserJobType(");
            strSql.Append("UserInfoId,JobTypeId");
            strSql.Append(") values (");
            strSql.Append("@UserInfoId,@JobTypeId");
            strSql.Append(") ");
            // The new UserJobTypeId comes back as the batch's scalar result; IsDel is not in the
            // insert list, so it takes whatever default the table gives it.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@UserInfoId", SqlDbType.Int,4),
					new SqlParameter("@JobTypeId", SqlDbType.Int,4)};
			parameters[0].Value = model.UserInfoId;
			parameters[1].Value = model.JobTypeId;

			// When ExecuteScalar yields null, Add returns 0, so callers can treat 0 as no key.
			object obj = SqlHelper.ExecuteScalar(ConnectString.Alnelia,CommandType.Text,strSql.ToString(),parameters);
            if (obj == null)
            {
                return 0;
            }
            else
            {
                // The identity value arrives as a numeric type, so Convert.ToInt32 is used rather
                // than a direct cast.
                return Convert.ToInt32(obj);
            }
		}
        #endregion

        #region 删除一条数据
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int UserJobTypeId)
        {
            
            StringBuilder strSql=new StringBuilder();
            // Soft delete: the row stays, and GetModel and GetUserJopType stop seeing it because
            // they filter on IsDel=0.
            strSql.Append("Update UserJobType set IsDel=1 ");
            strSql.Append(" where UserJobTypeId=@UserJobTypeId ");
            SqlParameter[] parameters = {
					new SqlParameter("@UserJobTypeId", SqlDbType.Int,4)			};
			parameters[0].Value = UserJobTypeId;

			int rows=SqlHelper.ExecuteNonQuery(ConnectString.Alnelia,CommandType.Text,strSql.ToString(),parameters);
            // An unknown id updates 0 rows and gives false; an already-flagged row still matches
            // and gives true.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
		}

        /// <summary>
        /// 根据用户Id删除他所有的标签信息
        /// </summary>
        /// <param name="userInfoId"></param>
        public void DeleteWith(int userInfoId)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike Delete, this physically removes every row for the user, flagged or not, and
            // reports nothing back.
            strSql.Append("delete UserJobType  ");
            strSql.Append(" where UserInfoId=@UserInfoId ");
            SqlParameter[] parameters = {
					new SqlParameter("@UserInfoId", SqlDbType.Int,4)			};
            parameters[0].Value = userInfoId;

            SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
        }
        #endregion

        #region  Method

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Alnelia.ServerSide.Model.UserJobType GetModel(int UserJobTypeId)
        {
            
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select UserJobTypeId, UserInfoId, JobTypeId  ");
            strSql.Append("  from UserJobType ");
            // Rows with IsDel=1 are treated as absent, so a soft-deleted id returns null.
            strSql.Append(" where UserJobTypeId=@UserJobTypeId and IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@UserJobTypeId", SqlDbType.Int,4)			};
			parameters[0].Value = UserJobTypeId;

			Alnelia.ServerSide.Model.UserJobType model=null;
			using (SqlDataReader dataReader=SqlHelper.ExecuteReader(ConnectString.Alnelia,CommandType.Text,strSql.ToString(),parameters))
			{
				if(dataReader.Read())
				{
					// Only the first row is read; a missing row leaves model null.
					model=FillModel(dataReader);
				}
			}
			return model;
		}

        /// <summary>
        /// Joins the JobTypeId values of all live rows for one user into a comma-separated string,
        /// in whatever order the query returns them since there is no ORDER BY.
        /// </summary>
        public string GetUserJopType(int userInfoId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select UserJobTypeId, UserInfoId, JobTypeId  ");
            strSql.Append("  from UserJobType ");
            strSql.Append(" where UserInfoId=@UserInfoId and IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@UserInfoId", SqlDbType.Int,4)			};
            parameters[0].Value = userInfoId;

            Model.UserJobType model = null;
            string result = string.Empty;
            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
            {
                while (dataReader.Read())
                {
                    model = FillModel(dataReader);
                    // For rows with JobTypeId 3 and 7 this builds "3,7," before the trim.
                    result = result + model.JobTypeId + ",";
                }
            }
            // Drops the trailing comma, so "3,7," becomes "3,7"; with no rows the result stays an
            // empty string.
            return result.TrimEnd(',');
        }

		/// <summary>
		/// 保存数据到数据库
		/// </summary>
		public bool Update(Alnelia.ServerSide.Model.UserJobType model)
		{
			
			StringBuilder strSql=new StringBuilder();
			// IsDel is not touched here, so Update neither restores nor removes a soft-deleted
			// row, and it still matches one.
			strSql.Append("update UserJobType set ");
            strSql.Append(" UserInfoId = @UserInfoId , ");
            strSql.Append(" JobTypeId = @JobTypeId  ");
			strSql.Append(" where UserJobTypeId=@UserJobTypeId ");
			SqlParameter[] parameters = {
					new SqlParameter("@UserJobTypeId", SqlDbType.Int,4),
					new SqlParameter("@UserInfoId", SqlDbType.Int,4),
					new SqlParameter("@JobTypeId", SqlDbType.Int,4)};
			parameters[0].Value = model.UserJobTypeId;
			parameters[1].Value = model.UserInfoId;
			parameters[2].Value = model.JobTypeId;

			int rows=SqlHelper.ExecuteNonQuery(ConnectString.Alnelia,CommandType.Text,strSql.ToString(),parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
		}

        /// <summary>
		/// 得到一个对象实体
		/// </summary>
		private Alnelia.ServerSide.Model.UserJobType FillModel(SqlDataReader dataReader)
		{
			// Looks each column up by name, so the column order in the select list does not
			// matter, but all three columns must be present.
			Alnelia.ServerSide.Model.UserJobType model=new Alnelia.ServerSide.Model.UserJobType();
			int ordinal;
			
			ordinal=dataReader.GetOrdinal("UserJobTypeId");
			if (ordinal>=0 )
			{ 	
				model.UserJobTypeId=dataReader.GetInt32(ordinal);
			}
			ordinal=dataReader.GetOrdinal("UserInfoId");
			if (ordinal>=0 )
			{ 	
				model.UserInfoId=dataReader.GetInt32(ordinal);
			}
            ordinal = dataReader.GetOrdinal("JobTypeId");
			if (ordinal>=0 )
			{ 	
				model.JobTypeId=dataReader.GetInt32(ordinal);
			}
			return model;
		}
		#endregion
	}
}
