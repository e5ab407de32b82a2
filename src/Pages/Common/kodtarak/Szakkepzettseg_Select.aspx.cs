/*
 * List page for qualifications. On first load it builds SelData_Szakkepzettseg, widens its filter
 * to every row, and initialises both it and the table control. The "active only" checkbox adds an
 * extra filter. Edit and new both store a fresh InsData_Szakkepzettseg in session under a fixed
 * key and redirect to the target page, passing that key in LOAD. A fresh, non-postback visit
 * clears that key.
 */
using System;
using synoro.Class;
using synoro.Pages.UserControls;
using System.Web.UI.HtmlControls;

namespace synoro.Pages.Common.kodtarak
{
    public partial class Szakkepzettseg_Select : System.Web.UI.Page
    {
        private string MODUL
        {
            get { return Request.QueryString["MODUL"]; }
        }
        IErrorMasterP MyMasterPage;
        string UniqCode;
        int MenuNumber;
        protected void Page_Init(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Drops a data object left from an earlier edit, so an old record is not reopened
                // through a stale key.
                Session.Remove("de93erjk348r");
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)Page.Master;
            ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Törzsadatok/Személy/Szakképzettség";
            if (!IsPostBack)
            {
                SzakkepzettsegSzTC.myAdatok = new SelData_Szakkepzettseg();
                SzakkepzettsegSzTC.myAdatok.SSS.where_string = "WHERE 1=1";
                SzakkepzettsegSzTC.myAdatok.Init();
                SzakkepzettsegSzTC.Init();
            }
            SzakkepzettsegSzTC.Edited_Index_Changed += Edit_Event;
            SzakkepzettsegSzTC.Button_New_Click += New_Event;
            CsakAktivCheckBox.CheckedChanged += CsakAktivCheckBox_CheckedChanged;
            // Called on every load, not only when the box changes, so extFilter always matches the
            // current checkbox state.
            CsakAktivCheckBox_CheckedChanged(null, null);
        }

        private void CsakAktivCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // When checked, the grid query gets " AND Aktiv= 1" appended; when unchecked, the
            // filter is cleared.
            SzakkepzettsegSzTC.extFilter = CsakAktivCheckBox.Checked ? string.Format(" AND Aktiv= {0}", 1) : string.Empty;
        }
        protected void Edit_Event(int indi, string hova)
        {
            InsData_Szakkepzettseg myPageData = new InsData_Szakkepzettseg();

            // The incoming MODUL and Iframe values are carried into ReturnURL and the redirect, so
            // save or cancel return to the same context.
            myPageData.ReturnURL = "~/Pages/Common/kodtarak/Szakkepzettseg_Select.aspx?MODUL=" + MODUL + "&Iframe=" + Request.QueryString["Iframe"];
            myPageData.EditID = indi;
            myPageData.Init();

            Session["de93erjk348r"] = myPageData;
            Response.Redirect(hova + "?LOAD=de93erjk348r&MODUL=" + MODUL + "&Iframe=" + Request.QueryString["Iframe"]);

        }

        protected void New_Event(String hova)
        {
            // EditID 0 is what the insert page treats as a new record.
            Edit_Event(0, hova);
        }
    }
}
