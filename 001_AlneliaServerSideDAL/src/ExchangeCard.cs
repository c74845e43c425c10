/*
 * Reads and writes ExchangeCard rows through SqlHelper against the ConnectString.Alnelia database,
 * mapping them to and from Model.ExchangeCard. Add, Update and Delete bind each value as a typed
 * SqlParameter. Add and Update send null strings as empty strings and null times as DBNull, while
 * Delete only sets the IsDel flag. Reads go through FillModel for the card's own columns. The list
 * queries also read joined person, company and city columns through FillExchangeCard, and both
 * methods skip any column the result set lacks. The two paged lists each run one batch that
 * returns a numbered page and then a total count, read in that order from the same reader.
 */
using Alnelia.ServerSide.Model;
using Alnelia.Framework;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Alnelia.ServerSide.DAL
{
    /// <summary>
    /// Has no fields, so an instance carries no state between calls.
    /// </summary>
    public class ExchangeCard
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model"></param>
        public int Add(Model.ExchangeCard model)
        {
            // The trailing select @@IDENTITY makes the batch return the identity value the insert
            // produced, and ExecuteScalar picks that up as the new key.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into ExchangeCard(");
            strSql.Append("IsDel,Originator,Sendee,Type,Status,ExpectPosition,CityId,CreateTime,ModifyTime,ExpectCompany,ExpectSalary");
            strSql.Append(") values (");
            strSql.Append("@IsDel,@Originator,@Sendee,@Type,@Status,@ExpectPosition,@CityId,@CreateTime,@ModifyTime,@ExpectCompany,@ExpectSalary");
            strSql.Append(") ");
            strSql.Append(";select @@IDENTITY");
            // The order of this array fixes the indexes used below. Adding a column means
            // inserting its parameter here and shifting every later index by one.
            SqlParameter[] parameters = {
					new SqlParameter("@IsDel", SqlDbType.Bit,1),
					new SqlParameter("@Originator", SqlDbType.Int,4),
					new SqlParameter("@Sendee", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@ExpectPosition", SqlDbType.NVarChar,200),
					new SqlParameter("@CityId", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@ModifyTime", SqlDbType.DateTime),
                    new SqlParameter("@ExpectCompany", SqlDbType.NVarChar,200),
                    new SqlParameter("@ExpectSalary", SqlDbType.NVarChar,200)};
            parameters[0].Value = model.IsDel;
            parameters[1].Value = model.Originator;
            parameters[2].Value = model.Sendee;
            parameters[3].Value = model.Type;
            parameters[4].Value = model.Status;
            // A null ExpectPosition is written as an empty string rather than NULL. ExpectCompany
            // and ExpectSalary get the same treatment below.
            parameters[5].Value = model.ExpectPosition ?? "";
            parameters[6].Value = model.CityId;
            // SqlParameter needs DBNull.Value, not a plain null, to send SQL NULL. A null
            // CreateTime or ModifyTime is therefore stored as NULL.
            if (model.CreateTime == null)
            {
                parameters[7].Value = DBNull.Value;
            }
            else
            {
                parameters[7].Value = model.CreateTime;
            }
            if (model.ModifyTime == null)
            {
                parameters[8].Value = DBNull.Value;
            }
            else
            {
                parameters[8].Value = model.ModifyTime;
            }
            parameters[9].Value = model.ExpectCompany ?? "";
            parameters[10].Value = model.ExpectSalary ?? "";
            // ExecuteScalar returns the first column of the first row, which here is the identity
            // from @@IDENTITY.
            var obj = SqlHelper.ExecuteScalar(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            // A null result yields 0, so callers can read 0 as "no new id". Otherwise @@IDENTITY
            // arrives as a decimal, and Convert.ToInt32 turns it into the int key.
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
        /// 根据主键ID删除一条数据
        /// </summary>
        public bool Delete(int ExchangeCardId)
        {
            StringBuilder strSql = new StringBuilder();
            // Deletion is soft: the row stays and IsDel becomes 1. Each select in this class
            // excludes such rows with IsDel=0.
            strSql.Append("Update ExchangeCard set IsDel=1 ");
            strSql.Append(" where ExchangeCardId=@ExchangeCardId ");
            SqlParameter[] parameters = {
					new SqlParameter("@ExchangeCardId", SqlDbType.Int,4)};
            parameters[0].Value = ExchangeCardId;

            int rows = SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            // Returns true when the id matched a row, and false for an unknown id. A card that is
            // already flagged still matches, so deleting it again also returns true.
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
        /// Builds a card from the current reader row. It takes the card columns from FillModel,
        /// then copies the joined person, company and city strings when they are present and not
        /// NULL. The list and SMS queries use it because their joins add these columns.
        /// </summary>
        private Model.ExchangeCard FillExchangeCard(SqlDataReader dataReader)
        {
            Model.ExchangeCard model = new Model.ExchangeCard();
            model = FillModel(dataReader);
            if (SqlHelper.ExistsColumn(dataReader, "RealName"))
            {
                var ordinal = dataReader.GetOrdinal("RealName");
                if (ordinal >= 0 && !dataReader.IsDBNull(ordinal)) { model.RealName = dataReader.GetString(dataReader.GetOrdinal("RealName")); }
            }
            if (SqlHelper.ExistsColumn(dataReader, "EnglishName"))
            {
                var ordinal = dataReader.GetOrdinal("EnglishName");
                if (ordinal >= 0 && !dataReader.IsDBNull(ordinal)) { model.EnglishName = dataReader.GetString(dataReader.GetOrdinal("EnglishName")); }
            }
            if (SqlHelper.ExistsColumn(dataReader, "Avatar"))
            {
                var ordinal = dataReader.GetOrdinal("Avatar");
                if (ordinal >= 0 && !dataReader.IsDBNull(ordinal)) { model.Avatar = dataReader.GetString(dataReader.GetOrdinal("Avatar")); }
            }
            if (SqlHelper.ExistsColumn(dataReader, "Phone"))
            {
                var ordinal = dataReader.GetOrdinal("Phone");
                if (ordinal >= 0 && !dataReader.IsDBNull(ordinal)) { model.Phone = dataReader.GetString(dataReader.GetOrdinal("Phone")); }
            }
            if (SqlHelper.ExistsColumn(dataReader, "Email"))
            {
                var ordinal = dataReader.GetOrdinal("Email");
                if (ordinal >= 0 && !dataReader.IsDBNull(ordinal)) { model.Email = dataReader.GetString(dataReader.GetOrdinal("Email")); }
            }
            if (SqlHelper.ExistsColumn(dataReader, "Position"))
            {
                var ordinal = dataReader.GetOrdinal("Position");
                if (ordinal >= 0 && !dataReader.IsDBNull(ordinal)) { model.Position = dataReader.GetString(dataReader.GetOrdinal("Position")); }
            }
            if (SqlHelper.ExistsColumn(dataReader, "CompanyName"))
            {
                var ordinal = dataReader.GetOrdinal("CompanyName");
                if (ordinal >= 0 && !dataReader.IsDBNull(ordinal)) { model.CompanyName = dataReader.GetString(dataReader.GetOrdinal("CompanyName")); }
            }
            // CityName is the alias the list queries give to City.Name.
            if (SqlHelper.ExistsColumn(dataReader, "CityName"))
            {
                var ordinal = dataReader.GetOrdinal("CityName");
                if (ordinal >= 0 && !dataReader.IsDBNull(ordinal)) { model.CityName = dataReader.GetString(dataReader.GetOrdinal("CityName")); }
            }
            if (SqlHelper.ExistsColumn(dataReader, "Telephone"))
            {
                var ordinal = dataReader.GetOrdinal("Telephone");
                if (ordinal >= 0 && !dataReader.IsDBNull(ordinal)) { model.Telephone = dataReader.GetString(dataReader.GetOrdinal("Telephone")); }
            }
            if (SqlHelper.ExistsColumn(dataReader, "Email"))
            {
                var ordinal = dataReader.GetOrdinal("Email");
                if (ordinal >= 0 && !dataReader.IsDBNull(ordinal)) { model.Email = dataReader.GetString(dataReader.GetOrdinal("Email")); }
            }
            return model;
        }

        /// <summary>
        /// A column that is absent from the reader or NULL leaves the property at its default.
        /// </summary>
        private Model.ExchangeCard FillModel(SqlDataReader dataReader)
        {
            Model.ExchangeCard model = new Model.ExchangeCard();
            // Each line checks that the column exists before calling GetOrdinal, because
            // GetOrdinal throws IndexOutOfRangeException for a name not in the result set.
            // GetModel's select, for instance, has no Telephone column.
            if (SqlHelper.ExistsColumn(dataReader, "ExchangeCardId")) { var ordinal = dataReader.GetOrdinal("ExchangeCardId"); if (!dataReader.IsDBNull(ordinal)) { model.ExchangeCardId = dataReader.GetInt32(dataReader.GetOrdinal("ExchangeCardId")); } }
            // GetInt32, GetBoolean and GetDateTime expect the SQL types int, bit and datetime. A
            // column of another type throws InvalidCastException instead of being converted.
            if (SqlHelper.ExistsColumn(dataReader, "IsDel")) { var ordinal = dataReader.GetOrdinal("IsDel"); if (!dataReader.IsDBNull(ordinal)) { model.IsDel = dataReader.GetBoolean(dataReader.GetOrdinal("IsDel")); } }
            if (SqlHelper.ExistsColumn(dataReader, "Originator")) { var ordinal = dataReader.GetOrdinal("Originator"); if (!dataReader.IsDBNull(ordinal)) { model.Originator = dataReader.GetInt32(dataReader.GetOrdinal("Originator")); } }
            if (SqlHelper.ExistsColumn(dataReader, "Sendee")) { var ordinal = dataReader.GetOrdinal("Sendee"); if (!dataReader.IsDBNull(ordinal)) { model.Sendee = dataReader.GetInt32(dataReader.GetOrdinal("Sendee")); } }
            if (SqlHelper.ExistsColumn(dataReader, "Type")) { var ordinal = dataReader.GetOrdinal("Type"); if (!dataReader.IsDBNull(ordinal)) { model.Type = dataReader.GetInt32(dataReader.GetOrdinal("Type")); } }
            if (SqlHelper.ExistsColumn(dataReader, "Status")) { var ordinal = dataReader.GetOrdinal("Status"); if (!dataReader.IsDBNull(ordinal)) { model.Status = dataReader.GetInt32(dataReader.GetOrdinal("Status")); } }
            if (SqlHelper.ExistsColumn(dataReader, "ExpectPosition")) { var ordinal = dataReader.GetOrdinal("ExpectPosition"); if (!dataReader.IsDBNull(ordinal)) { model.ExpectPosition = dataReader.GetString(dataReader.GetOrdinal("ExpectPosition")); } }
            if (SqlHelper.ExistsColumn(dataReader, "CityId")) { var ordinal = dataReader.GetOrdinal("CityId"); if (!dataReader.IsDBNull(ordinal)) { model.CityId = dataReader.GetInt32(dataReader.GetOrdinal("CityId")); } }
            if (SqlHelper.ExistsColumn(dataReader, "CreateTime")) { var ordinal = dataReader.GetOrdinal("CreateTime"); if (!dataReader.IsDBNull(ordinal)) { model.CreateTime = dataReader.GetDateTime(dataReader.GetOrdinal("CreateTime")); } }
            if (SqlHelper.ExistsColumn(dataReader, "ModifyTime")) { var ordinal = dataReader.GetOrdinal("ModifyTime"); if (!dataReader.IsDBNull(ordinal)) { model.ModifyTime = dataReader.GetDateTime(dataReader.GetOrdinal("ModifyTime")); } }
            if (SqlHelper.ExistsColumn(dataReader, "ExpectCompany")) { var ordinal = dataReader.GetOrdinal("ExpectCompany"); if (!dataReader.IsDBNull(ordinal)) { model.ExpectCompany = dataReader.GetString(dataReader.GetOrdinal("ExpectCompany")); } }
            if (SqlHelper.ExistsColumn(dataReader, "ExpectSalary")) { var ordinal = dataReader.GetOrdinal("ExpectSalary"); if (!dataReader.IsDBNull(ordinal)) { model.ExpectSalary = dataReader.GetString(dataReader.GetOrdinal("ExpectSalary")); } }
            // Add does not write PushStatus; only Update sets it.
            if (SqlHelper.ExistsColumn(dataReader, "PushStatus")) { var ordinal = dataReader.GetOrdinal("PushStatus"); if (!dataReader.IsDBNull(ordinal)) { model.PushStatus = dataReader.GetInt32(dataReader.GetOrdinal("PushStatus")); } }
            // Telephone comes from the joined Users table in the list and SMS queries.
            if (SqlHelper.ExistsColumn(dataReader, "Telephone")) { var ordinal = dataReader.GetOrdinal("Telephone"); if (!dataReader.IsDBNull(ordinal)) { model.Telephone = dataReader.GetString(dataReader.GetOrdinal("Telephone")); } }
            return model;
        }

        /// <summary>
        /// 获取交换名片
        /// </summary>
        public BaseStandardModelItem<Model.ExchangeCard> GetExchangeCardList(int pageIndex, int pageSize, int userInfoId, int type, int status)
        {
            // pagecount receives the page size, not a number of pages.
            var item = new BaseStandardModelItem<Model.ExchangeCard>();
            item.pageindex = pageIndex;
            item.pagecount = pageSize;
            List<Model.ExchangeCard> collection = new List<Model.ExchangeCard>();
            // Shared FROM/WHERE text: cards sent to userInfoId as Sendee with the given type and
            // status. They are joined to the originator's UserInfo and Users rows, and these inner
            // joins drop a card whose originator is flagged deleted. The left joins add the
            // originator's UserCompany row with OrderNo=1 and the card's City, leaving those
            // columns NULL when no row matches. with(nolock) reads without taking shared locks, so
            // it can see uncommitted rows.
            var sql = @"FROM [dbo].[ExchangeCard] as ex with(nolock)           INNER JOIN UserInfo as info with(nolock) on info.UserInfoId=ex.Originator and info.IsDel = 0          INNER JOIN Users as u with(nolock) on u.UserId = info.UserId and u.IsDel = 0          left JOIN UserCompany as uc with(nolock) on uc.UserId = info.UserId and uc.OrderNo=1 and uc.IsDel=0          left JOIN City as c with(nolock) on c.CityId = ex.CityId and c.IsDel=0           where ex.Sendee = @UserInfoId and ex.[Type] = @Type and ex.[Status] = @Status         ANd ex.IsDel=0";
            SqlParameter[] parameters = {
                    new SqlParameter("@UserInfoId", SqlDbType.Int,4),
                    new SqlParameter("@Type", SqlDbType.Int,4),
                    new SqlParameter("@Status", SqlDbType.Int,4), };
            // Filter values go in by index, in the order of the array above.
            parameters[0].Value = userInfoId;
            parameters[1].Value = type;
            parameters[2].Value = status;
            // {0} is placed twice, so the page query and the count query share one filter.
            // ROW_NUMBER numbers the matches newest ModifyTime first, and cards with a NULL
            // ModifyTime sort last. BETWEEN keeps one 1-based page: pageIndex 3 with pageSize 10
            // gives rows 21 to 30, while pageIndex 0 gives -9 to 0, an empty page.
            var strSql = string.Format(@"select * from ( select ex.*,u.RealName,u.Avatar,u.Phone,u.Email,uc.Position,uc.CompanyName,c.Name CityName,u.EnglishName,u.Telephone         ,ROW_NUMBER() OVER (order by ex.ModifyTime desc) as ROW   {0} ) T Where ROW BETWEEN "
                 + ((pageIndex - 1) * pageSize + 1) + " and " + pageIndex * pageSize + ";select  COUNT(0) {0}", sql);
            // The reader yields two result sets in order: the page rows first, then the total
            // count.
            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
            {
                while (dataReader.Read())
                {
                    var model = FillExchangeCard(dataReader);
                    if (model != null)
                    {
                        collection.Add(model);
                    }
                }
                item.list = collection;
                // NextResult moves to the count only after all page rows have been read. rowcount
                // is the number of matches across all pages, for example 47 for five pages of 10,
                // and it keeps its default if no count row comes back.
                dataReader.NextResult();
                if (dataReader.Read())
                {
                    item.rowcount = dataReader.GetInt32(0);
                }
            }
            return item;
        }

        /// <summary>
        /// 获取交换名片
        /// </summary>
        public BaseStandardModelItem<Model.ExchangeCard> GetHrContactList(int pageIndex, int pageSize, int userInfoId, int type, int status)
        {
            // Same paging and two-result batch as GetExchangeCardList, but seen from the sender's
            // side.
            var item = new BaseStandardModelItem<Model.ExchangeCard>();
            item.pageindex = pageIndex;
            item.pagecount = pageSize;
            List<Model.ExchangeCard> collection = new List<Model.ExchangeCard>();
            // Selects cards that userInfoId originated. It joins to the Sendee's UserInfo only
            // where UserRole=1, so cards whose recipient lacks that role drop out. The name,
            // contact and company columns describe the recipient, while CityName still comes from
            // the card's own CityId.
            var sql = @"FROM [dbo].[ExchangeCard] as ex with(nolock)           
                        INNER JOIN UserInfo as info with(nolock) on info.UserInfoId=ex.[Sendee] and info.UserRole=1 and info.IsDel = 0         
                        INNER JOIN Users as u with(nolock) on u.UserId = info.UserId and u.IsDel = 0          
                        left JOIN UserCompany as uc with(nolock) on uc.UserId = info.UserId and uc.OrderNo=1 and uc.IsDel=0         
                        left JOIN City as c with(nolock) on c.CityId = ex.CityId and c.IsDel=0          
                        where ex.Originator = @UserInfoId and ex.[Type] = @Type and ex.[Status] = @Status ANd ex.IsDel=0";
            SqlParameter[] parameters = {
                    new SqlParameter("@UserInfoId", SqlDbType.Int,4),
                    new SqlParameter("@Type", SqlDbType.Int,4),
                    new SqlParameter("@Status", SqlDbType.Int,4), };
            parameters[0].Value = userInfoId;
            parameters[1].Value = type;
            parameters[2].Value = status;
            // Page bounds follow the same rule: pageIndex 1 with pageSize 20 gives rows 1 to 20,
            // and the second statement counts all matches.
            var strSql = string.Format(@"select * from ( select ex.*,u.RealName,u.Avatar,u.Phone,u.Email,uc.Position,uc.CompanyName,c.Name CityName,u.EnglishName,u.Telephone         ,ROW_NUMBER() OVER (order by ex.ModifyTime desc) as ROW   {0} ) T Where ROW BETWEEN "
                 + ((pageIndex - 1) * pageSize + 1) + " and " + pageIndex * pageSize + ";select  COUNT(0) {0}", sql);
            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
            {
                while (dataReader.Read())
                {
                    var model = FillExchangeCard(dataReader);
                    if (model != null)
                    {
                        collection.Add(model);
                    }
                }
                item.list = collection;
                // Advance to the count result only after the page rows are consumed.
                dataReader.NextResult();
                if (dataReader.Read())
                {
                    item.rowcount = dataReader.GetInt32(0);
                }
            }
            return item;
        }
        /// <summary>
        /// 获得数据实体
        /// </summary>
        public Model.ExchangeCard GetModel(int ExchangeCardId)
        {
            // Stays null when no undeleted row has this id, so callers must check for null.
            Model.ExchangeCard model = null;
            StringBuilder strSql = new StringBuilder();
            // Only card columns are selected, so FillModel leaves Telephone unset. The joined
            // fields that FillExchangeCard adds stay empty as well.
            strSql.Append("select ExchangeCardId, IsDel, Originator, Sendee, Type, Status, ExpectPosition, CityId, CreateTime, ModifyTime ,ExpectCompany,ExpectSalary,PushStatus ");
            strSql.Append("  from ExchangeCard ");
            strSql.Append(" where ExchangeCardId=@ExchangeCardId and IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@ExchangeCardId", SqlDbType.Int,4)};
            parameters[0].Value = ExchangeCardId;

            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
            {
                // Only the first row is read.
                if (dataReader.Read())
                {
                    model = FillModel(dataReader);
                }
            }
            return model;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.ExchangeCard model)
        {
            // Overwrites every listed column from the model, including IsDel, CreateTime and
            // PushStatus. A caller should start from GetModel's result so it does not wipe fields
            // it did not set. The where clause does not check IsDel, so a soft-deleted card can be
            // updated, and IsDel false in the model restores it.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update ExchangeCard set ");
            strSql.Append(" IsDel = @IsDel , ");
            strSql.Append(" Originator = @Originator , ");
            strSql.Append(" Sendee = @Sendee , ");
            strSql.Append(" Type = @Type , ");
            strSql.Append(" Status = @Status , ");
            strSql.Append(" ExpectPosition = @ExpectPosition , ");
            strSql.Append(" CityId = @CityId , ");
            strSql.Append(" CreateTime = @CreateTime , ");
            strSql.Append(" ModifyTime = @ModifyTime , ");
            strSql.Append(" ExpectCompany = @ExpectCompany , ");
            strSql.Append(" ExpectSalary = @ExpectSalary , ");
            strSql.Append(" PushStatus = @PushStatus  ");
            strSql.Append(" where ExchangeCardId=@ExchangeCardId ");
            SqlParameter[] parameters = {
					new SqlParameter("@ExchangeCardId", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1),
					new SqlParameter("@Originator", SqlDbType.Int,4),
					new SqlParameter("@Sendee", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.Int,4) ,           
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@ExpectPosition", SqlDbType.NVarChar,200),
					new SqlParameter("@CityId", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@ModifyTime", SqlDbType.DateTime),
                    new SqlParameter("@ExpectCompany", SqlDbType.NVarChar,200),
                    new SqlParameter("@ExpectSalary", SqlDbType.NVarChar,200),
                    new SqlParameter("@PushStatus", SqlDbType.Int,4)};
            // Indexes here run one ahead of Add because ExchangeCardId comes first, and PushStatus
            // is appended at index 12.
            parameters[0].Value = model.ExchangeCardId;
            parameters[1].Value = model.IsDel;
            parameters[2].Value = model.Originator;
            parameters[3].Value = model.Sendee;
            parameters[4].Value = model.Type;
            parameters[5].Value = model.Status;
            parameters[6].Value = model.ExpectPosition ?? "";
            parameters[7].Value = model.CityId;
            // As in Add, null times are sent as DBNull.Value.
            if (model.CreateTime == null)
            {
                parameters[8].Value = DBNull.Value;
            }
            else
            {
                parameters[8].Value = model.CreateTime;
            }
            if (model.ModifyTime == null)
            {
                parameters[9].Value = DBNull.Value;
            }
            else
            {
                parameters[9].Value = model.ModifyTime;
            }
            parameters[10].Value = model.ExpectCompany ?? "";
            parameters[11].Value = model.ExpectSalary ?? "";
            // PushStatus is written as given. GetSmsList selects cards whose value is 0.
            parameters[12].Value = model.PushStatus;
            int rows = SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            // Returns true when the id matched a row, and false for an unknown id.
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
        /// 名片推送获取记录
        /// </summary>
        /// <returns></returns>
        public List<Model.ExchangeCard> GetSmsList()
        {
            // Returns every undeleted card with PushStatus=0, along with the originator's
            // Telephone from Users. The rows come in no set order and without paging. Unlike the
            // paged lists, these inner joins do not filter UserInfo or Users on IsDel.
            List<Model.ExchangeCard> ret = new List<Model.ExchangeCard>();
            var cmdText = @"SELECT e.*,u.Telephone FROM [dbo].[ExchangeCard] as e with(nolock) 
                         INNER JOIN UserInfo as ui with(nolock) on ui.UserInfoId = e.Originator
                         INNER JOIN Users as u with(nolock) on u.UserId = ui.UserId
                          where e.PushStatus=0 and e.IsDel=0";
            // The query takes no parameters, so null is passed for the parameter array.
            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, cmdText, null))
            {
                while (dataReader.Read())
                {
                    // FillExchangeCard copies only the columns that are present, which here means
                    // the card columns plus Telephone.
                    var model = FillExchangeCard(dataReader);
                    if (model != null)
                    {
                        ret.Add(model);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 发起者和被申请者
        /// </summary>
        /// <param name="userInfoId"></param>
        /// <param name="currentUserInfoId"></param>
        /// <returns></returns>
        public bool IsChangeCard(int userInfoId, int currentUserInfoId)
        {
            // Counts undeleted cards with Status 1 that currentUserInfoId sent to userInfoId. The
            // check is one-way, so a card sent in the other direction does not count.
            var cmdText = @"SELECT COUNT(1)
                  FROM [dbo].[ExchangeCard] 
                  where Originator = @CurrentUserInfoId and Sendee = @UserInfoId and IsDel=0 and [Status] =1

                ";
            // Parameters bind by name, so their order in the array need not follow their order in
            // the text.
            SqlParameter[] parameters = {
                    new SqlParameter("@UserInfoId", SqlDbType.Int,4){Value = userInfoId },new SqlParameter("@CurrentUserInfoId", SqlDbType.Int,4){Value = currentUserInfoId }};
            var obj = SqlHelper.ExecuteScalar(ConnectString.Alnelia, CommandType.Text, cmdText, parameters);
            // A null scalar is taken as no match. Otherwise any count above zero returns true, for
            // example 2 when there are duplicate cards.
            if (obj == null)
            {
                return false;
            }
            var count = Convert.ToInt32(obj);
            return count > 0;
        }

    }
}
