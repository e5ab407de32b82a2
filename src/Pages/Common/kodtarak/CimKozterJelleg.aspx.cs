/*
 * Serves a list-and-detail page over the CimKozterJellege table, either as a full page or, when
 * the query string has POPUP=1, as a popup on the empty master that lists only rows with Aktiv=1.
 * OnPreInit chooses the master. Page_Load builds the list and detail SqlDataSources from the
 * Catalog cookie's connection, passes them with the panels to CimKozterJellegSzGC, and wires the
 * button control's save and cancel to this page. Saving is refused when validation fails or
 * another row already has the same Megnevezes.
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

namespace synoro.Pages.Common.kodtarak
{
    public partial class CimKozterJelleg : System.Web.UI.Page
    {
        readonly string PARAM_POPUP = "POPUP";
        /// <summary>
        /// Null when the parameter is missing, and then every popup check below is false.
        /// </summary>
        private string POPUP { get { return Request.QueryString[PARAM_POPUP]; } }

        SqlDataSource CimKozterJellegDS;
        SqlDataSource CimKozterJellegReszDS;

        IErrorMasterP MyMasterPage;
        SqlConnection con;
        /// <summary>
        /// The master page must be set in PreInit; later stages do not allow changing it.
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
                // Only Admin users get the new button and editing turned on here.
                CimKozterJellegSzGC.VanUjGomb = true;
                CimKozterJellegSzGC.Szerkesztheto = true;
            }
            //jogosultsag a szerkesztesre

            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            // The cast throws unless the current master, empty or default, implements
            // IErrorMasterP.
            MyMasterPage = (IErrorMasterP)this.Page.Master;

            //ha altalanos, nem pedig popup
            if (POPUP == "1")
            {
                CimKozterJellegSzGC.Kivalaszthato = true;
            }
            else
            {
                // Runs only in full mode, where the default master holds MenuNameHolder.
                HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
                MenuNameHolder.InnerText = "Törzsadatok/Közterület jellege";
            }
            //ha altalanos, nem pedig popup vege

            CimKozterJellegDS = new SqlDataSource();


            //***************************************

            CimKozterJellegDS.SelectCommand = "SELECT KozJellegID,Megnevezes,Aktiv FROM CimKozterJellege";
            // The popup adds an Aktiv=1 filter, so inactive rows are not listed in it.
            if (POPUP == "1")
            {
                CimKozterJellegDS.SelectCommand += " WHERE Aktiv=1";
            }
            else
            {
                CimKozterJellegDS.SelectCommand += " WHERE 1=1";
            }
            CimKozterJellegDS.SelectCommand += " ORDER BY Megnevezes";

            CimKozterJellegDS.ConnectionString = con.ConnectionString;

            //***************************************

            CimKozterJellegReszDS = new SqlDataSource();

            // Always returns every row regardless of Aktiv, unlike the list source.
            CimKozterJellegReszDS.SelectCommand = "SELECT KozJellegID,Megnevezes,Aktiv FROM CimKozterJellege WHERE 1=1 ORDER BY Megnevezes";

            // Not a SQL statement but the table name followed by its column names.
            CimKozterJellegReszDS.UpdateCommand = "CimKozterJellege,KozJellegID,Megnevezes,Aktiv";
            CimKozterJellegReszDS.ConnectionString = con.ConnectionString;

            //****************************************


            //belecsavarom a gridcontrolba
            CimKozterJellegSzGC.InitSzukitoControl(CimKozterJellegPanel, CimKozterJellegReszletesPanel, "KozJellegID", "Megnevezes", CimKozterJellegDS, CimKozterJellegReszDS, 101013, IsPostBack, null, true);

            // Attached again on each request, because event subscriptions are not kept across
            // postbacks.
            CimKozterJellegSzukButCont.BtnSave_Click += OnSave;
            CimKozterJellegSzukButCont.BtnCancel_Click += OnCancel;
        }

        private void OnCancel(object sender, EventArgs e)
        {
            CimKozterJellegSzGC.CancelButton_Click(null, null);
        }

        private void OnSave(object sender, EventArgs e)
        {
            //validalok
            Page.Validate("AlapAdatok");
            if (!Page.IsValid)
            {
                return;
            }

            // Counts rows with this Megnevezes but another KozJellegID, so the row being edited
            // does not count against itself. Apostrophes are doubled before concatenation, and the
            // ID is read from a Session key built with the Iframe query value, e.g.
            // CimKozterJellegSzGC3InsUpgIndex for Iframe=3.
            if (DataBaseFuncClass.NumOfOccurence("CimKozterJellege", "Megnevezes='" + MegnevezesTextBoxLabel.Text.ToString().Replace("'", "''") + "' and KozJellegID<>" + Session["CimKozterJellegSzGC" + Request.QueryString["Iframe"] + "InsUpgIndex"].ToString(), con) > 0)
            {
                MyMasterPage.SetErrorMessage("Közterület jellege ismétlődés!");
                return;
            }
            // Reached only when validation passed and the name check found nothing.
            CimKozterJellegSzGC.SaveButton_Click(null, null);
        }
    }
}
