// Stands in for Microsoft SQL Server (stubs/SqlServer): one database = one SQLite file under the data folder,
// created from db/main.sql (the main database) or db/client.sql (a client database) when missing. Runs the
// statements of a batch (see TSql.cs for the rewriting) with their variables and reports results and row counts.
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStandIn;

sealed class Var { public SqlType Type; public object Value; public Var(SqlType t, object v) { Type = t; Value = v; } }

sealed class Result
{
    public List<string> Names = new();
    public List<SqlType> Types = new();
    public List<object[]> Rows = new();
    public List<(string Table, string Column, bool Key)> Origins;   // only when key information is asked for (NO_BROWSETABLE)
}

sealed record Done(int Cmd, long Count, bool HasCount);

sealed class Engine : IDisposable
{
    public const string MainCatalog = "SynoroMain";
    public const int Select = 0xC1, Insert = 0xC3, Delete = 0xC4, Update = 0xC5;
    static readonly object CreateLock = new();

    readonly SqliteConnection conn;
    sqlite3 Db => conn.Handle;
    object scopeIdentity;
    public bool FmtOnly, KeyInfo;
    public string Catalog;
    Dictionary<string, Var> vars = new();
    readonly HashSet<string> tableVars = new(StringComparer.OrdinalIgnoreCase);
    readonly Dictionary<string, Dictionary<string, string>> columns = new(StringComparer.OrdinalIgnoreCase);

