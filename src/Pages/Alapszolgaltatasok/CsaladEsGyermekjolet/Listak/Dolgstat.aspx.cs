/*
 * Builds a downloadable Excel report (EPPlus) of family and child welfare service statistics for a
 * chosen reporting period, in either a service or a centre mode picked from the Iframe query
 * value. Page_PreInit opens a connection from the Catalog cookie on every request, and Page_Load
 * sets the mode, the title text and the employee query, filling the employee and title drop-downs
 * on the first request only. ListButton_Click validates the date ranges and reads the filters,
 * then has DolgstatListak fill DataTables section by section. It writes each section at a shared
 * row cursor, base_row, which Szemelyi_Adatok advances by ref, and finally streams the workbook as
 * the response.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using OfficeOpenXml;
using System.Text;
using synoro.Pages.Alapszolgaltatasok.KSH.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using System.Data.SqlClient;
using System.IO;
using System.Data;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Listak
{
    public partial class Dolgstat : System.Web.UI.Page
    {
        /// <summary>
        /// Reads the raw query value, which is null when the parameter is absent.
        /// </summary>
        private string MODUL { get { return Request.QueryString["MODUL"]; } }

        /// <summary>
        /// Assigned in Page_Load by casting the master page, so the master must implement
        /// IErrorMasterP or the cast throws.
        /// </summary>
        IErrorMasterP MyMasterPage;
        /// <summary>
        /// Rebuilt in Page_Load on every request with the mode-specific employee query and the
        /// connection string of con.
        /// </summary>
        SqlDataSource dolgozoDS;
        int SzolgalatVagyKozpont; //Ezzel jelezzuk, hogy a menupontban hivtak el. 1 lesz ha szolgalati, 2 ha kp. 0 th, de ilyen nem lehet. :D
        /// <summary>
        /// Created in Page_PreInit on each request, because page fields do not survive between
        /// requests.
        /// </summary>
        SqlConnection con;
        /// <summary>
        /// Used as the menu caption, the worksheet name, the print header and the report title;
        /// Page_Load overwrites it for modes 1 and 2, so the default stays only when the mode is 0.
        /// </summary>
        private string ListTypeStr = "Forgalmi- és esetnapló kimutatások";

        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Runs only on the initial request, so a postback such as the list button keeps
                // its session.
                Session.Abandon(); //Session-benzeri-valtozok-torlese;
            }

            // Requires the Catalog cookie; if it is missing, reading Value throws before the page
            // loads.
            con = synoro.Class.Log.Get_Connection(Request.Cookies["Catalog"].Value);
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)Page.Master;

            // Drops every "M" from the Iframe value and parses the rest, so "M161810" gives
            // 161810; a missing or non-numeric value throws.
            int IframeId = System.Convert.ToInt32(Request.QueryString["Iframe"].ToString().Replace("M", ""));
            // Any other id leaves SzolgalatVagyKozpont at 0: the query below then uses the centre
            // list with SzolgVagyKp = 0, and neither drop-down branch fills the title list.
            if (IframeId == 161810) //Szolgalat
            {
                SzolgalatVagyKozpont = 1;
                ListTypeStr = "Forgalmi- és esetnapló kimutatások szolgálat";
            }
            else if (IframeId == 111610) //KP
            {
                SzolgalatVagyKozpont = 2;
                ListTypeStr = "Forgalmi- és esetnapló kimutatások központ";
            }
            ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Család és gyermekjólét/Kimutatások/" + ListTypeStr;

            StringBuilder sb = new StringBuilder();
            // The CASE expression maps each employee's MunkakorID code to a display title taken
            // from the mode's title array.
            sb.Append("SELECT DolgozoID, DolgozoNev, Aktiv, TipusID,SzolgVagyKp,");
            sb.Append(@"(CASE DMK.MunkakorID");

            if (SzolgalatVagyKozpont == 1)
            {
                // Column 1 of each array row is the code matched in WHEN and column 0 the text
                // returned, so a row of {"X","3"} adds WHEN '3' THEN 'X'.
                for (int i = 0; i < Szoveg.DolgozoTipusSz.GetLength(0); i++)
                {
                    sb.Append(" WHEN '" + Szoveg.DolgozoTipusSz[i, 1] + "'" + @" THEN '" + Szoveg.DolgozoTipusSz[i, 0] + "'");
                }
            }
            else
            {
                for (int i = 0; i < Szoveg.DolgozoTipusKp.GetLength(0); i++)
                {
                    sb.Append(" WHEN '" + Szoveg.DolgozoTipusKp[i, 1] + "'" + @" THEN '" + Szoveg.DolgozoTipusKp[i, 0] + "'");
                }
            }

            // Codes not found in the array give a single space as the title.
            sb.Append(@" ELSE ' '");
            sb.Append(@" END) AS DolgozoTipus");
            sb.Append(@" FROM DolgozoView D ");
            // The left outer join keeps employees with no role record; their MunkakorID is null
            // and falls to the ELSE branch.
            sb.Append(@" LEFT OUTER JOIN CsGyJDolgozoMunkakorData AS DMK ON DMK.DolgozoID = D.DolgozoID ");
            // The always-true condition lets every following filter start with AND.
            sb.Append(@" WHERE 1=1 ");
            sb.Append("AND SzolgVagyKp = " + SzolgalatVagyKozpont.ToString());
            sb.Append(@" ORDER BY DolgozoNev ");

            dolgozoDS = new SqlDataSource();

            dolgozoDS.SelectCommand = sb.ToString();
            dolgozoDS.ConnectionString = con.ConnectionString;

            // The lists are filled only on the first request; ListButton_Click later reads their
            // SelectedValue and SelectedText on postback.
            if (!IsPostBack)
            {
                if (SzolgalatVagyKozpont == 1)
                {
                    TipusIdDDDB.FillFromArray(Szoveg.DolgozoTipusSz, true);
                }
                else if (SzolgalatVagyKozpont == 2)
                {
                    TipusIdDDDB.FillFromArray(Szoveg.DolgozoTipusKp, true);
                }

                // Only active employees are offered, sorted by name, with DolgozoID as the value.
                DolgozoIdDDDB.FillFromDataBase(new SelectString("SELECT DolgozoNev, DolgozoID FROM Dolgozo WHERE Aktiv=1 ORDER BY DolgozoNev", "DolgozoID"), true, false);
            }
        }

        /// <summary>
        /// Writes three grouped tables (economic activity, marital status, education) that count
        /// the rows of EllatottakTabla per category, starting at base_row. Each table has a bold
        /// heading in column 1, one row per category with a non-zero count (name in column 2, count
        /// in column 3) and a bold total in column 3. Because base_row is passed by ref, the caller
        /// continues writing after the last row. The method adds one blank row at the end.
        /// </summary>
        private void Szemelyi_Adatok(ExcelWorksheet workSheet, ref int base_row, DataTable EllatottakTabla, DataTable SzeCsalOsszTabla, DataTable SzeVegzTabla)
        {
            CellTextLeft(workSheet, base_row, 2, "Megnevezés", true);
            // Every cell call reuses the same row index, and only the call for the last cell of a
            // row post-increments base_row to move the cursor down.
            CellTextLeft(workSheet, base_row++, 3, "Összesen", true);
            int SumAll;

            //Gazdasagi aktivitas szerint
            SumAll = 0;
            CellTextLeft(workSheet, base_row++, 1, "Gazdasági aktivitás szerint: ", true);
            for (int i = 0; i < Szoveg.GazdAktBesorol.GetLength(0); i++)
            {
                int gazdID = Convert.ToInt32(Szoveg.GazdAktBesorol[i, 1]);
                // Field<int> requires the column to hold non-null int values, or it throws.
                int sum = EllatottakTabla.AsEnumerable().Where(row => row.Field<int>("GazdAktBesorolas") == gazdID).Count();
                SumAll += sum;
                // Categories with a zero count are left out but still add 0 to the total; for
                // codes 1,1,2 and categories 1,2,3 the rows are 2 and 1 and the total is 3.
                if (sum > 0)
                {
                    CellTextLeft(workSheet, base_row, 2, Szoveg.GazdAktBesorol[i, 0], false);
                    CellTextLeft(workSheet, base_row++, 3, sum.ToString(), false);
                }
            }
            // The total sums only the listed categories, so rows whose code matches no category
            // are not counted in it.
            CellTextLeft(workSheet, base_row++, 3, SumAll.ToString(), true);

            //Csaladi allapot szerint
            ClsCsGyjKshString KshString = new ClsCsGyjKshString();
            SumAll = 0;
            CellTextLeft(workSheet, base_row++, 1, "Családi állapot szerint: ", true);
            // Length divided by Rank (2 here) equals the row count only while each row has exactly
            // two columns; 8 rows of 2 give 16 / 2 = 8.
            for (int i = 0, n = KshString.tabla_5.Length / KshString.tabla_5.Rank; i < n; ++i)
            {
                int CsalId = Convert.ToInt32(KshString.tabla_5[i, 1]);
                int sum = EllatottakTabla.AsEnumerable().Where(row => row.Field<int>("CsalAll") == CsalId).Count();
                SumAll += sum;
                if (sum > 0)
                {
                    CellTextLeft(workSheet, base_row, 2, KshString.tabla_5[i, 0], false);
                    CellTextLeft(workSheet, base_row++, 3, sum.ToString(), false);
                }
            }
            CellTextLeft(workSheet, base_row++, 3, SumAll.ToString(), true);

            //Iskolai vegzettseg szerint
            SumAll = 0;
            CellTextLeft(workSheet, base_row++, 1, "Iskolai végzettség szerint: ", true);
            // Education categories come from the ID and MEGNEVEZES columns of SzeVegzTabla, which
            // DolgstatListak.Ellatottak fills.
            foreach (DataRow row in SzeVegzTabla.Rows)
            {
                int vegzId = Convert.ToInt32(row["ID"]);
                int sum = EllatottakTabla.AsEnumerable().Where(r => r.Field<int>("Vegzettseg") == vegzId).Count();
                SumAll += sum;
                if (sum > 0)
                {
                    CellTextLeft(workSheet, base_row, 2, row["MEGNEVEZES"].ToString(), false);
                    CellTextLeft(workSheet, base_row++, 3, sum.ToString(), false);
                }
            }
            CellTextLeft(workSheet, base_row++, 3, SumAll.ToString(), true);
            // Leaves an empty row before the next section.
            base_row = base_row + 1;
        }

        /// <summary>
        /// Validates the input, builds the whole report top to bottom with the base_row cursor,
        /// then writes the xlsx bytes into the response and ends it.
        /// </summary>
        protected void ListButton_Click(object sender, EventArgs e)
        {
            ErrorMsgController.Set_Show_Errors(PanelMain, true);

            Page.Validate("alapAdatok");
            if (!Page.IsValid)
                return;

            // The dates are compared as text, which orders correctly only for fixed-width,
            // year-first strings such as the defaults set below.
            if (JelzesIdoszakRange.TolText.CompareTo(JelzesIdoszakRange.IgText) > 0)
            {
                MyMasterPage.SetErrorMessage("A 'Lekérdezés időszak kezdete' nem lehet nagyobb mint a 'Lekérdezés időszak vége'!");
                return;
            }

            // The birth range is checked only when an end date is given; an empty start compares
            // lower than any text.
            if (InputDateRangeSzulido.IgText.Length > 0 && InputDateRangeSzulido.TolText.CompareTo(InputDateRangeSzulido.IgText) > 0)
            {
                MyMasterPage.SetErrorMessage("A 'Születési időszak kezdete' nem lehet nagyobb mint a 'Születési időszak vége'!");
                return;
            }

            string date1 = JelzesIdoszakRange.TolText;
            string date2 = JelzesIdoszakRange.IgText;

            // Empty birth bounds are replaced with very wide limits, so the queries always receive
            // both bounds.
            string szuletes1 = InputDateRangeSzulido.TolText.Length > 0 ? InputDateRangeSzulido.TolText : "1900.01.01";
            string szuletes2 = InputDateRangeSzulido.IgText.Length > 0 ? InputDateRangeSzulido.IgText : "2900.12.31";

            int DolgozoId = 0;
            int TipusId = 0;

            // A value of "0" leaves the id at 0, and the matching heading line below is then not
            // written.
            if (DolgozoIdDDDB.SelectedValue != "0")
            {
                DolgozoId = Convert.ToInt32(DolgozoIdDDDB.SelectedValue);
            }

            if (TipusIdDDDB.SelectedValue != "0")
            {
                TipusId = Convert.ToInt32(TipusIdDDDB.SelectedValue);
            }

            ExcelPackage p = new ExcelPackage();
            // The sheet is named after ListTypeStr, which depends on the mode.
            ExcelWorksheet workSheet = p.Workbook.Worksheets.Add(ListTypeStr);
            // In Excel header codes, &12 sets size 12, &U underlines, and the quoted part sets the
            // font and style.
            workSheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" " + ListTypeStr;
            workSheet.HeaderFooter.FirstHeader.CenteredText = "";

            // The report starts on row 2; each title line is merged across columns 1 to 5 with a
            // thin border by cellmerge.
            int base_row = 2;
            cellmerge(workSheet, base_row, 1, base_row, 5);
            workSheet.Row(base_row).Height = 25.0;
            CellTextCenter(workSheet, base_row++, 1, ListTypeStr, 16, "Arial", true);

            cellmerge(workSheet, base_row, 1, base_row, 5);
            CellTextCenter(workSheet, base_row++, 1, date1 + " naptól - " + date2 + " napig", 11, "Arial");

            if (DolgozoIdDDDB.SelectedValue != "0")
            {
                cellmerge(workSheet, base_row, 1, base_row, 5);
                CellTextCenter(workSheet, base_row++, 1, "Dolgozó: " + DolgozoIdDDDB.SelectedText, 11, "Arial");
            }

            if (TipusIdDDDB.SelectedValue != "0")
            {
                cellmerge(workSheet, base_row, 1, base_row, 5);
                CellTextCenter(workSheet, base_row++, 1, "Foglalkoztatottak titulusa: " + TipusIdDDDB.SelectedText, 11, "Arial");
            }

            base_row++;

            CellTextLeft(workSheet, base_row++, 1, "A jelentési időszakban a szolgáltatást igénybe vevők száma forgalmi adatok alapján:", true);

            // DolgstatListak gets its own connection, built from the same Catalog cookie.
            DolgstatListak DolgstatListakObj = new DolgstatListak(synoro.Class.Log.Get_Connection(Request.Cookies["Catalog"].Value));

            DataTable tabla1 = new DataTable();
            DataTable SzeCsalOsszTabla = new DataTable();
            DataTable SzeVegzTabla = new DataTable();
            // Besides the clients table, this call fills the two lookup tables that both
            // personal-data sections use.
            DolgstatListakObj.Ellatottak(date1, date2, szuletes1, szuletes2, SzolgalatVagyKozpont, DolgozoId, TipusId, tabla1, SzeCsalOsszTabla, SzeVegzTabla);

            CellTextLeft(workSheet, base_row, 2, "Új ellátottak", true);
            workSheet.Column(2).Width = 46;
            workSheet.Column(1).Width = 3;
            workSheet.Column(3).Width = 14;
            workSheet.Column(4).Width = 12;
            CellTextLeft(workSheet, base_row, 3, "Régi ellátottak", true);
            CellTextLeft(workSheet, base_row++, 4, "Összesen", true);

            int EgyCsaladSzam = 0;
            int KetCsaladSzam = 0;
            int OsszesenSzam = 0;
            // RegiUjUgyfel is read as Int16, so it must be a smallint column; 1 counts as new and
            // 2 as returning, and other values are in neither the columns nor the total. For
            // example, five 1s and three 2s give 5, 3 and 8.
            EgyCsaladSzam = tabla1.AsEnumerable().Where(row => row.Field<Int16>("RegiUjUgyfel") == 1).Count();
            CellTextLeft(workSheet, base_row, 2, EgyCsaladSzam.ToString(), false);

            KetCsaladSzam = tabla1.AsEnumerable().Where(row => row.Field<Int16>("RegiUjUgyfel") == 2).Count();
            CellTextLeft(workSheet, base_row, 3, KetCsaladSzam.ToString(), false);
            OsszesenSzam = EgyCsaladSzam + KetCsaladSzam;
            CellTextLeft(workSheet, base_row++, 4, OsszesenSzam.ToString(), false);
            base_row++;

            CellTextLeft(workSheet, base_row++, 1, "A jelentési időszakban a személyre vonatkozó adatok forgalmi napló alapján:", true);
            Szemelyi_Adatok(workSheet, ref base_row, tabla1, SzeCsalOsszTabla, SzeVegzTabla);

            //Együttműködési megállapodás
            DataTable tabla1EN = new DataTable();
            // Fills only the clients table for the cooperation-agreement section; the lookup
            // tables from the earlier Ellatottak call are reused.
            DolgstatListakObj.EllatottakEN(date1, date2, szuletes1, szuletes2, SzolgalatVagyKozpont, DolgozoId, TipusId, tabla1EN);
            CellTextLeft(workSheet, base_row++, 1, "A jelentési időszakban a személyre vonatkozó adatok együttműködési megállapodás alapján:", true);
            Szemelyi_Adatok(workSheet, ref base_row, tabla1EN, SzeCsalOsszTabla, SzeVegzTabla); //SzvCsalOsszTabla ugyanaz ami fent volt.

            DataTable tabla3 = new DataTable();
            DataTable tabla5 = new DataTable();
            // tabla3 receives the case records and tabla5 the case-handling types, with ID and
            // Megnevezes used below.
            DolgstatListakObj.Esetkez(date1, date2, szuletes1, szuletes2, SzolgalatVagyKozpont, DolgozoId, TipusId, tabla3, tabla5);

            //Az esetkezeles jellege szerint
            CellTextLeft(workSheet, base_row++, 1, "Az esetkezelés jellege szerint:", true);

            CellTextLeft(workSheet, base_row, 2, "Megnevezés", true);
            CellTextLeft(workSheet, base_row, 3, "Ellátottak", true);
            CellTextLeft(workSheet, base_row++, 4, "Forgalmak", true);

            int SumEllatottak = 0;
            int SumForgalmak = 0;
            foreach (DataRow esetKezSor in tabla5.Rows)
            {
                int esetKezId = Convert.ToInt32(esetKezSor["ID"]);
                // Counts distinct clients for this case type; anonymous types compare by value, so
                // Distinct merges equal ids.
                int Ellatottak = tabla3.AsEnumerable()
                    .Where(sor => sor.Field<int>("EsetKezelesID") == esetKezId)
                    .Select(sor => new { Id = sor.Field<int>("UgyfelId") })
                    .Distinct().Count();
                // Counts distinct family-and-day pairs: one client logged twice on the same day
                // for one family counts once, and on two days counts twice.
                int Forgalmak = tabla3.AsEnumerable()
                    .Where(sor => sor.Field<int>("EsetKezelesID") == esetKezId)
                    .Select(sor => new { CsaladId = sor.Field<int>("CsaladID"), NaploDatum = sor.Field<DateTime>("NaploDatum") })
                    .Distinct().Count();

                // The totals add up per-category counts, so a client listed under two types is
                // counted in both.
                SumEllatottak += Ellatottak;
                SumForgalmak += Forgalmak;

                // A zero client count also means zero traffic, since both counts use the same
                // filter, so the row is skipped.
                if (Ellatottak > 0)
                {
                    CellTextLeft(workSheet, base_row, 2, esetKezSor["Megnevezes"].ToString(), false);
                    CellTextLeft(workSheet, base_row, 3, Ellatottak.ToString(), false);
                    CellTextLeft(workSheet, base_row++, 4, Forgalmak.ToString(), false);
                }
            }
            CellTextLeft(workSheet, base_row, 3, SumEllatottak.ToString(), true);
            CellTextLeft(workSheet, base_row++, 4, SumForgalmak.ToString(), true);
            base_row++;

            //A probléma típusa szerint
            DataTable problemaTabla = new DataTable();
            DataTable tabla4 = new DataTable();
            // problemaTabla receives the problem records and tabla4 the problem types; both
            // problem sections read these same two tables.
            DolgstatListakObj.Problema(date1, date2, szuletes1, szuletes2, SzolgalatVagyKozpont, DolgozoId, TipusId, problemaTabla, tabla4);
            CellTextLeft(workSheet, base_row++, 1, "A probléma típusa szerint:", true);

            CellTextLeft(workSheet, base_row, 2, "Megnevezés", true);
            CellTextLeft(workSheet, base_row, 3, "Ellátottak", true);
            CellTextLeft(workSheet, base_row++, 4, "Forgalmak", true);

            SumEllatottak = 0;
            SumForgalmak = 0;

            foreach (DataRow problemaSor in tabla4.Rows)
            {
                int problemaId = Convert.ToInt32(problemaSor["ID"]);
                // Clients and traffic are counted the same way as in the case-handling section,
                // but keyed on ProblemaID.
                int Ellatottak = problemaTabla.AsEnumerable()
                    .Where(sor => sor.Field<int>("ProblemaID") == problemaId)
                    .Select(sor => new { cs = sor.Field<int>("UgyfelId") })
                    .Distinct().Count();

                int Forgalmak = problemaTabla.AsEnumerable()
                    .Where(sor => sor.Field<int>("ProblemaID") == problemaId)
                    .Select(sor => new { CsaladId = sor.Field<int>("CsaladID"), NaploDatum = sor.Field<DateTime>("NaploDatum") })
                    .Distinct().Count();

                SumEllatottak += Ellatottak;
                SumForgalmak += Forgalmak;

                if (Ellatottak > 0)
                {
                    CellTextLeft(workSheet, base_row, 2, problemaSor["Megnevezes"].ToString(), false);
                    CellTextLeft(workSheet, base_row, 3, Ellatottak.ToString(), false);
                    CellTextLeft(workSheet, base_row++, 4, Forgalmak.ToString(), false);
                }
            }
            CellTextLeft(workSheet, base_row, 3, SumEllatottak.ToString(), true);
            CellTextLeft(workSheet, base_row++, 4, SumForgalmak.ToString(), true);
            base_row++;

            //Az elsődleges probléma típusa szerint
            CellTextLeft(workSheet, base_row++, 1, "Az elsődleges probléma típusa szerint:", true);

            CellTextLeft(workSheet, base_row, 2, "Megnevezés", true);
            CellTextLeft(workSheet, base_row, 3, "Ellátottak", true);
            CellTextLeft(workSheet, base_row++, 4, "Forgalmak", true);

            SumEllatottak = 0;
            SumForgalmak = 0;

            foreach (DataRow problemaSor in tabla4.Rows)
            {
                int problemaId = Convert.ToInt32(problemaSor["ID"]);
                // Only records flagged as primary count here; Field<bool> requires a non-null bit
                // column.
                int Ellatottak = problemaTabla.AsEnumerable()
                    .Where(sor => sor.Field<int>("ProblemaID") == problemaId && sor.Field<bool>("Elsodleges") == true)
                    .Select(sor => new { cs = sor.Field<int>("UgyfelId") })
                    .Distinct().Count();

                int Forgalmak = problemaTabla.AsEnumerable()
                    .Where(sor => sor.Field<int>("ProblemaID") == problemaId && sor.Field<bool>("Elsodleges") == true)
                    .Select(sor => new { CsaladId = sor.Field<int>("CsaladID"), NaploDatum = sor.Field<DateTime>("NaploDatum") })
                    .Distinct().Count();
                SumEllatottak += Ellatottak;
                SumForgalmak += Forgalmak;

                if (Ellatottak > 0)
                {
                    CellTextLeft(workSheet, base_row, 2, problemaSor["Megnevezes"].ToString(), false);
                    CellTextLeft(workSheet, base_row, 3, Ellatottak.ToString(), false);
                    CellTextLeft(workSheet, base_row++, 4, Forgalmak.ToString(), false);
                }
            }
            CellTextLeft(workSheet, base_row, 3, SumEllatottak.ToString(), true);
            CellTextLeft(workSheet, base_row++, 4, SumForgalmak.ToString(), true);
            base_row++;

            // The response gets the xlsx content type and a fixed attachment name, and the package
            // is saved to memory and copied to the output.
            using (var memoryStream = new MemoryStream())
            {
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=ForgNaploKim.xlsx");
                p.SaveAs(memoryStream);
                memoryStream.WriteTo(Response.OutputStream);
                Response.Flush();
                // Response.End stops all further page processing after the file is sent, so no
                // page markup follows the workbook.
                Response.End();
            }
        }

        /// <summary>
        /// Writes a label and the UgyfelNum value on row br and returns the next free row.
        /// </summary>
        private int fillCellEsetForgData(OfficeOpenXml.ExcelWorksheet workSheet, int br, DataRow row, string megnevezes)
        {
            CellTextLeft(workSheet, br, 2, megnevezes, false);
            CellTextLeft(workSheet, br, 3, row["UgyfelNum"].ToString(), false);
            br++;
            return br;
        }

        /// <summary>
        /// Writes one data row in columns 2 to 5 and returns that row's index, not the next free
        /// one. With count == 1 it first writes the section title and column headings. For br = 10
        /// and count 1: title on 11, headings on 12, data on 13, returns 13; a following call with
        /// count 2 writes on 14.
        /// </summary>
        private int fillCellData(OfficeOpenXml.ExcelWorksheet workSheet, int br, DataRow row, string formatStr, int count, string type)
        {
            if (count == 1)
            {
                CellTextLeft(workSheet, ++br, 1, type, true);
                CellTextLeft(workSheet, ++br, 2, "Megnevezés", true);
                CellTextLeft(workSheet, br, 3, "Ellátottak", true);
                CellTextLeft(workSheet, br, 4, "Forgalmak", true);
                CellTextLeft(workSheet, br, 5, "Esetek", true);
            }
            CellTextLeft(workSheet, ++br, 2, row["neve"].ToString(), false);
            CellTextCenter(workSheet, br, 3, row["ugyfelek"].ToString(), 11, "Times New Roman");
            CellTextCenter(workSheet, br, 4, row["tetelek"].ToString(), 11, "Times New Roman");
            CellTextCenter(workSheet, br, 5, row["esetek"].ToString(), 11, "Times New Roman");
            return br;
        }

        /// <summary>
        /// x is the 1-based row and y the 1-based column; unlike CellTextLeft this centres the
        /// text, lets the size and font be set, and wraps text.
        /// </summary>
        private void CellTextCenter(ExcelWorksheet workSheet, int x, int y, string text,
            int size = 11, string font = "Times New Roman", bool bold = false)
        {
            workSheet.Cells[x, y].Value = text;
            workSheet.Cells[x, y].Style.Font.Size = size;
            workSheet.Cells[x, y].Style.Font.Name = font;
            workSheet.Cells[x, y].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
            workSheet.Cells[x, y].Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Center;
            workSheet.Cells[x, y].Style.Font.Bold = bold;
            workSheet.Cells[x, y].Style.WrapText = true;
        }

        /// <summary>
        /// Always uses size 11 Times New Roman, left-aligned and vertically centred, without
        /// wrapping.
        /// </summary>
        private void CellTextLeft(ExcelWorksheet workSheet, int x, int y, string text, bool bold = false)
        {
            workSheet.Cells[x, y].Value = text;
            workSheet.Cells[x, y].Style.Font.Size = 11;
            workSheet.Cells[x, y].Style.Font.Name = "Times New Roman";
            workSheet.Cells[x, y].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Left;
            workSheet.Cells[x, y].Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Center;
            workSheet.Cells[x, y].Style.Font.Bold = bold;
        }

        /// <summary>
        /// Numbers rows alsoertek to felsoertek inclusive in column 1, starting at counter; values
        /// under 10 are stored as zero-padded text and the rest as numbers, so rows 5 to 7 with
        /// counter 9 get "09", 10 and 11. Nothing is written when alsoertek exceeds felsoertek.
        /// </summary>
        private void Sorszamfill(ExcelWorksheet workSheet, int alsoertek, int felsoertek, int counter)
        {
            for (int i = alsoertek; i <= felsoertek; ++i)
            {
                if (counter < 10)
                {
                    workSheet.Cells[i, 1].Value = "0" + counter.ToString();
                }
                else
                {
                    workSheet.Cells[i, 1].Value = counter;
                }
                workSheet.Cells[i, 1].Style.Font.Size = 11;
                workSheet.Cells[i, 1].Style.Font.Name = "Times New Roman";
                workSheet.Cells[i, 1].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                workSheet.Cells[i, 1].Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Center;
                counter += 1;
            }
        }

        private void cellmerge(ExcelWorksheet workSheet, int sorkezdo, int oszlopkezdo, int sorvege, int oszlopvege)
        {
            // The range covers the rectangle between both corners; it is merged and gets one thin
            // border around the whole block.
            using (OfficeOpenXml.ExcelRange r1 = workSheet.Cells[sorkezdo, oszlopkezdo, sorvege, oszlopvege])
            {
                r1.Merge = true;
                r1.Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            }
        }

        /// <summary>
        /// Gives every cell in rows shift to sor and columns 1 to oszlop its own thin border; with
        /// the default shift this starts at row 1.
        /// </summary>
        private void fullborder(ExcelWorksheet workSheet, int sor, int oszlop, int shift = 1)
        {
            for (int i = shift; i <= sor; i++)
            {
                for (int j = 1; j <= oszlop; j++)
                {
                    workSheet.Cells[i, j].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                }
            }
        }
    }
}
