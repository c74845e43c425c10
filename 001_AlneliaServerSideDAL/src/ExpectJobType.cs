/*
 * Manages ExpectJobType rows, links from a RelationId to a JobTypeId with an OrderNo and an IsDel
 * flag, through parameterized SQL text run by SqlHelper against ConnectString.Alnelia. Writes are
 * Add, which yields the new identity, Update, which rewrites a whole row, Delete, which only flags
 * IsDel, and DeleteWithRelationId, which erases every row of a relation. Rows read back pass
 * through FillModel for the table's columns. FillExpectJobType adds the joined JobTypeName, and in
 * this class it tolerates readers that lack that column. GetExpectJobTypes turns one relation's
 * job types into parallel comma-joined id and name strings.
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
    /// 数据访问类:ExpectJobType
    /// </summary>
    public class ExpectJobType
    {
        #region  BasicMethod



        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Alnelia.ServerSide.Model.ExpectJobType model)
        {
            // The batch inserts one row and then selects @@IDENTITY, so ExecuteScalar yields the
            // identity the insert created. Convert.ToInt32 turns it into the returned int; an
            // identity of 31 returns 31.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into ExpectJobType(");
            strSql.Append("RelationId,JobTypeId,OrderNo,IsDel");
            strSql.Append(") values (");
            strSql.Append("@RelationId,@JobTypeId,@OrderNo,@IsDel");
            strSql.Append(") ");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@RelationId", SqlDbType.Int,4),
					new SqlParameter("@JobTypeId", SqlDbType.Int,4),
					new SqlParameter("@OrderNo", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
            parameters[0].Value = model.RelationId;
            parameters[1].Value = model.JobTypeId;
            parameters[2].Value = model.OrderNo;
            parameters[3].Value = model.IsDel;

            object obj = SqlHelper.ExecuteScalar(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            // A null scalar maps to 0, which callers can test for to detect that no identity came
            // back.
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
        public bool Delete(int ExpectJobTypeId)
        {
            StringBuilder strSql = new StringBuilder();
            // A soft delete: IsDel is set to 1 and the row remains. GetModel and GetExpectJobTypes
            // then skip it, while Update by id can still change it.
            strSql.Append("Update ExpectJobType set IsDel=1 ");
            strSql.Append(" where ExpectJobTypeId=@ExpectJobTypeId ");
            SqlParameter[] parameters = {
					new SqlParameter("@ExpectJobTypeId", SqlDbType.Int,4)};
            parameters[0].Value = ExpectJobTypeId;

            int rows = SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            // The result is true if the where clause matched any row. It is false only for an id
            // with no row; a row already flagged deleted still matches and returns true.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public void DeleteWithRelationId(int relationId)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike Delete, these rows are physically removed. All rows with the given RelationId
            // go, whatever their IsDel value. Nothing is reported back, so a relation with no rows
            // passes silently. The parameter keeps the name @JobId while holding relationId.
            strSql.Append("delete ExpectJobType  ");
            strSql.Append(" where RelationId=@JobId ");
            SqlParameter[] parameters = {
					new SqlParameter("@JobId", SqlDbType.Int,4)};
            parameters[0].Value = relationId;

            SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        private Alnelia.ServerSide.Model.ExpectJobType FillExpectJobType(SqlDataReader dataReader)
        {
            Alnelia.ServerSide.Model.ExpectJobType model = new Alnelia.ServerSide.Model.ExpectJobType();
            // FillModel returns a fresh instance that replaces the one built on the previous line,
            // so only the name is set here.
            model = FillModel(dataReader);
            // The ExistsColumn check comes before GetOrdinal. A reader without JobTypeName, such
            // as one from GetModel's query, therefore maps without GetOrdinal throwing
            // IndexOutOfRangeException, and JobTypeName keeps its default value.
            if (SqlHelper.ExistsColumn(dataReader, "JobTypeName"))
            {
                int ordinal = dataReader.GetOrdinal("JobTypeName");
                if (ordinal >= 0)
                {
                    model.JobTypeName = dataReader.GetString(ordinal);
                }
            }
            return model;
        }
        private Alnelia.ServerSide.Model.ExpectJobType FillModel(SqlDataReader dataReader)
        {
            Alnelia.ServerSide.Model.ExpectJobType model = new Alnelia.ServerSide.Model.ExpectJobType();
            // Each property is filled only when SqlHelper.ExistsColumn is true for its column and
            // the value isn't DBNull. Otherwise it keeps what the new instance holds. That lets
            // the same mapper handle GetModel's full select and the join in GetExpectJobTypes,
            // which leaves out OrderNo and IsDel.
            if (SqlHelper.ExistsColumn(dataReader, "ExpectJobTypeId") && !dataReader.IsDBNull(dataReader.GetOrdinal("ExpectJobTypeId")))
            {
                model.ExpectJobTypeId = dataReader.GetInt32(dataReader.GetOrdinal("ExpectJobTypeId"));
            }
            if (SqlHelper.ExistsColumn(dataReader, "RelationId") && !dataReader.IsDBNull(dataReader.GetOrdinal("RelationId")))
            {
                model.RelationId = dataReader.GetInt32(dataReader.GetOrdinal("RelationId"));
            }
            if (SqlHelper.ExistsColumn(dataReader, "JobTypeId") && !dataReader.IsDBNull(dataReader.GetOrdinal("JobTypeId")))
            {
                model.JobTypeId = dataReader.GetInt32(dataReader.GetOrdinal("JobTypeId"));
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

        public string GetExpectJobTypes(int relationId, out string jobTypeNames)
        {
            jobTypeNames = string.Empty;
            StringBuilder builder;
            Alnelia.ServerSide.Model.ExpectJobType model = null;
            builder = new StringBuilder();
            // Selects the link columns plus JobTypeName from the JobType table. The inner join
            // drops any link whose JobTypeId has no JobType row, and IsDel=0 excludes soft-deleted
            // links.
            builder.Append("select e.ExpectJobTypeId, e.RelationId, e.JobTypeId,c.JobTypeName  ");
            builder.Append("  from ExpectJobType e with(nolock) inner join JobType c with(nolock) on c.JobTypeId = e.JobTypeId");
            builder.Append(" where e.RelationId=@RelationId and e.IsDel=0");
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@RelationId", SqlDbType.Int, 4) };
            parameters[0].Value = relationId;
            string ids = string.Empty;
            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, builder.ToString(), parameters))
            {
                // Ids and names are appended in one loop, so their positions match. With no ORDER
                // BY, their order is the order in which the server returns rows.
                while (dataReader.Read())
                {
                    model = FillExpectJobType(dataReader);
                    // Each id and each name is followed by a comma, and the trim after the loop
                    // removes the last one.
                    ids += model.JobTypeId + ",";
                    jobTypeNames += model.JobTypeName + ",";
                }
            }
            // Rows (2, X) and (5, Y) give ids "2,5" and jobTypeNames "X,Y". With no rows, both
            // come back as empty strings rather than null.
            jobTypeNames = jobTypeNames.TrimEnd(new char[] { ',' });
            return ids.TrimEnd(new char[] { ',' });
        }

        public Alnelia.ServerSide.Model.ExpectJobType GetModel(int ExpectJobTypeId)
        {
            Alnelia.ServerSide.Model.ExpectJobType model = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ExpectJobTypeId, RelationId, JobTypeId, OrderNo, IsDel  ");
            strSql.Append("  from ExpectJobType ");
            // A soft-deleted row is treated like a missing one: both lead to a null result.
            strSql.Append(" where ExpectJobTypeId=@ExpectJobTypeId and IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@ExpectJobTypeId", SqlDbType.Int,4)};
            parameters[0].Value = ExpectJobTypeId;

            using (SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
            {
                // Only the first row is read and mapped. If no row is found, model stays null.
                if (dataReader.Read())
                {
                    // The query selects no JobTypeName, so FillModel is used here rather than
                    // FillExpectJobType.
                    model = FillModel(dataReader);
                }
            }
            return model;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Alnelia.ServerSide.Model.ExpectJobType model)
        {
            StringBuilder strSql = new StringBuilder();
            // The statement sets RelationId, JobTypeId, OrderNo and IsDel from the model, so every
            // column is replaced. An IsDel of false revives a soft-deleted row, and unset
            // properties overwrite the stored data.
            strSql.Append("update ExpectJobType set ");
            strSql.Append(" RelationId = @RelationId , ");
            strSql.Append(" JobTypeId = @JobTypeId , ");
            strSql.Append(" OrderNo = @OrderNo , ");
            strSql.Append(" IsDel = @IsDel  ");
            strSql.Append(" where ExpectJobTypeId=@ExpectJobTypeId ");
            SqlParameter[] parameters = {
					new SqlParameter("@ExpectJobTypeId", SqlDbType.Int,4),
					new SqlParameter("@RelationId", SqlDbType.Int,4),
					new SqlParameter("@JobTypeId", SqlDbType.Int,4),
					new SqlParameter("@OrderNo", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1)};
            parameters[0].Value = model.ExpectJobTypeId;
            parameters[1].Value = model.RelationId;
            parameters[2].Value = model.JobTypeId;
            parameters[3].Value = model.OrderNo;
            parameters[4].Value = model.IsDel;

            int rows = SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            // True when model.ExpectJobTypeId identifies an existing row. Otherwise no row changes
            // and the result is false.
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
