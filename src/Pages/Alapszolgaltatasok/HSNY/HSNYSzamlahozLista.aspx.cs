/*
 * Exports one month's records for invoicing as an Excel file. BtnLista_Click loads the month's
 * records with both the served client and the paying person included. It then passes the table to
 * ClsExcelExport with a header list and a matching column list, and streams the result to the
 * browser as Szamlazando.xlsx.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class HSNYSzamlahozLista : System.Web.UI.Page
    {
        private SqlConnection con;

        protected void Page_Load(object sender, EventArgs e)
        {
            con = synoro.Class.Log.Get_Connection(Request.Cookies["Catalog"].Value);

            ((System.Web.UI.HtmlControls.HtmlGenericControl)this.Master.FindControl("MenuNameHolder")).InnerText = "Házi segítségnyújtás/Lista számlázáshoz";
        }

        protected void BtnLista_Click(object sender, EventArgs e)
        {
            // Without a selected month nothing is exported and the page returns unchanged.
            if (TargyHoSelMonth.VanDatum == false) return;

            ClsHSNYFeladTNparams FeladasParam = new ClsHSNYFeladTNparams();
            FeladasParam.DTDatum = TargyHoSelMonth.GetDateTime;
            FeladasParam.bDatum = true;

            // LoadUgyfel and LoadFizeto are both set, so each row carries the served client's data
            // and the payer's data.
            FeladasParam.LoadUgyfel = FeladasParam.LoadFizeto = true;
            ClsHSNYFeladTevNap myFeladas = new ClsHSNYFeladTevNap(FeladasParam, con);

            ClsExcelExport MyExcelExport = new ClsExcelExport();

            string[] header = { "Fizető személy neve:", "Szül.idő", "Cím:", "Telefonszám:", "E-mail:", "Dátum", "Fizetési határidő", "Személyi térítési díj", "Összes idő", "Havi térítési díj" , "Ellátott neve", "Ellátott TAJ száma" };
            // Each header pairs with the column at the same position. The F_ columns describe the
            // payer and the U_ columns describe the served client.
            string[] oszlopok = { "F_UgyfelNevTitu", "F_SzulIdo", "F_UgyfelCim", "F_Telefon", "F_EMail", "d_Datum", "d_HatIdo", "SzemTerDij", "rafordido", "HaviDij" , "U_UgyfelNevTitu" ,  "U_TAJSzam" };

            MyExcelExport.Create_Excel("Lista számlázáshoz", "", header, oszlopok, myFeladas.DTdataTable);
            MyExcelExport.Export(this.Response, "Szamlazando.xlsx");
        }
    }
}
