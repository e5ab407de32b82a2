/*
 * Builds an Excel export of holiday-meal records from CsGyJSzunEtkView, filtered by holiday
 * period, birth date, holiday type and three yes/no dropdowns. ListButton_Click validates the
 * ranges and appends one AND clause per active filter. If rows come back, it streams an xlsx from
 * ExcelExportClass.SzunideiLst with an institution header row and the SzukitoFeltetelek
 * descriptions. TextChanged handlers keep the birth-date and age boxes in step through eletkor,
 * and the on-site and home-delivery dropdowns reset each other. A dropdown value of "0" means that
 * filter is off everywhere in the page.
 */
using Microsoft.Owin.Security;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using synoro.Pages.UserControls;
using static System.Net.Mime.MediaTypeNames;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Listak
{
    public partial class SzunideiEtkLst : System.Web.UI.Page
    {

        IErrorMasterP MyMasterPage;
        /// <summary>
        /// Set in Page_PreInit and again in Page_Load; ListButton_Click works through its own local
        /// connection instead.
        /// </summary>
        SqlConnection con;
        /// <summary>
        /// Runs before Init and Load; on a first request the session is abandoned. Reading .Value
        /// throws if the Catalog cookie is missing.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (!IsPostBack) Session.Abandon();
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)Page.Master;
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Család és gyermekjólét/Kimutatások/Szünidei étkeztetés";

            if (!IsPostBack)
            {
                // Filled only on the first request, so postbacks keep the user's selection.
                SzunetTipusDDDB.FillFromArray(Szoveg.SzunetTipus,true);
                HelybenDDDB.FillFromArray(Szoveg.YesNo, true);
                MindenNapDDDB.FillFromArray(Szoveg.YesNo, true);
                HazhozDDDB.FillFromArray(Szoveg.YesNo, true);
            }

            // Handlers added in code are not kept between requests, so they are attached on every
            // load for the change and selection events to fire.
            InputDateRangeSzulDatuma.GetTolBox.TextChanged += new EventHandler(SzulDatumaTol_TextChanged);
            InputDateRangeSzulDatuma.GetIgBox.TextChanged += new EventHandler(SzulDatumaIg_TextChanged);

            NumberRangeKor.GetTolBox.TextChanged += new EventHandler(TBLblKorTol_TextChanged);
            NumberRangeKor.GetIgBox.TextChanged += new EventHandler(TBLblKorIg_TextChanged);

            HelybenDDDB.SelectedIndexChanged += new EventHandler(HelybenDDDB_SelectedIndexChanged);
            HazhozDDDB.SelectedIndexChanged += new EventHandler(HazhozDDDB_SelectedIndexChanged);

        }

        /// <summary>
        /// Choosing any value other than "0" for home delivery turns the on-site filter off, so
        /// these handlers never leave both active.
        /// </summary>
        private void HazhozDDDB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (HazhozDDDB.SelectedValue != "0")
            {
                HelybenDDDB.SelectedValue = "0";
            }
        }

        /// <summary>
        /// Mirrors HazhozDDDB_SelectedIndexChanged: an active on-site choice turns the
        /// home-delivery filter off.
        /// </summary>
        private void HelybenDDDB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (HelybenDDDB.SelectedValue != "0")
            {
                HazhozDDDB.SelectedValue = "0";
            }
        }

        /// <summary>
        /// The earliest birth date sets the age maximum through eletkor, and an empty date clears
        /// it. These handlers use TolText/IgText and clear to an empty string rather than to a
        /// default date. Convert.ToDateTime throws on text the current culture cannot parse.
        /// </summary>
        protected void SzulDatumaTol_TextChanged(object sender, EventArgs e)
        {
            if (InputDateRangeSzulDatuma.TolText.Equals(string.Empty))
            {
                NumberRangeKor.IgText = "";
                return;
            }

            this.NumberRangeKor.IgText = eletkor(Convert.ToDateTime(InputDateRangeSzulDatuma.TolText)).ToString();
        }

        protected void SzulDatumaIg_TextChanged(object sender, EventArgs e)
        {
            if (InputDateRangeSzulDatuma.IgText.Equals(string.Empty))
            {
                NumberRangeKor.TolText = "";
                return;
            }

            NumberRangeKor.TolText= eletkor(Convert.ToDateTime(InputDateRangeSzulDatuma.IgText)).ToString();
        }

        /// <summary>
        /// Returns completed years today. For someone born 2010.09.01 and checked on 2024.05.10:
        /// 901 &gt; 510, so 2024 - 2010 - 1 = 13.
        /// </summary>
        protected int eletkor(DateTime dt)
        {
            DateTime today = DateTime.Now;
            int extra = 0;

            if ((dt.Month * 100) + dt.Day > (today.Month * 100) + today.Day)
            {
                extra = 1;
            }

            return today.Year - dt.Year - extra;
        }
        /// <summary>
        /// A minimum age N gives a latest birth date of today minus N years; 6 on 2024.05.10 gives
        /// 2018.05.10. An empty box clears the end. int.Parse throws on non-integer text.
        /// </summary>
        protected void TBLblKorTol_TextChanged(object sender, EventArgs e)
        {
            if (NumberRangeKor.TolText.Equals(string.Empty))
            {
                InputDateRangeSzulDatuma.IgText = "";
                return;
            }
            int years = int.Parse(NumberRangeKor.TolText);
            DateTime currentDate = DateTime.Now;

            // Kivonunk annyi évet a mai dátumból, amennyit a felhasználó megadott
            DateTime resultDate = currentDate.AddYears(-years);

            // Eredmény beállítása a szövegdobozba
            InputDateRangeSzulDatuma.IgText = resultDate.ToString("yyyy.MM.dd");
        }

        /// <summary>
        /// A maximum age N gives an earliest birth date of today minus N+1 years plus one day; 14
        /// on 2024.05.10 gives 2009.05.11. An empty box clears the start.
        /// </summary>
        protected void TBLblKorIg_TextChanged(object sender, EventArgs e)
        {

            if (NumberRangeKor.IgText.Equals(string.Empty))
            {
                InputDateRangeSzulDatuma.TolText = "";
                return;
            }
            int years = int.Parse(NumberRangeKor.IgText);
            DateTime currentDate = DateTime.Now;

            // Kivonunk eggyel több évet a mai dátumból, mint amennyit a felhasználó megadott, majd hozzáadunk egy napot
            DateTime resultDate = currentDate.AddYears(-(years + 1)).AddDays(1);

            // Eredmény beállítása a szövegdobozba
            InputDateRangeSzulDatuma.TolText = resultDate.ToString("yyyy.MM.dd");
        }

        protected void ListButton_Click(object sender, EventArgs e)
        {
            ErrorMsgController.Set_Show_Errors(PanelMain, true);
            Page.Validate("alapAdatok");
            if (Page.IsValid)
            {
                #region Érvényesség kezdete vége
                // String comparison follows date order only for zero-padded yyyy.MM.dd text.
                if (IdoszakRange.IgText.Length > 0 && IdoszakRange.TolText.CompareTo(IdoszakRange.IgText) > 0)
                {
                    MyMasterPage.SetErrorMessage("Az 'Időszak kezdete' nem lehet nagyobb mint az 'Időszak vége'!");
                    return;
                }

                if (InputDateRangeSzulDatuma.IgText.Length > 0 && InputDateRangeSzulDatuma.TolText.CompareTo(InputDateRangeSzulDatuma.IgText) > 0)
                {
                    MyMasterPage.SetErrorMessage("A 'Születési időszak kezdete' nem lehet nagyobb mint a 'Születési időszak vége'!");
                    return;
                }
                #endregion
                // Empty bounds become 1900.01.01 and 2900.12.31, so the SQL always receives both
                // ends of both ranges.
                string IdoSzakTol = IdoszakRange.TolText.Length>0 ? IdoszakRange.TolText : "1900.01.01";
                string IdoSzakIg = IdoszakRange.IgText.Length > 0 ? IdoszakRange.IgText : "2900.12.31";

                string SzulTol = InputDateRangeSzulDatuma.TolText.Length > 0 ? InputDateRangeSzulDatuma.TolText : "1900.01.01";
                string SzulIg = InputDateRangeSzulDatuma.IgText.Length > 0 ? InputDateRangeSzulDatuma.IgText : "2900.12.31";

                StringBuilder stb = new StringBuilder();
                // HH_HHH of 1 shows 'HHH'; any other value, NULL included, shows 'HH'.
                stb.Append($"SELECT DISTINCT SzE.AnyjaNeve, SzE.UgyfelNev, SzE.SzulIdoS, CASE WHEN SzE.HH_HHH=1 THEN 'HHH' ELSE 'HH' END AS HH_HHH, ");
                stb.Append($"CONVERT(VARCHAR(10), SzE.SzunKezdete, 102) AS SzunKezdete,  CONVERT(VARCHAR(10), SzE.SzunVege, 102) AS SzunVege,");
                // Holiday codes 1 to 4 map to autumn, spring, winter and summer labels; any other
                // code gives an empty string.
                stb.Append($"CASE WHEN SzE.SzunetTipus=1 THEN 'Őszi'  WHEN SzE.SzunetTipus=2 THEN 'Tavaszi' ");
                stb.Append($"WHEN SzE.SzunetTipus=3 THEN 'Téli' WHEN SzE.SzunetTipus=4 THEN 'Nyári' ELSE '' END AS SzunetTipusa ");
                stb.Append($"FROM CsGyJSzunEtkView SzE ");
                stb.Append($"LEFT OUTER JOIN SzeUgyfelHHH H ON SzE.UgyfelID = H.UgyfelID ");
                // Drops rows whose Rontott is not 0. Keeps records whose holiday overlaps the
                // requested period: it ends on or after the period start and starts on or before
                // the period end.
                stb.Append($"WHERE SzE.Rontott=0 AND (SzE.SzunVege >= ISNULL('{IdoSzakTol.Replace("'", "''")}','1900.01.01') AND ISNULL('{IdoSzakIg.Replace("'", "''")}', '2999.01.01')>=SzE.SzunKezdete)");
                stb.Append($" AND SzE.SzulIdoS BETWEEN '{SzulTol.Replace("'", "''")}' AND '{SzulIg.Replace("'", "''")}' ");

                // The value goes in unquoted and is compared as a numeric code.
                if (SzunetTipusDDDB.SelectedValue != "0")
                {
                    stb.Append($" AND SzE.SzunetTipus = {SzunetTipusDDDB.SelectedValue} ");
                }

                // "1" filters on 1 and any other non-"0" value filters on 0, turning the yes/no
                // choice into a bit comparison.
                if (HelybenDDDB.SelectedValue != "0")
                {
                    string erted = HelybenDDDB.SelectedValue == "1" ? "1" : "0";
                    stb.Append($" AND SzE.Helyben = {erted} ");
                }

                if(MindenNapDDDB.SelectedValue  != "0")
                {
                    string erted = MindenNapDDDB.SelectedValue == "1" ? "1" : "0";
                    stb.Append($" AND SzE.MindenNap = {erted} ");
                }

                if(HazhozDDDB.SelectedValue  != "0")
                {
                    string erted = HazhozDDDB.SelectedValue == "1" ? "1" : "0";
                    stb.Append($" AND SzE.Hazhoz = {erted} ");
                }

                // This local connection serves both queries below and hides the con field inside
                // this method.
                SqlConnection con = Log.Get_Connection(Request.Cookies["Catalog"].Value);

                DataTable dt = DataBaseFuncClass.RetriveWholeTable(stb.ToString(), con);
                if (dt.Rows.Count > 0)
                {

                    // Fetches the institution's name, seat address, phone and email for the sheet
                    // header, and only when there is data to export.
                    DataRow dr = DataBaseFuncClass.RetriveOneRow(string.Format($@"SELECT I.IntezmenyNeve, T.Cim, I.Telefon, I.Email 
                FROM Intezmeny I 
                LEFT OUTER JOIN IntezmenyTelephelyview T ON T.IntezmenyID = I.IntezmenyID AND T.Szekhely = 1
                WHERE I.ModulAzon = 'Szolgalat'"), con);


                    // The period label keeps the dash with one side empty, e.g. "2024.06.15-". The
                    // type label stays empty when no type is chosen.
                    string ToString ="";
                    string ApomString ="";
                    if(IdoszakRange.TolText != "" || IdoszakRange.IgText != "")
                    {
                        ToString = IdoszakRange.TolText + "-" + IdoszakRange.IgText;
                    }
                    if (SzunetTipusDDDB.SelectedText != "")
                    {
                        ApomString = SzunetTipusDDDB.SelectedText;
                    }


                    OfficeOpenXml.ExcelPackage excelpackage =
                   ExcelExportClass.SzunideiLst(ToString, ApomString, dt, dr, "Szünidei étkeztetések", SzukitoFeltetelek(), con);

                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                        Response.AddHeader("content-disposition", "attachment;  filename=SzunideiEtkeztetes.xlsx");
                        excelpackage.SaveAs(memoryStream);
                        memoryStream.WriteTo(Response.OutputStream);
                        Response.Flush();
                        // Response.End stops the request once the file is written, so no page HTML
                        // follows the download.
                        Response.End();
                    }
                }
                else
                {
                    MyMasterPage.SetPopupErrorMessage("Nincs megjeleníthető tétel.");
                }
            }
        }

        /// <summary>
        /// Builds readable descriptions of the birth-date, holiday-type and yes/no filters for the
        /// export sheet.
        /// </summary>
        private List<string> SzukitoFeltetelek()
        {
            List <string> list = new List<string>();

            if (InputDateRangeSzulDatuma.GetTolBox.Text != "" || InputDateRangeSzulDatuma.GetIgBox.Text != "") list.Add("Ellátott születési dátuma alapján: " + InputDateRangeSzulDatuma.GetTolBox.Text + " - " + InputDateRangeSzulDatuma.GetIgBox.Text);
            if (SzunetTipusDDDB.SelectedValue != "0") list.Add("Szünet típusa alapján: "+ SzunetTipusDDDB.SelectedText);
            // "1" prints Igen and any other non-"0" value prints Nem, matching the 1/0 mapping in
            // the query.
            if (HazhozDDDB.SelectedValue != "0") list.Add("Házhoz szállítás: " + (HazhozDDDB.SelectedValue == "1"?"Igen":"Nem") );
            if (MindenNapDDDB.SelectedValue != "0") list.Add("A nyári szünet minden ellátást biztosító munkanapján étkezésben részesült: " + (MindenNapDDDB.SelectedValue == "1" ? "Igen" : "Nem"));
            if (HelybenDDDB.SelectedValue != "0") list.Add("Az étkezést a kiszolgáló helyen fogyasztotta: " + (HelybenDDDB.SelectedValue == "1" ? "Igen" : "Nem"));

            return list;
        }
    }
}
