/*
 * Configures the job-title filter table: one name column, a query that selects ID and name ordered
 * by name, ten rows per page starting on page 1, and the insert page URL used to edit or add rows.
 * Init must run before use, because it is the only member shown that calls the two setup methods.
 */
using System.Data.SqlClient;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public class SelData_EtkMunkakor : OsSzukitoTablaAdatok
    {
        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            TOK.Add("EtkMunkakorNev", "Munkakör megnevezése", 800, System.Web.UI.WebControls.HorizontalAlign.Left, SzuroType.Szoveg, true);

        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();
            SSS.select_string = "SELECT EtkMunkakorID,EtkMunkakorNev";
            SSS.from_string = "FROM EtkMunkakor";
            // Rows with EtkMunkakorID 99 or lower are excluded from the list.
            SSS.where_string = "WHERE EtkMunkakorID>99";
            SSS.orderby_string = "ORDER BY EtkMunkakorNev";
        }

        public override void Init()
        {
            this.MainIndex = "EtkMunkakorID";
            this.orderNev = "";
            this.RowPerPage = 10;
            this.PagerPage = 1;
            this.Set_TablaOszlopok();
            this.Set_SzukitoSelectString();
            // This is the page that EtkMunkakor_Select redirects to when editing or adding a
            // record.
            this.InsertURL = "~/Pages/Alapszolgaltatasok/SzocEtk/kodtarak/EtkMunkakor_Insert.aspx";
        }
    }
}
