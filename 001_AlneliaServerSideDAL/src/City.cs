using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Alnelia.Framework;
using System.Collections.Generic;

namespace Alnelia.ServerSide.DAL
{
    /// <summary>
    /// Data access for the City lookup table. Rows form a tree through ParentId, with Type and
    /// Level telling the kinds of place apart.
    /// </summary>
    public class City
    {
        /// <summary>
        /// GetOrdinal throws when a column is absent, so every listed column must be in the select.
        /// </summary>
        private Alnelia.ServerSide.Model.City FillModel(SqlDataReader dataReader)
        {
            Alnelia.ServerSide.Model.City model = new Alnelia.ServerSide.Model.City();
            int ordinal;
            ordinal = dataReader.GetOrdinal("CityId");
            if (!dataReader.IsDBNull(ordinal))
                model.CityId = dataReader.GetInt32(ordinal);
            ordinal = dataReader.GetOrdinal("Name");
            if (!dataReader.IsDBNull(ordinal))
                model.Name = dataReader.GetString(ordinal);
            ordinal = dataReader.GetOrdinal("ParentId");
            if (!dataReader.IsDBNull(ordinal))
                model.ParentId = dataReader.GetInt32(ordinal);
            ordinal = dataReader.GetOrdinal("Type");
            if (!dataReader.IsDBNull(ordinal))
                model.Type = dataReader.GetInt32(ordinal);
            ordinal = dataReader.GetOrdinal("Level");
            if (!dataReader.IsDBNull(ordinal))
                model.Level = dataReader.GetInt32(ordinal);
            ordinal = dataReader.GetOrdinal("IsDel");
            if (!dataReader.IsDBNull(ordinal))
                model.IsDel = dataReader.GetBoolean(ordinal);
            return model;
        }

        /// <summary>
        /// Returns null when the id is missing or the city is soft-deleted.
        /// </summary>
        public Alnelia.ServerSide.Model.City GetModel(int cityId)
        {
            Alnelia.ServerSide.Model.City model = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select CityId, Name, ParentId, [Type], [Level], IsDel ");
            strSql.Append("  from City ");
            strSql.Append(" where CityId=@CityId and IsDel=0");
            SqlParameter[] parameters = {
					new SqlParameter("@CityId", SqlDbType.Int,4)};
            parameters[0].Value = cityId;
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
        /// The cities under parentId of the given type, like the other lookups with no IsDel filter.
        /// </summary>
        public List<Alnelia.ServerSide.Model.City> GetCityWithParentIdAndType(int parentId, int type)
        {
            var list = new List<Alnelia.ServerSide.Model.City>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(
                @"SELECT CityId, Name, ParentId, [Type], [Level], IsDel FROM [dbo].[City] with(nolock) where ParentId = @ParentId and [Type] = @Type order by CityId asc");
            SqlParameter[] parameters = {
					new SqlParameter("@ParentId", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.Int,4)};
            parameters[0].Value = parentId;
            parameters[1].Value = type;

            using (var dataReader = SqlHelper.ExecuteReader(ConnectString.Alnelia, CommandType.Text, strSql.ToString(), parameters))
            {
                while (dataReader.Read())
                {
                    list.Add(FillModel(dataReader));
                }
            }
            return list;
        }
    }
}
