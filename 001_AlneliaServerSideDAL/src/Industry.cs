/*
 * Reads and writes Industry rows, each a name with a ParentId and an OrderNo, through SqlHelper
 * against ConnectString.Alnelia. The caller supplies IndustryId on insert, and ParentId lets the
 * list queries walk the entries one level at a time. The three list methods share one pattern: run
 * a SELECT * ordered by OrderNo and turn each row into a model with FillModel, so that helper's
 * column names must match the table. Deletion sets the IsDel flag instead of removing the row;
 * GetModel hides flagged rows, while the list methods return them as well.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Alnelia.Framework;
using Alnelia.ServerSide.Model;
using System.Collections.Generic;

namespace Alnelia.ServerSide.DAL 
{
	public class Industry
	{
		/// <summary>
		/// Inserts using the IndustryId the caller chose; nothing is read back or returned.
		/// </summary>
		public void Add(Alnelia.ServerSide.Model.Industry model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Industry(");
			strSql.Append("IndustryId,IndustryName,ParentId,OrderNo,IsDel");
			strSql.Append(") values (");
			strSql.Append("@IndustryId,@IndustryName,@ParentId,@OrderNo,@IsDel");
			strSql.Append(") ");

			SqlParameter[] parameters = {
					new SqlParameter("@IndustryId", SqlDbType.Int,4),
					new SqlParameter("@IndustryName", SqlDbType.NVarChar,50),
					new SqlParameter("@ParentId", SqlDbType.Int,4),
					new SqlParameter("@OrderNo", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
			parameters[0].Value = model.IndustryId;
			// A null name is stored as an empty string, so the parameter never carries a null
			// value.
			parameters[1].Value = model.IndustryName ?? "";
			parameters[2].Value = model.ParentId;
			parameters[3].Value = model.OrderNo;
			parameters[4].Value = model.IsDel;


			SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
		}
		
		/// <summary>
		/// Sets IsDel=1 for the id; the result is true whenever a row matched, even one flagged
		/// before.
		/// </summary>
		public bool Delete(int IndustryId)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Update Industry set IsDel=1 ");
			strSql.Append(" where IndustryId=@IndustryId  ");

			SqlParameter[] parameters = {
					new SqlParameter("@IndustryId", SqlDbType.Int,4)};
			parameters[0].Value = IndustryId;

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

		/// <summary>
		/// Builds a model from the current row; any NULL column keeps the model's default, e.g. a
		/// NULL ParentId leaves ParentId at its initial value.
		/// </summary>
		private Alnelia.ServerSide.Model.Industry FillModel(SqlDataReader dataReader)
		{
			Alnelia.ServerSide.Model.Industry model=new Alnelia.ServerSide.Model.Industry();
			int ordinal;
			ordinal=dataReader.GetOrdinal("IndustryId");
			if(ordinal >= 0 && !dataReader.IsDBNull(ordinal))
				model.IndustryId = dataReader.GetInt32(ordinal);
			ordinal=dataReader.GetOrdinal("IndustryName");
			if(ordinal >= 0 && !dataReader.IsDBNull(ordinal))
				model.IndustryName = dataReader.GetString(ordinal);
			ordinal=dataReader.GetOrdinal("ParentId");
			if(ordinal >= 0 && !dataReader.IsDBNull(ordinal))
				model.ParentId = dataReader.GetInt32(ordinal);
			ordinal=dataReader.GetOrdinal("OrderNo");
			if(ordinal >= 0 && !dataReader.IsDBNull(ordinal))
				model.OrderNo = dataReader.GetInt32(ordinal);
			ordinal=dataReader.GetOrdinal("IsDel");
			if(ordinal >= 0 && !dataReader.IsDBNull(ordinal))
				model.IsDel = dataReader.GetBoolean(ordinal);
			return model;
		}
        /// <summary>
        /// 获取行业列表
        /// </summary>
        /// <returns></returns>
        public List<Alnelia.ServerSide.Model.Industry> GetIndustryList()
        {

            var list = new List<Alnelia.ServerSide.Model.Industry>();
            StringBuilder strSql = new StringBuilder();
            // The nolock hint reads without taking shared locks, so results can include
            // uncommitted changes; there is no IsDel filter, so flagged rows come back with the
            // rest, sorted by OrderNo.
            strSql.Append(
                @"SELECT * FROM [dbo].[Industry] with(nolock)  order by OrderNo asc");

            using (var dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString()))
            {
                while (dataReader.Read())
                {
                    var industry = FillModel(dataReader);
                    if (industry != null)
                        list.Add(industry);
                }
            }

            return list;
        }
        /// <summary>
        /// 获取行业列表
        /// </summary>
        /// <param name="industryIds"></param>
        /// <returns></returns>
        public List<Alnelia.ServerSide.Model.Industry> GetIndustryListWithIds(string industryIds)
        {
            // Takes ids as a comma-separated string; an empty, null or wholly non-numeric string
            // returns an empty list without querying the database.
            var list = new List<Alnelia.ServerSide.Model.Industry>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(
                @"SELECT *  FROM [dbo].[Industry] with(nolock) where IndustryId in({0})  order by OrderNo asc");

            var safeIds = new List<string>();
            // Each piece is trimmed and re-printed from its parsed int, so only digits and an
            // optional minus sign reach the SQL text built by string.Format. Example: " 3, x ,12"
            // gives safeIds 3 and 12 and the clause in(3,12); duplicates stay, but IN still
            // returns each row once.
            foreach (var id in (industryIds ?? "").Split(','))
            {
                int value;
                if (int.TryParse(id.Trim(), out value))
                    safeIds.Add(value.ToString());
            }
            // Returning here avoids sending in() with nothing inside, which SQL Server rejects as
            // a syntax error.
            if (safeIds.Count == 0)
                return list;
            strSql = new StringBuilder(string.Format(strSql.ToString(), string.Join(",", safeIds)));

            using (var dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString()))
            {
                while (dataReader.Read())
                {
                    var industry = FillModel(dataReader);
                    if (industry != null)
                        list.Add(industry);
                }
            }

            return list;
        }
        /// <summary>
        /// 根据父行业获取行业列表
        /// </summary>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public List<Alnelia.ServerSide.Model.Industry> GetIndustryWithParentId(int parentId)
        {
            // Lists the direct children of parentId by OrderNo, flagged rows included; parentId is
            // bound as a parameter, not formatted into the text.
            var list = new List<Alnelia.ServerSide.Model.Industry>();

            StringBuilder strSql = new StringBuilder();
            strSql.Append(
                @"SELECT *      FROM [dbo].[Industry] with(nolock) where ParentId = @ParentId order by OrderNo asc");

            SqlParameter[] parameters = {
					new SqlParameter("@ParentId", SqlDbType.Int,4)};
            parameters[0].Value = parentId;

            using (var dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
            {
                while (dataReader.Read())
                {
                    var industry = FillModel(dataReader);
                    if (industry != null)
                        list.Add(industry);
                }
            }

            return list;
        }
		/// <summary>
		/// Returns the row for the id only while IsDel is 0, otherwise null.
		/// </summary>
		public Alnelia.ServerSide.Model.Industry GetModel(int IndustryId)
		{
			
			Alnelia.ServerSide.Model.Industry model=null;
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select IndustryId, IndustryName, ParentId, OrderNo, IsDel  ");
			strSql.Append("  from Industry ");
			strSql.Append(" where IndustryId=@IndustryId  and IsDel=0");
			SqlParameter[] parameters = {
					new SqlParameter("@IndustryId", SqlDbType.Int,4)};
			parameters[0].Value = IndustryId;
			using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia,CommandType.Text,strSql.ToString(), parameters))
			{
				if(dataReader.Read())
				{
					model= FillModel(dataReader);
				}
			}
			return model;
		}

		/// <summary>
		/// Sets IndustryId to the same value it is matched by, so the key never changes; every
		/// other column, IsDel included, is overwritten from the model. Returns true when a row
		/// matched.
		/// </summary>
		public bool Update(Alnelia.ServerSide.Model.Industry model)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Industry set ");
			strSql.Append(" IndustryId = @IndustryId , ");
			strSql.Append(" IndustryName = @IndustryName , ");
			strSql.Append(" ParentId = @ParentId , ");
			strSql.Append(" OrderNo = @OrderNo , ");
			strSql.Append(" IsDel = @IsDel  ");
			strSql.Append(" where IndustryId=@IndustryId  ");
			SqlParameter[] parameters = {
					new SqlParameter("@IndustryId", SqlDbType.Int,4),
					new SqlParameter("@IndustryName", SqlDbType.NVarChar,50),
					new SqlParameter("@ParentId", SqlDbType.Int,4),
					new SqlParameter("@OrderNo", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
			parameters[0].Value = model.IndustryId;
			parameters[1].Value = model.IndustryName ?? "";
			parameters[2].Value = model.ParentId;
			parameters[3].Value = model.OrderNo;
			parameters[4].Value = model.IsDel;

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
	}
}
