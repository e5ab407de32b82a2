// Stands in for Microsoft SQL Server (stubs/SqlServer): reads the T-SQL that synoro sends and rewrites what SQLite
// lacks. Every rule answers a statement of the code: [name] quoting, TOP n, ISNULL, GETDATE()/SYSDATETIME(), NEWID(),
// CONVERT(type, x, 102|120|0), CAST(x AS type), DATEADD/DATEDIFF/YEAR/MONTH/DAY, STRING_AGG, LEN, ROUND, string +, decimal /,
// SCOPE_IDENTITY(), DECLARE'd variables and table variables (KSH statistics), batches with or without ';',
// IF EXISTS(...) ... ELSE ... (KSH Osap tables), STRING_SPLIT and scalar functions of one RETURN (KSH's dbo.StrContains), computed columns (HSNYDolgozo.DolgozoNev), and the declared type of every result column.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

/// <summary>
/// Translates SQL Server batches into SQLite. Lex turns the text into tokens, Split cuts a batch
/// into statements, and Tree nests parentheses and CASE…END into nodes. Rewrite maps T-SQL forms
/// onto SQLite syntax and tsql_* helper calls, and Emit writes the nodes back out as text. Inline
/// swaps calls of one-RETURN scalar functions for their bodies, and ColumnDefs turns table
/// definitions into SQLite columns. SelectTypes and SelectNames guess the type and name SQL Server
/// would give each result column, using tables' declared column types through Infer.
/// </summary>
enum TK { Word, QIdent, Str, Num, Var, Sym }

sealed record Tok(TK K, string S)
{
    public bool Is(string word) => K == TK.Word && string.Equals(S, word, StringComparison.OrdinalIgnoreCase);
    public bool IsSym(string s) => K == TK.Sym && S == s;
}

abstract class Node { }
sealed class TokNode : Node { public Tok T; public TokNode(Tok t) { T = t; } }
sealed class Group : Node { public List<Node> Items; public Group(List<Node> items) { Items = items; } }       // ( ... )
sealed class CaseNode : Node { public List<Node> Items; public CaseNode(List<Node> items) { Items = items; } } // CASE ... END

static class TSql
{
    static readonly HashSet<string> Keywords = new(StringComparer.OrdinalIgnoreCase)
    {
        "SELECT","FROM","WHERE","AND","OR","NOT","ON","AS","CASE","WHEN","THEN","ELSE","END","IN","IS","LIKE","BETWEEN",
        "JOIN","LEFT","RIGHT","INNER","OUTER","CROSS","FULL","ORDER","GROUP","BY","HAVING","UNION","ALL","DISTINCT","TOP",
        "INTO","VALUES","SET","INSERT","UPDATE","DELETE","DECLARE","ASC","DESC","LIMIT","EXISTS","DEFAULT","ESCAPE",
        "COLLATE","IF","EXCEPT","INTERSECT","PERCENT","WITH"
    };

