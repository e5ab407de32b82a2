/*
 * Builds an Excel report of signalling-system records for a chosen date range, optionally filtered
 * by signaller type and sorted by a chosen column. Page_Load reads the Iframe query value to pick
 * between variant 1 and variant 2. That choice later drives the identifier column, a SQL filter
 * and the titles. ListButton_Click validates the inputs, assembles the SQL as text and loads it
 * into a DataTable. It then writes a title block plus one four-row block per record through
 * fillCellData and the cell helpers, and streams the workbook back as a download.
 */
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
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Listak
{
    public partial class JelzorendszLst : System.Web.UI.Page
    {
        string UniqCode = "U0";
        IErrorMasterP MyMasterPage;
        /// <summary>
        /// Default title, overwritten in Page_Load for the two known Iframe values; it becomes both
        /// the menu caption and the worksheet name.
        /// </summary>
        string ListTypeStr = "Észlelő -és jelzőrendszer jelzései";

        /// <summary>
        /// Stays 0 unless Page_Load sets it to 1 or 2. It is written into the SQL WHERE clause,
        /// chooses which identifier column is selected, and picks the first title line of the
        /// sheet.
        /// </summary>
        int SzolgalatVagyKozpont;

        /// <summary>
        /// On the first, non-postback request the current session is abandoned before the page is
        /// built; postbacks keep their session.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Session.Abandon();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The master page must implement IErrorMasterP, otherwise this cast throws
            // InvalidCastException.
            MyMasterPage = (IErrorMasterP)Page.Master;
            // Every "M" is stripped before conversion, so "M161812" becomes 161812. A missing
            // parameter fails on ToString, and non-numeric text makes Convert.ToInt32 throw.
            int Iframe = Convert.ToInt32(Request.QueryString["Iframe"].ToString().Replace("M", ""));
            if (Iframe == 161812)//Split Szolgálat
            {
                SzolgalatVagyKozpont = 1;
                ListTypeStr = "Észlelő -és jelzőrendszer jelzései szolgálat";
            }
            else if (Iframe == 111612)//Split Központ
            {
                SzolgalatVagyKozpont = 2;
                ListTypeStr = "Észlelő -és jelzőrendszer jelzései központ";
            }

            // Master page betöltés:
            ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText =
                "Család és gyermekjólét/Kimutatások/" + ListTypeStr;

            if (!IsPostBack)
            {
                // Active rows of CsGyTJelzorendszer are merged with two fixed entries, -1 and -2.
                // ListButton_Click maps these to JelzoRTipusa 3 and 1 instead of a table ID.
                TipusIdDDDB.FillFromDataBase(new SelectString("SELECT Megnevezes, ID FROM CsGyTJelzorendszer WHERE Aktiv=1 UNION SELECT 'anoním jelzés','-1'\r\n                    UNION SELECT 'magánszemély','-2' ORDER BY Megnevezes", "ID"), true, false);
                // The values 1 to 4 are indexes into RendezesMezo in ListButton_Click, e.g.
                // "Jelzés dátuma" with value 2 sorts by JelzIdopontja.
                RendezesDDDB.FillFromArray(new string[,] { { "Ellátott neve", "1" }, { "Jelzés dátuma", "2" }, { "Jelzőrendszer típusa", "3" }, { "Jelzőrendszer neve", "4" } }, true);

            }
        }



        protected void ListButton_Click(object sender, EventArgs e)
        {
            JelzesIdoszakRange.Set_Show_Errors(true);
            TipusIdDDDB.Set_Show_Errors(true);
            RendezesDDDB.Set_Show_Errors(true);
            Page.Validate("alapAdatok");
            if (!Page.IsValid)
            {
                return;
            }

            // This is a string comparison, so it matches chronological order only when both texts
            // share the same year-first, zero-padded format.
            if (JelzesIdoszakRange.TolText.CompareTo(JelzesIdoszakRange.IgText) > 0)
            {
                MyMasterPage.SetErrorMessage("A 'Lekérdezés időszak kezdete' nem lehet nagyobb mint a 'Lekérdezés időszak vége'!");
                return;
            }

            // The Catalog cookie selects which database the connection points to.
            SqlConnection EgyebDBConnection = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            // A trailing dot in a yyyy.MM.dd. style text is removed so the value can go straight
            // into the BETWEEN literal.
            string Tol = JelzesIdoszakRange.TolText.TrimEnd('.');
            string Ig = JelzesIdoszakRange.IgText.TrimEnd('.');
            string TipusID = "0";
            string RendIrany = CBRendIrany.Checked ? "ASC" : "DESC";
            // Index 0 is a placeholder matching dropdown value "0", which means no ORDER BY is
            // added.
            string[] RendezesMezo = { "", "EllatottNeve", "JelzIdopontja", "JTipID", "Jelzo2Adatai" };
            int Rerun = 0;

            int TipusSzam;
            // A real type ID or -1/-2 sets Rerun to 1. With "0" or non-numeric text, TipusID stays
            // "0" and Rerun stays 0, so all three type conditions below are true.
            if (TipusIdDDDB.SelectedValue != "0" && int.TryParse(TipusIdDDDB.SelectedValue, out TipusSzam))
            {
                TipusID = TipusIdDDDB.SelectedValue;
                Rerun = 1;
            }

            // Összeállítom a lekérdező SELECT-et a Listanak

            System.Text.StringBuilder SQL_ComString = new System.Text.StringBuilder();

            // JelzoRTipusa 1, 2 and 3 become private person, the legal entity's type name (or free
            // text), and anonymous. Style 102 formats the date as yyyy.mm.dd.
            SQL_ComString.AppendLine(@"SELECT * FROM (SELECT J.JelzesID,CONVERT(VARCHAR(10), J.Jelzidopontja, 102) AS Jelzidopontja
                ,CASE J.JelzoRTipusa WHEN 1 THEN 'Magánszemély' WHEN 2 THEN ISNULL(JTip.Megnevezes,JrlzoTipusaText) WHEN 3 THEN 'Anoním jelzés' END AS JelzorendszerTipus,");
            // For type 2, each contact part is added only when not NULL because ISNULL wraps every
            // ", "+value. If JJ.Nev is NULL, the whole chain is NULL and JelzoLeiras is shown
            // instead.
            SQL_ComString.AppendLine(@"U.UgyfelNev AS EllatottNeve,FN.NaploSorszam,J.JelzTart, JTip.ID AS JTipID
                ,(CASE J.JelzoRTipusa WHEN 1 THEN JelzoAdatai WHEN 2 THEN 
                ISNULL(JJ.Nev +ISNULL(', '+JJ.KontaktSzemelyTelSzam,'')+
                ISNULL(', '+JJ.KontaktSzemelyEmail,'')+ISNULL(' '+JJT.Cim,'')
                ,JelzoLeiras) WHEN 3 THEN 'Anoním jelzés' END) AS Jelzo2Adatai,");

            // The identifier is the last select-list item, so it carries no trailing comma.
            if (SzolgalatVagyKozpont == 1)
            {
                SQL_ComString.AppendLine(@"U.EgyeniAzonosito AS Azonosito ");
            }
            else if (SzolgalatVagyKozpont == 2)
            {
                SQL_ComString.AppendLine(@"U.EgyeniAzonosito2 AS Azonosito ");
            }
            // All joins are LEFT, but the later FN.Rontott = 0 test drops signals without a
            // matching log row, because NULL = 0 is not true.
            SQL_ComString.AppendLine(" FROM CsGyJJelzorJelz AS J");
            SQL_ComString.AppendLine(" LEFT OUTER JOIN CsGyJForgNaplo AS FN ON J.NaploID = FN.NaploID");
            SQL_ComString.AppendLine(" LEFT OUTER JOIN UgyfelViewCsGyJ AS JU ON J.MaganSzemID = JU.UgyfelID");
            SQL_ComString.AppendLine(" LEFT OUTER JOIN JogiSzemely AS JJ ON J.JogiSzemID = JJ.JogiSzemelyID");
            SQL_ComString.AppendLine(" LEFT OUTER JOIN JogiSzemelyTelephelyView AS JJT ON JJT.JogiSzemelyID = JJ.JogiSzemelyID");
            SQL_ComString.AppendLine(" LEFT OUTER JOIN CsGyTJelzorendszer AS JTip ON JJ.TipusID = JTip.ID");
            SQL_ComString.AppendLine(" LEFT OUTER JOIN UgyfelViewCsGyJ AS U ON FN.UgyfelID = U.UgyfelID");
            SQL_ComString.AppendLine(" LEFT OUTER JOIN SzeUgyfelCim AS UC ON U.UgyfelID = UC.UgyfelID AND UC.Elsodleges = 1 AND UC.Rontott = 0");
            SQL_ComString.AppendLine(" LEFT OUTER JOIN CimTelepules AS CT ON UC.TelepulesID = CT.TelepulesID");
            SQL_ComString.AppendLine(" LEFT OUTER JOIN CimKozterulet AS CU ON UC.KozterID = CU.KozteruletID");
            SQL_ComString.AppendLine(" LEFT OUTER JOIN CimKozterJellege AS CKJ ON UC.KoztJellegeID = CKJ.KozJellegID");
            SQL_ComString.AppendLine(@" WHERE ");

            // BETWEEN includes both ends, and embedded quotes are doubled before the values are
            // placed in the literal.
            SQL_ComString.AppendLine(@" J.JelzIdopontja BETWEEN '" + Tol.Replace("'", "''") + "' AND '" + Ig.Replace("'", "''") + "' ");
            SQL_ComString.AppendLine(string.Format(@" AND SzolgalatVagyKozpont = {0} AND J.Rontott = 0 AND FN.Rontott = 0", SzolgalatVagyKozpont));
            // Jelzésrendszer típusa HA egy típusra szűrök
            SQL_ComString.AppendLine(string.Format(@" AND ({0} = 0 OR ('{1}' <> '-1' OR J.JelzoRTipusa = 3))", Rerun, TipusID));
            SQL_ComString.AppendLine(string.Format(@" AND ({0} = 0 OR ('{1}' <> '-2' OR J.JelzoRTipusa = 1))", Rerun, TipusID));
            // With TipusID -1, the first condition requires JelzoRTipusa 3 and the other two pass.
            // With TipusID 5, the first two pass and this one requires JTip.ID = 5.
            SQL_ComString.AppendLine(string.Format(@" AND ({0} = 0 OR ('{1}' = '-1' OR '{2}' = '-2' OR JTip.ID = {3}))", Rerun, TipusID, TipusID, TipusID));

            // The inner query is wrapped as AA so the outer ORDER BY works on its aliased columns.
            SQL_ComString.AppendLine(@" ) AS AA");

            if (RendezesDDDB.SelectedValue != "0")
            {
                // E.g. dropdown value 3 with the box unchecked appends "ORDER BY JTipID DESC".
                SQL_ComString.AppendLine(" ORDER BY " + RendezesMezo[Int32.Parse(RendezesDDDB.SelectedValue)] + " " + RendIrany);
            }

            // Összeállítom a SelectString-et a Listához
            EgyebDBConnection = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            SqlDataSource SqlDataSource2 = new SqlDataSource();
            SqlDataSource2.SelectCommand = SQL_ComString.ToString();
            SqlDataSource2.ConnectionString = EgyebDBConnection.ConnectionString;

            // This DataTable is the only source for the sheet rows; each DataRow becomes one
            // block.
            DataTable dt = DataBaseFuncClass.RetriveWholeTable(SQL_ComString.ToString(), EgyebDBConnection);




            ExcelPackage excelPackage = new ExcelPackage();
            ExcelWorksheet workSheet = excelPackage.Workbook.Worksheets.Add(ListTypeStr);

            // Header codes set size 12, underline and the Arial bold font; the first-page header
            // is blanked.
            workSheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" Jelzőrendszerek jelzései";
            workSheet.HeaderFooter.FirstHeader.CenteredText = "";

            // Worksheet rows and columns are 1-based; rowIndex always holds the next row to write.
            int rowIndex = 1;

            // fejléc
            string szolgKozp = "szolgálat";
            // Any value other than 2 keeps the "szolgálat" title.
            if (SzolgalatVagyKozpont == 2) // 2 - központ
            {
                szolgKozp = "központ";
            }
            // Title rows are merged across columns 1 to 7, matching the seven data columns.
            cellmerge(workSheet, rowIndex, 1, rowIndex, 7);
            workSheet.Row(rowIndex).Height = 25;
            CellTextCenter(workSheet, rowIndex++, 1, "Család- és gyermekjóléti " + szolgKozp, 16, "Arial", true);

            cellmerge(workSheet, rowIndex, 1, rowIndex, 7);
            workSheet.Row(rowIndex).Height = 25;
            CellTextCenter(workSheet, rowIndex++, 1, "Jelzőrendszerek jelzései", 16, "Arial", true);

            cellmerge(workSheet, rowIndex, 1, rowIndex, 7);
            CellTextCenter(workSheet, rowIndex++, 1, Tol + " naptól - " + Ig + " napig", 11, "Arial");

            // Skips one blank row: titles use rows 1 to 3, so the first record block starts at row
            // 5.
            rowIndex++;

            // The thick outline covers only the two bold title rows; the date-range row stays
            // outside.
            using (var fejlec = workSheet.Cells[1, 1, 2, 7])
            {
                fejlec.Style.Border.BorderAround(ExcelBorderStyle.Thick);
            }


            //
            // adatok feltöltése
            //
            int count = 1;
            // Each record takes four rows, so record n starts at row 5+4(n-1), e.g. the third
            // record uses rows 13 to 16. An empty table yields only the titles.
            foreach (DataRow row in dt.Rows)
            {
                rowIndex = fillCellData(workSheet, rowIndex, row, "", count++);
            }

            ///Creates the file stream in memory rather then in File system
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // Content type and attachment header must be set before the package bytes are
                // written to the output stream.
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=JelzoJelzes.xlsx");

                excelPackage.SaveAs(memoryStream);
                memoryStream.WriteTo(Response.OutputStream);
                Response.Flush();
                // Response.End stops the request after the flush, so no page markup follows the
                // file.
                Response.End();
            }
        }

        /// <summary>
        /// Writes the seven captions on rowIndex and the content caption on the next row, then
        /// returns the row after both.
        /// </summary>
        int fillCellHeader(ExcelWorksheet workSheet, int rowIndex, string formatStr)
        {
            CellTextCenter(workSheet, rowIndex, 1, "Sorszám", 11, "Times New Roman");
            workSheet.Column(1).Width = 15;
            CellTextCenter(workSheet, rowIndex, 2, "Ellátott neve", 11, "Times New Roman");
            CellTextCenter(workSheet, rowIndex, 3, "Azonosító", 11, "Times New Roman");
            CellTextCenter(workSheet, rowIndex, 4, "Forg.napló sorszáma", 11, "Times New Roman");
            CellTextCenter(workSheet, rowIndex, 5, "Jelzőrendszer típusa", 11, "Times New Roman");
            CellTextCenter(workSheet, rowIndex, 6, "Jelzőrendszer neve/Elérhetősége", 11, "Times New Roman");
            CellTextCenter(workSheet, rowIndex, 7, "Jelzés dátuma", 11, "Times New Roman");
            CellTextCenter(workSheet, rowIndex + 1, 1, "Jelzés tartalma", 11, "Times New Roman");
            return rowIndex + 2;
        }

        /// <summary>
        /// Lays out one four-row block: captions, values, a merged content caption and the merged
        /// content text. Column widths are reapplied on every call, and the return value is the
        /// next free row.
        /// </summary>
        int fillCellData(ExcelWorksheet workSheet, int rowIndex, DataRow row, string formatStr, int count)
        {
            CellTextCenter(workSheet, rowIndex, 1, "Sorszám:", 11, "Times New Roman");
            workSheet.Column(1).Width = 9;
            CellTextCenter(workSheet, rowIndex, 2, "Ellátott neve:", 11, "Times New Roman");
            workSheet.Column(2).Width = 20;
            CellTextCenter(workSheet, rowIndex, 3, "Azonosító:", 11, "Times New Roman");
            workSheet.Column(3).Width = 12;
            CellTextCenter(workSheet, rowIndex, 4, "Forg.napló sorszáma:", 11, "Times New Roman");
            workSheet.Column(4).Width = 12;
            CellTextCenter(workSheet, rowIndex, 5, "Jelzőrendszer típusa:", 11, "Times New Roman");
            workSheet.Column(5).Width = 20;
            CellTextCenter(workSheet, rowIndex, 6, "Jelzőrendszer neve/Elérhetősége:", 11, "Times New Roman");
            workSheet.Column(6).Width = 35;
            CellTextCenter(workSheet, rowIndex, 7, "Jelzés dátuma:", 11, "Times New Roman");
            workSheet.Column(7).Width = 15;

            // The value row is taller so wrapped contact details fit.
            workSheet.Row(rowIndex + 1).Height = 35;

            CellTextCenter(workSheet, rowIndex + 1, 1, count.ToString());
            CellTextCenter(workSheet, rowIndex + 1, 2, row["EllatottNeve"].ToString());
            CellTextCenter(workSheet, rowIndex + 1, 3, row["Azonosito"].ToString());
            CellTextCenter(workSheet, rowIndex + 1, 4, row["NaploSorszam"].ToString());
            CellTextCenter(workSheet, rowIndex + 1, 5, row["JelzorendszerTipus"].ToString());
            CellTextCenter(workSheet, rowIndex + 1, 6, row["Jelzo2Adatai"].ToString());
            CellTextCenter(workSheet, rowIndex + 1, 7, row["Jelzidopontja"].ToString());
            CellTextLeft(workSheet, rowIndex + 2, 1, "Jelzés tartalma:");
            cellmerge(workSheet, rowIndex + 2, 1, rowIndex + 2, 7);
            CellTextLeft(workSheet, rowIndex + 3, 1, row["JelzTart"].ToString());
            cellmerge(workSheet, rowIndex + 3, 1, rowIndex + 3, 7);
            // shift is the start row, so the caption and value rows each get thin borders on all
            // seven cells.
            fullborder(workSheet, rowIndex + 1, 7, rowIndex);

            // The whole block, including the two merged content rows, wraps text and gets a thick
            // outline that separates records.
            using (var fejlec = workSheet.Cells[rowIndex, 1, rowIndex + 3, 7])
            {
                fejlec.Style.WrapText = true;
                fejlec.Style.Border.BorderAround(ExcelBorderStyle.Thick);
            }

            // Passes the block's last row, column count and first row, in the same order as
            // fullborder.
            Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.ExcelExportClass.autofit(workSheet, rowIndex + 3, 7, rowIndex);
            // Set after the autofit call so the caption row ends at height 32.
            workSheet.Row(rowIndex).Height = 32;

            return rowIndex + 4;
        }

        /// <summary>
        /// x is the row and y the column, following EPPlus's Cells[row, column] order; every call
        /// also turns on wrapping.
        /// </summary>
        private void CellTextCenter(ExcelWorksheet workSheet, int x, int y, string text, int size = 11, string font = "Times New Roman", bool bold = false)
        {
            workSheet.Cells[x, y].Value = text;
            workSheet.Cells[x, y].Style.Font.Size = size;
            workSheet.Cells[x, y].Style.Font.Name = font;
            workSheet.Cells[x, y].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            workSheet.Cells[x, y].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
            workSheet.Cells[x, y].Style.Font.Bold = bold;
            workSheet.Cells[x, y].Style.WrapText = true;
        }


        /// <summary>
        /// Sets no wrap or bold itself; the content rows get wrapping from the range style in
        /// fillCellData.
        /// </summary>
        private void CellTextLeft(ExcelWorksheet workSheet, int x, int y, string text)
        {
            workSheet.Cells[x, y].Value = text;
            workSheet.Cells[x, y].Style.Font.Size = 11;
            workSheet.Cells[x, y].Style.Font.Name = "Times New Roman";
            workSheet.Cells[x, y].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
            workSheet.Cells[x, y].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
        }

        /// <summary>
        /// Writes counter, counter+1, … into column 1 for rows alsoertek to felsoertek. Values
        /// under 10 become zero-padded text, so counter 9 over rows 3 to 5 gives "09", 10 and 11.
        /// </summary>
        private void Sorszamfill(ExcelWorksheet workSheet, int alsoertek, int felsoertek, int counter)
        {
            for (int i = alsoertek; i <= felsoertek; i++)
            {
                if (counter < 10)
                    workSheet.Cells[i, 1].Value = "0" + counter.ToString();
                else
                    workSheet.Cells[i, 1].Value = counter;

                workSheet.Cells[i, 1].Style.Font.Size = 11;
                workSheet.Cells[i, 1].Style.Font.Name = "Times New Roman";
                workSheet.Cells[i, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                workSheet.Cells[i, 1].Style.VerticalAlignment = ExcelVerticalAlignment.Center;

                counter++;
            }
        }

        /// <summary>
        /// Merges the rectangle from (SorKezdo, OszlopKezdo) to (SorVege, OszlopVege) into one
        /// cell.
        /// </summary>
        private void cellmerge(ExcelWorksheet workSheet, int SorKezdo, int OszlopKezdo, int SorVege, int OszlopVege)
        {
            using (ExcelRange cells = workSheet.Cells[SorKezdo, OszlopKezdo, SorVege, OszlopVege])
            {
                cells.Merge = true;
            }
        }

        /// <summary>
        /// Draws a thin border around each cell in rows shift to sor and columns 1 to oszlop; shift
        /// defaults to row 1.
        /// </summary>
        private void fullborder(ExcelWorksheet workSheet, int sor, int oszlop, int shift = 1)
        {
            for (int i = shift; i <= sor; i++)
            {
                for (int j = 1; j <= oszlop; j++)
                {
                    workSheet.Cells[i, j].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                }
            }
        }
    }
}
