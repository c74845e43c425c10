// Stand-in for SQL Server, for tests and the example only: it is not SQL Server. It listens on
// 127.0.0.1, speaks the part of TDS 7.4 that Mono's SqlClient and LINQ to SQL use, translates the
// T-SQL it receives to SQLite (Mono.Data.Sqlite) and runs it there. At start it makes a new
// database file and creates the tables of the schema file in it.
// Usage: mono SqlServerStandIn.exe PORT SCHEMA.sql DATABASE.db
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: SqlServerStandIn.exe PORT SCHEMA.sql DATABASE.db");
                return 2;
            }
            int port = int.Parse(args[0]);
            string database = Path.GetFullPath(args[2]);
            foreach (var file in new[] { database, database + "-wal", database + "-shm" })
                File.Delete(file);
            using (var db = Open(database))
            {
                using (var command = db.CreateCommand())
                {
                    command.CommandText = "PRAGMA journal_mode=WAL";
                    command.ExecuteNonQuery();
                }
                foreach (var statement in SqlTranslator.Translate(File.ReadAllText(args[1])))
                {
                    using (var command = db.CreateCommand())
                    {
                        command.CommandText = statement.Sql;
                        command.ExecuteNonQuery();
                    }
                }
            }
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:{0}, database {1}", port, database);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                client.NoDelay = true;
                new Thread(() =>
                {
                    using (client)
                    using (var db = Open(database))
                        new TdsSession(client.GetStream(), db).Run();
                }) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// One SQLite connection per client connection; writers wait for each other instead of
        /// failing at once.
        /// </summary>
        static SqliteConnection Open(string database)
        {
            var db = new SqliteConnection("Data Source=" + database + ";Version=3");
            db.Open();
            using (var command = db.CreateCommand())
            {
                command.CommandText = "PRAGMA busy_timeout=30000";
                command.ExecuteNonQuery();
            }
            return db;
        }
    }
}
