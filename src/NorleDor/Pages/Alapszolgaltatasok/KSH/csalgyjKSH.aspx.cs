using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Text;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.UserControls;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using synoro.Pages.Alapszolgaltatasok.KSH.Class;
using System.Data.SqlClient;

namespace synoro.Pages.Alapszolgaltatasok.KSH
{
    public partial class csalgyjKSH : System.Web.UI.Page
    {
        IErrorMasterP MyMasterPage;
        int SzolgalatVagyKozpont;
        SqlConnection con;
        StatCsJClass myT;

        protected ErrorMsgController ErrorMsgController;
        protected Panel PanelMain;
        protected UpdatePanel UpdPanel2;
        protected DropDownDataBase JelentesEveDDDB;
        protected DropDownDataBase TelephelyIdDDDB;
        protected CheckBoxList ChkBxLstCsalgyjKSH_F;
        protected ImageButton ImageButtonCheck_None_F;
        protected ImageButton ImageButtonCheck_All_F;
        protected DropDownDataBase TelepulesIdDDDB;
        protected CheckBoxList ChkBxLstCsalgyjKSH;
        protected ImageButton ImageButtonCheck_None;
        protected ImageButton ImageButtonCheck_All;
        protected UpdateProgress UProgStart;
        protected Panel PnlWait;
        protected Image ImgPrgList;
        protected Label LblPrgList;
        protected UpdatePanel UPstart;
        protected Button BtnStart;
        protected Label LblStart;
        protected Button ListButton;
        protected Button ErrorsButton;

        const string PARAM_TIPUS = "TIPUS";
        string TIPUS { get { return Request.QueryString[PARAM_TIPUS]; } }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)Page.Master;
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            myT = new StatCsJClass(con);

            if (TIPUS == "1")
            {
                SzolgalatVagyKozpont = 1;
            }
            else if (TIPUS == "2")
            {
                SzolgalatVagyKozpont = 2;
                ErrorsButton.Visible = false;
            }
            HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            MenuNameHolder.InnerText = "KSH statisztika/Család és Gyermekjólét" + (TIPUS == "1" ? " Szolgálat" : " Központ");

