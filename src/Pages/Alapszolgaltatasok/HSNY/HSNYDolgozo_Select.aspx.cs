/*
 * Shows the employee list for the module chosen by the MODUL query value, "5" or "6", and sends
 * the user to the edit page for a chosen or new employee. Every load first checks that exactly one
 * institution row exists for the module's institution code and that a fee calculation mode is set,
 * and redirects to a fill-in page if either check fails. It then sets the breadcrumb and menu
 * number, builds the grid's SelData_HSNYDolgozo source on the first request, and attaches the
 * rontott filter and the grid's edit and new events.
 */
using synoro.Class;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;
using synoro.Pages.UserControls;
using System.Data.SqlClient;

namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public class HSNYDolgozo_Select : System.Web.UI.Page
    {
        private string UniqCode = "CsU";
       
        private IErrorMasterP MyMasterPage;

        private int MenuNumber;
        private ClsGetDBParam myGetDBParam;

        protected Panel SzurokPanel;
        protected CheckBox RontSzurCheckBox;
        protected SzukitoTablaControl HSNYDolgozoSzTC;

        private string MODUL
        {
            get
            {
                return Request.QueryString["MODUL"];
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            
            // The database is picked by the Catalog cookie, and this one connection serves every
            // count below.
            SqlConnection acnEvira = synoro.Class.Log.Get_Connection(Request.Cookies["Catalog"].Value);
            ClsGetDBParam getDBParam = new ClsGetDBParam(MODUL == "6" ? "SzocEtkeztetesIntkod" : "HSNyIntkod");

            // sajt works as a code: 1 when the institution count is not exactly 1, plus 2 when the
            // fee mode check fails, so a page that fails both checks redirects with TIPUS=3.
            int sajt = 0;
            if (DataBaseFuncClass.NumOfOccurence("Intezmeny", "TelepulesID>0 AND ModulAzon='" + (getDBParam.Ertek + "").Replace("'", "''") + "'", acnEvira) != 1)
            {
                sajt++;
            }
            // For MODUL 6 the EtkezTerDijSzamMod table must hold exactly one positive row; for any
            // other MODUL the HSNYTerDijSzamMod table only needs at least one.
            if (MODUL == "6" ? DataBaseFuncClass.NumOfOccurence("EtkezTerDijSzamMod", "TerDijSzamMod>0", acnEvira) != 1
                : DataBaseFuncClass.NumOfOccurence("HSNYTerDijSzamMod", "SzamolasModja>0", acnEvira) == 0)
            {
                sajt = sajt + 2;
            }

            // Response.Redirect with one argument ends the request, so the rest of Page_Load runs
            // only when both checks passed.
            if (sajt > 0)
            {
                Response.Redirect("~/Pages/Alapszolgaltatasok/SzocEtk/ToltsdKi.aspx?TIPUS=" + sajt.ToString());
            }


            if (MODUL == "5")
            {
                getDBParam = new ClsGetDBParam("HSNyIntkod");
                if (DataBaseFuncClass.NumOfOccurence("HSNYTerDijSzamMod", "SzamolasModja>0", acnEvira) != 1)
                {
                    sajt = sajt + 2;
                }

            }

            if (MODUL == "6")
            {
                getDBParam = new ClsGetDBParam("SzocEtkeztetesIntkod");
                if (DataBaseFuncClass.NumOfOccurence("EtkezTerDijSzamMod", "TerDijSzamMod>0", acnEvira) != 1)
                {
                    sajt = sajt + 2;
                }
            }


            HtmlGenericControl MenuTree = (HtmlGenericControl)Master.FindControl("MenuNameHolder");

            // Any MODUL other than "5" or "6" leaves the breadcrumb text unchanged and MenuNumber
            // at 0.
            switch (MODUL)
            {
                case "5":
                    MenuTree.InnerText = "Házi segítségnyújtás/Személyek/Foglalkoztatottak";
                    MenuNumber = 121211;
                    break;
                case "6":
                    MenuTree.InnerText = "Szociális Étkeztetés/Személyek/Foglakoztatottak";
                    MenuNumber = 131211;
                    break;
            }
            
            // The grid's data object is built only on the first request; postbacks do not replace
            // it.
            if (!IsPostBack)
            {
                HSNYDolgozoSzTC.myAdatok = new SelData_HSNYDolgozo();
                HSNYDolgozoSzTC.myAdatok.POPUP = "0";
                HSNYDolgozoSzTC.myAdatok.POPUPTYPE = "0";
                HSNYDolgozoSzTC.myAdatok.paramok["MODUL"] = Request.QueryString["MODUL"].ToString();
                HSNYDolgozoSzTC.myAdatok.Init();
                HSNYDolgozoSzTC.Init();
            }


            // Handlers added in code do not survive between requests, so they are attached on
            // every load, and the direct call copies the checkbox's current state into extFilter.
            RontSzurCheckBox.CheckedChanged += new EventHandler(this.RontSzurCheckBox_CheckedChanged);
            RontSzurCheckBox_CheckedChanged(null, null);

            HSNYDolgozoSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(this.Edit_Event);
            HSNYDolgozoSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(this.New_Event);
        }

        private void RontSzurCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Checked gives " AND rontott = 1" and unchecked gives " AND rontott = 0", so the list
            // shows either only rontott rows or only the others.
            HSNYDolgozoSzTC.extFilter = String.Format(" AND rontott = {0}", RontSzurCheckBox.Checked ? 1 : 0);
        }

        protected void Edit_Event(int indi, string hova)
        {
            InsData_HSNYDolgozo myData = new InsData_HSNYDolgozo();

            // After editing, the user comes back here with the same MODUL and Iframe values.
            myData.ReturnURL = "~/Pages/Alapszolgaltatasok/HSNY/HSNYDolgozo_Select.aspx"
               + "?MODUL=" + MODUL
               + "&Iframe=" + Request.QueryString["Iframe"];
            myData.EditID = indi;
            myData.POPUP = "0";
            myData.POPUPTYPE = "1";
            // The data object is passed in Session under this key, and the same key is sent as
            // LOAD so the target page can find it.
            Session["gt43z65uj67jk58j6"] = myData;

            Page.Response.Redirect(hova + "?LOAD=" + "gt43z65uj67jk58j6" + "&MODUL=" + MODUL + "&POPUP=0&POPUPTYPE=1" + "&Iframe=I" +Request.QueryString["Iframe"]);
        }

      

        protected void New_Event(string hova)
        {
            // A new record goes through the edit path with ID 0.
            Edit_Event(0, hova);
        }      
    }
}
