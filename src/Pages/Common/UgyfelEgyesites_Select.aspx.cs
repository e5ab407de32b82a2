/*
 * Merges two client records: the user picks a client to keep and a client to remove through one
 * shared select popup, then confirms in a warning popup. On confirmation, every listed reference
 * to the removed client's ID is repointed to the kept ID, and the removed client's own rows are
 * deleted. Whether either popup is open is stored in session under keys prefixed by UniqCode:
 * Page_Init reads the values, handlers change them, and Page_Unload writes them back. SelMindPopUp
 * records which side the popup is filling, and Page_Load uses it to reattach the popup's handlers
 * on postback. The merge runs only for the modul values 1622 and 1122.
 */
using AjaxControlToolkit;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using synoro.Pages.UserControls.SzuroControl;
using synoro.Pages.UserControls;

namespace synoro.Pages.Common
{
    public partial class UgyfelEgyesites_Select : System.Web.UI.Page
    {
        /// <summary>
        /// Set from the master page in Page_Load and used to show the error and result messages.
        /// </summary>
        Class.IErrorMasterP MyMasterPage;

        private SqlConnection con;

        /// <summary>
        /// Prefix for this page's session keys, built from the Iframe query value so that pages in
        /// separate frames keep separate popup state.
        /// </summary>
        private string UniqCode;

        /// <summary>
        /// Holds -1 while the confirmation popup is hidden and 1 while it should stay open across
        /// postbacks.
        /// </summary>
        int warningPopup = -1;  //-1->not
                                //1->joo

        private string MODUL { get { return Request.QueryString["MODUL"]; } }

        /// <summary>
        /// The Iframe query value with every "M" removed, for example "M1622" becomes "1622";
        /// BtnYes_Click uses it to choose the merge.
        /// </summary>
        private string modul;

        /// <summary>
        /// 0 means the select popup is closed, 1 means it is filling the kept client, and 2 means
        /// it is filling the client to remove.
        /// </summary>
        int SelMindPopUp = 0;

        protected void Page_Init(object sender, EventArgs e)
        {

            UniqCode = "CSGYJ" + Request.QueryString["Iframe"];


            // Both values are restored only when the SelMindPopUp key exists; Page_Unload always
            // writes the two keys together, so the warningPopup entry is present by then.
            if (Session[UniqCode + "SelMindPopUp"] != null)
            {
                warningPopup = (int)Session[UniqCode + "warningPopup"];
                SelMindPopUp = (int)Session[UniqCode + "SelMindPopUp"];
            }

        }
        /// <summary>
        /// Runs at the end of every request, so changes made by event handlers are carried into the
        /// next request.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            Session[UniqCode + "warningPopup"] = warningPopup;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The database catalog comes from the Catalog cookie; without that cookie this line
            // throws.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            MyMasterPage = (Class.IErrorMasterP)this.Page.Master;
            modul = Request.QueryString["Iframe"].ToString().Replace("M", "");
            #region Megmaradó ügyfél panel eseménykezelése
            MegmaradoUgyfelPopupButtons.BtnSearch_Click += MegmaradoUgyfelPopupButtons_ButtonPopupSearch_Click;
            MegmaradoUgyfelPopupButtons.BtnDelete_Click += MegmaradoUgyfelPopupButtons_BtnDelete_Click;

            #endregion

            #region Törlendő ügyfél panel eseménykezelése

            TorlendoUgyfelPopupButtons.BtnSearch_Click += TorlendoUgyfelPopupButtons_ButtonPopupSearch_Click;
            TorlendoUgyfelPopupButtons.BtnDelete_Click += TorlendoUgyfelPopupButtons_BtnDelete_Click;

            #endregion
            // Handlers added in code must be reattached on every postback before events fire, so
            // while a select is in progress they are reattached here and the popup is reopened.
            // The warning popup is shown only when no select popup is open.
            if (SelMindPopUp > 0)
            {
                SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);   //saját panel SELECT rutinjához jelzem, hogy hova dolgozzon
                SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
                SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
                SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
                SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
                SelMinPopUp.Show();
            }
            else if (warningPopup > -1)
            {
                WarningPopupExtender.Show();
            }

            BtnEgyesites.Click += new EventHandler(BtnEgyesites_Click);

