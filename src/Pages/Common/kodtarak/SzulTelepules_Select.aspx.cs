/*
 * List page for birth towns. A fresh visit clears the session key used to pass edit data. First
 * load builds SelData_SzulTelepules with every row included and initialises the table control; the
 * "active only" checkbox adds an extra filter. Edit and new store an InsData_SzulTelepules in
 * session and redirect to the target page with that key in LOAD.
 */
using System;
using System.Web.UI.HtmlControls;
using synoro.Class;

namespace synoro.Pages.Common.kodtarak
{
    public partial class SzulTelepules_Select : System.Web.UI.Page
    {
        private IErrorMasterP MyMasterPage;
        protected void Page_Init(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Session.Remove("r34tzu6766");
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)Page.Master;
            ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Törzsadatok/Személy/Születési település";
            if (!IsPostBack)
            {
                SzulTelepulesSzTC.myAdatok = new SelData_SzulTelepules();
                // The default active-only filter is replaced so inactive towns are listed; the
                // checkbox narrows the list again.
                SzulTelepulesSzTC.myAdatok.SSS.where_string = "WHERE 1=1";
                SzulTelepulesSzTC.myAdatok.Init();
                SzulTelepulesSzTC.Init();
            }
            SzulTelepulesSzTC.Edited_Index_Changed += Edit_Event;
            SzulTelepulesSzTC.Button_New_Click += New_Event;
            CsakAktivCheckBox.CheckedChanged += CsakAktivCheckBox_CheckedChanged;
            // Runs on every load so the grid filter always reflects the checkbox, whether or not
            // it changed.
            CsakAktivCheckBox_CheckedChanged(null, null);
        }

        private void CsakAktivCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SzulTelepulesSzTC.extFilter = CsakAktivCheckBox.Checked ? string.Format(" AND Aktiv= {0}", 1) : string.Empty;
        }

        protected void Edit_Event(int indi, string hova)
        {
            InsData_SzulTelepules myPageData = new InsData_SzulTelepules();

            // The return URL uses fixed MODUL and Iframe values, and the redirect carries only
            // LOAD and MODUL=2; incoming query values are not passed on.
            myPageData.ReturnURL = "~/Pages/Common/kodtarak/SzulTelepules_Select.aspx?MODUL=2&Iframe=M101112";
            myPageData.EditID = indi;
            myPageData.Init();

            Session["r34tzu6766"] = myPageData;
            Response.Redirect(hova + "?LOAD=r34tzu6766&MODUL=2");

        }

        protected void New_Event(String hova)
        {
            // EditID 0 makes the insert page treat the record as new.
            Edit_Event(0, hova);
        }
    }
}
