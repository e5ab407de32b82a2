/*
 * Edits a client record together with its address list. The record's data object comes from the
 * Session key named by LOAD. The addresses sit in an in-memory table that is edited through the
 * grid and a small form. That table and the edited row's key are stored in Session in PreRender
 * and restored on each postback. The addresses reach the database only after the main record is
 * saved, tagged with its ID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI.HtmlControls;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk
{
    /// <summary>
    /// A szociális étkeztetés és a házi segítségnyújtás személyének adatlapja (SzeUgyfel, InsData_EtkUgyfel) a címeivel (UgyfelCimClass).
    /// </summary>
    public partial class EtkUgyfel_Insert : System.Web.UI.Page
    {
        string POPUP { get { return Request.QueryString["POPUP"]; } }
        string MODUL { get { return Request.QueryString["MODUL"]; } }
        /// <summary>
        /// Per-iframe Session prefix, so two open instances keep separate address tables.
        /// </summary>
        string UniqCode { get { return "EtkU" + Request.QueryString["Iframe"]; } }

        SqlConnection con;
        UgyfelCimClass UgyfelCimData;
        /// <summary>
        /// Key of the address being edited; 0 means the form adds a new address.
        /// </summary>
        int cimMutato;

        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (POPUP == "1") MasterPageFile = "~/EmptyMasterPage.master";
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            if (POPUP != "1")
                ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = MODUL == "5" ? "Házi segítségnyújtás/Személyek" : "Szociális Étkeztetés/Személyek";
            EtkUgyfelIFC.reszletesPanel = UgyfelReszletesAdatokPanel;
            EtkUgyfelErrorMsgController.Set_Show_Errors(UgyfelPanel, true);

            if (!IsPostBack)
            {
                SzocTipusDDDB.FillFromArray(new string[,] { { "Kérelmet benyújtó", "1" }, { "Törvényes képviselő", "2" }, { "Fizető személy", "3" }, { "Közeli hozzátartozó", "4" } });
                TitulusDDDB.FillFromDataBase("SELECT Megnevezes,ID FROM SzeTitulus ORDER BY Megnevezes", true);
                NemeDDDB.FillFromArray(Szoveg.Neme, true);
                SzulHelyDDDB.FillFromDataBase("SELECT TelepulesNev,TelepulesID FROM SzeSzulTelepules WHERE Aktiv = 1 ORDER BY TelepulesNev", true);
                CselekvokepesDDDB.FillFromArray(Szoveg.HSNYCselekvokepes);
                // Only clients of type 2 (legal representative) whose rontott flag is 0 can be
                // chosen as representative.
                KepviseloDDDB.FillFromDataBase("SELECT UgyfelNev,UgyfelID FROM EtkUgyfelAdatokCimmel WHERE SzocTipusID = 2 AND rontott = 0 ORDER BY UgyfelNev", true);
                CimTipusDDDB.FillFromArray(Szoveg.HSNYCimTipus);
                CimTelepulesDDDB.FillFromDataBase("SELECT TelepulesNev,TelepulesID FROM CimTelepules WHERE Aktiv = 1 ORDER BY TelepulesNev", true);
                CimKozterDDDB.FillFromDataBase("SELECT KozteruletNev,KozteruletID FROM CimKozterulet WHERE Aktiv = 1 ORDER BY KozteruletNev", true);
                CimKozterJellegDDDB.FillFromDataBase("SELECT Megnevezes,KozJellegID FROM CimKozterJellege WHERE Aktiv = 1 ORDER BY Megnevezes", true);

                EtkUgyfelIFC.myAdatok = (InsData_EtkUgyfel)Session[Request.QueryString["LOAD"]];
                EtkUgyfelIFC.myAdatok.Init();
                EtkUgyfelIFC.Init();
                // The first load reads the edited client's addresses. cimMutato stays 0, so the
                // form starts in add mode.
                UgyfelCimData = new UgyfelCimClass(EtkUgyfelIFC.myAdatok.EditID, con);
                Fuggvenyek.ReloadGrid(CimGridView, UgyfelCimData.DTdataTable);
            }
            else
            {
                // Postbacks restore the table and the edit key saved by the previous request's
                // PreRender.
                UgyfelCimData = (UgyfelCimClass)Session[UniqCode + "UgyfelCimData"];
                cimMutato = (int)Session[UniqCode + "cimMutato"];
            }

            EtkUgyfelSzBC.BtnSave_Click += onSave;
            EtkUgyfelSzBC.BtnCancel_Click += onCancel;
            CimGridView.SelectedIndexChanged += CimGridView_SelectedIndexChanged;
            CimMentesButton.Click += CimMentesButton_Click;
        }

        /// <summary>
        /// PreRender runs after the event handlers, so this request's edits are what gets stored.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            Session[UniqCode + "UgyfelCimData"] = UgyfelCimData;
            Session[UniqCode + "cimMutato"] = cimMutato;
        }

        /// <summary>
        /// Loads the selected grid row into the form and remembers its key, so the next save
        /// updates that row instead of adding one.
        /// </summary>
        private void CimGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            cimMutato = Convert.ToInt32(CimGridView.SelectedDataKey.Value);
            DataRow sor = UgyfelCimData.DTdataTable.Rows.Find(cimMutato);
            CimTipusDDDB.SelectedValue = sor["CimTipusID"].ToString();
            ElsodlegesCBDB.Checked = Convert.ToBoolean(sor["Elsodleges"]);
            CimTelepulesDDDB.SelectedValue = sor["TelepulesID"].ToString();
            CimKozterDDDB.SelectedValue = sor["KozterID"].ToString();
            CimKozterJellegDDDB.SelectedValue = sor["KoztJellegeID"].ToString();
            HazszamTBL.Text = sor["Hazszam"].ToString();
            CimRontottCBDB.Checked = Convert.ToBoolean(sor["Rontott"]);
        }

        private void CimMentesButton_Click(object sender, EventArgs e)
        {
            Page.Validate("EtkUgyfelCim");
            if (!Page.IsValid) return;

            bool uj = cimMutato == 0;
            DataRow sor = uj ? UgyfelCimData.DTdataTable.NewRow() : UgyfelCimData.DTdataTable.Rows.Find(cimMutato);
            if (uj)
            {
                // For example, with 3 rows already in the table the new address gets -4.
                sor["CimID"] = -1 - UgyfelCimData.DTdataTable.Rows.Count;   // a mentéskor kapott azonosítóval nem ütközhet
                sor["HSZvHRSZ"] = false;
            }
            sor["CimTipusID"] = Convert.ToInt32(CimTipusDDDB.SelectedValue);
            sor["CimtipName"] = CimTipusDDDB.SelectedText;
            // Because && binds tighter than ||, the first address added to an empty table is
            // primary even when the box is unchecked.
            sor["Elsodleges"] = ElsodlegesCBDB.Checked || uj && UgyfelCimData.DTdataTable.Rows.Count == 0;
            sor["TelepulesID"] = Convert.ToInt32(CimTelepulesDDDB.SelectedValue);
            // The postal code is looked up for the chosen settlement rather than typed.
            sor["IrSzam"] = DataBaseFuncClass.RetriveOneCell("SELECT IrSzam FROM CimTelepules WHERE TelepulesID = " + CimTelepulesDDDB.SelectedValue, "IrSzam", con);
            sor["KozterID"] = Convert.ToInt32(CimKozterDDDB.SelectedValue);
            sor["KoztJellegeID"] = Convert.ToInt32(CimKozterJellegDDDB.SelectedValue);
            sor["Hazszam"] = HazszamTBL.Text.Trim();
            sor["Rontott"] = CimRontottCBDB.Checked;
            // Empty parts are dropped before joining, so no double spaces appear. The order is
            // postal code, settlement, street, street type, house number.
            sor["UgyfelCim"] = string.Join(" ", new[] { sor["IrSzam"].ToString(), CimTelepulesDDDB.SelectedText, CimKozterDDDB.SelectedText,
                CimKozterJellegDDDB.SelectedText, HazszamTBL.Text.Trim() }.Where(resz => resz != ""));
            if (uj) UgyfelCimData.DTdataTable.Rows.Add(sor);
            Fuggvenyek.ReloadGrid(CimGridView, UgyfelCimData.DTdataTable);

            // After each save the form returns to add mode with cleared fields.
            cimMutato = 0;
            CimTipusDDDB.SelectedIndex = CimTelepulesDDDB.SelectedIndex = CimKozterDDDB.SelectedIndex = CimKozterJellegDDDB.SelectedIndex = 0;
            HazszamTBL.Text = "";
            ElsodlegesCBDB.Checked = CimRontottCBDB.Checked = false;
        }

        private void onSave(object sender, EventArgs e)
        {
            Page.Validate("EtkUgyfelAdatok");
            if (!Page.IsValid) return;

            EtkUgyfelIFC.Save_Main();
            // The client is saved first so its ID exists. That ID is then passed as the UgyfelID
            // value for the address rows.
            Fuggvenyek.SaveTempTable(UgyfelCimData.SDAdataAdapter, UgyfelCimData.DTdataTable, "UgyfelID", EtkUgyfelIFC.myAdatok.EditID, con, 0, Request.Cookies["Catalog"].Value);
            onCancel(sender, e);
        }

        private void onCancel(object sender, EventArgs e)
        {
            // In popup mode the panel is hidden in place; otherwise the user returns to the stored
            // URL.
            if (POPUP == "1") UgyfelPanel.Visible = false;
            else Response.Redirect(EtkUgyfelIFC.myAdatok.ReturnURL);
        }
    }
}
