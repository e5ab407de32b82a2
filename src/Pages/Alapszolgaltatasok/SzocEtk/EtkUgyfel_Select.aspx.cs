/*
 * Lists clients for the module given in the MODUL query value, "5" or "6", in a grid control
 * filtered by type and by the rontott flag. Before anything else it checks that the catalog
 * database holds the setup rows the module needs, and redirects to ToltsdKi.aspx with a bit-coded
 * TIPUS if they are missing. On the first request it fills the type dropdown and sets up the grid.
 * On every request it rebuilds the grid's extra filter from the checkbox and the dropdown. Edit
 * and new clicks put an InsData_EtkUgyfel into session under a fixed key and redirect, passing
 * that key in LOAD.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk
{
    public partial class EtkUgyfel_Select : System.Web.UI.Page
    {
        private IErrorMasterP MyMasterPage;
        
        /// <summary>
        /// Read fresh from the query string on each access. When it is missing or unknown, the menu
        /// title is left unchanged and the dropdown gets the empty array.
        /// </summary>
        private string MODUL
        {
            get { return Request.QueryString["MODUL"]; }
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Every non-postback request empties the whole session, so data left by earlier
                // pages does not survive a fresh visit. This includes the form data that
                // Edit_Event stores.
                Session.Clear();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The Catalog cookie must be present; if it is absent, .Value is read on null and the
            // request fails.
            System.Data.SqlClient.SqlConnection myCatalogConnection = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            Pages.Alapszolgaltatasok.HSNY.Class.ClsGetDBParam IntKod = new Pages.Alapszolgaltatasok.HSNY.Class.ClsGetDBParam("HSNyIntkod");
            // saveTable is a bit set: 1 means the institution row count is not exactly one, and 2
            // means the fee-calculation setting is missing. If both are missing, the redirect
            // carries TIPUS=3.
            int saveTable = 0;
            if (DataBaseFuncClass.NumOfOccurence("Intezmeny", "TelepulesID>0 AND ModulAzon='" + IntKod.Ertek + "'", myCatalogConnection) != 1)
                saveTable++;
            // Module "6" needs exactly one EtkezTerDijSzamMod row with a positive TerDijSzamMod.
            // Any other module only needs at least one HSNYTerDijSzamMod row.
            if (MODUL == "6" ? DataBaseFuncClass.NumOfOccurence("EtkezTerDijSzamMod", "TerDijSzamMod>0", myCatalogConnection) != 1
                : DataBaseFuncClass.NumOfOccurence("HSNYTerDijSzamMod", "SzamolasModja>0", myCatalogConnection) == 0)
                    saveTable += 2;

            // Response.Redirect ends the request here, so a page with missing setup never renders
            // the list.
            if (saveTable > 0)
                    Response.Redirect("~/Pages/Alapszolgaltatasok/SzocEtk/ToltsdKi.aspx?TIPUS=" + saveTable.ToString());

            MyMasterPage = (IErrorMasterP)Page.Master;

            HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            switch (MODUL)
            {
                case "6":
                    MenuNameHolder.InnerText = "Szociális Étkeztetés/Személyek";
                    break;
                case "5":
                    MenuNameHolder.InnerText = "Házi segítségnyújtás/Személyek";
                    break;
            }

            if (!IsPostBack)
            {
                string[,] kiEt = new string[0, 0];
                if (MODUL == "5")
                    kiEt = new string[,] { { "Kérelmet benyújtó", "1" }, { "Törvényes képviselő", "2" }, { "Közeli hozzátartozó", "4" }, { "Mind", "5" } };
                if (MODUL == "6")
                    kiEt = new string[,] { { "Kérelmet benyújtó", "1" }, { "Törvényes képviselő", "2" }, { "Fizető személyek", "3" }, { "Mind", "5" } };
                
                // Option values: "1" and "2" exist in both modules, "4" only in module 5, "3" only
                // in module 6. "5" is the all-types option, which TipusaDDB_SelectedIndexChanged
                // turns into a broader filter.
                TipusaDDB.FillFromArray(kiEt, false);
                TipusaDDB.ReadOnly = false;
                TipusaDDB.SelectedValue = "1";
                
                TipusaDDB.GetLabel.ForeColor = System.Drawing.ColorTranslator.FromHtml("#c5013f");
                TipusaDDB.GetLabel.Font.Bold = true;
                TipusaDDB.GetLabel.Font.Size = 15;
                
                // The grid's data object and initial filter are built once. The filter matches the
                // preselected value "1" and is overwritten at the end of this method anyway.
                EtkUgyfelSzTC.myAdatok = new SelData_EtkUgyfel();
                EtkUgyfelSzTC.myAdatok.POPUPTYPE = "1";
                EtkUgyfelSzTC.myAdatok.Init();
                EtkUgyfelSzTC.extFilter = " AND SzocTipusID = 1";
                EtkUgyfelSzTC.Init();
            }

            // Event subscriptions do not carry over between requests, so they are attached again
            // on every load, postbacks included.
            EtkUgyfelSzTC.Edited_Index_Changed += Edit_Event;
            EtkUgyfelSzTC.Button_New_Click += New_Event;

            TipusaDDB.SelectedIndexChanged += new System.EventHandler(TipusaDDB_SelectedIndexChanged);
            RontSzurCheckBox.CheckedChanged += new System.EventHandler(TipusaDDB_SelectedIndexChanged);
            // Run directly so the filter matches the controls even when neither changed. When one
            // did change, its event runs this method again later with the same result.
            TipusaDDB_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Builds the grid's extra WHERE fragment. For example, unchecked box and value "2" give "
        /// AND rontott=0 AND SzocTipusID = 2". Only value "1" shows the grid's new button.
        /// </summary>
        private void TipusaDDB_SelectedIndexChanged(object sender, EventArgs e)
        {
            string extFilt = "";

            if (RontSzurCheckBox.Checked)
                extFilt = " AND rontott=1";
            else
                extFilt = " AND rontott=0";

            if (TipusaDDB.SelectedValue != "5")
            {
                int tipusID;
                // A non-numeric value leaves tipusID at 0, producing SzocTipusID = 0.
                int.TryParse(TipusaDDB.SelectedValue, out tipusID);
                extFilt += " AND SzocTipusID = " + tipusID.ToString();
            }
            else
                extFilt += " AND SzocTipusID > 0";

            if (TipusaDDB.SelectedValue == "1")
                EtkUgyfelSzTC.VanUjGomb = true;
            else
                EtkUgyfelSzTC.VanUjGomb = false;

            EtkUgyfelSzTC.extFilter = extFilt;
        }

        /// <summary>
        /// Looks up the stored SzocTipusID of one client, used when the all-types option hides the
        /// row's type. Any exception, including a missing cookie, yields "1".
        /// </summary>
        private string Get_tipus(int kiaz)
        {
            string tip;
            try
            {
                System.Data.SqlClient.SqlConnection myCatalogConnection = Log.Get_Connection(Request.Cookies["Catalog"].Value);
                tip = DataBaseFuncClass.RetriveOneCell(string.Format("SELECT SzocTipusID FROM SzeUgyfel WHERE UgyfelID = {0}", kiaz), "SzocTipusID", myCatalogConnection);
            }
            catch
            {
                tip = "1";
            }
            return tip;
        }

        /// <summary>
        /// indi is the client ID, or 0 for a new one. ReturnURL brings the user back here with the
        /// same MODUL and Iframe. The target page reads the form data from the session key named in
        /// LOAD.
        /// </summary>
        protected void Edit_Event(int indi, string hova)
        {
            InsData_EtkUgyfel myInsData = new InsData_EtkUgyfel();
            myInsData.ReturnURL = "~/Pages/Alapszolgaltatasok/SzocEtk/EtkUgyfel_Select.aspx?MODUL=" + MODUL + "&Iframe=" + Request.QueryString["Iframe"];
            myInsData.EditID = indi;
            // With "5" selected the list mixes types, so the row's own type is fetched; otherwise
            // the dropdown value is the type.
            myInsData.POPUPTYPE = TipusaDDB.SelectedValue == "5" ? Get_tipus(indi) : TipusaDDB.SelectedValue;
            myInsData.Init();
            Session["r43t54z6z6z6uz"] = myInsData;
            Response.Redirect(hova + "?LOAD=r43t54z6z6z6uz&MODUL=" + MODUL + "&Iframe=" + Request.QueryString["Iframe"]);
        }

        /// <summary>
        /// With "5" selected this calls Get_tipus(0), so the new record's type comes from that
        /// lookup or its "1" fallback.
        /// </summary>
        protected void New_Event(string hova)
        {
            Edit_Event(0, hova);
        }
    }
}
