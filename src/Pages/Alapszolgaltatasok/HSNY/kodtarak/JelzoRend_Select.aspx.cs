using System;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.UserControls;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak
{
    public partial class JelzoRend_Select : Page
    {
	    string UniqCode = "CsU";

        private IErrorMasterP MyMasterPage;

 	    private string MODUL { get { return Request.QueryString["MODUL"]; } }

        /// <summary>
        /// On first load all session state is cleared, including objects other pages left behind.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Session.Clear();
            }
            UniqCode = "JelRend" + Request.QueryString["Iframe"];
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            SqlConnection con = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            ClsGetDBParam P = new ClsGetDBParam("HSNyIntkod");
            int Category = 0;
            // Category is a bit sum. 1 means there is not exactly one institution with a
            // settlement for this module code. 2 means no calculation mode is set. Both give 3.
            if (DataBaseFuncClass.NumOfOccurence("Intezmeny", "TelepulesID>0 AND ModulAzon='"+P.Ertek+"'", con) != 1) Category = Category + 1;
            if (DataBaseFuncClass.NumOfOccurence("HSNYTerDijSzamMod", "SzamolasModja>0", con) == 0) Category = Category + 2;
            if (Category > 0) Response.Redirect("~/Pages/Alapszolgaltatasok/SzocEtk/ToltsdKi.aspx?TIPUS=" + Category);

            // The master page must implement IErrorMasterP, or this cast throws.
            MyMasterPage = (IErrorMasterP)this.Page.Master;
            if (!IsPostBack)
            {
                HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
                // Only MODUL 5 and 6 set a caption and style; other values leave the defaults.
                switch (MODUL)
                {
                    case "5":
                        {
                            MenuNameHolder.InnerText = "Házi segítségnyújtás/Jelzőrendszerek";
                            JelzoRend_SelectPanel.CssClass = "HSNYSzukGrid";
                            break;
                        }
                    case "6":
                        {
                            MenuNameHolder.InnerText = "Szociális Étkeztetés/Jelzőrendszerek";
                            JelzoRend_SelectPanel.CssClass = "SzEtkSzukViewControl";
                            break;
                        }
                }

                JelzoRendSzTC.myAdatok = new SelData_JelzoRend();
                JelzoRendSzTC.myAdatok.POPUP = "0";
                JelzoRendSzTC.myAdatok.POPUPTYPE = "0";
                JelzoRendSzTC.myAdatok.Init();
                JelzoRendSzTC.Init();
            }
            // Handlers are attached again on every request so postback events still fire.
            JelzoRendSzTC.Edited_Index_Changed += Edit_Event;
            JelzoRendSzTC.Button_New_Click += New_Event;
        }

        protected void Edit_Event(int indi, string hova)
        {
            InsData_JelzoRend m = new InsData_JelzoRend();
            m.ReturnURL = "~/Pages/Alapszolgaltatasok/HSNY/kodtarak/JelzoRend_Select.aspx?MODUL=" + MODUL +"&Iframe="+ Request.QueryString["Iframe"];
            m.EditID = indi;
            m.POPUP = "0";
            // The session key must match the LOAD parameter so the target page can find this
            // object.
            Session["de93erjk348r"] = m;
            Response.Redirect(hova + "?LOAD=de93erjk348r&MODUL=" + MODUL + "&POPUP=0&Iframe=I" + Request.QueryString["Iframe"]);
        }

        protected void New_Event(string hova)
        {
            // A new record is an edit with EditID 0.
            Edit_Event(0, hova);
        }
    }
}
