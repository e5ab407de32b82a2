/*
 * Fills an open Excel package with report values for the chosen year, site and settlement.
 * Matching rows are read from the Osap1207 table into a DataTable, and each row that gives a
 * sheet, row and column writes its Ertek value to that cell. The shared connection con is opened
 * only if it is not already open, and it is closed before any cell is written.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.KSH {
    public partial class szocetkKSH : Page {

        /////////////////////////////////////////////////////////////////////////

        // Excel
        protected void Fill_excel(OfficeOpenXml.ExcelPackage excel) {
            int h = 0;

            // Meghatározzuk, hogy milyen évre szűrjünk
            object v;
            int munkalap, sor;
            int ev = int.Parse(JelentesEveDDDB.SelectedText);
            int TelephelyID = 0;
            string TelepulesNev = "";

            // Both 0 and -1 leave TelephelyID at 0, so the query then matches only rows stored
            // with site 0.
            if (TelephelyIdDDDB.SelectedValue != "0" && TelephelyIdDDDB.SelectedValue != "-1") {
                TelephelyID = int.Parse(TelephelyIdDDDB.SelectedValue);
            }
            // With no settlement chosen, TelepulesNev stays empty.
            if (TelepulesIdDDDB.SelectedValue != "0") {
                TelepulesNev = TelepulesIdDDDB.SelectedText;
            }

            // Adatok lekérdezése
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = String.Format("SELECT * FROM [dbo].[Osap1207] WHERE EV={0} AND TelepulesNev LIKE @TelepulesNev AND TelephelyID={1}", ev, TelephelyID);
            cmd.Parameters.AddWithValue("@TelepulesNev", TelepulesNev ?? "");

            SqlDataAdapter da = new SqlDataAdapter(cmd);
            DataTable dt = new DataTable();
            if (con.State != System.Data.ConnectionState.Open) {
                // Open connection
                con.Open();
            }
            int v2 = da.Fill(dt);
            // When no rows match, the package is left unchanged.
            if (v2 == 0) {
                con.Close();
                return;
            }
            con.Close();

            foreach (DataRow dr in dt.Rows) {
                // Rows are checked again in memory. The name must be exactly equal, not just match
                // the LIKE pattern. Any row missing a sheet, row or column is skipped.
                if (dr["XLSMunkalap"] != DBNull.Value && dr["XLSSor"] != DBNull.Value && dr["XLSOszlop"] != DBNull.Value &&
                    dr["TelepulesNev"] != DBNull.Value && dr["TelephelyID"] != DBNull.Value
                    && ev == (int)dr["Ev"] && (string)dr["TelepulesNev"] == TelepulesNev && TelephelyID == (int)dr["TelephelyID"]) {
                    v = dr["Ertek"];
                    munkalap = int.Parse(dr["XLSMunkalap"].ToString());
                    string XLSOszlop = dr["XLSOszlop"].ToString();
                    sor = int.Parse(dr["XLSSor"].ToString());
                    string name = dr["Neve"].ToString();
                    int oszlop = IExcelTechnologyConsts.getIndex(XLSOszlop);
                    OfficeOpenXml.ExcelWorksheet w = excel.Workbook.Worksheets[munkalap];

                    // Array formula cells are kept, and null or empty values never overwrite what
                    // the template already holds.
                    if (!w.Cells[sor, oszlop].IsArrayFormula && v != DBNull.Value && !string.IsNullOrEmpty(v.ToString())) {
                        w.Cells[sor, oszlop].Value = v;
                    }

                    // 8 számonként plusz idő a szerverre
                    if ((++h % 8) == 0) {
                        Thread.Sleep(50);
                    }
                }
            }
        }
    }
}
