// Stands in for Microsoft SQL Server (stubs/SqlServer): how values are kept in SQLite (dates as
// 'yyyy-MM-dd HH:mm:ss.fff' text, bits as 0/1, GUIDs as text) and the SQL Server functions the code calls,
// registered on each SQLite connection.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

sealed class SqlError : Exception
{
    [ThreadStatic] public static SqlError Last;     // a function's error, to keep its number through SQLite
    public int Number;
    public SqlError(int number, string message) : base(message) { Number = number; Last = this; }
}

static class Values
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
    static readonly DateTime Base1900 = new(1900, 1, 1);

    static readonly Regex DateLike = new(
        @"^\s*(?:(?<y>\d{4})[-./] ?(?<m>\d{1,2})[-./] ?(?<d>\d{1,2})\.?|(?<m>\d{1,2})/(?<d>\d{1,2})/(?<y>\d{4}))" +
        @"(?:[ T]+(?<h>\d{1,2}):(?<mi>\d{2})(?::(?<s>\d{2})(?:\.(?<f>\d{1,7}))?)?\s*(?<ampm>[AaPp][Mm])?)?\s*$");

    public static string Canon(DateTime d) => d.ToString(DateFormat, Inv);

    /// <summary>A date written as the code writes it ('2100.01.01', 'yyyy.MM.dd HH:mm:ss', a ToShortDateString)
    /// in the form dates are kept, so that it compares with date columns as SQL Server converts it.</summary>
    public static string NormalizeText(string s) => s.Length <= 40 && TryDate(s, out var d) ? Canon(d) : s;

    public static bool TryDate(string s, out DateTime d)
    {
        d = default;
        var m = DateLike.Match(s);
        if (!m.Success) return false;
        try
        {
            int h = m.Groups["h"].Success ? int.Parse(m.Groups["h"].Value) : 0;
            if (m.Groups["ampm"].Success) { bool pm = char.ToUpperInvariant(m.Groups["ampm"].Value[0]) == 'P'; h = h % 12 + (pm ? 12 : 0); }
            d = new DateTime(int.Parse(m.Groups["y"].Value), int.Parse(m.Groups["m"].Value), int.Parse(m.Groups["d"].Value),
                h, m.Groups["mi"].Success ? int.Parse(m.Groups["mi"].Value) : 0, m.Groups["s"].Success ? int.Parse(m.Groups["s"].Value) : 0);
            if (m.Groups["f"].Success) d = d.AddTicks(long.Parse(m.Groups["f"].Value.PadRight(7, '0')));
            return true;
        }
        catch (ArgumentOutOfRangeException) { return false; }
    }

    /// <summary>
    /// Only strings matching DateLike convert here, so text such as 'Jan 1 2020' fails with error
    /// 241, while SQL Server's string-to-datetime conversion accepts month names.
    /// </summary>
    public static DateTime ToDate(object v) => v switch
    {
        string s when TryDate(s, out var d) => d,
        long l => Base1900.AddDays(l),
        double x => Base1900.AddDays(x),
        _ => throw new SqlError(241, $"Conversion failed when converting date and/or time from character string.")
    };

    /// <summary>A value as SQLite keeps it: long, double, string, byte[] or null.</summary>
    public static object Store(object v) => v switch
    {
        null or DBNull => null,
        bool b => b ? 1L : 0L,
        byte or short or int or long or sbyte or ushort or uint => Convert.ToInt64(v),
        decimal m => (double)m,
        float f => (double)f,
        double x => x,
        DateTime d => Canon(d),
        Guid g => g.ToString(),
        string s => NormalizeText(s),
        byte[] b => b,
        _ => v.ToString()
    };

    /// <summary>A stored value as the CLR value of a column of the given type.</summary>
    public static object Out(object v, SqlType t)
    {
        if (v == null) return null;
        try
        {
            switch (t.Kind)
            {
                case K.Int: case K.BigInt: case K.SmallInt: case K.TinyInt:
                    long l = v switch { long x => x, double x => (long)Math.Truncate(x), string s => long.Parse(s.Trim(), Inv), _ => Convert.ToInt64(v) };
                    return t.Kind switch { K.Int => checked((int)l), K.SmallInt => checked((short)l), K.TinyInt => checked((byte)l), _ => (object)l };
                case K.Bit:
                    return v switch { string s => s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) || (long.TryParse(s, out var b) && b != 0), double x => x != 0, _ => Convert.ToInt64(v) != 0 };
                case K.Decimal: case K.Money:
                    decimal m = v switch { string s => decimal.Parse(s.Trim(), NumberStyles.Float, Inv), double x => (decimal)x, _ => Convert.ToDecimal(v) };
                    return Math.Round(m, t.Kind == K.Money ? 4 : t.Scale, MidpointRounding.AwayFromZero);
                case K.Float: return v is string fs ? double.Parse(fs, Inv) : Convert.ToDouble(v);
                case K.Real: return (float)(v is string rs ? double.Parse(rs, Inv) : Convert.ToDouble(v));
                case K.DateTime: return ToDate(v);
                case K.Date: return ToDate(v).Date;
                case K.Guid: return v is byte[] gb ? new Guid(gb) : Guid.Parse(v.ToString());
                case K.VarBinary: return v is byte[] bb ? bb : Encoding.UTF8.GetBytes(Text(v));
                default: return Text(v);
            }
        }
        catch (Exception e) when (e is FormatException or OverflowException or InvalidCastException)
        {
            throw new SqlError(245, $"Conversion failed when converting the value '{Text(v)}' to data type {t}.");
        }
    }

    public static string Text(object v) => v switch
    {
        double x => x.ToString("G15", Inv),
        byte[] b => Convert.ToHexString(b),
        _ => Convert.ToString(v, Inv)
    };

    /// <summary>Type of a column SQLite cannot name (an expression): from the values it holds.</summary>
    public static SqlType FromValues(IEnumerable<object> vals)
    {
        SqlType t = null;
        foreach (var v in vals)
        {
            SqlType vt = v switch
            {
                long l => l is >= int.MinValue and <= int.MaxValue ? SqlType.Int : SqlType.BigInt,
                double => SqlType.Float,
                byte[] => SqlType.VarBinary,
                string => SqlType.NVarChar,
                _ => null
            };
            if (vt == null) continue;
            if (t == null || vt.Kind == K.NVarChar || (vt.Kind == K.Float && t.Kind != K.NVarChar) || (vt.Kind == K.BigInt && t.Kind == K.Int)) t = vt;
        }
        return t ?? SqlType.Int;
    }

    // ---------------------------------------------------------------- functions registered in SQLite
    public static void Register(SqliteConnection c, Func<object> scopeIdentity)
    {
        c.CreateCollation("CI", Compare);
        c.CreateFunction("tsql_getdate", () => Canon(DateTime.Now), isDeterministic: false);
        c.CreateFunction("tsql_newid", () => Guid.NewGuid().ToString(), isDeterministic: false);
        c.CreateFunction("tsql_scope_identity", scopeIdentity, isDeterministic: false);
        c.CreateFunction("tsql_year", (object d) => d == null ? null : (object)(long)ToDate(d).Year);
        c.CreateFunction("tsql_month", (object d) => d == null ? null : (object)(long)ToDate(d).Month);
        c.CreateFunction("tsql_day", (object d) => d == null ? null : (object)(long)ToDate(d).Day);
        c.CreateFunction("tsql_dateadd", (string part, object n, object d) => n == null || d == null ? null : Canon(DateAdd(part, Convert.ToInt32(n), ToDate(d))));
        c.CreateFunction("tsql_datediff", (string part, object a, object b) => a == null || b == null ? null : (object)DateDiff(part, ToDate(a), ToDate(b)));
        c.CreateFunction("tsql_convert", (string type, object v) => ConvertTo(type, v, null));
        c.CreateFunction("tsql_convert", (string type, object v, object style) => ConvertTo(type, v, style == null ? null : Convert.ToInt32(style)));
        c.CreateFunction("tsql_add", (object a, object b) => Add(a, b));
        // A long comes back unchanged whatever the length, so tsql_round(125, -1) gives 125 where
        // SQL Server's ROUND gives 130; a negative length on a double makes Math.Round throw
        // ArgumentOutOfRangeException.
        c.CreateFunction("tsql_round", (object v, long n) => v is null or long ? v : (double)Math.Round(Dec(v), (int)n, MidpointRounding.AwayFromZero));   // as on a decimal: 0.15 is 0.2
        c.CreateFunction("tsql_div", (object a, object b, long scale) => a == null || b == null ? null : (object)(double)Div(Dec(a), Dec(b), (int)scale));
        c.CreateFunction("like", (string p, string v) => Like(v, p));
        // The escape argument is ignored here, so an escaped %, _ or [ in the pattern still acts
        // as a wildcard, while SQL Server's LIKE ... ESCAPE makes the character after the escape
        // match literally.
        c.CreateFunction("like", (string p, string v, string esc) => Like(v, p));
    }

    /// <summary>SQL Server's default collation: case-insensitive, Hungarian accents sorting with their letters.</summary>
    public static int Compare(string a, string b)
    {
        int r = string.Compare(Fold(a), Fold(b), StringComparison.Ordinal);
        return r != 0 ? r : string.Compare(a.ToUpperInvariant(), b.ToUpperInvariant(), StringComparison.Ordinal);
    }

    static string Fold(string s)
    {
        var sb = new StringBuilder(s.Length);
        foreach (char c0 in s)
        {
            char c = char.ToUpperInvariant(c0);
            sb.Append(c switch { 'Á' => 'A', 'É' => 'E', 'Í' => 'I', 'Ó' or 'Ö' or 'Ő' => 'O', 'Ú' or 'Ü' or 'Ű' => 'U', _ => c });
        }
        return sb.ToString().TrimEnd();
    }

    static bool Like(string v, string p)
    {
        if (v == null || p == null) return false;
        var re = new StringBuilder("^");
        for (int i = 0; i < p.Length; i++)
        {
            char c = p[i];
            if (c == '%') re.Append(".*");
            else if (c == '_') re.Append('.');
            else if (c == '[')
            {
                int e = p.IndexOf(']', i + 1);
                if (e < 0) { re.Append("\\["); continue; }
                string set = p.Substring(i + 1, e - i - 1);
                re.Append('[').Append(set.StartsWith('^') ? "^" + Regex.Escape(set[1..]) : Regex.Escape(set).Replace("\\-", "-")).Append(']');
                i = e;
            }
            else re.Append(Regex.Escape(c.ToString()));
        }
        return Regex.IsMatch(v, re.Append('$').ToString(), RegexOptions.Singleline | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
    }

    static object Add(object a, object b)
    {
        if (a == null || b == null) return null;
        if (a is string sa && b is string sb) return sa + sb;
        // Binary operands are joined as hexadecimal text, while SQL Server's + on two varbinary
        // values concatenates the bytes.
        if (a is byte[] || b is byte[]) return Text(a) + Text(b);
        object Num(object x) => x is string s
            ? (long.TryParse(s.Trim(), NumberStyles.Integer, Inv, out var l) ? l
              : double.TryParse(s.Trim(), NumberStyles.Float, Inv, out var d) ? d
              : throw new SqlError(245, $"Conversion failed when converting the varchar value '{s}' to data type int."))
            : x;
        if (a is string da && TryDate(da, out var dd) && b is not string) return Canon(dd.AddDays(Convert.ToDouble(b)));
        var na = Num(a); var nb = Num(b);
        if (na is long x1 && nb is long y1) return x1 + y1;
        return Convert.ToDouble(na, Inv) + Convert.ToDouble(nb, Inv);
    }

    static decimal Dec(object v) => v switch { long l => l, double d => (decimal)d, string s => decimal.Parse(s.Trim(), NumberStyles.Float, Inv), _ => Convert.ToDecimal(v) };

    /// <summary>Decimal division as SQL Server does it: the quotient cut (not rounded) to the scale of its type.</summary>
    static decimal Div(decimal a, decimal b, int scale) =>
        b == 0 ? throw new SqlError(8134, "Divide by zero error encountered.") : Math.Round(a / b, scale, MidpointRounding.ToZero);

    /// <summary>
    /// Parts such as quarter, weekday and millisecond throw error 155 here, while SQL Server's
    /// DATEADD accepts them.
    /// </summary>
    static DateTime DateAdd(string part, int n, DateTime d) => part switch
    {
        "year" or "yy" or "yyyy" => d.AddYears(n),
        "month" or "mm" or "m" => d.AddMonths(n),
        "day" or "dd" or "d" or "dayofyear" or "dy" => d.AddDays(n),
        "week" or "wk" or "ww" => d.AddDays(7 * n),
        "hour" or "hh" => d.AddHours(n),
        "minute" or "mi" or "n" => d.AddMinutes(n),
        "second" or "ss" or "s" => d.AddSeconds(n),
        _ => throw new SqlError(155, $"'{part}' is not a recognized dateadd option.")
    };

    /// <summary>
    /// SQL Server's DATEDIFF counts boundaries crossed; here minute and second truncate the elapsed
    /// time, so 10:00:59 to 10:01:00 gives 0 minutes instead of 1, and week uses whole 7-day spans,
    /// so Saturday to the next Sunday gives 0 instead of 1.
    /// </summary>
    static long DateDiff(string part, DateTime a, DateTime b) => part switch
    {
        "year" or "yy" or "yyyy" => b.Year - a.Year,
        "month" or "mm" or "m" => (b.Year - a.Year) * 12 + b.Month - a.Month,
        "day" or "dd" or "d" => (long)(b.Date - a.Date).TotalDays,
        "week" or "wk" or "ww" => (long)Math.Floor((b.Date - a.Date).TotalDays / 7),
        "hour" or "hh" => (long)(new DateTime(b.Year, b.Month, b.Day, b.Hour, 0, 0) - new DateTime(a.Year, a.Month, a.Day, a.Hour, 0, 0)).TotalHours,
        "minute" or "mi" or "n" => (long)(b - a).TotalMinutes,
        "second" or "ss" or "s" => (long)(b - a).TotalSeconds,
        _ => throw new SqlError(155, $"'{part}' is not a recognized datediff option.")
    };

    /// <summary>CONVERT(type, value[, style]) and CAST(value AS type), with the date styles the code uses:
    /// 102 (yyyy.mm.dd), 120 (yyyy-mm-dd hh:mi:ss) and 0 (mon dd yyyy hh:miAM).</summary>
    static object ConvertTo(string type, object v, int? style)
    {
        if (v == null) return null;
        var t = SqlType.Parse(type) ?? throw new SqlError(243, $"Type {type} is not a defined system type.");
        switch (t.Kind)
        {
            case K.NVarChar:
                string s;
                bool isDate = v is string vs && Regex.IsMatch(vs, @"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}\.\d{3}$");
                if ((isDate || v is long or double) && style is 102 or 120 or 23 or 111 or 112)
                {
                    var d = ToDate(v);
                    s = style switch { 102 => d.ToString("yyyy.MM.dd", Inv), 120 => d.ToString("yyyy-MM-dd HH:mm:ss", Inv), 23 => d.ToString("yyyy-MM-dd", Inv), 111 => d.ToString("yyyy/MM/dd", Inv), _ => d.ToString("yyyyMMdd", Inv) };
                }
                else if (isDate) s = ToDate(v).ToString("MMM dd yyyy h:mmtt", Inv).Replace(" 0", "  ");
                else s = Text(v);
                return t.Length > 0 && s.Length > t.Length ? s[..t.Length] : s;
            case K.DateTime: return Canon(ToDate(v));
            case K.Date: return Canon(ToDate(v).Date);
            case K.Bit: return (bool)Out(v, t) ? 1L : 0L;
            case K.Int: case K.BigInt: case K.SmallInt: case K.TinyInt:
                if (v is string ds && TryDate(ds, out _)) throw new SqlError(245, $"Conversion failed when converting the varchar value '{ds}' to data type int.");
                return Convert.ToInt64(Out(v, t));
            case K.Decimal: case K.Money: return (double)(decimal)Out(v, t);
            case K.Float: case K.Real: return Convert.ToDouble(Out(v, t));
            default: return Store(Out(v, t));
        }
    }
}
