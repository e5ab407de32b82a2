/*
 * One page edits the income bands (HSNYJovSavok) of one group, chosen by the CSALADOS query value,
 * as a whole set held in a ClsHSNYJovSavok object. The fee calculation mode, the institutional fee
 * and the minimum pension are read once from ClsHSNYTerDijSzamMod, and the mode (2–5) decides
 * which bounds and fee fields are entered as forints and which as percentages. A single band is
 * edited in a modal popup on a DataRow and recomputed into both units. The whole set is written
 * only by BtnSaveSavok, and a new set can be started only after a confirmation that archives and
 * deletes the current one. All page state lives in session entries keyed by an Iframe-based
 * prefix, restored in Page_Init and saved on Unload. SelData_HSNYJovedelemSavok describes the same
 * table as a filtered, paged list whose columns follow the mode.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using synoro.Class;
using synoro.Pages.UserControls;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak
{
    public class SelData_HSNYJovedelemSavok:OsSzukitoTablaAdatok
    {
        /// <summary>
        /// Both arguments are stored as strings; SzamolasModja is kept under its own key and is not
        /// part of paramNevek.
        /// </summary>
        public SelData_HSNYJovedelemSavok(String csaladose, String SzamolasModja)
        {
            paramNevek = new String[]
            {
                "csalados",
            };
            paramok = new Dictionary<string, string>();
            paramok.Add(paramNevek[0], csaladose);   
            paramok.Add("SzamolasModja", SzamolasModja);
        }

        public override void Init()
        {
            MainIndex = "HSNYJovSavokID";
            orderNev = "";
            RowPerPage = 10;
            PagerPage = 1;
            // The columns are set up before the select string, then the insert page is named.
            Set_TablaOszlopok();
            Set_SzukitoSelectString();

            InsertURL = "~/Pages/Alapszolgaltatasok/HSNY/kodtarak/HSNYJovedelemSavok_Insert.aspx";
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();
            StringBuilder sb;

            sb = new StringBuilder();
            sb.AppendLine(@"SELECT HSNYJovSavokID,MinLoveSzazalek,MinLove,MaxLoveSzazalek,MaxLove");
            sb.AppendLine(@",TerDijSzazalek,TerDij,csalados,Mikortol");

            SSS.select_string = sb.ToString();

            #region SQL FROM
            SSS.from_string = @"FROM HSNYJovSavok";
            #endregion

            #region SQL WHERE
            // Only the exact string "1" selects csalados = 1; any other value selects 0.
            SSS.where_string = "WHERE csalados = " + (paramok["csalados"] == "1" ? "1" : "0");
            #endregion

            #region SQL ORDER BY
            SSS.orderby_string = "ORDER BY MinLove";
            #endregion
        }

        /// <summary>
        /// Amount columns in forints are always present; the percentage columns depend on the mode.
        /// For example, mode "4" gives six columns (both bound percentages, both forint bounds, fee
        /// percentage and fee), while mode "3" gives only MinLove, MaxLove and TerDij.
        /// </summary>
        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            
            if (paramok["SzamolasModja"] == "4" || paramok["SzamolasModja"] == "5")
            {
                TOK.Add("MinLoveSzazalek", "Min. összeg [%]", 120, HorizontalAlign.Left, SzuroType.Nincs);
            }
            
            TOK.Add("MinLove", "Min. összeg [Ft]", 120, HorizontalAlign.Left, SzuroType.Nincs);

            if (paramok["SzamolasModja"] == "4" || paramok["SzamolasModja"] == "5")
            {
                TOK.Add("MaxLoveSzazalek", "Max. összeg [%]", 120, HorizontalAlign.Left, SzuroType.Nincs);
            }

            TOK.Add("MaxLove", "Max. összeg [Ft]", 120, HorizontalAlign.Left, SzuroType.Nincs);

            if (paramok["SzamolasModja"] == "2" || paramok["SzamolasModja"] == "4")
            {
                TOK.Add("TerDijSzazalek", "Térítési díj [%]", 140, HorizontalAlign.Left, SzuroType.Nincs);
            }

            TOK.Add("TerDij", "Térítési díj [Ft/óra]", 140, HorizontalAlign.Left, SzuroType.Nincs);
        }   
    }

    public class HSNYJovedelemSavok_Select : System.Web.UI.Page
    {
        #region Init
        private IErrorMasterP MyMasterPage;

        private string UniqCode;

        private String MODUL
        {
            get { return (String)Request.QueryString["MODUL"]; }

        }
        private String CSALADOS
        {
            get { return (String)Request.QueryString["CSALADOS"]; }

        }

        int MenuNumber;

        private SqlConnection con;

        private ClsHSNYJovSavok myClsHSNYJovSavok;
        private DataRow DTEditRow;
        private int SzamolasModja;
        private decimal IntezmenyiTerDij;
        private decimal OregsegiNyugMin;
        private int EditedRowId;
        private Boolean ujJovedelemSavok;
        private bool ShowDelete;
        private bool ShowDetails;
        private Boolean NewLine;

        protected Panel HSNYJovedelemSavokPanel;
        protected UpdatePanel UPHSNYJovedelemSavok;
        protected GridView GVhSNYJovedelemSavok;
        protected CheckBoxDB rontottCheckBoxDB;
        protected Button BtnNewJovSavok;
        protected Button BtnNewJovSav;
        protected Button BtnSaveSavok;
        protected Button BtnExcelExport;
        protected Button BtnOldExcelExport;
        protected Panel PnlStripeDetails;
        protected UpdatePanel UPStripeDetails;
        protected Label AlapadatokLabel;
        protected TextBoxLabel TBLMinLove;
        protected TextBoxLabel TBLMinLoveSzaz;
        protected TextBoxLabel TBLMaxLove;
        protected TextBoxLabel TBLMaxLoveSzaz;
        protected TextBoxLabel TBLTerDijSzazalek;
        protected TextBoxLabel TBLTerDij;
        protected ButtonPanelControl BPCStripeDetails;
        protected Button BTNKamuStripeDetails;
        protected AjaxControlToolkit.ModalPopupExtender MPEStripeDetails;
        protected Panel PnlDeleteConfirm;
        protected Label LblDelete;
        protected Button BtnYes;
        protected Button BtnNo;
        protected Button BtnDeleteKamu;
        protected AjaxControlToolkit.ModalPopupExtender MPEDeleteModal;

        #endregion

        #region  This function mainly use for session
        protected void Page_Init(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // A first (non-postback) request empties the whole session, so no state from an
                // earlier visit to this page, or to another page, survives.
                Session.Clear();
            }

            // Session keys are prefixed with "HSNYJS" plus the Iframe query value, so pages in
            // different frames keep separate state.
            UniqCode = "HSNYJS" + Request.QueryString["Iframe"];
            // Session.Timeout is in minutes, so this keeps the session for 300 minutes.
            Session.Timeout = 300;

            // Save_Main writes all ten keys together, so the presence of "ujJovedelemSavok" is
            // taken to mean that the rest can be unboxed as well.
            if (Session[UniqCode + "ujJovedelemSavok"] != null)
            {
                ujJovedelemSavok = (Boolean)Session[UniqCode + "ujJovedelemSavok"];
                myClsHSNYJovSavok = (ClsHSNYJovSavok)Session[UniqCode + "myClsHSNYJovSavok"];
                SzamolasModja = (int)Session[UniqCode + "SzamolasModja"];
                IntezmenyiTerDij = (decimal)Session[UniqCode + "IntezmenyiTerDij"];
                OregsegiNyugMin = (decimal)Session[UniqCode + "OregsegiNyugMin"];
                EditedRowId = (int)Session[UniqCode + "EditedRowId"];
                DTEditRow = (DataRow)Session[UniqCode + "DTEditRow"];
                ShowDelete = (bool)Session[UniqCode + "ShowDelete"];
                ShowDetails = (bool)Session[UniqCode + "ShowDetails"];
                NewLine = (bool)Session[UniqCode + "NewLine"];
            }
        }

        /// <summary>
        /// Writes every field that has to survive a postback. It runs on Unload and directly after
        /// a band is saved.
        /// </summary>
        private void Save_Main()
        {
            Session[UniqCode + "ujJovedelemSavok"] = ujJovedelemSavok;
            Session[UniqCode + "myClsHSNYJovSavok"] = myClsHSNYJovSavok;
            Session[UniqCode + "SzamolasModja"] = SzamolasModja;
            Session[UniqCode + "IntezmenyiTerDij"] = IntezmenyiTerDij;
            Session[UniqCode + "OregsegiNyugMin"] = OregsegiNyugMin;
            Session[UniqCode + "EditedRowId"] = EditedRowId;
            Session[UniqCode + "DTEditRow"] = DTEditRow;
            Session[UniqCode + "ShowDelete"] = ShowDelete;
            Session[UniqCode + "ShowDetails"] = ShowDetails;
            Session[UniqCode + "NewLine"] = NewLine;
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            Save_Main();
        }
        #endregion

        #region Base_function
        protected void Page_Load(object sender, EventArgs e)
        {        
            MyMasterPage = (IErrorMasterP)this.Page.Master;
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);


            HtmlGenericControl menu_ho = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            menu_ho.InnerText = "Házi segítségnyújtás/Térítési díj/Jövedelem sávok ";
            menu_ho.InnerText += CSALADOS.Equals("1")
                                ? "családban élőknek" : "egyedülállóknak";

            if (!IsPostBack)
            {
                // The mode and the two base amounts are read only on the first request; postbacks
                // get them from the session through Page_Init.
                ClsHSNYTerDijSzamMod myClsHSNYTerDijSzamMod = new ClsHSNYTerDijSzamMod(con,false);
                            
                SzamolasModja = myClsHSNYTerDijSzamMod.SzamolasModja;
                IntezmenyiTerDij = myClsHSNYTerDijSzamMod.IntezmenyiTerDij;
                OregsegiNyugMin = myClsHSNYTerDijSzamMod.OregsegiNyugMin;

                // Only modes 2 to 5 are handled by the field and column logic below; any other
                // value leaves the page.
                if (SzamolasModja < 2 || SzamolasModja > 5)
                {
                    //hiba oldal
                    Response.Redirect("~/Pages/Default?1619");
                }
            }

            // The band set is loaded when it is not in the session, which happens on the first
            // request because the session was just cleared.
            if (myClsHSNYJovSavok == null)
            {
                myClsHSNYJovSavok = new ClsHSNYJovSavok(con, CSALADOS.Equals("1"), true);            
            }

            if (!IsPostBack)
            {
                Set_Visible();
            }        

            GVhSNYJovedelemSavok.SelectedIndexChanged += new EventHandler(GVhSNYJovedelemSavok_SelectedIndexChanged);
            BtnNewJovSavok.Click += new EventHandler(BtnNewJovSavok_Click);
            BtnNewJovSav.Click += new EventHandler(BtnNewJovSav_Click);
            BtnSaveSavok.Click += new EventHandler(BtnSaveSavok_Click);
            BtnExcelExport.Click += new EventHandler(BtnExcelExport_Click);
            BtnOldExcelExport.Click += new EventHandler(BtnOldExcelExport_Click);
            
            BPCStripeDetails.BtnSave_Click += new EventHandler(BPCStripeDetails_ButtonSave_click);
            BPCStripeDetails.BtnCancel_Click += new EventHandler(BPCStripeDetails_ButtonCancel_click);

            BtnYes.Click += new EventHandler(BtnYes_Click);
            BtnNo.Click += new EventHandler(BtnNo_Click);

            // A DataTable binds through its DefaultView, so setting the sort here lists the bands
            // by ascending MinLove on every request.
            myClsHSNYJovSavok.DTdataTable.DefaultView.Sort = "MinLove";
            GVhSNYJovedelemSavok.DataSource = myClsHSNYJovSavok.DTdataTable;//tábla betöltése mindenek mellett
            GVhSNYJovedelemSavok.DataBind();

            // The modals are reopened from the saved flags because an AJAX modal does not stay
            // shown by itself after a postback.
            if (ShowDelete) MPEDeleteModal.Show();
            if (ShowDetails) MPEStripeDetails.Show();
        }

        void BtnOldExcelExport_Click(object sender, EventArgs e)
        {
            ClsHSNYOldJovSavok myClsHSNYOldJovSavok = new ClsHSNYOldJovSavok(con, false);

            ClsExcelExport myClsOuExcelExport = new ClsExcelExport();

            // Field names and header texts are matched by position, so both arrays must keep the
            // same order and length (ten here).
            String[] MezokNevei = { "MinLoveSzazalek", "MaxLoveSzazalek", "MinLove", "MaxLove", "TerDijSzazalek", "TerDij", "b_csalados", "d_Mikortol", "d_Meddig", "b_Rontott"};
            String[] OszlopNevek = { "Min. összeg [%]", "Max. összeg [%]", "Min. összeg [Ft]", "Max. összeg [Ft]", "Térítési díj [%]", "Térítési díj [Ft/óra]", "Családos", "Mikortól", "Meddig", "Rontott"};

            myClsOuExcelExport.Create_Excel("Arhivált jövedelem sávok", "", OszlopNevek, MezokNevei, myClsHSNYOldJovSavok.DTdataTable);
            myClsOuExcelExport.Export(Response, "Arhivált_jövedelem_sávok.xlsx");
        }

        void BtnExcelExport_Click(object sender, EventArgs e)
        {
            ClsExcelExport myClsOuExcelExport = new ClsExcelExport();

            // The current-set export has the same layout as the archived one without the end date
            // and Rontott columns.
            String[] MezokNevei = { "MinLoveSzazalek", "MaxLoveSzazalek", "MinLove", "MaxLove", "TerDijSzazalek", "TerDij", "b_csalados", "d_Mikortol"};
            String[] OszlopNevek = { "Min. összeg [%]", "Max. összeg [%]", "Min. összeg [Ft]", "Max. összeg [Ft]", "Térítési díj [%]", "Térítési díj [Ft/óra]", "Családos", "Mikortól"};

            myClsOuExcelExport.Create_Excel("Jövedelem sávok", "", OszlopNevek, MezokNevei, myClsHSNYJovSavok.DTdataTable);
            myClsOuExcelExport.Export(Response, "Jövedelem_sávok.xlsx");
        }

        void Set_Visible()
        {
            // With no saved bands (SavDb == 0), the page goes into build mode: grid column 1 is
            // shown, bands can be added and saved, and starting a new set is hidden. Otherwise the
            // set is read-only until it is replaced.
            if (myClsHSNYJovSavok.SavDb == 0)
            {
                ujJovedelemSavok = true;
                GVhSNYJovedelemSavok.Columns[1].Visible = true;

                BtnNewJovSavok.Visible = BtnNewJovSavok.Enabled = false;
                BtnNewJovSav.Visible = BtnNewJovSav.Enabled = BtnSaveSavok.Visible = BtnSaveSavok.Enabled = true;
            }
            else
            {
                ujJovedelemSavok = false;
                GVhSNYJovedelemSavok.Columns[1].Visible = false;
                BtnNewJovSavok.Visible = BtnNewJovSavok.Enabled = true;
                BtnNewJovSav.Visible = BtnNewJovSav.Enabled = BtnSaveSavok.Visible = BtnSaveSavok.Enabled = false;
            }

            // The checkbox is shown only while an existing set is displayed.
            rontottCheckBoxDB.Visible = !ujJovedelemSavok;
        }

        void Set_Details_Visible()
        {
            // For modes 2 to 5, each mode shows exactly one pair of bounds and one fee field: 2
            // gives forint bounds and a percentage fee, 3 gives forint bounds and a forint fee, 4
            // gives percentage bounds and a percentage fee, 5 gives percentage bounds and a forint
            // fee.
            TBLMinLove.Visible = TBLMinLove.Required = TBLMaxLove.Visible = TBLMaxLove.Required = (SzamolasModja == 2 || SzamolasModja == 3);

            TBLMinLoveSzaz.Visible = TBLMinLoveSzaz.Required = TBLMaxLoveSzaz.Visible = TBLMaxLoveSzaz.Required = (SzamolasModja == 4 || SzamolasModja == 5);

            TBLTerDijSzazalek.Visible = TBLTerDijSzazalek.Required = (SzamolasModja == 2 || SzamolasModja == 4);

            TBLTerDij.Visible = TBLTerDij.Required = (SzamolasModja == 3 || SzamolasModja == 5);
        
        }

        /// <summary>
        /// All six values are copied regardless of mode; Set_Details_Visible decides which of them
        /// the user sees.
        /// </summary>
        private void Load_Stripe(DataRow DRaktual)
        {
            TBLMinLoveSzaz.Text = DRaktual["MinLoveSzazalek"].ToString();
            TBLMinLove.Text = DRaktual["MinLove"].ToString();
            TBLMaxLoveSzaz.Text = DRaktual["MaxLoveSzazalek"].ToString();
            TBLMaxLove.Text = DRaktual["MaxLove"].ToString();
            TBLTerDijSzazalek.Text = DRaktual["TerDijSzazalek"].ToString();
            TBLTerDij.Text = DRaktual["TerDij"].ToString();
        }

        /// <summary>
        /// Any text that Convert.ToDecimal cannot turn into a number is treated as 0, without an
        /// error.
        /// </summary>
        private decimal Validate_Text(TextBoxLabel TBLakt)
        {
            decimal ret = 0;

            try
            {
                ret = Convert.ToDecimal(TBLakt.Text);
            }

            catch (Exception)
            {
            }

            return ret;
        }

        private void Save_Stripe(DataRow DRaktual)
        {
            // In percentage-bound modes, each bound is stored both as entered and as a forint
            // amount of OregsegiNyugMin. For example, 150 with a minimum of 28500 gives MinLove =
            // 150 * 28500 / 100 = 42750.
            if (SzamolasModja == 4 || SzamolasModja == 5)
            {
                decimal CurVal = Validate_Text(TBLMinLoveSzaz);

                DRaktual["MinLoveSzazalek"] = CurVal;
                DRaktual["MinLove"] = CurVal * OregsegiNyugMin / 100;

                CurVal = Validate_Text(TBLMaxLoveSzaz);

                DRaktual["MaxLoveSzazalek"] = CurVal;
                DRaktual["MaxLove"] = CurVal * OregsegiNyugMin / 100;
            }

            else
            {
                // In forint-bound modes, the percentage columns are zeroed so that no value from
                // an earlier mode remains.
                DRaktual["MinLoveSzazalek"] = 0;
                DRaktual["MinLove"] = Validate_Text(TBLMinLove);

                DRaktual["MaxLoveSzazalek"] = 0;
                DRaktual["MaxLove"] = Validate_Text(TBLMaxLove);
            }

            if (SzamolasModja == 2 || SzamolasModja == 4)
            {
                // A percentage fee is also converted to forints against IntezmenyiTerDij; for
                // example, 20 with 1000 gives TerDij = 200.
                decimal CurVal = Validate_Text(TBLTerDijSzazalek);

                DRaktual["TerDijSzazalek"] = CurVal;
                DRaktual["TerDij"] = CurVal * IntezmenyiTerDij / 100;
            }
            else
            {
                DRaktual["TerDijSzazalek"] = 0;
                DRaktual["TerDij"] = Validate_Text(TBLTerDij);
            }        
        }

        private void Reset_Stripe()
        {
            TBLMinLove.Text = TBLMaxLove.Text = TBLMinLoveSzaz.Text = TBLMaxLoveSzaz.Text
                = TBLTerDijSzazalek.Text = TBLTerDij.Text = "0";
        }

        /// <summary>
        /// A new band is completed from the popup and added to the set. An edited band is found by
        /// EditedRowId and written in place, and if no row matches, nothing changes. Only the
        /// in-memory set changes; the database is written by BtnSaveSavok.
        /// </summary>
        private void BPCStripeDetails_ButtonSave_click(object sender, EventArgs e)
        {
            if (NewLine)
            {
                Save_Stripe(DTEditRow);
                myClsHSNYJovSavok.Add_New_Line(DTEditRow);
            }
            else
            {
                foreach (DataRow DRaktual in myClsHSNYJovSavok.DTdataTable.Rows)
                {
                    if (Convert.ToInt32(DRaktual["HSNYJovSavokID"]) == EditedRowId) Save_Stripe(DRaktual);
                }            
            }

            ShowDetails = false;
            MPEStripeDetails.Hide();

            //frissítés
            myClsHSNYJovSavok.DTdataTable.DefaultView.Sort = "MinLove";
            GVhSNYJovedelemSavok.DataSource = myClsHSNYJovSavok.DTdataTable;//tábla betöltése mindenek mellett
            GVhSNYJovedelemSavok.DataBind();

            // Called directly so that the updated set and flags are in the session even before
            // Unload runs.
            Save_Main();
        }

        private void BPCStripeDetails_ButtonCancel_click(object sender, EventArgs e)
        {
            ShowDetails = false;
            MPEStripeDetails.Hide();
        }


        #endregion


        private void GVhSNYJovedelemSavok_SelectedIndexChanged(object sender, EventArgs e)
        {
                   
            // The grid's data key is taken to be HSNYJovSavokID, which is matched against the rows
            // below.
            EditedRowId = Convert.ToInt32(GVhSNYJovedelemSavok.SelectedDataKey.Value.ToString());

            // The fields are reset first, so if no row matches the id, the popup shows zeros
            // instead of the previous band.
            Reset_Stripe();
            NewLine = false;

            foreach (DataRow DRaktual in myClsHSNYJovSavok.DTdataTable.Rows)
            {
                if (Convert.ToInt32(DRaktual["HSNYJovSavokID"]) == EditedRowId) Load_Stripe(DRaktual);
            }

            Set_Details_Visible();

            MPEStripeDetails.Show();

        }

        void BtnNewJovSav_Click(object sender, EventArgs e)
        {
            Reset_Stripe();
            NewLine = true;
            // The new row is held in DTEditRow, which is kept in the session until the popup's
            // Save adds it to the set.
            DTEditRow = myClsHSNYJovSavok.Get_New_Line(CSALADOS.Equals("1"));

            Set_Details_Visible();
            MPEStripeDetails.Show();
        }

        private void BtnSaveSavok_Click(object sender, EventArgs e)
        {
            // The whole in-memory set is written at once, after which the page leaves to the
            // default page.
            myClsHSNYJovSavok.Update();
            
            Response.Redirect("~/Pages/Default?1619");
        }

        void BtnYes_Click(object sender, EventArgs e)
        {
            // Confirming replaces the current set: it is archived and deleted, then Set_Visible
            // recomputes build mode from the new state.
            myClsHSNYJovSavok.Archive_And_Delete();

            rontottCheckBoxDB.Visible = false;//torles utan ujraszuletik, de addig nem kell
            Set_Visible();

            //tábla feltöltése
            GVhSNYJovedelemSavok.DataSource = myClsHSNYJovSavok.DTdataTable;
            GVhSNYJovedelemSavok.DataBind();
            ShowDelete = false;
            MPEDeleteModal.Hide();        
        }

        void BtnNo_Click(object sender, EventArgs e)
        {
            ShowDelete = false;
            MPEDeleteModal.Hide();
        }

        /// <summary>
        /// Starting a new set only opens the confirmation; the actual replacement happens in
        /// BtnYes_Click.
        /// </summary>
        void BtnNewJovSavok_Click(object sender, EventArgs e)
        {
            ShowDelete = true;
            MPEDeleteModal.Show();
        }
    }
}
