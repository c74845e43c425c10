/*
 * Writes and reads rows of the CandidateBaseInfo table, keyed by BaseInfoId, with parameterised
 * SQL text sent through SqlHelper. Add inserts a row and returns its identity, and Update
 * overwrites every column of the row with the given key. Delete marks the row with IsDel=1 instead
 * of removing it. GetModel reads one unmarked row and turns it into a Model.CandidateBaseInfo
 * through FillModel. Null strings are written as empty strings, so text saved here is never NULL,
 * while null times become SQL NULL.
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
    /// 数据访问类:CandidateBaseInfo
    /// </summary>
    public class CandidateBaseInfo
    {
        /// <summary>
        /// Holds no fields; all state lives in the database reached through ConnectString.Alnelia.
        /// </summary>
        public CandidateBaseInfo()
        { }

        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Model.CandidateBaseInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into CandidateBaseInfo(");
            strSql.Append("IsDel,CreateTime,ModifyTime,UserInfoId,Name,Gender,Bright,Introduce,Education,Experience,JobStatus");
            strSql.Append(") values (");
            strSql.Append("@IsDel,@CreateTime,@ModifyTime,@UserInfoId,@Name,@Gender,@Bright,@Introduce,@Education,@Experience,@JobStatus");
            strSql.Append(") ");
            // Batched with the insert so the scalar result is the @@IDENTITY value, the last
            // identity generated in the session.
            strSql.Append(";select @@IDENTITY");
            // Array order must match the indexes assigned below; for example, index 4 is @Name and
            // index 10 is @JobStatus. Name, Bright and Introduce are declared as NVarChar of 20,
            // 200 and 4000 characters.
            SqlParameter[] parameters = {
					new SqlParameter("@IsDel", SqlDbType.Bit,1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@ModifyTime", SqlDbType.DateTime),
					new SqlParameter("@UserInfoId", SqlDbType.Int,4),
					new SqlParameter("@Name", SqlDbType.NVarChar,20),
					new SqlParameter("@Gender", SqlDbType.Int,4),
					new SqlParameter("@Bright", SqlDbType.NVarChar,200),
					new SqlParameter("@Introduce", SqlDbType.NVarChar,4000),
					new SqlParameter("@Education", SqlDbType.Int,4),
					new SqlParameter("@Experience", SqlDbType.Int,4),
					new SqlParameter("@JobStatus", SqlDbType.Int,4)};
            parameters[0].Value = model.IsDel;
            // A null time is sent as DBNull.Value so the column stores NULL.
            if (model.CreateTime != null)
            {
                parameters[1].Value = model.CreateTime;
            }
            else
            {
                parameters[1].Value = DBNull.Value;
            }

            if (model.ModifyTime != null)
            {
                parameters[2].Value = model.ModifyTime;
            }
            else
            {
                parameters[2].Value = DBNull.Value;
            }
            parameters[3].Value = model.UserInfoId;
            // Null strings become empty strings, so Name, Bright and Introduce are stored as ''
            // and FillModel reads them back as empty rather than null.
            parameters[4].Value = model.Name ?? "";
            parameters[5].Value = model.Gender;
            parameters[6].Value = model.Bright ?? "";
            parameters[7].Value = model.Introduce ?? "";
            parameters[8].Value = model.Education;
            parameters[9].Value = model.Experience;
            parameters[10].Value = model.JobStatus;

            object obj = SqlHelper.ExecuteScalar(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            // No scalar gives 0; otherwise the numeric identity is converted to int.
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
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.CandidateBaseInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update CandidateBaseInfo set ");
            strSql.Append(" IsDel = @IsDel , ");
            strSql.Append(" CreateTime = @CreateTime , ");
            strSql.Append(" ModifyTime = @ModifyTime , ");
            strSql.Append(" UserInfoId = @UserInfoId , ");
            strSql.Append(" Name = @Name , ");
            strSql.Append(" Gender = @Gender , ");
            strSql.Append(" Bright = @Bright , ");
            strSql.Append(" Introduce = @Introduce , ");
            strSql.Append(" Education = @Education , ");
            strSql.Append(" Experience = @Experience , ");
            strSql.Append(" JobStatus = @JobStatus  ");
            // The row is picked by BaseInfoId with no IsDel condition, so a soft-deleted row is
            // updated too. Writing IsDel from the model can clear the mark, and CreateTime is
            // overwritten as well.
            strSql.Append(" where BaseInfoId=@BaseInfoId ");
            // @BaseInfoId comes first here though it is last in the SQL. SqlClient binds
            // parameters by name, so only the index assignments below have to agree with this
            // array.
            SqlParameter[] parameters = {
					new SqlParameter("@BaseInfoId", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@ModifyTime", SqlDbType.DateTime),
					new SqlParameter("@UserInfoId", SqlDbType.Int,4),
					new SqlParameter("@Name", SqlDbType.NVarChar,20),
					new SqlParameter("@Gender", SqlDbType.Int,4),
					new SqlParameter("@Bright", SqlDbType.NVarChar,200),
					new SqlParameter("@Introduce", SqlDbType.NVarChar,4000),
					new SqlParameter("@Education", SqlDbType.Int,4),
					new SqlParameter("@Experience", SqlDbType.Int,4),
					new SqlParameter("@JobStatus", SqlDbType.Int,4)};
            parameters[0].Value = model.BaseInfoId;
            parameters[1].Value = model.IsDel;
            if (model.CreateTime != null)
            {
                parameters[2].Value = model.CreateTime;
            }
            else
            {
                parameters[2].Value = DBNull.Value;
            }
            if (model.ModifyTime != null)
            {
                parameters[3].Value = model.ModifyTime;
            }
            else
            {
                parameters[3].Value = DBNull.Value;
            }
            parameters[4].Value = model.UserInfoId;
            // Same empty-string rule as Add, so an update never writes NULL into these text
            // columns.
            parameters[5].Value = model.Name ?? "";
            parameters[6].Value = model.Gender;
            parameters[7].Value = model.Bright ?? "";
            parameters[8].Value = model.Introduce ?? "";
            parameters[9].Value = model.Education;
            parameters[10].Value = model.Experience;
            parameters[11].Value = model.JobStatus;

            int rows = SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            // True when a row with the key exists; an unknown BaseInfoId gives false.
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
        public bool Delete(int BaseInfoId)
        {

            StringBuilder strSql = new StringBuilder();
            // Soft delete: the row is kept with IsDel=1, and GetModel stops returning it.
            strSql.Append("Update CandidateBaseInfo set IsDel=1 ");
            strSql.Append(" where BaseInfoId=@BaseInfoId ");
            SqlParameter[] parameters = {
					new SqlParameter("@BaseInfoId", SqlDbType.Int,4)			};
            parameters[0].Value = BaseInfoId;

            int rows = SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            // True for any existing id, including one already marked, because the update still
            // matches the row.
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
        public Model.CandidateBaseInfo GetModel(int BaseInfoId)
        {

            Model.CandidateBaseInfo model = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select BaseInfoId, IsDel, CreateTime, ModifyTime, UserInfoId, Name, Gender, Bright, Introduce, Education, Experience, JobStatus  ");
            strSql.Append("  from CandidateBaseInfo ");
            // IsDel=0 hides rows marked by Delete, so such ids return null.
            strSql.Append(" where BaseInfoId=@BaseInfoId and IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@BaseInfoId", SqlDbType.Int,4)			};
            parameters[0].Value = BaseInfoId;

            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
            {

                // Only the first row is mapped; with no match, null is returned.
                if (dataReader.Read())
                {
                    model= FillModel(dataReader);
                }
            }
            return model;
       

        }


        /// <summary>
        /// Builds a new Model.CandidateBaseInfo from the current reader row. GetOrdinal finds each
        /// column by name and throws for a name absent from the result, so all twelve names must
        /// stay in GetModel's select list. A NULL value is skipped and leaves the model's default
        /// in place. The string columns use an ordinal test and the others a GetValue comparison,
        /// but in both forms IsDBNull decides whether the value is copied.
        /// </summary>
        private Model.CandidateBaseInfo FillModel(SqlDataReader dataReader)
        {
            Model.CandidateBaseInfo model = new Model.CandidateBaseInfo();
            int ordinal;
            ordinal = dataReader.GetOrdinal("BaseInfoId");
            if (dataReader.GetValue(ordinal) != DBNull.Value && !dataReader.IsDBNull(ordinal))
            {
                model.BaseInfoId = dataReader.GetInt32(ordinal);
            }
            ordinal = dataReader.GetOrdinal("IsDel");
            // IsDel is read with GetBoolean, matching the Bit parameter used when writing it.
            if (dataReader.GetValue(ordinal) != DBNull.Value && !dataReader.IsDBNull(ordinal))
            {
                model.IsDel = dataReader.GetBoolean(ordinal);
            }
            ordinal = dataReader.GetOrdinal("CreateTime");
            if (dataReader.GetValue(ordinal) != DBNull.Value && !dataReader.IsDBNull(ordinal))
            {
                model.CreateTime = dataReader.GetDateTime(ordinal);
            }
            ordinal = dataReader.GetOrdinal("ModifyTime");
            if (dataReader.GetValue(ordinal) != DBNull.Value && !dataReader.IsDBNull(ordinal))
            {
                model.ModifyTime = dataReader.GetDateTime(ordinal);
            }
            ordinal = dataReader.GetOrdinal("UserInfoId");
            if (dataReader.GetValue(ordinal) != DBNull.Value && !dataReader.IsDBNull(ordinal))
            {
                model.UserInfoId = dataReader.GetInt32(ordinal);
            }
            ordinal = dataReader.GetOrdinal("Name");
            // A row written by Add or Update holds '' rather than NULL here, so Name comes back as
            // an empty string, not null.
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.Name = dataReader.GetString(ordinal);
            }
            ordinal = dataReader.GetOrdinal("Gender");
            if (dataReader.GetValue(ordinal) != DBNull.Value && !dataReader.IsDBNull(ordinal))
            {
                model.Gender = dataReader.GetInt32(ordinal);
            }
            ordinal = dataReader.GetOrdinal("Bright");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.Bright = dataReader.GetString(ordinal);
            }
            ordinal = dataReader.GetOrdinal("Introduce");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.Introduce = dataReader.GetString(ordinal);
            }
            ordinal = dataReader.GetOrdinal("Education");
            if (dataReader.GetValue(ordinal) != DBNull.Value && !dataReader.IsDBNull(ordinal))
            {
                model.Education = dataReader.GetInt32(ordinal);
            }
            ordinal = dataReader.GetOrdinal("Experience");
            if (dataReader.GetValue(ordinal) != DBNull.Value && !dataReader.IsDBNull(ordinal))
            {
                model.Experience = dataReader.GetInt32(ordinal);
            }
            ordinal = dataReader.GetOrdinal("JobStatus");
            if (dataReader.GetValue(ordinal) != DBNull.Value && !dataReader.IsDBNull(ordinal))
            {
                model.JobStatus = dataReader.GetInt32(ordinal);
            }
            return model;
        }

        #endregion
    }
}
