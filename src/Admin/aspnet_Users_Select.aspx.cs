/*
 * Admin list of ASP.NET users shown in a SzukitoTablaControl. SelData_aspnet_Users describes the
 * table: its column set, the parts of the SELECT on Users_View, the key column, paging, and the
 * insert page. The page creates and initialises that description on the first request. Edit and
 * New requests store an InsData_aspnet_Users object in the session and redirect to the target page
 * with the session key in the query string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using synoro.Class;

namespace synoro.Admin
{
    public class SelData_aspnet_Users : OsSzukitoTablaAdatok
    {
        /// <summary>
        /// Each Add call gives a field name, caption, width in pixels, alignment, filter type and a
        /// flag. UserId uses SzuroType.Nincs and a false flag, unlike most of the other columns.
        /// </summary>
        override public void Set_TablaOszlopok()
        {
            /* ASP.NET Users */
            TOK = new TablaOszlopok();

            TOK.Add("UserName",     "User Name",	        200, HorizontalAlign.Left,   SzuroType.Szoveg,  true);
            TOK.Add("UserId",       "User UserId",    	100, HorizontalAlign.Left,   SzuroType.Nincs ,  false);
            TOK.Add("RolesL",	    "Roles",      	    500, HorizontalAlign.Left,   SzuroType.Szoveg,  true);
            TOK.Add("DatabaseL",	"Database",      	500, HorizontalAlign.Left,   SzuroType.Szoveg,  true);
            TOK.Add("IsLockedOut",	"IsLockedOut",  	 80, HorizontalAlign.Center, SzuroType.Logikai, true);
            TOK.Add("LastActivityDate","LastActivityDate",180, HorizontalAlign.Left, SzuroType.Nincs ,  true);
        }
        
        /// <summary>
        /// The SELECT is stored as separate parts. The "WHERE 1=1" base means further conditions
        /// can be added with a leading AND.
        /// </summary>
        override public void Set_SzukitoSelectString()
        {
            /* ASP.NET Users */
            SSS                = new SzukitoSelectString();
            SSS.select_string  = "SELECT *";
            SSS.from_string    = "FROM Users_View";
            SSS.where_string   = "WHERE 1=1";
            SSS.orderby_string = "ORDER BY UserName";
        }
        
        /// <summary>
        /// Sets the key column and the paging start of 10 rows on page 1, then builds the columns
        /// and the select parts. InsertURL is set after these calls.
        /// </summary>
        override public void Init()
        {
            MainIndex     = "UserId";
            orderNev      = "";
            RowPerPage    = 10;
            PagerPage     = 1;
            Set_TablaOszlopok();
            Set_SzukitoSelectString();

            InsertURL	  = "~/Admin/aspnet_Users_Insert.aspx";
        }
    }
    
    public class aspnet_Users_Select : System.Web.UI.Page
    {
        synoro.Class.IErrorMasterP
        MyMasterPage;
        String UniqCode;
        int MenuNumber,szolgVKp;
        protected Panel aspnet_UsersPanel;
        protected synoro.Pages.UserControls.SzukitoTablaControl aspnet_UsersSzTC;
        /// <summary>
        /// Returns null when MODUL is absent, which then appears as empty text in the built URLs.
        /// </summary>
        private String MODUL {get { return Request.QueryString["MODUL"]; }}

        /// <summary>
        /// Clearing the session in Page_Init on a fresh GET happens before Page_Load creates the
        /// new table description.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Session.Clear();
            }
        }
      
        
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (synoro.Class.IErrorMasterP)Page.Master;        
            ((HtmlGenericControl)this.Master.FindControl("MenuNameHolder")).InnerText = "Admin/Users";
                        
            // The data object and the control's Init run only on the first request.
            if (!IsPostBack)
            {               
                aspnet_UsersSzTC.myAdatok = new SelData_aspnet_Users();
                aspnet_UsersSzTC.myAdatok.Init();
                aspnet_UsersSzTC.Init();
              }
            // Event subscriptions do not survive a request, so both handlers are attached on every
            // load.
            aspnet_UsersSzTC.Edited_Index_Changed += new Pages.UserControls.
            SzukitoTablaControl.Button_Edit_Delegate(Edit_Event);        
            aspnet_UsersSzTC.Button_New_Click += new Pages.UserControls.
            SzukitoTablaControl.Button_New_Delegate(New_Event);        
        }
    
        /// <summary>
        /// The return URL carries MODUL and Iframe back. For example, MODUL=X and Iframe=1 give
        /// "~/Admin/aspnet_Users_Select.aspx?MODUL=X&amp;Iframe=1".
        /// </summary>
        protected void Edit_Event(int indi,String hova){
            InsData_aspnet_Users ADAT     = new InsData_aspnet_Users();
            ADAT.ReturnURL                = "~/Admin/aspnet_Users_Select.aspx?MODUL=" + MODUL + "&Iframe=" + Request.QueryString["Iframe"];
            ADAT.EditID                   = (int)indi;
            ADAT.Init();            
            // The LOAD parameter in the redirect names this same session key, so the target page
            // can find the object. The fixed key means a later edit overwrites an earlier one in
            // the same session.
            Session["sied9834z5tzt8499"]  = ADAT;
            Response.Redirect(hova+"?LOAD=sied9834z5tzt8499" + "&MODUL=" + MODUL + "&Iframe=" + Request.QueryString["Iframe"]);
        }
        
        /// <summary>
        /// Reuses the edit path with EditID 0 to mark a new record.
        /// </summary>
        protected void New_Event(String hova){            
            Edit_Event(0,hova);        
        }
    }
}
