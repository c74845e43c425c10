/*
 * Reads and writes WorkExperience rows in SQL Server through SqlHelper, using parameterized text
 * commands on the ConnectString.Alnelia connection. Add inserts a row and returns its new
 * identity, Update overwrites every column by ExperienceId, and Delete only sets IsDel to 1, so
 * the row is kept. GetModel and the paged GetWorkExperienceWithBaseInfoId both filter on IsDel=0
 * and pass each reader row to FillModel, which maps columns by name. Null text fields are stored
 * as empty strings, while null dates become SQL NULL.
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
	/// <summary>
	/// 数据访问类:WorkExperience
	/// </summary>
	public class WorkExperience
	{
		/// <summary>
		/// Inserts one entry and returns the identity read back from the same batch, or 0 if the
		/// scalar is null. ExperienceId on the model is not sent, so the database assigns it.
		/// </summary>
		public int Add(Alnelia.ServerSide.Model.WorkExperience model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into WorkExperience(");
			strSql.Append("IsDel,BaseInfoId,CompanyName,Department,Position,StartTime,EndTime,[Order],Responsibility");
			strSql.Append(") values (");
			strSql.Append("@IsDel,@BaseInfoId,@CompanyName,@Department,@Position,@StartTime,@EndTime,@Order,@Responsibility");
			strSql.Append(") ");
			// The identity query runs in the same batch as the insert, so ExecuteScalar returns
			// the generated key without a second round trip.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@IsDel", SqlDbType.Bit,1),
					new SqlParameter("@BaseInfoId", SqlDbType.Int,4),
					new SqlParameter("@CompanyName", SqlDbType.NVarChar,100),
					new SqlParameter("@Department", SqlDbType.NVarChar,100),
					new SqlParameter("@Position", SqlDbType.NVarChar,100),
					new SqlParameter("@StartTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@Order", SqlDbType.Int,4),
					new SqlParameter("@Responsibility", SqlDbType.NVarChar,4000)};
			parameters[0].Value = model.IsDel;
			parameters[1].Value = model.BaseInfoId;
			// Null strings become "" rather than SQL NULL. FillModel reads these columns with
			// GetString and no IsDBNull check, and that call throws on NULL.
			parameters[2].Value = model.CompanyName??"";
			parameters[3].Value = model.Department??"";
			parameters[4].Value = model.Position??"";
			// A missing date is sent as DBNull so the column stores NULL. FillModel checks
			// IsDBNull only for the two date columns.
			if (model.StartTime != null)
			{
				parameters[5].Value = model.StartTime;
			}
			else
			{
				parameters[5].Value = DBNull.Value;
			}
			if (model.EndTime != null)
			{
				parameters[6].Value = model.EndTime;
			}
			else
			{
				parameters[6].Value = DBNull.Value;
			}
			parameters[7].Value = model.Order;
			parameters[8].Value = model.Responsibility??"";
			// The insert produces no result set, so the first value returned is the identity.
			// Convert.ToInt32 is used because @@IDENTITY comes back as a decimal, not an int.
			object obj = SqlHelper.ExecuteScalar(ConnectString.Alnelia,CommandType.Text,strSql.ToString(),parameters);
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
		/// 更新一条数据
		/// </summary>
		public bool Update(Alnelia.ServerSide.Model.WorkExperience model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update WorkExperience set ");
			strSql.Append(" IsDel = @IsDel , ");
			strSql.Append(" BaseInfoId = @BaseInfoId , ");
			strSql.Append(" CompanyName = @CompanyName , ");
			strSql.Append(" Department = @Department , ");
			strSql.Append(" Position = @Position , ");
			strSql.Append(" StartTime = @StartTime , ");
			strSql.Append(" EndTime = @EndTime , ");
			strSql.Append(" [Order] = @Order , ");
			strSql.Append(" Responsibility = @Responsibility  ");
			// Every column, IsDel included, is taken from the model. Passing IsDel false therefore
			// restores a soft-deleted row, and null text fields are overwritten with "".
			strSql.Append(" where ExperienceId=@ExperienceId ");
			SqlParameter[] parameters = {
					new SqlParameter("@ExperienceId", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1),
					new SqlParameter("@BaseInfoId", SqlDbType.Int,4),
					new SqlParameter("@CompanyName", SqlDbType.NVarChar,100),
					new SqlParameter("@Department", SqlDbType.NVarChar,100),
					new SqlParameter("@Position", SqlDbType.NVarChar,100),
					new SqlParameter("@StartTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@Order", SqlDbType.Int,4),
					new SqlParameter("@Responsibility", SqlDbType.NVarChar,4000)};
			parameters[0].Value = model.ExperienceId;
			parameters[1].Value = model.IsDel;
			parameters[2].Value = model.BaseInfoId;
			parameters[3].Value = model.CompanyName??"";
			parameters[4].Value = model.Department??"";
			parameters[5].Value = model.Position??"";
			if (model.StartTime != null)
			{
				parameters[6].Value = model.StartTime;
			}
			else
			{
				parameters[6].Value = DBNull.Value;
			}
			if (model.EndTime != null)
			{
				parameters[7].Value = model.EndTime;
			}
			else
			{
				parameters[7].Value = DBNull.Value;
			}
			parameters[8].Value = model.Order;
			parameters[9].Value = model.Responsibility??"";
			int rows=SqlHelper.ExecuteNonQuery(ConnectString.Alnelia,CommandType.Text,strSql.ToString(),parameters);
			// True when at least one row matched ExperienceId. An unknown id returns false without
			// an error.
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
		/// 删除一条数据
		/// </summary>
		public bool Delete(int ExperienceId)
		{
			StringBuilder strSql=new StringBuilder();
			// Soft delete: the row stays in the table with IsDel=1 and is hidden from both reads.
			// Repeating the call on a deleted row still matches it, so it returns true again.
			strSql.Append("Update WorkExperience set IsDel=1 ");
			strSql.Append(" where ExperienceId=@ExperienceId ");
			SqlParameter[] parameters = {
					new SqlParameter("@ExperienceId", SqlDbType.Int,4)			};
			parameters[0].Value = ExperienceId;

			int rows=SqlHelper.ExecuteNonQuery(ConnectString.Alnelia,CommandType.Text,strSql.ToString(),parameters);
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
		/// 得到一个对象实体
		/// </summary>
		public Alnelia.ServerSide.Model.WorkExperience GetModel(int ExperienceId)
		{
			Alnelia.ServerSide.Model.WorkExperience model = null;
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ExperienceId, IsDel, BaseInfoId, CompanyName, Department, Position, StartTime, EndTime, [Order], Responsibility  ");
			strSql.Append("  from WorkExperience ");
			// Because of the IsDel=0 filter, a soft-deleted id returns null, exactly like an id
			// that does not exist.
			strSql.Append(" where ExperienceId=@ExperienceId and IsDel=0");
			SqlParameter[] parameters = {
					new SqlParameter("@ExperienceId", SqlDbType.Int,4)			};
			parameters[0].Value = ExperienceId;

			using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia,CommandType.Text,strSql.ToString(),parameters))
			{
				// Only the first row is mapped. When nothing matches, model stays null and null is
				// returned.
				if(dataReader.Read())
				{
					model =FillModel(dataReader);
				};
			}
			return model;
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		private Alnelia.ServerSide.Model.WorkExperience FillModel(SqlDataReader dataReader)
		{
			Alnelia.ServerSide.Model.WorkExperience model=new Alnelia.ServerSide.Model.WorkExperience();
			int ordExperienceId = dataReader.GetOrdinal("ExperienceId");
			if (ordExperienceId >= 0)
			{
				model.ExperienceId = dataReader.GetInt32(ordExperienceId);
			}
			int ordIsDel = dataReader.GetOrdinal("IsDel");
			if (ordIsDel >= 0)
			{
				model.IsDel = dataReader.GetBoolean(ordIsDel);
			}
			int ordBaseInfoId = dataReader.GetOrdinal("BaseInfoId");
			if (ordBaseInfoId >= 0)
			{
				model.BaseInfoId = dataReader.GetInt32(ordBaseInfoId);
			}
			int ordCompanyName = dataReader.GetOrdinal("CompanyName");
			if (ordCompanyName >= 0)
			{
				model.CompanyName = dataReader.GetString(ordCompanyName);
			}
			int ordDepartment = dataReader.GetOrdinal("Department");
			if (ordDepartment >= 0)
			{
				model.Department = dataReader.GetString(ordDepartment);
			}
			int ordPosition = dataReader.GetOrdinal("Position");
			if (ordPosition >= 0)
			{
				model.Position = dataReader.GetString(ordPosition);
			}
			int ordStartTime = dataReader.GetOrdinal("StartTime");
			// The date is assigned only when the column is not NULL. Otherwise the property keeps
			// whatever value a new model gives it.
			if (ordStartTime >= 0&&!dataReader.IsDBNull(ordStartTime))
			{
				model.StartTime = dataReader.GetDateTime(ordStartTime);
			}
			int ordEndTime = dataReader.GetOrdinal("EndTime");
			if (ordEndTime >= 0&&!dataReader.IsDBNull(ordEndTime))
			{
				model.EndTime = dataReader.GetDateTime(ordEndTime);
			}
			// The name is looked up without brackets. The brackets in the SQL only quote the
			// keyword, so the result column is named Order.
			int ordOrder = dataReader.GetOrdinal("Order");
			if (ordOrder >= 0)
			{
				model.Order = dataReader.GetInt32(ordOrder);
			}
			int ordResponsibility = dataReader.GetOrdinal("Responsibility");
			if (ordResponsibility >= 0)
			{
				model.Responsibility = dataReader.GetString(ordResponsibility);
			}
			return model;
		}
        /// <summary>
        /// Returns one page of a BaseInfoId's non-deleted entries, sorted by [Order] ascending,
        /// with the total count in rowcount. pagecount receives the page size, not the number of
        /// pages.
        /// </summary>
        public BaseStandardModelItem<Alnelia.ServerSide.Model.WorkExperience> GetWorkExperienceWithBaseInfoId(int pageIndex, int pageSize, int BaseInfoId)
        {
            BaseStandardModelItem<Alnelia.ServerSide.Model.WorkExperience> data = new BaseStandardModelItem<Alnelia.ServerSide.Model.WorkExperience>();

            data.pageindex = pageIndex;
            data.pagecount = pageSize;

            List<Alnelia.ServerSide.Model.WorkExperience> dataList = new List<Alnelia.ServerSide.Model.WorkExperience>();

            // As in GetModel, soft-deleted entries are left out of the page and the count.
            string fromSql = @" from WorkExperience where BaseInfoId=@BaseInfoId and IsDel=0 ";

            // The row range is built by concatenating the integers into the SQL. For example,
            // pageIndex 3 with pageSize 10 gives ROW BETWEEN 21 and 30, and pageIndex 1 gives 1 to
            // pageSize. The extra ROW column from select * is ignored, because FillModel maps
            // columns by name. The trailing COUNT reuses fromSql, so both statements share
            // @BaseInfoId.
            string sql = string.Format(@"select * from ( select *,
            ROW_NUMBER() OVER (order by [Order] asc) as ROW 
            {0} ) T Where ROW BETWEEN " + ((pageIndex - 1) * pageSize + 1) + " and " + (pageIndex * pageSize) + ";select  COUNT(0) {0}", fromSql);

            SqlParameter[] param = { 
				new SqlParameter("@BaseInfoId", SqlDbType.Int, 4)};
            param[0].Value = BaseInfoId;
            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, sql, param))
            {
                while (dataReader.Read())
                {
                    Alnelia.ServerSide.Model.WorkExperience model = FillModel(dataReader);
                    if (model != null)
                    {
                        dataList.Add(model);
                    }
                }
                data.list = dataList;
                // The page rows must be read to the end before NextResult moves the reader to the
                // COUNT result set. If that set yields no row, rowcount keeps its default value.
                dataReader.NextResult();
                if (dataReader.Read())
                {
                    data.rowcount = dataReader.GetInt32(0);
                }
            }

            return data;
        }

	}
}
