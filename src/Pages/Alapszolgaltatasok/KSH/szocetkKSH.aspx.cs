/*
 * Builds the "KSH 1207 statistics" page. It recalculates the report's stored tables for a chosen
 * year, site and settlement, and exports them to an Excel workbook. Page_Load checks two database
 * prerequisites and redirects when either fails. On the first request it fills the year, site and
 * settlement dropdowns and two checkbox lists of table codes, all preselected. StartButton_Click
 * deletes the Osap1207 rows for each ticked code and then calls calculateT or calculateF for it.
 * ListButton_Click builds an EPPlus package with Create_excel and Fill_excel and streams it to the
 * browser. The small worksheet helpers set numbering, merges, borders, fills and row values, and
 * all database work goes through the per-request connection in con.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Text;
using System.Data.SqlClient;
using OfficeOpenXml.FormulaParsing.Excel.Functions.Text;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.KSH.Class;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;

namespace synoro.Pages.Alapszolgaltatasok.KSH
{
    public partial class szocetkKSH : System.Web.UI.Page
    {
        /// <summary>
        /// Set on every load by casting the page's master to IErrorMasterP.
        /// </summary>
        private IErrorMasterP MyMasterPage;
        /// <summary>
        /// Opened on every request from the "Catalog" cookie and shared by all the SQL helper calls
        /// in this page.
        /// </summary>
        private System.Data.SqlClient.SqlConnection con;
        DateTime Jan01;
        DateTime Dec31;
        DateTime EDec31;
        DateTime Dec01;
        DateTime Dec30;
        /// <summary>
        /// Static, so one value is shared by every request and user in the application domain. Each
        /// Page_Load overwrites it with the HSNyIntkod parameter, and Akt_Ind reads it.
        /// </summary>
        static string modulAzon;

        protected synoro.Pages.UserControls.ErrorMsgController ErrorMsgController;
        protected System.Web.UI.WebControls.Panel PanelMain;
        protected System.Web.UI.UpdatePanel UpdPanel2;
        protected synoro.Pages.UserControls.DropDownDataBase JelentesEveDDDB;
        protected synoro.Pages.UserControls.DropDownDataBase TelephelyIdDDDB;
        protected System.Web.UI.WebControls.CheckBoxList ChkBxLstSzocEtkKSH_F;
        protected System.Web.UI.WebControls.ImageButton ImageButtonCheck_None_F;
        protected System.Web.UI.WebControls.ImageButton ImageButtonCheck_All_F;
        protected synoro.Pages.UserControls.DropDownDataBase TelepulesIdDDDB;
        protected System.Web.UI.WebControls.CheckBoxList ChkBxLstSzocEtkKSH;
        protected System.Web.UI.WebControls.ImageButton ImageButtonCheck_None;
        protected System.Web.UI.WebControls.ImageButton ImageButtonCheck_All;
        protected System.Web.UI.UpdateProgress UpdateProgress1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.Button StartButton;
        protected System.Web.UI.WebControls.Button ListButton;

        protected void Page_Load(object sender, EventArgs e)
        {
            // If the "Catalog" cookie is absent, Request.Cookies returns null and reading Value
            // throws a NullReferenceException.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            // The HSNyIntkod database parameter holds the module identifier that selects this
            // page's institution.
            ClsGetDBParam cls = new ClsGetDBParam("HSNyIntkod");
            modulAzon = cls.Ertek;

            // tipus works as a pair of flags. It gets 1 when the module does not have exactly one
            // institution with a settlement, and 2 when no HSNYTerDijSzamMod row has a positive
            // SzamolasModja. When both checks fail, the redirect carries TIPUS=3.
            int tipus = 0;
            // Doubling single quotes keeps the value inside the SQL string literal, and a null
            // value is treated as an empty string.
            if (DataBaseFuncClass.NumOfOccurence("Intezmeny", "TelepulesID>0 AND ModulAzon='" + (cls.Ertek ?? "").Replace("'", "''") + "'", con) != 1)
            {
                tipus++;
            };
            if (DataBaseFuncClass.NumOfOccurence("HSNYTerDijSzamMod", "SzamolasModja>0", con) == 0)
            {
                tipus = tipus + 2;
            }

            // Response.Redirect with a single argument ends the response, so none of the setup
            // below runs when a prerequisite is missing.
            if (tipus > 0)
            {
                Response.Redirect("~/Pages/Alapszolgaltatasok/SzocEtk/ToltsdKi.aspx?TIPUS=" + tipus);
            }

            
            // The master page must contain a "MenuNameHolder" control; otherwise the cast yields
            // null and setting InnerText throws.
            HtmlGenericControl MenuNameT = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            MyMasterPage = (IErrorMasterP)this.Page.Master;
            MenuNameT.InnerText = "KSH 1207 statisztika";
            // The lists are filled only on the first request. View state keeps them and the user's
            // ticks across postbacks.
            if (!IsPostBack)
            {

                // The year list has one entry, with text "2021" and value "1". The queries and the
                // file name use SelectedText, the year, not the value.
                JelentesEveDDDB.FillFromArray(new string[,] { { "2021", "1" } }, true);
                JelentesEveDDDB.SelectedValue = "1";
                // The query orders by IntezmenyID, so the module's institution with the lowest id
                // comes first.
                int intezmenyID_ = Convert.ToInt32(DataBaseFuncClass.RetriveOneCell(new SelectString("SELECT IntezmenyID FROM Intezmeny WHERE ModulAzon = '" + (cls.Ertek ?? "").Replace("'", "''") + "' ORDER BY IntezmenyID", "IntezmenyID"), "IntezmenyID", con));
                StringBuilder sb1 = new StringBuilder();
                // Builds one display address per row: the name, the settlement, the district plus
                // " Ker. " (or a single space when Kerulet is NULL), then the street, its type and
                // the house number when HSzVHRSz is 0, otherwise "Hsz: " and the lot number. The
                // institution row is given TelephelyID '-1'. In the UNION that string converts to
                // int, so the institution sorts ahead of its sites.
                sb1.Append("SELECT ISNULL(I.IntezmenyNeve,'') +', ' + CT.TelepulesNev + ' ' + ISNULL(CT.Kerulet + ' Ker. ', ' ') + CASE I.HSzVHRSz WHEN 0");
                sb1.Append(" THEN CK.KozteruletNev + ' ' + CKJ.Megnevezes + ' ' + I.Hazszam");
                sb1.Append(" ELSE 'Hsz: ' + I.Helyrajziszam END AS Cim, (SELECT '-1') TelephelyID");
                sb1.Append(" FROM Intezmeny AS I");
                sb1.Append(" LEFT OUTER JOIN CimTelepules AS CT ON I.TelepulesID = CT.TelepulesID");
                sb1.Append(" LEFT OUTER JOIN CimKozterulet AS CK ON I.KozterID = CK.KozteruletID");
                sb1.Append(" LEFT OUTER JOIN CimKozterJellege AS CKJ ON I.KoztJellegeID = CKJ.KozJellegID");
                sb1.Append(String.Format(" WHERE I.IntezmenyID = {0}", intezmenyID_));
                sb1.Append(" UNION ");
                sb1.Append("SELECT ISNULL(IT.TelephelyNev,'') +', ' + CT.TelepulesNev + ' ' + ISNULL(CT.Kerulet + ' Ker. ', ' ') + CASE IT.HSzVHRSz WHEN 0");
                sb1.Append(" THEN CK.KozteruletNev + ' ' + CKJ.Megnevezes + ' ' + IT.Hazszam");
                sb1.Append(" ELSE 'Hsz: ' + IT.Helyrajziszam END AS Cim, IT.TelephelyID AS TelephelyID");
                sb1.Append(" FROM IntezmenyTelephely AS IT");
                sb1.Append(" LEFT OUTER JOIN CimTelepules AS CT ON IT.TelepulesID = CT.TelepulesID");
                sb1.Append(" LEFT OUTER JOIN CimKozterulet AS CK ON IT.KozterID = CK.KozteruletID");
                sb1.Append(" LEFT OUTER JOIN CimKozterJellege AS CKJ ON IT.KoztJellegeID = CKJ.KozJellegID");
                sb1.Append(String.Format(" WHERE IT.IntezmenyID = {0}", intezmenyID_));
                sb1.Append(" ORDER BY TelephelyID");

                TelephelyIdDDDB.FillFromDataBase(new SelectString(sb1.ToString(), "TelephelyID"), false, false);
                // The settlement list depends on the selected site and year, so it is filled only
                // after the site dropdown has a selection.
                FillTelepulesIdDDDB();


                // The item values "1." to "9." serve as the Neve key in the Osap1207 delete and
                // are passed to calculateT.
                ChkBxLstSzocEtkKSH.Items.Add(new ListItem("1. Szociális alapszolgáltatásban részesítettek adatai", "1."));
                ChkBxLstSzocEtkKSH.Items.Add(new ListItem("2. Házi segítségnyújtásban részesülők száma gondozási szükséglet szerint", "2."));
                ChkBxLstSzocEtkKSH.Items.Add(new ListItem("3. A nappali ellátásban működő férőhelyek alakulása", "3."));
                ChkBxLstSzocEtkKSH.Items.Add(new ListItem("4. Nappali ellátásban részesítettek adatai", "4."));
                ChkBxLstSzocEtkKSH.Items.Add(new ListItem("5. Házi segítségnyújtás keretében foglalkoztatott egyéb munkavállalók száma az év folyamán", "5."));
                ChkBxLstSzocEtkKSH.Items.Add(new ListItem("6. A szociális alapszolgáltatás és nappali ellátás költségvetési adatai", "6."));
                ChkBxLstSzocEtkKSH.Items.Add(new ListItem("7. A hajléktalanellátás és a népkonyha adatai", "7."));
                ChkBxLstSzocEtkKSH.Items.Add(new ListItem("8. Egyéb szociális alapszolgáltatások adatai", "8."));
                ChkBxLstSzocEtkKSH.Items.Add(new ListItem("9. Az ellátottak közül fejlesztő foglalkoztatásban részesülők", "9."));


                // The item values "F1.1" to "F4" serve as the Neve key and are passed to
                // calculateF.
                ChkBxLstSzocEtkKSH_F.Items.Add(new ListItem("F1.1 Teljes munkaidőben alkalmazásban állók létszáma december 31-én", "F1.1"));
                ChkBxLstSzocEtkKSH_F.Items.Add(new ListItem("F1.2 Részmunkaidőben alkalmazásban állók egyenértékes létszáma december 31-én", "F1.2"));
                ChkBxLstSzocEtkKSH_F.Items.Add(new ListItem("F2 Egyéb munkakörökben dolgozó személyek száma december 31-én", "F2"));
                ChkBxLstSzocEtkKSH_F.Items.Add(new ListItem("F3 Egyéb, állományba nem tartozó munkavállalók száma tárgyév folyamán összesen ", "F3"));
                ChkBxLstSzocEtkKSH_F.Items.Add(new ListItem("F4 Egyéb szakemberek száma (megbízási és vállalkozási szerződéssel) december 31-én (fő)", "F4"));


                foreach (ListItem item in ChkBxLstSzocEtkKSH.Items)
                {
                    item.Selected = true;
                }

                foreach (ListItem item in ChkBxLstSzocEtkKSH_F.Items)
                {
                    item.Selected = true;
                }
            }
            // "Iframe" must be present and numeric once "M" is removed. A missing value throws
            // NullReferenceException and non-digits throw FormatException. For example, "M1217"
            // gives 1217 and the HSNYSzukGrid class, 1308 gives SzEtkCollPanel, and any other
            // number keeps the panel's default class.
            int iframe = Convert.ToInt32(Request.QueryString["Iframe"].ToString().Replace("M", ""));
            if (iframe == 1217)
            {
                PanelMain.CssClass = "HSNYSzukGrid";
            }
            if (iframe == 1308)
            {
                PanelMain.CssClass = "SzEtkCollPanel";
            }
            // Event handlers are not kept across postbacks, so they are attached on every load;
            // without this, changing the site or year would not refresh the settlements.
            TelephelyIdDDDB.SelectedIndexChanged += TelephelyIdDDDB_SelectedIndexChanged;
            JelentesEveDDDB.SelectedIndexChanged += JelentesEveDDDB_SelectedIndexChanged;
        }
        void TelephelyIdDDDB_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillTelepulesIdDDDB();
        }
        void JelentesEveDDDB_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillTelepulesIdDDDB();
        }
        /// <summary>
        /// Lists the settlements of clients' primary addresses (Elsodleges = 1) from non-voided
        /// (Rontott = 0) meal and HSNY admissions at the selected site whose entitlement covers the
        /// report year. Site values "0" and "-1", the institution row, both become 0. The
        /// dropdown's value column is the settlement name, not its numeric id.
        /// </summary>
        void FillTelepulesIdDDDB()
        {
            int i = 0;
            if (TelephelyIdDDDB.SelectedValue != "0" && TelephelyIdDDDB.SelectedValue != "-1")
            {
                i = int.Parse(TelephelyIdDDDB.SelectedValue);
            }
            StringBuilder sb1 = new StringBuilder();
            sb1.Append("SELECT DISTINCT CT.TelepulesNev TelepulesNev, CT.TelepulesNev TelepulesID FROM CimTelepules AS CT ");
            sb1.Append("WHERE TelepulesID IN ( SELECT CT.TelepulesID FROM EtkezFelvetel F ");
            sb1.Append(" LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID = F.UgyfelID");
            sb1.Append(" LEFT OUTER JOIN SzeUgyfelCim AS C ON C.UgyfelID = F.UgyfelID AND C.Elsodleges = 1");
            sb1.Append(" LEFT OUTER JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            // An open-ended entitlement counts up to the year 2990. For example, a start in 2019
            // with a NULL end matches 2021 because 2021 is between 2019 and 2990, while an end in
            // 2020 does not match.
            sb1.Append(" WHERE F.Rontott = 0 AND " + JelentesEveDDDB.SelectedText + " BETWEEN YEAR(F.JogosultsagKezd) AND ISNULL(YEAR(F.JogosultsagVege), 2990)");
            sb1.Append(String.Format(" AND F.TelephelyID = {0}", i));
            sb1.Append(" UNION SELECT CT.TelepulesID FROM HSNYFelvetel F");
            sb1.Append(" LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID = F.UgyfelID");
            sb1.Append(" LEFT OUTER JOIN SzeUgyfelCim AS C ON C.UgyfelID = F.UgyfelID AND C.Elsodleges = 1");
            sb1.Append(" LEFT OUTER JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            sb1.Append(" WHERE F.Rontott = 0 AND " + JelentesEveDDDB.SelectedText + " BETWEEN YEAR(F.JogosultsagKezd) AND ISNULL(YEAR(F.JogosultsagVege), 2990)");
            sb1.Append(String.Format(" AND F.TelephelyID = {0}", i));
            sb1.Append(" ) ORDER BY TelepulesNev");
            TelepulesIdDDDB.FillFromDataBase(new SelectString(sb1.ToString(), "TelepulesID"), true, false);
            TelepulesIdDDDB.Enabled = true;
        }
        /// <summary>
        /// Runs the same institution query as Page_Load, but with the static modulAzon, so it
        /// reflects the value set by the most recent page load.
        /// </summary>
        int Akt_Ind()
        {
            return Convert.ToInt32(DataBaseFuncClass.RetriveOneCell(new SelectString("SELECT IntezmenyID FROM Intezmeny WHERE ModulAzon = '" + (modulAzon ?? "").Replace("'", "''") + "' ORDER BY IntezmenyID", "IntezmenyID"), "IntezmenyID", con));
        }

        /// <summary>
        /// The settlement dropdown becomes required as soon as one main table is ticked. The method
        /// returns at the first ticked item and clears the requirement only when none is ticked.
        /// </summary>
        protected void ChkBxLstSzocEtkKSHSelectedChange(object sender, EventArgs e)
        {
            foreach (ListItem item in ChkBxLstSzocEtkKSH.Items)
            {
                if (item.Selected)
                {
                    TelepulesIdDDDB.Required = true;
                    return;
                }
            }
            TelepulesIdDDDB.Required = false;
        }
        /// <summary>
        /// Same rule as the main list, but the F tables tie the requirement to the site dropdown.
        /// </summary>
        protected void ChkBxLstSzocEtkKSH_FSelectedChange(object sender, EventArgs e)
        {
            foreach (ListItem item in ChkBxLstSzocEtkKSH_F.Items)
            {
                if (item.Selected)
                {
                    TelephelyIdDDDB.Required = true;
                    return;
                }
            }
            TelephelyIdDDDB.Required = false;
        }
        /// <summary>
        /// Writes consecutive row numbers into column 1 for rows alsoertek to felsoertek, starting
        /// at counter. Numbers below 10 are written as zero-padded text and the rest as numbers.
        /// For example, rows 5 to 7 with counter 8 get "08", "09" and 10.
        /// </summary>
        void Sorszamfill(ExcelWorksheet workSheet, int alsoertek, int felsoertek, int counter)
        {
            for (int i = alsoertek; i <= felsoertek; i++)
            {
                if (counter < 10)
                {
                    workSheet.Cells[i, 1].Value = "0" + counter.ToString();
                }
                else
                {
                    workSheet.Cells[i, 1].Value = counter;
                }
                workSheet.Cells[i, 1].Style.Font.Size = 8;
                workSheet.Cells[i, 1].Style.Font.Name = "Times New Roman";
                workSheet.Cells[i, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                workSheet.Cells[i, 1].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                counter++;

            }
        }
        /// <summary>
        /// EPPlus ranges are 1-based row and column pairs. The using block disposes the range
        /// object only, and the merge stays on the sheet.
        /// </summary>
        void cellmerge(ExcelWorksheet workSheet, int sorkezdo, int oszlopkezdo, int sorvege, int oszlopvege)
        {
            using (ExcelRange Rng = workSheet.Cells[sorkezdo, oszlopkezdo, sorvege, oszlopvege])
            {
                Rng.Merge = true;
            }
        }
        /// <summary>
        /// Draws a thin border and turns on wrapping for every cell from (1,1) to (sor, oszlop).
        /// fullbordernew does the same from a given start row and column.
        /// </summary>
        void fullborder(ExcelWorksheet workSheet, int sor, int oszlop)
        {
            for (int i = 1; i <= sor; ++i)
            {
                for (int j = 1; j <= oszlop; ++j)
                {
                    workSheet.Cells[i, j].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    workSheet.Cells[i, j].Style.WrapText = true;
                }
            }
        }
        void fullbordernew(ExcelWorksheet workSheet, int sorkezdo, int sor, int oszlopkezdo, int oszlop)
        {
            for (int i = sorkezdo; i <= sor; ++i)
            {
                for (int j = oszlopkezdo; j <= oszlop; ++j)
                {
                    workSheet.Cells[i, j].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    workSheet.Cells[i, j].Style.WrapText = true;
                }
            }
        }
        /// <summary>
        /// Applies a solid #ffff99 fill over the rectangle. greycells below is identical except
        /// that it uses #a8a8a8.
        /// </summary>
        void yellowcells(ExcelWorksheet workSheet, int sorkezdo, int oszlopkezdo, int sorvege, int oszlopvege)
        {
            using (ExcelRange Rng = workSheet.Cells[sorkezdo, oszlopkezdo, sorvege, oszlopvege])
            {
                System.Drawing.Color colFromHex = System.Drawing.ColorTranslator.FromHtml("#ffff99");
                Rng.Style.Fill.PatternType = ExcelFillStyle.Solid;
                Rng.Style.Fill.BackgroundColor.SetColor(colFromHex);
            }
        }
        void greycells(ExcelWorksheet workSheet, int sorkezdo, int oszlopkezdo, int sorvege, int oszlopvege)
        {
            using (ExcelRange Rng = workSheet.Cells[sorkezdo, oszlopkezdo, sorvege, oszlopvege])
            {
                System.Drawing.Color colFromHex = System.Drawing.ColorTranslator.FromHtml("#a8a8a8");
                Rng.Style.Fill.PatternType = ExcelFillStyle.Solid;
                Rng.Style.Fill.BackgroundColor.SetColor(colFromHex);
            }
        }
        /// <summary>
        /// Writes the DataRow columns named text + "b" to text + "f" into five adjacent cells
        /// starting at (x, y), advancing y, in 8-point centered text. For example, text "01" reads
        /// "01b" to "01f". A missing column throws, and y is a copy, so the caller's value does not
        /// change.
        /// </summary>
        void Fill_Table1(ExcelWorksheet workSheet, int x, int y, System.Data.DataRow sor, string text)
        {
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(workSheet, x, y, sor[text + "b"].ToString(), false, 8);
            y++;
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(workSheet, x, y, sor[text + "c"].ToString(), false, 8);
            y++;
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(workSheet, x, y, sor[text + "d"].ToString(), false, 8);
            y++;
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(workSheet, x, y, sor[text + "e"].ToString(), false, 8);
            y++;
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(workSheet, x, y, sor[text + "f"].ToString(), false, 8);
            y++;
        }

        /// <summary>
        /// Same as Fill_Table1, but reads suffixes "b" to "h" into seven cells.
        /// </summary>
        void Fill_Table2(ExcelWorksheet workSheet, int x, int y, System.Data.DataRow sor, string text)
        {
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(workSheet, x, y, sor[text + "b"].ToString(), false, 8);
            y++;
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(workSheet, x, y, sor[text + "c"].ToString(), false, 8);
            y++;
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(workSheet, x, y, sor[text + "d"].ToString(), false, 8);
            y++;
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(workSheet, x, y, sor[text + "e"].ToString(), false, 8);
            y++;
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(workSheet, x, y, sor[text + "f"].ToString(), false, 8);
            y++;
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(workSheet, x, y, sor[text + "g"].ToString(), false, 8);
            y++;
            CsaladEsGyermekjolet.Class.ExcelExportClass.CellTextCenter(workSheet, x, y, sor[text + "h"].ToString(), false, 8);
            y++;
        }

        /// <summary>
        /// Ticking every main table always makes the settlement required, matching
        /// ChkBxLstSzocEtkKSHSelectedChange. CheckNone_Click clears both.
        /// </summary>
        protected void CheckAll_Click(object sender, ImageClickEventArgs e)
        {
            foreach (ListItem item in ChkBxLstSzocEtkKSH.Items)
            {
                item.Selected = (true);
            }
            TelepulesIdDDDB.Required = true;
        }
        protected void CheckNone_Click(object sender, ImageClickEventArgs e)
        {
            ChkBxLstSzocEtkKSH.ClearSelection();
            TelepulesIdDDDB.Required = false;
        }
        /// <summary>
        /// The F-list counterparts set or clear the requirement on the site dropdown.
        /// </summary>
        protected void CheckAll_Click_F(object sender, ImageClickEventArgs e)
        {
            foreach (ListItem item in ChkBxLstSzocEtkKSH_F.Items)
            {
                item.Selected = (true);
            }
            TelephelyIdDDDB.Required = true;
        }
        protected void CheckNone_Click_F(object sender, ImageClickEventArgs e)
        {
            ChkBxLstSzocEtkKSH_F.ClearSelection();
            TelephelyIdDDDB.Required = false;
        }

        protected void StartButton_Click(object sender, EventArgs e)
        {
            // Errors are shown inside PanelMain, and validation covers only the "alapAdatok"
            // group. An invalid page stops here before any delete runs.
            ErrorMsgController.Set_Show_Errors(PanelMain, true);
            this.Page.Validate("alapAdatok");
            if (!Page.IsValid)
            {
                return;
            }

            int jelentesEve = int.Parse(JelentesEveDDDB.SelectedText);
            DateTime datuma = new DateTime(jelentesEve, 1, 1);
            DateTime datumv = new DateTime(jelentesEve, 12, 31);
            datuma.ToString("yyyy.MM.dd");
            datumv.ToString("yyyy.MM.dd");
            int telefelyId = 0;
            string SzukitesTelepules = "";

            // As in FillTelepulesIdDDDB, "0" and "-1" both map to site 0, so the institution row
            // and a blank choice store results under TelephelyID 0.
            if (TelephelyIdDDDB.SelectedValue != "0" && TelephelyIdDDDB.SelectedValue != "-1")
            {
                telefelyId = int.Parse(TelephelyIdDDDB.SelectedValue);
            }

            // "0" means no settlement was chosen, which leaves an empty name. The settlement's
            // text is its name, as in FillTelepulesIdDDDB.
            if (TelepulesIdDDDB.SelectedValue != "0")
            {
                SzukitesTelepules = TelepulesIdDDDB.SelectedText;
            }

            // calculateF runs with "E" once on every start, whether or not any F table is ticked.
            calculateF("E", con);
            foreach (ListItem item in ChkBxLstSzocEtkKSH.Items)
            {
                if (item.Selected)
                {
                    StringBuilder sb = new StringBuilder();
                    // Existing rows for this year, settlement, site and table code are deleted
                    // before recalculation so that reruns do not stack results. With no settlement
                    // chosen, the pattern is '' and matches only rows whose TelepulesNev is empty.
                    sb.AppendLine(string.Format("DELETE FROM [dbo].[Osap1207] WHERE EV={0} AND TelepulesNev LIKE '{1}' AND TelephelyID = {2}  AND Neve LIKE '{3}'", JelentesEveDDDB.SelectedText, (SzukitesTelepules ?? "").Replace("'", "''"), telefelyId, item.Value));
                    DataBaseFuncClass.ExecSQL(sb.ToString(), con);
                    calculateT(item.Value, con);
                }
            }
            // Same delete-then-calculate sequence for each ticked F table, using calculateF.
            foreach (ListItem item in ChkBxLstSzocEtkKSH_F.Items)
            {
                if (item.Selected)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(string.Format("DELETE FROM [dbo].[Osap1207] WHERE EV={0} AND TelepulesNev LIKE '{1}' AND TelephelyID = {2}  AND Neve LIKE '{3}'", JelentesEveDDDB.SelectedText, (SzukitesTelepules ?? "").Replace("'", "''"), telefelyId, item.Value));
                    DataBaseFuncClass.ExecSQL(sb.ToString(), con);
                    calculateF(item.Value, con);
                }
            }
        }


        protected void ListButton_Click(object sender, EventArgs e)
        {
            ErrorMsgController.Set_Show_Errors(PanelMain, true);
            this.Page.Validate("alapAdatok");
            if (!Page.IsValid)
            {
                return;
            }


            // The connection is fetched again from the cookie before the export helpers use it.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            // Initialize a new Excel Package

            var excelPackage = new ExcelPackage();
            excelPackage.Compatibility.IsWorksheets1Based = false; // the code counts worksheets from 0 (EPPlus 5)
            // Both helpers receive the same package, and Fill_excel runs only after Create_excel.
            Create_excel(excelPackage);
            Fill_excel(excelPackage);

            using (var memoryStream = new System.IO.MemoryStream())
            {
                // The name carries the report year, for example KSH1207_2021.xlsx.
                string filename = string.Format("KSH1207_{0}.xlsx", int.Parse(JelentesEveDDDB.SelectedText));

                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                // The attachment disposition makes the browser download the workbook rather than
                // display it.
                Response.AddHeader("content-disposition", "attachment;  filename=" + filename);
                excelPackage.SaveAs(memoryStream);
                memoryStream.WriteTo(Response.OutputStream);
                Response.Flush();
                // Response.End throws ThreadAbortException after flushing. The using block still
                // disposes the memory stream as the exception unwinds.
                Response.End();
            }
        }
    }
}
