/*
 * Lists the clients of the family and child welfare service or centre (MODUL "3" or "4") in a
 * filterable table, narrowed by a type drop-down. On a fresh load it clears the session and checks
 * that exactly one matching Intezmeny row exists, sending the user to CsGyJToltsdKi.aspx
 * otherwise. It then fills the drop-down and initialises the table control. On every request it
 * rewires the table events and reapplies the type filter and column layout. Editing or adding
 * stores an InsData_CsGyJUgyfel in the session and redirects to the edit page, which finds it
 * through the LOAD query value.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJUgyfel_Select : System.Web.UI.Page
    {
        synoro.Class.IErrorMasterP MyMasterPage;

        /// <summary>
        /// Read from the query string on each access; any value other than "3" or "4" leaves the
        /// menu caption unchanged.
        /// </summary>
        string MODUL { get { return Request.QueryString["MODUL"]; } }
        /// <summary>
        /// Page_Init always replaces this with "CsU" plus the Iframe query value, e.g. Iframe "M12"
        /// gives "CsUM12".
        /// </summary>
        string UniqCode = "CsU";
        /// <summary>
        /// Assigned only on a fresh load, so on postbacks this new page instance holds 0.
        /// </summary>
        int MenuNumber;
        /// <summary>
        /// 1 for MODUL "3", 2 otherwise, but only on a fresh load; on postbacks it is 0.
        /// </summary>
        private int szolgVKp;

        protected void Page_Init(object sender, EventArgs e)
        {
            // A fresh request drops every session entry, including any object an earlier
            // Edit_Event stored; postbacks keep the session.
            if (!IsPostBack) Session.RemoveAll();
            Session.Timeout = 20;
            UniqCode = "CsU" + Request.QueryString["Iframe"];
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (synoro.Class.IErrorMasterP)Page.Master;

            HtmlGenericControl lblNev = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            switch (MODUL)
            {
                case "3": lblNev.InnerText = "Család-és gyermekjólét szolgálat/Személyek"; break;
                case "4": lblNev.InnerText = "Család-és gyermekjólét központ/Személyek"; break;
            }

            if (!IsPostBack)
            {
                // Every "M" is removed before conversion: "M12" becomes 12. Iframe must be present
                // and contain only digits once the M is removed, or this line throws.
                MenuNumber = Convert.ToInt32(Request.QueryString["Iframe"].ToString().Replace("M", ""));
                //SzolgVK
                szolgVKp = Request.QueryString["MODUL"].ToString() == "3" ? 1 : 2; //1 - SZOLGALAT, 2 - KOZPONT

                SqlConnection Akt_Kapcs = synoro.Class.Log.Get_Connection(Request.Cookies["Catalog"].Value);
                // Counts Intezmeny rows with a positive TelepulesID and ModulAzon "Szolgalat"
                // (szolgVKp 1) or "Kozpont" (2). Unless the count is exactly one,
                // Response.Redirect ends the request and nothing below runs.
                if (synoro.Class.DataBaseFuncClass.NumOfOccurence("Intezmeny", string.Format("TelepulesID>0 AND ModulAzon='{0}'", szolgVKp == 1 ? "Szolgalat" : "Kozpont"), Akt_Kapcs) != 1)
                    Response.Redirect("~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJToltsdKi.aspx");

                // Each entry is a caption and a value; TipusaDDB_SelectedIndexChanged and
                // Edit_Event switch on these values. Value 5 is added only for the service, so the
                // centre's list goes from 4 to 6.
                List<string[]> TipusStrings = new List<string[]>();
                TipusStrings.Add(new string[] { "Ellátott", "1" });
                TipusStrings.Add(new string[] { "Gyám", "2" });
                TipusStrings.Add(new string[] { "Gondnok", "3" });
                TipusStrings.Add(new string[] { "Vagyonkezelő", "4" });
                if (szolgVKp == 1)
                    TipusStrings.Add(new string[] { "Prevenciós foglalkozáson résztvevő személyek", "5" });
                TipusStrings.Add(new string[] { "Mediáción résztvevő személyek", "6" });
                TipusStrings.Add(new string[] { "Kapcsolattartásra jogosult személyek", "7" });
                TipusStrings.Add(new string[] { "Mind", "8" });

                TipusaDDB.FillFromArray(TipusStrings.ToArray(), false);
                TipusaDDB.ReadOnly = false;
                // Defaults to "1", so the first rendering uses the client filter and column set.
                TipusaDDB.SelectedValue = "1";
                TipusaDDB.GetLabel.ForeColor = System.Drawing.ColorTranslator.FromHtml("#c5013f");
                TipusaDDB.GetLabel.Font.Bold = true;
                TipusaDDB.GetLabel.Font.Size = 15;

                // The data object and its flags must be set before myAdatok.Init runs, and that
                // call comes before the control's own Init.
                CsGyJUgyfelSzTC.myAdatok = new SelData_CsGyJUgyfel();
                CsGyJUgyfelSzTC.myAdatok.MainSelectForm = true;
                CsGyJUgyfelSzTC.myAdatok.POPUP = "0";
                CsGyJUgyfelSzTC.VanUjGomb = true;

                CsGyJUgyfelSzTC.myAdatok.Init();
                CsGyJUgyfelSzTC.Init();
            }

            // Handlers are attached on every request, postbacks included, because subscriptions
            // belong to this page instance and are not kept between requests.
            CsGyJUgyfelSzTC.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(Edit_Event);
            CsGyJUgyfelSzTC.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(New_Event);

            TipusaDDB.SelectedIndexChanged += new EventHandler(TipusaDDB_SelectedIndexChanged);

            // Called directly so extFilter and the columns are set on every request, including the
            // first. When the drop-down itself changed, the event repeats the same assignments.
            TipusaDDB_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Turns the selected type into an SQL fragment for extFilter and sets which columns are
        /// shown. Values 2–7 select TipusID = value+5, e.g. "2" gives " AND TipusID = 7". "1" keeps
        /// non-null TipusIDs outside 0 and 7–12. "8" or any other value leaves the filter empty.
        /// </summary>
        private void TipusaDDB_SelectedIndexChanged(object sender, EventArgs e)
        {
            string Filter = "";
            CsGyJUgyfelSzTC.myAdatok.POPUPTYPE = TipusaDDB.SelectedValue;

            switch (TipusaDDB.SelectedValue)
            {
                case "1": Filter = " AND TipusID IS NOT NULL AND TipusID NOT IN (0,7,8,9,10,11,12)"; break;
                case "2": Filter = " AND TipusID = 7"; break;
                case "3": Filter = " AND TipusID = 8"; break;
                case "4": Filter = " AND TipusID = 9"; break;
                case "5": Filter = " AND TipusID = 10"; break;
                case "6": Filter = " AND TipusID = 11"; break;
                case "7": Filter = " AND TipusID = 12"; break;
            }

            CsGyJUgyfelSzTC.extFilter = Filter;

            // Indices are positions in TOK as built by SelData_CsGyJUgyfel, so changing its column
            // order changes which columns these lines affect. All ten are first shown, then the
            // branch below hides one group.
            CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[3].Szuro = synoro.Class.SzuroType.Szoveg;
            CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[3].Visible = true;

            CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[5].Szuro = synoro.Class.SzuroType.Szoveg;
            CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[5].Visible = true;

            CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[6].Szuro = synoro.Class.SzuroType.Szoveg;
            CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[6].Visible = true;

            CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[11].Szuro = synoro.Class.SzuroType.Szoveg;
            CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[11].Visible = true;

            CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[12].Szuro = synoro.Class.SzuroType.Szoveg;
            CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[12].Visible =true;

            CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[13].Szuro = synoro.Class.SzuroType.Logikai;
            CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[13].Visible = true;

            CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[14].Szuro = synoro.Class.SzuroType.Nincs;
            CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[14].Visible = true;

            CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[15].Szuro = synoro.Class.SzuroType.Nincs;
            CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[15].Visible = true;

            CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[16].Szuro = synoro.Class.SzuroType.Nincs;
            CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[16].Visible = true;

            CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[17].Szuro = synoro.Class.SzuroType.Nincs;
            CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[17].Visible = true;

            // Any type except "1" hides columns 3, 5, 6, 11, 12 and 13 and drops their filters.
            // Type "1" keeps those six with their filters and hides 14–17 instead.
            if (!TipusaDDB.SelectedValue.Equals("1"))
            {
                CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[3].Szuro = synoro.Class.SzuroType.Nincs;
                CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[3].Visible = false;

                CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[5].Szuro = synoro.Class.SzuroType.Nincs;
                CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[5].Visible = false;

                CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[6].Szuro = synoro.Class.SzuroType.Nincs;
                CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[6].Visible = false;

                CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[11].Szuro = synoro.Class.SzuroType.Nincs;
                CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[11].Visible = false;

                CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[12].Szuro = synoro.Class.SzuroType.Nincs;
                CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[12].Visible = false;

                CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[13].Szuro = synoro.Class.SzuroType.Nincs;
                CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[13].Visible = false;
            }
            else
            {
                CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[14].Szuro = synoro.Class.SzuroType.Nincs;
                CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[14].Visible = false;

                CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[15].Szuro = synoro.Class.SzuroType.Nincs;
                CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[15].Visible = false;

                CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[16].Szuro = synoro.Class.SzuroType.Nincs;
                CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[16].Visible = false;

                CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[17].Szuro = synoro.Class.SzuroType.Nincs;
                CsGyJUgyfelSzTC.myAdatok.TOK.Tarolo[17].Visible = false;
            }

            // The new-record button is offered for every type except "8".
            CsGyJUgyfelSzTC.VanUjGomb = (TipusaDDB.SelectedValue != "8");
        }

        /// <summary>
        /// Returns the stored TipusID of client kiaz as text; any exception while connecting or
        /// querying yields "1".
        /// </summary>
        string Get_tipus(int kiaz)
        {
            try
            {
                SqlConnection Akt_Kapcs = synoro.Class.Log.Get_Connection(Request.Cookies["Catalog"].Value);
                return synoro.Class.DataBaseFuncClass.RetriveOneCell(string.Format("SELECT TipusID FROM SzeUgyfel WHERE UgyfelID = {0}", kiaz), "TipusID", Akt_Kapcs);
            }
            catch
            {
                return "1";
            }
        }

        /// <summary>
        /// Receives the row ID (0 when reached through New_Event) and the target page in hova.
        /// Packs the edit parameters into an InsData_CsGyJUgyfel, then redirects.
        /// </summary>
        protected void Edit_Event(int indi, string hova)
        {
            InsData_CsGyJUgyfel ID = new InsData_CsGyJUgyfel();

            // Leads back to this page with the same MODUL and Iframe, so the caption and menu
            // number are restored on return.
            ID.ReturnURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel_Select.aspx" + "?MODUL=" + MODUL + "&Iframe=" + Request.QueryString["Iframe"];

            ID.EditID = indi;
            ID.POPUP = "0";
            string tipus = TipusaDDB.SelectedValue;
            // For "Mind" the type comes from the record: TipusID 7–12 maps to TipusID−5, e.g. 9
            // gives "4". Other values, unparsable text or a failed query give "1".
            if (tipus == "8")
            {
                int t;
                tipus = int.TryParse(Get_tipus(indi), out t) && t >= 7 && t <= 12 ? (t - 5).ToString() : "1";
            }
            ID.POPUPTYPE = tipus;

            string Filter = "";

            // Switches on the drop-down value, not the derived type, so "1" and "Mind" set no
            // paramok flag; values 2–7 set the named flag to "1".
            switch (TipusaDDB.SelectedValue)
            {
                case "2": Filter = "GYAM"; break;
                case "3": Filter = "GONDNOK"; break;
                case "4": Filter = "VAGYONKEZELO"; break;
                case "5": Filter = "PREVENCIO"; break;
                case "6": Filter = "MEDIACIO"; break;
                case "7": Filter = "KAPCSTARTJOGSZ"; break;
            }

            if (Filter.Length > 0)
                ID.paramok[Filter] = "1";

            // The edit page reads this object back through the LOAD value below, so both keys must
            // match.
            Session["de93erjk348r"] = ID;

            // The query always carries POPUP=0 and POPUPTYPE=1; the derived type travels in the
            // session object. The Iframe value gets an "I" prefix.
            Response.Redirect(hova + "?LOAD=de93erjk348r&MODUL="
                + MODUL + "&POPUP=0&POPUPTYPE=1&Iframe=I" + Request.QueryString["Iframe"]);
        }

        protected void New_Event(string hova)
        {
            Edit_Event(0, hova);
        }
    }
}
