/*
 * Lists personal complaints from PanaszView in a paged, filterable table and sends the user to the
 * insert page to edit or add one. SelData_SzemelyiPanasztetel sets the columns, the query parts,
 * the key column and the insert URL. On every load the page adds a Rontott filter taken from a
 * checkbox. Edit and New build an InsData_SzemelyiPanasztetel, park it in Session under a fixed
 * key and redirect with that key in LOAD, where the insert page reads it back.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using synoro.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public class SelData_SzemelyiPanasztetel : OsSzukitoTablaAdatok
    {
        public SelData_SzemelyiPanasztetel()
        {
            // The only parameter is Rontott; its value starts out empty.
            paramNevek = new string[] {"Rontott"};

            paramok = new System.Collections.Generic.Dictionary<string, string>();

            foreach (string s in paramNevek)
            {
                paramok.Add(s, "");
            }
        }

        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            TOK.Add("UgyfelNev", "Személy neve", 300, HorizontalAlign.Left , SzuroType.Szoveg, true);
            TOK.Add("SzulIdoS", "Születési idő", 150, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("Datum","Panasz dátuma", 150, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("Targy", "Panasz tárgya", 600, HorizontalAlign.Center , SzuroType.Szoveg, true);
            TOK.Add("Eredmeny", "Panasz eredménye", 600, HorizontalAlign.Left , SzuroType.Nincs, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();
            SSS.select_string = "SELECT PanaszID,UgyfelId,Datum,Targy,Eredmeny,UgyfelNev,SzulIdoS,SzolgVKp";
            SSS.from_string = "FROM PanaszView";
            // In popup mode, flagged rows are excluded in the base query. Otherwise "1=1" only
            // gives later conditions, such as extFilter's " AND ...", something to attach to.
            if (POPUP == "1")
            {
                SSS.where_string = "WHERE Rontott = 0";
            }
            else
            {
                SSS.where_string = "WHERE 1=1";
            }
            SSS.orderby_string = "ORDER BY PanaszID DESC";
        }

        public override void Init()
        {
            MainIndex = "PanaszID";
            // Shows 10 rows per page starting at page 1. With orderNev empty, the base ORDER BY
            // PanaszID DESC lists the highest ids first.
            orderNev = ""; RowPerPage = 10; PagerPage = 1;
            this.Set_TablaOszlopok();
            this.Set_SzukitoSelectString();
            InsertURL="~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/SzemelyiPanasztetel_Insert.aspx";
        }
    }

    public partial class SzemelyiPanasztetel_Select : System.Web.UI.Page
    {
        private String MODUL { get { return Request.QueryString["MODUL"]; } }

        // közösen
        private synoro.Class.IErrorMasterP MyMasterPage;
        private string UniqCode;
        private int MenuNumber;

        private int szolgVKp;

        protected void Page_Init(Object sender, EventArgs e)
        {
            // A fresh visit clears the user's whole session, including objects other pages parked
            // there, such as LOAD entries and picker states.
            if (IsPostBack == false)
            {
                Session.Clear();
            }
        }

        protected void Page_Load(Object sender, EventArgs e)
        {
            MyMasterPage = (synoro.Class.IErrorMasterP)this.Page.Master;
            
            SqlConnection con = synoro.Class.Log.Get_Connection(Request.Cookies["Catalog"].Value);

            // Exactly one Intezmeny row with TelepulesID>0 must exist for the module: "szolgalat"
            // when MODUL is "3", "kozpont" for any other value. Zero or several matches redirect
            // to the fill-in page.
            if (DataBaseFuncClass.NumOfOccurence("Intezmeny", "TelepulesID>0 AND ModulAzon='" + (MODUL == "3" ? "szolgalat" : "kozpont") + "'", con) != 1)
            {
                Response.Redirect("~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJToltsdKi.aspx");
            }
            
            UniqCode = MyMasterPage.GetUniqCode();
            MenuNumber = MyMasterPage.GetMenuNumber();

            HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");

            switch (MODUL)
            {
                case "3":
                    MenuNameHolder.InnerText = "Család-és gyermekjólét szolgálat/Személyi panasztétel";
                    break;
                case "4":
                    MenuNameHolder.InnerText = "Család-és gyermekjólét központ/Személyi panasztétel";
                    break;
            }

            // The table's data object is created only on the first request.
            if (!IsPostBack)
            {
                SzemelyiPanasztetelSzTC.myAdatok = new SelData_SzemelyiPanasztetel();
                SzemelyiPanasztetelSzTC.myAdatok.Init();

                SzemelyiPanasztetelSzTC.Init();
            }
            CheckBoxEnRontott.CheckedChanged += new EventHandler(CheckBoxEnRontott_CheckedChanged);
            // Called directly so extFilter follows the checkbox on every load, not only when it
            // changes. An unchecked box gives " AND Rontott = 0".
            CheckBoxEnRontott_CheckedChanged(null, null);

            SzemelyiPanasztetelSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(Edit_Event);
            SzemelyiPanasztetelSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(New_Event);
        }

        private void CheckBoxEnRontott_CheckedChanged(object sender, EventArgs e)
        {
            SzemelyiPanasztetelSzTC.extFilter = String.Format(" AND Rontott = {0}", CheckBoxEnRontott.Checked ? 1 : 0);
        }

        protected void Edit_Event(int indi, string hova)
        {
            InsData_SzemelyiPanasztetel myAdatok = new InsData_SzemelyiPanasztetel();

            // The return URL keeps MODUL and Iframe so that Save or Cancel on the insert page
            // comes back to this view.
            myAdatok.ReturnURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/SzemelyiPanasztetel_Select.aspx?MODUL="+MODUL+"&Iframe=" + Request.QueryString["Iframe"];
            myAdatok.EditID = indi;
            myAdatok.Init();

            string SessionKey = "k9rf843d932hd283";
            Session[SessionKey] = myAdatok;
            // Iframe is prefixed with "I", so the insert page's UniqCode becomes "SzePaI" plus
            // this page's value. For Iframe "2" that is "SzePaI2", separate from this page's
            // session keys.
            Response.Redirect(hova + "?LOAD=" + SessionKey + "&MODUL="+ MODUL + "&Iframe=I" + Request.QueryString["Iframe"]);
        }

        /// <summary>
        /// A new record is an edit with id 0.
        /// </summary>
        protected void New_Event(string hova)
        {
            Edit_Event(0, hova);
        }
    }
}
