// Stand-in for SQL Server: a small TDS 7.4 server on 127.0.0.1:1433 that hands the work to SQLite.
// It answers PRELOGIN (no encryption), LOGIN7 (the database name picks the file, any login is accepted),
// SQL batches, RPC sp_executesql and the transaction manager's begin, commit and rollback, with column metadata, rows,
// ENVCHANGE, DONE and ERROR tokens.
using System.Net;
using System.Net.Sockets;
using System.Text;

static class Program
{
    // SqlServer DATA_DIR SCRIPT_DIR [SCRIPT_DIR ...]: a database NAME is DATA_DIR/NAME.db, made from every SCRIPT_DIR/NAME.sql when missing.
    static void Main(string[] args)
    {
        var databases = new Databases(args[0], args.Skip(1).ToArray());
        databases.CreateMissing();
        var listener = new TcpListener(IPAddress.Loopback, 1433);
        listener.Start();
        Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:1433");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => new TdsSession(client, databases).Run()) { IsBackground = true }.Start();
        }
    }
}

class TdsSession
{
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    readonly TcpClient client;
    readonly NetworkStream stream;
    readonly Databases databases;
    SqlSession session;
    string database;
    int packetSize = 4096;

    public TdsSession(TcpClient client, Databases databases)
    {
        this.client = client;
        this.databases = databases;
        stream = client.GetStream();
    }

    public void Run()
    {
        try
        {
            while (true)
            {
                int type, status;
                byte[] payload = ReadMessage(out type, out status);
                if (payload == null) break;
                if ((status & 0x18) != 0 && session != null)
                {
                    session.Dispose();
                    session = new SqlSession(databases.Open(database), database);
                }
                var output = new MemoryStream();
                var w = new BinaryWriter(output);
                switch (type)
                {
                    case 0x12: PreLogin(w); break;
                    case 0x10: Login(payload, w); break;
                    case 0x01: Batch(payload, w); break;
                    case 0x03: Rpc(payload, w); break;
                    // Attention gets a DONE with the attention bit, but nothing is cancelled: each
                    // message is run to its end before the next one is read.
                    case 0x06: Done(w, 0xFD, 0x20, 0, 0); break;
                    case 0x0E: Transaction(payload, w); break;
                    default: throw new InvalidDataException("packet type " + type);
                }
                Send(output.ToArray());
            }
        }
        catch (Exception e) when (e is IOException || e is SocketException || e is InvalidDataException) { }
        finally
        {
            session?.Dispose();
            client.Close();
        }
    }

