// Stand-in for Microsoft SQL Server, which can't be had here: a small TDS 7.4 server over one
// SQLite file. It speaks only as much TDS as System.Data.SqlClient needs for this project's SQL
// (PRELOGIN without encryption, LOGIN7 against its own Logins table, SQL batches, and the RPCs
// sp_executesql, sp_prepexec and sp_execute), whatever database the client asks for.
// Usage: SqlServer [--port 1433] [--db sqlserver.db] [--script file.sql ...]
// The scripts run once, when the SQLite file is created.
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

int port = 1433;
string db = "sqlserver.db";
var scripts = new List<string>();
for (int i = 0; i + 1 < args.Length; i += 2)
{
    if (args[i] == "--port") port = int.Parse(args[i + 1]);
    else if (args[i] == "--db") db = args[i + 1];
    else if (args[i] == "--script") scripts.Add(args[i + 1]);
}

bool fresh = !File.Exists(db);
string connectionString = new SqliteConnectionStringBuilder { DataSource = db }.ToString();
using (var setup = new SqliteConnection(connectionString))
{
    setup.Open();
    var command = setup.CreateCommand();
    command.CommandText = "CREATE TABLE IF NOT EXISTS Logins (Name nvarchar(128) PRIMARY KEY, Password nvarchar(128));" +
                          "CREATE TABLE IF NOT EXISTS RoleMembers (Login nvarchar(128), Role nvarchar(128));";
    command.ExecuteNonQuery();
    foreach (var script in fresh ? scripts : new List<string>())
    {
        command.CommandText = File.ReadAllText(script);
        command.ExecuteNonQuery();
    }
}

var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port + ", database file " + db);
while (true)
{
    var client = listener.AcceptTcpClient();
    _ = Task.Run(() => new Session(client, connectionString).Run());
}

class Session
{
    const byte PRELOGIN = 0x12, LOGIN7 = 0x10, SQLBATCH = 0x01, RPC = 0x03, ATTENTION = 0x06, REPLY = 0x04;
    const ushort DONE_MORE = 0x01, DONE_ERROR = 0x02, DONE_COUNT = 0x10, DONE_ATTN = 0x20;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    readonly TcpClient client;
    readonly NetworkStream stream;
    readonly string connectionString;
    readonly Dictionary<int, string> prepared = new Dictionary<int, string>();
    SqliteConnection sqlite;
    string login;
    int packetSize = 4096;

    public Session(TcpClient client, string connectionString)
    {
        this.client = client;
        this.stream = client.GetStream();
        this.connectionString = connectionString;
    }

    public void Run()
    {
        try
        {
            byte type;
            byte[] message;
            while ((message = ReadMessage(out type)) != null)
            {
                var reply = new Tokens();
                try
                {
                    switch (type)
                    {
                        case PRELOGIN: PreLogin(reply); break;
                        case LOGIN7: if (!Login(message, reply)) { Send(reply); return; } break;
                        case SQLBATCH:
                            int text = SkipHeaders(message);
                            Execute(Encoding.Unicode.GetString(message, text, message.Length - text), new Dictionary<string, object>(), reply, false);
                            break;
                        case RPC: Rpc(message, reply); break;
                        case ATTENTION: reply.Done(0xFD, DONE_ATTN, 0, 0); break;
                        default: throw new NotSupportedException("TDS message " + type + " is not supported by the stand-in.");
                    }
                }
                catch (Exception e) when (!(e is IOException))
                {
                    // What went before the error is dropped; the error ends the reply.
                    reply = new Tokens();
                    // Every failure is reported as error 50000 with severity 16 and the
                    // exception's message, whereas SQL Server sends each error with its own number
                    // and state.
                    reply.Error(50000, e.Message);
                    reply.Done(0xFD, DONE_ERROR, 0, 0);
                }
                Send(reply);
            }
        }
        catch (IOException) { }
        finally
        {
            sqlite?.Dispose();
            client.Close();
        }
    }

    byte[] ReadMessage(out byte type)
    {
        type = 0;
        var message = new MemoryStream();
        var header = new byte[8];
        while (true)
        {
            if (!ReadExactly(header)) return null;
            type = header[0];
            var body = new byte[((header[2] << 8) | header[3]) - 8];
            if (!ReadExactly(body)) return null;
            message.Write(body);
            if ((header[1] & 0x01) != 0) return message.ToArray();
        }
    }

