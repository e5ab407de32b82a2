/*
 * Lists CimKozterJellege rows in a SzukitoTablaControl and starts editing or adding one.
 * SelData_CimKozterJelleg describes the grid columns, the base query and the paging. Page_Load
 * gives the control a fresh instance on first load and turns the CsakAktivCheckBox state into an
 * extra filter on every request. Picking a row or the new button builds an
 * InsData_CimKozterJelleg, stores it in Session under a fixed key and redirects to the insert page
 * with that key in LOAD.
 */
using synoro.Class;
using AjaxControlToolkit;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;



namespace synoro.Pages.Common.kodtarak
{
        public class SelData_CimKozterJelleg : OsSzukitoTablaAdatok
        {
            override public void Set_TablaOszlopok()
            {
                TOK = new TablaOszlopok();
                TOK.Add("Megnevezes", "Közterület jellege", 350, HorizontalAlign.Left, SzuroType.Szoveg, true);
                TOK.Add("Aktiv", "Aktív", 80, HorizontalAlign.Center, SzuroType.LogikaiNemSzur, true);
            }

            override public void Set_SzukitoSelectString()
            {
                SSS = new SzukitoSelectString();

                SSS.select_string = "SELECT KozJellegID,Megnevezes,Aktiv";
                SSS.from_string = "FROM CimKozterJellege";
                // The default WHERE shows only active rows, but Page_Load replaces it and leaves
                // activity filtering to the checkbox.
                SSS.where_string = "WHERE Aktiv=1";
                // Rows are sorted by hasznalt descending, then by name alphabetically.
                SSS.orderby_string = "ORDER BY hasznalt DESC,Megnevezes ASC";
                HasznB = true;

                SSS.table_string = "CimKozterJellege";
                SSS.ID_string = "KozJellegID";
            }

            override public void Init()
            {
                MainIndex = "KozJellegID";
                orderNev = "";
                // Shows ten rows per page, starting on the first page.
                RowPerPage = 10;
                PagerPage = 1;
                InsertURL = "~/Pages/Common/kodtarak/CimKozterJelleg_Insert.aspx";
            }

            /// <summary>
            /// The constructor fills TOK and SSS, so the query can be adjusted before Init runs;
            /// Init only sets the key column, the paging and the insert page address.
            /// </summary>
            public SelData_CimKozterJelleg()
            {
                Set_TablaOszlopok();
                Set_SzukitoSelectString();
            }
        }

    public partial class CimKozterJelleg_Select : System.Web.UI.Page
    {
        IErrorMasterP MyMasterPage;

        string UniqCode;
        Int32 MenuNumber;

        protected void Page_Init(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // A fresh visit drops any edit object left under the key that Edit_Event writes,
                // so the insert page does not pick up one from an earlier visit.
                Session.Remove("ekl4o3j4h45");
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            MyMasterPage = (IErrorMasterP)this.Page.Master;

            HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            MenuNameHolder.InnerText = "Törzsadatok/Cím/Közterület jellege";

            if (this.IsPostBack == false)
            {
                CimKozterJellegSzTC.myAdatok = new SelData_CimKozterJelleg();
                // WHERE 1=1 matches every row and lets a filter that starts with AND, as extFilter
                // does, follow it.
                CimKozterJellegSzTC.myAdatok.SSS.where_string = "WHERE 1=1";
                CimKozterJellegSzTC.myAdatok.Init();
                CimKozterJellegSzTC.Init();
            }

            CimKozterJellegSzTC.Edited_Index_Changed += Edit_Event;
            CimKozterJellegSzTC.Button_New_Click += New_Event;
            CsakAktivCheckBox.CheckedChanged += CsakAktivCheckBox_CheckedChanged;
            // Called directly on every load so that extFilter matches the checkbox on each
            // request, including postbacks where the checkbox did not change.
            CsakAktivCheckBox_CheckedChanged(null, null);
        }

        private void CsakAktivCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (CsakAktivCheckBox.Checked == true)
            {
                CimKozterJellegSzTC.extFilter = " AND Aktiv= 1";
            }
            else
            {
                CimKozterJellegSzTC.extFilter = "";
            }
        }

        protected void Edit_Event(Int32 indi, String hova)
        {
            InsData_CimKozterJelleg myData = new InsData_CimKozterJelleg();
            myData.ReturnURL = "~/Pages/Common/kodtarak/CimKozterJelleg_Select.aspx?MODUL=2&Iframe=M101013";
            // indi is the chosen row's key. New_Event passes 0, which the insert page treats as a
            // new record and checks for a duplicate name.
            myData.EditID = indi;
            myData.Init();

            String LoadString = "ekl4o3j4h45";
            Session[LoadString] = myData;

            String KeyString = "ekl4o3j4h45";

            // hova is the target page supplied by the table control, and LOAD carries the same
            // session key that was written above.
            Response.Redirect(hova + "?LOAD=" + KeyString + "&MODUL=2");
        }

        protected void New_Event(String hova)
        {
            Edit_Event(0, hova);
        }
    }
}
