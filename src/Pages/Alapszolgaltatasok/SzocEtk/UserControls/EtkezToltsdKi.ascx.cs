/*
 * Checks on each load that the setup rows for the chosen module exist and redirects to the
 * ToltsdKi page when they are missing. Otherwise, when kellTelephely is set and the Telephely
 * cookie is absent, it stores the current URL in a GoBack cookie and redirects to SetTelephely.
 * The hosting page sets modulbol and kellTelephely through the write-only setters before Load.
 */
using System;
using System.Web.UI;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls
{
    public partial class EtkezToltsdKi : UserControl
    {
        public string modulbol = "5";
        public bool kellTelephely = false;

        public bool KellTelephely { set { kellTelephely = value; } }
        public string Modulbol { set { modulbol = value; } }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Adds 2 when the module check fails and 1 when the Intezmeny check fails, so TIPUS is
            // 1, 2 or 3; both failing gives 3.
            int KellAdat = 0;
            System.Data.SqlClient.SqlConnection _SQLConnection = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            // Case "6" replaces this parameter; any other modulbol skips the module check but
            // still runs the Intezmeny check with this default.
            ClsGetDBParam ClsGetDBParammy = new ClsGetDBParam("HSNyIntkod");

            switch (modulbol)
            {
                case "5":
                    // Case "5" needs at least one matching row, while case "6" needs exactly one.
                    if (DataBaseFuncClass.NumOfOccurence(TableNev: "HSNYTerDijSzamMod",
                        kulcs: "SzamolasModja>0 AND Rontott=0",
                        con: _SQLConnection) == 0)
                    { KellAdat = KellAdat + 2; }
                    break;
                case "6":
                    ClsGetDBParammy = new ClsGetDBParam("SzocEtkeztetesIntkod");
                    if (DataBaseFuncClass.NumOfOccurence(TableNev: "EtkezTerDijSzamMod",
                        kulcs: "TerDijSzamMod>0",
                        con: _SQLConnection) != 1)
                    { KellAdat = KellAdat + 2; }
                    break;
            }
            // Concatenating with "" turns a null Ertek into an empty string, and doubled quotes
            // keep the value inside the SQL literal.
            if (DataBaseFuncClass.NumOfOccurence(TableNev: "Intezmeny",
                kulcs: "TelepulesID>0 AND ModulAzon='" + ("" + ClsGetDBParammy.Ertek).Replace("'", "''") + "'",
                con: _SQLConnection) != 1) { KellAdat = KellAdat + 1; }

            if (KellAdat > 0)
            {
                // This Redirect overload ends the response, so the Telephely check below does not
                // run.
                Response.Redirect("~/Pages/Alapszolgaltatasok/SzocEtk/ToltsdKi.aspx?TIPUS=" + KellAdat);
            }

            // The cookie keeps the return URL for 10 minutes; Redirect(url, false) lets the page
            // go on running.
            if (kellTelephely && Request.Cookies["Telephely"] == null)
            {
                string returnUrl = System.Web.HttpContext.Current.Request.Url.AbsoluteUri;
                System.Web.HttpCookie myGoBack = new System.Web.HttpCookie("GoBack");
                myGoBack["BackURL"] = returnUrl;
                myGoBack.Expires = System.DateTime.Now.AddMinutes(10);
                myGoBack.Domain = System.Web.HttpContext.Current.Request.Url.Host;
                Response.Cookies.Add(myGoBack);

                switch (modulbol)
                {
                    case "5":
                        Response.Redirect("~/Pages/Alapszolgaltatasok/HSNY/SetTelephely.aspx?MODUL=5&M121011", false); break;
                    case "6":
                        Response.Redirect("~/Pages/Alapszolgaltatasok/HSNY/SetTelephely.aspx?MODUL=6&M131011", false); break;
                    default: break;
                }
            }
        }
    }//class
}//namespace
