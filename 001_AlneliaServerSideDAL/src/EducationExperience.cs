/*
 * Reads and writes EducationExperience rows, each tied to a BaseInfoId and ranked by the Order
 * column. Add and Update build parameterized SQL and bind values by array position. The paged
 * lookup by BaseInfoId and GetModel both filter on IsDel=0, and both map rows through FillModel by
 * column name. Delete only sets IsDel, so the row stays in the table. All SQL runs through
 * SqlHelper with the connection string from ConnectString.Alnelia, and the class holds no state
 * between calls.
 */
namespace Alnelia.ServerSide.DAL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using Alnelia.Framework;
    using Alnelia.ServerSide.Model;

    /// <summary>
    /// 数据访问类:EducationExperience
    /// </summary>
    public class EducationExperience
    {
        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Model.EducationExperience model)
        {
            // Inserts one experience row and returns its new ExperienceId. The key is produced by
            // the database, so model.ExperienceId is not read here.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into EducationExperience(");
            // Order is a T-SQL keyword, so the column name is bracketed. The parameter name @Order
            // needs no brackets.
            strSql.Append("BaseInfoId,SchoolName,Major,Education,StartDate,EndDate,[Order],IsDel");
            strSql.Append(") values (");
            strSql.Append("@BaseInfoId,@SchoolName,@Major,@Education,@StartDate,@EndDate,@Order,@IsDel");
            strSql.Append(") ");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@BaseInfoId", SqlDbType.Int,4),
					new SqlParameter("@SchoolName", SqlDbType.NVarChar,50),
					new SqlParameter("@Major", SqlDbType.NVarChar,100),
					new SqlParameter("@Education", SqlDbType.Int,4),
					new SqlParameter("@StartDate", SqlDbType.DateTime),
					new SqlParameter("@EndDate", SqlDbType.DateTime),
					new SqlParameter("@Order", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
            parameters[0].Value = model.BaseInfoId;
            parameters[1].Value = model.SchoolName ?? "";
            parameters[2].Value = model.Major ?? "";
            parameters[3].Value = model.Education;
            // A null StartDate or EndDate is sent as DBNull.Value and stored as SQL NULL.
            if (model.StartDate == null)
            {
                parameters[4].Value = DBNull.Value;
            }
            else
            {
                parameters[4].Value = model.StartDate;
            }
            if (model.EndDate == null)
            {
                parameters[5].Value = DBNull.Value;
            }
            else
            {
                parameters[5].Value = model.EndDate;
            }
            parameters[6].Value = model.Order;
            parameters[7].Value = model.IsDel;

            // ExecuteScalar returns the value from the trailing select @@IDENTITY. A null result
            // becomes 0.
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
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.EducationExperience model)
        {
            // Overwrites every column of the row matching model.ExperienceId, including BaseInfoId
            // and IsDel. Setting IsDel false through the model restores a soft-deleted entry, and
            // leaving a date null clears it.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update EducationExperience set ");
            strSql.Append(" BaseInfoId = @BaseInfoId , ");
            strSql.Append(" SchoolName = @SchoolName , ");
            strSql.Append(" Major = @Major , ");
            strSql.Append(" Education = @Education , ");
            strSql.Append(" StartDate = @StartDate , ");
            strSql.Append(" EndDate = @EndDate , ");
            strSql.Append(" [Order] = @Order , ");
            strSql.Append(" IsDel = @IsDel  ");
            strSql.Append(" where ExperienceId=@ExperienceId ");
            SqlParameter[] parameters = {
					new SqlParameter("@ExperienceId", SqlDbType.Int,4),
					new SqlParameter("@BaseInfoId", SqlDbType.Int,4),
					new SqlParameter("@SchoolName", SqlDbType.NVarChar,50),
					new SqlParameter("@Major", SqlDbType.NVarChar,100),
					new SqlParameter("@Education", SqlDbType.Int,4),
					new SqlParameter("@StartDate", SqlDbType.DateTime),
					new SqlParameter("@EndDate", SqlDbType.DateTime),
					new SqlParameter("@Order", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
            // ExperienceId is at index 0, so each field here sits one index above its position in
            // Add.
            parameters[0].Value = model.ExperienceId;
            parameters[1].Value = model.BaseInfoId;
            parameters[2].Value = model.SchoolName ?? "";
            parameters[3].Value = model.Major ?? "";
            parameters[4].Value = model.Education;
            if (model.StartDate == null)
            {
                parameters[5].Value = DBNull.Value;
            }
            else
            {
                parameters[5].Value = model.StartDate;
            }
            if (model.EndDate == null)
            {
                parameters[6].Value = DBNull.Value;
            }
            else
            {
                parameters[6].Value = model.EndDate;
            }
            parameters[7].Value = model.Order;
            parameters[8].Value = model.IsDel;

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
        /// 根据BaseInfoId查询教育经验信息
        /// </summary>
        public BaseStandardModelItem<Model.EducationExperience> GetEducationExperienceWithBaseInfoId(int pageIndex, int pageSize, int BaseInfoId)
        {
            // Returns one page of live entries for a BaseInfoId, sorted by Order, together with
            // the total count of such entries. pageIndex counts from 1. The result also carries
            // pageIndex and pageSize, which is stored in pagecount.
            BaseStandardModelItem<Model.EducationExperience> list = new BaseStandardModelItem<Model.EducationExperience>();
            list.pageindex = pageIndex;
            list.pagecount = pageSize;
            List<Model.EducationExperience> m = new List<Model.EducationExperience>();
            // Both statements below reuse this fragment through {0}, so the page and the total
            // count always share the same filter and the single @BaseInfoId parameter.
            string strFrom = " from EducationExperience where BaseInfoId=@BaseInfoId and IsDel=0 ";
            // The row bounds are concatenated into the text from the arguments. For example,
            // pageIndex 3 with pageSize 10 gives ROW BETWEEN 21 and 30. A pageIndex of 0 gives -9
            // to 0, which returns no rows, while the count is still filled in.
            string strSql = string.Format(@"select * from ( select *,
            ROW_NUMBER() OVER (order by [Order] asc) as ROW 
            {0} ) T Where ROW BETWEEN " + ((pageIndex - 1) * pageSize + 1) + " and " + pageIndex * pageSize + ";select  COUNT(0) {0}", strFrom);
            SqlParameter[] parameters = {
					new SqlParameter("@BaseInfoId", SqlDbType.Int,4)			};
            parameters[0].Value = BaseInfoId;
            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql, parameters))
            {
                while (dataReader.Read())
                {
                    Model.EducationExperience model = FillModel(dataReader);
                    if (model != null)
                    {
                        m.Add(model);
                    }
                }
                list.list= m;
                // The first result set must be read to its end before NextResult moves to the
                // count query's result.
                dataReader.NextResult();
                if (dataReader.Read())
                {
                    // COUNT(0) comes back as a single int. If no row is read, rowcount keeps the
                    // value it had when the list object was created.
                    list.rowcount = dataReader.GetInt32(0);
                }
            }
            return list;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ExperienceId)
        {
            // Soft delete: sets IsDel to 1, which hides the entry from GetModel and from the paged
            // lookup. Returns true whenever the id exists, even if it was already deleted.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update EducationExperience set IsDel=1 ");
            strSql.Append(" where ExperienceId=@ExperienceId ");
            SqlParameter[] parameters = {
					new SqlParameter("@ExperienceId", SqlDbType.Int,4)			};
            parameters[0].Value = ExperienceId;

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
        /// 得到一个对象实体
        /// </summary>
        public Model.EducationExperience GetModel(int ExperienceId)
        {

            // Null when the id is unknown or the entry is soft-deleted.
            Model.EducationExperience model = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ExperienceId, BaseInfoId, SchoolName, Major, Education, StartDate, EndDate, [Order], IsDel  ");
            strSql.Append("  from EducationExperience ");
            strSql.Append(" where ExperienceId=@ExperienceId and IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@ExperienceId", SqlDbType.Int,4)			};
            parameters[0].Value = ExperienceId;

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
        /// Maps the reader's current row by column name, so extra columns such as ROW from the
        /// paged query are ignored. A NULL column leaves that property at its default, and a
        /// missing name makes GetOrdinal throw.
        /// </summary>
        private Model.EducationExperience FillModel(SqlDataReader dataReader)
        {
            Model.EducationExperience model = new Model.EducationExperience();
            int ordinal = dataReader.GetOrdinal("ExperienceId");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.ExperienceId = dataReader.GetInt32(ordinal);
            }
            ordinal = dataReader.GetOrdinal("BaseInfoId");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.BaseInfoId = dataReader.GetInt32(ordinal);
            }
            ordinal = dataReader.GetOrdinal("SchoolName");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.SchoolName = dataReader.GetString(ordinal);
            }
            ordinal = dataReader.GetOrdinal("Major");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.Major = dataReader.GetString(ordinal);
            }
            ordinal = dataReader.GetOrdinal("Education");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.Education = dataReader.GetInt32(ordinal);
            }
            ordinal = dataReader.GetOrdinal("StartDate");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.StartDate = dataReader.GetDateTime(ordinal);
            }
            ordinal = dataReader.GetOrdinal("EndDate");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.EndDate = dataReader.GetDateTime(ordinal);
            }
            // The lookup uses the plain name; the brackets in the SQL only quote the keyword and
            // are not part of the column name.
            ordinal = dataReader.GetOrdinal("Order");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.Order = dataReader.GetInt32(ordinal);
            }
            ordinal = dataReader.GetOrdinal("IsDel");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
            {
                model.IsDel = dataReader.GetBoolean(ordinal);
            }
            return model;
        }

        #endregion  BasicMethod
    }
}
