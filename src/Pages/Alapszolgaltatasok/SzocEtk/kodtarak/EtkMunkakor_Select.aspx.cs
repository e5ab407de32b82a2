/*
 * Lists job-title records in a filter table control and opens the insert page for edits and new
 * entries. On a first visit the session is cleared and a fresh SelData_EtkMunkakor is set up. When
 * the table raises its edit or new event, Edit_Event builds a loader, stores it in Session under a
 * fixed key, and redirects to the target page with that key in LOAD.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public partial class EtkMunkakor_Select : System.Web.UI.Page
    {
        private IErrorMasterP MyMasterPage;
        string UniqCode;
        int MenuNumber;
        private int szolgVKp=0;

        private string MODUL
        {
            get { return Request.QueryString["MODUL"]; }
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            // Clears all session state on a fresh request, so any previously stored loader is
            // gone.
            if (!IsPostBack) Session.Clear();            
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)Page.Master;
            
            ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Szociális Étkeztetés/Törzsadatok/Munkakörök";
            
            if (!IsPostBack)
            {                
                EtkMunkakorSzTC.myAdatok = new SelData_EtkMunkakor();
                EtkMunkakorSzTC.myAdatok.Init();                
                EtkMunkakorSzTC.Init();
            }

            // Event subscriptions are reattached on every load because they do not persist across
            // postbacks.
            EtkMunkakorSzTC.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(Edit_Event);
            EtkMunkakorSzTC.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(New_Event);

        }

        protected void Edit_Event(int indi, string hova)
        {
            InsData_EtkMunkakor loader = new InsData_EtkMunkakor();
            // Sets the page to return to, preserving MODUL and Iframe.
            loader.ReturnURL = "~/Pages/Alapszolgaltatasok/SzocEtk/kodtarak/EtkMunkakor_Select.aspx?MODUL="
                + MODUL + "&Iframe=" + Request.QueryString["Iframe"];

            // An EditID of 0 is what New_Event passes for a new record.
            loader.EditID = indi;                                                
            loader.Init();
            
            string ajm = "h6ez6565u5ju5j";
            // The key is fixed, so a later edit or new request replaces the stored loader.
            Session[ajm] = loader;
            // The Iframe value is passed on with an "I" prefix.
            Response.Redirect(hova + "?LOAD=" + ajm + "&MODUL=" + MODUL + "&Iframe=I" + Request.QueryString["Iframe"]);
        }
        protected void New_Event(string hova)
        {
            Edit_Event(0, hova);
        }                     
    }
}
