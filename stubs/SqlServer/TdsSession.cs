// Part of the SQL Server stand-in (see Program.cs): one client connection, answered in TDS 7.4.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>
    /// Answers one client connection in TDS, with SQLite doing the work that SQL Server would. Run
    /// reads each message and picks the handler by its type: pre-login, login, SQL batch, RPC,
    /// transaction request or attention. Each handler fills a TokenWriter, which Send splits into
    /// packets. Batches and sp_executesql calls go through SqlTranslator into SQLite statements,
    /// and their result columns are typed with ColumnKind and written as SQL Server types. The
    /// session tracks one open transaction, which is rolled back when the connection is reset or
    /// ends.
    /// </summary>
    enum ColumnKind { Int, Bit, DateTime, NVarChar, Numeric }

    class TdsSession
    {
        /// <summary>
        /// Chinese_PRC_CI_AS: LCID 0x0804 with case, kana type and width ignored, so varchar text
        /// travels in code page 936.
        /// </summary>
        static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
        static readonly DateTime Epoch = new DateTime(1900, 1, 1);
        const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        const int PacketSize = 4096;
        const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;

        readonly Stream stream;
        readonly SqliteConnection db;
        long transaction, transactions;

        public TdsSession(Stream stream, SqliteConnection db)
        {
            this.stream = stream;
            this.db = db;
        }

        public void Run()
        {
            try
            {
                byte type, status;
                byte[] message;
                while ((message = ReadMessage(out type, out status)) != null)
                {
                    // A pooled connection handed out again starts with a reset: its open
                    // transaction ends.
                    if ((status & 0x08) != 0 && transaction != 0)
                        EndTransaction("ROLLBACK");
                    var reply = new TokenWriter();
                    switch (type)
                    {
                        case 0x12: PreLogin(reply); break;
                        case 0x10: Login(message, reply); break;
                        case 0x01: Execute(Encoding.Unicode.GetString(message, HeadersLength(message), message.Length - HeadersLength(message)), null, false, reply); break;
                        case 0x03: Rpc(message, reply); break;
                        case 0x0E: TransactionManager(message, reply); break;
                        // An attention is acknowledged at once and cancels nothing, because each
                        // request has already run to its end before the next message is read; SQL
                        // Server cancels the request that is still running.
                        case 0x06: reply.Done(0xFD, DoneAttention, 0, 0); break;
                        default: continue;
                    }
                    Send(reply.ToArray());
                }
            }
            catch (IOException)
            {
            }
            catch (Exception ex)
            {
                // A request this stand-in can't read ends its connection, not the server.
                Console.Error.WriteLine(ex);
            }
            finally
            {
                if (transaction != 0)
                    EndTransaction("ROLLBACK");
            }
        }

        private byte[] ReadMessage(out byte type, out byte status)
        {
            type = status = 0;
            var body = new MemoryStream();
            for (bool first = true; ; first = false)
            {
                byte[] header = ReadExactly(8);
                if (header == null)
                    return null;
                if (first)
                {
                    type = header[0];
                    status = header[1];
                }
                byte[] data = ReadExactly((header[2] << 8 | header[3]) - 8);
                if (data == null)
                    return null;
                body.Write(data, 0, data.Length);
                if ((header[1] & 0x01) != 0)
                    return body.ToArray();
            }
        }

        private byte[] ReadExactly(int count)
        {
            var buffer = new byte[count];
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(buffer, read, count - read)) == 0)
                    return null;
            return buffer;
        }

        private void Send(byte[] payload)
        {
            int offset = 0;
            byte packetId = 1;
            do
            {
                int size = Math.Min(PacketSize - 8, payload.Length - offset);
                var packet = new byte[size + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(offset + size == payload.Length ? 0x01 : 0x00);
                packet[2] = (byte)((size + 8) >> 8);
                packet[3] = (byte)(size + 8);
                // The SPID in every packet header is fixed at 55, where SQL Server puts each
                // session's own id.
                packet[5] = 55;
                packet[6] = packetId++;
                Buffer.BlockCopy(payload, offset, packet, 8, size);
                stream.Write(packet, 0, packet.Length);
                offset += size;
            } while (offset < payload.Length);
            stream.Flush();
        }

        /// <summary>Version 11.0.3128, no encryption, no MARS.</summary>
        private static void PreLogin(TokenWriter reply)
        {
            reply.Write(new byte[] {
                0x00, 0x00, 0x1A, 0x00, 0x06, 0x01, 0x00, 0x20, 0x00, 0x01, 0x02, 0x00, 0x21, 0x00, 0x01,
                0x03, 0x00, 0x22, 0x00, 0x00, 0x04, 0x00, 0x22, 0x00, 0x01, 0xFF,
                0x0B, 0x00, 0x0C, 0x38, 0x00, 0x00, 0x02, 0x00, 0x00 });
        }

        /// <summary>Any login is taken; the reply names the database asked for.</summary>
        private static void Login(byte[] message, TokenWriter reply)
        {
            int offset = BitConverter.ToUInt16(message, 68), length = BitConverter.ToUInt16(message, 70);
            string database = length == 0 ? "master" : Encoding.Unicode.GetString(message, offset, length * 2);
            reply.EnvChange(1, database, "master");
            reply.EnvChange(7, Collation, new byte[0]);
            var ack = new TokenWriter();
            ack.Write((byte)1);
            ack.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            ack.BVarChar("Microsoft SQL Server");
            ack.Write(new byte[] { 0x0B, 0x00, 0x0C, 0x38 });
            reply.Token(0xAD, ack.ToArray());
            // The packet size is always reported as 4096, whatever the login asked for, where SQL
            // Server uses the size the client requests.
            reply.EnvChange(4, PacketSize.ToString(), PacketSize.ToString());
            reply.Done(0xFD, 0, 0, 0);
        }

        private static int HeadersLength(byte[] message)
        {
            return BitConverter.ToInt32(message, 0);
        }

        private void TransactionManager(byte[] message, TokenWriter reply)
        {
            int request = BitConverter.ToUInt16(message, HeadersLength(message));
            // Only begin (5), commit (7) and rollback (8) do anything here. The isolation level
            // and name in a begin request are never read, and any other request gets a bare DONE.
            if (request == 5)
            {
                Exec("BEGIN IMMEDIATE");
                transaction = ++transactions;
                reply.EnvChange(8, BitConverter.GetBytes(transaction), new byte[0]);
            }
            else if (request == 7 || request == 8)
            {
                byte[] old = BitConverter.GetBytes(transaction);
                EndTransaction(request == 7 ? "COMMIT" : "ROLLBACK");
                reply.EnvChange((byte)(request == 7 ? 9 : 10), new byte[0], old);
            }
            reply.Done(0xFD, 0, 0, 0);
        }

        private void EndTransaction(string verb)
        {
            transaction = 0;
            Exec(verb);
        }

        private void Exec(string sql)
        {
            using (var command = db.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>Only sp_executesql (procedure 10): the statement, its declarations, then the values.</summary>
        private void Rpc(byte[] message, TokenWriter reply)
        {
            var reader = new BinaryReader(new MemoryStream(message));
            reader.BaseStream.Position = HeadersLength(message);
            int nameLength = reader.ReadUInt16();
            // A procedure sent by name gets procedure 0 and so error 2812, even when that name is
            // sp_executesql, where SQL Server runs a procedure called by name.
            int procedure = nameLength == 0xFFFF ? reader.ReadUInt16() : 0;
            if (nameLength != 0xFFFF)
                reader.ReadBytes(nameLength * 2);
            reader.ReadUInt16();
            if (procedure != 10)
            {
                reply.Error(2812, "Only sp_executesql is supported.");
                reply.Done(0xFE, DoneError, 0, 0);
                return;
            }
            string sql = null;
            var parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            for (int index = 0; reader.BaseStream.Position < message.Length; index++)
            {
                string name = Encoding.Unicode.GetString(reader.ReadBytes(reader.ReadByte() * 2));
                byte status = reader.ReadByte();
                object value = ReadParameter(reader);
                if ((status & 0x02) != 0)
                {
                    // A null Value is sent as "use the default", which sp_executesql has none of.
                    reply.Error(8178, "The parameterized query expects the parameter '" + name + "', which was not supplied.");
                    reply.Done(0xFE, DoneError, 0, 0);
                    return;
                }
                if (index == 0)
                    sql = (string)value;
                else if (index > 1)
                    parameters[name] = value;
            }
            Execute(sql, parameters, true, reply);
        }

        private static object ReadParameter(BinaryReader reader)
        {
            byte type = reader.ReadByte();
            switch (type)
            {
                case 0x26: case 0x68: case 0x6F:
                    {
                        reader.ReadByte();
                        int length = reader.ReadByte();
                        if (length == 0)
                            return DBNull.Value;
                        byte[] data = reader.ReadBytes(length);
                        if (type == 0x68)
                            return data[0] != 0 ? 1L : 0L;
                        if (type == 0x6F)
                            return ReadDateTime(data).ToString(DateFormat, CultureInfo.InvariantCulture);
                        return length == 1 ? data[0] : length == 2 ? BitConverter.ToInt16(data, 0)
                            : length == 4 ? BitConverter.ToInt32(data, 0) : BitConverter.ToInt64(data, 0);
                    }
                case 0xE7: case 0xA7:
                    {
                        int maxLength = reader.ReadUInt16();
                        Encoding encoding = TextEncoding(type, reader.ReadBytes(5));
                        byte[] data;
                        if (maxLength == 0xFFFF)
                            data = ReadPartiallyLengthPrefixed(reader);
                        else
                        {
                            int length = reader.ReadUInt16();
                            data = length == 0xFFFF ? null : reader.ReadBytes(length);
                        }
                        return data == null ? (object)DBNull.Value : encoding.GetString(data);
                    }
                case 0x63:
                    {
                        reader.ReadInt32();
                        Encoding encoding = TextEncoding(type, reader.ReadBytes(5));
                        int length = reader.ReadInt32();
                        return length < 0 ? (object)DBNull.Value : encoding.GetString(reader.ReadBytes(length));
                    }
                default:
                    // Any type outside these few throws, and Run then ends the connection instead
                    // of sending back an error token.
                    throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
            }
        }

        private static byte[] ReadPartiallyLengthPrefixed(BinaryReader reader)
        {
            if (reader.ReadUInt64() == ulong.MaxValue)
                return null;
            var data = new MemoryStream();
            for (int length; (length = reader.ReadInt32()) != 0; )
                data.Write(reader.ReadBytes(length), 0, length);
            return data.ToArray();
        }

        /// <summary>Unicode types are UTF-16; the others use the code page of their collation.</summary>
        private static Encoding TextEncoding(byte type, byte[] collation)
        {
            if (type == 0xE7 || type == 0x63)
                return Encoding.Unicode;
            if (collation[4] != 0)
                return Encoding.GetEncoding(1252);
            int lcid = collation[0] | collation[1] << 8 | (collation[2] & 0x0F) << 16;
            return Encoding.GetEncoding(new CultureInfo(lcid).TextInfo.ANSICodePage);
        }

        /// <summary>Days since 1900-01-01, then three hundredths of a second since midnight.</summary>
        private static DateTime ReadDateTime(byte[] data)
        {
            return Epoch.AddDays(BitConverter.ToInt32(data, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(data, 4) * 10 / 3.0));
        }

        private void Execute(string sql, Dictionary<string, object> parameters, bool rpc, TokenWriter reply)
        {
            byte done = (byte)(rpc ? 0xFF : 0xFD);
            bool failed = false;
            string current = sql;
            try
            {
                foreach (var statement in SqlTranslator.Translate(sql))
                {
                    current = statement.Sql;
                    Run(statement, parameters, done, reply);
                }
            }
            catch (Exception ex)
            {
                // The statement fails with an error the client raises as a SqlException.
                Console.Error.WriteLine("{0}\n  in: {1}", ex.Message, current);
                // Every failure carries number 50000 and the exception's own message, not the
                // error number SQL Server would give, so a client checking SqlException.Number
                // only ever sees 50000.
                reply.Error(50000, ex.Message);
                reply.Done(done, DoneMore | DoneError, 0, 0);
                failed = true;
            }
            if (rpc)
            {
                reply.Token(0x79, BitConverter.GetBytes(failed ? 1 : 0), false);
                reply.Done(0xFE, (ushort)(failed ? DoneError : 0), 0xE0, 0);
            }
            else
                reply.EndBatch();
        }

        private void Run(Statement statement, Dictionary<string, object> parameters, byte done, TokenWriter reply)
        {
            using (var command = db.CreateCommand())
            {
                command.CommandText = statement.Sql;
                object value;
                foreach (var name in statement.Parameters)
                    if (parameters != null && parameters.TryGetValue(name, out value))
                        command.Parameters.AddWithValue(name, value);
                using (var reader = command.ExecuteReader())
                {
                    if (reader.FieldCount == 0)
                    {
                        ushort code = (ushort)(statement.Verb == "INSERT" ? 0xC3 : statement.Verb == "UPDATE" ? 0xC5 : statement.Verb == "DELETE" ? 0xC4 : 0);
                        reply.Done(done, (ushort)(DoneMore | (code != 0 ? DoneCount : 0)), code, code != 0 ? reader.RecordsAffected : 0);
                        return;
                    }
                    var rows = new List<object[]>();
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                    var kinds = new ColumnKind[reader.FieldCount];
                    var columns = new TokenWriter();
                    columns.Write((ushort)kinds.Length);
                    for (int i = 0; i < kinds.Length; i++)
                    {
                        string name = reader.GetName(i);
                        kinds[i] = Kind(reader.GetDataTypeName(i), name, rows, i);
                        columns.Write(0);
                        columns.Write((ushort)0x0009);
                        columns.TypeInfo(kinds[i], Collation);
                        // An expression without an alias has no name, as under SQL Server.
                        columns.BVarChar(name.IndexOf('(') >= 0 || name.IndexOf(' ') >= 0 ? "" : name);
                    }
                    reply.Token(0x81, columns.ToArray(), false);
                    foreach (var row in rows)
                    {
                        reply.Write((byte)0xD1);
                        for (int i = 0; i < kinds.Length; i++)
                            reply.Value(kinds[i], row[i]);
                    }
                    reply.Done(done, DoneMore | DoneCount, 0xC1, rows.Count);
                }
            }
        }

        /// <summary>
        /// A column's type comes from its declaration; an expression takes the type of its values,
        /// but for @@IDENTITY, which is numeric(38,0) as under SQL Server.
        /// </summary>
        private static ColumnKind Kind(string declared, string name, List<object[]> rows, int column)
        {
            string type = (declared ?? "").ToUpperInvariant();
            if (name.Equals("last_insert_rowid()", StringComparison.OrdinalIgnoreCase)) return ColumnKind.Numeric;
            if (type.Contains("INT")) return ColumnKind.Int;
            if (type.StartsWith("BIT")) return ColumnKind.Bit;
            if (type.Contains("DATE")) return ColumnKind.DateTime;
            if (type.Contains("CHAR") || type.Contains("TEXT")) return ColumnKind.NVarChar;
            foreach (var row in rows)
            {
                object value = row[column];
                if (value is long || value is int) return ColumnKind.Int;
                if (value != null && value != DBNull.Value) return ColumnKind.NVarChar;
            }
            return ColumnKind.NVarChar;
        }

        /// <summary>Builds the tokens of one reply, little-endian.</summary>
        class TokenWriter : BinaryWriter
        {
            long lastDone = -1;

            public TokenWriter() : base(new MemoryStream()) { }

            public byte[] ToArray()
            {
                return ((MemoryStream)BaseStream).ToArray();
            }

            public void BVarChar(string text)
            {
                Write((byte)text.Length);
                Write(Encoding.Unicode.GetBytes(text));
            }

            public void Token(byte token, byte[] body, bool withLength = true)
            {
                Write(token);
                if (withLength)
                    Write((ushort)body.Length);
                Write(body);
            }

            public void EnvChange(byte type, string newValue, string oldValue)
            {
                var body = new TokenWriter();
                body.Write(type);
                body.BVarChar(newValue);
                body.BVarChar(oldValue);
                Token(0xE3, body.ToArray());
            }

            public void EnvChange(byte type, byte[] newValue, byte[] oldValue)
            {
                var body = new TokenWriter();
                body.Write(type);
                body.Write((byte)newValue.Length);
                body.Write(newValue);
                body.Write((byte)oldValue.Length);
                body.Write(oldValue);
                Token(0xE3, body.ToArray());
            }

            public void Error(int number, string message)
            {
                var body = new TokenWriter();
                body.Write(number);
                body.Write((byte)1);
                body.Write((byte)16);
                body.Write((ushort)message.Length);
                body.Write(Encoding.Unicode.GetBytes(message));
                // The server name in every error is fixed as StandIn, the procedure name as empty,
                // and the line number as 1.
                body.BVarChar("StandIn");
                body.BVarChar("");
                body.Write(1);
                Token(0xAA, body.ToArray());
            }

            public void Done(byte token, ushort status, ushort command, long count)
            {
                Write(token);
                lastDone = BaseStream.Position;
                Write(status);
                Write(command);
                Write(count);
            }

            /// <summary>The batch's last DONE says that nothing more follows.</summary>
            public void EndBatch()
            {
                if (lastDone < 0)
                {
                    Done(0xFD, 0, 0, 0);
                    return;
                }
                BaseStream.Position = lastDone;
                var status = new byte[2];
                BaseStream.Read(status, 0, 2);
                BaseStream.Position = lastDone;
                Write((ushort)((status[0] | status[1] << 8) & ~DoneMore));
                BaseStream.Position = BaseStream.Length;
            }

            public void TypeInfo(ColumnKind kind, byte[] collation)
            {
                switch (kind)
                {
                    case ColumnKind.Int: Write(new byte[] { 0x26, 4 }); break;
                    case ColumnKind.Bit: Write(new byte[] { 0x68, 1 }); break;
                    case ColumnKind.DateTime: Write(new byte[] { 0x6F, 8 }); break;
                    case ColumnKind.Numeric: Write(new byte[] { 0x6A, 17, 38, 0 }); break;
                    default: Write(new byte[] { 0xE7, 0x40, 0x1F }); Write(collation); break;
                }
            }

            public void Value(ColumnKind kind, object value)
            {
                if (value == null || value == DBNull.Value)
                {
                    if (kind == ColumnKind.NVarChar) Write(ushort.MaxValue);
                    else Write((byte)0);
                    return;
                }
                switch (kind)
                {
                    case ColumnKind.Int:
                        Write((byte)4);
                        Write(Convert.ToInt32(value));
                        break;
                    case ColumnKind.Bit:
                        Write((byte)1);
                        Write((byte)(Convert.ToBoolean(value) ? 1 : 0));
                        break;
                    case ColumnKind.Numeric:
                        long number = Convert.ToInt64(value);
                        Write((byte)17);
                        Write((byte)(number < 0 ? 0 : 1));
                        Write(Math.Abs(number));
                        Write(0L);
                        break;
                    case ColumnKind.DateTime:
                        DateTime time = value is DateTime ? (DateTime)value
                            : DateTime.ParseExact((string)value, DateFormat, CultureInfo.InvariantCulture);
                        int ticks = (int)Math.Round(time.TimeOfDay.TotalMilliseconds * 0.3);
                        Write((byte)8);
                        Write((time.Date - Epoch).Days);
                        Write(ticks);
                        break;
                    default:
                        byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                        Write((ushort)text.Length);
                        Write(text);
                        break;
                }
            }
        }
    }
}
