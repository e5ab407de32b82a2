// Stands in for Microsoft SQL Server, which cannot be had here: a TDS listener on 127.0.0.1 that keeps each
// database in a SQLite file. Mono's System.Data.SqlClient talks to it as to SQL Server: PRELOGIN (no encryption),
// LOGIN7 (Initial Catalog names the database; any login is accepted), SQL batches, RPC (sp_executesql with typed
// parameters, the aspnet_* procedures of the membership and role providers, procedures made by CREATE PROCEDURE) and attention.
//   dotnet run --project stubs/SqlServer -- [port=1433] [dataFolder=./data] [dbScriptsFolder=the repo's db/]
using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn;

static class Program
{
    static int Main(string[] args)
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
        string data = Path.GetFullPath(args.Length > 1 ? args[1] : "data");
        string db = args.Length > 2 ? Path.GetFullPath(args[2]) : FindDb();
        if (db == null || !File.Exists(Path.Combine(db, "main.sql"))) { Console.Error.WriteLine("db/main.sql not found"); return 1; }
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in on 127.0.0.1:{port}, data {data}, scripts {db}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            var t = new Thread(() => new Session(client, data, db).Run()) { IsBackground = true };
            t.Start();
        }
    }

    static string FindDb()
    {
        foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, "db", "main.sql"))) return Path.Combine(d.FullName, "db");
        return null;
    }
}

sealed class Session
{
    const string Server = "SYNORO-STANDIN";
    readonly TcpClient client;
    readonly NetworkStream stream;
    readonly string dataFolder, dbFolder;
    readonly TdsWriter w = new();
    int packetSize = 4096;
    byte packetId = 1;
    Engine engine;

    public Session(TcpClient c, string data, string db) { client = c; stream = c.GetStream(); dataFolder = data; dbFolder = db; }

