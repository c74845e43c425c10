/*
 * Runs SQL Server commands through ADO.NET. Each execute call builds a new SqlCommand and lets
 * PrepareCommand open the connection if needed, attach any transaction and add the parameters. The
 * parameters are cleared after execution so the same SqlParameter objects can be used again.
 * Overloads that take a connection string own their connection: they close it when done, except
 * ExecuteReader, which leaves closing to the returned reader. Overloads that take a connection or
 * transaction leave it open. A process-wide cache keeps parameter arrays by key and hands out
 * clones.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace Alnelia.Framework
{
    public static class SqlHelper
    {
        /// <summary>
        /// Maps a cache key to a SqlParameter array. Hashtable.Synchronized lets concurrent callers
        /// write to it without extra locking.
        /// </summary>
        private static Hashtable parmCache = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// 执行带一个存储过程参数的的SQL语句。  返回影响的记录数
        /// </summary>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        static public int ExecuteNonQuery(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();

            // The using block closes the connection once the command has run, and also when
            // execution throws.
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                int val = cmd.ExecuteNonQuery();
                // A SqlParameter can belong to only one parameter collection at a time. Clearing
                // it here lets the caller add the same instances to another command; without this,
                // adding them again throws an ArgumentException.
                cmd.Parameters.Clear();
                return val;
            }
        }

        /// <summary>
        /// 执行带一个存储过程参数的的SQL语句。（connection.Close()需要自行关闭连接） 返回影响的记录数
        /// </summary>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        static public int ExecuteNonQuery(SqlConnection connection, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();

            // The caller's connection is opened here if it is closed and is then left open; the
            // caller must close it.
            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        /// 执行带一个存储过程参数的的SQL语句。（使用该方法，外部需要添加： if (connection.State == ConnectionState.Open) { connection.Close(); } ） 返回影响的记录数
        /// </summary>
        /// <param name="trans">一个用于当前连接的事务</param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        static public int ExecuteNonQuery(SqlTransaction trans, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();
            // The connection comes from the transaction, and the command is enlisted in it.
            // Committing or rolling back is left to the caller.
            PrepareCommand(cmd, trans.Connection, trans, cmdType, cmdText, commandParameters);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        /// 使用执行的数据库连接执行一个返回数据集的sql命令
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        static public SqlDataReader ExecuteReader(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();
            // The connection is not in a using block because it has to stay open after this method
            // returns, while the reader is being read.
            SqlConnection conn = new SqlConnection(connectionString);

            // we use a try/catch here because if the method throws an exception we want to 
            // close the connection throw code, because no datareader will exist, hence the 
            // commandBehaviour.CloseConnection will not work
            try
            {
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                // CloseConnection ties the connection's lifetime to the reader, so the caller must
                // close or dispose the reader to release it.
                SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return rdr;
            }
            catch
            {
                conn.Close();
                throw;
            }
        }

        /// <summary>
        /// 执行带一个存储过程参数的的SQL语句。 返回执行结果集中第一行的第一列。忽略额外列或行。
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        static public object ExecuteScalar(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
                // ExecuteScalar returns null when there are no rows, and DBNull.Value when the
                // first column of the first row is SQL NULL.
                object val = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return val;
            }
        }

        /// <summary>
        /// 执行带一个存储过程参数的的SQL语句。（connection.Close()需要自行关闭连接） 返回执行结果集中第一行的第一列。忽略额外列或行。
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        static public object ExecuteScalar(SqlConnection connection, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();

            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
            object val = cmd.ExecuteScalar();
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        /// 将参数集合添加到缓存
        /// </summary>
        /// <param name="CacheKey"></param>
        /// <param name="cmdParms"></param>
        public static void CacheParameters(string cacheKey, params SqlParameter[] commandParameters)
        {
            // Replaces any array already stored under the key. The caller's array itself is
            // stored, so later changes to those parameter objects also appear in the cache.
            parmCache[cacheKey] = commandParameters;
        }

        /// <summary>
        /// 从缓存中获取参数集合
        /// </summary>
        /// <param name="CacheKey"></param>
        /// <returns></returns>
        public static SqlParameter[] GetCachedParameters(string cacheKey)
        {
            SqlParameter[] cachedParms = (SqlParameter[])parmCache[cacheKey];

            // An unknown key returns null, not an empty array.
            if (cachedParms == null)
                return null;

            // Each cached parameter is cloned, so every caller gets its own instances. The cached
            // ones are never attached to a command, which keeps them from being tied to any
            // command's collection. For example, two cached parameters give two new clones on
            // every call.
            SqlParameter[] clonedParms = new SqlParameter[cachedParms.Length];

            for (int i = 0, j = cachedParms.Length; i < j; i++)
                clonedParms[i] = (SqlParameter)((ICloneable)cachedParms[i]).Clone();

            return clonedParms;
        }

        /// <summary>
        /// 对参数集合进行预处理。
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="conn"></param>
        /// <param name="trans"></param>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="cmdParms"></param>
        private static void PrepareCommand(SqlCommand cmd, SqlConnection conn, SqlTransaction trans, CommandType cmdType, string cmdText, SqlParameter[] cmdParms)
        {
            // An already open connection is used as it is; any other state triggers Open.
            if (conn.State != ConnectionState.Open)
                conn.Open();

            cmd.Connection = conn;
            cmd.CommandText = cmdText;

            // Without a transaction, the command's Transaction property is left unset.
            if (trans != null)
                cmd.Transaction = trans;

            cmd.CommandType = cmdType;


            // If null is passed explicitly as the params array, no parameters are added.
            if (cmdParms != null)
            {
                foreach (SqlParameter parm in cmdParms)
                    cmd.Parameters.Add(parm);
            }
        }
        /// <summary>
        /// 判断是否存在某表的某个字段
        /// </summary>
        public static bool ExistsColumn(this SqlDataReader dr, string columnName)
        {
            // The schema table holds one row per result column. Single quotes are doubled so the
            // name stays a single RowFilter literal, e.g. O'Brien becomes 'O''Brien'. A null name
            // becomes an empty string, which matches no column.
            dr.GetSchemaTable().DefaultView.RowFilter = "ColumnName= '" + (columnName ?? string.Empty).Replace("'", "''") + "'";
            return (dr.GetSchemaTable().DefaultView.Count > 0);
        }
    }
}
