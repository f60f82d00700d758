// Stand-in for SQL Server, which cannot run here: a small TDS (SQL Server wire protocol) listener on
// 127.0.0.1 that hands every call of the site's System.Data.SqlClient to PostgreSQL through Npgsql.
// Only what the site's calls use: PRELOGIN (no encryption), LOGIN7 (credentials not checked),
// RPC by procedure name, RPC sp_executesql, SQL batch; no transactions, MARS or attention.
//
// Conventions of the mapping, which the database file (App_Data/FileSharing.sql) keeps to:
// - RPC "spName": SELECT * FROM spname(param => @param, ...), each parameter's name lower-cased, without
//   '@' and trimmed; OUTPUT parameters are not passed, they are read back from the result.
// - sp_executesql and SQL batches: the statement text, its @parameters passed by name, with two T-SQL
//   forms the site sends translated: convert(varchar(N), expr, 101) (mm/dd/yyyy) becomes
//   to_char(expr, 'MM/DD/YYYY'), and a number that starts a word and runs into a letter (1=1and)
//   gets a blank after it (outside string literals; a digit inside a name, as in md5hash, stays).
// - Values go to PostgreSQL untyped (as text), but datetime (as timestamp) and binary (as bytea).
// - Columns of a function's result that are not sent as a row set, but read from its first row:
//   "rowsaffected" is the rows-affected count that ExecuteNonQuery returns; "return" the procedure's
//   return status (RETURNSTATUS, else 0); a column named as an OUTPUT parameter is that parameter's value.
// - A function returning SETOF refcursor: each cursor is fetched and sent as a row set, in order.
// - A PostgreSQL error comes back as an ERROR token carrying its message.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Npgsql;
using NpgsqlTypes;

/// <summary>
/// Accepts TDS connections on the loopback port given as the first argument and runs a Session for
/// each on a pool task, with its own PostgreSQL connection from the second argument. A Session
/// reads each client message (joined from its packets), clears the output buffer, writes the reply
/// tokens into it through w, and then sends it as response packets. Batches and RPCs go through
/// Execute, which runs the text in PostgreSQL, collects the row sets as ResultSet objects and
/// strips out the special columns. It then writes column metadata, rows, DONE tokens, the return
/// status and the output parameters.
/// </summary>
class Program
{
    // args: port, PostgreSQL connection string
    static void Main(string[] args)
    {
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + args[0]);
        while (true)
        {
            var client = listener.AcceptTcpClient();
            Task.Run(() => new Session(client, args[1]).Run());
        }
    }
}

class Param
{
    public string Name;
    public bool Output;
    public object Value;
}

class ResultSet
{
    public List<string> Names = new List<string>();
    public List<Type> Types = new List<Type>();
    public List<object[]> Rows = new List<object[]>();
    public List<int> Scales = new List<int>(); // of decimal columns: the largest scale of their values
}

class Session
{
    const int PacketSize = 4096;
    readonly TcpClient client;
    readonly string pgConnection;
    Stream stream;
    readonly MemoryStream output = new MemoryStream();
    BinaryWriter w;

    public Session(TcpClient client, string pgConnection)
    {
        this.client = client;
        this.pgConnection = pgConnection;
        w = new BinaryWriter(output, Encoding.Unicode);
    }

