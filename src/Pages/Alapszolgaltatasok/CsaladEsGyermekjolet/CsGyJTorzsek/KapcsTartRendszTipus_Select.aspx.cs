/*
 * Lists contact-frequency types and opens the edit page for a chosen or new one. The
 * SelData_KapcsTartRendszTipus constructor already builds the columns and SQL, defaulting to
 * active rows only, while Init only sets paging, the key column and the insert URL. The page
 * relies on that split: on first load it replaces the WHERE clause before Init, so Init keeps the
 * change. Edit and New store an initialised InsData_KapcsTartRendszTipus in session and redirect
 * with its key in the LOAD query value.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public class SelData_KapcsTartRendszTipus : synoro.Class.OsSzukitoTablaAdatok
    {
        public override void Set_TablaOszlopok()
        {
            TOK = new synoro.Class.TablaOszlopok();
            TOK.Add("Megnevezes", "Kapcsolattartás rendszerességének típusai", 800, HorizontalAlign.Left, synoro.Class.SzuroType.Szoveg, true);
            TOK.Add("Aktiv", "Aktív", 80, HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiNemSzur, true);
        }
        public override void Set_SzukitoSelectString()
        {
            SSS = new synoro.Class.SzukitoSelectString();
            SSS.select_string = "SELECT KapcsolatID,Megnevezes,Aktiv";
            SSS.from_string = "FROM CsGsJKapcsTartRendszTipus";
            // This is the default filter, showing active rows only. The page below replaces it.
            SSS.where_string = "WHERE Aktiv = 1";
            SSS.orderby_string = "ORDER BY Megnevezes";
        }
        public override void Init()
        {
            MainIndex = "KapcsolatID";
            orderNev = "";
            RowPerPage = 10;
            PagerPage = 1;
            // This leaves SSS and TOK untouched, because the constructor already built them.
            InsertURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/KapcsTartRendszTipus_Insert.aspx";
        }
        public SelData_KapcsTartRendszTipus()
        {
            Set_TablaOszlopok();
            Set_SzukitoSelectString();
        }
    }
    public partial class KapcsTartRendszTipus_Select : System.Web.UI.Page
    {
        private synoro.Class.IErrorMasterP MyMasterPage;

        private string UniqCode;
        private string MODUL
        {
            get { return Request.QueryString["MODUL"]; }
        }

        private int MenuNumber;
        private int szolgVKp;

        /// <summary>
        /// On a first GET the whole session is cleared, dropping any edit object left from an
        /// earlier visit.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            if (!IsPostBack)
                Session.Clear();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (synoro.Class.IErrorMasterP)Page.Master;

            // Unlike the legal-person list, the caption is set on every request, postbacks
            // included.
            HtmlGenericControl menuname = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            switch (MODUL)
            {
                case "3":
                    menuname.InnerText = "Család-és gyermekjólét szolgálat/Család-és Gyermekjólét törzsadatok/Kapcsolattartás rendszerességének típusai";
                    break;
                case "4":
                    menuname.InnerText = "Család-és gyermekjólét központ/Család-és Gyermekjólét törzsadatok/Kapcsolattartás rendszerességének típusai";
                    break;
            }
            if (!IsPostBack)
            {
                KapcsTartRendszTipusSzTC.myAdatok = new SelData_KapcsTartRendszTipus();
                // Replacing the filter with an always-true condition makes inactive types appear
                // too. This works only because it happens after the constructor and before Init.
                KapcsTartRendszTipusSzTC.myAdatok.SSS.where_string = "WHERE 1=1";
                KapcsTartRendszTipusSzTC.myAdatok.Init();
                KapcsTartRendszTipusSzTC.Init();
            }
            // Event subscriptions are lost between requests, so both handlers are reattached on
            // every load.
            KapcsTartRendszTipusSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(Edit_Event);
            KapcsTartRendszTipusSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(New_Event);
        }


        protected void Edit_Event(int indi, string hova)
        {
            InsData_KapcsTartRendszTipus myAdatok = new InsData_KapcsTartRendszTipus();
            myAdatok.ReturnURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/KapcsTartRendszTipus_Select.aspx?MODUL=" + MODUL + "&Iframe=" + Request.QueryString["Iframe"];
            myAdatok.EditID = indi;
            // Init builds the SQL pieces here, and the insert page calls Init again on its first
            // load.
            myAdatok.Init();

            Session["r948r4387t348tg348"] = myAdatok;

            // No POPUP value is passed, so on the insert page POPUP is null and the non-popup path
            // runs, with a menu caption and a redirect back.
            Response.Redirect(hova + "?LOAD=r948r4387t348tg348&MODUL=" + MODUL + "&Iframe=I" + Request.QueryString["Iframe"]);
        }
        protected void New_Event(string hova)
        {
            Edit_Event(0, hova);
        }




    }
}
