/*
 * Produces the yearly KSH statistics for a family and child welfare service (TIPUS=1) or centre
 * (TIPUS=2). The page offers a reporting year, a site, a settlement, and two check-box lists: the
 * F staff tables and the numbered tables. Start deletes the stored CSGYJOsap rows of every ticked
 * table and recomputes them, the F tables through ClsCsGyJCalcFtables and the others through
 * calculateSzolg or calculateKozp. Those methods count rows returned by StatCsJClass queries and
 * write each cell with Stat_CSGYJBeiro. List builds an Excel workbook and streams it, and Errors
 * exports clients whose coded fields are zero. Page_Load opens the connection and sets
 * SzolgalatVagyKozpont, which the handlers then use.
 */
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
        /// <summary>
        /// 1 for the service and 2 for the centre, set again from TIPUS on every request because
        /// page fields do not survive a postback. Any other TIPUS leaves it 0, which the SQL in
        /// Page_Load treats like the centre ("Kozpont") but which adds no numbered tables.
        /// </summary>
        int SzolgalatVagyKozpont;
        /// <summary>
        /// Opened in Page_Load for each request from the catalog named in the Catalog cookie and
        /// shared by all handlers and helpers below. ListButton_Click opens it again before
        /// building the workbook.
        /// </summary>
        SqlConnection con;
        StatCsJClass myT;

        /// <summary>
        /// Controls bound from the page markup; ChkBxLstCsalgyjKSH_F holds the F staff tables and
        /// ChkBxLstCsalgyjKSH the numbered tables of the chosen type.
        /// </summary>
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
        /// <summary>
        /// Read from the query string on every access, so it is null when the parameter is missing
        /// and the page then falls into neither the "1" nor the "2" branch.
        /// </summary>
        string TIPUS { get { return Request.QueryString[PARAM_TIPUS]; } }

        /// <summary>
        /// Runs before every click handler, so the connection and the service/centre switch are
        /// ready on postbacks too; only the control filling is limited to the first load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)Page.Master;
            // Requires a Catalog cookie; its value selects which database the connection points
            // to.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            myT = new StatCsJClass(con);

            if (TIPUS == "1")
            {
                SzolgalatVagyKozpont = 1;
            }
            else if (TIPUS == "2")
            {
                SzolgalatVagyKozpont = 2;
                // The error export is only offered to the service; ErrorsButton_Click passes
                // SzolgalatVagyKozpont through but the page never shows the button for the centre.
                ErrorsButton.Visible = false;
            }
            HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            // Any TIPUS other than "1" is captioned as the centre, including a missing parameter.
            MenuNameHolder.InnerText = "KSH statisztika/Család és Gyermekjólét" + (TIPUS == "1" ? " Szolgálat" : " Központ");

            if (!IsPostBack)
            {
                // Each pair is text and value, so value "3" shows "2024"; the handlers parse the
                // year from SelectedText, never from the value.
                JelentesEveDDDB.FillFromArray(new string[,] { { "2022", "1" }, { "2023", "2" }, { "2024", "3" } }, true);
                JelentesEveDDDB.SelectedValue = "3";


                // ModulAzon names the Intezmeny rows of this module and is reused by both dropdown
                // queries below.
                string ModulAzon = (SzolgalatVagyKozpont == 1 ? "Szolgalat" : "Kozpont");
                StringBuilder sb = new StringBuilder();
                // The first SELECT of the union gives the institution itself with TelephelyID
                // '-1', the second gives its sites with their real ids. ISNULL around each
                // optional part works because concatenating NULL in SQL Server yields NULL, so a
                // missing building or floor simply drops out of the label.
                sb.Append("SELECT ISNULL(I.IntezmenyNeve,'') + ', ' + CT.TelepulesNev + ' ' + ISNULL(CT.Kerulet + ' Ker. ', ' ') + CASE I.HSzVHRSz WHEN 0");
                sb.Append(" THEN CK.KozteruletNev + ' ' + CKJ.Megnevezes + ' ' + I.Hazszam + ISNULL(' Ép.: ' + I.Epulet, '') +");
                sb.Append(" ISNULL(' Lph.: ' + I.LepcsoHaz, '') + ISNULL(' Em.: ' + I.Emelet, '') + ISNULL(' Ajtó: ' + I.Ajto, '')");
                // HSzVHRSz = 0 selects a street address; any other value shows the parcel number
                // instead.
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
                // Akt_Ind runs its own query, so the site list belongs to the institution it picks
                // for this module.
                sb.Append(string.Format(" WHERE IT.IntezmenyID = {0}", Akt_Ind()));
                sb.Append(" ORDER BY Cim");
                // The label text becomes the dropdown text and TelephelyID the value;
                // StartButton_Click later uses that text, not the id, as the name matched in
                // CSGYJOsap for the F tables.
                TelephelyIdDDDB.FillFromDataBase(new SelectString(sb.ToString(), "TelephelyID"), true, false);

                string TeleplesCaption = "Fő település/Gesztor település";
                sb.Clear();
                // The settlement name serves as both text and value, so
                // TelepulesIdDDDB.SelectedValue is a name, not an id, and the calculator's
                // TelepulesId receives that name. DISTINCT keeps each name once even when it comes
                // from several of the three sources.
                sb.Append("SELECT DISTINCT CT.TelepulesNev TelepulesNev, CT.TelepulesNev TelepulesID FROM CimTelepules AS CT");
                // Settlements come from the gesztor list, from the institution's sites and from
                // every institution of this module, joined with OR.
                sb.Append(string.Format(" WHERE TelepulesID IN(SELECT T.TelepulesID FROM CsGyJGesztorTel T WHERE T.IntezmenyID = {0})", Akt_Ind()));
                sb.Append(string.Format(" OR TelepulesID IN(SELECT I.TelepulesID FROM IntezmenyTelephely I WHERE I.IntezmenyID = {0})", Akt_Ind()));
                sb.Append(" OR TelepulesID IN(SELECT I.TelepulesID FROM Intezmeny I WHERE I.ModulAzon LIKE '" + ModulAzon + "')");
                sb.Append(" ORDER BY TelepulesNev");

                TelepulesIdDDDB.FillFromDataBase(new SelectString(sb.ToString(), "TelepulesID"), true, false);

                // The centre works without a settlement filter, so only the caption changes there;
                // the validation message follows the same caption.
                if (SzolgalatVagyKozpont == 2)
                    TeleplesCaption = "Település";
                TelepulesIdDDDB.Label = TeleplesCaption + ":";
                TelepulesIdDDDB.ErrorMessage = "A '" + TeleplesCaption + "' megadása kötelező!";

                // The F values double as the Neve key of the CSGYJOsap rows and as the argument of
                // CalculateF, so they must match what that class expects.
                ChkBxLstCsalgyjKSH_F.Items.Add(new ListItem("F1.1 Teljes munkaidőben alkalmazásban állók létszáma december 31-én", "F1.1"));
                ChkBxLstCsalgyjKSH_F.Items.Add(new ListItem("F1.1.1. Teljes munkaidőben alkalmazásban állók létszámának nem és életkor szerinti megoszlása december 31-én", "F1.1.1."));
                ChkBxLstCsalgyjKSH_F.Items.Add(new ListItem("F1.2 Részmunkaidőben alkalmazásban állók létszáma december 31-én", "F1.2"));
                ChkBxLstCsalgyjKSH_F.Items.Add(new ListItem("F1.2.1. Részmunkaidőben alkalmazásban állók létszámának nem és életkor szerinti megoszlása december 31-én", "F1.2.1."));
                ChkBxLstCsalgyjKSH_F.Items.Add(new ListItem("F2 Egyéb munkakörökben dolgozó személyek száma december 31-én", "F2"));
                ChkBxLstCsalgyjKSH_F.Items.Add(new ListItem("F3 Állományba nem tartozók", "F3"));
                ChkBxLstCsalgyjKSH_F.Items.Add(new ListItem("F4 Egyéb szakemberek száma (megbízási és vállalkozási szerződéssel)", "F4"));

                // The values of these items are the keys switched on in calculateSzolg and
                // calculateKozp; an item whose value has no case there is deleted on Start but not
                // recomputed.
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

                // Every table is ticked on first load, so a plain Start recomputes the whole
                // report.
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
        /// <summary>
        /// Recomputes every ticked table for the chosen year; it first clears the stored rows of
        /// each table, so running it twice replaces the values rather than adding to them.
        /// </summary>
        protected void StartButton_Click(object sender, EventArgs e)
        {
            ErrorMsgController.Set_Show_Errors(PanelMain, true);
            // Stops before any delete when the "alapAdatok" group fails, so an invalid form leaves
            // CSGYJOsap untouched.
            Page.Validate("alapAdatok");
            if (!Page.IsValid) return;

            LblStart.Text = "  ";
            // The year comes from the dropdown text; with "2024" chosen, date1 is 2024-01-01,
            // date2 is 2024-12-31 and the strings are "2024.01.01" and "2024.12.31", since '.' is
            // a literal separator in a custom .NET date format.
            Int32 jeloiev = Int32.Parse(JelentesEveDDDB.SelectedText);
            DateTime date1 = new DateTime(jeloiev, 1, 1);
            DateTime date2 = new DateTime(jeloiev, 12, 31);
            string datumtol = date1.ToString("yyyy.MM.dd");
            string datumig = date2.ToString("yyyy.MM.dd");

            string telephelyId = "";
            string telepulesNev = "";
            int intrzemenyId = 0;

            // The code treats "0" as nothing chosen; otherwise the site label text is kept as the
            // name the F rows are stored and deleted under.
            if (TelephelyIdDDDB.SelectedValue != "0")
            {
                telephelyId = TelephelyIdDDDB.SelectedText;
            }

            // "-1" is the institution row of the union query, so both it and "0" leave the site id
            // at 0; only a real site passes its id to the F calculator.
            if (TelephelyIdDDDB.SelectedValue != "0" && TelephelyIdDDDB.SelectedValue != "-1")
            {
                intrzemenyId = Int32.Parse(TelephelyIdDDDB.SelectedValue);
            }

            // Only the service narrows by settlement; the centre keeps an empty name, matching
            // calculateKozp, which writes its rows with an empty settlement name.
            if (SzolgalatVagyKozpont == 1 && TelepulesIdDDDB.SelectedValue != "0")
            {
                telepulesNev = TelepulesIdDDDB.SelectedText;
            }

            // The F calculator gets all period and filter settings as properties before StatTableF
            // runs, so these assignments must come first.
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

            // Called once before the loop, ahead of every CalculateF call for the ticked F tables.
            CsGyJCalc.StatTableF();
            foreach (ListItem li in ChkBxLstCsalgyjKSH_F.Items)
            {
                if (li.Selected)
                {
                    StringBuilder sbDelete = new StringBuilder();
                    // LIKE with no wildcard compares exactly, so deleting "F1.1" does not remove
                    // the "F1.1.1." rows. A row is removed when its settlement name equals either
                    // the site label or the settlement name.
                    sbDelete.AppendLine("DELETE FROM [dbo].[CSGYJOsap] WHERE EV=" + JelentesEveDDDB.SelectedText + " AND Neve LIKE '" + li.Value + "' AND");
                    // Doubling single quotes keeps names such as those containing an apostrophe
                    // valid inside the SQL literals.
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
                    // Same clearing as for the F tables, done per table right before its
                    // recomputation so an unticked table keeps its previous values.
                    sbDelete.AppendLine("DELETE FROM [dbo].[CSGYJOsap] WHERE EV=" + JelentesEveDDDB.SelectedText + " AND Neve LIKE '" + li.Value + "' AND");
                    sbDelete.AppendLine(string.Format(" (TelepulesNev LIKE '{0}' OR TelepulesNev LIKE '{1}') AND SzolgalatVagyKozpont = {2} ", telephelyId.Replace("'", "''"), telepulesNev.Replace("'", "''"), SzolgalatVagyKozpont));
                    DataBaseFuncClass.ExecSQL(sbDelete.ToString(), con);

                    // SzolgalatVagyKozpont picks the calculator; with 0 neither runs and the table
                    // is only cleared.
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
        /// <summary>
        /// Builds the report workbook and sends it as a download; it writes no CSGYJOsap rows
        /// itself.
        /// </summary>
        protected void ListButton_Click(object sender, EventArgs e)
        {
            Page.Validate("alapAdatok");
            if (!Page.IsValid) return;

            // Opens a fresh connection instead of relying on the one from Page_Load.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            ExcelPackage excelPackage = new ExcelPackage();
            excelPackage.Compatibility.IsWorksheets1Based = false; // the code counts worksheets from 0 (EPPlus 5)
            // The type-specific sheets are created first, then the cover sheet is filled and the
            // stored values written, so these three steps keep this order.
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
                // The file name follows TIPUS the same way as the caption: anything but "1" is the
                // centre file.
                string filename = (TIPUS == "1" ? "CsGyJSzolgKSH.xlsx" : "CsGyJKozpKSH.xlsx");
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=" + filename);
                excelPackage.SaveAs(memoryStream);
                memoryStream.WriteTo(Response.OutputStream);
                Response.Flush();
                // Response.End ends the request after the file bytes, so no page markup is
                // appended to the download; the using still disposes the stream.
                Response.End();
            }
        }

        /// <summary>
        /// Exports clients whose coded data is missing. It runs no validation and silently does
        /// nothing unless a settlement is chosen.
        /// </summary>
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

            // StatCsJErrorClass receives the year range and settlement and exposes the tables read
            // below, the problem list and one table per checked KSH table.
            StatCsJErrorClass myTE = new StatCsJErrorClass(SzolgalatVagyKozpont, datumtol, datumig, telepulesNev, con);
            string[] fejlec1 = { "Név", "Anyja neve", "Születési idő", "Neme", "Gazd. akt.", "Végzettség", "Család", "Családi összetétel" };

            ExcelPackage excelPackage = new ExcelPackage();
            ExcelWorksheet workSheet1 = excelPackage.Workbook.Worksheets.Add("KSH javítandó problémák");
            // In Excel header codes &12 sets 12-point size, &U underlines and &"Arial,Regular
            // Bold" picks the font, centred above each printed page.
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

            // Rows start at j = 2 and are written to j + 1, so the first client lands on row 3 and
            // row 2 stays blank under the headers.
            int j = 2;
            foreach (System.Data.DataRow row in myTE.CSGYJHibaTabla.Rows)
            {
                workSheet1.Cells[j + 1, 1].Value = row["UgyfelNeve"];
                workSheet1.Cells[j + 1, 2].Value = row["AnyjaNeve"];
                // The birth date is written only when present and as a short date string in the
                // server's culture.
                if (row["SzulIdo"] != null && row["SzulIdo"] != DBNull.Value) workSheet1.Cells[j + 1, 3].Value = ((DateTime)row["SzulIdo"]).ToShortDateString();
                // Each coded field shows "Hiba" when it is 0 and a blank otherwise; the unboxing
                // casts require these columns to hold non-null Int32 values.
                workSheet1.Cells[j + 1, 4].Value = ((Int32)row["Neme"]) == 0 ? "Hiba" : " ";
                workSheet1.Cells[j + 1, 5].Value = ((Int32)row["GazdAktBesorolas"]) == 0 ? "Hiba" : " ";
                workSheet1.Cells[j + 1, 6].Value = ((Int32)row["Vegzettseg"]) == 0 ? "Hiba" : " ";
                workSheet1.Cells[j + 1, 7].Value = ((Int32)row["CsalTagID"]) == 0 ? "Hiba" : " ";
                workSheet1.Cells[j + 1, 8].Value = ((Int32)row["CsaladiOssz"]) == 0 ? "Hiba" : " ";
                j++;
            }

            //2
            ExcelWorksheet workSheet3 = excelPackage.Workbook.Worksheets.Add("KSH 1.2 tábla");
            // Sheets follow the table numbers 1.2 to 1.6 and 1.8; each is written by Tabla_Kiir
            // with the same five columns.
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

        /// <summary>
        /// Writes the five fixed columns of one problem table; fejlec1 holds the headers and
        /// fejlec2 the DataRow column names at the same positions, so the two arrays must stay
        /// aligned.
        /// </summary>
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

            // As on the first sheet, data starts on row 3, and values are written as returned, so
            // SzulIdo keeps the cell type of the DataRow value here.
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
        /// <summary>
        /// Returns the IntezmenyID of this module's institution; the ORDER BY makes the choice
        /// among several matching institutions depend only on the id. Every call is a separate
        /// database round trip.
        /// </summary>
        private Int32 Akt_Ind()
        {
            return Convert.ToInt32(DataBaseFuncClass.RetriveOneCell(new SelectString("SELECT IntezmenyID FROM Intezmeny WHERE ModulAzon = '" + (TIPUS == "1"? "Szolgalat" : "Kozpont") + "' ORDER BY IntezmenyID", "IntezmenyID"), "IntezmenyID", con));
        }
        /// <summary>
        /// Fills column 1 of rows alsoertek to felsoertek with running numbers from counter. With
        /// alsoertek 5, felsoertek 7 and counter 9 it writes "09" (a text cell), then 10 and 11
        /// (numbers), since only values below 10 get a leading zero.
        /// </summary>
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

        /// <summary>
        /// Makes the settlement required exactly while at least one numbered table is ticked, and
        /// optional once none is.
        /// </summary>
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
        /// <summary>
        /// Same rule for the F list, tied to the site dropdown, whose text names the stored F rows.
        /// </summary>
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

        /// <summary>
        /// Writes a text value into the cell at row sor and the column whose letters are converted
        /// by IExcelTechnologyConsts.getIndex.
        /// </summary>
        public void ex_ir_be(ExcelWorksheet ws, string mit, string oszlop, int sor)
        {
            Int32 oszlopindex = IExcelTechnologyConsts.getIndex(oszlop);
            ws.Cells[sor, oszlopindex].Value = mit;
        }

        // a szolgálat (központ) települése, utána a gesztor települések: az 1.1 és a 2.6 tábla sorai
        private DataTable GesztorTelepulesek(SqlConnection con)
        {
            // Sorrend 0 marks the institution's own settlement and 1 the gesztor ones; ordering by
            // Sorrend first keeps the own settlement on top, and names sort within each group.
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT CT.TelepulesNev, ISNULL(I.IntTelepAzon, '') AS Azonosito, 0 AS Sorrend FROM Intezmeny AS I");
            sb.Append(" INNER JOIN CimTelepules AS CT ON CT.TelepulesID = I.TelepulesID WHERE I.IntezmenyID = " + Akt_Ind());
            sb.Append(" UNION SELECT CT.TelepulesNev, ISNULL(G.TelepulesAzonosito, ''), 1 FROM CsGyJGesztorTel AS G");
            sb.Append(" INNER JOIN CimTelepules AS CT ON CT.TelepulesID = G.TelepulesID WHERE G.IntezmenyID = " + Akt_Ind());
            // A gesztor entry that equals the institution's own settlement is dropped, so it is
            // not listed twice with different identifiers.
            sb.Append(" AND G.TelepulesID NOT IN (SELECT TelepulesID FROM Intezmeny WHERE IntezmenyID = " + Akt_Ind() + ")");
            sb.Append(" ORDER BY Sorrend, TelepulesNev");
            return DataBaseFuncClass.RetriveWholeTable(sb.ToString(), con);
        }

        // A 1.x/2.x tábla a CSGYJOsap-ba, ahonnan a Fill_excel a munkalapra írja (XLSMunkalap: a munkalap sorszáma 1-től, mint az F tábláknál).
        private void calculateSzolg(string tablaNev, SqlConnection con)
        {
            // The year, period and settlement are rebuilt from the controls the same way
            // StartButton_Click does, so both see the same filter.
            int ev = Int32.Parse(JelentesEveDDDB.SelectedText);
            string tol = new DateTime(ev, 1, 1).ToString("yyyy.MM.dd");
            string ig = new DateTime(ev, 12, 31).ToString("yyyy.MM.dd");
            // An unchosen settlement ("0") becomes an empty name, which is also the name every
            // cell of this call is stored under.
            string telepulesNev = TelepulesIdDDDB.SelectedValue != "0" ? TelepulesIdDDDB.SelectedText : "";
            StatCsJClass stat = new StatCsJClass(con);
            DataTable dt = new DataTable();
            switch (tablaNev)
            {
                case "1.1":
                    {
                        //a szolgálat települése az első sorban, utána a gesztor települések; volt-e ellátottja (1) vagy nem (2), az 1.2 tábla igénybe vevői szerint
                        int sor = 4;
                        // One row per settlement from row 4; after row 20, that is 17 settlements,
                        // the loop stops and further settlements are not written.
                        foreach (DataRow tr in GesztorTelepulesek(con).Rows)
                        {
                            if (sor > 20)
                                break;
                            DataTable igenybevevok = new DataTable();
                            // A fresh table per settlement, so the 1 or 2 in column C reflects
                            // only that settlement's clients.
                            stat.CSGYJStatTable2(tol, ig, 1, tr["TelepulesNev"].ToString(), igenybevevok);
                            // Cells are stored under the page's chosen settlement name, not the
                            // name of the row's settlement, which only appears as text in column
                            // B.
                            stat.Stat_CSGYJBeiroStr(ev, telepulesNev, "1.1", tr["Azonosito"].ToString(), 9, "A", sor, 'S', 1);
                            stat.Stat_CSGYJBeiroStr(ev, telepulesNev, "1.1", tr["TelepulesNev"].ToString(), 9, "B", sor, 'S', 1);
                            stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.1", igenybevevok.Rows.Count > 0 ? 1 : 2, 9, "C", sor, 'I', 1);
                            sor++;
                        }
                        break;
                    }
                case "1.2":
                    {
                        // One query feeds all eleven rows; the rows are filtered in memory, and
                        // Korcsoport_Beiro removes repeated clients within each row.
                        stat.CSGYJStatTable2(tol, ig, 1, telepulesNev, dt);
                        var sorok = dt.AsEnumerable();
                        //01-03: együttműködési megállapodás alapján, 05-07: nem, 04/08-10: ebből
                        Korcsoport_Beiro(stat, ev, telepulesNev, "1.2", 10, 7, 1, sorok.Where(r => Convert.ToInt32(r["egyutt"]) == 1 && r["Neme"] != DBNull.Value && Convert.ToInt32(r["Neme"]) == 1), false);
                        Korcsoport_Beiro(stat, ev, telepulesNev, "1.2", 10, 8, 1, sorok.Where(r => Convert.ToInt32(r["egyutt"]) == 1 && r["Neme"] != DBNull.Value && Convert.ToInt32(r["Neme"]) == 2), false);
                        Korcsoport_Beiro(stat, ev, telepulesNev, "1.2", 10, 9, 1, sorok.Where(r => Convert.ToInt32(r["egyutt"]) == 1), true);
                        Korcsoport_Beiro(stat, ev, telepulesNev, "1.2", 10, 10, 1, sorok.Where(r => Convert.ToInt32(r["egyutt"]) == 1 && Convert.ToBoolean(r["KozpAltTovErkezett"])), true);
                        Korcsoport_Beiro(stat, ev, telepulesNev, "1.2", 10, 11, 1, sorok.Where(r => Convert.ToInt32(r["egyutt"]) == 0 && r["Neme"] != DBNull.Value && Convert.ToInt32(r["Neme"]) == 1), false);
                        Korcsoport_Beiro(stat, ev, telepulesNev, "1.2", 10, 12, 1, sorok.Where(r => Convert.ToInt32(r["egyutt"]) == 0 && r["Neme"] != DBNull.Value && Convert.ToInt32(r["Neme"]) == 2), false);
                        Korcsoport_Beiro(stat, ev, telepulesNev, "1.2", 10, 13, 1, sorok.Where(r => Convert.ToInt32(r["egyutt"]) == 0), true);
                        Korcsoport_Beiro(stat, ev, telepulesNev, "1.2", 10, 14, 1, sorok.Where(r => Convert.ToInt32(r["egyutt"]) == 0 && Convert.ToInt32(r["Javas"]) > 0), true);
                        Korcsoport_Beiro(stat, ev, telepulesNev, "1.2", 10, 15, 1, sorok.Where(r => Convert.ToInt32(r["egyutt"]) == 0 && Convert.ToBoolean(r["KozpAltTovErkezett"])), true);
                        Korcsoport_Beiro(stat, ev, telepulesNev, "1.2", 10, 16, 1, sorok.Where(r => Convert.ToInt32(r["egyutt"]) == 0 && Convert.ToBoolean(r["EgyszeriAlk"])), false);
                        Korcsoport_Beiro(stat, ev, telepulesNev, "1.2", 10, 17, 1, sorok, true);
                        break;
                    }
                case "1.3":
                    {
                        stat.CSGYJStatTable3(1, tol, ig, telepulesNev, dt);
                        //01 foglalkoztatott, 02 munkanélküli, 03 inaktív (04 nyugdíjas és 05 15 éves vagy idősebb tanuló is), 06 eltartott 0-14 éves
                        int[][] kodok = { new[] { 1 }, new[] { 2 }, new[] { 3, 4, 6 }, new[] { 4 }, new[] { 6 }, new[] { 5 }, new[] { 1, 2, 3, 4, 5, 6 } };
                        // kodok[i] lists the GazdAktBesorolas codes counted on sorok[i]; row 7
                        // takes codes 3, 4 and 6 together and row 11 all six codes.
                        int[] sorok = { 5, 6, 7, 8, 9, 10, 11 };
                        for (int i = 0; i < kodok.Length; i++)
                        {
                            var ugyfelek = dt.AsEnumerable().Where(r => r["GazdAktBesorolas"] != DBNull.Value && kodok[i].Contains(Convert.ToInt32(r["GazdAktBesorolas"])));
                            // Column C counts distinct clients, column D distinct women (Neme 2),
                            // so a client with several rows of the same code counts once.
                            stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.3", ugyfelek.Select(r => r["UgyfelID"]).Distinct().Count(), 11, "C", sorok[i], 'I', 1);
                            stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.3", ugyfelek.Where(r => r["Neme"] != DBNull.Value && Convert.ToInt32(r["Neme"]) == 2).Select(r => r["UgyfelID"]).Distinct().Count(), 11, "D", sorok[i], 'I', 1);
                        }
                        break;
                    }
                case "1.4":
                    {
                        stat.CSGYJStatTable4(1, tol, ig, telepulesNev, dt);
                        //a sorok a Szoveg.Vegzettseg sorrendjében (01-07), 99 összesen; b) 0-17 évesek, c) nő/lány
                        int n = Szoveg.Vegzettseg.GetLength(0);
                        for (int i = 0; i <= n; i++)
                        {
                            // Education is matched by trimmed text ignoring case, so a value
                            // outside the list is counted only in the total row.
                            var ugyfelek = dt.AsEnumerable().Where(r => i == n || string.Equals(r["Vegzettseg"].ToString().Trim(), Szoveg.Vegzettseg[i, 0], StringComparison.OrdinalIgnoreCase));
                            stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.4", ugyfelek.Select(r => r["UgyfelID"]).Distinct().Count(), 12, "C", 5 + i, 'I', 1);
                            // The 0-17 column D is filled only for the first two education rows
                            // and the total. Age is year minus birth year: for 2024 a client born
                            // in 2007 is 17 and counted.
                            if (i < 2 || i == n)
                                stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.4", ugyfelek.Where(r => r["szulev"] != DBNull.Value && ev - Convert.ToInt32(r["szulev"]) <= 17).Select(r => r["UgyfelID"]).Distinct().Count(), 12, "D", 5 + i, 'I', 1);
                            stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.4", ugyfelek.Where(r => r["Neme"] != DBNull.Value && Convert.ToInt32(r["Neme"]) == 2).Select(r => r["UgyfelID"]).Distinct().Count(), 12, "E", 5 + i, 'I', 1);
                        }
                        break;
                    }
                case "1.5":
                    {
                        stat.CSGYJStatTable5(1, tol, ig, telepulesNev, dt);
                        //a sorok a ClsCsGyjKshString.tabla_5 sorrendjében (01-07), 99 összesen
                        ClsCsGyjKshString KshString = new ClsCsGyjKshString();
                        // As in 1.4, the extra pass i == n writes the total of distinct families
                        // at row 4 + n.
                        int n = KshString.tabla_5.GetLength(0);
                        for (int i = 0; i <= n; i++)
                        {
                            int csaladok = dt.AsEnumerable().Where(r => i == n || string.Equals(r["CsaladiOsszetetel"].ToString(), KshString.tabla_5[i, 0], StringComparison.OrdinalIgnoreCase))
                                .Select(r => r["CsaladID"]).Distinct().Count();
                            stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.5", csaladok, 13, "C", 4 + i, 'I', 1);
                        }
                        break;
                    }
                case "1.6":
                    {
                        //a) családok az utolsó elsődleges problémájuk szerint, b) a problémák halmozott száma, a skalak5 sorai (01-18) szerint, a típus
                        //(CsGyTCssProblemaTipus) megnevezésével egyezően; 99 = 01-04 + 07-18 (a 05-06 a 04 "ebből" sorai)
                        DataTable halmozott = new DataTable();
                        stat.CSGYJStatTable6(1, tol, ig, telepulesNev, dt);
                        stat.CSGYJStatTable6B(1, tol, ig, telepulesNev, halmozott);
                        int csaladok = 0, problemak = 0;
                        // Row 7 + i belongs to skalak5[i]; an "Ebből" label is compared only by
                        // its text after the colon, so "Ebből: x" matches problems named "x".
                        for (int i = 0; i < skalak5.Length; i++)
                        {
                            string nev = skalak5[i].Trim();
                            if (nev.StartsWith("Ebből")) nev = nev.Substring(nev.IndexOf(':') + 1).Trim();
                            int a = dt.AsEnumerable().Count(r => string.Equals(r["problema"].ToString().Trim(), nev, StringComparison.OrdinalIgnoreCase));
                            int b = halmozott.AsEnumerable().Count(r => string.Equals(r["problema"].ToString().Trim(), nev, StringComparison.OrdinalIgnoreCase));
                            // Entries 4 and 5 are sub-rows of entry 3, so leaving them out of the
                            // sums keeps row 25 from counting the same families and problems
                            // twice.
                            if (i != 4 && i != 5) { csaladok += a; problemak += b; }
                            stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.6", a, 14, "C", 7 + i, 'I', 1);
                            stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.6", b, 14, "E", 7 + i, 'I', 1);
                        }
                        stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.6", csaladok, 14, "C", 25, 'I', 1);
                        stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.6", problemak, 14, "E", 25, 'I', 1);
                        break;
                    }
                case "1.7":
                    {
                        DataTable esetkezelesek = new DataTable();
                        stat.CSGYJStatTable7(1, tol, ig, telepulesNev, dt, esetkezelesek);
                        //az esetkezelések a bagger (01-06) és a bagger2 (11-29) sorai szerint; a) halmozott szám, b) részesülők; 99 ezek összege
                        string[] sorNevek = bagger.Concat(bagger2).ToArray();
                        int tevekenysegek = 0;
                        var reszesulok = new System.Collections.Generic.HashSet<string>();
                        for (int i = 0; i < sorNevek.Length; i++)
                        {
                            // An activity row belongs to this line when its EsetKezelesID has an
                            // esetkezelesek entry with the line's name; each row scans the whole
                            // lookup table.
                            var tevek = dt.AsEnumerable().Where(r => esetkezelesek.AsEnumerable().Any(t => Convert.ToInt32(t["ID"]) == Convert.ToInt32(r["EsetKezelesID"]) &&
                                string.Equals(t["Megnevezes"].ToString().Trim(), sorNevek[i], StringComparison.OrdinalIgnoreCase))).ToList();
                            // bagger rows start at 5 and bagger2 rows at 16: if bagger has 6
                            // entries, i = 6 gives 16 + 6 - 6 = 16.
                            int sor = i < bagger.Length ? 5 + i : 16 + i - bagger.Length;
                            tevekenysegek += tevek.Count;
                            // The HashSet keeps each client once across all lines, so the row 34
                            // recipient total is a distinct count, not the sum of column E.
                            foreach (DataRow r in tevek) reszesulok.Add(r["UgyfelId"].ToString());
                            stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.7", tevek.Count, 15, "D", sor, 'I', 1);
                            stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.7", tevek.Select(r => r["UgyfelId"]).Distinct().Count(), 15, "E", sor, 'I', 1);
                        }
                        stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.7", tevekenysegek, 15, "D", 34, 'I', 1);
                        stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.7", reszesulok.Count, 15, "E", 34, 'I', 1);
                        break;
                    }
                case "1.8":
                    {
                        int n1 = 0, n2 = 0, n3 = 0;
                        stat.CSGYJStatTable8(1, tol, ig, telepulesNev, ref n1, ref n2, ref n3);
                        //01-03 a Szoveg.SzocSegtev szerint, 99 összesen
                        stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.8", n1, 16, "C", 4, 'I', 1);
                        stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.8", n2, 16, "C", 5, 'I', 1);
                        stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.8", n3, 16, "C", 6, 'I', 1);
                        // Row 7 is the plain sum of the three counts, which can count one client
                        // more than once if the query counts a client in several rows.
                        stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.8", n1 + n2 + n3, 16, "C", 7, 'I', 1);
                        break;
                    }
                case "1.9":
                    {
                        //01 érintett gyermekek (átmeneti gondozás a forgalmi naplóban), 02 ebből védelembe vettek, 03 érintett családok
                        int a = 0, b = 0, c = 0;
                        stat.CSGYJStatTable9(1, tol, ig, telepulesNev, ref a, ref b, ref c);
                        stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.9", a, 17, "C", 4, 'I', 1);
                        stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.9", b, 17, "C", 5, 'I', 1);
                        stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.9", c, 17, "C", 6, 'I', 1);
                        break;
                    }
                case "1.10":
                    {
                        //a sorok (01-08) a CSGYJStatTable10 szolgáltatás-típusai; a 03 (csoport) a 04-et (ebből tematikus csoport) is tartalmazza;
                        //a) tevékenységek, b) részesülők, c) ebből 0-17 évesek, d) ebből együttműködéssel; 99 = 01 + 02 + 03 + 05-08; 01 b-d szürke
                        string[] tipusok = { "Játszóház (csak gyermekeknek)", "Klub", "Csoport|tematikus csoport", "tematikus csoport", "Korrepetálás, fejlesztő foglalkozás",
                            "Szabadidős rendezvény", "Iskolai szünidős táborok", "Ifjúsági információs és tanácsadó szolgáltatás" };
                        int[] ossz = new int[4];
                        for (int i = 0; i < tipusok.Length; i++)
                        {
                            int[] o = new int[4];
                            stat.CSGYJStatTable10(tipusok[i], tol, ig, telepulesNev, ref o[0], ref o[1], ref o[2], ref o[3]);
                            for (int k = 0; k < 4; k++)
                            {
                                // Entry 3 is already inside entry 2, so it is kept out of the
                                // totals to avoid double counting.
                                if (i != 3) ossz[k] += o[k];
                                // For entry 0 only column C is written; its other three cells stay
                                // empty.
                                if (i > 0 || k == 0)
                                    stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.10", o[k], 18, ((char)('C' + k)).ToString(), 5 + i, 'I', 1);
                            }
                        }
                        for (int k = 0; k < 4; k++)
                            stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.10", ossz[k], 18, ((char)('C' + k)).ToString(), 13, 'I', 1);
                        break;
                    }
                case "1.11":
                    // Sheet 19 with rows starting at 5, so the 26 signal rows run 5 to 30, the
                    // total is 31 and distinct persons 32.
                    Jelzesek_Beiro(stat, ev, telepulesNev, "1.11", 19, 5, 1, tol, ig);
                    break;
                case "1.12":
                    {
                        stat.CSGYJStatTable12(1, tol, ig, telepulesNev, dt);
                        //a sorok (01-06) kapcsolatfelvételi módjai a Szoveg.CsGyJKapcsolatfelvetelModja kódjaival: szülő, gyermek kezdeményezte,
                        //szülővel közösen, más szolgálat/központ, jelzőrendszer, gyámhatóság; 99 a 01-06 sorok összege; b) a törzslapot kitöltötték
                        int[] modok = { 6, 5, 7, 3, 2, 1 };
                        int gyermekek = 0, torzslap = 0;
                        for (int i = 0; i < modok.Length; i++)
                        {
                            var mod = dt.AsEnumerable().Where(r => r["KapcsFelvModID"] != DBNull.Value && Convert.ToInt32(r["KapcsFelvModID"]) == modok[i]);
                            int db = mod.Select(r => r["UgyfelID"]).Distinct().Count();
                            // Column D counts only children with a filled record sheet, and both
                            // columns count each child once per contact code.
                            int dbTorzslap = mod.Where(r => r["TorzslapKitMegt"] != DBNull.Value && Convert.ToBoolean(r["TorzslapKitMegt"])).Select(r => r["UgyfelID"]).Distinct().Count();
                            gyermekek += db;
                            torzslap += dbTorzslap;
                            stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.12", db, 20, "C", 5 + i, 'I', 1);
                            stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.12", dbTorzslap, 20, "D", 5 + i, 'I', 1);
                        }
                        stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.12", gyermekek, 20, "C", 11, 'I', 1);
                        stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.12", torzslap, 20, "D", 11, 'I', 1);
                        break;
                    }
                case "1.13":
                    {
                        //21-25. sor és a-d oszlop a lekérdezés ta_21 ... td_25 értékei, egy az egyben; az okok sorai a lekérdezés gyermekeiből
                        int[] t = new int[11];
                        // The query also returns the eleven fixed values for rows 21 to 25 through
                        // t, which Veszelyeztetettek_Beiro writes as they are.
                        stat.CSGYJStatTable13_2023(1, tol, ig, telepulesNev, dt, ref t[0], ref t[1], ref t[2], ref t[3], ref t[4], ref t[5], ref t[6], ref t[7], ref t[8], ref t[9], ref t[10]);
                        // Nothing is written for years before 2023, so after the delete in
                        // StartButton_Click a 2022 report leaves 1.13 empty.
                        if (ev >= 2023)
                            Veszelyeztetettek_Beiro(stat, ev, telepulesNev, "1.13", 21, 5, 1, dt, t, new[] { 0, 1, 2, 3 }, con);
                        break;
                    }
                case "1.14":
                    {
                        //sorok: családon belül szülő, testvér, egyéb rokon (01-03), 04 összesen, 05 ebből lány; családon kívül gyermek, felnőtt,
                        //intézmény munkatársa (06-08), 09 összesen, 10 ebből lány; 99 = 04 + 09
                        //oszlopok: bántalmazott fizikai, lelki, szexuális, mindegyik után ebből hatósági intézkedéssel; elhanyagolt fizikai, lelki, ebből hatósági
                        string[,] bantalmazok = { { "Szülő", "Testvér", "Egyéb rokon, hozzátartozó" }, { "Gyermek", "Felnőtt", "Intézmény munkatársa" } };
                        // Each entry is column, abuse kind, abused (1) or neglected (0) flag, and
                        // the flag for authority action; L uses "%", the SQL LIKE wildcard, for
                        // the kind.
                        string[,] oszlopok = { { "D", "Fizikai", "1", "0" }, { "E", "Fizikai", "1", "1" }, { "F", "Lelki", "1", "0" }, { "G", "Lelki", "1", "1" },
                            { "H", "Szexuális", "1", "0" }, { "I", "Szexuális", "1", "1" }, { "J", "Fizikai", "0", "0" }, { "K", "Lelki", "0", "0" }, { "L", "%", "0", "1" } };
                        // Every cell is its own CSGYJStatTable14 call: 9 columns times 2 groups
                        // times 5 values gives 90 queries per run.
                        for (int o = 0; o < oszlopok.GetLength(0); o++)
                        {
                            int bantalmazott = Int32.Parse(oszlopok[o, 2]);
                            int hatosagi = Int32.Parse(oszlopok[o, 3]);
                            int mindosszesen = 0;
                            for (int kivul = 0; kivul < 2; kivul++)
                            {
                                int csaladonBelul = kivul == 0 ? 1 : 0;
                                // Within-family rows are 7 to 11 and outside-family rows 12 to 16:
                                // three perpetrators, the total with "%", then the girls row,
                                // which passes 1 where the other calls pass 0.
                                int elsoSor = kivul == 0 ? 7 : 12;
                                for (int k = 0; k < 3; k++)
                                    stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.14", stat.CSGYJStatTable14(1, tol, ig, bantalmazok[kivul, k], oszlopok[o, 1], csaladonBelul, 0, telepulesNev, hatosagi, bantalmazott), 22, oszlopok[o, 0], elsoSor + k, 'I', 1);
                                int osszesen = stat.CSGYJStatTable14(1, tol, ig, "%", oszlopok[o, 1], csaladonBelul, 0, telepulesNev, hatosagi, bantalmazott);
                                mindosszesen += osszesen;
                                stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.14", osszesen, 22, oszlopok[o, 0], elsoSor + 3, 'I', 1);
                                stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.14", stat.CSGYJStatTable14(1, tol, ig, "%", oszlopok[o, 1], csaladonBelul, 1, telepulesNev, hatosagi, bantalmazott), 22, oszlopok[o, 0], elsoSor + 4, 'I', 1);
                            }
                            // Row 17 adds the two group totals of the column.
                            stat.Stat_CSGYJBeiro(ev, telepulesNev, "1.14", mindosszesen, 22, oszlopok[o, 0], 17, 'I', 1);
                        }
                        break;
                    }
                default:
                    break;
            }
        }

        private void calculateKozp(string tablaNev, SqlConnection con)
        {
            // The centre has no settlement filter: every cell is stored with an empty settlement
            // name and the query calls take no name.
            int ev = Int32.Parse(JelentesEveDDDB.SelectedText);
            string tol = new DateTime(ev, 1, 1).ToString("yyyy.MM.dd");
            string ig = new DateTime(ev, 12, 31).ToString("yyyy.MM.dd");
            StatCsJClass stat = new StatCsJClass(con);
            DataTable dt = new DataTable();
            switch (tablaNev)
            {
                case "2.1":
                    {
                        stat.CSGYJStatTableKozp1(tol, ig, 2, dt);
                        var sorok = dt.AsEnumerable();
                        //01-03: speciális szolgáltatást igénybe vevők, 04-05: ebből; 06-08: jogerős hatósági intézkedésben érintettek, 09: ebből
                        var speci = sorok.Where(r => Convert.ToBoolean(r["Speci"]));
                        var jogeros = sorok.Where(r => Convert.ToBoolean(r["Jogeros"]));
                        Korcsoport_Beiro(stat, ev, "", "2.1", 9, 5, 2, speci.Where(r => r["Neme"] != DBNull.Value && Convert.ToInt32(r["Neme"]) == 1), false);
                        Korcsoport_Beiro(stat, ev, "", "2.1", 9, 6, 2, speci.Where(r => r["Neme"] != DBNull.Value && Convert.ToInt32(r["Neme"]) == 2), false);
                        Korcsoport_Beiro(stat, ev, "", "2.1", 9, 7, 2, speci, false);
                        Korcsoport_Beiro(stat, ev, "", "2.1", 9, 8, 2, speci.Where(r => Convert.ToBoolean(r["SzolgJott"])), false);
                        Korcsoport_Beiro(stat, ev, "", "2.1", 9, 9, 2, speci.Where(r => Convert.ToBoolean(r["Jogeros"])), false);
                        Korcsoport_Beiro(stat, ev, "", "2.1", 9, 10, 2, jogeros.Where(r => r["Neme"] != DBNull.Value && Convert.ToInt32(r["Neme"]) == 1), false);
                        Korcsoport_Beiro(stat, ev, "", "2.1", 9, 11, 2, jogeros.Where(r => r["Neme"] != DBNull.Value && Convert.ToInt32(r["Neme"]) == 2), false);
                        Korcsoport_Beiro(stat, ev, "", "2.1", 9, 12, 2, jogeros, false);
                        Korcsoport_Beiro(stat, ev, "", "2.1", 9, 13, 2, jogeros.Where(r => Convert.ToBoolean(r["SzolgJott"])), false);
                        break;
                    }
                case "2.2":
                    {
                        DataTable speci = new DataTable();
                        stat.CSGYJStatTableKozp2(2, tol, ig, dt, speci);
                        //a speciális szolgáltatás esetkezelései a tevekenyseg sorai szerint (06-24, ami nincs köztük: Egyéb), 99 összesen;
                        //a-d: tevékenységek (ebből jogerős, központban, kihelyezett), e-h: ellátott személyek ugyanígy
                        var osszes = new System.Collections.Generic.List<DataRow>();
                        // The extra pass i == tevekenyseg.Length writes the total row from osszes,
                        // the rows collected by the earlier passes.
                        for (int i = 0; i <= tevekenyseg.Length; i++)
                        {
                            var tevek = i == tevekenyseg.Length ? osszes : dt.AsEnumerable().Where(r => speci.AsEnumerable().Any(sp =>
                                Convert.ToInt32(sp["ID"]) == Convert.ToInt32(r["EsetKezelesID"]) &&
                                (string.Equals(sp["Megnevezes"].ToString().Trim(), tevekenyseg[i], StringComparison.OrdinalIgnoreCase) ||
                                 (i == tevekenyseg.Length - 1 && !tevekenyseg.Any(t => string.Equals(sp["Megnevezes"].ToString().Trim(), t, StringComparison.OrdinalIgnoreCase)))))).ToList();
                            if (i < tevekenyseg.Length)
                                osszes.AddRange(tevek);
                            // Rows run from 6; with 19 names the lines fill rows 6 to 24 and the
                            // total goes to row 25.
                            int sor = 6 + i;
                            stat.Stat_CSGYJBeiro(ev, "", "2.2", tevek.Count, 10, "C", sor, 'I', 2);
                            // C to F count activities (all, final authority action, at the centre,
                            // off-site); G to J count distinct clients under the same filters.
                            stat.Stat_CSGYJBeiro(ev, "", "2.2", tevek.Count(r => Convert.ToInt32(r["Jogeros"]) == 1), 10, "D", sor, 'I', 2);
                            stat.Stat_CSGYJBeiro(ev, "", "2.2", tevek.Count(r => !Convert.ToBoolean(r["Kihely"])), 10, "E", sor, 'I', 2);
                            stat.Stat_CSGYJBeiro(ev, "", "2.2", tevek.Count(r => Convert.ToBoolean(r["Kihely"])), 10, "F", sor, 'I', 2);
                            stat.Stat_CSGYJBeiro(ev, "", "2.2", tevek.Select(r => r["UgyfelId"]).Distinct().Count(), 10, "G", sor, 'I', 2);
                            stat.Stat_CSGYJBeiro(ev, "", "2.2", tevek.Where(r => Convert.ToInt32(r["Jogeros"]) == 1).Select(r => r["UgyfelId"]).Distinct().Count(), 10, "H", sor, 'I', 2);
                            stat.Stat_CSGYJBeiro(ev, "", "2.2", tevek.Where(r => !Convert.ToBoolean(r["Kihely"])).Select(r => r["UgyfelId"]).Distinct().Count(), 10, "I", sor, 'I', 2);
                            stat.Stat_CSGYJBeiro(ev, "", "2.2", tevek.Where(r => Convert.ToBoolean(r["Kihely"])).Select(r => r["UgyfelId"]).Distinct().Count(), 10, "J", sor, 'I', 2);
                        }
                        break;
                    }
                case "2.3":
                    {
                        DataTable tipusok = new DataTable();
                        stat.CSGYJStatTableKozp3(2, tol, ig, dt, tipusok);
                        //a javaslatok a javaslatok sorai szerint (05-13), 99 összesen; a) összes, b) ebből elutasított, c) ebből előző évről áthúzódó,
                        //d) nemleges javaslatok, e) ebből a hatóság mégis intézkedett
                        for (int i = 0; i <= javaslatok.Length; i++)
                        {
                            // The extra pass i == javaslatok.Length keeps every row, giving the
                            // total on row 5 + javaslatok.Length.
                            var javas = dt.AsEnumerable().Where(r => i == javaslatok.Length || tipusok.AsEnumerable().Any(t =>
                                Convert.ToInt32(t["JavaslatID"]) == Convert.ToInt32(r["JavaslatID"]) &&
                                string.Equals(t["Megnevezes"].ToString().Trim(), javaslatok[i], StringComparison.OrdinalIgnoreCase))).ToList();
                            int sor = 5 + i;
                            // Columns D and E count only proposals that also have aOszlop = 1, so
                            // they are subsets of C; F and G use their own flags.
                            stat.Stat_CSGYJBeiro(ev, "", "2.3", javas.Count(r => Convert.ToInt32(r["aOszlop"]) == 1), 11, "C", sor, 'I', 2);
                            stat.Stat_CSGYJBeiro(ev, "", "2.3", javas.Count(r => Convert.ToInt32(r["aOszlop"]) == 1 && Convert.ToInt32(r["bOszlop"]) == 1), 11, "D", sor, 'I', 2);
                            stat.Stat_CSGYJBeiro(ev, "", "2.3", javas.Count(r => Convert.ToInt32(r["aOszlop"]) == 1 && Convert.ToInt32(r["cOszlop"]) == 1), 11, "E", sor, 'I', 2);
                            stat.Stat_CSGYJBeiro(ev, "", "2.3", javas.Count(r => Convert.ToInt32(r["dOszlop"]) == 1), 11, "F", sor, 'I', 2);
                            stat.Stat_CSGYJBeiro(ev, "", "2.3", javas.Count(r => Convert.ToInt32(r["eOszlop"]) == 1), 11, "G", sor, 'I', 2);
                        }
                        break;
                    }
                case "2.4":
                    {
                        //a sorok a tev1 (01-06) és a tev2 (09-14) tevékenységei; a) esetszám, b) érintettek; 99: a) összeg, b) az összes tevékenységre egyszer.
                        //A 07-08 (felülvizsgálati tárgyalás nevelésbe / védelembe vételnél) lekérdezése a javaslat fajtáját átveszi, de nem szűr rá: üresen marad.
                        string[] tev = tev1.Concat(tev2).ToArray();
                        int osszes = 0, esetek = 0, ellatottak = 0;
                        for (int i = 0; i < tev.Length; i++)
                        {
                            stat.CSGYJStatTableKozp4(2, tol, ig, tev[i], 0, "", ref esetek, ref ellatottak);
                            osszes += esetek;
                            // The first six names go to rows 4 to 9 and the rest start at row 12,
                            // skipping rows 10 and 11; the code assumes tev1 holds exactly six
                            // names.
                            int sor = (i < 6 ? 4 : 6) + i;
                            stat.Stat_CSGYJBeiro(ev, "", "2.4", esetek, 12, "D", sor, 'I', 2);
                            stat.Stat_CSGYJBeiro(ev, "", "2.4", ellatottak, 12, "E", sor, 'I', 2);
                        }
                        // One call with all names joined by "|" gives the distinct people for row
                        // 18; the sum of cases is kept from the loop instead.
                        stat.CSGYJStatTableKozp4(2, tol, ig, string.Join("|", tev), 0, "", ref esetek, ref ellatottak);
                        stat.Stat_CSGYJBeiro(ev, "", "2.4", osszes, 12, "D", 18, 'I', 2);
                        stat.Stat_CSGYJBeiro(ev, "", "2.4", ellatottak, 12, "E", 18, 'I', 2);
                        break;
                    }
                case "2.5":
                case "2.6":
                    {
                        //a gondozottak az utolsó javaslatuk fajtája szerint: a) védelembe vett, b) ideiglenes hatállyal elhelyezett, c) nevelésbe vett,
                        //d) utógondozás; e) összesen (a-d), f) ebből lány
                        DataTable tipusok = new DataTable();
                        if (tablaNev == "2.5")
                            stat.CSGYJStatTableKozp5(2, tol, ig, dt, tipusok);
                        else
                            stat.CSGYJStatTableKozp6(2, tol, ig, dt, tipusok);
                        string[] fajtak = { "védelembe", "ideiglenes", "nevelésbe", "utógondozás" };
                        // fajta gives the index 0-3 of the first name prefix that the row's
                        // JavaslatID has in tipusok, or -1 when none or no id matches; only rows
                        // with an index are counted.
                        Func<DataRow, int> fajta = r => r["JavaslatID"] == DBNull.Value ? -1 : Array.FindIndex(fajtak, f => tipusok.AsEnumerable().Any(t =>
                            Convert.ToInt32(t["JavaslatID"]) == Convert.ToInt32(r["JavaslatID"]) && t["Megnevezes"].ToString().Trim().StartsWith(f, StringComparison.OrdinalIgnoreCase)));
                        var gondozottak = dt.AsEnumerable().Where(r => fajta(r) >= 0).ToList();
                        Func<DataRow, bool> lany = r => r["Neme"] != DBNull.Value && Convert.ToInt32(r["Neme"]) == 2;
                        if (tablaNev == "2.5")
                        {
                            //99 (4. sor) összes, 5-9. sor korcsoportok (0-2, 3-5, 6-13, 14-17, 18-), 10. ebből lány, 11-12. hátrányos / halmozottan hátrányos
                            //helyzetű (csak az e oszlop); a szürke cellák (9. sor b-d, 10-12. sor f) üresen
                            int[] also = { 0, 3, 6, 14, 18 }, felso = { 2, 5, 13, 17, int.MaxValue };
                            // also and felso are indexed by sor - 5, which is reached only for
                            // rows 5 to 9: row 4 and rows 10 to 12 stop the condition earlier. A
                            // child born in 2020 is 4 in 2024 and lands on row 6.
                            for (int sor = 4; sor <= 12; sor++)
                            {
                                // Rows 11 and 12 take children flagged HHHFeltetel = 1 whose
                                // HHHErtek is 0 or 1 respectively.
                                var sorban = gondozottak.Where(r => sor == 4 || (sor == 10 && lany(r)) || (sor >= 11 && Convert.ToInt32(r["HHHFeltetel"]) == 1 && Convert.ToInt32(r["HHHErtek"]) == sor - 11)
                                    || (sor < 10 && r["szulev"] != DBNull.Value && ev - Convert.ToInt32(r["szulev"]) >= also[sor - 5] && ev - Convert.ToInt32(r["szulev"]) <= felso[sor - 5])).ToList();
                                for (int k = 0; k < 6; k++)
                                    if ((k == 4 || sor <= 10) && !(sor == 9 && k >= 1 && k <= 3) && !(sor >= 10 && k == 5))
                                        stat.Stat_CSGYJBeiro(ev, "", "2.5", k < 4 ? sorban.Count(r => fajta(r) == k) : k == 4 ? sorban.Count : sorban.Count(lany), 13, ((char)('E' + k)).ToString(), sor, 'I', 2);
                            }
                        }
                        else
                        {
                            //települések szerint (4-15. sor): a központ települése, utána a gesztor települések, mint az 1.1 táblában
                            int sor = 4;
                            // The same settlement list as for 1.1, here from row 4 to at most row
                            // 15, so no more than 12 settlements are written.
                            foreach (DataRow tr in GesztorTelepulesek(con).Rows)
                            {
                                if (sor > 15)
                                    break;
                                // Children are matched to a settlement by name ignoring case;
                                // those living elsewhere appear in no row.
                                var sorban = gondozottak.Where(r => string.Equals(r["TelepulesNev"].ToString(), tr["TelepulesNev"].ToString(), StringComparison.OrdinalIgnoreCase)).ToList();
                                stat.Stat_CSGYJBeiroStr(ev, "", "2.6", tr["Azonosito"].ToString(), 14, "A", sor, 'S', 2);
                                stat.Stat_CSGYJBeiroStr(ev, "", "2.6", tr["TelepulesNev"].ToString(), 14, "B", sor, 'S', 2);
                                for (int k = 0; k < 6; k++)
                                    stat.Stat_CSGYJBeiro(ev, "", "2.6", k < 4 ? sorban.Count(r => fajta(r) == k) : k == 4 ? sorban.Count : sorban.Count(lany), 14, ((char)('C' + k)).ToString(), sor, 'I', 2);
                                sor++;
                            }
                        }
                        break;
                    }
                case "2.8":
                    {
                        //a 2.8 b) oszlopa védelembe, c) nevelésbe vétel: a lekérdezés c (JavaslatId = 2) és d (JavaslatId = 3) értékei, a jogerős hatósági
                        //intézkedés (b) itt nem oszlop, a d) oszlop (halmozott) a 20-25. sorban szürke
                        int[] t = new int[11];
                        // The service uses osz {0,1,2,3} for 1.13, the centre {0,2,3}, so columns
                        // F to H here hold all, proposal kind 2 and proposal kind 3.
                        stat.CSGYJStatTableKozp8_2023(2, tol, ig, "", dt, ref t[0], ref t[1], ref t[2], ref t[3], ref t[4], ref t[5], ref t[6], ref t[7], ref t[8], ref t[9], ref t[10]);
                        if (ev >= 2023)
                            Veszelyeztetettek_Beiro(stat, ev, "", "2.8", 16, 4, 2, dt, t, new[] { 0, 2, 3 }, con);
                        break;
                    }
                case "2.9":
                    // Sheet 17 from row 4: signals on rows 4 to 29, the total on 30 and distinct
                    // persons on 31.
                    Jelzesek_Beiro(stat, ev, "", "2.9", 17, 4, 2, tol, ig);
                    break;
                case "2.7":
                    {
                        //sorok: családon belül szülő, testvér, egyéb rokon (01-03), 04 összesen, 05 ebből a szolgálat továbbította, 06 ebből lány;
                        //családon kívül gyermek, felnőtt, intézmény munkatársa (07-09), 10 összesen, 11-12 ugyanígy; 99 = 04 + 10
                        //oszlopok: bántalmazott fizikai, lelki, szexuális; elhanyagolt fizikai, lelki
                        string[,] bantalmazok = { { "Szülő", "Testvér", "Egyéb rokon, hozzátartozó" }, { "Gyermek", "Felnőtt", "Intézmény munkatársa" } };
                        // Columns D to H with the abuse kind and the abused (1) or neglected (0)
                        // flag; unlike 1.14, no authority-action column.
                        string[,] oszlopok = { { "D", "Fizikai", "1" }, { "E", "Lelki", "1" }, { "F", "Szexuális", "1" }, { "G", "Fizikai", "0" }, { "H", "Lelki", "0" } };
                        for (int o = 0; o < oszlopok.GetLength(0); o++)
                        {
                            int bantalmazott = Int32.Parse(oszlopok[o, 2]);
                            int mindosszesen = 0;
                            for (int kivul = 0; kivul < 2; kivul++)
                            {
                                int csaladonBelul = kivul == 0 ? 1 : 0;
                                // Within-family rows 6 to 11 and outside-family rows 12 to 17:
                                // three perpetrators, the total, then a row passing 1 instead of
                                // 99 and a row passing 1 instead of 0.
                                int elsoSor = kivul == 0 ? 6 : 12;
                                for (int k = 0; k < 3; k++)
                                    stat.Stat_CSGYJBeiro(ev, "", "2.7", stat.CSGYJStatTableKozp7(2, tol, ig, bantalmazok[kivul, k], oszlopok[o, 1], csaladonBelul, 0, 99, bantalmazott), 15, oszlopok[o, 0], elsoSor + k, 'I', 2);
                                int osszesen = stat.CSGYJStatTableKozp7(2, tol, ig, "%", oszlopok[o, 1], csaladonBelul, 0, 99, bantalmazott);
                                mindosszesen += osszesen;
                                stat.Stat_CSGYJBeiro(ev, "", "2.7", osszesen, 15, oszlopok[o, 0], elsoSor + 3, 'I', 2);
                                stat.Stat_CSGYJBeiro(ev, "", "2.7", stat.CSGYJStatTableKozp7(2, tol, ig, "%", oszlopok[o, 1], csaladonBelul, 0, 1, bantalmazott), 15, oszlopok[o, 0], elsoSor + 4, 'I', 2);
                                stat.Stat_CSGYJBeiro(ev, "", "2.7", stat.CSGYJStatTableKozp7(2, tol, ig, "%", oszlopok[o, 1], csaladonBelul, 1, 99, bantalmazott), 15, oszlopok[o, 0], elsoSor + 5, 'I', 2);
                            }
                            // Row 18 adds the two group totals of the column.
                            stat.Stat_CSGYJBeiro(ev, "", "2.7", mindosszesen, 15, oszlopok[o, 0], 18, 'I', 2);
                        }
                        break;
                    }
                default:
                    break;
            }
        }

        // Az észlelő- és jelzőrendszer sorai (1.11 és 2.9: 01-26) a jelző típusa (JrlzoTipusaText) vagy a jelzőrendszer (CsGyTJelzorendszer) megnevezése
        // szerint; a 01 és a 03 az "ebből" soraikat is számolja, a magánszemélyek a társadalmi szervezetek sorában (_MSZEMELY_, ahogy a lekérdezés várja)
        static readonly string[] jelzok = { "Egészségügyi szolgáltató|védőnő%", "védőnő%",
            "Személyes gondoskodást nyújtó szociális szolgáltató%|család- és gyermekjóléti szolgálat|család- és gyermekjóléti központ", "család- és gyermekjóléti szolgálat", "család- és gyermekjóléti központ",
            "Kisgyermekek napközbeni ellátását nyújtó%", "Átmeneti gondozást biztosító%", "Menekülteket befogadó állomás, menekültek átmeneti szállása", "Köznevelési intézmény, szakképző intézmény%",
            "Rendőrség", "Ügyészség, bíróság", "Pártfogó felügyelői szolgálat", "Egyesület, alapítvány, egyházi jogi személy", "Áldozatsegítés és kárenyhítés feladatait ellátó szervezet",
            "Országos Kríziskezelő és Információs Telefonszolgálat", "_MSZEMELY_", "Önkormányzat, jegyző", "Foglalkoztatás-felügyeleti hatóság", "Katasztrófavédelem", "Közüzemi szolgáltató%",
            "Gyermekjogi%képviselő%", "Hivatásos gondnok", "Javítóintézet", "Gyermekvédelmi és gyámügyi feladatkörében eljáró fővárosi és %megyei kormányhivatal",
            "%állam fenntartói feladatainak ellátására a Kormány rendeletében kijelölt szerv", "Büntetés-végrehajtási intézet, büntetés-végrehajtási pártfogó felügyelő" };

        // a) 0-17 évesekről, b) nagykorúakról küldött jelzések, c) ebből továbbított; 99 = 01 + 03 + 06-26, 27 az érintett személyek (nem halmozott)
        private void Jelzesek_Beiro(StatCsJClass stat, int ev, string telepulesNev, string neve, int munkalap, int elsoSor, int szolgalatVagyKozpont, string tol, string ig)
        {
            // ossz sums the per-type rows; us receives the distinct counts from the final combined
            // call.
            int[] ossz = new int[3], us = new int[3];
            // The extra pass i == jelzok.Length sends all patterns joined by "|" to the _US query,
            // which fills us instead of a row.
            for (int i = 0; i <= jelzok.Length; i++)
            {
                int[] o = new int[3];
                string jelzo = i < jelzok.Length ? jelzok[i] : string.Join("|", jelzok);
                // Per-type calls use CSGYJStatTable11 for the service with its settlement and
                // CSGYJStatTableKozp9 for the centre without one.
                if (szolgalatVagyKozpont == 1 && i < jelzok.Length) stat.CSGYJStatTable11(1, tol, ig, jelzo, telepulesNev, ref o[0], ref o[1], ref o[2]);
                else if (szolgalatVagyKozpont == 1) stat.CSGYJStatTable11_US(1, tol, ig, jelzo, telepulesNev, ref us[0], ref us[1], ref us[2]);
                else if (i < jelzok.Length) stat.CSGYJStatTableKozp9(2, tol, ig, jelzo, ref o[0], ref o[1], ref o[2]);
                else stat.CSGYJStatTableKozp9_US(2, tol, ig, jelzo, ref us[0], ref us[1], ref us[2]);
                // The i < jelzok.Length test keeps the combined pass from writing a row of its
                // own.
                for (int k = 0; k < 3 && i < jelzok.Length; k++)
                {
                    // Entries 1, 3 and 4 are "ebből" sub-rows already counted in entries 0 and 2,
                    // so they stay out of the total.
                    if (i != 1 && i != 3 && i != 4) ossz[k] += o[k];
                    stat.Stat_CSGYJBeiro(ev, telepulesNev, neve, o[k], munkalap, ((char)('C' + k)).ToString(), elsoSor + i, 'I', szolgalatVagyKozpont);
                }
            }
            for (int k = 0; k < 3; k++)
            {
                // Row elsoSor + 26 holds the total and elsoSor + 27 the distinct persons, so the
                // array needs exactly 26 entries for the rows to line up.
                stat.Stat_CSGYJBeiro(ev, telepulesNev, neve, ossz[k], munkalap, ((char)('C' + k)).ToString(), elsoSor + 26, 'I', szolgalatVagyKozpont);
                stat.Stat_CSGYJBeiro(ev, telepulesNev, neve, us[k], munkalap, ((char)('C' + k)).ToString(), elsoSor + 27, 'I', szolgalatVagyKozpont);
            }
        }

        // 1.13 és 2.8 (2023-tól): a veszélyeztetett kiskorúak a lekérdezés 'A' soraiból (gyermekenként a legutóbbi fő ok), a halmozott oszlop a 'C' soraiból
        // (minden ok, soronként egyszer). Sorok (01 az elsoSor-ban): 03-13, 15-16 és 18 az ok megnevezése szerint (GYJVeszOka, csak a betűket nézve),
        // a bántalmazás és az elhanyagolás sorai a csoport nevével együtt ("gyermek elhanyagolása - lelki"); 02, 14, 17, 19 a főcsoport (Focsoport
        // K, M, E, A; ami más, az magatartási, mint a törzs lapján); 01 ezek összege, 20 a családok; 21-25 a lekérdezés értékei (t: ta_21, ta_22, ta_23,
        // ta_24..td_24, ta_25..td_25). Oszlopok F-től: osz[j] = 0 mind, 1 jogerős hatósági intézkedés (hatint), 2 / 3 ebből JavaslatId = 2 / 3
        // (mint a lekérdezés b, c, d értékei), utánuk a halmozott; a 01 és a 20-25. sor halmozott cellája szürke.
        private void Veszelyeztetettek_Beiro(StatCsJClass stat, int ev, string telepulesNev, string neve, int munkalap, int elsoSor, int szolgalatVagyKozpont, DataTable dt, int[] t, int[] osz, SqlConnection con)
        {
            // okok[k] is the cause name for row k + 1; null entries are rows filled only by a main
            // group (index 1, 13, 16) or by the total, so they have no name.
            string[] okok = { null, null, "lakhatási probléma", "szülő(k) egészségi problémái", "családi szerkezeti", "szülők, család életvitele, életvezetési problémája",
                "gyermek családon belüli bántalmazása fizikai", "gyermek családon belüli bántalmazása lelki", "gyermek családon belüli bántalmazása szexuális",
                "gyermek elhanyagolása fizikai", "gyermek elhanyagolása lelki", "iskolai kirekesztés, erőszak", "kortárs csoport negatív hatása", null,
                "drogfogyasztás", "csavargás", null, "magatartás- vagy tanulási zavar" };
            // Keeps only letters in lower case, so "Lakhatási probléma!" and "lakhatási  probléma"
            // compare equal; char.IsLetter keeps accented letters.
            Func<object, string> betuk = o => new string(o.ToString().ToLower().Where(char.IsLetter).ToArray());
            DataTable okTabla = DataBaseFuncClass.RetriveWholeTable("SELECT VeszelyOkID, Megnevezes, Focsoport FROM GYJVeszOka", con);
            Func<DataRow, int, bool> benne = (r, k) =>
            {
                // A child whose cause id is missing or not found in GYJVeszOka falls in no row,
                // not even the total.
                DataRow ok = okTabla.AsEnumerable().FirstOrDefault(o => r["VeszelyeztetettsegOkId"] != DBNull.Value && Convert.ToInt32(o["VeszelyOkID"]) == Convert.ToInt32(r["VeszelyeztetettsegOkId"]));
                if (ok == null) return false;
                string f = ok["Focsoport"].ToString().Trim().ToUpper();
                // K maps to row index 1, E to 16, A to 18 and every other group to 13, the index
                // of the group row in okok.
                int fo = f == "K" ? 1 : f == "E" ? 16 : f == "A" ? 18 : 13;
                // Rows 0 (total) and 19 (families) accept every child with a known cause; others
                // accept the main group row or a cause whose letters match.
                return k == 0 || k == 19 || fo == k || (k < okok.Length && okok[k] != null && betuk(okok[k]) == betuk(ok["Megnevezes"]));
            };
            // Column 0 takes everyone, 1 only children with hatint = 1, and 2 or 3 those with
            // hatint = 1 and that JavaslatId.
            Func<DataRow, int, bool> oszlopban = (r, o) => o == 0 || (r["hatint"] != DBNull.Value && Convert.ToInt32(r["hatint"]) == 1 &&
                (o == 1 || (r["JavaslatId"] != DBNull.Value && Convert.ToInt32(r["JavaslatId"]) == o)));
            var gyermekek = dt.AsEnumerable().Where(r => r["oszlop"].ToString() == "A").ToList();
            var okai = dt.AsEnumerable().Where(r => r["oszlop"].ToString() == "C").ToList();
            // Rows 20 to 22 take a single value each; rows 23 and 24 pick the value by osz[j], so
            // osz {0,2,3} writes t[3], t[5], t[6] on row 23.
            int[][] lekerdezes = { new[] { t[0] }, new[] { t[1] }, new[] { t[2] }, new[] { t[3], t[4], t[5], t[6] }, new[] { t[7], t[8], t[9], t[10] } };
            for (int k = 0; k < 25; k++)
            {
                for (int j = 0; j < osz.Length; j++)
                {
                    // Rows 20 to 22 have one value, so only the first column is written there.
                    if (k >= 20 && k < 23 && j > 0)
                        continue;
                    var sorban = gyermekek.Where(r => benne(r, k) && oszlopban(r, osz[j]));
                    // Row 19 counts distinct families with a positive CsaladID; the other counted
                    // rows count distinct children.
                    int db = k >= 20 ? lekerdezes[k - 20][k < 23 ? 0 : osz[j]]
                        : k == 19 ? sorban.Where(r => Convert.ToInt32(r["CsaladID"]) > 0).Select(r => r["CsaladID"]).Distinct().Count() : sorban.Select(r => r["UgyfelID"]).Distinct().Count();
                    stat.Stat_CSGYJBeiro(ev, telepulesNev, neve, db, munkalap, ((char)('F' + j)).ToString(), elsoSor + k, 'I', szolgalatVagyKozpont);
                }
                if (k > 0 && k < 19)
                    stat.Stat_CSGYJBeiro(ev, telepulesNev, neve, okai.Where(r => benne(r, k)).Select(r => r["UgyfelID"] + "/" + r["VeszelyeztetettsegOkId"]).Distinct().Count(),
                        munkalap, ((char)('F' + osz.Length)).ToString(), elsoSor + k, 'I', szolgalatVagyKozpont);
            }
        }

        // Egy sor a korcsoportok oszlopaiba (D-L: 0-2, 3-5, 6-13, 14-17, 18-24, 25-34, 35-49, 50-61, 62-), M összesen, N a családok száma.
        private void Korcsoport_Beiro(StatCsJClass stat, int ev, string telepulesNev, string neve, int munkalap, int sor, int szolgalatVagyKozpont, System.Collections.Generic.IEnumerable<DataRow> ugyfelek, bool csaladok)
        {
            // Upper age bounds of the nine bands; each lower bound is the previous upper bound
            // plus one, so band 4 covers 18 to 24.
            int[] hatar = { 2, 5, 13, 17, 24, 34, 49, 61, int.MaxValue };
            // Keeps the first row of each client, so a client with several rows is counted once in
            // every column.
            var szemelyek = ugyfelek.GroupBy(r => r["UgyfelID"]).Select(g => g.First()).ToList();
            for (int k = 0; k < hatar.Length; k++)
            {
                int also = k == 0 ? 0 : hatar[k - 1] + 1;
                // Age is the report year minus birth year: for 2024 a client born in 2000 is 24
                // and goes to column H. Clients with no birth year fall in no band but still count
                // in M.
                int db = szemelyek.Count(r => r["szulev"] != DBNull.Value && ev - Convert.ToInt32(r["szulev"]) >= also && ev - Convert.ToInt32(r["szulev"]) <= hatar[k]);
                stat.Stat_CSGYJBeiro(ev, telepulesNev, neve, db, munkalap, string.Format("{0}", (char)('D' + k)), sor, 'I', szolgalatVagyKozpont);
            }
            stat.Stat_CSGYJBeiro(ev, telepulesNev, neve, szemelyek.Count, munkalap, "M", sor, 'I', szolgalatVagyKozpont);
            // Column N counts distinct positive family ids among these clients and is written only
            // when the caller asks for it.
            if (csaladok)
                stat.Stat_CSGYJBeiro(ev, telepulesNev, neve, szemelyek.Where(r => Convert.ToInt32(r["csalad"]) > 0).Select(r => r["csalad"]).Distinct().Count(), munkalap, "N", sor, 'I', szolgalatVagyKozpont);
        }

    }
}
