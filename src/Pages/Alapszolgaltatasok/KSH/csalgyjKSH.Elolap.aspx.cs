/*
 * Fills an EPPlus workbook for a report from database data and the page's current selections.
 * Elolap_Kitolto writes the institution's identifiers and address onto the first worksheet. It
 * then writes either the institution's own site id or, when a site is selected, that site's name,
 * address and id. Fill_excel reads value records from CsGyJOsap for the chosen settlement, year
 * and module, and writes each one into the worksheet, row and column named in the record. Both
 * methods use the dropdowns, the SzolgalatVagyKozpont field and the shared connection con.
 */
using synoro.Class;
using OfficeOpenXml;
using OfficeOpenXml.DataValidation;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.KSH
{
    public partial class csalgyjKSH : System.Web.UI.Page
    {
        #region Excel kitöltés
        /// <summary>
        /// Every cell is written through ex_ir_be, which takes a column letter and a row number, so
        /// G10 is passed as "G", 10.
        /// </summary>
        public void Elolap_Kitolto(ExcelPackage excel)
        {
            // telephelyID stays 0 when the dropdown holds "0" or "-1", and a value of 0 sends the
            // method down the institution-only branch further below.
            int telephelyID = 0;
            if (TelephelyIdDDDB.SelectedValue != "0" && TelephelyIdDDDB.SelectedValue != "-1")
                telephelyID = int.Parse(TelephelyIdDDDB.SelectedValue);
            string telepnev = "";
            if (TelepulesIdDDDB.SelectedValue != "0" && SzolgalatVagyKozpont==1)
                telepnev = TelepulesIdDDDB.SelectedText;


            ExcelWorksheet anylap = excel.Workbook.Worksheets[0];
            System.Text.StringBuilder sql = new System.Text.StringBuilder();
            sql.Append("SELECT I.Torzsszam TorzsSzam, I.StatFotev FoTev, I.MegyeKod Megye, I.IntezmenyNeve IntNev,");
            sql.Append(" I.HSZvHRSZ HSZvHRSZ, I.Helyrajziszam Helyrajz, TRIM(CT.IrSzam) IrSzam, CT.TelepulesNev Varos, CU.KozteruletNev Kozter,");
            // Each address part is wrapped in ISNULL, so a NULL part adds nothing. For example,
            // Epulet 'A', Emelet '2' and the rest NULL give " A ép. 2 em.".
            sql.Append(" ISNULL(' '+ TRIM(I.Epulet)+' ép.','')+ISNULL(' '+TRIM(I.LepcsoHaz)+' lph.','')+ ISNULL(' '+TRIM(I.Emelet)+' em.','')+ ISNULL(' '+TRIM(I.Ajto)+' ajtó','') LepcsEmAjto, I.Hazszam Hazszam");
            sql.Append(" FROM Intezmeny AS I");
            sql.Append(" LEFT OUTER JOIN CimTelepules AS CT ON I.TelepulesID = CT.TelepulesID");
            sql.Append(" LEFT OUTER JOIN CimOrszag CO ON CO.OrszagID=CT.OrszagID");
            sql.Append(" LEFT OUTER JOIN CimKozterulet CU ON CU.KozteruletID = I.KozterID");
            sql.Append(" LEFT OUTER JOIN CimKozterJellege CKJ ON CKJ.KozJellegID = I.KoztJellegeID");
            // SzolgalatVagyKozpont equal to 1 selects the "Szolgalat" module, and any other value
            // selects "Kozpont". The later queries in this method and in Fill_excel use the same
            // split.
            sql.Append(" WHERE I.ModulAzon='" + (SzolgalatVagyKozpont==1?"Szolgalat" : "Kozpont") + "' ");
            DataRow row = DataBaseFuncClass.RetriveOneRow(sql.ToString(), con);
            ex_ir_be(anylap, row["TorzsSzam"].ToString(), "B", 10);
            ex_ir_be(anylap, row["FoTev"].ToString(), "G", 10);
            // Megye holds a 1-based code that picks a row of MegyeKod, so Megye 5 reads
            // MegyeKod[4,0]. A non-numeric or out-of-range code writes an empty K10 instead.
            try { ex_ir_be(anylap, Szoveg.MegyeKod[int.Parse(row["Megye"].ToString()) - 1, 0], "K", 10); } catch (Exception) { ex_ir_be(anylap, "", "K", 10); }

            ex_ir_be(anylap, row["IntNev"].ToString(), "B", 11);

            ex_ir_be(anylap, row["IrSzam"].ToString(), "A", 13);
            ex_ir_be(anylap, row["Varos"].ToString(), "C", 13);
            // The flag's text is "False" when a street address is used. Any other text, including
            // the empty text of a NULL value, writes the parcel number into H13 and clears M13 and
            // N13.
            if (row["HSZvHRSZ"].ToString().Equals("False"))
            {
                ex_ir_be(anylap, row["Kozter"].ToString(), "H", 13);
                ex_ir_be(anylap, row["LepcsEmAjto"].ToString(), "M", 13);
                ex_ir_be(anylap, row["Hazszam"].ToString(), "N", 13);
            }
            else
            {
                ex_ir_be(anylap, "Helyrajzi szám: " + row["Helyrajz"].ToString(), "H", 13);
                ex_ir_be(anylap, "", "M", 13);
                ex_ir_be(anylap, "", "N", 13);
            }
            sql.Clear();
            // When no site is selected, only the institution's site id is written into A19. The
            // early return leaves rows 15 and 17 unchanged.
            if (telephelyID == 0)
            {
                sql.Append("SELECT I.IntTelephelyAzon TelephAzon");
                sql.Append(" FROM Intezmeny AS I");
                sql.Append(" WHERE I.ModulAzon='" + (SzolgalatVagyKozpont==1?"Szolgalat" : "Kozpont") + "' ");
                row = DataBaseFuncClass.RetriveOneRow(sql.ToString(), con);
                ex_ir_be(anylap, row["TelephAzon"].ToString(), "A", 19);
                return;
            }

            sql.Append("SELECT T.Telephelyazonosito TelephAzon, T.TelephelyNev TelepNev, T.HSZvHRSZ HSZvHRSZ, T.Helyrajziszam Helyrajz, TRIM(CT.IrSzam) IrSzam, CT.TelepulesNev Varos, CU.KozteruletNev Kozter,");
            sql.Append(" ISNULL(' '+ TRIM(T.Epulet)+' ép.','')+ISNULL(' '+TRIM(T.LepcsoHaz)+' lph.','')+ ISNULL(' '+TRIM(T.Emelet)+' em.','')+ ISNULL(' '+TRIM(T.Ajto)+' ajtó','') LepcsEmAjto, T.Hazszam Hazszam");
            sql.Append(" FROM IntezmenyTelephely AS T");
            sql.Append(" LEFT OUTER JOIN Intezmeny AS I ON I.IntezmenyID = T.IntezmenyID");
            sql.Append(" LEFT OUTER JOIN CimTelepules AS CT ON T.TelepulesID = CT.TelepulesID");
            sql.Append(" LEFT OUTER JOIN CimOrszag CO ON CO.OrszagID=CT.OrszagID");
            sql.Append(" LEFT OUTER JOIN CimKozterulet CU ON CU.KozteruletID = T.KozterID");
            sql.Append(" LEFT OUTER JOIN CimKozterJellege CKJ ON CKJ.KozJellegID = T.KoztJellegeID");
            // The filter on ModulAzon means a site whose institution belongs to the other module
            // returns no row.
            sql.Append($" WHERE T.telephelyID = {telephelyID} AND I.ModulAzon='{(SzolgalatVagyKozpont==1?"Szolgalat" : "Kozpont")}' ");
            row = DataBaseFuncClass.RetriveOneRow(sql.ToString(), con);
            ex_ir_be(anylap, row["TelepNev"].ToString(), "C", 15);

            ex_ir_be(anylap, row["IrSzam"].ToString(), "A", 17);
            ex_ir_be(anylap, row["Varos"].ToString(), "C", 17);
            ex_ir_be(anylap, row["Kozter"].ToString(), "H", 17);
            ex_ir_be(anylap, row["LepcsEmAjto"].ToString(), "M", 17);
            if (row["HSZvHRSZ"].ToString().Equals("False"))
            {
                ex_ir_be(anylap, row["Kozter"].ToString(), "H", 17);
                ex_ir_be(anylap, row["LepcsEmAjto"].ToString(), "M", 17);
                ex_ir_be(anylap, row["Hazszam"].ToString(), "N", 17);
            }
            else
            {
                // Unlike the institution row, the "Helyrajzi szám: " prefix is added only when a
                // parcel number exists, so an empty value leaves H17 blank.
                ex_ir_be(anylap, (row["Helyrajz"].ToString().Length > 0 ? "Helyrajzi szám: " : "") + row["Helyrajz"].ToString(), "H", 17);
                ex_ir_be(anylap, "", "M", 17);
                ex_ir_be(anylap, "", "N", 17);
            }

            ex_ir_be(anylap, row["TelephAzon"].ToString(), "A", 19);
        }
        /// <summary>
        /// Writes stored report values into the cells they name, leaving array-formula cells and
        /// empty values untouched.
        /// </summary>
        protected void Fill_excel(ExcelPackage excel)
        {
            int i = 0;
            object erteke;
            int munkalap;
            int sor;
            int oszlop;
            string nev;
            // The year is parsed from the dropdown's displayed text, so that text must be numeric.
            int jelentes_ev = int.Parse(JelentesEveDDDB.SelectedText);
            string telep_tesuk = "";
            string telepnev = "";
            if (TelephelyIdDDDB.SelectedValue != "0")
                telepnev = TelephelyIdDDDB.SelectedText;
            if (SzolgalatVagyKozpont==1 && TelepulesIdDDDB.SelectedValue != "0")
                telep_tesuk = TelepulesIdDDDB.SelectedText;
            SqlCommand cmd = con.CreateCommand();
            // The LIKE patterns are passed without wildcards, so a row matches when its
            // TelepulesNev equals either the selected site name or the settlement name. Characters
            // such as % or _ inside a name would still act as wildcards.
            cmd.CommandText = "SELECT * FROM [dbo].[CsGyJOsap] WHERE (TelepulesNev LIKE @telepnev OR TelepulesNev LIKE @telep_tesuk ) AND EV=@ev AND SzolgalatVagyKozpont = @szolgalatVagyKozpont";
            cmd.Parameters.AddWithValue("@telepnev", telepnev ?? "");
            cmd.Parameters.AddWithValue("@telep_tesuk", telep_tesuk ?? "");
            cmd.Parameters.AddWithValue("@ev", jelentes_ev);
            cmd.Parameters.AddWithValue("@szolgalatVagyKozpont", SzolgalatVagyKozpont);
            SqlDataAdapter adatfeltoltes = new SqlDataAdapter(cmd);
            DataTable dt = new DataTable();
            // The connection is opened only if needed, and both outcomes of Fill close it again
            // before the rows are processed.
            if (con.State != ConnectionState.Open)
                con.Open();
            if (adatfeltoltes.Fill(dt) == 0)
            {
                con.Close();
                return;
            }
            else
            {
                con.Close();
                foreach (DataRow dr in dt.Rows)
                {
                    // Records that lack a worksheet, a row or a column have no target cell and are
                    // skipped.
                    if (dr["XLSMunkalap"] != DBNull.Value && dr["XLSSor"] != DBNull.Value && dr["XLSOszlop"] != DBNull.Value)
                    {
                        // This check repeats the filter in C#. A match on the site name is enough,
                        // but a match on the settlement name also needs Ev to equal the selected
                        // year. The casts expect non-NULL text and integer columns.
                        if (telepnev.Equals((string)dr["TelepulesNev"]) || (telep_tesuk.Equals((string)dr["TelepulesNev"]) && jelentes_ev == (int)dr["Ev"]))
                        {
                            erteke = dr["Ertek"];
                            // XLSMunkalap is 1-based, while the worksheet index here is 0-based,
                            // as at Worksheets[0]. A stored 2 therefore addresses Worksheets[1].
                            munkalap = int.Parse(dr["XLSMunkalap"].ToString()) - 1;
                            string oszlop1 = dr["XLSOszlop"].ToString();
                            sor = int.Parse(dr["XLSSor"].ToString());
                            nev = dr["Neve"].ToString();
                            // The column letters in XLSOszlop are turned into the column number
                            // that Cells[sor, oszlop] expects.
                            oszlop = IExcelTechnologyConsts.getIndex(oszlop1);
                            ExcelWorksheet munkalapszer = excel.Workbook.Worksheets[munkalap];
                            // Array-formula cells are never overwritten. NULL and empty values are
                            // skipped as well, so the template's existing content stays.
                            if (!(munkalapszer.Cells[sor, oszlop]).IsArrayFormula)
                            {
                                if (erteke != DBNull.Value && !string.IsNullOrEmpty(erteke.ToString()))
                                {
                                    (munkalapszer.Cells[sor, oszlop]).Value = erteke;
                                }

                            }
                            // i counts every matching record, whether or not its cell was written.
                            // A 50 ms pause follows each eighth record, so 24 records give three
                            // pauses, or 150 ms.
                            ++i;
                            if (i % 8 == 0)
                            {
                                System.Threading.Thread.Sleep(50);
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
