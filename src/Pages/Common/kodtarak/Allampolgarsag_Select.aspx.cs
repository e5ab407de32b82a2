/*
 * SelData_Allampolgarsag defines the list's columns, base query and paging for the table control.
 * On first load, the page widens its WHERE clause to all rows, and the checkbox adds an extra
 * filter to show only active ones. Edit and new both store an InsData_Allampolgarsag in session
 * and redirect to the target page, passing the session key as LOAD.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.UserControls;
using AjaxControlToolkit;

namespace synoro.Pages.Common.kodtarak
{
    public class SelData_Allampolgarsag : OsSzukitoTablaAdatok
    {
        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            TOK.Add("Megnevezes", "Állampolgárság", 350, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("Aktiv", "Aktív", 80, HorizontalAlign.Center, SzuroType.LogikaiNemSzur, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();
            SSS.select_string = 
                "SELECT ID,Megnevezes,Aktiv";
            SSS.from_string = "FROM SzeAllampolgarsag";
            // By default only active rows are listed; this page replaces the clause before Init.
            SSS.where_string = "WHERE Aktiv = 1";
            SSS.orderby_string = "ORDER BY Megnevezes";
        }

        public override void Init()
        {
            MainIndex = "ID";

            orderNev = "";
            // Shows 10 rows per page, starting on page 1.
            RowPerPage = 10;
            PagerPage = 1;

            InsertURL =  "~/Pages/Common/kodtarak/Allampolgarsag_Insert.aspx";
        }

        /// <summary>
        /// The constructor builds SSS, so callers can change its where_string before calling Init.
        /// </summary>
        public SelData_Allampolgarsag() { Set_TablaOszlopok(); Set_SzukitoSelectString(); }
    }

    public partial class Allampolgarsag_Select : System.Web.UI.Page
    {
        Class.IErrorMasterP MyMasterPage;

        protected void Page_Init(object sender, EventArgs e)
        {
            // Clear the session
            if (!IsPostBack)
            {
                // On first load, clears the session entry that Edit_Event fills, so that an old
                // form data object is not left behind.
                Session.Remove("de93erjk348r");
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (Class.IErrorMasterP)this.Page.Master;

            HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            MenuNameHolder.InnerText = "Törzsadatok/Személy/Állampolgárság";

            if (!IsPostBack)
            {
                AllampolgarsagSzTC.myAdatok = new SelData_Allampolgarsag();
                // Widens the base query to every row; the active-only limit comes from extFilter
                // instead.
                AllampolgarsagSzTC.myAdatok.SSS.where_string = "WHERE 1=1";
                AllampolgarsagSzTC.myAdatok.Init();
                AllampolgarsagSzTC.Init();
            }

            AllampolgarsagSzTC.Edited_Index_Changed += Edit_Event;
            AllampolgarsagSzTC.Button_New_Click += New_Event;

            CsakAktivCheckBox.CheckedChanged += CsakAktivCheckBox_CheckedChanged;
            // Called directly on every load so that extFilter matches the checkbox even when it
            // did not change; when checked, the filter is " AND Aktiv= 1".
            CsakAktivCheckBox_CheckedChanged(null, null);
        }

        private void CsakAktivCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            AllampolgarsagSzTC.extFilter = ((bool)CsakAktivCheckBox.Checked) ? string.Format(" AND Aktiv= {0}", 1) : string.Empty;
        }

        /// <summary>
        /// hova is the target page supplied by the control, and indi is the row ID, which is 0 for
        /// a new row. ReturnURL brings the user back to this list.
        /// </summary>
        protected void Edit_Event(int indi, string hova)
        {
            string PARAM_LOAD = "de93erjk348r";
            InsData_Allampolgarsag myAdatok;

            myAdatok = new InsData_Allampolgarsag();
            myAdatok.ReturnURL = "~/Pages/Common/kodtarak/Allampolgarsag_Select.aspx?MODUL=2&Iframe=M101110";
            myAdatok.EditID = indi;
            myAdatok.Init();

            Session[PARAM_LOAD] = myAdatok;

            Response.Redirect(hova + "?LOAD=" + PARAM_LOAD + "&MODUL=2");
        }

        protected void New_Event(string hova)
        {
            Edit_Event(0, hova);
        }
    }
}
