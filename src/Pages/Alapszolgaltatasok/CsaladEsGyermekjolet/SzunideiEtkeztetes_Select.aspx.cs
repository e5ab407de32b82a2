/*
 * Drives the holiday-meal selection page. On the first load it clears the session, attaches a
 * fresh SelData_SzunideiEtkeztetes to the table control and initialises both; on every request it
 * rewires the table events and checkbox filters. Choosing a row or the new button builds an edit
 * data object, stores it in the session and redirects with its session key.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Security;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class SzunideiEtkeztetes_Select : System.Web.UI.Page
    {
        private IErrorMasterP MyMasterPage;

        private string MODUL { get { return Request.QueryString["MODUL"]; } }
        string UniqCode;
        int MenuNumber;
        int szolgVKp;
        protected void Page_Init(object sender, EventArgs e)
        {
            if (!IsPostBack)
                Session.Clear();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)this.Page.Master;
            HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            switch (MODUL)
            {
                case "3": MenuNameHolder.InnerText = "Család-és gyermekjólét szolgálat/Szünidei étkeztetés"; break;
                case "4": MenuNameHolder.InnerText = "Család-és gyermekjólét központ/Szünidei étkeztetés"; break;
            }
            if (!IsPostBack)
            {
                SzunideiEtkeztetesSzTC.myAdatok = new SelData_SzunideiEtkeztetes();
                SzunideiEtkeztetesSzTC.myAdatok.Init();
                SzunideiEtkeztetesSzTC.Init();
            }
            // Handlers added in code are not kept across postbacks, so they are attached on every
            // load.
            SzunideiEtkeztetesSzTC.Edited_Index_Changed += new
            Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(Edit_Event);
            SzunideiEtkeztetesSzTC.Button_New_Click += new
                Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(New_Event);
            SajatCheckBox.CheckedChanged += new
                          EventHandler(CheckBoxEnRontott_CheckedChanged);
            CheckBoxEnRontott.CheckedChanged += new
               EventHandler(CheckBoxEnRontott_CheckedChanged);
            // Called directly so the filter matches the current checkbox states on every request;
            // the handler ignores sender and e, so passing null works.
            CheckBoxEnRontott_CheckedChanged(null, null);
        }

        private void CheckBoxEnRontott_CheckedChanged(object sender, EventArgs e)
        {  
            // Rebuilds the filter from scratch: with the damaged box unchecked and the own box
            // checked it becomes " AND Rontott = 0 AND UgyintezoID = '<user key>'", with single
            // quotes in the key doubled so they stay inside the literal.
            SzunideiEtkeztetesSzTC.extFilter = String.Format(" AND Rontott = {0}", CheckBoxEnRontott.Checked ? 1 : 0); 
            if(SajatCheckBox.Checked)
                SzunideiEtkeztetesSzTC.extFilter += String.Format(" AND UgyintezoID = '{0}'", Convert.ToString(Membership.GetUser().ProviderUserKey).Replace("'", "''"));

        }
        protected void Edit_Event(int indi, string hova)
        {
            InsData_SzunideiEtkeztetes A = new InsData_SzunideiEtkeztetes();
            A.ReturnURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/SzunideiEtkeztetes_Select.aspx?MODUL="+ MODUL + "&Iframe=" + Request.QueryString["Iframe"];
            A.EditID = indi;
            A.Init();
            // The target page gets this key in LOAD and reads the object from the session; the key
            // is fixed, so a later edit overwrites an earlier one.
            Session["fk9f4378zeuh8wu75u"] = A;
            Response.Redirect(hova + "?LOAD=fk9f4378zeuh8wu75u&MODUL=" + MODUL + "&Iframe=I" + Request.QueryString["Iframe"]);
        }
        protected void New_Event(string hova)
        {
            // A new record goes through the edit path with 0 as the id.
            Edit_Event(0, hova);
        }
    }
}
