/*
 * Reads and writes rows of the Company table. Each method builds its SQL text and a local
 * parameter array, then passes them to SqlHelper with the connection string from
 * ConnectString.Alnelia; the class has no fields, so calls share no state. Deletion is soft:
 * Delete sets IsDel to 1, and both reads (GetModel and the name search) filter on IsDel=0, so a
 * deleted company stops appearing there while its row stays in the table. Both reads turn reader
 * rows into model objects through FillModel, which matches columns by name. Add and Update bind
 * parameters by array position, so the declaration order and the index assignments must stay in
 * step.
 */
namespace Alnelia.ServerSide.DAL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using Alnelia.Framework;
    using Alnelia.ServerSide.Model;

    /// <summary>
    /// 数据访问类:Company
    /// </summary>
    public class Company
    {
        /// <summary>
        /// Returns at most top live companies whose CompanyName contains companyName, in the order
        /// the reader yields them. The list is empty when nothing matches and is never null.
        /// </summary>
        public List<Model.Company> GetCompanyWithName(int top, string companyName)
        {
            List<Model.Company> m = new List<Model.Company>();
            StringBuilder strSql = new StringBuilder();
            // The count is formatted straight into the SQL text rather than bound as a parameter;
            // for example, top = 5 gives "select top 5 CompanyId, ...". The query has no ORDER BY,
            // so when more than top rows match, the database chooses which ones come back.
            strSql.AppendFormat("select top {0} CompanyId, Phase, Scale, BusinessLicence, BrightPoints, Description, Tag, Url, Status, IsContract, IsPay, CompanyName, Commision, CreateTime, ModifyTime, AuditTime, IsDel, DisplayName, Logo, ProvinceId, CityId, CountryId, Property, Address  ", top);
            strSql.Append("  from Company ");
            // The search text is wrapped in % on the SQL side. Any % or _ inside companyName
            // therefore acts as a LIKE wildcard rather than as a literal character.
            strSql.Append(" where CompanyName like '%' + @CompanyName + '%' and IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@CompanyName", SqlDbType.NVarChar,200)			};
            // A null name becomes the empty string, so the pattern reduces to '%%' and the call
            // matches every live company whose name is not NULL, up to top rows.
            parameters[0].Value = companyName ?? "";
            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
            {
                while (dataReader.Read())
                {
                    // FillModel reads columns by name, so it needs every column named in the
                    // select list above.
                    Model.Company model = FillModel(dataReader);
                    if (model != null)
                    {
                        m.Add(model);
                    }
                }
            }
            return m;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Model.Company model)
        {
            // Inserts one company row and returns its new key. Every column except CompanyId comes
            // from the model, and that includes CreateTime, ModifyTime and IsDel, so the caller
            // must set them.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Company(");
            strSql.Append("Phase,Scale,BusinessLicence,BrightPoints,Description,Tag,Url,Status,IsContract,IsPay,CompanyName,Commision,CreateTime,ModifyTime,AuditTime,IsDel,DisplayName,Logo,ProvinceId,CityId,CountryId,Property,Address");
            strSql.Append(") values (");
            strSql.Append("@Phase,@Scale,@BusinessLicence,@BrightPoints,@Description,@Tag,@Url,@Status,@IsContract,@IsPay,@CompanyName,@Commision,@CreateTime,@ModifyTime,@AuditTime,@IsDel,@DisplayName,@Logo,@ProvinceId,@CityId,@CountryId,@Property,@Address");
            strSql.Append(") ");
            // A second statement runs in the same batch, so ExecuteScalar returns the identity
            // value the insert just produced instead of an affected-row count.
            strSql.Append(";select @@IDENTITY");
            // Each parameter's position in this array is the index used below to set its value.
            // When adding a column, insert its parameter and shift every later index, or values
            // will land in the wrong columns.
            SqlParameter[] parameters = {
					new SqlParameter("@Phase", SqlDbType.Int,4),
					new SqlParameter("@Scale", SqlDbType.Int,4),
					new SqlParameter("@BusinessLicence", SqlDbType.VarChar,200),
					new SqlParameter("@BrightPoints", SqlDbType.NVarChar,2000),
					new SqlParameter("@Description", SqlDbType.NVarChar,4000),
					new SqlParameter("@Tag", SqlDbType.VarChar,200),
					new SqlParameter("@Url", SqlDbType.VarChar,200),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@IsContract", SqlDbType.Bit,1),
					new SqlParameter("@IsPay", SqlDbType.Bit,1),
					new SqlParameter("@CompanyName", SqlDbType.NVarChar,200),
					new SqlParameter("@Commision", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@ModifyTime", SqlDbType.DateTime),
					new SqlParameter("@AuditTime", SqlDbType.DateTime),
					new SqlParameter("@IsDel", SqlDbType.Bit,1),
					new SqlParameter("@DisplayName", SqlDbType.NVarChar,50),
					new SqlParameter("@Logo", SqlDbType.VarChar,200),
					new SqlParameter("@ProvinceId", SqlDbType.Int,4),
					new SqlParameter("@CityId", SqlDbType.Int,4),
					new SqlParameter("@CountryId", SqlDbType.Int,4),
					new SqlParameter("@Property", SqlDbType.Int,4),
					new SqlParameter("@Address", SqlDbType.NVarChar,200)};
            parameters[0].Value = model.Phase;
            parameters[1].Value = model.Scale;
            // Null strings are stored as empty strings, not NULL. A later read therefore returns
            // "" for these fields rather than leaving them null.
            parameters[2].Value = model.BusinessLicence ?? "";
            parameters[3].Value = model.BrightPoints ?? "";
            parameters[4].Value = model.Description ?? "";
            parameters[5].Value = model.Tag ?? "";
            parameters[6].Value = model.Url ?? "";
            parameters[7].Value = model.Status;
            parameters[8].Value = model.IsContract;
            parameters[9].Value = model.IsPay;
            parameters[10].Value = model.CompanyName ?? "";
            parameters[11].Value = model.Commision;
            // The date fields are nullable. A null date is sent as DBNull.Value, so the column is
            // stored as SQL NULL.
            if (model.CreateTime == null)
            {
                parameters[12].Value = DBNull.Value;
            }
            else
            {
                parameters[12].Value = model.CreateTime;
            }
            if (model.ModifyTime == null)
            {
                parameters[13].Value = DBNull.Value;
            }
            else
            {
                parameters[13].Value = model.ModifyTime;
            }
            if (model.AuditTime == null)
            {
                parameters[14].Value = DBNull.Value;
            }
            else
            {
                parameters[14].Value = model.AuditTime;
            }
            parameters[15].Value = model.IsDel;
            parameters[16].Value = model.DisplayName ?? "";
            parameters[17].Value = model.Logo ?? "";
            parameters[18].Value = model.ProvinceId;
            parameters[19].Value = model.CityId;
            parameters[20].Value = model.CountryId;
            parameters[21].Value = model.Property;
            parameters[22].Value = model.Address ?? "";
            object obj = SqlHelper.ExecuteScalar(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            // A null scalar gives 0. Otherwise the identity value is converted to int; for
            // example, a returned 42 becomes 42.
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
        public bool Update(Model.Company model)
        {
            // Overwrites every column of the row whose CompanyId matches model.CompanyId, not just
            // the changed ones. Any field left at its default, such as a null CreateTime or a zero
            // ProvinceId, is written over the stored value, so callers usually start from a full
            // model, for example one from GetModel.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Company set ");
            strSql.Append(" Phase = @Phase , ");
            strSql.Append(" Scale = @Scale , ");
            strSql.Append(" BusinessLicence = @BusinessLicence , ");
            strSql.Append(" BrightPoints = @BrightPoints , ");
            strSql.Append(" Description = @Description , ");
            strSql.Append(" Tag = @Tag , ");
            strSql.Append(" Url = @Url , ");
            strSql.Append(" Status = @Status , ");
            strSql.Append(" IsContract = @IsContract , ");
            strSql.Append(" IsPay = @IsPay , ");
            strSql.Append(" CompanyName = @CompanyName , ");
            strSql.Append(" Commision = @Commision , ");
            strSql.Append(" CreateTime = @CreateTime , ");
            strSql.Append(" ModifyTime = @ModifyTime , ");
            strSql.Append(" AuditTime = @AuditTime , ");
            strSql.Append(" IsDel = @IsDel , ");
            strSql.Append(" DisplayName = @DisplayName , ");
            strSql.Append(" Logo = @Logo , ");
            strSql.Append(" ProvinceId = @ProvinceId , ");
            strSql.Append(" CityId = @CityId , ");
            strSql.Append(" CountryId = @CountryId , ");
            strSql.Append(" Property = @Property , ");
            strSql.Append(" Address = @Address  ");
            // The WHERE clause does not check IsDel. Soft-deleted rows are updated too, and IsDel
            // itself is set from model.IsDel, so passing false here brings a deleted row back.
            strSql.Append(" where CompanyId=@CompanyId ");
            SqlParameter[] parameters = {
					new SqlParameter("@CompanyId", SqlDbType.Int,4),
					new SqlParameter("@Phase", SqlDbType.Int,4),
					new SqlParameter("@Scale", SqlDbType.Int,4),
					new SqlParameter("@BusinessLicence", SqlDbType.VarChar,200),
					new SqlParameter("@BrightPoints", SqlDbType.NVarChar,2000),
					new SqlParameter("@Description", SqlDbType.NVarChar,4000),
					new SqlParameter("@Tag", SqlDbType.VarChar,200),
					new SqlParameter("@Url", SqlDbType.VarChar,200),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@IsContract", SqlDbType.Bit,1),
					new SqlParameter("@IsPay", SqlDbType.Bit,1),
					new SqlParameter("@CompanyName", SqlDbType.NVarChar,200),
					new SqlParameter("@Commision", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@ModifyTime", SqlDbType.DateTime),
					new SqlParameter("@AuditTime", SqlDbType.DateTime),
					new SqlParameter("@IsDel", SqlDbType.Bit,1),
					new SqlParameter("@DisplayName", SqlDbType.NVarChar,50),
					new SqlParameter("@Logo", SqlDbType.VarChar,200),
					new SqlParameter("@ProvinceId", SqlDbType.Int,4),
					new SqlParameter("@CityId", SqlDbType.Int,4),
					new SqlParameter("@CountryId", SqlDbType.Int,4),
					new SqlParameter("@Property", SqlDbType.Int,4),
					new SqlParameter("@Address", SqlDbType.NVarChar,200)};
            // CompanyId takes index 0 in this array, so every other field sits one index higher
            // than in Add; for example, Phase is 0 there and 1 here.
            parameters[0].Value = model.CompanyId;
            parameters[1].Value = model.Phase;
            parameters[2].Value = model.Scale;
            parameters[3].Value = model.BusinessLicence ?? "";
            parameters[4].Value = model.BrightPoints ?? "";
            parameters[5].Value = model.Description ?? "";
            parameters[6].Value = model.Tag ?? "";
            parameters[7].Value = model.Url ?? "";
            parameters[8].Value = model.Status;
            parameters[9].Value = model.IsContract;
            parameters[10].Value = model.IsPay;
            parameters[11].Value = model.CompanyName ?? "";
            parameters[12].Value = model.Commision;
            if (model.CreateTime == null)
            {
                parameters[13].Value = DBNull.Value;
            }
            else
            {
                parameters[13].Value = model.CreateTime;
            }
            if (model.ModifyTime == null)
            {
                parameters[14].Value = DBNull.Value;
            }
            else
            {
                parameters[14].Value = model.ModifyTime;
            }
            if (model.AuditTime == null)
            {
                parameters[15].Value = DBNull.Value;
            }
            else
            {
                parameters[15].Value = model.AuditTime;
            }
            parameters[16].Value = model.IsDel;
            parameters[17].Value = model.DisplayName ?? "";
            parameters[18].Value = model.Logo ?? "";
            parameters[19].Value = model.ProvinceId;
            parameters[20].Value = model.CityId;
            parameters[21].Value = model.CountryId;
            parameters[22].Value = model.Property;
            parameters[23].Value = model.Address ?? "";
            int rows = SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            // True when at least one row matched the id. An unknown CompanyId gives 0 rows and
            // false.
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
        public bool Delete(int CompanyId)
        {

            // Soft delete: the row stays and only IsDel is set to 1. After this, GetModel and
            // GetCompanyWithName no longer return it, but Update can still change it.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update Company set IsDel=1 ");
            strSql.Append(" where CompanyId=@CompanyId ");
            SqlParameter[] parameters = {
					new SqlParameter("@CompanyId", SqlDbType.Int,4)			};
            parameters[0].Value = CompanyId;

            // An already deleted row still matches the WHERE clause and counts as affected, so
            // deleting the same id twice returns true both times.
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
        /// 得到一个对象实体
        /// </summary>
        public Model.Company GetModel(int CompanyId)
        {

            // Stays null when no live row has this id, so callers get null both for an unknown id
            // and for a soft-deleted one.
            Model.Company model = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select CompanyId, Phase, Scale, BusinessLicence, BrightPoints, Description, Tag, Url, Status, IsContract, IsPay, CompanyName, Commision, CreateTime, ModifyTime, AuditTime, IsDel, DisplayName, Logo, ProvinceId, CityId, CountryId, Property, Address  ");
            strSql.Append("  from Company ");
            strSql.Append(" where CompanyId=@CompanyId and IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@CompanyId", SqlDbType.Int,4)			};
            parameters[0].Value = CompanyId;

            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
            {
                // CompanyId is the filter key, so only the first row read is mapped into the
                // model.
                if (dataReader.Read())
                {
                    model = FillModel(dataReader);
                }
            }
            return model;
        }

        /// <summary>
        /// Builds a model from the reader's current row, so the caller must already have called
        /// Read and got true. Columns are looked up by name, so their order in the select list does
        /// not matter, but every name below must be present, because GetOrdinal throws for a name
        /// it cannot find. The method always returns a new object.
        /// </summary>
        private Model.Company FillModel(SqlDataReader dataReader)
        {
            Model.Company model = new Model.Company();
            int ordinal = dataReader.GetOrdinal("CompanyId");
            // A database NULL is skipped, so that property keeps the default the model starts
            // with.
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.CompanyId = dataReader.GetInt32(ordinal);
            }
            ordinal = dataReader.GetOrdinal("Phase");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.Phase = dataReader.GetInt32(ordinal);
            }
            ordinal = dataReader.GetOrdinal("Scale");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.Scale = dataReader.GetInt32(ordinal);
            }
            ordinal = dataReader.GetOrdinal("BusinessLicence");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.BusinessLicence = dataReader.GetString(ordinal);
            }
            ordinal = dataReader.GetOrdinal("BrightPoints");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.BrightPoints = dataReader.GetString(ordinal);
            }
            ordinal = dataReader.GetOrdinal("Description");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.Description = dataReader.GetString(ordinal);
            }
            ordinal = dataReader.GetOrdinal("Tag");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.Tag = dataReader.GetString(ordinal);
            }
            ordinal = dataReader.GetOrdinal("Url");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.Url = dataReader.GetString(ordinal);
            }
            ordinal = dataReader.GetOrdinal("Status");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.Status = dataReader.GetInt32(ordinal);
            }
            ordinal = dataReader.GetOrdinal("IsContract");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                // The Get call must match the column's SQL type (bit with GetBoolean, int with
                // GetInt32, and so on), or the reader throws an InvalidCastException.
                model.IsContract = dataReader.GetBoolean(ordinal);
            }
            ordinal = dataReader.GetOrdinal("IsPay");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.IsPay = dataReader.GetBoolean(ordinal);
            }
            ordinal = dataReader.GetOrdinal("CompanyName");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.CompanyName = dataReader.GetString(ordinal);
            }
            ordinal = dataReader.GetOrdinal("Commision");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.Commision = dataReader.GetInt32(ordinal);
            }
            ordinal = dataReader.GetOrdinal("CreateTime");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                // Only a non-NULL value is assigned, so a NULL CreateTime leaves the model's date
                // unset rather than set to some placeholder value.
                model.CreateTime = dataReader.GetDateTime(ordinal);
            }
            ordinal = dataReader.GetOrdinal("ModifyTime");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.ModifyTime = dataReader.GetDateTime(ordinal);
            }
            ordinal = dataReader.GetOrdinal("AuditTime");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.AuditTime = dataReader.GetDateTime(ordinal);
            }
            ordinal = dataReader.GetOrdinal("IsDel");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.IsDel = dataReader.GetBoolean(ordinal);
            }
            ordinal = dataReader.GetOrdinal("DisplayName");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.DisplayName = dataReader.GetString(ordinal);
            }
            ordinal = dataReader.GetOrdinal("Logo");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.Logo = dataReader.GetString(ordinal);
            }
            ordinal = dataReader.GetOrdinal("ProvinceId");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.ProvinceId = dataReader.GetInt32(ordinal);
            }
            ordinal = dataReader.GetOrdinal("CityId");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.CityId = dataReader.GetInt32(ordinal);
            }
            ordinal = dataReader.GetOrdinal("CountryId");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.CountryId = dataReader.GetInt32(ordinal);
            }
            ordinal = dataReader.GetOrdinal("Property");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.Property = dataReader.GetInt32(ordinal);
            }
            ordinal = dataReader.GetOrdinal("Address");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.Address = dataReader.GetString(ordinal);
            }
            return model;
        }
    }
}
