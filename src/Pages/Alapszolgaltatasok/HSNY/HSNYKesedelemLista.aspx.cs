/*
 * Builds an Excel list of overdue unpaid items, either for a supported client or for a paying
 * person, and sends it as a download. A dropdown chooses which of the two the list is for and sets
 * the label of the person picker. The picker opens a selection popup, and choosing a row fills the
 * person's ID, name and contacts. Only the popup state is kept in session between requests, under
 * a prefix taken from the Iframe query value. BtnLista_Click reads the chosen ID, loads the
 * matching rows through ClsHSNYFeladTevNap, writes a header row and one row per item with EPPlus,
 * and streams the workbook to the response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.IO;
using synoro.Pages.UserControls;
using synoro.Class;
using System.Data.SqlClient;
using System.Data;
using synoro.Pages.Alapszolgaltatasok.SzocEtk;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;
using OfficeOpenXml;
using System.Text;
using System.Linq;

namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class HSNYKesedelemLista : System.Web.UI.Page
    {

        /// <summary>
        /// Session key prefix; set in Page_PreInit from the Iframe query value so frames do not
        /// share popup state.
        /// </summary>
        private string UniqCode = "U0";
	    private SqlConnection con;
        /// <summary>
        /// 0 means no popup is open, 1 means the person search is open; saved in Page_Unload and
        /// restored in Page_PreInit.
        /// </summary>
        private int intSelMindPopUp = 0;

        protected void Page_PreInit(object sender, EventArgs e)
        {
	        con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            // Unlike the payment page, the stored popup state is not cleared on a first request,
            // so a popup left open under the same Iframe value is shown again.
            UniqCode = "KesedelemLista" + Request.QueryString["Iframe"];

            if (Session[UniqCode + "intSelMindPopUp"] != null)
            {
                intSelMindPopUp = (int)Session[UniqCode + "intSelMindPopUp"];
            }

        }


        protected void Page_Unload(object sender, EventArgs e)
        {

            // Saves the popup state at the end of each request so the next postback can restore
            // it.
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;

        }

        protected void Page_Load(object sender, EventArgs e)
        {

            // Set page's label
            HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            MenuNameHolder.InnerText = "Házi segítségnyújtás/Késedelmek nyilvántartása/Késedelem lista";
            
            if (!IsPostBack)
            {
                string[][] DDArray = new string[2][];
                DDArray[0] = new string[2] { "Ellátott", "0" };
                DDArray[1] = new string[2] { "Térítésidíjat fizető személy", "1" };
              
                // The options are filled only on the first request; afterwards view state keeps
                // them and the current selection.
                DDDBTipus.FillFromArray(DDArray, false);
            }
            // Add Event Handlers
            DDDBTipus.SelectedIndexChanged += DDDBTipus_SelectedIndexChanged;
            // Called directly on every load as well, so the picker label matches the selected
            // option even when the event does not fire.
            DDDBTipus_SelectedIndexChanged(null, null);

            MasFizetPopupButtons.BtnSearch_Click += MasFizetPopupButtons_ButtonPopupSearch_Click;
            MasFizetPopupButtons.BtnDelete_Click += MasFizetPopupButtons_BtnDelete_Click;


            
            // SelectMindenTC Event Handlers
            if (intSelMindPopUp > 0)
            {
                // The handlers must be attached on every request while the popup is open, or its
                // button and grid postbacks reach no code.
                SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
                SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
                SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
                SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
                SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
                SelMinPopUp.Show();
            }

        }
        private void DDDBTipus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Value "0" is the client view, and any other value is the paying-person view;
            // BtnLista_Click uses the same test.
            if (DDDBTipus.SelectedValue == "0")
            {
                MasFizetPopupButtons.Label = "Ellátott:";
            }
            else
            {
                MasFizetPopupButtons.Label = "Fizető személy neve:";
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
            if (intSelMindPopUp == 1) MasFizet_Cancel();

            // Stops the selection control and resets the state, so the next load no longer reopens
            // the popup.
            SelectMindenSzTC.Stop_Control();
            intSelMindPopUp = 0;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Hide();

        }

        private void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            // Hides the popup, fills the person fields when the person search is open, and resets
            // the state to 0.
            SelMinPopUp.Hide();
            if (intSelMindPopUp == 1) MasFizet_Selected(selvalue);
            intSelMindPopUp = 0;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;

        }

        private void MindPopUp_Edit_Event(int editvalue, string hova)
        {
            // Fixed session key for the form data, passed to the edit page as its LOAD query
            // value.
            string SessionLoad_Name = "gkihggb34fiu65heru";
            string mypage_url = "";
            OsInsFormDatas InsData_myMindPopUp;
            EditPEW.PopupUzenetLabelText = SelectMindenLabel.Text;
            // Only the person search gives an edit page url; otherwise it stays empty and only a
            // default form data object is created.
            if (intSelMindPopUp == 1) 
                MasFizet_Edit(ref mypage_url, out InsData_myMindPopUp);
            else
            {
                InsData_myMindPopUp = new InsData_EtkUgyfel();
            }
            // Set edit div
            Log.UniqCode++;
            // Log.UniqCode is increased first, so each opened edit frame gets a new Iframe value.
            EditPEW.page_url = mypage_url + "?LOAD=" + SessionLoad_Name + "&POPUP=1&Iframe=EdNew" +  Log.UniqCode.ToString();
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

        private void MasFizet_Show()
        {

        }

        private void MasFizet_Cancel()
        {
            MasFizetPopupButtons.reset();
            // Only the contact labels are cleared; the ID and name are reset by the picker's own
            // reset call.
            FizetTelTextBoxLabel.Text = FizetoEMailTextBoxLabel.Text = FizetoCimeTextBoxLabel.Text = "";

        }

        private void MasFizet_Selected(int indike)
        {

            StringBuilder sb = new StringBuilder();
            // Reads the chosen person's name, birth data, address and contacts, joining the
            // address view with a left join so a person without an address still returns a row.
            sb.Append("SELECT EUA.UgyfelID,UgyfelNev,AnyjaNeve,SzulIdo,SzulHelyNev,UCM.UgyfelCim,Telefon,EMail");
            sb.Append(" FROM EtkUgyfelAdatok EUA");
            sb.Append(" LEFT OUTER JOIN EtkUgyfelCimMind AS UCM ON UCM.UgyfelID = EUA.UgyfelID");
            // The ID is an int, so the formatted filter holds only digits.
            sb.Append(string.Format(" WHERE EUA.UgyfelID={0} ORDER BY UgyfelID", indike));

            bool myisempty = false;
            // RetriveOneRow reports through the ref flag; the fields below are filled only when it
            // comes back true.
            DataRow myDataRow = DataBaseFuncClass.RetriveOneRow(sb.ToString(), ref myisempty,con);
            if (myisempty)
            {
                MasFizetPopupButtons.IDErtek.Text = indike.ToString();
                MasFizetPopupButtons.NameErtek.Text = myDataRow["UgyfelNev"].ToString();
                FizetoEMailTextBoxLabel.Text = myDataRow["EMail"].ToString();
                FizetTelTextBoxLabel.Text = myDataRow["Telefon"].ToString();
                FizetoCimeTextBoxLabel.Text = myDataRow["UgyfelCim"].ToString();
            }
        }

        private void MasFizet_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/SzocEtk/EtkUgyfel_Insert.aspx";
            InsData_myMindPopUp = new InsData_EtkUgyfel();
            InsData_myMindPopUp.POPUPTYPE = "3";
        }

        private void MasFizetPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            MasFizet_Cancel();

        }

        private void MasFizetPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {

            // Set table
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok = new SelData_EtkUgyfel();
            SelectMindenSzTC.myAdatok.POPUP = "0";
            SelectMindenSzTC.myAdatok.POPUPTYPE = "3";
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();

          

            // Set extFilter for ellatott view
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = " AND SzocTipusID IN (1,3) AND CselekvokepesID<2";

            // The control's Init runs after the filter is set and stored under the SzTab session
            // key for this frame.
            SelectMindenSzTC.Init();

            // Set values for SelectMindenTC
            SelectMindenLabel.Text = "Fizető személy";

            // Set event handlers for popup
            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;

            // Marks the person search as open and stores it at once, so Page_Load reopens the
            // popup on the next postback.
            intSelMindPopUp = 1;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Show();
        }
        protected void BtnLista_Click(object sender, EventArgs e)
        {
            ClsHSNYFeladTNparams myparams = new ClsHSNYFeladTNparams();
            // The cut-off is the last second of today, so items with a date any time today are
            // included along with the filters set below.
            DateTime myDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);
            myparams.bLejart = myparams.bFizetetlen = true;
            myparams.DTDatum = myDate;

            // Headers and column names match by position, and both arrays have 13 entries; the
            // first seven columns hold the person's data.
            string[] myfejlec = new string[13] { "Fizető személy", "Anyjaneve", "Szül.idő", "Szül.hely", "Címe", "Telefonszáma", "E-mail", "Dátum", "Fizetési határidő", "Személyi térítési díj", "Összes idő", "Havi térítési díj", "Késedelem" };
            string[] mycell = new string[13] { "UgyfelNevTitu", "AnyjaNeve","SzulIdo","SzulHelyNev","UgyfelCim","Telefon","EMail","Datum","HatIdo","SzemTerDij","rafordido","HaviDij","Hatralek" };
            // For "0" the person columns get the U_ prefix and the ID filters by client; otherwise
            // they get F_ and the ID filters by payer. Example: "UgyfelNevTitu" becomes
            // "U_UgyfelNevTitu" or "F_UgyfelNevTitu".
            if (DDDBTipus.SelectedValue == "0")
            {
                // An ID of 0 leaves the ID filter off, so the list covers everyone in the chosen
                // view.
                myparams.UgyfelID = Convert.ToInt32(MasFizetPopupButtons.IDErtek.Text);
                myparams.bUgyfelID = myparams.UgyfelID > 0;
                myparams.LoadUgyfel = true;
                myfejlec[0] = "Ellátott";
                for (int i = 0; i < 7; i++)
                {
                    mycell[i] = "U_" + mycell[i];
                }
            }
            else
            {
                myparams.FizetoID = Convert.ToInt32(MasFizetPopupButtons.IDErtek.Text);
                myparams.bFizetoID = myparams.FizetoID > 0;
                myparams.LoadFizeto = true;
                for (int i = 0; i < 7; i++)
                {
                    mycell[i] = "F_" + mycell[i];
                }
            }

            // The constructor loads the rows from the parameters set above into DTdataTable.
            ClsHSNYFeladTevNap lista = new ClsHSNYFeladTevNap(myparams,con);


            /*********** Excel output *************/
            ExcelPackage ep = new ExcelPackage();
            ExcelWorksheet Sheet = ep.Workbook.Worksheets.Add("Lista számlázáshoz");
            // Excel header codes set a 12-point, underlined, bold Arial title for the centred page
            // header.
            Sheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" Lista számlázáshoz";

            Sheet.PrinterSettings.Orientation = eOrientation.Landscape;
            Sheet.PrinterSettings.PaperSize= ePaperSize.A4;


            // set col width
            int[] myszel = new int[13] { 30, 30, 14, 30, 60, 20, 40 , 12, 12, 20, 12, 20, 20 };
            // mort is the 1-based column and morw the 1-based row; the headers go in row 1.
            int mort = 1;
            int morw = 1;
            foreach (string text in myfejlec)
            {
                Sheet.Cells[morw, mort].Value = text;
                Sheet.Cells[morw, mort].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                Sheet.Cells[morw, mort].Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Center;
                Sheet.Cells[morw, mort].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Medium);
                Sheet.Cells[morw, mort].Style.WrapText = true;
                // The width array is 0-based while Excel columns start at 1, hence mort-1.
                Sheet.Column(mort).Width = myszel[mort-1];
                mort++;
            }

            // closing, first row with title
            morw++;

            // go on others, shown only
            foreach (DataRow row in lista.DTdataTable.Rows)
            {
                // Each data row starts again at column 1, in the order of mycell.
                mort = 1;

                foreach (string mycellname in mycell)
                {
                    // Columns 3, 8 and 9 (SzulIdo, Datum and HatIdo) are written as short dates;
                    // all other columns are written as text.
                    switch (mort)
                    { 
                        case 3:
                        case 8:
                        case 9:
                            try
                            {
                                DateTime myDatetime = (DateTime)row[mycellname];
                                Sheet.Cells[morw, mort].Value = myDatetime.ToShortDateString();
                            }
                            catch(Exception)
                            {
                                // A value that is not a DateTime, such as a database null, makes
                                // the cast throw and leaves a single space in the cell.
                                Sheet.Cells[morw, mort].Value = " ";
                            }
                            break;
                        default:
                            Sheet.Cells[morw, mort].Value = row[mycellname].ToString();
                            break;
                    }

                    mort++;
                }

                morw++;
            }

            // The workbook is saved to a memory stream and written to the response as a download
            // named Szamlazando.xlsx.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=Szamlazando.xlsx");
                ep.SaveAs(memoryStream);
                memoryStream.WriteTo(Response.OutputStream);
                Response.Flush();
                // Response.End stops further processing of the page, so no page markup follows the
                // file.
                Response.End();
            }
        }
    }
}
