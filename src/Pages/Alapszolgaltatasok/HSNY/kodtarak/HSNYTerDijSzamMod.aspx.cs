/*
 * Edits the settings used to compute the HSNY fee: the calculation mode, the fixed fee, the
 * institutional fee and the pension minimum, plus an export of every stored setting line to Excel.
 * A ClsHSNYTerDijSzamMod object holds the data and survives postbacks in Session["TerDijSzamMod"]:
 * Page_Init restores it, Page_Load creates it on the first request or when it is missing, and
 * Page_Unload writes it back. The input fields can be edited only while that object reports IsNew,
 * so the user first creates a line with New, then fills it in and saves it. Saving and cancelling
 * both end the session and redirect to the default page.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using synoro.Class;
using synoro.Pages.UserControls;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;
using synoro.Pages.Alapszolgaltatasok.SzocEtk.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak
{
    public partial class HSNYTerDijSzamMod : Page
    {
        /// <summary>
        /// Shared by every handler; it must be non-null by the end of Page_Load, because
        /// Set_Visible_Enable reads IsNew from it.
        /// </summary>
        private ClsHSNYTerDijSzamMod TerDijSzamMod = null;
        private IErrorMasterP MyMasterPage;
        private int MenuNumber;
        private SqlConnection con;

        protected void Page_Init(object sender, EventArgs e)
        {
            if (Session["TerDijSzamMod"] != null)
            {
                TerDijSzamMod = (ClsHSNYTerDijSzamMod)Session["TerDijSzamMod"];
            }
        }
        protected void Page_Unload(object sender, EventArgs e)
        {
            Session["TerDijSzamMod"] = TerDijSzamMod;
        }

        /// <summary>
        /// Item values are 1-based positions in Szoveg.StrSzamolasModjai, so the third text gets
        /// value "3". Load_data matches SzamolasModja against these values, and the export maps the
        /// number back with num - 1.
        /// </summary>
        protected void Fill_SzamolasModja(RadioButtonList CBLakt)
        {
            /// akt felvétele
            int i = 1;
            CBLakt.Items.Clear();
            foreach (string act in Szoveg.StrSzamolasModjai)
            {
                CBLakt.Items.Add(new ListItem(act, i.ToString()));
                i++;
            }
        }




        protected void Page_Load(object sender, EventArgs e)
        {
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            MyMasterPage = (IErrorMasterP)this.Page.Master;
            // The first character of the "Iframe" query value is dropped and the rest is parsed,
            // so "m12" gives 12; a missing value or non-numeric digits make the page throw.
            MenuNumber = Convert.ToInt32(Request.QueryString["Iframe"].Substring(1));

            HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            MenuNameHolder.InnerText = "Házi segítségnyújtás/Törzsadatok/Térítési díj számítás beállításai";

            if (!IsPostBack)
            {
                Fill_SzamolasModja(RBLSzamolasModja);
            }


            // A fresh object is loaded from the database on the first request, and also when the
            // session no longer holds one on a postback.
            if (!IsPostBack || TerDijSzamMod == null)
            {
                TerDijSzamMod = new ClsHSNYTerDijSzamMod(con, true);
                Load_data();
                Session["TerDijSzamMod"] = TerDijSzamMod;
            }

            RBLSzamolasModja.SelectedIndexChanged += RBLSzamolasModja_SelectedIndexChanged;
            // The handler is called directly so the enabled and visible states are refreshed on
            // every load, not only when the selection changes.
            RBLSzamolasModja_SelectedIndexChanged(null, null);
            Set_Visible_Enable();            

            HSNYTerDijSzukButCont.BtnSave_Click += OnSave;
            HSNYTerDijSzukButCont.BtnCancel_Click += OnCancel;
            HSNYTerDijSzukButCont.BtnNew_Click += OnNew;
            BtnExcelExport.Click += BtnExcelExport_Click;

        }

        private void BtnExcelExport_Click(object sender, EventArgs e)
        {
            ClsExcelExport cee = new ClsExcelExport();
            string[] XCols = new string[] { "FixDij", "IntezmenyiTerDij", "OregsegiNyugMin", "SzamolasModjaNeve", "d_Mikortol", "d_Meddig", "b_Rontott" };
            string[] XHeaders = new string[] { "Intézményi önköltségi díj [Ft/óra]", "Intézményi térítési díj [Ft/óra]", "Szociális vetítési alap [Ft/hónap]", "Térítési díj számítása", "Mikortól", "Meddig", "Rontott" };
            // The display-name column is added only when the table has exactly nine columns. After
            // the first export it has ten, so repeated exports do not try to add it again.
            if (TerDijSzamMod.DTdataTable.Columns.Count == 9)
            {
                DataColumn d = new DataColumn();
                d.ColumnName = "SzamolasModjaNeve"; d.DataType = typeof(string); d.DefaultValue = "";
                TerDijSzamMod.DTdataTable.Columns.Add(d);
            }
            foreach (DataRow dr in TerDijSzamMod.DTdataTable.Rows)
            {
                // SzamolasModja is 1-based, so a value of 2 takes StrSzamolasModjai[1]; a value of
                // 0, or one beyond the list, throws.
                int num = Convert.ToInt32(dr["SzamolasModja"]);
                dr["SzamolasModjaNeve"] = Szoveg.StrSzamolasModjai[num - 1];
            }
            cee.Create_Excel("Személyi térítési díj számításának beállításai", "", XHeaders, XCols, TerDijSzamMod.DTdataTable);
            cee.Export(Response, "Személyi_térítési_díj_számításának_beállításai.xlsx");
        }



        private void Set_Visible_Enable()
        {
            // Fields and Save are enabled only for a line created with New; Rontott shows and New
            // is enabled only for an existing line.
            RBLSzamolasModja.Enabled = TBLintezTerDij.Enabled = TBLOregsegiNyugMin.Enabled = TBLonkolts.Enabled = TerDijSzamMod.IsNew;
            rontottCheckBoxDB.Visible = !TerDijSzamMod.IsNew;

            HSNYTerDijSzukButCont.GetSaveButton.Enabled = TerDijSzamMod.IsNew;
            HSNYTerDijSzukButCont.GetNewButton.Enabled = !TerDijSzamMod.IsNew;

        }



        private void Load_data()
        {
            /// a radiobutonok beállítása
            foreach (ListItem item in RBLSzamolasModja.Items)
            {
                if (item.Value == TerDijSzamMod.SzamolasModja.ToString())
                {
                    item.Selected = true;
                }
                else
                {
                    item.Selected = false;
                }
            }

            TBLonkolts.Text = TerDijSzamMod.FixDij.ToString();
            TBLOregsegiNyugMin.Text = TerDijSzamMod.OregsegiNyugMin.ToString();
            TBLintezTerDij.Text = TerDijSzamMod.IntezmenyiTerDij.ToString();
            // The start date comes from the current row, not from a property of the settings
            // object.
            TBLmiota.Text = ((DateTime)TerDijSzamMod.HSNYTerDijSzamModRow["Mikortol"]).ToShortDateString();
        }
        private void Save_data()
        {
            // Values are copied as the user typed them, and the selected radio item supplies the
            // 1-based mode number.
            TerDijSzamMod.HSNYTerDijSzamModRow["SzamolasModja"] = RBLSzamolasModja.SelectedItem.Value;
            TerDijSzamMod.HSNYTerDijSzamModRow["IntezmenyiTerDij"] = TBLintezTerDij.Text;
            TerDijSzamMod.HSNYTerDijSzamModRow["OregsegiNyugMin"] = TBLOregsegiNyugMin.Text;
            TerDijSzamMod.HSNYTerDijSzamModRow["FixDij"] = TBLonkolts.Text;
        }

        private void RBLSzamolasModja_SelectedIndexChanged(object sender, EventArgs e)
        {
            Set_Visible_Enable();
        }
        private void OnNew(object sender, EventArgs e)
        {
            // The new line takes the current Rontott checkbox state; the fields are then reloaded
            // from it and unlocked.
            TerDijSzamMod.Add_New_Line(rontottCheckBoxDB.Checked);
            Load_data();
            Set_Visible_Enable();
        }
        private void OnSave(object sender, EventArgs e)
        {
            TBLintezTerDij.Set_Show_Errors(true);
            TBLOregsegiNyugMin.Set_Show_Errors(true);
            TBLonkolts.Set_Show_Errors(true);
            // Only the three fee fields are switched to show errors, but the whole "AlapAdatok"
            // group is validated before anything is written.
            this.Page.Validate("AlapAdatok");
            if (!this.Page.IsValid)
            {
                return;
            }

            Save_data();
            TerDijSzamMod.Update();
            // Abandoning the session also discards the stored settings object, so the next visit
            // loads fresh data.
            Session.Abandon();
            Response.Redirect("~/Pages/Default");
        }

        private void OnCancel(object sender, EventArgs e)
        {
            Session.Abandon();
            Response.Redirect("~/Pages/Default");
        }
    }
}
