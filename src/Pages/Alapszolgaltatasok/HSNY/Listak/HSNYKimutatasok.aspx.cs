/*
 * Builds a listing of clients, requests or care records from the form's filter fields and hands
 * the result to an Excel export. Page_Load fills the drop-downs on the first request only. On
 * every load it also wires the two fee checkboxes so that ticking one clears the other.
 * ListButton_Click builds three separate groups of SQL conditions: client data on the UAC view,
 * care records in HSNYFelvetel and requests in HSNYKerelem, each with a flag that says whether the
 * group has a condition yet. Alongside them, felt collects a readable line for each active filter.
 * The list type then picks one of three queries that joins the active groups, and the rows, sheet
 * name, column titles and filter lines go to Utils.ExportExcelbe, unless there are no rows, in
 * which case a popup is shown.
 */
#region

using System;
using System.Data;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using AjaxControlToolkit;
using synoro.Class;

#endregion

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Listak
{
    public partial class HSNYKimutatasok : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ((HtmlGenericControl) Master.FindControl("MenuNameHolder")).InnerText =
                "Házi segítségnyújtás/Listázás/Kimutatások";

            // The lists are filled only on the first request, so they are not rebuilt before the
            // click handler reads their selections.
            if (!IsPostBack)
            {
                // The values "0", "1" and "2" are the cases of the list-type switch in
                // ListButton_Click. For the other drop-downs, the filters below treat the value
                // "0" as "no filter".
                ListTipDDB.FillFromArray(new [,]{{"Ellátott","0"}, { "Kérelem","1"}, { "Ellátás","2"}}, false);
                NemeDDDB.FillFromArray(Szoveg.Neme, true);
                GondozasiSzukDDDB.FillFromArray(Szoveg.HSNYGondozasiSzukseglet, true);
                HSNYJogcimDDDB.FillFromArray(Szoveg.HSNYJogcimek, true);
                EllatasIdotartamaDDB.FillFromArray(Szoveg.HSNYEllatasIdotartam, true);
                AllapotDDDB.FillFromArray(Szoveg.HSNYKerelemAllapota, true);
            }

            // Event subscriptions are not kept between requests, so they are attached on every
            // load. Together the two handlers keep at most one of the paid/free checkboxes ticked.
            IngyenHSNYCheckBoxDB.CheckedChanged +=IngyenCheckBox_CheckedChanged;
            NemIngyenHSNYCheckBoxDB.CheckedChanged += NemIngyenCheckBox_CheckedChanged;


        }

        private void NemIngyenCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            IngyenHSNYCheckBoxDB.Checked = false;
        }

        private void IngyenCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            NemIngyenHSNYCheckBoxDB.Checked = false;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal. A null
        /// input returns null, which string concatenation then writes as nothing.
        /// </summary>
        private static string SqlSzoveg(string ertek)
        {
            return ertek?.Replace("'", "''");
        }

        /// <summary>
        /// Returns the parsed integer's text, or "0" for anything that does not parse. For example,
        /// "12" gives "12" and "abc" gives "0". Drop-down values used as bare numbers in the SQL
        /// always go through here.
        /// </summary>
        private static string SqlSzam(string ertek)
        {
            int szam;
            return int.TryParse(ertek, out szam) ? szam.ToString() : "0";
        }

        /// <summary>
        /// Puts a thin border around the single cell at row y, column x and left-aligns it. The
        /// indexes are 1-based as in EPPlus.
        /// </summary>
        protected void set_thin_left(OfficeOpenXml.ExcelWorksheet workSheet, int y, int x)
        {
            workSheet.Cells[y, x].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            workSheet.Cells[y, x].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Left;
        }

        /// <summary>
        /// Same as set_thin_left, except the cell is centred.
        /// </summary>
        protected void set_thin_center(OfficeOpenXml.ExcelWorksheet workSheet, int y, int x)
        {
            workSheet.Cells[y, x].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            workSheet.Cells[y, x].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
        }

        /// <summary>
        /// This period is the range that the three date-range checkboxes in the care group apply
        /// to.
        /// </summary>
        protected void ListButton_Click(object sender, EventArgs e)
        {
            var Idoszak_tol = IdoszakInputDateRange.TextTol;
            var Idoszak_ig = IdoszakInputDateRange.TextIg;

            // This empty table is replaced by the query result further down.
            var DaTable = new DataTable();

            #region ELLATAS_FELTETEL

            // felt holds one readable line per active filter. EllFeltetel holds conditions on the
            // client view UAC. FeltElsoFeltetel records whether EllFeltetel already has a
            // condition, so each later condition is prefixed with AND.
            var felt = new StringBuilder();
            var FeltElsoFeltetel = false;

            var EllFeltetel = new StringBuilder();

            #region SZULETES

            // This is the first possible client condition, so it sets the flag without needing an
            // AND.
            if (SzuletInputDateRange.VanDatumTol)
            {
                FeltElsoFeltetel = true;
                var ertek = SzuletInputDateRange.TextTol;
                EllFeltetel.AppendLine(" UAC.SzulIdo>='" + SqlSzoveg(ertek) + "'");
                felt.AppendLine("Születési idő > " + ertek);
            }

            // The prefix pattern used here repeats for every later condition: add AND if the group
            // has started, otherwise mark it as started.
            if (SzuletInputDateRange.VanDatumIg)
            {
                if (FeltElsoFeltetel)
                    EllFeltetel.Append(" AND");
                else
                    FeltElsoFeltetel = true;
                var ertek = SzuletInputDateRange.TextIg;
                EllFeltetel.AppendLine(" UAC.SzulIdo<='" + SqlSzoveg(ertek) + "'");
                felt.AppendLine("Születési idő < " + ertek);
            }

            #endregion

            #region KORHATAR

            // The age limits only apply when a check date is given. Convert throws if the date or
            // the age text does not parse.
            if (VizsgInputDate.Text.Length > 0)
            {
                felt.AppendLine("Életkorvizsgálat dátuma: " + VizsgInputDate.Text);
                var tol = Convert.ToDateTime(VizsgInputDate.Text);
                if (kortolTextBoxLabel.Text.Length > 0)
                {
                    if (FeltElsoFeltetel)
                        EllFeltetel.Append(" AND");
                    else
                        FeltElsoFeltetel = true;
                    var ertek = Convert.ToInt32(kortolTextBoxLabel.Text);
                    // Age becomes a birth-date bound by moving the check date back by that many
                    // years. With a minimum age of 65, only clients born on or before the check
                    // date minus 65 years qualify.
                    var dt = tol.AddYears(-1 * ertek);
                    EllFeltetel.AppendLine(" UAC.SzulIdo<='" + dt.ToString("yyyy.MM.dd") + "'");
                    // Uses Append rather than AppendLine, so this text stays on the same felt line
                    // as the check date.
                    felt.Append($" legalább {ertek} éves,");
                }

                if (korigTextBoxLabel.Text.Length > 0)
                {
                    if (FeltElsoFeltetel)
                        EllFeltetel.Append(" AND");
                    else
                        FeltElsoFeltetel = true;
                    // The maximum age works the other way: birth date on or after the check date
                    // minus that many years. Both age bounds are written as yyyy.MM.dd.
                    var ertek = Convert.ToInt32(korigTextBoxLabel.Text);
                    var dt = tol.AddYears(-1 * ertek);
                    EllFeltetel.AppendLine(" UAC.SzulIdo>='" + dt.ToString("yyyy.MM.dd") + "'");
                    felt.Append($" minimum {ertek} éves,");
                }
            }

            #endregion

            #region NEMEK

            // "0" means no sex filter. The value reaches the SQL only through SqlSzam.
            if (NemeDDDB.SelectedValue != "0")
            {
                if (FeltElsoFeltetel)
                    EllFeltetel.Append(" AND");
                else
                    FeltElsoFeltetel = true;
                EllFeltetel.AppendLine(" UAC.Neme=" + SqlSzam(NemeDDDB.SelectedValue));
                felt.AppendLine("Neme: " + NemeDDDB.SelectedText);
            }

            #endregion

            #region HSNY_ELLAT_JELLEM



            // This second group holds conditions on HSNYFelvetel and is later used in an UgyfelID
            // or HSNYFelvetel IN subquery. ElsoEllatasFeltetel plays the same role as
            // FeltElsoFeltetel.
            var ElsoEllatasFeltetel = false;

            var EllatasFeltetel = new StringBuilder();

            if (LakTamogatCheckBoxDB.Checked)
            {
                ElsoEllatasFeltetel = true;
                EllatasFeltetel.AppendLine(" LakTamogat=1");
                felt.AppendLine("Támogatott lakhatásban részesül.");
            }

            if (EllatasIdotartamaDDB.SelectedValue != "0")
            {
                if (ElsoEllatasFeltetel)
                    EllatasFeltetel.Append(" AND");
                else
                    ElsoEllatasFeltetel = true;
                EllatasFeltetel.AppendLine(" HSNYIdotartamID=" + SqlSzam(EllatasIdotartamaDDB.SelectedValue));
                felt.AppendLine("Szolgáltatás időtartama:" + EllatasIdotartamaDDB.SelectedText);
            }


            if (VarBentlakCheckBoxDB.Checked)
            {
                if (ElsoEllatasFeltetel)
                    EllatasFeltetel.Append(" AND");
                else
                    ElsoEllatasFeltetel = true;
                EllatasFeltetel.AppendLine(" VarBentlak=1");
                felt.AppendLine("Tartós bentlakásos intézményi elhelyezésre vár.");
            }

            if (MasFizetDijatCheckBoxDB.Checked)
            {
                if (ElsoEllatasFeltetel)
                    EllatasFeltetel.Append(" AND");
                else
                    ElsoEllatasFeltetel = true;
                EllatasFeltetel.AppendLine(" AktMasFizetDijat=1");
                felt.AppendLine("A térítési díjat más személy fizeti meg.");
            }

            // This and the next condition filter on opposite values of AktIngyenHSNY. The checkbox
            // handlers in Page_Load keep at most one of them ticked.
            if (IngyenHSNYCheckBoxDB.Checked)
            {
                if (ElsoEllatasFeltetel)
                    EllatasFeltetel.Append(" AND");
                else
                    ElsoEllatasFeltetel = true;
                EllatasFeltetel.AppendLine(" AktIngyenHSNY=1");
                felt.AppendLine("Térítési díjat nem fizet.");
            }

            if (NemIngyenHSNYCheckBoxDB.Checked)
            {
                if (ElsoEllatasFeltetel)
                    EllatasFeltetel.Append(" AND");
                else
                    ElsoEllatasFeltetel = true;
                EllatasFeltetel.AppendLine(" AktIngyenHSNY=0");
                felt.AppendLine("Térítési díjat fizet.");
            }

            if (HSNYJogcimDDDB.SelectedValue != "0")
            {
                if (ElsoEllatasFeltetel)
                    EllatasFeltetel.Append(" AND");
                else
                    ElsoEllatasFeltetel = true;
                EllatasFeltetel.AppendLine(" HSNYJogcimID=" + SqlSzam(HSNYJogcimDDDB.SelectedValue));
                felt.AppendLine("Szolgáltatás formája:" + HSNYJogcimDDDB.SelectedText);
            }

            // Entry date has to fall inside the period given by IdoszakInputDateRange, both ends
            // inclusive.
            if (UjEllatCheckBoxDB.Checked)
            {
                if (ElsoEllatasFeltetel)
                    EllatasFeltetel.Append(" AND");
                else
                    ElsoEllatasFeltetel = true;
                EllatasFeltetel.AppendLine(" JogosultsagKezd>='" + SqlSzoveg(Idoszak_tol) + "' AND JogosultsagKezd<='" +
                                           SqlSzoveg(Idoszak_ig) + "'");
                felt.AppendLine(Idoszak_tol + " - " + Idoszak_ig + " között ellátásba vették.");
            }

            // End-of-eligibility date has to fall inside the same period.
            if (MegszuntEllatCheckBoxDB.Checked)
            {
                if (ElsoEllatasFeltetel)
                    EllatasFeltetel.Append(" AND");
                else
                    ElsoEllatasFeltetel = true;
                EllatasFeltetel.AppendLine(" JogosultsagVege>='" + SqlSzoveg(Idoszak_tol) + "' AND JogosultsagVege<='" +
                                           SqlSzoveg(Idoszak_ig) + "'");
                felt.AppendLine(Idoszak_tol + " - " + Idoszak_ig + " között ellátásból kikerültek.");
            }

            // Agreement date has to fall inside the same period.
            if (MegkotesDatumaCheckBoxDB.Checked)
            {
                if (ElsoEllatasFeltetel)
                    EllatasFeltetel.Append(" AND");
                else
                    ElsoEllatasFeltetel = true;
                EllatasFeltetel.AppendLine(" MegkotesDatuma>='" + SqlSzoveg(Idoszak_tol) + "' AND MegkotesDatuma<='" +
                                           SqlSzoveg(Idoszak_ig) + "'");
                felt.AppendLine(Idoszak_tol + " - " + Idoszak_ig + " közötti a megállapodás dátuma.");
            }

            #endregion

            #region KERELEM

            // This third group holds conditions on HSNYKerelem and has its own started flag.
            var KerElsoFeltetel = false;

            var KeresFeltetel = new StringBuilder();

            if (BeerkInputDateRange.VanDatumTol)
            {
                if (KerElsoFeltetel)
                    KeresFeltetel.Append(" AND");
                else
                    KerElsoFeltetel = true;
                KeresFeltetel.AppendLine(" BeerkezesDatuma>='" + SqlSzoveg(BeerkInputDateRange.TextTol) + "'");
                felt.AppendLine("Beérkezés időpontja " + BeerkInputDateRange.TextTol + " után.");
            }

            if (BeerkInputDateRange.VanDatumIg)
            {
                if (KerElsoFeltetel)
                    KeresFeltetel.Append(" AND");
                else
                    KerElsoFeltetel = true;
                KeresFeltetel.AppendLine(" BeerkezesDatuma<='" + SqlSzoveg(BeerkInputDateRange.TextIg) + "'");
                felt.AppendLine("Beérkezés időpontja " + BeerkInputDateRange.TextIg + " előtt.");
            }

            if (AllapotDDDB.SelectedValue != "0")
            {
                if (KerElsoFeltetel)
                    KeresFeltetel.Append(" AND");
                else
                    KerElsoFeltetel = true;
                KeresFeltetel.AppendLine(" Allapot=" + SqlSzam(AllapotDDDB.SelectedValue));
                felt.AppendLine("Kérelem állapota: " + AllapotDDDB.SelectedText);
            }

            if (GondozasiSzukDDDB.SelectedValue != "0")
            {
                if (KerElsoFeltetel)
                    KeresFeltetel.Append(" AND");
                else
                    KerElsoFeltetel = true;
                KeresFeltetel.AppendLine(" GondozasiSzuks=" + SqlSzam(GondozasiSzukDDDB.SelectedValue));
                felt.AppendLine("Gondozási szükséglet: " + GondozasiSzukDDDB.SelectedText);
            }

            if (SoronKivuliCB.Checked)
            {
                if (KerElsoFeltetel)
                    KeresFeltetel.Append(" AND");
                else
                    KerElsoFeltetel = true;
                KeresFeltetel.AppendLine(" SoronKivuli=1");
                felt.AppendLine("Soron kívüli ellátást igényel.");
            }

            if (EllatasraCheckBoxDB.Checked)
            {
                if (KerElsoFeltetel)
                    KeresFeltetel.Append(" AND");
                else
                    KerElsoFeltetel = true;
                KeresFeltetel.AppendLine(" VarEllat=1");
                felt.AppendLine("Ellátásra vár.");
            }

            #endregion

            #endregion

            #region LISTA_KESZITES

            var mit = new StringBuilder();
            var ExpColumns = new string[0];
            var ExpSheetName = "";

            // The list type chooses the base query and the export's sheet name and column titles.
            // ExpColumns follows the order of the SELECT list in each case.
            switch (ListTipDDB.SelectedValue)
            {
                    //Ellatott
                case "0":
                {
                    // The clients query already has a WHERE with fixed conditions, so every active
                    // group is added with a leading AND.
                    mit.AppendLine("SELECT UgyfelNev,SzulIdoS,AnyjaNeve,TAJSzam,UgyfelCim");
                    mit.AppendLine(" FROM EtkUgyfelAdatokCimmel UAC");
                    mit.AppendLine(" WHERE TipusID=0 AND Tipus=1");

                    if (FeltElsoFeltetel) mit.AppendLine(" AND" + EllFeltetel);

                    // Both branches add the same subquery, so the care filter is applied whenever
                    // its group is active, whatever FeltElsoFeltetel is.
                    if (FeltElsoFeltetel)
                    {
                        if (ElsoEllatasFeltetel)
                            mit.AppendLine(" AND UgyfelID IN" +
                                           " (SELECT UgyfelID FROM HSNYFelvetel WHERE " + EllatasFeltetel +
                                           " GROUP BY UgyfelID)");
                    }
                    else
                    {
                        if (ElsoEllatasFeltetel)
                            mit.AppendLine(" AND UgyfelID IN" +
                                           " (SELECT UgyfelID FROM HSNYFelvetel WHERE " + EllatasFeltetel +
                                           " GROUP BY UgyfelID)");

                    }

                    // The same holds here: the request subquery is added whenever the request
                    // group is active.
                    if (FeltElsoFeltetel)
                    {
                        if (KerElsoFeltetel)
                            mit.AppendLine(" AND UgyfelID IN" +
                                           " (SELECT UgyfelID FROM HSNYKerelem WHERE " + KeresFeltetel +
                                           " GROUP BY UgyfelID)");
                    }
                    else
                    {
                        if (KerElsoFeltetel)
                            mit.AppendLine(" AND UgyfelID IN" +
                                           " (SELECT UgyfelID FROM HSNYKerelem WHERE " + KeresFeltetel +
                                           " GROUP BY UgyfelID)");
                    }


                    mit.AppendLine(" ORDER BY UgyfelNev");

                    ExpColumns = new[]
                        {"Név", "Született", "Anyja neve", "TAJ Száma", "Címe"};
                    ExpSheetName = "Ellátott adatai";
                }
                    break;
                    //Kerelem
                case "1":
                {
                    // The requests query has no fixed WHERE. The first active group opens the
                    // WHERE, and each later group is joined with AND.
                    mit.AppendLine(
                        "SELECT BeerkezesDatuma,Iktatoszam,UAC.UgyfelNev,UAC.SzulIdoS,UAC.AnyjaNeve,");
                    mit.AppendLine("UAC.TAJSzam,UAC.UgyfelCim");
                    mit.AppendLine(" FROM HSNYKerelemView HKV");
                    mit.AppendLine(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel UAC ON UAC.UgyfelID = HKV.UgyfelID");
                    if (FeltElsoFeltetel)
                        mit.AppendLine(" WHERE" + EllFeltetel);

                    if (ElsoEllatasFeltetel)
                    {
                        if (!FeltElsoFeltetel)
                            mit.Append(" WHERE");
                        else
                            mit.Append(" AND");
                        mit.AppendLine(" HKV.UgyfelID IN" +
                                       " (SELECT UgyfelID FROM HSNYFelvetel WHERE " + EllatasFeltetel +
                                       " GROUP BY UgyfelID)");
                    }

                    // WHERE is used only if neither earlier group added a clause. The request
                    // filter matches on the request ID itself, not on the client.
                    if (KerElsoFeltetel)
                    {
                        if (!FeltElsoFeltetel && !ElsoEllatasFeltetel)
                            mit.Append(" WHERE");
                        else
                            mit.Append(" AND");
                        mit.AppendLine(" HKV.HSNYKerelemID IN" +
                                       " (SELECT HSNYKerelemID FROM HSNYKerelem WHERE " + KeresFeltetel + ")");
                    }

                    mit.AppendLine(" ORDER BY UgyfelNev");

                    ExpColumns = new[]
                    {
                        "Beérkezés időpontja", "Iktatószám", "Ellátásban részesülő", "Szül.idő", "Anyja neve",
                            "TAJ Száma", "Címe"
                        };
                    ExpSheetName = "Kérelmek";
                }
                    break;

                    //Ellatas
                case "2":
                {
                    // The care query joins the groups the same way as the requests query. Here the
                    // request conditions are tied to a care record through HSNYFelvetelID.
                    mit.AppendLine(
                        "SELECT FelvUgyiratszam,UAC.UgyfelNev,UAC.SzulIdoS,UAC.AnyjaNeve,");
                    mit.AppendLine("UAC.TAJSzam,UAC.UgyfelCim,JogosultsagKezdS,JogosultsagVegeS");
                    mit.AppendLine(" FROM HSNYEllatasView HEV");
                    mit.AppendLine(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel UAC ON UAC.UgyfelID = HEV.UgyfelID");
                    if (FeltElsoFeltetel)
                        mit.AppendLine(" WHERE" + EllFeltetel);

                    if (ElsoEllatasFeltetel)
                    {
                        if (!FeltElsoFeltetel)
                            mit.Append(" WHERE");
                        else
                            mit.Append(" AND");
                        mit.AppendLine(" HEV.UgyfelID IN" +
                                       " (SELECT UgyfelID FROM HSNYFelvetel WHERE " + EllatasFeltetel +
                                       " GROUP BY UgyfelID)");
                    }

                    if (KerElsoFeltetel)
                    {
                        if (!FeltElsoFeltetel && !ElsoEllatasFeltetel)
                            mit.Append(" WHERE");
                        else
                            mit.Append(" AND");
                        mit.AppendLine(" HEV.HSNYFelvetelID IN" +
                                       " (SELECT HSNYFelvetelID FROM HSNYKerelem WHERE " + KeresFeltetel + ")");
                    }

                    mit.AppendLine(" ORDER BY UgyfelNev");

                    ExpColumns = new[]
                    {
                            "Megállapodás iktatószáma", "Ellátásban részesülő", "Szül.idő", "Anyja neve",
                            "TAJ Száma", "Címe", "Ellátás kezdete", "Ellátás vége"
                        };
                    ExpSheetName = "Ellátások";
                }
                    break;
            }



            #endregion

            // The database is chosen from the "Catalog" cookie, as on the other listing pages.
            var connection = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            DaTable = DataBaseFuncClass.RetriveWholeTable(mit.ToString(), connection);

            // If nothing matches, a message is shown through the master page and no file is
            // produced.
            if (DaTable.Rows.Count == 0)
            {
                ((IErrorMasterP) Page.Master).SetPopupErrorMessage("Nincs a keresési feltételnek megfelelő adat!");
                return;
            }

            // Splitting on '\n' gives one entry for each AppendLine call, in the order the filters
            // were checked.
            var ExpConditions = felt.ToString().Split('\n');

            // The export is done inside the constructor, which receives the page's Response to
            // write the workbook to.
            new Utils.ExportExcelbe(DaTable, ExpSheetName, ExpConditions, ExpColumns, Page.Response);
        }
    }
}
