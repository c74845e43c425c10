/*
 * Inserts and reads ShareCard rows with parameterized SQL sent through SqlHelper on the Alnelia
 * connection string. Add stores the seven data columns and returns the new identity. GetModel
 * loads one row by ShareId and hands it to FillModel, which copies a column only when the reader
 * has it and its value is not NULL. GetModel does not filter on IsDel, unlike the ResumeOpen and
 * Tag lookups, and it never returns null: an unknown id yields an empty model.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Alnelia.ServerSide.Model;
using Alnelia.Framework;

namespace Alnelia.ServerSide.DAL
{
	/// <summary>
	/// 数据访问类:ShareCard
	/// </summary>
	public partial class ShareCard
	{
		#region 增加一条数据
		public int Add(Model.ShareCard model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into ShareCard(");
			strSql.Append("Name,Avatar,Position,Company,Weixin,Phone,IsDel");
			strSql.Append(") values (");
			strSql.Append("@Name,@Avatar,@Position,@Company,@Weixin,@Phone,@IsDel");
			strSql.Append(") ");
			strSql.Append(";select @@IDENTITY");
			// The parameters are declared with sizes of 50 for the name and contact fields and 200
			// for Avatar. The assignments below depend on the order of this array.
			SqlParameter[] parameters = {
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@Avatar", SqlDbType.VarChar,200),
					new SqlParameter("@Position", SqlDbType.NVarChar,50),
					new SqlParameter("@Company", SqlDbType.NVarChar,50),
					new SqlParameter("@Weixin", SqlDbType.VarChar,50),
					new SqlParameter("@Phone", SqlDbType.VarChar,50),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
			// A null text field would make its parameter count as not supplied and the insert
			// fail, so it is stored as an empty string, as Tag.Add does.
			parameters[0].Value = model.Name ?? "";
			parameters[1].Value = model.Avatar ?? "";
			parameters[2].Value = model.Position ?? "";
			parameters[3].Value = model.Company ?? "";
			parameters[4].Value = model.Weixin ?? "";
			parameters[5].Value = model.Phone ?? "";
			parameters[6].Value = model.IsDel;

			// Returns 0 when the batch yields no value, and otherwise the identity converted to
			// int.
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

		#region 得到一个对象实体
        /// <summary>
        /// Starts from a fresh model rather than null, so a caller gets an object with default
        /// property values when no row has this ShareId. A null check therefore cannot detect a
        /// missing card.
        /// </summary>
        public Model.ShareCard GetModel(int ShareId)
		{
            Model.ShareCard model = new Model.ShareCard();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ShareId, Name, Avatar, Position, Company, Weixin, Phone, IsDel  ");
			strSql.Append("  from ShareCard ");
			strSql.Append(" where ShareId=@ShareId");
			SqlParameter[] parameters = {
					new SqlParameter("@ShareId", SqlDbType.Int,4)			};
			parameters[0].Value = ShareId;

            // At most the first row is read, and the reader is disposed when the block ends.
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
        private Model.ShareCard FillModel(SqlDataReader dataReader)
		{
            // Each column is checked with SqlHelper.ExistsColumn before GetOrdinal, so the same
            // mapper serves any select that returns a subset of these columns. A column that is
            // absent or NULL leaves its property at the default. For example, a reader holding
            // only ShareId and Name fills those two properties and leaves Avatar through IsDel
            // untouched.
            Model.ShareCard model = new Model.ShareCard();
            //读取未知字段数量
            if (SqlHelper.ExistsColumn(dataReader, "ShareId"))
            {
                int ShareIdIndex = dataReader.GetOrdinal("ShareId");
                if (!dataReader.IsDBNull(ShareIdIndex))
                {
                    model.ShareId = dataReader.GetInt32(ShareIdIndex);
                }
            }

            if (SqlHelper.ExistsColumn(dataReader, "Name"))
            {
                int NameIndex = dataReader.GetOrdinal("Name");
                if (!dataReader.IsDBNull(NameIndex))
                {
                    model.Name = dataReader.GetString(NameIndex);
                }
            }

            if (SqlHelper.ExistsColumn(dataReader, "Avatar"))
            {
                int AvatarIndex = dataReader.GetOrdinal("Avatar");
                if (!dataReader.IsDBNull(AvatarIndex))
                {
                    model.Avatar = dataReader.GetString(AvatarIndex);
                }
            }

            if (SqlHelper.ExistsColumn(dataReader, "Position"))
            {
                int PositionIndex = dataReader.GetOrdinal("Position");
                if (!dataReader.IsDBNull(PositionIndex))
                {
                    model.Position = dataReader.GetString(PositionIndex);
                }
            }

            if (SqlHelper.ExistsColumn(dataReader, "Company"))
            {
                int CompanyIndex = dataReader.GetOrdinal("Company");
                if (!dataReader.IsDBNull(CompanyIndex))
                {
                    model.Company = dataReader.GetString(CompanyIndex);
                }
            }

            if (SqlHelper.ExistsColumn(dataReader, "Weixin"))
            {
                int WeixinIndex = dataReader.GetOrdinal("Weixin");
                if (!dataReader.IsDBNull(WeixinIndex))
                {
                    model.Weixin = dataReader.GetString(WeixinIndex);
                }
            }

            if (SqlHelper.ExistsColumn(dataReader, "Phone"))
            {
                int PhoneIndex = dataReader.GetOrdinal("Phone");
                if (!dataReader.IsDBNull(PhoneIndex))
                {
                    model.Phone = dataReader.GetString(PhoneIndex);
                }
            }

            // IsDel is copied like any other column and is handed to the caller; it is not used
            // here to hide the row.
            if (SqlHelper.ExistsColumn(dataReader, "IsDel"))
            {
                int IsDelIndex = dataReader.GetOrdinal("IsDel");
                if (!dataReader.IsDBNull(IsDelIndex))
                {
                    model.IsDel = dataReader.GetBoolean(IsDelIndex);
                }
            }
			return model;
		}
		#endregion
	}
}