    Engine(string path, string catalog)
    {
        Catalog = catalog;
        conn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString());
        conn.Open();
        raw.sqlite3_busy_timeout(Db, 20000);
        Values.Register(conn, () => scopeIdentity);
    }

    public void Dispose() => conn.Dispose();

    public static Engine Open(string dataFolder, string dbFolder, string catalog)
    {
        if (string.IsNullOrEmpty(catalog)) catalog = MainCatalog;
        if (catalog.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || catalog.Contains(".."))
            throw new SqlError(4060, $"Cannot open database \"{catalog}\" requested by the login. The login failed.");
        string path = Path.Combine(dataFolder, catalog + ".db");
        lock (CreateLock)
        {
            if (!File.Exists(path))
            {
                Directory.CreateDirectory(dataFolder);
                string script = Path.Combine(dbFolder, catalog.Equals(MainCatalog, StringComparison.OrdinalIgnoreCase) ? "main.sql" : "client.sql");
                string tmp = path + ".new";
                File.Delete(tmp);
                using (var e = new Engine(tmp, catalog))
                {
                    e.Exec("PRAGMA journal_mode=WAL");
                    foreach (var batch in System.Text.RegularExpressions.Regex.Split(File.ReadAllText(script), @"^\s*GO\s*$",
                                 System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                        e.Execute(batch, null, _ => { });
                }
                File.Move(tmp, path);
                Console.WriteLine($"created {path} from {script}");
            }
        }
        return new Engine(path, catalog);
    }

    // ---------------------------------------------------------------- a batch
    public void Execute(string sql, Dictionary<string, Var> parameters, Action<object> emit)
    {
        vars = parameters ?? new Dictionary<string, Var>();
        try
        {
            var st = TSql.Split(TSql.Lex(sql));
            for (int i = 0; i < st.Count; i++)
            {
                var s = st[i];
                if (s[0].Is("ELSE")) { i++; continue; }          // the IF before it was true
                if (s[0].Is("IF"))
                {
                    bool ok = Convert.ToInt64(Scalar(new[] { new Tok(TK.Word, "CASE"), new Tok(TK.Word, "WHEN") }
                        .Concat(s.Skip(1)).Concat(TSql.Lex("THEN 1 ELSE 0 END")).ToList())) == 1;
                    if (!ok) { i++; if (i + 1 < st.Count && st[i + 1][0].Is("ELSE")) i++; }
                    continue;
                }
                Statement(s, emit);
            }
        }
        finally
        {
            foreach (var t in tableVars) Exec($"DROP TABLE IF EXISTS temp.\"{t}\"");
            if (tableVars.Count > 0) columns.Clear();
            tableVars.Clear();
        }
    }

    void Statement(List<Tok> s, Action<object> emit)
    {
        switch (s[0].S.ToUpperInvariant())
        {
            case "DECLARE": Declare(s); return;
            case "SET":
                if (s.Count > 2 && s[1].K == TK.Var)
                {
                    var v = Variable(s[1].S);
                    v.Value = Assign(Scalar(s.Skip(3).ToList()), v.Type);
                }
                else if (s.Count > 2 && s[1].Is("FMTONLY")) FmtOnly = s[2].Is("ON");
                else if (s.Count > 2 && s[1].Is("NO_BROWSETABLE")) KeyInfo = s[2].Is("ON");
                return;                                        // NOCOUNT, IDENTITY_INSERT, ANSI_...: nothing to do
            case "SELECT": SelectStatement(s, emit); return;
            case "INSERT": case "UPDATE": case "DELETE":
                if (FmtOnly) return;
                string cmd = s[0].S.ToUpperInvariant();
                if (cmd == "DELETE" && s.Count > 1 && !s[1].Is("FROM")) s.Insert(1, new Tok(TK.Word, "FROM"));   // DELETE t WHERE ...
                Run(Sql(TSql.Tree(s)), false, out long changes);
                if (cmd == "INSERT" && HasIdentity(InsertTarget(s))) scopeIdentity = raw.sqlite3_last_insert_rowid(Db);
                emit(new Done(cmd == "INSERT" ? Insert : cmd == "UPDATE" ? Update : Delete, changes, true));
                return;
            case "CREATE":
                var tree = TSql.Tree(s);
                int g = tree.FindIndex(n => n is Group);
                if (s.Count > 1 && s[1].Is("TABLE") && g > 0)
                {
                    var head = TSql.Rewrite(tree.Take(g).ToList(), tableVars);
                    head.Add(new Group(TSql.ColumnDefs(((Group)tree[g]).Items, tableVars)));
                    Exec(TSql.Emit(head));
                    var defs = ((Group)tree[g]).Items;             // IDENTITY(seed, step): the first key is the seed
                    int ida = defs.FindIndex(n => TSql.IsWord(n, "IDENTITY"));
                    if (ida >= 0 && ida + 1 < defs.Count && defs[ida + 1] is Group sg && long.TryParse(TSql.Emit(sg.Items).Split(',')[0].Trim(), out long seed) && seed > 1)
                        Exec($"INSERT INTO sqlite_sequence (name, seq) VALUES ('{s[2].S.Replace("'", "''")}', {seed - 1})");
                }
                else Exec(Sql(tree.Where(n => !TSql.IsWord(n, "CLUSTERED") && !TSql.IsWord(n, "NONCLUSTERED")).ToList()));
                columns.Clear();
                if (s.Count > 2 && s[1].Is("VIEW")) ViewTypes(s[2].S, tree.Skip(tree.FindIndex(n => TSql.IsWord(n, "AS")) + 1).ToList());
                return;
            default:
                Exec(Sql(TSql.Tree(s)));
                columns.Clear();
                return;
        }
    }

    void Declare(List<Tok> s)
    {
        foreach (var part in TSql.SplitComma(TSql.Tree(s.Skip(1).ToList())))
        {
            if (part.Count == 0 || part[0] is not TokNode { T.K: TK.Var } v) throw new SqlError(102, "Incorrect syntax near 'DECLARE'.");
            string name = v.T.S;
            int i = 1;
            if (i < part.Count && TSql.IsWord(part[i], "AS")) i++;
            if (i + 1 < part.Count && TSql.IsWord(part[i], "TABLE") && part[i + 1] is Group defs)
            {
                tableVars.Add(name);
                Exec($"DROP TABLE IF EXISTS temp.\"{name}\"");
                Exec($"CREATE TEMP TABLE \"{name}\" ({TSql.Emit(TSql.ColumnDefs(defs.Items, tableVars))})");
                columns.Remove(name);
                continue;
            }
            string typeText = TSql.Emit(part.Skip(i).TakeWhile(n => !TSql.IsSym(n, "=")));
            var type = SqlType.Parse(typeText) ?? SqlType.NVarChar;
            int eq = part.FindIndex(n => TSql.IsSym(n, "="));
            object init = eq < 0 ? null : Assign(ScalarNodes(part.Skip(eq + 1).ToList()), type);
            vars[name] = new Var(type, init);
        }
    }

    void SelectStatement(List<Tok> s, Action<object> emit)
    {
        var tree = TSql.Tree(s);
        int start = 1;
        if (start < tree.Count && TSql.IsWord(tree[start], "DISTINCT")) start++;
        if (start + 1 < tree.Count && TSql.IsWord(tree[start], "TOP")) start += 2;
        if (start + 1 < tree.Count && tree[start] is TokNode { T.K: TK.Var } && TSql.IsSym(tree[start + 1], "="))
        {
            // SELECT @a = x, @b = y FROM ...: the last row sets the variables
            int from = tree.FindIndex(n => TSql.IsWord(n, "FROM"));
            var items = TSql.SplitComma(tree.GetRange(start, (from < 0 ? tree.Count : from) - start));
            var q = tree.Take(start).ToList();
            var targets = new List<Var>();
            foreach (var it in items)
            {
                targets.Add(Variable(((TokNode)it[0]).T.S));
                if (q.Count > start) q.Add(TSql.S(","));
                q.AddRange(it.Skip(2));
            }
            if (from >= 0) q.AddRange(tree.Skip(from));
            if (FmtOnly) return;
            var rows = Run(Sql(q), true, out _);
            if (rows.Rows.Count > 0)
                for (int k = 0; k < targets.Count; k++) targets[k].Value = Assign(rows.Rows[^1][k], targets[k].Type);
            emit(new Done(Select, rows.Rows.Count, true));
            return;
        }
        var types = TSql.SelectTypes(tree, ColumnsOf, n => vars.TryGetValue(n, out var v) ? v.Type : null);
        var r = Run(Sql(tree), true, out _, types, FmtOnly, null, c => ViewColumn(s, c));
        var names = TSql.SelectNames(tree);
        if (names != null && names.Count == r.Names.Count) r.Names = names;
        emit(r);
        emit(new Done(Select, r.Rows.Count, true));
    }

    string Sql(List<Node> tree) => TSql.Emit(TSql.Rewrite(tree, tableVars, ColumnsOf));

    object Scalar(List<Tok> expr) => ScalarNodes(TSql.Tree(expr));

    object ScalarNodes(List<Node> expr)
    {
        var q = new List<Node> { TSql.W("SELECT") };
        q.AddRange(expr);
        var r = Run(Sql(q), true, out _);
        return r.Rows.Count > 0 ? r.Rows[0][0] : null;
    }

    static object Assign(object v, SqlType t) => t == null || v == null ? v : Values.Store(Values.Out(v, t));

    Var Variable(string name) =>
        vars.TryGetValue(name, out var v) ? v : throw new SqlError(137, $"Must declare the scalar variable \"{name}\".");

    string InsertTarget(List<Tok> s)
    {
        int i = 1;
        if (i < s.Count && s[i].Is("INTO")) i++;
        while (i + 2 < s.Count && s[i + 1].IsSym(".")) i += 2;
        return i < s.Count ? s[i].S : null;
    }

    bool HasIdentity(string table)
    {
        if (table == null || tableVars.Contains(table)) return false;
        var r = Run("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @t COLLATE NOCASE", true, out _, null, false,
            new Dictionary<string, object> { ["@t"] = table });
        return r.Rows.Count > 0 && (r.Rows[0][0] as string ?? "").Contains("AUTOINCREMENT", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>Declared types of a table's (or table variable's) columns.</summary>
    public Dictionary<string, string> ColumnsOf(string table)
    {
        if (columns.TryGetValue(table, out var c)) return c;
        c = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        Result r;
        try { r = Run($"PRAGMA table_info(\"{table.Replace("\"", "\"\"")}\")", true, out _); }
        catch (SqlError) { return null; }   // a view over a table the script creates further on: its types are not known yet
        foreach (var row in r.Rows) c[(string)row[1]] = (string)row[2];
        if (c.Count > 0 && c.Values.Any(string.IsNullOrEmpty) && HasViewTypes())
            foreach (var row in Query("SELECT col, type FROM _standin_viewtypes WHERE view = @v", ("@v", table)))
                c[(string)row[0]] = (string)row[1];
        columns[table] = c.Count > 0 ? c : null;
        return columns[table];
    }

    /// <summary>SQLite declares no type for a view's computed columns; the stand-in keeps the type SQL Server would give
    /// them (ISNULL(decimal, 0) stays decimal, ISNULL(bit, 0) stays bit) in a side table.</summary>
    void ViewTypes(string view, List<Node> body)
    {
        var names = TSql.SelectNames(body);
        var types = TSql.SelectTypes(body, ColumnsOf, n => null);
        if (names == null || types == null) return;
        Exec("CREATE TABLE IF NOT EXISTS _standin_viewtypes (view TEXT COLLATE NOCASE, col TEXT COLLATE NOCASE, type TEXT)");
        for (int i = 0; i < names.Count && i < types.Count; i++)
            if (types[i] != null && names[i] != "")
                Run("INSERT INTO _standin_viewtypes VALUES (@v, @c, @t)", false, out _, null, false,
                    new Dictionary<string, object> { ["@v"] = view, ["@c"] = names[i], ["@t"] = types[i].ToString() });
    }

    bool HasViewTypes() => Query("SELECT 1 FROM sqlite_master WHERE name = '_standin_viewtypes'").Count > 0;

    SqlType ViewColumn(List<Tok> s, string column)
    {
        foreach (var t in s.Where(t => t.K is TK.Word or TK.QIdent))
            if (ColumnsOf(t.S) is { } cols && cols.TryGetValue(column, out var decl) && SqlType.Parse(decl) is { } st) return st;
        return null;
    }

    // ---------------------------------------------------------------- SQLite
    public void Exec(string sql) => Run(sql, false, out _);

    /// <summary>Runs one SQLite statement. Variables of the batch (or the given values) are bound by name; rows come
    /// back typed: the declared type of the column, else what the statement says, else what the values are.</summary>
    public Result Run(string sql, bool rows, out long changes, List<SqlType> staticTypes = null, bool schemaOnly = false,
        Dictionary<string, object> args = null, Func<string, SqlType> byName = null)
    {
        changes = 0;
        SqlError.Last = null;
        int rc = raw.sqlite3_prepare_v2(Db, sql, out sqlite3_stmt stmt);
        if (rc != raw.SQLITE_OK) throw Error(sql);
        try
        {
            for (int i = 1, n = raw.sqlite3_bind_parameter_count(stmt); i <= n; i++)
            {
                string name = raw.sqlite3_bind_parameter_name(stmt, i).utf8_to_string().ToLowerInvariant();
                object v = args != null && args.TryGetValue(name, out var a) ? a : Variable(name).Value;
                switch (v)
                {
                    case null: raw.sqlite3_bind_null(stmt, i); break;
                    case long l: raw.sqlite3_bind_int64(stmt, i, l); break;
                    case double d: raw.sqlite3_bind_double(stmt, i, d); break;
                    case byte[] b: raw.sqlite3_bind_blob(stmt, i, b); break;
                    default: raw.sqlite3_bind_text(stmt, i, Convert.ToString(v)); break;
                }
            }
            var res = new Result();
            int cols = raw.sqlite3_column_count(stmt);
            var decl = new SqlType[cols];
            for (int i = 0; i < cols; i++)
            {
                res.Names.Add(raw.sqlite3_column_name(stmt, i).utf8_to_string());
                decl[i] = SqlType.Parse(raw.sqlite3_column_decltype(stmt, i).utf8_to_string());
            }
            var stored = new List<object[]>();
            while (!schemaOnly && (rc = raw.sqlite3_step(stmt)) == raw.SQLITE_ROW)
            {
                var row = new object[cols];
                for (int i = 0; i < cols; i++)
                    row[i] = raw.sqlite3_column_type(stmt, i) switch
                    {
                        raw.SQLITE_INTEGER => raw.sqlite3_column_int64(stmt, i),
                        raw.SQLITE_FLOAT => raw.sqlite3_column_double(stmt, i),
                        raw.SQLITE_TEXT => raw.sqlite3_column_text(stmt, i).utf8_to_string(),
                        raw.SQLITE_BLOB => raw.sqlite3_column_blob(stmt, i).ToArray(),
                        _ => null
                    };
                stored.Add(row);
            }
            if (!schemaOnly && rc != raw.SQLITE_DONE) throw Error(sql);
            changes = raw.sqlite3_changes(Db);
            if (!rows) return res;
            if (KeyInfo) res.Origins = new();
            for (int i = 0; i < cols; i++)
            {
                int k = i;
                var t = decl[i] ?? (staticTypes != null && i < staticTypes.Count ? staticTypes[i] : null)
                        ?? byName?.Invoke(res.Names[i]) ?? Values.FromValues(stored.Select(r => r[k]));
                if (t.IsText && stored.Any(r => r[k] is string s && s.Length > 4000)) t = new SqlType(K.NVarChar) { Length = -1 };
                string table = raw.sqlite3_column_table_name(stmt, i).utf8_to_string(), origin = raw.sqlite3_column_origin_name(stmt, i).utf8_to_string();
                bool key = false;
                if (table != null && origin != null &&
                    raw.sqlite3_table_column_metadata(Db, raw.sqlite3_column_database_name(stmt, i).utf8_to_string(), table, origin,
                        out _, out _, out _, out int pk, out int autoinc) == raw.SQLITE_OK)
                {
                    key = pk != 0;
                    if (autoinc != 0) t = new SqlType(t.Kind, t.Prec, t.Scale) { Identity = true };
                }
                res.Types.Add(t);
                res.Origins?.Add((table, origin, key));
            }
            foreach (var row in stored)
            {
                var o = new object[cols];
                for (int i = 0; i < cols; i++) o[i] = Values.Out(row[i], res.Types[i]);
                res.Rows.Add(o);
            }
            return res;
        }
        finally { raw.sqlite3_finalize(stmt); }
    }

    /// <summary>SQLite's message as the SQL Server error the code would have got.</summary>
    SqlError Error(string sql)
    {
        string m = raw.sqlite3_errmsg(Db).utf8_to_string();
        Console.WriteLine($"error: {m}\n  in: {sql}");
        if (SqlError.Last != null && m.Contains(SqlError.Last.Message)) return SqlError.Last;
        var g = System.Text.RegularExpressions.Regex.Match(m, @"^(no such column|no such table|near ""(.*)"": syntax error|UNIQUE constraint failed|NOT NULL constraint failed)(?:: ?(.*))?$");
        string arg = g.Groups[3].Value;
        if (m.StartsWith("no such column")) return new SqlError(207, $"Invalid column name '{arg[(arg.LastIndexOf('.') + 1)..]}'.");
        if (m.StartsWith("no such table")) return new SqlError(208, $"Invalid object name '{arg.Replace("main.", "")}'.");
        if (m.Contains("syntax error")) return new SqlError(102, $"Incorrect syntax near '{g.Groups[2].Value}'.");
        if (m.StartsWith("UNIQUE")) return new SqlError(2627, $"Violation of PRIMARY KEY constraint. Cannot insert duplicate key ({arg}).");
        if (m.StartsWith("NOT NULL")) return new SqlError(515, $"Cannot insert the value NULL into column '{arg}'; column does not allow nulls.");
        return new SqlError(50000, m);
    }

    // ---------------------------------------------------------------- for the stored procedures (Membership.cs)
    public List<object[]> Query(string sql, params (string, object)[] args) =>
        Run(sql, true, out _, null, false, args.ToDictionary(a => a.Item1.ToLowerInvariant(), a => Values.Store(a.Item2))).Rows;

    public Result QueryResult(string sql, params (string, object)[] args) =>
        Run(sql, true, out _, null, false, args.ToDictionary(a => a.Item1.ToLowerInvariant(), a => Values.Store(a.Item2)));

    public long Change(string sql, params (string, object)[] args)
    {
        Run(sql, false, out long n, null, false, args.ToDictionary(a => a.Item1.ToLowerInvariant(), a => Values.Store(a.Item2)));
        return n;
    }
}
