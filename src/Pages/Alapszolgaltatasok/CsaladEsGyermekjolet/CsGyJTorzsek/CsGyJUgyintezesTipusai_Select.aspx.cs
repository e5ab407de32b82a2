/*
 * Lists every ügyintézés type, active or not, in a paged table. SelData_CsGyJUgyintezesTipusai
 * builds the columns and base query in its constructor and sets paging in Init; Page_Load widens
 * the where clause between the two. Choosing a row or the new button stores an
 * InsData_CsGyJUgyintezesTipusai in the session and redirects to the edit page with its key as
 * LOAD.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public class SelData_CsGyJUgyintezesTipusai : synoro.Class.OsSzukitoTablaAdatok
    {
        public override void Set_TablaOszlopok()
        {
            TOK = new synoro.Class.TablaOszlopok();

            TOK.Add("Megnevezes", "Ügyintézés típusai", 800, HorizontalAlign.Left, synoro.Class.SzuroType.Szoveg, true);
            TOK.Add("RovidNev", "Rövid név", 200, HorizontalAlign.Left, synoro.Class.SzuroType.Szoveg, true);
            TOK.Add("Aktiv", "Aktív", 80, HorizontalAlign.Center, synoro.Class.SzuroType.LogikaiNemSzur, true);
        }

        /// <summary>
        /// Defaults to active rows ordered by Megnevezes; a caller may replace where_string after
        /// construction and before Init.
        /// </summary>
        public override void Set_SzukitoSelectString()
        {
            SSS = new synoro.Class.SzukitoSelectString();

            SSS.select_string = "SELECT UgyintezesId,Megnevezes,RovidNev,Aktiv";
            SSS.from_string = "FROM CsGyJUgyintezesTipusai";
            SSS.where_string = "WHERE Aktiv = 1";
            SSS.orderby_string = "ORDER BY Megnevezes";
        }

        public override void Init()
        {
            // UgyintezesId is the key column; paging starts on page 1 with 10 rows.
            MainIndex = "UgyintezesId";
            orderNev = "";
            RowPerPage = 10;
            PagerPage = 1;

            InsertURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyintezesTipusai_Insert.aspx";
        }

        /// <summary>
        /// Columns and query are built here, so they already exist when a caller changes them or
        /// calls Init.
        /// </summary>
        public SelData_CsGyJUgyintezesTipusai()
        {
            Set_TablaOszlopok();
            Set_SzukitoSelectString();
        }
    }

    public partial class CsGyJUgyintezesTipusai_Select : System.Web.UI.Page
    {
        synoro.Class.IErrorMasterP MyMasterPage;

        string MODUL { get { return Request.QueryString["MODUL"]; } }

        string UniqCode;
        int MenuNumber;
        private int szolgVKp;

        protected void Page_Init(object sender, EventArgs e)
        {
            // A fresh request clears the whole session, including any object left by an earlier
            // Edit_Event.
            if (!IsPostBack) Session.Clear();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (synoro.Class.IErrorMasterP)Page.Master;

            HtmlGenericControl lblNev = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            switch (MODUL)
            {
                case "3": lblNev.InnerText = "Család-és gyermekjólét szolgálat/Család-és Gyermekjólét törzsadatok/Ügyintézés típusai"; break;
                case "4": lblNev.InnerText = "Család-és gyermekjólét központ/Család-és Gyermekjólét törzsadatok/Ügyintézés típusai"; break;
            }

            if (!IsPostBack)
            {
                CsGyJUgyintezesTipusaiSzTC.myAdatok = new SelData_CsGyJUgyintezesTipusai();

                // Replaces the Aktiv = 1 condition so inactive types are listed too; this has to
                // happen before Init.
                CsGyJUgyintezesTipusaiSzTC.myAdatok.SSS.where_string = "WHERE 1=1";
                CsGyJUgyintezesTipusaiSzTC.myAdatok.Init();
                CsGyJUgyintezesTipusaiSzTC.Init();
            }

            CsGyJUgyintezesTipusaiSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(Edit_Event);
            CsGyJUgyintezesTipusaiSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(New_Event);
        }

        /// <summary>
        /// Receives the row key (0 for new) and the target page; the InsData object is initialised
        /// here and again by the edit page.
        /// </summary>
        protected void Edit_Event(int indi, string hova)
        {
            InsData_CsGyJUgyintezesTipusai ID = new InsData_CsGyJUgyintezesTipusai();

            ID.ReturnURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyintezesTipusai_Select.aspx"
                + "?MODUL=" + MODUL + "&Iframe=" + Request.QueryString["Iframe"];
            ID.EditID = indi;
            ID.Init();

            // The same key goes into the LOAD query value, which the edit page uses to read this
            // entry back.
            Session["853fjwieru8"] = ID;
            Response.Redirect(hova + "?LOAD=853fjwieru8&MODUL="
                + MODUL + "&Iframe=I" + Request.QueryString["Iframe"]);
        }

        protected void New_Event(string hova)
        {
            Edit_Event(0, hova);
        }
    }
}
