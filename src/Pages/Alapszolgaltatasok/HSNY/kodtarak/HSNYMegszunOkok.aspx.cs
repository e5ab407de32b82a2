/*
 * Shows a filterable grid of the HSNYMegszunOkok records with a detail panel for editing them, and
 * can also run as a popup picker. The "POPUP" query value switches the master page in OnPreInit,
 * then in Page_Load limits the grid to active rows and makes its entries selectable. Page_Load
 * builds two SqlDataSource objects on the connection named by the "Catalog" cookie and hands both,
 * with the panels, to the SzukitoGridControl. The save and cancel buttons of the button control
 * are forwarded to that grid control, and saving happens only after validation passes.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.HSNY;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;
using synoro.Pages.Alapszolgaltatasok.SzocEtk.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak
{

    public partial class HSNYMegszunOkok : System.Web.UI.Page
    {
        readonly string PARAM_POPUP = "POPUP";

        private SqlDataSource HSNYMegszunOkokDS;
        private SqlDataSource HSNYMegszunOkokReszDS;

        /// <summary>
        /// Only the exact value "1" selects popup mode; a missing or any other value gives the
        /// normal page.
        /// </summary>
        private string POPUP => Request.QueryString[PARAM_POPUP];

        /// <summary>
        /// The master page has to be swapped here, because ASP.NET accepts MasterPageFile only
        /// during or before PreInit.
        /// </summary>
        protected override void OnPreInit(EventArgs e)
        {
            if (POPUP == "1")
                this.MasterPageFile = "~/EmptyMasterPage.master";
            base.OnPreInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (POPUP == "1")
                HSNYMegszunOkokSzGC.Kivalaszthato = true;
            else
            {
                HtmlGenericControl MenuNameHolder = (HtmlGenericControl) Master.FindControl("MenuNameHolder");
                MenuNameHolder.InnerText = "Házi segítségnyújtás/Törzsadatok/Megszűnés oka";
            }

            SqlConnection con = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            HSNYMegszunOkokDS = new SqlDataSource();
            HSNYMegszunOkokDS.SelectCommand = "SELECT HO.HSNYMegszunOkID,HO.HSNYMegszunOk,HO.Aktiv FROM HSNYMegszunOkok HO";
            // Popup mode lists only rows with Aktiv=1, while the normal page lists every row;
            // "WHERE 1=1" keeps both variants the same shape before the ORDER BY is appended.
            if (POPUP == "1")
                HSNYMegszunOkokDS.SelectCommand += " WHERE HO.Aktiv=1";
            else
                HSNYMegszunOkokDS.SelectCommand += " WHERE 1=1";
            HSNYMegszunOkokDS.SelectCommand += " ORDER BY HSNYMegszunOk";
            HSNYMegszunOkokDS.ConnectionString = con.ConnectionString;

            HSNYMegszunOkokReszDS = new SqlDataSource();
            // The detail source always reads every row, whatever the mode.
            HSNYMegszunOkokReszDS.SelectCommand = "SELECT HSNYMegszunOkID,HSNYMegszunOk,Aktiv FROM HSNYMegszunOkok WHERE 1=1 ORDER BY HSNYMegszunOk";
            HSNYMegszunOkokReszDS.UpdateCommand = "HSNYMegszunOkok,HSNYMegszunOkID,HSNYMegszunOk,Aktiv";
            HSNYMegszunOkokReszDS.ConnectionString = con.ConnectionString;

            HSNYMegszunOkokSzGC.InitSzukitoControl(HSNYMegszunOkokPanel, HSNYMegszunOkokReszletesPanel,
                "HSNYMegszunOkID", "HSNYMegszunOk", HSNYMegszunOkokDS, HSNYMegszunOkokReszDS, 131814, IsPostBack, null, false);

            // The handlers are attached on every request, postbacks included, because event
            // subscriptions are not kept between requests and the clicks would otherwise not reach
            // OnSave or OnCancel.
            MegszunOkokSzukButCont.BtnSave_Click += OnSave;
            MegszunOkokSzukButCont.BtnCancel_Click += OnCancel;
            
        }

        private void OnCancel(object sender, EventArgs e)
        {
            HSNYMegszunOkokSzGC.CancelButton_Click(null, null);
        }
        private void OnSave(object sender, EventArgs e)
        {
            // Expanding the panel on the server and in ClientState keeps the edit fields open, so
            // validation messages are visible after the postback.
            MegszunOkokColPanExt.Collapsed = false;
            MegszunOkokColPanExt.ClientState = "false";

            MegszunOkokTextBoxLabel.Set_Show_Errors(true);
            // Only validators in the "AlapAdatok" group are checked; if any fails, the grid
            // control's save is never called.
            this.Page.Validate("AlapAdatok");
            if (!this.Page.IsValid)
            {
                return;          // No saving
            }

            HSNYMegszunOkokSzGC.SaveButton_Click(null, null);
        }
    }
}
