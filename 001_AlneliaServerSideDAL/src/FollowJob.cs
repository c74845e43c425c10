/*
 * Maps FollowJob rows, each linking a UserInfoId to a JobId with a creation time and an IsDel
 * flag, to and from the Alnelia database through SqlHelper and ConnectString.Alnelia. Each method
 * builds a parameterized SQL text, binds model fields to SqlParameter entries by array position
 * and runs it in one call, so no state is kept between calls. Delete only raises IsDel, GetModel
 * hides rows whose IsDel is set, and Update can write IsDel either way. FillModel is the
 * row-to-model step that GetModel relies on.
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
    /// 数据访问类:FollowJob
    /// </summary>
    public class FollowJob
    {
        /// <summary>
        /// Inserts a row and returns its generated key; FollowJobId is left out of the insert and
        /// read back afterwards.
        /// </summary>
        public int Add(Alnelia.ServerSide.Model.FollowJob model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into FollowJob(");
            strSql.Append("UserInfoId,JobId,CreateTime,IsDel");
            strSql.Append(") values (");
            strSql.Append("@UserInfoId,@JobId,@CreateTime,@IsDel");
            strSql.Append(") ");
            // @@IDENTITY runs in the same batch and session, so it yields the identity value just
            // created; SQL Server returns it as a numeric type, hence the Convert.ToInt32 below.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@UserInfoId", SqlDbType.Int,4),
					new SqlParameter("@JobId", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
            // Values are assigned by index, so this order must match the parameter array above;
            // reordering one without the other binds values to the wrong columns.
            parameters[0].Value = model.UserInfoId;
            parameters[1].Value = model.JobId;
            // A null CreateTime is sent as DBNull.Value because ADO.NET treats a parameter whose
            // Value is null as not supplied; the column then stores SQL NULL.
            if (model.CreateTime == null)
            {
                parameters[2].Value = DBNull.Value;
            }
            else
            {
                parameters[2].Value = model.CreateTime;
            }
            parameters[3].Value = model.IsDel;

            object obj = SqlHelper.ExecuteScalar(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            // A null scalar maps to 0, which callers can read as no id.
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
        /// Soft delete that sets IsDel=1. It returns true when a row matched, including a row
        /// already flagged, and false only for an unknown id.
        /// </summary>
        public bool Delete(int FollowJobId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update FollowJob set IsDel=1 ");
            strSql.Append(" where FollowJobId=@FollowJobId ");
            SqlParameter[] parameters = {
					new SqlParameter("@FollowJobId", SqlDbType.Int,4)};
            parameters[0].Value = FollowJobId;

            int rows = SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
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
        /// Copies each column into a new model; a NULL column leaves that field at the model's
        /// default. Columns are looked up by name, so the feeding query must select all five.
        /// </summary>
        private Alnelia.ServerSide.Model.FollowJob FillModel(SqlDataReader dataReader)
        {
            Alnelia.ServerSide.Model.FollowJob model = new Alnelia.ServerSide.Model.FollowJob();
            int ordinal;
            ordinal = dataReader.GetOrdinal("FollowJobId");
            if (dataReader.GetValue(ordinal) != DBNull.Value && !dataReader.IsDBNull(ordinal))
                model.FollowJobId = dataReader.GetInt32(ordinal);
            ordinal = dataReader.GetOrdinal("UserInfoId");
            if (dataReader.GetValue(ordinal) != DBNull.Value && !dataReader.IsDBNull(ordinal))
                model.UserInfoId = dataReader.GetInt32(ordinal);
            ordinal = dataReader.GetOrdinal("JobId");
            if (dataReader.GetValue(ordinal) != DBNull.Value && !dataReader.IsDBNull(ordinal))
                model.JobId = dataReader.GetInt32(ordinal);
            ordinal = dataReader.GetOrdinal("CreateTime");
            if (dataReader.GetValue(ordinal) != DBNull.Value && !dataReader.IsDBNull(ordinal))
                model.CreateTime = dataReader.GetDateTime(ordinal);
            ordinal = dataReader.GetOrdinal("IsDel");
            if (dataReader.GetValue(ordinal) != DBNull.Value && !dataReader.IsDBNull(ordinal))
                model.IsDel = dataReader.GetBoolean(ordinal);
            return model;
        }
        /// <summary>
        /// Returns the row only while IsDel is 0, so an unknown id and a flagged row both give
        /// null.
        /// </summary>
        public Alnelia.ServerSide.Model.FollowJob GetModel(int FollowJobId)
        {

            Alnelia.ServerSide.Model.FollowJob model = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select FollowJobId, UserInfoId, JobId, CreateTime, IsDel  ");
            strSql.Append("  from FollowJob ");
            strSql.Append(" where FollowJobId=@FollowJobId and IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@FollowJobId", SqlDbType.Int,4)};
            parameters[0].Value = FollowJobId;

            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
            {
                if (dataReader.Read())
                {
                    model = FillModel(dataReader);
                }
            }
            return model;
        }
        /// <summary>
        /// Overwrites every column of the row matched by FollowJobId, IsDel included, and unlike
        /// GetModel it also matches flagged rows, so passing IsDel false restores one. Returns
        /// whether a row matched.
        /// </summary>
        public bool Update(Alnelia.ServerSide.Model.FollowJob model)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update FollowJob set ");
            strSql.Append(" UserInfoId = @UserInfoId , ");
            strSql.Append(" JobId = @JobId , ");
            strSql.Append(" CreateTime = @CreateTime , ");
            strSql.Append(" IsDel = @IsDel  ");
            strSql.Append(" where FollowJobId=@FollowJobId ");
            SqlParameter[] parameters = {
					new SqlParameter("@FollowJobId", SqlDbType.Int,4),
					new SqlParameter("@UserInfoId", SqlDbType.Int,4),
					new SqlParameter("@JobId", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
            parameters[0].Value = model.FollowJobId;
            parameters[1].Value = model.UserInfoId;
            parameters[2].Value = model.JobId;
            if (model.CreateTime == null)
            {
                parameters[3].Value = DBNull.Value;
            }
            else
            {
                parameters[3].Value = model.CreateTime;
            }
            parameters[4].Value = model.IsDel;

            int rows = SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
