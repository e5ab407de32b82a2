/*
 * Builds an Excel report of case-log records for either the service or the centre, depending on
 * the menu the page was opened from. Page_PreInit opens the database connection, Page_Init and
 * Page_Load set the mode in SzolgalatVagyKozpont and fill the filter controls, and
 * ListButton_Click turns the filters into SQL. The click handler joins a fixed SELECT, the AND
 * clauses from PluszWhere and an ORDER BY, then runs the query. It passes the rows, the
 * institution's header row and the readable filter list from SzukitoFeltetelek to ExcelExportClass
 * and streams the workbook back as the response.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Listak
{
    public partial class EsetnaploLst : System.Web.UI.Page
    {
        #region DECLARATION

        /// <summary>
        /// Master page cast to IErrorMasterP; every user-facing message on this page goes through
        /// its SetPopupErrorMessage.
        /// </summary>
        IErrorMasterP MyMasterPage;
        SqlDataSource dolgozoDS;

        /// <summary>
        /// Report title, shown in the menu caption and passed to the Excel export.
        /// </summary>
        private string ListTypeStr = "Esetnapló listázás";
        private string UniqCode = "U0";
        /// <summary>
        /// Sz_V_K holds the readable mode name ("szolgálat" or "központ") for the export;
        /// mainSelect is rebuilt on each click.
        /// </summary>
        private string mainSelect = "", Sz_V_K;
        /// <summary>
        /// SzolgalatVagyKozpont is 1 for the service and 2 for the centre, and is written into the
        /// main query's WHERE clause; MenuNumber is the numeric part of the Iframe query parameter.
        /// </summary>
        private int SzolgalatVagyKozpont, MenuNumber;

        /// <summary>
        /// Opened in Page_PreInit and reused by every query in ListButton_Click.
        /// </summary>
        SqlConnection con;
        #endregion

        protected void Page_PreInit(object sender, EventArgs e)
        {
            // On the first, non-postback request the session is abandoned, so a freshly opened
            // report starts without earlier session values.
            if (!IsPostBack)
            {
                Session.Abandon();
            }
            // The connection is chosen by the value of the "Catalog" cookie; if that cookie is
            // absent, reading .Value throws before any other page code runs.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)this.Page.Master;

            // Iframe arrives as "M" plus digits, e.g. "M111613" becomes 111613; any other
            // non-numeric text makes Convert.ToInt32 throw.
            MenuNumber = Convert.ToInt32(Request.QueryString["Iframe"].ToString().Replace("M", ""));

            // Page_Load runs after Page_Init, so these defaults replace the value Page_Init may
            // have read from the session on every request, postbacks included.
            SzolgalatVagyKozpont = 1;
            ListTypeStr = "Esetnapló listázás";
            Sz_V_K = "szolgálat";

            // Restricts the employee picker popup to these employee type codes; the centre menu
            // swaps in its own list below.
            string PopupURLDolgTipus = "&DOLGOZO_TIPUS=(4,3,7,8)";

            if (MenuNumber == 111613)
            {
                SzolgalatVagyKozpont = 2;
                Sz_V_K = "központ";
                PopupURLDolgTipus = "&DOLGOZO_TIPUS=(5,3,6,7,8)"; //Központ
            }

            // The cooperation-agreement dropdown and the action-plan review date range, with their
            // line breaks, are shown only in service mode (1).
            DDDBEgyuttmukodesi.Visible = LineBreak1.Visible
                    = LBCselTervFvInputDateRange.Visible
                    = CselTervFvInputDateRange.Visible = SzolgalatVagyKozpont == 1;

            FoglalkoztatottPopupWindow.page_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJDolgozo.aspx?TIPUS=0&POPUP=1&" + PopupURLDolgTipus;


            (Master.FindControl("MenuNameHolder") as HtmlGenericControl).InnerText = "Család és gyermekjólét" + " /" + "Kimutatások" + "/" + ListTypeStr;

            if (!IsPostBack)
            {
                DDDBNeme.FillFromArray(synoro.Class.Szoveg.Neme, true);
                DDDBCsalOsszetetel.FillFromArray(synoro.Class.Szoveg.CsaladiOsszetetel, true);
                // Problem types are limited to active rows whose SzolgalatVagyKozpont is the
                // current mode or 3, ordered by name.
                SelectString selectProblema = new SelectString("SELECT Megnevezes,ID FROM CsGyTCssProblemaTipus WHERE SzolgalatVagyKozpont IN(" + SzolgalatVagyKozpont.ToString() + ",3) AND Aktiv = 1 ORDER BY Megnevezes", "Megnevezes"); DDDBProblema.FillFromDataBase(selectProblema, true, false);

                selectProblema = new SelectString("SELECT Megnevezes,JavaslatID FROM CsGyJJavaslatTipusai WHERE Aktiv = 1 ORDER BY Megnevezes", "Megnevezes");
                DDDBJavHatInt.FillFromDataBase(selectProblema, true, false);

                // Sort choice: value "1" sorts by intake date and anything else by client name
                // (see Rendezes in ListButton_Click).
                DDDBRendezes.FillFromArray(new string[,] { { "Felvétel dátuma", "1" }, { "Ellátott neve", "2" } }, false);
                // "-1" is the blank "no filter" entry; PluszWhere and SzukitoFeltetelek treat any
                // value above -1 as an active filter.
                DDDBEgyuttmukodesi.FillFromArray(new string[,] { { "", "-1" }, { "Igen", "1" }, { "Nem", "0" } }, false);
            }
        }
        protected void Page_Init(object sender, EventArgs e)
        {
            // Session keys are prefixed with "CSGYJ" plus the Iframe parameter, so each menu entry
            // keeps its own session values.
            UniqCode = "CSGYJ" + Request.QueryString["Iframe"];

            if (Session[UniqCode + "SzolgalatVagyKozpont"] != null)
            {
                SzolgalatVagyKozpont = (int)Session[UniqCode + "SzolgalatVagyKozpont"];
            }
        }
        #region SZUKITOFELTETELEK
        /// <summary>
        /// Produces readable descriptions of the active filters for the export, checking the same
        /// conditions as PluszWhere so that the list matches the applied SQL.
        /// </summary>
        private List<string> SzukitoFeltetelek()
        {
            List<string> returnList = new List<string>();

            if (NumberRangeKor.TolText != "" && NumberRangeKor.IgText != "")
            {
                returnList.Add("Kor alapján " + NumberRangeKor.TolText + "-" + NumberRangeKor.IgText);
            }
            if (DDDBNeme.SelectedText != "")
            {
                returnList.Add("Nem alapján " + DDDBNeme.SelectedText);
            }
            if (DDDBCsalOsszetetel.SelectedText != "")
            {
                returnList.Add("Családi összetétel alapján " + DDDBCsalOsszetetel.SelectedText);
            }
            if (EsetkezelesIdoszakaInputDateRange.IgText != "" && EsetkezelesIdoszakaInputDateRange.TolText != "")
            {
                returnList.Add("Esetkezelés időszaka alapján " + EsetkezelesIdoszakaInputDateRange.TolText + "-" + EsetkezelesIdoszakaInputDateRange.IgText);
            }
            if (DDDBProblema.SelectedText != "")
            {
                // The problem filter becomes two list items: the label ("Elsődleges probléma " or
                // "Probléma ") followed by "alapján" and the chosen problem name.
                if (ChkBxElsodlegesProblema.Checked)
                {
                    returnList.Add("Elsődleges probléma ");
                }
                else
                {
                    returnList.Add("Probléma ");
                }
                returnList.Add("alapján " + DDDBProblema.SelectedText);
            }
            if (FoglalkoztatottPopupWindow.IDErtek.Text != "")
            {
                returnList.Add("Foglalkoztatott alapján " + FoglalkoztatottPopupWindow.Text);
            }
            if (FelvetelDatumaInputDateRange.SQLTolIg != "")
            {
                returnList.Add("Esetnapló nyitás dátuma alapján " + FelvetelDatumaInputDateRange.TolText + "-" + FelvetelDatumaInputDateRange.IgText);
            }
            if (CselTervFvInputDateRange.SQLTolIg != "")
            {
                returnList.Add("Cselekvési terv következő felülvizsgálata alapján " + CselTervFvInputDateRange.TolText + "-" + CselTervFvInputDateRange.IgText);
            }
            if (DDDBJavHatInt.SelectedText != "")
            {
                returnList.Add("Javaslattétel hatósági intézkedés alapján " + DDDBJavHatInt.SelectedText);
            }
            if (JavDatumaInputDateRange.SQLTolIg != "")
            {
                returnList.Add("Javaslattétel dátuma " + (ChkBxJogeroreEmelkedett.Checked ? "(véglegessé válás) " : "") + "alapján " + JavDatumaInputDateRange.TolText + "-" + JavDatumaInputDateRange.IgText);
            }
            if (VeszInputDateRange.IgText != "" && VeszInputDateRange.TolText != "")
            {
                returnList.Add("Veszélyeztetettség időszaka alapján " + VeszInputDateRange.TolText + "-" + VeszInputDateRange.IgText);
            }
            if (VeszOkaPopoupWindow.IDErtek.Text != "")
            {
                returnList.Add("Veszélyeztetettség fő oka alapján " + VeszOkaPopoupWindow.Text);
            }
            if (Convert.ToDouble(DDDBEgyuttmukodesi.SelectedValue) > -1)
            {
                returnList.Add("Együttműködési megállapodás megkötve: " + DDDBEgyuttmukodesi.SelectedText);
            }
            return returnList;
        }
        #endregion
        #region PLUSZWHERE

        /// <summary>
        /// Returns SQL fragments that each start with " AND ", so they can be appended directly
        /// after the main query's WHERE clause. The result is never empty, because one of the three
        /// problem branches always adds a clause.
        /// </summary>
        private string PluszWhere()
        {
            string Where = "";

            if (NumberRangeKor.TolText != "" && NumberRangeKor.IgText != "")
            {
                // Age in whole years: hours since birth divided by 8766 (365.25 days × 24).
                // Someone born 175,320 hours ago gives 175320/8766 = 20. Non-numeric bounds throw
                // in Convert.ToInt32.
                Where = Where + " AND DATEDIFF(hour,SzulIdoS,GETDATE())/8766 BETWEEN " + Convert.ToInt32(NumberRangeKor.TolText) + " AND " + Convert.ToInt32(NumberRangeKor.IgText);
            }

            if (DDDBNeme.SelectedText != "")
            {
                Where = Where + " AND E.Neme = " + DDDBNeme.SelectedValue;
            }

            if (DDDBCsalOsszetetel.SelectedText != "")
            {
                Where = Where + " AND Cs.CsaladiOsszID = " + DDDBCsalOsszetetel.SelectedValue;
            }

            if (EsetkezelesIdoszakaInputDateRange.IgText != "" && EsetkezelesIdoszakaInputDateRange.TolText != "")
            {
                // Overlap test: the case started on or before the range end and closed on or after
                // the range start, with an open case treated as closing on 2999.12.31.
                Where = Where + " AND (E.NyilvTartKezdS <= '" + EsetkezelesIdoszakaInputDateRange.IgText.Replace("'", "''") + "' AND " +
                    "ISNULL(E.ZarasDatuma,'2999.12.31') >= '" + EsetkezelesIdoszakaInputDateRange.TolText.Replace("'", "''") + "') ";
            }

            if (DDDBProblema.SelectedText != "")
            {
                if (ChkBxElsodlegesProblema.Checked)
                {
                    // With "primary" ticked, the problem must match the joined PT row and that row
                    // must be flagged primary.
                    Where = Where + " AND PT.Megnevezes LIKE '" + DDDBProblema.SelectedText.Replace("'", "''") + "'";
                    Where += " AND PA.ElsodlegesProblema = 1 ";
                }
                else
                {
                    // Without "primary", the case matches if any of its problem rows, primary or
                    // not, has the chosen name.
                    Where = Where + " AND '" + DDDBProblema.SelectedText.Replace("'", "''") + "' IN (SELECT T.Megnevezes FROM CsGyJEsetnaploProblemaData D INNER JOIN CsGyTCssProblemaTipus T ON T.ID = D.ProblemaID " +
                    "WHERE D.EsetnaploID = E.EsetnaploID ) ";
                }
            }
            else if (ChkBxElsodlegesProblema.Checked)
            {
                Where += " AND PA.ElsodlegesProblema = 1 ";
            }
            else
            {
                // With no problem filter, the LEFT JOIN on PA can still multiply rows, so only
                // primary problem rows or cases with no joined problem row are kept.
                Where += " AND (PA.ElsodlegesProblema = 1 OR PA.ElsodlegesProblema IS NULL)";
            }

            if (FoglalkoztatottPopupWindow.IDErtek.Text != "")
            {
                // Filters by employee name with a LIKE substring match on the popup's display
                // text, not by the selected ID.
                Where = Where + " AND E.DolgozoNev" + "  LIKE '%" + FoglalkoztatottPopupWindow.Text.Replace("'", "''") + "%'";
            }

            if (FelvetelDatumaInputDateRange.SQLTolIg != "")
            {
                Where = Where + " AND E.NyilvTartKezdS " + FelvetelDatumaInputDateRange.SQLTolIg;
            }

            if (CselTervFvInputDateRange.SQLTolIg != "")
            {
                // The next review is taken as six months after any action plan, review or
                // attachment date of the case; a case matches if one of those shifted dates falls
                // in the range.
                Where = Where + " AND E.EsetnaploID " + $@" IN (SELECT CsTFV.EsetnaploID FROM (SELECT CseltervDatum AS ido,EsetnaploID FROM CsGyJCselTerv
                    UNION SELECT FelulvDatum AS ido,EsetnaploID FROM CsGyJCselTervFelulv
                    UNION SELECT Datum AS ido,EsetnaploID FROM CsGyJCselTervCsatolmanyok) CsTFV WHERE DATEADD(month, 6, ido) {CselTervFvInputDateRange.SQLTolIg})";
            }

            if (DDDBJavHatInt.SelectedText != "")
            {
                Where = Where + " AND E.EsetnaploID " + "IN (SELECT JT.EsetnaploID FROM CsGyJJavaslatHatInt JT WHERE JT.JavaslatID = " + DDDBJavHatInt.SelectedValue + " ) ";
            }

            if (JavDatumaInputDateRange.SQLTolIg != "")
            {
                // With "became final" ticked, the final date is tested and a missing one counts as
                // 2999.12.31; otherwise the proposal date is tested. Only proposals with
                // JavaslatAllapota = 1 count.
                Where = Where + " AND E.EsetnaploID " + "IN (SELECT JT.EsetnaploID FROM CsGyJJavaslatHatInt JT WHERE " + (ChkBxJogeroreEmelkedett.Checked ? "ISNULL(JT.VeglegesseValas,'2999.12.31')" : "JT.JavaslatIdopontja") + " " + JavDatumaInputDateRange.SQLTolIg + " AND JT.JavaslatAllapota = 1) ";
            }

            if (VeszInputDateRange.IgText != "" && VeszInputDateRange.TolText != "")
            {
                // Matches a case when any endangerment period overlaps the range: a missing start
                // counts as 1900.01.01, and a missing end falls back to the case closing date or
                // 2999.12.31.
                Where = Where + " AND E.EsetnaploID IN (SELECT EsetnaploID FROM CsGyJVeszelyeztetettAdat VA WHERE ISNULL(VA.Kezdete,'1900.01.01') <'" + VeszInputDateRange.IgText.Replace("'", "''") + "' " +
                    "AND ISNULL(VA.Vege, ISNULL(E.ZarasDatuma,'2999.12.31')) > '" + VeszInputDateRange.TolText.Replace("'", "''") +
                    "')";
            }

            if (VeszOkaPopoupWindow.IDErtek.Text != "")
            {
                // Only the main-cause (FoOk = 1) endangerment row is matched against the selected
                // cause ID.
                Where = Where + " AND E.EsetnaploID IN (SELECT EsetnaploID FROM CsGyJVeszelyeztetettAdat VA WHERE VA.FoOk = 1 AND VA.VeszelyeztetettsegOkId = " + Convert.ToInt32(VeszOkaPopoupWindow.IDErtek.Text) + ") ";
            }

            if (Convert.ToDouble(DDDBEgyuttmukodesi.SelectedValue) > -1)
            {
                Where = Where + " AND E.Egyuttmukodesi = " + DDDBEgyuttmukodesi.SelectedValue + " ";
            }

            return Where;
        }
        #endregion
        #region mindkitoltve
        private Boolean Mindkitoltve()
        {
            return true;
        }
        #endregion
        #region ListButton_Click
        protected void ListButton_Click(object sender, EventArgs e)
        {
            if (!Mindkitoltve())
            {
                MyMasterPage.SetPopupErrorMessage("Nincs megjeleníthető tétel.");
                return;
            }

            // Base query: DISTINCT removes duplicates caused by the LEFT JOINs. Problema is one
            // primary problem, and TovProblema joins the non-primary ones with commas. Proposal
            // status codes 1–5 are turned into labels. PA is joined only when the case has exactly
            // one primary problem or the problem row has an end date. The query ends in a WHERE
            // clause so PluszWhere can add AND clauses.
            mainSelect = $@"SELECT DISTINCT E.Azonosito,CASE ISNULL(E.Titulus,'') WHEN '' THEN E.UgyfelNev WHEN NULL THEN E.UgyfelNev ELSE E.Titulus + ' ' + E.UgyfelNev END AS UgyfelNev
                , E.SzulIdoS, E.TAJSzam, E.NyilvTartKezdS, E.DolgozoNev 
                , E.GazdasagiAkt
                , (SELECT TOP 1 T.Megnevezes FROM CsGyJEsetnaploProblemaData D INNER JOIN CsGyTCssProblemaTipus T ON T.ID = D.ProblemaID WHERE D.EsetnaploID = E.EsetnaploID AND D.ElsodlegesProblema = 1 ) AS Problema
                , (SELECT STRING_AGG(T.Megnevezes, ', ') FROM CsGyJEsetnaploProblemaData D INNER JOIN CsGyTCssProblemaTipus T ON T.ID = D.ProblemaID WHERE D.EsetnaploID = E.EsetnaploID AND D.ElsodlegesProblema = 0 )				
                 AS TovProblema, E.AnyjaNeve,E.ZarasDatumaS
                , CASE E.Egyuttmukodesi WHEN 0 THEN 'Nem' WHEN 1 THEN 'Igen' END as Egyuttmukodes
                , VO.MEGNEVEZES AS VO_megnevezes, CONVERT(VARCHAR(10),VF.Kezdete,102) AS VO_kezdete, CONVERT(VARCHAR(10),VF.Vege,102) AS VO_vege
                , CASE (SELECT TOP 1 JavaslatAllapota FROM CsGyJJavaslatHatInt JT WHERE JT.EsetnaploID = E.EsetNaploID) 
                    WHEN 1 THEN 'Elfogadva' 
                    WHEN 2 THEN 'Elutasítva' 
                    WHEN 3 THEN 'Folyamatban' 
                    WHEN 4 THEN 'Lezárva' 
                    WHEN 5 THEN 'visszautasítva' 
                    END AS JavaslatAllapota
                , CONVERT(VARCHAR(10),PA.ProblemaKezdete,102) AS P_kezdete, CONVERT(VARCHAR(10),PA.ProblemaVege,102) AS P_vege
                FROM CsGyJEsetLstView E 
                LEFT OUTER JOIN CsGyJEsetnaploProblemaData PA ON PA.EsetnaploID = E.EsetNaploID
                    AND ((SELECT COUNT(*) FROM CsGyJEsetnaploProblemaData SubPD WHERE SubPD.EsetnaploID = E.EsetNaploID AND SubPD.ElsodlegesProblema = 1) = 1 OR PA.ProblemaVege IS NOT NULL)
                LEFT OUTER JOIN CsGyTCssProblemaTipus PT ON PT.ID = PA.ProblemaID
                LEFT OUTER JOIN SzeCsalad Cs ON Cs.FakeID = E.CsaladID
                LEFT OUTER JOIN CsGyJVeszelyeztetettAdat VF ON VF.EsetnaploID = E.esetnaploID AND VF.FoOk = 1
                LEFT OUTER JOIN GYJVeszOka VO ON VO.VeszelyOkID = VF.VeszelyeztetettsegOkId
                WHERE E.SzolgalatVagyKozpont = {SzolgalatVagyKozpont} AND E.Rontott = 0";

            string Rendezes = " ORDER BY ";
            if (DDDBRendezes.SelectedValue == "1")
            {
                Rendezes += "E.NyilvTartKezdS";
            }
            else
            {
                Rendezes += "E.UgyfelNev";
            }

            // Order matters: the filters must come before ORDER BY.
            mainSelect = mainSelect + PluszWhere() + Rendezes;

            DataTable EsetnaploTable = DataBaseFuncClass.RetriveWholeTable(mainSelect, con);

            // An empty result produces no file; the same message as an empty list is shown
            // instead.
            if (EsetnaploTable.Rows.Count > 0)
            {
                string BelsoAzonosito = "Szolgalat";
                if (SzolgalatVagyKozpont == 2)
                {
                    BelsoAzonosito = "Kozpont";
                }
                // Header data for the report: the institution whose ModulAzon matches the mode,
                // with the address of its headquarters site (Szekhely = 1).
                string sq1 = $@"SELECT I.IntezmenyNeve, T.Cim, I.Telefon, I.Email 
                FROM Intezmeny I 
                LEFT OUTER JOIN IntezmenyTelephelyview T ON T.IntezmenyID = I.IntezmenyID AND T.Szekhely = 1
                WHERE I.ModulAzon = '{BelsoAzonosito}'";
                DataRow IntezmenyRow = DataBaseFuncClass.RetriveOneRow(sq1, con);

                OfficeOpenXml.ExcelPackage package = ExcelExportClass.EsetnaploLst(EsetnaploTable, 
                    IntezmenyRow,
                    SzolgalatVagyKozpont, ListTypeStr, Sz_V_K, SzukitoFeltetelek(), ChkBxElsodlegesProblema.Checked);
                // The workbook is serialised to memory, copied to the response as an xlsx
                // attachment, and Response.End stops any further page processing.
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                    Response.AddHeader("content-disposition", "attachment;  filename=EsetNaplo.xlsx");
                    package.SaveAs(memoryStream);
                    memoryStream.WriteTo(Response.OutputStream);
                    Response.Flush();
                    Response.End();
                }
            }
            else
            {
                MyMasterPage.SetPopupErrorMessage("Nincs megjeleníthető tétel.");
            }
        }
        #endregion
    }
}
