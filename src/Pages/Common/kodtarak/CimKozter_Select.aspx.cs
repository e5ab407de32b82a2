/*
 * Lists CimKozterulet rows in a SzukitoTablaControl and sends the user to the insert page to edit
 * or add one. SelData_CimKozter holds the column layout, the base query and the paging. Page_Load
 * installs a new instance on first load and sets the active-only filter from the checkbox on every
 * request. Edit_Event and New_Event pass an InsData_CimKozter to the insert page through Session
 * under one fixed key, named in the LOAD query value.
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
        public class SelData_CimKozter : OsSzukitoTablaAdatok
        {
            override public void Set_TablaOszlopok()
            {
                TOK = new TablaOszlopok();
                TOK.Add("KozteruletNev", "Közterületnév", 400, HorizontalAlign.Left, SzuroType.Szoveg, true);
                TOK.Add("Aktiv", "Aktív", 80, HorizontalAlign.Center, SzuroType.LogikaiNemSzur, true);
            }

            override public void Set_SzukitoSelectString()
            {
                SSS = new SzukitoSelectString();

                SSS.select_string = "SELECT KozteruletID,KozteruletNev,Aktiv";
                SSS.from_string = "FROM CimKozterulet";
                // This active-only default is overridden in Page_Load, where the checkbox decides
                // instead.
                SSS.where_string = "WHERE Aktiv=1";
                // Ordered by hasznalt descending, with ties broken by street name ascending.
                SSS.orderby_string = "ORDER BY hasznalt DESC,KozteruletNev ASC";
                HasznB = true;

                SSS.table_string = "CimKozterulet";
                SSS.ID_string = "KozteruletID";
            }

            override public void Init()
            {
                MainIndex = "KozteruletID";
                orderNev = "";
                // Ten rows per page, starting on page one; MainIndex names the key column the
                // table reports on selection.
                RowPerPage = 10;
                PagerPage = 1;
                InsertURL = "~/Pages/Common/kodtarak/CimKozter_Insert.aspx";
            }

            /// <summary>
            /// The constructor fills TOK and SSS at once, so Page_Load can change SSS.where_string
            /// before calling Init.
            /// </summary>
            public SelData_CimKozter()
            {
                Set_TablaOszlopok();
                Set_SzukitoSelectString();
            }
        
    }

    public partial class CimKozter_Select : System.Web.UI.Page
    {
        IErrorMasterP MyMasterPage;

        string UniqCode;
        Int32 MenuNumber;

        protected void Page_Init(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Only on a fresh visit is the pending edit object removed, using the same key
                // that Edit_Event writes.
                Session.Remove("sg5o9k5zt8i4j");
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)this.Page.Master;

            HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            MenuNameHolder.InnerText = "Törzsadatok/Cím/Közterület";

            if (this.IsPostBack == false)
            {
                CimKozterSzTC.myAdatok = new SelData_CimKozter();
                // WHERE 1=1 lists inactive rows too and keeps the query valid when an " AND ..."
                // filter is appended.
                CimKozterSzTC.myAdatok.SSS.where_string = "WHERE 1=1";
                CimKozterSzTC.myAdatok.Init();
                CimKozterSzTC.Init();
            }

            CimKozterSzTC.Edited_Index_Changed += Edit_Event;
            CimKozterSzTC.Button_New_Click += New_Event;
            CsakAktivCheckBox.CheckedChanged += CsakAktivCheckBox_CheckedChanged;
            // Invoked by hand on each load so that extFilter reflects the checkbox even when no
            // change event fires on a postback.
            CsakAktivCheckBox_CheckedChanged(null, null);
        }

        private void CsakAktivCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (CsakAktivCheckBox.Checked == true)
            {
                CimKozterSzTC.extFilter = " AND Aktiv= 1";
            }
            else
            {
                CimKozterSzTC.extFilter = "";
            }
        }

        protected void Edit_Event(Int32 indi, String hova)
        {
            InsData_CimKozter myData = new InsData_CimKozter();
            myData.ReturnURL = "~/Pages/Common/kodtarak/CimKozter_Select.aspx?MODUL=2&Iframe=M101112";
            // 0 here, coming from New_Event, marks a new record; any other value is the key of the
            // selected row.
            myData.EditID = indi;
            myData.Init();

            String LoadString = "sg5o9k5zt8i4j";
            Session[LoadString] = myData;

            String KeyString = "sg5o9k5zt8i4j";

            // The insert page reads the object back from Session using this LOAD value and returns
            // to ReturnURL afterwards.
            Response.Redirect(hova + "?LOAD=" + KeyString + "&MODUL=2");
        }

        protected void New_Event(String hova)
        {
            Edit_Event(0, hova);
        }
    }
}
