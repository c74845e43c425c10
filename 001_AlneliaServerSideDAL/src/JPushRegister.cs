/*
 * Reads and writes rows of the JPushRegister table, which pairs a registration id with a user id,
 * through parameterized SQL run by the framework SqlHelper against the Alnelia connection string.
 * Each public method builds its command text, binds typed parameters and runs it in a single call.
 * The read methods pass each row to FillModel, which is the one place that maps columns onto the
 * model. Add returns the new identity value, while Update and Exists return booleans. The lookup
 * methods differ in how they report a missing row and in whether soft-deleted rows are included.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using Alnelia.ServerSide.Model;
using Alnelia.Framework;

namespace Alnelia.ServerSide.DAL
{
	/// <summary>
	/// 数据访问类:JPushRegister
	/// </summary>
	public class JPushRegister
	{
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string RegisterId, int UserInfoId)
		{
			// Counts rows holding this exact registration id and user pair. IsDel is not checked,
			// so a soft-deleted pair still counts as existing.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from JPushRegister");
			strSql.Append(" where ");
			strSql.Append(" RegisterId = @RegisterId  and UserInfoId = @UserInfoId");
			SqlParameter[] parameters = {
					new SqlParameter("@RegisterId", SqlDbType.VarChar,50),
					new SqlParameter("@UserInfoId", SqlDbType.Int,4)			};
			parameters[0].Value = RegisterId;
			parameters[1].Value = UserInfoId;

			object obj = Alnelia.Framework.SqlHelper.ExecuteScalar(ConnectString.Alnelia, CommandType.Text, strSql.ToString(),parameters);
			// A null scalar is read as no match. Otherwise any count above zero is true, so two
			// duplicate rows still give true.
			if (obj == null)
			{
				return false;
			}
			else
			{
				return Convert.ToInt32(obj) > 0;
			}
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Alnelia.ServerSide.Model.JPushRegister model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into JPushRegister(");
			strSql.Append("RegisterId,UserInfoId,CreateTime,IsDel");
			strSql.Append(") values (");
			strSql.Append("@RegisterId,@UserInfoId,@CreateTime,@IsDel");
			strSql.Append(") ");
			// The identity query runs in the same batch as the insert, so ExecuteScalar returns
			// the new key. @@IDENTITY reports the last identity value made in the session, which
			// includes one made by a trigger's insert.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@RegisterId", SqlDbType.VarChar,50),
					new SqlParameter("@UserInfoId", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
			// A null registration id is stored as an empty string rather than NULL.
			parameters[0].Value = model.RegisterId ?? "";
			parameters[1].Value = model.UserInfoId;
			parameters[2].Value = model.CreateTime;
			parameters[3].Value = model.IsDel;

			object obj =  Alnelia.Framework.SqlHelper.ExecuteScalar(ConnectString.Alnelia, CommandType.Text, strSql.ToString(),parameters);
			// Zero stands for no identity coming back. Convert.ToInt32 handles the numeric type
			// that @@IDENTITY yields.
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
		/// 得到一个对象实体
		/// </summary>
		public Alnelia.ServerSide.Model.JPushRegister GetModel(int JPushRegisterId)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select JPushRegisterId, RegisterId, UserInfoId, CreateTime, IsDel  ");
			strSql.Append("  from JPushRegister ");
			strSql.Append(" where JPushRegisterId=@JPushRegisterId");
			SqlParameter[] parameters = {
					new SqlParameter("@JPushRegisterId", SqlDbType.Int,4)
			};
			parameters[0].Value = JPushRegisterId;

			// The model is created before the query runs, so an unknown id returns an empty model
			// with default values, not null. Callers cannot use a null check to detect a miss
			// here.
			Alnelia.ServerSide.Model.JPushRegister model=new Alnelia.ServerSide.Model.JPushRegister();
			using (SqlDataReader dataReader = Alnelia.Framework.SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(),parameters))
			{
				if(dataReader.Read())
				{
					model = FillModel(dataReader);
				}
			}
			return model;
		}

        public Alnelia.ServerSide.Model.JPushRegister GetModelWithUserInfoId(int userInfoId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select JPushRegisterId, RegisterId, UserInfoId, CreateTime, IsDel  ");
            strSql.Append("  from JPushRegister ");
            strSql.Append(" where UserInfoId=@UserInfoId");
            SqlParameter[] parameters = {
					new SqlParameter("@UserInfoId",SqlDbType.Int,4)
			};
            parameters[0].Value = userInfoId;
            // Unlike GetModel, this starts as null, so a null result means the user has no row.
            Alnelia.ServerSide.Model.JPushRegister model = null;
            using (SqlDataReader dataReader = Alnelia.Framework.SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
            {
                // Only the first row is read. The query has no ORDER BY and does not filter on
                // IsDel, so if a user has several rows, which one comes back is not defined and it
                // may be soft-deleted.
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
		public List<Alnelia.ServerSide.Model.JPushRegister> GetList(int userInfoId)
		{
            List<Alnelia.ServerSide.Model.JPushRegister> lists = new List<Alnelia.ServerSide.Model.JPushRegister>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select *  ");
			strSql.Append("  from JPushRegister ");
            // Only rows that are not soft-deleted are listed. Selecting * is fine because
            // FillModel looks up columns by name, not position.
            strSql.Append(" where UserInfoId=@UserInfoId and IsDel=0 ");
            SqlParameter[] parameters = {
					new SqlParameter("@UserInfoId",SqlDbType.Int,4)
			};
            parameters[0].Value = userInfoId;

            using (SqlDataReader dataReader = Alnelia.Framework.SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(),parameters))
			{
				while(dataReader.Read())
				{
					Alnelia.ServerSide.Model.JPushRegister _model=FillModel(dataReader);
                    lists.Add(_model);
				}
			}
            return lists;
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Alnelia.ServerSide.Model.JPushRegister model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update JPushRegister set ");
			strSql.Append(" RegisterId = @RegisterId , ");
			strSql.Append(" UserInfoId = @UserInfoId , ");
			strSql.Append(" CreateTime = @CreateTime , ");
			strSql.Append(" IsDel = @IsDel  ");
			// Every column is overwritten from the model for the row keyed by JPushRegisterId, so
			// the caller must pass a fully populated model. The method returns true when at least
			// one row changed.
			strSql.Append(" where JPushRegisterId=@JPushRegisterId ");
			SqlParameter[] parameters = {
					new SqlParameter("@JPushRegisterId", SqlDbType.Int,4),
					new SqlParameter("@RegisterId", SqlDbType.VarChar,50),
					new SqlParameter("@UserInfoId", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
			parameters[0].Value = model.JPushRegisterId;
			// As in Add, a null registration id is stored as an empty string.
			parameters[1].Value = model.RegisterId ?? "";
			parameters[2].Value = model.UserInfoId;
			parameters[3].Value = model.CreateTime;
			parameters[4].Value = model.IsDel;

			return Alnelia.Framework.SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(),parameters) > 0;
		}


		/// <summary>
		/// 对象实体绑定数据
		/// </summary>
		private Alnelia.ServerSide.Model.JPushRegister FillModel(SqlDataReader dataReader)
		{
			// Columns are looked up by name, so the order of the select list does not matter. A
			// NULL column leaves that property at the model's default value.
			Alnelia.ServerSide.Model.JPushRegister model=new Alnelia.ServerSide.Model.JPushRegister();

			int ordJPushRegisterId = dataReader.GetOrdinal("JPushRegisterId");
			if (ordJPushRegisterId >= 0 && !dataReader.IsDBNull(ordJPushRegisterId))
			{
				model.JPushRegisterId = dataReader.GetInt32(ordJPushRegisterId);
			}
			int ordRegisterId = dataReader.GetOrdinal("RegisterId");
			if (ordRegisterId >= 0 && !dataReader.IsDBNull(ordRegisterId))
			{
				model.RegisterId = dataReader.GetString(ordRegisterId);
			}
			int ordUserInfoId = dataReader.GetOrdinal("UserInfoId");
			if (ordUserInfoId >= 0 && !dataReader.IsDBNull(ordUserInfoId))
			{
				model.UserInfoId = dataReader.GetInt32(ordUserInfoId);
			}
			int ordCreateTime = dataReader.GetOrdinal("CreateTime");
			if (ordCreateTime >= 0 && !dataReader.IsDBNull(ordCreateTime))
			{
				model.CreateTime = dataReader.GetDateTime(ordCreateTime);
			}
			int ordIsDel = dataReader.GetOrdinal("IsDel");
			if (ordIsDel >= 0 && !dataReader.IsDBNull(ordIsDel))
			{
				model.IsDel = dataReader.GetBoolean(ordIsDel);
			}
			return model;
		}
	}
}
