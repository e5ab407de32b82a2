/*
 * Defines the debt-type list: two display columns, the query for active types sorted by name, and
 * paging and insert-page settings. The constructor creates TOK and SSS immediately, so the Select
 * page can edit SSS before Init, and Init does not reset either.
 */
using System.Web.UI.WebControls;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public class SelData_AdossagTipusok : OsSzukitoTablaAdatok
    {
        public SelData_AdossagTipusok()
        {
            Set_TablaOszlopok();
            Set_SzukitoSelectString();
        }

        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            // Arguments: column, header, width, alignment, SzuroType and a flag. The name column
            // is 800 wide and Aktiv is 80.
            TOK.Add("Megnevezes", "Adósság típusok", 800, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("Aktiv", "Aktív", 80, HorizontalAlign.Center, SzuroType.LogikaiNemSzur, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();
            SSS.select_string = "SELECT AdossagID,Megnevezes,Aktiv";
            SSS.from_string = "FROM CsGyJAdossagTipusok";
            // The default filter shows active rows only, but the Select page swaps it for "WHERE
            // 1=1".
            SSS.where_string = "WHERE Aktiv = 1";
            SSS.orderby_string = "ORDER BY Megnevezes";
        }

        public override void Init()
        {
            MainIndex = "AdossagID";
            orderNev = "";
            // Ten rows per page, starting on page 1, with AdossagID identifying each row.
            RowPerPage = 10;
            PagerPage = 1;
            InsertURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/AdossagTipusok_Insert.aspx";
        }
    }
}
