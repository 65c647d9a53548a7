// Stand-in for SQL Server: a TDS listener on 127.0.0.1 that Mono's System.Data.SqlClient logs in to,
// answering each SELECT from a small catalog held in SQLite (seeded from catalog.sql). Statements it
// can't evaluate (DBCC, CREATE CONTRACT ...) get an error token saying so.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace SSMSStubs
{
    /// <summary>
    /// The catalog: one attached SQLite schema per database, catalog view sys.X as table sys_X.
    /// </summary>
    public class Catalog
    {
        readonly SqliteConnection _db = new SqliteConnection("Data Source=:memory:");
        public readonly List<string> Databases = new List<string>();

        public Catalog(string szSeedFile)
        {
            string szSeed = File.ReadAllText(szSeedFile);
            string szDbTables = Section(szSeed, "-- @database-tables"), szServerTables = Section(szSeed, "-- @server-tables");
            _db.Open();
            foreach (string szName in Regex.Match(szSeed, @"-- @databases (.*)").Groups[1].Value.Trim().Split('|'))
            {
                Run("ATTACH ':memory:' AS " + Quote(szName));
                Run(szDbTables.Replace("CREATE TABLE ", "CREATE TABLE " + Quote(szName) + "."));
                if (Databases.Count == 0)
                    Run(szServerTables.Replace("CREATE TABLE ", "CREATE TABLE master."));
                Databases.Add(szName);
                SqliteCommand cmd = new SqliteCommand("INSERT INTO master.sys_sysdatabases VALUES (@name, @dbid)", _db);
                cmd.Parameters.AddWithValue("@name", szName);
                cmd.Parameters.AddWithValue("@dbid", Databases.Count);
                cmd.ExecuteNonQuery();
            }
            Run(Section(szSeed, "-- @rows"));
        }

        static string Section(string szText, string szMark)
        {
            int iStart = szText.IndexOf('\n', szText.IndexOf(szMark));
            int iEnd = szText.IndexOf("\n-- @", iStart);
            return szText.Substring(iStart, (iEnd < 0 ? szText.Length : iEnd) - iStart);
        }

        public static string Quote(string szName)
        {
            return "\"" + szName.Replace("\"", "\"\"") + "\"";
        }

        void Run(string szSql)
        {
            new SqliteCommand(szSql, _db).ExecuteNonQuery();
        }

        /// <summary>
        /// Runs a query as SQLite reads it, with values as parameters (name, value pairs).
        /// </summary>
        public List<object[]> Query(string szSql, params object[] parameters)
        {
            List<object[]> rows = new List<object[]>();
            lock (_db)
            {
                SqliteCommand cmd = new SqliteCommand(szSql, _db);
                for (int i = 0; i < parameters.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)parameters[i], parameters[i + 1]);
                using (SqliteDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        object[] row = new object[rdr.FieldCount];
                        rdr.GetValues(row);
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        /// <summary>
        /// Rewrites what SQLite can't read as SQL Server writes it: [db].sys.X, db..X, bare sys.X
        /// (the current database, or master for server-wide views) and IsNull.
        /// </summary>
        public string Rewrite(string szSql, string szCurrentDb)
        {
            szSql = Regex.Replace(szSql, @"(\[(?:[^\]]|\]\])*\]|\w+)\s*\.\s*(?:sys|dbo)?\s*\.\s*(\w+)",
                m => Quote(Unbracket(m.Groups[1].Value)) + ".sys_" + m.Groups[2].Value);
            szSql = Regex.Replace(szSql, @"(?<![\w.""])sys\.(\w+)", m =>
            {
                bool bInCurrent = Query("SELECT 1 FROM " + Quote(szCurrentDb) + ".sqlite_master WHERE name = @name", "@name", "sys_" + m.Groups[1].Value).Count > 0;
                return Quote(bInCurrent ? szCurrentDb : "master") + ".sys_" + m.Groups[1].Value;
            });
            return Regex.Replace(szSql, @"\bIsNull\s*\(", "ifnull(", RegexOptions.IgnoreCase);
        }

        public static string Unbracket(string szName)
        {
            return szName.StartsWith("[") ? szName.Substring(1, szName.Length - 2).Replace("]]", "]") : szName;
        }

        /// <summary>
        /// Runs one SELECT; each column's type comes from its declared type, else from its values.
        /// </summary>
        public List<object[]> Select(string szSql, out string[] names, out string[] types)
        {
            lock (_db)
            {
                using (SqliteDataReader rdr = new SqliteCommand(szSql, _db).ExecuteReader())
                {
                    names = new string[rdr.FieldCount];
                    types = new string[rdr.FieldCount];
                    for (int i = 0; i < rdr.FieldCount; i++)
                    {
                        names[i] = rdr.GetName(i);
                        types[i] = (rdr.GetDataTypeName(i) ?? "").ToUpper();
                    }
                    List<object[]> rows = new List<object[]>();
                    while (rdr.Read())
                    {
                        object[] row = new object[rdr.FieldCount];
                        rdr.GetValues(row);
                        rows.Add(row);
                    }
                    for (int i = 0; i < types.Length; i++)
                    {
                        if (types[i].Contains("BIT") || types[i].Contains("INT") || types[i].Contains("CHAR"))
                            continue;
                        object first = rows.Find(r => !(r[i] is DBNull))?[i];
                        types[i] = first is long || first is int ? "INT" : "NVARCHAR";
                    }
                    return rows;
                }
            }
        }
    }

    /// <summary>
    /// The TDS listener. Port 0 takes a free port; Port tells which.
    /// </summary>
    public class TdsServer
    {
        readonly TcpListener _listener;
        readonly Catalog _catalog;

        /// <summary>
        /// Milliseconds each batch's answer waits, so that a cancel can be tried.
        /// </summary>
        public int DelayMs;

        public TdsServer(Catalog catalog, int iPort)
        {
            _catalog = catalog;
            _listener = new TcpListener(IPAddress.Loopback, iPort);
            _listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        void Accept()
        {
            while (true)
            {
                TcpClient client = _listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static byte[] ReadMessage(Stream s, out int iType)
        {
            MemoryStream body = new MemoryStream();
            byte[] header = new byte[8];
            iType = -1;
            do
            {
                if (!ReadFull(s, header, 8))
                    return null;
                iType = header[0];
                byte[] part = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadFull(s, part, part.Length))
                    return null;
                body.Write(part, 0, part.Length);
            } while ((header[1] & 0x01) == 0);
            return body.ToArray();
        }

        static bool ReadFull(Stream s, byte[] buf, int iCount)
        {
            for (int iDone = 0, iRead; iDone < iCount; iDone += iRead)
                if ((iRead = s.Read(buf, iDone, iCount - iDone)) <= 0)
                    return false;
            return true;
        }

        static void Send(Stream s, byte[] payload)
        {
            // One tabular-result message, cut into packets of at most 8000 bytes.
            for (int iPos = 0; iPos < payload.Length || iPos == 0; iPos += 7992)
            {
                int iLen = Math.Min(7992, payload.Length - iPos);
                bool bLast = iPos + iLen >= payload.Length;
                byte[] packet = new byte[iLen + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(bLast ? 0x01 : 0x00);
                packet[2] = (byte)((iLen + 8) >> 8);
                packet[3] = (byte)(iLen + 8);
                packet[6] = 1;
                Array.Copy(payload, iPos, packet, 8, iLen);
                s.Write(packet, 0, packet.Length);
                if (bLast)
                    break;
            }
        }

        void Serve(TcpClient client)
        {
            string szDb = "master";
            using (client)
            {
                NetworkStream s = client.GetStream();
                byte[] msg;
                int iType;
                while ((msg = ReadMessage(s, out iType)) != null)
                {
                    if (iType == 0x12)
                        Send(s, new byte[] { 0x01, 0x00, 0x06, 0x00, 0x01, 0xFF, 0x02 });
                    else if (iType == 0x10)
                        Send(s, Login(msg, ref szDb));
                    else if (iType == 0x06)
                        Send(s, Done(0x0020, 0, 0));
                    else if (iType == 0x01)
                    {
                        byte[] reply = Batch(Encoding.Unicode.GetString(msg, BitConverter.ToInt32(msg, 0), msg.Length - BitConverter.ToInt32(msg, 0)), ref szDb);
                        // While the answer is held back, an attention drops it.
                        if (DelayMs > 0 && client.Client.Poll(DelayMs * 1000, SelectMode.SelectRead))
                            continue;
                        Send(s, reply);
                    }
                    else
                        Send(s, Error(50000, "The SQL Server stand-in does not take TDS message type " + iType));
                }
            }
        }

        byte[] Login(byte[] msg, ref string szDb)
        {
            // Unlike SQL Server, the stub accepts every login: only the database name is read from
            // the login message, and the user name and password are never checked. A database
            // missing from the catalog is not refused here, where SQL Server would fail the login.
            int iDbOffset = BitConverter.ToUInt16(msg, 68), iDbLength = BitConverter.ToUInt16(msg, 70);
            if (iDbLength > 0)
                szDb = Encoding.Unicode.GetString(msg, iDbOffset, iDbLength * 2);
            TokenWriter w = new TokenWriter();
            w.EnvChange(1, szDb, "master");
            w.Byte(0xAD);
            int iAt = w.Reserve();
            w.Byte(1);
            w.Bytes(0x74, 0x00, 0x00, 0x04);
            w.BVarChar("SQL Server stand-in");
            w.Bytes(10, 0, 0, 0);
            w.Fill(iAt);
            w.EnvChange(4, "8000", "4096");
            w.Raw(Done(0, 0, 0));
            return w.ToArray();
        }

        byte[] Batch(string szBatch, ref string szDb)
        {
            Match use = Regex.Match(szBatch, @"^\s*USE\s+(\[(?:[^\]]|\]\])*\]|\w+)\s*;?", RegexOptions.IgnoreCase);
            if (use.Success)
            {
                string szNewDb = Catalog.Unbracket(use.Groups[1].Value);
                if (!_catalog.Databases.Contains(szNewDb))
                    return Error(911, "Database '" + szNewDb + "' does not exist.");
                szDb = szNewDb;
                szBatch = szBatch.Substring(use.Length);
            }
            string szStatement = szBatch.Trim();
            if (szStatement.Length == 0)
                return Done(0, 0, 0);
            if (!Regex.IsMatch(szStatement, @"^SELECT\b", RegexOptions.IgnoreCase))
                return Error(50000, "The SQL Server stand-in does not run this statement: " + szStatement.Split('\n')[0].Trim());
            try
            {
                string[] names, types;
                List<object[]> rows = _catalog.Select(_catalog.Rewrite(szStatement, szDb), out names, out types);
                return Rows(names, types, rows);
            }
            catch (SqliteException e)
            {
                return Error(50000, "The SQL Server stand-in could not evaluate the query: " + e.Message);
            }
        }

        static byte[] Rows(string[] names, string[] types, List<object[]> rows)
        {
            TokenWriter w = new TokenWriter();
            w.Byte(0x81);
            w.Short(names.Length);
            for (int i = 0; i < names.Length; i++)
            {
                w.Bytes(0, 0, 0, 0, 0x09, 0x00);
                // Every column goes out as bit, int or nvarchar, whereas SQL Server sends each
                // column's own type, such as bigint or datetime.
                if (types[i].Contains("BIT"))
                    w.Bytes(0x68, 1);
                else if (types[i].Contains("INT"))
                    w.Bytes(0x26, 4);
                else
                    w.Bytes(0xE7, 0x40, 0x1F, 0x09, 0x04, 0xD0, 0x00, 0x34);
                w.BVarChar(names[i]);
            }
            foreach (object[] row in rows)
            {
                w.Byte(0xD1);
                for (int i = 0; i < row.Length; i++)
                {
                    bool bNull = row[i] is DBNull;
                    if (types[i].Contains("BIT"))
                        w.Bytes(bNull ? new byte[] { 0 } : new byte[] { 1, (byte)(Convert.ToInt64(row[i]) != 0 ? 1 : 0) });
                    else if (types[i].Contains("INT"))
                    {
                        w.Byte(bNull ? 0 : 4);
                        if (!bNull)
                            w.Raw(BitConverter.GetBytes(Convert.ToInt32(row[i])));
                    }
                    else if (bNull)
                        w.Short(0xFFFF);
                    else
                    {
                        byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(row[i]));
                        w.Short(text.Length);
                        w.Raw(text);
                    }
                }
            }
            w.Raw(Done(0x0010, 0xC1, rows.Count));
            return w.ToArray();
        }

        static byte[] Error(int iNumber, string szMessage)
        {
            TokenWriter w = new TokenWriter();
            w.Byte(0xAA);
            int iAt = w.Reserve();
            w.Raw(BitConverter.GetBytes(iNumber));
            w.Bytes(1, 16);
            w.Short(szMessage.Length);
            w.Raw(Encoding.Unicode.GetBytes(szMessage));
            w.BVarChar("SQL Server stand-in");
            w.BVarChar("");
            w.Raw(BitConverter.GetBytes(1));
            w.Fill(iAt);
            w.Raw(Done(0x0002, 0, 0));
            return w.ToArray();
        }

        static byte[] Done(int iStatus, int iCurCmd, long lCount)
        {
            TokenWriter w = new TokenWriter();
            w.Byte(0xFD);
            w.Short(iStatus);
            w.Short(iCurCmd);
            w.Raw(BitConverter.GetBytes(lCount));
            return w.ToArray();
        }

        class TokenWriter
        {
            readonly List<byte> _bytes = new List<byte>();
            public void Byte(int b) { _bytes.Add((byte)b); }
            public void Bytes(params byte[] b) { _bytes.AddRange(b); }
            public void Raw(byte[] b) { _bytes.AddRange(b); }
            public void Short(int i) { _bytes.Add((byte)i); _bytes.Add((byte)(i >> 8)); }
            public void BVarChar(string sz) { Byte(sz.Length); Raw(Encoding.Unicode.GetBytes(sz)); }
            public int Reserve() { Short(0); return _bytes.Count; }
            public void Fill(int iAt) { int iLen = _bytes.Count - iAt; _bytes[iAt - 2] = (byte)iLen; _bytes[iAt - 1] = (byte)(iLen >> 8); }
            public byte[] ToArray() { return _bytes.ToArray(); }

            public void EnvChange(int iType, string szNew, string szOld)
            {
                Byte(0xE3);
                int iAt = Reserve();
                Byte(iType);
                BVarChar(szNew);
                BVarChar(szOld);
                Fill(iAt);
            }
        }
    }
}
