/*
 * Builds a filtered list of clients, requests or care records for social catering and hands the
 * rows to an Excel export. Page_Load fills the dropdowns on the first request and attaches the
 * handlers that keep each yes/no checkbox pair from staying checked together. ListButton_Click
 * collects three independent groups of conditions (client data, care records, requests), each with
 * its own flag and text buffer. All three groups share one SqlParameter list and one readable
 * filter summary. The chosen list type then decides which table is queried and how each group is
 * attached. Finally the query runs, and the rows are either exported or an error popup is shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.HSNY.Utils;
using synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.Listak
{
    public partial class EtkKimutatasok : System.Web.UI.Page
    {
        /// <summary>
        /// Sets the page heading in the master page's MenuNameHolder element, fills the dropdowns
        /// only when the page is first requested, and attaches the checkbox handlers on every
        /// request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            System.Web.UI.HtmlControls.HtmlGenericControl ContentTitle = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MenuNameHolder");
            ContentTitle.InnerText = @"Szociális Étkeztetés/Listázás/Kimutatások";

            if (!IsPostBack)
            {
                // List type values "0", "1" and "2" select the three query shapes built in
                // ListButton_Click.
                ListTipDDB.FillFromArray(new string[,] { { "Ellátott", "0" }, { "Kérelem", "1" }, { "Ellátás", "2" } }, false);
                // For these filter dropdowns, ListButton_Click reads a selected value of "0" as no
                // filter.
                NemeDDDB.FillFromArray(Szoveg.Neme, true);
                EtkezModjaDDDB.FillFromArray(Szoveg.EtkezModja, true);
                EllatasIdotartamaDDB.FillFromArray(Szoveg.HSNYEllatasIdotartam, true);
                AllapotDDDB.FillFromArray(Szoveg.HSNYKerelemAllapota, true);
            }

            // Handlers added in code are not remembered between requests, so they are attached on
            // every load, postbacks included; otherwise the CheckedChanged events raised by a
            // postback would reach no handler.
            IngyenKajaCheckBoxDB.CheckedChanged += new EventHandler(this.IngyenKajaCheckBox_CheckedChanged);
            NemIngyenKajaCheckBoxDB.CheckedChanged += new EventHandler(this.NemIngyenKajaCheckBox_CheckedChanged);
            IngyenSzallCheckBoxDB.CheckedChanged += new EventHandler(this.IngyenSzallCheckBox_CheckedChanged);
            NemIngyenSzallCheckBoxDB.CheckedChanged += new EventHandler(this.NemIngyenSzallCheckBox_CheckedChanged);
            DietasCheckBoxDB.CheckedChanged += new EventHandler(this.DietasCheckBox_CheckedChanged);
            NemDietasCheckBoxDB.CheckedChanged += new EventHandler(this.NemDietasCheckBox_CheckedChanged);
        }

        /// <summary>
        /// NemIngyenSzall and IngyenSzall form a pair: any change on either box clears the other,
        /// whether the changed box became checked or unchecked.
        /// </summary>
        private void NemIngyenSzallCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            IngyenSzallCheckBoxDB.Checked = false;
        }

        private void IngyenSzallCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            NemIngyenSzallCheckBoxDB.Checked = false;
        }

        /// <summary>
        /// The diet pair clears the partner only when this box becomes checked, so unchecking it
        /// leaves the partner as it was.
        /// </summary>
        private void NemDietasCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (NemDietasCheckBoxDB.Checked)
            {
                DietasCheckBoxDB.Checked = false;
            }
        }

        private void DietasCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (DietasCheckBoxDB.Checked)
            {
                NemDietasCheckBoxDB.Checked = false;
            }
        }

        /// <summary>
        /// The meal fee pair follows the same rule as the transport pair: any change clears the
        /// other box.
        /// </summary>
        private void NemIngyenKajaCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            IngyenKajaCheckBoxDB.Checked = false;
        }

        private void IngyenKajaCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            NemIngyenKajaCheckBoxDB.Checked = false;
        }

        /// <summary>
        /// Gives the cell at row y, column x (EPPlus counts both from 1) a thin border on all four
        /// sides and left alignment; set_thin_center differs only by centring.
        /// </summary>
        protected void set_thin_left(OfficeOpenXml.ExcelWorksheet workSheet, int y, int x)
        {
            workSheet.Cells[y, x].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            workSheet.Cells[y, x].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Left;
        }

        protected void set_thin_center(OfficeOpenXml.ExcelWorksheet workSheet, int y, int x)
        {
            workSheet.Cells[y, x].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            workSheet.Cells[y, x].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
        }

        /// <summary>
        /// Builds the SQL text, its parameters and a readable filter list from the form, runs the
        /// query against the database named by the Catalog cookie, and exports the rows. The three
        /// condition groups are built first, independently of the list type; only afterwards does
        /// the list type decide how they are attached. Each group's text must therefore read
        /// correctly both after WHERE and after AND.
        /// </summary>
        protected void ListButton_Click(object sender, EventArgs e)
        {
            // The period range is used only by the three care-date checkboxes further down, both
            // in their conditions and in the summary text.
            string datumTol = IdoszakInputDateRange.TextTol;
            string datumIg = IdoszakInputDateRange.TextIg;
            DataTable dt = new DataTable();

            StringBuilder parameterTxt = new StringBuilder();
            List<SqlParameter> sqlParameterek = new List<SqlParameter>();

            // Each group keeps a flag for whether it has a condition yet; the first condition sets
            // it, and every later one first appends " AND". With both birth dates given, the text
            // reads "UAC.SzulIdo>=@SzuletTol AND UAC.SzulIdo<=@SzuletIg".
            bool voltParam_Ugyfel = false;
            StringBuilder SzuroSzoveg_Ugyfel = new StringBuilder();

            #region Ügyfélből
            if (SzuletInputDateRange.VanDatumTol)
            {
                voltParam_Ugyfel = true;
                string szuletTol = SzuletInputDateRange.TextTol;
                SzuroSzoveg_Ugyfel.AppendLine(" UAC.SzulIdo>=@SzuletTol");
                sqlParameterek.Add(new SqlParameter("@SzuletTol", szuletTol ?? ""));
                parameterTxt.AppendLine("Születési idő > " + szuletTol);
            }
            if (SzuletInputDateRange.VanDatumIg)
            {
                if (voltParam_Ugyfel)
                    SzuroSzoveg_Ugyfel.Append(" AND");
                else
                    voltParam_Ugyfel = true;

                string szuletIg = SzuletInputDateRange.TextIg;
                SzuroSzoveg_Ugyfel.AppendLine(" UAC.SzulIdo<=@SzuletIg");
                sqlParameterek.Add(new SqlParameter("@SzuletIg", szuletIg ?? ""));
                parameterTxt.AppendLine("Születési idő < " + szuletIg);
            }
            // Age limits apply only when a check date is given. Convert.ToDateTime throws a
            // FormatException for text it cannot read as a date, and Convert.ToInt32 does the same
            // for non-numeric age text.
            if (VizsgInputDate.Text.Length > 0)
            {
                parameterTxt.AppendLine("Életkorvizsgálat dátuma: " + VizsgInputDate.Text);
                DateTime VizsgDate = Convert.ToDateTime(VizsgInputDate.Text);

                if (kortolTextBoxLabel.Text.Length > 0)
                {
                    if (voltParam_Ugyfel)
                        SzuroSzoveg_Ugyfel.Append(" AND");
                    else
                        voltParam_Ugyfel = true;

                    int kortol = Convert.ToInt32(kortolTextBoxLabel.Text);
                    // Someone is at least kortol years old on the check date if born on or before
                    // the check date moved back kortol years; with kortol 65 only births up to
                    // that day 65 years earlier pass. The date goes into the SQL as literal
                    // yyyy.MM.dd text, not as a parameter.
                    DateTime SzuletDate = VizsgDate.AddYears(-1 * kortol);
                    SzuroSzoveg_Ugyfel.AppendLine(" UAC.SzulIdo<='" + SzuletDate.ToString("yyyy.MM.dd") + "'");
                    // Append adds no line break, so the age phrases share one summary line with
                    // each other and with whichever entry is appended next.
                    parameterTxt.Append($@" legalább {kortol} éves,");
                }
                if (korigTextBoxLabel.Text.Length > 0)
                {
                    if (voltParam_Ugyfel)
                        SzuroSzoveg_Ugyfel.Append(" AND");
                    else
                        voltParam_Ugyfel = true;

                    int korig = Convert.ToInt32(korigTextBoxLabel.Text);
                    // This mirrors the lower limit: born on or after the check date minus korig
                    // years means at most korig years old, so korig 80 drops anyone born before
                    // that day 80 years earlier.
                    DateTime SzuletDate = VizsgDate.AddYears(-1 * korig);
                    SzuroSzoveg_Ugyfel.AppendLine(" UAC.SzulIdo>='" + SzuletDate.ToString("yyyy.MM.dd") + "'");
                    parameterTxt.Append($@" minimum {korig} éves,");
                }
            }
            // Client-group conditions use the UAC alias; all three list types below give the
            // client view that alias.
            if (NemeDDDB.SelectedValue != "0")
            {
                if (voltParam_Ugyfel)
                    SzuroSzoveg_Ugyfel.Append(" AND");
                else
                    voltParam_Ugyfel = true;

                SzuroSzoveg_Ugyfel.AppendLine(" UAC.Neme=@Neme");
                sqlParameterek.Add(new SqlParameter("@Neme", NemeDDDB.SelectedValue));
                parameterTxt.AppendLine("Neme: " + NemeDDDB.SelectedText);
            }
            #endregion Ügyfélből

            #region Ellátásból
            //Ellátás
            bool voltParam_Ellatas = false;
            // The care group names EtkezFelvetel columns without an alias, because it is only ever
            // placed inside a subquery or filter on that table.
            StringBuilder SzuroSzoveg_Ellatas = new StringBuilder();

            if (LakTamogatCheckBoxDB.Checked)
            {
                voltParam_Ellatas = true;
                SzuroSzoveg_Ellatas.AppendLine(" LakTamogat=1");
                parameterTxt.AppendLine("Támogatott lakhatásban részesül.");
            }
            if (EllatasIdotartamaDDB.SelectedValue != "0")
            {
                if (voltParam_Ellatas)
                    SzuroSzoveg_Ellatas.Append(" AND");
                else
                    voltParam_Ellatas = true;

                SzuroSzoveg_Ellatas.AppendLine(" IdotartamID=@IdotartamID");
                sqlParameterek.Add(new SqlParameter("@IdotartamID", EllatasIdotartamaDDB.SelectedValue));
                parameterTxt.AppendLine("Szolgáltatás időtartama:" + EllatasIdotartamaDDB.SelectedText);
            }
            if (VarBentlakCheckBoxDB.Checked)
            {
                if (voltParam_Ellatas)
                    SzuroSzoveg_Ellatas.Append(" AND");
                else
                    voltParam_Ellatas = true;

                SzuroSzoveg_Ellatas.AppendLine(" VarBentlak=1");
                parameterTxt.AppendLine("Tartós bentlakásos intézményi elhelyezésre vár.");
            }
            if (MasFizetDijatCheckBoxDB.Checked)
            {
                if (voltParam_Ellatas)
                    SzuroSzoveg_Ellatas.Append(" AND");
                else
                    voltParam_Ellatas = true;

                SzuroSzoveg_Ellatas.AppendLine(" AktMasFizetDijat=1");
                parameterTxt.AppendLine("A térítési díjat más személy fizeti meg.");
            }

            // Each Ingyen/NemIngyen pair maps to the values 1 and 0 of one column, so leaving both
            // boxes clear adds no condition on that column.
            if (IngyenKajaCheckBoxDB.Checked)
            {
                if (voltParam_Ellatas)
                    SzuroSzoveg_Ellatas.Append(" AND");
                else
                    voltParam_Ellatas = true;

                SzuroSzoveg_Ellatas.AppendLine(" AktIngyenKaja=1");
                parameterTxt.AppendLine("Térítési díjat nem fizet.");
            }
            if (NemIngyenKajaCheckBoxDB.Checked)
            {
                if (voltParam_Ellatas)
                    SzuroSzoveg_Ellatas.Append(" AND");
                else
                    voltParam_Ellatas = true;

                SzuroSzoveg_Ellatas.AppendLine(" AktIngyenKaja=0");
                parameterTxt.AppendLine("Térítési díjat fizet.");
            }
            if (IngyenSzallCheckBoxDB.Checked)
            {
                if (voltParam_Ellatas)
                    SzuroSzoveg_Ellatas.Append(" AND");
                else
                    voltParam_Ellatas = true;

                SzuroSzoveg_Ellatas.AppendLine(" AktIngyenSzall=1");
                parameterTxt.AppendLine("Szállítási díjat nem fizet.");
            }
            if (NemIngyenSzallCheckBoxDB.Checked)
            {
                if (voltParam_Ellatas)
                    SzuroSzoveg_Ellatas.Append(" AND");
                else
                    voltParam_Ellatas = true;

                SzuroSzoveg_Ellatas.AppendLine(" AktIngyenSzall=0");
                parameterTxt.AppendLine("Szállítási díjat fizet.");
            }

            // The three period checkboxes each test a different date column against the same
            // @DatumTol/@DatumIg range. Checking two of them requires both dates to fall in the
            // period.
            if (UjEllatCheckBoxDB.Checked)
            {
                if (voltParam_Ellatas)
                    SzuroSzoveg_Ellatas.Append(" AND");
                else
                    voltParam_Ellatas = true;

                SzuroSzoveg_Ellatas.AppendLine(" JogosultsagKezd>=@DatumTol AND JogosultsagKezd<=@DatumIg");
                parameterTxt.AppendLine(datumTol + " - " + datumIg + " között ellátásba vették.");
            }
            if (MegszuntEllatCheckBoxDB.Checked)
            {
                if (voltParam_Ellatas)
                    SzuroSzoveg_Ellatas.Append(" AND");
                else
                    voltParam_Ellatas = true;

                SzuroSzoveg_Ellatas.AppendLine(" JogosultsagVege>=@DatumTol AND JogosultsagVege<=@DatumIg");
                parameterTxt.AppendLine(datumTol + " - " + datumIg + " között ellátásból kikerültek.");
            }
            if (MegkotesDatumaCheckBoxDB.Checked)
            {
                if (voltParam_Ellatas)
                    SzuroSzoveg_Ellatas.Append(" AND");
                else
                    voltParam_Ellatas = true;

                SzuroSzoveg_Ellatas.AppendLine(" FelvetelDatuma>=@DatumTol AND FelvetelDatuma<=@DatumIg");
                parameterTxt.AppendLine(datumTol + " - " + datumIg + " közötti a megállapodás dátuma.");
            }
            // The shared period parameters are added once, after all three checks, so each name
            // appears a single time in the list however many conditions use it.
            if (UjEllatCheckBoxDB.Checked || MegszuntEllatCheckBoxDB.Checked || MegkotesDatumaCheckBoxDB.Checked)
            {
                sqlParameterek.Add(new SqlParameter("@DatumTol", datumTol ?? ""));
                sqlParameterek.Add(new SqlParameter("@DatumIg", datumIg ?? ""));
            }
            #endregion Ellátásból

            #region Kérelemből

            // The request group names EtkezKerelem columns without an alias and, like the care
            // group, is only used inside subqueries on its own table.
            bool voltParam_Kerelem = false;
            StringBuilder SzuroSzoveg_Kerelem = new StringBuilder();
            string beerkTol = BeerkInputDateRange.TextTol;
            string beerkIg = BeerkInputDateRange.TextIg;

            if (BeerkInputDateRange.VanDatumTol)
            {
                if (voltParam_Kerelem)
                    SzuroSzoveg_Kerelem.Append(" AND");
                else
                    voltParam_Kerelem = true;

                SzuroSzoveg_Kerelem.AppendLine(" BeerkezesDatuma>=@BeerkTol");
                sqlParameterek.Add(new SqlParameter("@BeerkTol", beerkTol ?? ""));
                parameterTxt.AppendLine("Beérkezés időpontja " + BeerkInputDateRange.TextTol + " után.");
            }
            if (BeerkInputDateRange.VanDatumIg)
            {
                if (voltParam_Kerelem)
                    SzuroSzoveg_Kerelem.Append(" AND");
                else
                    voltParam_Kerelem = true;

                SzuroSzoveg_Kerelem.AppendLine(" BeerkezesDatuma<=@BeerkIg");
                sqlParameterek.Add(new SqlParameter("@BeerkIg", beerkIg ?? ""));
                parameterTxt.AppendLine("Beérkezés időpontja " + BeerkInputDateRange.TextIg + " előtt.");
            }
            if (AllapotDDDB.SelectedValue != "0")
            {
                if (voltParam_Kerelem)
                    SzuroSzoveg_Kerelem.Append(" AND");
                else
                    voltParam_Kerelem = true;

                SzuroSzoveg_Kerelem.AppendLine(" Allapot=@Allapot");
                sqlParameterek.Add(new SqlParameter("@Allapot", AllapotDDDB.SelectedValue));
                parameterTxt.AppendLine("Kérelem állapota: " + AllapotDDDB.SelectedText);
            }
            if (EtkezModjaDDDB.SelectedValue != "0")
            {
                if (voltParam_Kerelem)
                    SzuroSzoveg_Kerelem.Append(" AND");
                else
                    voltParam_Kerelem = true;

                SzuroSzoveg_Kerelem.AppendLine(" EtkezModja=@EtkezModja");
                sqlParameterek.Add(new SqlParameter("@EtkezModja", EtkezModjaDDDB.SelectedValue));
                parameterTxt.AppendLine("Étkeztetés módja: " + EtkezModjaDDDB.SelectedText);
            }
            // Dietas and NemDietas map to Dietas=1 and Dietas=0; if neither box is checked, no
            // diet condition is added.
            if (DietasCheckBoxDB.Checked)
            {
                if (voltParam_Kerelem)
                    SzuroSzoveg_Kerelem.Append(" AND");
                else
                    voltParam_Kerelem = true;

                SzuroSzoveg_Kerelem.AppendLine(" Dietas=1");
                parameterTxt.AppendLine("Diétás.");
            }
            if (NemDietasCheckBoxDB.Checked)
            {
                if (voltParam_Kerelem)
                    SzuroSzoveg_Kerelem.Append(" AND");
                else
                    voltParam_Kerelem = true;

                SzuroSzoveg_Kerelem.AppendLine(" Dietas=0");
                parameterTxt.AppendLine("Normál.");
            }

            if (EllatasraCheckBoxDB.Checked)
            {
                if (voltParam_Kerelem)
                    SzuroSzoveg_Kerelem.Append(" AND");
                else
                    voltParam_Kerelem = true;

                SzuroSzoveg_Kerelem.AppendLine(" VarEllat=1");
                parameterTxt.AppendLine("Ellátásra vár.");
            }

            #endregion Kérelemből

            #region SelectTipus

            // Exactly one of the three blocks below runs, chosen by the list type. Each sets the
            // SQL text, the Excel headers and the sheet title, and each header array has one entry
            // per selected column, in select order (5, 7 and 8 columns).
            StringBuilder SqlSzoveg = new StringBuilder();
            string[] exportExcelFejleckulcsNevek = Array.Empty<string>();
            string exportTitulusNev = "";

            // Client list: the client view is the main table, so client conditions join its fixed
            // WHERE with AND. The care and request groups narrow the client IDs through IN
            // subqueries, where GROUP BY only collapses repeated IDs.
            if (ListTipDDB.SelectedValue == "0")
            {
                SqlSzoveg.AppendLine("SELECT UgyfelNev,SzulIdoS,AnyjaNeve,TAJSzam,UgyfelCim");
                SqlSzoveg.AppendLine(" FROM EtkUgyfelAdatokCimmel UAC");
                SqlSzoveg.AppendLine(" WHERE TipusID=0 AND Tipus=1");

                if (voltParam_Ugyfel)
                {
                    SqlSzoveg.AppendLine(" AND " + SzuroSzoveg_Ugyfel.ToString());
                }
                if(voltParam_Ellatas)
                {
                    SqlSzoveg.AppendLine(
                        " AND UgyfelID IN (SELECT UgyfelID FROM EtkezFelvetel WHERE " + SzuroSzoveg_Ellatas.ToString() +
                        " GROUP BY UgyfelID)");
                }
                if (voltParam_Kerelem)
                {
                    SqlSzoveg.AppendLine(
                        " AND UgyfelID IN (SELECT UgyfelID FROM EtkezKerelem WHERE " + SzuroSzoveg_Kerelem.ToString() +
                        " GROUP BY UgyfelID)");
                }

                SqlSzoveg.AppendLine(" ORDER BY UgyfelNev");

                exportExcelFejleckulcsNevek = new string[] { "Név", "Született", "Anyja neve", "TAJ Száma", "Címe" };
                exportTitulusNev = @"Ellátott adatai";
            }
            // Request list: one row per EtkezKerelem record, joined to its client. Whichever group
            // comes first writes WHERE and later groups add AND; with only the request group set,
            // the text becomes "WHERE EK.EtkKerelemID IN (...)". The request group filters the
            // request rows themselves, while the care group keeps requests of clients with a
            // matching care record.
            if (ListTipDDB.SelectedValue == "1")
            {
                SqlSzoveg.AppendLine(@"SELECT BeerkezesDatuma,Iktatoszam,UAC.UgyfelNev,UAC.SzulIdoS,UAC.AnyjaNeve,");
                SqlSzoveg.AppendLine(@"UAC.TAJSzam,UAC.UgyfelCim");
                SqlSzoveg.AppendLine(" FROM EtkezKerelem EK");
                SqlSzoveg.AppendLine(@" LEFT OUTER JOIN EtkUgyfelAdatokCimmel UAC ON UAC.UgyfelID = EK.UgyfelID");

                if (voltParam_Ugyfel)
                {
                    SqlSzoveg.AppendLine(" WHERE" + SzuroSzoveg_Ugyfel.ToString());
                }
                if (voltParam_Ellatas)
                {
                    if (!voltParam_Ugyfel)
                        SqlSzoveg.Append(" WHERE");
                    else
                        SqlSzoveg.Append(" AND");

                    SqlSzoveg.AppendLine(
                        " EK.UgyfelID IN (SELECT UgyfelID FROM EtkezFelvetel WHERE " + SzuroSzoveg_Ellatas.ToString() +
                        " GROUP BY UgyfelID)");
                }
                if (voltParam_Kerelem)
                {
                    if (!voltParam_Ugyfel && !voltParam_Ellatas)
                        SqlSzoveg.Append(" WHERE");
                    else
                        SqlSzoveg.Append(" AND");

                    SqlSzoveg.AppendLine(" EK.EtkKerelemID IN (SELECT EtkKerelemID FROM EtkezKerelem WHERE " +
                                         SzuroSzoveg_Kerelem.ToString() + ")");
                }

                SqlSzoveg.AppendLine(" ORDER BY UgyfelNev");

                exportExcelFejleckulcsNevek = new string[]
                {
                    "Beérkezés időpontja", "Iktatószám", "Ellátásban részesülő", "Szül.idő", "Anyja neve", "TAJ Száma",
                    "Címe"
                };
                exportTitulusNev = @"Kérelmek";
            }
            // Care list: one row per EtkezFelvetel record. Here the roles swap: the care group
            // filters the care records themselves by EtkFelvetelID, and the request group keeps
            // care records of clients with at least one matching request.
            if (ListTipDDB.SelectedValue == "2")
            {
                SqlSzoveg.AppendLine(@"SELECT FelvUgyiratszam,UAC.UgyfelNev,UAC.SzulIdoS,UAC.AnyjaNeve,");
                SqlSzoveg.AppendLine(@"UAC.TAJSzam,UAC.UgyfelCim,");

                // Style 102 turns the dates into yyyy.mm.dd text, and ISNULL turns a missing start
                // or end date into an empty string instead of NULL.
                SqlSzoveg.AppendLine(@"ISNULL(convert(nvarchar(10),EF.JogosultsagKezd,102),'') AS JogosultsagKezdS,");
                SqlSzoveg.AppendLine(@"ISNULL(convert(nvarchar(10),EF.JogosultsagVege,102),'') AS JogosultsagVegeS");
                SqlSzoveg.AppendLine(" FROM EtkezFelvetel EF");
                SqlSzoveg.AppendLine(@" LEFT OUTER JOIN EtkUgyfelAdatokCimmel UAC ON UAC.UgyfelID = EF.UgyfelID");

                if (voltParam_Ugyfel)
                {
                    SqlSzoveg.AppendLine(" WHERE" + SzuroSzoveg_Ugyfel);
                }
                if (voltParam_Ellatas)
                {
                    if (!voltParam_Ugyfel)
                        SqlSzoveg.Append(" WHERE");
                    else
                        SqlSzoveg.Append(" AND");

                    SqlSzoveg.AppendLine(" EF.EtkFelvetelID IN (SELECT EtkFelvetelID FROM EtkezFelvetel WHERE " +
                                         SzuroSzoveg_Ellatas + ")");
                }
                if (voltParam_Kerelem)
                {
                    if (!voltParam_Ugyfel && !voltParam_Ellatas)
                        SqlSzoveg.Append(" WHERE");
                    else
                        SqlSzoveg.Append(" AND");

                    SqlSzoveg.AppendLine(" EF.UgyfelID IN (SELECT UgyfelID FROM EtkezKerelem WHERE " +
                                         SzuroSzoveg_Kerelem + " GROUP BY UgyfelID)");
                }

                SqlSzoveg.AppendLine(" ORDER BY UgyfelNev");

                exportExcelFejleckulcsNevek = new string[]
                {
                    "Megállapodás iktatószáma", "Ellátásban részesülő", "Szül.idő", "Anyja neve", "TAJ Száma", "Címe",
                    "Ellátás kezdete", "Ellátás vége"
                };
                exportTitulusNev = @"Ellátások";
            }
            #endregion SelectTipus

            // The connection is opened only if it is not open already and is closed right after
            // Fill, so the DataTable holds every row before the export starts.
            SqlConnection a_SqlConnection = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            SqlCommand cmd = a_SqlConnection.CreateCommand();
            cmd.CommandText = SqlSzoveg.ToString();
            cmd.Parameters.AddRange(sqlParameterek.ToArray());
            SqlDataAdapter adap = new SqlDataAdapter(cmd);
            if (a_SqlConnection.State != ConnectionState.Open) a_SqlConnection.Open();
            adap.Fill(dt);
            a_SqlConnection.Close();

            // With no matching rows, the master page (cast to IErrorMasterP) shows a popup and no
            // file is produced.
            if (dt.Rows.Count == 0)
            {
                IErrorMasterP ErrorPop = (IErrorMasterP)this.Page.Master;
                ErrorPop.SetPopupErrorMessage("Nincs a keresési feltételnek megfelelő adat!");
                return;
            }
            // The summary is split on line feeds into one header line per entry, which is passed
            // to ExportExcelbe with the table, title, column headers and the Response.
            string[] ParameterFejlec = parameterTxt.ToString().Split('\n');
            new ExportExcelbe(dt, exportTitulusNev, ParameterFejlec, exportExcelFejleckulcsNevek, Page.Response);
            return;
        }
    }
}
