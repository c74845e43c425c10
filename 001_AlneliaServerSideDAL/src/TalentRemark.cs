/*
 * Stores remarks about a talent in the TalentRemark table, using parameterized SQL run through
 * SqlHelper on ConnectString.Alnelia. Deletion is soft: Delete only sets IsDel. GetModel and
 * GetTalentRemarkList return only rows with IsDel=0, while Update writes every column, IsDel
 * included. Both read paths build models through FillModel, which sets only the properties whose
 * columns are not NULL. GetTalentRemarkList sends one batch holding a ROW_NUMBER page query and a
 * total count, and reads the two results in that order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Alnelia.Framework;
using System.Collections.Generic;
using Alnelia.ServerSide.Model;

namespace Alnelia.ServerSide.DAL
{
    /// <summary>
    /// 数据访问类:TalentRemark
    /// </summary>
    public class TalentRemark
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Model.TalentRemark model)
        {
            // The batch ends with select @@IDENTITY, so ExecuteScalar returns the identity value
            // generated by this insert.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TalentRemark(");
            strSql.Append("TalentId,UserInfoId,Remark,CreateTime,ModifyTime,IsDel");
            strSql.Append(") values (");
            strSql.Append("@TalentId,@UserInfoId,@Remark,@CreateTime,@ModifyTime,@IsDel");
            strSql.Append(") ");
            strSql.Append(";select @@IDENTITY");
            // Values are assigned below by array index, so adding or reordering a parameter here
            // must be matched in those assignments.
            SqlParameter[] parameters = {
					new SqlParameter("@TalentId", SqlDbType.Int,4),
					new SqlParameter("@UserInfoId", SqlDbType.Int,4),
					new SqlParameter("@Remark",SqlDbType.NVarChar,4000),
					new SqlParameter("@CreateTime",SqlDbType.DateTime),
					new SqlParameter("@ModifyTime",SqlDbType.DateTime),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
            parameters[0].Value = model.TalentId;
            parameters[1].Value = model.UserInfoId;
            // A null Remark is stored as an empty string, not as NULL.
            parameters[2].Value = model.Remark ?? "";
            // A parameter whose Value is null is not sent as SQL NULL, so missing dates are set to
            // DBNull.Value explicitly.
            if (model.CreateTime == null)
            {
                parameters[3].Value = DBNull.Value;
            }
            else
            {
                parameters[3].Value = model.CreateTime;
            }
            if (model.ModifyTime == null)
            {
                parameters[4].Value = DBNull.Value;
            }
            else
            {
                parameters[4].Value = model.ModifyTime;
            }
            parameters[5].Value = model.IsDel;

            object obj = SqlHelper.ExecuteScalar(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            // If nothing comes back, 0 is returned as "no id". Convert.ToInt32 also handles the
            // decimal type that @@IDENTITY yields.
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
        /// 删除一条数据
        /// </summary>
        public bool Delete(int TalentRemarkId)
        {

            StringBuilder strSql = new StringBuilder();
            // The row stays in the table. The statement has no IsDel filter, so deleting a remark
            // that is already deleted still reports true; only an unknown id gives false.
            strSql.Append("Update TalentRemark set IsDel=1 ");
            strSql.Append(" where TalentRemarkId=@TalentRemarkId ");
            SqlParameter[] parameters = {
					new SqlParameter("@TalentRemarkId", SqlDbType.Int,4)			};
            parameters[0].Value = TalentRemarkId;

            return SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// 填充对象实体
        /// </summary>
        private Model.TalentRemark FillModel(SqlDataReader dataReader)
        {
            Model.TalentRemark model = new Model.TalentRemark();
            // GetOrdinal throws IndexOutOfRangeException if a column is missing, so every query
            // passed here must return all seven columns. GetModel lists them explicitly, and the
            // list query gets them through re.*. A NULL column leaves its property at the model's
            // default.
            int talentRemarkIdOrdinal = dataReader.GetOrdinal("TalentRemarkId");
            if (dataReader.GetValue(talentRemarkIdOrdinal) != DBNull.Value && !dataReader.IsDBNull(talentRemarkIdOrdinal))
            {
                model.TalentRemarkId = dataReader.GetInt32(talentRemarkIdOrdinal);
            }
            int talentIdOrdinal = dataReader.GetOrdinal("TalentId");
            if (dataReader.GetValue(talentIdOrdinal) != DBNull.Value && !dataReader.IsDBNull(talentIdOrdinal))
            {
                model.TalentId = dataReader.GetInt32(talentIdOrdinal);
            }
            int userInfoIdOrdinal = dataReader.GetOrdinal("UserInfoId");
            if (dataReader.GetValue(userInfoIdOrdinal) != DBNull.Value && !dataReader.IsDBNull(userInfoIdOrdinal))
            {
                model.UserInfoId = dataReader.GetInt32(userInfoIdOrdinal);
            }
            int remarkOrdinal = dataReader.GetOrdinal("Remark");
            if (remarkOrdinal >= 0 && !dataReader.IsDBNull(remarkOrdinal))
            {
                model.Remark = dataReader.GetString(remarkOrdinal);
            }
            int createTimeOrdinal = dataReader.GetOrdinal("CreateTime");
            if (dataReader.GetValue(createTimeOrdinal) != DBNull.Value && !dataReader.IsDBNull(createTimeOrdinal))
            {
                model.CreateTime = dataReader.GetDateTime(createTimeOrdinal);
            }
            int modifyTimeOrdinal = dataReader.GetOrdinal("ModifyTime");
            if (dataReader.GetValue(modifyTimeOrdinal) != DBNull.Value && !dataReader.IsDBNull(modifyTimeOrdinal))
            {
                model.ModifyTime = dataReader.GetDateTime(modifyTimeOrdinal);
            }
            int isDelOrdinal = dataReader.GetOrdinal("IsDel");
            if (dataReader.GetValue(isDelOrdinal) != DBNull.Value && !dataReader.IsDBNull(isDelOrdinal))
            {
                model.IsDel = dataReader.GetBoolean(isDelOrdinal);
            }
            return model;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.TalentRemark GetModel(int TalentRemarkId)
        {

            // Stays null when no live remark has this id.
            Model.TalentRemark model = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TalentRemarkId, TalentId, UserInfoId, Remark, CreateTime, ModifyTime, IsDel  ");
            strSql.Append("  from TalentRemark ");
            strSql.Append(" where TalentRemarkId=@TalentRemarkId and IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@TalentRemarkId", SqlDbType.Int,4)			};
            parameters[0].Value = TalentRemarkId;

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
        /// 获得数据列表
        /// </summary>
        public BaseStandardModelItem<Model.TalentRemark> GetTalentRemarkList(int pageIndex, int pageSize,
            int talentId)
        {
            BaseStandardModelItem<Model.TalentRemark> result = 
                new BaseStandardModelItem<Model.TalentRemark>() { pageindex = pageIndex, pagecount = pageSize };
            List<Model.TalentRemark> list = new List<Model.TalentRemark>();
            // The shared FROM/WHERE text makes the page query and the count run over exactly the
            // same rows.
            string sqlCommon = " from [TalentRemark] re with(nolock)  where re.[TalentId]=@TalentId and re.IsDel=0 ";

            // Rows are numbered newest first by CreateTime. For pageIndex 2 and pageSize 10, the
            // bounds are ROW BETWEEN 11 and 20. The bounds are concatenated as integers, and only
            // TalentId is passed as a parameter.
            string strSql = string.Format("select * from ( select re.*,ROW_NUMBER() OVER (order by re.CreateTime desc) as ROW " + sqlCommon +
                " ) T Where ROW BETWEEN " + ((pageIndex - 1) * pageSize + 1) + " and " + (pageIndex * pageSize) +
                                          ";select  COUNT(0) " + sqlCommon);

            SqlParameter[] parameters = {
					new SqlParameter("@TalentId", SqlDbType.Int,4)	};
            parameters[0].Value = talentId;

            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql, parameters))
            {
                while (dataReader.Read())
                {
                    Model.TalentRemark model = FillModel(dataReader);
                    if (model != null)
                    {
                        list.Add(model);
                    }
                }
                result.list = list;
                // Moves to the second statement's result, the COUNT. rowcount is the talent's
                // total number of live remarks, whichever page was requested.
                dataReader.NextResult();
                if (dataReader.Read())
                {
                    result.rowcount = dataReader.GetInt32(0);
                }
            }
            return result;
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        public bool Update(Model.TalentRemark model)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TalentRemark set ");
            strSql.Append(" TalentId = @TalentId , ");
            strSql.Append(" UserInfoId = @UserInfoId , ");
            strSql.Append(" Remark = @Remark , ");
            strSql.Append(" CreateTime = @CreateTime , ");
            strSql.Append(" ModifyTime = @ModifyTime , ");
            strSql.Append(" IsDel = @IsDel  ");
            // Every column is overwritten, CreateTime and IsDel included. A model carrying a null
            // CreateTime therefore writes NULL over the stored value.
            strSql.Append(" where TalentRemarkId=@TalentRemarkId ");
            // Index 0 is the key used in the WHERE clause, and indexes 1 to 6 are the columns in
            // SET order.
            SqlParameter[] parameters = {
					new SqlParameter("@TalentRemarkId", SqlDbType.Int,4),
					new SqlParameter("@TalentId", SqlDbType.Int,4),
					new SqlParameter("@UserInfoId", SqlDbType.Int,4),
					new SqlParameter("@Remark",SqlDbType.NVarChar,4000),
					new SqlParameter("@CreateTime",SqlDbType.DateTime),
					new SqlParameter("@ModifyTime",SqlDbType.DateTime),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
            parameters[0].Value = model.TalentRemarkId;
            parameters[1].Value = model.TalentId;
            parameters[2].Value = model.UserInfoId;
            parameters[3].Value = model.Remark ?? "";
            if (model.CreateTime == null)
            {
                parameters[4].Value = DBNull.Value;
            }
            else
            {
                parameters[4].Value = model.CreateTime;
            }
            if (model.ModifyTime == null)
            {
                parameters[5].Value = DBNull.Value;
            }
            else
            {
                parameters[5].Value = model.ModifyTime;
            }
            parameters[6].Value = model.IsDel;

            // True whenever a row with this id exists, even if it is flagged deleted.
            return SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters) > 0;
        }
    }
}
