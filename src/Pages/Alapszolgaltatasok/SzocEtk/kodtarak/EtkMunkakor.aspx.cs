/*
 * Shows job-role records in a narrowing grid with a detail panel for editing them, wired to save
 * and cancel buttons. Page_Load builds two SqlDataSource objects on the connection chosen by the
 * Catalog cookie and hands both to EtkMunkakorSzGC. The first lists rows with ID above 99 for the
 * grid. The second lists every row and carries an update descriptor for the detail side. The
 * ujelem flag marks that a new item is being entered: Page_PreInit reads it from Session, the
 * grid's new-item event sets it, save or cancel clears it, and Page_Unload writes it back.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.Common.kodtarak;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public partial class EtkMunkakor : System.Web.UI.Page
    {
        private readonly string PARAM_POPUP = "POPUP";
        private int MenuNumber = 131014;
        private string UniqCode = "Konyhak";

        /// <summary>
        /// True while a new item is being entered; kept in Session under UniqCode + "ujelem"
        /// because a new page instance serves each request.
        /// </summary>
        private bool ujelem = false;

        private SqlDataSource EtkMunkakorDS;
        private SqlDataSource EtkMunkakorReszDS;

        private string POPUP
        {
            get { return Request.QueryString[PARAM_POPUP]; }
        }

        protected void Page_PreInit(object sender, EventArgs e)
        {
            // Only a first, non-popup request abandons the session; popups and postbacks keep it.
            if (POPUP != "1")
                if (!IsPostBack) Session.Abandon(); // csak azért, hogy ha scheduler miatt meghívodna a CookieCsere ne lépjen be minden ablakban           

            if (Session[UniqCode + "ujelem"] != null)
                ujelem = (bool)Session[UniqCode + "ujelem"];
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            Session[UniqCode + "ujelem"] = ujelem;
        }

        protected override void OnPreInit(EventArgs e)
        {
            // The master page can only be changed during PreInit, so popup mode switches to the
            // empty master before base.OnPreInit runs.
            if (POPUP == "1")
            {
                this.MasterPageFile = "~/EmptyMasterPage.master";
            }
            base.OnPreInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // In popup mode the grid lets the user pick a row; otherwise the menu caption is set,
            // which needs a master page holding a MenuNameHolder control.
            if (POPUP == "1")
            {
                EtkMunkakorSzGC.Kivalaszthato = true;
            }
            else
                ((System.Web.UI.HtmlControls.HtmlGenericControl)this.Master.FindControl("MenuNameHolder")).InnerText = "Szociális Étkeztetés/Törzsadatok/Munkakörök";

            SqlConnection CONNECTION = Log.Get_Connection(Request.Cookies["Catalog"].Value);


            StringBuilder SqlSelS = new StringBuilder();

            SqlSelS.AppendLine("SELECT EtkMunkakorID,EtkMunkakorNev");            
            SqlSelS.AppendLine(" FROM EtkMunkakor");
            SqlSelS.AppendLine(" WHERE EtkMunkakorID>99 ORDER BY EtkMunkakorNev");


            EtkMunkakorDS = new SqlDataSource();
            EtkMunkakorDS.SelectCommand = SqlSelS.ToString();
            EtkMunkakorDS.ConnectionString = CONNECTION.ConnectionString;

            StringBuilder SqlSelRSZ = new StringBuilder();
            SqlSelRSZ.AppendLine("SELECT EtkMunkakorID,EtkMunkakorNev");            
            SqlSelRSZ.AppendLine(" FROM EtkMunkakor");
            SqlSelRSZ.AppendLine(" WHERE 1=1 ORDER BY EtkMunkakorNev");


            EtkMunkakorReszDS = new SqlDataSource();
            EtkMunkakorReszDS.SelectCommand = SqlSelRSZ.ToString();
            // Holds the table name followed by the key and name columns rather than an SQL
            // statement; EtkMunkakorSzGC decides how it is used.
            EtkMunkakorReszDS.UpdateCommand = "EtkMunkakor,EtkMunkakorID,EtkMunkakorNev";
            EtkMunkakorReszDS.ConnectionString = CONNECTION.ConnectionString;

            // True on postbacks, telling the grid control whether this is the first load.
            bool alap = (IsPostBack);

            EtkMunkakorSzGC.InitSzukitoControl(EtkMunkakorPanel, EtkMunkakorReszletesPanel, "EtkMunkakorID", "EtkMunkakorNev", EtkMunkakorDS, EtkMunkakorReszDS, MenuNumber, alap, null, false);
            // Handlers are attached on every request, postbacks included, because event
            // subscriptions do not carry over between requests.
            EtkMunkakorSzGC.New_Item_Event += new synoro.Pages.UserControls.SzukitoGridControl.Sajat_Delegate(EtkMunkakorSzGC_New_Item_Event);
            EtkMunkakorSzukButCont.BtnSave_Click += new System.EventHandler(OnSave);
            EtkMunkakorSzukButCont.BtnCancel_Click += new System.EventHandler(OnCancel);
        }

        private void EtkMunkakorSzGC_New_Item_Event()
        {
            ujelem = true;
        }

        private void OnCancel(object sender, EventArgs e)
        {
            ujelem = false;
            EtkMunkakorSzGC.CancelButton_Click(null, null);
        }

        private void OnSave(object sender, EventArgs e)
        {
            // Opens the collapsible panel both on the server and in its client state, so
            // validation messages inside it can be seen.
            EtkMunkakorColPanExt.Collapsed = false;
            EtkMunkakorColPanExt.ClientState = "false";

            EMKErrorMsgController.Set_Show_Errors(EtkMunkakorPanel, true);

            // Only validators in group AlapAdatok are checked; on failure the grid save is skipped
            // and ujelem stays set.
            this.Page.Validate("AlapAdatok");
            if (!this.Page.IsValid)
                return;

            EtkMunkakorSzGC.SaveButton_Click(null, null);

            ujelem = false;
        }
    }
}
