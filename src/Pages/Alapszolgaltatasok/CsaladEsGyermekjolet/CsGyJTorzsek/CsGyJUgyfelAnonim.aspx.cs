/*
 * Lists active clients from the view UgyfelViewCsGyJ, sorted by TitulusNelkuliNev, in a
 * SelectSzukitoGC grid. Page_Load connects to the catalog named by the Catalog cookie and sets the
 * menu caption. It then builds the SqlDataSource on every request and hands it to the grid with
 * menu number 1121 and the postback flag.
 */
using System;
using System.Data.SqlClient;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJUgyfelAnonim : System.Web.UI.Page
    {
        private System.Web.UI.WebControls.SqlDataSource ugyfelDS;

        private IErrorMasterP MyMasterPage;
        private int MenuNumber;
        private SqlConnection con;
        private string UniqCode = "CsU";

        protected void Page_Load(object sender, EventArgs e)
        {
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            MyMasterPage = (IErrorMasterP)this.Page.Master;
            MenuNumber = 1121;

            (Master.FindControl("MenuNameHolder") as System.Web.UI.HtmlControls.HtmlGenericControl).InnerText = "Család-és gyermekjólét/Személyek";
            System.Text.StringBuilder SQLFeltetel;

            //ugyfelDS
            SQLFeltetel = new System.Text.StringBuilder();
            SQLFeltetel.Append("SELECT U.UgyfelID,U.SzulIdoS,U.AnyjaNeve,Titulus,TitulusNelkuliNev,NevMod,");
            SQLFeltetel.Append("U.TAJSzam,U.SzulHely,U.Aktiv,U.GyermekVedelmiProblema,LanykoriNev,");
            SQLFeltetel.Append("U.CsaladID,U.IrSzam,U.TelepulesNev,U.Kozteruelt,U.Hazszam,U.Helyrajziszam,");
            // ISNULL turns a missing mobile or phone number into an empty string, so one missing
            // number cannot make the whole Telefon value NULL; when both are missing the value is
            // a single space.
            SQLFeltetel.Append("ISNULL(U.Mobil,'') + ' ' + ISNULL(U.Telefon,'') AS Telefon,EMail ");
            SQLFeltetel.Append(" FROM UgyfelViewCsGyJ U ");
            SQLFeltetel.Append(" WHERE Aktiv = 1");
            SQLFeltetel.Append(" ORDER BY TitulusNelkuliNev");
            ugyfelDS = new System.Web.UI.WebControls.SqlDataSource();
            ugyfelDS.SelectCommand = SQLFeltetel.ToString();
            ugyfelDS.ConnectionString = con.ConnectionString;
            // Table name, key column and editable columns, in the same form the other grid pages
            // use; TitulusID is the only editable column listed.
            ugyfelDS.UpdateCommand = "SzeUgyfel,UgyfelID,TitulusID";
            //UgyfelSSzGC
            UgyfelSSzGC.InitSzukitoControl(UgyfelPanel, "UgyfelID", "TitulusNelkuliNev", ugyfelDS, MenuNumber, IsPostBack);
        }
    }
}
