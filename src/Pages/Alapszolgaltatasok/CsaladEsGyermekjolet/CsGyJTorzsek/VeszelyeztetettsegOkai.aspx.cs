/*
 * Shows the causes of endangerment from GYJVeszOka in a selectable grid with a detail panel,
 * always under the empty master page. The list source turns the Focsoport code into a group name.
 * The detail source keeps the raw code and carries the table and column list used for updates.
 * Both sources are handed to VeszOkSzGC, which renders and edits them.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Data.SqlClient;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class VeszelyeztetettsegOkai : System.Web.UI.Page
    {
        private SqlDataSource ugyintDS;
        private SqlDataSource ugyintreszlDS;
        protected override void OnPreInit(EventArgs e)
        {
            // The master page must be set at PreInit, before the page builds its controls.
            this.MasterPageFile = "~/EmptyMasterPage.master";
            base.OnPreInit(e);
        }

        protected void Page_Load(Object sender, EventArgs e)
        {
            SqlConnection con = synoro.Class.Log.Get_Connection(Request.Cookies["Catalog"].Value);

            VeszOkSzGC.Kivalaszthato = true;

            StringBuilder strSQLComm = new StringBuilder();
            strSQLComm.Append("SELECT VeszelyOkID,MEGNEVEZES,");
            // Codes A, E and K get their own names; any other code, including NULL, shows as
            // "Magatartási".
            strSQLComm.Append("CASE WHEN Focsoport = 'A' THEN 'Anyagi' WHEN Focsoport = 'E' THEN 'Egészségi' WHEN Focsoport = 'K' THEN 'Környezeti' ELSE 'Magatartási' END AS FocsoportNev");
            strSQLComm.Append(" FROM GYJVeszOka");
            strSQLComm.Append(" WHERE 1 = 1 ORDER BY MEGNEVEZES");
            ugyintDS = new SqlDataSource();
            ugyintDS.SelectCommand = strSQLComm.ToString();
            ugyintDS.ConnectionString = con.ConnectionString;

            StringBuilder strSQLComm2 = new StringBuilder();
            strSQLComm2.Append("SELECT VeszelyOkID,MEGNEVEZES,Focsoport");
            strSQLComm2.Append(" FROM GYJVeszOka");
            strSQLComm2.Append(" WHERE 1 = 1 ORDER BY MEGNEVEZES");
            StringBuilder strSQLUPD2 = new StringBuilder();
            ugyintreszlDS = new SqlDataSource();
            ugyintreszlDS.SelectCommand = strSQLComm2.ToString();

            // This UpdateCommand is not SQL text. It is a comma list of the table, its key column
            // and the editable columns, passed on to VeszOkSzGC with the data source.
            strSQLUPD2.Append("GYJVeszOka,VeszelyOkID,Megnevezes,Focsoport");

            ugyintreszlDS.UpdateCommand = strSQLUPD2.ToString();
            ugyintreszlDS.ConnectionString = con.ConnectionString;

            VeszOkSzGC.InitSzukitoControl(VeszelyeztetettsegOkaiPanel, VeszOkReszletesAdatokPanel, "VeszelyOkID", "MEGNEVEZES", ugyintDS, ugyintreszlDS, 0, IsPostBack, null, false);
        }
    }
}
