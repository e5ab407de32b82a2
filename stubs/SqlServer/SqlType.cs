// Stands in for Microsoft SQL Server (stubs/SqlServer): the SQL Server column and parameter types the stand-in
// returns, parsed from a declared type ("nvarchar(50)", "decimal(18,2)", "int", ...).
using System.Globalization;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

enum K { Int, BigInt, SmallInt, TinyInt, Bit, Decimal, Money, Float, Real, DateTime, Date, Guid, NVarChar, VarBinary }

sealed class SqlType
{
    public K Kind;
    public int Prec = 18, Scale;
    public int Length = -1;          // characters or bytes; -1 = max
    public bool Identity;

    public SqlType(K kind, int prec = 18, int scale = 0) { Kind = kind; Prec = prec; Scale = scale; }

    public static readonly SqlType Int = new(K.Int), NVarChar = new(K.NVarChar), DateTime = new(K.DateTime),
        Float = new(K.Float), Bit = new(K.Bit), Guid = new(K.Guid), BigInt = new(K.BigInt), VarBinary = new(K.VarBinary);

    public bool IsText => Kind == K.NVarChar;
    public bool IsNumeric => Kind is K.Int or K.BigInt or K.SmallInt or K.TinyInt or K.Bit or K.Decimal or K.Money or K.Float or K.Real;

    /// <summary>Declared type text to a type; null when it names nothing known (an empty SQLite declared type).</summary>
    public static SqlType Parse(string decl)
    {
        if (string.IsNullOrWhiteSpace(decl)) return null;
        var m = Regex.Match(decl.Trim().ToLowerInvariant(), @"^\[?([a-z0-9_]+)\]?\s*(?:\(\s*(-?\d+|max)\s*(?:,\s*(\d+)\s*)?\))?");
        if (!m.Success) return null;
        string name = m.Groups[1].Value;
        int a = m.Groups[2].Success ? (m.Groups[2].Value == "max" ? -1 : int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture)) : -2;
        int b = m.Groups[3].Success ? int.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture) : 0;
        switch (name)
        {
            case "int": case "integer": return new SqlType(K.Int);
            case "bigint": return new SqlType(K.BigInt);
            case "smallint": return new SqlType(K.SmallInt);
            case "tinyint": return new SqlType(K.TinyInt);
            case "bit": return new SqlType(K.Bit);
            case "decimal": case "numeric": return new SqlType(K.Decimal, a > 0 ? a : 18, a > 0 ? b : 0);
            case "money": case "smallmoney": return new SqlType(K.Money, 19, 4);
            case "float": case "double": return new SqlType(K.Float);
            case "real": return new SqlType(K.Real);
            // datetime2, smalldatetime and datetimeoffset all become datetime here, while SQL
            // Server keeps them as separate types.
            case "datetime": case "datetime2": case "smalldatetime": case "datetimeoffset": return new SqlType(K.DateTime);
            case "date": return new SqlType(K.Date);
            case "uniqueidentifier": return new SqlType(K.Guid);
            // char, varchar, time and xml all become nvarchar here, while SQL Server keeps them
            // apart, the first two not Unicode.
            case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext": case "sysname": case "xml": case "time":
                return new SqlType(K.NVarChar) { Length = name is "text" or "ntext" or "xml" ? -1 : a == -2 ? (name == "sysname" ? 128 : 1) : a };
            case "binary": case "varbinary": case "image": case "timestamp": case "rowversion": case "blob":
                return new SqlType(K.VarBinary) { Length = name == "image" ? -1 : a == -2 ? 1 : a };
        }
        return null;
    }

    public override string ToString() => Kind switch
    {
        K.Decimal => $"decimal({Prec},{Scale})",
        K.NVarChar => Length < 0 ? "nvarchar(max)" : $"nvarchar({Length})",
        _ => Kind.ToString().ToLowerInvariant()
    };
}
