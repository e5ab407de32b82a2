/*
 * Lists social-catering records in a filterable grid and sends the user to an edit or new-record
 * page. On the first request it clears the session, creates and initialises the
 * SelData_Etkeztetesek data source for the grid control, fills the status dropdown, and builds the
 * grid's extra filter. Any change to the three filter controls rebuilds that filter. Edit and New
 * both put an InsData_Etkeztetesek object in the session and redirect with its key in the query
 * string. Event handlers are attached again on every request because subscriptions do not survive
 * a postback.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using System.Web.Security;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk
{
    public partial class Etkeztetesek_Select : Page
    {
        IErrorMasterP MyMasterPage;
        string UniqCode;
        int MenuNumber;

        /// <summary>
        /// Read from the query string on every access and passed on in every redirect; if the
        /// parameter is absent it is null and adds nothing to the concatenated URLs.
        /// </summary>
        private string MODUL
        {
            get { return Request.QueryString["MODUL"]; }
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            // Clearing happens only on a fresh request, so session values set during this page's
            // own postbacks survive while anything left by earlier pages is wiped.
            if (!IsPostBack)
            {
                Session.Clear();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)Page.Master;
            ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Szociális Étkeztetés/Ellátások";

            if (!IsPostBack)
            {
                // The data source is created and initialised before the grid control's own Init
                // runs, and only on the first request.
                EtkeztetesekSzTC.myAdatok = new SelData_Etkeztetesek();
                EtkeztetesekSzTC.myAdatok.Init();
                EtkeztetesekSzTC.Init();
            }

            // These subscriptions are made on every request, postbacks included, and before the
            // controls raise their change and click events later in the page lifecycle.
            EtkeztetesekSzTC.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(Edit_Event);
            EtkeztetesekSzTC.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(New_Event);
            SajatCheckBoxDB.CheckedChanged += SzuroValtozas;
            RontSzurCheckBoxDB.CheckedChanged += SzuroValtozas;
            AllapotaDDDB.SelectedIndexChanged += SzuroValtozas;
            if (!IsPostBack)
            {
                // The values "0" to "3" are the cases that SzuroValtozas tests; "0" adds no status
                // condition.
                AllapotaDDDB.FillFromArray(new String[,] { { "Mind", "0" }, { "Ellátásra jogosult", "1" }, { "Megszünt", "2" }, { "Lejárt", "3" } }, false);
                SajatCheckBoxDB.Checked = true;
                // Called directly with null arguments to build the initial filter, with the
                // own-records box already ticked.
                SzuroValtozas(null, null);
            }
        }

        /// <summary>
        /// Rebuilds extFilter from scratch, because the first assignment replaces the old value.
        /// Example: spoilt box unticked, status "3", own box ticked gives " AND rontott = 0 AND
        /// ISNULL(JogosultsagVege,'2222.01.01')&lt;SYSDATETIME() AND UgyintezoID = '&lt;user
        /// key&gt;'". A NULL end date is replaced by a far-future date, so an open-ended record
        /// counts as active and never as expired.
        /// </summary>
        private void SzuroValtozas(object sender, EventArgs e)
        {
            EtkeztetesekSzTC.extFilter = string.Format(" AND rontott = {0}", RontSzurCheckBoxDB.Checked ? 1 : 0);
            if (AllapotaDDDB.SelectedValue != "0")
            {
                if (AllapotaDDDB.SelectedValue == "1")
                {
                    EtkeztetesekSzTC.extFilter += " AND ISNULL(JogosultsagVege,'2222.01.01')>SYSDATETIME()";
                }
                if (AllapotaDDDB.SelectedValue == "2")
                {
                    EtkeztetesekSzTC.extFilter += " AND AktMegszunt = 1";
                }
                if (AllapotaDDDB.SelectedValue == "3")
                {
                    EtkeztetesekSzTC.extFilter += " AND ISNULL(JogosultsagVege,'2222.01.01')<SYSDATETIME()";
                }
            }
            if (SajatCheckBoxDB.Checked)
            {
                // The current user's provider key is turned into text, and single quotes are
                // doubled so it stays inside the SQL string literal.
                EtkeztetesekSzTC.extFilter += string.Format(" AND UgyintezoID = '{0}'", Convert.ToString(Membership.GetUser().ProviderUserKey).Replace("'", "''"));
            }
        }

        /// <summary>
        /// indi is the record ID, and New_Event passes 0 for it; hova is the target page. The
        /// session key and the LOAD value must be the same string so the target page can find the
        /// object. ReturnURL keeps MODUL and Iframe so the user comes back to this filtered list.
        /// </summary>
        protected void Edit_Event(int indi, string hova)
        {
            InsData_Etkeztetesek insData = new InsData_Etkeztetesek();
            insData.ReturnURL = "~/Pages/Alapszolgaltatasok/SzocEtk/Etkeztetesek_Select.aspx?MODUL=" + this.MODUL + "&Iframe=" + Request.QueryString["Iframe"];
            insData.EditID = indi;
            insData.Init();

            Session["5u5z45g4u65u54u54"] = insData;
            Response.Redirect(hova + "?LOAD=5u5z45g4u65u54u54" + "&MODUL=" + this.MODUL + "&Iframe=" + Request.QueryString["Iframe"]);
        }

        protected void New_Event(string hova)
        {
            Edit_Event(0, hova);
        }
    }

}