            BtnYes.Click += new EventHandler(BtnYes_Click);
            BtnNo.Click += new EventHandler(BtnNo_Click);
        }

        /// <summary>
        /// Closes the select popup and leaves both sides' current selections unchanged.
        /// </summary>
        private void MindPopUpMaradButton_Click(object sender, EventArgs e)
        {
            SelMinPopUp.Hide();

            SelectMindenSzTC.Stop_Control();

            SelMindPopUp = 0;

            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }

        /// <summary>
        /// Clears the selection on the side the popup was filling, then closes the popup and resets
        /// the state to 0.
        /// </summary>
        private void MindPopUpCancelButton_Click(object sender, EventArgs e)
        {
            SelMinPopUp.Hide();

            switch (SelMindPopUp)
            {
                case 1: MegmaradoUgyfel_Cancel(); break;
                case 2: TorlendoUgyfel_Cancel(); break;
            }

            SelectMindenSzTC.Stop_Control();

            SelMindPopUp = 0;

            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }

        /// <summary>
        /// selvalue is the ID of the chosen row; it is written to the side recorded in SelMindPopUp
        /// before the popup state is reset.
        /// </summary>
        private void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            SelMinPopUp.Hide();

            switch (SelMindPopUp)
            {
                case 1: MegmaradoUgyfel_Selected(selvalue); break;
                case 2: TorlendoUgyfel_Selected(selvalue); break;
            }

            SelectMindenSzTC.Stop_Control();

            SelMindPopUp = 0;

            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }

        /// <summary>
        /// Opens the edit window for client row editvalue, or for a new client when editvalue is 0.
        /// Sides 1 and 2 use the same insert page and data type. With state 0, mypage_url stays
        /// empty, so page_url starts with the query string. The form data object is passed through
        /// session under PARAM_LOAD, and the page's LOAD query parameter names that key.
        /// </summary>
        private void MindPopUp_Edit_Event(int editvalue, string hova)
        {
            string PARAM_LOAD = "gkihggb34fiu65heru";
            OsInsFormDatas InsData_myMindPopUp;

            string mypage_url = "";

            EditPEW.PopupUzenetLabelText = SelectMindenLabel.Text;

            switch (SelMindPopUp)
            {
                case 1: MegmaradoUgyfel_Edit(ref mypage_url, out InsData_myMindPopUp); break;
                case 2: TorlendoUgyfel_Edit(ref mypage_url, out InsData_myMindPopUp); break;

                default: InsData_myMindPopUp = new Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.InsData_CsGyJUgyfel(); break;
            }

            // Incrementing first gives each opened window a distinct Iframe value, such as EdNew
            // followed by the new number.
            Log.UniqCode++;
            EditPEW.page_url = mypage_url + "?LOAD=" + PARAM_LOAD + "&POPUP=1&Iframe=EdNew" + Log.UniqCode.ToString();

            InsData_myMindPopUp.ReturnURL = "";
            InsData_myMindPopUp.POPUP = "1";
            InsData_myMindPopUp.EditID = editvalue;
            InsData_myMindPopUp.Init();

            Session[PARAM_LOAD] = InsData_myMindPopUp;

            EditPEW.PopupExtender.Show();
        }

        /// <summary>
        /// A new client uses the edit path with ID 0.
        /// </summary>
        private void MindPopUp_New_Event(string hova)
        {
            MindPopUp_Edit_Event(0, "");
        }

        private void MegmaradoUgyfel_Cancel()
        {
            MegmaradoUgyfelPopupButtons.reset();
        }

        /// <summary>
        /// Stores the chosen ID on the kept side and looks up the display name by that ID.
        /// </summary>
        private void MegmaradoUgyfel_Selected(int indike)
        {
            MegmaradoUgyfelPopupButtons.IDErtek.Text = indike.ToString();
            MegmaradoUgyfelPopupButtons.Text =
                DataBaseFuncClass.RetriveOneCell(
                "SELECT UgyfelNev FROM UgyfelViewCsGyJ U WHERE U.UgyfelID = " + indike.ToString(), "UgyfelNev", con);
        }

        private void MegmaradoUgyfel_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel_Insert.aspx";
            InsData_myMindPopUp = new Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.InsData_CsGyJUgyfel();
        }

        private void MegmaradoUgyfelPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            MegmaradoUgyfel_Cancel();
        }

        /// <summary>
        /// Loads the client list into the shared select control for the kept side. It clears the
        /// extra filter in both the control and session, then attaches the popup handlers for this
        /// request; Page_Load reattaches them on later postbacks because the state is saved as 1.
        /// </summary>
        private void MegmaradoUgyfelPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;

            SelectMindenSzTC.myAdatok = new Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.SelData_CsGyJUgyfel();
            SelectMindenSzTC.myAdatok.POPUP = "0";
            SelectMindenSzTC.myAdatok.paramok["MODUL"] = MODUL;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();

            // This session key uses the raw Iframe value, without the UniqCode prefix.
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Megtartandó ellátott";

            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);   //saját panel SELECT rutinjához jelzem, hogy hova dolgozzon
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;

            SelMindPopUp = 1;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;

            SelMinPopUp.Show();
        }

        private void TorlendoUgyfel_Cancel()
        {
            TorlendoUgyfelPopupButtons.reset();
        }

        /// <summary>
        /// Same as the kept-side handler, but the name goes into NameErtek.
        /// </summary>
        private void TorlendoUgyfel_Selected(int indike)
        {
            TorlendoUgyfelPopupButtons.IDErtek.Text = indike.ToString();
            TorlendoUgyfelPopupButtons.NameErtek.Text =
                DataBaseFuncClass.RetriveOneCell(
                "SELECT UgyfelNev FROM UgyfelViewCsGyJ U WHERE U.UgyfelID = " + indike.ToString(), "UgyfelNev", con);
        }

        private void TorlendoUgyfel_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel_Insert.aspx";
            InsData_myMindPopUp = new Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.InsData_CsGyJUgyfel();
        }

        private void TorlendoUgyfelPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            TorlendoUgyfel_Cancel();
        }

        /// <summary>
        /// Mirrors the kept-side search, except that it sets the label text and the popup state to
        /// 2.
        /// </summary>
        private void TorlendoUgyfelPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;

            SelectMindenSzTC.myAdatok = new Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.SelData_CsGyJUgyfel();

            SelectMindenSzTC.myAdatok.POPUP = "0";
            SelectMindenSzTC.myAdatok.paramok["MODUL"] = MODUL;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();


            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Hozzárendelendő ellátott";

            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);   //saját panel SELECT rutinjához jelzem, hogy hova dolgozzon
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;

            SelMindPopUp = 2;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;

            SelMinPopUp.Show();
        }

        /// <summary>
        /// Resetting the flag to -1 stops Page_Load from reopening the confirmation on the next
        /// postback.
        /// </summary>
        private void BtnNo_Click(object sender, EventArgs e)
        {
            warningPopup = -1;
            WarningPopupExtender.Hide();
        }

        /// <summary>
        /// Hides the confirmation before merging. CsGyJEgyesites returns true after showing its own
        /// error, so the success message appears only when it returns false. For any other modul,
        /// nothing runs and no message is shown.
        /// </summary>
        private void BtnYes_Click(Object sender, EventArgs e)
        {
            BtnNo_Click(null, null);

            switch (modul)
            {
                case "1622":
                    {
                        if (CsGyJEgyesites())
                            return;
                        break;
                    }
                case "1122":
                    {
                        if (CsGyJEgyesites())
                            return;
                        break;
                    }
                default:
                    return;
            }

            
            MyMasterPage.SetPopupErrorMessage("A művelet sikeresen lefutott");

        }

        /// <summary>
        /// After validation, merging a client with itself is refused. Two empty ID fields also
        /// compare equal, so this message appears when neither side is chosen.
        /// </summary>
        private void BtnEgyesites_Click(object sender, EventArgs e)
        {
            this.Page.Validate("ForgNaploAlapAdatok");
            if (!this.Page.IsValid)
            {
                return;
            }

            if (MegmaradoUgyfelPopupButtons.IDErtek.Text == TorlendoUgyfelPopupButtons.IDErtek.Text)
            {
                MyMasterPage.SetPopupErrorMessage("Egy ellátott saját magával nem egyesíthető");
                return;
            }

            warningPopup = 1;
            WarningPopupExtender.Show();
        }

        /// <summary>
        /// Returns true on failure and false on success. It parses both IDs first, then loads each
        /// client's non-Rontott rows from CsGyJEsetView and passes both tables to
        /// EsetnaploEgyesites. If any exception is thrown, the message is shown and the update
        /// batch never runs.
        /// </summary>
        private bool CsGyJEgyesites()
        {
            int megmaradoID, torlendoID;
            if (!int.TryParse(MegmaradoUgyfelPopupButtons.IDErtek.Text, out megmaradoID) ||
                !int.TryParse(TorlendoUgyfelPopupButtons.IDErtek.Text, out torlendoID))
            {
                MyMasterPage.SetPopupErrorMessage("Érvénytelen ellátott azonosító");
                return true;
            }

            string updateSentence;
            try
            {
                // NULLIF turns an empty closing date into NULL, and ISNULL then replaces it with
                // 2099.12.31, so open cases get a far-future end date.
                updateSentence = @"SELECT NyilvTartKezdS AS NyilvTartKezd,ISNULL(NULLIF(ZarasDatumaS,''),'2099.12.31') AS ZarasDatuma,EsetNaploID FROM CsGyJEsetView WHERE UgyfelID = {0} AND Rontott = 0";

                DataTable newDataTable1 = DataBaseFuncClass.RetriveWholeTable(string.Format(updateSentence, MegmaradoUgyfelPopupButtons.IDErtek.Text), con);
                DataTable newDataTable2 = DataBaseFuncClass.RetriveWholeTable(string.Format(updateSentence, TorlendoUgyfelPopupButtons.IDErtek.Text), con);

                // Only constructed here; its work happens before the updates below, and any
                // exception it throws aborts the merge.
                EsetnaploEgyesites Esegy = new EsetnaploEgyesites(newDataTable1, newDataTable2, con);

            }
            catch (Exception ex)
            {
                MyMasterPage.SetPopupErrorMessage(ex.ToString());

                return true;
            }

            // Builds one batch in which the updates come first, so references move to the kept
            // client before the removed client's rows are deleted, and Szeugyfel is deleted last.
            // For example, with kept ID 5 and removed ID 9, the batch starts "UPDATE
            // CsGyJForgNaplo SET UgyfelId = 5 WHERE UgyfelId = 9 ".
            updateSentence = 
                //Nyilvántartáson
            SQLUpdate("CsGyJForgNaplo", "UgyfelId = " + MegmaradoUgyfelPopupButtons.IDErtek.Text, "UgyfelId = " + TorlendoUgyfelPopupButtons.IDErtek.Text) +
            SQLUpdate("CsGyJForgNaplo", "KapcsTartJogosultID = " + MegmaradoUgyfelPopupButtons.IDErtek.Text, "KapcsTartJogosultID = " + TorlendoUgyfelPopupButtons.IDErtek.Text) +
            SQLUpdate("CsGyJMediacionResztvevok", "ResztvevoID = " + MegmaradoUgyfelPopupButtons.IDErtek.Text, "ResztvevoID = " + TorlendoUgyfelPopupButtons.IDErtek.Text) +
            SQLUpdate("CsGyJEsetnaplo", "UgyfelID = " + MegmaradoUgyfelPopupButtons.IDErtek.Text, "UgyfelID = " + TorlendoUgyfelPopupButtons.IDErtek.Text) +
            SQLUpdate("CsGyJJavaslatHatInt", "NeveloszuloID = " + MegmaradoUgyfelPopupButtons.IDErtek.Text, "NeveloszuloID = " + TorlendoUgyfelPopupButtons.IDErtek.Text) +
            SQLUpdate("CsGyJPrevenciosResztvevok", "UgyfelID = " + MegmaradoUgyfelPopupButtons.IDErtek.Text, "UgyfelID = " + TorlendoUgyfelPopupButtons.IDErtek.Text) +
            SQLUpdate("CsGyJSzunEtk", "UgyfelId = " + MegmaradoUgyfelPopupButtons.IDErtek.Text, "UgyfelId = " + TorlendoUgyfelPopupButtons.IDErtek.Text) +
            SQLUpdate("CsGyJPanasztetel", "UgyfelId = " + MegmaradoUgyfelPopupButtons.IDErtek.Text, "UgyfelId = " + TorlendoUgyfelPopupButtons.IDErtek.Text) +
            //Kell egy ügyfél Delete
            DeleteFrom("SzeUgyfelCim", "UgyfelID = " + TorlendoUgyfelPopupButtons.IDErtek.Text) +
            DeleteFrom("SzeUgyfelHHH", "UgyfelID = " + TorlendoUgyfelPopupButtons.IDErtek.Text) +
            DeleteFrom("CsGyJEgeszsAll", "UgyfelID = " + TorlendoUgyfelPopupButtons.IDErtek.Text) +
            DeleteFrom("CsGyJUgyfelMunkahelyAdat", "UgyfelID = " + TorlendoUgyfelPopupButtons.IDErtek.Text) +
            DeleteFrom("SzulokGyamVagyonkez", "UgyfelID = " + TorlendoUgyfelPopupButtons.IDErtek.Text) +
            DeleteFrom("SzeCsaladTag", "UgyfelID = " + TorlendoUgyfelPopupButtons.IDErtek.Text) +
            DeleteFrom("Szeugyfel", "UgyfelID = " + TorlendoUgyfelPopupButtons.IDErtek.Text);

            try
            {
                // The whole batch goes to the database in a single call.
                DataBaseFuncClass.ExecSQL(
                    updateSentence,
                    con);
            }
            catch (Exception ex)
            {
                MyMasterPage.SetPopupErrorMessage(ex.ToString());

                return true;
            }

            return false;
        }

        /// <summary>
        /// The trailing space keeps statements apart when several are concatenated into one batch.
        /// </summary>
        private string SQLUpdate(string table, string updateCondition, string whereCondition)
        {
            var retVal = "UPDATE " + table + " SET " + updateCondition + " WHERE " + whereCondition + " ";
            return retVal;
        }

        /// <summary>
        /// Also ends with a space so that it can be concatenated after other statements.
        /// </summary>
        private string DeleteFrom(string table, string whereCondition)
        {
            var retVal = "DELETE FROM " + table + " WHERE " + whereCondition + " ";
            return retVal;
        }
    }
}
