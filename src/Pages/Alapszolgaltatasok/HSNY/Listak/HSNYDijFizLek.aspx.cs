/*
 * Builds an Excel download of home-care fee payments for a date range, optionally narrowed to one
 * client picked from a modal search popup. The search button opens the shared selection table
 * filtered to one client type. Choosing a row fills the client fields, the edit link opens an edit
 * window, and cancelling clears the selection. Which popup is open and the chosen client ID are
 * written to Session on unload and read back in PreInit. The keys include the Iframe query value.
 * ListButton_Click reads the payments, keeps rows inside the range, writes a header sheet, fills
 * the rows and streams the workbook.
 */
using Microsoft.AspNet.FriendlyUrls;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;
using synoro.Pages.Alapszolgaltatasok.SzocEtk;
using synoro.Pages.UserControls;
using static synoro.Pages.UserControls.SzukitoTablaControl;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Listak
{
    public partial class HSNYDijFizLek : System.Web.UI.Page
    {
        /// <summary>
        /// Session key prefix; replaced in Page_PreInit by "DijFizLek" plus the Iframe query value,
        /// so two framed copies of the page keep separate state.
        /// </summary>
        string UniqCode = "U0";
        /// <summary>
        /// Which selection popup is open: 0 means none, 1 means the client (fizető) search.
        /// </summary>
        int intSelMindPopUp;
        /// <summary>
        /// Selected client ID, carried across postbacks through Session.
        /// </summary>
        int UgyfelID;
        IErrorMasterP MyMasterPage;
        SqlConnection con;

        /// <summary>
        /// Restores the popup mode and client ID before controls load. If the popup key is absent
        /// both fields stay 0.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            UniqCode = "DijFizLek" + Request.QueryString["Iframe"];
            if (Session[UniqCode + "intSelMindPopUp"] != null)
            {
                intSelMindPopUp = (int)Session[UniqCode + "intSelMindPopUp"];
                UgyfelID = (int)Session[UniqCode + "UgyfelID"];
            }
        }

        /// <summary>
        /// Writes both fields back on every request, so a change made in any handler survives to
        /// the next postback.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
            Session[UniqCode + "UgyfelID"] = UgyfelID;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
			MyMasterPage = (IErrorMasterP)this.Page.Master;
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Házi segítségnyújtás/Listák/Térítési díj fizetések";

            // Handler wiring is not persisted, so it is attached again on every request.
            UgyfelPopupButtons.BtnSearch_Click += UgyfelPopupButtons_ButtonPopupSearch_Click;
            UgyfelPopupButtons.BtnDelete_Click += UgyfelPopupButtons_BtnDelete_Click;

            // While a popup is active, its handlers are reattached and it is shown again, so
            // events raised on this postback reach the handlers below.
            if (intSelMindPopUp > 0)
            {
                SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
                SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
                SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
                SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
                SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
                SelMinPopUp.Show();
            }
        }

        /// <summary>
        /// Closes the popup and keeps whatever client is already filled in; unlike Cancel it does
        /// not clear fields.
        /// </summary>
        private void MindPopUpMaradButton_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.Stop_Control();
            intSelMindPopUp = 0;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Hide();
        }

        /// <summary>
        /// Cancel in client mode also clears the client selection and contact fields before
        /// closing.
        /// </summary>
        private void MindPopUpCancelButton_Click(object sender, EventArgs e)
        {
            switch (intSelMindPopUp)
            {
                case 1: Ugyfel_Cancel(); break;
                default:
                    break;
            }
            SelectMindenSzTC.Stop_Control();
            intSelMindPopUp = 0;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Hide();
        }

        /// <summary>
        /// Hides the popup first, then passes the chosen row's ID to the handler for the current
        /// mode and resets the mode to 0.
        /// </summary>
        private void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            SelMinPopUp.Hide();

            switch (intSelMindPopUp)
            {
                case 1: Ugyfel_Selected(selvalue); break;
                default:
                    break;
            }
            intSelMindPopUp = 0;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
        }

        /// <summary>
        /// Stores the form data for the edit window in Session under the same string that is passed
        /// as the LOAD query value. Mode 1 targets the client insert page; any other mode leaves
        /// the URL empty.
        /// </summary>
        private void MindPopUp_Edit_Event(int editvalue, string hova)
        {
            string mypage_url = "", key = "gkihggb34fiu65heru";
            OsInsFormDatas InsData_myMindPopUp;
            EditPEW.PopupUzenetLabelText = SelectMindenLabel.Text;
            switch (intSelMindPopUp)
            {
                case 1:
                    Ugyfel_Edit(ref mypage_url, out InsData_myMindPopUp); break;
                default:
                    InsData_myMindPopUp = new InsData_EtkUgyfel();
                    break;
            }
            // Incrementing the shared counter gives each opened edit window a new Iframe value and
            // so its own session keys.
            Log.UniqCode++;
            EditPEW.page_url = mypage_url + "?LOAD=" + key + "&POPUP=1&Iframe=EdNew" + Log.UniqCode;
            InsData_myMindPopUp.ReturnURL = "";
            InsData_myMindPopUp.POPUP = "1";
            InsData_myMindPopUp.EditID = editvalue;
            InsData_myMindPopUp.Init();
            Session[key] = InsData_myMindPopUp;
            SelMinPopUp.Hide();
            EditPEW.Show();
        }

        /// <summary>
        /// Reuses the edit path with edit ID 0; the incoming hova value is not passed on.
        /// </summary>
        private void MindPopUp_New_Event(string hova)
        {
            string hová = "";
            MindPopUp_Edit_Event(0, hová);
        }

        #region UgyfelPopup
        private void Ugyfel_Show()
        {
        }

        private void Ugyfel_Cancel()
        {
            UgyfelPopupButtons.reset();
            FizetTelTextBoxLabel.Text = FizetoEMailTextBoxLabel.Text = FizetoCimeTextBoxLabel.Text = "";
        }

        /// <summary>
        /// Loads the client by ID and copies its name, e-mail, phone, mobile and address into the
        /// form fields; the ID text is later read by ListButton_Click.
        /// </summary>
        private void Ugyfel_Selected(int indike)
        {
            UgyfelID = indike;
            ClsHSNYUgyfel myUgyfel = new ClsHSNYUgyfel(UgyfelID, con);
            UgyfelPopupButtons.IDErtek.Text = UgyfelID.ToString();
            UgyfelPopupButtons.NameErtek.Text = myUgyfel.UgyfelNev;
            FizetoEMailTextBoxLabel.Text = myUgyfel.EMail;
            FizetTelTextBoxLabel.Text = myUgyfel.Telefon;
			TBLmobil.Text = myUgyfel.Mobil;
			FizetoCimeTextBoxLabel.Text = myUgyfel.UgyfelCim;
		}

        private void Ugyfel_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/SzocEtk/EtkUgyfel_Insert.aspx";
            InsData_myMindPopUp = new InsData_EtkUgyfel();
            InsData_myMindPopUp.POPUPTYPE = "3";
        }

        private void UgyfelPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            Ugyfel_Cancel();
        }

        /// <summary>
        /// Sets up the shared selection table for clients without a New button, filtered to
        /// SzocTipusID = 1. It wires its events here because Page_Load only does so once mode 1 is
        /// stored, then opens the popup.
        /// </summary>
        private void UgyfelPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok = new SelData_EtkUgyfel();
            SelectMindenSzTC.myAdatok.POPUP = "0";
            SelectMindenSzTC.myAdatok.POPUPTYPE = "3";
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            // The filter is kept both in Session under the table's Iframe-based key and on the
            // control itself.
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = " AND SzocTipusID = 1";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Fizető személy";
            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
            intSelMindPopUp = 1;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Show();
        }


        #endregion

        #region Excel kiírás
        /// <summary>
        /// Cells are addressed as [row, column], so x is the column and y the row. With keret the
        /// cell gets a thin border and vertical centering; without it, no border and bottom
        /// alignment.
        /// </summary>
        protected void One_Cell_Center(ExcelWorksheet workSheet, int x, int y, string ertek, bool keret = true)
        {

            workSheet.Cells[y, x].Value = ertek;
            if (keret) workSheet.Cells[y, x].Style.Border.BorderAround(ExcelBorderStyle.Thin);
            workSheet.Cells[y, x].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            if (keret) workSheet.Cells[y, x].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            else workSheet.Cells[y, x].Style.VerticalAlignment = ExcelVerticalAlignment.Bottom;
        }

        protected void One_Cell_Left(ExcelWorksheet workSheet, int x, int y, string ertek, bool keret = true)
        {

            workSheet.Cells[y, x].Value = ertek;
            if (keret) workSheet.Cells[y, x].Style.Border.BorderAround(ExcelBorderStyle.Thin);
            workSheet.Cells[y, x].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
            if (keret) workSheet.Cells[y, x].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            else workSheet.Cells[y, x].Style.VerticalAlignment = ExcelVerticalAlignment.Bottom;
        }

        /// <summary>
        /// Adds the single worksheet: row 1 holds the filter text across columns 1–4 inside a
        /// medium border, row 2 the four column headings. Fill_Excel relies on this layout.
        /// </summary>
        private void Create_TotzsLap_Excel(ExcelPackage excel, String StrSzuro)
        {
            ExcelWorksheet workSheet = excel.Workbook.Worksheets.Add("Térítési díj fizetések");
            // Excel header codes: &12 sets the font size and &U underlines the centered title.
            workSheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" Térítési díj fizetések";
            workSheet.PrinterSettings.Orientation = eOrientation.Landscape;
            workSheet.PrinterSettings.PaperSize = ePaperSize.A4;

            workSheet.Column(1).Width = 30;
            workSheet.Column(2).Width = 14;
            workSheet.Column(3).Width = 14;
            workSheet.Column(4).Width = 14;

            ExcelExportClass.cellmerge(workSheet, 1, 1, 1, 4);
            One_Cell_Left(workSheet, 1, 1, StrSzuro);
            workSheet.Cells[1, 1, 1, 4].Style.Border.BorderAround(ExcelBorderStyle.Medium);

            string[] FejlecNevek = { "Ellátott neve", "Dátum", "Összeg", "Ellátás" };

            int j = 1;
            //Fejléc
            foreach (string fej in FejlecNevek)
            {
                workSheet.Cells[2, j].Value = fej;
                workSheet.Cells[2, j].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                workSheet.Cells[2, j].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                workSheet.Cells[2, j].Style.Border.BorderAround(ExcelBorderStyle.Medium);
                j++;
            }
        }

        /// <summary>
        /// Reads the first sheet added by Create_TotzsLap_Excel, which must run first, and writes
        /// one row per data row starting at row 3. Date cells are left empty when the value is
        /// DBNull; the amount is written as text.
        /// </summary>
        protected void Fill_Excel(DataTable DTadatok, ExcelPackage excel)
        {
            ExcelWorksheet workSheet = excel.Workbook.Worksheets[1];
            int i = 3;
            foreach (DataRow rew in DTadatok.Rows)
            {
                One_Cell_Left(workSheet, 1, i, rew["UgyfelNev"].ToString());
                if (rew["Datum"] != DBNull.Value) One_Cell_Center(workSheet, 2, i, ((DateTime)rew["Datum"]).ToShortDateString());
                One_Cell_Left(workSheet, 3, i, rew["Osszeg"].ToString());
                if (rew["Ellat"] != DBNull.Value) One_Cell_Center(workSheet, 4, i, ((DateTime)rew["Ellat"]).ToShortDateString());

                i += 1;
            }
        }
        #endregion
    
        /// <summary>
        /// Requires the AlapAdatok validation group and both range dates; otherwise it returns with
        /// no output.
        /// </summary>
        protected void ListButton_Click(object sender, EventArgs e)
        {

			this.Page.Validate("AlapAdatok");
			if (!Page.IsValid) return;

			if (!IDRlekerd.VanDatumIg || !IDRlekerd.VanDatumTol) return;

			string Szuro = "Időszak: " + IDRlekerd.GetDateTimeTol.ToShortDateString() + " - " + IDRlekerd.GetDateTimeIg.ToShortDateString();
			if (UgyfelPopupButtons.NameErtek.Text.Length > 0) Szuro += "; Ellátott: " + UgyfelPopupButtons.NameErtek.Text;


			ClsHSNYFizetes fizetesekek;
			// A positive ID loads only that client's payments; otherwise all payments are loaded.
			int UgyfelID = Convert.ToInt32(UgyfelPopupButtons.IDErtek.Text);
			if (UgyfelID > 0)
				fizetesekek = new ClsHSNYFizetes(UgyfelID, con);
			else
				fizetesekek = new ClsHSNYFizetes(con);

			ExcelPackage excel = new ExcelPackage();

			Create_TotzsLap_Excel(excel, Szuro);
			// Clone copies the columns only, so szurtAdatok starts empty with the same schema.
			DataTable szurtAdatok = fizetesekek.DTdataTable.Clone();
			foreach (DataRow sor in fizetesekek.DTdataTable.Rows)
			{
				// The start is inclusive from midnight. The end compares against the next day's
				// midnight, so a payment at 23:00 on the end day is kept and one at 00:00 the
				// following day is not. Rows without a date are dropped.
				if (sor["Datum"] != DBNull.Value && (DateTime)sor["Datum"] >= IDRlekerd.GetDateTimeTol.Date && (DateTime)sor["Datum"] < IDRlekerd.GetDateTimeIg.Date.AddDays(1))
					szurtAdatok.ImportRow(sor);
			}
			Fill_Excel(szurtAdatok, excel);
			
			// The workbook is saved to memory and copied to the response as an attachment.
			// Response.End stops page processing so no page markup is appended to the file.
			using (var memoryStream = new MemoryStream())
			{
				Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
				Response.AddHeader("content-disposition", "attachment;  filename=TerDijLista.xlsx");
				excel.SaveAs(memoryStream);
				memoryStream.WriteTo(Response.OutputStream);
				Response.Flush();
				Response.End();
			}
		}
	}
}
