/*
 * Stores and reads a user's company entries (company, position, city, order, start and end dates)
 * in the UserCompany table, using parameterized SQL run through SqlHelper on
 * ConnectString.Alnelia. Add and Update map a model onto SQL parameters. Delete only sets IsDel,
 * and both reads keep rows with IsDel=0 alone. GetModel and GetUserCompanyList hand their open
 * reader to FillModel, which copies only the columns the query returned, so one mapper serves both
 * the fixed column list and the city-joined select. Each method runs its own command and keeps no
 * state between calls.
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
    /// 数据访问类:UserCompany
    /// </summary>
    public class UserCompany
    {

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Alnelia.ServerSide.Model.UserCompany model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into UserCompany(");
            strSql.Append("IsDel,CompanyId,UserId,CompanyName,Position,CityId,OrderNo,StartTime,EndTime");
            strSql.Append(") values (");
            strSql.Append("@IsDel,@CompanyId,@UserId,@CompanyName,@Position,@CityId,@OrderNo,@StartTime,@EndTime");
            strSql.Append(") ");
            // The select @@IDENTITY runs in the same batch as the insert, so ExecuteScalar returns
            // the last identity value produced in this session, which is the new row's key unless
            // something else in that session, such as a trigger, inserts into another identity
            // table.
            strSql.Append(";select @@IDENTITY");
            // The index assignments below depend on the order of this array, so adding or moving a
            // parameter means renumbering every parameters[n] line; the SQL binds them by name,
            // not position. The NVarChar sizes limit the two text fields to 200 characters as
            // sent.
            SqlParameter[] parameters = {
					new SqlParameter("@IsDel", SqlDbType.Bit,1),
					new SqlParameter("@CompanyId", SqlDbType.Int,4),
					new SqlParameter("@UserId", SqlDbType.Int,4),
					new SqlParameter("@CompanyName", SqlDbType.NVarChar,200),
					new SqlParameter("@Position", SqlDbType.NVarChar,200),
					new SqlParameter("@CityId", SqlDbType.Int,4),
					new SqlParameter("@OrderNo", SqlDbType.Int,4),
					new SqlParameter("@StartTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime)};
            parameters[0].Value = model.IsDel;
            parameters[1].Value = model.CompanyId;
            parameters[2].Value = model.UserId;
            // Null strings are written as empty strings, so reading the row back gives "" rather
            // than null for CompanyName and Position.
            parameters[3].Value = model.CompanyName ?? "";
            parameters[4].Value = model.Position ?? "";
            parameters[5].Value = model.CityId;
            parameters[6].Value = model.OrderNo;
            // A missing date is sent as DBNull.Value, which becomes SQL NULL; a plain null Value
            // would make SQL Server report the parameter as not supplied.
            if (model.StartTime == null)
                parameters[7].Value = DBNull.Value;
            else
                parameters[7].Value = model.StartTime;
            if (model.EndTime == null)
                parameters[8].Value = DBNull.Value;
            else
                parameters[8].Value = model.EndTime;

            // A null scalar is turned into 0, so callers should treat 0 as "no key came back";
            // otherwise the identity, which SQL Server returns as a numeric value, is converted to
            // int.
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
        /// 删除一条数据
        /// </summary>
        public bool Delete(int UserCompanyId)
        {

            // Soft delete: the row stays and only IsDel is set to 1, which hides it from GetModel
            // and GetUserCompanyList. The where clause does not test IsDel, so deleting an already
            // deleted row still returns true; false means no row has that id.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update UserCompany set IsDel=1 ");
            strSql.Append(" where UserCompanyId=@UserCompanyId ");
            SqlParameter[] parameters = {
					new SqlParameter("@UserCompanyId", SqlDbType.Int,4)			};
            parameters[0].Value = UserCompanyId;

            return SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// Builds a model from the reader's current row, so the caller must already have had Read()
        /// return true. Each property is set only when the result set has that column and its value
        /// is not NULL; otherwise the model keeps its default. For example, GetModel's column list
        /// has no CityName, so CityName stays unset there, while GetUserCompanyList supplies it
        /// through its City join.
        /// </summary>
        private Alnelia.ServerSide.Model.UserCompany FillModel(SqlDataReader dataReader)
        {
            Alnelia.ServerSide.Model.UserCompany model = new Alnelia.ServerSide.Model.UserCompany();

            if (SqlHelper.ExistsColumn(dataReader, "UserCompanyId"))
            {
                int ordinal = dataReader.GetOrdinal("UserCompanyId");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.UserCompanyId = dataReader.GetInt32(ordinal);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "IsDel"))
            {
                int ordinal = dataReader.GetOrdinal("IsDel");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.IsDel = dataReader.GetBoolean(ordinal);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "CompanyId"))
            {
                int ordinal = dataReader.GetOrdinal("CompanyId");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.CompanyId = dataReader.GetInt32(ordinal);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "UserId"))
            {
                int ordinal = dataReader.GetOrdinal("UserId");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.UserId = dataReader.GetInt32(ordinal);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "CompanyName"))
            {
                int ordinal = dataReader.GetOrdinal("CompanyName");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.CompanyName = dataReader.GetString(ordinal);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "Position"))
            {
                int ordinal = dataReader.GetOrdinal("Position");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.Position = dataReader.GetString(ordinal);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "CityId"))
            {
                int ordinal = dataReader.GetOrdinal("CityId");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.CityId = dataReader.GetInt32(ordinal);
                }
            }
            // CityName is not a UserCompany column: it exists only as the alias in
            // GetUserCompanyList, and it is NULL there when the left join finds no matching city,
            // in which case it is skipped.
            if (SqlHelper.ExistsColumn(dataReader, "CityName"))
            {
                int ordinal = dataReader.GetOrdinal("CityName");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.CityName = dataReader.GetString(ordinal);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "OrderNo"))
            {
                int ordinal = dataReader.GetOrdinal("OrderNo");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.OrderNo = dataReader.GetInt32(ordinal);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "StartTime"))
            {
                int ordinal = dataReader.GetOrdinal("StartTime");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.StartTime = dataReader.GetDateTime(ordinal);
                }
            }
            if (SqlHelper.ExistsColumn(dataReader, "EndTime"))
            {
                int ordinal = dataReader.GetOrdinal("EndTime");
                if (!dataReader.IsDBNull(ordinal))
                {
                    model.EndTime = dataReader.GetDateTime(ordinal);
                }
            }
            return model;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Alnelia.ServerSide.Model.UserCompany GetModel(int UserCompanyId)
        {

            // Stays null, and null is returned, when the id does not exist or the row is
            // soft-deleted; at most one row is read.
            Alnelia.ServerSide.Model.UserCompany model = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select UserCompanyId, IsDel, CompanyId, UserId, CompanyName, Position, CityId, OrderNo, StartTime, EndTime  ");
            strSql.Append("  from UserCompany ");
            strSql.Append(" where UserCompanyId=@UserCompanyId and IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@UserCompanyId", SqlDbType.Int,4)			};
            parameters[0].Value = UserCompanyId;

            SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            try
            {
                if (dataReader.Read())
                {
                    model = FillModel(dataReader);
                }
            }
            finally
            {
                // Disposing in finally releases the reader even when FillModel throws partway
                // through a row.
                if (dataReader != null) dataReader.Dispose();
            }
            return model;
        }
        /// <summary>
        /// Returns every non-deleted entry of the user in ascending OrderNo, or an empty list
        /// (never null) when there are none. Each row goes through FillModel, which here also picks
        /// up CityName.
        /// </summary>
        public List<Alnelia.ServerSide.Model.UserCompany> GetUserCompanyList(int userId)
        {
            List<Alnelia.ServerSide.Model.UserCompany> list = new List<Alnelia.ServerSide.Model.UserCompany>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ,c.Name as CityName ");
            // with(nolock) reads without taking shared locks, so the list can include changes that
            // other transactions have not yet committed.
            strSql.Append("  from UserCompany as uc with(nolock)");
            strSql.Append("  left join City as c with(nolock) on c.CityId = uc.CityId");
            strSql.Append(" where UserId=@UserId and uc.IsDel=0 order by uc.OrderNo asc");
            SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.Int,4)			};
            parameters[0].Value = userId;
            SqlDataReader dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters);
            try
            {
                while (dataReader.Read())
                {
                    Alnelia.ServerSide.Model.UserCompany model = FillModel(dataReader);
                    list.Add(model);
                }
            }
            finally
            {
                if (dataReader != null) dataReader.Dispose();
            }
            return list;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Alnelia.ServerSide.Model.UserCompany model)
        {
            // Overwrites every column from the model, IsDel included, and the where clause does
            // not check IsDel. Passing a model with IsDel false therefore brings a soft-deleted
            // row back, and fields left unset on the model overwrite stored values with their
            // defaults. Returns false only when no row has the id.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update UserCompany set ");
            strSql.Append(" IsDel = @IsDel , ");
            strSql.Append(" CompanyId = @CompanyId , ");
            strSql.Append(" UserId = @UserId , ");
            strSql.Append(" CompanyName = @CompanyName , ");
            strSql.Append(" Position = @Position , ");
            strSql.Append(" CityId = @CityId , ");
            strSql.Append(" OrderNo = @OrderNo , ");
            strSql.Append(" StartTime = @StartTime , ");
            strSql.Append(" EndTime = @EndTime  ");
            strSql.Append(" where UserCompanyId=@UserCompanyId ");
            SqlParameter[] parameters = {
					new SqlParameter("@UserCompanyId", SqlDbType.Int,4),
					new SqlParameter("@IsDel", SqlDbType.Bit,1),
					new SqlParameter("@CompanyId", SqlDbType.Int,4),
					new SqlParameter("@UserId", SqlDbType.Int,4),
					new SqlParameter("@CompanyName", SqlDbType.NVarChar,200),
					new SqlParameter("@Position", SqlDbType.NVarChar,200),
					new SqlParameter("@CityId", SqlDbType.Int,4),
					new SqlParameter("@OrderNo", SqlDbType.Int,4),
					new SqlParameter("@StartTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime)};
            // The key takes index 0 here, so every other index is one higher than in Add.
            parameters[0].Value = model.UserCompanyId;
            parameters[1].Value = model.IsDel;
            parameters[2].Value = model.CompanyId;
            parameters[3].Value = model.UserId;
            parameters[4].Value = model.CompanyName ?? "";
            parameters[5].Value = model.Position ?? "";
            parameters[6].Value = model.CityId;
            parameters[7].Value = model.OrderNo;
            if (model.StartTime == null)
                parameters[8].Value = DBNull.Value;
            else
                parameters[8].Value = model.StartTime;
            if (model.EndTime == null)
                parameters[9].Value = DBNull.Value;
            else
                parameters[9].Value = model.EndTime;

            return SqlHelper.ExecuteNonQuery(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters) > 0;
        }
    }
}
