/*
 * Runs a selection page for family records. On each load it checks that setup data exists and
 * redirects to a fill-in page if it does not. It then sets the master page's menu title from the
 * MODUL query value, and on the first request it initialises the embedded filter table with a
 * SelData_HSNYCsalad. Edit and new actions from that table build an InsData_HSNYCsalad, store it
 * in session and redirect to the editor page the table names.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.UserControls;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;
using System.Data.SqlClient;

namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class HSNYCsalad_Select : System.Web.UI.Page
    {
        IErrorMasterP MyMasterPage = null;
        string UniqCode;

        private string MODUL
        {
            get { return Request.QueryString["MODUL"]; }
        }
        
        protected void Page_Init(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Only the first request clears session; postbacks keep their session state.
                Session.Clear();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            SqlConnection Connection_Prog = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            ClsGetDBParam IntKods = new ClsGetDBParam("HSNyIntkod");
            // Flags add up: 1 when the HSNyIntkod institution count is not exactly one, 2 when no
            // calculation-mode row exists, so both failing gives 3, passed on as TIPUS.
            int jelzo = 0;
            if (DataBaseFuncClass.NumOfOccurence("Intezmeny", "TelepulesID>0 AND ModulAzon='" + IntKods.Ertek + "'", Connection_Prog) != 1)
                jelzo++;

            if (DataBaseFuncClass.NumOfOccurence("HSNYTerDijSzamMod", "SzamolasModja>0", Connection_Prog) == 0)
                jelzo += 2;

            // A one-argument Response.Redirect ends the response, so the rest of Page_Load does
            // not run.
            if (jelzo > 0)
                Response.Redirect("~/Pages/Alapszolgaltatasok/SzocEtk/ToltsdKi.aspx?TIPUS=" + jelzo.ToString());


            MyMasterPage = (IErrorMasterP)this.Page.Master;
            System.Web.UI.HtmlControls.HtmlGenericControl Menuname = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MenuNameHolder");
            // Any other MODUL value leaves the menu title unchanged.
            switch (MODUL)
            {
                case "5":Menuname.InnerText = "Házi segítségnyújtás/Családok";
                    break;
                case "6": Menuname.InnerText = "Szociális Étkeztetés/Családok";
                    break;
            }

            if (!IsPostBack)
                {
                    CsaladSzTC.myAdatok = new SelData_HSNYCsalad();
                    CsaladSzTC.myAdatok.Init();
                    CsaladSzTC.Init();
                }
            // Handlers are attached on every load, postbacks included, because event subscriptions
            // are not kept between requests.
            CsaladSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(Edit_Event);
            CsaladSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(New_Event);
        }

        protected void Edit_Event(int indi,string hova)
        {
            InsData_HSNYCsalad ujadat = new InsData_HSNYCsalad();
            ujadat.ReturnURL = "~/Pages/Alapszolgaltatasok/HSNY/HSNYCsalad_Select.aspx?MODUL=" + MODUL + "&Iframe=" + Request.QueryString["Iframe"];
            ujadat.EditID = indi;
            ujadat.Init();
            // The edit object reaches the target page through session under this key, and the LOAD
            // parameter carries that same key.
            Session["k6k7453f3w"] = ujadat;
            Response.Redirect(hova + "?LOAD=k6k7453f3w&MODUL=" + MODUL + "&Iframe=I" + Request.QueryString["Iframe"]);
            }

        protected void New_Event(string hova)
        {
            // A new record reuses the edit path with EditID 0.
            Edit_Event(0, hova);
        }
    }
}
