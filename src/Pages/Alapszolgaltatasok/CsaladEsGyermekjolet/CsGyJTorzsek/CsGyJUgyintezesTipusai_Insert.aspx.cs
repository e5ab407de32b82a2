/*
 * Edits one row of CsGyJUgyintezesTipusai. InsData_CsGyJUgyintezesTipusai supplies the select and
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
using Microsoft.AspNet.FriendlyUrls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public class InsData_CsGyJUgyintezesTipusai : synoro.Class.OsInsFormDatas
    {
        public override void Set_InsertString()
        {
            SIS = new synoro.Class.SzukitoInsertString();

            SIS.select_string = "SELECT UgyintezesId,Megnevezes,RovidNev,Aktiv";
            SIS.from_string = "FROM CsGyJUgyintezesTipusai";
            SIS.where_string = "WHERE 1=1";
            SIS.orderby_string = "";

            // UgyintezesId is left out of the insert columns and named separately as the key
            // column.
            SIS.Insert_string = "Megnevezes,RovidNev,Aktiv";
            SIS.table_string = "CsGyJUgyintezesTipusai";
            SIS.ID_string = "UgyintezesId";
        }

        public override void Get_New_Row(ref DataRow ujsor)
        {
            // A new row starts with key 0, empty names and Aktiv true.
            ujsor["UgyintezesId"] = 0;
            ujsor["Megnevezes"] = "";
            ujsor["RovidNev"] = "";
            ujsor["Aktiv"] = true;
        }

        public override void Init()
        {
            Set_InsertString();
        }
    }

    public partial class CsGyJUgyintezesTipusai_Insert : System.Web.UI.Page
    {

        string POPUP { get { return Request.QueryString["POPUP"]; } }
        string MODUL { get { return Request.QueryString["MODUL"]; } }

        protected void Page_PreInit(object sender, EventArgs e)
        {
            // The master page can only be changed in PreInit, before it is applied.
            if (POPUP == "1") MasterPageFile = "~/EmptyMasterPage.master";
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (POPUP != "1")
            {
                HtmlGenericControl lblNev = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
                switch (MODUL)
                {
                    case "3": lblNev.InnerText = "Család-és gyermekjólét szolgálat/Család-és Gyermekjólét törzsadatok/Ügyintézés típusai"; break;
                    case "4": lblNev.InnerText = "Család-és gyermekjólét központ/Család-és Gyermekjólét törzsadatok/Ügyintézés típusai"; break;
                }
            }

            // Assigned on every request, and before Init on a fresh load.
            CsGyJUgyintezesTipusaiIFC.reszletesPanel = UgyintAdatokPanel;

            if (!IsPostBack)
            {
                String Load = Request.QueryString["LOAD"];
                // LOAD must name a session entry of this type, stored by the select page's
                // Edit_Event; a missing entry gives null and the Init call below fails.
                CsGyJUgyintezesTipusaiIFC.myAdatok = (InsData_CsGyJUgyintezesTipusai)Session[Load];

                CsGyJUgyintezesTipusaiIFC.myAdatok.Init();
                CsGyJUgyintezesTipusaiIFC.Init();
            }


            CsGyJUgyintezesTipusaiSzBC.BtnSave_Click += new EventHandler(SaveButton_Click);
            CsGyJUgyintezesTipusaiSzBC.BtnCancel_Click += new EventHandler(CancelButton_Click);

        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            //A beszurouk panel Visible = false-zása
            if (POPUP != "1")
                Response.Redirect(CsGyJUgyintezesTipusaiIFC.myAdatok.ReturnURL);
            else
                UgyintAdatokPanel.Visible = false;

        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Only the UgyfelAlapAdatok validation group is checked; if it fails, nothing is saved
            // and the page stays open.
            Page.Validate("UgyfelAlapAdatok");
            if (!Page.IsValid) return;

            CsGyJUgyintezesTipusaiIFC.Save_Main();

            if (POPUP != "1")
                Response.Redirect(CsGyJUgyintezesTipusaiIFC.myAdatok.ReturnURL);
            else
                UgyintAdatokPanel.Visible = false;
        }
    }

}
