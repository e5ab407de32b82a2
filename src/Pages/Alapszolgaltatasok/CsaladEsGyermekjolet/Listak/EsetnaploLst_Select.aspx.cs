/*
 * Builds a filtered case-log query and sends the result to the browser as an .xlsx download, with
 * a modal picker for choosing an employee as one of the filters. Page_Init restores the picker
 * state from Session under a key prefixed by the Iframe query value, Page_Unload writes it back,
 * and Page_Load sets mode 1 or 2 from the menu number, fills the drop-downs on first load and
 * re-wires the picker while it is open. ListButton_Click joins a fixed SELECT with PluszWhere's
 * clauses and an ORDER BY, then passes the rows, an institution header row and SzukitoFeltetelek's
 * filter texts to ExcelExportClass. The picker handlers fill FoglalkoztatottPopupButtons, which
 * both filter methods read.
 */
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using synoro.Pages.UserControls;
using synoro.Pages.UserControls.SzuroControl;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Listak
{
    public partial class EsetnaploLst_Select : Page
    {

        #region globals

        /// <summary>
        /// Assigned in Page_Load from the master page and used to show popup error messages.
        /// </summary>
        IErrorMasterP MyMasterPage;
        /// <summary>
        /// Shown in the menu path and passed to the Excel export as the list title.
        /// </summary>
        private string ListTypeStr = "Esetnapló listázás";
        private SqlDataSource dolgozoDS;
        /// <summary>
        /// Text given to the export: "szolgálat" in mode 1, "központ" in mode 2.
        /// </summary>
        private string Sz_V_K;
        /// <summary>
        /// 1 or 2. Page_Load sets it on every request, so the value Page_Init restores from Session
        /// is always overwritten before use.
        /// </summary>
        private int SzolgalatVagyKozpont;

        /// <summary>
        /// Opened in Page_Init from the Catalog cookie, so the request must carry that cookie.
        /// </summary>
        private SqlConnection con;
        /// <summary>
        /// Session key prefix; Page_Init replaces "U0" with "PszList" plus the Iframe value, so
        /// each frame keeps its own picker state.
        /// </summary>
        string UniqCode = "U0";
        /// <summary>
        /// Field initializer resets it on each request, so the += in ListButton_Click starts from
        /// an empty string.
        /// </summary>
        private string mainSelect = "";
        /// <summary>
        /// Forwarded to the employee picker's parameters.
        /// </summary>
        private string MODUL { get { return Request.QueryString["MODUL"]; } }

        #endregion

        /// <summary>
        /// Called from Page_Unload, so every request ends with the current picker state and mode
        /// stored.
        /// </summary>
        protected void save_session()
        {
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            Session[UniqCode + "SzolgalatVagyKozpont"] = SzolgalatVagyKozpont;
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            // For example Iframe=M111613 gives the prefix "PszListM111613".
            UniqCode = "PszList" + Request.QueryString["Iframe"];

            //  Session kiolvasása

            if (Session[UniqCode + "SelMindPopUp"] != null)
            {
                // Both keys are written together by save_session, so the presence of the first is
                // taken to mean the second holds an int too.
                SelMindPopUp = (int)Session[UniqCode + "SelMindPopUp"];
                SzolgalatVagyKozpont = (int)Session[UniqCode + "SzolgalatVagyKozpont"];
            }
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            save_session();
        }

        /// <summary>
        /// Picker state: 0 means closed, 1 means the employee picker is open; the switches below
        /// handle only 1.
        /// </summary>
        int SelMindPopUp;
        int MenuNumber;
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)Page.Master;

            // Every "M" is stripped before parsing, e.g. "M111613" becomes 111613; a value that is
            // still not numeric throws.
            MenuNumber = Convert.ToInt32(Request.QueryString["Iframe"].ToString().Replace("M", ""));

            SzolgalatVagyKozpont = 1;
            ListTypeStr = "Esetnapló listázás";
            Sz_V_K = "szolgálat";
            // Only this menu number switches the page to mode 2; every other value keeps mode 1.
            if (MenuNumber == 111613)
            {
                //központból nyitották meg
                SzolgalatVagyKozpont = 2;
                Sz_V_K = "központ";
            }

            // The co-operation filter and the care-plan review range, with their line breaks, are
            // shown only in mode 1.
            DDDBEgyuttmukodesi.Visible = LineBreak1.Visible = CselTervFvInputDateRange.Visible = LBCselTervFvInputDateRange.Visible = SzolgalatVagyKozpont == 1;

            ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Család és gyermekjólét/Kimutatások/" + ListTypeStr;

            // Drop-downs are filled only on the first load; later postbacks rely on their retained
            // state.
            if (!IsPostBack)
            {
                DDDBNeme.FillFromArray(Szoveg.Neme, true);
                DDDBCsalOsszetetel.FillFromArray(Szoveg.CsaladiOsszetetel, true);

                // Problem types for the current mode plus those marked 3, so types marked 3 appear
                // in both modes.
                string SqlSelectString = "SELECT Megnevezes,ID FROM CsGyTCssProblemaTipus WHERE SzolgalatVagyKozpont IN(" + SzolgalatVagyKozpont.ToString() + ",3) AND Aktiv = 1 ORDER BY Megnevezes";
                SelectString SS = new SelectString(SqlSelectString, "Megnevezes");
                DDDBProblema.FillFromDataBase(SS, true, false);

                SqlSelectString = "SELECT Megnevezes,JavaslatID FROM CsGyJJavaslatTipusai WHERE Aktiv = 1 ORDER BY Megnevezes";
                SS = new SelectString(SqlSelectString, "Megnevezes");

                // Value "1" sorts by start date; ListButton_Click treats any other value as sort
                // by name.
                DDDBRendezes.FillFromArray(new string[,] { { "Felvétel dátuma", "1" }, { "Ellátott neve", "2" } }, false);
                // "-1" means no filter; both filter methods act only on values greater than -1.
                DDDBEgyuttmukodesi.FillFromArray(new string[,] { { "", "-1" }, { "Igen", "1" }, { "Nem", "0" } }, false);
            }

            // Event handlers do not survive postbacks, so they are attached again on every load.
            FoglalkoztatottPopupButtons.BtnSearch_Click += new EventHandler(FoglalkoztatottPopupButtons_ButtonPopupSearch_Click);
            FoglalkoztatottPopupButtons.BtnDelete_Click += new EventHandler(FoglalkoztatottPopupButtons_BtnDelete_Click);


            // If the picker was open on the last request, its handlers are re-attached and it is
            // shown again so its postbacks reach this page.
            if (SelMindPopUp > 0)
            {
                SelectMindenMaradButton.Click += new EventHandler(this.MindPopUpMaradButton_Click);
                SelectMindenCancelButton.Click += new EventHandler(this.MindPopUpCancelButton_Click);
                SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
                SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
                SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
                SelMinPopUp.Show();
            }
        }

        /// <summary>
        /// Closes the picker keeping whatever was chosen, and stores state 0 at once rather than
        /// waiting for Page_Unload.
        /// </summary>
        void MindPopUpMaradButton_Click(object sender, EventArgs e)
        {
            SelMinPopUp.Hide();
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }
        /// <summary>
        /// Cancel also clears the employee selection when the employee picker was open.
        /// </summary>
        void MindPopUpCancelButton_Click(object sender, EventArgs e)
        {
            SelMinPopUp.Hide();
            switch (SelMindPopUp)
            {
                case 1: Foglalkoztatott_Cancel(); break;
            }
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }


        /// <summary>
        /// Receives the chosen row id, fills the matching filter, then closes the picker like the
        /// other buttons.
        /// </summary>
        protected void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            SelMinPopUp.Hide();
            switch (SelMindPopUp)
            {
                case 1: Foglalkoztatott_Selected(selvalue); break;
            }
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }

        /// <summary>
        /// Opens the edit window for a row, with editvalue 0 for a new one. The form data is stored
        /// in Session under mypage_url, and the same key is passed as the LOAD parameter in the
        /// window's URL.
        /// </summary>
        protected void MindPopUp_Edit_Event(int editvalue, string hova)
        {
            string mypage_url = "f348fh378fhfir8ug3";
            string myfoo = "";
            OsInsFormDatas InsData_myMindPopUp;
            EditPEW.PopupUzenetLabelText = SelectMindenLabel.Text;

            switch (SelMindPopUp)
            {
                case 1: Foglalkoztatott_Edit(ref myfoo, out InsData_myMindPopUp); break;
                // For any other state myfoo stays empty, so the URL consists only of the query
                // string.
                default: InsData_myMindPopUp = new CsGyJTorzsek.InsData_CsGyJDolgozo(); break;
            }

            // Incremented so successive windows get different Iframe values.
            ++Log.UniqCode;
            EditPEW.page_url = myfoo + "?LOAD=" + mypage_url + "&POPUP=1&Iframe=EdNew" + Log.UniqCode.ToString();
            InsData_myMindPopUp.ReturnURL = "";
            InsData_myMindPopUp.POPUP = "1";
            InsData_myMindPopUp.EditID = editvalue;

            InsData_myMindPopUp.Init();
            Session[mypage_url] = InsData_myMindPopUp;

            EditPEW.PopupExtender.Show();
        }

        protected void MindPopUp_New_Event(string hova)
        {
            // A new record is opened as an edit with id 0.
            MindPopUp_Edit_Event(0, "");
        }




        protected void Foglalkoztatott_Cancel()
        {
            FoglalkoztatottPopupButtons.reset();
        }

        protected void Foglalkoztatott_Selected(int indike)
        {
            // The id goes into IDErtek and the looked-up name into NameErtek; PluszWhere later
            // filters on the control's Text.
            this.FoglalkoztatottPopupButtons.IDErtek.Text = indike.ToString();
            this.FoglalkoztatottPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(string.Format("SELECT DolgozoNev FROM Dolgozo WHERE DolgozoID = {0} ORDER BY DolgozoNev",indike), "DolgozoNev", con);
        }

        /// <summary>
        /// Supplies the insert page path through ref and its form data object through out, for
        /// MindPopUp_Edit_Event to complete.
        /// </summary>
        protected void Foglalkoztatott_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJDolgozo_Insert.aspx";
            InsData_myMindPopUp = new CsGyJTorzsek.InsData_CsGyJDolgozo();
        }

        protected void FoglalkoztatottPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            Foglalkoztatott_Cancel();
        }

        protected void FoglalkoztatottPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            // Configures the picker for employees with no New button but a choose button, clears
            // the stored external filter for this frame, wires the handlers, then stores state 1
            // immediately so the next Page_Load re-opens it.
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok = new CsGyJTorzsek.SelData_CsGyJDolgozo();
            SelectMindenSzTC.myAdatok.POPUP = "0";
            SelectMindenSzTC.myAdatok.paramok["MODUL"] = MODUL;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Foglalkoztatott";
            SelectMindenMaradButton.Click += new EventHandler(this.MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(this.MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(this.MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            SelMindPopUp = 1;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }

        #region MAIN SELECT

        protected void ListButton_Click(object sender, EventArgs e)
        {
            if (!Mindkitoltve())
            {
                MyMasterPage.SetPopupErrorMessage("Nincs megjeleníthető tétel.");
                return;
            }

            // Primary problem is the first row flagged 1; the others are joined with ", ". The
            // problem join keeps a row only if the case has exactly one primary problem or the row
            // has an end date. DISTINCT collapses fully identical rows, but rows with different
            // problem dates stay separate.
            mainSelect += $@"SELECT DISTINCT E.Azonosito,E.UgyfelNev
            ,E.SzulIdoS,E.TAJSzam,E.NyilvTartKezdS,E.DolgozoNev
            ,E.GazdasagiAkt
            ,(SELECT TOP 1 T.Megnevezes FROM CsGyJEsetnaploProblemaData D INNER JOIN CsGyTCssProblemaTipus T ON T.ID = D.ProblemaID WHERE D.EsetnaploID = E.EsetnaploID AND D.ElsodlegesProblema = 1 )
            AS Problema
            ,(SELECT STRING_AGG(T.Megnevezes, ', ') FROM CsGyJEsetnaploProblemaData D INNER JOIN CsGyTCssProblemaTipus T ON T.ID = D.ProblemaID WHERE D.EsetnaploID = E.EsetnaploID AND D.ElsodlegesProblema = 0 )
            AS TovProblema, E.AnyjaNeve,E.ZarasDatumaS
            ,CASE E.Egyuttmukodesi WHEN 0 THEN 'Nem' WHEN 1 THEN 'Igen' END as Egyuttmukodes
            ,VO.MEGNEVEZES AS VO_megnevezes, CONVERT(VARCHAR(10),VF.Kezdete,102) AS VO_kezdete, CONVERT(VARCHAR(10),VF.Vege,102) AS VO_vege
            ,CASE (SELECT TOP 1 JavaslatAllapota FROM CsGyJJavaslatHatInt JT WHERE JT.EsetnaploID = E.EsetNaploID)
            WHEN 1 THEN 'Elfogadva' WHEN 2 THEN 'Elutasítva' WHEN 3 THEN 'Folyamatban'
            WHEN 4 THEN 'Lezárva' WHEN 5 THEN 'visszautasítva' END AS JavaslatAllapota
            ,CONVERT(VARCHAR(10),PA.ProblemaKezdete,102) AS P_kezdete, CONVERT(VARCHAR(10),PA.ProblemaVege,102) AS P_vege
            FROM CsGyJEsetLstView E
            LEFT OUTER JOIN CsGyJEsetnaploProblemaData PA ON PA.EsetnaploID = E.EsetNaploID
            AND ((SELECT COUNT(*) FROM CsGyJEsetnaploProblemaData SubPD WHERE SubPD.EsetnaploID = E.EsetNaploID AND SubPD.ElsodlegesProblema = 1) = 1 OR PA.ProblemaVege IS NOT NULL)
            LEFT OUTER JOIN CsGyTCssProblemaTipus PT ON PT.ID = PA.ProblemaID
            LEFT OUTER JOIN SzeCsalad Cs ON Cs.FakeID = E.CsaladID
            LEFT OUTER JOIN CsGyJVeszelyeztetettAdat VF ON VF.EsetnaploID = E.esetnaploID AND VF.FoOk = 1
            LEFT OUTER JOIN GYJVeszOka VO ON VO.VeszelyOkID = VF.VeszelyeztetettsegOkId
            WHERE E.SzolgalatVagyKozpont = {SzolgalatVagyKozpont} AND E.Rontott = 0
";

            // Any value other than "1" sorts by client name.
            string SqlOrderBy = " ORDER BY ";
            if (DDDBRendezes.SelectedValue == "1") SqlOrderBy = SqlOrderBy + "E.NyilvTartKezdS";
            else SqlOrderBy = SqlOrderBy + "UgyfelNev";

            // PluszWhere's clauses all start with AND, so they must come after the fixed WHERE and
            // before the ORDER BY.
            mainSelect = mainSelect + PluszWhere() + SqlOrderBy;
            System.Data.DataTable DTWB = DataBaseFuncClass.RetriveWholeTable(mainSelect, con);
            if (DTWB.Rows.Count > 0)
            {
                // Chooses the institution whose ModulAzon matches the mode: "Szolgalat" for 1,
                // "Kozpont" for 2.
                string szovolaszt = "Szolgalat";
                if (SzolgalatVagyKozpont == 2) szovolaszt = "Kozpont";

                // Institution header data, with the address taken from the site flagged Szekhely =
                // 1.
                DataRow IntezmenyRow = DataBaseFuncClass.RetriveOneRow(string.Format(@"SELECT I.IntezmenyNeve, T.Cim, I.Telefon, I.Email 
                FROM Intezmeny I 
                LEFT OUTER JOIN IntezmenyTelephelyview T ON T.IntezmenyID = I.IntezmenyID AND T.Szekhely = 1
                WHERE I.ModulAzon = '{0}'", szovolaszt), con);

                ExcelPackage partPackage_pdf = ExcelExportClass.EsetnaploLst(DTWB, IntezmenyRow, SzolgalatVagyKozpont, ListTypeStr, Sz_V_K, SzukitoFeltetelek(), ChkBxElsodlegesProblema.Checked);

                // The workbook is written to memory, copied to the response as an attachment, and
                // Response.End stops the rest of the page from running.
                using (System.IO.MemoryStream MyMemoryStream = new System.IO.MemoryStream())
                {
                    Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                    Response.AddHeader("content-disposition", "attachment;  filename=EsetNaplo.xlsx");

                    partPackage_pdf.SaveAs(MyMemoryStream);
                    MyMemoryStream.WriteTo(Response.OutputStream);
                    Response.Flush();
                    Response.End();
                }
            }
            else
            {
                MyMasterPage.SetPopupErrorMessage("Nincs megjeleníthető tétel.");
            }
        }

        /// <summary>
        /// Builds the readable filter lines shown in the export, following PluszWhere's conditions;
        /// the age, range and employee checks test texts rather than the flags PluszWhere uses.
        /// </summary>
        private List<string> SzukitoFeltetelek()
        {
            List<string> vissza = new List<string>();

            if (NumberRangeKor.TolText != "" && NumberRangeKor.IgText != "")
            {
                vissza.Add("Kor alapján " + NumberRangeKor.TolText + "-" + NumberRangeKor.IgText);
            }

            if (DDDBNeme.SelectedText != "")
            {
                vissza.Add("Nem alapján "+ DDDBNeme.SelectedText);
            }

            if (DDDBCsalOsszetetel.SelectedText != "")
            {
                vissza.Add("Családi összetétel alapján " + DDDBCsalOsszetetel.SelectedText);
            }

            if (EsetkezelesIdoszakaInputDateRange.IgText != "" && EsetkezelesIdoszakaInputDateRange.TolText != "")
            {
                vissza.Add("Esetkezelés időszaka alapján " + EsetkezelesIdoszakaInputDateRange.TolText + "-" + EsetkezelesIdoszakaInputDateRange.IgText);
            }

            // A chosen problem yields two entries, e.g. "Elsődleges probléma " and then "alapján "
            // plus the problem name.
            if (DDDBProblema.SelectedText != "")
            {
                if (ChkBxElsodlegesProblema.Checked)
                {
                    vissza.Add("Elsődleges probléma ");
                }
                else
                {
                    vissza.Add("Probléma ");
                }

                vissza.Add("alapján " + DDDBProblema.SelectedText);
            }

            if (FoglalkoztatottPopupButtons.IDErtek.Text != "")
            {
                vissza.Add("Foglalkoztatott alapján " + FoglalkoztatottPopupButtons.Text);
            }

            if (FelvetelDatumaInputDateRange.SQLTolIg != "")
            {
                vissza.Add("Esetnapló nyitás dátuma alapján " + FelvetelDatumaInputDateRange.TolText + "-" + FelvetelDatumaInputDateRange.IgText);
            }

            if (CselTervFvInputDateRange.SQLTolIg != "")
            {
                vissza.Add("Cselekvési terv következő felülvizsgálata alapján " + CselTervFvInputDateRange.TolText + "-" + CselTervFvInputDateRange.IgText);
            }

            // Value "0" ("Nem") gives 0 > -1, so it is listed; only the blank "-1" is skipped.
            if (Convert.ToDouble(DDDBEgyuttmukodesi.SelectedValue) > -1)
            {
                vissza.Add("Együttműködési megállapodás megkötve: " + DDDBEgyuttmukodesi.SelectedText);
            }

            return vissza;
        }

        /// <summary>
        /// Doubles each single quote for an SQL string literal, e.g. a'b becomes a''b; null becomes
        /// "".
        /// </summary>
        private static string SqlSzoveg(string szoveg)
        {
            return szoveg == null ? "" : szoveg.Replace("'", "''");
        }

        /// <summary>
        /// Every clause starts with " AND ". The problem block always adds one, so the result is
        /// never empty.
        /// </summary>
        private string PluszWhere()
        {
            String retVal = "";

            if (NumberRangeKor.TolText != "" && NumberRangeKor.IgText != "")
            {
                // Age in whole years: hours since birth divided by 8766, the hours in 365.25 days,
                // with integer division; 30.7 years gives 30. Both bounds must parse as integers.
                retVal += " AND DATEDIFF(hour,SzulIdoS,GETDATE())/8766 BETWEEN " + Convert.ToInt32(NumberRangeKor.TolText) + " AND " + Convert.ToInt32(NumberRangeKor.IgText);
            }

            if (DDDBNeme.SelectedText != "")
            {
                retVal += " AND E.Neme = " + Convert.ToInt32(DDDBNeme.SelectedValue);
            }

            if (DDDBCsalOsszetetel.SelectedText != "")
            {
                retVal += " AND Cs.CsaladiOsszID = " + Convert.ToInt32(DDDBCsalOsszetetel.SelectedValue);
            }

            if (EsetkezelesIdoszakaInputDateRange.VanDatumIg && EsetkezelesIdoszakaInputDateRange.VanDatumTol)
            {
                // Overlap test: the case started by the period end and closed, or 2999.12.31 if
                // still open, on or after the period start.
                retVal += " AND (E.NyilvTartKezdS <= '" + SqlSzoveg(EsetkezelesIdoszakaInputDateRange.IgText) + "' AND ISNULL(E.ZarasDatuma,'2999.12.31') >= '" + SqlSzoveg(EsetkezelesIdoszakaInputDateRange.TolText) + "') ";
            }

            if (DDDBProblema.SelectedText != "")
            {
                // With the checkbox set, the chosen type must be the joined row's type and that
                // row must be primary.
                if(ChkBxElsodlegesProblema.Checked)
                {
                    retVal += " AND PT.Megnevezes LIKE '" + SqlSzoveg(DDDBProblema.SelectedText) + "'";
                    retVal += " AND PA.ElsodlegesProblema = 1 ";
                } else
                {
                    // Otherwise the case matches if any of its problems, primary or not, has the
                    // chosen name.
                    retVal += $" AND '" + SqlSzoveg(DDDBProblema.SelectedText) + "' IN (SELECT T.Megnevezes FROM CsGyJEsetnaploProblemaData D INNER JOIN CsGyTCssProblemaTipus T ON T.ID = D.ProblemaID WHERE D.EsetnaploID = E.EsetnaploID ) ";
                }
                    
            } else
            {
                // With no type chosen, unchecked also keeps cases whose problem join found no row
                // (PA columns null).
                if (ChkBxElsodlegesProblema.Checked)
                {
                    retVal += " AND PA.ElsodlegesProblema = 1 ";
                }
                else
                {
                    retVal += " AND (PA.ElsodlegesProblema = 1 OR PA.ElsodlegesProblema IS NULL)";
                }
            }

            // An ID of "0" also counts as no employee; the match is a substring search on the
            // displayed name.
            if (FoglalkoztatottPopupButtons.IDErtek.Text != "" && FoglalkoztatottPopupButtons.IDErtek.Text != "0")
            {
                retVal += " AND E.DolgozoNev  LIKE '%" + SqlSzoveg(FoglalkoztatottPopupButtons.Text) + "%'";
            }

            if (FelvetelDatumaInputDateRange.VanDatumIg && FelvetelDatumaInputDateRange.VanDatumTol)
            {
                // SQLTolIg supplies the comparison that follows the column.
                retVal += " AND E.NyilvTartKezdS " + FelvetelDatumaInputDateRange.SQLTolIg;
            }

            if (CselTervFvInputDateRange.VanDatumIg && CselTervFvInputDateRange.VanDatumTol)
            {
                // A case matches if any care-plan date, review date or attachment date plus six
                // months falls in the range.
                retVal += @" AND E.EsetnaploID  IN (SELECT CsTFV.EsetnaploID FROM (SELECT CseltervDatum AS ido,EsetnaploID FROM CsGyJCselTerv
                    UNION SELECT FelulvDatum AS ido,EsetnaploID FROM CsGyJCselTervFelulv
                    UNION SELECT Datum AS ido,EsetnaploID FROM CsGyJCselTervCsatolmanyok) CsTFV WHERE DATEADD(month, 6, ido) "
                        + CselTervFvInputDateRange.SQLTolIg + ")";
            }

            // Adds the co-operation filter only for "0" or "1", inserting the selected value
            // directly.
            if(Convert.ToDouble(DDDBEgyuttmukodesi.SelectedValue) > -1)
            {
                retVal += " AND E.Egyuttmukodesi = " + DDDBEgyuttmukodesi.SelectedValue + " ";
            }

            return retVal;
        }


        private bool Mindkitoltve()
        {
            return true;
        }

        #endregion
    }
}
