/*
 * Lists the Log entries of one module in a narrowing table control and opens a chosen entry in
 * LogViewer_Insert. SelData_LogViewer holds the column layout, paging settings and query. On the
 * first request the page creates it, fills its MODUL parameter, and runs its Init before the
 * control's. The edit and new events both store an InsData_LogViewer in the session and redirect
 * with its key, which the insert page reads back.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Naplo
{
    public class SelData_LogViewer : Class.OsSzukitoTablaAdatok
    {
        public SelData_LogViewer()
        {
            // Every name in paramNevek starts with an empty value, so paramok["MODUL"] exists
            // before the page assigns it.
            paramNevek = new string[] { "MODUL" };
            paramok = new Dictionary<string, string>();
            foreach (string paramString in paramNevek)
                paramok.Add(paramString, "");
        }        

        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();

            // Each column gives field, header text, width, alignment and filter type.
            TOK.Add("LogDate", "Esemény dátuma", 240, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("UserName", "Felhasználó neve", 140, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("MuvNev", "Művelet", 100, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("RekordAzonosito", "Kulcs értékek", 610, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("FormCaption", "Rögzítés helye", 510, HorizontalAlign.Left, SzuroType.Szoveg, true);
        }
        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();

            int modulId;
            SSS.select_string = "SELECT ID,MenuID,UserName,LogDate,FormCaption,EventType,Event,RekordAzonosito,";
            SSS.select_string += "(CASE EventType WHEN 0 THEN 'Javítás' WHEN 1 THEN 'Törlés' END) AS MuvNev";
            SSS.from_string = "FROM Log";
            // Built when Init runs, so MODUL must already be in paramok. A value of "6" gives
            // "WHERE ModulID=6", while the empty default, or null from a missing query parameter,
            // gives "WHERE ModulID=NULL".
            SSS.where_string = "WHERE ModulID=" + (int.TryParse(paramok["MODUL"], out modulId) ? modulId.ToString() : "NULL");
            SSS.orderby_string = "ORDER BY LogDate DESC";
        }

        public override void Init()
        {
            MainIndex = "ID";
            orderNev = "";

            // Ten rows per page, starting on the first page.
            RowPerPage = 10;
            PagerPage = 1;

            Set_TablaOszlopok();
            Set_SzukitoSelectString();

            InsertURL = "~/Pages/Naplo/LogViewer_Insert.aspx";
        }
    }

    public partial class LogViewer_Select : System.Web.UI.Page
    {
        private Class.IErrorMasterP MyMasterPage;
        private string UniqCode;

        private int MenuNumber;
        private int szolgVKp;

        private string MODUL { get { return Request.QueryString["MODUL"]; } }

        protected void Page_Init(object sender, EventArgs e)
        {
            // A fresh visit clears the whole session, including any entry an earlier Edit_Event
            // stored.
            if (!IsPostBack) Session.Clear();
        }

        protected void Page_Load(object sender, EventArgs e)
        { 
            MyMasterPage = (Class.IErrorMasterP)this.Page.Master;
            HtmlGenericControl fejlc = (HtmlGenericControl)Master.FindControl("MenuNameHolder");

            // MODUL values other than 3 to 6 leave the panel style and header unchanged.
            switch (MODUL)
            {
                case "3":
                    LogViewerPanel.CssClass = "CsGyJSzukGrid";
                    fejlc.InnerText = "Család-és gyermekjólét szolgálat/Naplózás megtekintése";
                    break;
                case "4":
                    LogViewerPanel.CssClass = "CsGyJSzukGrid";
                    fejlc.InnerText = "Család-és gyermekjólét központ/Naplózás megtekintése";
                    break;
                case "5":
                    LogViewerPanel.CssClass = "HSNYSzukGrid";
                    fejlc.InnerText = "Házi segítségnyújtás/Naplózás megtekintése";                    
                    break;
                case "6":
                    LogViewerPanel.CssClass = "SzEtkCollPanel";
                    fejlc.InnerText = "Szociális étkeztetés/Naplózás megtekintése";
                    break;                
            }

            if (!IsPostBack)
            {      
                LogViewerSzTC.myAdatok = new SelData_LogViewer();
                // Assigned between construction and Init, because Init builds the WHERE clause
                // from this value.
                LogViewerSzTC.myAdatok.paramok["MODUL"] =  MODUL ;                
                LogViewerSzTC.myAdatok.Init();
                LogViewerSzTC.Init();                
            }

            // Re-attached on every request since event handlers are not kept across postbacks.
            LogViewerSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(Edit_Event);
            LogViewerSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(New_Event);            
        }

        /// <summary>
        /// Rögzítés oldalra megy
        /// </summary>
        protected void Edit_Event(int indi, string hova)
        {
            InsData_LogViewer ujAdat = new InsData_LogViewer();

            // Carries MODUL and Iframe so that the insert page's end button returns to the same
            // list.
            ujAdat.ReturnURL = "~/Pages/Naplo/LogViewer_Select.aspx?MODUL=" + MODUL + "&Iframe=" + Request.QueryString["Iframe"];           
            ujAdat.EditID = indi;

            ujAdat.Init();

            // A fixed key, so each later edit overwrites this entry; the key travels to the insert
            // page in LOAD.
            Session["fj843hf78hf8w"] = ujAdat;

            // Redirect with a single argument ends the current response, so nothing after it runs.
            Response.Redirect(hova + "?LOAD=fj843hf78hf8w&MODUL=" + MODUL + "&Iframe=" + Request.QueryString["Iframe"]  );
        }

        //uj button megnyomása ==>Insformra
        protected void New_Event(string hova)
        {
            // A new entry takes the edit path with EditID 0.
            Edit_Event(0, hova);
        }
    }
}
