/*
 * Defines the donation-type list: two display columns, the query for active types sorted by name,
 * and paging and insert-page settings. The constructor builds TOK and SSS at once, so a caller can
 * change SSS before calling Init, and Init does not touch either.
 */
using System.Web.UI.WebControls;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public class SelData_AdomanyTipusok : OsSzukitoTablaAdatok
    {
        public SelData_AdomanyTipusok()
        {
            Set_TablaOszlopok();
            Set_SzukitoSelectString();
        }

        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            // Each call passes the column, header text, width, alignment, SzuroType and a flag. At
            // 800 against 80, the name column is ten times wider than Aktiv.
            TOK.Add("Megnevezes", "Adomány típusok", 800, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("Aktiv", "Aktív", 80, HorizontalAlign.Center, SzuroType.LogikaiNemSzur, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();
            SSS.select_string = "SELECT AdomanyID,Megnevezes,Aktiv";
            SSS.from_string = "FROM AdomanyTipusok";
            // This default lists only active rows; the Select page replaces it with "WHERE 1=1".
            SSS.where_string = "WHERE Aktiv = 1";
            SSS.orderby_string = "ORDER BY Megnevezes";
        }

        public override void Init()
        {
            MainIndex = "AdomanyID";
            orderNev = "";
            // The table starts on page 1 with 10 rows per page, keyed by AdomanyID.
            RowPerPage = 10;
            PagerPage = 1;
            InsertURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/AdomanyTipusok_Insert.aspx";
        }
    }
}
