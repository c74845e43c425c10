/*
 * Stores the links between jobs and job types in JobTypeRelation, one row per JobId and JobTypeId
 * pair with an IsDel flag. Add creates a link and returns its generated id. Links can be removed
 * one at a time by flagging IsDel, or all at once for a job by a real DELETE. GetJopType folds a
 * job's active links into a comma-separated id string, while GetModel and Update work on one link
 * by its own id.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Alnelia.Framework;
using Alnelia.ServerSide.Model;

namespace Alnelia.ServerSide.DAL 
{
	public class JobTypeRelation
	{
		public int Add(Alnelia.ServerSide.Model.JobTypeRelation model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into JobTypeRelation(");
			strSql.Append("JobId,JobTypeId,IsDel");
			strSql.Append(") values (");
			strSql.Append("@JobId,@JobTypeId,@IsDel");
			strSql.Append(") ");
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@JobId", SqlDbType.Int,4),
					new SqlParameter("@JobTypeId", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
			parameters[0].Value = model.JobId;
			parameters[1].Value = model.JobTypeId;
			parameters[2].Value = model.IsDel;

			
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
		/// <summary>
		/// Soft-deletes a single link by its id and returns true when a row matched.
		/// </summary>
		public bool Delete(int JobTypeRelationId)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Update JobTypeRelation set IsDel=1 ");
			strSql.Append(" where JobTypeRelationId=@JobTypeRelationId ");
			SqlParameter[] parameters = {
					new SqlParameter("@JobTypeRelationId", SqlDbType.Int,4)};
			parameters[0].Value = JobTypeRelationId;

			int rows=SqlHelper.ExecuteNonQuery(ConnectString.Alnelia,CommandType.Text,strSql.ToString(), parameters);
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
        /// Physically removes every link of the job, whatever its IsDel value; it returns nothing,
        /// and a job without links is not treated as an error.
        /// </summary>
        public void DeleteWithJobId(int jobId)
        {
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete JobTypeRelation  ");
			strSql.Append(" where JobId=@JobId ");
			SqlParameter[] parameters = {
					new SqlParameter("@JobId", SqlDbType.Int,4)};
			parameters[0].Value = jobId;

            SqlHelper.ExecuteNonQuery(ConnectString.Alnelia,CommandType.Text,strSql.ToString(), parameters);
        }

		/// <summary>
		/// Fills each field from the column of the same name, skipping NULLs so those fields keep
		/// their defaults.
		/// </summary>
		private Alnelia.ServerSide.Model.JobTypeRelation FillModel(SqlDataReader dataReader)
		{
			Alnelia.ServerSide.Model.JobTypeRelation model=new Alnelia.ServerSide.Model.JobTypeRelation();
			int ordinal;
			ordinal=dataReader.GetOrdinal("JobTypeRelationId");
			if(ordinal >= 0 && !dataReader.IsDBNull(ordinal))
				model.JobTypeRelationId = dataReader.GetInt32(ordinal);
			ordinal=dataReader.GetOrdinal("JobId");
			if(ordinal >= 0 && !dataReader.IsDBNull(ordinal))
				model.JobId = dataReader.GetInt32(ordinal);
			ordinal=dataReader.GetOrdinal("JobTypeId");
			if(ordinal >= 0 && !dataReader.IsDBNull(ordinal))
				model.JobTypeId = dataReader.GetInt32(ordinal);
			ordinal=dataReader.GetOrdinal("IsDel");
			if(ordinal >= 0 && !dataReader.IsDBNull(ordinal))
				model.IsDel = dataReader.GetBoolean(ordinal);
			return model;
		}

		/// <summary>
		/// Joins the JobTypeIds of the job's non-deleted links: links to types 4 and 9 build "4,9,"
		/// and TrimEnd gives "4,9", while no links give an empty string. The query has no ORDER BY,
		/// so the ids come in whatever order the server returns them.
		/// </summary>
		public string GetJopType(int jobId)
		{
			
			Alnelia.ServerSide.Model.JobTypeRelation model=null;
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select JobTypeRelationId, JobId, JobTypeId, IsDel  ");
			strSql.Append("  from JobTypeRelation ");
			strSql.Append(" where JobId=@JobId and IsDel=0");
			SqlParameter[] parameters = {
					new SqlParameter("@JobId", SqlDbType.Int,4)};
			parameters[0].Value = jobId;

            string result = string.Empty;
			using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
			{
				while (dataReader.Read())
				{
					model = FillModel(dataReader);
                    result += model.JobTypeId + ",";
					
				}
			}
			return result.TrimEnd(',');
		}

		/// <summary>
		/// Returns the link only while IsDel is 0; otherwise null.
		/// </summary>
		public Alnelia.ServerSide.Model.JobTypeRelation GetModel(int JobTypeRelationId)
		{
			
			Alnelia.ServerSide.Model.JobTypeRelation model=null;
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select JobTypeRelationId, JobId, JobTypeId, IsDel  ");
			strSql.Append("  from JobTypeRelation ");
			strSql.Append(" where JobTypeRelationId=@JobTypeRelationId and IsDel=0");
			SqlParameter[] parameters = {
					new SqlParameter("@JobTypeRelationId", SqlDbType.Int,4)};
			parameters[0].Value = JobTypeRelationId;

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
		/// Rewrites JobId, JobTypeId and IsDel of the link matched by JobTypeRelationId, and
		/// returns true if that link exists.
		/// </summary>
		public bool Update(Alnelia.ServerSide.Model.JobTypeRelation model)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update JobTypeRelation set ");
			strSql.Append(" JobId = @JobId , ");
			strSql.Append(" JobTypeId = @JobTypeId , ");
			strSql.Append(" IsDel = @IsDel  ");
			strSql.Append(" where JobTypeRelationId=@JobTypeRelationId ");
			SqlParameter[] parameters = {
					new SqlParameter("@JobTypeRelationId", SqlDbType.Int,4),
					new SqlParameter("@JobId", SqlDbType.Int,4),
					new SqlParameter("@JobTypeId", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
			parameters[0].Value = model.JobTypeRelationId;
			parameters[1].Value = model.JobId;
			parameters[2].Value = model.JobTypeId;
			parameters[3].Value = model.IsDel;

			int rows=SqlHelper.ExecuteNonQuery(ConnectString.Alnelia,CommandType.Text,strSql.ToString(), parameters);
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
