/*
 * Edits an existing CimKozterJellege row or adds a new one through an InsertFormControl, and saves
 * it with Save_Main. The select page stores an InsData_CimKozterJelleg in Session and redirects
 * here with that session key in the LOAD query string. On first load this page hands the object to
 * the control. InsData_CimKozterJelleg supplies the SQL pieces and the defaults for a new row. A
 * POPUP query value of "1" switches to an empty master page, and save and cancel then hide the
 * detail panel instead of redirecting to ReturnURL.
 */
using synoro.Pages.UserControls.SzuroControl;
using synoro.Class;
using AjaxControlToolkit;
using System.Data;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;


namespace synoro.Pages.Common.kodtarak
{
        public class InsData_CimKozterJelleg : OsInsFormDatas
        {
            override public void Set_InsertString()
            {
                SIS = new SzukitoInsertString();

                SIS.select_string = "SELECT KozJellegID,Megnevezes,Aktiv ";
                SIS.from_string = "FROM CimKozterJellege";
                SIS.where_string = "WHERE 1=1";
                SIS.orderby_string = "";

                // Only Megnevezes and Aktiv are written; the KozJellegID key column is not in the
                // insert list.
                SIS.Insert_string = "Megnevezes,Aktiv";
                SIS.table_string = "CimKozterJellege";
                SIS.ID_string = "KozJellegID";
            }

            override public void Get_New_Row(ref DataRow ujsor)
            {
                // Defaults for a blank record: key 0, an empty name and active.
                ujsor["KozJellegID"] = 0;
                ujsor["Megnevezes"] = "";
                ujsor["Aktiv"] = true;
            }

            override public void Init()
            {
                // Init rebuilds SIS on every call, so the SQL pieces are set again after the
                // object comes back from Session.
                Set_InsertString();
            }
        }

    public partial class CimKozterJelleg_Insert : System.Web.UI.Page
    {
        private string POPUP { get { return Request.QueryString["POPUP"]; } }

        protected void Page_PreInit(Object sender, EventArgs e)
        {
            // The master page can only be changed during PreInit, so the popup layout has to be
            // chosen here and not in Page_Load.
            if (POPUP == "1")
            {
                this.MasterPageFile = "~/EmptyMasterPage.master";
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (POPUP != "1")
            {
                HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
                MenuNameHolder.InnerText = "Törzsadatok/Cím/Közterület jellege";
            }
            CimKozterJellegIFC.reszletesPanel = CimKozterJellegReszletesPanel;

            // This runs only on the first request. If the LOAD key or its session entry is
            // missing, the cast yields null and the next line throws.
            if (IsPostBack == false)
            {
                String LoadString = Request.QueryString["LOAD"];
                CimKozterJellegIFC.myAdatok = (InsData_CimKozterJelleg)Session[LoadString];
                CimKozterJellegIFC.myAdatok.POPUP = POPUP;
                CimKozterJellegIFC.myAdatok.Init();
                CimKozterJellegIFC.Init();
            }

            // The handlers are attached on every request, postbacks included, because event
            // subscriptions made in code are not kept between requests.
            CimKozterJellegSzBC.BtnSave_Click += SaveButton_Click;
            CimKozterJellegSzBC.BtnCancel_Click += CancelButton_Click;
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (POPUP != "1")
            {
                Response.Redirect(CimKozterJellegIFC.myAdatok.ReturnURL);
            }
            else
            {
                CimKozterJellegReszletesPanel.Visible = false;
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            //validalok
            Page.Validate("AlapAdatok");
            if (!Page.IsValid)
            {
                return;
            }

            //ellenorzes, rogzitve van e mar?
            if (CimKozterJellegIFC.myAdatok.EditID == 0)
            {
                SqlConnection con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
                // The name is trimmed and each apostrophe is doubled before it goes inside the
                // quoted SQL literal, so O'Hara becomes 'O''Hara'. Any row with that name, active
                // or not, blocks the save.
                if (DataBaseFuncClass.NumOfOccurence("CimKozterJellege", "Megnevezes='" + MegnevezesTextBoxLabel.Text.Trim().Replace("'", "''") + "'", con) > 0)
                {
                    IErrorMasterP MyMasterPage = (IErrorMasterP)this.Page.Master;
                    MyMasterPage.SetErrorMessage("Már van ilyen rögzítve!");
                    return;
                }
            }

            // This is reached only after validation and the duplicate check have passed.
            CimKozterJellegIFC.Save_Main();

            if (POPUP != "1")
            {
                Response.Redirect(CimKozterJellegIFC.myAdatok.ReturnURL);
            }
            else
            {
                CimKozterJellegReszletesPanel.Visible = false;
            }
        }
    }
}
