/*
 * Describes one list for the narrowing grid controls. Subclasses fill TOK with column definitions
 * and SSS with SQL pieces through the three abstract methods, and the remaining public fields
 * carry paging, sort and display switches. TablaOszlopok collects TablaOszlop entries in the order
 * they are added. SzukitoSelectString joins its string parts into a count query and a page query.
 */
using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace synoro.Class
{
    /// <summary>
    /// A SzukitoTablaControl (és SzukitoTablaMuSelControl) listájának leírása: oszlopok, select, lapozás, rendezés.
    /// Minden SelData_ osztály őse.
    /// </summary>
    public abstract class OsSzukitoTablaAdatok
    {
        public TablaOszlopok TOK;
        public SzukitoSelectString SSS;
        public string MainIndex = "";
        public string InsertURL = "";
        public string orderNev = "";
        public bool ASC_DESC = true;
        /// <summary>
        /// Defaults are 10 rows per page, starting on page 1.
        /// </summary>
        public int RowPerPage = 10;
        public int PagerPage = 1;
        public int PagerButton;
        public bool VanValasztGomb;
        public bool HasznB;
        public bool noRontott;
        public bool MainSelectForm;
        public string[] paramNevek;
        public Dictionary<string, string> paramok;
        public string POPUP = "";
        public string POPUPTYPE = "";

        /// <summary>
        /// Nothing in this class creates TOK or SSS, so they stay null until a subclass assigns
        /// them in these methods.
        /// </summary>
        public abstract void Set_TablaOszlopok();
        public abstract void Set_SzukitoSelectString();
        public abstract void Init();
    }

    public class TablaOszlop
    {
        public string DataField;
        public string HeaderText;
        public int Width;
        public HorizontalAlign HorAlign;
        public SzuroType Szuro;
        public bool Visible;
    }

    public class TablaOszlopok
    {
        public List<TablaOszlop> Tarolo = new List<TablaOszlop>();

        /// <summary>
        /// Width arrives as long and is narrowed to int by a plain cast. Columns are visible unless
        /// false is passed for visible.
        /// </summary>
        public void Add(string dataField, string headerText, long width, HorizontalAlign horAlign, SzuroType szuro, bool visible = true)
        {
            Tarolo.Add(new TablaOszlop { DataField = dataField, HeaderText = headerText, Width = (int)width, HorAlign = horAlign, Szuro = szuro, Visible = visible });
        }
    }

    /// <summary>
    /// A lista SQL-jének részei; a vezérlő a szűrést (add_where_string), a rendezést (add_orderby_string) és a lapozást (pager_string) fűzi hozzá.
    /// </summary>
    public class SzukitoSelectString
    {
        /// <summary>
        /// Every part defaults to an empty string, so the Count and Select getters never
        /// concatenate null. Each part must carry its own keyword such as FROM or WHERE, because
        /// the getters add only spaces between them.
        /// </summary>
        public string select_string = "";
        public string from_string = "";
        public string where_string = "";
        public string orderby_string = "";
        public string add_where_string = "";
        public string add_orderby_string = "";
        public string pager_string = "";
        public string table_string = "";
        public string ID_string = "";

        public string Count
        {
            // Counts over the same FROM and both WHERE parts as Select, without ordering or
            // paging, so the total matches the unpaged list.
            get { return "SELECT COUNT(*) " + from_string + " " + where_string + " " + add_where_string; }
        }

        public string Select
        {
            get
            {
                // A non-empty add_orderby_string replaces orderby_string instead of extending it.
                // pager_string is appended with no space before it, so it must start with its own.
                // Example: 'SELECT a', 'FROM t', empty where parts and 'ORDER BY a' give 'SELECT a
                // FROM t   ORDER BY a'.
                return select_string + " " + from_string + " " + where_string + " " + add_where_string + " "
                    + (add_orderby_string.Length > 0 ? add_orderby_string : orderby_string) + pager_string;
            }
        }
    }

    /// <summary>
    /// Az InsertFormControl SQL-je: a rekord beolvasása (select/from) és a mentés (table_string, Insert_string mezői, ID_string).
    /// </summary>
    public class SzukitoInsertString : SzukitoSelectString
    {
        /// <summary>
        /// Empty by default like the inherited parts; nothing in this class builds a statement from
        /// it.
        /// </summary>
        public string Insert_string = "";
    }
}
