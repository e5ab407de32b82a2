/*
 * Exports to Excel the list of written-off receivables in a date range, with payer and client
 * details. Only the start date is required.
 */
using OfficeOpenXml;
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Listak
{
    public partial class HSNYleirtakLista : System.Web.UI.Page
    {
		SqlConnection con;
		protected void Page_Load(object sender, EventArgs e)
        {
			con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
			((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Házi segítségnyújtás/Listák/Leírt követelések listája";

		}

		protected void BtnLista_Click(object sender, EventArgs e)
		{
			this.Page.Validate("alapAdatok");
			if (!Page.IsValid) return;

			if (!IDRleiras.VanDatumTol) return;

			DateTime Datum1 = IDRleiras.GetDateTimeTol;
			DateTime Datum2;

			// With no end date the range runs to the start of 2100, so it is effectively
			// open-ended.
			if (IDRleiras.VanDatumIg) Datum2 = IDRleiras.GetDateTimeIg;
			else Datum2 = new DateTime(2100, 1, 1);

			// Asks for date-filtered, written-off records with both client (Ugyfel) and payer
			// (Fizeto) data loaded.
			ClsHSNYFeladTNparams ClsHSNYFeladTNparams = new ClsHSNYFeladTNparams
			{
				DTdatumtol = Datum1,
				DTdatumig = Datum2,
				bDatumSzur = true,
				bLeIrt = true,
				LoadUgyfel = true,
				LoadFizeto = true
				};
			
			ClsHSNYFeladTevNap ClsHSNYFeladTevNap = new ClsHSNYFeladTevNap(ClsHSNYFeladTNparams, con);

			ClsExcelExport excel = new ClsExcelExport();
			// Both arrays hold 13 entries, and each heading sits at the same index as the data
			// column name beside it, so the two must be edited together.
			string[] HeaderNevek = new string[] { "Fizető személy neve:", "Szül.idő", "Cím:", "Telefonszám:", "E-mail:", "Dátum", "Fizetési határidő", "Személyi térítési díj", "Összes idő", "Havi térítési díj", "Ellátott neve", "Ellátott TAJ száma", "Leírás oka" };
			string[] SzinkronNevek = new string[] { "F_UgyfelNevTitu", "F_SzulIdo", "F_UgyfelCim", "F_Telefon", "F_EMail", "Datum", "HatIdo", "SzemTerDij", "rafordido", "HaviDij", "U_UgyfelNevTitu", "U_TAJSzam", "Ok" };
			excel.Create_Excel("Lista számlázáshoz", "", HeaderNevek, SzinkronNevek, ClsHSNYFeladTevNap.DTdataTable);
			excel.Export(Response, "Szamlazando.xlsx");
		}
	}
}
