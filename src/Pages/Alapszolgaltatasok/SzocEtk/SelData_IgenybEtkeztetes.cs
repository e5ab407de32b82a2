/*
 * Sets up a paged, filterable table of one client's monthly rows from EtkezHavi: a year column, a
 * month column and one flag column for each day from 1 to 31. The constructor creates paramok with
 * an empty UgyfelID. Init then builds both the column list (TOK) and the SQL (SSS), and
 * Set_SzukitoSelectString reads UgyfelID from paramok at that moment. UgyfelID therefore has to be
 * filled in before Init runs, or the filter is built without it.
 */
using synoro.Models;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk
{
    public class SelData_IgenybEtkeztetes : synoro.Class.OsSzukitoTablaAdatok
    {

        public override void Set_TablaOszlopok()
        {
            TOK = new synoro.Class.TablaOszlopok();
            //fejlec1
         
            TOK.Add("ev", "Év", 50, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.Szoveg);
            TOK.Add("honap", "Hónap", 50, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.Szoveg);
            // The day columns all share width 25, the LogikaiX filter type and a two-digit header.
            // All 31 are always added, whatever the length of the month.
            TOK.Add("d1", "01", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d2", "02", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d3", "03", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d4", "04", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d5", "05", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d6", "06", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d7", "07", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d8", "08", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d9", "09", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d10", "10", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d11", "11", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d12", "12", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d13", "13", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d14", "14", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d15", "15", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d16", "16", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d17", "17", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d18", "18", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d19", "19", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d20", "20", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d21", "21", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d22", "22", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d23", "23", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d24", "24", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d25", "25", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d26", "26", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d27", "27", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d28", "28", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d29", "29", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d30", "30", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);
            TOK.Add("d31", "31", 25, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiX);


        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new synoro.Class.SzukitoSelectString();
            SSS.select_string = "SELECT *";
            System.Text.StringBuilder EtkezHaviFrom = new System.Text.StringBuilder();
            // The subquery, aliased EH, picks only the key, UgyfelID and the grid columns, so the
            // outer SELECT * returns just these. AppendLine adds a line break after each fragment,
            // which keeps [d31] apart from the FROM on the last line.
            EtkezHaviFrom.AppendLine(" FROM (SELECT EtkezHaviID,UgyfelID");
            EtkezHaviFrom.AppendLine(",[ev],[honap],[d1],[d2],[d3],[d4],[d5],[d6],[d7],[d8],[d9],[d10],[d11],[d12],[d13],[d14],[d15]");
            EtkezHaviFrom.AppendLine(",[d16],[d17],[d18],[d19],[d20],[d21],[d22],[d23],[d24],[d25],[d26],[d27],[d28],[d29],[d30],[d31]");
            EtkezHaviFrom.AppendLine("FROM EtkezHavi) EH");
            SSS.from_string = EtkezHaviFrom.ToString();
            long ugyfelID;
            // The parameter is parsed as a long and printed again with the invariant culture, so
            // only an optional sign and digits reach the SQL text. For example, " 42 " gives "42"
            // and the filter UgyfelID=42, while "" or "abc" gives NULL. The key always exists
            // because the constructor adds it.
            string ugyfelFeltetel = long.TryParse(paramok["UgyfelID"], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out ugyfelID)
                ? ugyfelID.ToString(System.Globalization.CultureInfo.InvariantCulture)
                : "NULL";
            // If the parameter did not parse, this becomes UgyfelID=NULL, which SQL evaluates as
            // unknown, so no rows are returned.
            SSS.where_string = "WHERE UgyfelID=" + ugyfelFeltetel;
            // Sorting by year first and then month puts the newest month on top, so January of a
            // later year comes before December of an earlier one.
            SSS.orderby_string = "ORDER BY ev DESC, honap DESC";
        }


        public override void Init()
        {
            // EtkezHaviID identifies each row. orderNev stays empty, and paging starts on page 1
            // with 10 rows per page.
            MainIndex = "EtkezHaviID";
            orderNev = "";
            RowPerPage = 10;
            PagerPage = 1;

            Set_TablaOszlopok();
            Set_SzukitoSelectString();
            InsertURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/ForgalmiNaplo_Insert.aspx";

        }

        public SelData_IgenybEtkeztetes()
        {
            // Every name in paramNevek gets an empty entry so that lookups in
            // Set_SzukitoSelectString find the key. A name listed twice would make Add throw.
            paramNevek = new string[] { "UgyfelID" };
            paramok = new System.Collections.Generic.Dictionary<string, string>();
            foreach (string nev in paramNevek)
            {
                paramok.Add(nev, "");
            }
        }

    }
}
