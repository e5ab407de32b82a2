/*
 * Describes the country table for the table control. The constructor sets the two visible columns
 * and the SELECT pieces over CimOrszag, sorted by name. Init sets the key column, paging defaults
 * and the insert page URL; CimOrszag_Select calls it after overriding the WHERE clause.
 */
using System.Web;
using synoro.Class;
using System.Web.UI.WebControls;

namespace synoro.Pages.Common.kodtarak
{
    public class SelData_CimOrszag : OsSzukitoTablaAdatok
    {

        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();

            TOK.Add("OrszagNev", "Ország", 500, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("Aktiv", "Aktív", 80, HorizontalAlign.Center, SzuroType.LogikaiNemSzur, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();
            SSS.select_string = "SELECT OrszagID,OrszagNev,Aktiv";
            SSS.from_string = @"FROM CimOrszag";
            // Default shows only active rows; CimOrszag_Select replaces this with WHERE 1=1 before
            // calling Init.
            SSS.where_string = "WHERE Aktiv=1";
            SSS.orderby_string = "ORDER BY OrszagNev";
        }
        public override void Init()
        {
            MainIndex = "OrszagID";
            orderNev = "";
            // The table starts on page 1 with 10 rows per page.
            this.RowPerPage = 10;
            this.PagerPage = 1;
            this.InsertURL = "~/Pages/Common/kodtarak/CimOrszag_Insert.aspx";
        }

        public SelData_CimOrszag()
        {
            Set_TablaOszlopok();
            Set_SzukitoSelectString();
        }


    }
}
