/*
 * Insert and edit form for a birth town, including a country dropdown, plus the grid definition
 * for the birth-town list. On first load it fills the dropdown and takes an InsData_SzulTelepules
 * object from session by the LOAD key. It copies the popup flag onto that object and calls the
 * object's Init before the form's Init. Save validates the input, refuses a new record that
 * matches an active row on name, district and country, and saves. It then redirects to ReturnURL
 * or hides the form. Cancel either redirects or swaps the form for the message panel.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.UserControls.SzuroControl;

namespace synoro.Pages.Common.kodtarak
{
    public partial class SzulTelepules_Insert : System.Web.UI.Page
    {
        private string POPUP
        {
            get { return Request.QueryString["POPUP"]; }
        }
        protected void Page_PreInit(Object sender, EventArgs e)
        {
            if (POPUP == "1")
            {
                this.MasterPageFile = "~/EmptyMasterPage.master";
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (POPUP != "1")
            {
                ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Törzsadatok/Személy/Születési település";
            }
            SzulTelepulesIFC.reszletesPanel = SzulTelepulesReszletesPanel;
            if (!IsPostBack)
            {
                // Filled only on first load; after that the dropdown keeps its items and selection
                // across postbacks.
                SelectString ss = new SelectString("SELECT Orszagnev,OrszagID FROM cimorszag WHERE 1=1 ORDER BY Orszagnev", "OrszagID");
                OrszagDropDownDataBase.FillFromDataBase(ss, true, false);

                //Paraméterek betöltése
                String LOAD = Request.QueryString["LOAD"];
                SzulTelepulesIFC.myAdatok = (InsData_SzulTelepules)Session[LOAD];
                if (SzulTelepulesIFC.myAdatok != null)
                {
                    // Popup flag and Init are applied to the data object before
                    // SzulTelepulesIFC.Init, which reads it.
                    SzulTelepulesIFC.myAdatok.POPUP = POPUP;
                    SzulTelepulesIFC.myAdatok.Init();

                    SzulTelepulesIFC.Init();
                }
            }
            SzulTelSzBC.BtnSave_Click += SaveButton_Click;
            SzulTelSzBC.BtnCancel_Click += CancelButton_Click;
        }
        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (POPUP != "1")
            {
                Response.Redirect(SzulTelepulesIFC.myAdatok.ReturnURL);
            }
            else
            {
                SzulTelepulesPanel.Visible = false;
                // In popup mode cancel hides the form and shows the message panel by overwriting
                // its inline style.
                UziPanel.Style.Value.Replace(" display:none;", "");
                UziPanel.Style.Value = "display:normal";
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            //validálás
            Page.Validate("AlapAdatok");
            if (!Page.IsValid)
            {
                return;
            }
            // New records only: a duplicate must match name, district and country together, so the
            // same name with a different district is still accepted.
            if (SzulTelepulesIFC.myAdatok.EditID == 0)
            {
                System.Data.SqlClient.SqlConnection con = synoro.Class.Log.Get_Connection(Request.Cookies["Catalog"].Value);
                // Name and district are trimmed and quote-doubled; the country id from the
                // dropdown is appended unquoted.
                if (DataBaseFuncClass.NumOfOccurence("SzeSzulTelepules", "Aktiv=1 AND TelepulesNev='" + TelepulesNevTextBoxLabel.Text.Trim().Replace("'", "''") + "' AND  Kerulet='" + KeruletTextBoxLabel.Text.Trim().Replace("'", "''") + "' AND OrszagID=" + OrszagDropDownDataBase.SelectedValue, con) > 0)
                {
                    ((IErrorMasterP)this.Page.Master).SetErrorMessage("Már van ilyen rögzítve!");
                    return;
                }
            }

            //mentés
            SzulTelepulesIFC.Save_Main();

            if (POPUP != "1")
            {
                Response.Redirect(SzulTelepulesIFC.myAdatok.ReturnURL);
            }
            else
            {
                // After a popup save only the form is hidden; unlike cancel, the message panel is
                // left as it was.
                SzulTelepulesPanel.Visible = false;
            }
        }
    }

    /// <summary>
    /// Query and column definition for the birth-town grid; its default filter shows only active
    /// rows.
    /// </summary>
    public class SelData_SzulTelepules : OsSzukitoTablaAdatok
    {
        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            TOK.Add("TelepulesNev", "Település", 300, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("Kerulet", "Kerület", 80, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("Aktiv", "Aktív", 80, HorizontalAlign.Center, SzuroType.LogikaiNemSzur, true);
        }
        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();

            SSS.select_string = "SELECT TelepulesID,TelepulesNev,Kerulet,Aktiv";

            SSS.from_string = "FROM SzeSzulTelepules";

            SSS.where_string = "WHERE Aktiv=1";

            // Sorted by the hasznalt column descending, then by name; unlike the qualification
            // grid, this one also sets HasznB, the table name and the key column.
            SSS.orderby_string = "ORDER BY hasznalt DESC,TelepulesNev ASC";
            HasznB = true;
            SSS.table_string = "SzeSzulTelepules";
            SSS.ID_string = "TelepulesID";
        }
        public override void Init()
        {
            MainIndex = "TelepulesID";
            orderNev = "";

            RowPerPage = 10;
            PagerPage = 1;
            InsertURL = "~/Pages/Common/kodtarak/SzulTelepules_Insert.aspx";
        }
        /// <summary>
        /// Builds only the columns and query parts; Init must still be called for paging and the
        /// insert URL.
        /// </summary>
        public SelData_SzulTelepules()
        {
            Set_TablaOszlopok();
            Set_SzukitoSelectString();
        }
    }
}
