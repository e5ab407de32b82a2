/*
 * Lets the user pick a paying person, lists that person's task-day rows with their total arrears
 * (Hatralek), and lets the user write off single rows with an optional reason before saving and
 * leaving. State survives postbacks in Session under keys prefixed by UniqCode: Page_PreInit
 * restores it and Page_Unload writes it back through Backup on every request. The shared selection
 * popup (SelectMinden…) is steered by intSelMindPopUp, where 1 means the payer search; while it is
 * nonzero, Page_Load rewires the popup's events and shows it again. A write-off runs from the grid
 * selection to the MPEok reason popup, then GetSaveButton_Click and leirni, and changes only the
 * in-memory rows until BtnSave_Click persists both tables.
 */
using synoro.Class;
using synoro.Pages.UserControls;
using synoro.Pages.Alapszolgaltatasok.SzocEtk;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;

using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public class HSNYleirva : System.Web.UI.Page
    {
        /// <summary>
        /// Prefix of every Session key of this page; Page_PreInit replaces this default with
        /// "HSNYLeiras" plus the Iframe query value, so pages opened with different Iframe values
        /// keep separate state.
        /// </summary>
        string UniqCode = "U0";
        /// <summary>
        /// Tells which caller the shared selection popup serves: 0 for none, 1 for the payer
        /// search; any nonzero value makes Page_Load reopen the popup.
        /// </summary>
        int intSelMindPopUp;
        /// <summary>
        /// ID of the chosen payer, set in MasFizet_Selected and kept in Session.
        /// </summary>
        int fizeto;
        Boolean OkPopUp;

        private IErrorMasterP MyMasterPage;

        /// <summary>
        /// Reason rows for write-offs, matched to grid rows by HSNYFeladTevNapID; null until a
        /// payer has been selected.
        /// </summary>
        ClsHSNYLeirOk myOk;
        /// <summary>
        /// Task-day rows of the selected payer that are bound to GridViewLeiras; null until a payer
        /// has been selected.
        /// </summary>
        ClsHSNYFeladTevNap myFeladas;
        SqlConnection con;

        protected UpdatePanel UPLeir;
        protected Panel HSNYKerelemReszletesAdatokPanel;
        protected synoro.Pages.UserControls.SzuroControl.PopupButtons MasFizetPopupButtons;
        protected TextBoxLabel FizetTelTextBoxLabel;
        protected TextBoxLabel FizetoEMailTextBoxLabel;
        protected TextBoxLabel FizetoCimeTextBoxLabel;
        protected TextBoxLabel TBLSzumma;
        protected GridView GridViewLeiras;
        protected Button BtnSave;
        protected Panel PnlOk;
        protected UpdatePanel UPOk;
        protected TextBoxLabel TBLok;
        protected ButtonPanelControl ReszletesFelulvizsgBPC;
        protected Button Kamu1Button;
        protected AjaxControlToolkit.ModalPopupExtender MPEok;
        protected Panel SelectMindenPanel;
        protected UpdatePanel SelectMindenUpdatePanel;
        protected Button KamuButton10;
        protected Label SelectMindenLabel;
        protected SzukitoTablaControl SelectMindenSzTC;
        protected Button SelectMindenMaradButton;
        protected Button SelectMindenCancelButton;
        protected Button SM_Button;
        protected AjaxControlToolkit.ModalPopupExtender SelMinPopUp;
        protected synoro.Pages.UserControls.SzuroControl.PopupEditWindow EditPEW;

        protected void Page_PreInit(object sender, EventArgs e)
        {
            // The Catalog cookie must exist, because its value selects the database connection
            // opened for this request.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            UniqCode = "HSNYLeiras" + Request.QueryString["Iframe"];
            

            // Only the popup-mode key is tested. Backup writes all four keys together on every
            // unload, so once it exists the others do too, though myFeladas and myOk may still
            // hold null.
            if (Session[UniqCode + "intSelMindPopUp"] != null)
            {
                intSelMindPopUp = (int)Session[UniqCode + "intSelMindPopUp"];
                fizeto = (int)Session[UniqCode + "fizeto"];
                myFeladas = (ClsHSNYFeladTevNap)Session[UniqCode + "myFeladas"];
                myOk = (ClsHSNYLeirOk)Session[UniqCode + "myOk"];
            }
        }

        /// <summary>
        /// Copies the four state fields into Session; it runs from Page_Unload and again right
        /// after a payer is loaded.
        /// </summary>
        private void Backup()
        {
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
            Session[UniqCode + "myFeladas"] = myFeladas;
            Session[UniqCode + "fizeto"] = fizeto;
            Session[UniqCode + "myOk"] = myOk;
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            // Unload comes after all event handlers, so changes they made in this request reach
            // Session.
            Backup();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers attached in code do not survive a postback, so they are attached again on
            // every load, before the control events of the request are raised.
            MasFizetPopupButtons.BtnSearch_Click += new System.EventHandler(this.MasFizetPopupButtons_ButtonPopupSearch_Click);
            MasFizetPopupButtons.BtnDelete_Click += MasFizetPopupButtons_BtnDelete_Click;
            HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            MenuNameHolder.InnerText = "Házi segítségnyújtás/Késedelmek nyilvántartása/Kintlévőség leírása";
            GridViewLeiras.SelectedIndexChanged += GridViewLeiras_SelectedIndexChanged;
            BtnSave.Click +=BtnSave_Click;
            ReszletesFelulvizsgBPC.BtnCancel_Click += new System.EventHandler(GetCancelButton_Click);
            ReszletesFelulvizsgBPC.BtnSave_Click += new System.EventHandler(GetSaveButton_Click);

            if (OkPopUp)
                MPEok.Show();

            // While a selection is pending, the popup's handlers are attached again and the popup
            // is shown again, so clicks inside it reach the MindPopUp_* methods.
            if (intSelMindPopUp > 0)
            {
                SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
                SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
                SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
                SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
                SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
                SelMinPopUp.Show();
            }
        }

        // Select Minden popup ok nyomása
        private void MindPopUpMaradButton_Click(object sender, EventArgs e)
        {
            // Neither mode does anything here, so OK only closes the popup; a payer is taken over
            // only through MindPopUp_Selected_Index_Changed.
            switch (intSelMindPopUp)
            {
                case 0:
                    break;
                case 1:
                    break;
            }
            SelectMindenSzTC.Stop_Control();
            // Resetting the mode to 0 stops the next Page_Load from reopening the popup.
            intSelMindPopUp = 0;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Hide();
        }

        // Select Minden popup Cancel nyomása
        private void MindPopUpCancelButton_Click(object sender, EventArgs e)
        {
            switch (intSelMindPopUp)
            {
                case 0:
                    break;
                case 1:
                    // Cancelling the payer search clears the payer fields.
                    MasFizet_Cancel();
                    break;
            }
            SelectMindenSzTC.Stop_Control();
            intSelMindPopUp = 0;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Hide();
        }

        //  Select Minden popup Listábol kiszelktálás
        private void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            SelMinPopUp.Hide();
            switch (intSelMindPopUp)
            {
                case 0:
                    break;
                case 1:
                    // selvalue is the ID of the record picked in the list.
                    MasFizet_Selected(selvalue);
                    break;
            }
            intSelMindPopUp = 0;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
        }

        // Select Minden popup módosítás indítása (a sorra duplákat)
        private void MindPopUp_Edit_Event(int editvalue, string hova)
        {
            OsInsFormDatas InsData_myMindPopUp;       // Tartálya
            const string reveal = "gkihggb34fiu65heru";   // kódszerűen ezzel nyitja(azt az Iframeban)
            string mypage_url = "";

            EditPEW.PopupUzenetLabelText = SelectMindenLabel.Text;
            // Mode 1 gets the client insert page and its form data from MasFizet_Edit; any other
            // mode gets a bare InsData_EtkUgyfel and an empty page URL.
            switch (intSelMindPopUp)
            {
                case 1:
                    MasFizet_Edit(ref mypage_url, out InsData_myMindPopUp);
                    break;
                default:
                    InsData_myMindPopUp = new InsData_EtkUgyfel();
                    break;
            }

            // Raising the shared counter gives each opened editor a new Iframe value, for example
            // EdNew5 after EdNew4.
            Log.UniqCode++;
            EditPEW.page_url = mypage_url + "?LOAD=" + reveal + "&POPUP=1&Iframe=EdNew" + Log.UniqCode;
            InsData_myMindPopUp.ReturnURL = "";
            InsData_myMindPopUp.POPUP = "1";
            InsData_myMindPopUp.EditID = editvalue;
            InsData_myMindPopUp.Init();

            // The form data goes to the popup page through Session, under the same constant that
            // is sent as LOAD in the URL.
            Session[reveal] = InsData_myMindPopUp;

            SelMinPopUp.Hide();
            EditPEW.Show();
        }

        // Select Mindnen popup új rekord gomb (a sorra duplákat)
        private void MindPopUp_New_Event(string hova)
        {
            // A new record uses the edit path with EditID 0.
            MindPopUp_Edit_Event(0, "");
        }

        // Select Mindnen popup üres/Új rekord gomb (egy üres adatlap)
        private void MasFizet_Show()
        {
        }
        // Select Mindnen popup Cancel (nem jelöl ki rekordot)
        private void MasFizet_Cancel()
        {
            // Resets the picker buttons and blanks the phone, address and e-mail fields; the grid
            // and the total are left as they are.
            MasFizetPopupButtons.reset();
            TextBoxLabel fizetoTextBoxLabel = this.FizetoEMailTextBoxLabel;
            this.FizetTelTextBoxLabel.Text = this.FizetoCimeTextBoxLabel.Text = fizetoTextBoxLabel.Text = "";
        }


        // Select Mindnen popup kiszelektálása adatként (kijelölt rekord adatai) 
        private void MasFizet_Selected(int indike)
        {
            // fizeto is set before the lookup, so it changes even when no row is found.
            fizeto = indike;
            StringBuilder S = new StringBuilder();
            S.Append("SELECT EUA.UgyfelID,UgyfelNev,AnyjaNeve,SzulIdo,SzulHelyNev,UCM.UgyfelCim,Telefon,EMail");
            S.Append(" FROM EtkUgyfelAdatok EUA");
            // The left join keeps a client who has no address row; UgyfelCim is then DBNull, and
            // its ToString gives an empty text.
            S.Append(" LEFT OUTER JOIN EtkUgyfelCimMind AS UCM ON UCM.UgyfelID = EUA.UgyfelID");
            S.Append(string.Format(" WHERE EUA.UgyfelID={0} ORDER BY UgyfelID", indike));
            bool ok = false;
            DataRow row = DataBaseFuncClass.RetriveOneRow(S.ToString(), ref ok, con);
            // ok is set by RetriveOneRow; when it is false, nothing on the page changes.
            if (ok)
            {
                MasFizetPopupButtons.IDErtek.Text = indike.ToString();
                MasFizetPopupButtons.NameErtek.Text = row["UgyfelNev"].ToString();
                this.FizetoEMailTextBoxLabel.Text = row["EMail"].ToString();
                this.FizetTelTextBoxLabel.Text = row["Telefon"].ToString();
                this.FizetoCimeTextBoxLabel.Text = row["UgyfelCim"].ToString();

                // These flags and FizetoID decide which task-day rows ClsHSNYFeladTevNap loads for
                // this payer.
                ClsHSNYFeladTNparams HSNYPars = new ClsHSNYFeladTNparams();
                HSNYPars.UpdateIs = HSNYPars.bFizetetlen = HSNYPars.bFizetoID = HSNYPars.LoadUgyfel = true;
                HSNYPars.bLeIrt = false;
                HSNYPars.FizetoID = indike;
                // Both data objects are built anew for each chosen payer, so unsaved write-offs of
                // an earlier payer are dropped.
                myOk = new ClsHSNYLeirOk(0, con);
                myFeladas = new ClsHSNYFeladTevNap(HSNYPars, con);

                DataTable tmpTabl = myFeladas.DTdataTable;
                // Adds up the arrears of all loaded rows: rows with 1200 and 800 show 2000 in
                // TBLSzumma.
                decimal hatralek = tmpTabl.AsEnumerable()
                        .Select(r => Convert.ToDecimal(r["Hatralek"])).Sum();

                this.BtnSave.Visible = this.TBLSzumma.Visible = true;
                this.TBLSzumma.Text = hatralek.ToString();
                this.GridViewLeiras.DataSource = myFeladas.DTdataTable;
                this.GridViewLeiras.DataBind();

                // With the picker disabled the payer stays fixed, and Backup stores the new
                // objects at once.
                MasFizetPopupButtons.Enabled = false;
                Backup();
            }
        }

        // Select Mindnen popup módosítás indítása (a sorra duplákat)
        private void MasFizet_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            // Gives the client insert page and its form data for the edit popup, with the same
            // POPUPTYPE "3" that the search uses.
            mypage_url = "/Pages/Alapszolgaltatasok/SzocEtk/EtkUgyfel_Insert.aspx";
            InsData_myMindPopUp = new synoro.Pages.Alapszolgaltatasok.SzocEtk.InsData_EtkUgyfel();
            InsData_myMindPopUp.POPUPTYPE = "3";
        }

        private void MasFizetPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            MasFizet_Cancel();
        }

        // Select Mindenfi popup hívása MasFizet
        void MasFizetPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            // Sets up the popup as a client list with a choose button and no New button; the extra
            // filter is stored on the control and also in Session under the SzTab…extFilter key.
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok = new SelData_EtkUgyfel();
            SelectMindenSzTC.myAdatok.POPUP = "0";
            SelectMindenSzTC.myAdatok.POPUPTYPE = "3";
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] +
                "extFilter"] = SelectMindenSzTC.extFilter = " AND SzocTipusID IN (1,3) AND CselekvokepesID<2";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Fizető személy";
            // Handlers must be attached here as well, because Page_Load attached them only if a
            // popup mode was already set when the page loaded, which is not the case on this first
            // click.
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            intSelMindPopUp = 1;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Show();
        }

        private void GridViewLeiras_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected key is compared with HSNYFeladTevNapID in myOk; if several reason rows
            // match, the last one wins, and if none match, TBLok keeps its earlier text.
            int bArelId = Convert.ToInt32(GridViewLeiras.SelectedDataKey.Value.ToString());
            foreach (DataRow r in myOk.DTdataTable.Rows)
            {
                if (Convert.ToInt32(r["HSNYFeladTevNapID"]) == bArelId)
                    TBLok.Text = r["Ok"].ToString();
            }

            OkPopUp = true;
            MPEok.Show();
        }

        private void GetSaveButton_Click(object sender, EventArgs e)
        {
            // The write-off is done before the reason popup is closed.
            leirni();

            intSelMindPopUp = 0;
            MPEok.Hide();
        }

        private void GetCancelButton_Click(object sender, EventArgs e)
        {
            intSelMindPopUp = 0;
            MPEok.Hide();
        }

        private void leirni()
        {
            // Uses the grid's selected key to find the row; a row whose arrears are already 0 is
            // left alone, so a second write-off of the same row does nothing.
            int bArelId = Convert.ToInt32(GridViewLeiras.SelectedDataKey.Value.ToString());
            DataRow row = myFeladas.Get_AktRow(bArelId);
            if (Convert.ToDecimal(row["Hatralek"]) == 0)
                return;
            // Example: arrears of 1500 become 0, the payment date becomes now and the row is
            // marked as written off; the grid is then bound again.
            row["Hatralek"] = 0;
            row["FizetDatum"] = DateTime.Now;
            row["Leirva"] = true;
            GridViewLeiras.DataSource = myFeladas.DTdataTable;
            GridViewLeiras.DataBind();
            // A reason row is added only for a non-empty reason; without one, the row is still
            // written off.
            if (TBLok.Text.Length > 0)
                myOk.Insert_New_Row(bArelId, TBLok.Text);
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            // Task-day rows are saved first, then the reason rows, and after that the user is sent
            // back to the default page.
            myFeladas.Update();
            myOk.Update();
            BtnSave.Enabled = false;
            Response.Redirect("~/Pages/Default?1211");
        }
    }
}
