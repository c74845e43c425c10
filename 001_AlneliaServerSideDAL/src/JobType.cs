/*
 * Handles JobType rows: a name, a ParentId that places the type under another, an OrderNo for
 * sorting and an IsDel flag. Method for method it follows the Industry class: caller-chosen ids on
 * insert, soft delete through IsDel, and one FillModel helper shared by the single-row and list
 * reads. Every call goes through SqlHelper with ConnectString.Alnelia, and no state is held
 * between calls, so the methods can be called in any order.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Alnelia.Framework;
using Alnelia.ServerSide.Model;
using System.Collections.Generic;

namespace Alnelia.ServerSide.DAL
{
    public class JobType
    {
        /// <summary>
        /// The JobTypeId comes from the caller and is written as given; the method returns nothing,
        /// so it gives no count of inserted rows.
        /// </summary>
        public void Add(Alnelia.ServerSide.Model.JobType model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into JobType(");
            strSql.Append("JobTypeId,ParentId,JobTypeName,OrderNo,IsDel");
            strSql.Append(") values (");
            strSql.Append("@JobTypeId,@ParentId,@JobTypeName,@OrderNo,@IsDel");
            strSql.Append(") ");

            SqlParameter[] parameters = {
					new SqlParameter("@JobTypeId", SqlDbType.Int,4),
					new SqlParameter("@ParentId", SqlDbType.Int,4),
					new SqlParameter("@JobTypeName", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderNo", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
            parameters[0].Value = model.JobTypeId;
            parameters[1].Value = model.ParentId;
            // A missing name becomes an empty string before it reaches the NVarChar(50) parameter.
            parameters[2].Value = model.JobTypeName ?? "";
            parameters[3].Value = model.OrderNo;
            parameters[4].Value = model.IsDel;


            SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// Marks the type deleted instead of removing it; child types that point at it through
        /// ParentId are left untouched.
        /// </summary>
        public bool Delete(int JobTypeId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update JobType set IsDel=1 ");
            strSql.Append(" where JobTypeId=@JobTypeId  ");

            SqlParameter[] parameters = {
					new SqlParameter("@JobTypeId", SqlDbType.Int,4)};
            parameters[0].Value = JobTypeId;

            // rows counts matched rows, so deleting a type that is already flagged still returns
            // true; only an id with no row gives false.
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
        /// Values are read by name and type: JobTypeName as string, IsDel as bool and the rest as
        /// Int32, so if a column's type changes in the table, the typed Get call for it throws.
        /// </summary>
        private Alnelia.ServerSide.Model.JobType FillModel(SqlDataReader dataReader)
        {
            Alnelia.ServerSide.Model.JobType model = new Alnelia.ServerSide.Model.JobType();
            int ordinal;
            ordinal = dataReader.GetOrdinal("JobTypeId");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
                model.JobTypeId = dataReader.GetInt32(ordinal);
            ordinal = dataReader.GetOrdinal("ParentId");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
                model.ParentId = dataReader.GetInt32(ordinal);
            ordinal = dataReader.GetOrdinal("JobTypeName");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
                model.JobTypeName = dataReader.GetString(ordinal);
            ordinal = dataReader.GetOrdinal("OrderNo");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
                model.OrderNo = dataReader.GetInt32(ordinal);
            ordinal = dataReader.GetOrdinal("IsDel");
            if (ordinal >= 0 && !dataReader.IsDBNull(ordinal))
                model.IsDel = dataReader.GetBoolean(ordinal);
            return model;
        }
        /// <summary>
        /// 获取职位列表
        /// </summary>
        /// <returns></returns>
        public List<Alnelia.ServerSide.Model.JobType> GetJobTypeList()
        {
            // Returns every job type, flagged ones too, ordered by OrderNo; with(nolock) skips
            // shared locks and may show uncommitted rows.
            var list = new List<Alnelia.ServerSide.Model.JobType>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"SELECT *     FROM [dbo].[JobType] with(nolock)  order by OrderNo asc");

            using (var dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString()))
            {
                while (dataReader.Read())
                {
                    var jobType = FillModel(dataReader);
                    if (jobType != null)
                        list.Add(jobType);
                }
            }

            return list;
        }
        /// <summary>
        /// 根据父职位获取职位列表
        /// </summary>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public List<Alnelia.ServerSide.Model.JobType> GetJobTypeWithParentId(int parentId)
        {
            // Returns one level of the tree: rows whose ParentId equals parentId, sorted by
            // OrderNo. A parent with no children yields an empty list.
            var list = new List<Alnelia.ServerSide.Model.JobType>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(
                @"SELECT *  FROM [dbo].[JobType] with(nolock) where ParentId = @ParentId order by OrderNo asc");

            SqlParameter[] parameters = {
					new SqlParameter("@ParentId", SqlDbType.Int,4)};
            parameters[0].Value = parentId;

            using (var dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
            {
                while (dataReader.Read())
                {
                    var jobType = FillModel(dataReader);
                    if (jobType != null)
                        list.Add(jobType);
                }
            }

            return list;
        }
        /// <summary>
        /// Null is returned both for an unknown id and for a type whose IsDel is 1, so callers
        /// cannot tell these apart.
        /// </summary>
        public Alnelia.ServerSide.Model.JobType GetModel(int JobTypeId)
        {

            Alnelia.ServerSide.Model.JobType model = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select JobTypeId, ParentId, JobTypeName, OrderNo, IsDel  ");
            strSql.Append("  from JobType ");
            strSql.Append(" where JobTypeId=@JobTypeId  and IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@JobTypeId", SqlDbType.Int,4)};
            parameters[0].Value = JobTypeId;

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
        /// The SET list rewrites JobTypeId with the same value used in WHERE, so the key stays
        /// fixed. All other columns take the model's values, so this call can restore a flagged row
        /// by passing IsDel false.
        /// </summary>
        public bool Update(Alnelia.ServerSide.Model.JobType model)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update JobType set ");
            strSql.Append(" JobTypeId = @JobTypeId , ");
            strSql.Append(" ParentId = @ParentId , ");
            strSql.Append(" JobTypeName = @JobTypeName , ");
            strSql.Append(" OrderNo = @OrderNo , ");
            strSql.Append(" IsDel = @IsDel  ");
            strSql.Append(" where JobTypeId=@JobTypeId  ");
            SqlParameter[] parameters = {
					new SqlParameter("@JobTypeId", SqlDbType.Int,4),
					new SqlParameter("@ParentId", SqlDbType.Int,4),
					new SqlParameter("@JobTypeName", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderNo", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
            parameters[0].Value = model.JobTypeId;
            parameters[1].Value = model.ParentId;
            parameters[2].Value = model.JobTypeName ?? "";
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