    public void Run()
    {
        try
        {
            while (true)
            {
                var (type, payload) = Read();
                if (payload == null) break;
                switch (type)
                {
                    // The client's PRELOGIN options are not read and the same fixed answer always
                    // goes back, while SQL Server answers according to what the client asks for,
                    // above all on encryption.
                    case 0x12: PreLogin(); break;
                    case 0x10: Login(payload); break;
                    case 0x01: Batch(payload); break;
                    case 0x03: Rpc(payload); break;
                    // An attention only gets a DONE with its attention bit and nothing is
                    // cancelled, because each request is answered in full before the next message
                    // is read; SQL Server stops the request still running.
                    case 0x06: w.Done(0xFD, TdsWriter.Attn, 0, 0); break;
                    default:
                        w.Error(40000, $"TDS message type 0x{type:X2} is not supported by the stand-in.", Server);
                        w.Done(0xFD, TdsWriter.Err, 0, 0);
                        break;
                }
                w.Send(stream, packetSize, ref packetId);
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.WriteLine("session ended: " + e); }
        finally { engine?.Dispose(); client.Dispose(); }
    }

    (int type, byte[] payload) Read()
    {
        var ms = new MemoryStream();
        var head = new byte[8];
        int type = 0;
        while (true)
        {
            if (!Fill(head)) return (0, null);
            type = head[0];
            int len = BinaryPrimitives.ReadUInt16BigEndian(head.AsSpan(2)) - 8;
            var body = new byte[len];
            if (!Fill(body)) return (0, null);
            ms.Write(body);
            if ((head[1] & 0x01) != 0) break;
        }
        return (type, ms.ToArray());
    }

    bool Fill(byte[] buf)
    {
        for (int off = 0; off < buf.Length;)
        {
            int n = stream.Read(buf, off, buf.Length - off);
            if (n <= 0) return false;
            off += n;
        }
        return true;
    }

    void PreLogin()
    {
        // VERSION 11.0.3000 (SQL Server 2012), ENCRYPTION = not supported, INSTOPT, THREADID, MARS off
        byte[][] opts = { new byte[] { 11, 0, 0x0B, 0xB8, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
        int off = opts.Length * 5 + 1;
        for (int i = 0; i < opts.Length; i++)
        {
            w.U8(i); w.U8(off >> 8); w.U8(off & 0xFF); w.U8(0); w.U8(opts[i].Length);
            off += opts[i].Length;
        }
        w.U8(0xFF);
        foreach (var o in opts) w.Raw(o);
    }

    void Login(byte[] p)
    {
        var r = new TdsReader(p);
        r.Pos = 8; int size = (int)r.U32();
        r.Pos = 68; int dbOff = r.U16(), dbLen = r.U16();
        string catalog = Encoding.Unicode.GetString(p, dbOff, dbLen * 2);
        try { engine = Engine.Open(dataFolder, dbFolder, catalog); }
        catch (SqlError e)
        {
            w.Error(e.Number, e.Message, Server, 11);
            w.Done(0xFD, TdsWriter.Err, 0, 0);
            return;
        }
        if (size >= 512 && size <= 32767) packetSize = size;
        w.EnvChange(1, engine.Catalog, "master");
        w.Token(0xE3, () => { w.U8(7); w.U8(5); w.Raw(TdsWriter.Collation); w.U8(0); });
        w.EnvChange(2, "us_english", "");
        w.Token(0xAD, () => { w.U8(1); w.Raw(new byte[] { 0x74, 0x00, 0x00, 0x04 }); w.BVarChar("Microsoft SQL Server"); w.Raw(new byte[] { 11, 0, 0x0B, 0xB8 }); });
        w.EnvChange(4, packetSize.ToString(), "4096");
        w.Done(0xFD, 0, 0, 0);
    }

    static TdsReader SkipHeaders(byte[] p)
    {
        var r = new TdsReader(p);
        uint total = r.U32();
        r.Pos = (int)total;
        return r;
    }

    void Batch(byte[] p)
    {
        var r = SkipHeaders(p);
        string sql = Encoding.Unicode.GetString(p, r.Pos, p.Length - r.Pos);
        Run(() => engine.Execute(sql, null, Emit(0xFD)), 0xFD);
        w.EndBatch();
    }

    Action<object> Emit(int doneToken) => o =>
    {
        if (o is Result res) w.Result(res);
        else if (o is Done d) w.Done(doneToken, TdsWriter.More | (d.HasCount ? TdsWriter.Count : 0), d.Cmd, d.Count);
    };

    bool Run(Action a, int doneToken)
    {
        try { a(); return true; }
        catch (SqlError e)
        {
            w.Error(e.Number, e.Message, Server);
            w.Done(doneToken, TdsWriter.Err, 0, 0);
            return false;
        }
    }

    void Rpc(byte[] p)
    {
        var r = SkipHeaders(p);
        int nameLen = r.U16();
        // Of the numbered procedure ids only 10 is known here, as sp_executesql, while SQL Server
        // also takes its other well-known ids, such as those of sp_prepare and sp_execute.
        string proc = nameLen == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "sp_?") : r.Utf16(nameLen);
        r.U16();                                                      // option flags
        var pars = new List<(string name, bool output, SqlType type, object value)>();
        // Reading stops at a batch flag, so a further RPC packed into the same request is not run,
        // whereas SQL Server runs each one.
        while (!r.End && r.U8() is var nl && nl != 0x80 && nl != 0xFF)
        {
            string name = r.Utf16(nl);
            bool output = (r.U8() & 0x01) != 0;
            var (type, value) = r.TypedValue();
            pars.Add((name, output, type, value));
        }
        if (proc.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase)) proc = proc[4..];
        int status = 0;
        var outputs = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        bool ok;
        if (proc == "sp_executesql")
        {
            var vars = new Dictionary<string, Var>();
            // The @params declaration text is not parsed, so each variable takes the type sent
            // with its value, while SQL Server types and converts them by that declaration.
            foreach (var x in pars.Skip(2))
                vars[x.name.ToLowerInvariant()] = new Var(x.type, Values.Store(x.value));
            ok = Run(() => engine.Execute((string)pars[0].value, vars, Emit(0xFF)), 0xFE);
            foreach (var x in pars.Skip(2).Where(x => x.output))
                outputs[x.name] = vars[x.name.ToLowerInvariant()].Value;
        }
        else if (engine.Procedure(proc) is { } sp)
        {   // a procedure of the database's script: its parameters are the statements' variables
            var vars = sp.Params.ToDictionary(x => x.Name, x => new Var(x.Type, null));
            foreach (var x in pars)
                vars[x.name.ToLowerInvariant()] = new Var(vars.TryGetValue(x.name.ToLowerInvariant(), out var d) ? d.Type : x.type, Values.Store(x.value));
            ok = Run(() => engine.Execute(sp.Body, vars, Emit(0xFF)), 0xFE);
            foreach (var x in pars.Where(x => x.output))
                outputs[x.name] = vars[x.name.ToLowerInvariant()].Value;
        }
        else
        {
            var args = pars.ToDictionary(x => x.name, x => x.value, StringComparer.OrdinalIgnoreCase);
            ok = Run(() => status = Membership.Call(engine, proc, args, outputs, Emit(0xFF)), 0xFE);
        }
        if (!ok) return;
        w.U8(0x79); w.U32((uint)status);                                 // RETURNSTATUS
        for (int i = 0; i < pars.Count; i++)
            if (pars[i].output && outputs.TryGetValue(pars[i].name, out var v))
                w.ReturnValue(i, pars[i].name, pars[i].type, Values.Out(Values.Store(v), pars[i].type));
        w.Done(0xFE, 0, 0, 0);                                           // DONEPROC
    }
}
