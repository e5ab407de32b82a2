/*
 * Shows a filterable grid of CsGyJDolgozoSelect rows in one of two variants, chosen by the MODUL
 * query parameter. Page_Load first checks that exactly one matching Intezmeny row exists; if not,
 * it redirects to a fill-in page. It then sets the header text and, on first load only, builds the
 * selection data and initialises the grid control. Edit and new clicks store an insert-data object
 * in Session and redirect to the editor page that the grid supplies.
 */
namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    using System;

    using synoro.Class;

    public partial class CsGyJDolgozo_Select : System.Web.UI.Page
    {
        public CsGyJDolgozo_Select() { }
        private string UniqCode = "CsU";

        private IErrorMasterP MyMasterPage;
        private int MenuNumber;

        private string MODUL
        {
            get { return Request.QueryString["MODUL"]; }
        }
        // ---------------------------------------------- Page events --------------------
        protected void Page_Init(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Session is cleared only on a fresh request, so postbacks keep whatever the page
                // and its controls stored there.
                Session.RemoveAll();
            }

            Session.Timeout = 20;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            System.Data.SqlClient.SqlConnection conn = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            // MODUL "3" selects the szolgalat row. Any other value, including a missing parameter,
            // selects kozpont.
            string cond = "TelepulesID>0 AND ModulAzon='" + (MODUL == "3" ? "szolgalat" : "kozpont") + "'";

            // If zero or several such rows exist, the page redirects away before the grid is
            // built.
            if (DataBaseFuncClass.NumOfOccurence("Intezmeny", cond, conn) != 1)
            {
                Response.Redirect("~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJToltsdKi.aspx");
            }

            System.Web.UI.HtmlControls.HtmlGenericControl MenuNameHolder = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MenuNameHolder");

            // Only "3" and "4" set the header text; any other value leaves it unchanged.
            switch (MODUL)
            {
                case "3":
                    MenuNameHolder.InnerText = "Család-és Gyermekjólét szolgálat/ Intézmény/Foglalkoztatottak /Foglakoztatottak";
                    MenuNumber = 161910;
                    break;
                case "4":
                    MenuNameHolder.InnerText = "Család-és Gyermekjólét központ/ Intézmény/Foglalkoztatottak /Foglalkoztatottak";
                    MenuNumber = 111710;
                    break;
            }

            // The selection data is built only on first load. MODUL must be stored in paramok
            // before Init, because Init builds the WHERE clause from it. A missing MODUL query
            // parameter makes the ToString call throw.
            if (!IsPostBack)
            {
                CsGyJDolgozoSzTC.myAdatok = new SelData_CsGyJDolgozo();
                CsGyJDolgozoSzTC.myAdatok.POPUP = "0";
                CsGyJDolgozoSzTC.myAdatok.POPUPTYPE = "0";
                ((SelData_CsGyJDolgozo)(CsGyJDolgozoSzTC.myAdatok)).paramok["MODUL"] = Request.QueryString["MODUL"].ToString();
                CsGyJDolgozoSzTC.myAdatok.Init();
                CsGyJDolgozoSzTC.Init();
            }

            // Handlers are attached on every request because Web Forms does not keep event wiring
            // across postbacks.
            RontSzurCheckBox.CheckedChanged += new EventHandler(RontSzurCheckBox_CheckedChanged);
            // This is called directly on every load, not only on change, so extFilter always
            // matches the checkbox. Checked gives " AND rontott = 1" and unchecked gives " AND
            // rontott = 0".
            RontSzurCheckBox_CheckedChanged(null, null);
            CsGyJDolgozoSzTC.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(Edit_Event);
            CsGyJDolgozoSzTC.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(New_Event);

        }

        void RontSzurCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            const string SzuroString = " AND rontott = {0}";
            CsGyJDolgozoSzTC.extFilter = String.Format(SzuroString, RontSzurCheckBox.Checked ? 1 : 0);
        }

        // -------------------------------------------- gridview események----------------
        protected void Edit_Event(int indi, string hova)
        {
            // The insert data is passed through Session under the same key that the LOAD parameter
            // names, so the target page can find it. ReturnURL brings the user back with the same
            // MODUL and Iframe values.
            InsData_CsGyJDolgozo id1 = new InsData_CsGyJDolgozo();

            id1.ReturnURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJDolgozo_Select.aspx?MODUL=" + MODUL + "&Iframe=" + Request.QueryString["Iframe"];
            id1.EditID = indi;
            id1.POPUP = "0";
            id1.POPUPTYPE = "1";
            Session["de93erjk348r"] = id1;
            Response.Redirect(hova + "?LOAD=de93erjk348r&MODUL=" + MODUL + "&POPUP=0&POPUPTYPE=1&Iframe=I" + Request.QueryString["Iframe"]);
        }

        protected void New_Event(string hova)
        {
            // A new record is handled as an edit with EditID 0.
            Edit_Event(0, hova);
        }

    }
}
