/*
 * Lists the early-termination reasons in a SzukitoTablaControl and hands edit or new requests on
 * to the insert page. The first GET clears the session and installs a new SelData object whose
 * filter is widened from active rows to all rows. Edit_Event stores an InsData object with EditID
 * and a ReturnURL back here under a fixed session key. It then redirects with that key in LOAD,
 * passing MODUL and Iframe along.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using synoro.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public class AdoskezelIdoElottiMegszunOka_Select : Page
    {
        private IErrorMasterP MyMasterPage;
        protected System.Web.UI.WebControls.Panel AdoskezelIdoElottiMegszunOkaPanel;
        protected SzukitoTablaControl AdoskezelIdoElottiMegszunOkaSzTC;

        private string MODUL
        {
            get { return Request.QueryString["MODUL"]; }
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            // Only the first GET clears the session; postbacks keep it, so whatever was stored
            // survives paging and filtering round-trips.
            if (!IsPostBack)
            {
                Session.RemoveAll();
            }
            Session.Timeout = 20;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)this.Page.Master;
            HtmlGenericControl MenuNevLabel = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            switch (MODUL)
            {
                case "3":
                    MenuNevLabel.InnerText =
                        "Család-és gyermekjólét szolgálat/Család-és Gyermekjólét törzsadatok/Adósságkezelési tanácsadás idő előtti megszüntetésének oka";
                    break;
                case "4":
                    MenuNevLabel.InnerText =
                        "Család-és gyermekjólét központ/Család-és Gyermekjólét törzsadatok/Adósságkezelési tanácsadás idő előtti megszüntetésének oka";
                    break;
            }
            if (!IsPostBack)
            {
                AdoskezelIdoElottiMegszunOkaSzTC.myAdatok = new SelData_AdoskezelIdoElottiMegszunOka();
                // This overrides the constructor's "WHERE Aktiv = 1" with an always-true
                // condition, so inactive reasons appear. The Init call below does not reset SSS,
                // so the override survives.
                AdoskezelIdoElottiMegszunOkaSzTC.myAdatok.SSS.where_string = "WHERE 1=1";
                AdoskezelIdoElottiMegszunOkaSzTC.myAdatok.Init();
                AdoskezelIdoElottiMegszunOkaSzTC.Init();
            }
            // These are re-attached every request, because handlers attached on an earlier request
            // are gone with that page instance.
            AdoskezelIdoElottiMegszunOkaSzTC.Edited_Index_Changed += Edit_Event;
            AdoskezelIdoElottiMegszunOkaSzTC.Button_New_Click += New_Event;
        }
 
        protected void Edit_Event(Int32 indi, String hova)
        { 
            InsData_AdoskezelIdoElottiMegszunOka InsData_AdoskezelIdoElottiMegszunOka = new InsData_AdoskezelIdoElottiMegszunOka();
            // Worked example: MODUL=4 and Iframe=X give ReturnURL
            // ".../AdoskezelIdoElottiMegszunOka_Select.aspx?MODUL=4&Iframe=X". The redirect below
            // sends "Iframe=IX" because of the literal I.
            InsData_AdoskezelIdoElottiMegszunOka.ReturnURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/AdoskezelIdoElottiMegszunOka_Select.aspx?MODUL=" + MODUL + "&Iframe=" + Request.QueryString["Iframe"];
            InsData_AdoskezelIdoElottiMegszunOka.EditID = indi;
            InsData_AdoskezelIdoElottiMegszunOka.Init();  
            // The insert page reads this entry through LOAD, and it lives until some
            // Session.RemoveAll clears it.
            Session["t7483zt873t378"] = InsData_AdoskezelIdoElottiMegszunOka; 
            Response.Redirect(hova + "?LOAD=t7483zt873t378&MODUL=" + MODUL + "&Iframe=I" + Request.QueryString["Iframe"]); 
        }
 
        protected void New_Event(String hova)
        {
            // New goes through the edit path with EditID 0, the same value Get_New_Row puts in the
            // ID column.
            Edit_Event(0, hova);
        }
    }
}
