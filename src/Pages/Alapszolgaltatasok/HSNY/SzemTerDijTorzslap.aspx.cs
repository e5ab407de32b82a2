/*
 * Produces an Excel download of personal fee records for the home-assistance module. The user
 * picks a date range and can also pick a client, a payer and a site. Client and payer are chosen
 * through one shared modal selection popup. intSelMindPopUp records which of the two is being
 * chosen (0 none, 1 client, 2 payer) and is kept in Session, so it survives postbacks:
 * Page_PreInit restores it, Page_Load reopens the popup and re-attaches its handlers while it is
 * nonzero, and Page_Unload saves it. ListButton_Click runs the query, then Create_TotzsLap_Excel
 * writes the two header rows and Fill_Excel writes one row per record.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using System.Data.SqlClient;
using synoro.Pages.UserControls.SzuroControl;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using AjaxControlToolkit;
using System.Text;
using System.Data;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class SzemTerDijTorzslap : System.Web.UI.Page
    {
        /// <summary>
        /// Prefix for this page's Session keys; Page_PreInit replaces the "U0" default on every
        /// request before any key is read.
        /// </summary>
        private string UniqCode = "U0";

        private int intSelMindPopUp;     //0=nincs;1=Ugyfel;2-MasFizet
        /// <summary>
        /// Taken from Page.Master in Page_Load; the master page must implement IErrorMasterP or the
        /// cast throws.
        /// </summary>
        private IErrorMasterP MyMasterPage;
        /// <summary>
        /// Opened and closed only around the fill in ListButton_Click; the helper calls that
        /// receive it run their own queries.
        /// </summary>
        private SqlConnection con;

        /// <summary>
        /// Runs before Page_Load, so the restored popup mode is already known when Page_Load
        /// decides whether to rewire and reshow the popup. With Iframe=5 the key is
        /// "Torzslap5intSelMindPopUp", so each iframe instance of the page keeps its own mode.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            UniqCode = "Torzslap" + Request.QueryString["Iframe"];
            if (Session[UniqCode + "intSelMindPopUp"] != null) intSelMindPopUp = (int)Session[UniqCode + "intSelMindPopUp"];
        }

        /// <summary>
        /// Saves the mode on every request, including after a handler has reset it to 0, so the
        /// next PreInit sees the latest value.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
        }

        /// <summary>
        /// Expects a "Catalog" cookie naming the database; without it, reading .Value throws before
        /// anything else runs.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)Page.Master;
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            MenuNameHolder.InnerText = "Házi segítségnyújtás/Listák/Személyi térítési díj törzslap";

            // The site list is filled only on the first load; on postbacks the dropdown keeps its
            // items from view state.
            if (!IsPostBack)
            {
                synoro.Pages.Alapszolgaltatasok.HSNY.Class.ClsGetDBParam ggp = new synoro.Pages.Alapszolgaltatasok.HSNY.Class.ClsGetDBParam("HSNyIntkod");
                // Finds the institution whose ModulAzon matches the HSNyIntkod parameter; ordering
                // by IntezmenyID makes the lowest matching ID the one used.
                int Intmezny = Convert.ToInt32(DataBaseFuncClass.RetriveOneCell(new SelectString("SELECT IntezmenyID FROM Intezmeny WHERE ModulAzon = '" + ggp.Ertek + "' ORDER BY IntezmenyID", "IntezmenyID"), "IntezmenyID", con));
                StringBuilder SB = new StringBuilder();
                // The first branch gives the institution itself with TelephelyID '0', the UNION
                // adds each of its sites. Each address uses street, street type and house number
                // when HSzVHRSz is 0, and "Hsz: " plus the lot number otherwise.
                SB.Append("SELECT ISNULL(I.IntezmenyNeve,'') +', ' + CT.TelepulesNev + ' ' + ISNULL(CT.Kerulet + ' Ker. ', ' ') + CASE I.HSzVHRSz WHEN 0");
                SB.Append(" THEN CK.KozteruletNev + ' ' + CKJ.Megnevezes + ' ' + I.Hazszam");
                SB.Append(" ELSE 'Hsz: ' + I.Helyrajziszam END AS Cim, (SELECT '0') TelephelyID");
                SB.Append(" FROM Intezmeny AS I");
                SB.Append(" LEFT OUTER JOIN CimTelepules AS CT ON I.TelepulesID = CT.TelepulesID");
                SB.Append(" LEFT OUTER JOIN CimKozterulet AS CK ON I.KozterID = CK.KozteruletID");
                SB.Append(" LEFT OUTER JOIN CimKozterJellege AS CKJ ON I.KoztJellegeID = CKJ.KozJellegID");
                SB.Append(string.Format(" WHERE I.IntezmenyID = {0}", Intmezny));
                SB.Append(" UNION ");
                SB.Append("SELECT ISNULL(IT.TelephelyNev,'') +', ' + CT.TelepulesNev + ' ' + ISNULL(CT.Kerulet + ' Ker. ', ' ') + CASE IT.HSzVHRSz WHEN 0");
                SB.Append(" THEN CK.KozteruletNev + ' ' + CKJ.Megnevezes + ' ' + IT.Hazszam");
                SB.Append(" ELSE 'Hsz: ' + IT.Helyrajziszam END AS Cim, IT.TelephelyID AS TelephelyID");
                SB.Append(" FROM IntezmenyTelephely AS IT");
                SB.Append(" LEFT OUTER JOIN CimTelepules AS CT ON IT.TelepulesID = CT.TelepulesID");
                SB.Append(" LEFT OUTER JOIN CimKozterulet AS CK ON IT.KozterID = CK.KozteruletID");
                SB.Append(" LEFT OUTER JOIN CimKozterJellege AS CKJ ON IT.KoztJellegeID = CKJ.KozJellegID");
                SB.Append(string.Format(" WHERE IT.IntezmenyID = {0}", Intmezny));
                SB.Append(" ORDER BY TelephelyID");
                // ListButton_Click treats the selected value "-1" as no site filter.
                TelephelyIdDDDB.FillFromDataBase(new SelectString(SB.ToString(), "TelephelyID"), true, true);
            }
            // Event subscriptions are not kept between requests, so the picker buttons are
            // re-wired on every load.
            UgyfelPopupButtons.BtnSearch_Click += UgyfelPopupButtons_ButtonPopupSearch_Click;
            UgyfelPopupButtons.BtnDelete_Click += UgyfelPopupButtons_BtnDelete_Click;

            MasFizetPopupButtons.BtnSearch_Click += MasFizetPopupButtons_ButtonPopupSearch_Click;
            MasFizetPopupButtons.BtnDelete_Click += MasFizetPopupButtons_BtnDelete_Click;


            // While a selection is in progress across postbacks, the popup handlers are attached
            // again and the popup is shown again so its inner events reach this page.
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
        /// Keep button: closes the popup and ends the selection without touching the client or
        /// payer fields.
        /// </summary>
        private void MindPopUpMaradButton_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.Stop_Control();
            intSelMindPopUp = 0;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Hide();
        }
        /// <summary>
        /// Cancel button: clears the fields of whichever target was being chosen, then ends the
        /// selection like the keep button.
        /// </summary>
        private void MindPopUpCancelButton_Click(object sender, EventArgs e)
        {
            switch (intSelMindPopUp)
            {
                case 1:
                    Ugyfel_Cancel();
                    break;
                case 2:
                    MasFizet_Cancel();
                    break;
                default:
                    break;
            }
            SelectMindenSzTC.Stop_Control();
            intSelMindPopUp = 0;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Hide();
        }
        /// <summary>
        /// Called with the ID picked in the table control. It fills the client or payer fields
        /// according to the current mode, then resets the mode to 0.
        /// </summary>
        private void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            SelMinPopUp.Hide();
            switch (intSelMindPopUp)
            {
                case 1:
                    Ugyfel_Selected(selvalue);
                    break;
                case 2:
                    MasFizet_Selected(selvalue);
                    break;
                default:
                    break;
            }
            intSelMindPopUp = 0;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;

        }
        /// <summary>
        /// Opens the edit or insert window for a record from the selection table. The form data
        /// object is built for the current target and stored in Session under the same key that is
        /// passed as LOAD in the window's URL. In mode 0 a default object is still created so the
        /// assignments below have a value, but mypage_url stays empty.
        /// </summary>
        private void MindPopUp_Edit_Event(int editvalue, string hova)
        {
            OsInsFormDatas InsData_myMindPopUp;
            string mygyuri = "gkihggb34fiu65heru";
            string mypage_url = "";
            EditPEW.PopupUzenetLabelText = SelectMindenLabel.Text;
            switch (intSelMindPopUp)
            {
                case 1:
                    Ugyfel_Edit(ref mypage_url, out InsData_myMindPopUp);
                    break;
                case 2:
                    MasFizet_Edit(ref mypage_url, out InsData_myMindPopUp);
                    break;
                default:
                    InsData_myMindPopUp = new synoro.Pages.Alapszolgaltatasok.SzocEtk.InsData_EtkUgyfel();
                    break;
            }
            // The updated shared Log.UniqCode is appended to the Iframe value as "EdNew" plus that
            // value.
            synoro.Class.Log.UniqCode = synoro.Class.Log.UniqCode + 1;
            EditPEW.page_url = mypage_url + "?LOAD=" + mygyuri + "&POPUP=1&Iframe=EdNew" + synoro.Class.Log.UniqCode;
            InsData_myMindPopUp.ReturnURL = "";
            InsData_myMindPopUp.POPUP = "1";
            // editvalue 0 comes from MindPopUp_New_Event and means a new record.
            InsData_myMindPopUp.EditID = editvalue;
            InsData_myMindPopUp.Init();
            Session[mygyuri] = InsData_myMindPopUp;
            // The selection popup is hidden before the edit window is shown, but intSelMindPopUp
            // stays set, so Page_Load keeps reopening the selection popup on later postbacks.
            SelMinPopUp.Hide();
            EditPEW.Show();
        }
        /// <summary>
        /// New-record request from the table control: handled as an edit with ID 0.
        /// </summary>
        private void MindPopUp_New_Event(string hova)
        {
            MindPopUp_Edit_Event(0, "");
        }
        private void Ugyfel_Show()
        {
        }
        /// <summary>
        /// Resets the client picker and blanks every client detail field shown on the page.
        /// </summary>
        private void Ugyfel_Cancel()
        {
            UgyfelPopupButtons.reset();
            SzulIdoInputDate.Text = TBLSzulHely.Text = TBLAnyjaNeve.Text = MTBLTAJSzam.Text = TBLTelefon.Text = TBLAllampolgarsag.Text = "";
        }
        /// <summary>
        /// Loads one client by ID, joining the address view, title and citizenship tables. Fields
        /// are written only when RetriveOneRow reports success; otherwise the previous values stay.
        /// </summary>
        private void Ugyfel_Selected(int indike)
        {
            StringBuilder SelectSB = new StringBuilder();
            SelectSB.AppendLine("SELECT uf.UgyfelNevTitu AS UgyfelNev,uf.SzulIdo,uf.AnyjaNeve,uf.TAJSzam,uf.SzulHelyNev,u.Neme");
            SelectSB.AppendLine(",u.Telefon,u.EMail,u.CselekvokepesID,u.Income");
            SelectSB.AppendLine(",u.AllampolgarsagID,u.Magyar,al.Megnevezes AS AllampolgarsagNev");
            SelectSB.AppendLine("FROM SzeUgyfel u");
            SelectSB.AppendLine("LEFT OUTER JOIN EtkUgyfelAdatokCimmel uf ON uf.UgyfelID = u.UgyfelID");
            SelectSB.AppendLine("LEFT OUTER JOIN dbo.SzeTitulus AS ST ON ST.ID = u.TitulusID");
            SelectSB.AppendLine("LEFT OUTER JOIN SzeAllampolgarsag al ON al.ID = u.AllampolgarsagID");
            SelectSB.AppendLine(string.Format("WHERE u.UgyfelID={0}", indike));
            bool sikeresvolt = false;
            DataRow row = DataBaseFuncClass.RetriveOneRow(SelectSB.ToString(), ref sikeresvolt, con);
            if (sikeresvolt == true)
            {
                UgyfelPopupButtons.IDErtek.Text = indike.ToString();
                UgyfelPopupButtons.NameErtek.Text = row["UgyfelNev"].ToString();
                SzulIdoInputDate.FromDataRow(row, "SzulIdo");
                TBLSzulHely.Text = row["SzulHelyNev"].ToString();
                TBLAnyjaNeve.Text = row["AnyjaNeve"].ToString();
                MTBLTAJSzam.Text = row["TAJSzam"].ToString();
                TBLTelefon.Text = row["Telefon"].ToString();
                // Shows "Magyar" when the Magyar flag is set, otherwise the citizenship name from
                // SzeAllampolgarsag.
                TBLAllampolgarsag.Text = (bool)row["Magyar"] ? "Magyar" : row["AllampolgarsagNev"].ToString();
            }
        }
        /// <summary>
        /// Both edit targets open the same insert page; only POPUPTYPE differs (1 for client, 3 for
        /// payer).
        /// </summary>
        private void Ugyfel_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/SzocEtk/EtkUgyfel_Insert.aspx";
            InsData_myMindPopUp = new synoro.Pages.Alapszolgaltatasok.SzocEtk.InsData_EtkUgyfel();
            InsData_myMindPopUp.POPUPTYPE = "1";
        }
        private void UgyfelPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            Ugyfel_Cancel();
        }
        /// <summary>
        /// The client search first validates the FirstAlapAdatok group and does nothing if that
        /// fails; the payer search has no such check.
        /// </summary>
        private void UgyfelPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            Page.Validate("FirstAlapAdatok");
            if (!Page.IsValid) return;
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok = new synoro.Pages.Alapszolgaltatasok.SzocEtk.SelData_EtkUgyfel();
            SelectMindenSzTC.myAdatok.POPUP = "0";
            SelectMindenSzTC.myAdatok.POPUPTYPE = "1";
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            // The extra filter is set on the table control and also stored under the "SzTab" +
            // Iframe + "extFilter" Session key. For clients it limits rows to SzocTipusID = 1.
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = " AND SzocTipusID = 1";

            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Ellátott";
            // Handlers are attached here as well, because on this request the mode was still 0
            // when Page_Load ran, so Page_Load did not attach them.
            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;

            // The mode is saved at once so the next postback's PreInit restores 1 and Page_Load
            // keeps the popup alive.
            intSelMindPopUp = 1;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Show();
        }

        private void MasFizet_Show()
        {
        }
        /// <summary>
        /// Resets the payer picker and blanks the payer's e-mail, phone and address fields.
        /// </summary>
        private void MasFizet_Cancel()
        {
            MasFizetPopupButtons.reset();
            FizetoEMailTextBoxLabel.Text = FizetTelTextBoxLabel.Text = FizetoCimeTextBoxLabel.Text = "";
        }
        /// <summary>
        /// Loads a payer's name and contact data by ID, with the address from EtkUgyfelCimMind.
        /// Fields change only when the read succeeds.
        /// </summary>
        private void MasFizet_Selected(int indike)
        {
            StringBuilder SelectSB = new StringBuilder();
            SelectSB.Append("SELECT EUA.UgyfelID,UgyfelNev,AnyjaNeve,SzulIdo,SzulHelyNev,UCM.UgyfelCim,Telefon,EMail");
            SelectSB.Append(" FROM EtkUgyfelAdatok EUA");
            SelectSB.Append(" LEFT OUTER JOIN EtkUgyfelCimMind AS UCM ON UCM.UgyfelID = EUA.UgyfelID");
            SelectSB.Append(string.Format(" WHERE EUA.UgyfelID={0} ORDER BY UgyfelID", indike));
            bool sikeresvolt = false;
            DataRow row = DataBaseFuncClass.RetriveOneRow(SelectSB.ToString(), ref sikeresvolt, con);
            if (sikeresvolt == true)
            {
                MasFizetPopupButtons.IDErtek.Text = indike.ToString();
                MasFizetPopupButtons.NameErtek.Text = row["UgyfelNev"].ToString();
                FizetoEMailTextBoxLabel.Text = row["EMail"].ToString();
                FizetTelTextBoxLabel.Text = row["Telefon"].ToString();
                FizetoCimeTextBoxLabel.Text = row["UgyfelCim"].ToString();
            }
        }
        private void MasFizet_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/SzocEtk/EtkUgyfel_Insert.aspx";
            InsData_myMindPopUp = new synoro.Pages.Alapszolgaltatasok.SzocEtk.InsData_EtkUgyfel();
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
            // Payers may be of SzocTipusID 1 or 3 and must have CselekvokepesID below 2.
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = " AND SzocTipusID IN (1,3) AND CselekvokepesID<2";

            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Fizető személy";
            SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
            SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
            SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
            SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
            SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;

            // Mode 2 routes later select, edit and cancel events to the payer methods.
            intSelMindPopUp = 2;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Show();
        }


        /// <summary>
        /// Writes text to column x, row y; EPPlus Cells takes row first. With keret a thin border
        /// is drawn and the text is centred vertically; without it the text sits at the bottom.
        /// </summary>
        protected void One_Cell_Center(ExcelWorksheet workSheet, int x, int y, string ertek, bool keret = true)
        {
            workSheet.Cells[y, x].Value = ertek;
            if (keret)
                workSheet.Cells[y, x].Style.Border.BorderAround(ExcelBorderStyle.Thin);
            workSheet.Cells[y, x].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            if (keret)
                workSheet.Cells[y, x].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            else
                workSheet.Cells[y, x].Style.VerticalAlignment = ExcelVerticalAlignment.Bottom;
        }
        /// <summary>
        /// Same as One_Cell_Center but left-aligned; used for the name columns and the filter line.
        /// </summary>
        protected void One_Cell_Left(ExcelWorksheet workSheet, int x, int y, string ertek, bool keret = true)
        {
            workSheet.Cells[y, x].Value = ertek;
            if (keret)
                workSheet.Cells[y, x].Style.Border.BorderAround(ExcelBorderStyle.Thin);
            workSheet.Cells[y, x].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
            if (keret)
                workSheet.Cells[y, x].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            else
                workSheet.Cells[y, x].Style.VerticalAlignment = ExcelVerticalAlignment.Bottom;
        }
        /// <summary>
        /// Adds the report sheet: landscape A4, nine column widths, row 1 holding the filter
        /// description across columns 1 to 9, and row 2 holding nine titles in the column order
        /// Fill_Excel writes. It must run before Fill_Excel, which takes the sheet by index 1.
        /// </summary>
        private void Create_TotzsLap_Excel(ExcelPackage excel, string StrSzuro)
        {
            ExcelWorksheet workSheet = excel.Workbook.Worksheets.Add("Személyi térítési díj törzslap");
            // Excel header codes: &12 sets size 12, &U underlines, and &"Arial,Regular Bold"
            // selects the font.
            workSheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" Személyi térítési díj törzslap";
            workSheet.PrinterSettings.Orientation = eOrientation.Landscape;
            workSheet.PrinterSettings.PaperSize = ePaperSize.A4;
            workSheet.Column(1).Width = 30;
            workSheet.Column(2).Width = 14;
            workSheet.Column(3).Width = 30;
            workSheet.Column(4).Width = 14;
            workSheet.Column(5).Width = 30;
            workSheet.Column(6).Width = 30;
            workSheet.Column(7).Width = 30;
            workSheet.Column(8).Width = 14;
            workSheet.Column(9).Width = 14;
            ExcelExportClass.cellmerge(workSheet, 1, 1, 1, 9);
            One_Cell_Left(workSheet, 1, 1, StrSzuro);
            // The medium border around A1:I1 frames the whole merged filter band instead of only
            // the first cell.
            workSheet.Cells[1, 1, 1, 9].Style.Border.BorderAround(ExcelBorderStyle.Medium);
            string[] cimsor = { "Ellátott neve", "Születési idő", "Anyja neve", "TAJ szám", "Fizető személy neve", "Fizető személy születési idő", "Fizető személy anyja neve", "Esedékesség", "Fizetendő díj" };
            int i = 1;
            foreach (string Item in cimsor)
            {
                workSheet.Cells[2, i].Value = Item;
                workSheet.Cells[2, i].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                workSheet.Cells[2, i].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                workSheet.Cells[2, i].Style.Border.BorderAround(ExcelBorderStyle.Medium);
                i++;
            }
        }


        /// <summary>
        /// Writes one sheet row per DataTable row. Missing birth dates become a single space so the
        /// bordered cell is still written. HatIdo is cast directly, so it is expected to be
        /// non-null.
        /// </summary>
        protected void Fill_Excel(DataTable DTadatok, ExcelPackage excel)
        {
            ExcelWorksheet workSheet = excel.Workbook.Worksheets[1];
            // Rows 1 and 2 hold the header, so data starts at 3; with two records, rows 3 and 4
            // are written.
            int p = 3;
            foreach (DataRow row in DTadatok.Rows)
            {
                //Ellát neve
                One_Cell_Left(workSheet, 1, p, row["Ellat_Nev"].ToString());

                //Szül dátum
                if (row["SzulIdo"] != DBNull.Value)
                {
                    One_Cell_Center(workSheet, 2, p, ((DateTime)row["SzulIdo"]).ToShortDateString());
                }
                else
                {
                    One_Cell_Center(workSheet, 2, p, " ");
                }

                //Anyja neve
                One_Cell_Left(workSheet, 3, p, row["AnyjaNev"].ToString());

                //TAj szám
                One_Cell_Center(workSheet, 4, p, row["TAJSzam"].ToString());

                //Fizet neve
                One_Cell_Left(workSheet, 5, p, row["Fizet_Nev"].ToString());

                //Fizet szül idő
                if (row["Fizet_SzulIdo"] != DBNull.Value)
                {
                    One_Cell_Center(workSheet, 6, p, ((DateTime)row["Fizet_SzulIdo"]).ToShortDateString());
                }
                else
                {
                    One_Cell_Center(workSheet, 6, p, " ");
                }

                //Fizet szül anyja neve
                One_Cell_Left(workSheet, 7, p, row["Fizet_AnyjaNev"].ToString());

                // Hat idő
                One_Cell_Center(workSheet, 8, p, ((DateTime)row["HatIdo"]).ToShortDateString());

                // Havi dij
                One_Cell_Center(workSheet, 9, p, row["HaviDij"].ToString());

                // Moves to the next sheet row; column positions 1 to 9 match the titles in
                // Create_TotzsLap_Excel.
                p = p + 1;
            }
        }


        /// <summary>
        /// Builds the report. It stops silently if the AlapAdatok group is invalid or if either end
        /// of the date range is missing.
        /// </summary>
        protected void ListButton_Click(object sender, EventArgs e)
        {
            Page.Validate("AlapAdatok");
            if (!Page.IsValid) return;
            if (!ElogondozasInputDateRange.VanDatumIg) return;
            if (!ElogondozasInputDateRange.VanDatumTol) return;
            StringBuilder strsql = new StringBuilder();
            // Client and payer details both come from SzeUgyfel, joined once on UgyfelID and once
            // on FizetoID; the LEFT JOINs keep records with no payer, leaving the payer columns
            // null.
            strsql.AppendLine("SELECT HSNYFeladTevNapID,TN.HSNYFelvID,TN.UgyfelID,FizetoID,Datum,HatIdo,TN.Income");
            strsql.AppendLine(",SzemTerDij,HaviDij,rafordido");
            strsql.AppendLine(",(SU.Vez_Nev+' '+SU.Uto_Nev) AS Ellat_Nev,SU.SzulIdo");
            strsql.AppendLine(",(SU.AnyjaVezNev+' '+SU.AnyjaUtoNev) AS AnyjaNev,SU.TAJSzam");
            strsql.AppendLine(",(FI.Vez_Nev+' '+FI.Uto_Nev) AS Fizet_Nev,FI.SzulIdo AS Fizet_SzulIdo");
            strsql.AppendLine(",(FI.AnyjaVezNev+' '+FI.AnyjaUtoNev) AS Fizet_AnyjaNev");
            strsql.AppendLine("FROM HSNYFeladTevNap AS TN");
            strsql.AppendLine("LEFT JOIN SzeUgyfel AS SU ON SU.UgyfelID = TN.UgyfelID");
            strsql.AppendLine("LEFT JOIN SzeUgyfel AS FI ON FI.UgyfelID = TN.FizetoID");
            // BETWEEN includes both the start and the end value of the range.
            strsql.AppendLine("WHERE Datum BETWEEN @mydatumtol AND @mydatumig");
            // Becomes the first sheet row, for example "Időszak: <from> - <to>; Ellátott: <name>;
            // Telephely: <site>", with each optional part added only when that filter is active.
            string strSzuro = "Időszak: " + ElogondozasInputDateRange.GetDateTimeTol.ToShortDateString() + " - " + ElogondozasInputDateRange.GetDateTimeIg.ToShortDateString();
            // An ID text of "0" is treated as no client chosen, so no client filter is added.
            if (UgyfelPopupButtons.IDErtek.Text != "0")
            {
                strsql.AppendLine("AND TN.UgyfelID = @ugyfelid");
                strSzuro += string.Format("; Ellátott: {0}", UgyfelPopupButtons.NameErtek.Text);

            }
            if (MasFizetPopupButtons.IDErtek.Text != "0")
            {
                strsql.AppendLine("AND TN.FizetoID = @fizetoid");
                strSzuro += string.Format("; Fizető személy: {0}", MasFizetPopupButtons.NameErtek.Text);
            }
            // The site is found through the intake record: the subquery reads TelephelyID from
            // HSNYFelvetel for the record's HSNYFelvID.
            if (TelephelyIdDDDB.SelectedValue != "-1")
            {
                strsql.AppendLine("AND (SELECT TelephelyID FROM HSNYFelvetel AS HF");
                strsql.AppendLine("WHERE HF.HSNYFelvetelID=TN.HSNYFelvID)=@telephelyid");
                strSzuro = strSzuro + "; Telephely: " + TelephelyIdDDDB.SelectedText;
            }

            SqlCommand SqlComm = con.CreateCommand();
            SqlComm.CommandText = strsql.ToString();
            SqlComm.Parameters.Add("@mydatumtol", System.Data.SqlDbType.DateTime, 1).Value = ElogondozasInputDateRange.GetDateTimeTol;
            SqlComm.Parameters.Add("@mydatumig", System.Data.SqlDbType.DateTime, 1).Value = ElogondozasInputDateRange.GetDateTimeIg;
            // Each optional parameter is added under the same condition that added its clause, so
            // the SQL and the parameter list stay in step.
            if (UgyfelPopupButtons.IDErtek.Text != "0") SqlComm.Parameters.AddWithValue("@ugyfelid", UgyfelPopupButtons.IDErtek.Text);
            if (MasFizetPopupButtons.IDErtek.Text != "0") SqlComm.Parameters.AddWithValue("@fizetoid", MasFizetPopupButtons.IDErtek.Text);
            if (TelephelyIdDDDB.SelectedValue != "-1") SqlComm.Parameters.AddWithValue("@telephelyid", TelephelyIdDDDB.SelectedValue);
            SqlDataAdapter Ad = new SqlDataAdapter(SqlComm);
            DataTable DTadatok = new DataTable();
            // The connection is opened only if needed and closed right after the fill, before the
            // workbook is built.
            if (con.State != ConnectionState.Open) con.Open();
            Ad.Fill(DTadatok);
            con.Close();

            ExcelPackage excel = new ExcelPackage();
            //Fejléc
            Create_TotzsLap_Excel(excel, strSzuro);
            //Adatok
            Fill_Excel(DTadatok, excel);
            // The workbook is saved to memory and copied to the response as an .xlsx attachment.
            // Response.End stops the request there, so the page is not rendered after the
            // download.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=SzemTerDijTorzslap.xlsx");
                excel.SaveAs(memoryStream);
                memoryStream.WriteTo(Response.OutputStream);
                Response.Flush();
                Response.End();
            }
        }


    }
}
