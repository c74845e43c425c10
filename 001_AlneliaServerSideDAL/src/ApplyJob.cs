/*
 * Reads and writes rows of the ApplyJob table through SqlHelper with parameterised SQL text, and
 * maps each row to a Model.ApplyJob. Add inserts a row and returns its new key. GetModel fetches
 * one row by ApplyJobId and hands it to FillModel. Update rewrites every column of a row, and
 * Delete only sets IsDel to 1. GetModel filters on IsDel=0, so a row marked by Delete is no longer
 * found, while Update still matches that row and can clear the flag again.
 */
using System;
using System.Data;
using Alnelia.Framework;
using System.Data.SqlClient;
using Alnelia.ServerSide.Model;
using System.Linq;
using System.Text;
using System.Linq.Expressions;
namespace Alnelia.ServerSide.DAL
{
	/// <summary>
	/// 数据访问类:ApplyJob
	/// </summary>
	public class ApplyJob
	{
		/// <summary>
		/// Holds no fields; each method builds its own command against ConnectString.Alnelia, so an
		/// instance carries no state between calls.
		/// </summary>
		public ApplyJob()
		{}
        #region  BasicMethod



        public int Add(Model.ApplyJob model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into ApplyJob(");
            strSql.Append("UserInfoId,JobId,Status,CreateTime,ModiyTime,IsDel");
            strSql.Append(") values (");
            strSql.Append("@UserInfoId,@JobId,@Status,@CreateTime,@ModiyTime,@IsDel");
            strSql.Append(") ");
            // Appended to the insert in the same batch so the scalar result is the identity value;
            // @@IDENTITY is the last identity generated in the session, in any scope.
            strSql.Append(";select @@IDENTITY");
            // Array positions must match the indexes assigned below: index 3 is @CreateTime, index
            // 4 is @ModiyTime and index 5 is @IsDel.
            SqlParameter[] parameters = {
					new SqlParameter("@UserInfoId", SqlDbType.Int,4),
					new SqlParameter("@JobId", SqlDbType.Int,4),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@ModiyTime", SqlDbType.DateTime),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
            parameters[0].Value = model.UserInfoId;
            parameters[1].Value = model.JobId;
            parameters[2].Value = model.Status;
            // A null time is sent as DBNull.Value so the column receives SQL NULL; a parameter
            // whose Value is left null is not sent as NULL by SqlClient.
            if (model.CreateTime != null)
            {
                parameters[3].Value = model.CreateTime;
            }
            else
            {
                parameters[3].Value = DBNull.Value;
            }
            if (model.ModiyTime != null)
            {
                parameters[4].Value = model.ModiyTime;
            }
            else
            {
                parameters[4].Value = DBNull.Value;
            }
            parameters[5].Value = model.IsDel;

            object obj = SqlHelper.ExecuteScalar(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            // No scalar gives 0. Otherwise SQL Server returns the identity as a numeric, which
            // Convert.ToInt32 turns into the int key.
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
        /// 得到一个对象实体
        /// </summary>
        public Model.ApplyJob GetModel(int ApplyJobId)
        {

            Model.ApplyJob model = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ApplyJobId, UserInfoId, JobId, Status, CreateTime, ModiyTime, IsDel  ");
            strSql.Append("  from ApplyJob ");
            // IsDel=0 hides soft-deleted rows, so an id passed to Delete earlier yields null here.
            strSql.Append(" where ApplyJobId=@ApplyJobId and IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@ApplyJobId", SqlDbType.Int,4)			};
            parameters[0].Value = ApplyJobId;

            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
            {

                // Only the first row is mapped; with no match, model stays null and null is
                // returned.
                if (dataReader.Read())
                {
                    model = FillModel(dataReader);
                }
            }
            return model;

        }

        /// <summary>
        /// Copies the current reader row into a new Model.ApplyJob. A NULL column is skipped, so
        /// its property keeps the model's default. SqlDataReader.GetOrdinal throws
        /// IndexOutOfRangeException for a name that is not in the result, so every name read here
        /// must stay in GetModel's select list.
        /// </summary>
        private Model.ApplyJob FillModel(SqlDataReader dataReader)
        {
            Model.ApplyJob model = new Model.ApplyJob();
            int ordinal = dataReader.GetOrdinal("ApplyJobId");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.ApplyJobId = dataReader.GetInt32(ordinal);
            }
            ordinal = dataReader.GetOrdinal("UserInfoId");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.UserInfoId = dataReader.GetInt32(ordinal);
            }
            ordinal = dataReader.GetOrdinal("JobId");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.JobId = dataReader.GetInt32(ordinal);
            }
            ordinal = dataReader.GetOrdinal("Status");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.Status = dataReader.GetInt32(ordinal);
            }
            ordinal = dataReader.GetOrdinal("CreateTime");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.CreateTime = dataReader.GetDateTime(ordinal);
            }
            ordinal = dataReader.GetOrdinal("ModiyTime");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.ModiyTime = dataReader.GetDateTime(ordinal);
            }
            ordinal = dataReader.GetOrdinal("IsDel");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.IsDel = dataReader.GetBoolean(ordinal);
            }
            return model;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.ApplyJob model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update ApplyJob set ");
            strSql.Append(" UserInfoId = @UserInfoId , ");
            strSql.Append(" JobId = @JobId , ");
            strSql.Append(" Status = @Status , ");
            strSql.Append(" CreateTime = @CreateTime , ");
            strSql.Append(" ModiyTime = @ModiyTime , ");
            strSql.Append(" IsDel = @IsDel  ");
            // The row is chosen by key with no IsDel condition, so a soft-deleted row is still
            // updated. Every column, CreateTime and IsDel included, is overwritten with the
            // model's values.
            strSql.Append(" where ApplyJobId=@ApplyJobId ");
            SqlParameter[] parameters = {
					new SqlParameter("@ApplyJobId", SqlDbType.Int,4),
					new SqlParameter("@UserInfoId", SqlDbType.Int,4),
					new SqlParameter("@JobId", SqlDbType.Int,4),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@ModiyTime", SqlDbType.DateTime),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
            parameters[0].Value = model.ApplyJobId;
            parameters[1].Value = model.UserInfoId;
            parameters[2].Value = model.JobId;
            parameters[3].Value = model.Status;
            // Same DBNull rule as Add: a null time writes SQL NULL over the stored value.
            if (model.CreateTime != null)
            {
                parameters[4].Value = model.CreateTime;
            }
            else
            {
                parameters[4].Value = DBNull.Value;
            }
            if (model.ModiyTime != null)
            {
                parameters[5].Value = model.ModiyTime;
            }
            else
            {
                parameters[5].Value = DBNull.Value;
            }
            parameters[6].Value = model.IsDel;

            int rows = SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            // True when a row with this ApplyJobId exists; an unknown id gives false.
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
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ApplyJobId)
        {

            StringBuilder strSql = new StringBuilder();
            // Soft delete: the row stays in the table with IsDel=1, and GetModel stops returning
            // it.
            strSql.Append("Update ApplyJob set IsDel=1 ");
            strSql.Append(" where ApplyJobId=@ApplyJobId ");
            SqlParameter[] parameters = {
					new SqlParameter("@ApplyJobId", SqlDbType.Int,4)			};
            parameters[0].Value = ApplyJobId;

            int rows = SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            // True for any existing id, including a row already marked, because SQL Server counts
            // the matched row even when the value does not change.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion
    }
}
