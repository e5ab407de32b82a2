/*
 * Code-behind of the list page for rejection reasons. A first, non-postback visit clears the whole
 * session, then builds a SelData_JavaslattetelElutasitasOk, widens its filter to inactive rows and
 * hands it to the table control. On the control's edit or new event, an InsData object is stored
 * in session, carrying the edit ID and a return address to this page. The browser is then
 * redirected to the target page with that session key in the LOAD parameter.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class JavaslattetelElutasitasOk_Select : System.Web.UI.Page
    {
        IErrorMasterP MyMasterPage;

        String UniqCode;
        int MenuNumber;
        int szolgVKp;

        private String MODUL
        {
            get { return Request.QueryString["MODUL"]; }
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Clearing the session on a first visit discards any data objects left by earlier
                // edit pages, along with everything else stored there.
                Session.Clear();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)this.Page.Master;

            var myMenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");

            switch (MODUL)
            {
                case "3":
                    myMenuNameHolder.InnerText = "Család-és gyermekjólét szolgálat/Család-és Gyermekjólét törzsadatok/Javaslattétel hatósági intézkedésre és eredménye/Elutasítás oka";
                    break;
                case "4":
                    myMenuNameHolder.InnerText = "Család-és gyermekjólét központ/Család-és Gyermekjólét törzsadatok/Javaslattétel hatósági intézkedésre és eredménye/Elutasítás oka";
                    break;
            }


            if (!IsPostBack)
            {
                JavaslattetelElutasitasOkSzTC.myAdatok = new SelData_JavaslattetelElutasitasOk();
                // Replaces the class default WHERE Aktiv = 1, so inactive reasons are listed too.
                // It is set before either Init call.
                JavaslattetelElutasitasOkSzTC.myAdatok.SSS.where_string = "WHERE 1=1";
                JavaslattetelElutasitasOkSzTC.myAdatok.Init();
                JavaslattetelElutasitasOkSzTC.Init();
            }

            // Attached again on every request, so edit and new clicks raised on a postback reach
            // this page.
            JavaslattetelElutasitasOkSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(Edit_Event);
            JavaslattetelElutasitasOkSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(New_Event);
        }

        protected void Edit_Event(int indi, string hova)
        {
            InsData_JavaslattetelElutasitasOk valami = new InsData_JavaslattetelElutasitasOk();

            // ReturnURL brings the user back to this list with the same MODUL and Iframe values
            // after save or cancel.
            valami.ReturnURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JavaslattetelElutasitasOk_Select.aspx?MODUL=" + MODUL + "&Iframe=" + Request.QueryString["Iframe"];
            valami.EditID = indi;
            valami.Init();
   
            // The fixed key written here is the same one passed as LOAD, which the insert page
            // reads back.
            Session["h87r872r328732r8u"] = valami;

            Response.Redirect(hova + "?LOAD=h87r872r328732r8u&MODUL=" + MODUL + "&Iframe=I" + Request.QueryString["Iframe"]);
        }

        protected void New_Event(string hova)
        {
            // A new record is opened as an edit with ID 0, the same key value Get_New_Row gives a
            // fresh row.
            Edit_Event(0, hova);
        }
    }
}
