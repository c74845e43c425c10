/*
 * Reads and writes rows of the ExpectSalary table through SqlHelper, using parameterized SQL on
 * the ConnectString.Alnelia connection. Salaries are tied to an owner by RelationId, kept in
 * sequence by OrderNo, and hidden rather than removed when IsDel is set. Single-row and list reads
 * go through FillModel, which turns a reader row into a model. The list read flattens salaries
 * into one comma-separated string. No state is shared between methods.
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
    /// 数据访问ExpectSalary。
	/// </summary>
	public class ExpectSalary
	{
		public int Add( Alnelia.ServerSide.Model.ExpectSalary model )
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into ExpectSalary(");
			strSql.Append("RelationId,Salary,OrderNo,IsDel");
			strSql.Append(") values (");
			strSql.Append("@RelationId,@Salary,@OrderNo,@IsDel");
			strSql.Append(") ");
			// Appending the identity select lets ExecuteScalar hand back the new ExpectSalaryId in
			// the same round trip as the insert.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@RelationId", SqlDbType.Int,4),
					new SqlParameter("@Salary", SqlDbType.Int,4),
					new SqlParameter("@OrderNo", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
			parameters[0].Value = model.RelationId;
			parameters[1].Value = model.Salary;
			parameters[2].Value = model.OrderNo;
			parameters[3].Value = model.IsDel;
			object obj = SqlHelper.ExecuteScalar(ConnectString.Alnelia, CommandType.Text, strSql.ToString(),parameters);
			// A null scalar gives 0; any other value is converted from the numeric identity type
			// to int.
			if (obj == null)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt32(obj);
			}
		}
		
		public bool Delete( int ExpectSalaryId )
		{
			StringBuilder strSql=new StringBuilder();
			// This only flags the row with IsDel=1. It returns true if the id matched, whether or
			// not the row was already flagged.
			strSql.Append("Update ExpectSalary set IsDel=1 ");
			strSql.Append(" where ExpectSalaryId=@ExpectSalaryId ");
			SqlParameter[] parameters = {
					new SqlParameter("@ExpectSalaryId", SqlDbType.Int,4)};
			parameters[0].Value = ExpectSalaryId;
			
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
        public void DeleteWithRelationId(int relationId)
        {
            StringBuilder strSql = new StringBuilder();
            // This is a hard delete of all salary rows for the RelationId, flagged or not, and the
            // affected count is ignored.
            strSql.Append("delete ExpectSalary  ");
            strSql.Append(" where RelationId=@RelationId ");
            SqlParameter[] parameters = {
					new SqlParameter("@RelationId", SqlDbType.Int,4)};
            parameters[0].Value = relationId;
            SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
        }
		/// <summary>
		/// 根据SqlDataReader对象填充实体类。
		/// </summary>
		/// <param name="dataReader">数据库查询的结果集。</param>
		/// <returns>实体类。</returns>
		private Alnelia.ServerSide.Model.ExpectSalary FillModel(SqlDataReader dataReader)
		{
			Alnelia.ServerSide.Model.ExpectSalary model = new Alnelia.ServerSide.Model.ExpectSalary();
			
			// Columns are copied only if present and not NULL, so absent or NULL fields keep the
			// new model's initial values.
			if (SqlHelper.ExistsColumn(dataReader, "ExpectSalaryId")) {
				int ordinal = dataReader.GetOrdinal("ExpectSalaryId");
				if (!dataReader.IsDBNull(ordinal))
				{
					model.ExpectSalaryId = dataReader.GetInt32(ordinal);
				}
			}

			if (SqlHelper.ExistsColumn(dataReader, "RelationId")) {
				int ordinal = dataReader.GetOrdinal("RelationId");
				if (!dataReader.IsDBNull(ordinal))
				{
					model.RelationId = dataReader.GetInt32(ordinal);
				}
			}

			if (SqlHelper.ExistsColumn(dataReader, "Salary")) {
				int ordinal = dataReader.GetOrdinal("Salary");
				if (!dataReader.IsDBNull(ordinal))
				{
					model.Salary = dataReader.GetInt32(ordinal);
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
	
		public string GetExpectSalarys(int relationId)
		{
		
            Model.ExpectSalary model = null;
			StringBuilder strSql=new StringBuilder();
			// e.* already contains ExpectSalaryId, so that column appears twice. Both copies hold
			// the same value, so the lookup by name in FillModel reads the same id. e.* supplies
			// every other column, so all model fields are filled.
			strSql.Append("select e.ExpectSalaryId, e.*  ");
			strSql.Append("  from ExpectSalary e with(nolock) ");
			// Sorting by OrderNo ascending keeps the salaries in their stored sequence, and the
			// nolock hint may include uncommitted rows.
			strSql.Append(" where e.RelationId=@RelationId and e.IsDel=0 order by e.OrderNo asc");
			SqlParameter[] parameters = {
					new SqlParameter("@RelationId", SqlDbType.Int,4)};
			parameters[0].Value = relationId;
            string result = string.Empty;
			using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
			{
				while (dataReader.Read())
				{
                    model = FillModel(dataReader);
                    // Salaries 3000 and 5000, in that OrderNo order, build "3000,5000," and are
                    // trimmed to "3000,5000". No rows leave an empty string.
                    result += model.Salary + ",";
				}
			}
            return result.TrimEnd(',');
		}
		
		public Alnelia.ServerSide.Model.ExpectSalary GetModel(int ExpectSalaryId)
		{
		
			Alnelia.ServerSide.Model.ExpectSalary model=null;
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ExpectSalaryId, RelationId, Salary, OrderNo, IsDel  ");
			strSql.Append("  from ExpectSalary ");
			// This yields null both for an unknown id and for a soft-deleted row.
			strSql.Append(" where ExpectSalaryId=@ExpectSalaryId and IsDel=0");
			SqlParameter[] parameters = {
					new SqlParameter("@ExpectSalaryId", SqlDbType.Int,4)};
			parameters[0].Value = ExpectSalaryId;
			
			using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
			{
				if (dataReader.Read())
				{
					model = FillModel(dataReader);
				}
			}
			return model;
		}
		
		public bool Update(Alnelia.ServerSide.Model.ExpectSalary model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update ExpectSalary set ");
			strSql.Append(" RelationId = @RelationId , ");
			strSql.Append(" Salary = @Salary , ");
			strSql.Append(" OrderNo = @OrderNo , ");
			strSql.Append(" IsDel = @IsDel  ");
			// All columns, IsDel included, are written from the model, so clearing IsDel undeletes
			// the row. The result is true only if the id matched.
			strSql.Append(" where ExpectSalaryId=@ExpectSalaryId ");
			SqlParameter[] parameters = {
					new SqlParameter("@ExpectSalaryId", SqlDbType.Int,4),
					new SqlParameter("@RelationId", SqlDbType.Int,4),
					new SqlParameter("@Salary", SqlDbType.Int,4),
					new SqlParameter("@OrderNo", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
			parameters[0].Value = model.ExpectSalaryId;
			parameters[1].Value = model.RelationId;
			parameters[2].Value = model.Salary;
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
