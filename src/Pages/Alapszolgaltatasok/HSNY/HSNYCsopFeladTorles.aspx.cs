/*
 * Removes a whole month of home-care group submissions, but only after checking that no payment
 * has been booked against any record of that month. FeladButton_Click loads the chosen month's
 * records and compares each row's monthly fee with its arrears. Only when they match on every row
 * does it show the rows and reveal BtnDelete. BtnDelete_Click then marks the month as not
 * submitted and deletes it. The loaded record set is kept in session between postbacks, so grid
 * paging can rebind without querying again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class HSNYCsopFeladTorles : System.Web.UI.Page
    {
        private synoro.Class.IErrorMasterP MyMasterPage;

        private SqlConnection con;

        private ClsHSNYFeladTevNap myFeladas = null;

        private string UniqCode = "U0";
        private int MenuNumber = 1220;

        protected void Page_PreInit(object sender, EventArgs e)
        {
            // The session key prefix comes from the Iframe query value, so separate frames in one
            // browser session keep separate record sets.
            this.UniqCode = "ELL" + Request.QueryString["Iframe"];

            if (Session[UniqCode + "myFeladas"] != null)
                myFeladas = (ClsHSNYFeladTevNap)Session[UniqCode + "myFeladas"];
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            // Saved on every unload and restored in Page_PreInit, so that OnPageIndexChanging can
            // rebind myFeladas.DTdataTable on a later postback.
            Session[UniqCode + "myFeladas"] = myFeladas;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            con = synoro.Class.Log.Get_Connection(Request.Cookies["Catalog"].Value);

            MyMasterPage = (synoro.Class.IErrorMasterP)this.Page.Master;

            ((System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Házi segítségnyújtás/Csoportos feladás törlése";
        }

        protected void OnPageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            this.FeladGridView.PageIndex = e.NewPageIndex;
            this.FeladGridView.DataSource = myFeladas.DTdataTable;
            this.FeladGridView.DataBind();
        }

        protected void FeladButton_Click(object sender, EventArgs e)
        {
            TargyHoSelMonth.Set_Show_Errors(true);

            this.Validate("AlapAdatok");

            if (!this.IsValid) return;

            if (TargyHoSelMonth.VanDatum == false)
            {
                MyMasterPage.SetPopupErrorMessage("'Csoportos feladás hónapja' hiba!");
                return;
            }

            ClsHSNYFeladTNparams FeladasParam = new ClsHSNYFeladTNparams();
            FeladasParam.DTDatum = TargyHoSelMonth.GetDateTime;
            FeladasParam.bDatum = true;

            FeladasParam.LoadUgyfel = true;
            FeladasParam.bFizetetlen = FeladasParam.bTorolheto = false;
            this.myFeladas = new ClsHSNYFeladTevNap(FeladasParam, this.con);

            // A row whose HaviDij differs from its Hatralek counts as partly paid. For example, a
            // fee of 12000 with arrears of 8000 sets bfizet, while 12000 and 12000 does not. A
            // single such row blocks the whole month, and an empty month shows nothing and no
            // message.
            bool bfizet = false;
            if (myFeladas.DTdataTable.Rows.Count > 0)
            {
                foreach (DataRow SorElem in myFeladas.DTdataTable.Rows)
                {
                    decimal Hdij = Convert.ToDecimal(SorElem["HaviDij"]);
                    decimal HatralD = Convert.ToDecimal(SorElem["Hatralek"]);

                    if (Hdij != HatralD) bfizet = true;
                }

                if (bfizet == false)
                {
                    this.FeladGridView.DataSource = myFeladas.DTdataTable;
                    this.FeladGridView.DataBind();

                    Session[UniqCode + "myFeladas"] = myFeladas;

                    // Locking the month selector keeps BtnDelete working on the same month that
                    // passed the payment check.
                    TargyHoSelMonth.Enabled = FeladButton.Enabled = false;
                    BtnDelete.Visible = true;
                }
                else
                {
                    MyMasterPage.SetPopupErrorMessage("Már történt fizetés! Nem törölhető a hónap!");
                }

            }
        }

        protected void BtnDelete_Click(object sender, EventArgs e)
        {
            if (TargyHoSelMonth.VanDatum == false) return;

            ClsHaviTevnapSum MyOsszes = new ClsHaviTevnapSum(this.con);
            this.myFeladas = new ClsHSNYFeladTevNap(this.con);

            // The month is first marked as not submitted in the monthly totals, and then its
            // records are removed; both steps use the selected month's date.
            MyOsszes.Set_Nem_Feladva(TargyHoSelMonth.GetDateTime);
            this.myFeladas.Delete_Full_Month(TargyHoSelMonth.GetDateTime);

            BtnDelete.Enabled = false;
        }
    }
}
