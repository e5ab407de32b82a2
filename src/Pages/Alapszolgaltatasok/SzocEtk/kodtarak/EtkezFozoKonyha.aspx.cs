/*
 * Lists and edits kitchen records (EtkezFozoKonyha rows) through a SzukitoGridControl with a
 * detail panel. When the query string has POPUP=1, the page uses the empty master page, shows only
 * active rows and lets rows be selected. Page_Load rebuilds two SqlDataSources on every request
 * and hands them to the grid control. The first yields the list with a composed address column;
 * the second yields the edit fields and an update field list. The ujelem flag is set by the grid's
 * new-item event and carried between requests through the session; OnSave uses it to skip logging
 * for new rows.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.UserControls;
using System.Web.UI.HtmlControls;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public partial class EtkezFozoKonyha : Page
    {
        /// <summary>
        /// Query-string key; only the value "1" switches the page into popup mode.
        /// </summary>
        private readonly string PARAM_POPUP = "POPUP";

        /// <summary>
        /// The first source feeds the list panel and the second the detail panel, matching the
        /// argument order of InitSzukitoControl.
        /// </summary>
        private SqlDataSource EtkezFozoKonyhaDS;
        private SqlDataSource EtkezFozoKonyhaReszDS;
        /// <summary>
        /// Passed to the grid control and to the change-log entry written in OnSave.
        /// </summary>
        private int MenuNumber = 131012;

        /// <summary>
        /// True while a new row is being created; the page object is recreated on each request, so
        /// the value is stored in the session under UniqCode + "ujelem".
        /// </summary>
        private bool ujelem;
        private string UniqCode = "Konyhak";

        private string POPUP
        {
            get { return Request.QueryString[PARAM_POPUP]; }
        }

        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (POPUP != "1")
                if (!IsPostBack)
                    //az adatok törlődnek ha itt nem lenne akkor gride adatok nem frissülnének.
                    Session.Abandon();

            // If the key is absent, ujelem keeps its default false.
            if (Session[UniqCode + "ujelem"] != null)
            {
                ujelem = (bool) Session[UniqCode + "ujelem"];
            }
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            // Written back on every unload, so the next request's PreInit restores the latest
            // value.
            Session[UniqCode + "ujelem"] = ujelem;
        }

        protected override void OnPreInit(EventArgs e)
        {
            // The master page may only be changed during PreInit, so it is set before calling the
            // base method.
            if (POPUP == "1") MasterPageFile = "~/EmptyMasterPage.master";
            base.OnPreInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (POPUP == "1")
                EtkezFozoKonyhaSzGC.Kivalaszthato = true;
            else
                ((HtmlGenericControl) Master.FindControl("MenuNameHolder")).InnerText =
                    "Szociális Étkeztetés/Törzsadatok/Főzőkonyha";

            #region Data Sources

            // The Catalog cookie selects the database; only the connection's string is given to
            // the data sources.
            SqlConnection DB_con = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            #region Szûkítõ query

            var sb_select = new StringBuilder();
            sb_select.AppendLine("SELECT EtkFozoKonyhaID,KonyhaNeve,EFK.Aktiv,");
            // KCim depends on HSZvHRSZ. For 0 it is a street address: ISNULL(' ' + part + label,
            // '') drops a missing part together with its label, because concatenating NULL gives
            // NULL. For example, Epulet 'A' gives ' A ép.' and a NULL Epulet gives ''. For 1 it is
            // the town plus the helyrajzi szám, and for any other value only the postal code and
            // town.
            sb_select.AppendLine("CASE EFK.HSZvHRSZ");
            sb_select.AppendLine(
                "WHEN 0 THEN TRIM(ct.IrSzam) + ' ' + ct.TelepulesNev + ISNULL(' ' + ct.Kerulet, '') + ',' + ISNULL(' ' + cu.KozteruletNev, '') + ISNULL(' ' + ckj.Megnevezes, '') + ISNULL(' ' + EFK.Hazszam + '.', '') +");
            sb_select.AppendLine(
                "ISNULL(' ' + TRIM(EFK.Epulet) + ' ép.', '') + ISNULL(' ' + TRIM(EFK.LepcsoHaz) + ' lph.', '') + ISNULL(' ' + TRIM(EFK.Emelet) + ' em.', '') + ISNULL(' ' + TRIM(EFK.Ajto) + ' ajtó', '')");
            sb_select.AppendLine(
                "WHEN 1 THEN TRIM(ct.IrSzam) + ' ' + ct.TelepulesNev + ', Helyrajzi szám: ' + EFK.Helyrajziszam");
            sb_select.AppendLine("ELSE TRIM(ct.IrSzam) + ' ' + ct.TelepulesNev");
            sb_select.AppendLine("END AS KCim");
            sb_select.AppendLine(" FROM EtkezFozoKonyha EFK");
            // LEFT joins keep kitchens whose address references are empty.
            sb_select.AppendLine(" LEFT OUTER JOIN CimTelepules as ct ON EFK.TelepulesID = ct.TelepulesID");
            sb_select.AppendLine(" LEFT OUTER JOIN CimKozterulet as cu ON cu.KozteruletID = EFK.KozterID");
            sb_select.AppendLine(" LEFT OUTER JOIN CimKozterJellege as ckj ON ckj.KozJellegID = EFK.KoztJellegeID");
            // In popup mode only active kitchens are offered; otherwise WHERE 1=1 keeps every row.
            if (POPUP == "1")
                sb_select.AppendLine(" WHERE EFK.Aktiv=1");
            else
                sb_select.AppendLine(" WHERE 1=1");
            sb_select.AppendLine(" ORDER BY KonyhaNeve");

            EtkezFozoKonyhaDS = new SqlDataSource();
            EtkezFozoKonyhaDS.SelectCommand = sb_select.ToString();
            EtkezFozoKonyhaDS.ConnectionString = DB_con.ConnectionString;

            #endregion

            #region részletes query

            // Raw foreign keys and flags for the edit controls plus the joined names; the columns
            // match InsData_EtkezFozoKonyha.select_string.
            var sb_select_resz = new StringBuilder();
            sb_select_resz.AppendLine(
                "SELECT EtkFozoKonyhaID,KonyhaNeve,EFK.TelepulesID,EFK.KozterID,EFK.KoztJellegeID,Hazszam,");
            sb_select_resz.AppendLine("HSzVHRSz,Epulet,LepcsoHaz,Emelet,Ajto,Helyrajziszam,EFK.Aktiv,");
            sb_select_resz.AppendLine("KontaktSzemelyNeve,KontaktSzemelyTelSzam,KontaktSzemelyEmail,");
            sb_select_resz.AppendLine("ct.IrSzam,ct.TelepulesNev,cu.KozteruletNev,ckj.Megnevezes AS KoztJellegeNev,");
            //CimKozterJellege
            sb_select_resz.AppendLine("okolts,dietokolts");
            sb_select_resz.AppendLine(" FROM EtkezFozoKonyha EFK");
            sb_select_resz.AppendLine(" LEFT OUTER JOIN CimTelepules as ct ON EFK.TelepulesID = ct.TelepulesID");
            sb_select_resz.AppendLine(" LEFT OUTER JOIN CimKozterulet as cu ON cu.KozteruletID = EFK.KozterID");
            sb_select_resz.AppendLine(" LEFT OUTER JOIN CimKozterJellege as ckj ON ckj.KozJellegID = EFK.KoztJellegeID");
            sb_select_resz.AppendLine(" WHERE 1=1 ORDER BY KonyhaNeve");

            EtkezFozoKonyhaReszDS = new SqlDataSource();
            EtkezFozoKonyhaReszDS.SelectCommand = sb_select_resz.ToString();
            // Not SQL but a comma-separated list: the table name, then the key column, then the
            // columns to write. The same names appear in InsData_EtkezFozoKonyha.
            EtkezFozoKonyhaReszDS.UpdateCommand = "EtkezFozoKonyha,EtkFozoKonyhaID,KonyhaNeve,TelepulesID,KozterID,KoztJellegeID,";
            EtkezFozoKonyhaReszDS.UpdateCommand +=
                "Hazszam,HSzVHRSz,Epulet,LepcsoHaz,Emelet,Ajto,Helyrajziszam,";
            EtkezFozoKonyhaReszDS.UpdateCommand +=
                "KontaktSzemelyNeve,KontaktSzemelyTelSzam,KontaktSzemelyEmail,Aktiv,okolts,dietokolts";
            EtkezFozoKonyhaReszDS.ConnectionString = DB_con.ConnectionString;

            #endregion

            #endregion

            if (!IsPostBack)
                HSZvHRSZDropDownDataBase.FillFromArray(Szoveg.HSZvHRSZ, false);

            // Runs on postbacks too, since the data sources are new objects on every request.
            EtkezFozoKonyhaSzGC.InitSzukitoControl(FozoKonyhaPanel, FozoKonyhaReszletesPanel,
                "EtkFozoKonyhaID", "KonyhaNeve", EtkezFozoKonyhaDS, EtkezFozoKonyhaReszDS,
                MenuNumber, IsPostBack, null, false);

            EtkezFozoKonyhaSzGC.New_Item_Event += EtkezFozoKonyhaSzGC_New_Item_Event;

            #region Gomb -események hozzárendelése

            //SzuroButtonsControl-hoz
            FozoKonyhaSzukButCont.BtnSave_Click += OnSave;
            FozoKonyhaSzukButCont.BtnCancel_Click += OnCancel;

            #endregion

            #region ValueChangedEvent

            HSZvHRSZDropDownDataBase.SelectedIndexChanged += HSZvHRSZDropDown_SelectedIndexChanged;

            #endregion
        }

        /// <summary>
        /// Marks an insert in progress so that OnSave writes no change log for it.
        /// </summary>
        private void EtkezFozoKonyhaSzGC_New_Item_Event()
        {
            ujelem = true;
        }


        #region ValueChangedEvents

        /// <summary>
        ///     Ezzel lehet elrejteni vagy láthatóvá tenni az adott Panelt
        /// </summary>
        private void HSZvHRSZDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            // "0" shows the street-address fields; any other value shows the helyrajzi szám field.
            if (HSZvHRSZDropDownDataBase.SelectedValue.Equals("0"))
                HideCimKozteruletPanel(false);
            else
                HideCimKozteruletPanel(true);
        }

        /// <summary>
        ///     Címadatok rejtése/megjelenítése, ha a Helyrajzin van a pipa
        /// </summary>
        /// <param name="_value">Bejövõ érték ellentétét teszi a Panel.Visible-nek (bool) 0:él, 1:elrejt</param>
        private void HideCimKozteruletPanel(bool _value)
        {
            // Chained assignments tie visibility to Required, so the street inputs are required
            // exactly when shown and the helyrajzi szám input is required only in the opposite
            // case.
            KozteruletPanel.Visible = HazszamTextBoxLabel.Required = !_value;
            KozterIDPopupWindow.Required = KoztJellegIDPopoupWindow.Required = !_value;
            HelyrajziszamTextBoxLabel.Visible = HelyrajziszamTextBoxLabel.Required = _value;
            // Forces the dropdown to match, so a call with true turns a selected "2" into "1".
            if (_value)
                HSZvHRSZDropDownDataBase.SelectedValue = "1";
            else
                HSZvHRSZDropDownDataBase.SelectedValue = "0";

        }
        #endregion

        #region Gomb esemény kezelõk

        private void OnCancel(object sender, EventArgs e)
        {
            // The insert flag is cleared before the grid control discards the edit.
            ujelem = false;
            EtkezFozoKonyhaSzGC.CancelButton_Click(null, null);
        }

        private void OnSave(object sender, EventArgs e)
        {
            #region Hibaüzenet beállítása que miatt collapsed lesz false

            // The panel is expanded both server-side and in client state so that the validation
            // messages are visible; if validation fails, the method returns before saving and
            // ujelem is kept.
            FozoKonyhaColPanExt.Collapsed = false;
            FozoKonyhaColPanExt.ClientState = "false";
            EFKErrorMsgController.Set_Show_Errors(FozoKonyhaReszletesPanel, true);
            Page.Validate("AlapAdatok");
            if (!Page.IsValid) return;

            #endregion

            // The grid control performs the actual insert or update.
            EtkezFozoKonyhaSzGC.SaveButton_Click(null, null);

            #region log

            SqlConnection DB_con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            // Only edits to existing rows are logged here.
            if (!ujelem)
            {
                var naplo = new NewLog(6, MenuNumber, DB_con);
                if (naplo.ErrorCode == 0)
                {
                    // The callback turns stored dropdown codes into their display text.
                    naplo.DDL_naplo += TEtkLog_DDL_naplo;
                    var ujsor = new StringBuilder();
                    ujsor.AppendLine("<LogText>");
                    naplo.Write_MainTable_Log(ref ujsor, EtkezFozoKonyhaSzGC.EditDataRowSzGC, "Main");

                    // The opening line "<LogText>" plus CRLF is 11 characters, so a length above
                    // 15 means Write_MainTable_Log added content; otherwise no entry is written.
                    if (ujsor.Length > 15)
                    {
                        ujsor.AppendLine("</LogText>");
                        naplo.Event = ujsor.ToString();
                        naplo.EventType = 0;
                        naplo.Write_Log();
                    }
                }
            }

            // Reset after every save that passes validation, whether or not a log entry was
            // written.
            ujelem = false;

            #endregion
            // Save esemény vége
        }

        /// <summary>
        /// When miben is '1', searches the second column of Szoveg.HSZvHRSZ for mit as text and
        /// returns the first column of that row. Any other miben value, or no matching row, returns
        /// "".
        /// </summary>
        private string TEtkLog_DDL_naplo(int mit, char miben)
        {
            if (miben == '1')
                for (var x = 0; x < Szoveg.HSZvHRSZ.GetLength(0); x++)
                    if (Szoveg.HSZvHRSZ[x, 1] == mit.ToString())
                        return Szoveg.HSZvHRSZ[x, 0];

            return "";
        }

        #endregion
    }
}
