/*
 * Shows a fixed, read-only reference list of the placeholder variables used in document templates.
 * The rows are not read from a table. They are built from literal values joined by UNION and run
 * through the catalog connection from the cookie. The result then refills the grid.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;

namespace synoro.Pages.Common.kodtarak
{
    public partial class IratmintaValtozok : Page
    {
        private SqlConnection con;
        protected void Page_Load(object sender, EventArgs e)
        {
            con = Log.Get_Connection((string)Request.Cookies["Catalog"].Value);

            HtmlGenericControl menunameholder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            menunameholder.InnerText = "Törzsadatik/Iratminta változók";

            // Each row holds an ID, a display name, the placeholder token starting with "&", a
            // module, and an empty description. Column names come from the first SELECT only.
            // UNION also drops duplicate rows, and without ORDER BY the row order is left to the
            // server.
            string sql = "SELECT 1 AS id, 'ÜGYFÉL VEZETÉKNEVE' AS nev, '&FVHV' AS val, 'Általános' AS Modul, '' AS Des\r\n"
                + "                UNION SELECT 2, 'ÜGYFÉL UTÓNEVE', '&FVHK', 'Általános', ''\r\n"
                + "                UNION SELECT 3, 'ÜGYFÉL SZÜLETÉSI IDEJE', '&SZUL_DH', 'Általános', ''\r\n"
                + "                UNION SELECT 4, 'ÜGYFÉL SZÜLETÉSI HELYE', '&SZUL_HH', 'Általános', ''\r\n"
                + "                UNION SELECT 5, 'ÜGYFÉL ANYJA VEZETÉKNEVE', '&ANVHV', 'Általános', ''\r\n"
                + "                UNION SELECT 6, 'ÜGYFÉL ANYJA UTÓNEVE', '&ANVHK', 'Általános', ''\r\n"
                + "                UNION SELECT 7, 'ÜGYFÉL TAJSZÁMA', '&TAJH', 'Általános', ''\r\n"
                + "                UNION SELECT 8, 'ÜGYFÉL ÁLLAMPOLGÁRSÁGA', '&ALLAMP', 'Általános', ''\r\n"
                + "                UNION SELECT 9, 'ÜGYFÉL EMAIL CÍME', '&EMAIL', 'Általános', ''";
            // Runs on every load, postbacks included, so the grid is always rebound from the same
            // query.
            Fuggvenyek.ReloadGrid(IratmintaGridView, DataBaseFuncClass.RetriveWholeTable(sql, con));
        }
    }
}
