/*
 * Builds a monthly care plan from a chosen month, a caregiver, a list of people receiving care and
 * ticked days on a 31-checkbox grid. The list of people is a DataTable kept in session under "GT"
 * plus the Iframe query value. It is restored in Page_PreInit, saved in Page_Unload and cleared on
 * each non-postback load. CreateButton_Click fits the grid to the month, and the two marking
 * buttons tick or clear days. UjTervButton_Click checks the inputs and any existing plans before
 * redirecting.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class GondTerv : System.Web.UI.Page
    {
        private string UniqCode = "GT";
        DateTime TMikor;
        System.Data.SqlClient.SqlConnection con;

        DataTable EllatasokDT;
        IErrorMasterP MyMasterPage;

        protected void Page_PreInit(object sender, EventArgs e)
        {   // minden oldalon meghívott fv (legfelul)
            UniqCode = "GT" + Request.QueryString["Iframe"];
            // A fresh GET drops any list an earlier visit left in session in the same frame, so
            // the page starts with an empty list.
            if (!IsPostBack) Session.Remove(UniqCode + "EllatasokDT");
            if (Session[UniqCode + "EllatasokDT"] != null) EllatasokDT = (DataTable)Session[UniqCode + "EllatasokDT"];
        }

        protected void Page_Unload(object sender, EventArgs e)
        {   // mindegyik oldalon meghívott fv
            Session[UniqCode + "EllatasokDT"] = EllatasokDT;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            MyMasterPage = (IErrorMasterP)this.Page.Master;
            ((System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Házi segítségnyújtás/Gondozási terv";
            if (!IsPostBack) 
            {
                // An ID text of "0" means nothing is chosen yet, and UjTervButton_Click tests the
                // caregiver popup for exactly this value.
                EllatoPopupWindow.IDErtek.Text = "0";
                UjEllatPopupWindow.IDErtek.Text = "0";
            }
            UjEllatPopupWindow.NameErtek.Visible = false;
            UjEllatPopupWindow.GetPopupDeleteButton.Visible = UjEllatPopupWindow.GetPopupDeleteButton.Enabled = false;
            UjEllatPopupWindow.GetPopupButton.Text = "Új ellátandó";
            // Handlers attached in code are not kept across postbacks, so they are added on every
            // load. Page_Load runs before postback events are raised, so clicks still reach them.
            UjEllatPopupWindow.GetOKButton.Click += new EventHandler(UjEllatButton_Click);
            if (EllatasokDT == null)
            {
            //Letrehozzuk az ellatottak tablajat - ide jon majd Gridview-be
                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT HSNYFelvetelID,UgyfelID,FelvUgyiratszam,");
                sb.Append("UgyfelNev,SzulIdo,SzulIdoS,AnyjaNeve,TAJSzam");
                sb.Append(" FROM HSNYEllatasView");
                sb.Append(" WHERE HSNYFelvetelID = 0");
                sb.Append("ORDER BY UgyfelNev DESC");
                // The table read with the ID-0 filter becomes the working list that later handlers
                // add to and delete from. The primary key set next is what Rows.Find relies on.
                EllatasokDT = DataBaseFuncClass.RetriveWholeTable(sb.ToString(), con);
                EllatasokDT.PrimaryKey = new DataColumn[] { EllatasokDT.Columns["HSNYFelvetelID"] };
            }
            EllatottakGridView.DataSource = EllatasokDT;
            EllatottakGridView.DataKeyNames = new string[] { "HSNYFelvetelID" };
            EllatottakGridView.DataBind();
            EllatottakGridView.SelectedIndexChanged += new EventHandler(EllatottakGridView_SelectedIndexChanged);
        }

        private void UjEllatButton_Click(object sender, EventArgs e)
        {
            bool voltRor = false;
            int ujID;
            // If the popup's ID text is not a number, TryParse leaves ujID at 0.
            int.TryParse(UjEllatPopupWindow.IDErtek.Text, out ujID);
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT HSNYFelvetelID,UgyfelID,FelvUgyiratszam,");
            sb.Append("UgyfelNev,SzulIdo,SzulIdoS,AnyjaNeve,TAJSzam");
            sb.Append(" FROM HSNYEllatasView");
            sb.Append(" WHERE HSNYFelvetelID = " + ujID);
            DataRow uj = DataBaseFuncClass.RetriveOneRow(sb.ToString(), ref voltRor, con);
            // Only when voltRor comes back true is the fetched row copied column by column into
            // the session table and the grid rebound.
            if (voltRor)
            {
                DataRow newrow = EllatasokDT.NewRow();
                newrow["HSNYFelvetelID"] = uj["HSNYFelvetelID"];
                newrow["UgyfelID"] = uj["UgyfelID"];
                newrow["FelvUgyiratszam"] = uj["FelvUgyiratszam"];
                newrow["UgyfelNev"] = uj["UgyfelNev"];
                newrow["SzulIdo"] = uj["SzulIdo"];
                newrow["SzulIdoS"] = uj["SzulIdoS"];
                newrow["AnyjaNeve"] = uj["AnyjaNeve"];
                newrow["TAJSzam"] = uj["TAJSzam"];
                EllatasokDT.Rows.Add(newrow);
                EllatottakGridView.DataSource = EllatasokDT;
                EllatottakGridView.DataKeyNames = new string[] { "HSNYFelvetelID" };
                EllatottakGridView.DataBind();
            }
        }

        private void EllatottakGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting a row removes that person from the list. The selected key must exist in
            // EllatasokDT, since Find returns null for a missing key. A row added by
            // UjEllatButton_Click is in the Added state, so Delete drops it from the table
            // outright.
            int kulcs = Convert.ToInt32(EllatottakGridView.SelectedDataKey.Value);
            EllatasokDT.Rows.Find(kulcs).Delete();
            EllatottakGridView.DataSource = EllatasokDT;
            EllatottakGridView.DataBind();
        }

        protected void CreateButton_Click(object sender, EventArgs e)
        {
            // Without a chosen month the click does nothing.
            if (!TargyHoSelMonth.VanDatum) return;
            TMikor = TargyHoSelMonth.GetDateTime;
            int lastDayOfThisMonth = DateTime.DaysInMonth(TMikor.Year, TMikor.Month);
            // TervCheckBox1 to TervCheckBox31 stand for days of the month. Boxes past the month's
            // end are hidden, so a 30-day month hides only box 31, and Saturdays and Sundays are
            // shown in red.
            for (int i = 1; i < 32; i++)
            {
                CheckBox sor = (CheckBox)GondTervPanel.FindControl(String.Format("TervCheckBox{0}", i));
                if (i>lastDayOfThisMonth) sor.Visible = false;
                else
                {
                    sor.Visible = true;
                    DayOfWeek dn = new DateTime(TMikor.Year, TMikor.Month, i).DayOfWeek;
                    sor.ForeColor = (dn == DayOfWeek.Sunday || dn == DayOfWeek.Saturday) ? System.Drawing.Color.Red : System.Drawing.Color.Black;
                }
            }
            GondTervPanel.Visible = true;
            // Locking the month picker keeps the ticked days tied to the month the grid was built
            // for.
            CreateButton.Enabled = TargyHoSelMonth.Enabled = false;
        }

        protected void MindJel1Button_Click(object sender, EventArgs e)
        {
            TMikor = TargyHoSelMonth.GetDateTime;
            int lastDayOfThisMonth = DateTime.DaysInMonth(TMikor.Year, TMikor.Month);
            for (int i = 1; i < 32; i++)
            {
                CheckBox sor = (CheckBox)GondTervPanel.FindControl(String.Format("TervCheckBox{0}", i));
                // Boxes past the month's end are unchecked here rather than checked, so this
                // button adds no hidden box to UjTervButton_Click's tally.
                if (i > lastDayOfThisMonth) sor.Checked = false;
                else sor.Checked = true;
            }
        }

        protected void MindNemJel1Button_Click(object sender, EventArgs e)
        {
            for (int i = 1; i < 32; i++)
            {
                CheckBox sor = (CheckBox)GondTervPanel.FindControl(String.Format("TervCheckBox{0}", i));
                sor.Checked = false;
            }
        }

        protected void UjTervButton_Click(object sender, EventArgs e)
        {
            int vandatumok = 0;
            // The checks run in order (caregiver, at least one day, at least one person), and the
            // first failure shows its message and stops.
            if (EllatoPopupWindow.IDErtek.Text == "0")
            {
                MyMasterPage.SetPopupErrorMessage("Az 'Ellátást végző' kiválasztása kötelező!");
                return;
            }
            for (int i = 1; i < 32; i++)
            {
                CheckBox sor = (CheckBox)GondTervPanel.FindControl(String.Format("TervCheckBox{0}", i));
                if (sor.Checked) vandatumok++;
            }
            if (vandatumok == 0)
            {
                MyMasterPage.SetPopupErrorMessage("Nincs kiválasztva egyetlen nap sem!");
                return;
            }
            if (EllatasokDT.Rows.Count == 0)
            {
                MyMasterPage.SetPopupErrorMessage("Nincs kiválasztva 'Ellátásban részesülő'!");
                return;
            }
            TMikor = TargyHoSelMonth.GetDateTime;
            int ellatoID = Convert.ToInt32(EllatoPopupWindow.IDErtek.Text);
            //Ellenorzes itt: nincs e az adott ellatottra mar erre a datumra terv
            bool hibaVolt = false;
            foreach (DataRow ro in EllatasokDT.Rows)
            {
                int ellatottID = Convert.ToInt32(ro["HSNYFelvetelID"]);
                // The filter matches existing log rows for this person, year and month. For ID 12
                // in a March month it ends with honap=3.
                string kulcs = String.Format("HSNYFelvetelID={0} AND ev={1} AND honap={2}",ellatottID, TMikor.Year, TMikor.Month);
                if (DataBaseFuncClass.NumOfOccurence("HSNYTevekenysegNaplo", kulcs, con)>0)
                {
                    // The loop continues after a match so every listed person is checked, and any
                    // match stops the redirect below.
                    MyMasterPage.SetPopupErrorMessage(ro["UgyfelNev"] + " részére már van gondozási terv erre a hónapra!");
                    hibaVolt = true;
                }
            }
            if (!hibaVolt)
            {
                Response.Redirect("~/Pages/Default");
            }
        }
    }
}
