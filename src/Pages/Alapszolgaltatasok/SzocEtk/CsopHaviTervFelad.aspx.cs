/*
 * Posts a month's meal plans as fee records. The page loads a database connection chosen by the
 * "Catalog" cookie and fills the meal-mode dropdown. When the post button is clicked, every
 * EtkezHavi row for the selected month is read, and each row's marked meal and transport days are
 * counted and priced with that client's fee parameters. The priced counts are written back to the
 * EtkezHavi row. The page then inserts a new TerDijHavi record for the payer, client and month, or
 * updates the existing one, and flags the plan row as posted.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
namespace synoro.Pages.Alapszolgaltatasok.SzocEtk
{
    public partial class CsopHaviTervFelad : System.Web.UI.Page
    {
        synoro.Class.IErrorMasterP MyMasterPage;
        SqlConnection con;
        int MenuNumber;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The connection is created again on every request, so each postback uses the catalog
            // named in its own cookie.
            con = synoro.Class.Log.Get_Connection(Request.Cookies["Catalog"].Value);
            // The first character of the "Iframe" query value is dropped and the rest is parsed as
            // a number, so "m12" gives 12.
            MenuNumber = Convert.ToInt32(Request.QueryString["Iframe"].Substring(1));
            MyMasterPage = (synoro.Class.IErrorMasterP)this.Page.Master;
            ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Szociális Étkeztetés/Csoportos feladás";
            if (!IsPostBack)            
            { 
                // The dropdown is filled only on the first load, so postbacks keep the user's
                // selection.
                EtkezModjaDDDB.FillFromArray(synoro.Class.Szoveg.EtkezModja, true);
            }
        }
        protected void FeladButton_Click(object sender, EventArgs e)
        {
            ErrorMsgController.Set_Show_Errors(PanelMain, true);
            Page.Validate("AlapAdatok");
            if (!Page.IsValid) { return; }
            int db = 0;
            // If no month is chosen, the method returns without a message.
            if (!TargyHoSelMonth.VanDatum) { return; }
            int ev = TargyHoSelMonth.GetDateTime.Year;
            int honap = TargyHoSelMonth.GetDateTime.Month;
            int ho_napja = DateTime.DaysInMonth(ev, honap);
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT * FROM EtkezHavi");
            sb.Append(string.Format(" WHERE ev={0} AND honap={1}", ev, honap));
            DataTable KiszUgyTable = synoro.Class.DataBaseFuncClass.RetriveWholeTable(sb.ToString(), con);
            foreach (DataRow KiszRow in KiszUgyTable.Rows)
            {
                synoro.Class.SzocEtk.TerDijParams KedvTerDijParam = new synoro.Class.SzocEtk.TerDijParams(Convert.ToInt32(KiszRow["EtkezFelvetelID"]), con);
                // Rows whose fee parameters fail to load are skipped entirely: they are not
                // counted, priced or marked as posted.
                if (!KedvTerDijParam.sikeres) { continue; }
                decimal HaviTerDij = 0;
                decimal SzalltatasDij = 0;
                decimal OsszFizetendo = 0;
                int Osszes = 0;
                int Szall = 0;
                int SzabSzall = 0;
                // All 31 day columns are read in every month. The d, szall and szabszall flags
                // count meal days, transport days and the other transport days.
                for (int i = 1; i < 32; i++)
                {
                    if ((bool)KiszRow[string.Format("d{0}", i)]) { Osszes++; }
                    if ((bool)KiszRow[string.Format("szall{0}", i)]) { Szall++; }
                    if ((bool)KiszRow[string.Format("szabszall{0}", i)]) { SzabSzall++; }
                }
                if (!KedvTerDijParam.IngyenKaja)
                {
                    // Worked example: 20 meal days at a SzemTerDij of 500 give 10000, and 20
                    // transport days at 100 plus 2 at 150 give 2300, for 12300 in total.
                    HaviTerDij += Osszes * KedvTerDijParam.SzemTerDij;
                }
                if (!KedvTerDijParam.IngyenSzall)
                {
                    SzalltatasDij += Szall * KedvTerDijParam.SzallDij;
                    SzalltatasDij += SzabSzall * KedvTerDijParam.SzallDijSzab;
                }
                OsszFizetendo = HaviTerDij + SzalltatasDij;
                StringBuilder PSSB = new StringBuilder();
                // Builds the SET list for EtkezHavi and stores flags as 1 or 0. HaviDij holds the
                // uncapped meal fee, because the income cap is applied only further down.
                PSSB.Append(string.Format("SzemTerDij={0},IngyenKaja={1},SzallDij={2},SzallDijSzab={3},", KedvTerDijParam.SzemTerDij, KedvTerDijParam.IngyenKaja ? 1 : 0, KedvTerDijParam.SzallDij, KedvTerDijParam.SzallDijSzab));
                PSSB.Append(string.Format("IngyenSzall={0},OsszNap={1},SzallNap={2},SzabSzallNap={3},", KedvTerDijParam.IngyenSzall ? 1 : 0, Osszes, Szall, SzabSzall));
                PSSB.Append(string.Format("HaviDij={0}", HaviTerDij));
                if (KedvTerDijParam.MasFizetDijat)
                {
                    DateTime ket_felvD = new DateTime(ev, honap, 1, 0, 0, 0);
                    DateTime ket_veged = new DateTime(ev, honap, ho_napja, 23, 59, 0);
                    // The other payer applies if its start date is no later than 23:59 on the
                    // month's last day. Otherwise the client pays, and the SET uses the row's own
                    // UgyfelID column.
                    if (ket_veged >= KedvTerDijParam.FizetoKezd)
                    {
                        PSSB.Append(string.Format(",FizetoID={0}", KedvTerDijParam.MasFizetDijatID));
                        KiszRow["FizetoID"] = KedvTerDijParam.MasFizetDijatID;
                    }
                    else
                    {
                        PSSB.Append(",FizetoID=UgyfelID");
                        KiszRow["FizetoID"] = KiszRow["UgyfelID"];
                    }
                }
                synoro.Class.DataBaseFuncClass.UpdateMoreCell("EtkezHavi", PSSB.ToString(), string.Format("EtkezHaviID={0}", KiszRow["EtkezHaviID"]), con);
                // This sets FizetoID only in memory, so the lookup and insert below key on the
                // client when no other payer applies.
                if (!KedvTerDijParam.MasFizetDijat) { KiszRow["FizetoID"] = KiszRow["UgyfelID"]; }
                int ter_dij_kezd_id = -1;
                // The -1 stays as the marker for "no TerDijHavi record yet" unless the lookup
                // writes an ID into it.
                synoro.Class.DataBaseFuncClass.RetriveOneCellTypedS<int>(string.Format("SELECT TerDijHaviID FROM TerDijHavi WHERE MasFizetDijatID={0} AND UgyfelID={1} AND ev={2} AND honap={3}", KiszRow["FizetoID"], KiszRow["UgyfelID"], KiszRow["ev"], KiszRow["honap"]), "TerDijHaviID", ref ter_dij_kezd_id, con);
                if (ter_dij_kezd_id == -1)
                {
                    // The meal fee is capped at 100 * Income / 30 when an income is known. For an
                    // Income of 3000 the cap is 10000, so a 12000 fee drops to 10000.
                    if (KedvTerDijParam.Income > 0 && HaviTerDij > 100 * KedvTerDijParam.Income / 30)
                    {
                        HaviTerDij = (100 * KedvTerDijParam.Income / 30);
                        OsszFizetendo = HaviTerDij + SzalltatasDij;
                    }
                    sb = new StringBuilder();
                    sb.Append("INSERT INTO TerDijHavi (MasFizetDijatID,UgyfelID,ev,honap,Mikor,HatarIdo,HaviEtkDij,SzallDij,FizetDij,Hatralek,HSNYDij)");
                    // A new record starts with Hatralek equal to the full amount due and HSNYDij
                    // at 0.
                    sb.Append("VALUES (@myMasFizetDijatID,@myUgyfelID,@myev,@myhonap,@myMikor,@myHatarIdo,@myHaviDij,@mySzallDij,@myFizetDij,@myFizetDij,0)");
                    SqlCommand cmdT = con.CreateCommand();
                    cmdT.CommandText = sb.ToString();
                    cmdT.Parameters.Add("@myMasFizetDijatID", SqlDbType.Int, 1).Value = KiszRow["FizetoID"];
                    cmdT.Parameters.Add("@myUgyfelID", SqlDbType.Int, 1).Value = KiszRow["UgyfelID"];
                    cmdT.Parameters.Add("@myev", SqlDbType.Int, 1).Value = ev;
                    cmdT.Parameters.Add("@myhonap", SqlDbType.Int, 1).Value = honap;
                    cmdT.Parameters.Add("@myMikor", SqlDbType.DateTime, 1).Value = DateTime.Now;
                    cmdT.Parameters.Add("@myHatarIdo", SqlDbType.DateTime, 1).Value = FizHatIdoInputDate.Text;
                    cmdT.Parameters.Add("@myHaviDij", SqlDbType.Decimal, 10).Value = HaviTerDij;
                    cmdT.Parameters.Add("@mySzallDij", SqlDbType.Decimal, 10).Value = SzalltatasDij;
                    cmdT.Parameters.Add("@myFizetDij", SqlDbType.Decimal, 10).Value = OsszFizetendo;
                    // The connection is opened only if needed and is closed after each write, so
                    // the next helper call starts from a closed connection.
                    if (con.State != ConnectionState.Open) { con.Open(); }
                    cmdT.ExecuteNonQuery();
                    con.Close();
                    db++;
                }
                else
                {
                    decimal regiHaviDij = 0;
                    decimal akt_jovedelem = 0;
                    synoro.Class.DataBaseFuncClass.RetriveOneCellTypedS<decimal>(string.Format("SELECT HSNYDij FROM TerDijHavi WHERE TerDijHaviID={0}", ter_dij_kezd_id), "HSNYDij", ref regiHaviDij, con);
                    // For an existing record, the amount due is the stored HSNYDij plus this
                    // month's meal fee after the same cap, with transport added afterwards.
                    // Hatralek is reset to that total.
                    OsszFizetendo = regiHaviDij + HaviTerDij;
                    if (KedvTerDijParam.Income > 0 && HaviTerDij > 100 * KedvTerDijParam.Income / 30)
                    {
                        HaviTerDij = (100 * KedvTerDijParam.Income / 30);
                        OsszFizetendo = regiHaviDij + HaviTerDij;
                    }
                    OsszFizetendo += SzalltatasDij;
                    sb = new StringBuilder();
                    sb.Append("UPDATE TerDijHavi SET HaviEtkDij=@myHaviEtkDij,SzallDij=@mySzallDij,FizetDij=@myFizetDij,Hatralek=@myFizetDij");
                    sb.Append(string.Format(" WHERE TerDijHaviID={0}", ter_dij_kezd_id));
                    SqlCommand cmdT = con.CreateCommand();
                    cmdT.CommandText = sb.ToString();
                    cmdT.Parameters.Add("@myHaviEtkDij", SqlDbType.Decimal, 10).Value = HaviTerDij;
                    cmdT.Parameters.Add("@myHaviDij", SqlDbType.Decimal, 10).Value = akt_jovedelem;
                    cmdT.Parameters.Add("@mySzallDij", SqlDbType.Decimal, 10).Value = SzalltatasDij;
                    cmdT.Parameters.Add("@myFizetDij", SqlDbType.Decimal, 10).Value = OsszFizetendo;
                    if (con.State != ConnectionState.Open) { con.Open(); }
                    cmdT.ExecuteNonQuery();
                    con.Close();
                    db++;
                }
                // The plan row is marked as posted only after its fee record has been written.
                synoro.Class.DataBaseFuncClass.UpdateMoreCell("EtkezHavi", "Feladva=1", string.Format("EtkezHaviID={0}", KiszRow["EtkezHaviID"]), con);
            }
            // db counts the plan rows that reached a TerDijHavi insert or update.
            UzenetLabel.Text = string.Format("{0} db ellátás feladva!",db);
            UzenetLabel.Visible = true;
            // The button is disabled after a run, so it cannot be clicked again on this rendered
            // page.
            FeladButton.Enabled = false;            
        }
    }
}
