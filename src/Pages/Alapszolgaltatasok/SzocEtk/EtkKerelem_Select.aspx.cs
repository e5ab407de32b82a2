/*
 * Shows rows from EtkezKerelem, joined to client data, in a paged, filterable table and sends the
 * user to an edit page for a chosen or new row. SelData_EtkKerelem supplies the column layout and
 * the base SELECT, FROM, WHERE and ORDER BY parts, and the page creates it only on the first load.
 * On every request the page appends an extra filter built from the checkboxes and the status
 * dropdown. For editing, an initialized InsData_EtkKerelem is passed through session state under a
 * fixed key, and the redirect query string names that key.
 */
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.SzocEtk;
using synoro.Pages.UserControls;
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


namespace synoro.Pages.Alapszolgaltatasok.SzocEtk
{
    public class SelData_EtkKerelem : OsSzukitoTablaAdatok
    {
        public override void Set_TablaOszlopok()
        {
            // The ID column is the only one with SzuroType.Nincs and a false last flag; every
            // other column has a text, image or boolean filter.
            TOK = new TablaOszlopok();
            TOK.Add("EtkKerelemID", "EtkKerelemID", 50, HorizontalAlign.Center, SzuroType.Nincs, false);
            TOK.Add("BeerkezesDatumaS", "Beérkezés időpontja", 100, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("Iktatoszam", "Iktatoszám", 160, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("TitulusNev", "Titulus", 80, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("UgyfelNev", "Ellátásban részesülő", 270, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("SzulIdoS", "Szül.idő", 100, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("AnyjaNeve", "Anyja neve", 280, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("URL", "Kérelem állapota", 100, HorizontalAlign.Center, SzuroType.Kep, true);
            TOK.Add("PotlasHatIdo2", "Hiánypótlás határidő", 100, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("VarEllat", "Ellátásra vár", 100, HorizontalAlign.Center, SzuroType.Logikai, true);
        }
        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();
            System.Text.StringBuilder StrSelectS = new System.Text.StringBuilder();
            StrSelectS.Append("SELECT EK.EtkKerelemID,Iktatoszam,Kerbrivemex_Nev,EK.UgyfelID,Allapot,VarEllat,");
            StrSelectS.Append("Kerbrivemex_Nev,UgyintezoID,PotlasHatIdo,UA.TitulusNev,");
            StrSelectS.Append("(CASE EtkezModja");
            // Builds a CASE that turns each stored EtkezModja code (array column 1) into its
            // column-0 text; a code with no match yields NULL because the CASE has no ELSE.
            for (int i = 0; i < Szoveg.EtkezModja.GetLength(0); i++)
                StrSelectS.Append(" WHEN '" + Szoveg.EtkezModja[i, 1] + "' THEN '" + Szoveg.EtkezModja[i, 0] + "'");
            StrSelectS.Append(" END) AS EtkezModjaNeve,");
            StrSelectS.Append("(CASE Allapot");
            // Maps each Allapot value s[1] to s[0], and the result fills the URL column that is
            // shown with SzuroType.Kep.
            foreach (string[] s in Szoveg.EtkezAllapotaURL)
                StrSelectS.Append(" WHEN '" + s[1] + "' THEN '" + s[0] + "'");
            StrSelectS.Append(" END) AS URL,");
            // Style 102 renders dates as yyyy.mm.dd, and ISNULL turns a missing date into an empty
            // string rather than NULL.
            StrSelectS.Append("ISNULL(convert(nvarchar(10),BeerkezesDatuma,102),'') AS BeerkezesDatumaS,");
            StrSelectS.Append("UA.SzulIdo,UA.SzulIdoS,UA.AnyjaNeve,UA.UgyfelNev,");
            StrSelectS.Append("ISNULL(convert(nvarchar(10),PotlasHatIdo,102),'') AS PotlasHatIdoS,");
            StrSelectS.Append("ISNULL(convert(nvarchar(10),RogzitesDatuma,102),'') AS RogzitesDatumaS,");
            // The displayed deadline column shows PotlasHatIdo only while CB31 is 0; for any other
            // CB31 value it is NULL.
            StrSelectS.Append("(CASE CB31 WHEN 0 THEN ISNULL(convert(nvarchar(10),PotlasHatIdo,102),'') ELSE NULL END) AS PotlasHatIdo2");
            SSS.select_string = StrSelectS.ToString();
            SSS.from_string = "FROM EtkezKerelem EK LEFT OUTER JOIN EtkUgyfelAdatokCimmel UA ON UA.UgyfelID = EK.UgyfelID";
            // In popup mode rows with rontott set are excluded; otherwise "1=1" gives later
            // filters a clause to extend with AND.
            if(POPUP=="1")
                SSS.where_string = "WHERE EK.rontott = 0";
            else
                SSS.where_string = "WHERE 1=1";
            SSS.orderby_string = "ORDER BY RogzitesDatuma DESC";
        }
        public override void Init()
        {
            // Sets 10 rows per page starting at page 1, then builds the columns and SQL parts that
            // the table control reads.
            MainIndex = "EtkKerelemID";
            orderNev = "";
            RowPerPage = 10;
            PagerPage = 1;
            Set_TablaOszlopok();
            Set_SzukitoSelectString();
            InsertURL = "~/Pages/Alapszolgaltatasok/SzocEtk/EtkKerelem_Insert.aspx";
        }
    }

    public class EtkKerelem_Select : System.Web.UI.Page
    {
        private IErrorMasterP MyMasterPage;
        private string UniqCode;
        private int MenuNumber;
        private int szolgVKp;

        protected Panel SzurokPanel;
        protected DropDownDataBase AllapotSzuroDDDB;
        protected CheckBoxDB SajatCheckBoxDB;
        protected CheckBoxDB RontSzurCheckBoxDB;
        protected LineBreak SzurokLB;
        protected Panel EtkKerelemPanel;
        protected SzukitoTablaControl EtkKerelemSzTC;

        private string MODUL { get { return Request.QueryString["MODUL"]; } }


        protected void Page_Init(object sender, EventArgs e)
        {
            // A first GET clears the entire session, including any object left by Edit_Event.
            if (!IsPostBack)
                Session.Clear();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)Page.Master;
            ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Szociális étkeztetés/Kérelmek";

            if (!IsPostBack)
            {
                AllapotSzuroDDDB.FillFromArray(Szoveg.HSNYKerelemAllapota, true);
                SajatCheckBoxDB.Checked = true;

                EtkKerelemSzTC.myAdatok = new SelData_EtkKerelem();
                EtkKerelemSzTC.myAdatok.Init();
                EtkKerelemSzTC.Init();
            }
            // Event subscriptions are not kept across requests, so they are attached again on
            // every load, postbacks included.
            EtkKerelemSzTC.Edited_Index_Changed += Edit_Event;
            EtkKerelemSzTC.Button_New_Click += New_Event;
            RontSzurCheckBoxDB.CheckedChanged += RontSzurCheckBoxDB_CheckedChanged;
            // Called directly so extFilter is rebuilt from the current control states on every
            // load, whichever control caused the postback.
            RontSzurCheckBoxDB_CheckedChanged(null, null);
        }

        private void RontSzurCheckBoxDB_CheckedChanged(object sender, EventArgs e)
        {
            // Example: Rontott unchecked, own-only checked and status "2" give " AND EK.Rontott =
            // 0 AND EK.UgyintezoID = '<user key>' AND EK.Allapot='2'"; a status of "0" adds no
            // status clause.
            EtkKerelemSzTC.extFilter = String.Format(" AND EK.Rontott = {0}", RontSzurCheckBoxDB.Checked ? 1 : 0);

            if (SajatCheckBoxDB.Checked)
                EtkKerelemSzTC.extFilter += String.Format(" AND EK.UgyintezoID = '{0}'", System.Web.Security.Membership.GetUser().ProviderUserKey);

            if(AllapotSzuroDDDB.SelectedValue != "0")
                EtkKerelemSzTC.extFilter += " AND EK.Allapot='" + (AllapotSzuroDDDB.SelectedValue ?? "").Replace("'", "''") + "'";
        }

        protected void Edit_Event(int indi, string hova)
        {
            // The return URL brings the user back here with the same Iframe value and MODUL=6. The
            // LOAD parameter tells the target page which session key holds the prepared object.
            InsData_EtkKerelem d = new InsData_EtkKerelem();
            d.ReturnURL = "~/Pages/Alapszolgaltatasok/SzocEtk/EtkKerelem_Select.aspx?Iframe=" + Request.QueryString["Iframe"] + "&MODUL=6";
            d.EditID = indi;
            d.Init();
            Session["hg4z4t34ghu7"] = d;
            Response.Redirect(hova + "?LOAD=hg4z4t34ghu7&Iframe=" + Request.QueryString["Iframe"] + "&MODUL=6");
        }

        protected void New_Event(string hova)
        {
            // EditID 0 is the marker for creating a new record instead of editing an existing one.
            Edit_Event(0, hova);
        }



    }
}