    bool ReadExactly(byte[] buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            int n = stream.Read(buffer, read, buffer.Length - read);
            if (n == 0) return false;
            read += n;
        }
        return true;
    }

    void Send(Tokens reply)
    {
        var data = reply.ToArray();
        int offset = 0, packet = 1;
        do
        {
            int length = Math.Min(packetSize - 8, data.Length - offset);
            bool last = offset + length == data.Length;
            stream.Write(new byte[] { REPLY, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, (byte)packet++, 0 });
            stream.Write(data, offset, length);
            offset += length;
        } while (offset < data.Length);
    }

    static void PreLogin(Tokens reply)
    {
        // VERSION, ENCRYPTION (NOT_SUP), INSTOPT, THREADID, MARS, then the terminator.
        byte[][] options = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
        int offset = options.Length * 5 + 1;
        for (int i = 0; i < options.Length; i++)
        {
            reply.Bytes((byte)i, (byte)(offset >> 8), (byte)offset, 0, (byte)options[i].Length);
            offset += options[i].Length;
        }
        reply.Bytes(0xFF);
        foreach (var option in options) reply.Bytes(option);
    }

    bool Login(byte[] m, Tokens reply)
    {
        packetSize = Math.Clamp(BitConverter.ToInt32(m, 8), 512, 32767);
        string Field(int at) => Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, at), BitConverter.ToUInt16(m, at + 2) * 2);
        string user = Field(40);
        var password = new byte[BitConverter.ToUInt16(m, 46) * 2];
        for (int i = 0; i < password.Length; i++)
        {
            int b = m[BitConverter.ToUInt16(m, 44) + i] ^ 0xA5;
            password[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
        }
        string database = Field(68);
        if (database == "") database = "master";

        sqlite = new SqliteConnection(connectionString);
        sqlite.Open();
        // IS_MEMBER here looks only at the RoleMembers rows for the login and gives 0 for a role
        // it doesn't know. SQL Server also checks the user's Windows groups and database roles,
        // and gives NULL for a group or role that isn't valid.
        sqlite.CreateFunction("IS_MEMBER", (string role) => IsMember(role));
        var check = sqlite.CreateCommand();
        check.CommandText = "SELECT COUNT(*) FROM Logins WHERE Name = @name AND Password = @password";
        check.Parameters.AddWithValue("@name", user);
        check.Parameters.AddWithValue("@password", Encoding.Unicode.GetString(password));
        if ((long)check.ExecuteScalar() == 0)
        {
            reply.Error(18456, "Login failed for user '" + user + "'.", 14);
            reply.Done(0xFD, DONE_ERROR, 0, 0);
            return false;
        }
        login = user;

        // The database the client names is reported back as the current one, but every session
        // works on the same SQLite file. SQL Server would switch to that database, or fail the
        // login if it can't open it.
        reply.EnvChange(1, database, "master");
        reply.Bytes(0xE3, 8, 0, 7, 5).Bytes(Collation).Bytes(0);
        var ack = new Tokens().Bytes(1, 0x74, 0, 0, 4).BVarChar("SQL Server stand-in").Bytes(15, 0, 0x07, 0xD0).ToArray();
        reply.Bytes(0xAD).UInt16(ack.Length).Bytes(ack);
        reply.EnvChange(4, packetSize.ToString(), "4096");
        reply.Done(0xFD, 0, 0, 0);
        return true;
    }

    int IsMember(string role)
    {
        using var command = sqlite.CreateCommand();
        command.CommandText = "SELECT COUNT(*) FROM RoleMembers WHERE Login = @login AND Role = @role";
        command.Parameters.AddWithValue("@login", login);
        command.Parameters.AddWithValue("@role", role);
        return (long)command.ExecuteScalar() > 0 ? 1 : 0;
    }

    static int SkipHeaders(byte[] m) => BitConverter.ToInt32(m, 0);

    void Rpc(byte[] m, Tokens reply)
    {
        var r = new Reader(m, SkipHeaders(m));
        int nameLength = r.UInt16();
        string procedure = nameLength == 0xFFFF ? "#" + r.UInt16() : r.Text(nameLength);
        r.UInt16();
        var values = new List<KeyValuePair<string, object>>();
        while (!r.End)
        {
            string name = r.Text(r.Byte());
            r.Byte();
            values.Add(new KeyValuePair<string, object>(name, r.Value()));
        }
        Dictionary<string, object> Parameters(int from) => values.Skip(from).ToDictionary(v => v.Key, v => v.Value);

        int handle = -1;
        switch (procedure)
        {
            case "#10": case "sp_executesql":
                Execute((string)values[0].Value, Parameters(2), reply, true);
                break;
            case "#13": case "sp_prepexec":
                handle = prepared.Count + 1;
                prepared[handle] = (string)values[2].Value;
                Execute(prepared[handle], Parameters(3), reply, true);
                break;
            case "#12": case "sp_execute":
                Execute(prepared[Convert.ToInt32(values[0].Value)], Parameters(1), reply, true);
                break;
            default:
                throw new NotSupportedException("Could not find stored procedure '" + procedure + "'.");
        }
        reply.Bytes(0x79).Int32(0);
        if (handle > 0)
        {
            reply.Bytes(0xAC).UInt16(0).BVarChar(values[0].Key).Bytes(1).Int32(0).UInt16(0).Bytes(0x26, 4, 4).Int32(handle);
        }
        reply.Done(0xFE, 0, 0xE0, 0);
    }

    void Execute(string sql, Dictionary<string, object> parameters, Tokens reply, bool inProcedure)
    {
        // The text goes to SQLite as it is. T-SQL that SQLite doesn't know, such as TOP, DECLARE
        // or GETDATE(), fails here with error 50000, where SQL Server would run it.
        using var command = sqlite.CreateCommand();
        command.CommandText = sql;
        foreach (var p in parameters) command.Parameters.AddWithValue(p.Key, p.Value ?? DBNull.Value);
        using var reader = command.ExecuteReader();
        do
        {
            if (reader.FieldCount > 0) ResultSet(reader, reply);
        } while (reader.NextResult());
        reply.Done((byte)(inProcedure ? 0xFF : 0xFD), reader.RecordsAffected >= 0 ? DONE_COUNT : (ushort)0, 0, reader.RecordsAffected);
    }

    static void ResultSet(SqliteDataReader reader, Tokens reply)
    {
        var rows = new List<object[]>();
        var types = new string[reader.FieldCount];
        while (reader.Read())
        {
            var row = new object[reader.FieldCount];
            reader.GetValues(row);
            rows.Add(row);
            for (int i = 0; i < row.Length; i++)
            {
                if (types[i] == null && row[i] != DBNull.Value) types[i] = reader.GetDataTypeName(i).ToLowerInvariant();
            }
        }
        reply.Bytes(0x81).UInt16(reader.FieldCount);
        for (int i = 0; i < types.Length; i++)
        {
            types[i] = TdsType(types[i] ?? reader.GetDataTypeName(i).ToLowerInvariant());
            reply.Int32(0).UInt16(0x0009);
            switch (types[i])
            {
                case "int": reply.Bytes(0x26, 4); break;
                case "bigint": reply.Bytes(0x26, 8); break;
                case "float": reply.Bytes(0x6D, 8); break;
                case "datetime": reply.Bytes(0x6F, 8); break;
                default: reply.Bytes(0xE7).UInt16(0xFFFF).Bytes(Collation); break;
            }
            reply.BVarChar(reader.GetName(i));
        }
        foreach (var row in rows)
        {
            reply.Bytes(0xD1);
            for (int i = 0; i < row.Length; i++) reply.Value(types[i], row[i]);
        }
        reply.Done(0xFF, DONE_MORE | DONE_COUNT, 0xC1, rows.Count);
    }

    /// <summary>
    /// Only five column types reach the client. Decimal, numeric and money come as float and bit
    /// comes as nvarchar, so SqlDataReader.GetDecimal or GetBoolean on such a column throws
    /// InvalidCastException, unlike against SQL Server, which sends the declared type.
    /// </summary>
    static string TdsType(string declared)
    {
        if (declared.Contains("bigint")) return "bigint";
        if (declared.Contains("int")) return "int";
        if (declared.Contains("date") || declared.Contains("time")) return "datetime";
        if (declared.Contains("real") || declared.Contains("float") || declared.Contains("double") || declared.Contains("dec") || declared.Contains("num") || declared.Contains("money")) return "float";
        return "nvarchar";
    }
}

