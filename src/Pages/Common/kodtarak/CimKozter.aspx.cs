/*
 * Serves a list-and-detail page over the CimKozterulet table, either as a full page or, when the
 * query string has POPUP=1, as a popup on the empty master that lists only rows with Aktiv=1.
 * OnPreInit picks the master page. Page_Load builds two SqlDataSources from the connection chosen
 * by the Catalog cookie, hands them with both panels to CimKozterSzGC, and routes the button
 * control's save and cancel back to this page. A save passes the AlapAdatok validation and a
 * same-name check before the grid control performs it.
 */
using synoro.Class;
using synoro.Pages.UserControls;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text;

namespace synoro.Pages.Common.kodtarak
{
    public partial class CimKozter : System.Web.UI.Page
    {
        readonly string PARAM_POPUP = "POPUP";
        /// <summary>
        /// Returns null when the parameter is absent, so the page then runs in full mode.
        /// </summary>
        private string POPUP { get { return Request.QueryString[PARAM_POPUP]; } }

        SqlDataSource CimKozterDS;
        SqlDataSource CimKozterReszDS;

        IErrorMasterP MyMasterPage;
        SqlConnection con;

        /// <summary>
        /// The master page may only be changed during PreInit, so the popup switch has to happen
        /// here, before the base call.
        /// </summary>
        protected override void OnPreInit(EventArgs e)
        {
            if (POPUP == "1")
            {
                this.MasterPageFile = "~/EmptyMasterPage.master";
            }
            base.OnPreInit(e);
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            //jogosultsag a szerkesztesre
            if (User.IsInRole("Admin"))
            {
                // Only Admin users get these set to true; for anyone else the grid control keeps
                // its own settings.
                CimKozterSzGC.VanUjGomb = true;
                CimKozterSzGC.Szerkesztheto = true;
            }
            //jogosultsag a szerkesztesre

            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            // Both possible masters must implement IErrorMasterP or this cast throws; OnSave
            // reports duplicate names through it.
            MyMasterPage = (IErrorMasterP)this.Page.Master;

            //ha altalanos, nem pedig popup
            if (POPUP == "1")
            {
                CimKozterSzGC.Kivalaszthato = true;
            }
            else
            {
                // Only the default master used in full mode is expected to hold MenuNameHolder.
                HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
                MenuNameHolder.InnerText = "Törzsadatok/Közterület";
            }
            //ha altalanos, nem pedig popup vege

            CimKozterDS = new SqlDataSource();

            //***************************************

            StringBuilder SelectSb = new StringBuilder();
            SelectSb.Append(@"SELECT KozteruletID,KozteruletNev,Aktiv");
            SelectSb.Append(@" FROM CimKozterulet");
            if (POPUP == "1")
            {
                SelectSb.Append(@" WHERE Aktiv=1");
            }
            else
            {
                // WHERE 1=1 gives both branches the same query shape, so ORDER BY is appended the
                // same way.
                SelectSb.Append(@" WHERE 1=1");
            }
            SelectSb.Append(@" ORDER BY KozteruletNev");

            CimKozterDS.SelectCommand = SelectSb.ToString();
            CimKozterDS.ConnectionString = con.ConnectionString;

            //***************************************

            CimKozterReszDS = new SqlDataSource();
            // Unlike the list source, this one never filters on Aktiv, so inactive rows stay
            // reachable here.
            SelectSb = new StringBuilder();

            SelectSb.Append(@"SELECT KozteruletID,KozteruletNev,Aktiv");
            SelectSb.Append(@" FROM CimKozterulet");
            SelectSb.Append(@" WHERE 1=1");
            SelectSb.Append(@" ORDER BY KozteruletNev");

            CimKozterReszDS.SelectCommand = SelectSb.ToString();
            // Not SQL: a table name followed by column names, which the grid control receives
            // through this property.
            CimKozterReszDS.UpdateCommand = "CimKozterulet,KozteruletID,KozteruletNev,Aktiv";
            CimKozterReszDS.ConnectionString = con.ConnectionString;

            //****************************************


            //belecsavarom a gridcontrolba
            CimKozterSzGC.InitSzukitoControl(CimKozterPanel, CimKozterReszletesPanel, "KozteruletID", "KozteruletNev", CimKozterDS, CimKozterReszDS, 101012, IsPostBack, null, true);

            // Handlers are attached on every request, postbacks included, because event
            // subscriptions do not survive between requests and must exist before the click event
            // is raised after Page_Load.
            CimKozterSzukButCont.BtnSave_Click += OnSave;
            CimKozterSzukButCont.BtnCancel_Click += OnCancel;
        }

        private void OnCancel(object sender, EventArgs e)
        {
            CimKozterSzGC.CancelButton_Click(null, null);
        }

        private void OnSave(object sender, EventArgs e)
        {
            //validalok
            Page.Validate("AlapAdatok");
            if (!Page.IsValid)
            {
                return;
            }

            // Counts rows with the same name but a different ID, so re-saving an unchanged row
            // does not match itself. Quotes are doubled (O'Hara becomes O''Hara), and the ID comes
            // from a Session key built with the Iframe query value, e.g. Iframe=2 gives
            // CimKozterSzGC2InsUpgIndex.
            if (DataBaseFuncClass.NumOfOccurence("CimKozterulet", "KozteruletNev='" + KozteruletNevTextBoxLabel.Text.ToString().Replace("'", "''") + "' and KozteruletID<>" + Session["CimKozterSzGC" + Request.QueryString["Iframe"] + "InsUpgIndex"].ToString(), con) > 0)
            {
                MyMasterPage.SetErrorMessage("Közterület ismétlődés!");
                return;
            }

            // Reached only after validation passed and no other row has this name.
            CimKozterSzGC.SaveButton_Click(null, null);
        }
    }
}
