/*
 * Exports a HSNY activity log for a chosen month. After validation, ClsHSNYTevNap loads data for
 * that month through the connection opened in Page_Load, and ClsExportTevNap receives the
 * resulting table together with the response.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class HSNYTevNaplo : System.Web.UI.Page
    {

        IErrorMasterP MyMasterPage;
        SqlConnection con;

        protected void Page_Load(object sender, EventArgs e)
        {
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);        
             
            HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            MenuNameHolder.InnerText = "Házi segítségnyújtás/Listázás/Tevékenység napló";
        }

        /// <summary>
        /// Gives the cell at row y, column x a thin border on all sides and left alignment;
        /// set_thin_center differs only in centring the content.
        /// </summary>
        protected void set_thin_left(OfficeOpenXml.ExcelWorksheet workSheet, int y, int x)
        {
            workSheet.Cells[y, x].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            workSheet.Cells[y, x].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Left;
        }
        protected void set_thin_center(OfficeOpenXml.ExcelWorksheet workSheet, int y, int x)
        {
            workSheet.Cells[y, x].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            workSheet.Cells[y, x].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
        }

        /// <summary>
        /// Control events run after Page_Load, so con is set. Nothing is exported unless the
        /// AlapAdatok validation group passes and the month selector holds a date.
        /// </summary>
        protected void ListButton_Click(object sender, EventArgs e)
        {
            TargyHoSelMonth.Set_Show_Errors(true);
            Page.Validate("AlapAdatok");
            if (!Page.IsValid) return;
            if (!TargyHoSelMonth.VanDatum) return;

            ClsHSNYTevNap myHSNYTevNap = new ClsHSNYTevNap(TargyHoSelMonth.GetDateTime, con);
            ClsExportTevNap myExportTevNap = new ClsExportTevNap(myHSNYTevNap.DTdataTable, Response);

        }
    }
}
