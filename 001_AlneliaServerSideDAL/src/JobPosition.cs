/*
 * Reads and writes job postings in the JobPosition table through SqlHelper and the Alnelia
 * connection string, and returns them as Model.JobPosition objects. The single-row reads and the
 * paged lists run their SQL text and pass the open SqlDataReader, one row at a time, to FillModel
 * or to FillJobPositionInfo. FillModel maps the table's own columns, and FillJobPositionInfo adds
 * the joined city, company, user and count columns that only some queries return. Each paged list
 * sends a ROW_NUMBER page query and a COUNT query in one batch and reads their results in that
 * order. Delete only sets IsDel, and all four reads filter out rows where IsDel is set. The class
 * has no fields, so calls share no state.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Alnelia.Framework;
using System.Collections.Generic;


namespace Alnelia.ServerSide.DAL
{
    /// <summary>
    /// 数据访问类:JobPosition
    /// </summary>
    public class JobPosition 
    {


        /// <summary>
        /// 获取职位详情
        /// </summary>
        public Model.JobPosition GetJobInfo(int JobId)
        {
            // Stays null when no row matches, so callers get null for an unknown JobId or for a
            // deleted job, company or user.
            Model.JobPosition model = null;
            StringBuilder strSql = new StringBuilder();
            // The inner joins drop the job entirely if its City, Company, UserInfo or Users row is
            // missing. The aliases CityName, CompanyTag, CompanyStatus, CompanyIsContract and
            // CompanyIsPay must match the names that FillJobPositionInfo looks up, or those fields
            // stay unset.
            strSql.Append(@"
                SELECT j.*
                      ,c.Name CityName
                      ,com.CompanyName
                      ,com.Tag CompanyTag
                      ,com.[Status] CompanyStatus
                      ,com.IsContract CompanyIsContract
                      ,com.IsPay CompanyIsPay
                      ,u.UserInfoId
                      ,u.UserRole
                      ,us.Position
                      ,us.RealName
                      ,us.Phone
                      ,us.Email
                  FROM [dbo].[JobPosition] j with(nolock) 
                  inner join City c with(nolock) on c.CityId = j.CityId
                  inner join Company com with(nolock) on com.CompanyId = j.CompanyId
                  inner join UserInfo u with(nolock) on u.UserInfoId = j.UserInfoId
                  inner join Users us with(nolock) on us.UserId = u.UserId
            ");

            // Filters on IsDel for the job, the company and the UserInfo row only. A deleted City
            // or Users row does not hide the job here, unlike the list queries, which filter those
            // rows in their joins.
            strSql.Append(" where j.JobId=@JobId and j.IsDel=0 and com.IsDel=0 and u.IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@JobId", SqlDbType.Int,4)			};
            // JobId travels as a typed parameter, so this statement is not built from the caller's
            // value.
            parameters[0].Value = JobId;
            // The using block disposes the reader, and with it whatever connection SqlHelper ties
            // to it, once the single row has been mapped.
            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
            {
                // Only the first row is read. JobId is expected to be unique, so any further rows
                // are ignored.
                if (dataReader.Read())
                {
                    model = FillJobPositionInfo(dataReader);
                }
            }
            // The model carries both the table columns from FillModel and the joined contact and
            // company fields from FillJobPositionInfo.
            return model;
        }

        //获取我发布的职位列表
        public BaseStandardModelItem<Model.JobPosition> GetJobPositionWithUser(int pageIndex,int pageSize,int userInfoId)
        {
            // The page wrapper is filled in three steps: the paging inputs now, list after the
            // first result set, and rowcount after the second.
            BaseStandardModelItem<Model.JobPosition> modelList = new BaseStandardModelItem<Model.JobPosition>();
            modelList.pageindex = pageIndex;
            // pagecount receives the page size, not a number of pages.
            modelList.pagecount = pageSize;
            List<Model.JobPosition> list = new List<Model.JobPosition>();
            // One FROM/WHERE fragment is shared by the page query and the count query, so the
            // total always counts the same rows that are paged. City and Education are left joins,
            // so a job with no matching or deleted city or education row still appears with those
            // names null.
            string strwhere = @" FROM [dbo].[JobPosition] as job with(nolock)
                                     inner join dbo.UserInfo as info with(nolock) on info.UserInfoId = job.UserInfoId and info.IsDel=0
                                     inner join dbo.Users as u with (nolock) on u.UserId = info.UserId and u.IsDel=0
                                     inner join dbo.Company as com with(nolock) on com.CompanyId = job.CompanyId and com.IsDel =0
                                     left join dbo.City as city with(nolock) on city.CityId = job.CityId and city.IsDel = 0
                                     left join dbo.Education as edu with(nolock) on edu.EducationId = job.Education and edu.IsDel = 0
                                     where job.UserInfoId=@UserInfoId and job.IsDel =0 ";
                 

            
               // The fragment goes in as {2} twice. {0} and {1} give the inclusive ROW range. For
               // example, pageIndex 3 with pageSize 10 gives rows 21 to 30, and pageIndex 1 gives
               // rows 1 to 10. A pageIndex of 0 or less gives a range that ends at or below 0, so
               // the list is empty.
               StringBuilder strSql = new StringBuilder();
                // Untreated counts this job's JobCandidate rows with Tag=0 and IsDel=0. Rows are
                // numbered newest CreateTime first, and the second statement returns the total row
                // count.
                strSql.Append(string.Format(@"select * from ( SELECT job.*,com.CompanyName,com.IsContract CompanyIsContract,com.Logo,info.UserRole
            ,u.Position UserPosition,city.Name CityName,edu.EducationName EducationName
            ,(select count(0) from JobCandidate where JobId=job.JobId and Tag=0 and IsDel=0) Untreated
            ,ROW_NUMBER() OVER (order by job.CreateTime desc) as ROW 
            {2} ) T Where ROW BETWEEN {0} and {1};select  COUNT(0) {2}", (pageIndex - 1) * pageSize + 1, pageIndex * pageSize, strwhere));

            // @UserInfoId is declared once but used by both statements in the batch, because each
            // one contains the shared WHERE fragment.
            SqlParameter[] parameters = { new SqlParameter("@UserInfoId", SqlDbType.Int, 4) };
            parameters[0].Value = userInfoId;
            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
            {
                // Reads every row of the first result set, which holds at most pageSize rows
                // because of the ROW filter.
                while (dataReader.Read())
                {
                    Model.JobPosition model = FillJobPositionInfo(dataReader);
                    if (model != null) list.Add(model);
                }
                // list is assigned even when it is empty, so callers get an empty list rather than
                // null for a page past the end.
                modelList.list = list;
                // Moves to the second statement's result. Reading the count before draining the
                // page rows would be impossible, because a data reader only moves forward.
                dataReader.NextResult();
                // COUNT always returns one row. If it were missing, rowcount would keep the
                // wrapper's default.
                if (dataReader.Read())
                {
                    modelList.rowcount = dataReader.GetInt32(0);
                }
            }
            // rowcount is the total number of matches across all pages, and list holds only the
            // requested page.
            return modelList;
        }

        /// <summary>
        /// 查询职位列表 where职位名称 职位描述
        /// </summary>
        public BaseStandardModelItem<Model.JobPosition> SearchPosition(int pageIndex, int pageSize, string where)
        {
            // Same paging shape as GetJobPositionWithUser, but over all undeleted jobs, with a
            // caller-supplied condition and a different sort order.
            BaseStandardModelItem<Model.JobPosition> modelList = new BaseStandardModelItem<Model.JobPosition>();
            modelList.pageindex = pageIndex;
            modelList.pagecount = pageSize;
            List<Model.JobPosition> list = new List<Model.JobPosition>();
            // The fragment ends with the open WHERE clause "job.IsDel=0 ". Any text in where is
            // appended directly after it, so where has to begin with a connector such as "and".
            string strwhere = @" FROM [dbo].[JobPosition] as job with(nolock)
                                     inner join dbo.UserInfo as info with(nolock) on info.UserInfoId = job.UserInfoId and info.IsDel=0
                                     inner join dbo.Users as u with (nolock) on u.UserId = info.UserId and u.IsDel=0
                                     inner join dbo.Company as com with(nolock) on com.CompanyId = job.CompanyId and com.IsDel =0  
                                     left join dbo.City as city with(nolock) on city.CityId = job.CityId and city.IsDel = 0
                                     left join dbo.Education as edu with(nolock) on edu.EducationId = job.Education and edu.IsDel = 0                                   
                                     where job.IsDel=0 ";
            // A null where lists every undeleted job. A non-null value becomes part of the SQL
            // text itself, not a parameter.
            if (where != null)
            {
                strwhere += where;
            }
            StringBuilder strSql = new StringBuilder();
            // Rows are numbered by ModifyTime descending, so the most recently changed jobs come
            // first. The column list matches GetJobPositionWithUser's, so FillJobPositionInfo
            // finds the same optional columns.
            strSql.Append(string.Format(@"select * from ( SELECT job.*,com.CompanyName,com.IsContract CompanyIsContract,com.Logo,info.UserRole
            ,u.Position UserPosition,city.Name CityName,edu.EducationName
            ,(select count(0) from JobCandidate where JobId=job.JobId and Tag=0 and IsDel=0) Untreated
            ,ROW_NUMBER() OVER (order by job.ModifyTime desc) as ROW 
            {2} ) T Where ROW BETWEEN {0} and {1};select  COUNT(0) {2}", (pageIndex - 1) * pageSize + 1, pageIndex * pageSize, strwhere));           
            
            // No parameters are passed. Everything the batch needs is already inside the SQL
            // string.
            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString()))
            {
                while (dataReader.Read())
                {
                    Model.JobPosition model = FillJobPositionInfo(dataReader);
                    if (model != null) list.Add(model);
                }
                modelList.list = list;
                // The second result is the COUNT over the same filtered FROM/WHERE, read only
                // after every page row has been consumed.
                dataReader.NextResult();
                if (dataReader.Read())
                {
                    modelList.rowcount = dataReader.GetInt32(0);
                }
            }
            return modelList;
        }
        /// <summary>
        /// 填充职位数据
        /// </summary>
        private Model.JobPosition FillJobPositionInfo(SqlDataReader dataReader)
        {
            // FillModel maps the JobPosition columns first and always returns a new object. The
            // steps below only add the joined columns on top of it.
            Model.JobPosition jobPosition = null;
            jobPosition = FillModel(dataReader);

            // CityName and CompanyName are read without a guard, because all three queries that
            // use this method select them. A query without them would throw here.
            int indexCityName = dataReader.GetOrdinal("CityName");
            if (indexCityName >= 0 && !dataReader.IsDBNull(indexCityName))
            {
                jobPosition.CityName = dataReader.GetString(indexCityName);
            }

            int indexCompanyName = dataReader.GetOrdinal("CompanyName");
            if (indexCompanyName >= 0 && !dataReader.IsDBNull(indexCompanyName))
            {
                jobPosition.CompanyName = dataReader.GetString(indexCompanyName);
            }

            // GetOrdinal throws when the column is absent, and the empty catch turns that into
            // "leave the field unset". Logo comes only from the two list queries, so this block
            // does nothing for GetJobInfo.
            try
            {
                int indexLogo = dataReader.GetOrdinal("Logo");
                if (indexLogo >= 0 && !dataReader.IsDBNull(indexLogo))
                {
                    jobPosition.Logo = dataReader.GetString(indexLogo);
                }
            }
            catch
            { }


            // CompanyTag, CompanyStatus and CompanyIsPay are selected only by GetJobInfo. In the
            // list queries, GetOrdinal fails and the catch leaves these fields unset.
            try
            {
                int indexCompanyTag = dataReader.GetOrdinal("CompanyTag");
                if (indexCompanyTag >= 0 && !dataReader.IsDBNull(indexCompanyTag))
                {
                    jobPosition.CompanyTag = dataReader.GetString(indexCompanyTag);
                }
            }
            catch { }
            try
            {
                int intCompanyStatus = dataReader.GetOrdinal("CompanyStatus");
                if (intCompanyStatus >= 0 && !dataReader.IsDBNull(intCompanyStatus))
                {
                    jobPosition.CompanyStatus = dataReader.GetInt32(intCompanyStatus);
                }
            }
            catch { }
            // CompanyIsContract is aliased in all three queries, so it is normally set. GetBoolean
            // expects a bit column, and a different type would throw and be swallowed here.
            try
            {
                int indexCompanyIsContract = dataReader.GetOrdinal("CompanyIsContract");
                if (indexCompanyIsContract >= 0 && !dataReader.IsDBNull(indexCompanyIsContract))
                {
                    jobPosition.CompanyIsContract = dataReader.GetBoolean(indexCompanyIsContract);
                }
            }
            catch { }
            try
            {
                int indexCompanyIsPay = dataReader.GetOrdinal("CompanyIsPay");
                if (indexCompanyIsPay >= 0 && !dataReader.IsDBNull(indexCompanyIsPay))
                {
                    jobPosition.CompanyIsPay = dataReader.GetBoolean(indexCompanyIsPay);
                }
            }
            catch { }

            // UserRole comes from the UserInfo join in every query that calls this method. The
            // try/catch still lets a reader without it pass.
            try
            {
                int index = dataReader.GetOrdinal("UserRole");
                if (index >= 0 && !dataReader.IsDBNull(index))
                {
                    jobPosition.UserRole = dataReader.GetInt32(index);
                }
            }
            catch { }


            // The contact fields use SqlHelper.ExistsColumn as the presence check instead of
            // try/catch. Only GetJobInfo selects RealName, Position, Phone and Email, so they stay
            // unset for list rows.
            if (SqlHelper.ExistsColumn(dataReader, "RealName"))
            {
                int index = dataReader.GetOrdinal("RealName");
                if (dataReader.GetValue(index) != DBNull.Value)
                {
                    jobPosition.RealName = dataReader.GetString(index);
                }
            }
            // In GetJobInfo, Position is the Users column. The list queries alias that same value
            // as UserPosition, which is read further down.
            if (SqlHelper.ExistsColumn(dataReader, "Position"))
            {
                int indexPosition = dataReader.GetOrdinal("Position");
                if (dataReader.GetValue(indexPosition) != DBNull.Value)
                {
                    jobPosition.Position = dataReader.GetString(indexPosition);
                }
            }

            if (SqlHelper.ExistsColumn(dataReader, "Phone"))
            {
                int indexPhone = dataReader.GetOrdinal("Phone");
                if (dataReader.GetValue(indexPhone) != DBNull.Value)
                {
                    jobPosition.Phone = dataReader.GetString(indexPhone);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "Email"))
            {
                int indexEmail = dataReader.GetOrdinal("Email");
                if (dataReader.GetValue(indexEmail) != DBNull.Value)
                {
                    jobPosition.Email = dataReader.GetString(indexEmail);
                }
            }
            // EducationName is selected only by the list queries, through the left join to
            // Education, so it can be NULL there and stays unset in that case.
            if (SqlHelper.ExistsColumn(dataReader, "EducationName"))
            {
                int indexEducationName = dataReader.GetOrdinal("EducationName");
                if (dataReader.GetValue(indexEducationName) != DBNull.Value)
                {
                    jobPosition.EducationName = dataReader.GetString(indexEducationName);
                }
            }

            // Untreated is the correlated count from the list queries. GetJobInfo does not select
            // it, so the field keeps its default for single-job reads.
            try
            {
                int indexUntreated = dataReader.GetOrdinal("Untreated");
                if (indexUntreated >= 0 && !dataReader.IsDBNull(indexUntreated))
                {
                    jobPosition.Untreated = dataReader.GetInt32(indexUntreated);
                }
            }
            catch { }
            // Holds the poster's Users.Position for list rows, the same value that GetJobInfo puts
            // into Position.
            try
            {
                int indexPosition = dataReader.GetOrdinal("UserPosition");
                if (indexPosition >= 0 && !dataReader.IsDBNull(indexPosition))
                {
                    jobPosition.UserPosition = dataReader.GetString(indexPosition);
                }
            }
            catch { }

            // Never null, because FillModel always builds a new object. Fields whose columns were
            // missing or NULL keep their model defaults.
            return jobPosition;
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Model.JobPosition model)
        {
            // Inserts one row from every writable column and returns the new identity. JobId is
            // not listed, so the database assigns it.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into JobPosition(");
            strSql.Append("CityId,CountryId,Salary,ReactionTime,Experience,Education,Language,LanguageName,ServiceMode,PayModel,JobName,PayPercent,PayMoney,ExpenseReport,OpenModel,Description,Requirement,ReceiptType,ReceiptTitle,ReceiptContent,CreateTime,UserInfoId,ModifyTime,PublishTime,AuditTime,Status,IsDel,CompanyId,Report,Department,Members,Recruitment,ProvinceId");
            strSql.Append(") values (");
            strSql.Append("@CityId,@CountryId,@Salary,@ReactionTime,@Experience,@Education,@Language,@LanguageName,@ServiceMode,@PayModel,@JobName,@PayPercent,@PayMoney,@ExpenseReport,@OpenModel,@Description,@Requirement,@ReceiptType,@ReceiptTitle,@ReceiptContent,@CreateTime,@UserInfoId,@ModifyTime,@PublishTime,@AuditTime,@Status,@IsDel,@CompanyId,@Report,@Department,@Members,@Recruitment,@ProvinceId");
            strSql.Append(") ");
            // The second statement in the batch returns the identity value created by the insert,
            // and ExecuteScalar picks it up as the first column of the first row.
            strSql.Append(";select @@IDENTITY");
            // The order of this array is fixed by the Value assignments below, which address it by
            // index. Inserting or moving a parameter means renumbering every later assignment, or
            // values land in the wrong columns.
            SqlParameter[] parameters = {
					new SqlParameter("@CityId", SqlDbType.Int,4),
					new SqlParameter("@CountryId", SqlDbType.Int,4),
					new SqlParameter("@Salary", SqlDbType.Int,4),
					new SqlParameter("@ReactionTime", SqlDbType.Int,4),
					new SqlParameter("@Experience", SqlDbType.Int,4),
					new SqlParameter("@Education", SqlDbType.Int,4),
					new SqlParameter("@Language", SqlDbType.VarChar,50),
					new SqlParameter("@LanguageName", SqlDbType.NVarChar,100),
					new SqlParameter("@ServiceMode", SqlDbType.Int,4),
					new SqlParameter("@PayModel", SqlDbType.Int,4),
					new SqlParameter("@JobName", SqlDbType.NVarChar,200),
					new SqlParameter("@PayPercent", SqlDbType.Int,4),
					new SqlParameter("@PayMoney", SqlDbType.Int,4),
					new SqlParameter("@ExpenseReport", SqlDbType.Int,4),
					new SqlParameter("@OpenModel", SqlDbType.Int,4),
					new SqlParameter("@Description", SqlDbType.NVarChar,4000),
					new SqlParameter("@Requirement", SqlDbType.NVarChar,4000),
					new SqlParameter("@ReceiptType", SqlDbType.Int,4),
					new SqlParameter("@ReceiptTitle", SqlDbType.NVarChar,100),
					new SqlParameter("@ReceiptContent", SqlDbType.NVarChar,200),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@UserInfoId", SqlDbType.Int,4),
					new SqlParameter("@ModifyTime", SqlDbType.DateTime),
					new SqlParameter("@PublishTime", SqlDbType.DateTime),
					new SqlParameter("@AuditTime", SqlDbType.DateTime),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1),
					new SqlParameter("@CompanyId", SqlDbType.Int,4),
					new SqlParameter("@Report", SqlDbType.NVarChar,50),
					new SqlParameter("@Department", SqlDbType.VarChar,200),
					new SqlParameter("@Members", SqlDbType.Int,4),
					new SqlParameter("@Recruitment", SqlDbType.Int,4),
					new SqlParameter("@ProvinceId", SqlDbType.Int,4)};
            // Value-type fields are sent as they are, so an unset int goes to the database as 0,
            // not NULL.
            parameters[0].Value = model.CityId;
            parameters[1].Value = model.CountryId;
            parameters[2].Value = model.Salary;
            parameters[3].Value = model.ReactionTime;
            parameters[4].Value = model.Experience;
            parameters[5].Value = model.Education;
            // Null strings are stored as empty strings instead of NULL. A row written here
            // therefore never has NULL in these text columns.
            parameters[6].Value = model.Language??"";
            parameters[7].Value = model.LanguageName ?? "";
            parameters[8].Value = model.ServiceMode;
            parameters[9].Value = model.PayModel;
            parameters[10].Value = model.JobName ?? "";
            parameters[11].Value = model.PayPercent;
            parameters[12].Value = model.PayMoney;
            parameters[13].Value = model.ExpenseReport;
            parameters[14].Value = model.OpenModel;
            parameters[15].Value = model.Description ?? "";
            parameters[16].Value = model.Requirement ?? "";
            parameters[17].Value = model.ReceiptType;
            parameters[18].Value = model.ReceiptTitle ?? "";
            parameters[19].Value = model.ReceiptContent ?? "";
            // The date fields are compared with null, and only those are sent as DBNull, so they
            // can be stored as NULL while the text columns cannot.
            if (model.CreateTime == null)
                parameters[20].Value = DBNull.Value;
            else
                parameters[20].Value = model.CreateTime;
            parameters[21].Value = model.UserInfoId;
            if (model.ModifyTime == null)
                parameters[22].Value = DBNull.Value;
            else
                parameters[22].Value = model.ModifyTime;
            if (model.PublishTime == null)
                parameters[23].Value = DBNull.Value;
            else
                parameters[23].Value = model.PublishTime;
            if (model.AuditTime == null)
                parameters[24].Value = DBNull.Value;
            else
                parameters[24].Value = model.AuditTime;
            parameters[25].Value = model.Status;
            // IsDel is written from the model, so a new row can be created already soft-deleted if
            // the caller leaves it true.
            parameters[26].Value = model.IsDel;
            parameters[27].Value = model.CompanyId;
            parameters[28].Value = model.Report ?? "";
            parameters[29].Value = model.Department ?? "";
            parameters[30].Value = model.Members;
            parameters[31].Value = model.Recruitment;
            parameters[32].Value = model.ProvinceId;

            // The identity comes back as a numeric value, which is why it is converted rather than
            // cast.
            object obj = SqlHelper.ExecuteScalar(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            // A null result returns 0, which callers can treat as "no row inserted", since
            // identity values from the database are not 0 here.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                // Convert.ToInt32 throws if the identity is larger than int.MaxValue.
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.JobPosition model)
        {
            // Overwrites every column of the row, including CreateTime, UserInfoId and IsDel, with
            // the model's values. Callers should start from a complete model, such as one from
            // GetModel, or the omitted fields are reset to defaults, empty strings or NULL dates.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update JobPosition set ");
            strSql.Append(" CityId = @CityId , ");
            strSql.Append(" CountryId = @CountryId , ");
            strSql.Append(" Salary = @Salary , ");
            strSql.Append(" ReactionTime = @ReactionTime , ");
            strSql.Append(" Experience = @Experience , ");
            strSql.Append(" Education = @Education , ");
            strSql.Append(" Language = @Language , ");
            strSql.Append(" LanguageName = @LanguageName , ");
            strSql.Append(" ServiceMode = @ServiceMode , ");
            strSql.Append(" PayModel = @PayModel , ");
            strSql.Append(" JobName = @JobName , ");
            strSql.Append(" PayPercent = @PayPercent , ");
            strSql.Append(" PayMoney = @PayMoney , ");
            strSql.Append(" ExpenseReport = @ExpenseReport , ");
            strSql.Append(" OpenModel = @OpenModel , ");
            strSql.Append(" Description = @Description , ");
            strSql.Append(" Requirement = @Requirement , ");
            strSql.Append(" ReceiptType = @ReceiptType , ");
            strSql.Append(" ReceiptTitle = @ReceiptTitle , ");
            strSql.Append(" ReceiptContent = @ReceiptContent , ");
            strSql.Append(" CreateTime = @CreateTime , ");
            strSql.Append(" UserInfoId = @UserInfoId , ");
            strSql.Append(" ModifyTime = @ModifyTime , ");
            strSql.Append(" PublishTime = @PublishTime , ");
            strSql.Append(" AuditTime = @AuditTime , ");
            strSql.Append(" Status = @Status , ");
            strSql.Append(" IsDel = @IsDel , ");
            strSql.Append(" CompanyId = @CompanyId , ");
            strSql.Append(" Report = @Report , ");
            strSql.Append(" Department = @Department , ");
            strSql.Append(" Members = @Members , ");
            strSql.Append(" Recruitment = @Recruitment , ");
            strSql.Append(" ProvinceId = @ProvinceId  ");
            // Only JobId selects the row, and IsDel is not checked, so a soft-deleted job can be
            // updated, and it is undeleted if model.IsDel is false.
            strSql.Append(" where JobId=@JobId ");
            // @JobId comes first here, so each later index is one higher than in Add. Copying
            // assignment lines between the two methods without renumbering them writes values into
            // the wrong columns.
            SqlParameter[] parameters = {
					new SqlParameter("@JobId", SqlDbType.Int,4),
					new SqlParameter("@CityId", SqlDbType.Int,4),
					new SqlParameter("@CountryId", SqlDbType.Int,4),
					new SqlParameter("@Salary", SqlDbType.Int,4),
					new SqlParameter("@ReactionTime", SqlDbType.Int,4),
					new SqlParameter("@Experience", SqlDbType.Int,4),
					new SqlParameter("@Education", SqlDbType.Int,4),
					new SqlParameter("@Language", SqlDbType.VarChar,50),
					new SqlParameter("@LanguageName", SqlDbType.NVarChar,100),
					new SqlParameter("@ServiceMode", SqlDbType.Int,4),
					new SqlParameter("@PayModel", SqlDbType.Int,4),
					new SqlParameter("@JobName", SqlDbType.NVarChar,200),
					new SqlParameter("@PayPercent", SqlDbType.Int,4),
					new SqlParameter("@PayMoney", SqlDbType.Int,4),
					new SqlParameter("@ExpenseReport", SqlDbType.Int,4),
					new SqlParameter("@OpenModel", SqlDbType.Int,4),
					new SqlParameter("@Description", SqlDbType.NVarChar,4000),
					new SqlParameter("@Requirement", SqlDbType.NVarChar,4000),
					new SqlParameter("@ReceiptType", SqlDbType.Int,4),
					new SqlParameter("@ReceiptTitle", SqlDbType.NVarChar,100),
					new SqlParameter("@ReceiptContent", SqlDbType.NVarChar,200),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@UserInfoId", SqlDbType.Int,4),
					new SqlParameter("@ModifyTime", SqlDbType.DateTime),
					new SqlParameter("@PublishTime", SqlDbType.DateTime),
					new SqlParameter("@AuditTime", SqlDbType.DateTime),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1),
					new SqlParameter("@CompanyId", SqlDbType.Int,4),
					new SqlParameter("@Report", SqlDbType.NVarChar,50),
					new SqlParameter("@Department", SqlDbType.VarChar,200),
					new SqlParameter("@Members", SqlDbType.Int,4),
					new SqlParameter("@Recruitment", SqlDbType.Int,4),
					new SqlParameter("@ProvinceId", SqlDbType.Int,4)};
            // JobId must be the existing key. An unknown JobId updates nothing, and the method
            // returns false.
            parameters[0].Value = model.JobId;
            parameters[1].Value = model.CityId;
            parameters[2].Value = model.CountryId;
            parameters[3].Value = model.Salary;
            parameters[4].Value = model.ReactionTime;
            parameters[5].Value = model.Experience;
            parameters[6].Value = model.Education;
            parameters[7].Value = model.Language ?? "";
            parameters[8].Value = model.LanguageName ?? "";
            parameters[9].Value = model.ServiceMode;
            parameters[10].Value = model.PayModel;
            parameters[11].Value = model.JobName ?? "";
            parameters[12].Value = model.PayPercent;
            parameters[13].Value = model.PayMoney;
            parameters[14].Value = model.ExpenseReport;
            parameters[15].Value = model.OpenModel;
            parameters[16].Value = model.Description ?? "";
            parameters[17].Value = model.Requirement ?? "";
            parameters[18].Value = model.ReceiptType;
            parameters[19].Value = model.ReceiptTitle ?? "";
            parameters[20].Value = model.ReceiptContent ?? "";
            // A null CreateTime clears the stored creation time, because this statement always
            // sets the column.
            if (model.CreateTime == null)
                parameters[21].Value = DBNull.Value;
            else
                parameters[21].Value = model.CreateTime;
            parameters[22].Value = model.UserInfoId;
            if (model.ModifyTime == null)
                parameters[23].Value = DBNull.Value;
            else
                parameters[23].Value = model.ModifyTime;
            if (model.PublishTime == null)
                parameters[24].Value = DBNull.Value;
            else
                parameters[24].Value = model.PublishTime;
            if (model.AuditTime == null)
                parameters[25].Value = DBNull.Value;
            else
                parameters[25].Value = model.AuditTime;
            parameters[26].Value = model.Status;
            parameters[27].Value = model.IsDel;
            parameters[28].Value = model.CompanyId;
            parameters[29].Value = model.Report ?? "";
            parameters[30].Value = model.Department ?? "";
            parameters[31].Value = model.Members;
            parameters[32].Value = model.Recruitment;
            parameters[33].Value = model.ProvinceId;
            // The row count is the number of rows the UPDATE matched. JobId being unique makes it
            // 0 or 1.
            int rows = SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            // true means the row exists, not that any value changed. Writing identical values
            // still counts as an affected row.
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
        public bool Delete(int JobId)
        {

            StringBuilder strSql = new StringBuilder();
            // A soft delete: the row stays in the table with IsDel=1, and GetModel, GetJobInfo and
            // both list queries then skip it.
            strSql.Append("Update JobPosition set IsDel=1 ");
            strSql.Append(" where JobId=@JobId ");
            SqlParameter[] parameters = {
					new SqlParameter("@JobId", SqlDbType.Int,4)			};
            parameters[0].Value = JobId;

            // Deleting a job that is already deleted still matches the row, so the method returns
            // true again.
            int rows = SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            // false only when no row has this JobId.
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
        public Model.JobPosition GetModel(int JobId)
        {

            // Unlike GetJobInfo, this reads only the JobPosition table, so the joined fields such
            // as CityName and CompanyName stay unset on the returned model.
            Model.JobPosition model = null;
            StringBuilder strSql = new StringBuilder();
            // The column list names exactly the columns that FillModel looks up. Dropping one
            // makes FillModel's GetOrdinal throw, because FillModel has no try/catch.
            strSql.Append("select JobId, CityId, CountryId, Salary, ReactionTime, Experience, Education, Language, LanguageName, ServiceMode, PayModel, JobName, PayPercent, PayMoney, ExpenseReport, OpenModel, Description, Requirement, ReceiptType, ReceiptTitle, ReceiptContent, CreateTime, UserInfoId, ModifyTime, PublishTime, AuditTime, Status, IsDel, CompanyId, Report, Department, Members, Recruitment, ProvinceId  ");
            strSql.Append("  from JobPosition ");
            // Filters out soft-deleted rows, so GetModel returns null for a deleted job even
            // though Update would still find it.
            strSql.Append(" where JobId=@JobId and IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@JobId", SqlDbType.Int,4)			};
            parameters[0].Value = JobId;

            // Reads at most one row, and the reader is disposed when the using block ends.
            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
            {
                if (dataReader.Read())
                {
                    // FillModel is called directly here, not FillJobPositionInfo, because this
                    // query has no joined columns to map.
                    model = FillModel(dataReader);
                }
            }
            // null means no undeleted job with this JobId.
            return model;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        private Model.JobPosition FillModel(SqlDataReader dataReader)
        {
            // Maps the JobPosition table columns onto a fresh model. GetModel calls it directly,
            // and FillJobPositionInfo calls it for both the j.* and job.* queries, so every one of
            // these columns must be in the reader's current row.
            Model.JobPosition model = new Model.JobPosition();
            // GetOrdinal throws if a column is absent. This method has no fallback, so a query
            // that omits any JobPosition column fails here.
            int indexJobId = dataReader.GetOrdinal("JobId");
            // A NULL value skips the assignment, so the property keeps the default from the
            // model's constructor instead of throwing in GetInt32.
            if (dataReader.GetValue(indexJobId) != DBNull.Value && !dataReader.IsDBNull(indexJobId))
            {
                model.JobId = dataReader.GetInt32(indexJobId);
            }
            int indexCityId = dataReader.GetOrdinal("CityId");
            if (dataReader.GetValue(indexCityId) != DBNull.Value && !dataReader.IsDBNull(indexCityId))
            {
                model.CityId = dataReader.GetInt32(indexCityId);
            }
            int indexCountryId = dataReader.GetOrdinal("CountryId");
            if (dataReader.GetValue(indexCountryId) != DBNull.Value && !dataReader.IsDBNull(indexCountryId))
            {
                model.CountryId = dataReader.GetInt32(indexCountryId);
            }
            int indexSalary = dataReader.GetOrdinal("Salary");
            if (dataReader.GetValue(indexSalary) != DBNull.Value && !dataReader.IsDBNull(indexSalary))
            {
                model.Salary = dataReader.GetInt32(indexSalary);
            }
            int indexReactionTime = dataReader.GetOrdinal("ReactionTime");
            if (dataReader.GetValue(indexReactionTime) != DBNull.Value && !dataReader.IsDBNull(indexReactionTime))
            {
                model.ReactionTime = dataReader.GetInt32(indexReactionTime);
            }
            int indexExperience = dataReader.GetOrdinal("Experience");
            if (dataReader.GetValue(indexExperience) != DBNull.Value && !dataReader.IsDBNull(indexExperience))
            {
                model.Experience = dataReader.GetInt32(indexExperience);
            }
            int indexEducation = dataReader.GetOrdinal("Education");
            if (dataReader.GetValue(indexEducation) != DBNull.Value && !dataReader.IsDBNull(indexEducation))
            {
                model.Education = dataReader.GetInt32(indexEducation);
            }
            // The text columns check the ordinal and IsDBNull only. A NULL column leaves the
            // string property at its default, while Add and Update write empty strings.
            int indexLanguage = dataReader.GetOrdinal("Language");
            if (indexLanguage >= 0 && !dataReader.IsDBNull(indexLanguage))
            {
                model.Language = dataReader.GetString(indexLanguage);
            }
            int indexLanguageName = dataReader.GetOrdinal("LanguageName");
            if (indexLanguageName >= 0 && !dataReader.IsDBNull(indexLanguageName))
            {
                model.LanguageName = dataReader.GetString(indexLanguageName);
            }
            int indexServiceMode = dataReader.GetOrdinal("ServiceMode");
            if (dataReader.GetValue(indexServiceMode) != DBNull.Value && !dataReader.IsDBNull(indexServiceMode))
            {
                model.ServiceMode = dataReader.GetInt32(indexServiceMode);
            }
            int indexPayModel = dataReader.GetOrdinal("PayModel");
            if (dataReader.GetValue(indexPayModel) != DBNull.Value && !dataReader.IsDBNull(indexPayModel))
            {
                model.PayModel = dataReader.GetInt32(indexPayModel);
            }
            int indexJobName = dataReader.GetOrdinal("JobName");
            if (indexJobName >= 0 && !dataReader.IsDBNull(indexJobName))
            {
                model.JobName = dataReader.GetString(indexJobName);
            }
            int indexPayPercent = dataReader.GetOrdinal("PayPercent");
            if (dataReader.GetValue(indexPayPercent) != DBNull.Value && !dataReader.IsDBNull(indexPayPercent))
            {
                model.PayPercent = dataReader.GetInt32(indexPayPercent);
            }
            int indexPayMoney = dataReader.GetOrdinal("PayMoney");
            if (dataReader.GetValue(indexPayMoney) != DBNull.Value && !dataReader.IsDBNull(indexPayMoney))
            {
                model.PayMoney = dataReader.GetInt32(indexPayMoney);
            }
            int indexExpenseReport = dataReader.GetOrdinal("ExpenseReport");
            if (dataReader.GetValue(indexExpenseReport) != DBNull.Value && !dataReader.IsDBNull(indexExpenseReport))
            {
                model.ExpenseReport = dataReader.GetInt32(indexExpenseReport);
            }
            int indexOpenModel = dataReader.GetOrdinal("OpenModel");
            if (dataReader.GetValue(indexOpenModel) != DBNull.Value && !dataReader.IsDBNull(indexOpenModel))
            {
                model.OpenModel = dataReader.GetInt32(indexOpenModel);
            }
            int indexDescription = dataReader.GetOrdinal("Description");
            if (indexDescription >= 0 && !dataReader.IsDBNull(indexDescription))
            {
                model.Description = dataReader.GetString(indexDescription);
            }
            int indexRequirement = dataReader.GetOrdinal("Requirement");
            if (indexRequirement >= 0 && !dataReader.IsDBNull(indexRequirement))
            {
                model.Requirement = dataReader.GetString(indexRequirement);
            }
            int indexReceiptType = dataReader.GetOrdinal("ReceiptType");
            if (dataReader.GetValue(indexReceiptType) != DBNull.Value && !dataReader.IsDBNull(indexReceiptType))
            {
                model.ReceiptType = dataReader.GetInt32(indexReceiptType);
            }
            int indexReceiptTitle = dataReader.GetOrdinal("ReceiptTitle");
            if (indexReceiptTitle >= 0 && !dataReader.IsDBNull(indexReceiptTitle))
            {
                model.ReceiptTitle = dataReader.GetString(indexReceiptTitle);
            }
            int indexReceiptContent = dataReader.GetOrdinal("ReceiptContent");
            if (indexReceiptContent >= 0 && !dataReader.IsDBNull(indexReceiptContent))
            {
                model.ReceiptContent = dataReader.GetString(indexReceiptContent);
            }
            // The date columns are read with GetDateTime. NULL dates are skipped, which matches
            // the DBNull values that Add and Update write for null dates.
            int indexCreateTime = dataReader.GetOrdinal("CreateTime");
            if (dataReader.GetValue(indexCreateTime) != DBNull.Value && !dataReader.IsDBNull(indexCreateTime))
            {
                model.CreateTime = dataReader.GetDateTime(indexCreateTime);
            }
            int indexUserInfoId = dataReader.GetOrdinal("UserInfoId");
            if (dataReader.GetValue(indexUserInfoId) != DBNull.Value && !dataReader.IsDBNull(indexUserInfoId))
            {
                model.UserInfoId = dataReader.GetInt32(indexUserInfoId);
            }
            int indexModifyTime = dataReader.GetOrdinal("ModifyTime");
            if (dataReader.GetValue(indexModifyTime) != DBNull.Value && !dataReader.IsDBNull(indexModifyTime))
            {
                model.ModifyTime = dataReader.GetDateTime(indexModifyTime);
            }
            int indexPublishTime = dataReader.GetOrdinal("PublishTime");
            if (dataReader.GetValue(indexPublishTime) != DBNull.Value && !dataReader.IsDBNull(indexPublishTime))
            {
                model.PublishTime = dataReader.GetDateTime(indexPublishTime);
            }
            int indexAuditTime = dataReader.GetOrdinal("AuditTime");
            if (dataReader.GetValue(indexAuditTime) != DBNull.Value && !dataReader.IsDBNull(indexAuditTime))
            {
                model.AuditTime = dataReader.GetDateTime(indexAuditTime);
            }
            int indexStatus = dataReader.GetOrdinal("Status");
            if (dataReader.GetValue(indexStatus) != DBNull.Value && !dataReader.IsDBNull(indexStatus))
            {
                model.Status = dataReader.GetInt32(indexStatus);
            }
            // IsDel is read as a bit through GetBoolean. The SQL reads here have already filtered
            // it to 0, so it reads false for rows they return.
            int indexIsDel = dataReader.GetOrdinal("IsDel");
            if (dataReader.GetValue(indexIsDel) != DBNull.Value && !dataReader.IsDBNull(indexIsDel))
            {
                model.IsDel = dataReader.GetBoolean(indexIsDel);
            }
            int indexCompanyId = dataReader.GetOrdinal("CompanyId");
            if (dataReader.GetValue(indexCompanyId) != DBNull.Value && !dataReader.IsDBNull(indexCompanyId))
            {
                model.CompanyId = dataReader.GetInt32(indexCompanyId);
            }
            int indexReport = dataReader.GetOrdinal("Report");
            if (indexReport >= 0 && !dataReader.IsDBNull(indexReport))
            {
                model.Report = dataReader.GetString(indexReport);
            }
            int indexDepartment = dataReader.GetOrdinal("Department");
            if (indexDepartment >= 0 && !dataReader.IsDBNull(indexDepartment))
            {
                model.Department = dataReader.GetString(indexDepartment);
            }
            int indexMembers = dataReader.GetOrdinal("Members");
            if (dataReader.GetValue(indexMembers) != DBNull.Value && !dataReader.IsDBNull(indexMembers))
            {
                model.Members = dataReader.GetInt32(indexMembers);
            }
            int indexRecruitment = dataReader.GetOrdinal("Recruitment");
            if (dataReader.GetValue(indexRecruitment) != DBNull.Value && !dataReader.IsDBNull(indexRecruitment))
            {
                model.Recruitment = dataReader.GetInt32(indexRecruitment);
            }
            int indexProvinceId = dataReader.GetOrdinal("ProvinceId");
            if (dataReader.GetValue(indexProvinceId) != DBNull.Value && !dataReader.IsDBNull(indexProvinceId))
            {
                model.ProvinceId = dataReader.GetInt32(indexProvinceId);
            }
            // Returns the model even if every column was NULL. The object is never null, so
            // callers test the reader's Read result, not this value.
            return model;
        }
    }
}
