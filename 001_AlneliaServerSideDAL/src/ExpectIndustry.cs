/*
 * Stores and reads ExpectIndustry rows, each tying a RelationId to an IndustryId with an OrderNo
 * and an IsDel flag, using parameterized SQL text executed by SqlHelper on ConnectString.Alnelia.
 * Add returns the new identity. Delete marks IsDel, DeleteWithJobId erases all rows of one
 * RelationId, and Update rewrites every column of one row. Reads go through FillModel for the
 * table's own columns. FillExpectIndustry layers the joined IndustryName on top for
 * GetExpectIndustrys, which returns a relation's industry ids and names as two parallel
 * comma-separated strings.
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
	/// 数据访问类:ExpectIndustry
	/// </summary>
	public class ExpectIndustry
	{
		#region  BasicMethod



		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Alnelia.ServerSide.Model.ExpectIndustry model)
		{
			// Inserts the row and, in the same batch, selects @@IDENTITY, so the scalar coming
			// back is the identity generated for this insert; for example, 120 becomes the int
			// 120.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into ExpectIndustry(");
			strSql.Append("RelationId,IndustryId,OrderNo,IsDel");
			strSql.Append(") values (");
			strSql.Append("@RelationId,@IndustryId,@OrderNo,@IsDel");
			strSql.Append(") ");
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@RelationId", SqlDbType.Int,4),
					new SqlParameter("@IndustryId", SqlDbType.Int,4),
					new SqlParameter("@OrderNo", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
			parameters[0].Value = model.RelationId;
			parameters[1].Value = model.IndustryId;
			parameters[2].Value = model.OrderNo;
			parameters[3].Value = model.IsDel;

			object obj = SqlHelper.ExecuteScalar(ConnectString.Alnelia,CommandType.Text,strSql.ToString(),parameters);
			// A null scalar becomes 0, so 0 is the value callers see when no identity comes back.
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
		public bool Delete(int ExpectIndustryId)
		{
			StringBuilder strSql=new StringBuilder();
			// Marks the row deleted instead of removing it. GetModel and GetExpectIndustrys filter
			// on IsDel=0, so the row vanishes from reads but remains in the table.
			strSql.Append("Update ExpectIndustry set IsDel=1 ");
			strSql.Append(" where ExpectIndustryId=@ExpectIndustryId ");
			SqlParameter[] parameters = {
					new SqlParameter("@ExpectIndustryId", SqlDbType.Int,4)};
			parameters[0].Value = ExpectIndustryId;

			int rows=SqlHelper.ExecuteNonQuery(ConnectString.Alnelia,CommandType.Text,strSql.ToString(),parameters);
			// Reports whether any row carried this id. An id that matches nothing gives false,
			// while an already-deleted row still counts as matched.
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
            // Physically deletes every row for the RelationId, soft-deleted ones included, and
            // ignores how many rows were removed. The SQL parameter is called @JobId yet is
            // compared with RelationId.
            strSql.Append("delete ExpectIndustry  ");
            strSql.Append(" where RelationId=@JobId ");
            SqlParameter[] parameters = {
					new SqlParameter("@JobId", SqlDbType.Int,4)};
            parameters[0].Value = jobId;

            SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
        }


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        private Alnelia.ServerSide.Model.ExpectIndustry FillExpectIndustry(SqlDataReader dataReader)
        {
            Alnelia.ServerSide.Model.ExpectIndustry model = new Alnelia.ServerSide.Model.ExpectIndustry();
            // The instance returned by FillModel replaces the one just created, and this method
            // only adds IndustryName to it.
            model = FillModel(dataReader);
            // The reader must contain an IndustryName column, because GetOrdinal throws
            // IndexOutOfRangeException for an unknown name. The select in GetExpectIndustrys
            // includes c.IndustryName for this reason.
            int ordinal = dataReader.GetOrdinal("IndustryName");
            if (ordinal >= 0)
            {
                model.IndustryName = dataReader.GetString(ordinal);
            }
            return model;
        }
		private Alnelia.ServerSide.Model.ExpectIndustry FillModel(SqlDataReader dataReader)
		{
            Alnelia.ServerSide.Model.ExpectIndustry model = new Alnelia.ServerSide.Model.ExpectIndustry();
			// A property is set only if SqlHelper.ExistsColumn reports the column and the value is
			// not DBNull. Missing or null columns leave the new instance's value untouched, so
			// partial selects, such as the join below that omits OrderNo and IsDel, still map
			// without error.
			if (SqlHelper.ExistsColumn(dataReader, "ExpectIndustryId") && !dataReader.IsDBNull(dataReader.GetOrdinal("ExpectIndustryId")))
			{
				model.ExpectIndustryId = dataReader.GetInt32(dataReader.GetOrdinal("ExpectIndustryId"));
			}
			if (SqlHelper.ExistsColumn(dataReader, "RelationId") && !dataReader.IsDBNull(dataReader.GetOrdinal("RelationId")))
			{
				model.RelationId = dataReader.GetInt32(dataReader.GetOrdinal("RelationId"));
			}
			if (SqlHelper.ExistsColumn(dataReader, "IndustryId") && !dataReader.IsDBNull(dataReader.GetOrdinal("IndustryId")))
			{
				model.IndustryId = dataReader.GetInt32(dataReader.GetOrdinal("IndustryId"));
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

        public string GetExpectIndustrys(int jobId, out string industryNames)
        {
            industryNames = string.Empty;
            StringBuilder builder;
            Alnelia.ServerSide.Model.ExpectIndustry model = null;
            builder = new StringBuilder();
            // IndustryName comes straight from the joined Industry table. Rows with no matching
            // Industry row are dropped by the inner join, and soft-deleted links are excluded by
            // IsDel=0.
            builder.Append("select e.ExpectIndustryId, e.RelationId, e.IndustryId,c.IndustryName  ");
            builder.Append("  from ExpectIndustry e with(nolock) inner join Industry c with(nolock) on c.IndustryId = e.IndustryId");
            builder.Append(" where e.RelationId=@JobId and e.IsDel=0");
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@JobId", SqlDbType.Int, 4) };
            parameters[0].Value = jobId;
            string ids = string.Empty;
            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, builder.ToString(), parameters))
            {
                // Ids and names are appended in the same loop, so the nth id corresponds to the
                // nth name. No ORDER BY is given, so the sequence itself is whatever the server
                // returns.
                while (dataReader.Read())
                {
                    model = FillExpectIndustry(dataReader);
                    ids += model.IndustryId + ",";
                    industryNames += model.IndustryName + ",";
                }
            }
            // Removes the comma each row appended: two rows with ids 4 and 9 give "4,9". An empty
            // result leaves both the returned ids and industryNames as empty strings.
            industryNames = industryNames.TrimEnd(new char[] { ',' });
            return ids.TrimEnd(new char[] { ',' });
        }

		public Alnelia.ServerSide.Model.ExpectIndustry GetModel(int ExpectIndustryId)
		{
            Alnelia.ServerSide.Model.ExpectIndustry model = null;
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ExpectIndustryId, RelationId, IndustryId, OrderNo, IsDel  ");
			strSql.Append("  from ExpectIndustry ");
			// The IsDel=0 filter makes a soft-deleted id look absent: the method then returns
			// null, as it does for an id that does not exist.
			strSql.Append(" where ExpectIndustryId=@ExpectIndustryId and IsDel=0");
			SqlParameter[] parameters = {
					new SqlParameter("@ExpectIndustryId", SqlDbType.Int,4)};
			parameters[0].Value = ExpectIndustryId;

			using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia,CommandType.Text,strSql.ToString(),parameters))
			{
				// At most one row is read; FillModel maps it from the columns selected above.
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
		public bool Update(Alnelia.ServerSide.Model.ExpectIndustry model)
		{
			StringBuilder strSql=new StringBuilder();
			// All four data columns are written from the model, including IsDel, so Update can
			// undo a soft delete. Properties the caller never set are written as they stand.
			strSql.Append("update ExpectIndustry set ");
			strSql.Append(" RelationId = @RelationId , ");
			strSql.Append(" IndustryId = @IndustryId , ");
			strSql.Append(" OrderNo = @OrderNo , ");
			strSql.Append(" IsDel = @IsDel  ");
			strSql.Append(" where ExpectIndustryId=@ExpectIndustryId ");
			SqlParameter[] parameters = {
					new SqlParameter("@ExpectIndustryId", SqlDbType.Int,4),
					new SqlParameter("@RelationId", SqlDbType.Int,4),
					new SqlParameter("@IndustryId", SqlDbType.Int,4),
					new SqlParameter("@OrderNo", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
			parameters[0].Value = model.ExpectIndustryId;
			parameters[1].Value = model.RelationId;
			parameters[2].Value = model.IndustryId;
			parameters[3].Value = model.OrderNo;
			parameters[4].Value = model.IsDel;

			int rows=SqlHelper.ExecuteNonQuery(ConnectString.Alnelia,CommandType.Text,strSql.ToString(),parameters);
			// True when the row identified by model.ExpectIndustryId exists. An unknown id changes
			// nothing and returns false.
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
