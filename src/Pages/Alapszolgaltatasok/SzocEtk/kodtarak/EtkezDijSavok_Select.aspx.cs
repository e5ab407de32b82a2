/*
 * Lists the income bands for the family flag given in the CSALADOS query value, and passes the
 * chosen row to the insert page. On the first request session state is cleared and the table
 * control gets a freshly built SelData_EtkezDijSavok. The Edit and New events build an
 * InsData_EtkezDijSavok with the record ID and a return URL, put it into session state, and
 * redirect to the target page with that session key in LOAD.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public partial class EtkezDijSavok_Select : System.Web.UI.Page
    {
        IErrorMasterP MyMasterPage;
        private string UniqCode;
        private int MenuNumber;

        int szolgVKp;

        private String MODUL
        {
            get { return Request.QueryString["MODUL"]; }
        }
        private String CSALADOS
        {
            get { return Request.QueryString["CSALADOS"]; }
        }

        protected void Page_Init(Object sender, EventArgs e)
        {

            // Clearing on the first request removes data objects left in session state by earlier
            // visits to this or other pages.
            if (!IsPostBack) Session.Clear();
        }


        protected void Page_Load(Object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)this.Page.Master;

            HtmlGenericControl myMenu_sor = (HtmlGenericControl)Master.FindControl("MenuNameHolder");

            myMenu_sor.InnerText = "Szociális Étkeztetés/Törzsadatok/Főzőkonyha";

            if (!IsPostBack)
            {
                // Built only on the first request; the table control keeps its data object on
                // postbacks.
                EtkezDijSavokSzTC.myAdatok = new SelData_EtkezDijSavok(CSALADOS);
                EtkezDijSavokSzTC.myAdatok.Init();
                EtkezDijSavokSzTC.Init();
            }

            EtkezDijSavokSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(Edit_Event);
            EtkezDijSavokSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(New_Event);

        }

        protected void Edit_Event(int indi, String hova)
        {
            // The return URL carries MODUL, Iframe and CSALADOS, so coming back rebuilds the same
            // filtered list.
            InsData_EtkezDijSavok ins_data = new InsData_EtkezDijSavok(CSALADOS);
            ///megadni a Sessionbenlevő Data osztálynak a visszatérési URLcímet

            ins_data.ReturnURL = "~/Pages/Alapszolgaltatasok/SzocEtk/kodtarak/EtkezDijSavok_Select.aspx?MODUL=" + MODUL + "&Iframe=" + Request.QueryString["Iframe"] + "&CSALADOS=" + CSALADOS;
            ///megadni a rekord ID-jét
            ins_data.EditID = indi;


            ins_data.Init();


            // The fixed session key is also passed in the LOAD query value, which the insert page
            // uses to find this object.
            Session["fdo43irf9fgru8g43ut88"] = ins_data;

            // The Iframe value is passed on with an "I" prefix added.
            Response.Redirect(hova + "?LOAD=" + "fdo43irf9fgru8g43ut88" + "&MODUL=" + MODUL + "&Iframe=I" + Request.QueryString["Iframe"]);
        }


        protected void New_Event(String hova)
        {

            // A new item is an edit with record ID 0.
            Edit_Event(0, hova);
        }
    }
}
