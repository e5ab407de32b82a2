/*
 * Lists cooking kitchens in a paged narrowing table and opens the insert page to edit one or add a
 * new one. SelData_EtkezFozoKonyha supplies the columns, the query on EtkFozoKonyhaView and the
 * insert page URL. The page clears the session on first load and binds that data object to
 * EtkezFozoKonyhaSzTC. On edit or new it stores an InsData_EtkezFozoKonyha in Session and
 * redirects with that key in LOAD.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Web.UI;
using synoro.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public class SelData_EtkezFozoKonyha : OsSzukitoTablaAdatok
    {
        public SelData_EtkezFozoKonyha() : base() { }

        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            TOK.Add("KonyhaNeve", "Konyha neve", 600, System.Web.UI.WebControls.HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("KCim", "Konyha címe", 600, System.Web.UI.WebControls.HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("Aktiv", "Aktív", 80, System.Web.UI.WebControls.HorizontalAlign.Center, SzuroType.LogikaiNemSzur, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();
            StringBuilder SqlSelectString = new StringBuilder();
            SqlSelectString.AppendLine("SELECT EtkFozoKonyhaID,KonyhaNeve,Aktiv,KCim");
            SSS.select_string = SqlSelectString.ToString();
            SSS.from_string = "FROM EtkFozoKonyhaView";
            // In popup mode only active kitchens are offered; otherwise every row is listed.
            if (POPUP == "1")
                SSS.where_string = "WHERE Aktiv = 1";
            else SSS.where_string = "WHERE 1=1";
            SSS.orderby_string = "ORDER BY KonyhaNeve";
        }

        public override void Init()
        {
            MainIndex = "EtkFozoKonyhaID";
            orderNev = "";
            // Ten rows per page, starting at page 1.
            RowPerPage = 10;
            PagerPage = 1;
            Set_TablaOszlopok();
            Set_SzukitoSelectString();
            // Target page for the table's edit and new actions.
            InsertURL = "~/Pages/Alapszolgaltatasok/SzocEtk/kodtarak/EtkezFozoKonyha_Insert.aspx";
        }
    }

    public partial class EtkezFozoKonyha_Select : System.Web.UI.Page
    {
        private IErrorMasterP MyMasterPage;

        private string UniqCode;
        private int MenuNumber;
        private int szolgVKp;
        private string MODUL
        {
            get { return Request.QueryString["MODUL"]; }
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The first load wipes every session value, including state kept by other pages.
                Session.Clear();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)this.Page.Master;
            ((System.Web.UI.HtmlControls.HtmlGenericControl)this.Master.FindControl("MenuNameHolder")).InnerText = "Szociális Étkeztetés/Törzsadatok/Főzőkonyha";
            if (!IsPostBack)
            {
                // The data object is created and bound only on first load; the edit and new
                // handlers are attached on every request.
                EtkezFozoKonyhaSzTC.myAdatok = new SelData_EtkezFozoKonyha();                
                EtkezFozoKonyhaSzTC.myAdatok.Init();
                EtkezFozoKonyhaSzTC.Init();
            }
            EtkezFozoKonyhaSzTC.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(Edit_Event);
            EtkezFozoKonyhaSzTC.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(New_Event);
        }

        protected void Edit_Event(int indi, string hova) // elég az indexet tárolni, de amit biztosan visszakapunk az a gomb CommandParam-je amit útközben a UC-ok sehogy se változhattak meg. 
        {
            InsData_EtkezFozoKonyha Edit_EtkezFozoKonyha = new InsData_EtkezFozoKonyha();            
            // ReturnURL brings the insert page back here with the same MODUL and Iframe values.
            Edit_EtkezFozoKonyha.ReturnURL = "~/Pages/Alapszolgaltatasok/SzocEtk/kodtarak/EtkezFozoKonyha_Select.aspx?MODUL=" + MODUL + "&Iframe=" + Request.QueryString["Iframe"];
            Edit_EtkezFozoKonyha.EditID = indi;
            Edit_EtkezFozoKonyha.Init();
            Session["h65h65j67jjk87k7"] = Edit_EtkezFozoKonyha;
            Response.Redirect(hova + "?LOAD=h65h65j67jjk87k7&MODUL=" + MODUL + "&Iframe=I" + Request.QueryString["Iframe"]);
        }

        protected void New_Event(string hova)
        {
            // ID 0 tells the insert page to create a new record.
            Edit_Event(0, hova);
        }
    }
}
