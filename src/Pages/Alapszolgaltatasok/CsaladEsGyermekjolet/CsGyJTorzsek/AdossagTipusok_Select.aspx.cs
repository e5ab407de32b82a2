/*
 * Lists debt types in a SzukitoTablaControl and turns the table's edit and new events into a
 * redirect to the insert page. On the first GET it clears the session and gives the table a new
 * SelData object, widening its filter to all rows. Edit_Event stores an InsData object with EditID
 * and a ReturnURL back to this page under a fixed session key. It passes that key as LOAD.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using synoro.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public class AdossagTipusok_Select : Page
    {
        private IErrorMasterP MyMasterPage;
        protected System.Web.UI.WebControls.Panel AdossagTipusokPanel;
        protected SzukitoTablaControl AdossagTipusokSzTC;

        private string MODUL
        {
            get { return Request.QueryString["MODUL"]; }
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            // The first GET wipes the whole session, while postbacks leave it intact.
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
                        "Család-és gyermekjólét szolgálat/Család-és Gyermekjólét törzsadatok/Adósság típusok";
                    break;
                case "4":
                    MenuNevLabel.InnerText =
                        "Család-és gyermekjólét központ/Család-és Gyermekjólét törzsadatok/Adósság típusok";
                    break;
            }
            if (!IsPostBack)
            {
                AdossagTipusokSzTC.myAdatok = new SelData_AdossagTipusok();
                // This replaces the constructor's "WHERE Aktiv = 1", so inactive debt types are
                // listed as well. SelData Init leaves SSS alone, so the change survives.
                AdossagTipusokSzTC.myAdatok.SSS.where_string = "WHERE 1=1";
                AdossagTipusokSzTC.myAdatok.Init();
                AdossagTipusokSzTC.Init();
            }
            // These are attached on every request because subscriptions do not survive to the next
            // page instance.
            AdossagTipusokSzTC.Edited_Index_Changed += Edit_Event;
            AdossagTipusokSzTC.Button_New_Click += New_Event;
        }
 
        protected void Edit_Event(Int32 indi, String hova)
        { 
            InsData_AdossagTipusok InsData_AdossagTipusok = new InsData_AdossagTipusok();
            // Worked example: MODUL=3 and Iframe=X give
            // ".../AdossagTipusok_Select.aspx?MODUL=3&Iframe=X", while the redirect below passes
            // "Iframe=IX".
            InsData_AdossagTipusok.ReturnURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/AdossagTipusok_Select.aspx?MODUL=" + MODUL + "&Iframe=" + Request.QueryString["Iframe"];
            InsData_AdossagTipusok.EditID = indi;
            InsData_AdossagTipusok.Init();  
            // The insert page retrieves this object through its LOAD parameter.
            Session["djhe8r2r87fdhe8f"] = InsData_AdossagTipusok; 
            Response.Redirect(hova + "?LOAD=djhe8r2r87fdhe8f&MODUL=" + MODUL + "&Iframe=I" + Request.QueryString["Iframe"]); 
        }
 
        protected void New_Event(String hova)
        {
            // The new path is the edit path with EditID 0.
            Edit_Event(0, hova);
        }
    }
}
