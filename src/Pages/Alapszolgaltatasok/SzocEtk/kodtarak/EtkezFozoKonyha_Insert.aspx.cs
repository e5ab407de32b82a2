/*
 * Edits one cooking-kitchen record through EtkezFozoKonyhaIFC, whose data object is taken from
 * Session under the key given in the LOAD query parameter. Settlement, street and street-type
 * fields are each filled through one shared modal lookup. A search button sets SelectMindenSzTC up
 * for its table, stores 1, 2 or 3 in SelMindPopUp and shows the popup, and the select, edit,
 * cancel and stay handlers switch on that number. SelMindPopUp is kept in Session under UniqCode,
 * which is "EFK" plus the Iframe parameter, so an open lookup is shown again with its handlers
 * rewired on each postback. Save validates, calls Save_Main, writes a change log, then redirects
 * or hides the detail panel.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak;
using synoro.Pages.Common.kodtarak;
using synoro.Pages.UserControls;
using synoro.Pages.UserControls.SzuroControl;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public partial class EtkezFozoKonyha_Insert : System.Web.UI.Page
    {
        private int MenuNumber = 131012;
        /// <summary>
        /// Page_Init replaces this with "EFK" plus the Iframe query value before any session key is
        /// built.
        /// </summary>
        private string UniqCode = "CsU";
        /// <summary>
        /// Only assigned false in this class; while it is false, each save that passes validation
        /// writes a change log.
        /// </summary>
        private bool ujelem = false;
        /// <summary>
        /// 0 means no lookup is open; 1 is settlement, 2 street, 3 street type, and every switch
        /// below branches on it.
        /// </summary>
        private int SelMindPopUp = 0;
        /// <summary>
        /// Connection chosen by the Catalog cookie, used for the name lookups and for the change
        /// log.
        /// </summary>
        private System.Data.SqlClient.SqlConnection con;

        private string POPUP
        {
            get { return Request.QueryString["POPUP"]; }
        }

        private string MODUL
        {
            get { return Request.QueryString["MODUL"]; }
        }

        protected void Page_PreInit(object sender, EventArgs e)
        {
            // The master page must be set in PreInit, so popup mode switches to the empty master
            // here.
            if (POPUP == "1")
            {
                this.MasterPageFile = "~/EmptyMasterPage.master";
            }
        }

        protected void save_session()
        {
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp; // SelectMindenPopup állapota                                                        
        }

        protected void Page_Init(object sender, System.EventArgs e)
        {
            // Needs the Catalog cookie; its Value is read directly.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value); // Connection 			
            // UniqCode is built before the session read so each iframe keeps its own lookup state,
            // e.g. Iframe=3 gives the key EFK3SelMindPopUp.
            UniqCode = "EFK" + Request.QueryString["Iframe"];
            if (Session[UniqCode + "SelMindPopUp"] != null)
                SelMindPopUp = (int)Session[UniqCode + "SelMindPopUp"]; // SelectMindenPopup állapota
        }

        protected void Page_Unload(object sender, System.EventArgs e)
        {
            // Runs on every request after the event handlers, so any change they made to
            // SelMindPopUp is stored.
            save_session();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (POPUP != "1")
                ((System.Web.UI.HtmlControls.HtmlGenericControl)this.Master.FindControl("MenuNameHolder")).InnerText = "Szociális Étkeztetés/Törzsadatok/Főzőkonyha";
            // Set on every request, before any button event, so the form control can reach the
            // detail panel.
            EtkezFozoKonyhaIFC.reszletesPanel = this.EtkezFozoKonyhaReszletesAdatokPanel;
            if (!this.IsPostBack)
            {
                // First load only: fills the dropdown from Szoveg.HSZvHRSZ and takes the form data
                // that the calling page stored in Session under the LOAD key.
                this.HSZvHRSZDropDownDataBase.FillFromArray(Szoveg.HSZvHRSZ, false);

                string MyLoad = Request.QueryString["LOAD"];
                // If nothing is stored under LOAD the cast yields null and the Init call on the
                // next line throws.
                EtkezFozoKonyhaIFC.myAdatok = (InsData_EtkezFozoKonyha)Session[MyLoad];
                EtkezFozoKonyhaIFC.myAdatok.Init();
                EtkezFozoKonyhaIFC.Init();
            }
            // Handlers are rewired on every request because subscriptions do not carry over
            // between requests.
            EtkezFozoKonyhaSzBC.BtnSave_Click += new System.EventHandler(SaveButton_Click);
            EtkezFozoKonyhaSzBC.BtnCancel_Click += new System.EventHandler(CancelButton_Click);

            HSZvHRSZDropDownDataBase.SelectedIndexChanged += new System.EventHandler(HSZvHRSZDropDown_SelectedIndexChanged);

            this.CimTelPopupButtons.BtnSearch_Click += new System.EventHandler(CimTelPopupButtons_ButtonPopupSearch_Click);
            this.CimTelPopupButtons.BtnDelete_Click += new System.EventHandler(CimTelPopupButtons_BtnDelete_Click);
            this.CimKozterPopupButtons.BtnSearch_Click += new System.EventHandler(CimKozterPopupButtons_ButtonPopupSearch_Click);
            this.CimKozterPopupButtons.BtnDelete_Click += new System.EventHandler(CimKozterPopupButtons_BtnDelete_Click);
            this.CimKozterJellegPopupButtons.BtnSearch_Click += new System.EventHandler(CimKozterJellegPopupButtons_ButtonPopupSearch_Click);
            this.CimKozterJellegPopupButtons.BtnDelete_Click += new System.EventHandler(CimKozterJellegPopupButtons_BtnDelete_Click);

            // A lookup left open by the previous request is shown again with its handlers
            // attached, so its grid and button events reach this page.
            if (SelMindPopUp > 0) // ha kell az Osszesito Popup
            {                
                SelectMindenMaradButton.Click += new System.EventHandler(MindPopUpMaradButton_Click);
                SelectMindenCancelButton.Click += new System.EventHandler(MindPopUpCancelButton_Click);
                SelectMindenSzTC.Selected_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
                SelectMindenSzTC.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
                SelectMindenSzTC.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
                SelMinPopUp.Show();
            }
        }

        private void MindPopUpMaradButton_Click(object sender, EventArgs e)
        {
            // Leaves the address fields as they are, stops the grid and clears the state so the
            // next request does not reopen the popup.
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp; // SelectMindenPopup állapota
            SelMinPopUp.Hide();
        }

        private void MindPopUpCancelButton_Click(object sender, EventArgs e)
        {
            // Unlike the stay button, cancel also resets the field that belongs to the open
            // lookup.
            switch (SelMindPopUp)
            {
                case 1: { CimTel_Cancel(); break; }
                case 2: { CimKozter_Cancel(); break; }
                case 3: { CimKozterJelleg_Cancel(); break; }
                default: { break; }
            }            
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp; // SelectMindenPopup állapota 
            SelMinPopUp.Hide();
        }

        private void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            // Hides the popup first; the chosen ID then goes into the field that matches the open
            // lookup.
            SelMinPopUp.Hide();
            switch (SelMindPopUp)
            {
                case 1: { CimTel_Selected(selvalue); break; }
                case 2: { CimKozter_Selected(selvalue); break; }
                case 3: { CimKozterJelleg_Selected(selvalue); break; }
                default: { break; }
            }            
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp; // SelectMindenPopup állapota             
        }

        private void MindPopUp_Edit_Event(int editvalue, string hova)
        {
            synoro.Class.OsInsFormDatas InsData_myMindPopUp;

            // Fixed session key passed as LOAD, so the edit page can find the data object; a later
            // edit overwrites the earlier one.
            string M_Load = "d32fj9854hgh5h";
            string mypage_url = "";

            // The edit window shows the same text as the lookup label.
            EditPEW.PopupUzenetLabelText = this.SelectMindenLabel.Text;

            switch (SelMindPopUp)
            {
                case 1: { CimTel_Edit(ref mypage_url, out InsData_myMindPopUp); break; }
                case 2: { CimKozter_Edit(ref mypage_url, out InsData_myMindPopUp); break; }
                case 3: { CimKozterJelleg_Edit(ref mypage_url, out InsData_myMindPopUp); break; }
                // With no lookup open, a settlement data object is used and mypage_url stays
                // empty, so the URL begins with ?LOAD.
                default: { InsData_myMindPopUp = new InsData_CimTelepules(); break; }
            }

            // Each edit window gets a different Iframe value and therefore its own session keys.
            Log.UniqCode = Log.UniqCode + 1; // ez, és a ?Iframe= tesz arra, hogy lehessen egy oldalon több PopUp-os tábla
            EditPEW.page_url = mypage_url + "?LOAD=" + M_Load + "&POPUP=1&Iframe=EdNew" + Log.UniqCode;
            InsData_myMindPopUp.ReturnURL = "";            
            InsData_myMindPopUp.POPUP = "1";

            // 0 comes from MindPopUp_New_Event and means a new record; Init runs only after EditID
            // is set.
            InsData_myMindPopUp.EditID = editvalue; // ha nem insert szerzi meg saját maga            
            InsData_myMindPopUp.Init();

            // Stored before the window is shown so the edit page can read it through LOAD.
            Session[M_Load] = InsData_myMindPopUp;
            SelMinPopUp.Hide();
            EditPEW.Show();
        }

        private void MindPopUp_New_Event(string hova)
        {
            // A new record takes the edit path with ID 0.
            MindPopUp_Edit_Event(0, "");
        }

        //------------------- Cim.Telepules ------------------------------------- KEZDET ----------

        private void CimTel_Cancel()
        {
            CimTelPopupButtons.reset();
        }

        private void CimTel_Selected(int indike)
        {
            // Shows the chosen ID, then fetches its name with one query built from that integer.
            CimTelPopupButtons.IDErtek.Text = indike.ToString();
            CimTelPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(String.Format("SELECT TelepulesNev FROM CimTelepules WHERE TelepulesID = {0} ORDER BY TelepulesNev", indike), "TelepulesNev"), "TelepulesNev", con);
        }

        private void CimTel_Edit(ref string mypage_url, out synoro.Class.OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Common/kodtarak/CimTelepules_Insert.aspx";
            InsData_myMindPopUp = new InsData_CimTelepules();
        }

        private void CimTelPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            CimTel_Cancel();
        }

        private void CimTelPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            // Each search handler resets the shared grid the same way: no new-item button, a fresh
            // data object with a choose button, an empty external filter written to both the
            // control and the Iframe-keyed session slot, then Init.
            SelectMindenSzTC.VanUjGomb = false;
            synoro.Pages.Common.kodtarak.SelData_CimTelepules Sel_CimTelepules = new synoro.Pages.Common.kodtarak.SelData_CimTelepules();
            SelectMindenSzTC.myAdatok = Sel_CimTelepules;
            Sel_CimTelepules.POPUP = POPUP;

            Sel_CimTelepules.VanValasztGomb = true;
            Sel_CimTelepules.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = (SelectMindenSzTC.extFilter = "");
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "";
            // Wired here as well because Page_Load skipped this block while SelMindPopUp was still
            // 0.
            SelectMindenMaradButton.Click += new System.EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new System.EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            // Marks the settlement lookup for the switches and saves it at once.
            SelMindPopUp = 1;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp; // SelectMindenTabla PopUp melyik? // SelectMindenPopup állapota
            SelMinPopUp.Show();
        }

        //------------------- Cim.Telepules ------------------------------------- VEGE ------------
        //------------------- CimKozterulet ------------------------------------- KEZDET ----------

        private void CimKozter_Cancel()
        {
            CimKozterPopupButtons.reset();
        }

        private void CimKozter_Selected(int indike)
        {
            CimKozterPopupButtons.IDErtek.Text = indike.ToString();
            CimKozterPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(String.Format("SELECT KozteruletNev FROM CimKozterulet WHERE KozteruletID = {0} ORDER BY KozteruletNev", indike), "KozteruletNev"), "KozteruletNev", con);
        }

        private void CimKozter_Edit(ref string mypage_url, out synoro.Class.OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Common/kodtarak/CimKozter_Insert.aspx";
            InsData_myMindPopUp = new InsData_CimKozter();
        }

        private void CimKozterPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            CimKozter_Cancel();
        }

        private void CimKozterPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;
            synoro.Pages.Common.kodtarak.SelData_CimKozter Sel_CimKozter = new synoro.Pages.Common.kodtarak.SelData_CimKozter();
            SelectMindenSzTC.myAdatok = Sel_CimKozter;
            Sel_CimKozter.POPUP = POPUP;

            Sel_CimKozter.VanValasztGomb = true;
            Sel_CimKozter.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = (SelectMindenSzTC.extFilter = "");
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "";
            SelectMindenMaradButton.Click += new System.EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new System.EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            // Marks the street lookup for the switches.
            SelMindPopUp = 2;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp; // SelectMindenTabla PopUp melyik? // SelectMindenPopup állapota
            SelMinPopUp.Show();
        }

        //------------------- CimKozterulet ------------------------------------- VEGE ------------
        //------------------- CimKozterJelleg ----------------------------------- KEZDET ----------

        private void CimKozterJelleg_Cancel()
        {
            CimKozterJellegPopupButtons.reset();
        }

        private void CimKozterJelleg_Selected(int indike)
        {
            CimKozterJellegPopupButtons.IDErtek.Text = indike.ToString();
            CimKozterJellegPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(String.Format("SELECT Megnevezes FROM CimKozterJellege WHERE KozJellegID = {0} ORDER BY Megnevezes", indike), "Megnevezes"), "Megnevezes", con);
        }

        private void CimKozterJelleg_Edit(ref string mypage_url, out synoro.Class.OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Common/kodtarak/CimKozterJelleg_Insert.aspx";
            InsData_myMindPopUp = new InsData_CimKozterJelleg();
        }

        private void CimKozterJellegPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            CimKozterJelleg_Cancel();
        }

        private void CimKozterJellegPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;
            synoro.Pages.Common.kodtarak.SelData_CimKozterJelleg Sel_CimKozterJelleg = new synoro.Pages.Common.kodtarak.SelData_CimKozterJelleg();
            SelectMindenSzTC.myAdatok = Sel_CimKozterJelleg;
            Sel_CimKozterJelleg.POPUP = POPUP;

            Sel_CimKozterJelleg.VanValasztGomb = true;
            Sel_CimKozterJelleg.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = (SelectMindenSzTC.extFilter = "");
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "";
            SelectMindenMaradButton.Click += new System.EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new System.EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            // Marks the street-type lookup for the switches.
            SelMindPopUp = 3;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp; // SelectMindenTabla PopUp melyik? // SelectMindenPopup állapota
            SelMinPopUp.Show();
        }

        //------------------- CimKozterJelleg ----------------------------------- VEGE ------------

        private void HSZvHRSZDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Value "0" shows the street panel and hides the lot number; any other value does the
            // reverse.
            if (HSZvHRSZDropDownDataBase.SelectedValue.Equals("0")) {
                HideCimKozteruletPanel(false); return;
            }
            HideCimKozteruletPanel(true);
        }

        private void HideCimKozteruletPanel(bool _value)
        {
            // Street panel visibility and the house-number requirement move together, opposite to
            // the lot-number field.
            KozteruletPanel.Visible = HazszamTextBoxLabel.Required = !_value;
            CimKozterPopupButtons.Required = CimKozterPopupButtons.Required = !_value;

            HelyrajziszamTextBoxLabel.Visible = HelyrajziszamTextBoxLabel.Required = _value;
            // Sets the dropdown to match, so a call with true always leaves value "1" selected and
            // false leaves "0".
            if (_value)
                HSZvHRSZDropDownDataBase.SelectedValue = "1";
            else
                HSZvHRSZDropDownDataBase.SelectedValue = "0";
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // A standalone page returns to the caller's ReturnURL; in a popup only the detail
            // panel is hidden.
            if (POPUP != "1")
                Response.Redirect(EtkezFozoKonyhaIFC.myAdatok.ReturnURL);
            else EtkezFozoKonyhaReszletesAdatokPanel.Visible = false;
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Only the AlapAdatok validators decide whether saving goes ahead.
            this.Page.Validate("AlapAdatok");
            if (!this.Page.IsValid)
                return;

            // The change log is written only after Save_Main returns.
            EtkezFozoKonyhaIFC.Save_Main();

            if (!ujelem)
            {
                // Logging goes ahead only when NewLog reports ErrorCode 0.
                synoro.Class.NewLog NLog = new synoro.Class.NewLog(6, MenuNumber, con);
                if (NLog.ErrorCode == 0)
                {
                    // Lets the logger turn coded dropdown values into text through
                    // TEtkLog_DDL_naplo.
                    NLog.DDL_naplo += new synoro.Class.NewLog.DDL_Delegate(TEtkLog_DDL_naplo);
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    sb.AppendLine("<LogText>");

                    NLog.Write_MainTable_Log(ref sb, EtkezFozoKonyhaIFC.EditDataRowSzGC, "Main");

                    // "<LogText>" with its line break is 11 characters, so a length over 15 means
                    // Write_MainTable_Log added entries; only then is the log closed and written.
                    if (sb.Length > 15)
                    {
                        sb.AppendLine("</LogText>");
                        NLog.Event = sb.ToString();
                        NLog.EventType = 0;
                        NLog.Write_Log();
                    }
                }
            }
            ujelem = false;
            if (POPUP != "1")
                Response.Redirect(EtkezFozoKonyhaIFC.myAdatok.ReturnURL);
            else EtkezFozoKonyhaReszletesAdatokPanel.Visible = false;
        }

        string TEtkLog_DDL_naplo(int mit, char miben)
        {
            // Only type '1' is translated: it finds the Szoveg.HSZvHRSZ row whose second column
            // equals mit and returns its first column, e.g. mit 1 matches a row holding "1". Any
            // other case returns an empty string.
            if (miben == '1')
                for (int i = 0; i < Szoveg.HSZvHRSZ.GetLength(0); i++)
                    if (Szoveg.HSZvHRSZ[i, 1] == mit.ToString())
                        return Szoveg.HSZvHRSZ[i, 0];
            return "";
        }

    }
}
