/*
 * Reads and writes rows of the UserInfo table through SqlHelper calls against the
 * ConnectString.Alnelia database, and maps them to and from the Model.UserInfo entity. Writes
 * build parameterized insert and update statements. Delete is a soft delete that sets IsDel=1, and
 * the single-row reads filter on IsDel=0, so such rows drop out of those lookups. Reads go through
 * FillModel, which copies the UserInfo columns present in the reader, or FillUserInfo, which runs
 * FillModel and then adds Users, city, industry and appraisal columns from joined queries. The
 * recruiter listing takes two queries: GetUserRelationIds pages and counts matching user ids, and
 * GetUserRelationList loads display rows for just those ids.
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
	/// 数据访问类:UserInfo
	/// </summary>
	public class UserInfo
	{
		#region  Method
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Alnelia.ServerSide.Model.UserInfo model)
        {
            // Builds an insert of every column except UserInfoId, then appends a second statement
            // so one round trip both inserts and returns the new key. The column list, the values
            // list and the parameter array must stay in step, because values are assigned below by
            // array index, not by name.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into UserInfo(");
            strSql.Append("Contact,ProvinceId,CityId,CountryId,CandidateNumber,RecommendNumber,IsDel,ModifyTime,CreateTime,UserId,Avatar,UserRole,SearchTitle,WorkingTime,ContactProvinceId,ContactCityId,ContactCountryId,Summary");
            strSql.Append(") values (");
            strSql.Append("@Contact,@ProvinceId,@CityId,@CountryId,@CandidateNumber,@RecommendNumber,@IsDel,@ModifyTime,@CreateTime,@UserId,@Avatar,@UserRole,@SearchTitle,@WorkingTime,@ContactProvinceId,@ContactCityId,@ContactCountryId,@Summary");
            strSql.Append(") ");
            // SELECT @@IDENTITY returns the last identity value produced in the session.
            // ExecuteScalar hands it back as the first column of the first row of the batch's
            // result.
            strSql.Append(";select @@IDENTITY");
            // Indexes 0 to 17 here line up with the assignments below. Inserting a parameter in
            // the middle shifts every later index, and each assignment after it would then need to
            // change.
            SqlParameter[] parameters = {
					new SqlParameter("@Contact", SqlDbType.NVarChar,200),
					new SqlParameter("@ProvinceId", SqlDbType.Int,4),
					new SqlParameter("@CityId", SqlDbType.Int,4),
					new SqlParameter("@CountryId", SqlDbType.Int,4),
					new SqlParameter("@CandidateNumber", SqlDbType.Int,4),
					new SqlParameter("@RecommendNumber", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1),
					new SqlParameter("@ModifyTime", SqlDbType.DateTime),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@UserId", SqlDbType.Int,4),
					new SqlParameter("@Avatar", SqlDbType.VarChar,100),
					new SqlParameter("@UserRole", SqlDbType.Int,4),
					new SqlParameter("@SearchTitle", SqlDbType.Int,4),
					new SqlParameter("@WorkingTime", SqlDbType.Int,4),
					new SqlParameter("@ContactProvinceId", SqlDbType.Int,4),
					new SqlParameter("@ContactCityId", SqlDbType.Int,4),
					new SqlParameter("@ContactCountryId", SqlDbType.Int,4),
					new SqlParameter("@Summary", SqlDbType.NVarChar,4000)};
            // A null Contact, Avatar or Summary is stored as an empty string, not SQL NULL. A
            // later read through FillModel therefore gives back "" rather than null for these
            // fields.
            parameters[0].Value = model.Contact ?? "";
            parameters[1].Value = model.ProvinceId;
            parameters[2].Value = model.CityId;
            parameters[3].Value = model.CountryId;
            parameters[4].Value = model.CandidateNumber;
            parameters[5].Value = model.RecommendNumber;
            parameters[6].Value = model.IsDel;
            // A null time is sent as DBNull.Value so the column is written as SQL NULL. ADO.NET
            // treats a parameter whose Value is C# null as not supplied, and the command fails for
            // a named parameter used in the text.
            if (model.ModifyTime != null)
            {
                parameters[7].Value = model.ModifyTime;
            }
            else
            {
                parameters[7].Value = DBNull.Value;
            }
            if (model.CreateTime != null)
            {
                parameters[8].Value = model.CreateTime;
            }
            else
            {
                parameters[8].Value = DBNull.Value;
            }
            parameters[9].Value = model.UserId;
            parameters[10].Value = model.Avatar ?? "";
            parameters[11].Value = model.UserRole;
            parameters[12].Value = model.SearchTitle;
            parameters[13].Value = model.WorkingTime;
            parameters[14].Value = model.ContactProvinceId;
            parameters[15].Value = model.ContactCityId;
            parameters[16].Value = model.ContactCountryId;
            parameters[17].Value = model.Summary ?? "";
            Object obj = SqlHelper.ExecuteScalar(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            // A null scalar yields 0, so callers can read 0 as "no key came back". Otherwise the
            // identity value, which arrives as a numeric, is converted with Convert.ToInt32, so a
            // new key 42 is returned as 42.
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
		public bool Update(Alnelia.ServerSide.Model.UserInfo model)
		{
			// Overwrites every column of the row whose UserInfoId matches, including IsDel,
			// CreateTime and UserId, so the caller must pass a fully loaded model. The where
			// clause does not test IsDel, so a soft-deleted row is updated too, and passing IsDel
			// false brings it back.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update UserInfo set ");
			strSql.Append(" Contact = @Contact , ");
			strSql.Append(" ProvinceId = @ProvinceId , ");
			strSql.Append(" CityId = @CityId , ");
			strSql.Append(" CountryId = @CountryId , ");
			strSql.Append(" CandidateNumber = @CandidateNumber , ");
			strSql.Append(" RecommendNumber = @RecommendNumber , ");
			strSql.Append(" IsDel = @IsDel , ");
			strSql.Append(" ModifyTime = @ModifyTime , ");
			strSql.Append(" CreateTime = @CreateTime , ");
			strSql.Append(" UserId = @UserId , ");
			strSql.Append(" Avatar = @Avatar , ");
			strSql.Append(" UserRole = @UserRole , ");
			strSql.Append(" SearchTitle = @SearchTitle , ");
			strSql.Append(" WorkingTime = @WorkingTime , ");
			strSql.Append(" ContactProvinceId = @ContactProvinceId , ");
			strSql.Append(" ContactCityId = @ContactCityId , ");
			strSql.Append(" ContactCountryId = @ContactCountryId , ");
			strSql.Append(" Summary = @Summary  ");
			strSql.Append(" where UserInfoId=@UserInfoId ");
			// Unlike Add, UserInfoId sits at index 0 here, so every other field's index is one
			// higher than in Add.
			SqlParameter[] parameters = {
					new SqlParameter("@UserInfoId", SqlDbType.Int,4),
					new SqlParameter("@Contact", SqlDbType.NVarChar,200),
					new SqlParameter("@ProvinceId", SqlDbType.Int,4),
					new SqlParameter("@CityId", SqlDbType.Int,4),
					new SqlParameter("@CountryId", SqlDbType.Int,4),
					new SqlParameter("@CandidateNumber", SqlDbType.Int,4),
					new SqlParameter("@RecommendNumber", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1),
					new SqlParameter("@ModifyTime", SqlDbType.DateTime),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@UserId", SqlDbType.Int,4),
					new SqlParameter("@Avatar", SqlDbType.VarChar,100),
					new SqlParameter("@UserRole", SqlDbType.Int,4),
					new SqlParameter("@SearchTitle", SqlDbType.Int,4),
					new SqlParameter("@WorkingTime", SqlDbType.Int,4),
					new SqlParameter("@ContactProvinceId", SqlDbType.Int,4),
					new SqlParameter("@ContactCityId", SqlDbType.Int,4),
					new SqlParameter("@ContactCountryId", SqlDbType.Int,4),
					new SqlParameter("@Summary", SqlDbType.NVarChar,4000)};
			parameters[0].Value = model.UserInfoId;
			parameters[1].Value = model.Contact ?? "";
			parameters[2].Value = model.ProvinceId;
			parameters[3].Value = model.CityId;
			parameters[4].Value = model.CountryId;
			parameters[5].Value = model.CandidateNumber;
			parameters[6].Value = model.RecommendNumber;
			parameters[7].Value = model.IsDel;
			if (model.ModifyTime != null)
			{
				parameters[8].Value = model.ModifyTime;
			}
			else
			{
				parameters[8].Value = DBNull.Value;
			}
			if (model.CreateTime != null)
			{
				parameters[9].Value = model.CreateTime;
			}
			else
			{
				parameters[9].Value = DBNull.Value;
			}
			parameters[10].Value = model.UserId;
			parameters[11].Value = model.Avatar ?? "";
			parameters[12].Value = model.UserRole;
			parameters[13].Value = model.SearchTitle;
			parameters[14].Value = model.WorkingTime;
			parameters[15].Value = model.ContactProvinceId;
			parameters[16].Value = model.ContactCityId;
			parameters[17].Value = model.ContactCountryId;
			parameters[18].Value = model.Summary ?? "";
			// Returns true when at least one row was changed. An id with no row gives 0 affected
			// rows and false; no exception is raised for a missing id.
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
		/// 删除一条数据
		/// </summary>
		public bool Delete(int UserInfoId)
		{
			
			// Soft delete: the row stays in the table with IsDel=1, and reads that filter on
			// IsDel=0 stop returning it. Calling it again for the same id still matches the row,
			// so the method still reports true.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Update UserInfo set IsDel=1 ");
			strSql.Append(" where UserInfoId=@UserInfoId ");
			SqlParameter[] parameters = {
					new SqlParameter("@UserInfoId", SqlDbType.Int,4)			};
			parameters[0].Value = UserInfoId;

			int rows=SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(),parameters);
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
		public Alnelia.ServerSide.Model.UserInfo GetModel(int UserInfoId)
		{
			
			// Stays null when no live row has this id, so a null return means not found or
			// soft-deleted.
			Alnelia.ServerSide.Model.UserInfo model=null;
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select UserInfoId, Contact, ProvinceId, CityId, CountryId, CandidateNumber, RecommendNumber, IsDel, ModifyTime, CreateTime, UserId, Avatar, UserRole, SearchTitle, WorkingTime, ContactProvinceId, ContactCityId, ContactCountryId,Summary  ");
			strSql.Append("  from UserInfo ");
			// IsDel=0 hides soft-deleted rows; the same id read through Update or Delete still
			// matches.
			strSql.Append(" where UserInfoId=@UserInfoId and IsDel=0");
			SqlParameter[] parameters = {
					new SqlParameter("@UserInfoId", SqlDbType.Int,4)			};
			parameters[0].Value = UserInfoId;

			// Only the first row read is mapped, and the using block disposes the reader once that
			// row has been copied into the entity.
			using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia,CommandType.Text,strSql.ToString(),parameters)){
                if (dataReader.Read())
				{
                    model = FillModel(dataReader);
				}
			}
			return model;
		}

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        private Alnelia.ServerSide.Model.UserInfo FillModel(SqlDataReader dataReader)
        {
            // Maps the current reader row onto a new entity one column at a time. Each field is
            // set only when its column is in the result and not NULL, so one method serves selects
            // with different column lists. Any missing or NULL column keeps the entity's default.
            // It never calls Read, so the caller must already have positioned the reader on a row.
            Alnelia.ServerSide.Model.UserInfo model = new Alnelia.ServerSide.Model.UserInfo();
            // The existence check runs before GetOrdinal, which throws IndexOutOfRangeException
            // for a column name the reader does not have. That matters for queries like
            // GetUserRelationIds whose rows hold only UserId and ROW.
            if (SqlHelper.ExistsColumn(dataReader, "UserInfoId"))
            {
                int ordUserInfoId = dataReader.GetOrdinal("UserInfoId");
                if (!dataReader.IsDBNull(ordUserInfoId))
                {
                    model.UserInfoId = dataReader.GetInt32(ordUserInfoId);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "Contact"))
            {
                int ordContact = dataReader.GetOrdinal("Contact");
                if (!dataReader.IsDBNull(ordContact))
                {
                    model.Contact = dataReader.GetString(ordContact);
                }
            }
            // Summary is absent from GetModelWithUserId's select list. In entities from that
            // method it stays at its default.
            if (SqlHelper.ExistsColumn(dataReader, "Summary"))
            {
                int ordSummary = dataReader.GetOrdinal("Summary");
                if (!dataReader.IsDBNull(ordSummary))
                {
                    model.Summary = dataReader.GetString(ordSummary);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "ProvinceId"))
            {
                int ordProvinceId = dataReader.GetOrdinal("ProvinceId");
                if (!dataReader.IsDBNull(ordProvinceId))
                {
                    model.ProvinceId = dataReader.GetInt32(ordProvinceId);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "CityId"))
            {
                int ordCityId = dataReader.GetOrdinal("CityId");
                if (!dataReader.IsDBNull(ordCityId))
                {
                    model.CityId = dataReader.GetInt32(ordCityId);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "CountryId"))
            {
                int ordCountryId = dataReader.GetOrdinal("CountryId");
                if (!dataReader.IsDBNull(ordCountryId))
                {
                    model.CountryId = dataReader.GetInt32(ordCountryId);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "CandidateNumber"))
            {
                int ordCandidateNumber = dataReader.GetOrdinal("CandidateNumber");
                if (!dataReader.IsDBNull(ordCandidateNumber))
                {
                    model.CandidateNumber = dataReader.GetInt32(ordCandidateNumber);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "RecommendNumber"))
            {
                int ordRecommendNumber = dataReader.GetOrdinal("RecommendNumber");
                if (!dataReader.IsDBNull(ordRecommendNumber))
                {
                    model.RecommendNumber = dataReader.GetInt32(ordRecommendNumber);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "IsDel"))
            {
                int ordIsDel = dataReader.GetOrdinal("IsDel");
                if (!dataReader.IsDBNull(ordIsDel))
                {
                    // IsDel is read with GetBoolean, matching the bit column it is written to in
                    // Add and Update.
                    model.IsDel = dataReader.GetBoolean(ordIsDel);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "ModifyTime"))
            {
                int ordModifyTime = dataReader.GetOrdinal("ModifyTime");
                if (!dataReader.IsDBNull(ordModifyTime))
                {
                    model.ModifyTime = dataReader.GetDateTime(ordModifyTime);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "CreateTime"))
            {
                int ordCreateTime = dataReader.GetOrdinal("CreateTime");
                if (!dataReader.IsDBNull(ordCreateTime))
                {
                    model.CreateTime = dataReader.GetDateTime(ordCreateTime);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "UserId"))
            {
                int ordUserId = dataReader.GetOrdinal("UserId");
                if (!dataReader.IsDBNull(ordUserId))
                {
                    model.UserId = dataReader.GetInt32(ordUserId);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "Avatar"))
            {
                int ordAvatar = dataReader.GetOrdinal("Avatar");
                if (!dataReader.IsDBNull(ordAvatar))
                {
                    model.Avatar = dataReader.GetString(ordAvatar);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "UserRole"))
            {
                int ordUserRole = dataReader.GetOrdinal("UserRole");
                if (!dataReader.IsDBNull(ordUserRole))
                {
                    model.UserRole = dataReader.GetInt32(ordUserRole);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "SearchTitle"))
            {
                int ordSearchTitle = dataReader.GetOrdinal("SearchTitle");
                if (!dataReader.IsDBNull(ordSearchTitle))
                {
                    model.SearchTitle = dataReader.GetInt32(ordSearchTitle);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "WorkingTime"))
            {
                int ordWorkingTime = dataReader.GetOrdinal("WorkingTime");
                if (!dataReader.IsDBNull(ordWorkingTime))
                {
                    model.WorkingTime = dataReader.GetInt32(ordWorkingTime);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "ContactProvinceId"))
            {
                int ordContactProvinceId = dataReader.GetOrdinal("ContactProvinceId");
                if (!dataReader.IsDBNull(ordContactProvinceId))
                {
                    model.ContactProvinceId = dataReader.GetInt32(ordContactProvinceId);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "ContactCityId"))
            {
                int ordContactCityId = dataReader.GetOrdinal("ContactCityId");
                if (!dataReader.IsDBNull(ordContactCityId))
                {
                    model.ContactCityId = dataReader.GetInt32(ordContactCityId);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "ContactCountryId"))
            {
                int ordContactCountryId = dataReader.GetOrdinal("ContactCountryId");
                if (!dataReader.IsDBNull(ordContactCountryId))
                {
                    model.ContactCountryId = dataReader.GetInt32(ordContactCountryId);
                }
            }

            
            return model;
        }

        /// <summary>
        /// 判断用户是否存在
        /// </summary>
        public bool Exists(int UserId, int UserRole)
        {

            // Counts UserInfo rows for which the exists clause holds. The inner select refers to
            // the outer row through the info alias, so the result is the number of live rows with
            // this UserId and UserRole. Any positive count gives true, and two matching rows still
            // give true.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select COUNT(*) from UserInfo as info  ");
            strSql.Append(" where Exists ( select UserInfoId from UserInfo where info.UserId = @UserId and info.UserRole = @UserRole and info.IsDel = 0 ) ");
            SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.Int,4),
                    new SqlParameter("@UserRole", SqlDbType.Int,4)			};
            parameters[0].Value = UserId;
            parameters[1].Value = UserRole;
            Object obj = SqlHelper.ExecuteScalar(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            // COUNT(*) in SQL Server returns an int, which this unboxing cast relies on; a bigint
            // result would not unbox to int.
            if ((int)obj > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Looks up a live Users row by phone and password and left joins its live UserInfo row. A
        /// user with no UserInfo row is still returned, with UserInfoId and the other profile
        /// fields left at their defaults.
        /// </summary>
        public Model.UserInfo GetModel(string phone, string pwd)
        {
            Model.UserInfo model=null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"SELECT a.[UserInfoId]
      ,a.[Avatar]
      ,a.[UserRole]
      ,a.[SearchTitle]
      ,a.[WorkingTime]
      ,a.[ContactProvinceId]
      ,a.[ContactCityId]
      ,a.[ContactCountryId]
      ,a.[Contact]
      ,a.[ProvinceId]
      ,a.[CityId]
      ,a.[CountryId]
      ,a.[CandidateNumber]
      ,a.[RecommendNumber]
      ,a.[IsDel]
      ,a.[ModifyTime]
      ,a.[CreateTime]
      ,i.UserId
                    ,i.[Phone]
                    ,i.[RealName]
                    ,i.[EnglishName]
                    ,i.[UserCode]
                    ,i.[CardTemplate]
                    ,i.[CompanyId]
                    ,i.CompanyName
                    ,i.[Email]
                    ,i.[Position]
                    ,i.[BirthDate]
                    ,i.[IdentityCard]
                    ,i.[IDCardRightSite]
                    ,i.[IDCardBack]
              FROM [dbo].[Users] i
              LEFT JOIN [UserInfo] a with(nolock) on i.[UserId] = a.[UserId] and a.IsDel=0
              ");
            // Both values travel as parameters. The Password column is compared with pwd exactly
            // as passed in, with no transformation in this method.
            strSql.Append(" where i.Phone=@Phone and i.Password=@Password  and i.IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@Phone", SqlDbType.VarChar,50),
                     new SqlParameter("@Password", SqlDbType.VarChar,50)};
            parameters[0].Value = phone;
            parameters[1].Value = pwd;
            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
            {
                // Only the first matching row is mapped. With no match, model stays null and the
                // method returns null.
                if (dataReader.Read())
                {
                    // FillUserInfo first fills the UserInfo columns through FillModel and then the
                    // Users columns such as Phone, RealName and IdentityCard.
                    model = FillUserInfo(dataReader);
                    return model;
                }
            }
            return model;
        }

        /// <summary>
        /// Starts from Users but filters on a.UserInfoId, so a row comes back only when a live
        /// UserInfo row matches. Avatar here comes from Users rather than UserInfo, and CityName
        /// comes from the City row for the profile's CityId.
        /// </summary>
        public Model.UserInfo GetModelWithUserInfoId(int userInfoId)
        {
            Model.UserInfo model = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"SELECT a.[UserInfoId]
      ,i.[Avatar]
      ,a.[UserRole]
      ,a.[SearchTitle]
      ,a.[WorkingTime]
      ,a.[ContactProvinceId]
      ,a.[ContactCityId]
      ,a.[ContactCountryId]
      ,a.[Contact]
      ,a.Summary
      ,a.[ProvinceId]
      ,a.[CityId]
      ,c.Name CityName
      ,a.[CountryId]
      ,a.[IsDel]
      ,a.[ModifyTime]
      ,a.[CreateTime]
      ,a.CandidateNumber
      ,a.RecommendNumber
      ,i.Weixin
      ,i.Telephone
      ,i.UserId
                    ,i.[Phone]
                    ,i.[RealName]
                    ,i.[EnglishName]
                    ,i.[UserCode]
                    ,i.[CardTemplate]
                    ,i.[CompanyId]
                    ,i.CompanyName
                    ,i.[Email]
                    ,i.[Position]
                    ,i.[BirthDate]
                    ,i.[IdentityCard]
                    ,i.[IDCardRightSite]
                    ,i.[IDCardBack]
              FROM [dbo].[Users] i
              LEFT JOIN [UserInfo] a with(nolock) on i.[UserId] = a.[UserId] and a.IsDel=0
              LEFT JOIN City c with(nolock) on c.CityId = a.CityId
              ");
            // A left-joined UserInfoId that is NULL never equals the parameter, so users without a
            // live profile drop out, just as with an inner join.
            strSql.Append(" where a.UserInfoId=@UserInfoId  and i.IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@UserInfoId", SqlDbType.Int,4) };
            parameters[0].Value = userInfoId;
            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
            {
                if (dataReader.Read())
                {
                    model = FillUserInfo(dataReader);
                    return model;
                }
            }
            return model;
        }

        /// <summary>
        /// Finds the live UserInfo row by its owning UserId. The select list leaves out
        /// CandidateNumber, RecommendNumber and Summary, so FillModel leaves those at their
        /// defaults.
        /// </summary>
        public Alnelia.ServerSide.Model.UserInfo GetModelWithUserId(int userId)
        {

            Alnelia.ServerSide.Model.UserInfo model = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select UserInfoId, Contact, ProvinceId, CityId, CountryId, IsDel, ModifyTime, CreateTime, UserId, Avatar, UserRole, SearchTitle, WorkingTime, ContactProvinceId, ContactCityId, ContactCountryId  ");
            strSql.Append("  from UserInfo ");
            strSql.Append(" where UserId=@UserId and IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.Int,4) };
            parameters[0].Value = userId;

            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
            {
                // If a user has more than one live row, only the first one read is returned; no
                // order by is given, so which one is up to the server.
                if (dataReader.Read())
                {
                    model = FillModel(dataReader);
                }
            }
            return model;
        }

        /// <summary>
        /// 得到猎头资料列表
        /// </summary>
        public BaseStandardModelItem<int> GetUserRelationIds(int pageIndex, int pageSize, int status, string cityIds, string industryIds, string languageIds)
        {
            // Returns one page of user ids for users whose Users row is live with the given status
            // and who have a live UserInfo row with UserRole 1, plus the total count across all
            // pages. Its pagecount field carries the page size, not the number of pages.
            BaseStandardModelItem<int> model = new BaseStandardModelItem<int>();
            model.pageindex = pageIndex;
            model.pagecount = pageSize;
            var list = new List<int>();
            // status is an int, so appending it yields a plain numeric literal. The left joins to
            // UserCompany, ExpectIndustry and especially ExpectLanguage can produce several rows
            // per user, and the grouping below folds them back to one.
            string filterSQL = @" from [Users] as u with(nolock)
                INNER JOIN UserInfo as info with(nolock) on info.UserId = u.UserId and info.IsDel = 0 and info.UserRole = 1
                left JOIN UserCompany as uc with(nolock) on uc.UserId = info.UserId and uc.OrderNo=1 and uc.IsDel = 0
                left JOIN City as c with(nolock) on c.CityId = uc.CityId and c.IsDel=0
                left JOIN ExpectIndustry as ui with(nolock) on ui.RelationId = info.UserInfoId and ui.OrderNo=1  and ui.IsDel=0
                left JOIN Industry as ind with(nolock) on ind.IndustryId = ui.IndustryId 
                left JOIN ExpectLanguage as el with(nolock) on el.RelationId = info.UserInfoId and el.IsDel=0
                WHERE u.IsDel=0 and u.[Status]=" + status;
            // Each optional filter is added only for a non-empty string. The ids pass through
            // ToIdList, so "3, 5,x" becomes "3,5" and the clause reads uc.CityId in (3,5).
            if (!string.IsNullOrEmpty(cityIds)) {
                filterSQL += string.Format(" and uc.CityId in ({0})", ToIdList(cityIds));
            }

            if (!string.IsNullOrEmpty(industryIds))
            {
                filterSQL += string.Format(" and ui.IndustryId in ({0})", ToIdList(industryIds));
            }

            if (!string.IsNullOrEmpty(languageIds)) {
                filterSQL += string.Format(" and el.LanguageId in ({0})", ToIdList(languageIds));
            }
            // 构建分页语句
            StringBuilder builder = new StringBuilder();
            // Rows are grouped by UserId and ModifyTime before ROW_NUMBER numbers them, newest
            // ModifyTime first, so each user gets one number. For pageIndex 2 and pageSize 10 the
            // bounds are 11 and 20; pageIndex 0 gives -9 and 0 and an empty page. The second
            // statement reuses the same filter text to count distinct users.
            builder.AppendFormat(@"select * from ( SELECT u.UserId,ROW_NUMBER() OVER (order by u.ModifyTime desc) as ROW 
            {0} group by u.UserId,u.ModifyTime ) T Where ROW BETWEEN {1} and {2};select  COUNT(distinct u.UserId) {0}", filterSQL, (pageIndex - 1) * pageSize + 1, pageIndex * pageSize);

            // No parameter array is passed because every value is already written into the command
            // text.
            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, builder.ToString(), null))
            {
                while (dataReader.Read())
                {
                    // The paged rows carry only UserId and ROW, so FillUserInfo sets just UserId,
                    // and only that id is kept from each entity.
                    var mod = FillUserInfo(dataReader);
                    if (mod != null)
                    {
                        list.Add(mod.UserId);
                    }
                }
                model.list = list;
                // NextResult moves to the count statement's result set, whose single value becomes
                // rowcount. With no row there, rowcount keeps its default.
                dataReader.NextResult();
                if (dataReader.Read())
                {
                    model.rowcount = dataReader.GetInt32(0);
                }
            }

            return model;
        }

        /// <summary>
        /// 将逗号分隔的编号转换为只含整数的列表
        /// </summary>
        private static string ToIdList(string ids)
        {
            // Splits on commas, trims each piece and keeps only what int.TryParse accepts. Only
            // integers reach the SQL text: "7, a,9" yields "7,9" and "-2" stays "-2".
            List<int> values = new List<int>();
            foreach (string item in ids.Split(','))
            {
                int value;
                if (int.TryParse(item.Trim(), out value))
                {
                    values.Add(value);
                }
            }
            // When nothing parses, the text NULL is returned. The caller's clause then reads "in
            // (NULL)", which matches no rows, instead of "in ()", which SQL Server rejects as a
            // syntax error.
            return values.Count > 0 ? string.Join(",", values) : "NULL";
        }

        /// <summary>
        /// 得到猎头资料列表
        /// </summary>
        public BaseStandardModelItem<Model.UserInfo> GetUserRelationList(int pageIndex, int pageSize, int status, string cityIds, string industryIds, string languageIds)
        {
            // Takes a page of ids and the total from GetUserRelationIds, then runs a second query
            // that loads display fields for only those ids. rowcount comes from the first query
            // and list from the second.
            BaseStandardModelItem<Model.UserInfo> retModel = new BaseStandardModelItem<Model.UserInfo>();
            retModel.pageindex = pageIndex;
            retModel.pagecount = pageSize;
            var list = new List<Model.UserInfo>();
            var data = GetUserRelationIds(pageIndex,pageSize,status,cityIds,industryIds,languageIds);
            retModel.rowcount = data.rowcount;

            // This filter has no ExpectLanguage join and no city, industry or language conditions.
            // Those conditions were applied while choosing the ids, and the in list below limits
            // the rows to that page.
            string filterSQL = @" from [Users] as u with(nolock)
                INNER JOIN UserInfo as info with(nolock) on info.UserId = u.UserId and info.IsDel = 0 and info.UserRole = 1
                left JOIN UserCompany as uc with(nolock) on uc.UserId = u.UserId and uc.OrderNo=1 and uc.IsDel = 0
                left JOIN City as c with(nolock) on c.CityId = uc.CityId and c.IsDel=0
                left JOIN ExpectIndustry as ui with(nolock) on ui.RelationId = info.UserInfoId and ui.OrderNo=1  and ui.IsDel=0
                left JOIN Industry as ind with(nolock) on ind.IndustryId = ui.IndustryId 

                WHERE u.IsDel=0 and u.[Status]=" + status;
            // An empty page makes string.Join return "", ToIdList then returns NULL, and the query
            // returns no rows, leaving list empty while rowcount still holds the total.
            filterSQL += string.Format(" and u.UserId in ({0})", ToIdList(string.Join(",", data.list)));

            // 构建分页语句
            StringBuilder builder = new StringBuilder();
            // Rows are put back in ModifyTime desc order, the order used for numbering in
            // GetUserRelationIds. AppraiseCount is a correlated count of live Appraise rows whose
            // Assessment equals the user's UserInfoId.
            builder.AppendFormat(@" SELECT  u.UserId
,info.UserInfoId
 ,u.RealName
,u.EnglishName
,u.Avatar
                ,uc.Position
                ,info.WorkingTime
                ,c.Name CityName
                ,ind.IndustryName
                ,u.EmailAttestation
                ,u.CardAttestation
                ,(SELECT COUNT(1) from  Appraise where Assessment = info.UserInfoId and IsDel=0) AppraiseCount
                  
                {0} order by u.ModifyTime desc", filterSQL);

            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, builder.ToString(), null))
            {
                while (dataReader.Read())
                {
                    // FillModel supplies UserInfoId and WorkingTime, while FillUserInfo's own
                    // checks supply the names, Avatar, Position, CityName, IndustryName and
                    // AppraiseCount.
                    var model = FillUserInfo(dataReader);
                    if (model != null)
                    {
                        list.Add(model);
                    }
                }
                retModel.list = list;
            }

            return retModel;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        private Alnelia.ServerSide.Model.UserInfo FillUserInfo(SqlDataReader dataReader)
        {
            // Takes FillModel's result for the UserInfo columns, then copies Users and lookup
            // columns found in the row, each only when present and not NULL. This lets the login,
            // lookup and listing queries above share one mapper despite their different select
            // lists.
            Alnelia.ServerSide.Model.UserInfo model = new Alnelia.ServerSide.Model.UserInfo();
            model = this.FillModel(dataReader);
            #region info
            if (SqlHelper.ExistsColumn(dataReader, "Phone"))
            {
                int ordPhone = dataReader.GetOrdinal("Phone");
                if (ordPhone >= 0 && !dataReader.IsDBNull(ordPhone))
                {
                    model.Phone = dataReader.GetString(ordPhone);
                }
            }
            // FillModel has already set Avatar, and reading it again resolves to the same column.
            // In GetModelWithUserInfoId that column is the Users avatar.
            if (SqlHelper.ExistsColumn(dataReader, "Avatar"))
            {
                int ordAvatar = dataReader.GetOrdinal("Avatar");
                if (ordAvatar >= 0 && !dataReader.IsDBNull(ordAvatar))
                {
                    model.Avatar = dataReader.GetString(ordAvatar);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "RealName"))
            {
                int ordRealName = dataReader.GetOrdinal("RealName");
                if (ordRealName >= 0 && !dataReader.IsDBNull(ordRealName))
                {
                    model.RealName = dataReader.GetString(ordRealName);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "UserCode"))
            {
                int ordUserCode = dataReader.GetOrdinal("UserCode");
                if (ordUserCode >= 0 && !dataReader.IsDBNull(ordUserCode))
                {
                    model.UserCode = dataReader.GetString(ordUserCode);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "CardTemplate"))
            {
                int ordCardTemplate = dataReader.GetOrdinal("CardTemplate");
                if (ordCardTemplate >= 0 && !dataReader.IsDBNull(ordCardTemplate))
                {
                    model.CardTemplate = dataReader.GetInt32(ordCardTemplate);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "CompanyId"))
            {
                int ordCompanyId = dataReader.GetOrdinal("CompanyId");
                if (ordCompanyId >= 0 && !dataReader.IsDBNull(ordCompanyId))
                {
                    model.CompanyId = dataReader.GetInt32(ordCompanyId);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "CompanyName"))
            {
                int ordCompanyName = dataReader.GetOrdinal("CompanyName");
                if (ordCompanyName >= 0 && !dataReader.IsDBNull(ordCompanyName))
                {
                    model.CompanyName = dataReader.GetString(ordCompanyName);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "BirthDate"))
            {
                int ordBirthDate = dataReader.GetOrdinal("BirthDate");
                if (ordBirthDate >= 0 && !dataReader.IsDBNull(ordBirthDate))
                {
                    model.BirthDate = dataReader.GetDateTime(ordBirthDate);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "Email"))
            {
                int ordEmail = dataReader.GetOrdinal("Email");
                if (ordEmail >= 0 && !dataReader.IsDBNull(ordEmail))
                {
                    model.Email = dataReader.GetString(ordEmail);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "Position"))
            {
                int ordPosition = dataReader.GetOrdinal("Position");
                if (ordPosition >= 0 && !dataReader.IsDBNull(ordPosition))
                {
                    model.Position = dataReader.GetString(ordPosition);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "IdentityCard"))
            {
                int ordIdentityCard = dataReader.GetOrdinal("IdentityCard");
                if (ordIdentityCard >= 0 && !dataReader.IsDBNull(ordIdentityCard))
                {
                    model.IdentityCard = dataReader.GetString(ordIdentityCard);
                }
            }

            if (SqlHelper.ExistsColumn(dataReader, "IDCardRightSite"))
            {
                int ordIDCardRightSite = dataReader.GetOrdinal("IDCardRightSite");
                if (ordIDCardRightSite >= 0 && !dataReader.IsDBNull(ordIDCardRightSite))
                {
                    model.IDCardRightSite = dataReader.GetString(ordIDCardRightSite);
                }
            }

            if (SqlHelper.ExistsColumn(dataReader, "IDCardBack"))
            {
                int ordIDCardBack = dataReader.GetOrdinal("IDCardBack");
                if (ordIDCardBack >= 0 && !dataReader.IsDBNull(ordIDCardBack))
                {
                    model.IDCardBack = dataReader.GetString(ordIDCardBack);
                }
            }
            // 城市名称
            if (SqlHelper.ExistsColumn(dataReader, "CityName"))
            {
                // CityName exists only where a query aliases a City name to it, as
                // GetModelWithUserInfoId and GetUserRelationList do; elsewhere it stays unset.
                int ordCityName = dataReader.GetOrdinal("CityName");
                if (ordCityName >= 0 && !dataReader.IsDBNull(ordCityName))
                {
                    model.CityName = dataReader.GetString(ordCityName);
                }
            }
            // 行业名称
            if (SqlHelper.ExistsColumn(dataReader, "IndustryName"))
            {
                int ordIndustryName = dataReader.GetOrdinal("IndustryName");
                if (ordIndustryName >= 0 && !dataReader.IsDBNull(ordIndustryName))
                {
                    model.IndustryName = dataReader.GetString(ordIndustryName);
                }
            }

            // 活动评价数
            if (SqlHelper.ExistsColumn(dataReader, "AppraiseCount"))
            {
                // AppraiseCount is produced only by GetUserRelationList's correlated subquery, so
                // other reads leave it at its default.
                int ordIndustryName = dataReader.GetOrdinal("AppraiseCount");
                if (ordIndustryName >= 0 && !dataReader.IsDBNull(ordIndustryName))
                {
                    model.AppraiseCount = dataReader.GetInt32(ordIndustryName);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "EnglishName"))
            {
                int ord = dataReader.GetOrdinal("EnglishName");
                if (ord >= 0 && !dataReader.IsDBNull(ord))
                {
                    model.EnglishName = dataReader.GetString(ord);
                }
            }

            // Weixin and Telephone appear only in GetModelWithUserInfoId's select list.
            if (SqlHelper.ExistsColumn(dataReader, "Weixin"))
            {
                int ord = dataReader.GetOrdinal("Weixin");
                if (ord >= 0 && !dataReader.IsDBNull(ord))
                {
                    model.Weixin = dataReader.GetString(ord);
                }
            }

            if (SqlHelper.ExistsColumn(dataReader, "Telephone"))
            {
                int ord = dataReader.GetOrdinal("Telephone");
                if (!dataReader.IsDBNull(ord))
                {
                    model.Telephone = dataReader.GetString(ord);
                }
            }
            #endregion

            // FillUserInfo always returns an entity, even when none of the mapped columns was
            // present in the row.
            return model;
        }
		#endregion Method
	}
}
