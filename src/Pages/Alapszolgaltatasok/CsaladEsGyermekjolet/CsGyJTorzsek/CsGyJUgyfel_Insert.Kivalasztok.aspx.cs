/*
 * Partial code-behind for the client insert page that fixes the client type for popup launches and
 * runs one shared lookup popup for every reference field. Page_LoadComplete uses POPUPTYPE and the
 * ANYA/APA flags to lock the type dropdown to a single entry. Each search button loads a selection
 * data object into SelectMindenSzTC, wires the shared handlers, stores a case number in
 * SelMindPopUp and mirrors it to Session. Select, stay, cancel, new and edit events switch on that
 * number to pick the target field or edit form. They then reset it to 0 and reopen whatever parent
 * popup the search hid.
 */
using synoro.Class;
using synoro.Pages.Common.kodtarak;
using synoro.Pages.UserControls;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJUgyfel_Insert : System.Web.UI.Page
    {

        /// <summary>
        /// Runs after all load events, so the labels and dropdown here already hold their values
        /// for this request. Empty identifier labels are hidden rather than shown blank.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(TBLblAzonosito.Text))
                TBLblAzonosito.Visible = false;
            if (string.IsNullOrEmpty(TBLblAzonosito2.Text))
                TBLblAzonosito2.Visible = false;

            // Each POPUPTYPE branch replaces the dropdown's items with one pair and selects it, so
            // the user cannot choose another client type. When POPUPTYPE matches none of "1" to
            // "7", the dropdown is left as it was.
            if (POPUPTYPE == "1")
            {
                // Both flags are checked independently: if ANYA and APA are both "1", the APA
                // block runs second and the dropdown ends on "6".
                if (CsGyJUgyfelIFC.myAdatok.paramok["ANYA"] == "1")
                {
                    // The array holds display text then value; the value given to FillFromArray
                    // must match the SelectedValue set next, or the selection would not land on
                    // the only item.
                    Tipus = new string[,] { { "anya", "4" } };
                    TipusIDDDDB.FillFromArray(Tipus, true);
                    TipusIDDDDB.SelectedValue = "4";
                    TipusIDDDDB.ReadOnly = true;
                    SetVisable();
                }

                if (CsGyJUgyfelIFC.myAdatok.paramok["APA"] == "1")
                {
                    Tipus = new string[,] { { "apa", "6" } };
                    TipusIDDDDB.FillFromArray(Tipus, true);
                    TipusIDDDDB.SelectedValue = "6";
                    TipusIDDDDB.ReadOnly = true;
                    SetVisable();
                }
            }
            else if (POPUPTYPE == "2")
            {
                Tipus = new string[,] { { "gyám", "7" } };
                TipusIDDDDB.FillFromArray(Tipus, true);
                TipusIDDDDB.SelectedValue = "7";
                TipusIDDDDB.ReadOnly = true;
                SetVisable();
            }
            else if (POPUPTYPE == "3")
            {
                Tipus = new string[,] { { "gondnok", "8" } };
                TipusIDDDDB.FillFromArray(Tipus, true);
                TipusIDDDDB.SelectedValue = "8";
                TipusIDDDDB.ReadOnly = true;
                SetVisable();
            }
            else if (POPUPTYPE == "4")
            {
                Tipus = new string[,] { { "vagyonkezelő", "9" } };
                TipusIDDDDB.FillFromArray(Tipus, true);
                TipusIDDDDB.SelectedValue = "9";
                TipusIDDDDB.ReadOnly = true;
                SetVisable();
            }
            else if (POPUPTYPE == "5")
            {
                Tipus = new string[,] { { "Prevenciós foglalkozáson résztvevő személy", "10" } };
                TipusIDDDDB.FillFromArray(Tipus, true);
                TipusIDDDDB.SelectedValue = "10";
                TipusIDDDDB.ReadOnly = true;
                SetVisable();
            }
            else if (POPUPTYPE == "6")
            {
                Tipus = new string[,] { { "Mediáción résztvevő személy", "11" } };
                TipusIDDDDB.FillFromArray(Tipus, true);
                TipusIDDDDB.SelectedValue = "11";
                TipusIDDDDB.ReadOnly = true;
                SetVisable();
            }
            else if (POPUPTYPE == "7")
            {
                Tipus = new string[,] { { "Kapcsolattartásra jogosult személy", "12" } };
                TipusIDDDDB.FillFromArray(Tipus, true);
                TipusIDDDDB.SelectedValue = "12";
                TipusIDDDDB.ReadOnly = true;
                SetVisable();
            }
            // The flag is true only when the DBParams value is exactly "1"; any other value,
            // including an empty result, gives false.
            cimDefaultTelep = synoro.Class.DataBaseFuncClass.RetriveOneCell("SELECT ParamValue FROM DBParams WHERE ParamName = 'AlapertelmezettTelepules'", "ParamValue", con) == "1";

        }




        #region általános popup kezelés
        /// <summary>
        /// Handles the stay button on the shared selector. For address cases 3 to 5 it reopens
        /// CimPopup, because the search handlers hid it before showing the selector. Cases 6, 7 and
        /// 8 likewise reopen the legal-entity, work-data and parent/guardian popups. Cases 1, 2 and
        /// 9 have no parent popup to restore.
        /// </summary>
        private void MindPopUpMaradButton_Click(System.Object sender, System.EventArgs e)
        {
            switch (SelMindPopUp)
            {
                case 3:
                    CimPopup.Show();
                    break;
                case 4:
                    CimPopup.Show();
                    break;
                case 5:
                    CimPopup.Show();
                    break;
                case 6:
                    u2H3Hpopup.Show();
                    break;
                case 7:
                    MunkAdatpopup.Show();
                    break;
                case 8:
                    Szemely_Show();
                    break;

            }
            // Whatever the case, the selector's control is stopped and the case number reset to 0
            // in both the field and the session. A later event then cannot be routed to the old
            // target.
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Hide();
        }

        /// <summary>
        /// Cancel clears the field that the selector was opened for, writing ID "0" and an empty
        /// name, the same empty state the delete buttons use. Cases 3 to 7 then reopen the parent
        /// popup that was hidden.
        /// </summary>
        private void MindPopUpCancelButton_Click(System.Object sender, System.EventArgs e)
        {
            switch (SelMindPopUp)
            {
                case 1:
                    AllampolgarsagPopupButtons.IDErtek.Text = "0";
                    AllampolgarsagPopupButtons.NameErtek.Text = "";
                    break;
                case 2:
                    SzulHelyPopupButtons.IDErtek.Text = "0";
                    SzulHelyPopupButtons.NameErtek.Text = "";
                    // Birthplace also carries a district label that is filled on selection, so it
                    // is cleared together with the ID and name.
                    TBLSzulHelyKerulet.Text = "";
                    break;
                case 3:
                    CimTelPopupButtons.IDErtek.Text = "0";
                    CimTelPopupButtons.NameErtek.Text = "";
                    // Choosing a settlement fills its district and postcode labels too, so all
                    // three are emptied here.
                    TBLblKerulet.Text = "";
                    IrSzamTextBoxLabel.Text = "";
                    CimPopup.Show();
                    break;
                case 4:
                    CimKozterPopupButtons.IDErtek.Text = "0";
                    CimKozterPopupButtons.NameErtek.Text = "";
                    CimPopup.Show();
                    break;
                case 5:
                    CimKozterJellegPopupButtons.IDErtek.Text = "0";
                    CimKozterJellegPopupButtons.NameErtek.Text = "";
                    CimPopup.Show();
                    break;
                case 6:
                    JogiSzemelyekPopupButtons.IDErtek.Text = "0";
                    JogiSzemelyekPopupButtons.NameErtek.Text = "";
                    u2H3Hpopup.Show();
                    break;
                case 7:
                    SzakkepzettsegPopupButtons.IDErtek.Text = "0";
                    SzakkepzettsegPopupButtons.NameErtek.Text = "";
                    MunkAdatpopup.Show();
                    break;
                case 8:
                    Szemely_Cancel();
                    break;
                case 9:
                    Hozzatart_Cancel();
                    break;

            }
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Hide();
        }

        /// <summary>
        /// Fires when a row is picked in the selector. The selector is hidden first, then the
        /// picked ID is written to the target field and the display texts are read back from the
        /// database by that ID. Unlike stay and cancel, this path does not call Stop_Control.
        /// </summary>
        private void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            SelMinPopUp.Hide();
            switch (SelMindPopUp)
            {
                case 1:
                    AllampolgarsagPopupButtons.IDErtek.Text = selvalue.ToString();
                    // RetriveOneCell returns the named column from the query result. The ORDER BY
                    // only matters if an ID matches more than one row.
                    AllampolgarsagPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString("SELECT Megnevezes FROM SzeAllampolgarsag WHERE ID = " + selvalue.ToString() + " ORDER BY Megnevezes", "Megnevezes"), "Megnevezes", con);
                    break;
                case 2:
                    SzulHelyPopupButtons.IDErtek.Text = selvalue.ToString();
                    SzulHelyPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT TelepulesNev FROM SzeSzulTelepules WHERE TelepulesID = {0} ORDER BY TelepulesNev", selvalue), "TelepulesNev"), "TelepulesNev", con);
                    TBLSzulHelyKerulet.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT Kerulet FROM SzeSzulTelepules WHERE TelepulesID = {0} ORDER BY Kerulet", selvalue), "Kerulet"), "Kerulet", con);
                    break;
                case 3:
                    // Example: picking settlement ID 42 sets the ID box to "42". Three lookups
                    // then read TelepulesNev, Kerulet and IrSzam from CimTelepules for TelepulesID
                    // 42 before the address popup is reopened.
                    CimTelPopupButtons.IDErtek.Text = selvalue.ToString();
                    CimTelPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT TelepulesNev FROM CimTelepules WHERE TelepulesID = {0} ORDER BY TelepulesNev", selvalue), "TelepulesNev"), "TelepulesNev", con);
                    TBLblKerulet.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT Kerulet FROM CimTelepules WHERE TelepulesID = {0} ORDER BY Kerulet", selvalue), "Kerulet"), "Kerulet", con);
                    IrSzamTextBoxLabel.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT IrSzam FROM CimTelepules WHERE TelepulesID = {0} ORDER BY IrSzam", selvalue), "IrSzam"), "IrSzam", con);
                    CimPopup.Show();
                    break;
                case 4:
                    CimKozterPopupButtons.IDErtek.Text = selvalue.ToString();
                    CimKozterPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT KozteruletNev FROM CimKozterulet WHERE KozteruletID = {0} ORDER BY KozteruletNev", selvalue), "KozteruletNev"), "KozteruletNev", con);
                    CimPopup.Show();
                    break;
                case 5:
                    CimKozterJellegPopupButtons.IDErtek.Text = selvalue.ToString();
                    CimKozterJellegPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT Megnevezes FROM CimKozterJellege WHERE KozJellegID = {0} ORDER BY Megnevezes", selvalue), "Megnevezes"), "Megnevezes", con);
                    CimPopup.Show();
                    break;
                case 6:
                    JogiSzemelyekPopupButtons.IDErtek.Text = selvalue.ToString();
                    JogiSzemelyekPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT Nev FROM JogiSzemely WHERE JogiSzemelyID = {0} ORDER BY Nev", selvalue), "Nev"), "Nev", con);
                    u2H3Hpopup.Show();
                    break;
                case 7:
                    SzakkepzettsegPopupButtons.IDErtek.Text = selvalue.ToString();
                    SzakkepzettsegPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT Megnevezes FROM SzeSzakkepzettseg WHERE ID = {0} ORDER BY Megnevezes", selvalue), "Megnevezes"), "Megnevezes", con);
                    MunkAdatpopup.Show();
                    break;
                // Cases 8 and 9 pass to the person and relative helpers below, which fill several
                // extra fields after reading the name.
                case 8:
                    Szemely_Selected(selvalue);
                    break;
                case 9:
                    Hozzatart_Selected(selvalue);
                    break;
            }
            // The case number is cleared only after the switch, because the switch itself needs it
            // to pick the target.
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }
        /// <summary>
        /// Opens an insert or edit form for the current selector case in the EditPEW popup window.
        /// The case picks the form URL and a matching form data object. The object is prepared and
        /// stored in Session under rndkey, and that same key goes into the URL as LOAD. An
        /// editvalue of 0 comes from the new button.
        /// </summary>
        private void MindPopUp_Edit_Event(int editvalue, string hova)
        {
            string rndkey = "gkihggb34fiu65heru";
            string mypage_url = "";
            // The edit window shows the same caption as the selector it was opened from.
            EditPEW.PopupUzenetLabelText = SelectMindenLabel.Text;
            OsInsFormDatas InsData_myMindPopUp;
            switch (SelMindPopUp)
            {
                case 1:
                    mypage_url = "/Pages/Common/kodtarak/Allampolgarsag_Insert.aspx";
                    InsData_myMindPopUp = new InsData_Allampolgarsag();
                    break;
                case 2:
                    mypage_url = "/Pages/Common/kodtarak/SzulTelepules_Insert.aspx";
                    InsData_myMindPopUp = new InsData_SzulTelepules();
                    break;
                case 3:
                    mypage_url = "/Pages/Common/kodtarak/CimTelepules_Insert.aspx";
                    InsData_myMindPopUp = new InsData_CimTelepules();
                    break;
                case 4:
                    mypage_url = "/Pages/Common/kodtarak/CimKozter_Insert.aspx";
                    InsData_myMindPopUp = new InsData_CimKozter();
                    break;
                case 5:
                    mypage_url = "/Pages/Common/kodtarak/CimKozterJelleg_Insert.aspx";
                    InsData_myMindPopUp = new InsData_CimKozterJelleg();
                    break;
                case 6:
                    mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JogiSzemelyek_Insert.aspx";
                    InsData_myMindPopUp = new synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.InsData_JogiSzemelyek();
                    break;
                case 7:
                    mypage_url = "/Pages/Common/kodtarak/Szakkepzettseg_Insert.aspx";
                    InsData_myMindPopUp = new InsData_Szakkepzettseg();
                    break;
                case 8:
                    // Cases 8 and 9 both open this client insert page, and their helpers set the
                    // URL and data object through ref/out parameters.
                    Szemely_Edit(ref mypage_url, out InsData_myMindPopUp);
                    break;
                case 9:
                    Hozzatart_Edit(ref mypage_url, out InsData_myMindPopUp);
                    break;
                // With no case set, the URL stays empty while an Allampolgarsag data object is
                // still created, so InsData_myMindPopUp is always assigned before use below.
                default:
                    InsData_myMindPopUp = new InsData_Allampolgarsag();
                    break;
            }
            // The shared counter is incremented before use, so each opened window gets a new
            // Iframe name. For example, a counter of 5 becomes 6 and the URL ends in
            // "&Iframe=EdNew6".
            Log.UniqCode++;
            EditPEW.page_url = mypage_url + "?LOAD=" + rndkey + "&POPUP=1&Iframe=EdNew" + Log.UniqCode.ToString();
            // The form is flagged as a popup with no return URL. Init runs after EditID is set, so
            // the object is prepared with the ID being edited, or 0 for a new record.
            InsData_myMindPopUp.ReturnURL = "";
            InsData_myMindPopUp.POPUP = "1";
            InsData_myMindPopUp.EditID = editvalue;
            InsData_myMindPopUp.Init();
            Session[rndkey] = InsData_myMindPopUp;
            // The selector is hidden while the edit window is open; the case number is kept here,
            // unlike in the select, stay and cancel handlers.
            SelMinPopUp.Hide();
            EditPEW.Show();
        }
        private void MindPopUp_New_Event(string hova)
        {
            // A new record uses the edit path with ID 0, so both flows share one URL and session
            // setup.
            MindPopUp_Edit_Event(0, "");
        }
        #endregion

        #region Állampolgárság user control segítségével
        /// <summary>
        /// Clears the citizenship field to the same state as cancel: ID "0" and an empty name.
        /// </summary>
        private void AllampolgarsagPBDeleteButton_Click(System.Object sender, System.EventArgs e)
        {
            AllampolgarsagPopupButtons.IDErtek.Text = "0";
            AllampolgarsagPopupButtons.NameErtek.Text = "";
        }

        /// <summary>
        /// Every search handler follows this order: set up and Init the selection data object,
        /// clear the external filter, then Init the selector control. The external filter is
        /// cleared both in Session, under a key that includes this request's Iframe query value,
        /// and on the control itself.
        /// </summary>
        private void AllampolgarsagPBSearchButton_Click(System.Object sender, System.EventArgs e)
        {
            SelectMindenSzTC.myAdatok = new synoro.Pages.Common.kodtarak.SelData_Allampolgarsag();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Állampolgárság";

            // The shared handlers are attached on each search click. Which field a later event
            // fills is decided by SelMindPopUp, not by which button attached them.
            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
            // The case number is kept in Session as well, under a key built from UniqCode, so
            // later event handlers can find the target field.
            SelMindPopUp = 1;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }
        #endregion

        #region Születési hely user control segítségével
        /// <summary>
        /// Birthplace has a district label next to its ID and name, so all three are cleared.
        /// </summary>
        private void SzulHelyPBDeleteButton_Click(System.Object sender, System.EventArgs e)
        {
            SzulHelyPopupButtons.IDErtek.Text = "0";
            SzulHelyPopupButtons.NameErtek.Text = "";
            TBLSzulHelyKerulet.Text = "";
        }

        /// <summary>
        /// Opens the shared selector over birthplace settlements as case 2. There is no parent
        /// popup to hide, so the stay button only closes the selector.
        /// </summary>
        private void SzulHelyPBSearchButton_Click(System.Object sender, System.EventArgs e)
        {
            SelectMindenSzTC.myAdatok = new synoro.Pages.Common.kodtarak.SelData_SzulTelepules();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Születési hely";
            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
            SelMindPopUp = 2;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }

        #endregion

        #region Telepules user control segítségével
        /// <summary>
        /// Clears the address settlement and the district and postcode that came with it, keeping
        /// the address fields consistent with an empty settlement.
        /// </summary>
        private void CimTelPBDeleteButton_Click(System.Object sender, System.EventArgs e)
        {
            CimTelPopupButtons.IDErtek.Text = "0";
            CimTelPopupButtons.NameErtek.Text = "";
            TBLblKerulet.Text = "";
            IrSzamTextBoxLabel.Text = "";
        }

        /// <summary>
        /// Case 3 of the shared selector. CimPopup is hidden before the selector is shown, and
        /// select, stay and cancel each reopen it afterwards.
        /// </summary>
        private void CimTelPBSearchButton_Click(System.Object sender, System.EventArgs e)
        {
            SelectMindenSzTC.myAdatok = new synoro.Pages.Common.kodtarak.SelData_CimTelepules();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Település";
            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
            SelMindPopUp = 3;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            CimPopup.Hide();
            SelMinPopUp.Show();
        }
        #endregion

        #region CimKozter user control segítségével
        /// <summary>
        /// Clears only the public-space ID and name; the settlement and public-space type fields
        /// are left as they are.
        /// </summary>
        private void CimKozterPBDeleteButton_Click(System.Object sender, System.EventArgs e)
        {
            CimKozterPopupButtons.IDErtek.Text = "0";
            CimKozterPopupButtons.NameErtek.Text = "";
        }

        /// <summary>
        /// Case 4. This is the only search handler here that sets VanUjGomb on the selector
        /// control.
        /// </summary>
        private void CimKozterPBSearchButton_Click(System.Object sender, System.EventArgs e)
        {
            SelectMindenSzTC.myAdatok = new synoro.Pages.Common.kodtarak.SelData_CimKozter();
            SelectMindenSzTC.VanUjGomb = true;
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Közterület";

            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
            SelMindPopUp = 4;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            CimPopup.Hide();
            SelMinPopUp.Show();
        }
        #endregion

        #region CimKozterJelleg user control segítségével
        /// <summary>
        /// Clears the public-space type field to ID "0" and an empty name.
        /// </summary>
        private void CimKozterJellegPBDeleteButton_Click(System.Object sender, System.EventArgs e)
        {
            CimKozterJellegPopupButtons.IDErtek.Text = "0";
            CimKozterJellegPopupButtons.NameErtek.Text = "";
        }

        /// <summary>
        /// Case 5, the third address lookup: like cases 3 and 4, it hides CimPopup and relies on
        /// the select, stay and cancel paths to show it again.
        /// </summary>
        private void CimKozterJellegPBSearchButton_Click(System.Object sender, System.EventArgs e)
        {
            SelectMindenSzTC.myAdatok = new synoro.Pages.Common.kodtarak.SelData_CimKozterJelleg();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Közterület jellege";
            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
            SelMindPopUp = 5;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            CimPopup.Hide();
            SelMinPopUp.Show();
        }
        #endregion

        #region JogiSzemelyek user control segítségével
        /// <summary>
        /// Clears the selected institution back to ID "0" and an empty name.
        /// </summary>
        private void JogiSzemelyekPBDeleteButton_Click(System.Object sender, System.EventArgs e)
        {
            JogiSzemelyekPopupButtons.IDErtek.Text = "0";
            JogiSzemelyekPopupButtons.NameErtek.Text = "";
        }

        /// <summary>
        /// Case 6 hides u2H3Hpopup while the institution list is open; the shared handlers show it
        /// again when the selector closes.
        /// </summary>
        private void JogiSzemelyekPBSearchButton_Click(System.Object sender, System.EventArgs e)
        {
            SelectMindenSzTC.myAdatok = new synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.SelData_JogiSzemelyek();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Intézmény neve";
            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
            SelMindPopUp = 6;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            u2H3Hpopup.Hide();
            SelMinPopUp.Show();
        }
        #endregion

        #region "Szakkepzettseg" user control segítségével
        /// <summary>
        /// Clears the selected qualification back to ID "0" and an empty name.
        /// </summary>
        private void SzakkepzettsegPBDeleteButton_Click(System.Object sender, System.EventArgs e)
        {
            SzakkepzettsegPopupButtons.IDErtek.Text = "0";
            SzakkepzettsegPopupButtons.NameErtek.Text = "";
        }

        /// <summary>
        /// Case 7 hides MunkAdatpopup during the qualification search, and the shared select, stay
        /// and cancel paths show it again.
        /// </summary>
        private void SzakkepzettsegPBSearchButton_Click(System.Object sender, System.EventArgs e)
        {
            SelectMindenSzTC.myAdatok = new synoro.Pages.Common.kodtarak.SelData_Szakkepzettseg();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Szakképzettség";
            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
            SelMindPopUp = 7;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            MunkAdatpopup.Hide();
            SelMinPopUp.Show();
        }
        #endregion


        #region Szulok Gyamok user control segítségével
        /// <summary>
        /// Reopens the parent/guardian popup that the person search hid. Stay, select and cancel
        /// for case 8 all end here.
        /// </summary>
        private void Szemely_Show()
        {
            SzuloGyampopup.Show();
        }
        /// <summary>
        /// Cancel for case 8 resets the person buttons and also blanks the contact fields copied
        /// from a selected person. This makes it broader than the delete button, which clears only
        /// ID and name.
        /// </summary>
        private void Szemely_Cancel()
        {
            SzemelyPopupButtons.reset();
            TxtBxLblAnyjaNeve.Text = "";
            TxtBxLblTelefon.Text = "";
            TxtBxLblMobil.Text = "";
            TBLblGondnokEmail.Text = "";
            TBLblKapcsSkype.Text = "";
            Szemely_Show();
        }
        /// <summary>
        /// Stores the picked client ID and builds the display name by joining Vez_Nev and Uto_Nev
        /// with a space in SQL. SzemelyPopupButtonsFeltolt then fills the related fields before the
        /// popup is reopened.
        /// </summary>
        private void Szemely_Selected(int indike)
        {
            SzemelyPopupButtons.IDErtek.Text = indike.ToString();
            SzemelyPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT (Vez_Nev+' '+Uto_Nev) AS Neve FROM Szeugyfel WHERE UgyfelID = {0} ORDER BY Vez_Nev", indike), "Neve"), "Neve", con);
            SzemelyPopupButtonsFeltolt();
            Szemely_Show();
        }
        /// <summary>
        /// Sets the client insert page as the edit target. If ParametersTextBox is not empty, its
        /// text is set to "1" as a key in the new data object's paramok. ANYA and APA are the keys
        /// Page_LoadComplete tests.
        /// </summary>
        private void Szemely_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel_Insert.aspx";
            InsData_myMindPopUp = new InsData_CsGyJUgyfel();
            string parampopup = ParametersTextBox.Text;
            if (parampopup.Length > 0)
            {
                InsData_myMindPopUp.paramok[parampopup] = "1";
            }
        }

        /// <summary>
        /// Clears only the person ID and name; the contact fields filled on selection keep their
        /// values.
        /// </summary>
        private void SzemelyPBDeleteButton_Click(System.Object sender, System.EventArgs e)
        {
            SzemelyPopupButtons.IDErtek.Text = "0";
            SzemelyPopupButtons.NameErtek.Text = "";
        }

        /// <summary>
        /// Case 8. The optional ParametersTextBox key is written into the selection data object's
        /// paramok before its Init, the same way Szemely_Edit marks the edit data object. The
        /// selector caption comes from PopupUzenetTextBox instead of a fixed text.
        /// </summary>
        private void SzemelyPBSearchButton_Click(System.Object sender, System.EventArgs e)
        {
            SelectMindenSzTC.myAdatok = new synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.SelData_CsGyJUgyfel();
            string parampopup = ParametersTextBox.Text;
            if (parampopup.Length > 0)
            {
                SelectMindenSzTC.myAdatok.paramok[parampopup] = "1";
            }
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = PopupUzenetTextBox.Text;
            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
            SelMindPopUp = 8;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SzuloGyampopup.Hide();
            SelMinPopUp.Show();
        }
        #endregion

        #region Hozzátartozó user control segítségével
        /// <summary>
        /// Blanks every relative field filled on selection. Setting the grid's DataSource to null
        /// and rebinding removes its address rows. Unlike Szemely_Cancel, no popup is reopened
        /// afterwards.
        /// </summary>
        private void Hozzatart_Cancel()
        {
            HozzatartPopupButtons.reset();
            HozzatartPopupButtons.Text = "";
            HozzatartSzulhelyido.Text = "";
            HozzatartAnyjaNeve.Text = "";
            HozzatartTelefon.Text = "";
            HozzatartMobil.Text = "";
            HozzatartEmail.Text = "";
            HozzatartSkype.Text = "";
            GridViewHozzatartCimek.DataSource = null;
            GridViewHozzatartCimek.DataBind();
        }

        /// <summary>
        /// Stores the picked relative's client ID and joined name, then
        /// HozzatartPopupButtonsFeltolt fills the remaining relative fields.
        /// </summary>
        private void Hozzatart_Selected(int indike)
        {
            HozzatartPopupButtons.IDErtek.Text = indike.ToString();
            HozzatartPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format("SELECT (Vez_Nev+' '+Uto_Nev) AS Neve FROM Szeugyfel WHERE UgyfelID = {0} ORDER BY Vez_Nev", indike), "Neve"), "Neve", con);
            HozzatartPopupButtonsFeltolt();
        }
        /// <summary>
        /// Same as Szemely_Edit: targets the client insert page and copies the optional
        /// ParametersTextBox key into paramok as "1".
        /// </summary>
        private void Hozzatart_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel_Insert.aspx";
            InsData_myMindPopUp = new InsData_CsGyJUgyfel();
            string parampopup = ParametersTextBox.Text;

            if (parampopup.Length > 0)
            {
                InsData_myMindPopUp.paramok[parampopup] = "1";
            }
        }

        /// <summary>
        /// Delete for the relative field also runs Hozzatart_Cancel, so the dependent text fields
        /// and address grid are emptied together with the ID and name.
        /// </summary>
        private void HozzatartPBDeleteButton_Click(System.Object sender, System.EventArgs e)
        {
            HozzatartPopupButtons.IDErtek.Text = "0";
            HozzatartPopupButtons.NameErtek.Text = "";
            Hozzatart_Cancel();
        }
        #endregion
    }
}
