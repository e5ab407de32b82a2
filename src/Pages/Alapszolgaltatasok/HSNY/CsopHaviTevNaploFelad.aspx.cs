/*
 * Posts one month's fees for home help in a single step. The month's per-client summary rows are
 * each evaluated, fee rows are inserted for the chargeable ones, and the summaries are marked as
 * posted. Then everything is saved and shown in a paged grid. The ClsHSNYFeladTevNap result is
 * kept in session between requests, restored in Page_PreInit and stored in Page_Unload.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class CsopHaviTevNaploFelad : System.Web.UI.Page
    {
        private string UniqCode = "U0";
        private int MenuNumber = 1219; //Egyedileg kell beállítani
        IErrorMasterP MyMasterPage;
        System.Data.SqlClient.SqlConnection con;
        
        ClsHSNYFeladTevNap myFeladas;

        protected void Page_PreInit(object sender, EventArgs e)
        {
            // The session key prefix depends on the Iframe query value, so each frame keeps its
            // own myFeladas. It must be set here, before the restore on the next line.
            UniqCode = "ELL" + Request.QueryString["Iframe"];
            if (Session[UniqCode + "myFeladas"] != null) myFeladas = (ClsHSNYFeladTevNap)Session[UniqCode + "myFeladas"];
        }

        protected void Page_Unload(object sender, EventArgs e)
        {   // mindegyik oldalon meghívott fv
            // Runs at the end of every request and stores myFeladas, which is null before any
            // posting, so the next Page_PreInit can restore it.
            Session[UniqCode + "myFeladas"] = myFeladas;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            MyMasterPage = (IErrorMasterP)this.Page.Master;
            ((System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Házi segítségnyújtás/Csoportos feladás";
        }

        protected void OnPageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            FeladGridView.PageIndex = e.NewPageIndex;
            // Paging rebinds from the session-held table, so myFeladas must have been filled by
            // FeladButton_Click in an earlier request.
            FeladGridView.DataSource = myFeladas.DTdataTable;
            FeladGridView.DataBind();
        }

        protected void FeladButton_Click(object sender, EventArgs e)
        {
            TargyHoSelMonth.Set_Show_Errors(true);
            FizHatIdoInputDate.Set_Show_Errors(true);
            this.Page.Validate("AlapAdatok");
            if (!this.Page.IsValid) return;
            if (!FizHatIdoInputDate.VanDatum)
            {
                MyMasterPage.SetPopupErrorMessage("'Fizetési határidő' hiba!");
                return;
            }
            if (!TargyHoSelMonth.VanDatum)
            {
                MyMasterPage.SetPopupErrorMessage("'Csoportos feladás hónapja' hiba!");
                return;
            }
            // The posting date is the last day of the chosen month: April gives day 30, and a
            // February in a non-leap year gives 28.
            int ev = TargyHoSelMonth.GetDateTime.Year;
            int honap = TargyHoSelMonth.GetDateTime.Month;
            int utolsonap = DateTime.DaysInMonth(ev, honap);
            DateTime Mikor = new DateTime(ev, honap, utolsonap);
            ClsHaviTevnapSum myHaviTevnapSum = new ClsHaviTevnapSum(Mikor, con);
            ClsHSNYFeladTNparams params1 = new ClsHSNYFeladTNparams();
            params1.UpdateIs = true;
            params1.LoadUgyfel = true;
            params1.bDatum = true;
            params1.DTDatum = Mikor;
            myFeladas = new ClsHSNYFeladTevNap(params1, con);
            StringBuilder sb = new StringBuilder();
            foreach (DataRow dr in myHaviTevnapSum.DTdataTable.Rows)
            {
                int feladID = Convert.ToInt32(dr["HSNYFelvID"]);
                ClsEllatasKiertekeles myEllatKiertekeles = new ClsEllatasKiertekeles(feladID, Mikor, con);
                // A record whose evaluation failed is neither inserted nor marked as posted. Only
                // the person's details go into the popup text.
                if (myEllatKiertekeles.VoltHiba)
                {
                    sb.AppendLine(String.Format("Ellátott: {0} {1}", dr["Vez_Nev"], dr["Uto_Nev"]));
                    sb.AppendLine(String.Format("Anyja neve: {0} {1}", dr["AnyjaVezNev"], dr["AnyjaUtoNev"]));
                    sb.AppendLine(String.Format("Születési idő: {0}", dr["SzulIdo"]));
                    sb.AppendLine(String.Format("TAJSzám: {0}", dr["TAJSzam"]));
                }
                else {
                    // Free-of-charge cases get no fee row but are still marked as posted below.
                    if (!myEllatKiertekeles.IngyenHSNY)
                    {
                        decimal rafordido = Convert.ToDecimal(dr["rafordido"]);
                        // Rate times rafordido, rounded with decimal Math.Round's to-even default:
                        // 1200 × 2.5 gives 3000, and a product of 1250.5 gives 1250.
                        decimal hazhozJovo = Math.Round(myEllatKiertekeles.SzemTerDij * rafordido);
                        myFeladas.Insert_New_Record(feladID, myEllatKiertekeles.UgyfelID, myEllatKiertekeles.FizetDijatID,
                            Mikor, FizHatIdoInputDate.GetDateTime, myEllatKiertekeles.Income, myEllatKiertekeles.SzemTerDij, hazhozJovo, dr);
                    }
                    myHaviTevnapSum.Set_Feladva(feladID, Mikor);
                }
            }
            // One Update call after the loop writes all the inserted rows.
            myFeladas.Update();
            if (sb.Length > 0) MyMasterPage.SetPopupErrorMessage(sb.ToString());
            {
                // The chained assignment disables the month picker, the deadline input and the
                // button together.
                TargyHoSelMonth.Enabled = 
                FizHatIdoInputDate.Enabled = 
                FeladButton.Enabled = false;
                FeladGridView.DataSource = myFeladas.DTdataTable;
                FeladGridView.DataBind();
                Session[UniqCode + "myFeladas"] = myFeladas;
            }
        }
    }
}
