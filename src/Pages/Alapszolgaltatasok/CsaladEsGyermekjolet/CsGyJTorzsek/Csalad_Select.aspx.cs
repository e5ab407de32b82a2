/*
 * Serves a page that lists families through the CsaladSzTC filter-table control and hands edit or
 * new requests to another form page. Page_Load first requires exactly one matching Intezmeny row
 * for the module picked by the MODUL query value, and redirects otherwise. It then sets the menu
 * caption, builds the control's data only on the first load, and subscribes both control events on
 * every request. Edit_Event stores an InsData_Csalad holding the return URL and the edited id in
 * session, then redirects with that session key as LOAD.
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
    public partial class Csalad_Select : System.Web.UI.Page
    {
        private IErrorMasterP MyMasterPage;
        private string UniqCode;
        protected void Page_Init(object sender, EventArgs e)
        {
            // A first, non-postback request wipes every session entry, so an object left under the
            // LOAD key by an earlier edit does not survive a fresh visit.
            if (!IsPostBack) Session.RemoveAll();
            Session.Timeout = 20;
        }

        private string MODUL
        {
            get
            {
                return Request.QueryString["MODUL"];
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            System.Data.SqlClient.SqlConnection connection = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            // MODUL "3" picks "szolgalat"; any other value, missing included, picks "kozpont".
            // Zero and several matching rows both redirect, since only a count of exactly 1
            // passes.
            if (DataBaseFuncClass.NumOfOccurence("Intezmeny", "TelepulesID>0 AND ModulAzon='" + (MODUL == "3" ? "szolgalat" : "kozpont") + "'", connection) != 1)
                Response.Redirect("~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJToltsdKi.aspx");

            MyMasterPage = (IErrorMasterP)this.Page.Master;
            HtmlGenericControl MenuName = (HtmlGenericControl)this.Master.FindControl("MenuNameHolder");

            // Values other than "3" and "4" leave the caption as the master page set it.
            switch (MODUL)
            {
                case "3": MenuName.InnerText = "Család-és gyermekjólét szolgálat/Családok"; break;
                case "4": MenuName.InnerText = "Család-és gyermekjólét központ/Családok"; break;
            }

            if (!IsPostBack)
            {
                CsaladSzTC.myAdatok = new SelData_Csalad();
                CsaladSzTC.myAdatok.Init();
                CsaladSzTC.Init();
            }
            // Delegate subscriptions are not kept between requests, so these run on postbacks too,
            // where the control raises its events.
            CsaladSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(Edit_Event);
            CsaladSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(New_Event);
        }

        /// <summary>
        /// indi is the record id to edit, and New_Event passes 0 for a new one. The return URL
        /// passes Iframe back unchanged, but the target gets it prefixed with "I": Iframe=x arrives
        /// as Iframe=Ix.
        /// </summary>
        protected void Edit_Event(Int32 indi, string hova)
        {
            InsData_Csalad ids = new InsData_Csalad();
            ids.ReturnURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/Csalad_Select.aspx?MODUL=" + MODUL + "&Iframe=" + Request.QueryString["Iframe"];
            ids.EditID = indi;
            ids.Init();
            Session["de93erjk348r"] = ids;
            Response.Redirect(hova + "?LOAD=de93erjk348r&MODUL=" + MODUL + "&Iframe=I" + Request.QueryString["Iframe"]);
        }
        protected void New_Event(string hova)
        {
            Edit_Event(0, hova);
        }
    }
}
