/*
 * Reads and writes rows of the Expectation table through SqlHelper against the
 * ConnectString.Alnelia database, mapping them to and from the Model.Expectation entity. Deletion
 * is soft: Delete sets IsDel to 1, and both lookups, by ExpectationId and by BaseInfoId, filter on
 * IsDel=0, so deleted rows read as missing. Both lookups hand the first row of their reader to
 * FillModel, which is the one place that turns a row into an entity. Add and Update send every
 * data column as a typed parameter and store null strings as empty strings.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Alnelia.Framework;//Please add references
namespace Alnelia.ServerSide.DAL
{
	/// <summary>
	/// 数据访问类:Expectation
	/// </summary>
	public class Expectation
	{
        #region ExtensionMethod
        /// <summary>
        /// Returns the non-deleted expectation for the given BaseInfoId, or null when there is
        /// none. Only the first row read is mapped. If several non-deleted rows share the
        /// BaseInfoId, the rest are ignored, and which one comes first is not fixed because the
        /// query has no ORDER BY.
        /// </summary>
        public Alnelia.ServerSide.Model.Expectation GetModelWithBaseInfoId(int BaseInfoId)
        {
            Alnelia.ServerSide.Model.Expectation model = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ExpectationId, BaseInfoId, JobType, Position, ExpectedSalary, ProvinceId, CityId, CourtyId, IsDel  ");
            strSql.Append("  from Expectation ");
            strSql.Append(" where BaseInfoId=@BaseInfoId and IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@BaseInfoId", SqlDbType.Int,4)};
            parameters[0].Value = BaseInfoId;

            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
            {
                // Read returns false on an empty result, which leaves model null for the caller to
                // check.
                if (dataReader.Read())
                {
                    model = FillModel(dataReader);
                }
            }
            return model;
        }
        #endregion  ExtensionMethod
        #region BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Alnelia.ServerSide.Model.Expectation model)
		{
			// Inserts a new row and returns its identity value. ExpectationId on the model is not
			// sent because the database assigns it.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Expectation(");
			strSql.Append("BaseInfoId,JobType,Position,ExpectedSalary,ProvinceId,CityId,CourtyId,IsDel");
			strSql.Append(") values (");
			strSql.Append("@BaseInfoId,@JobType,@Position,@ExpectedSalary,@ProvinceId,@CityId,@CourtyId,@IsDel");
			strSql.Append(") ");
			// The trailing select in the same batch makes ExecuteScalar return the identity just
			// created. That value comes back numeric and is converted to int below.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@BaseInfoId", SqlDbType.Int,4),
					new SqlParameter("@JobType", SqlDbType.VarChar,50),
					new SqlParameter("@Position", SqlDbType.NVarChar,100),
					new SqlParameter("@ExpectedSalary", SqlDbType.Int,4),
					new SqlParameter("@ProvinceId", SqlDbType.Int,4),
					new SqlParameter("@CityId", SqlDbType.Int,4),
					new SqlParameter("@CourtyId", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
			parameters[0].Value = model.BaseInfoId;
			// A null JobType or Position is written as an empty string, so these columns never get
			// NULL from this method or from Update.
			parameters[1].Value = model.JobType??"";
			parameters[2].Value = model.Position??"";
			parameters[3].Value = model.ExpectedSalary;
			parameters[4].Value = model.ProvinceId;
			parameters[5].Value = model.CityId;
			parameters[6].Value = model.CourtyId;
			parameters[7].Value = model.IsDel;
			object obj = Alnelia.Framework.SqlHelper.ExecuteScalar(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
			// A null scalar yields 0 instead of an identity.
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
		public bool Update(Alnelia.ServerSide.Model.Expectation model)
		{
			// Overwrites every data column of the row with this ExpectationId, including IsDel. A
			// model with IsDel true therefore also soft-deletes the row, and the where clause
			// matches rows that are already deleted. Returns true when at least one row was
			// affected.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Expectation set ");
			strSql.Append(" BaseInfoId = @BaseInfoId , ");
			strSql.Append(" JobType = @JobType , ");
			strSql.Append(" Position = @Position , ");
			strSql.Append(" ExpectedSalary = @ExpectedSalary , ");
			strSql.Append(" ProvinceId = @ProvinceId , ");
			strSql.Append(" CityId = @CityId , ");
			strSql.Append(" CourtyId = @CourtyId , ");
			strSql.Append(" IsDel = @IsDel  ");
			strSql.Append(" where ExpectationId=@ExpectationId ");
			SqlParameter[] parameters = {
					new SqlParameter("@ExpectationId", SqlDbType.Int,4),
					new SqlParameter("@BaseInfoId", SqlDbType.Int,4),
					new SqlParameter("@JobType", SqlDbType.VarChar,50),
					new SqlParameter("@Position", SqlDbType.NVarChar,100),
					new SqlParameter("@ExpectedSalary", SqlDbType.Int,4),
					new SqlParameter("@ProvinceId", SqlDbType.Int,4),
					new SqlParameter("@CityId", SqlDbType.Int,4),
					new SqlParameter("@CourtyId", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
			parameters[0].Value = model.ExpectationId;
			parameters[1].Value = model.BaseInfoId;
			parameters[2].Value = model.JobType??"";
			parameters[3].Value = model.Position??"";
			parameters[4].Value = model.ExpectedSalary;
			parameters[5].Value = model.ProvinceId;
			parameters[6].Value = model.CityId;
			parameters[7].Value = model.CourtyId;
			parameters[8].Value = model.IsDel;
			int rows=Alnelia.Framework.SqlHelper.ExecuteNonQuery(ConnectString.Alnelia,CommandType.Text,strSql.ToString(),parameters);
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
		public bool Delete(int ExpectationId)
		{
			
			// Soft delete: the row stays in the table with IsDel=1 and no longer appears in
			// GetModel or GetModelWithBaseInfoId. The where clause does not check IsDel, so
			// deleting an already-deleted id still matches and returns true. An unknown id returns
			// false.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Update Expectation set IsDel=1 ");
			strSql.Append(" where ExpectationId=@ExpectationId ");
			SqlParameter[] parameters = {
					new SqlParameter("@ExpectationId", SqlDbType.Int,4)			};
			parameters[0].Value = ExpectationId;

			int rows=Alnelia.Framework.SqlHelper.ExecuteNonQuery(ConnectString.Alnelia,CommandType.Text,strSql.ToString(),parameters);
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
		public Alnelia.ServerSide.Model.Expectation GetModel(int ExpectationId)
		{
			// Returns the entity for an ExpectationId, or null when the id does not exist or the
			// row is soft-deleted.
			Alnelia.ServerSide.Model.Expectation model=null;
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ExpectationId, BaseInfoId, JobType, Position, ExpectedSalary, ProvinceId, CityId, CourtyId, IsDel  ");
			strSql.Append("  from Expectation ");
			strSql.Append(" where ExpectationId=@ExpectationId and IsDel=0");
			SqlParameter[] parameters = {
					new SqlParameter("@ExpectationId", SqlDbType.Int,4)			};
			parameters[0].Value = ExpectationId;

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
		/// 填充DataReader中的资料
		/// </summary>
		private Alnelia.ServerSide.Model.Expectation FillModel(SqlDataReader dataReader)
		{
			// Maps the current row into a new entity, so the reader must already be positioned by
			// Read. A column holding DB NULL is skipped, and its property keeps the value the new
			// entity starts with. GetOrdinal throws when a named column is absent, so any query
			// passed here must select all nine columns, as both lookups do.
			Alnelia.ServerSide.Model.Expectation model=new Alnelia.ServerSide.Model.Expectation();
			
			int iExpectationId = dataReader.GetOrdinal("ExpectationId");
			if (iExpectationId >= 0 && !dataReader.IsDBNull(iExpectationId))
			{
				model.ExpectationId=dataReader.GetInt32(iExpectationId);
			}
			int iBaseInfoId = dataReader.GetOrdinal("BaseInfoId");
			if (iBaseInfoId >= 0 && !dataReader.IsDBNull(iBaseInfoId))
			{
				model.BaseInfoId=dataReader.GetInt32(iBaseInfoId);
			}
			int iJobType = dataReader.GetOrdinal("JobType");
			if (iJobType >= 0 && !dataReader.IsDBNull(iJobType))
			{
				model.JobType=dataReader.GetString(iJobType);
			}
			int iPosition = dataReader.GetOrdinal("Position");
			if (iPosition >= 0 && !dataReader.IsDBNull(iPosition))
			{
				model.Position=dataReader.GetString(iPosition);
			}
			int iExpectedSalary = dataReader.GetOrdinal("ExpectedSalary");
			if (iExpectedSalary >= 0 && !dataReader.IsDBNull(iExpectedSalary))
			{
				model.ExpectedSalary=dataReader.GetInt32(iExpectedSalary);
			}
			int iProvinceId = dataReader.GetOrdinal("ProvinceId");
			if (iProvinceId >= 0 && !dataReader.IsDBNull(iProvinceId))
			{
				model.ProvinceId=dataReader.GetInt32(iProvinceId);
			}
			int iCityId = dataReader.GetOrdinal("CityId");
			if (iCityId >= 0 && !dataReader.IsDBNull(iCityId))
			{
				model.CityId=dataReader.GetInt32(iCityId);
			}
			int iCourtyId = dataReader.GetOrdinal("CourtyId");
			if (iCourtyId >= 0 && !dataReader.IsDBNull(iCourtyId))
			{
				model.CourtyId=dataReader.GetInt32(iCourtyId);
			}
			int iIsDel = dataReader.GetOrdinal("IsDel");
			if (iIsDel >= 0 && !dataReader.IsDBNull(iIsDel))
			{
				model.IsDel=dataReader.GetBoolean(iIsDel);
			}
			return model;
		}

        #endregion  BasicMethod
    }
}
