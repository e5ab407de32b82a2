/*
 * Maintains the list of prevention service types in CsGyJPrevSzolgTipus through a
 * SzukitoGridControl with a detail panel. Page_PreInit picks an empty master page when the query
 * string POPUP is "1". Otherwise, on the first request, it empties and abandons the session.
 * Page_Load rebuilds two SqlDataSources on every request: a list that shows only active rows in
 * popup mode, and an unfiltered detail source carrying the update specification. It then wires the
 * grid and button events. OnSave validates and rejects a name already used by another row before
 * handing off to the grid's save. OnCancel passes straight to the grid's cancel.
 */
using AjaxControlToolkit;
using System;
using System.Data.SqlClient;
using synoro.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJPrevSzolgTipusai : System.Web.UI.Page
    {
        private System.Web.UI.WebControls.SqlDataSource prevSzolgDS;
        private System.Web.UI.WebControls.SqlDataSource prevSzolgReszlDS;
        private readonly string PARAM_POPUP = "POPUP";
        private SqlConnection con;
        private IErrorMasterP MyMasterPage;
        /// <summary>
        /// Read from the query string on each access; it is null when the parameter is absent, so
        /// any value other than "1" means normal mode.
        /// </summary>
        private string POPUP
        {
            get { return Request.QueryString[PARAM_POPUP]; }
        }

        protected void Page_PreInit(object sender, EventArgs e)
        {
            // POPUP és nem post back nem azonos!
            if (POPUP == "1")
            {
                // MasterPageFile can only be set in PreInit. Because the empty master is used in
                // popup mode, Page_Load looks up MenuNameHolder only outside popup mode.
                this.MasterPageFile = "~/EmptyMasterPage.master";
            }
            else if (!IsPostBack)
            {
                Session.RemoveAll();
            }
            // ez kell!
            if ((POPUP != "1") && (!IsPostBack))
            {
                // On the first non-popup request the session is first emptied, then abandoned;
                // popup requests and postbacks keep it.
                Session.Abandon();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The "Catalog" cookie must be present, or reading its Value throws before anything
            // else loads.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            MyMasterPage = (IErrorMasterP)this.Page.Master;

            if (POPUP == "1")
            {
                PrevSzolgTipusSzGC.Kivalaszthato = true;
            }
            else
            {
                (Master.FindControl("MenuNameHolder") as System.Web.UI.HtmlControls.HtmlGenericControl).InnerText = "Család-és gyermekjólét/Család-és Gyermekjólét törzsadatok/Prevenciós szolgáltatások típusai";
            }
            //prevSzolgDS
            System.Text.StringBuilder SQLFeltetel = new System.Text.StringBuilder();
            SQLFeltetel.Append("SELECT PrevSzolgTipusID,Megnevezes,Aktiv,Ours");
            SQLFeltetel.Append(" FROM CsGyJPrevSzolgTipus");
            // Popup mode offers only rows with Aktiv = 1; "1 = 1" gives normal mode the same query
            // shape with no filter.
            if (POPUP == "1")
                SQLFeltetel.Append(" WHERE Aktiv = 1 ORDER BY Megnevezes");
            else
                SQLFeltetel.Append(" WHERE 1 = 1 ORDER BY Megnevezes");
            prevSzolgDS = new System.Web.UI.WebControls.SqlDataSource();
            prevSzolgDS.SelectCommand = SQLFeltetel.ToString();
            prevSzolgDS.ConnectionString = con.ConnectionString;
            //prevSzolgReszlDS
            SQLFeltetel = new System.Text.StringBuilder();
            SQLFeltetel.Append("SELECT PrevSzolgTipusID,Megnevezes,Aktiv,Ours");
            SQLFeltetel.Append(" FROM CsGyJPrevSzolgTipus");
            SQLFeltetel.Append(" WHERE 1 = 1 ORDER BY Megnevezes");
            prevSzolgReszlDS = new System.Web.UI.WebControls.SqlDataSource();
            prevSzolgReszlDS.SelectCommand = SQLFeltetel.ToString();
            // Holds a table name followed by the key column and the editable columns, not an SQL
            // statement.
            prevSzolgReszlDS.UpdateCommand = "CsGyJPrevSzolgTipus,PrevSzolgTipusID,Megnevezes,Aktiv,Ours";
            prevSzolgReszlDS.ConnectionString = con.ConnectionString;
            // Both sources are recreated on every request, including postbacks, and IsPostBack is
            // passed so the grid can tell the two apart.
            PrevSzolgTipusSzGC.InitSzukitoControl(PrevSzolgTipusPanel, PrevSzolgAdatokPanel,
                "PrevSzolgTipusID", "Megnevezes", prevSzolgDS, prevSzolgReszlDS, 0, IsPostBack);

            // Handlers are attached again on each load. Editing an item and adding a new one both
            // open the Alapadatok panel.
            PrevSzolgTipusSzGC.Edit_Mode_Event += new SzukitoGridControl.Sajat_Delegate(SzukitoGC_Edit_Mode_Event);                                //kinyitódjanak a dolgok
            PrevSzolgTipusSzGC.New_Item_Event += new SzukitoGridControl.Sajat_Delegate(SzukitoGC_Edit_Mode_Event);

            //Inicializálás
            SzukitoButtonsControl1.BtnSave_Click += new EventHandler(OnSave);
            SzukitoButtonsControl1.BtnCancel_Click += new EventHandler(OnCancel);
        }
        void OnCancel(object sender, EventArgs e)
        {
            PrevSzolgTipusSzGC.CancelButton_Click(null, null);
        }
        void OnSave(object sender, EventArgs e)
        {
            TBLblMegnevezes.Set_Show_Errors(true);
            Page.Validate("PrevSzolgTipusAdatok");

            if (!Page.IsValid) return;

            //Az egyediséggel kapcsolatos dolog.
            int PrevSzolgTipusID = 0;

            // The current record's id is read from Session under a key built from the grid name,
            // the Iframe query value and "InsUpgIndex". A missing entry or failed conversion
            // leaves 0, as for a new item.
            try { PrevSzolgTipusID = Convert.ToInt32(Session["PrevSzolgTipusSzGC" + Request.QueryString["Iframe"] + "InsUpgIndex"]); }
            catch (Exception) { }
            // Single quotes are doubled so the name fits inside the quoted SQL literal.
            string megnevezes = (TBLblMegnevezes.Text ?? "").Replace("'", "''");
            string SQLSelectCount = "SELECT COUNT(*) AS Mennyi FROM CsGyJPrevSzolgTipus" +
                " WHERE Megnevezes LIKE '" + megnevezes + "' AND PrevSzolgTipusID <> " + PrevSzolgTipusID.ToString() + " ORDER BY Mennyi";

            // Counts other rows with this name. For example, when editing id 5, its own row is
            // excluded; with id 0, every row with the name counts. Any count above zero shows the
            // error and skips saving.
            if (Convert.ToInt32(DataBaseFuncClass.RetriveOneCell(new SelectString(SQLSelectCount, "Mennyi"), "Mennyi", con)) > 0)
            {
                MyMasterPage.SetErrorMessage("Ezt a prevenciós típust már rögzítették!");
                return;
            }
            PrevSzolgTipusSzGC.SaveButton_Click(null, null);
        }
        private void SzukitoGC_Edit_Mode_Event()
        {
            AlapadatokColPanExt.Collapsed = false;
            // ClientState is set as well, so the state kept in the browser does not bring the
            // panel back collapsed.
            AlapadatokColPanExt.ClientState = "false";
        }
    }
}
