/*
 * Inserts and reads rows of the AppraiseInfo table through SqlHelper with parameterised SQL text.
 * Add inserts one row and returns its identity. GetModel looks a row up by AppraiseInfoId and
 * passes the first reader row to FillModel. GetModel applies no IsDel filter, so a row with IsDel
 * set is still returned, with the flag copied onto the model.
 */
using System;
using System.Data;
using Alnelia.Framework;
using System.Data.SqlClient;
using Alnelia.ServerSide.Model;
using System.Linq;
using System.Text;
using System.Linq.Expressions;
using System.Data.Linq;
namespace Alnelia.ServerSide.DAL
{
	/// <summary>
	/// 数据访问类:AppraiseInfo
	/// </summary>
	public class AppraiseInfo
	{
		/// <summary>
		/// Holds no fields; each call builds its own command, so no state carries between calls.
		/// </summary>
		public AppraiseInfo()
		{}
        #region  BasicMethod

   

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Model.AppraiseInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into AppraiseInfo(");
            strSql.Append("Appraiser,Assessment,NextTime,IsCommunicate,IsCooperate,IsDel");
            strSql.Append(") values (");
            strSql.Append("@Appraiser,@Assessment,@NextTime,@IsCommunicate,@IsCooperate,@IsDel");
            strSql.Append(") ");
            // Runs in the same batch as the insert, so the scalar result is the identity value
            // that @@IDENTITY reports for the session.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@Appraiser", SqlDbType.Int,4),
					new SqlParameter("@Assessment", SqlDbType.Int,4),
					new SqlParameter("@NextTime", SqlDbType.DateTime),
					new SqlParameter("@IsCommunicate", SqlDbType.Bit,1),
					new SqlParameter("@IsCooperate", SqlDbType.Bit,1),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
            parameters[0].Value = model.Appraiser;
            parameters[1].Value = model.Assessment;
            // A null NextTime is sent as DBNull.Value so the column receives SQL NULL rather than
            // a parameter left without a value.
            if (model.NextTime != null)
            {
                parameters[2].Value = model.NextTime;
            }
            else
            {
                parameters[2].Value = DBNull.Value;
            }
            parameters[3].Value = model.IsCommunicate;
            parameters[4].Value = model.IsCooperate;
            parameters[5].Value = model.IsDel;

            object obj = SqlHelper.ExecuteScalar(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            // No scalar gives 0; otherwise the numeric identity is converted to int.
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
        public Model.AppraiseInfo GetModel(int AppraiseInfoId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select AppraiseInfoId, Appraiser, Assessment, NextTime, IsCommunicate, IsCooperate, IsDel  ");
            strSql.Append("  from AppraiseInfo ");
            // No IsDel condition here, unlike the ApplyJob and CandidateBaseInfo lookups, so
            // flagged rows come back too.
            strSql.Append(" where AppraiseInfoId=@AppraiseInfoId");
            SqlParameter[] parameters = {
					new SqlParameter("@AppraiseInfoId", SqlDbType.Int,4)			};
            parameters[0].Value = AppraiseInfoId;

            Model.AppraiseInfo model=null;
            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
            {
                // Only the first row is mapped; an unknown id returns null.
                if (dataReader.Read())
                {
                    model = FillModel(dataReader);
                }
            }
            return model;

        }



        /// <summary>
        /// Maps the current reader row into a new Model.AppraiseInfo. Each column is read only when
        /// SqlHelper.ExistsColumn reports it in the result and its value is not NULL; otherwise the
        /// property keeps the model's default. A query that selects fewer columns still maps,
        /// because GetOrdinal is never reached for a missing name.
        /// </summary>
        private Model.AppraiseInfo FillModel(SqlDataReader dataReader)
        {
            Model.AppraiseInfo model = new Model.AppraiseInfo();
            if (SqlHelper.ExistsColumn(dataReader, "AppraiseInfoId"))
            {
                int ordinal = dataReader.GetOrdinal("AppraiseInfoId");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.AppraiseInfoId = dataReader.GetInt32(ordinal);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "Appraiser"))
            {
                int ordinal = dataReader.GetOrdinal("Appraiser");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.Appraiser = dataReader.GetInt32(ordinal);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "Assessment"))
            {
                int ordinal = dataReader.GetOrdinal("Assessment");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.Assessment = dataReader.GetInt32(ordinal);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "NextTime"))
            {
                int ordinal = dataReader.GetOrdinal("NextTime");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.NextTime = dataReader.GetDateTime(ordinal);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "IsCommunicate"))
            {
                int ordinal = dataReader.GetOrdinal("IsCommunicate");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.IsCommunicate = dataReader.GetBoolean(ordinal);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "IsCooperate"))
            {
                int ordinal = dataReader.GetOrdinal("IsCooperate");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.IsCooperate = dataReader.GetBoolean(ordinal);
                }
            }
            // IsDel is copied like any other column, so callers must check it themselves when a
            // flagged row comes back.
            if (SqlHelper.ExistsColumn(dataReader, "IsDel"))
            {
                int ordinal = dataReader.GetOrdinal("IsDel");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.IsDel = dataReader.GetBoolean(ordinal);
                }
            }
            return model;
        }
        #endregion
        

	}
}
