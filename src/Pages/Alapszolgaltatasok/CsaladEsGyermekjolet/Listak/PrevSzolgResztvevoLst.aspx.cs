/*
 * Builds an Excel export of preventive services and their participants from the filter controls on
 * the page. ListButton_Click validates the period and birth-date ranges and assembles one SQL
 * query from a fixed select, PluszWhere's extra conditions and the chosen sort column. If rows
 * come back, it streams an xlsx built by ExcelExportClass, with an institution header row and the
 * SzukitoFeltetelek descriptions. Four TextChanged handlers keep the birth-date range and the age
 * range in step, converting between dates and ages relative to today. The connection comes from
 * the Catalog cookie in Page_PreInit, which runs before any other handler.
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
using static System.Net.Mime.MediaTypeNames;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Listak
{
    public partial class PrevSzolgResztvevoLst : System.Web.UI.Page
    {
        /// <summary>
        /// Overwritten in Page_Init with "CSGYJ" plus the Iframe query value.
        /// </summary>
        private string UniqCode = "U0";
        private int MenuNumber = 161817;
        private string mainSelect = "";

        IErrorMasterP MyMasterPage;
        SqlDataSource dolgozoDS;

        private const string ListTypeStr = "Prevenciós szolgáltatások listázása";

        SqlConnection con;
        /// <summary>
        /// Runs before Init and Load, so con is set before any handler uses it. On a first,
        /// non-postback request the session is abandoned. Reading .Value throws if the Catalog
        /// cookie is missing.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (!IsPostBack) Session.Abandon();
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)Page.Master;
            // The Iframe query value must be present and numeric once "M" is removed, otherwise
            // ToString on null or Convert.ToInt32 throws and the page does not load.
            int MEvent = Convert.ToInt32(Request.QueryString["Iframe"].ToString().Replace("M", ""));

            ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Család és gyermekjólét/Kimutatások/Prevenciós szolgáltatások listázása";

            if (!IsPostBack)
            {
                // Filled only on the first request, so a postback does not overwrite the user's
                // selection.
                PrevSzolgTipusIdDDDB.FillFromArray(Szoveg.PrevSzolgTipus, true);

                // The values 1, 2 and 3 are the keys ListButton_Click switches on to pick the
                // ORDER BY column.
                DDDBRendezes.FillFromArray(new string[,] {
                { "Szolgáltatás típusa", "1" },
                { "Kezdete", "2" },
                { "Település", "3" }
             }, false);
            }


            // Handlers added in code are not kept between requests, so they are attached on every
            // load, postbacks included, for the change events to fire.
            InputDateRangeSzulDatuma.GetTolBox.TextChanged += new EventHandler(SzulDatumaTol_TextChanged);
            InputDateRangeSzulDatuma.GetIgBox.TextChanged += new EventHandler(SzulDatumaIg_TextChanged);

            NumberRangeKor.GetTolBox.TextChanged += new EventHandler(TBLblKorTol_TextChanged);
            NumberRangeKor.GetIgBox.TextChanged += new EventHandler(TBLblKorIg_TextChanged);
        }

        protected void Page_Init(object sender, System.EventArgs e)
        {
            UniqCode = "CSGYJ" + Request.QueryString["Iframe"];
        }

        protected void ListButton_Click(object sender, EventArgs e)
        {
            ErrorMsgController.Set_Show_Errors(PanelMain, true);
            Page.Validate("alapAdatok");

            if (Page.IsValid)
            {

                #region Érvényesség kezdete vége
                // Compares the date texts as strings, which follows date order only for
                // zero-padded yyyy.MM.dd text. An empty start with a filled end sorts lower and
                // passes.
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
                // Empty birth-date bounds fall back to 1900.01.01 and 2900.12.31, so the BETWEEN
                // below always gets both ends.
                string FontosDatumTol = InputDateRangeSzulDatuma.GetTolBox.Text.Length > 0 ? FontosDatumTol = InputDateRangeSzulDatuma.GetTolBox.Text : "1900.01.01";
                string FontosDatumIg = InputDateRangeSzulDatuma.GetIgBox.Text.Length > 0 ? FontosDatumIg = InputDateRangeSzulDatuma.GetIgBox.Text : "2900.12.31";

                StringBuilder stb = new StringBuilder();
                stb.Append($"SELECT DISTINCT PESZ.SzolgaltatasID,PESZ.Megnevezes,");
                stb.Append($"CONVERT(VARCHAR(10), PESZ.Kezdete, 102) Kezdete,CONVERT(VARCHAR(10), PESZ.Vege, 102) Vege, (CASE PESZ.SzolgTipusaID ");
                // Turns the type array into a SQL CASE: column 1 holds the stored code and column
                // 0 the label, so a row {"Label","3"} yields WHEN '3' THEN 'Label'.
                for (int i = 0; i < Szoveg.PrevSzolgTipus.GetLength(0); i++)
                {
                    stb.Append($" WHEN '{Szoveg.PrevSzolgTipus[i, 1]}' THEN '{Szoveg.PrevSzolgTipus[i, 0]}'");
                }
                stb.Append($" END) AS SzolgTipus,PESZ.SzolgTipusaID,PESZ.TelepulesID,CT.TelepulesNev AS TelepulesNev,");
                // Kor is the difference of calendar years at service start and ignores month and
                // day: born 2010.12.31 with a start of 2020.01.01 gives 10.
                stb.Append($" U.Vez_Nev + ' ' + U.Uto_Nev Resztvevo, CONVERT(VARCHAR(10), U.SzulIdo, 102) SzulIdo, YEAR(PESZ.Kezdete) - YEAR(U.Szulido) Kor");
                stb.Append($" FROM CsGyJPrevenciosEsEgyebSzolg PESZ ");
                stb.Append($" LEFT OUTER JOIN CsGyJPrevenciosResztvevok PR ON PR.SzolgaltatasID = PESZ.SzolgaltatasID AND PR.Rontott = 0");
                stb.Append($" LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID = PR.UgyfelID ");
                stb.Append($" LEFT OUTER JOIN CimTelepules CT ON PESZ.TelepulesID = CT.TelepulesID ");
                // This filters on U.SzulIdo from a left join. A service with no participant row
                // yields NULL here and drops out, so only services with at least one participant
                // in the birth range are listed.
                stb.Append($"WHERE PESZ.SzolgaltatasID = PESZ.SzolgaltatasID AND U.SzulIdo BETWEEN '{FontosDatumTol.Replace("'", "''")}' AND '{FontosDatumIg.Replace("'", "''")}'");

                
                string order = " ORDER BY ";

                // Maps the sort dropdown values to result aliases; SQL Server accepts select-list
                // aliases in ORDER BY.
                switch (DDDBRendezes.SelectedValue)
                {
                    case "1":
                        order += "SzolgTipus";
                        break;
                    case "2":
                        order += "Kezdete";
                        break;
                    case "3":
                        order += "TelepulesNev";
                        break;
                }          

                // PluszWhere's clauses each begin with AND, so they must follow the WHERE above
                // and come before ORDER BY.
                stb.Append(PluszWhere() + order);



                DataTable dt = DataBaseFuncClass.RetriveWholeTable(stb.ToString(), con);
                if (dt.Rows.Count > 0)
                {
                    // Fetches the institution's name, seat address, phone and email for the sheet
                    // header, and only when there is data to export.
                    DataRow dr = DataBaseFuncClass.RetriveOneRow(string.Format($@"SELECT I.IntezmenyNeve, T.Cim, I.Telefon, I.Email 
                FROM Intezmeny I 
                LEFT OUTER JOIN IntezmenyTelephelyview T ON T.IntezmenyID = I.IntezmenyID AND T.Szekhely = 1
                WHERE I.ModulAzon = 'Szolgalat'"), con);

                    string ToString = "";
                    string ApomString = "";
                    // The period label keeps the dash even if one side is empty, e.g.
                    // "2023.01.01-".
                    if (IdoszakRange.TolText != "" || IdoszakRange.IgText != "")
                    {
                        ToString = IdoszakRange.TolText + "-" + IdoszakRange.IgText;
                    }
                    if (PrevSzolgTipusIdDDDB.SelectedText != "")
                    {
                        ApomString = PrevSzolgTipusIdDDDB.SelectedText;
                    }


                    OfficeOpenXml.ExcelPackage excelpackage = ExcelExportClass.PrevenciosResztvevokLst(ToString, ApomString, dt, dr, "Prevenciós résztvevők", SzukitoFeltetelek(), con);

                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                        Response.AddHeader("content-disposition", "attachment;  filename=ForgNaploKim.xlsx");
                        excelpackage.SaveAs(memoryStream);
                        memoryStream.WriteTo(Response.OutputStream);
                        // Response.End stops the request once the file is written, so no page
                        // output follows the download.
                        Response.Flush();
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
        /// Returns extra AND conditions for the period, settlement and service type. The period
        /// condition keeps services that overlap it: they start on or before the period end and end
        /// on or after the period start, with a missing end treated as 2100.12.31. NULLIF turns an
        /// empty box into NULL so ISNULL substitutes the default; an empty start becomes
        /// 1900.01.01.
        /// </summary>
        private string PluszWhere()
        {
            string s = "";

            s += $" AND Kezdete <= " +
                                    $"ISNULL(NULLIF('{IdoszakRange.IgText.Replace("'", "''")}',''),'2100.12.31') " +
                                    $"AND ISNULL(Vege,'2100.12.31') >= " +
                                    $"ISNULL(NULLIF('{IdoszakRange.TolText.Replace("'", "''")}',''),'1900.01.01')";

            // Filters on the settlement's displayed name, but only when the popup holds a selected
            // ID.
            if (TelepulesPopupWindow.IDErtek.Text != "")
            {
                s += $" AND TelepulesNev  = '{TelepulesPopupWindow.Text.Replace("'", "''")}'";
            }

            if (PrevSzolgTipusIdDDDB.SelectedText != "")
            {
                // The value is inserted unquoted, so it is compared as the numeric type code.
                s += $" AND SzolgTipusaID = {PrevSzolgTipusIdDDDB.SelectedValue}";
            }

            return s;       
        }
        /// <summary>
        /// Lists readable descriptions of the settlement and birth-date filters for the export. The
        /// period and type reach the export separately as the two label strings.
        /// </summary>
        private List<string> SzukitoFeltetelek()
        {
            List<string> list = new List<string>();

            if (TelepulesPopupWindow.IDErtek.Text != "") list.Add("Település alapján " + TelepulesPopupWindow.Text);
            if (InputDateRangeSzulDatuma.GetTolBox.Text != "" || InputDateRangeSzulDatuma.GetIgBox.Text != "") list.Add("Ellátott születési dátuma alapján " + InputDateRangeSzulDatuma.GetTolBox.Text + " - " + InputDateRangeSzulDatuma.GetIgBox.Text);

            return list;
        }
        /// <summary>
        /// A birth-date start is the earliest birthday, so it sets the age maximum; clearing it
        /// clears that maximum. Convert.ToDateTime parses with the current culture and throws on
        /// text it cannot read.
        /// </summary>
        protected void SzulDatumaTol_TextChanged(object sender, EventArgs e)
        {
            if (InputDateRangeSzulDatuma.GetTolBox.Text.Equals(string.Empty))
            {
                NumberRangeKor.GetIgBox.Text = "";
                return;
            }

            this.NumberRangeKor.GetIgBox.Text = eletkor(Convert.ToDateTime(InputDateRangeSzulDatuma.GetTolBox.Text)).ToString();
        }

        /// <summary>
        /// The latest birth date sets the age minimum, computed the same way.
        /// </summary>
        protected void SzulDatumaIg_TextChanged(object sender, EventArgs e)
        {
            if (InputDateRangeSzulDatuma.GetIgBox.Text.Equals(string.Empty))
            {
                NumberRangeKor.GetTolBox.Text = "";
                return;
            }

            NumberRangeKor.GetTolBox.Text = eletkor(Convert.ToDateTime(InputDateRangeSzulDatuma.GetIgBox.Text)).ToString();
        }

        /// <summary>
        /// Returns completed years on today's date; a birthday later in the year than today
        /// subtracts one. Month*100+day gives a comparable month-day number: born 2000.06.15 on
        /// 2024.03.01 gives 615 &gt; 301, so 24 - 1 = 23.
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
        /// A minimum age of N means a birth date no later than today minus N years. For today
        /// 2024.03.01 and 18, the end becomes 2006.03.01. An empty box resets the end to
        /// 2900.12.31. int.Parse throws on non-integer text.
        /// </summary>
        protected void TBLblKorTol_TextChanged(object sender, EventArgs e)
        {
            if (NumberRangeKor.GetTolBox.Text.Equals(string.Empty))
            {
                InputDateRangeSzulDatuma.GetIgBox.Text = "2900.12.31";
                return;
            }
            int years = int.Parse(NumberRangeKor.GetTolBox.Text);
            DateTime currentDate = DateTime.Now;

            // Kivonunk annyi évet a mai dátumból, amennyit a felhasználó megadott
            DateTime resultDate = currentDate.AddYears(-years);

            // Eredmény beállítása a szövegdobozba
            InputDateRangeSzulDatuma.GetIgBox.Text = resultDate.ToString("yyyy.MM.dd");
        }

        /// <summary>
        /// A maximum age of N admits anyone born after today minus N+1 years, so the earliest date
        /// is that plus one day. For today 2024.03.01 and 17, the start becomes 2006.03.02, since
        /// someone born 2006.03.01 is already 18. An empty box resets the start to 1900.01.01.
        /// </summary>
        protected void TBLblKorIg_TextChanged(object sender, EventArgs e)
        {

            if (NumberRangeKor.GetIgBox.Text.Equals(string.Empty))
            {
                InputDateRangeSzulDatuma.GetTolBox.Text = "1900.01.01";
                return;
            }
            int years = int.Parse(NumberRangeKor.GetIgBox.Text);
            DateTime currentDate = DateTime.Now;

            // Kivonunk eggyel több évet a mai dátumból, mint amennyit a felhasználó megadott, majd hozzáadunk egy napot
            DateTime resultDate = currentDate.AddYears(-(years + 1)).AddDays(1);

            // Eredmény beállítása a szövegdobozba
            InputDateRangeSzulDatuma.GetTolBox.Text = resultDate.ToString("yyyy.MM.dd");
        }
    }
}
