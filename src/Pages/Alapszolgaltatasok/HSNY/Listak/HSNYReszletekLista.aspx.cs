/*
 * Lets the user optionally pick a paying client in a modal selection table and a date range, then
 * exports the instalment payment list as an Excel file. The popup state is kept in
 * intSelMindPopUp. It is read from Session in Page_PreInit and written back in Page_Unload, under
 * a key that includes the Iframe query value. While it is above zero, Page_Load re-attaches the
 * popup's event handlers and shows it again, so the table's next postback is handled. Selecting a
 * row fills the payer fields, cancelling clears them, and editing opens an edit window.
 * BtnLista_Click turns the payer and dates into a ClsHSNYReszFizParam, lets ClsHSNYReszletFizetes
 * load the rows, and hands them to ClsExcelExport.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using synoro.Class;
using System.Data;
using System.Text;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;
using synoro.Pages.Alapszolgaltatasok.SzocEtk;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Listak
{
    public partial class HSNYReszletekLista : System.Web.UI.Page
    {
        /// <summary>
        /// Session key prefix, replaced in Page_PreInit. Including the Iframe value keeps copies of
        /// this page in different iframes from sharing popup state.
        /// </summary>
        string UniqCode = "U0";
        protected void Page_PreInit(object sender, EventArgs e)
        {
            // Restoring the mode in PreInit means it is known before Page_Load decides whether to
            // rewire and reopen the popup.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            UniqCode = "DijFizetes"+Request.QueryString["Iframe"];
            if (Session[UniqCode + "intSelMindPopUp"] != null) { intSelMindPopUp = (int)Session[UniqCode + "intSelMindPopUp"]; }
        }
        protected void Page_Unload(object sender, EventArgs e)
        {
            // Saved at the end of every request, so a mode set by any handler survives to the next
            // postback.
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
        }
        /// <summary>
        /// 0 means no popup is open; the payer search sets it to 1.
        /// </summary>
        int intSelMindPopUp = 0;
        IErrorMasterP MyMasterPage;
        SqlConnection con;
        protected void Page_Load(object sender, EventArgs e)
        {
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            ((System.Web.UI.HtmlControls.HtmlGenericControl)this.Master.FindControl("MenuNameHolder")).InnerText = "Házi segítségnyújtás/Listák/Részlet fizetések listája";

            // Handlers added in code are not kept between requests, so they are attached on every
            // load.
            MasFizetPopupButtons.BtnSearch_Click += new EventHandler(MasFizetPopupButtons_ButtonPopupSearch_Click);
            MasFizetPopupButtons.BtnDelete_Click += new EventHandler(MasFizetPopupButtons_BtnDelete_Click);

            CBidoSzure.CheckedChanged += new EventHandler(CBidoSzure_CheckedChanged);
            // Called directly so the date range's visibility matches the checkbox on every load,
            // not only when it changes.
            CBidoSzure_CheckedChanged(null, null);

            // While the popup is open, its buttons and table events must be wired before the
            // postback events are raised. Show keeps the popup on screen.
            if (intSelMindPopUp > 0)
            {
                SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
                SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
                SelectMindenSzTC.Selected_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
                SelectMindenSzTC.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
                SelectMindenSzTC.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
                SelMinPopUp.Show();
            }
        }
        private void CBidoSzure_CheckedChanged(object sender, EventArgs e)
        {
            IDRreszlet.Visible = CBidoSzure.Checked;
        }
        private void MindPopUpMaradButton_Click(object sender, EventArgs e)
        {
            // Stops the table control and clears the mode in both the field and Session, so later
            // loads do not reopen the popup.
            SelectMindenSzTC.Stop_Control();
            intSelMindPopUp = 0;
            Session[UniqCode+"intSelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Hide();
        }
        private void MindPopUpCancelButton_Click(object sender, EventArgs e)
        {
            // Only mode 1 has cancel work, which clears the payer; any other mode simply closes.
            switch (intSelMindPopUp)
            {
                case 1 :
                    MasFizet_Cancel();
                break;
            }
            SelectMindenSzTC.Stop_Control();
            intSelMindPopUp = 0;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Hide();
        }
        private void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            SelMinPopUp.Hide();
            // The popup is hidden first, then the selected id is routed by mode, and the mode is
            // cleared afterwards.
            switch (intSelMindPopUp)
            {
                case 1:
                    MasFizet_Selected(selvalue);
                break;
            }
            intSelMindPopUp = 0;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
        }
        private void MindPopUp_Edit_Event(int editvalue, string hova)
        {
            synoro.Class.OsInsFormDatas myMindPopUp;
            // This fixed key is both the Session slot for the form data and the LOAD value in the
            // URL, which lets the opened page find the object.
            string myPopID = "herz4g4whrezj6k6r";
            string mypage_url = "";
            EditPEW.PopupUzenetLabelText = SelectMindenLabel.Text;
            
            // For mode 1, MasFizet_Edit supplies the edit page URL and the form data. Any other
            // mode gets an InsData_EtkUgyfel with an empty URL.
            switch (intSelMindPopUp)
            {
                case 1:

                    MasFizet_Edit(ref mypage_url, out myMindPopUp);

                break;
                default:
                    myMindPopUp = new synoro.Pages.Alapszolgaltatasok.SzocEtk.InsData_EtkUgyfel();
                    break;
            }

            // The shared counter is bumped so each opened window gets a new Iframe value.
            synoro.Class.Log.UniqCode++;
            EditPEW.page_url = mypage_url + "?LOAD=" + myPopID + "&POPUP=1&Iframe=EdNew" + synoro.Class.Log.UniqCode.ToString();

            myMindPopUp.ReturnURL = "";
            myMindPopUp.POPUP = "1";
            // editvalue is the row to edit; MindPopUp_New_Event passes 0.
            myMindPopUp.EditID = editvalue;
            myMindPopUp.Init();
            // Init runs before the object is stored in Session and the window is shown.
            Session[myPopID] = myMindPopUp;
            SelMinPopUp.Hide();
            EditPEW.Show();
        }
        private void MindPopUp_New_Event(string hova)
        {
            MindPopUp_Edit_Event(0, "");
        }
        private void MasFizet_Show()
        {
        }
        private void MasFizet_Cancel()
        {
            MasFizetPopupButtons.reset();
            // Besides resetting the popup buttons, blanks the four contact fields in one chained
            // assignment.
            TBLmobil.Text = FizetTelTextBoxLabel.Text = FizetoCimeTextBoxLabel.Text = FizetoEMailTextBoxLabel.Text = "";
        }
        private void MasFizet_Selected(int indike)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("SELECT EUA.UgyfelID,UgyfelNev,AnyjaNeve,SzulIdo,SzulHelyNev,UCM.UgyfelCim,Mobil,Telefon,EMail");
            sb.Append(" FROM HSNYUgyfelAdatok EUA");
            sb.Append(" LEFT OUTER JOIN EtkUgyfelCimMind AS UCM ON UCM.UgyfelID = EUA.UgyfelID");
            sb.Append(string.Format(" WHERE EUA.UgyfelID={0} ORDER BY UgyfelID", indike));
            bool nem = false;

            // The fields are filled only when the flag comes back true; otherwise they keep their
            // previous values.
            System.Data.DataRow Row = DataBaseFuncClass.RetriveOneRow(sb.ToString(), ref nem, con);
            if (nem)
            {

                MasFizetPopupButtons.IDErtek.Text = indike.ToString();
                MasFizetPopupButtons.NameErtek.Text = Row["UgyfelNev"].ToString();
                FizetoEMailTextBoxLabel.Text = Row["EMail"].ToString();
                TBLmobil.Text = Row["Mobil"].ToString();
                FizetTelTextBoxLabel.Text = Row["Telefon"].ToString();
                FizetoCimeTextBoxLabel.Text = Row["UgyfelCim"].ToString();
            }
        }
        private void MasFizet_Edit(ref string mypage_url, out synoro.Class.OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/SzocEtk/EtkUgyfel_Insert.aspx";
            InsData_myMindPopUp = new synoro.Pages.Alapszolgaltatasok.SzocEtk.InsData_EtkUgyfel();
            // POPUPTYPE 3 matches the value the payer search sets on the selection data.
            InsData_myMindPopUp.POPUPTYPE = "3";
        }
        private void MasFizetPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            MasFizet_Cancel();
        }
        private void MasFizetPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok = new synoro.Pages.Alapszolgaltatasok.SzocEtk.SelData_EtkUgyfel();
            SelectMindenSzTC.myAdatok.POPUP = "0";
            SelectMindenSzTC.myAdatok.POPUPTYPE = "3";
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            // The filter is set on the control and also stored in Session under a key built from
            // the Iframe value.
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = " AND SzocTipusID IN (1,3) AND CselekvokepesID<2";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Fizető személy";

            // Handlers are attached here for the current request. Later postbacks get them from
            // Page_Load, because the mode is saved as 1 just below.
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            intSelMindPopUp = 1;
            Session[UniqCode+"intSelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Show();

        }
        protected void BtnLista_Click(object sender, EventArgs e)
        {

            int FizetoID = 0;
            // An empty or non-numeric id falls back to 0, which means no payer filter.
            try { FizetoID = Convert.ToInt32(MasFizetPopupButtons.IDErtek.Text); }
            catch (Exception) { FizetoID = 0; }
            string szFelirat = "";
            ClsHSNYReszFizParam myReszParam = new ClsHSNYReszFizParam();
            myReszParam.bFizetoID = FizetoID > 0;
            myReszParam.UgyfelID = FizetoID;
            if (myReszParam.bFizetoID)
            {
                szFelirat = "Fizető személy neve:" + MasFizetPopupButtons.NameErtek.Text + " Telefonszáma:" + FizetTelTextBoxLabel.Text + " Mobil:" + TBLmobil.Text;
            }
            // The date filter is used only when the checkbox is on and both ends are given; a
            // single filled end is ignored. The period is added to the caption, so without a payer
            // the caption starts with a space.
            if (CBidoSzure.Checked && IDRreszlet.VanDatumTol && IDRreszlet.VanDatumIg)
            {
                myReszParam.bDatum = true;
                myReszParam.TolDatum = IDRreszlet.GetDateTimeTol;
                myReszParam.IgDatum = IDRreszlet.GetDateTimeIg;
                szFelirat += " Időszak: " + IDRreszlet.GetDateTimeTol.ToShortDateString() + "-" + IDRreszlet.GetDateTimeIg.ToShortDateString();
            }
            ClsHSNYReszletFizetes myResz = new ClsHSNYReszletFizetes(myReszParam,con);
            ClsExcelExport ExcelExport = new ClsExcelExport();
            // Fejlec and Oszlopok pair up by position, with header i labelling column i, so both
            // arrays must stay the same length: 5 with a payer and 13 without. When a single payer
            // is chosen, their personal columns are left out, and their name and phone numbers go
            // into the caption instead.
            if (myReszParam.bFizetoID)
            {
                string[] Fejlec = { "Fizetési határidő", "Részlet összege", "Hátralék", "Fizetés dátuma", "Kifizetve" };
                string[] Oszlopok = { "d_EsedekesDatum", "ReszDij", "Hatralek", "d_FizetDatum", "b_FulltFizetve" };
                ExcelExport.Create_Excel("Részlet fizetés", szFelirat, Fejlec, Oszlopok, myResz.DTdataTable);
            }
            else
            {
                string[] Fejlec = { "Fizető személy neve", "Anyja neve","Születési idő", "Születési hely",
                                      "Cím","Mobil","Telefon","E-mail","Fizetési határidő",
                                      "Részlet összege", "Hátralék", "Fizetés dátuma", 
                                      "Kifizetve"};
                string[] Oszlopok = { "UgyfelNev", "AnyjaNeve", "d_SzulIdo", "SzulHelyNev", 
                                       "UgyfelCim","Mobil","Telefon","EMail", "d_EsedekesDatum",
                                      "ReszDij", "Hatralek", "d_FizetDatum", 
                                      "b_FulltFizetve"};
                ExcelExport.Create_Excel("Részlet fizetés", szFelirat, Fejlec, Oszlopok, myResz.DTdataTable);
            }
            // Sends the workbook built by either branch as ReszDij.xlsx.
            ExcelExport.Export(Response, "ReszDij.xlsx");
        }
    }
}
