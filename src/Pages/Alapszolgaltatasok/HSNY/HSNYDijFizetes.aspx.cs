/*
 * Lets a user pick a client, lists that client's unpaid items and books one payment against them.
 * Page_PreInit restores the popup state, chosen client, item list, amount and debt total from
 * session, and Page_Unload writes them back. Both use a key prefix taken from the Iframe query
 * value. A search click opens a selection popup. Choosing a row calls EllatottUgyfel_Selected,
 * which loads the unpaid rows and enables the payment controls. BtnFizet_Click spreads the entered
 * amount over those rows, saves payment records and the changed rows, then ends the session and
 * redirects.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;
using synoro.Pages.Alapszolgaltatasok.SzocEtk;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class HSNYDijFizetes : System.Web.UI.Page
    {
        /// <summary>
        /// Session key prefix, rebuilt in Page_PreInit from the Iframe query value, so copies of
        /// the page in different frames keep separate state; each stored field uses this prefix
        /// plus its own name.
        /// </summary>
        private string UniqCode = "U0";
        /// <summary>
        /// Which selection popup is open: 0 for none, 1 for the client search. While above zero,
        /// Page_Load reattaches the popup handlers and shows the popup again on every postback.
        /// </summary>
        private int intSelMindPopUp = 0;
        private int UgyfelID;
        private decimal decPenz;
        /// <summary>
        /// Sum of the Hatralek column of the loaded rows, set when a client is chosen and used as
        /// the upper limit of a payment.
        /// </summary>
        private decimal Adossag;
        private IErrorMasterP MyMasterPage;
        private ClsHSNYFeladTevNap myFeladas;
	    private SqlConnection con;


        protected void Page_PreInit(object sender, EventArgs e)
        {
	        // The database connection is chosen from the value of the "Catalog" cookie, so that
	        // cookie must be present on every request.
	        con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            if (!IsPostBack)
            {
                // On a first request the popup key is removed, so the restore below is skipped and
                // every field keeps its default; the other keys are overwritten later in
                // Page_Unload.
                Session.Remove("DijFizetes" + Request.QueryString["Iframe"] + "intSelMindPopUp");
            }
            UniqCode = "DijFizetes" + Request.QueryString["Iframe"];

            // The popup key serves as a marker that Page_Unload stored the whole set of values,
            // which the unchecked casts below rely on.
            if (Session[UniqCode + "intSelMindPopUp"] != null)
            {
                intSelMindPopUp = (int)Session[UniqCode + "intSelMindPopUp"];
                UgyfelID = (int)Session[UniqCode + "UgyfelID"];
                myFeladas = (ClsHSNYFeladTevNap)Session[UniqCode + "myFeladas"];
                decPenz = Convert.ToDecimal(Session[UniqCode + "decPenz"]);
                Adossag = Convert.ToDecimal(Session[UniqCode + "Adossag"]);
            }

        }


        protected void Page_Unload(object sender, EventArgs e)
        {

            // Runs at the end of every request, so values changed by event handlers are there for
            // the next postback.
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
            Session[UniqCode + "myFeladas"] = myFeladas;
            Session[UniqCode + "decPenz"] = decPenz;
            Session[UniqCode + "Adossag"] = Adossag;
            Session[UniqCode + "UgyfelID"]  = UgyfelID;

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)this.Page.Master;
            // Handlers are attached on every request because ASP.NET keeps no delegates between
            // requests.
            BtnFizet.Click += BtnFizet_Click;
            // Add Event Handlers
            EllatottUgyfelPopupButtons.BtnSearch_Click += EllatottUgyfelPopupButtons_ButtonPopupSearch_Click;
            EllatottUgyfelPopupButtons.BtnDelete_Click += EllatottUgyfelPopupButtons_BtnDelete_Click;

            // Set page's label
            HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            MenuNameHolder.InnerText = "Házi segítségnyújtás/Listák/Térítési díj befizetése";



            // SelectMindenTC Event Handlers
            if (intSelMindPopUp > 0)
            {
                // Handlers added in the search click are gone on the next request; adding them
                // again here lets the open popup's postbacks reach them.
                SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
                SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
                SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
                SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
                SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
                SelMinPopUp.Show();
            }

        }

        private void MindPopUpMaradButton_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.Stop_Control();

            intSelMindPopUp = 0;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Hide();

        }

        private void MindPopUpCancelButton_Click(object sender, EventArgs e)
        {
            // Cancel changes
            if (intSelMindPopUp == 1) EllatottUgyfel_Cancel();

            SelectMindenSzTC.Stop_Control();

            intSelMindPopUp = 0;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Hide();

        }

        private void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            // Hides the popup, loads the chosen client when the client search is open, then resets
            // the state to 0 so later postbacks no longer reopen the popup.
            SelMinPopUp.Hide();
            if (intSelMindPopUp == 1) EllatottUgyfel_Selected(selvalue);
            intSelMindPopUp = 0;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;

        }

        private void MindPopUp_Edit_Event(int editvalue, string hova)
        {
            

            // Fixed session key under which the form data is stored; the same name is passed to
            // the edit page as its LOAD query value.
            string SessionLoad_Name = "gkihggb34fiu65heru";
            string mypage_url = "";
            OsInsFormDatas InsData_myMindPopUp;
            EditPEW.PopupUzenetLabelText = SelectMindenLabel.Text;
            // For the client search the edit target is the client insert page; otherwise the url
            // stays empty and only a default form data object is built.
            if (intSelMindPopUp == 1) EllatottUgyfel_Edit(ref mypage_url, out InsData_myMindPopUp);
            else
            {
                InsData_myMindPopUp = new InsData_EtkUgyfel();
            }

            // Set edit div
            Log.UniqCode++;
            // Log.UniqCode is increased first, so each opened edit frame gets a new Iframe value.
            EditPEW.page_url = mypage_url + "?LOAD=" + SessionLoad_Name + "&POPUP=1&Iframe=EdNew" + Log.UniqCode.ToString();
            InsData_myMindPopUp.ReturnURL = "";
            InsData_myMindPopUp.POPUP = "1";
            InsData_myMindPopUp.EditID = editvalue;
            InsData_myMindPopUp.Init();
            Session[SessionLoad_Name] = InsData_myMindPopUp;
            SelMinPopUp.Hide();
            EditPEW.Show();

        }

        private void MindPopUp_New_Event(string hova)
        {
            // Creating a new entry goes through the edit path with EditID 0.
            MindPopUp_Edit_Event(0, "");

        }

        /*****************************************************/
        /********** EllatottUgyfel popup definitions *********/
        /*****************************************************/

        private void EllatottUgyfel_Show()
        {

        }

        private void EllatottUgyfel_Cancel()
        {
            EllatottUgyfelPopupButtons.reset();
            // Only the contact labels are cleared; the grid, TBLmobil and Adossag keep their
            // values.
            FizetTelTextBoxLabel.Text = FizetoEMailTextBoxLabel.Text =  FizetoCimeTextBoxLabel.Text= "";

        }

        private void EllatottUgyfel_Selected(int indike)
        {
            UgyfelID = indike;
            ClsHSNYFeladTNparams myparams = new ClsHSNYFeladTNparams();
            myparams.bUgyfelID = true;
            myparams.UgyfelID = UgyfelID;
            myparams.LoadUgyfel = myparams.bFizetetlen= true;
            myparams.UpdateIs = true;

            myFeladas = new ClsHSNYFeladTevNap(myparams,con);
            // With no unpaid rows the error is shown and the method returns, leaving the grid,
            // labels and payment controls unchanged.
            if (myFeladas.DTdataTable.Rows.Count == 0)
            {
                MyMasterPage.SetPopupErrorMessage("Ennek az ellátottnak nincs tartozása!");
                return;
            }

            FeladGridView.DataSource = myFeladas.DTdataTable;
            FeladGridView.DataBind();

            ClsHSNYUgyfel Ugyfel = new ClsHSNYUgyfel(UgyfelID,con);
            EllatottUgyfelPopupButtons.IDErtek.Text = UgyfelID.ToString();
            EllatottUgyfelPopupButtons.NameErtek.Text = Ugyfel.UgyfelNev;

            FizetoEMailTextBoxLabel.Text = Ugyfel.EMail;
            FizetTelTextBoxLabel.Text = Ugyfel.Telefon;
            TBLmobil.Text = Ugyfel.Mobil;
            FizetoCimeTextBoxLabel.Text = Ugyfel.UgyfelCim;
            // Example: rows with Hatralek 100 and 80 give Adossag 180. Field<decimal> requires
            // every value in the column to be a non-null decimal.
            Adossag = myFeladas.DTdataTable.AsEnumerable().Select(row => row.Field<decimal>("Hatralek")).Sum();
            TBLSzumma.Text = Adossag.ToString();
            // The date, amount and pay button become usable only after a client with debt has been
            // loaded.
            FizetMikorInputDate.Enabled = OsszegTextBoxLabel.Enabled = BtnFizet.Enabled= true;
        }

        private void EllatottUgyfel_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/SzocEtk/EtkUgyfel_Insert.aspx";
            InsData_myMindPopUp = new InsData_EtkUgyfel();
            InsData_myMindPopUp.POPUPTYPE = "3";
        }

        private void EllatottUgyfelPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            EllatottUgyfel_Cancel();

        }

        private void EllatottUgyfelPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {

            // Set table
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok = new SelData_EtkUgyfel();
            SelectMindenSzTC.myAdatok.POPUP = "0";
            SelectMindenSzTC.myAdatok.POPUPTYPE = "3";
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();


            // Set extFilter for ellatott view
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = " AND SzocTipusID = 1";

            SelectMindenSzTC.Init();

            // Set values for SelectMindenTC
            SelectMindenLabel.Text = "Ellátott";

            // Set event handlers for popup
            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;

            // Marks the client search as open and saves it at once, so the cancel, select and edit
            // handlers take their client branch.
            intSelMindPopUp = 1;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Show();
        }

        private void BtnFizet_Click(object sender, EventArgs e)
        {
            // The click does nothing until a date is chosen; after that, client selection is
            // switched off.
            if (!FizetMikorInputDate.VanDatum) return;
            EllatottUgyfelPopupButtons.Enabled = false;
            decPenz = 0;
            try
            {
                // Text that is not a number leaves decPenz at 0, and the zero check below then
                // ends the click without a message.
                decPenz = Convert.ToDecimal(OsszegTextBoxLabel.Text);
            }
            catch (Exception) { }
            if (decPenz == 0) return;
            if (decPenz > Adossag)
            {
                MyMasterPage.SetPopupErrorMessage("Túl nagy összeget írt be!");
                return;
            }
            ClsHSNYFizetes myfizetes = new ClsHSNYFizetes(0,con);

            // The amount is applied row by row in table order. Example: 150 over rows of 100 and
            // 80 clears the first row (a record of 100, 50 left), then cuts the second to 30 (a
            // record of 50, 0 left); later rows are untouched.
            foreach (DataRow row in myFeladas.DTdataTable.Rows)
            {
                decimal hatralek = Convert.ToDecimal(row["Hatralek"]);
                int FTN = Convert.ToInt32(row["HSNYFeladTevNapID"]);
                if (decPenz > 0)
                {
                    if (hatralek > decPenz)
                    {
                        row["Hatralek"] = hatralek - decPenz;
                        row["FizetDatum"] = FizetMikorInputDate.GetDateTime;
                        myfizetes.Insert_New_Record(UgyfelID, FTN, FizetMikorInputDate.GetDateTime, decPenz);
                        decPenz = 0;
                    }
                    else
                    {
                        row["Hatralek"] = 0;
                        row["Fizetve"] = 1;
                        row["FizetDatum"] = FizetMikorInputDate.GetDateTime;
                        myfizetes.Insert_New_Record(UgyfelID, FTN, FizetMikorInputDate.GetDateTime, hatralek);
                        decPenz = decPenz - hatralek;
                    }

                }
            }
            // Payment records are saved first, then the changed item rows.
            myfizetes.Update();
            myFeladas.Update();
            // Abandoning the session drops all of its state, including this page's stored fields,
            // before the redirect.
            Session.Abandon();
            Response.Redirect("~/Pages/Default?1211"); 
        }
    }
}
