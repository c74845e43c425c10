/*
 * Stores and reads user accounts in the Users table as Alnelia.ServerSide.Model.Users objects,
 * with each method building its own parameterized SQL and running it through SqlHelper on
 * ConnectString.Alnelia. Add and Update write every column from the model, turning null strings
 * into empty strings and null dates into DBNull, so a later read returns "" where the model once
 * held null. Delete sets IsDel=1, and both GetModel overloads ignore such rows, while Exists
 * counts them. Both GetModel overloads share FillModel, which copies only the columns the current
 * query actually selected, so the login lookup yields a partly filled model.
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
    /// 数据访问类:Users
    /// </summary>
    public partial class Users
    {
        #region 增加一条数据
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Alnelia.ServerSide.Model.Users model)
        {
            // Every column except UserId is inserted, so UserId must be generated by the table.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into Users(");
            strSql.Append("Email,Position,BirthDate,IdentityCard,IDCardRightSite,IDCardBack,Status,CreateTime,ModifyTime,AuditTime,Phone,IsDel,EmailAttestation,CardAttestation,Password,Avatar,RealName,UserCode,CardTemplate,CompanyId,CompanyName,EnglishName,Weixin,Telephone");
            strSql.Append(") values (");
            strSql.Append("@Email,@Position,@BirthDate,@IdentityCard,@IDCardRightSite,@IDCardBack,@Status,@CreateTime,@ModifyTime,@AuditTime,@Phone,@IsDel,@EmailAttestation,@CardAttestation,@Password,@Avatar,@RealName,@UserCode,@CardTemplate,@CompanyId,@CompanyName,@EnglishName,@Weixin,@Telephone");
            strSql.Append(") ");
            // Returns the generated UserId in the same batch as the insert.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@Email", SqlDbType.VarChar,100),
					new SqlParameter("@Position", SqlDbType.NVarChar,100),
					new SqlParameter("@BirthDate", SqlDbType.DateTime),
					new SqlParameter("@IdentityCard", SqlDbType.VarChar,50),
					new SqlParameter("@IDCardRightSite", SqlDbType.VarChar,50),
					new SqlParameter("@IDCardBack", SqlDbType.VarChar,50),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@ModifyTime", SqlDbType.DateTime),
					new SqlParameter("@AuditTime", SqlDbType.DateTime),
					new SqlParameter("@Phone", SqlDbType.VarChar,50),
					new SqlParameter("@IsDel", SqlDbType.Bit,1),
					new SqlParameter("@EmailAttestation", SqlDbType.Int,4),
					new SqlParameter("@CardAttestation", SqlDbType.Int,4),
					new SqlParameter("@Password", SqlDbType.VarChar,50),
					new SqlParameter("@Avatar", SqlDbType.VarChar,100),
					new SqlParameter("@RealName", SqlDbType.NVarChar,50),
					new SqlParameter("@UserCode", SqlDbType.VarChar,50),
					new SqlParameter("@CardTemplate", SqlDbType.Int,4),
					new SqlParameter("@CompanyId", SqlDbType.Int,4),
					new SqlParameter("@CompanyName", SqlDbType.NVarChar,200),
                    new SqlParameter("@EnglishName", SqlDbType.NVarChar,50),
                    new SqlParameter("@Weixin", SqlDbType.VarChar,50),
                    new SqlParameter("@Telephone", SqlDbType.VarChar,50)};
			// Null strings are sent as "" rather than NULL, so these columns hold empty strings,
			// not NULL, for missing values.
			parameters[0].Value = model.Email??"";
			parameters[1].Value = model.Position??"";
			// A null date is sent as DBNull, so unlike the strings a missing BirthDate is stored
			// as NULL.
			parameters[2].Value = model.BirthDate==null?(object)DBNull.Value:(object)model.BirthDate;
			parameters[3].Value = model.IdentityCard??"";
			parameters[4].Value = model.IDCardRightSite??"";
			parameters[5].Value = model.IDCardBack??"";
			// Status, IsDel, the attestation fields, CardTemplate and CompanyId are passed as they
			// are, with no null handling.
			parameters[6].Value = model.Status;
			parameters[7].Value = model.CreateTime==null?(object)DBNull.Value:(object)model.CreateTime;
			parameters[8].Value = model.ModifyTime==null?(object)DBNull.Value:(object)model.ModifyTime;
			parameters[9].Value = model.AuditTime==null?(object)DBNull.Value:(object)model.AuditTime;
			parameters[10].Value = model.Phone??"";
			parameters[11].Value = model.IsDel;
			parameters[12].Value = model.EmailAttestation;
			parameters[13].Value = model.CardAttestation;
			parameters[14].Value = model.Password??"";
			parameters[15].Value = model.Avatar??"";
			parameters[16].Value = model.RealName??"";
			parameters[17].Value = model.UserCode??"";
			parameters[18].Value = model.CardTemplate;
			parameters[19].Value = model.CompanyId;
			parameters[20].Value = model.CompanyName??"";
            parameters[21].Value = model.EnglishName ?? "";
            parameters[22].Value = model.Weixin ?? "";
            parameters[23].Value = model.Telephone ?? "";
			// A null scalar makes Add return 0; otherwise Convert.ToInt32 turns the numeric
			// identity into the new UserId.
			object obj = SqlHelper.ExecuteScalar(ConnectString.Alnelia,CommandType.Text,strSql.ToString(),parameters);
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
		}
        #endregion

        #region 更新一条数据
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Alnelia.ServerSide.Model.Users model)
        {
            
            StringBuilder strSql=new StringBuilder();
			// Every column is overwritten from the model, so a caller changing one field should
			// start from a fully loaded model, or other columns become "" or NULL.
			strSql.Append("update Users set ");
			strSql.Append(" Email = @Email , ");
			strSql.Append(" Position = @Position , ");
			strSql.Append(" BirthDate = @BirthDate , ");
			strSql.Append(" IdentityCard = @IdentityCard , ");
			strSql.Append(" IDCardRightSite = @IDCardRightSite , ");
			strSql.Append(" IDCardBack = @IDCardBack , ");
			strSql.Append(" Status = @Status , ");
			strSql.Append(" CreateTime = @CreateTime , ");
			strSql.Append(" ModifyTime = @ModifyTime , ");
			strSql.Append(" AuditTime = @AuditTime , ");
			strSql.Append(" Phone = @Phone , ");
			// IsDel is written from the model, so Update can flag a user as deleted or bring a
			// flagged one back.
			strSql.Append(" IsDel = @IsDel , ");
			strSql.Append(" EmailAttestation = @EmailAttestation , ");
			strSql.Append(" CardAttestation = @CardAttestation , ");
			strSql.Append(" Password = @Password , ");
			strSql.Append(" Avatar = @Avatar , ");
			strSql.Append(" RealName = @RealName , ");
			strSql.Append(" UserCode = @UserCode , ");
			strSql.Append(" CardTemplate = @CardTemplate , ");
			strSql.Append(" CompanyId = @CompanyId , ");
            strSql.Append(" CompanyName = @CompanyName , ");
            strSql.Append(" EnglishName = @EnglishName  ,");
            strSql.Append(" Weixin = @Weixin ,");
            strSql.Append(" Telephone = @Telephone ");
			// Update does not filter on IsDel, so soft-deleted users can still be changed.
			strSql.Append(" where UserId=@UserId ");
			// SqlClient binds these by name, so putting @UserId first only shifts the array
			// indexes below by one compared with Add.
			SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.Int,4),
					new SqlParameter("@Email", SqlDbType.VarChar,100),
					new SqlParameter("@Position", SqlDbType.NVarChar,100),
					new SqlParameter("@BirthDate", SqlDbType.DateTime),
					new SqlParameter("@IdentityCard", SqlDbType.VarChar,50),
					new SqlParameter("@IDCardRightSite", SqlDbType.VarChar,50),
					new SqlParameter("@IDCardBack", SqlDbType.VarChar,50),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@ModifyTime", SqlDbType.DateTime),
					new SqlParameter("@AuditTime", SqlDbType.DateTime),
					new SqlParameter("@Phone", SqlDbType.VarChar,50),
					new SqlParameter("@IsDel", SqlDbType.Bit,1),
					new SqlParameter("@EmailAttestation", SqlDbType.Int,4),
					new SqlParameter("@CardAttestation", SqlDbType.Int,4),
					new SqlParameter("@Password", SqlDbType.VarChar,50),
					new SqlParameter("@Avatar", SqlDbType.VarChar,100),
					new SqlParameter("@RealName", SqlDbType.NVarChar,50),
					new SqlParameter("@UserCode", SqlDbType.VarChar,50),
					new SqlParameter("@CardTemplate", SqlDbType.Int,4),
					new SqlParameter("@CompanyId", SqlDbType.Int,4),
					new SqlParameter("@CompanyName", SqlDbType.NVarChar,200),
                    new SqlParameter("@EnglishName", SqlDbType.NVarChar,50),
                    new SqlParameter("@Weixin", SqlDbType.VarChar,50),
                    new SqlParameter("@Telephone", SqlDbType.VarChar,50)};
			// Index 0 is the key; from here on each index is one more than the same field in Add.
			parameters[0].Value = model.UserId;
			parameters[1].Value = model.Email??"";
			parameters[2].Value = model.Position??"";
			parameters[3].Value = model.BirthDate==null?(object)DBNull.Value:(object)model.BirthDate;
			parameters[4].Value = model.IdentityCard??"";
			parameters[5].Value = model.IDCardRightSite??"";
			parameters[6].Value = model.IDCardBack??"";
			parameters[7].Value = model.Status;
			parameters[8].Value = model.CreateTime==null?(object)DBNull.Value:(object)model.CreateTime;
			parameters[9].Value = model.ModifyTime==null?(object)DBNull.Value:(object)model.ModifyTime;
			parameters[10].Value = model.AuditTime==null?(object)DBNull.Value:(object)model.AuditTime;
			parameters[11].Value = model.Phone??"";
			parameters[12].Value = model.IsDel;
			parameters[13].Value = model.EmailAttestation;
			parameters[14].Value = model.CardAttestation;
			parameters[15].Value = model.Password??"";
			parameters[16].Value = model.Avatar??"";
			parameters[17].Value = model.RealName??"";
			parameters[18].Value = model.UserCode??"";
			parameters[19].Value = model.CardTemplate;
			parameters[20].Value = model.CompanyId;
			parameters[21].Value = model.CompanyName??"";
            parameters[22].Value = model.EnglishName ?? "";
            parameters[23].Value = model.Weixin ?? "";
            parameters[24].Value = model.Telephone ?? "";
			// True when at least one row had this UserId, false when none did.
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
		#endregion

		#region  删除一条数据
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int UserId)
		{
			
			StringBuilder strSql=new StringBuilder();
            // Soft delete: the row is kept and only IsDel is set, so both GetModel overloads stop
            // returning it.
            strSql.Append("Update Users set IsDel=1 ");
			strSql.Append(" where UserId=@UserId ");
			SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.Int,4)			};
			parameters[0].Value = UserId;

			// An already-flagged user still matches the where clause, so deleting twice returns
			// true both times.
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

		#endregion

		#region  Method

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Alnelia.ServerSide.Model.Users GetModel(int UserId)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select UserId, Email, Position, BirthDate, IdentityCard, IDCardRightSite, IDCardBack, Status, CreateTime, ModifyTime, AuditTime, Phone, IsDel, EmailAttestation, CardAttestation, Password, Avatar, RealName, UserCode, CardTemplate, CompanyId, CompanyName,EnglishName,Weixin,Telephone  ");
			strSql.Append("  from Users ");
			// Flagged users are treated as missing and give null.
			strSql.Append(" where UserId=@UserId and IsDel=0");
			SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.Int,4)			};
			parameters[0].Value = UserId;

			// Stays null when no row matches; only the first row is read.
			Alnelia.ServerSide.Model.Users model=null;
			using (SqlDataReader dataReader=SqlHelper.ExecuteReader(ConnectString.Alnelia,CommandType.Text,strSql.ToString(),parameters))
			{
				if(dataReader.Read())
				{
					model=FillModel(dataReader);
				}
			}
			return model;
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		private Alnelia.ServerSide.Model.Users FillModel(SqlDataReader dataReader)
		{
			// Each property is copied only when its column is in the result and not NULL, so any
			// other property keeps whatever value the new model starts with.
			Alnelia.ServerSide.Model.Users model=new Alnelia.ServerSide.Model.Users();
			// ExistsColumn guards GetOrdinal, so the login query, which selects fewer columns, can
			// share this method without failing on the ones it leaves out.
			if (dataReader.ExistsColumn("UserId"))
			{
			int ordinal=dataReader.GetOrdinal("UserId");
				// NULL columns are skipped, so a NULL BirthDate leaves the property at its initial
				// value rather than throwing in GetDateTime.
				if(!dataReader.IsDBNull(ordinal))
				{
					model.UserId=dataReader.GetInt32(ordinal);
				}
			}
			if (dataReader.ExistsColumn("Email"))
			{
            int ordinal=dataReader.GetOrdinal("Email");
				if(!dataReader.IsDBNull(ordinal))
				{
					model.Email=dataReader.GetString(ordinal);
				}
			}
			if (dataReader.ExistsColumn("Position"))
			{
            int ordinal=dataReader.GetOrdinal("Position");
				if(!dataReader.IsDBNull(ordinal))
				{
					model.Position=dataReader.GetString(ordinal);
				}
			}
			if (dataReader.ExistsColumn("BirthDate"))
			{
            int ordinal=dataReader.GetOrdinal("BirthDate");
				if(!dataReader.IsDBNull(ordinal))
				{
					model.BirthDate=dataReader.GetDateTime(ordinal);
				}
			}
			if (dataReader.ExistsColumn("IdentityCard"))
			{
            int ordinal=dataReader.GetOrdinal("IdentityCard");
				if(!dataReader.IsDBNull(ordinal))
				{
					model.IdentityCard=dataReader.GetString(ordinal);
				}
			}
			if (dataReader.ExistsColumn("IDCardRightSite"))
			{
            int ordinal=dataReader.GetOrdinal("IDCardRightSite");
				if(!dataReader.IsDBNull(ordinal))
				{
					model.IDCardRightSite=dataReader.GetString(ordinal);
				}
			}
			if (dataReader.ExistsColumn("IDCardBack"))
			{
            int ordinal=dataReader.GetOrdinal("IDCardBack");
				if(!dataReader.IsDBNull(ordinal))
				{
					model.IDCardBack=dataReader.GetString(ordinal);
				}
			}
			if (dataReader.ExistsColumn("Status"))
			{
            int ordinal=dataReader.GetOrdinal("Status");
				if(!dataReader.IsDBNull(ordinal))
				{
					model.Status=dataReader.GetInt32(ordinal);
				}
			}
			if (dataReader.ExistsColumn("CreateTime"))
			{
            int ordinal=dataReader.GetOrdinal("CreateTime");
				if(!dataReader.IsDBNull(ordinal))
				{
					model.CreateTime=dataReader.GetDateTime(ordinal);
				}
			}
			if (dataReader.ExistsColumn("ModifyTime"))
			{
            int ordinal=dataReader.GetOrdinal("ModifyTime");
				if(!dataReader.IsDBNull(ordinal))
				{
					model.ModifyTime=dataReader.GetDateTime(ordinal);
				}
			}
			if (dataReader.ExistsColumn("AuditTime"))
			{
            int ordinal=dataReader.GetOrdinal("AuditTime");
				if(!dataReader.IsDBNull(ordinal))
				{
					model.AuditTime=dataReader.GetDateTime(ordinal);
				}
			}
			if (dataReader.ExistsColumn("Phone"))
			{
            int ordinal=dataReader.GetOrdinal("Phone");
				if(!dataReader.IsDBNull(ordinal))
				{
					model.Phone=dataReader.GetString(ordinal);
				}
			}
			if (dataReader.ExistsColumn("IsDel"))
			{
            int ordinal=dataReader.GetOrdinal("IsDel");
				if(!dataReader.IsDBNull(ordinal))
				{
					// IsDel is a bit column, read as a bool to match the Bit parameter used on
					// writes.
					model.IsDel=dataReader.GetBoolean(ordinal);
				}
			}
			if (dataReader.ExistsColumn("EmailAttestation"))
			{
            int ordinal=dataReader.GetOrdinal("EmailAttestation");
				if(!dataReader.IsDBNull(ordinal))
				{
					model.EmailAttestation=dataReader.GetInt32(ordinal);
				}
			}
			if (dataReader.ExistsColumn("CardAttestation"))
			{
            int ordinal=dataReader.GetOrdinal("CardAttestation");
				if(!dataReader.IsDBNull(ordinal))
				{
					model.CardAttestation=dataReader.GetInt32(ordinal);
				}
			}
			if (dataReader.ExistsColumn("Password"))
			{
            int ordinal=dataReader.GetOrdinal("Password");
				if(!dataReader.IsDBNull(ordinal))
				{
					model.Password=dataReader.GetString(ordinal);
				}
			}
			if (dataReader.ExistsColumn("Avatar"))
			{
            int ordinal=dataReader.GetOrdinal("Avatar");
				if(!dataReader.IsDBNull(ordinal))
				{
					model.Avatar=dataReader.GetString(ordinal);
				}
			}
			if (dataReader.ExistsColumn("RealName"))
			{
            int ordinal=dataReader.GetOrdinal("RealName");
				if(!dataReader.IsDBNull(ordinal))
				{
					model.RealName=dataReader.GetString(ordinal);
				}
			}
			if (dataReader.ExistsColumn("UserCode"))
			{
            int ordinal=dataReader.GetOrdinal("UserCode");
				if(!dataReader.IsDBNull(ordinal))
				{
					model.UserCode=dataReader.GetString(ordinal);
				}
			}
			if (dataReader.ExistsColumn("CardTemplate"))
			{
            int ordinal=dataReader.GetOrdinal("CardTemplate");
				if(!dataReader.IsDBNull(ordinal))
				{
					model.CardTemplate=dataReader.GetInt32(ordinal);
				}
			}
			if (dataReader.ExistsColumn("CompanyId"))
			{
            int ordinal=dataReader.GetOrdinal("CompanyId");
				if(!dataReader.IsDBNull(ordinal))
				{
					model.CompanyId=dataReader.GetInt32(ordinal);
				}
			}
			if (dataReader.ExistsColumn("CompanyName"))
			{
            int ordinal=dataReader.GetOrdinal("CompanyName");
				if(!dataReader.IsDBNull(ordinal))
				{
					model.CompanyName=dataReader.GetString(ordinal);
				}
			}
            if (dataReader.ExistsColumn("EnglishName"))
            {
                int ordinal = dataReader.GetOrdinal("EnglishName");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.EnglishName = dataReader.GetString(ordinal);
                }
            }
            if (dataReader.ExistsColumn("Weixin"))
            {
                int ordinal = dataReader.GetOrdinal("Weixin");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.Weixin = dataReader.GetString(ordinal);
                }
            }
            if (dataReader.ExistsColumn("Telephone"))
            {
                int ordinal = dataReader.GetOrdinal("Telephone");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.Telephone = dataReader.GetString(ordinal);
                }
            }
			// Columns missing from the query, such as Avatar or Telephone in the login lookup, are
			// left unset.
			return model;
		}

        /// <summary>
        /// 查询手机号码是否已存在
        /// </summary>
        /// <param name="phone">登陆手机号码</param>
        /// <returns></returns>
		public bool Exists(string phone)
		{
			StringBuilder strSql=new StringBuilder();
			// Counts every row with this phone, including rows with IsDel=1, so a soft-deleted
			// account still makes the phone count as taken.
			strSql.Append("select count(1) from Users");
			strSql.Append(" where Phone=@Phone");
			SqlParameter[] parameters = {
					new SqlParameter("@Phone", SqlDbType.VarChar,50)};
			parameters[0].Value = phone;

			object obj = SqlHelper.ExecuteScalar(ConnectString.Alnelia,CommandType.Text,strSql.ToString(),parameters);
			// count(1) comes back as an int, so the unboxing cast matches its type; any count
			// above zero means the phone exists.
			return (int)obj>0;
		}

        /// <summary>
        /// 登陆验证
        /// </summary>
        /// <param name="phone"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public Alnelia.ServerSide.Model.Users GetModel(string phone, string password)
        {
            StringBuilder strSql = new StringBuilder();
            // This list leaves out EmailAttestation, CardAttestation, Avatar, CompanyName,
            // EnglishName, Weixin and Telephone, so the returned model never has those filled.
            strSql.Append("select UserId, BirthDate, IdentityCard, IDCardRightSite, IDCardBack, Status, CreateTime, ModifyTime, AuditTime, IsDel, Phone, Password, RealName, UserCode, CardTemplate, CompanyId, Email, Position  ");
            strSql.Append("  from Users ");
            // Phone and Password must both equal the stored values exactly, and flagged users
            // cannot log in; a mismatch gives null.
            strSql.Append(" where Phone=@Phone and Password=@Password and IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@Phone", SqlDbType.VarChar,50),
                    new SqlParameter("@Password", SqlDbType.VarChar,50)
                    };
            parameters[0].Value = phone;
            parameters[1].Value = password;

            Alnelia.ServerSide.Model.Users model = null;
            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
            {
                // If several live rows share the phone and password, only the first one returned
                // is used.
                if (dataReader.Read())
                {
                    model = FillModel(dataReader);
                }
            }
            return model;
        }
		#endregion
	}
}
