/*
 * Data access for the JobCandidate table, whose rows pair a JobId with a TalentId from the talent
 * pool, using SqlHelper and the ConnectString.Alnelia database. Besides single-row add, update,
 * soft delete and lookup, it offers an existence check for a job and talent pair. It also has two
 * paged listings, one per job and one per owning user, which join in the candidate's Experience
 * and the Position of the work experience with Order 1. The paged listings send a two-statement
 * batch and read two result sets: the page rows, then the total count. Every row passes through
 * FillModel, which checks each column name with SqlHelper.ExistsColumn before reading it.
 * FillJobCandidate then adds the two joined columns on top.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using Alnelia.Framework;//Please add references
namespace Alnelia.ServerSide.DAL
{
	/// <summary>
	/// 数据访问类:JobCandidate
	/// </summary>
	public class JobCandidate
	{
        #region ExtensionMethod
        /// <summary>
        /// Returns true when a non-deleted JobCandidate row links the given JobId and TalentId. The
        /// subquery's where clause refers only to the outer alias jc, so for each outer row the
        /// EXISTS holds exactly when that row itself matches. The outer COUNT(*) is therefore the
        /// number of matching rows.
        /// </summary>
        public bool Exists(int JobId, int TalentId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select COUNT(*) from JobCandidate as jc  ");
            strSql.Append(" where Exists ( select JobCandidateId from JobCandidate where jc.JobId = @JobId and jc.[TalentId] = @TalentId and jc.IsDel = 0 ) ");
            SqlParameter[] parameters = {
					new SqlParameter("@JobId",  SqlDbType.Int,4),
                    new SqlParameter("@TalentId",  SqlDbType.Int,4)
            };
            parameters[0].Value = JobId;
            parameters[1].Value = TalentId;

            object count = SqlHelper.ExecuteScalar(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            // COUNT(*) comes back as an SQL int, so the unboxing cast matches the boxed type. Any
            // count above zero means the pair is present.
            if ((int)count > 0)
            {
                return true;
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// Returns one page of non-deleted candidates for a job, newest CreateTime first, with the
        /// total number of matching rows. Only candidates whose talent-pool entry is not deleted
        /// are included. Work experience and base info are left joins, so Position and Experience
        /// come back NULL when those rows are missing.
        /// </summary>
        public Alnelia.Framework.BaseStandardModelItem<Alnelia.ServerSide.Model.JobCandidate> GetJobCandidateWithJobId(int pageIndex, int pageSize, int jobId)
        {
            Alnelia.Framework.BaseStandardModelItem<Alnelia.ServerSide.Model.JobCandidate> baseModel = new BaseStandardModelItem<Model.JobCandidate>();
            // pagecount receives the page size, not a number of pages. rowcount is filled from the
            // second result set below.
            baseModel.pageindex = pageIndex;
            baseModel.pagecount = pageSize;
            List<Alnelia.ServerSide.Model.JobCandidate> list = new List<Alnelia.ServerSide.Model.JobCandidate>();

            // This from and where text is inserted into both the paged select and the count. The
            // total therefore counts exactly the rows that the paging numbers.
            string tableName = @" from JobCandidate jc with(nolock) 
                                     inner join dbo.TalentPool as tal with(nolock) on tal.TalentId = jc.TalentId and tal.IsDel =0
                                     left join WorkExperience w with(nolock) on w.BaseInfoId = tal.CandidateId and w.[Order] =1
                                     left join CandidateBaseInfo c with(nolock) on c.BaseInfoId = tal.CandidateId
                                     where jc.JobId=@JobId and jc.IsDel=0 ";

            // pageIndex is one-based: the window runs from (pageIndex - 1) * pageSize + 1 to
            // pageIndex * pageSize. For example, pageIndex 3 with pageSize 10 returns rows 21 to
            // 30, and pageIndex 0 or lower gives a window with no rows. The window bounds are
            // concatenated as integers, while @JobId is a parameter used by both statements.
            string sqlString = string.Format(@"select * from ( select jc.*,w.Position,c.Experience
            ,ROW_NUMBER() OVER (order by jc.CreateTime desc) as ROW 
            {0} ) T Where ROW BETWEEN " + ((pageIndex - 1) * pageSize + 1) + " and " + (pageIndex * pageSize) + " order by ROW;select  COUNT(0) {0}", tableName);
            SqlParameter[] parameters = {
					new SqlParameter("@JobId", SqlDbType.Int,4)};
            parameters[0].Value = jobId;

            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, sqlString, parameters))
            {
                // The first result set holds the page rows. Each is mapped by FillJobCandidate
                // into the jc columns plus Position and Experience.
                while (dataReader.Read())
                {
                    Alnelia.ServerSide.Model.JobCandidate model = FillJobCandidate(dataReader);
                    if (model != null)
                    {
                        list.Add(model);
                    }
                }
                baseModel.list = list;
                // Moves to the second result set, the single COUNT row. If no row can be read,
                // rowcount keeps its default.
                dataReader.NextResult();
                if (dataReader.Read())
                {
                    baseModel.rowcount = dataReader.GetInt32(0);
                }
            }
            return baseModel;
        }

        /// <summary>
        /// Returns one page of non-deleted candidates across all jobs owned by the given
        /// UserInfoId, newest CreateTime first, with the total count. Every join here is inner. A
        /// candidate is left out unless its talent-pool entry is not deleted and it has both a
        /// CandidateBaseInfo row and a WorkExperience row with Order 1.
        /// </summary>
        public Alnelia.Framework.BaseStandardModelItem<Alnelia.ServerSide.Model.JobCandidate> GetJobCandidateWithUserInfoId(int pageIndex, int pageSize, int userInfoId)
        {
            Alnelia.Framework.BaseStandardModelItem<Alnelia.ServerSide.Model.JobCandidate> baseModel = new BaseStandardModelItem<Model.JobCandidate>();
            baseModel.pageindex = pageIndex;
            baseModel.pagecount = pageSize;
            List<Alnelia.ServerSide.Model.JobCandidate> list = new List<Alnelia.ServerSide.Model.JobCandidate>();
            // A full select that already includes the ROW number. It is used twice as a derived
            // table: once filtered to the page window and once wrapped in COUNT(0) for the total.
            // Status and Reason are not in this select list.
            string tableName = @" SELECT distinct jc.[JobCandidateId]
                              ,jc.[JobId]
                              ,jc.[TalentId]
                              ,jc.[SearchId]
                              ,jc.[Tag]
                              ,jc.[IsDel]
                              ,jc.[CreateTime]
                              ,jc.[ModifyTime]
                              ,base.Experience
                              ,work.Position
                              ,ROW_NUMBER() OVER (order by jc.CreateTime desc) as ROW
                          FROM [dbo].[JobCandidate] jc with(nolock) 
                          inner join dbo.JobPosition job with(nolock) on job.JobId = jc.jobId
                          inner join dbo.UserInfo info with(nolock) on info.UserInfoId = job.UserInfoId
                          inner join dbo.TalentPool as tal with(nolock) on tal.TalentId = jc.[TalentId] and tal.IsDel =0
                          inner join dbo.CandidateBaseInfo base with(nolock) on base.BaseInfoId = tal.CandidateId
                          inner join dbo.WorkExperience work with(nolock) on work.BaseInfoId = base.BaseInfoId and work.[Order] = 1
                          where job.UserInfoId = @UserInfoId and jc.IsDel=0
                         ";

            // Uses the same one-based window as the per-job listing, so pageIndex 2 with pageSize
            // 20 selects ROW 21 to 40. @UserInfoId is shared by both statements of the batch.
            string sqlString = string.Format(@"select * from ( {0} ) T Where ROW BETWEEN " + ((pageIndex - 1) * pageSize + 1) + " and " + (pageIndex * pageSize) + " order by ROW;select  COUNT(0) from ({0}) C", tableName);
            SqlParameter[] parameters = {
					new SqlParameter("@UserInfoId", SqlDbType.Int,4)};
            parameters[0].Value = userInfoId;

            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, sqlString, parameters))
            {
                while (dataReader.Read())
                {

                    Alnelia.ServerSide.Model.JobCandidate model = FillJobCandidate(dataReader);
                    if (model != null)
                    {
                        list.Add(model);
                    }
                }
                baseModel.list = list;
                // The second result set is the total count. rowcount keeps its default if no row
                // is read.
                dataReader.NextResult();
                if (dataReader.Read())
                {
                    baseModel.rowcount = dataReader.GetInt32(0);
                }
            }
            return baseModel;
        }

        /// <summary>
        /// Builds the entity from the jc columns with FillModel. It then adds the joined Position
        /// and Experience only when ExistsColumn reports them on the reader.
        /// </summary>
        private Alnelia.ServerSide.Model.JobCandidate FillJobCandidate(SqlDataReader dataReader)
        {
            Alnelia.ServerSide.Model.JobCandidate model = new Alnelia.ServerSide.Model.JobCandidate();
            model = FillModel(dataReader);

            // Position comes from the joined WorkExperience row. A NULL here, as from an unmatched
            // left join, leaves the property unset.
            if (Alnelia.Framework.SqlHelper.ExistsColumn(dataReader, "Position"))
            {
                int iJobAddress = dataReader.GetOrdinal("Position");
                if (iJobAddress >= 0 && !dataReader.IsDBNull(iJobAddress))
                {
                    model.Position = dataReader.GetString(iJobAddress);
                }
            }
            if (Alnelia.Framework.SqlHelper.ExistsColumn(dataReader, "Experience"))
            {
                int iEducation = dataReader.GetOrdinal("Experience");
                if (iEducation >= 0 && !dataReader.IsDBNull(iEducation))
                {
                    model.Experience = dataReader.GetInt32(iEducation);
                }
            }
            return model;
        }
        #endregion  ExtensionMethod
        #region BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Alnelia.ServerSide.Model.JobCandidate model)
        {
            // Inserts a row and returns its identity value from the trailing select, or 0 when the
            // scalar is null. JobCandidateId is not sent because the database assigns it.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into JobCandidate(");
            strSql.Append("ModifyTime,JobId,TalentId,SearchId,Tag,Status,Reason,IsDel,CreateTime");
            strSql.Append(") values (");
            strSql.Append("@ModifyTime,@JobId,@TalentId,@SearchId,@Tag,@Status,@Reason,@IsDel,@CreateTime");
            strSql.Append(") ");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@ModifyTime", SqlDbType.DateTime),
					new SqlParameter("@JobId", SqlDbType.Int,4),
					new SqlParameter("@TalentId", SqlDbType.Int,4),
					new SqlParameter("@SearchId", SqlDbType.Int,4),
					new SqlParameter("@Tag", SqlDbType.Int,4),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@Reason", SqlDbType.NVarChar,4000),
					new SqlParameter("@IsDel", SqlDbType.Bit,1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime)};
            // A null ModifyTime, and likewise a null CreateTime below, is sent as DBNull.Value, so
            // the column is stored as SQL NULL.
            if (model.ModifyTime == null)
            {
                parameters[0].Value = DBNull.Value;
            }
            else
            {
                parameters[0].Value = model.ModifyTime;
            }
            parameters[1].Value = model.JobId;
            parameters[2].Value = model.TalentId;
            parameters[3].Value = model.SearchId;
            parameters[4].Value = model.Tag;
            parameters[5].Value = model.Status;
            // A null Reason is stored as an empty string, not NULL.
            parameters[6].Value = model.Reason ?? "";
            parameters[7].Value = model.IsDel;
            if (model.CreateTime == null)
            {
                parameters[8].Value = DBNull.Value;
            }
            else
            {
                parameters[8].Value = model.CreateTime;
            }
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
        /// 更新一条数据
        /// </summary>
        public bool Update(Alnelia.ServerSide.Model.JobCandidate model)
        {
            // Overwrites every column of the row with this JobCandidateId, including CreateTime
            // and IsDel. A model whose CreateTime is null therefore clears the stored creation
            // time. The row is matched even if it is already soft-deleted. Returns true when at
            // least one row was affected.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update JobCandidate set ");
            strSql.Append(" ModifyTime = @ModifyTime , ");
            strSql.Append(" JobId = @JobId , ");
            strSql.Append(" TalentId = @TalentId , ");
            strSql.Append(" SearchId = @SearchId , ");
            strSql.Append(" Tag = @Tag , ");
            strSql.Append(" Status = @Status , ");
            strSql.Append(" Reason = @Reason , ");
            strSql.Append(" IsDel = @IsDel , ");
            strSql.Append(" CreateTime = @CreateTime  ");
            strSql.Append(" where JobCandidateId=@JobCandidateId ");
            SqlParameter[] parameters = {
					new SqlParameter("@JobCandidateId", SqlDbType.Int,4),
					new SqlParameter("@ModifyTime", SqlDbType.DateTime),
					new SqlParameter("@JobId", SqlDbType.Int,4),
					new SqlParameter("@TalentId", SqlDbType.Int,4),
					new SqlParameter("@SearchId", SqlDbType.Int,4),
					new SqlParameter("@Tag", SqlDbType.Int,4),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@Reason", SqlDbType.NVarChar,4000),
					new SqlParameter("@IsDel", SqlDbType.Bit,1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime)};
            parameters[0].Value = model.JobCandidateId;
            if (model.ModifyTime == null)
            {
                parameters[1].Value = DBNull.Value;
            }
            else
            {
                parameters[1].Value = model.ModifyTime;
            }
            parameters[2].Value = model.JobId;
            parameters[3].Value = model.TalentId;
            parameters[4].Value = model.SearchId;
            parameters[5].Value = model.Tag;
            parameters[6].Value = model.Status;
            parameters[7].Value = model.Reason ?? "";
            parameters[8].Value = model.IsDel;
            if (model.CreateTime == null)
            {
                parameters[9].Value = DBNull.Value;
            }
            else
            {
                parameters[9].Value = model.CreateTime;
            }
            int rows = Alnelia.Framework.SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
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
        public bool Delete(int JobCandidateId)
        {

            // Soft delete: sets IsDel to 1, which hides the row from GetModel, Exists and both
            // paged listings. Returns true whenever the id exists, even if already deleted, and
            // false for an unknown id.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update JobCandidate set IsDel=1 ");
            strSql.Append(" where JobCandidateId=@JobCandidateId ");
            SqlParameter[] parameters = {
					new SqlParameter("@JobCandidateId", SqlDbType.Int,4)			};
            parameters[0].Value = JobCandidateId;

            int rows = Alnelia.Framework.SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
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
        public Alnelia.ServerSide.Model.JobCandidate GetModel(int JobCandidateId)
        {
            // Returns the non-deleted candidate with this id, or null when it is absent or
            // soft-deleted. Position and Experience are not selected here, so they stay unset on
            // the result.
            Alnelia.ServerSide.Model.JobCandidate model = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select JobCandidateId, ModifyTime, JobId, TalentId, SearchId, Tag, Status, Reason, IsDel, CreateTime  ");
            strSql.Append("  from JobCandidate ");
            strSql.Append(" where JobCandidateId=@JobCandidateId and IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@JobCandidateId", SqlDbType.Int,4)			};
            parameters[0].Value = JobCandidateId;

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
        /// 填充DataReader中的资料
        /// </summary>
        private Alnelia.ServerSide.Model.JobCandidate FillModel(SqlDataReader dataReader)
        {
            // Maps the current reader row onto a new entity. The readers passed in select
            // different column sets. GetModel lists ten table columns, the per-job listing uses
            // jc.* plus two joined columns, and the per-user listing omits Status and Reason. Each
            // property is set only when ExistsColumn approves the column and its value is not DB
            // NULL; otherwise it keeps its initial value.
            Alnelia.ServerSide.Model.JobCandidate model = new Alnelia.ServerSide.Model.JobCandidate();

            if (Alnelia.Framework.SqlHelper.ExistsColumn(dataReader, "JobCandidateId"))
            {
                int iJobCandidateId = dataReader.GetOrdinal("JobCandidateId");
                if (!dataReader.IsDBNull(iJobCandidateId))
                {
                    model.JobCandidateId = dataReader.GetInt32(iJobCandidateId);
                }
            }
            if (Alnelia.Framework.SqlHelper.ExistsColumn(dataReader, "ModifyTime"))
            {
                int iModifyTime = dataReader.GetOrdinal("ModifyTime");
                if (!dataReader.IsDBNull(iModifyTime))
                {
                    model.ModifyTime = dataReader.GetDateTime(iModifyTime);
                }
            }
            if (Alnelia.Framework.SqlHelper.ExistsColumn(dataReader, "JobId"))
            {
                int iJobId = dataReader.GetOrdinal("JobId");
                if (!dataReader.IsDBNull(iJobId))
                {
                    model.JobId = dataReader.GetInt32(iJobId);
                }
            }
            if (Alnelia.Framework.SqlHelper.ExistsColumn(dataReader, "TalentId"))
            {
                int iTalentId = dataReader.GetOrdinal("TalentId");
                if (!dataReader.IsDBNull(iTalentId))
                {
                    model.TalentId = dataReader.GetInt32(iTalentId);
                }
            }
            if (Alnelia.Framework.SqlHelper.ExistsColumn(dataReader, "SearchId"))
            {
                int iSearchId = dataReader.GetOrdinal("SearchId");
                if (!dataReader.IsDBNull(iSearchId))
                {
                    model.SearchId = dataReader.GetInt32(iSearchId);
                }
            }
            if (Alnelia.Framework.SqlHelper.ExistsColumn(dataReader, "Tag"))
            {
                int iTag = dataReader.GetOrdinal("Tag");
                if (!dataReader.IsDBNull(iTag))
                {
                    model.Tag = dataReader.GetInt32(iTag);
                }
            }
            if (Alnelia.Framework.SqlHelper.ExistsColumn(dataReader, "Status"))
            {
                int iStatus = dataReader.GetOrdinal("Status");
                if (!dataReader.IsDBNull(iStatus))
                {
                    model.Status = dataReader.GetInt32(iStatus);
                }
            }
            if (Alnelia.Framework.SqlHelper.ExistsColumn(dataReader, "Reason"))
            {
                int iReason = dataReader.GetOrdinal("Reason");
                if (!dataReader.IsDBNull(iReason))
                {
                    model.Reason = dataReader.GetString(iReason);
                }
            }
            if (Alnelia.Framework.SqlHelper.ExistsColumn(dataReader, "IsDel"))
            {
                int iIsDel = dataReader.GetOrdinal("IsDel");
                if (!dataReader.IsDBNull(iIsDel))
                {
                    model.IsDel = dataReader.GetBoolean(iIsDel);
                }
            }
            if (Alnelia.Framework.SqlHelper.ExistsColumn(dataReader, "CreateTime"))
            {
                int iCreateTime = dataReader.GetOrdinal("CreateTime");
                if (!dataReader.IsDBNull(iCreateTime))
                {
                    model.CreateTime = dataReader.GetDateTime(iCreateTime);
                }
            }
            return model;
        }
        #endregion  BasicMethod
	}
}
