/*
 * Lets the user filter prevention services by period, hours, daily flag, settlement, service type,
 * responsible employee, employee type and participant birth date, then downloads the matching rows
 * as an Excel workbook. One modal lookup, SelMinPopUp with SelectMindenSzTC, serves two pickers:
 * the employee picker and the settlement picker. The field SelMindPopUp records which picker is
 * open and is kept in Session across postbacks, so handlers attached in Page_Load can route the
 * next popup event to the right picker. ListButton_Click builds the SQL text, PluszWhere appends
 * filters and their parameters to a shared list, and ExcelExportClass turns the result into the
 * file. The birth date range and the age range boxes fill each other through their TextChanged
 * handlers.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text;
using synoro.Class;
using synoro.Pages;
using synoro.Pages.UserControls;
using System.IO;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;//ExcelExportClass
using AjaxControlToolkit; //ModalPopupExtender
using OfficeOpenXml;


namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Listak
{
    public partial class PrevStatLst : System.Web.UI.Page
    {
        private IErrorMasterP MyMasterPage;

        private SqlDataSource dolgozoDS;

        /// <summary>
        /// Prefix for this page's Session keys, so they do not collide with keys used by other
        /// pages in the same session.
        /// </summary>
        private string UniqCode = "PrevList161816";
        private const string ListTypeStr = "Prevenciós szolgáltatások listázása";

        private int MenuNumber = 161816;

        private string mainSelect = "";

        /// <summary>
        /// Opened in Page_PreInit from the "Catalog" cookie and used by every lookup and by the
        /// list query during this request.
        /// </summary>
        private SqlConnection con;

        /// <summary>
        /// Lookup state: 0 means no popup is open, 1 means the employee picker is active and 2
        /// means the settlement picker is active, matching the switch cases in the popup handlers.
        /// </summary>
        private int SelMindPopUp;

        protected void Page_PreInit(object sender, EventArgs e)
        {
            // The request must carry a "Catalog" cookie; reading Value on a missing cookie throws
            // before the page runs.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            // Restored in PreInit, before Page_Load, because Page_Load decides from this value
            // whether to reattach the popup handlers.
            if (Session[UniqCode + "SelMindPopUp"] != null)
            {
                SelMindPopUp = (int)Session[UniqCode + "SelMindPopUp"];
            }
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            // Persists whatever the handlers of this request left in the field, so the next
            // postback sees the current popup state.
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)this.Page.Master;

            // The "Iframe" query value is read with any "M" removed, so "M12" gives 12; a missing
            // or non-numeric value throws here.
            int iframe = Convert.ToInt32(Request.QueryString["Iframe"].ToString().Replace("M", ""));
            HtmlGenericControl mm = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            mm.InnerText = "Család és gyermekjólét/Kimutatások/Prevenciós szolgáltatások listázása";

            // The dropdowns are filled only on the first request; on postbacks their items come
            // back from view state.
            if (!IsPostBack)
            {

                PrevSzolgTipusIdDDDB.FillFromArray(Szoveg.PrevSzolgTipus, true);
                // The values 1, 2 and 3 are the keys of the ORDER BY switch in ListButton_Click.
                DDDBRendezes.FillFromArray(new String[,] { { "Szolgáltatás típusa", "1" }, { "Kezdete", "2" },{ "Település", "3" } }, false);
                // PluszWhere maps value 1 to SzolgVegzi = 0 and value 2 to SzolgVegzi = 1; value 0
                // adds no filter.
                DDDBFoglTip.FillFromArray(new String[,] { { "", "0" }, { "Szolgálat szakembere végzi", "1" }, { "Nem a szolgálat szakembere végzi", "2" } }, false);
                
            }

            // Event wiring does not survive a postback, so these handlers are attached again on
            // every request.
            InputDateRangeSzulDatuma.GetTolBox.TextChanged += new EventHandler(SzulDatumaTol_TextChanged);
            InputDateRangeSzulDatuma.GetIgBox.TextChanged += new EventHandler(SzulDatumaIg_TextChanged);
            NumberRangeKor.GetTolBox.TextChanged += new EventHandler(TBLblKorTol_TextChanged);
            NumberRangeKor.GetIgBox.TextChanged += new EventHandler(TBLblKorIg_TextChanged);
            DDDBFoglTip.SelectedIndexChanged += new EventHandler(DDDBFoglTip_SelectedIndexChanged);

            FoglalkoztatottPopupButtons.BtnSearch_Click += new EventHandler(FoglalkoztatottPopupButtons_ButtonPopupSearch_Click);
            FoglalkoztatottPopupButtons.BtnDelete_Click += new EventHandler(FoglalkoztatottPopupButtons_BtnDelete_Click);
            PopupButtonsTelepules.BtnSearch_Click += new EventHandler(PopupButtonsTelepules_ButtonPopupSearch_Click);
            PopupButtonsTelepules.BtnDelete_Click += new EventHandler(PopupButtonsTelepules_BtnDelete_Click);


            // A popup was open on the previous request, so its handlers are attached again and it
            // is shown, letting the click that caused this postback reach MindPopUp_* handlers.
            if (SelMindPopUp > 0)
            {
                SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
                SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
                SelectMindenSzTC.Selected_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
                SelectMindenSzTC.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
                SelectMindenSzTC.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
                SelMinPopUp.Show();            
            }
        }

        /// <summary>
        /// Closes the lookup and keeps the current selection in the picker.
        /// </summary>
        private void MindPopUpMaradButton_Click(object sender, EventArgs e)
        {
            SelMinPopUp.Hide();
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }

        /// <summary>
        /// Closes the lookup and clears the picker that opened it, chosen by SelMindPopUp.
        /// </summary>
        private void MindPopUpCancelButton_Click(object sender, EventArgs e)
        {
            SelMinPopUp.Hide();
            switch (SelMindPopUp)
            {
                case 1:
                    Foglalkoztatott_Cancel();
                    break;
                case 2:
                    Telepules_Cancel();
                    break;
            }
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }

        /// <summary>
        /// Receives the ID chosen in the lookup table and passes it to the active picker, which
        /// writes the ID and looks up the display name.
        /// </summary>
        private void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            SelMinPopUp.Hide();
            switch (SelMindPopUp)
            {
                case 1:
                    Foglalkoztatott_Selected(selvalue);
                    break;
                case 2:
                    Telepules_Selected(selvalue);
                    break;
            }
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }

        /// <summary>
        /// Opens the edit window for a row in the lookup table. The form data object is stored in
        /// Session under the fixed key myMana, and the same key is passed to the edit page as the
        /// LOAD query value. An editvalue of 0 is what MindPopUp_New_Event sends for a new record.
        /// </summary>
        private void MindPopUp_Edit_Event(int editvalue, string hova)
        {
            String myMana = "f348fh378fhfir8ug3";
            String mypage_url = "";

            synoro.Class.OsInsFormDatas InsData_myMindPopUp;
            EditPEW.PopupUzenetLabelText = SelectMindenLabel.Text;
            switch (SelMindPopUp)
            {
                case 1:
                    Foglalkoztatott_Edit(out mypage_url, out InsData_myMindPopUp);
                    break;
                case 2:
                    Telepules_Edit(out mypage_url, out InsData_myMindPopUp);
                    break;
                // With no active picker the URL stays empty, but an employee form object is still
                // created so the code below has an object to fill.
                default: InsData_myMindPopUp = new Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.InsData_CsGyJDolgozo();
                    break;
            }
            // Incrementing Log.UniqCode gives each opened edit window a distinct Iframe name.
            Log.UniqCode++;
            EditPEW.page_url = mypage_url + @"?LOAD=" + myMana + @"&POPUP=1" + @"&Iframe=EdNew" + Log.UniqCode;
            InsData_myMindPopUp.ReturnURL = "";
            InsData_myMindPopUp.POPUP = "1";
            InsData_myMindPopUp.EditID = editvalue;
            InsData_myMindPopUp.Init();
            Session[myMana] = InsData_myMindPopUp;

            EditPEW.PopupExtender.Show();

        }

        private void MindPopUp_New_Event(String hova)
        {
            // A new record is an edit with ID 0.
            MindPopUp_Edit_Event(0, "");
        }

        private void Foglalkoztatott_Cancel()
        {
            FoglalkoztatottPopupButtons.reset();
        }

        private void Foglalkoztatott_Selected(int indike)
        {
            FoglalkoztatottPopupButtons.IDErtek.Text = indike.ToString();

            // The selected ID is an int, so it is formatted into the SQL text as a number; the
            // name shown in the picker is the DolgozoNev of that row.
            String mySQL = String.Format("SELECT DolgozoNev FROM Dolgozo WHERE DolgozoID = {0} ORDER BY DolgozoNev", indike);
            FoglalkoztatottPopupButtons.NameErtek.Text = synoro.Class.DataBaseFuncClass.RetriveOneCell(mySQL, "DolgozoNev", con);
        }

        private void Foglalkoztatott_Edit(out string mypage_url, out synoro.Class.OsInsFormDatas InsData_myMindPopUp)
        {
            // Target page and form data type used by MindPopUp_Edit_Event when SelMindPopUp is 1.
            mypage_url = @"/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJDolgozo_Insert.aspx";
            InsData_myMindPopUp = new Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.InsData_CsGyJDolgozo();
        }

        private void FoglalkoztatottPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            Foglalkoztatott_Cancel();
        }

        /// <summary>
        /// Loads employee data into the shared lookup table with the MODUL parameter "3", a choose
        /// button and no new button. It then clears the stored extra filter keyed by the Iframe
        /// value, wires the popup handlers for this request and marks state 1 before showing the
        /// popup.
        /// </summary>
        private void FoglalkoztatottPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok = new Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.SelData_CsGyJDolgozo();
            SelectMindenSzTC.myAdatok.POPUP = "0";
            SelectMindenSzTC.myAdatok.paramok["MODUL"] = "3";
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Foglalkoztatott";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            SelMindPopUp = 1;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }

        private void Telepules_Show()
        {
        }
        private void Telepules_Hide()
        {
        }
        private void Telepules_Cancel()
        {
            PopupButtonsTelepules.reset();
        }
        private void Telepules_Selected(int indike)
        {
            PopupButtonsTelepules.IDErtek.Text = indike.ToString();

            // Same lookup as the employee picker, but the query is wrapped in SelectString before
            // it is passed to RetriveOneCell.
            SelectString mysql = new SelectString(String.Format("SELECT TelepulesNev FROM CimTelepules WHERE TelepulesID = {0} ORDER BY TelepulesNev", indike), "TelepulesNev");
            PopupButtonsTelepules.NameErtek.Text = synoro.Class.DataBaseFuncClass.RetriveOneCell(mysql, "TelepulesNev", con);
        }
        private void Telepules_Edit(out string mypage_url, out synoro.Class.OsInsFormDatas InsData_myMindPopUp)
        {
            // Target page and form data type used by MindPopUp_Edit_Event when SelMindPopUp is 2.
            mypage_url = @"/Pages/Common/kodtarak/CimTelepules_Insert.aspx";
            InsData_myMindPopUp = new Pages.Common.kodtarak.InsData_CimTelepules();
        }
        private void PopupButtonsTelepules_BtnDelete_Click(object sender, EventArgs e)
        {
            Telepules_Cancel();
        }
        /// <summary>
        /// Same setup as the employee search, but it loads settlement data with no MODUL parameter
        /// and sets state 2.
        /// </summary>
        private void PopupButtonsTelepules_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok = new Pages.Common.kodtarak.SelData_CimTelepules();
            SelectMindenSzTC.myAdatok.POPUP = "0";
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";

            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Település";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            SelMindPopUp = 2;
            // Page_Unload writes SelMindPopUp under the key that Page_PreInit reads, so state 2 is
            // kept for the next request.
            Session[UniqCode + "PopUpExtSelMin"] = SelMindPopUp;
            Telepules_Hide();
            SelMinPopUp.Show();
        }

        private void DDDBFoglTip_SelectedIndexChanged(object sender, EventArgs e)
        {
            // "Not done by the service's own staff" (value 2) makes the employee filter
            // meaningless, so the picker is disabled and cleared.
            FoglalkoztatottPopupButtons.Enabled = !DDDBFoglTip.SelectedValue.Equals("2");
            if (DDDBFoglTip.SelectedValue.Equals("2"))
            {
                FoglalkoztatottPopupButtons.reset();
            }
        }

        protected void ListButton_Click(object sender, EventArgs e)
        {
            // Turns on error display for the main panel before the validators of group
            // "alapAdatok" run.
            ErrorMsgController.Set_Show_Errors(PanelMain, true);

            this.Page.Validate("alapAdatok");

            if (!this.Page.IsValid)
            {
                return;
            }

            //időpontok ellenőrzése
            if (IdoszakRange.IgText.Length > 0 && IdoszakRange.TolText.CompareTo(IdoszakRange.IgText) > 0)
            {
                // The bounds are compared as strings, which orders them correctly only while both
                // use the same fixed-width yyyy.MM.dd text.
                MyMasterPage.SetErrorMessage("Az 'Időszak kezdete' nem lehet nagyobb mint az 'Időszak vége'!");
                return;
            }

            if (InputDateRangeSzulDatuma.IgText.Length > 0 && InputDateRangeSzulDatuma.TolText.CompareTo(InputDateRangeSzulDatuma.IgText) > 0)
            {
                MyMasterPage.SetErrorMessage("A 'Születési időszak kezdete' nem lehet nagyobb mint a 'Születési időszak vége'!");
                return;
            }
            // Empty birth date bounds get very wide defaults, so the BETWEEN in the participant
            // count always has two values.
            string tol = InputDateRangeSzulDatuma.GetTolBox.Text.Length > 0 ? InputDateRangeSzulDatuma.GetTolBox.Text : "1900.01.01";
            string ig = InputDateRangeSzulDatuma.GetIgBox.Text.Length > 0 ? InputDateRangeSzulDatuma.GetIgBox.Text : "2900.12.31";

            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(TextParameter("@SzulTol", tol));
            parameters.Add(TextParameter("@SzulIg", ig));

            StringBuilder sb = new StringBuilder();
            // The inner query X has one row per service, or one row per service and responsible
            // when DolgozoID is added below. DISTINCT collapses the duplicate rows that the join
            // to responsibles creates.
            sb.Append("SELECT * FROM (SELECT DISTINCT PESZ.SzolgaltatasID,PESZ.Megnevezes,PESZ.Kezdete,PESZ.Vege,PESZ.IndulokSzama,PESZ.Orak,PESZ.Napi,");
            // Correlated subquery that counts the service's non-cancelled participants whose birth
            // date falls within @SzulTol..@SzulIg; participants with no birth date fail the
            // BETWEEN and are not counted.
            sb.Append(" (SELECT COUNT(PR.ResztvevoID) ");
            sb.Append("FROM CsGyJPrevenciosEsEgyebSzolg PESZ_");
            sb.Append(" LEFT OUTER JOIN CsGyJPrevenciosResztvevok PR ON PR.SzolgaltatasID = PESZ_.SzolgaltatasID AND PR.Rontott = 0");
            sb.Append(" LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID = PR.UgyfelID ");
                sb.Append("WHERE PESZ_.SzolgaltatasID = PESZ.SzolgaltatasID AND U.SzulIdo BETWEEN @SzulTol AND @SzulIg");
            sb.Append(" ) AS ResztvettekSzama, ");
            sb.Append("(CASE PESZ.SzolgTipusaID");
             // CASE turns the type code in column 1 of Szoveg.PrevSzolgTipus into its label in
             // column 0, the same array that fills PrevSzolgTipusIdDDDB.
             for (int i = 0; i < Szoveg.PrevSzolgTipus.GetLength(0); i++)
            {
                sb.Append(" WHEN '"+ Szoveg.PrevSzolgTipus[i, 1] + "' THEN '"+ Szoveg.PrevSzolgTipus[i, 0] + "'");
            }
            sb.Append(" END) AS SzolgTipus,PESZ.SzolgTipusaID,PESZ.Felelosok,PESZ.TelepulesID,CT.TelepulesNev AS TelepulesNev,");
            sb.Append("PESZ.Megjegyzes,PESZ.SzolgVegzi,PESZ.Rontott");
            // DolgozoID is selected only when an employee is chosen, because the outer DolgozoID
            // filter from PluszWhere needs the column in X; without it, DISTINCT keeps a single
            // row per service.
            if (FoglalkoztatottPopupButtons.IDErtek.Text != "" && FoglalkoztatottPopupButtons.IDErtek.Text != "0")
            {
                sb.Append(",D.DolgozoID");
            }
            sb.Append(" FROM CsGyJPrevenciosEsEgyebSzolg PESZ ");
            sb.Append(" LEFT OUTER JOIN CsGyJPrevenciosFelelosok PF ON PF.SzolgaltatasID = PESZ.SzolgaltatasID AND PF.Rontott = 0");
            sb.Append(" LEFT OUTER JOIN Dolgozo D ON PF.DolgozoID = D.DolgozoID ");
            sb.Append(" LEFT OUTER JOIN CimTelepules CT ON PESZ.TelepulesID = CT.TelepulesID ");
            // Cancelled services are excluded here, and PluszWhere's conditions are appended to
            // this WHERE with AND.
            sb.Append(" ) AS X WHERE Rontott=0 ");
            

            // Sort keys match the DDDBRendezes values: 1 is type label, 2 is start date and 3 is
            // settlement name.
            string orderby = " ORDER BY ";
            switch (DDDBRendezes.SelectedValue)
            {
                case "1":
                    orderby += "SzolgTipus";
                    break;
                case "2":
                    orderby += "Kezdete";
                    break;
                case "3":
                    orderby += "TelepulesNev";
                    break;

            }
            // PluszWhere adds its parameters to the list, so it has to run before the list is
            // copied into the command.
            sb.Append(PluszWhere(parameters) + orderby);

            DataTable dt = new DataTable();
            using (SqlCommand command = new SqlCommand(sb.ToString(), con))
            {
                command.Parameters.AddRange(parameters.ToArray());
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(dt);
                }
            }

            if (dt.Rows.Count > 0)
            {
                // Header data for the workbook: the name, contact details and headquarters address
                // of the institution whose ModulAzon is 'Szolgalat'.
                DataRow ki = DataBaseFuncClass.RetriveOneRow(String.Format(@"SELECT I.IntezmenyNeve, T.Cim, I.Telefon, I.Email 
                FROM Intezmeny I 
                LEFT OUTER JOIN IntezmenyTelephelyview T ON T.IntezmenyID = I.IntezmenyID AND T.Szekhely = 1
                WHERE I.ModulAzon = 'Szolgalat'"), con);

                string idoszak = "";
                string szolgtipusa = "";
                // The period label is "from-to" with either side possibly empty, and it is left
                // blank when both are empty.
                if (IdoszakRange.TolText != "" || IdoszakRange.IgText != "")
                {
                    idoszak = IdoszakRange.TolText + "-" + IdoszakRange.IgText;
                }
                if (PrevSzolgTipusIdDDDB.SelectedText != "")
                {
                    szolgtipusa = PrevSzolgTipusIdDDDB.SelectedText;
                }

                // SzukitoFeltetelek supplies the text lines that describe the active filters in
                // the workbook.
                ExcelPackage excel = ExcelExportClass.PrevenciosLst(idoszak, szolgtipusa, dt, ki, "Prevenciós szolgáltatások", SzukitoFeltetelek(), con);
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // Sends the workbook as an xlsx attachment; Response.End stops the request so
                    // no page markup follows the file bytes.
                    Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                    Response.AddHeader("content-disposition", "attachment;  filename=ForgNaploKim.xlsx");
                    excel.SaveAs(memoryStream);
                    memoryStream.WriteTo(Response.OutputStream);
                    Response.Flush();
                    Response.End();
                }
            }
            else
            {
                // With no matching rows, no file is sent and a popup message is shown.
                MyMasterPage.SetPopupErrorMessage("Nincs megjeleníthető tétel.");
                return;
            }
        }

        /// <summary>
        /// Empty or null text becomes SQL NULL, so the ISNULL defaults in PluszWhere apply when a
        /// bound is blank.
        /// </summary>
        private static SqlParameter TextParameter(string name, string value)
        {
            SqlParameter parameter = new SqlParameter(name, SqlDbType.NVarChar, 4000);
            parameter.Value = string.IsNullOrEmpty(value) ? (object)DBNull.Value : value;
            return parameter;
        }

        /// <summary>
        /// Appends the optional filters to the outer WHERE and adds their parameters to the
        /// caller's list. Each condition refers to a column of the derived table X.
        /// </summary>
        private string PluszWhere(List<SqlParameter> parameters)
        {
            string PluszWhere = "";
            // Overlap test: a service matches if it starts on or before the period end and ends on
            // or after the period start. A service with no end date counts as lasting 30 days from
            // its start, and blank bounds widen to the literal defaults.
            PluszWhere+= " AND Kezdete <= ISNULL(@IdoszakIg,'2100.12.31') AND ISNULL(Vege,DATEADD(day,30,Kezdete)) >= ISNULL(@IdoszakTol,'1900.01.01')";
            parameters.Add(TextParameter("@IdoszakIg", IdoszakRange.IgText));
            parameters.Add(TextParameter("@IdoszakTol", IdoszakRange.TolText));

            // A value that does not parse as Int16, such as text or anything above 32767, leaves
            // orak at 0 and adds no filter; a positive value is written into the SQL as an
            // integer.
            if (OrakTextBoxLabel.Text.Length > 0)
            {
                int orak = 0;
                try
                {
                    orak = Convert.ToInt16(OrakTextBoxLabel.Text);
                }
                catch { }
                if (orak > 0)
                {
                    PluszWhere += String.Format(" AND Orak  = {0}", orak);
                }


            }

            if (NapiCheckBoxDB.Checked)
            {
                PluszWhere += " AND Napi = 1";
            }

            // The settlement is matched by name, using the picker's Text and not the stored ID.
            if (PopupButtonsTelepules.IDErtek.Text != "" && PopupButtonsTelepules.IDErtek.Text != "0")
            {
                PluszWhere += " AND TelepulesNev  = @TelepulesNev";
                parameters.Add(TextParameter("@TelepulesNev", PopupButtonsTelepules.Text));
            }

            if (PrevSzolgTipusIdDDDB.SelectedText!="")
            {
                PluszWhere += " AND SzolgTipusaID = @SzolgTipusaID";
                parameters.Add(TextParameter("@SzolgTipusaID", PrevSzolgTipusIdDDDB.SelectedValue));
            }

            // Works only together with the DolgozoID column that ListButton_Click adds under the
            // same condition.
            if (FoglalkoztatottPopupButtons.IDErtek.Text != "" && FoglalkoztatottPopupButtons.IDErtek.Text != "0")
            {
                PluszWhere += " AND DolgozoID = @DolgozoID";
                parameters.Add(TextParameter("@DolgozoID", FoglalkoztatottPopupButtons.IDErtek.Text));
            }

            // Value 1 means done by the service's staff (SzolgVegzi = 0) and value 2 the opposite;
            // value 0 adds nothing.
            switch (DDDBFoglTip.SelectedValue)
            {
                case "1":
                    PluszWhere += " AND SzolgVegzi = 0";
                    break;
                case "2":
                    PluszWhere += " AND SzolgVegzi = 1";
                    break;
            }

            return PluszWhere;
        }

        /// <summary>
        /// Builds the human-readable filter lines shown in the exported workbook; the employee,
        /// settlement, birth date range and employee type lines are added in that order.
        /// </summary>
        private List<string> SzukitoFeltetelek()
        {
            List<string> ki = new List<string>();

            if (FoglalkoztatottPopupButtons.IDErtek.Text != "" && FoglalkoztatottPopupButtons.IDErtek.Text != "0")
            {
                ki.Add("Szolgálat szakemberei alapján " + FoglalkoztatottPopupButtons.Text);
            }

            if (PopupButtonsTelepules.IDErtek.Text != "")
            {
                ki.Add("Település alapján " + PopupButtonsTelepules.Text);                
            }

            if (InputDateRangeSzulDatuma.GetTolBox.Text != "" || InputDateRangeSzulDatuma.GetIgBox.Text != "")
            {
                ki.Add("Ellátott születési dátuma alapján " + InputDateRangeSzulDatuma.GetTolBox.Text + " - " + InputDateRangeSzulDatuma.GetIgBox.Text);
            }

            if (DDDBFoglTip.SelectedText != "")
            {
                ki.Add("Foglalkoztatott típusa alapján " + DDDBFoglTip.SelectedText);
            }


            return ki;
        }
        /// <summary>
        /// The earliest birth date gives the highest age, so the start of the birth date range
        /// fills the end of the age range; clearing it clears that age.
        /// </summary>
        protected void SzulDatumaTol_TextChanged(object sender, EventArgs e)
        {
            if (InputDateRangeSzulDatuma.GetTolBox.Text.Equals(string.Empty))
            {
                NumberRangeKor.GetIgBox.Text = "";
                return;
            }

            NumberRangeKor.GetIgBox.Text = eletkor(Convert.ToDateTime(InputDateRangeSzulDatuma.GetTolBox.Text)).ToString();
        }

        /// <summary>
        /// The latest birth date gives the lowest age, so it fills the start of the age range.
        /// </summary>
        protected void SzulDatumaIg_TextChanged(object sender, EventArgs e)
        {
            if (InputDateRangeSzulDatuma.GetIgBox.Text.Equals(string.Empty))
            {
                NumberRangeKor.GetTolBox.Text = "";
                return;
            }

            NumberRangeKor.GetTolBox.Text = eletkor(Convert.ToDateTime(InputDateRangeSzulDatuma.GetIgBox.Text)).ToString();
        }

        /// <summary>
        /// Age in completed years at the current time. Month and day are packed as month*100+day: a
        /// birth on month 7 day 15 gives 715, and on a day that gives 312 the birthday has not come
        /// yet, so one year is subtracted.
        /// </summary>
        protected int eletkor(DateTime dt)
        {
            DateTime now = DateTime.Now;
            int age = 0;
            if (dt.Month * 100 + dt.Day > now.Month * 100 + now.Day)
            {
                age = 1;
            }

            return now.Year - dt.Year - age;
        }

        /// <summary>
        /// The minimum age N gives the latest allowed birth date, today minus N years, written into
        /// the end of the birth date range as yyyy.MM.dd.
        /// </summary>
        protected void TBLblKorTol_TextChanged(object sender, EventArgs e)
        {
            if (NumberRangeKor.GetTolBox.Text.Equals(string.Empty))
            {
                InputDateRangeSzulDatuma.GetIgBox.Text = "";
                return;
            }
            DateTime now = DateTime.Now.AddYears(-int.Parse(NumberRangeKor.GetTolBox.Text));
            InputDateRangeSzulDatuma.GetIgBox.Text = now.ToString("yyyy.MM.dd");
        }

        /// <summary>
        /// Someone aged N stays N until the day before their next birthday, so the earliest birth
        /// date is today minus N+1 years plus one day. For N = 10 that is eleven years back, moved
        /// forward one day.
        /// </summary>
        protected void TBLblKorIg_TextChanged(object sender, EventArgs e)
        {
            if (NumberRangeKor.GetIgBox.Text.Equals(string.Empty))
            {
                InputDateRangeSzulDatuma.GetTolBox.Text = "";
                return;
            }

            DateTime now = DateTime.Now.AddYears(-int.Parse(NumberRangeKor.GetIgBox.Text) - 1).AddDays(1);
            InputDateRangeSzulDatuma.GetTolBox.Text = now.ToString("yyyy.MM.dd");
        }

    }
}
