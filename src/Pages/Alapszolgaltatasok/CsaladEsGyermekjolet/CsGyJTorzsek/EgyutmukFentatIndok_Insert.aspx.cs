/*
 * Edits one row of CsGsJEgyutmFentartIndok. InsData_EgyutmukFentatIndok supplies the select and
 * insert parts and the defaults for a new row. The page takes a prepared instance from the session
 * under the LOAD key, initialises the form control with it, and returns to its ReturnURL on save
 * or cancel. With POPUP=1 it uses the empty master page and hides the detail panel instead of
 * redirecting.
 */
using AjaxControlToolkit;
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public class InsData_EgyutmukFentatIndok : synoro.Class.OsInsFormDatas
    {
        public override void Set_InsertString()
        {
            SIS = new synoro.Class.SzukitoInsertString();

            SIS.select_string = "SELECT IndokID,Megnevezes,Aktiv";
            SIS.from_string = "FROM CsGsJEgyutmFentartIndok";
            SIS.where_string = "WHERE 1=1";
            SIS.orderby_string = "";

            // IndokID is left out of the insert columns and named separately as the key column.
            SIS.Insert_string = "Megnevezes,Aktiv";
            SIS.table_string = "CsGsJEgyutmFentartIndok";
            SIS.ID_string = "IndokID";
        }

        public override void Get_New_Row(ref DataRow ujsor)
        {
            // A new row starts with key 0, an empty Megnevezes and Aktiv true.
            ujsor["IndokID"] = 0;
            ujsor["Megnevezes"] = "";
            ujsor["Aktiv"] = true;
        }

        public override void Init()
        {
            Set_InsertString();
        }
    }

    public partial class EgyutmukFentatIndok_Insert : System.Web.UI.Page
    {
        synoro.Class.IErrorMasterP MyMasterPage;

        string POPUP { get { return Request.QueryString["POPUP"]; } }
        string MODUL { get { return Request.QueryString["MODUL"]; } }

        protected void Page_PreInit(object sender, EventArgs e)
        {
            // The master page can only be changed in PreInit, before it is applied.
            if (POPUP == "1") MasterPageFile = "~/EmptyMasterPage.master";
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (synoro.Class.IErrorMasterP)Page.Master;

            if (POPUP != "1")
            {
                HtmlGenericControl lblNev = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
                switch (MODUL)
                {
                    case "3": lblNev.InnerText = "Család-és gyermekjólét szolgálat/Család-és Gyermekjólét törzsadatok/Együttműködés fenntartási indokok"; break;
                    case "4": lblNev.InnerText = "Család-és gyermekjólét központ/Család-és Gyermekjólét törzsadatok/Együttműködés fenntartási indokok"; break;
                }
            }

            // Assigned on every request, and before Init on a fresh load.
            EgyutmukFentatIFC.reszletesPanel = EgyutmukFentatReszletesAdatokPanel;

            if (!IsPostBack)
            {
                String Load = Request.QueryString["LOAD"];
                // LOAD must name a session entry of this type, stored by the select page's
                // Edit_Event; a missing entry gives null and the Init call below fails.
                EgyutmukFentatIFC.myAdatok = (InsData_EgyutmukFentatIndok)Session[Load];

                EgyutmukFentatIFC.myAdatok.Init();
                EgyutmukFentatIFC.Init();
            }


            EgyutmukFentatSzBC.BtnSave_Click += new EventHandler(SaveButton_Click);
            EgyutmukFentatSzBC.BtnCancel_Click += new EventHandler(CancelButton_Click);

        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            //A beszurouk panel Visible = false-zása
            if (POPUP != "1")
                Response.Redirect(EgyutmukFentatIFC.myAdatok.ReturnURL);
            else
                EgyutmukFentatReszletesAdatokPanel.Visible = false;

        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Only the UgyfelAlapAdatok validation group is checked; if it fails, nothing is saved
            // and the page stays open.
            Page.Validate("UgyfelAlapAdatok");
            if (!Page.IsValid) return;

            EgyutmukFentatIFC.Save_Main();

            if (POPUP != "1")
                Response.Redirect(EgyutmukFentatIFC.myAdatok.ReturnURL);
            else
                EgyutmukFentatReszletesAdatokPanel.Visible = false;
        }
    }
}
