/*
 * Two classes back a form that adds or edits one row of the HSNYJovSavok table.
 * InsData_HSNYJovedelemSavok holds the "csalados" and "szazalek" parameters and, from them, builds
 * the query pieces, the insert column list and the default values for a new row.
 * HSNYJovedelemSavok_Insert takes that object from the session under the key given by the LOAD
 * query value and passes it to an InsertFormControl. It then uses the "szazalek" flag to choose
 * which fee field is shown, and saves through the control or deletes by EditID. Every path that
 * leaves the page redirects to ReturnURL.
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
using synoro.Class;
using synoro.Pages.UserControls;
using synoro.Pages.UserControls.SzuroControl;
using System.Data.SqlClient;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak
{
    public class InsData_HSNYJovedelemSavok: OsInsFormDatas
    {
        /// <summary>
        /// Both parameters start as "0", so without other values the form targets csalados = 0 rows
        /// and uses the flat fee field.
        /// </summary>
        public InsData_HSNYJovedelemSavok()
        {
            paramNevek = new String[]
            {
                "csalados",
                "szazalek",
            };
            paramok = new Dictionary<string,string>();
            paramok.Add(paramNevek[0], "0");
            paramok.Add(paramNevek[1], "0");
        }

        public override void Set_InsertString()
        {
            SIS = new SzukitoInsertString();
           #region SQL SELECT
            SIS.select_string = @"SELECT HSNYJovSavokID,MinLove,MaxLove,TerDij,TerDijSzazalek,csalados";
            #endregion
            #region SQL FROM
            SIS.from_string = @"FROM HSNYJovSavok";
            #endregion
            #region SQL WHERE
            // Only the exact string "1" gives csalados = 1; any other value, including an empty
            // one, filters on 0.
            SIS.where_string = "WHERE csalados = " + (paramok[paramNevek[0]] == "1" ? "1" : "0");
            #endregion
            #region SQL ORDER BY
            SIS.orderby_string = "";
            #endregion

            // The insert list has five columns and leaves out HSNYJovSavokID, which is named
            // separately as ID_string.
            SIS.Insert_string = 
                "MinLove," +
                "MaxLove," +
                "TerDijSzazalek," +
                "TerDij," +
                "csalados";
            SIS.table_string = "HSNYJovSavok";

            SIS.ID_string = "HSNYJovSavokID";

        }

        public override void Init()
        {
            Set_InsertString();
        }

        /// <summary>
        /// Numeric columns start at 0, and the bool csalados column takes true only when the
        /// parameter is exactly "1", so a new row stays inside the group the page is filtered to.
        /// </summary>
        public override void Get_New_Row(ref DataRow ujsor)
        {
            ujsor["HSNYJovSavokID"] = 0;
            ujsor["MinLove"] = 0;
            ujsor["MaxLove"] = 0;
            ujsor["TerDij"] = 0;
            ujsor["TerDijSzazalek"] = 0;
            ujsor["csalados"] = paramok["csalados"].ToString().Equals("1") ? true : false;
        }
    }

    public class HSNYJovedelemSavok_Insert : System.Web.UI.Page
    {
        #region Init
        /// <summary>
        /// Whether the form is creating rather than editing; it is kept in the session between
        /// requests and disables Delete when true.
        /// </summary>
        private bool ujRekord;

        private string UniqCode = "HSNYJSE";

        // Connection
        private SqlConnection con;

        protected InsertFormControl HSNYJovedelemSavEgyedIFC;
        protected Panel HSNYJovedelemSavPanel;
        protected Panel AdatokPanel;
        protected UpdatePanel UPmain;
        protected Label AlapadatokLabel;
        protected TextBoxLabel TBLMinLove;
        protected TextBoxLabel TBLMaxLove;
        protected TextBoxLabel TBLTerDijSzazalek;
        protected TextBoxLabel TBLTerDij;
        protected CheckBoxDB csaladosCheckBoxDB;
        protected SzukitoButtonsControl HSNYJovedelemSavEgyedSzBC;

        private String POPUP
        {
            get { return (String)Request.QueryString["POPUP"]; }
        }


        private String MODUL
        {
            get { return (String)Request.QueryString["MODUL"]; }
        }
        #endregion

        #region Base_function
        /// <summary>
        /// The master page can only be changed at PreInit, so popup mode ("POPUP"=1) swaps in the
        /// empty master here, before the control tree is built.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (POPUP == "1")
                MasterPageFile = "~/EmptyMasterPage.master";
        }

        protected void save_session()
        {
            Session[UniqCode + "ujRekord"] = ujRekord;        
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            // This replaces the initial "HSNYJSE" prefix, so every session key on this page is
            // built from "Psz" plus the Iframe query value.
            UniqCode = "Psz" + Request.QueryString["Iframe"];
            // ujRekord is read back only when the "SelMindPopUp" key exists for this prefix;
            // otherwise it keeps its default of false.
            if (Session[UniqCode + "SelMindPopUp"] != null)
            {
                ujRekord = (bool)Session[UniqCode + "ujRekord"];
            }
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            save_session();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            HSNYJovedelemSavEgyedIFC.reszletesPanel = HSNYJovedelemSavPanel;

            if (!IsPostBack)
            {
                String LOAD = Request.QueryString["LOAD"];
                // The session entry named by LOAD must already hold an InsData_HSNYJovedelemSavok,
                // or the cast fails; Init must run before the control's own Init so the query
                // strings exist.
                HSNYJovedelemSavEgyedIFC.myAdatok = (InsData_HSNYJovedelemSavok)Session[LOAD];
                HSNYJovedelemSavEgyedIFC.myAdatok.Init();

                // The New/Edit handlers are attached before the control's Init, so an event raised
                // during Init is already recorded in ujRekord.
                HSNYJovedelemSavEgyedIFC.New_Item_Event += new InsertFormControl.NewEdit_Item_Delegate(HSNYJovedelemSavEgyed_New_Item_Event);
                HSNYJovedelemSavEgyedIFC.Edit_Item_Event += new InsertFormControl.NewEdit_Item_Delegate(HSNYJovedelemSavEgyed_Edit_Item_Event);
                HSNYJovedelemSavEgyedIFC.Init();
                // With "szazalek" = "1", the percentage box becomes visible and required and the
                // flat fee box becomes hidden and optional; any other value reverses this, so
                // exactly one fee field is validated.
                TBLTerDij.Visible = TBLTerDij.Required = !(TBLTerDijSzazalek.Visible = TBLTerDijSzazalek.Required = HSNYJovedelemSavEgyedIFC.myAdatok.paramok[HSNYJovedelemSavEgyedIFC.myAdatok.paramNevek[1]].Equals("1"));

                csaladosCheckBoxDB.Checked = HSNYJovedelemSavEgyedIFC.myAdatok.paramok[HSNYJovedelemSavEgyedIFC.myAdatok.paramNevek[0]] == "1" ? true : false;
            }

            // The menu caption is rebuilt on every request from the two parameters: the group text
            // first, then the unit suffix.
            HtmlGenericControl menu_ho = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            menu_ho.InnerText = "Házi segítségnyújtás/Térítési díj/Jövedelem sávok ";
            menu_ho.InnerText += HSNYJovedelemSavEgyedIFC.myAdatok.paramok[HSNYJovedelemSavEgyedIFC.myAdatok.paramNevek[0]].Equals("1")
                                ? "családban élőknek" : "egyedülállóknak";
            menu_ho.InnerText += HSNYJovedelemSavEgyedIFC.myAdatok.paramok[HSNYJovedelemSavEgyedIFC.myAdatok.paramNevek[1]].Equals("1")
                                ? " [%]" : " [Forint/óra]";

            // Event wiring is not kept across postbacks, so the button handlers are attached on
            // every load.
            HSNYJovedelemSavEgyedSzBC.BtnSave_Click += new EventHandler(SaveButton_Click);
            HSNYJovedelemSavEgyedSzBC.BtnCancel_Click += new EventHandler(CancelButton_Click);
            HSNYJovedelemSavEgyedSzBC.BtnDelete_Click += new EventHandler(DeleteButton_Click);

            HSNYJovedelemSavEgyedSzBC.DeleteEnable = !ujRekord;
        }

        private void HSNYJovedelemSavEgyed_New_Item_Event(int hm)
        {
            ujRekord = true;
            Session[UniqCode + "ujRekord"] = ujRekord;
        }

        private void HSNYJovedelemSavEgyed_Edit_Item_Event(int akt_ind)
        {
            ujRekord = false;
            Session[UniqCode + "ujRekord"] = ujRekord;
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            DataBaseFuncClass.DeleteOneRow("HSNYJovSavok", "HSNYJovSavokID", HSNYJovedelemSavEgyedIFC.myAdatok.EditID, con);
            Response.Redirect(HSNYJovedelemSavEgyedIFC.myAdatok.ReturnURL);
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            Response.Redirect(HSNYJovedelemSavEgyedIFC.myAdatok.ReturnURL);
        }
        #endregion

        /// <summary>
        /// Only the "AlapAdatok" validation group is checked; if it fails, the page stays open with
        /// its messages and nothing is written.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {

            this.Page.Validate("AlapAdatok");
            if (!this.Page.IsValid)
            {
                return;
            }

            HSNYJovedelemSavEgyedIFC.Save_Main();
            Response.Redirect(HSNYJovedelemSavEgyedIFC.myAdatok.ReturnURL);
                    
        }

    }
}
