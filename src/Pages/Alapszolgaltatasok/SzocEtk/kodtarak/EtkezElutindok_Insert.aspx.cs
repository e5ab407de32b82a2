/*
 * Edits one rejection reason, using the data object stored in session state under the LOAD query
 * value, with Save and Cancel buttons and no Delete. With POPUP=1 the page uses the empty master
 * page and skips the menu label. In that case Save and Cancel hide the detail panel instead of
 * redirecting to the return URL.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public partial class EtkezElutindok_Insert : System.Web.UI.Page
    {
        private String POPUP
        {
            get { return Request.QueryString["POPUP"]; }
        }
        private String MODUL
        {
            get { return Request.QueryString["MODUL"]; }
        }
        protected void Page_PreInit(Object sender, EventArgs e)
        {

            if (POPUP == "1") MasterPageFile = "~/EmptyMasterPage.master";
        }
        protected void Page_Load(object sender, EventArgs e)
        {


            if (POPUP != "1")
            {
                HtmlGenericControl myMenu_sor = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
                // MODUL "5" and "6" choose the menu path; any other value leaves the label as the
                // master page set it.
                switch (MODUL)
                {
                    case "5":
                        myMenu_sor.InnerText = "Házi segítségnyújtás/Törzsadatok/Elutasítás oka";
                        break;
                    case "6":
                        myMenu_sor.InnerText = "Szociális Étkeztetés/Törzsadatok/Elutasítás oka";
                        break;
                   
                }
            }
            this.EtkezElutindokIFC.reszletesPanel = this.EtkezElutindokReszletesAdatokPanel;
            if (!IsPostBack)
            {
                //Változók beállitása
                String LOAD = Request.QueryString["LOAD"]; //ez lesz a Sessionben a Data osztály neve!!!!

                // Loaded only on the first request, when the form control takes the data object
                // from session state and initialises it.
                this.EtkezElutindokIFC.myAdatok = (InsData_EtkezElutindok)(Session[LOAD]);
                this.EtkezElutindokIFC.myAdatok.Init();

              

                //Változók beállitása vége!!!!!!!!!!!!!!!
                this.EtkezElutindokIFC.Init();
            }

            // Button handlers are attached on every load, because subscriptions are not kept
            // between requests.
            this.EtkezElutindokSzBC.BtnSave_Click += new EventHandler(SaveButton_Click);
            this.EtkezElutindokSzBC.BtnCancel_Click += new EventHandler(CancelButton_Click);
         }

        #region Esemenyek



        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (POPUP != "1") Response.Redirect(this.EtkezElutindokIFC.myAdatok.ReturnURL);
            else this.EtkezElutindokReszletesAdatokPanel.Visible = false;
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Save_Main writes the record before the redirect; a redirect ends the current
            // request.
            this.EtkezElutindokIFC.Save_Main();
            if (POPUP != "1") Response.Redirect(this.EtkezElutindokIFC.myAdatok.ReturnURL);
            else this.EtkezElutindokReszletesAdatokPanel.Visible = false;

        }

        #endregion
    }
}
