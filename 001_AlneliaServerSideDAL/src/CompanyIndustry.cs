/*
 * Writes and reads the CompanyIndustry rows that link a company to its industries. Add inserts one
 * link and returns its new key. DeleteWithCompanyId removes every link of a company, so a caller
 * can then add the current set. GetIndustryStr reads the live links back as a list of ids.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Alnelia.Framework;

namespace Alnelia.ServerSide.DAL
{
    /// <summary>
    /// 数据访问类:CompanyIndustry
    /// </summary>
    public class CompanyIndustry
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Alnelia.ServerSide.Model.CompanyIndustry model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into CompanyIndustry(");
            strSql.Append("CompanyId,IndustryId,IsDel");
            strSql.Append(") values (");
            strSql.Append("@CompanyId,@IndustryId,@IsDel");
            strSql.Append(") ");
            // The select runs in the same command, so the new key comes back as the scalar result.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@CompanyId", SqlDbType.Int,4),
					new SqlParameter("@IndustryId", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
            parameters[0].Value = model.CompanyId;
            parameters[1].Value = model.IndustryId;
            parameters[2].Value = model.IsDel;

            object obj = SqlHelper.ExecuteScalar(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            // @@IDENTITY is numeric, so the scalar is a boxed decimal; Convert.ToInt32 converts
            // it, where a plain cast would throw. A null result gives 0.
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Removes all of the company's industry links outright, so that they can be written anew.
        /// </summary>
        public void DeleteWithCompanyId(int companyId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete CompanyIndustry  ");
            strSql.Append(" where CompanyId=@CompanyId ");
            SqlParameter[] parameters = {
					new SqlParameter("@CompanyId", SqlDbType.Int,4)};
            parameters[0].Value = companyId;

            SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// The company's industry ids, comma-separated, e.g. "3,7".
        /// </summary>
        public string GetIndustryStr(int companyId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select IndustryId from CompanyIndustry ");
            // Soft-deleted links are left out. Ordering by the key returns the ids in the order
            // their rows were inserted.
            strSql.Append(" where CompanyId=@CompanyId and IsDel=0 order by CompanyIndustryId asc");
            SqlParameter[] parameters = {
					new SqlParameter("@CompanyId", SqlDbType.Int,4)};
            parameters[0].Value = companyId;
            string ids = string.Empty;
            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
            {
                while (dataReader.Read())
                {
                    ids += dataReader.GetInt32(0) + ",";
                }
            }
            // A comma follows each id, so the last one is trimmed: ids 3 and 7 build "3,7," and
            // return "3,7". A company with no live links gives an empty string.
            return ids.TrimEnd(',');
        }
    }
}