class Reader
{
    readonly byte[] m;
    int at;
    public Reader(byte[] m, int at) { this.m = m; this.at = at; }
    public bool End => at >= m.Length;
    public byte Byte() => m[at++];
    public int UInt16() { at += 2; return BitConverter.ToUInt16(m, at - 2); }
    public string Text(int chars) { at += chars * 2; return Encoding.Unicode.GetString(m, at - chars * 2, chars * 2); }
    byte[] Take(int n) { at += n; return m[(at - n)..at]; }

    public object Value()
    {
        byte type = Byte();
        switch (type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F:
                Byte();
                var v = Take(Byte());
                if (v.Length == 0) return null;
                if (type == 0x68) return v[0] != 0;
                if (type == 0x6D) return v.Length == 4 ? BitConverter.ToSingle(v) : BitConverter.ToDouble(v);
                if (type == 0x6F) return v.Length == 4
                    ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(v, 0)).AddMinutes(BitConverter.ToUInt16(v, 2))
                    : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(v, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(v, 4) / 0.3));
                return v.Length switch { 1 => (long)v[0], 2 => BitConverter.ToInt16(v), 4 => BitConverter.ToInt32(v), _ => BitConverter.ToInt64(v) };
            case 0xE7: case 0xEF: case 0xA7: case 0xAF:
                int max = UInt16();
                Take(5);
                var encoding = type == 0xE7 || type == 0xEF ? Encoding.Unicode : Encoding.Latin1;
                if (max != 0xFFFF)
                {
                    int length = UInt16();
                    return length == 0xFFFF ? null : encoding.GetString(Take(length));
                }
                if (BitConverter.ToUInt64(Take(8)) == ulong.MaxValue) return null;
                var text = new MemoryStream();
                for (int chunk; (chunk = BitConverter.ToInt32(Take(4))) != 0;) text.Write(Take(chunk));
                return encoding.GetString(text.ToArray());
            default:
                // SqlClient sends decimal, uniqueidentifier and binary parameters as TDS types not
                // handled above, so a command with such a parameter fails here with this error,
                // where SQL Server would accept it.
                throw new FormatException("TDS type 0x" + type.ToString("X2") + " is not supported by the stand-in.");
        }
    }
}

