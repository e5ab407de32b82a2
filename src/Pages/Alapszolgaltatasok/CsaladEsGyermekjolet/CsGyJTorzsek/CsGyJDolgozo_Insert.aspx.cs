/*
 * Edits one employee and the employee's job-role rows, optionally inside an iframe. The record's
 * data object comes from the Session key named by LOAD. Job roles live in an in-memory DataTable
 * that a popup edits; they are written to the database only when the employee is saved. The open
 * chooser, the edited job row and the job table survive postbacks in Session: they are read in
 * Page_Init and written in Page_Unload under a key suffixed with the Iframe value. Four chooser
 * buttons share one search popup and are told apart by a 1-based index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using synoro.Pages.Common.kodtarak;
using synoro.Pages.UserControls.SzuroControl;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    // A CsGyJ foglalkoztatott adatlapja: a Foglalkoztatottak lista (SelData_CsGyJDolgozo) Új és Szerkeszt gombja és az
    // esetnapló foglalkoztatott-választója nyitja, az InsData_CsGyJDolgozo adataival (Dolgozo tábla), munkaköreit a CsJMunkakorok
    // (CsGyJDolgozoMunkakorData: a KSH és a Dolgstat ezekből számol).
    public partial class CsGyJDolgozo_Insert : System.Web.UI.Page
    {
        /// <summary>
        /// The Iframe value is appended in Page_Init, so pages open in different iframes keep
        /// separate Session entries.
        /// </summary>
        private string UniqCode = "CsGyJDolg";
        System.Data.SqlClient.SqlConnection con;
        /// <summary>
        /// Which chooser owns the search popup: a 1-based index into Valasztok and Gombok, with 0
        /// meaning none is open.
        /// </summary>
        int SelMindPopUp;
        CsJMunkakorok Munkakorok;
        int MunkakorMutato = -1;     // a szerkesztett munkakör sora (0: új), -1: nincs szerkesztés

        private string POPUP { get { return Request.QueryString["POPUP"]; } }
        private string MODUL { get { return Request.QueryString["MODUL"]; } }

        // a választó ablakok: cím, lekérdezés a kiválasztott nevére, a név mezője
        static readonly string[,] Valasztok = {
            { "Születési hely", "SELECT TelepulesNev FROM SzeSzulTelepules WHERE TelepulesID = {0} ORDER BY TelepulesNev", "TelepulesNev" },
            { "Település", "SELECT TelepulesNev FROM CimTelepules WHERE TelepulesID = {0} ORDER BY TelepulesNev", "TelepulesNev" },
            { "Közterület", "SELECT KozteruletNev FROM CimKozterulet WHERE KozteruletID = {0} ORDER BY KozteruletNev", "KozteruletNev" },
            { "Közterület jellege", "SELECT Megnevezes FROM CimKozterJellege WHERE KozJellegID = {0} ORDER BY Megnevezes", "Megnevezes" } };

        /// <summary>
        /// Same order as the Valasztok rows, so index i here and row i there form one chooser. A
        /// new array of the same controls is built on each access.
        /// </summary>
        PopupButtons[] Gombok { get { return new[] { SzulHelyPopupButtons, CimTelPopupButtons, CimKozterPopupButtons, CimKozterJellegPopupButtons }; } }

        protected void Page_PreInit(object sender, EventArgs e)
        {
            // The master page can only be switched in PreInit, so popup mode picks the menu-less
            // master here.
            if (POPUP == "1") MasterPageFile = "~/EmptyMasterPage.master";
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            // Restored before Load and the postback events, so every handler sees the previous
            // request's chooser index, edited row and job table.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            UniqCode += Request.QueryString["Iframe"];
            if (Session[UniqCode + "SelMindPopUp"] != null) SelMindPopUp = (int)Session[UniqCode + "SelMindPopUp"];
            if (Session[UniqCode + "MunkakorMutato"] != null) MunkakorMutato = (int)Session[UniqCode + "MunkakorMutato"];
            // Null on the first request until Page_Load builds it from the database.
            Munkakorok = (CsJMunkakorok)Session[UniqCode + "Munkakorok"];
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            // Unload runs at the end of each request, after all handlers, so the values they
            // changed are the ones kept.
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            Session[UniqCode + "MunkakorMutato"] = MunkakorMutato;
            Session[UniqCode + "Munkakorok"] = Munkakorok;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (POPUP != "1")
                ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = (MODUL == "3" ? "Család-és Gyermekjólét szolgálat" :
                    "Család-és Gyermekjólét központ") + "/ Intézmény/Foglalkoztatottak /Foglalkoztatott";
            DolgozoIFC.reszletesPanel = DolgozoReszletesAdatokPanel;

            if (!IsPostBack)
            {
                DDDBTitulus.FillFromDataBase(new SelectString("SELECT Megnevezes,ID FROM SzeTitulus WHERE 1=1 ORDER BY Megnevezes", "ID"), true, false);
                NemeDDB.FillFromArray(Szoveg.Neme, true);
                JogviszonyDDB.FillFromArray(Szoveg.CsDolgAlk, true);
                TipusDDB.FillFromArray(MODUL == "3" ? Szoveg.DolgozoTipusSz : Szoveg.DolgozoTipusKp, true);
                VegzettsegDDB.FillFromArray(Szoveg.HSNYVegzets, true);
                MunkarendDDB.FillFromArray(new string[,] { { "Napi", "1" }, { "Heti", "2" }, { "Havi", "3" } }, true);
                // The institution itself is listed as site 0, ahead of its active sites. MODUL 3
                // selects the Szolgalat institution; any other value selects Kozpont.
                TelephelyDDB.FillFromDataBase(string.Format("SELECT IntezmenyNeve AS Nev, 0 AS TelephelyID FROM Intezmeny WHERE ModulAzon = '{0}' UNION SELECT T.TelephelyNev," +
                    " T.TelephelyID FROM IntezmenyTelephely T INNER JOIN Intezmeny I ON I.IntezmenyID = T.IntezmenyID WHERE I.ModulAzon = '{0}' AND T.Aktiv = 1 ORDER BY TelephelyID",
                    MODUL == "3" ? "Szolgalat" : "Kozpont"), false);

                // The data object comes from Session under the key passed as LOAD. Its MODUL
                // parameter is set before its own Init runs.
                DolgozoIFC.myAdatok = (InsData_CsGyJDolgozo)Session[Request.QueryString["LOAD"]];
                DolgozoIFC.myAdatok.paramok = new Dictionary<string, string> { { "MODUL", MODUL } };
                DolgozoIFC.myAdatok.Init();
                // Attached before the control's Init, so the new-record defaults (current user
                // name, today's date as yyyy.MM.dd) are in place whenever the control raises the
                // event.
                DolgozoIFC.New_Item_Event += delegate
                {
                    RogzitoUserTextBoxLabel.Text = Membership.GetUser().UserName;
                    RogzitesDatumInputDate.Text = DateTime.Today.ToString("yyyy.MM.dd");
                };
                DolgozoIFC.Init();
                // Called directly to show the address panels that match the checkbox's initial
                // state.
                CimMegadasa_Changed(null, null);
                // Loaded for the edited employee's ID; from here on the table lives in Session
                // until the save.
                Munkakorok = new CsJMunkakorok(DolgozoIFC.myAdatok.EditID, con, MODUL);
                Kotes();
            }

            // Handlers are attached again on every request. Copying i into melyik gives each
            // delegate its own index, because a for-loop variable is shared by all closures. For
            // example, i = 2 makes the buttons act on chooser 3, the public-space chooser.
            for (int i = 0; i < Gombok.Length; i++)
            {
                int melyik = i + 1;
                Gombok[i].BtnSearch_Click += delegate { Kereses(melyik); };
                // Clearing is choosing ID 0, which empties both the ID field and the name field.
                Gombok[i].BtnDelete_Click += delegate { Valaszt(melyik, 0); };
            }
            // The one search control reports to whichever chooser SelMindPopUp marks as open.
            SelectMindenSzTC.Selected_Index_Changed += delegate (int id) { Valaszt(SelMindPopUp, id); };
            SelectMindenCancelButton.Click += delegate { Valaszt(SelMindPopUp, 0); };
            // Reopens the search popup after a postback made while it was open.
            if (SelMindPopUp > 0) SelMinPopUp.Show();

            // Likewise for the job popup, which is closed when the marker is -1.
            if (MunkakorMutato > -1) MunkakorPopup.Show();
            BtnNewMunkakor.Click += delegate { Munkakor_Szerkeszt(0); };
            MunkakorGridView.SelectedIndexChanged += delegate { Munkakor_Szerkeszt((int)MunkakorGridView.SelectedDataKey.Value); };
            MunkakorBPC.BtnSave_Click += MunkakorMentes;
            // Only an existing row (a non-zero marker) is deleted. Delete marks a loaded row for
            // removal on the next adapter Update, or drops a row added in this session outright.
            // With 0, the new-row edit is simply discarded.
            MunkakorBPC.BtnDelete_Click += delegate { if (MunkakorMutato > 0) Munkakorok.MunkakorokDataTable.Rows.Find(MunkakorMutato).Delete(); MunkakorBezar(); };
            MunkakorBPC.BtnCancel_Click += delegate { MunkakorBezar(); };

            IHSZvHRSZCimMegadasa.SelectedIndexChanged += CimMegadasa_Changed;
            DolgozoSzBC.BtnSave_Click += onSave;
            DolgozoSzBC.BtnCancel_Click += delegate { Vissza(); };
        }

        /// <summary>
        /// Points the shared search control at the data source of the given chooser. It clears the
        /// extra filter both on the control and in Session, labels the popup, and records melyik so
        /// that later postbacks know which chooser the popup serves.
        /// </summary>
        private void Kereses(int melyik)
        {
            // The order must match Valasztok and Gombok.
            OsSzukitoTablaAdatok[] adatok = { new SelData_SzulTelepules(), new SelData_CimTelepules(), new SelData_CimKozter(), new SelData_CimKozterJelleg() };
            SelectMindenSzTC.myAdatok = adatok[melyik - 1];
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = Valasztok[melyik - 1, 0];
            SelMindPopUp = melyik;
            SelMinPopUp.Show();
        }

        /// <summary>
        /// Writes the chosen ID into the chooser's ID field and looks up its display name with that
        /// chooser's query; id 0 clears both fields. A melyik of 0 only closes the popup. For
        /// example, melyik 2 with id 15 runs the settlement query for 15, shows TelepulesNev, and
        /// fills the postal code as well.
        /// </summary>
        private void Valaszt(int melyik, int id)
        {
            if (melyik > 0)
            {
                PopupButtons gomb = Gombok[melyik - 1];
                gomb.IDErtek.Text = id.ToString();
                gomb.NameErtek.Text = id == 0 ? "" : DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format(Valasztok[melyik - 1, 1], id),
                    Valasztok[melyik - 1, 2]), Valasztok[melyik - 1, 2], con);
                if (melyik == 2) IIrSzamTextBoxLabel.Text = id == 0 ? "" : DataBaseFuncClass.RetriveOneCell(new SelectString(
                    string.Format("SELECT IrSzam FROM CimTelepules WHERE TelepulesID = {0} ORDER BY IrSzam", id), "IrSzam"), "IrSzam", con);
            }
            // The search control is stopped only if a popup was actually open.
            if (SelMindPopUp > 0) SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            SelMinPopUp.Hide();
        }

        private void CimMegadasa_Changed(object sender, EventArgs e)
        {
            // Checked means the address is given by lot number: the street panel is hidden and the
            // lot-number field is shown.
            IKozteruletPanel.Visible = !IHSZvHRSZCimMegadasa.Checked;
            IHelyrajziszamTextBoxLabel.Visible = IHSZvHRSZCimMegadasa.Checked;
        }

        /// <summary>
        /// Validates the main fields and builds the full name and birth name from their parts. It
        /// then saves the employee so it has an ID, stamps that ID on every remaining job row, and
        /// lets the adapter write the inserts, updates and deletes.
        /// </summary>
        private void onSave(object sender, EventArgs e)
        {
            CsGyJDolgErrorMsgController.Set_Show_Errors(AlapadatokPanel, true);
            Page.Validate("DolgozoAdatok");
            if (!Page.IsValid) return;

            DolgozoNevTextBoxLabel.Text = Vez_NevTextBoxLabel.Text.Trim() + " " + Uto_NevTextBoxLabel.Text.Trim();
            DolgozoSzulNevTextBoxLabel.Text = LeanyKoriVezNevTextBoxLabel.Text.Trim() + " " + LeanykoriUtoNevTextBoxLabel.Text.Trim();
            DolgozoIFC.Save_Main();
            // Deleted rows are skipped because writing a field of a deleted DataRow throws.
            foreach (DataRow row in Munkakorok.MunkakorokDataTable.Rows)
                if (row.RowState != DataRowState.Deleted) row["DolgozoID"] = DolgozoIFC.myAdatok.EditID;
            Munkakorok.MunkakorokSqlDataAdapter.Update(Munkakorok.MunkakorokDataTable);
            con.Close();
            Vissza();
        }

        private void Kotes()
        {
            MunkakorGridView.DataSource = Munkakorok.MunkakorokDataTable;
            MunkakorGridView.DataBind();
        }

        // A munkakörök a jogviszony szerint, ahogy a CsJMunkakorok nevezi meg őket
        private void Munkakor_Szerkeszt(int id)
        {
            // Indexed by the employment-type value. Values 0 and 4 have no job list, so the user
            // is asked to choose a type first; values 1, 2, 3 and 5 select their own lists.
            string[][,] lista = { null, MODUL == "3" ? Szoveg.DolgozoTipusSz : Szoveg.DolgozoTipusKp, Szoveg.CsGyJDolgozo2Tipus, Szoveg.CsGyJDolgozo3Tipus, null, Szoveg.CsGyJDolgozo5Tipus };
            if (lista[Convert.ToInt32(JogviszonyDDB.SelectedValue)] == null)
            {
                ((IErrorMasterP)Master).SetPopupErrorMessage("Előbb a jogviszonyt válassza ki!");
                return;
            }
            MunkakorDDB.FillFromArray(lista[Convert.ToInt32(JogviszonyDDB.SelectedValue)], true);
            // Id 0 means a new row, so every field starts at "0".
            DataRow row = id == 0 ? null : Munkakorok.MunkakorokDataTable.Rows.Find(id);
            MunkakorDDB.SelectedValue = row == null ? "0" : row["MunkakorID"].ToString();
            MunkarendDDB.SelectedValue = row == null ? "0" : row["Munkarend"].ToString();
            TBLblMunkaora.Text = row == null ? "0" : row["MunkaorakSzama"].ToString();
            TelephelyDDB.SelectedValue = row == null ? "0" : row["TelephelyID"].ToString();
            // Kept in Session, so the popup reopens with the same row on later postbacks.
            MunkakorMutato = id;
            MunkakorPopup.Show();
        }

        private void MunkakorMentes(object sender, EventArgs e)
        {
            MunkakorDDB.Set_Show_Errors(true);
            Page.Validate("MunkakorAdatok");
            decimal ora;
            // Accepts a comma or a point as the decimal separator: "7,5" becomes "7.5" and parses
            // as 7.5 under the invariant culture. Invalid input returns and leaves the popup open
            // without changes.
            if (!Page.IsValid || !decimal.TryParse(TBLblMunkaora.Text.Replace(',', '.'), System.Globalization.NumberStyles.Number,
                System.Globalization.CultureInfo.InvariantCulture, out ora)) return;
            DataRow row = MunkakorMutato > 0 ? Munkakorok.MunkakorokDataTable.Rows.Find(MunkakorMutato) : Munkakorok.MunkakorokDataTable.NewRow();
            // A new row gets the next free ID in the table and the current employee ID. That ID
            // may still be the unsaved value; onSave overwrites DolgozoID before the update.
            if (MunkakorMutato == 0)
            {
                row["ID"] = new Fuggvenyek().Find_Next_Free_Index(Munkakorok.MunkakorokDataTable, "ID");
                row["DolgozoID"] = DolgozoIFC.myAdatok.EditID;
                Munkakorok.MunkakorokDataTable.Rows.Add(row);
            }
            row["MunkakorID"] = MunkakorDDB.SelectedValue;
            row["MunkakorNev"] = MunkakorDDB.SelectedText;
            row["Munkarend"] = MunkarendDDB.SelectedValue;
            row["MunkarendNev"] = MunkarendDDB.SelectedText;
            row["MunkaorakSzama"] = ora;
            row["TelephelyID"] = TelephelyDDB.SelectedValue;
            row["TelephelyNev"] = TelephelyDDB.SelectedText;
            MunkakorBezar();
        }

        /// <summary>
        /// Resetting the marker to -1 keeps the popup closed on later postbacks; the grid is
        /// rebound to show the change.
        /// </summary>
        private void MunkakorBezar()
        {
            MunkakorMutato = -1;
            MunkakorPopup.Hide();
            Kotes();
        }

        private void Vissza()
        {
            // In popup mode the detail panel is hidden in place; otherwise the user goes back to
            // the URL stored in the data object.
            if (POPUP == "1") DolgozoReszletesAdatokPanel.Visible = false;
            else Response.Redirect(DolgozoIFC.myAdatok.ReturnURL);
        }
    }
}
