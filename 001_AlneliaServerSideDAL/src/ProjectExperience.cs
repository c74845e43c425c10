/*
 * Stores and reads a person's project-experience entries in the ProjectExperience table, keyed by
 * ProjectId and grouped under a BaseInfoId. Entries are soft-deleted by setting IsDel, and the
 * single-row and paged reads skip those rows. Every read goes through FillModel, which first
 * checks that each column is present, so it can accept any select list, including the extra
 * row-number column of the paged query. Writes bind every column, turning null strings into empty
 * strings and null dates into database NULL.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using Alnelia.Framework;
using Alnelia.ServerSide.Model;

namespace Alnelia.ServerSide.DAL
{
	/// <summary>
	/// 数据访问类:ProjectExperience
	/// </summary>
	public class ProjectExperience
	{
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Alnelia.ServerSide.Model.ProjectExperience model)
		{
			// OrderNo is stored as given. It is the sort key for the paged listing, so callers
			// decide the display order through it.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into ProjectExperience(");
			strSql.Append("Performance,OrderNo,IsDel,BaseInfoId,ProjectName,StartTime,EndTime,CompanyName,Position,Description,Responsibility");
			strSql.Append(") values (");
			strSql.Append("@Performance,@OrderNo,@IsDel,@BaseInfoId,@ProjectName,@StartTime,@EndTime,@CompanyName,@Position,@Description,@Responsibility");
			strSql.Append(") ");
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@Performance", SqlDbType.VarChar,4000),
					new SqlParameter("@OrderNo", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1),
					new SqlParameter("@BaseInfoId", SqlDbType.Int,4),
					new SqlParameter("@ProjectName", SqlDbType.NVarChar,100),
					new SqlParameter("@StartTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@CompanyName", SqlDbType.NVarChar,100),
					new SqlParameter("@Position", SqlDbType.VarChar,100),
					new SqlParameter("@Description", SqlDbType.NVarChar,4000),
					new SqlParameter("@Responsibility", SqlDbType.VarChar,4000)};
			// Null text fields are stored as empty strings, while missing dates below become NULL,
			// so a read returns "" for the text but leaves the date unset.
			parameters[0].Value = model.Performance ?? "";
			parameters[1].Value = model.OrderNo;
			parameters[2].Value = model.IsDel;
			parameters[3].Value = model.BaseInfoId;
			parameters[4].Value = model.ProjectName ?? "";
            // With no start time, DBNull is sent so the column is stored as NULL instead of a
            // default date.
            if (model.StartTime == null)
            {
                parameters[5].Value = DBNull.Value;
            }
            else
            {
			    parameters[5].Value = model.StartTime;
            }
            if (model.EndTime == null)
            {
                parameters[6].Value = DBNull.Value;
            }
            else
            {
			    parameters[6].Value = model.EndTime;
            }
			parameters[7].Value = model.CompanyName ?? "";
			parameters[8].Value = model.Position ?? "";
			parameters[9].Value = model.Description ?? "";
			parameters[10].Value = model.Responsibility ?? "";

			// The trailing @@IDENTITY select makes the scalar the new ProjectId. A null scalar is
			// turned into 0.
			object obj = Alnelia.Framework.SqlHelper.ExecuteScalar(ConnectString.Alnelia, CommandType.Text, strSql.ToString(),parameters);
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
		public bool Delete(int ProjectId)
		{
			// This is a soft delete: the row stays but is flagged, so GetModel and the paged
			// listing stop returning it. Update can clear the flag again because it writes IsDel
			// from the model.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Update ProjectExperience set IsDel=1 ");
			strSql.Append(" where ProjectId=@ProjectId ");
			SqlParameter[] parameters = {
					new SqlParameter("@ProjectId", SqlDbType.Int,4)			};
			parameters[0].Value = ProjectId;

			// Returns false when no row has this ProjectId. It also returns true for a row that
			// was already deleted, because the update still matches it.
			return SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(),parameters) > 0;
		}
		
		
		/// <summary>
		/// 对象实体绑定数据
		/// </summary>
		private Alnelia.ServerSide.Model.ProjectExperience FillModel(SqlDataReader dataReader)
		{
			Alnelia.ServerSide.Model.ProjectExperience model=new Alnelia.ServerSide.Model.ProjectExperience();

            // Each column is mapped only if the reader has it. This lets the paged query's extra
            // ROW column pass through, and lets narrower selects leave the missing properties at
            // their defaults.
            if (SqlHelper.ExistsColumn(dataReader, "ProjectId"))
            {
			int ordProjectId = dataReader.GetOrdinal("ProjectId");
			if (!dataReader.IsDBNull(ordProjectId))
			{
				model.ProjectId = dataReader.GetInt32(ordProjectId);
			}
            }

            if (SqlHelper.ExistsColumn(dataReader, "Performance"))
            {
			int ordPerformance = dataReader.GetOrdinal("Performance");
			if (!dataReader.IsDBNull(ordPerformance))
			{
				model.Performance = dataReader.GetString(ordPerformance);
			}
            }

            if (SqlHelper.ExistsColumn(dataReader, "OrderNo"))
            {
			int ordOrderNo = dataReader.GetOrdinal("OrderNo");
			if (!dataReader.IsDBNull(ordOrderNo))
			{
				model.OrderNo = dataReader.GetInt32(ordOrderNo);
			}
            }

            // IsDel is read as a boolean, which matches the bit column written by Add and Update.
            if (SqlHelper.ExistsColumn(dataReader, "IsDel"))
            {
			int ordIsDel = dataReader.GetOrdinal("IsDel");
			if (!dataReader.IsDBNull(ordIsDel))
			{
				model.IsDel = dataReader.GetBoolean(ordIsDel);
			}
            }

            if (SqlHelper.ExistsColumn(dataReader, "BaseInfoId"))
            {
			int ordBaseInfoId = dataReader.GetOrdinal("BaseInfoId");
			if (!dataReader.IsDBNull(ordBaseInfoId))
			{
				model.BaseInfoId = dataReader.GetInt32(ordBaseInfoId);
			}
            }

            if (SqlHelper.ExistsColumn(dataReader, "ProjectName"))
            {
			int ordProjectName = dataReader.GetOrdinal("ProjectName");
			if (!dataReader.IsDBNull(ordProjectName))
			{
				model.ProjectName = dataReader.GetString(ordProjectName);
			}
            }

            // A NULL start or end time, as written when the model's date was null, is skipped and
            // leaves the property unset.
            if (SqlHelper.ExistsColumn(dataReader, "StartTime"))
            {
			int ordStartTime = dataReader.GetOrdinal("StartTime");
			if (!dataReader.IsDBNull(ordStartTime))
			{
				model.StartTime = dataReader.GetDateTime(ordStartTime);
			}
            }

            if (SqlHelper.ExistsColumn(dataReader, "EndTime"))
            {
			int ordEndTime = dataReader.GetOrdinal("EndTime");
			if (!dataReader.IsDBNull(ordEndTime))
			{
				model.EndTime = dataReader.GetDateTime(ordEndTime);
			}
            }

            if (SqlHelper.ExistsColumn(dataReader, "CompanyName"))
            {
			int ordCompanyName = dataReader.GetOrdinal("CompanyName");
			if (!dataReader.IsDBNull(ordCompanyName))
			{
				model.CompanyName = dataReader.GetString(ordCompanyName);
			}
            }

            if (SqlHelper.ExistsColumn(dataReader, "Position"))
            {
			int ordPosition = dataReader.GetOrdinal("Position");
			if (!dataReader.IsDBNull(ordPosition))
			{
				model.Position = dataReader.GetString(ordPosition);
			}
            }

            if (SqlHelper.ExistsColumn(dataReader, "Description"))
            {
			int ordDescription = dataReader.GetOrdinal("Description");
			if (!dataReader.IsDBNull(ordDescription))
			{
				model.Description = dataReader.GetString(ordDescription);
			}
            }

            if (SqlHelper.ExistsColumn(dataReader, "Responsibility"))
            {
			int ordResponsibility = dataReader.GetOrdinal("Responsibility");
			if (!dataReader.IsDBNull(ordResponsibility))
			{
				model.Responsibility = dataReader.GetString(ordResponsibility);
			}
            }
            
            
			return model;
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Alnelia.ServerSide.Model.ProjectExperience GetModel(int ProjectId)
		{
			
	                // Null is the "not found" result. It is returned for an unknown id and also
	                // for a soft-deleted row, because of the IsDel filter.
	                Alnelia.ServerSide.Model.ProjectExperience model=null;
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ProjectId, Performance, OrderNo, IsDel, BaseInfoId, ProjectName, StartTime, EndTime, CompanyName, Position, Description, Responsibility  ");
			strSql.Append("  from ProjectExperience ");
			strSql.Append(" where ProjectId=@ProjectId and IsDel=0");
			SqlParameter[] parameters = {
					new SqlParameter("@ProjectId", SqlDbType.Int,4)
			};
			parameters[0].Value = ProjectId;

			
			using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(),parameters))
			{
				if(dataReader.Read())
				{
					model = FillModel(dataReader);
				}
			}
			return model;
		}

        /// <summary>
        /// Returns one page of a BaseInfoId's live entries in OrderNo order, together with the
        /// total live count. It uses two result sets from one command.
        /// </summary>
        public Alnelia.Framework.BaseStandardModelItem<Alnelia.ServerSide.Model.ProjectExperience> GetProjectExperienceWithBaseInfoId(int pageIndex, int pageSize, int BaseInfoId)
        {
            BaseStandardModelItem<Alnelia.ServerSide.Model.ProjectExperience> baseModel = new BaseStandardModelItem<Alnelia.ServerSide.Model.ProjectExperience>();
            // pagecount receives the page size, not a number of pages. rowcount is filled later
            // from the count query.
            baseModel.pageindex = pageIndex;
            baseModel.pagecount = pageSize;
            List<Alnelia.ServerSide.Model.ProjectExperience> lists = new List<Alnelia.ServerSide.Model.ProjectExperience>();
            // The same FROM/WHERE text serves both the page query and the count query, so the two
            // always count the same rows. Soft-deleted rows are left out of both.
            string strWhere = " from ProjectExperience where BaseInfoId=@BaseInfoId and IsDel=0 ";
            // The row window is worked out in C#. For pageIndex 2 and pageSize 10 it is BETWEEN 11
            // and 20. For pageIndex 1 it is 1 to 10. A pageIndex of 0 gives -9 to 0, which matches
            // no rows. Rows that tie on OrderNo have no second sort key, so their order within a
            // page is not fixed.
            string strSqlBase = string.Format(@"select * from ( select *,
            ROW_NUMBER() OVER (order by OrderNo asc) as ROW 
            {0} ) T Where ROW BETWEEN {1} and {2};select  COUNT(0) {0}",
             strWhere, (pageIndex - 1) * pageSize + 1, (pageIndex) * pageSize);
            SqlParameter[] parameters = {
					new SqlParameter("@BaseInfoId",SqlDbType.Int,4)
			};
            parameters[0].Value = BaseInfoId;
            // A single parameter serves both statements, because the count query reuses the same
            // WHERE text.
            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSqlBase, parameters))
            {
                while (dataReader.Read())
                {
                    Alnelia.ServerSide.Model.ProjectExperience _model = FillModel(dataReader);
                    if (_model != null)
                    {
                        lists.Add(_model);
                    }
                }
                baseModel.list = lists;

                // Moves to the second result set, the COUNT. The page rows must be read fully
                // before this point, because the reader cannot go back.
                dataReader.NextResult();
                if (dataReader.Read())
                {
                    // If the count row is missing, rowcount keeps its default. Otherwise it is the
                    // total of live rows for this BaseInfoId across all pages.
                    baseModel.rowcount = dataReader.GetInt32(0);
                }
            }
            return baseModel;

        }
        


		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Alnelia.ServerSide.Model.ProjectExperience model)
		{
			// All columns, including IsDel and BaseInfoId, are overwritten for the given
			// ProjectId. A partly filled model will blank out or reset the stored values.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update ProjectExperience set ");
			strSql.Append(" Performance = @Performance , ");
			strSql.Append(" OrderNo = @OrderNo , ");
			strSql.Append(" IsDel = @IsDel , ");
			strSql.Append(" BaseInfoId = @BaseInfoId , ");
			strSql.Append(" ProjectName = @ProjectName , ");
			strSql.Append(" StartTime = @StartTime , ");
			strSql.Append(" EndTime = @EndTime , ");
			strSql.Append(" CompanyName = @CompanyName , ");
			strSql.Append(" Position = @Position , ");
			strSql.Append(" Description = @Description , ");
			strSql.Append(" Responsibility = @Responsibility  ");
			strSql.Append(" where ProjectId=@ProjectId ");
			SqlParameter[] parameters = {
					new SqlParameter("@ProjectId", SqlDbType.Int,4),
					new SqlParameter("@Performance", SqlDbType.VarChar,4000),
					new SqlParameter("@OrderNo", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1),
					new SqlParameter("@BaseInfoId", SqlDbType.Int,4),
					new SqlParameter("@ProjectName", SqlDbType.NVarChar,100),
					new SqlParameter("@StartTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@CompanyName", SqlDbType.NVarChar,100),
					new SqlParameter("@Position", SqlDbType.VarChar,100),
					new SqlParameter("@Description", SqlDbType.NVarChar,4000),
					new SqlParameter("@Responsibility", SqlDbType.VarChar,4000)};
			parameters[0].Value = model.ProjectId;
			parameters[1].Value = model.Performance ?? "";
			parameters[2].Value = model.OrderNo;
			parameters[3].Value = model.IsDel;
			parameters[4].Value = model.BaseInfoId;
			parameters[5].Value = model.ProjectName ?? "";
            // As in Add, a null date becomes DBNull so the column is cleared rather than set to a
            // default date.
            if (model.StartTime == null)
            {
                parameters[6].Value = DBNull.Value;
            }
            else
            {
                parameters[6].Value = model.StartTime;
            }
            if (model.EndTime == null)
            {
                parameters[7].Value = DBNull.Value;
            }
            else
            {
                parameters[7].Value = model.EndTime;
            }
			parameters[8].Value = model.CompanyName ?? "";
			parameters[9].Value = model.Position ?? "";
			parameters[10].Value = model.Description ?? "";
			parameters[11].Value = model.Responsibility ?? "";

			// True when at least one row matched the ProjectId.
			return SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(),parameters) > 0;
		}
	}
}