class Tokens
{
    readonly MemoryStream data = new MemoryStream();
    public byte[] ToArray() => data.ToArray();
    public Tokens Bytes(params byte[] b) { data.Write(b); return this; }
    public Tokens UInt16(int v) => Bytes((byte)v, (byte)(v >> 8));
    public Tokens Int32(int v) => Bytes(BitConverter.GetBytes(v));
    public Tokens BVarChar(string s) => Bytes((byte)s.Length).Bytes(Encoding.Unicode.GetBytes(s));
    public Tokens UsVarChar(string s) => UInt16(s.Length).Bytes(Encoding.Unicode.GetBytes(s));

    public void EnvChange(byte type, string value, string old)
    {
        var body = new Tokens().Bytes(type).BVarChar(value).BVarChar(old).ToArray();
        Bytes(0xE3).UInt16(body.Length).Bytes(body);
    }

    public void Error(int number, string message, byte severity = 16)
    {
        var body = new Tokens().Int32(number).Bytes(1, severity).UsVarChar(message).BVarChar("localhost").BVarChar("").Int32(1).ToArray();
        Bytes(0xAA).UInt16(body.Length).Bytes(body);
    }

    public void Done(byte token, ushort status, ushort command, long count)
    {
        Bytes(token).UInt16(status).UInt16(command).Bytes(BitConverter.GetBytes(Math.Max(count, 0)));
    }

    public void Value(string type, object value)
    {
        if (value == DBNull.Value)
        {
            if (type == "nvarchar") Bytes(BitConverter.GetBytes(ulong.MaxValue));
            else Bytes(0);
            return;
        }
        switch (type)
        {
            case "int": Bytes(4).Int32(Convert.ToInt32(value)); break;
            case "bigint": Bytes(8).Bytes(BitConverter.GetBytes(Convert.ToInt64(value))); break;
            case "float": Bytes(8).Bytes(BitConverter.GetBytes(Convert.ToDouble(value))); break;
            case "datetime":
                var time = Convert.ToDateTime(value, System.Globalization.CultureInfo.InvariantCulture);
                Bytes(8).Int32((time.Date - new DateTime(1900, 1, 1)).Days).Int32((int)Math.Round(time.TimeOfDay.TotalMilliseconds * 0.3));
                break;
            default:
                var text = Encoding.Unicode.GetBytes(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
                Bytes(BitConverter.GetBytes((ulong)text.Length));
                if (text.Length > 0) Int32(text.Length).Bytes(text);
                Int32(0);
                break;
        }
    }
}
