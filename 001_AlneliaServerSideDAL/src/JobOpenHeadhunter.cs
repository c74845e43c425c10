/*
 * Reads and writes rows of the JobOpenHeadhunter table, where each row, keyed by OpenId, links a
 * job position (JobPositionId) to an IsDel flag. Each method builds parameterized SQL text and
 * runs it through SqlHelper on the ConnectString.Alnelia connection, and no state is kept between
 * calls. Deletion is soft: both delete methods set IsDel to 1 instead of removing rows, and
 * GetModel reads only rows whose IsDel is 0. GetModel hands the row it reads to FillModel, which
 * copies the columns onto a new model object.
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
    /// 数据访问类:JobOpenHeadhunter
    /// </summary>
    public class JobOpenHeadhunter
    {

        /// <summary>
        /// Marks every row for the given job position as deleted in one statement. It returns false
        /// only when no row has that JobPositionId, because rows already marked still count as
        /// affected.
        /// </summary>
        public bool DeleteWithJobId(int jobId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update JobOpenHeadhunter set IsDel=1 ");
            strSql.Append(" where JobPositionId=@JobId ");
            SqlParameter[] parameters = {
					new SqlParameter("@JobId", SqlDbType.Int,4)			};
            parameters[0].Value = jobId;
            int rowsAffected = SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            if (rowsAffected > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        } 

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Alnelia.ServerSide.Model.JobOpenHeadhunter model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into JobOpenHeadhunter(");
            strSql.Append("JobPositionId,IsDel");
            strSql.Append(") values (");
            strSql.Append("@JobPositionId,@IsDel");
            strSql.Append(") ");
            // The appended select @@IDENTITY makes the batch return the key generated by the
            // insert as its scalar result, so Add returns the new OpenId, or 0 when the scalar
            // comes back null.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@JobPositionId", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
            parameters[0].Value = model.JobPositionId;
            parameters[1].Value = model.IsDel;

            object obj = SqlHelper.ExecuteScalar(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            if (obj == null)
            {
                return 0;
            }
            else
            {
                // @@IDENTITY yields a numeric value rather than an int, so Convert.ToInt32 turns
                // it into the int that the method returns.
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Alnelia.ServerSide.Model.JobOpenHeadhunter model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update JobOpenHeadhunter set ");
            strSql.Append(" JobPositionId = @JobPositionId , ");
            strSql.Append(" IsDel = @IsDel  ");
            // Only OpenId selects the row, and both other columns are overwritten, so calling this
            // with IsDel false restores a row that was soft-deleted. It returns true only when a
            // row with that OpenId exists.
            strSql.Append(" where OpenId=@OpenId ");
            SqlParameter[] parameters = {
					new SqlParameter("@OpenId", SqlDbType.Int,4),
					new SqlParameter("@JobPositionId", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
            // Parameters bind by name, so their order in the array does not have to match their
            // order in the SQL.
            parameters[0].Value = model.OpenId;
            parameters[1].Value = model.JobPositionId;
            parameters[2].Value = model.IsDel;

            int rowsAffected = SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            if (rowsAffected > 0)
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
        public bool Delete(int OpenId)
        {

            StringBuilder strSql = new StringBuilder();
            // The row is kept and only flagged, so Update can bring it back later.
            strSql.Append("Update JobOpenHeadhunter set IsDel=1 ");
            strSql.Append(" where OpenId=@OpenId ");
            SqlParameter[] parameters = {
					new SqlParameter("@OpenId", SqlDbType.Int,4)			};
            parameters[0].Value = OpenId;

            int rowsAffected = SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            if (rowsAffected > 0)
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
        public Alnelia.ServerSide.Model.JobOpenHeadhunter GetModel(int OpenId)
        {

            Alnelia.ServerSide.Model.JobOpenHeadhunter model = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select OpenId, JobPositionId, IsDel  ");
            strSql.Append("  from JobOpenHeadhunter ");
            // The IsDel=0 filter makes a soft-deleted record behave like a missing one, and both
            // cases return null.
            strSql.Append(" where OpenId=@OpenId and IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@OpenId", SqlDbType.Int,4)			};
            parameters[0].Value = OpenId;

            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
            {
                // Only the first returned row is mapped; with no rows, model stays null.
                if (dataReader.Read())
                {
                    model = FillModel(dataReader);
                }
            }
            return model;
        }


        /// <summary>
        /// 对象实体绑定数据
        /// </summary>
        private Alnelia.ServerSide.Model.JobOpenHeadhunter FillModel(SqlDataReader dataReader)
        {
            Alnelia.ServerSide.Model.JobOpenHeadhunter model = new Alnelia.ServerSide.Model.JobOpenHeadhunter();
            // A column holding DBNull is skipped, so that property keeps the default set by the
            // model's constructor instead of throwing on GetInt32 or GetBoolean.
            int ordinal = dataReader.GetOrdinal("OpenId");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.OpenId = dataReader.GetInt32(ordinal);
            }
            ordinal = dataReader.GetOrdinal("JobPositionId");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.JobPositionId = dataReader.GetInt32(ordinal);
            }
            ordinal = dataReader.GetOrdinal("IsDel");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.IsDel = dataReader.GetBoolean(ordinal);
            }
            return model;
        }
    }
}
