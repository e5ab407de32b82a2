/*
 * Lets the user choose the site (telephely) they work at and keeps that choice in a "Telephely"
 * cookie. The MODUL query value picks the database parameter that holds the institution code ("5"
 * or "6") and the panel style. On first load the institution with that code is looked up, and the
 * dropdown is filled with the institution itself (TelephelyID '0') and its sites.
 * SetTelephely_Click validates the choice, writes the cookie together with the current catalog,
 * and goes back to the default page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Data.SqlClient;      // Hozzáadva az SQL hozzáférésekhez, 

using synoro.Class;
using synoro.Pages.UserControls;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public class SetTelephely : System.Web.UI.Page
    {
        string UniqCode = "HSNyOnk";
        private IErrorMasterP MyMasterPage;
        readonly string PARAM_MODUL = "MODUL";
        string modulAzon = "";
        SqlConnection con;
        /// <summary>
        /// Set only when MODUL is "5" or "6".
        /// </summary>
        ClsGetDBParam myGetDBParam;

        protected Panel SzekTelPanel;
        protected Panel AlapadatokVezPanel;
        protected Label AlapadatokLabel;
        protected System.Web.UI.WebControls.Image AlapadatokImage;
        protected AjaxControlToolkit.CollapsiblePanelExtender AlapadatokColPanExt;
        protected Panel AlapadatokPanel;
        protected DropDownDataBase TelephelyIdDDDB;
        protected Button SetTelephelyButton;

        private string MODUL
        {
            get { return Request.QueryString[PARAM_MODUL]; }
        }

        private string Iframe
        {
            get { return Request.QueryString["Iframe"]; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            MyMasterPage = (IErrorMasterP)this.Page.Master;
            HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            MenuNameHolder.InnerText = "Telephely beállítása";
            // On first load MODUL must be "5" or "6", because the institution lookup below reads
            // myGetDBParam.
            if (MODUL == "5") // hss ny
            {
                myGetDBParam = new ClsGetDBParam("HSNyIntkod");
                modulAzon = myGetDBParam.Ertek;
                this.SzekTelPanel.CssClass = "HSNYReszletesPanelBackGround";
            }

            if (MODUL == "6") // ebédeltetés
            {
                myGetDBParam = new ClsGetDBParam("SzocEtkeztetesIntkod");
                modulAzon = myGetDBParam.Ertek;
                this.SzekTelPanel.CssClass = "SzEtkCollPanel";
            }

            if (!IsPostBack)
            {

                // Takes the lowest IntezmenyID whose ModulAzon equals the parameter value; a null
                // value counts as empty, and apostrophes are doubled so the value fits inside the
                // quoted literal.
                int IntID = Convert.ToInt32(DataBaseFuncClass.RetriveOneCell(new SelectString("SELECT IntezmenyID FROM Intezmeny WHERE ModulAzon = '"
                    + (myGetDBParam.Ertek ?? "").Replace("'", "''") + "' ORDER BY IntezmenyID", "IntezmenyID"), "IntezmenyID", con));

                StringBuilder S = new StringBuilder();
                // Each row becomes one display text: name, town, district with "Ker." if present,
                // then the street address when HSzVHRSz is 0, otherwise "Hsz: " and the lot
                // number.
                S.Append("SELECT ISNULL(I.IntezmenyNeve,'') +', ' + CT.TelepulesNev + ' ' + ISNULL(CT.Kerulet + ' Ker. ', ' ') + CASE I.HSzVHRSz WHEN 0");
                S.Append(" THEN CK.KozteruletNev + ' ' + CKJ.Megnevezes + ' ' + I.Hazszam");
                S.Append(" ELSE 'Hsz: ' + I.Helyrajziszam END AS Cim, (SELECT '0') TelephelyID");
                S.Append(" FROM Intezmeny AS I");
                S.Append(" LEFT OUTER JOIN CimTelepules AS CT ON I.TelepulesID = CT.TelepulesID");
                S.Append(" LEFT OUTER JOIN CimKozterulet AS CK ON I.KozterID = CK.KozteruletID");
                S.Append(" LEFT OUTER JOIN CimKozterJellege AS CKJ ON I.KoztJellegeID = CKJ.KozJellegID");
                S.Append(string.Format(" WHERE I.IntezmenyID = {0}", IntID));
                // The first part returns the institution itself with TelephelyID '0'; the UNION
                // adds its sites and drops duplicate rows.
                S.Append(" UNION ");
                S.Append("SELECT ISNULL(IT.TelephelyNev,'') +', ' + CT.TelepulesNev + ' ' + ISNULL(CT.Kerulet + ' Ker. ', ' ') + CASE IT.HSzVHRSz WHEN 0");
                S.Append(" THEN CK.KozteruletNev + ' ' + CKJ.Megnevezes + ' ' + IT.Hazszam");
                S.Append(" ELSE 'Hsz: ' + IT.Helyrajziszam END AS Cim, IT.TelephelyID AS TelephelyID");
                S.Append(" FROM IntezmenyTelephely AS IT");
                S.Append(" LEFT OUTER JOIN CimTelepules AS CT ON IT.TelepulesID = CT.TelepulesID");
                S.Append(" LEFT OUTER JOIN CimKozterulet AS CK ON IT.KozterID = CK.KozteruletID");
                S.Append(" LEFT OUTER JOIN CimKozterJellege AS CKJ ON IT.KoztJellegeID = CKJ.KozJellegID");
                S.Append(string.Format(" WHERE IT.IntezmenyID = {0}", IntID));
                S.Append(" ORDER BY TelephelyID");

                TelephelyIdDDDB.FillFromDataBase(new SelectString(S.ToString(), "TelephelyID"), false, false);

                // With no institution or site found, nothing can be chosen, so the button is
                // disabled.
                if (TelephelyIdDDDB.Items.Count == 0)
                    this.SetTelephelyButton.Enabled = false;

                // Preselects the site stored earlier; this happens only on first load, so a
                // postback keeps the user's current choice.
                HttpCookie teleCookie = Request.Cookies["Telephely"];
                if (teleCookie != null)
                    TelephelyIdDDDB.SelectedValue = teleCookie["TelephelyID"].ToString();
            }

        }

        protected void SetTelephely_Click(object sender, EventArgs e)
        {
            // Shows the dropdown's errors, and when the group is invalid the page is returned with
            // them.
            TelephelyIdDDDB.Set_Show_Errors(true);
            this.Page.Validate("TelephelyValGroup");
            if (!this.Page.IsValid)
                return;

            // The cookie holds the site ID, its display text and the current catalog, with a fixed
            // far-off expiry and the request host as its domain.
            HttpCookie telephelyCookie = new HttpCookie("Telephely");
            telephelyCookie["TelephelyID"] = TelephelyIdDDDB.SelectedValue;
            telephelyCookie["TelephelyNev"] = TelephelyIdDDDB.SelectedText;
            telephelyCookie["Catalog"] = Request.Cookies["Catalog"].Value;
            telephelyCookie.Expires = new DateTime(2050, 1, 1);
            telephelyCookie.Domain = System.Web.HttpContext.Current.Request.Url.Host;
            Response.Cookies.Add(telephelyCookie);

            Response.Redirect("~/Pages/Default");

        }

    }

}
