/*
 * Edits one contact-frequency type record, with a name and an active flag.
 * InsData_KapcsTartRendszTipus supplies the select, insert and key SQL pieces and the defaults for
 * a new row. The page pulls that object from session under the LOAD query key, gives it to the
 * insert form control, and initialises both on first load. Save validates, then calls Save_Main.
 * Save and Cancel then either redirect to ReturnURL or, in popup mode, hide the details panel.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public class InsData_KapcsTartRendszTipus : synoro.Class.OsInsFormDatas
    {
        public override void Set_InsertString()
        {
            SIS = new synoro.Class.SzukitoInsertString();
            SIS.select_string = "SELECT KapcsolatID,Megnevezes,Aktiv";
            SIS.from_string = "FROM CsGsJKapcsTartRendszTipus";
            SIS.where_string = "WHERE 1=1";
            SIS.orderby_string = "";
            // KapcsolatID is not among the written columns, so the key value is not written by
            // this insert list.
            SIS.Insert_string = "Megnevezes,Aktiv";
            SIS.table_string = "CsGsJKapcsTartRendszTipus";
            SIS.ID_string = "KapcsolatID";
        }
        public override void Get_New_Row(ref DataRow ujsor)
        {
            // A new row starts with key 0, an empty name, and Aktiv set to true.
            ujsor["KapcsolatID"] = 0;
            ujsor["Megnevezes"] = "";
            ujsor["Aktiv"] = true;
        }
        public override void Init()
        {
            Set_InsertString();
        }
    }
    public partial class KapcsTartRendszTipus_Insert : System.Web.UI.Page
    {
        private string POPUP
        {
            get { return Request.QueryString["POPUP"]; }
        }
        private string MODUL
        {
            get { return Request.QueryString["MODUL"]; }
        }

        protected void Page_PreInit(object sender, EventArgs e)
        {
            // The master page can only be switched during PreInit, so popup requests choose the
            // empty master here.
            if (POPUP == "1")
                MasterPageFile = "~/EmptyMasterPage.master";
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (POPUP != "1")
            {
                HtmlGenericControl menuname = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
                switch (MODUL)
                {
                    case "3":
                        menuname.InnerText = "Család-és gyermekjólét szolgálat/Család-és Gyermekjólét törzsadatok/Kapcsolattartás rendszerességének típusai";
                        break;
                    case "4":
                        menuname.InnerText = "Család-és gyermekjólét központ/Család-és Gyermekjólét törzsadatok/Kapcsolattartás rendszerességének típusai";
                        break;
                }
            }
            // This panel reference is assigned on every request, before the control's Init and
            // before any button handler uses it.
            KapcsTartRendszTipusIFC.reszletesPanel = KapcsTartRendszTipusReszletesAdatokPanel;
            if (!IsPostBack)
            {
                string key = Request.QueryString["LOAD"];
                // If the LOAD key is missing, or its session entry is gone, the cast yields null
                // and the Init call on the next line throws.
                KapcsTartRendszTipusIFC.myAdatok = (InsData_KapcsTartRendszTipus)Session[key];
                KapcsTartRendszTipusIFC.myAdatok.Init();
                KapcsTartRendszTipusIFC.Init();
            }
            KapcsTartRendszTipusSzBC.BtnSave_Click += new EventHandler(SaveButton_Click);
            KapcsTartRendszTipusSzBC.BtnCancel_Click += new EventHandler(CancelButton_Click);
        }

        /// <summary>
        /// Outside popup mode, this navigates back to the list page. In popup mode, it only hides
        /// the details panel.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (POPUP != "1")
            {
                Response.Redirect(KapcsTartRendszTipusIFC.myAdatok.ReturnURL);
                return;
            }
            KapcsTartRendszTipusReszletesAdatokPanel.Visible = false;
        }
        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Only validators in the UgyfelAlapAdatok group are checked here. If any fail, nothing
            // is saved.
            Page.Validate("UgyfelAlapAdatok");

            if (!Page.IsValid)
            {
                return;
            }
            KapcsTartRendszTipusIFC.Save_Main();
            if (POPUP != "1")
            {
                Response.Redirect(KapcsTartRendszTipusIFC.myAdatok.ReturnURL);
                return;
            }

            KapcsTartRendszTipusReszletesAdatokPanel.Visible = false;

        }
    }
}
