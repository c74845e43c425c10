/*
 * Reads and writes rows of the ExpectLanguage table through SqlHelper, using parameterized SQL on
 * the ConnectString.Alnelia connection. Rows belong to an owner through RelationId and are
 * soft-deleted through the IsDel flag. Delete, GetModel and GetExpectLanguages respect that flag,
 * while DeleteWithRelationId removes rows outright. Every read passes through FillModel, which
 * copies only the columns a query returned, so narrow selects can reuse it. No state is kept
 * between calls; each method builds its own SQL and parameter array.
 */
namespace Alnelia.ServerSide.DAL
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Text;
	using Alnelia.Framework;
    using System.Linq;
	
	/// <summary>
    /// 数据访问ExpectLanguage。
	/// </summary>
	public class ExpectLanguage
	{
		public int Add( Alnelia.ServerSide.Model.ExpectLanguage model )
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into ExpectLanguage(");
			strSql.Append("RelationId,LanguageId,OrderNo,IsDel");
			strSql.Append(") values (");
			strSql.Append("@RelationId,@LanguageId,@OrderNo,@IsDel");
			strSql.Append(") ");
			// The trailing select makes ExecuteScalar return the identity value just generated in
			// this session instead of a row count; it arrives as a numeric value, hence the
			// Convert.ToInt32 below.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@RelationId", SqlDbType.Int,4),
					new SqlParameter("@LanguageId", SqlDbType.Int,4),
					new SqlParameter("@OrderNo", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
			parameters[0].Value = model.RelationId;
			parameters[1].Value = model.LanguageId;
			parameters[2].Value = model.OrderNo;
			parameters[3].Value = model.IsDel;
			object obj = SqlHelper.ExecuteScalar(ConnectString.Alnelia, CommandType.Text, strSql.ToString(),parameters);
			// A null scalar is reported as 0, so callers can treat 0 as meaning that no new id was
			// obtained.
			if (obj == null)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt32(obj);
			}
		}
		
		public bool Delete( int ExpectLanguageId )
		{
			StringBuilder strSql=new StringBuilder();
			// This is a soft delete: the row stays in the table with IsDel=1, and reads that
			// filter on IsDel=0 stop seeing it. The result is true whenever the id matched, even
			// for a row already flagged, and false only for an unknown id.
			strSql.Append("Update ExpectLanguage set IsDel=1 ");
			strSql.Append(" where ExpectLanguageId=@ExpectLanguageId ");
			SqlParameter[] parameters = {
					new SqlParameter("@ExpectLanguageId", SqlDbType.Int,4)};
			parameters[0].Value = ExpectLanguageId;
			
			int rows = SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

        public void DeleteWithRelationId(int userInfoId)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike Delete, this physically removes every row for the given RelationId,
            // soft-deleted ones included; the affected count is discarded, so a call that matches
            // nothing goes unnoticed.
            strSql.Append("delete ExpectLanguage  ");
            strSql.Append(" where RelationId=@UserInfoId ");
            SqlParameter[] parameters = {
					new SqlParameter("@UserInfoId", SqlDbType.Int,4)};
            parameters[0].Value = userInfoId;
            SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
        }
		/// <summary>
		/// 根据SqlDataReader对象填充实体类。
		/// </summary>
		/// <param name="dataReader">数据库查询的结果集。</param>
		/// <returns>实体类。</returns>
		private Alnelia.ServerSide.Model.ExpectLanguage FillModel(SqlDataReader dataReader)
		{
			Alnelia.ServerSide.Model.ExpectLanguage model = new Alnelia.ServerSide.Model.ExpectLanguage();
			
			// Each column is copied only when it is present in the result set and not NULL. A
			// query that omits OrderNo and IsDel, as GetExpectLanguages does, therefore leaves
			// those properties as the new model holds them instead of throwing.
			if (SqlHelper.ExistsColumn(dataReader, "ExpectLanguageId")) {
				int ordinal = dataReader.GetOrdinal("ExpectLanguageId");
				if (!dataReader.IsDBNull(ordinal))
				{
					model.ExpectLanguageId = dataReader.GetInt32(ordinal);
				}
			}

			if (SqlHelper.ExistsColumn(dataReader, "RelationId")) {
				int ordinal = dataReader.GetOrdinal("RelationId");
				if (!dataReader.IsDBNull(ordinal))
				{
					model.RelationId = dataReader.GetInt32(ordinal);
				}
			}

			if (SqlHelper.ExistsColumn(dataReader, "LanguageId")) {
				int ordinal = dataReader.GetOrdinal("LanguageId");
				if (!dataReader.IsDBNull(ordinal))
				{
					model.LanguageId = dataReader.GetInt32(ordinal);
				}
			}

			if (SqlHelper.ExistsColumn(dataReader, "OrderNo")) {
				int ordinal = dataReader.GetOrdinal("OrderNo");
				if (!dataReader.IsDBNull(ordinal))
				{
					model.OrderNo = dataReader.GetInt32(ordinal);
				}
			}

			if (SqlHelper.ExistsColumn(dataReader, "IsDel")) {
				int ordinal = dataReader.GetOrdinal("IsDel");
				if (!dataReader.IsDBNull(ordinal))
				{
					model.IsDel = dataReader.GetBoolean(ordinal);
				}
			}

			return model;
		}

        public string GetExpectLanguages(int userInfoId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select e.ExpectLanguageId, e.RelationId, e.LanguageId ");
            // with(nolock) reads without shared locks, so uncommitted rows may be included. There
            // is no order by, so the order of ids in the result is whatever the server returns.
            strSql.Append("  from ExpectLanguage e with(nolock) ");
            strSql.Append(" where e.RelationId=@UserInfoId and e.IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@UserInfoId", SqlDbType.Int,4)};
            parameters[0].Value = userInfoId;

            string result = string.Empty;
            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
            {
                while (dataReader.Read())
                {
                    Model.ExpectLanguage model = FillModel(dataReader);
                    // Builds a comma-separated list: LanguageIds 3 and 7 give "3,7,", which
                    // TrimEnd turns into "3,7". With no matching rows the result stays an empty
                    // string.
                    result += model.LanguageId + ",";
                }
            }
            return result.TrimEnd(',');
        }
		
		public Alnelia.ServerSide.Model.ExpectLanguage GetModel(int ExpectLanguageId)
		{
		
			Alnelia.ServerSide.Model.ExpectLanguage model=null;
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ExpectLanguageId, RelationId, LanguageId, OrderNo, IsDel  ");
			strSql.Append("  from ExpectLanguage ");
			// The method returns null when the id does not exist or the row is soft-deleted,
			// because the reader then yields no row.
			strSql.Append(" where ExpectLanguageId=@ExpectLanguageId and IsDel=0");
			SqlParameter[] parameters = {
					new SqlParameter("@ExpectLanguageId", SqlDbType.Int,4)};
			parameters[0].Value = ExpectLanguageId;
			
			using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
			{
				if (dataReader.Read())
				{
					model = FillModel(dataReader);
				}
			}
			return model;
		}
		
		public bool Update(Alnelia.ServerSide.Model.ExpectLanguage model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update ExpectLanguage set ");
			strSql.Append(" RelationId = @RelationId , ");
			strSql.Append(" LanguageId = @LanguageId , ");
			strSql.Append(" OrderNo = @OrderNo , ");
			strSql.Append(" IsDel = @IsDel  ");
			// Every column is overwritten from the model, IsDel included, so passing IsDel false
			// restores a soft-deleted row. The result is true when the id matched a row.
			strSql.Append(" where ExpectLanguageId=@ExpectLanguageId ");
			SqlParameter[] parameters = {
					new SqlParameter("@ExpectLanguageId", SqlDbType.Int,4),
					new SqlParameter("@RelationId", SqlDbType.Int,4),
					new SqlParameter("@LanguageId", SqlDbType.Int,4),
					new SqlParameter("@OrderNo", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
			parameters[0].Value = model.ExpectLanguageId;
			parameters[1].Value = model.RelationId;
			parameters[2].Value = model.LanguageId;
			parameters[3].Value = model.OrderNo;
			parameters[4].Value = model.IsDel;
			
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
	}
}