    public void Run()
    {
        try
        {
            using (client)
            using (var db = new NpgsqlConnection(pgConnection))
            {
                stream = client.GetStream();
                db.Open();
                byte type;
                byte[] message;
                while ((message = ReadMessage(out type)) != null)
                {
                    output.SetLength(0);
                    if (type == 0x12) PreLogin();
                    else if (type == 0x10) Login();
                    else if (type == 0x01) Execute(db, Translate(Encoding.Unicode.GetString(message, AllHeaders(message), message.Length - AllHeaders(message))), new List<Param>(), null);
                    else if (type == 0x03) Rpc(db, message);
                    else { Error("unsupported TDS message " + type); Done(0xFD, 0x02, 0, 0); }
                    Send();
                }
            }
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e);
        }
    }

    // ---- packets
    byte[] ReadMessage(out byte type)
    {
        var message = new MemoryStream();
        var header = new byte[8];
        type = 0;
        while (true)
        {
            if (!ReadFully(header)) return null;
            type = header[0];
            var body = new byte[((header[2] << 8) | header[3]) - 8];
            if (!ReadFully(body)) return null;
            message.Write(body, 0, body.Length);
            if ((header[1] & 1) == 1) return message.ToArray();
        }
    }

    bool ReadFully(byte[] buffer)
    {
        int read = 0, n;
        while (read < buffer.Length)
        {
            if ((n = stream.Read(buffer, read, buffer.Length - read)) == 0) return false;
            read += n;
        }
        return true;
    }

    void Send()
    {
        byte[] data = output.ToArray();
        int offset = 0;
        byte packetId = 1;
        do
        {
            int length = Math.Min(PacketSize - 8, data.Length - offset);
            bool last = offset + length == data.Length;
            stream.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, packetId++, 0 }, 0, 8);
            stream.Write(data, offset, length);
            offset += length;
        } while (offset < data.Length);
        stream.Flush();
    }

    // ---- login
    void PreLogin()
    {
        // options VERSION, ENCRYPTION (NOT_SUP), INSTOPT, THREADID, MARS; then their data
        byte[][] data = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
        int offset = data.Length * 5 + 1;
        for (int i = 0; i < data.Length; i++)
        {
            w.Write((byte)i);
            WriteBigEndian((ushort)offset);
            WriteBigEndian((ushort)data[i].Length);
            offset += data[i].Length;
        }
        w.Write((byte)0xFF);
        foreach (var d in data) w.Write(d);
    }

    void Login()
    {
        // The database named in LOGIN7 is never read, so the client is always told it is in
        // FileSharing, whereas SQL Server opens the database the login asks for.
        EnvChange(1, "FileSharing", "master");
        w.Write((byte)0xE3); w.Write((ushort)8); w.Write((byte)7); w.Write((byte)5);
        w.Write(Collation); w.Write((byte)0);
        EnvChange(4, PacketSize.ToString(), PacketSize.ToString());
        string program = "Microsoft SQL Server";
        w.Write((byte)0xAD); w.Write((ushort)(1 + 4 + 1 + program.Length * 2 + 4));
        w.Write((byte)1); w.Write(new byte[] { 0x74, 0, 0, 4 });
        BVarChar(program);
        w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
        Done(0xFD, 0, 0, 0);
    }

    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    void EnvChange(byte type, string newValue, string oldValue)
    {
        w.Write((byte)0xE3); w.Write((ushort)(3 + 2 * (newValue.Length + oldValue.Length)));
        w.Write(type); BVarChar(newValue); BVarChar(oldValue);
    }

    // ---- requests
    static int AllHeaders(byte[] m)
    {
        return BitConverter.ToInt32(m, 0);
    }

    void Rpc(NpgsqlConnection db, byte[] m)
    {
        int p = AllHeaders(m);
        int nameLength = BitConverter.ToUInt16(m, p);
        p += 2;
        string name;
        if (nameLength == 0xFFFF)
        {
            name = BitConverter.ToUInt16(m, p) == 10 ? "sp_executesql" : "procid " + BitConverter.ToUInt16(m, p);
            p += 2;
        }
        else
        {
            name = Encoding.Unicode.GetString(m, p, nameLength * 2);
            p += nameLength * 2;
        }
        p += 2; // option flags
        var ps = new List<Param>();
        while (p < m.Length && m[p] != 0x80 && m[p] != 0xFF)
        {
            var param = new Param();
            int length = m[p++];
            param.Name = Encoding.Unicode.GetString(m, p, length * 2);
            p += length * 2;
            param.Output = (m[p++] & 1) == 1;
            param.Value = ReadValue(m, ref p);
            ps.Add(param);
        }
        if (name == "sp_executesql")
            Execute(db, Translate((string)ps[0].Value), ps.Skip(2).ToList(), name);
        else
            Execute(db, "SELECT * FROM " + name.ToLowerInvariant() + "(" + string.Join(", ", ps.Where(x => !x.Output).Select(x => Key(x.Name) + " => @" + Key(x.Name))) + ")", ps, name);
    }

    // T-SQL forms that PostgreSQL reads otherwise (see the conventions at the top)
    static string Translate(string sql)
    {
        sql = Regex.Replace(sql, @"convert\s*\(\s*varchar\s*\(\s*\d+\s*\)\s*,\s*([^,()]+?)\s*,\s*101\s*\)", "to_char($1, 'MM/DD/YYYY')", RegexOptions.IgnoreCase);
        return Regex.Replace(sql, @"'(?:[^']|'')*'|\b\d+(?=[A-Za-z_])", m => m.Value[0] == '\'' ? m.Value : m.Value + " ");
    }

    static string Key(string name)
    {
        return name.Trim().TrimStart('@').ToLowerInvariant();
    }

    static object ReadValue(byte[] m, ref int p)
    {
        byte type = m[p++];
        switch (type)
        {
            case 0x26: case 0x6F: // INTN, DATETIMN
                {
                    p++;
                    int length = m[p++];
                    int at = p;
                    p += length;
                    if (length == 0) return null;
                    if (type == 0x6F)
                        return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(m, at)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(m, at + 4) / 0.3));
                    return length == 1 ? m[at] : length == 2 ? BitConverter.ToInt16(m, at) : length == 4 ? BitConverter.ToInt32(m, at) : (object)BitConverter.ToInt64(m, at);
                }
            case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD: // (n)varchar, (n)char, varbinary, binary
                {
                    bool max = BitConverter.ToUInt16(m, p) == 0xFFFF;
                    p += 2;
                    if (type != 0xA5 && type != 0xAD) p += 5; // collation
                    byte[] bytes;
                    if (max)
                    {
                        if (BitConverter.ToUInt64(m, p) == ulong.MaxValue) { p += 8; return null; }
                        p += 8;
                        var all = new MemoryStream();
                        int chunk;
                        while ((chunk = BitConverter.ToInt32(m, p)) != 0)
                        {
                            all.Write(m, p + 4, chunk);
                            p += 4 + chunk;
                        }
                        p += 4;
                        bytes = all.ToArray();
                    }
                    else
                    {
                        int length = BitConverter.ToUInt16(m, p);
                        p += 2;
                        if (length == 0xFFFF) return null;
                        bytes = m.Skip(p).Take(length).ToArray();
                        p += length;
                    }
                    if (type == 0xA5 || type == 0xAD) return bytes;
                    return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(bytes) : Encoding.Latin1.GetString(bytes);
                }
            default:
                // An unlisted parameter type throws here, before Execute's error handling, so
                // Run's catch closes the whole connection. SQL Server would accept the type, but
                // here the client only sees the connection drop.
                throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
        }
    }

    // ---- execution
    void Execute(NpgsqlConnection db, string sql, List<Param> ps, string procedure)
    {
        var sets = new List<ResultSet>();
        long rowsAffected = -1;
        int returnStatus = 0;
        var outputs = ps.Where(x => x.Output).ToList();
        try
        {
            // Each request runs in one PostgreSQL transaction, so an error undoes every earlier
            // statement of the same batch. SQL Server in autocommit mode keeps each statement that
            // completed.
            using (var tx = db.BeginTransaction())
            {
                var cmd = new NpgsqlCommand(sql, db, tx);
                foreach (var x in ps.Where(x => !x.Output))
                {
                    var np = new NpgsqlParameter(Key(x.Name), x.Value ?? DBNull.Value);
                    np.NpgsqlDbType = x.Value is byte[] ? NpgsqlDbType.Bytea : x.Value is DateTime ? NpgsqlDbType.Timestamp : NpgsqlDbType.Unknown;
                    if (np.NpgsqlDbType == NpgsqlDbType.Unknown && x.Value != null) np.Value = Convert.ToString(x.Value, System.Globalization.CultureInfo.InvariantCulture);
                    cmd.Parameters.Add(np);
                }
                var cursors = new List<string>();
                using (var reader = cmd.ExecuteReader())
                {
                    do
                    {
                        if (reader.FieldCount == 0) { rowsAffected = Math.Max(rowsAffected, 0) + reader.RecordsAffected; continue; }
                        if (reader.FieldCount == 1 && reader.GetDataTypeName(0) == "refcursor")
                        {
                            while (reader.Read()) cursors.Add(reader.GetString(0));
                            continue;
                        }
                        sets.Add(Read(reader));
                    } while (reader.NextResult());
                }
                foreach (var cursor in cursors)
                    using (var reader = new NpgsqlCommand("FETCH ALL FROM \"" + cursor.Replace("\"", "\"\"") + "\"", db, tx).ExecuteReader())
                        sets.Add(Read(reader));
                tx.Commit();
            }
            // the special columns of the conventions above
            foreach (var set in sets)
            {
                for (int i = set.Names.Count - 1; i >= 0; i--)
                {
                    string column = set.Names[i];
                    object first = set.Rows.Count > 0 ? set.Rows[0][i] : null;
                    var output = outputs.FirstOrDefault(o => Key(o.Name) == column);
                    if (column == "rowsaffected") rowsAffected = Math.Max(rowsAffected, 0) + Convert.ToInt64(first ?? 0);
                    else if (column == "return") returnStatus = Convert.ToInt32(first ?? 0);
                    else if (output != null) output.Value = first;
                    else continue;
                    set.Names.RemoveAt(i);
                    set.Types.RemoveAt(i);
                    set.Scales.RemoveAt(i);
                    for (int r = 0; r < set.Rows.Count; r++) set.Rows[r] = set.Rows[r].Where((v, k) => k != i).ToArray();
                }
            }
            sets.RemoveAll(s => s.Names.Count == 0);
        }
        catch (Exception e)
        {
            Error(e is PostgresException pe ? pe.MessageText : e.Message);
            Done(procedure == null ? (byte)0xFD : (byte)0xFE, 0x02, 0, 0);
            return;
        }
        byte done = procedure == null ? (byte)0xFD : (byte)0xFF; // DONE for a batch, DONEINPROC in a procedure
        for (int i = 0; i < sets.Count; i++)
        {
            ColumnMetadata(sets[i]);
            foreach (var row in sets[i].Rows)
            {
                w.Write((byte)0xD1);
                for (int c = 0; c < row.Length; c++) WriteValue(sets[i].Types[c], row[c], sets[i].Scales[c]);
            }
            bool more = procedure != null || i < sets.Count - 1 || rowsAffected >= 0;
            Done(done, (ushort)(0x10 | (more ? 1 : 0)), 0xC1, sets[i].Rows.Count);
        }
        if (rowsAffected >= 0) Done(done, (ushort)(0x10 | (procedure != null ? 1 : 0)), 0xC3, rowsAffected);
        if (procedure == null)
        {
            if (sets.Count == 0 && rowsAffected < 0) Done(0xFD, 0, 0, 0);
            return;
        }
        w.Write((byte)0x79); w.Write(returnStatus);
        for (int i = 0; i < outputs.Count; i++)
        {
            w.Write((byte)0xAC); w.Write((ushort)i);
            BVarChar(outputs[i].Name);
            w.Write((byte)1); w.Write(0); w.Write((ushort)1);
            var type = outputs[i].Value?.GetType() ?? typeof(string);
            TypeInfo(type, Scale(outputs[i].Value));
            WriteValue(type, outputs[i].Value, Scale(outputs[i].Value));
        }
        Done(0xFE, 0, 0, 0);
    }

    static ResultSet Read(NpgsqlDataReader reader)
    {
        var set = new ResultSet();
        for (int i = 0; i < reader.FieldCount; i++)
        {
            set.Names.Add(reader.GetName(i));
            set.Types.Add(reader.GetFieldType(i));
        }
        while (reader.Read())
        {
            var row = new object[reader.FieldCount];
            for (int i = 0; i < row.Length; i++) row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
            set.Rows.Add(row);
        }
        for (int i = 0; i < reader.FieldCount; i++) set.Scales.Add(set.Rows.Select(r => Scale(r[i])).DefaultIfEmpty(0).Max());
        return set;
    }

    // ---- tokens
    void ColumnMetadata(ResultSet set)
    {
        w.Write((byte)0x81); w.Write((ushort)set.Names.Count);
        for (int c = 0; c < set.Names.Count; c++)
        {
            // Every column is declared nullable with user type 0, whatever the PostgreSQL column
            // allows.
            w.Write(0); w.Write((ushort)1); // user type, flags (nullable)
            TypeInfo(set.Types[c], set.Scales[c]);
            BVarChar(set.Names[c]);
        }
    }

    static int Scale(object value)
    {
        return value is decimal d ? (decimal.GetBits(d)[3] >> 16) & 0xFF : 0;
    }

    void TypeInfo(Type t, int scale)
    {
        // short and byte columns go out as 4-byte int, so the client reads them as Int32, where
        // SQL Server would send smallint or tinyint.
        if (t == typeof(int) || t == typeof(short) || t == typeof(byte)) { w.Write((byte)0x26); w.Write((byte)4); }
        else if (t == typeof(long)) { w.Write((byte)0x26); w.Write((byte)8); }
        else if (t == typeof(decimal)) { w.Write((byte)0x6A); w.Write((byte)17); w.Write((byte)38); w.Write((byte)scale); }
        else if (t == typeof(DateTime)) { w.Write((byte)0x6F); w.Write((byte)8); }
        else if (t == typeof(byte[])) { w.Write((byte)0xA5); w.Write((ushort)0xFFFF); }
        else { w.Write((byte)0xE7); w.Write((ushort)0xFFFF); w.Write(Collation); }
    }

    void WriteValue(Type t, object v, int scale)
    {
        if (t == typeof(byte[]) || TypeIsString(t))
        {
            if (v == null) { w.Write(ulong.MaxValue); return; }
            byte[] bytes = v as byte[] ?? Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
            w.Write((ulong)bytes.Length);
            if (bytes.Length > 0) { w.Write(bytes.Length); w.Write(bytes); }
            w.Write(0);
            return;
        }
        if (v == null) { w.Write((byte)0); return; }
        if (t == typeof(long)) { w.Write((byte)8); w.Write(Convert.ToInt64(v)); }
        else if (t == typeof(decimal))
        {
            decimal d = (decimal)v;
            var magnitude = new byte[16];
            BigInteger.Abs(new BigInteger(d * (decimal)Math.Pow(10, scale))).ToByteArray().CopyTo(magnitude, 0);
            w.Write((byte)17); w.Write((byte)(d < 0 ? 0 : 1)); w.Write(magnitude);
        }
        else if (t == typeof(DateTime))
        {
            DateTime dt = (DateTime)v;
            w.Write((byte)8);
            w.Write((int)(dt.Date - new DateTime(1900, 1, 1)).TotalDays);
            w.Write((uint)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3));
        }
        else { w.Write((byte)4); w.Write(Convert.ToInt32(v)); }
    }

    static bool TypeIsString(Type t)
    {
        return !(t == typeof(int) || t == typeof(short) || t == typeof(byte) || t == typeof(long) || t == typeof(decimal)
            || t == typeof(DateTime) || t == typeof(byte[]));
    }

    void Done(byte token, ushort status, ushort command, long count)
    {
        w.Write(token); w.Write(status); w.Write(command); w.Write(count);
    }

    void Error(string message)
    {
        string server = "FileSharing";
        w.Write((byte)0xAA);
        w.Write((ushort)(4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + 4));
        // Every error carries number 50000, state 1 and severity 16, so SqlException.Number never
        // shows the error's own number as it would from SQL Server.
        w.Write(50000); w.Write((byte)1); w.Write((byte)16);
        w.Write((ushort)message.Length); w.Write(Encoding.Unicode.GetBytes(message));
        BVarChar(server);
        w.Write((byte)0);
        w.Write(1);
    }

    void BVarChar(string s)
    {
        w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s));
    }

    void WriteBigEndian(ushort v)
    {
        w.Write((byte)(v >> 8)); w.Write((byte)v);
    }
}
