/*
 * Lists the rejection reasons and opens the insert page for the chosen or a new row. On the first
 * request session state is cleared and a fresh SelData_EtkezElutindok is given to the table
 * control. The menu label depends on MODUL. The Edit and New events store an
 * InsData_EtkezElutindok, holding the record ID and the return URL, in session state, then
 * redirect with its key in LOAD.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public partial class EtkezElutindok_Select : System.Web.UI.Page
    {
        IErrorMasterP MyMasterPage;
        private string UniqCode;
        private int MenuNumber;

        int szolgVKp;

        private String MODUL
        {
            get { return Request.QueryString["MODUL"]; }
        }
        protected void Page_Init(Object sender, EventArgs e)
        {

            // Clearing on the first request removes data objects left in session state by earlier
            // visits to this or other pages.
            if (!IsPostBack) Session.Clear();
        }


        protected void Page_Load(Object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)this.Page.Master;

            HtmlGenericControl myMenu_sor = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            // Only MODUL "5" and "6" set a label; other values leave the master page's text in
            // place.
            switch (MODUL)
            {
                case "5":
                    myMenu_sor.InnerText = "Házi segítségnyújtás/Törzsadatok/Elutasítás oka";
                    break;
                case "6":
                    myMenu_sor.InnerText = "Szociális Étkeztetés/Törzsadatok/Elutasítás oka";
                    break;
                            }
            if (!IsPostBack)
            {
                // Built only on the first request; the table control keeps the object on
                // postbacks.
                EtkezElutindokSzTC.myAdatok = new SelData_EtkezElutindok();
                EtkezElutindokSzTC.myAdatok.Init();
                EtkezElutindokSzTC.Init();
            }

            // Event handlers are attached again on every load, because subscriptions are not kept
            // between requests.
            EtkezElutindokSzTC.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(Edit_Event);
            EtkezElutindokSzTC.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(New_Event);

        }

        protected void Edit_Event(int indi, String hova)
        {
            InsData_EtkezElutindok ins_data = new InsData_EtkezElutindok();
            ///megadni a Sessionbenlevő Data osztálynak a visszatérési URLcímet

            ins_data.ReturnURL = "~/Pages/Alapszolgaltatasok/SzocEtk/kodtarak/EtkezElutindok_Select.aspx?MODUL=" + MODUL + "&Iframe=" + Request.QueryString["Iframe"];
            ///megadni a rekord ID-jét
            ins_data.EditID = indi;


            ins_data.Init();


            // The fixed key is also passed in LOAD, which the insert page uses to look this object
            // up.
            Session["48u343878eureg8u"] = ins_data;

            Response.Redirect(hova + "?LOAD=" + "48u343878eureg8u" + "&MODUL=" + MODUL + "&Iframe=I" + Request.QueryString["Iframe"]);
        }


        protected void New_Event(String hova)
        {

            // A new item is an edit with record ID 0.
            Edit_Event(0, hova);
        }
    }
}
