/*
 * Code-behind for creating or editing a personal complaint, run either as a full page or, with
 * POPUP=1, inside a popup under the empty master page. The record's data object arrives in Session
 * under the key passed in LOAD and is handed to the insert form control, which saves it. A modal
 * picker lets the user choose the complaining client. Whether the picker is open is kept in
 * SelMindPopUp and stored in Session under a key built from the Iframe query value, so it survives
 * postbacks. While the picker is open, its handlers are re-attached on every load. Choosing a
 * client fills the name box and the client's address grid.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using synoro.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class SzemelyiPanasztetel_Insert : Page
    {
        /*
        SelMindPopUp
        0 - nincs select popup
        */
        int SelMindPopUp;

        /// <summary>
        /// "1" means the page runs in a popup: empty master page, no menu title, and Save/Cancel
        /// hide the details panel instead of redirecting.
        /// </summary>
        private String POPUP { get { return Request.QueryString["POPUP"]; } }

        // moduláris csináláshoz
        private String MODUL { get { return Request.QueryString["MODUL"]; } }

        /// <summary>
        /// Page_Init overwrites this with "SzePa" plus the Iframe query value before any use, so
        /// separate frames get separate session slots.
        /// </summary>
        private string UniqCode = "Cs0";

        SqlConnection con;

        /// <summary>
        /// Runs from Page_Unload so the picker state is stored at the end of every request; the
        /// handlers also store it as soon as they change it.
        /// </summary>
        protected void save_session()
        {
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }

        protected void Page_Init(Object sender, EventArgs e)
        {
            // The Catalog cookie must be present; if it is missing, reading .Value on null throws.
            con = synoro.Class.Log.Get_Connection(Request.Cookies["Catalog"].Value);
            if (POPUP == "1")
            {
                this.MasterPageFile = "~/EmptyMasterPage.master";
            }

            UniqCode = "SzePa" + Request.QueryString["Iframe"];

            // Restores the picker state from Session. On a first visit nothing is stored, so the
            // field stays 0 (closed).
            if (Session[UniqCode + "SelMindPopUp"] != null)
            {
                SelMindPopUp = (int)Session[UniqCode + "SelMindPopUp"];
            }
        }
        
        protected void Page_Unload(object sender, EventArgs e)
        {
            save_session();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (POPUP != "1")
            {
                HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");

                // For MODUL values other than "3" and "4", the menu title is left unchanged.
                switch (MODUL)
                {
                    case "3":
                        MenuNameHolder.InnerText = "Család-és gyermekjólét szolgálat/Személyi panasztétel";
                        break;
                    case "4":
                        MenuNameHolder.InnerText = "Család-és gyermekjólét központ/Személyi panasztétel";
                        break;
                }
            }

            SzemelyiPanasztetelIFC.reszletesPanel = SzemelyiPanasztetelReszletesAdatokPanel;
            if (!IsPostBack)
            {
                String iUrl = Request.QueryString["LOAD"];
                // Session[LOAD] must hold an InsData_SzemelyiPanasztetel, as the select page's
                // Edit_Event stores. Any other type makes the cast throw, and a missing entry
                // fails on Init.
                SzemelyiPanasztetelIFC.myAdatok = (InsData_SzemelyiPanasztetel)Session[iUrl];
                SzemelyiPanasztetelIFC.myAdatok.Init();

                // These handlers are attached only on the first request, before the control's
                // Init; postbacks do not re-attach them.
                SzemelyiPanasztetelIFC.Edit_Item_Event += new synoro.Pages.UserControls.SzuroControl.InsertFormControl.NewEdit_Item_Delegate(SzemelyiPanasztetelIFC_Edit_Item_Event);
                SzemelyiPanasztetelIFC.New_Item_Event += new synoro.Pages.UserControls.SzuroControl.InsertFormControl.NewEdit_Item_Delegate(SzemelyiPanasztetelIFC_New_Item_Event);
                SzemelyiPanasztetelIFC.Init();
            }

            // WebForms does not keep event subscriptions across requests, so the button handlers
            // are attached on every load.
            SzemelyiPanasztetelSzBC.BtnSave_Click += new System.EventHandler(SaveButton_Click);
            SzemelyiPanasztetelSzBC.BtnCancel_Click += new System.EventHandler(CancelButton_Click);
            UgyfelPopupButtons.BtnSearch_Click += new EventHandler(UgyfelBPSearchButton_Click);
            UgyfelPopupButtons.BtnDelete_Click += new EventHandler(UgyfelPBDeleteButton_Click);
            // The picker's buttons post back. They only reach this page if the handlers are
            // attached again here and the popup is shown again while the state is non-zero.
            if (SelMindPopUp > 0)
            {
                SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
                SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
                SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
                SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
                SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
                SelMinPopUp.Show();
            }
        }

        /// <summary>
        /// Closes the picker and keeps whatever client is already chosen.
        /// </summary>
        private void MindPopUpMaradButton_Click(Object sender, EventArgs e)
        {
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Hide();
        }

        private void MindPopUpCancelButton_Click(Object sender, EventArgs e)
        {
            // In client mode (1), Cancel clears the chosen client. It rebinds the address grid
            // from the UgyfelID 0 query, matching the "0" written into the ID box.
            if (SelMindPopUp == 1)
            {
                UgyfelPopupButtons.IDErtek.Text = "0";
                UgyfelPopupButtons.NameErtek.Text = "";

                SelectString sSzuloGyamCimek = new SelectString(
"SELECT * FROM UgyfelCimView WHERE UgyfelID = 0 ORDER BY CimID", "CimID");
                DataTable dSzuloGyamCimek = DataBaseFuncClass.RetriveWholeTable(sSzuloGyamCimek, con);
                GridViewSzuloGyamCimek.DataSource = dSzuloGyamCimek; GridViewSzuloGyamCimek.DataBind();
            }

            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Hide();
        }

        /// <summary>
        /// selvalue is the chosen client's id. UgyfelExtension then loads that client's name and
        /// addresses from it.
        /// </summary>
        private void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            SelMinPopUp.Hide();
            if (SelMindPopUp == 1)
            {
                UgyfelPopupButtons.IDErtek.Text = selvalue.ToString();
                UgyfelExtension();
            }
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }

        /// <summary>
        /// Opens the client edit window. editvalue is the client id, or 0 for a new client via
        /// MindPopUp_New_Event. The data object is parked in Session under a fixed key that the
        /// window's URL passes as LOAD. Outside mode 1, kurl stays empty, so the URL is only the
        /// query string.
        /// </summary>
        private void MindPopUp_Edit_Event(int editvalue, string hova)
        {
            String SessionKey = "gkihggb34fiu65heru";
            String kurl = "";
            EditPEW.PopupUzenetLabelText = SelectMindenLabel.Text;
            OsInsFormDatas myAdatok;
            if (SelMindPopUp == 1)
            {
                kurl = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel_Insert.aspx";
                myAdatok = new InsData_CsGyJUgyfel();
            }
            else
            {
                myAdatok = new InsData_CsGyJUgyfel();
            }

            // Bumping the shared counter gives each opened window its own Iframe value. For
            // example, if it was 4, the URL ends in "&Iframe=EdNew5", and the child page builds
            // its session keys from that.
            Log.UniqCode++;
            EditPEW.page_url = kurl + "?LOAD=" + SessionKey + "&POPUP=1&Iframe=EdNew" + Log.UniqCode;

            myAdatok.ReturnURL = "";
            myAdatok.POPUP = "1";
            myAdatok.EditID = editvalue;
            myAdatok.Init();
            Session[SessionKey] = myAdatok;
            EditPEW.PopupExtender.Show();
        }

        private void MindPopUp_New_Event(string hova)
        {
            MindPopUp_Edit_Event(0, "");
        }

        private void UgyfelExtension()
        {
            // An empty ID box skips the lookup. Non-numeric text leaves ugyfelID at 0 because
            // TryParse fails.
            if (!String.IsNullOrEmpty(UgyfelPopupButtons.IDErtek.Text))
            {
                int ugyfelID;
                int.TryParse(UgyfelPopupButtons.IDErtek.Text, out ugyfelID);
                UgyfelPopupButtons.Text = DataBaseFuncClass.RetriveOneCell(new SelectString("SELECT (Vez_Nev+' '+Uto_Nev) AS Neve FROM Szeugyfel WHERE UgyfelID = " + ugyfelID + " ORDER BY Vez_Nev", "Neve"), "Neve", con);
                SelectString sSzuloGyamCimek = new SelectString(
"SELECT * FROM UgyfelCimView WHERE UgyfelID = " + ugyfelID + " ORDER BY CimID", "CimID");
                DataTable dSzuloGyamCimek = DataBaseFuncClass.RetriveWholeTable(sSzuloGyamCimek, con);
                foreach (DataRow CimRow in dSzuloGyamCimek.Rows)
                {
                    // Each CimTipus1 entry pairs a label at [0] with a type id at [1]. Rows whose
                    // CimTipusID matches get that label in CimTipus; unmatched rows keep their
                    // value.
                    foreach (string[] szt1 in Szoveg.CimTipus1)
                    {
                        if (CimRow["CimTipusID"].ToString() == szt1[1])
                        {
                            CimRow["CimTipus"] = szt1[0];
                        }
                    }
                }
                GridViewSzuloGyamCimek.DataSource = dSzuloGyamCimek; GridViewSzuloGyamCimek.DataBind();
            }
        }

        /// <summary>
        /// Clears only the chosen id and name; the address grid is left as it was.
        /// </summary>
        private void UgyfelPBDeleteButton_Click(Object sender, EventArgs e)
        {
            UgyfelPopupButtons.IDErtek.Text = "0";
            UgyfelPopupButtons.NameErtek.Text = "";
        }

        /// <summary>
        /// Sets up the picker for clients, with a select button and no new button, and stores an
        /// empty extra filter in Session. The handlers are attached here because Page_Load ran with
        /// the state still 0 on this request and skipped them.
        /// </summary>
        private void UgyfelBPSearchButton_Click(Object sender, EventArgs e)
        {
            SelectMindenSzTC.myAdatok = new SelData_CsGyJUgyfel();
            SelectMindenSzTC.myAdatok.POPUP = "0";
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.VanUjGomb = false; SelectMindenSzTC.myAdatok.Init();
            SelectMindenSzTC.extFilter = ""; Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter;

            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Panaszt tevő személy";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);

            SelMindPopUp = 1;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }

        /// <summary>
        /// Stamps a new record with the server's current short date and the logged-in user name.
        /// </summary>
        public void SzemelyiPanasztetelIFC_New_Item_Event(int hm)
        {
            IDRogzitesDatuma.Text = System.DateTime.Now.ToShortDateString();
            TBLBLRogzitoUser.Text = this.Page.User.Identity.Name;
        }

        /// <summary>
        /// A positive index means an existing complaint. The client, date, name, result and note
        /// controls are disabled for it.
        /// </summary>
        private void SzemelyiPanasztetelIFC_Edit_Item_Event(int akt_ind)
        {
            if (akt_ind > 0)
            {
                UgyfelPopupButtons.Enabled = false;
                InputDatePanaszDatuma.Enabled = false;
                TBLblNev.Enabled = false;
                TBLEredmeny.Enabled = TextBoxMegjegyzes.Enabled = false;
            }
        }

        private void CancelButton_Click(Object sender, EventArgs e)
        {
            if (POPUP != "1")
            {
                Response.Redirect(SzemelyiPanasztetelIFC.myAdatok.ReturnURL);
            }
            else
            {
                SzemelyiPanasztetelReszletesAdatokPanel.Visible = false;
            }
        }

        private void SaveButton_Click(Object sender, EventArgs e)
        {
            // Only the "UgyfelAlapAdatok" validation group is checked; if it fails, nothing is
            // saved.
            this.Page.Validate("UgyfelAlapAdatok");
            if (this.Page.IsValid == false) return;

            // Saving must come before Response.Redirect, which ends the response.
            SzemelyiPanasztetelIFC.Save_Main();

            if (POPUP != "1")
            {
                Response.Redirect(SzemelyiPanasztetelIFC.myAdatok.ReturnURL);
            }
            else
            {
                SzemelyiPanasztetelReszletesAdatokPanel.Visible = false;
            }
        }
    }
}
