/*
 * Records a payment against a client's monthly fee record. Choosing a client in the popup fires
 * the OK handler, which loads that client's outstanding records into AdossagDBF and binds them to
 * the grid. The table is kept in Session between postbacks: Page_PreInit restores it and
 * Page_Unload writes it back, under a key built from the Iframe query value. The list button looks
 * up the TerDijHaviID for the selected month and client and subtracts the entered amount from that
 * record's Hatralek.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using AjaxControlToolkit;

using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.HSNY.Utils;

namespace synoro.Pages.Alapszolgaltatasok.Penzugy
{
    public partial class BeFizetDij : System.Web.UI.Page
    {
        /// <summary>
        /// Page_PreInit always overwrites this value with the Iframe-based key before any Session
        /// access.
        /// </summary>
        string UniqCode = "PFiz0";
        private IErrorMasterP MyMasterPage;
        private DataTable AdossagDBF;
        SqlConnection con;

        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // On a fresh, non-postback request the whole session is discarded, so a table left
                // from an earlier visit is not restored below.
                Session.Abandon();
            }

            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            // Keying by the Iframe value lets separate frames of this page keep separate tables.
            // For example, with Iframe=2 the table is stored under "PezFiz2AdossagDBF".
            UniqCode = "PezFiz" + Request.QueryString["Iframe"];
            if (Session[UniqCode + "AdossagDBF"] != null)
            {
                AdossagDBF = (DataTable)Session[UniqCode + "AdossagDBF"];
            }
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            // Runs on every request, so whatever AdossagDBF holds at this point, including null,
            // is what the next postback restores.
            Session[UniqCode + "AdossagDBF"] = AdossagDBF;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Pénzügy/Térítési díj befizetése";

            if (!IsPostBack)
            {
                // The value "0" means no client has been chosen, and ListButton_Click stops when
                // it sees it.
                UgyfelPopupWindow.IDErtek.Text = "0";
            }
            // Event subscriptions do not survive a postback, so the handler is attached on every
            // load.
            UgyfelPopupWindow.GetOKButton.Click += new EventHandler(UgyfelPopupWindow_OKButton_Click);
        }

        private void Load_Adossag(int kiis)
        {
            StringBuilder s = new StringBuilder();
            s.Append("SELECT TerDijHaviID,MasFizetDijatID,UgyfelID,ev,honap,Mikor,HatarIdo,HaviEtkDij,");
            // SHatarIdo is the due date as text in SQL Server style 102 (yyyy.mm.dd), or an empty
            // string when HatarIdo is null. UgyfelNev falls back to a single space when the stored
            // name is null.
            s.Append("FizetDij,Hatralek,HSNYDij,FizetMikor,SzallDij,ISNULL(convert(nvarchar(10),HatarIdo,102),'') AS SHatarIdo,");
            s.Append("(SELECT ISNULL(UgyfelNev,' ') FROM EtkUgyfelAdatok AS fuf WHERE fuf.UgyfelID = TD.UgyfelID) AS UgyfelNev");
            s.Append(" FROM TerDijHavi TD");
            // Only records that still owe something (Hatralek > 0) are returned, with the earliest
            // due date first.
            s.Append(string.Format(" WHERE UgyfelID={0} AND Hatralek>0 ORDER BY HatarIdo", kiis));

            SqlCommand com = con.CreateCommand();
            com.CommandText = s.ToString();
            SqlDataAdapter adapter = new SqlDataAdapter(com);

            AdossagDBF = new DataTable();

            // The connection is opened only when it is not already open, and it is closed again
            // after the fill.
            if (con.State != ConnectionState.Open) con.Open();

            adapter.Fill(AdossagDBF);
            con.Close();
        }

        protected void UgyfelPopupWindow_OKButton_Click(object sender, EventArgs e)
        {
            if (UgyfelPopupWindow.IDErtek.Text.Length > 0)
            {
                Load_Adossag(Convert.ToInt32(UgyfelPopupWindow.IDErtek.Text));
                AdossagGridView.DataSource = AdossagDBF;
                // TerDijHaviID is the grid key, so each row maps back to its monthly record.
                AdossagGridView.DataKeyNames = new string[] { "TerDijHaviID" };
                AdossagGridView.DataBind();
            }
        }

        protected void ListButton_Click(object sender, EventArgs e)
        {
            // Validation group "AlapAdatok" must pass, and a month must be selected, before any
            // lookup.
            Page.Validate("AlapAdatok");
            if (!Page.IsValid) return;
            MyMasterPage = (IErrorMasterP)Page.Master;
            if (!TargyHoSelMonth.VanDatum)
                return;

            int ev = TargyHoSelMonth.GetDateTime.Year;
            int honap = TargyHoSelMonth.GetDateTime.Month;
            if (UgyfelPopupWindow.IDErtek.Text == "0") return;

            int ugyfelID;
            // int.TryParse leaves ugyfelID at 0 when the text is not a number.
            int.TryParse(UgyfelPopupWindow.IDErtek.Text, out ugyfelID);

            StringBuilder s = new StringBuilder();
            s.Append(string.Format("SELECT TerDijHaviID FROM TerDijHavi WHERE ev={0} AND honap={1}", ev, honap));
            s.Append(" AND UgyfelID=" + ugyfelID);
            SqlConnection conn = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            int honaplekod = 0;
            DataBaseFuncClass.RetriveOneCellTypedS(s.ToString(), "TerDijHaviID", ref honaplekod, conn);

            // honaplekod starts at 0, and 0 is taken here to mean there is no record for that
            // month and client.
            if (honaplekod == 0)
            {
                MyMasterPage.SetErrorMessage("Nem találok fizetni valót!");
                return;
            }

            if (OsszegTextBoxLabel.Text.Length > 0)
            {

                // Convert.ToDecimal throws on non-numeric text and parses using the current
                // culture.
                decimal osszeg = Convert.ToDecimal(OsszegTextBoxLabel.Text);

                SqlCommand com = conn.CreateCommand();
                // The amount is subtracted, not assigned: a record with Hatralek 5000 and an
                // entered amount of 2000 is left with 3000. The grid is not rebound afterwards.
                com.CommandText = "UPDATE TerDijHavi SET Hatralek = Hatralek-@osszeg,FizetMikor=@fizetMikor WHERE TerDijHaviID = @id";
                com.Parameters.AddWithValue("@osszeg", osszeg);
                com.Parameters.AddWithValue("@fizetMikor", FizetMikorInputDate.Text);
                com.Parameters.AddWithValue("@id", honaplekod);

                if (conn.State != ConnectionState.Open) conn.Open();
                com.ExecuteNonQuery();
                conn.Close();

            }

        }
    }
}
