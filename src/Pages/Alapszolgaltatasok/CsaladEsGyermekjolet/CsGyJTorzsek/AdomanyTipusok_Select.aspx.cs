/*
 * Lists donation types in a SzukitoTablaControl and turns the table's edit and new events into a
 * redirect to the insert page. On the first GET it clears the session and gives the table a fresh
 * SelData object whose filter is widened to every row. Edit_Event builds an InsData object holding
 * the chosen ID and a ReturnURL back to this page, then stores it in the session. It passes the
 * session key to the insert page as LOAD.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using synoro.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public class AdomanyTipusok_Select : Page
    {
        private IErrorMasterP MyMasterPage;
        protected System.Web.UI.WebControls.Panel AdomanyTipusokPanel;
        protected SzukitoTablaControl AdomanyTipusokSzTC;

        private string MODUL
        {
            get { return Request.QueryString["MODUL"]; }
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            // Only the first GET wipes the session, so objects left by earlier pages are dropped;
            // postbacks keep it.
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
                        "Család-és gyermekjólét szolgálat/Család-és Gyermekjólét törzsadatok/Adomány típusok";
                    break;
                case "4":
                    MenuNevLabel.InnerText =
                        "Család-és gyermekjólét központ/Család-és Gyermekjólét törzsadatok/Adomány típusok";
                    break;
            }
            if (!IsPostBack)
            {
                AdomanyTipusokSzTC.myAdatok = new SelData_AdomanyTipusok();
                // This replaces the constructor's "WHERE Aktiv = 1", so inactive types are listed
                // too. SelData Init does not touch SSS, so the override survives the next call.
                AdomanyTipusokSzTC.myAdatok.SSS.where_string = "WHERE 1=1";
                AdomanyTipusokSzTC.myAdatok.Init();
                AdomanyTipusokSzTC.Init();
            }
            // These are re-attached on each request, since event subscriptions do not carry across
            // postbacks.
            AdomanyTipusokSzTC.Edited_Index_Changed += Edit_Event;
            AdomanyTipusokSzTC.Button_New_Click += New_Event;
        }
 
        protected void Edit_Event(Int32 indi, String hova)
        { 
            InsData_AdomanyTipusok InsData_AdomanyTipusok = new InsData_AdomanyTipusok();
            // Worked example: MODUL=3 and Iframe=X give
            // ".../AdomanyTipusok_Select.aspx?MODUL=3&Iframe=X" here, while the redirect below
            // sends "Iframe=IX".
            InsData_AdomanyTipusok.ReturnURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/AdomanyTipusok_Select.aspx?MODUL=" + MODUL + "&Iframe=" + Request.QueryString["Iframe"];
            InsData_AdomanyTipusok.EditID = indi;
            InsData_AdomanyTipusok.Init();  
            // The insert page finds the object under this fixed key through the LOAD parameter. It
            // stays in the session until a Session.RemoveAll.
            Session["48u343878eureg8u"] = InsData_AdomanyTipusok; 
            Response.Redirect(hova + "?LOAD=48u343878eureg8u&MODUL=" + MODUL + "&Iframe=I" + Request.QueryString["Iframe"]); 
        }
 
        protected void New_Event(String hova)
        {
            // The new path differs from editing only by passing 0 as EditID.
            Edit_Event(0, hova);
        }
    }
}