    // ---------------------------------------------------------------- lexer
    public static List<Tok> Lex(string sql)
    {
        var r = new List<Tok>();
        int i = 0, n = sql.Length;
        while (i < n)
        {
            char c = sql[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; continue; }
            if (c == '/' && i + 1 < n && sql[i + 1] == '*')
            {
                int e = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                i = e < 0 ? n : e + 2; continue;
            }
            if ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\'') { i++; c = '\''; }
            if (c == '\'')
            {
                var sb = new StringBuilder(); i++;
                while (i < n)
                {
                    if (sql[i] == '\'') { if (i + 1 < n && sql[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
                    sb.Append(sql[i++]);
                }
                r.Add(new Tok(TK.Str, sb.ToString())); continue;
            }
            if (c == '[' || c == '"')
            {
                char close = c == '[' ? ']' : '"'; var sb = new StringBuilder(); i++;
                while (i < n)
                {
                    if (sql[i] == close) { if (i + 1 < n && sql[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; }
                    sb.Append(sql[i++]);
                }
                r.Add(new Tok(TK.QIdent, sb.ToString())); continue;
            }
            if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
            {
                int s = i;
                while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                if (i < n && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < n && (char.IsDigit(sql[i + 1]) || sql[i + 1] == '-' || sql[i + 1] == '+'))
                { i += 2; while (i < n && char.IsDigit(sql[i])) i++; }
                r.Add(new Tok(TK.Num, sql.Substring(s, i - s))); continue;
            }
            if (c == '@')
            {
                int s = i++;
                while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] is '_' or '@' or '#' or '$')) i++;
                r.Add(new Tok(TK.Var, sql.Substring(s, i - s).ToLowerInvariant())); continue;
            }
            if (char.IsLetter(c) || c == '_' || c == '#')
            {
                int s = i;
                while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] is '_' or '#' or '$')) i++;
                r.Add(new Tok(TK.Word, sql.Substring(s, i - s))); continue;
            }
            if (i + 1 < n)
            {
                string two = sql.Substring(i, 2);
                if (two is "<=" or ">=" or "<>" or "!=" or "!<" or "!>" or "||")
                { r.Add(new Tok(TK.Sym, two == "!<" ? ">=" : two == "!>" ? "<=" : two)); i += 2; continue; }
            }
            r.Add(new Tok(TK.Sym, c.ToString())); i++;
        }
        return r;
    }

    // ---------------------------------------------------------------- statements of a batch
    /// <summary>Splits a batch into statements: at ';' or where a statement keyword starts a new one at the top level.
    /// IF's condition and ELSE come out as statements of their own.</summary>
    public static List<List<Tok>> Split(List<Tok> toks)
    {
        var all = new List<List<Tok>>();
        var cur = new List<Tok>();
        int depth = 0, caseDepth = 0;
        void Flush() { if (cur.Count > 0) all.Add(cur); cur = new List<Tok>(); }
        foreach (var t in toks)
        {
            if (t.IsSym("(")) depth++;
            else if (t.IsSym(")")) depth--;
            else if (depth == 0)
            {
                if (t.IsSym(";")) { Flush(); continue; }
                if (t.Is("CASE")) caseDepth++;
                else if (t.Is("END") && caseDepth > 0) caseDepth--;
                else if (caseDepth == 0 && t.Is("ELSE")) { Flush(); all.Add(new List<Tok> { t }); continue; }
                else if (caseDepth == 0 && cur.Count > 0 && StartsStatement(t, cur)) Flush();
            }
            cur.Add(t);
        }
        Flush();
        return all;
    }

    static bool StartsStatement(Tok t, List<Tok> cur)
    {
        if (t.K != TK.Word) return false;
        string w = t.S.ToUpperInvariant();
        switch (w)
        {
            case "INSERT": case "UPDATE": case "DELETE": case "DECLARE": case "IF": case "CREATE": case "DROP": case "ALTER": case "TRUNCATE":
                return true;
            case "SELECT":
                var prev = cur[^1];
                if (prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT")) return false;
                if (cur[0].Is("INSERT") || cur[0].Is("CREATE")) return TopLevelHas(cur, "VALUES", "SELECT");
                return true;
            case "SET":
                return !(cur[0].Is("UPDATE") && !TopLevelHas(cur, "SET"));
        }
        return false;
    }

    static bool TopLevelHas(List<Tok> cur, params string[] words)
    {
        int d = 0;
        foreach (var t in cur)
        {
            if (t.IsSym("(")) d++; else if (t.IsSym(")")) d--;
            else if (d == 0 && words.Any(t.Is)) return true;
        }
        return false;
    }

    // ---------------------------------------------------------------- tree
    public static List<Node> Tree(List<Tok> toks)
    {
        int i = 0;
        return Tree(toks, ref i, null);
    }

    static List<Node> Tree(List<Tok> toks, ref int i, string until)
    {
        var r = new List<Node>();
        while (i < toks.Count)
        {
            var t = toks[i];
            if (until == ")" && t.IsSym(")")) { i++; return r; }
            if (until == "END" && t.Is("END")) { i++; return r; }
            i++;
            if (t.IsSym("(")) r.Add(new Group(Tree(toks, ref i, ")")));
            else if (t.Is("CASE")) r.Add(new CaseNode(Tree(toks, ref i, "END")));
            else r.Add(new TokNode(t));
        }
        return r;
    }

    public static string Emit(IEnumerable<Node> nodes)
    {
        var sb = new StringBuilder();
        Emit(nodes, sb);
        return sb.ToString();
    }

    static void Emit(IEnumerable<Node> nodes, StringBuilder sb)
    {
        foreach (var n in nodes)
        {
            switch (n)
            {
                case Group g: sb.Append('('); Emit(g.Items, sb); sb.Append(") "); break;
                case CaseNode c: sb.Append("CASE "); Emit(c.Items, sb); sb.Append("END "); break;
                case TokNode tn:
                    var t = tn.T;
                    if (t.IsSym(".")) { if (sb.Length > 0 && sb[^1] == ' ') sb.Length--; sb.Append('.'); continue; }
                    sb.Append(t.K switch
                    {
                        TK.QIdent => "\"" + t.S.Replace("\"", "\"\"") + "\"",
                        TK.Str => "'" + t.S.Replace("'", "''") + "'",
                        _ => t.S
                    });
                    sb.Append(' ');
                    break;
            }
        }
    }

    public static List<List<Node>> SplitComma(List<Node> items)
    {
        var r = new List<List<Node>> { new() };
        foreach (var n in items)
            if (n is TokNode { T.K: TK.Sym, T.S: "," }) r.Add(new List<Node>()); else r[^1].Add(n);
        return r;
    }

    public static bool IsWord(Node n, string w) => n is TokNode tn && tn.T.Is(w);
    public static bool IsSym(Node n, string s) => n is TokNode tn && tn.T.IsSym(s);
    public static TokNode W(string s) => new(new Tok(TK.Word, s));
    public static TokNode S(string s) => new(new Tok(TK.Sym, s));
    public static TokNode Str(string s) => new(new Tok(TK.Str, s));

    // ---------------------------------------------------------------- rewriting
    /// <summary>Rewrites one level of a statement (and, recursively, its parentheses and CASEs) into SQLite.</summary>
    public static List<Node> Rewrite(List<Node> items, ISet<string> tableVars,
        Func<string, Dictionary<string, string>> columnsOf = null, List<(string, string)> outer = null)
    {
        var o = new List<Node>();
        int from = items.FindIndex(x => IsWord(x, "FROM"));
        var scope = columnsOf != null && from >= 0 ? Scope(items, from, columnsOf) : outer;
        if (columnsOf != null) items = Divide(items, new Infer(scope ?? new(), columnsOf, _ => null));
        for (int i = 0; i < items.Count; i++)
        {
            var n = items[i];
            if (n is TokNode tn)
            {
                var t = tn.T;
                if ((t.K is TK.Word or TK.QIdent) && t.S.Equals("dbo", StringComparison.OrdinalIgnoreCase) && i + 1 < items.Count && IsSym(items[i + 1], ".")) { i++; continue; }
                if (t.K == TK.Var && tableVars.Contains(t.S)) { o.Add(new TokNode(new Tok(TK.QIdent, t.S))); continue; }
                if (t.K == TK.Str) { o.Add(Str(scope != null && ComparedWithText(items, i, scope, columnsOf) ? t.S : Values.NormalizeText(t.S))); continue; }
                if (t.K == TK.Word && !Keywords.Contains(t.S) && i + 1 < items.Count && items[i + 1] is Group g)
                {
                    o.AddRange(Function(t.S, g, tableVars));
                    i++;
                    continue;
                }
                o.Add(n);
            }
            else if (n is Group g) o.Add(new Group(Rewrite(g.Items, tableVars, columnsOf, scope)));
            else if (n is CaseNode c) o.Add(new CaseNode(Rewrite(c.Items, tableVars, columnsOf, scope)));
        }
        Top(o);
        Offset(o);
        OrderByName(o);
        return Plus(o);
    }

    /// <summary>A literal compared with a text column ("E.KezdS BETWEEN '2024.03.01' AND '2024.03.31'") stays as written:
    /// SQL Server compares text with text; only against a date column is it a date.</summary>
    static bool ComparedWithText(List<Node> items, int i, List<(string, string)> scope, Func<string, Dictionary<string, string>> columnsOf)
    {
        int j = i - 1;
        if (j >= 2 && IsWord(items[j], "AND") && items[j - 1] is TokNode { T.K: TK.Str } && IsWord(items[j - 2], "BETWEEN")) j -= 2;
        if (j < 1 || !(IsWord(items[j], "BETWEEN") || items[j] is TokNode { T.K: TK.Sym, T.S: "=" or "<" or ">" or "<=" or ">=" or "<>" or "!=" })) return false;
        int k = j - 1;
        if (items[k] is not TokNode { T.K: TK.Word or TK.QIdent }) return false;
        if (k >= 2 && IsSym(items[k - 1], ".") && items[k - 2] is TokNode { T.K: TK.Word or TK.QIdent }) k -= 2;
        return new Infer(scope, columnsOf, _ => null).Item(items.GetRange(k, j - k)) is { IsText: true };
    }

    static List<Node> Function(string name, Group g, ISet<string> tv)
    {
        var args = SplitComma(g.Items);
        List<Node> Call(string fn, params List<Node>[] a)
        {
            var inner = new List<Node>();
            for (int k = 0; k < a.Length; k++) { if (k > 0) inner.Add(S(",")); inner.AddRange(a[k]); }
            return new List<Node> { W(fn), new Group(inner) };
        }
        List<Node> Rw(List<Node> x) => Rewrite(x, tv);
        switch (name.ToUpperInvariant())
        {
            case "ISNULL": return Call("ifnull", args.Select(Rw).ToArray());
            case "GETDATE": case "SYSDATETIME": return Call("tsql_getdate");
            case "NEWID": return Call("tsql_newid");
            case "SCOPE_IDENTITY": return Call("tsql_scope_identity");
            case "YEAR": return Call("tsql_year", Rw(args[0]));
            case "MONTH": return Call("tsql_month", Rw(args[0]));
            case "DAY": return Call("tsql_day", Rw(args[0]));
            case "STRING_AGG": return Call("group_concat", args.Select(Rw).ToArray());
            case "LEN": return Call("length", Call("rtrim", Rw(args[0]), new List<Node> { Str(" ") }));   // trailing blanks not counted
            case "ROUND": return Call("tsql_round", Rw(args[0]), Rw(args[1]));
            case "DATEADD": case "DATEDIFF":
                return Call("tsql_" + name.ToLowerInvariant(), new List<Node> { Str(Emit(args[0]).Trim().ToLowerInvariant()) }, Rw(args[1]), Rw(args[2]));
            case "CONVERT":
                var ca = new List<List<Node>> { new() { Str(Emit(args[0]).Trim()) }, Rw(args[1]) };
                if (args.Count > 2) ca.Add(Rw(args[2]));
                return Call("tsql_convert", ca.ToArray());
            case "CAST":
                int asAt = g.Items.FindLastIndex(x => IsWord(x, "AS"));
                return Call("tsql_convert", new List<Node> { Str(Emit(g.Items.Skip(asAt + 1)).Trim()) }, Rw(g.Items.Take(asAt).ToList()));
            case "STRING_SPLIT":   // a table source: FROM STRING_SPLIT(text, separator) AS P gives P.value
                string text = Emit(Rw(args[0])), sep = Emit(Rw(args[1]));
                return new List<Node> { new Group(Tree(Lex($"WITH RECURSIVE _split(value, rest) AS (SELECT NULL, {text} || {sep} UNION ALL " +
                    $"SELECT substr(rest, 1, instr(rest, {sep}) - 1), substr(rest, instr(rest, {sep}) + length({sep})) FROM _split WHERE rest <> '') " +
                    "SELECT value FROM _split WHERE value IS NOT NULL"))) };
        }
        return new List<Node> { W(name), new Group(Rewrite(g.Items, tv)) };
    }

    /// <summary>A call of a scalar function made by CREATE FUNCTION ... RETURN expression (Engine.cs keeps them) becomes that
    /// expression, its parameters replaced by the call's arguments.</summary>
    public static List<Node> Inline(List<Node> items, Func<string, (List<string> Params, string Body)?> function)
    {
        var o = new List<Node>();
        for (int i = 0; i < items.Count; i++)
        {
            var n = items[i];
            if (n is TokNode { T.K: TK.Word or TK.QIdent } t && i + 1 < items.Count && items[i + 1] is Group g && function(t.T.S) is { } f)
            {
                if (o.Count >= 2 && IsSym(o[^1], ".") && o[^2] is TokNode { T.S: var owner } && owner.Equals("dbo", StringComparison.OrdinalIgnoreCase)) o.RemoveRange(o.Count - 2, 2);
                var args = SplitComma(g.Items);
                var map = f.Params.Select((p, k) => (p, k)).ToDictionary(x => x.p, x => x.k < args.Count ? (Node)new Group(args[x.k]) : W("NULL"));
                o.Add(new Group(Inline(Substitute(Tree(Lex(f.Body)), map), function)));
                i++;
            }
            else if (n is Group gr) o.Add(new Group(Inline(gr.Items, function)));
            else if (n is CaseNode c) o.Add(new CaseNode(Inline(c.Items, function)));
            else o.Add(n);
        }
        return o;
    }

    static List<Node> Substitute(List<Node> items, Dictionary<string, Node> map) => items.Select(n => n switch
    {
        TokNode { T.K: TK.Var } v when map.TryGetValue(v.T.S, out var a) => a,
        Group g => new Group(Substitute(g.Items, map)),
        CaseNode c => new CaseNode(Substitute(c.Items, map)),
        _ => n
    }).ToList();

    /// <summary>SELECT [DISTINCT] TOP n ... becomes SELECT [DISTINCT] ... LIMIT n at this level.</summary>
    static void Top(List<Node> o)
    {
        for (int i = 0; i < o.Count; i++)
        {
            if (!IsWord(o[i], "SELECT")) continue;
            int j = i + 1;
            if (j < o.Count && IsWord(o[j], "DISTINCT")) j++;
            if (j + 1 < o.Count && IsWord(o[j], "TOP"))
            {
                // Only the count moves to LIMIT. A PERCENT or WITH TIES after it stays where it
                // was, whereas SQL Server reads them as a share of the rows or as tied rows kept.
                var count = o[j + 1] is Group g ? g.Items : new List<Node> { o[j + 1] };
                o.RemoveRange(j, 2);
                o.Add(W("LIMIT"));
                o.AddRange(count);
                return;
            }
        }
    }

    /// <summary>ORDER BY Name, where the select list has T.Name: SQL Server sorts by that output column (HSNY's
    /// ClsHSNYUgyfel: SELECT EUA.UgyfelID ... JOIN ... ORDER BY UgyfelID); SQLite would find Name ambiguous, so it becomes T.Name.</summary>
    static void OrderByName(List<Node> o)
    {
        int ob = o.FindIndex(x => IsWord(x, "ORDER"));
        if (ob < 0 || o.Any(x => IsWord(x, "UNION"))) return;
        var items = SelectItems(o, out _);
        if (items == null) return;
        for (int i = ob + 2; i < o.Count; i++)
        {
            if (!(o[i] is TokNode t && t.T.K is TK.Word or TK.QIdent) || Keywords.Contains(t.T.S)) continue;
            if (IsSym(o[i - 1], ".") || (i + 1 < o.Count && IsSym(o[i + 1], "."))) continue;
            var col = items.FirstOrDefault(it => it.Count == 3 && IsSym(it[1], ".") && it[2] is TokNode c && string.Equals(c.T.S, t.T.S, StringComparison.OrdinalIgnoreCase));
            if (col != null) { o.RemoveAt(i); o.InsertRange(i, col); i += 2; }
        }
    }

    /// <summary>ORDER BY ... OFFSET n ROWS FETCH NEXT m ROWS ONLY (SzukitoTablaControl's pager) becomes LIMIT m OFFSET n.</summary>
    static void Offset(List<Node> o)
    {
        int i = o.FindIndex(x => IsWord(x, "OFFSET"));
        // OFFSET n ROWS with no FETCH clause is accepted by SQL Server, but here it is left
        // unchanged.
        if (i < 0 || i + 7 >= o.Count || !IsWord(o[i + 3], "FETCH")) return;
        var n = o[i + 1]; var m = o[i + 5];
        o.RemoveRange(i, 8);
        o.InsertRange(i, new[] { W("LIMIT"), m, W("OFFSET"), n });
    }

    /// <summary>a / b with a decimal side becomes tsql_div(a, b, scale): SQLite keeps whole decimals as integers and would divide
    /// them as integers (ClsHaviTevnapSum: SUM(idohossz)/60, 205 minutes as 3 hours); SQL Server divides them into the scale
    /// its rules give. int / int stays SQLite's integer division, as SQL Server's.</summary>
    static List<Node> Divide(List<Node> o, Infer inf)
    {
        var r = new List<Node>();
        int i = 0;
        while (i < o.Count)
        {
            int j = i;
            if (!Factor(o, ref j)) { r.Add(o[i]); i++; continue; }
            var acc = o.GetRange(i, j - i);
            while (j < o.Count && (IsSym(o[j], "*") || IsSym(o[j], "/") || IsSym(o[j], "%")))
            {
                int k = j + 1;
                if (!Factor(o, ref k)) break;
                var left = o.GetRange(i, j - i); var right = o.GetRange(j + 1, k - j - 1);
                if (IsSym(o[j], "/") && DivType(inf.Expr(left), left, inf.Expr(right), right) is { } t)
                    acc = new List<Node> { W("tsql_div"), new Group(acc.Append(S(",")).Concat(right).Append(S(",")).Append(new TokNode(new Tok(TK.Num, t.Scale.ToString()))).ToList()) };
                else acc = acc.Append(o[j]).Concat(right).ToList();
                j = k;
            }
            r.AddRange(acc);
            i = j;
        }
        return r;
    }

    /// <summary>SQL Server's type of a / b with a decimal side (an int as decimal(10,0), a literal by its digits): scale
    /// max(6, s1 + p2 + 1), precision p1 - s1 + s2 + scale; above 38 the scale gives way to the whole digits, down to 6.</summary>
    static SqlType DivType(SqlType a, List<Node> an, SqlType b, List<Node> bn)
    {
        if (a == null || b == null || !a.IsNumeric || !b.IsNumeric || !(a.Kind == K.Decimal || b.Kind == K.Decimal)
            || a.Kind is K.Float or K.Real or K.Money || b.Kind is K.Float or K.Real or K.Money) return null;
        static (int P, int S) Dec(SqlType t, List<Node> n)
        {
            if (n.Count == 1 && n[0] is TokNode { T.K: TK.Num } lit)
            {
                var d = lit.T.S.Split('.');
                int sc = d.Length > 1 ? d[1].Length : 0;
                return (Math.Max(1, d[0].TrimStart('0').Length + sc), sc);
            }
            return t.Kind switch { K.Decimal => (t.Prec, t.Scale), K.BigInt => (19, 0), K.SmallInt => (5, 0), K.TinyInt => (3, 0), K.Bit => (1, 0), _ => (10, 0) };
        }
        var (p1, s1) = Dec(a, an);
        var (p2, s2) = Dec(b, bn);
        int s = Math.Max(6, s1 + p2 + 1), p = p1 - s1 + s2 + s;
        if (p > 38) { int whole = p - s; s = whole <= 32 ? Math.Min(s, 38 - whole) : Math.Min(s, 6); p = 38; }
        return new SqlType(K.Decimal, p, s);
    }

    /// <summary>a + b becomes tsql_add(a, b), which adds numbers and joins strings as SQL Server's + does.</summary>
    static List<Node> Plus(List<Node> o)
    {
        var r = new List<Node>();
        int i = 0;
        while (i < o.Count)
        {
            int j = i;
            var first = Term(o, ref j);
            if (first == null) { r.Add(o[i]); i++; continue; }
            var acc = first;
            bool any = false;
            while (j < o.Count && (IsSym(o[j], "+") || IsSym(o[j], "-")))
            {
                int k = j + 1;
                var next = Term(o, ref k);
                if (next == null) break;
                if (IsSym(o[j], "+"))
                {
                    var inner = new List<Node>(acc) { S(",") };
                    inner.AddRange(next);
                    acc = new List<Node> { W("tsql_add"), new Group(inner), W("COLLATE CI") };   // a joined text keeps its columns' collation
                    any = true;
                }
                else { acc = new List<Node>(acc) { o[j] }; acc.AddRange(next); }
                j = k;
            }
            r.AddRange(any ? acc : o.GetRange(i, j - i));
            i = j;
        }
        return r;
    }

    static List<Node> Term(List<Node> o, ref int j)
    {
        int s = j;
        if (!Factor(o, ref j)) { j = s; return null; }
        while (j < o.Count && (IsSym(o[j], "*") || IsSym(o[j], "/") || IsSym(o[j], "%")))
        {
            int k = j + 1;
            if (!Factor(o, ref k)) break;
            j = k;
        }
        return o.GetRange(s, j - s);
    }

    static bool Factor(List<Node> o, ref int j)
    {
        int s = j;
        if (j < o.Count && (IsSym(o[j], "-") || IsSym(o[j], "+")) && j + 1 < o.Count) j++;
        if (j >= o.Count) { j = s; return false; }
        var n = o[j];
        if (n is Group || n is CaseNode) { j++; return true; }
        var t = ((TokNode)n).T;
        if (t.K is TK.Num or TK.Str or TK.Var) { j++; return true; }
        if (t.K == TK.QIdent || (t.K == TK.Word && (!Keywords.Contains(t.S) || t.Is("NULL"))))
        {
            j++;
            if (j < o.Count && o[j] is Group) { j++; return true; }           // function call
            while (j + 1 < o.Count && IsSym(o[j], ".") && o[j + 1] is TokNode nx && (nx.T.K is TK.Word or TK.QIdent || nx.T.IsSym("*"))) j += 2;
            return true;
        }
        j = s;
        return false;
    }

    // ---------------------------------------------------------------- result types
    /// <summary>Types of the select list of the SELECT at this level, as SQL Server would declare them; null where
    /// the column is a plain column (SQLite then knows its declared type) or where nothing can be said.</summary>
    public static List<SqlType> SelectTypes(List<Node> level, Func<string, Dictionary<string, string>> columnsOf, Func<string, SqlType> varType)
    {
        var items = SelectItems(level, out int from);
        if (items == null)  // SELECT * FROM (SELECT ...) alias: the derived table's select list
            return from >= 0 && from + 1 < level.Count && level[from + 1] is Group d && d.Items.Count > 0 && IsWord(d.Items[0], "SELECT")
                ? SelectTypes(d.Items, columnsOf, varType) : null;
        var inf = new Infer(Scope(level, from, columnsOf), columnsOf, varType);
        return items.Select(it => inf.Item(it)).ToList();
    }

    /// <summary>Names of the select list as SQL Server gives them: the alias, the column, or none for an expression.</summary>
    public static List<string> SelectNames(List<Node> level) =>
        SelectItems(level, out _)?.Select(it =>
        {
            var e = Infer.StripAlias(it);
            if (e.Count < it.Count) return it.Count >= 3 && IsSym(it[1], "=") ? ((TokNode)it[0]).T.S : ((TokNode)it[^1]).T.S;
            return Infer.IsColumnRef(e) ? ((TokNode)e[^1]).T.S : "";
        }).ToList();

    static List<List<Node>> SelectItems(List<Node> level, out int from)
    {
        from = -1;
        int sel = level.FindIndex(x => IsWord(x, "SELECT"));
        if (sel < 0) return null;
        from = level.FindIndex(sel, x => IsWord(x, "FROM") || IsWord(x, "INTO"));
        int start = sel + 1;
        if (start < level.Count && IsWord(level[start], "DISTINCT")) start++;
        if (start + 1 < level.Count && IsWord(level[start], "TOP")) start += 2;
        var list = level.GetRange(start, (from < 0 ? level.Count : from) - start);
        if (from < 0) { int lim = list.FindIndex(x => IsWord(x, "ORDER") || IsWord(x, "UNION") || IsWord(x, "WHERE")); if (lim >= 0) list = list.Take(lim).ToList(); }
        var items = SplitComma(list);
        if (items.Any(it => it.Any(x => IsSym(x, "*")) && it.Count <= 3 && !it.Any(x => x is Group))) return null;
        return items;
    }

    static List<(string alias, string table)> Scope(List<Node> level, int from, Func<string, Dictionary<string, string>> columnsOf)
    {
        var r = new List<(string, string)>();
        if (from < 0) return r;
        for (int i = from; i < level.Count; i++)
        {
            var n = level[i];
            if (IsWord(n, "WHERE") || IsWord(n, "GROUP") || IsWord(n, "ORDER") || IsWord(n, "UNION") || IsWord(n, "HAVING")) break;
            if (!(IsWord(n, "FROM") || IsWord(n, "JOIN") || IsSym(n, ","))) continue;
            if (i + 1 >= level.Count || level[i + 1] is not TokNode tt || tt.T.K is not (TK.Word or TK.QIdent or TK.Var))
            {   // a derived table "(SELECT cols FROM T) alias": its columns are typed as T's
                if (i + 2 < level.Count && level[i + 1] is Group g && level[i + 2] is TokNode da && da.T.K == TK.Word && !Keywords.Contains(da.T.S)
                    && g.Items.FindIndex(x => IsWord(x, "FROM")) is int gf && gf >= 0 && gf + 1 < g.Items.Count && g.Items[gf + 1] is TokNode gt)
                    r.Add((da.T.S, gt.T.S));
                continue;
            }
            int k = i + 1;
            string table = tt.T.S;
            while (k + 2 < level.Count && IsSym(level[k + 1], ".") && level[k + 2] is TokNode p) { table = p.T.S; k += 2; }
            string alias = table;
            k++;
            if (k < level.Count && IsWord(level[k], "AS")) k++;
            if (k < level.Count && level[k] is TokNode a && (a.T.K == TK.QIdent || (a.T.K == TK.Word && !Keywords.Contains(a.T.S)))) alias = a.T.S;
            r.Add((alias, table));
        }
        return r;
    }

    sealed class Infer
    {
        readonly List<(string alias, string table)> scope;
        readonly Func<string, Dictionary<string, string>> columnsOf;
        readonly Func<string, SqlType> varType;
        public Infer(List<(string, string)> s, Func<string, Dictionary<string, string>> c, Func<string, SqlType> v) { scope = s; columnsOf = c; varType = v; }

        public SqlType Item(List<Node> it)
        {
            var e = StripAlias(it);
            if (IsColumnRef(e)) return Column(e);   // its kept type: SQLite gives no decltype through an alias or a view of a view
            return Expr(e);
        }

        public static List<Node> StripAlias(List<Node> it)
        {
            if (it.Count >= 3 && IsWord(it[^2], "AS")) return it.Take(it.Count - 2).ToList();
            if (it.Count >= 3 && IsSym(it[1], "=") && it[0] is TokNode { T.K: TK.Word or TK.QIdent }) return it.Skip(2).ToList();
            if (it.Count >= 2 && it[^1] is TokNode a && (a.T.K == TK.QIdent || (a.T.K == TK.Word && !Keywords.Contains(a.T.S)))
                && !IsSym(it[^2], ".") && !(it[^2] is TokNode op && op.T.K == TK.Sym)) return it.Take(it.Count - 1).ToList();
            return it;
        }

        public static bool IsColumnRef(List<Node> e)
        {
            if (e.Count == 0 || e.Count % 2 == 0) return false;
            for (int i = 0; i < e.Count; i++)
            {
                if (i % 2 == 1) { if (!IsSym(e[i], ".")) return false; }
                else if (e[i] is not TokNode t || !(t.T.K == TK.QIdent || (t.T.K == TK.Word && !Keywords.Contains(t.T.S)))) return false;
            }
            return true;
        }

        SqlType Column(List<Node> e)
        {
            var parts = e.Where((_, i) => i % 2 == 0).Select(x => ((TokNode)x).T.S).ToList();
            string col = parts[^1];
            IEnumerable<string> tables = parts.Count > 1
                ? scope.Where(s => string.Equals(s.alias, parts[^2], StringComparison.OrdinalIgnoreCase)).Select(s => s.table)
                : scope.Select(s => s.table);
            foreach (var t in tables)
            {
                var cols = columnsOf(t);
                if (cols != null && cols.TryGetValue(col, out var decl)) return SqlType.Parse(decl);
            }
            return null;
        }

        public SqlType Expr(List<Node> e)
        {
            if (e.Count == 0) return null;
            if (IsColumnRef(e)) return Column(e);
            if (e.Count == 1)
            {
                switch (e[0])
                {
                    // A literal such as 1.25 is typed decimal(18,2) here, while SQL Server gives a
                    // literal the precision of its own digits, decimal(3,2). A number with an
                    // exponent and no point, such as 1e5, comes out int here but is float in SQL
                    // Server.
                    case TokNode { T.K: TK.Num } n: return n.T.S.Contains('.') ? new SqlType(K.Decimal, 18, n.T.S.Length - n.T.S.IndexOf('.') - 1) : SqlType.Int;
                    // Every string literal is typed nvarchar here, and the lexer drops any N
                    // prefix. SQL Server types '...' as varchar and only N'...' as nvarchar.
                    case TokNode { T.K: TK.Str }: return SqlType.NVarChar;
                    case TokNode { T.K: TK.Var } v: return varType(v.T.S);
                    case CaseNode c: return Case(c.Items);
                    case Group g:
                        if (g.Items.Count > 0 && IsWord(g.Items[0], "SELECT"))
                        {
                            var t = SelectTypes(g.Items, columnsOf, varType);
                            if (t == null || t.Count == 0) return null;
                            if (t[0] != null) return t[0];
                            var sub = new Infer(Scope(g.Items, g.Items.FindIndex(x => IsWord(x, "FROM")), columnsOf), columnsOf, varType);
                            int from = g.Items.FindIndex(x => IsWord(x, "FROM"));
                            var first = SplitComma(g.Items.GetRange(1, (from < 0 ? g.Items.Count : from) - 1))[0];
                            if (first.Count > 1 && IsWord(first[0], "TOP")) first = first.Skip(2).ToList();
                            return sub.Expr(StripAlias(first));
                        }
                        return Expr(g.Items);
                }
            }
            if (e.Count == 2 && e[0] is TokNode { T.K: TK.Word } f && e[1] is Group call) return Function(f.T.S, call);
            // a / b as its last operation, a side decimal: SQL Server's division type
            int op = e.FindLastIndex(x => x is TokNode { T.K: TK.Sym, T.S: "+" or "-" or "*" or "/" or "%" });
            if (op > 0 && IsSym(e[op], "/") && !e.Any(x => IsSym(x, "+") || IsSym(x, "-")))
            {
                List<Node> a = e.Take(op).ToList(), b = e.Skip(op + 1).ToList();
                if (DivType(Expr(a), a, Expr(b), b) is { } dt) return dt;
            }
            // arithmetic: a string under + makes the whole a string, else the widest number
            SqlType best = null;
            bool plus = e.Any(x => IsSym(x, "+"));
            foreach (var part in SplitOps(e))
            {
                var t = Expr(part);
                if (t == null) continue;
                // A text part under + makes the whole expression nvarchar here. SQL Server instead
                // converts the text to the number's type when the other side is numeric, since
                // numbers rank above strings, so '1' + 2 is the int 3 there.
                if (t.IsText && plus) return SqlType.NVarChar;
                if (t.Kind is K.DateTime or K.Date) return t;
                if (best == null || Rank(t) > Rank(best)) best = t;
            }
            return best;
        }

        static int Rank(SqlType t) => t.Kind switch { K.Float or K.Real => 5, K.Decimal or K.Money => 4, K.BigInt => 3, K.NVarChar => 0, _ => 2 };

        static IEnumerable<List<Node>> SplitOps(List<Node> e)
        {
            var cur = new List<Node>();
            foreach (var n in e)
            {
                if (n is TokNode { T.K: TK.Sym } s && s.T.S is "+" or "-" or "*" or "/" or "%")
                { if (cur.Count > 0) yield return cur; cur = new List<Node>(); }
                else cur.Add(n);
            }
            if (cur.Count > 0) yield return cur;
        }

        SqlType Case(List<Node> items)
        {
            var branches = new List<List<Node>>();
            List<Node> cur = null;
            foreach (var n in items)
            {
                if (IsWord(n, "THEN") || IsWord(n, "ELSE")) { cur = new List<Node>(); branches.Add(cur); }
                else if (IsWord(n, "WHEN")) cur = null;
                else cur?.Add(n);
            }
            // Here the first THEN or ELSE branch with a known type decides the type. SQL Server
            // types a CASE by the highest-ranked type among all its result branches.
            foreach (var b in branches)
            {
                if (b.Count == 1 && IsWord(b[0], "NULL")) continue;
                var t = Expr(b);
                if (t != null) return t;
            }
            return null;
        }

        SqlType Function(string name, Group g)
        {
            var args = SplitComma(g.Items);
            switch (name.ToUpperInvariant())
            {
                // COALESCE gets its first argument's type here, as ISNULL does in SQL Server. SQL
                // Server types COALESCE by the highest-ranked type among all its arguments.
                case "ISNULL": case "COALESCE": return Expr(args[0]) ?? (args.Count > 1 ? Expr(args[1]) : null);
                case "CONVERT": return SqlType.Parse(Emit(args[0]));
                case "ROUND": return Expr(args[0]);
                case "CAST":
                    int asAt = g.Items.FindLastIndex(x => IsWord(x, "AS"));
                    return asAt < 0 ? null : SqlType.Parse(Emit(g.Items.Skip(asAt + 1)));
                case "COUNT": return SqlType.Int;
                case "SUM": case "MIN": case "MAX": case "AVG":
                    var t = Expr(args[0]);
                    // SUM and AVG of a decimal(p,s) keep decimal(p,s) here. SQL Server widens SUM
                    // to decimal(38,s) and AVG to decimal(38,max(s,6)).
                    return t != null && name.ToUpperInvariant() == "SUM" && t.Kind is K.Bit or K.TinyInt or K.SmallInt ? SqlType.Int : t;
                // DATEADD is always typed like GETDATE here, while SQL Server returns the type of
                // its date argument, such as date for a date column. SQL Server also types
                // SYSDATETIME as datetime2(7).
                case "GETDATE": case "SYSDATETIME": case "DATEADD": return SqlType.DateTime;
                case "YEAR": case "MONTH": case "DAY": case "DATEDIFF": case "LEN": return SqlType.Int;
                case "NEWID": return SqlType.Guid;
                case "STRING_AGG": return SqlType.NVarChar;
                case "SCOPE_IDENTITY": return new SqlType(K.Decimal, 38, 0);
            }
            return null;
        }
    }

    // ---------------------------------------------------------------- CREATE TABLE and DECLARE @t TABLE
    /// <summary>Column definitions of a CREATE TABLE or a table variable in SQLite's terms: int IDENTITY becomes
    /// INTEGER PRIMARY KEY AUTOINCREMENT, text columns compare case-insensitively as SQL Server's default collation does,
    /// (max) becomes (-1) so the declared type still says it.</summary>
    public static List<Node> ColumnDefs(List<Node> defs, ISet<string> tv)
    {
        var parts = SplitComma(defs);
        string identity = null;
        var outParts = new List<List<Node>>();
        foreach (var p0 in parts)
        {
            var p = p0.Where(x => !IsWord(x, "CLUSTERED") && !IsWord(x, "NONCLUSTERED")).ToList();
            if (p.Count == 0) continue;
            if (IsWord(p[0], "CONSTRAINT") || IsWord(p[0], "PRIMARY") || IsWord(p[0], "UNIQUE") || IsWord(p[0], "FOREIGN") || IsWord(p[0], "CHECK"))
            {
                outParts.Add(p);
                continue;
            }
            if (p.Count == 3 && IsWord(p[1], "AS") && p[2] is Group cg)   // computed column: name AS (expression)
            {
                outParts.Add(new List<Node> { p[0], W("GENERATED ALWAYS AS"), new Group(Rewrite(cg.Items, tv)) });
                continue;
            }
            var col = new List<Node> { p[0] };
            int i = 1;
            string typeName = i < p.Count && p[i] is TokNode tn ? tn.T.S : "";
            var type = new StringBuilder(typeName);
            i++;
            if (i < p.Count && p[i] is Group tg)
            {
                string arg = Emit(tg.Items).Trim();
                type.Append('(').Append(arg.Equals("max", StringComparison.OrdinalIgnoreCase) ? "-1" : arg.Replace(" ", "")).Append(')');
                i++;
            }
            var rest = p.Skip(i).ToList();
            int idAt = rest.FindIndex(x => IsWord(x, "IDENTITY"));
            if (idAt >= 0)
            {
                identity = ((TokNode)p[0]).T.S;
                rest.RemoveAt(idAt);
                // The seed and step of IDENTITY(seed, step) are dropped here. Numbering follows
                // SQLite's AUTOINCREMENT, from 1 upward by one, not SQL Server's given seed and
                // step.
                if (idAt < rest.Count && rest[idAt] is Group) rest.RemoveAt(idAt);
                rest.RemoveAll(x => IsWord(x, "PRIMARY") || IsWord(x, "KEY") || IsWord(x, "NOT") || IsWord(x, "NULL"));
                col.Add(W("INTEGER PRIMARY KEY AUTOINCREMENT"));
            }
            else
            {
                col.Add(new TokNode(new Tok(TK.Word, type.ToString())));
                var st = SqlType.Parse(type.ToString());
                if (st != null && (st.IsText || st.Kind == K.Guid)) rest.Add(W("COLLATE CI"));
            }
            col.AddRange(Rewrite(rest, tv));
            outParts.Add(col);
        }
        if (identity != null)   // the identity column is the key already
            outParts.RemoveAll(p =>
            {
                int pk = p.FindIndex(x => IsWord(x, "PRIMARY"));
                return pk >= 0 && p.Count > pk + 2 && p[pk + 2] is Group g &&
                       SplitComma(g.Items).Count == 1 && g.Items[0] is TokNode c && string.Equals(c.T.S, identity, StringComparison.OrdinalIgnoreCase);
            });
        var r = new List<Node>();
        foreach (var p in outParts) { if (r.Count > 0) r.Add(S(",")); r.AddRange(p); }
        return r;
    }
}
