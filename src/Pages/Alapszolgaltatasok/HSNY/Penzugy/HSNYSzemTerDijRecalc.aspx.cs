/*
 * Recalculates and records a new personal fee for each row that ClsHSNYFelvetel loads, starting
 * from a date the user picks. Page_Load runs before the click handler and sets the connection that
 * every helper class below uses. On click, the handler validates the "alapAdatok" group and
 * requires a date. It then evaluates each row at the last day of the chosen month and computes a
 * fee from the evaluated income and client. It inserts a fee row where the evaluation and the fee
 * calculation succeed, then redirects.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;

using AjaxControlToolkit;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Penzugy
{
    public partial class HSNYSzemTerDijRecalc : System.Web.UI.Page
    {

        string UniqCode = "U0";
        int MenuNumber = 121114;
        IErrorMasterP MyMasterPage;
        SqlConnection con;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The connection is chosen per request from the "Catalog" cookie and is set on
            // postbacks too, so the click handler always has it.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            MyMasterPage = (IErrorMasterP)Page.Master;
            ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Házi segítségnyújtás/Térítési díj/Jogszabály változása miatt térítési díj módosítás";
            if (IsPostBack)
                return;
        }

       
        


        protected void BtnAlkalmaz_Click(object sender, EventArgs e)
        {
            LabelKamu.Text = "   ";

            Page.Validate("alapAdatok");
            if (!Page.IsValid)
                return;

            // With no date entered the handler returns quietly, writing nothing and not
            // redirecting.
            if (!IDSzemTerDijDatum.VanDatum)
                return;

            int ev = IDSzemTerDijDatum.GetDateTime.Year;
            int ho = IDSzemTerDijDatum.GetDateTime.Month;
            int utsonap = DateTime.DaysInMonth(ev, ho);

            // Month end of the picked date: a day in February of a leap year gives ev and ho for
            // that February, utsonap 29, and so the 29th.
            DateTime year_end = new DateTime(ev, ho, utsonap);
            
            ClsHSNYFelvetel HSNYFelvetel = new ClsHSNYFelvetel(con);

            foreach (DataRow sor in HSNYFelvetel.DTdataTable.Rows)
            {
                int hsnyFelvetelID = Convert.ToInt32(sor["HSNYFelvetelID"]);

                // Each row is evaluated at the month end, not at the picked day.
                ClsEllatasKiertekeles EllatasKiertekeles = new ClsEllatasKiertekeles(hsnyFelvetelID, year_end, con);
                // Rows whose evaluation failed or that are free of charge are skipped without any
                // message.
                if ((!EllatasKiertekeles.VoltHiba) && (!EllatasKiertekeles.IngyenHSNY))
                {
                    ClsCalcTeritesiDij TeritesiDij = new ClsCalcTeritesiDij(EllatasKiertekeles.Income, EllatasKiertekeles.UgyfelID, con);
                    // A fee is stored only when the calculation reports error code 0; other codes
                    // skip the row silently.
                    if (TeritesiDij.Error_Code == 0)
                    {
                        

                        ClsHSNYSzemTerDij HSNYSzemTerDij = new ClsHSNYSzemTerDij(0, con, true);
                        // The new row is dated with the picked day itself, although income was
                        // evaluated at month end.
                        HSNYSzemTerDij.Insert_New_Row(hsnyFelvetelID, IDSzemTerDijDatum.GetDateTime,
                                                                    TeritesiDij.SzemTerDij, EllatasKiertekeles.IngyenHSNY,EllatasKiertekeles.FulltFizet);
                        HSNYSzemTerDij.Update();
                    }

                }
                
                
            }

            LabelKamu.Text = "   ";
            
            // Redirect happens only after every row has been processed.
            Response.Redirect("~/Pages/Default?1211");
        }

        





    }   
}
