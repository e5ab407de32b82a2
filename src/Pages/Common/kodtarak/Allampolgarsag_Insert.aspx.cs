/*
 * InsData_Allampolgarsag describes the table, columns and new-row defaults for the insert and edit
 * form. On first load, the page takes that object from session under the key named by the LOAD
 * query value and hands it to the insert form control. On Save or Cancel, a normal page redirects
 * to the object's ReturnURL, while a popup only hides its detail panel.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using synoro.Class;
using AjaxControlToolkit;
using synoro.Pages.UserControls;
using synoro.Pages.UserControls.SzuroControl;

namespace synoro.Pages.Common.kodtarak
{
    public class InsData_Allampolgarsag : OsInsFormDatas
    {
        public override void Set_InsertString()
        {
            SIS = new SzukitoInsertString();

            // The empty string pieces add nothing; the select list is just the three columns.
            SIS.select_string =
                        "SELECT ID,Megnevezes,Aktiv " +

                        "" +
                        "";
            SIS.from_string = "FROM SzeAllampolgarsag";
            SIS.where_string = "WHERE 1=1";
            SIS.orderby_string = "";
            // Only these columns are written on insert; ID is left to the table.
            SIS.Insert_string = "Megnevezes,Aktiv";
            SIS.table_string = "SzeAllampolgarsag";
            SIS.ID_string = "ID";
        }

        /// <summary>
        /// ID 0 marks a new row, which starts with an empty name and set as active.
        /// </summary>
        public override void Get_New_Row(ref DataRow ujsor)
        {
            ujsor["ID"] = 0;
            ujsor["Megnevezes"] = "";
            ujsor["Aktiv"] = true;
        }

        public override void Init()
        {
            Set_InsertString();
        }
    }

    public partial class Allampolgarsag_Insert : System.Web.UI.Page
    {
        private string POPUP { get { return Request.QueryString["POPUP"]; } }

        /// <summary>
        /// The master page is switched in PreInit, before it is applied.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (POPUP == "1")
            {
                MasterPageFile = "~/EmptyMasterPage.master";
            }

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (POPUP != "1")
            {
                // Beállítjuk a menünév szálat
                HtmlGenericControl MenuNameHolder =
                    (HtmlGenericControl)Master.FindControl("MenuNameHolder");
                MenuNameHolder.InnerText = "Törzsadatok/Személy/Állampolgárság";
            }

            AllampolgarsagIFC.reszletesPanel = AllampolgarsagReszletesPanel;

            // The form data is loaded only on the first request; a missing session entry gives
            // null, and an entry of another type makes the cast throw.
            if (!IsPostBack)
            {
                string PARAM_LOAD = Request.QueryString["LOAD"];
                AllampolgarsagIFC.myAdatok = (InsData_Allampolgarsag)Session[PARAM_LOAD];

                AllampolgarsagIFC.Init();
            }

            AllampolgarsagSzBC.BtnSave_Click += SaveButton_Click;
            AllampolgarsagSzBC.BtnCancel_Click += CancelButton_Click;
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (POPUP != "1")
            {
                Response.Redirect(AllampolgarsagIFC.myAdatok.ReturnURL);
                return;
            }

            AllampolgarsagReszletesPanel.Visible = false;
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            Page.Validate("AlapAdatok");
            if (!Page.IsValid)
            {
                return;
            }
            // The duplicate check runs only for new records (EditID 0) and only against active
            // rows. The name is trimmed and quotes are doubled, so O'X is compared as 'O''X'.
            if (AllampolgarsagIFC.myAdatok.EditID == 0)
            {
                System.Data.SqlClient.SqlConnection Con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
                if (DataBaseFuncClass.NumOfOccurence("SzeAllampolgarsag", "Aktiv = 1 AND Megnevezes='" + MegnevezesTextBoxLabel.Text.Trim().Replace("'", "''") + "'", Con) > 0)
                {
                    ((synoro.Class.IErrorMasterP)this.Page.Master).SetErrorMessage("Már van ilyen rögzítve!");
                    return;
                }
            }

            // Saves first, then either redirects or hides the panel depending on popup mode.
            AllampolgarsagIFC.Save_Main();

            if (POPUP != "1")
            {
                Response.Redirect(AllampolgarsagIFC.myAdatok.ReturnURL);
                return;
            }

            AllampolgarsagReszletesPanel.Visible = false;
        }
    }
}
