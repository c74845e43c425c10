/*
 * Reads and writes rows of the ExpectCity table, each linking a RelationId to a CityId with an
 * OrderNo and an IsDel flag, by running parameterized SQL text through SqlHelper against
 * ConnectString.Alnelia. Delete only sets IsDel, while DeleteWithJobId physically removes every
 * row for a RelationId. GetModel and GetExpectCitys skip rows whose IsDel is set. Reader rows are
 * mapped by FillModel, which copies whichever base columns are present, and FillExpectCity adds
 * the joined city name on top of that. GetExpectCitys flattens one relation's cities into two
 * comma-joined strings, one of ids and one of names.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Alnelia.Framework;
using Alnelia.ServerSide.Model;
    
namespace Alnelia.ServerSide.DAL
{
	/// <summary>
	/// 数据访问类:ExpectCity
	/// </summary>
	public class ExpectCity
	{
		#region  BasicMethod



		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Alnelia.ServerSide.Model.ExpectCity model)
		{
			// Inserts one row and returns its identity. The appended select @@IDENTITY makes the
			// batch's scalar result the identity value the insert generated, so a new row given
			// identity 57 makes this method return 57.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into ExpectCity(");
			strSql.Append("RelationId,CityId,OrderNo,IsDel");
			strSql.Append(") values (");
			strSql.Append("@RelationId,@CityId,@OrderNo,@IsDel");
			strSql.Append(") ");
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@RelationId", SqlDbType.Int,4),
					new SqlParameter("@CityId", SqlDbType.Int,4),
					new SqlParameter("@OrderNo", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
			parameters[0].Value = model.RelationId;
			parameters[1].Value = model.CityId;
			parameters[2].Value = model.OrderNo;
			parameters[3].Value = model.IsDel;

			object obj = SqlHelper.ExecuteScalar(ConnectString.Alnelia,CommandType.Text,strSql.ToString(),parameters);
			// A null scalar result is reported as 0, so callers check for 0 rather than catch an
			// exception when no value comes back.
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
		public bool Delete(int ExpectCityId)
		{
			StringBuilder strSql=new StringBuilder();
			// Deletion is soft: the row stays and only IsDel becomes 1. That hides it from
			// GetModel and GetExpectCitys, but Update can still reach it by id.
			strSql.Append("Update ExpectCity set IsDel=1 ");
			strSql.Append(" where ExpectCityId=@ExpectCityId ");
			SqlParameter[] parameters = {
					new SqlParameter("@ExpectCityId", SqlDbType.Int,4)};
			parameters[0].Value = ExpectCityId;

			int rows=SqlHelper.ExecuteNonQuery(ConnectString.Alnelia,CommandType.Text,strSql.ToString(),parameters);
			// True when at least one row matched the id, and false for an unknown id. A row
			// already marked deleted still matches, so deleting it again also returns true.
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
        public void DeleteWithJobId(int jobId)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike Delete, this removes rows outright. It covers every row with this RelationId,
            // whether or not IsDel is set. The affected count is discarded, so zero matches pass
            // silently. The parameter is named @JobId but binds to RelationId.
            strSql.Append("delete ExpectCity  ");
            strSql.Append(" where RelationId=@JobId ");
            SqlParameter[] parameters = {
					new SqlParameter("@JobId", SqlDbType.Int,4)};
            parameters[0].Value = jobId;

            SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
        }


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        private Alnelia.ServerSide.Model.ExpectCity FillExpectCity(SqlDataReader dataReader)
        {
            Alnelia.ServerSide.Model.ExpectCity model = new Alnelia.ServerSide.Model.ExpectCity();
            // FillModel builds its own instance, so the one created above is replaced. The base
            // columns come from FillModel, and only CityName is added here.
            model = FillModel(dataReader);
            // GetOrdinal throws IndexOutOfRangeException when the reader has no CityName column,
            // so this method needs a query that selects it. GetExpectCitys supplies it through the
            // c.Name alias, while GetModel calls FillModel instead.
            int ordinal = dataReader.GetOrdinal("CityName");
            if (ordinal >= 0)
            {
                model.CityName= dataReader.GetString(ordinal);
            }
            return model;
        }
		private Alnelia.ServerSide.Model.ExpectCity FillModel(SqlDataReader dataReader)
		{
            Alnelia.ServerSide.Model.ExpectCity model = new Alnelia.ServerSide.Model.ExpectCity();
			// Each column is copied only when SqlHelper.ExistsColumn is true for it and its value
			// isn't DBNull. Otherwise the property keeps what the new instance holds. This lets
			// one mapper serve queries that select fewer columns, such as the join in
			// GetExpectCitys, which omits OrderNo and IsDel.
			if (SqlHelper.ExistsColumn(dataReader, "ExpectCityId") && !dataReader.IsDBNull(dataReader.GetOrdinal("ExpectCityId")))
			{
				model.ExpectCityId = dataReader.GetInt32(dataReader.GetOrdinal("ExpectCityId"));
			}
			if (SqlHelper.ExistsColumn(dataReader, "RelationId") && !dataReader.IsDBNull(dataReader.GetOrdinal("RelationId")))
			{
				model.RelationId = dataReader.GetInt32(dataReader.GetOrdinal("RelationId"));
			}
			if (SqlHelper.ExistsColumn(dataReader, "CityId") && !dataReader.IsDBNull(dataReader.GetOrdinal("CityId")))
			{
				model.CityId = dataReader.GetInt32(dataReader.GetOrdinal("CityId"));
			}
			if (SqlHelper.ExistsColumn(dataReader, "OrderNo") && !dataReader.IsDBNull(dataReader.GetOrdinal("OrderNo")))
			{
				model.OrderNo = dataReader.GetInt32(dataReader.GetOrdinal("OrderNo"));
			}
			if (SqlHelper.ExistsColumn(dataReader, "IsDel") && !dataReader.IsDBNull(dataReader.GetOrdinal("IsDel")))
			{
				model.IsDel = dataReader.GetBoolean(dataReader.GetOrdinal("IsDel"));
			}
			return model;
		}

        public string GetExpectCitys(int jobId,out string cityNames)
        {
            cityNames = string.Empty;
            StringBuilder builder;
            Alnelia.ServerSide.Model.ExpectCity model = null;
            builder = new StringBuilder();
            // c.Name is aliased as CityName so FillExpectCity can find it. The inner join drops
            // rows whose CityId has no City row, and only rows with IsDel=0 are read.
            builder.Append("select e.ExpectCityId, e.RelationId, e.CityId,c.Name CityName  ");
            builder.Append("  from ExpectCity e with(nolock) inner join City c with(nolock) on c.CityId = e.CityId");
            builder.Append(" where e.RelationId=@JobId and e.IsDel=0"); 
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@JobId", SqlDbType.Int, 4) };
            parameters[0].Value = jobId;
            string ids = string.Empty;
            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, builder.ToString(), parameters))
            {
                // There is no ORDER BY, so ids and names follow whatever order the server returns.
                // Both strings are built in the same pass, so their positions line up.
                while (dataReader.Read())
                {
                    model = FillExpectCity(dataReader);
                    ids += model.CityId + ",";
                    cityNames += model.CityName + ",";
                }
            }
            // Each row appended a trailing comma. For rows (3, A) and (8, B), trimming leaves ids
            // "3,8" and names "A,B"; with no rows, both strings are empty.
            cityNames = cityNames.TrimEnd(new char[] { ',' });
            return ids.TrimEnd(new char[] { ',' });
        }

		public Alnelia.ServerSide.Model.ExpectCity GetModel(int ExpectCityId)
		{
            Alnelia.ServerSide.Model.ExpectCity model = null;
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ExpectCityId, RelationId, CityId, OrderNo, IsDel  ");
			strSql.Append("  from ExpectCity ");
			// Returns null when no row has this id or the row is soft-deleted. Only the first row
			// read is mapped.
			strSql.Append(" where ExpectCityId=@ExpectCityId and IsDel=0");
			SqlParameter[] parameters = {
					new SqlParameter("@ExpectCityId", SqlDbType.Int,4)};
			parameters[0].Value = ExpectCityId;

			using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia,CommandType.Text,strSql.ToString(),parameters))
			{
				if(dataReader.Read())
				{
					model=FillModel(dataReader);
				}
			}
			return model;
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Alnelia.ServerSide.Model.ExpectCity model)
		{
			StringBuilder strSql=new StringBuilder();
			// Every column, IsDel included, is overwritten from the model. Passing IsDel false
			// therefore restores a soft-deleted row, and model fields left unset overwrite the
			// stored values.
			strSql.Append("update ExpectCity set ");
			strSql.Append(" RelationId = @RelationId , ");
			strSql.Append(" CityId = @CityId , ");
			strSql.Append(" OrderNo = @OrderNo , ");
			strSql.Append(" IsDel = @IsDel  ");
			strSql.Append(" where ExpectCityId=@ExpectCityId ");
			SqlParameter[] parameters = {
					new SqlParameter("@ExpectCityId", SqlDbType.Int,4),
					new SqlParameter("@RelationId", SqlDbType.Int,4),
					new SqlParameter("@CityId", SqlDbType.Int,4),
					new SqlParameter("@OrderNo", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
			parameters[0].Value = model.ExpectCityId;
			parameters[1].Value = model.RelationId;
			parameters[2].Value = model.CityId;
			parameters[3].Value = model.OrderNo;
			parameters[4].Value = model.IsDel;

			int rows=SqlHelper.ExecuteNonQuery(ConnectString.Alnelia,CommandType.Text,strSql.ToString(),parameters);
			// True when a row with model.ExpectCityId was found. Otherwise nothing changes and the
			// result is false.
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		#endregion  BasicMethod
	}
}