    byte[] ReadMessage(out int type, out int status)
    {
        var message = new MemoryStream();
        type = status = 0;
        var header = new byte[8];
        do
        {
            if (!ReadExactly(header)) return null;
            type = header[0];
            status = status | header[1];
            var body = new byte[((header[2] << 8) | header[3]) - 8];
            if (!ReadExactly(body)) return null;
            message.Write(body);
        } while ((header[1] & 0x01) == 0);
        return message.ToArray();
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

    void Send(byte[] data)
    {
        int max = packetSize - 8, offset = 0;
        byte packetId = 1;
        do
        {
            int n = Math.Min(max, data.Length - offset);
            bool last = offset + n == data.Length;
            var packet = new byte[n + 8];
            packet[0] = 0x04;
            packet[1] = (byte)(last ? 0x01 : 0x00);
            packet[2] = (byte)((n + 8) >> 8);
            packet[3] = (byte)(n + 8);
            packet[6] = packetId++;
            Array.Copy(data, offset, packet, 8, n);
            stream.Write(packet, 0, packet.Length);
            offset += n;
        } while (offset < data.Length);
    }

    static void PreLogin(BinaryWriter w)
    {
        // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, terminator; data follows the 26-byte option table
        byte[][] data = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
        int offset = data.Length * 5 + 1;
        for (int i = 0; i < data.Length; i++)
        {
            w.Write((byte)i);
            WriteBigEndian(w, offset);
            WriteBigEndian(w, data[i].Length);
            offset += data[i].Length;
        }
        w.Write((byte)0xFF);
        foreach (var d in data) w.Write(d);
    }

    void Login(byte[] p, BinaryWriter w)
    {
        packetSize = Math.Clamp(BitConverter.ToInt32(p, 8), 512, 32767);
        int at = BitConverter.ToUInt16(p, 68), length = BitConverter.ToUInt16(p, 70);
        string requested = Encoding.Unicode.GetString(p, at, length * 2);
        try
        {
            database = databases.Name(requested == "" ? "master" : requested);
            session = new SqlSession(databases.Open(database), database);
        }
        catch (Exception e)
        {
            Error(w, 4060, e.Message);
            Done(w, 0xFD, 0x02, 0, 0);
            return;
        }
        EnvChange(w, 1, database, "master");
        var collation = new MemoryStream();
        collation.WriteByte(7);
        collation.WriteByte((byte)Collation.Length);
        collation.Write(Collation);
        collation.WriteByte(0);
        w.Write((byte)0xE3);
        w.Write((ushort)collation.Length);
        w.Write(collation.ToArray());
        EnvChange(w, 4, packetSize.ToString(), packetSize.ToString());
        string program = "Microsoft SQL Server";
        w.Write((byte)0xAD);
        w.Write((ushort)(1 + 4 + 1 + program.Length * 2 + 4));
        w.Write((byte)1);
        w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        BVarChar(w, program);
        w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
        Done(w, 0xFD, 0, 0, 0);
    }

    void Batch(byte[] p, BinaryWriter w)
    {
        int headers = BitConverter.ToInt32(p, 0);
        string sql = Encoding.Unicode.GetString(p, headers, p.Length - headers);
        Execute(sql, new Dictionary<string, object>(), w, 0xFD);
        Done(w, 0xFD, 0, 0, 0);
    }

    void Rpc(byte[] p, BinaryWriter w)
    {
        var r = new BinaryReader(new MemoryStream(p));
        r.BaseStream.Position = r.ReadInt32();
        int nameLength = r.ReadUInt16();
        string procedure = nameLength == 0xFFFF ? "#" + r.ReadUInt16() : Encoding.Unicode.GetString(r.ReadBytes(nameLength * 2));
        r.ReadUInt16();
        var values = new List<KeyValuePair<string, object>>();
        while (r.BaseStream.Position < p.Length)
        {
            string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
            r.ReadByte();
            values.Add(new KeyValuePair<string, object>(name, ReadValue(r)));
        }
        // Only sp_executesql, by name or as procedure id 10, is run; any other procedure gets
        // error 2812 here, while SQL Server would execute it.
        if (procedure != "#10" && !procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            Error(w, 2812, "Could not find stored procedure '" + procedure + "'.");
            Done(w, 0xFE, 0x02, 0, 0);
            return;
        }
        var parameters = new Dictionary<string, object>();
        foreach (var v in values.Skip(2)) parameters[v.Key.TrimStart('@').ToLowerInvariant()] = v.Value;
        Execute((string)values[0].Value, parameters, w, 0xFF);
        w.Write((byte)0x79);
        w.Write(0);
        Done(w, 0xFE, 0, 0, 0);
    }

    // TM_BEGIN_XACT (5), TM_COMMIT_XACT (7) and TM_ROLLBACK_XACT (8) after ALL_HEADERS: a transaction of the session's SQLite connection
    void Transaction(byte[] p, BinaryWriter w)
    {
        int request = BitConverter.ToUInt16(p, BitConverter.ToInt32(p, 0));
        try
        {
            session.Transaction(request == 5 ? "begin" : request == 7 ? "commit" : request == 8 ? "rollback" : throw new InvalidOperationException("transaction request " + request));
        }
        catch (Exception e)
        {
            Error(w, 3902, e.Message);
            Done(w, 0xFD, 0x02, 0, 0);
            return;
        }
        // ENVCHANGE 8 (begin) carries the new descriptor, 9 (commit) and 10 (rollback) the old one
        var descriptor = BitConverter.GetBytes(1L);
        w.Write((byte)0xE3);
        w.Write((ushort)11);
        w.Write((byte)(request == 5 ? 8 : request == 7 ? 9 : 10));
        if (request != 5) w.Write((byte)0);
        w.Write((byte)8);
        w.Write(descriptor);
        if (request == 5) w.Write((byte)0);
        Done(w, 0xFD, 0, 0, 0);
    }

    static object ReadValue(BinaryReader r)
    {
        byte type = r.ReadByte();
        switch (type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F:
                {
                    r.ReadByte();
                    int n = r.ReadByte();
                    if (n == 0) return DBNull.Value;
                    var b = r.ReadBytes(n);
                    if (type == 0x6D) return n == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b);
                    if (type == 0x6F)
                    {
                        return n == 4
                            ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2))
                            : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) / 0.3));
                    }
                    long value = 0;
                    for (int i = n - 1; i >= 0; i--) value = (value << 8) | b[i];
                    return n == 8 ? value : n == 4 ? (int)value : n == 2 ? (short)value : value;
                }
            case 0x6A: case 0x6C:
                {
                    r.ReadByte(); r.ReadByte();
                    int scale = r.ReadByte();
                    int n = r.ReadByte();
                    if (n == 0) return DBNull.Value;
                    bool positive = r.ReadByte() == 1;
                    var b = r.ReadBytes(n - 1);
                    decimal value = 0;
                    for (int i = b.Length - 1; i >= 0; i--) value = value * 256 + b[i];
                    for (int i = 0; i < scale; i++) value /= 10;
                    return positive ? value : -value;
                }
            case 0xE7: case 0xA7: case 0xEF: case 0xAF:
                {
                    int max = r.ReadUInt16();
                    r.ReadBytes(5);
                    var encoding = type == 0xE7 || type == 0xEF ? Encoding.Unicode : Encoding.Latin1;
                    if (max != 0xFFFF)
                    {
                        int n = r.ReadUInt16();
                        return n == 0xFFFF ? DBNull.Value : encoding.GetString(r.ReadBytes(n));
                    }
                    if (r.ReadUInt64() == ulong.MaxValue) return DBNull.Value;
                    var text = new MemoryStream();
                    for (int n = r.ReadInt32(); n != 0; n = r.ReadInt32()) text.Write(r.ReadBytes(n));
                    return encoding.GetString(text.ToArray());
                }
            default:
                // Any other parameter type ends the session without a reply, because Run catches
                // InvalidDataException and closes the client; SQL Server accepts those types.
                throw new InvalidDataException("parameter type " + type);
        }
    }

    void Execute(string sql, Dictionary<string, object> parameters, BinaryWriter w, byte doneToken)
    {
        try
        {
            session.Run(sql, parameters, result =>
            {
                if (result.Columns != null) Rows(w, result);
                Done(w, doneToken, (ushort)(0x01 | (result.Count >= 0 ? 0x10 : 0)), result.Command, Math.Max(result.Count, 0));
            });
        }
        catch (Exception e)
        {
            Error(w, 50000, e.Message);
            Done(w, doneToken, 0x03, 0, 0);
        }
    }

    static void Rows(BinaryWriter w, SqlResult result)
    {
        w.Write((byte)0x81);
        w.Write((ushort)result.Columns.Length);
        for (int i = 0; i < result.Columns.Length; i++)
        {
            w.Write(0);
            w.Write((ushort)0x0009);
            char kind = result.Kinds[i];
            if (kind == 'i' || kind == 'l') { w.Write((byte)0x26); w.Write((byte)(kind == 'i' ? 4 : 8)); }
            else if (kind == 'f') { w.Write((byte)0x6D); w.Write((byte)8); }
            else if (kind == 'd') { w.Write((byte)0x6F); w.Write((byte)8); }
            else { w.Write((byte)0xE7); w.Write((ushort)8000); w.Write(Collation); }
            BVarChar(w, result.Columns[i]);
        }
        foreach (var row in result.Rows)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < row.Length; i++)
            {
                object v = row[i];
                char kind = result.Kinds[i];
                if (kind == 's')
                {
                    if (v == null) { w.Write((ushort)0xFFFF); continue; }
                    string s = Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
                    // Text is cut to 4000 characters because each string column is declared as
                    // nvarchar(4000); SQL Server returns longer values whole.
                    if (s.Length > 4000) s = s.Substring(0, 4000);
                    w.Write((ushort)(s.Length * 2));
                    w.Write(Encoding.Unicode.GetBytes(s));
                }
                else if (v == null) w.Write((byte)0);
                else if (kind == 'i') { w.Write((byte)4); w.Write(Convert.ToInt32(v)); }
                else if (kind == 'l') { w.Write((byte)8); w.Write(Convert.ToInt64(v)); }
                else if (kind == 'f') { w.Write((byte)8); w.Write(Convert.ToDouble(v)); }
                else
                {
                    var d = (DateTime)v;
                    w.Write((byte)8);
                    w.Write((d.Date - new DateTime(1900, 1, 1)).Days);
                    w.Write((uint)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3));
                }
            }
        }
    }

    static void Done(BinaryWriter w, byte token, ushort status, ushort command, long count)
    {
        w.Write(token);
        w.Write(status);
        w.Write(command);
        w.Write(count);
    }

    static void Error(BinaryWriter w, int number, string message)
    {
        var body = new MemoryStream();
        var b = new BinaryWriter(body);
        b.Write(number);
        b.Write((byte)1);
        b.Write((byte)16);
        b.Write((ushort)message.Length);
        b.Write(Encoding.Unicode.GetBytes(message));
        BVarChar(b, "localhost");
        BVarChar(b, "");
        b.Write(1);
        w.Write((byte)0xAA);
        w.Write((ushort)body.Length);
        w.Write(body.ToArray());
    }

    static void EnvChange(BinaryWriter w, byte type, string newValue, string oldValue)
    {
        w.Write((byte)0xE3);
        w.Write((ushort)(3 + 2 * (newValue.Length + oldValue.Length)));
        w.Write(type);
        BVarChar(w, newValue);
        BVarChar(w, oldValue);
    }

    static void BVarChar(BinaryWriter w, string s)
    {
        w.Write((byte)s.Length);
        w.Write(Encoding.Unicode.GetBytes(s));
    }

    static void WriteBigEndian(BinaryWriter w, int value)
    {
        w.Write((byte)(value >> 8));
        w.Write((byte)value);
    }
}
