/*
 * Inserts, edits or deletes one income band, working on a data object that the list page put into
 * session state under the name given in the LOAD query value. With POPUP=1 the page uses the empty
 * master page, and Save, Cancel and Delete hide the detail panel instead of redirecting to the
 * stored return URL. A new-record flag in session state, set by the form control's New and Edit
 * events, decides whether Delete is enabled.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.UserControls.SzuroControl;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public partial class EtkezDijSavok_Insert : System.Web.UI.Page
    {
        private String POPUP
        {
            get { return Request.QueryString["POPUP"]; }
        }
        private String MODUL
        {
            get { return Request.QueryString["MODUL"]; }
        }
        /// <summary>
        /// Read in Page_Init and saved in Page_Unload under UniqCode, so the form's New or Edit
        /// decision survives postbacks.
        /// </summary>
        bool ujRekord;
        /// <summary>
        /// Page_Init replaces this value before any session access, so the key always has the form
        /// "Psz" plus the Iframe query value.
        /// </summary>
        private string UniqCode = "EDS";

        SqlConnection con;

        protected void Page_PreInit(Object sender, EventArgs e)
        {

            // The master page can be changed only in PreInit, before the page builds its control
            // tree.
            if (POPUP == "1") MasterPageFile = "~/EmptyMasterPage.master";
        }
        protected void save_session()
        {
            Session[this.UniqCode + "ujRekord"] = ujRekord;
        }
        protected void Page_Init(Object sender, EventArgs e)
        {
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            this.UniqCode = "Psz" + Request.QueryString["Iframe"];

            // The flag is restored in Init, which runs before Page_Load, so DeleteEnable reads the
            // current value on postbacks too.
            if (Session[this.UniqCode + "ujRekord"] != null) ujRekord = (bool)Session[this.UniqCode + "ujRekord"];
        }
        protected void Page_Unload(Object sender, EventArgs e)
        {
            save_session();

        }

        protected void Page_Load(object sender, EventArgs e)
        {


            if (POPUP != "1")
            {
                HtmlGenericControl myMenu_sor = (HtmlGenericControl)Master.FindControl("MenuNameHolder");

                myMenu_sor.InnerText = "Szociális Étkeztetés/Törzsadatok/Főzőkonyha";
            }


            this.EtkezDijSavokIFC.reszletesPanel = this.EtkezDijSavokReszletesAdatokPanel;
            if (!IsPostBack)
            {
                //Változók beállitása
                String LOAD = Request.QueryString["LOAD"]; //ez lesz a Sessionben a Data osztály neve!!!!

                // Only the first request loads the data object from session state, and the form
                // control keeps the reference on later requests. LOAD names the session slot the
                // list page filled.
                this.EtkezDijSavokIFC.myAdatok = (InsData_EtkezDijSavok)(Session[LOAD]);
                this.EtkezDijSavokIFC.myAdatok.Init();

                // The New and Edit handlers are attached only on this first request, around the
                // form control's Init call.
                this.EtkezDijSavokIFC.New_Item_Event += new InsertFormControl.NewEdit_Item_Delegate(EtkezDijSavok_New_Item_Event);
                this.EtkezDijSavokIFC.Edit_Item_Event += new InsertFormControl.NewEdit_Item_Delegate(EtkezDijSavok_Edit_Item_Event);

                //Változók beállitása vége!!!!!!!!!!!!!!!
                this.EtkezDijSavokIFC.Init();
            }

            this.EtkezDijSavokSzBC.BtnSave_Click += new EventHandler(SaveButton_Click);
            this.EtkezDijSavokSzBC.BtnCancel_Click += new EventHandler(CancelButton_Click);
            this.EtkezDijSavokSzBC.BtnDelete_Click += new EventHandler(DeletButton_Click);


            // The family flag comes from the constructor parameter, not from the row, so the
            // checkbox is set to that value on every load.
            csaladosCheckBoxDB.Checked = this.EtkezDijSavokIFC.myAdatok.paramok["csalados"] == "1" ? true : false;
            // Deleting is offered only for an existing record; a new record with no saved row has
            // nothing to delete.
            this.EtkezDijSavokSzBC.DeleteEnable = (!ujRekord);
        }

        #region Esemenyek

        private void EtkezDijSavok_New_Item_Event(int hm)
        {
            ujRekord = true;
            // The flag is also written to session state at once, besides the save in Page_Unload.
            Session[this.UniqCode + "ujRekord"] = ujRekord;
        }

        private void EtkezDijSavok_Edit_Item_Event(int akt_ind)
        {
            ujRekord = false;
            Session[this.UniqCode + "ujRekord"] = ujRekord;
        }

        private void DeletButton_Click(object sender, EventArgs e)
        {
            // Deletes by EditID, which is 0 when the list page opened the form for a new item.
            DataBaseFuncClass.DeleteOneRow("EtkezDijSavok", "EtkezTerDijSavokID", this.EtkezDijSavokIFC.myAdatok.EditID, con);
            if (POPUP != "1") Response.Redirect(this.EtkezDijSavokIFC.myAdatok.ReturnURL);
            else this.EtkezDijSavokReszletesAdatokPanel.Visible = false;
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (POPUP != "1") Response.Redirect(this.EtkezDijSavokIFC.myAdatok.ReturnURL);
            else this.EtkezDijSavokReszletesAdatokPanel.Visible = false;
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            this.EtkezDijSavokIFC.Save_Main();
            if (POPUP != "1") Response.Redirect(this.EtkezDijSavokIFC.myAdatok.ReturnURL);
            else this.EtkezDijSavokReszletesAdatokPanel.Visible = false;

        }

        #endregion

    }
}
