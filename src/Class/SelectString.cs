/*
 * Wraps a SELECT statement so callers can append conditions, a key filter, a replacement ORDER BY
 * or a TOP 1 limit, then read the assembled text from Result. The constructor splits off the
 * trailing ORDER BY clause. The setters only accumulate state, and Result rebuilds the text on
 * each read without changing that state. ResetWhere is the only way to drop added conditions.
 */
using System;
using System.Text.RegularExpressions;

namespace synoro.Class
{
    /// <summary>
    /// Egy SELECT parancs (a kulcsmező nevével), amelyhez a szűrők még feltételt (" AND ..."), kulcsszűrést és rendezést adhatnak,
    /// vagy csak az első sorát kérik. A parancs a program szokása szerint "... WHERE 1=1 [ORDER BY ...]" alakú.
    /// </summary>
    public class SelectString
    {
        private readonly string _Select;
        private readonly string _Order = "";
        private readonly string _IDString;
        private string _Where = "";
        private string _SetOrder = "";

        public SelectString(string select, string idString)
        {
            _IDString = idString;
            // RightToLeft takes the last whitespace-delimited ORDER BY. Example: 'SELECT a FROM t
            // WHERE 1=1 ORDER BY a' yields _Select 'SELECT a FROM t WHERE 1=1' and _Order 'a'.
            Match m = Regex.Match(select, @"\sORDER\s+BY\s", RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
            if (m.Success)
            {
                _Order = select.Substring(m.Index + m.Length);
                select = select.Substring(0, m.Index);
            }
            _Select = select;
        }

        public string AddWhere
        {
            // Appended verbatim, so each value must begin with its own connector such as ' AND '.
            set { _Where += value; }
        }

        public string AddIDFilter
        {
            // Single quotes are doubled and the key is compared as a quoted literal.
            set { _Where += " AND " + _IDString + " = '" + value.Replace("'", "''") + "'"; }
        }

        public bool TopOne { get; set; }

        public string SetOrder
        {
            set { _SetOrder = value; }
        }

        public void ResetWhere()
        {
            _Where = "";
        }

        public string Result
        {
            get
            {
                string order = _SetOrder.Length > 0 ? _SetOrder : _Order;
                // Cuts the first six characters after trimming, so _Select must begin with SELECT.
                // Example: 'SELECT a FROM t' becomes 'SELECT TOP 1 a FROM t'.
                string select = TopOne ? "SELECT TOP 1" + _Select.TrimStart().Substring("SELECT".Length) : _Select;
                // ' WHERE 1=1' is added only when conditions exist and no whitespace-delimited
                // WHERE appears anywhere in the text.
                if (_Where.Length > 0 && !Regex.IsMatch(select, @"\sWHERE\s", RegexOptions.IgnoreCase))
                    select += " WHERE 1=1";
                return select + _Where + (order.Length > 0 ? " ORDER BY " + order : "");
            }
        }
    }
}
