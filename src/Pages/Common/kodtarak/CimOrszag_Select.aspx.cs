/*
 * Lists country records in a filterable table control and opens the insert/edit form. On first
 * load it builds a SelData_CimOrszag with an open WHERE clause; the only-active check box sets an
 * extra Aktiv filter on every request. Editing or creating stores an InsData_CimOrszag under a
 * fixed session key and redirects with that key as LOAD. The key is removed each time the page is
 * opened without a postback.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;



namespace synoro.Pages.Common.kodtarak
{
    public partial class CimOrszag_Select : Page
    {
        private IErrorMasterP MyMasterPage;
        private string UniqCode;
        private int MenuNumber;
        
        protected void Page_Init(object sender, EventArgs e)

        {

            // Clearing on non-postback loads drops any edit object left from an earlier visit
            // under this key.
            if (!IsPostBack)
            {
                // ha nem postbackkal jovunk, ki kell urinteni a sessiont
                Session.Remove("dlweifwuwr8tj38tz");

            }

        }
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = ((IErrorMasterP)Page.Master);
            HtmlGenericControl menunameholder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            menunameholder.InnerText = "Törzsadatok/Cím/Ország";
            if (!IsPostBack)
            {

                CimOrszagSzTC.myAdatok = new SelData_CimOrszag();
                // Replaces the constructor's WHERE Aktiv=1, so inactive rows are listed unless the
                // check box filter is on.
                CimOrszagSzTC.myAdatok.SSS.where_string = "WHERE 1=1";
                CimOrszagSzTC.myAdatok.Init();
                CimOrszagSzTC.Init();
            }
            CimOrszagSzTC.Edited_Index_Changed +=new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(Edit_Event);
            CimOrszagSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(New_Event);
            this.CsakAktivCheckBox.CheckedChanged += new EventHandler(this.CsakAktivCheckBox_CheckedChanged);            
            // Called directly so extFilter matches the check box on every request, including the
            // first load, where no change event fires. Checked appends " AND Aktiv= 1"; unchecked
            // clears the filter.
            this.CsakAktivCheckBox_CheckedChanged(null, null);        
        }

        private void CsakAktivCheckBox_CheckedChanged(object sender, EventArgs e)
        {            
            CimOrszagSzTC.extFilter = CsakAktivCheckBox.Checked ? String.Format(" AND Aktiv= {0}", 1) : String.Empty; 
        }

        protected void Edit_Event(int indi, string hova)
        {
            InsData_CimOrszag adatok = new InsData_CimOrszag();
            // The insert page redirects here after a save or cancel outside popup mode.
            adatok.ReturnURL = "~/Pages/Common/kodtarak/CimOrszag_Select.aspx?MODUL=2&Iframe=M101112";
            adatok.EditID = indi;
            adatok.Init();
            string kod = "dlweifwuwr8tj38tz";
            Session[kod] = adatok;
            // The insert page reads the object back from Session using this LOAD value.
            Response.Redirect(hova + "?LOAD=" + kod + "&MODUL=2");
        }

        protected void New_Event(string hova)
        {
            // EditID 0 is what the insert page treats as a new record, which turns on its
            // duplicate check.
            Edit_Event(0, hova);

        }
    }
}
