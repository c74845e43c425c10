/*
 * Reads and writes rows of the ResumeOpen table with parameterized SQL sent through SqlHelper on
 * the Alnelia connection string. Add inserts a row and returns its new identity, and Update
 * rewrites every column of the row named by ResumeOpenId. Delete and DeleteWithResumeId only set
 * IsDel to 1 and never remove rows. GetModel reads one row that is not flagged and maps it through
 * FillModel, so once either delete method has flagged a row, GetModel returns null for it. Each
 * method builds and runs its own command, and no state is kept between calls.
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
    /// 数据访问类:ResumeOpen
    /// </summary>
    public partial class ResumeOpen
    {
        #region 增加一条数据
        public int Add(Model.ResumeOpen model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into ResumeOpen(");
            strSql.Append("BaseInfoIdId,Opener,BeOpen,Status,CreateTime,ModifyTime,IsDel");
            strSql.Append(") values (");
            strSql.Append("@BaseInfoIdId,@Opener,@BeOpen,@Status,@CreateTime,@ModifyTime,@IsDel");
            strSql.Append(") ");
            strSql.Append(";select @@IDENTITY");
            // The assignments below address these parameters by index 0 to 6, so a new column must
            // be added at the same position in the column list, the value list and this array.
            SqlParameter[] parameters = {
					new SqlParameter("@BaseInfoIdId", SqlDbType.Int,4),
					new SqlParameter("@Opener", SqlDbType.Int,4),
					new SqlParameter("@BeOpen", SqlDbType.Int,4),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@ModifyTime", SqlDbType.DateTime),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
            parameters[0].Value = model.BaseInfoIdId;
            parameters[1].Value = model.Opener;
            parameters[2].Value = model.BeOpen;
            parameters[3].Value = model.Status;
            // A null CreateTime is sent as DBNull.Value so the column is stored as SQL NULL.
            // FillModel skips a NULL timestamp on the way back, leaving the property unset.
            if (model.CreateTime != null)
            {
                parameters[4].Value = model.CreateTime;
            }
            else
            {
                parameters[4].Value = DBNull.Value;
            }
            if (model.ModifyTime != null)
            {
                parameters[5].Value = model.ModifyTime;
            }
            else
            {
                parameters[5].Value = DBNull.Value;
            }
            parameters[6].Value = model.IsDel;

            // The identity comes back as a numeric value that Convert.ToInt32 narrows to int. When
            // the batch returns nothing, the method reports 0, so a caller can read 0 as no id.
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
        #endregion

        #region 更新一条数据
        /// <summary>
        /// Overwrites all seven data columns of the row with the given ResumeOpenId, IsDel
        /// included. A model with IsDel true therefore flags the row, and one with IsDel false
        /// clears the flag. Returns true when at least one row changed and false when no row has
        /// that id.
        /// </summary>
        public bool Update(Model.ResumeOpen model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update ResumeOpen set ");
            strSql.Append(" BaseInfoIdId = @BaseInfoIdId , ");
            strSql.Append(" Opener = @Opener , ");
            strSql.Append(" BeOpen = @BeOpen , ");
            strSql.Append(" Status = @Status , ");
            strSql.Append(" CreateTime = @CreateTime , ");
            strSql.Append(" ModifyTime = @ModifyTime , ");
            strSql.Append(" IsDel = @IsDel  ");
            strSql.Append(" where ResumeOpenId=@ResumeOpenId ");
            // Index 0 is the key used in the where clause, and indexes 1 to 7 follow the order of
            // the set list.
            SqlParameter[] parameters = {
					new SqlParameter("@ResumeOpenId", SqlDbType.Int,4),
					new SqlParameter("@BaseInfoIdId", SqlDbType.Int,4),
					new SqlParameter("@Opener", SqlDbType.Int,4),
					new SqlParameter("@BeOpen", SqlDbType.Int,4),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@ModifyTime", SqlDbType.DateTime),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
            parameters[0].Value = model.ResumeOpenId;
            parameters[1].Value = model.BaseInfoIdId;
            parameters[2].Value = model.Opener;
            parameters[3].Value = model.BeOpen;
            parameters[4].Value = model.Status;
            if (model.CreateTime != null)
            {
                parameters[5].Value = model.CreateTime;
            }
            else
            {
                parameters[5].Value = DBNull.Value;
            }
            if (model.ModifyTime != null)
            {
                parameters[6].Value = model.ModifyTime;
            }
            else
            {
                parameters[6].Value = DBNull.Value;
            }
            parameters[7].Value = model.IsDel;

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
        #endregion

        #region 更新一条数据
        /// <summary>
        /// Flags the row with this id by setting IsDel to 1 instead of removing it, after which
        /// GetModel no longer finds it. Returns false only when no row has the id; a row that is
        /// already flagged still counts as updated and gives true.
        /// </summary>
        public bool Delete(int ResumeOpenId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update ResumeOpen set IsDel=1 ");
            strSql.Append(" where ResumeOpenId=@ResumeOpenId ");
            SqlParameter[] parameters = {
					new SqlParameter("@ResumeOpenId", SqlDbType.Int,4)			};
            parameters[0].Value = ResumeOpenId;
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
        #endregion

        #region 得到一个对象实体
        /// <summary>
        /// Returns null when the id does not exist or the row has IsDel set. Otherwise the first
        /// row read is mapped by FillModel.
        /// </summary>
        public Model.ResumeOpen GetModel(int ResumeOpenId)
        {
            Model.ResumeOpen model = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ResumeOpenId, BaseInfoIdId, Opener, BeOpen, Status, CreateTime, ModifyTime, IsDel  ");
            strSql.Append("  from ResumeOpen ");
            strSql.Append(" where ResumeOpenId=@ResumeOpenId and IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@ResumeOpenId", SqlDbType.Int,4)			};
            parameters[0].Value = ResumeOpenId;

            // The using block disposes the reader once the single row has been copied into the
            // model.
            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
            {
                if (dataReader.Read())
                {
                    model = this.FillModel(dataReader);
                }
            }
            return model;
        }

        /// <summary>
        /// 实例化对象
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        private Model.ResumeOpen FillModel(SqlDataReader dataReader)
        {
            // Maps the current row by column name, so the column order in the select does not
            // matter. The integer columns and IsDel are read without a NULL check and so must hold
            // values, while the two timestamps are skipped when NULL.
            Model.ResumeOpen model = new Model.ResumeOpen();
            int ResumeOpenIdIndex = dataReader.GetOrdinal("ResumeOpenId");
            if (ResumeOpenIdIndex >= 0)
            {
                model.ResumeOpenId = dataReader.GetInt32(ResumeOpenIdIndex);
            }
            int BaseInfoIdIdIndex = dataReader.GetOrdinal("BaseInfoIdId");
            if (BaseInfoIdIdIndex >= 0)
            {
                model.BaseInfoIdId = dataReader.GetInt32(BaseInfoIdIdIndex);
            }
            int OpenerIndex = dataReader.GetOrdinal("Opener");
            if (OpenerIndex >= 0)
            {
                model.Opener = dataReader.GetInt32(OpenerIndex);
            }
            int BeOpenIndex = dataReader.GetOrdinal("BeOpen");
            if (BeOpenIndex >= 0)
            {
                model.BeOpen = dataReader.GetInt32(BeOpenIndex);
            }
            int StatusIndex = dataReader.GetOrdinal("Status");
            if (StatusIndex >= 0)
            {
                model.Status = dataReader.GetInt32(StatusIndex);
            }
            int CreateTimeIndex = dataReader.GetOrdinal("CreateTime");
            if (CreateTimeIndex >= 0 && !dataReader.IsDBNull(CreateTimeIndex))
            {
                model.CreateTime = dataReader.GetDateTime(CreateTimeIndex);
            }
            int ModifyTimeIndex = dataReader.GetOrdinal("ModifyTime");
            // Example: a row whose ModifyTime is NULL gives a model whose ModifyTime keeps the
            // value it had right after construction.
            if (ModifyTimeIndex >= 0 && !dataReader.IsDBNull(ModifyTimeIndex))
            {
                model.ModifyTime = dataReader.GetDateTime(ModifyTimeIndex);
            }
            int IsDelIndex = dataReader.GetOrdinal("IsDel");
            if (IsDelIndex >= 0)
            {
                model.IsDel = dataReader.GetBoolean(IsDelIndex);
            }
            return model;
        }
        #endregion

        #region  扩展方法
        /// <summary>
        /// Flags every row that matches the BaseInfoIdId, Opener and BeOpen triple rather than a
        /// single id, so one call can set IsDel on more than one row. Returns true if any row
        /// matched.
        /// </summary>
        public bool DeleteWithResumeId(int baseInfoId, int opener, int beOpen)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update ResumeOpen set IsDel=1 ");
            strSql.Append(" where BaseInfoIdId=@BaseInfoIdId and Opener=@Opener and BeOpen=@BeOpen ");
            SqlParameter[] parameters = {
					new SqlParameter("@BaseInfoIdId", SqlDbType.Int,4),
                    new SqlParameter("@Opener", SqlDbType.Int,4),
                    new SqlParameter("@BeOpen", SqlDbType.Int,4)			};
            parameters[0].Value = baseInfoId;
            parameters[1].Value = opener;
            parameters[2].Value = beOpen;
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
        #endregion
    }
}
