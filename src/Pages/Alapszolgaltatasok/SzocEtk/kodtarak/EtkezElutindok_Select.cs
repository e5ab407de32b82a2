/*
 * Supplies the table control with the columns and the query for the rejection reason list, sorted
 * by the reason text. Init sets the key column and paging, builds the columns and the query, and
 * points InsertURL at the EtkezElutindok_Insert page.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public class SelData_EtkezElutindok : OsSzukitoTablaAdatok
    {
        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            TOK.Add("EtkElutindok", "Elutasítás oka", 400, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("Aktiv", "Aktív", 80, HorizontalAlign.Center, SzuroType.LogikaiNemSzur, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();

            SSS.select_string = @"SELECT EtkElutindokID,EtkElutindok,Aktiv";
            SSS.from_string = @"FROM EtkezElutindok";

            // With POPUP "1" only active reasons (Aktiv = 1) are listed; otherwise every reason
            // shows, inactive ones included.
            if (POPUP == "1") SSS.where_string = @"WHERE Aktiv = 1"; else SSS.where_string = @"WHERE 1=1";

            SSS.orderby_string = @"ORDER BY EtkElutindok";
        }

        public override void Init()
        {
            MainIndex = "EtkElutindokID";

            orderNev = "";
            // Ten rows per page, starting on the first page.
            RowPerPage = 10;
            PagerPage = 1;

            Set_TablaOszlopok();
            Set_SzukitoSelectString();
            InsertURL = "~/Pages/Alapszolgaltatasok/SzocEtk/kodtarak/EtkezElutindok_Insert.aspx";
        
        }
    }
}
