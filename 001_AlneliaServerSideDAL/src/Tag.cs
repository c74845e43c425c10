/*
 * Handles the Tag table with parameterized SQL sent through SqlHelper on the Alnelia connection
 * string. It inserts tags, flags them deleted by setting IsDel, checks for a live duplicate, loads
 * and rewrites single tags, and lists a relation's tags of one type a page at a time. GetModel and
 * GetTagList both map rows through FillModel and both return only rows with IsDel 0, so tags
 * flagged by Delete drop out of both. GetTagList sends two statements in one batch and reads the
 * page first and the total count second.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Alnelia.ServerSide.Model;
using Alnelia.Framework;

namespace Alnelia.ServerSide.DAL
{
	/// <summary>
	/// 数据访问类:Tag
	/// </summary>
	public partial class Tag
	{
		#region 增加一条数据
		/// <summary>
		/// Inserts one tag and returns the identity selected in the same batch, or 0 when nothing
		/// comes back. A null TagName is stored as an empty string.
		/// </summary>
		public int Add(Model.Tag model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Tag(");
			strSql.Append("TagName,RelationId,Type,CreateTime,IsDel");
			strSql.Append(") values (");
			strSql.Append("@TagName,@RelationId,@Type,@CreateTime,@IsDel");
			strSql.Append(") ");
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@TagName", SqlDbType.NVarChar,200),
					new SqlParameter("@RelationId", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
			parameters[0].Value = model.TagName??"";
			parameters[1].Value = model.RelationId;
			parameters[2].Value = model.Type;
			// A null CreateTime is sent as DBNull.Value and stored as SQL NULL.
			if (model.CreateTime != null)
			{
				parameters[3].Value = model.CreateTime;
			}
			else
			{
				parameters[3].Value = DBNull.Value;
			}
			parameters[4].Value = model.IsDel;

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

        #region 删除一条数据
        /// <summary>
        /// Flags the row by setting IsDel to 1 rather than removing it, and returns true when a row
        /// with this id exists.
        /// </summary>
        public bool Delete(int TagId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update Tag set IsDel=1 ");
            strSql.Append(" where TagId=@TagId ");
            SqlParameter[] parameters = {
					new SqlParameter("@TagId", SqlDbType.Int,4)			};
            parameters[0].Value = TagId;

            return SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters) > 0;
        }
        #endregion

        #region 是否存在
        /// <summary>
        /// Checks whether a tag with this name, type and relation exists with IsDel 0. A flagged
        /// tag does not count, so a name freed by Delete can be added again.
        /// </summary>
        public bool Exists(int relationId, int type, string tagName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select COUNT(*) from Tag as tag  ");
            strSql.Append(" where Exists ( select TagId from Tag where tag.TagName = @TagName and tag.Type=@Type and tag.RelationId=@RelationId and tag.IsDel = 0 ) ");
            SqlParameter[] parameters = {
					new SqlParameter("@TagName", SqlDbType.NVarChar,200),
                    new SqlParameter("@Type", SqlDbType.Int,4),
                    new SqlParameter("@RelationId", SqlDbType.Int,4)
                    };
            parameters[0].Value = tagName;
            parameters[1].Value = type;
            parameters[2].Value = relationId;

            // COUNT(*) comes back boxed as an int, which the direct cast unboxes, and any count
            // above zero gives true.
            return (int)SqlHelper.ExecuteScalar(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters) > 0;
        }
        #endregion

        #region 实例化
        /// <summary>
        /// Maps the current row by column name, which lets GetTagList use it as well; the extra ROW
        /// column that its select adds is simply not read. A value is copied only when it is not
        /// NULL, leaving the model's default otherwise. A column missing from the reader makes
        /// GetOrdinal throw.
        /// </summary>
        private Model.Tag FillModel(SqlDataReader dataReader)
		{
			Model.Tag model = new Model.Tag();
			int TagIdIndex = dataReader.GetOrdinal("TagId");
			if (dataReader.GetValue(TagIdIndex) != DBNull.Value)
			{
				if (!dataReader.IsDBNull(TagIdIndex))
				{
					model.TagId = dataReader.GetInt32(TagIdIndex);
				}
			}
			int TagNameIndex = dataReader.GetOrdinal("TagName");
			if (TagNameIndex >= 0)
			{
				if (!dataReader.IsDBNull(TagNameIndex))
				{
					model.TagName = dataReader.GetString(TagNameIndex);
				}
			}
			int RelationIdIndex = dataReader.GetOrdinal("RelationId");
			if (dataReader.GetValue(RelationIdIndex) != DBNull.Value)
			{
				if (!dataReader.IsDBNull(RelationIdIndex))
				{
					model.RelationId = dataReader.GetInt32(RelationIdIndex);
				}
			}
			int TypeIndex = dataReader.GetOrdinal("Type");
			if (dataReader.GetValue(TypeIndex) != DBNull.Value)
			{
				if (!dataReader.IsDBNull(TypeIndex))
				{
					model.Type = dataReader.GetInt32(TypeIndex);
				}
			}
			int CreateTimeIndex = dataReader.GetOrdinal("CreateTime");
			if (dataReader.GetValue(CreateTimeIndex) != DBNull.Value)
			{
				if (!dataReader.IsDBNull(CreateTimeIndex))
				{
					model.CreateTime = dataReader.GetDateTime(CreateTimeIndex);
				}
			}
			int IsDelIndex = dataReader.GetOrdinal("IsDel");
			if (dataReader.GetValue(IsDelIndex) != DBNull.Value)
			{
				if (!dataReader.IsDBNull(IsDelIndex))
				{
					model.IsDel = dataReader.GetBoolean(IsDelIndex);
				}
			}
			return model;
		}
		#endregion

		#region 得到一个对象实体
		/// <summary>
		/// Returns null when no tag with IsDel 0 has this id.
		/// </summary>
		public Model.Tag GetModel(int TagId)
		{
			Model.Tag model = null;
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select TagId, TagName, RelationId, Type, CreateTime, IsDel  ");
			strSql.Append("  from Tag ");
			strSql.Append(" where TagId=@TagId and IsDel=0");
			SqlParameter[] parameters = {
					new SqlParameter("@TagId", SqlDbType.Int,4)			};
			parameters[0].Value = TagId;

            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
			{
				if (dataReader.Read())
				{
					model = this.FillModel(dataReader);
				}
			}
			return model;
		}
		#endregion

        #region 扩展方法
        #region 获取Tag列表
        /// <summary>
        /// Pages are numbered from 1 and ordered by CreateTime, newest first. The ROW bounds run
        /// from (pageIndex - 1) * pageSize + 1 to pageIndex * pageSize; for example, pageIndex 3
        /// with pageSize 10 returns rows 21 to 30. The result's pageindex and pagecount repeat the
        /// inputs, so pagecount holds the page size.
        /// </summary>
        public BaseStandardModelItem<Model.Tag> GetTagList(int pageIndex, int pageSize, int relationId, int type)
        {
            BaseStandardModelItem<Model.Tag> model = new BaseStandardModelItem<ServerSide.Model.Tag>()
            {
                pageindex = pageIndex,
                pagecount = pageSize
            };

            List<Model.Tag> tagModelList = new List<Model.Tag>();

            // The same from clause feeds both the page query and the count, so both apply the same
            // filter. The with(nolock) hint reads without shared locks, so the list and the count
            // can include uncommitted rows.
            var fromSql = @" from [Tag] tag with(nolock)   where tag.[RelationId]=@RelationId and tag.Type=@Type and tag.IsDel=0 ";

            // The page bounds are concatenated into the text as computed integers, while
            // RelationId and Type stay parameters. The statement after the semicolon returns the
            // total number of matching rows.
            var cmdText = string.Format(@"select * from ( select tag.*
        ,ROW_NUMBER() OVER (order by tag.CreateTime desc) as ROW
          {0} ) T Where ROW BETWEEN " + ((pageIndex - 1) * pageSize + 1) + " and " + pageIndex * pageSize + ";select  COUNT(0) {0}", fromSql);

            SqlParameter[] parms = new SqlParameter[] {
					new SqlParameter("@RelationId", SqlDbType.Int,4),
                    new SqlParameter("@Type", SqlDbType.Int,4)
                    };

            parms[0].Value = relationId;
            parms[1].Value = type;
            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, cmdText.ToString(), parms))
            {
                Model.Tag tagModel;
                while (dataReader.Read())
                {
                    tagModel = this.FillModel(dataReader);
                    if (tagModel != null)
                    {
                        tagModelList.Add(tagModel);
                    }
                }
                model.list = tagModelList;
                // NextResult moves to the count statement's result set, and rowcount keeps its
                // default if that set has no row.
                dataReader.NextResult();
                if (dataReader.Read())
                {
                    model.rowcount = dataReader.GetInt32(0);
                }
            }
            return model;
        }
        #endregion

        #region 更新标签
        /// <summary>
        /// Rewrites every column of the tag with the given TagId, IsDel and CreateTime included, so
        /// the model must carry any value that is meant to stay unchanged. Returns true when a row
        /// was updated.
        /// </summary>
        public bool Update(Model.Tag model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Tag set ");
            strSql.Append(" TagName = @TagName , ");
            strSql.Append(" RelationId = @RelationId , ");
            strSql.Append(" Type = @Type , ");
            strSql.Append(" CreateTime = @CreateTime , ");
            strSql.Append(" IsDel = @IsDel  ");
            strSql.Append(" where TagId=@TagId ");
            SqlParameter[] parameters = {
					new SqlParameter("@TagId", SqlDbType.Int,4),
					new SqlParameter("@TagName", SqlDbType.NVarChar,200),
					new SqlParameter("@RelationId", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
            parameters[0].Value = model.TagId;
            parameters[1].Value = model.TagName??"";
            parameters[2].Value = model.RelationId;
            parameters[3].Value = model.Type;
            if (model.CreateTime != null)
            {
                parameters[4].Value = model.CreateTime;
            }
            else
            {
                parameters[4].Value = DBNull.Value;
            }
            parameters[5].Value = model.IsDel;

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
        #endregion
    }
}