            if (!IsPostBack)
            {
                JelentesEveDDDB.FillFromArray(new string[,] { { "2022", "1" }, { "2023", "2" }, { "2024", "3" } }, true);
                JelentesEveDDDB.SelectedValue = "3";


                string ModulAzon = (SzolgalatVagyKozpont == 1 ? "Szolgalat" : "Kozpont");
                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT ISNULL(I.IntezmenyNeve,'') + ', ' + CT.TelepulesNev + ' ' + ISNULL(CT.Kerulet + ' Ker. ', ' ') + CASE I.HSzVHRSz WHEN 0");
                sb.Append(" THEN CK.KozteruletNev + ' ' + CKJ.Megnevezes + ' ' + I.Hazszam + ISNULL(' Ép.: ' + I.Epulet, '') +");
                sb.Append(" ISNULL(' Lph.: ' + I.LepcsoHaz, '') + ISNULL(' Em.: ' + I.Emelet, '') + ISNULL(' Ajtó: ' + I.Ajto, '')");
                sb.Append(" ELSE 'Helyrajzi szám: ' + I.Helyrajziszam END AS Cim, (SELECT '-1') TelephelyID");
                sb.Append(" FROM Intezmeny AS I");
                sb.Append(" LEFT OUTER JOIN CimTelepules AS CT ON I.TelepulesID = CT.TelepulesID");
                sb.Append(" LEFT OUTER JOIN CimKozterulet AS CK ON I.KozterID = CK.KozteruletID");
                sb.Append(" LEFT OUTER JOIN CimKozterJellege AS CKJ ON I.KoztJellegeID = CKJ.KozJellegID");
                sb.Append(" WHERE I.ModulAzon LIKE '" + ModulAzon + "'");
                sb.Append(" UNION ");
                sb.Append("SELECT ISNULL(IT.TelephelyNev,'') + ', ' + ISNULL(CT.TelepulesNev,'') + ' ' + ISNULL(CT.Kerulet + ' Ker. ', ' ') + CASE IT.HSzVHRSz WHEN 0");
                sb.Append(" THEN CK.KozteruletNev + ' ' + CKJ.Megnevezes + ' ' + IT.Hazszam + ISNULL(' Ép.: ' + IT.Epulet, '') +");
                sb.Append(" ISNULL(' Lph.: ' + IT.LepcsoHaz, '') + ISNULL(' Em.: ' + IT.Emelet, '') + ISNULL(' Ajtó: ' + IT.Ajto, '')");
                sb.Append(" ELSE 'Helyrajzi szám: ' + IT.Helyrajziszam END AS Cim, IT.TelephelyID TelephelyID");
                sb.Append(" FROM IntezmenyTelephely AS IT");
                sb.Append(" LEFT OUTER JOIN CimTelepules AS CT ON IT.TelepulesID = CT.TelepulesID");
                sb.Append(" LEFT OUTER JOIN CimKozterulet AS CK ON IT.KozterID = CK.KozteruletID");
                sb.Append(" LEFT OUTER JOIN CimKozterJellege AS CKJ ON IT.KoztJellegeID = CKJ.KozJellegID");
                sb.Append(string.Format(" WHERE IT.IntezmenyID = {0}", Akt_Ind()));
                sb.Append(" ORDER BY Cim");
                TelephelyIdDDDB.FillFromDataBase(new SelectString(sb.ToString(), "TelephelyID"), true, false);

                string TeleplesCaption = "Fő település/Gesztor település";
                sb.Clear();
                sb.Append("SELECT DISTINCT CT.TelepulesNev TelepulesNev, CT.TelepulesNev TelepulesID FROM CimTelepules AS CT");
                sb.Append(string.Format(" WHERE TelepulesID IN(SELECT T.TelepulesID FROM CsGyJGesztorTel T WHERE T.IntezmenyID = {0})", Akt_Ind()));
                sb.Append(string.Format(" OR TelepulesID IN(SELECT I.TelepulesID FROM IntezmenyTelephely I WHERE I.IntezmenyID = {0})", Akt_Ind()));
                sb.Append(" OR TelepulesID IN(SELECT I.TelepulesID FROM Intezmeny I WHERE I.ModulAzon LIKE '" + ModulAzon + "')");
                sb.Append(" ORDER BY TelepulesNev");

                TelepulesIdDDDB.FillFromDataBase(new SelectString(sb.ToString(), "TelepulesID"), true, false);

                if (SzolgalatVagyKozpont == 2)
                    TeleplesCaption = "Település";
                TelepulesIdDDDB.Label = TeleplesCaption + ":";
                TelepulesIdDDDB.ErrorMessage = "A '" + TeleplesCaption + "' megadása kötelező!";

                ChkBxLstCsalgyjKSH_F.Items.Add(new ListItem("F1.1 Teljes munkaidőben alkalmazásban állók létszáma december 31-én", "F1.1"));
                ChkBxLstCsalgyjKSH_F.Items.Add(new ListItem("F1.1.1. Teljes munkaidőben alkalmazásban állók létszámának nem és életkor szerinti megoszlása december 31-én", "F1.1.1."));
                ChkBxLstCsalgyjKSH_F.Items.Add(new ListItem("F1.2 Részmunkaidőben alkalmazásban állók létszáma december 31-én", "F1.2"));
                ChkBxLstCsalgyjKSH_F.Items.Add(new ListItem("F1.2.1. Részmunkaidőben alkalmazásban állók létszámának nem és életkor szerinti megoszlása december 31-én", "F1.2.1."));
                ChkBxLstCsalgyjKSH_F.Items.Add(new ListItem("F2 Egyéb munkakörökben dolgozó személyek száma december 31-én", "F2"));
                ChkBxLstCsalgyjKSH_F.Items.Add(new ListItem("F3 Állományba nem tartozók", "F3"));
                ChkBxLstCsalgyjKSH_F.Items.Add(new ListItem("F4 Egyéb szakemberek száma (megbízási és vállalkozási szerződéssel)", "F4"));

                if (SzolgalatVagyKozpont == 1)
                {
                    ChkBxLstCsalgyjKSH.Items.Add(new ListItem("1.1 A szolgálat által ellátott települések listája", "1.1"));
                    ChkBxLstCsalgyjKSH.Items.Add(new ListItem("1.2 A szolgálatnál megjelent igénybe vevő személyek száma nem és korcsoport szerint", "1.2"));
                    ChkBxLstCsalgyjKSH.Items.Add(new ListItem("1.3 A szolgáltatást igénybe vevő személyek száma gazdasági aktivitás szerint", "1.3"));

                    ChkBxLstCsalgyjKSH.Items.Add(new ListItem("1.4 A szolgáltatást igénybe vevő személyek száma legmagasabb iskolai végzettség szerint", "1.4"));
                    ChkBxLstCsalgyjKSH.Items.Add(new ListItem("1.5 A szolgáltatást igénybe vevő családok száma a család összetétele szerint", "1.5"));
                    ChkBxLstCsalgyjKSH.Items.Add(new ListItem("1.6 A szolgáltatást igénybe vevő családok száma elsődleges probléma szerint és a problémák halmozott száma", "1.6"));
                    ChkBxLstCsalgyjKSH.Items.Add(new ListItem("1.7 A szakmai tevékenységek adatai", "1.7"));
                    ChkBxLstCsalgyjKSH.Items.Add(new ListItem("1.8 Együttműködési megállapodás alapján nyújtott szociális segítőtevékenység", "1.8"));
                    ChkBxLstCsalgyjKSH.Items.Add(new ListItem("1.9 Átmeneti gondozásban részesülő gyermekek családjával végzett gondozási tevékenység", "1.9"));
                    ChkBxLstCsalgyjKSH.Items.Add(new ListItem("1.10 A prevenciós és egyéb szolgáltatások adatai", "1.10"));
                    ChkBxLstCsalgyjKSH.Items.Add(new ListItem("1.11 Az észlelő - és jelzőrendszer által küldött jelzések száma", "1.11"));
                    ChkBxLstCsalgyjKSH.Items.Add(new ListItem("1.12 Új együttműködési megállapodás alapján szociális segítő tevékenységben érintett kiskorúak (0 - 17 évesek) száma a kapcsolatfelvétel módja szerint", "1.12"));
                    ChkBxLstCsalgyjKSH.Items.Add(new ListItem("1.13 Veszélyeztetett kiskorúak(0 - 17 évesek) adatai", "1.13"));
                    ChkBxLstCsalgyjKSH.Items.Add(new ListItem("1.14 A szolgálatnál ellátott bántalmazott és elhanyagolt kiskorúak adatai", "1.14"));
                }
                else if (SzolgalatVagyKozpont == 2)
                {
                    ChkBxLstCsalgyjKSH.Items.Add(new ListItem("2.1 Központ szolgáltatásait igénybe vevő személyek száma nem és korcsoport szerint", "2.1"));
                    ChkBxLstCsalgyjKSH.Items.Add(new ListItem("2.2 Speciális szolgáltatások keretein belül végzett tevékenységek és az azokkal ellátott személyek adatai", "2.2"));
                    ChkBxLstCsalgyjKSH.Items.Add(new ListItem("2.3 Hatósági intézkedésre tett javaslatok száma", "2.3"));
                    ChkBxLstCsalgyjKSH.Items.Add(new ListItem("2.4 Hatósági intézkedésekhez kapcsolódó tevékenységek és az érintettek száma", "2.4"));
                    ChkBxLstCsalgyjKSH.Items.Add(new ListItem("2.5 Hatósági intézkedéshez kapcsolódó esetmenedzseri tevékenységben érintettek korcsoportok szerint", "2.5"));
                    ChkBxLstCsalgyjKSH.Items.Add(new ListItem("2.6 Hatósági intézkedéshez kapcsolódó esetmenedzseri tevékenységben érintettek száma települések szerint", "2.6"));
                    ChkBxLstCsalgyjKSH.Items.Add(new ListItem("2.7 A központnál ellátott bántalmazott és elhanyagolt kiskorúak adatai", "2.7"));
                    ChkBxLstCsalgyjKSH.Items.Add(new ListItem("2.8 Veszélyeztetett kiskorúak(0–17 évesek) adatai", "2.8"));
                    ChkBxLstCsalgyjKSH.Items.Add(new ListItem("2.9 Az észlelő - és jelzőrendszer által küldött jelzések száma", "2.9"));
                }

                foreach (ListItem li in ChkBxLstCsalgyjKSH_F.Items)
                {
                    li.Selected = true;
                }

                foreach (ListItem li in ChkBxLstCsalgyjKSH.Items)
                {
                    li.Selected = true;
                }
            }
        }
        protected void StartButton_Click(object sender, EventArgs e)
        {
            ErrorMsgController.Set_Show_Errors(PanelMain, true);
            Page.Validate("alapAdatok");
            if (!Page.IsValid) return;

            LblStart.Text = "  ";
            Int32 jeloiev = Int32.Parse(JelentesEveDDDB.SelectedText);
            DateTime date1 = new DateTime(jeloiev, 1, 1);
            DateTime date2 = new DateTime(jeloiev, 12, 31);
            string datumtol = date1.ToString("yyyy.MM.dd");
            string datumig = date2.ToString("yyyy.MM.dd");

            string telephelyId = "";
            string telepulesNev = "";
            int intrzemenyId = 0;

            if (TelephelyIdDDDB.SelectedValue != "0")
            {
                telephelyId = TelephelyIdDDDB.SelectedText;
            }

            if (TelephelyIdDDDB.SelectedValue != "0" && TelephelyIdDDDB.SelectedValue != "-1")
            {
                intrzemenyId = Int32.Parse(TelephelyIdDDDB.SelectedValue);
            }

            if (SzolgalatVagyKozpont == 1 && TelepulesIdDDDB.SelectedValue != "0")
            {
                telepulesNev = TelepulesIdDDDB.SelectedText;
            }

            ClsCsGyJCalcFtables CsGyJCalc = new ClsCsGyJCalcFtables(con);
            CsGyJCalc.JelentesEve = jeloiev;
            CsGyJCalc.SzolgalatVagyKozpont = SzolgalatVagyKozpont;
            CsGyJCalc.Jan01 = date1;
            CsGyJCalc.Dec31 = date2;
            CsGyJCalc.DatumTol = datumtol;
            CsGyJCalc.DatumIg = datumig;
            CsGyJCalc.TelephelyID = intrzemenyId;
            CsGyJCalc.TelepulesId = TelepulesIdDDDB.SelectedValue;
            CsGyJCalc.TelepulesNev = telepulesNev;

            CsGyJCalc.StatTableF();
            foreach (ListItem li in ChkBxLstCsalgyjKSH_F.Items)
            {
                if (li.Selected)
                {
                    StringBuilder sbDelete = new StringBuilder();
                    sbDelete.AppendLine("DELETE FROM [dbo].[CSGYJOsap] WHERE EV=" + JelentesEveDDDB.SelectedText + " AND Neve LIKE '" + li.Value + "' AND");
                    sbDelete.AppendLine(string.Format(" (TelepulesNev LIKE '{0}' OR TelepulesNev LIKE '{1}') AND SzolgalatVagyKozpont = {2} ", telephelyId.Replace("'", "''"), telepulesNev.Replace("'", "''"), SzolgalatVagyKozpont));
                    DataBaseFuncClass.ExecSQL(sbDelete.ToString(), con);

                    CsGyJCalc.CalculateF(li.Value);
                }
            }

            foreach (ListItem li in ChkBxLstCsalgyjKSH.Items)
            {
                if (li.Selected)
                {
                    StringBuilder sbDelete = new StringBuilder();
                    sbDelete.AppendLine("DELETE FROM [dbo].[CSGYJOsap] WHERE EV=" + JelentesEveDDDB.SelectedText + " AND Neve LIKE '" + li.Value + "' AND");
                    sbDelete.AppendLine(string.Format(" (TelepulesNev LIKE '{0}' OR TelepulesNev LIKE '{1}') AND SzolgalatVagyKozpont = {2} ", telephelyId.Replace("'", "''"), telepulesNev.Replace("'", "''"), SzolgalatVagyKozpont));
                    DataBaseFuncClass.ExecSQL(sbDelete.ToString(), con);

                    if (SzolgalatVagyKozpont == 1)
                    {
                        calculateSzolg(li.Value, con);
                    }
                    else if (SzolgalatVagyKozpont == 2)
                    {
                        calculateKozp(li.Value, con);
                    }

                }
            }
            LblStart.Text = " ";
        }
        protected void ListButton_Click(object sender, EventArgs e)
        {
            Page.Validate("alapAdatok");
            if (!Page.IsValid) return;

            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            ExcelPackage excelPackage = new ExcelPackage();
            excelPackage.Compatibility.IsWorksheets1Based = false; // the code counts worksheets from 0 (EPPlus 5)
            if (TIPUS == "1")
            {
                Create_Szolg_Excel(excelPackage);
            }
            else if (TIPUS == "2")
            {
                Create_Kozp_Excel(excelPackage);
            }

            Elolap_Kitolto(excelPackage);
            /* Eddigiek fogadása sql-ből */
            Fill_excel(excelPackage);

            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
            {
                string filename = (TIPUS == "1" ? "CsGyJSzolgKSH.xlsx" : "CsGyJKozpKSH.xlsx");
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=" + filename);
                excelPackage.SaveAs(memoryStream);
                memoryStream.WriteTo(Response.OutputStream);
                Response.Flush();
                Response.End();
            }
        }

        protected void ErrorsButton_Click(object sender, EventArgs e)
        {
            Int32 jeloiev = Int32.Parse(JelentesEveDDDB.SelectedText);
            DateTime date1 = new DateTime(jeloiev, 1, 1);
            DateTime date2 = new DateTime(jeloiev, 12, 31);
            string datumtol = date1.ToString("yyyy.MM.dd");
            string datumig = date2.ToString("yyyy.MM.dd");
            string telepulesNev = "";
            if (TelepulesIdDDDB.SelectedValue != "0")
            {
                telepulesNev = TelepulesIdDDDB.SelectedText;
            }
            else
            {
                return;
            }

            StatCsJErrorClass myTE = new StatCsJErrorClass(SzolgalatVagyKozpont, datumtol, datumig, telepulesNev, con);
            string[] fejlec1 = { "Név", "Anyja neve", "Születési idő", "Neme", "Gazd. akt.", "Végzettség", "Család", "Családi összetétel" };

            ExcelPackage excelPackage = new ExcelPackage();
            ExcelWorksheet workSheet1 = excelPackage.Workbook.Worksheets.Add("KSH javítandó problémák");
            workSheet1.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" KSH javítandó problémák";

            workSheet1.Column(1).Width = 30;
            workSheet1.Column(2).Width = 30;
            workSheet1.Column(3).Width = 30;
            workSheet1.Column(4).Width = 10;
            workSheet1.Column(5).Width = 17;
            workSheet1.Column(6).Width = 10;
            workSheet1.Column(7).Width = 10;
            workSheet1.Column(8).Width = 16;

            for (int i = 0; i < 8; i++)
            {
                workSheet1.Cells[1, i + 1].Value = fejlec1[i];
                workSheet1.Cells[1, i + 1].Style.Font.Bold = true;
                workSheet1.Cells[1, i + 1].Style.Font.Size = 8;
                workSheet1.Cells[1, i + 1].Style.Font.Name = "Arial";
                workSheet1.Cells[1, i + 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            }

            int j = 2;
            foreach (System.Data.DataRow row in myTE.CSGYJHibaTabla.Rows)
            {
                workSheet1.Cells[j + 1, 1].Value = row["UgyfelNeve"];
                workSheet1.Cells[j + 1, 2].Value = row["AnyjaNeve"];
                if (row["SzulIdo"] != null && row["SzulIdo"] != DBNull.Value) workSheet1.Cells[j + 1, 3].Value = ((DateTime)row["SzulIdo"]).ToShortDateString();
                workSheet1.Cells[j + 1, 4].Value = ((Int32)row["Neme"]) == 0 ? "Hiba" : " ";
                workSheet1.Cells[j + 1, 5].Value = ((Int32)row["GazdAktBesorolas"]) == 0 ? "Hiba" : " ";
                workSheet1.Cells[j + 1, 6].Value = ((Int32)row["Vegzettseg"]) == 0 ? "Hiba" : " ";
                workSheet1.Cells[j + 1, 7].Value = ((Int32)row["CsalTagID"]) == 0 ? "Hiba" : " ";
                workSheet1.Cells[j + 1, 8].Value = ((Int32)row["CsaladiOssz"]) == 0 ? "Hiba" : " ";
                j++;
            }

            //2
            ExcelWorksheet workSheet3 = excelPackage.Workbook.Worksheets.Add("KSH 1.2 tábla");
            Tabla_Kiir(2, workSheet3, myTE.Ered2Tabla);

            //3
            ExcelWorksheet workSheet4 = excelPackage.Workbook.Worksheets.Add("KSH 1.3 tábla");
            Tabla_Kiir(3, workSheet4, myTE.Ered3Tabla);

            //4
            ExcelWorksheet workSheet5 = excelPackage.Workbook.Worksheets.Add("KSH 1.4 tábla");
            Tabla_Kiir(4, workSheet5, myTE.Ered4Tabla);

            //5
            ExcelWorksheet workSheet6 = excelPackage.Workbook.Worksheets.Add("KSH 1.5 tábla");
            Tabla_Kiir(5, workSheet6, myTE.Ered5Tabla);

            //6
            ExcelWorksheet workSheet7 = excelPackage.Workbook.Worksheets.Add("KSH 1.6 tábla");
            Tabla_Kiir(6, workSheet7, myTE.Ered6Tabla);

            //8
            ExcelWorksheet workSheet9 = excelPackage.Workbook.Worksheets.Add("KSH 1.8 tábla");
            Tabla_Kiir(8, workSheet9, myTE.Ered8Tabla);


            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {

                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=KSHjavitando.xlsx");
                excelPackage.SaveAs(stream);
                stream.WriteTo(Response.OutputStream);
                Response.Flush();
                Response.End();
            }
        }

        private void Tabla_Kiir(Int32 MutTabla, ExcelWorksheet excelWorksheets, System.Data.DataTable tablacska)
        {

            string[] fejlec1 = { "Név", "Anyja neve", "Születési idő", "Neme", "Család" };
            string[] fejlec2 = { "UgyfelNeve", "AnyjaNeve", "SzulIdo", "Neme", "Csalad" };
            int[] oszlopSzelessegek = { 30, 30, 30, 10, 17 };
            for (int i = 0; i < 5; i++)
            {
                excelWorksheets.Column(i + 1).Width = oszlopSzelessegek[i];
                excelWorksheets.Cells[1, i + 1].Value = fejlec1[i];

                excelWorksheets.Cells[1, i + 1].Style.Font.Bold = true;
                excelWorksheets.Cells[1, i + 1].Style.Font.Size = 8;
                excelWorksheets.Cells[1, i + 1].Style.Font.Name = "Arial";
                excelWorksheets.Cells[1, i + 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            }

            int j = 2;
            foreach (DataRow row in tablacska.Rows)
            {
                for (int i = 0; i < 5; i++)
                {
                    excelWorksheets.Cells[j + 1, i + 1].Value = row[fejlec2[i]];
                }
                j++;
            }
        }
        private Int32 Akt_Ind()
        {
            return Convert.ToInt32(DataBaseFuncClass.RetriveOneCell(new SelectString("SELECT IntezmenyID FROM Intezmeny WHERE ModulAzon = '" + (TIPUS == "1"? "Szolgalat" : "Kozpont") + "' ORDER BY IntezmenyID", "IntezmenyID"), "IntezmenyID", con));
        }
        private void Sorszamfill(ExcelWorksheet workSheet, int alsoertek, int felsoertek, int counter)
        {
            for (int j = alsoertek; j <= felsoertek; j++)
            {
                if (counter < 10)
                {
                    workSheet.Cells[j, 1].Value = "0" + counter;
                }
                else
                {
                    workSheet.Cells[j, 1].Value = counter;
                }
                workSheet.Cells[j, 1].Style.Font.Size = 8;
                workSheet.Cells[j, 1].Style.Font.Name = "Calibri";
                workSheet.Cells[j, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                workSheet.Cells[j, 1].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                counter++;
            }
        }

        protected void ChkBxLstCsalgyjKSHSelectedChange(object sender, EventArgs e)
        {
            var list = this.ChkBxLstCsalgyjKSH.Items;
            bool selected = false;
            foreach (ListItem li in list)
            {
                if (li.Selected)
                {
                    TelepulesIdDDDB.Required = true;
                    selected = true;
                    break;
                }
            }
            if (!selected)
                TelepulesIdDDDB.Required = false;
        }
        protected void ChkBxLstCsalgyjKSH_FSelectedChange(object sender, EventArgs e)
        {
            var list = this.ChkBxLstCsalgyjKSH_F.Items;
            bool selected = false;
            foreach (ListItem li in list)
            {
                if (li.Selected)
                {
                    TelephelyIdDDDB.Required = true;
                    selected = true;
                    break;
                }
            }
            if (!selected)
                TelephelyIdDDDB.Required = false;
        }

        public void ex_ir_be(ExcelWorksheet ws, string mit, string oszlop, int sor)
        {
            Int32 oszlopindex = IExcelTechnologyConsts.getIndex(oszlop);
            ws.Cells[sor, oszlopindex].Value = mit;
        }

        // The first commit has no calculation of the service's (1.x) and centre's (2.x) tables into CSGYJOsap:
        // only the F tables are computed (ClsCsGyJCalcFtables); these leave the selected table's rows empty.
        private void calculateSzolg(string tablaNev, SqlConnection con)
        {
        }

        private void calculateKozp(string tablaNev, SqlConnection con)
        {
        }

    }
}
