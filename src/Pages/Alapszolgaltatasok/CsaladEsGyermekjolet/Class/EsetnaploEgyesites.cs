/*
 * Merges case logs. For each pair of source and target rows whose NyilvTartKezd to ZarasDatuma
 * periods overlap, it moves the source log's non-voided problem, measure and endangerment records
 * to the target log. A record whose key already exists on the target stays on the source. For such
 * matching problems and endangerment records, the target's end date may instead be set from the
 * source. All reads and writes go straight to the database through DataBaseFuncClass on the shared
 * connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    public class EsetnaploEgyesites
    {
        /// <summary>
        /// Stored by the constructor so the helper methods can reuse it.
        /// </summary>
        SqlConnection con;
        public EsetnaploEgyesites (DataTable dtTo, DataTable dtFrom, SqlConnection con)
        {
            this.con = con;
            // Every source row is compared with every target row. All four dates must parse, since
            // DateTime.Parse throws on an empty value. Records moved by one pair are gone from the
            // source, so a later pair with the same source finds only what remains.
            foreach (DataRow row1 in dtFrom.Rows)
            {
                foreach (DataRow toRow in dtTo.Rows)
                {
                    DateTime row1NyilvKezd = DateTime.Parse(row1["NyilvTartKezd"].ToString());
                    DateTime row1Zaras = DateTime.Parse(row1["ZarasDatuma"].ToString());
                    DateTime toRowNyilvKezd = DateTime.Parse(toRow["NyilvTartKezd"].ToString());
                    DateTime toRowZaras = DateTime.Parse(toRow["ZarasDatuma"].ToString());
                    // Together these checks catch any overlap, including when one period contains
                    // the other, and shared end points count. For example, source 1–10 March
                    // against target 5–20 March matches on the second check.
                    if ((( row1NyilvKezd >= toRowNyilvKezd && row1NyilvKezd <= toRowZaras)) ||
                        ( row1Zaras >= toRowNyilvKezd && row1Zaras <= toRowZaras) ||
                        ( toRowNyilvKezd >= row1NyilvKezd && toRowNyilvKezd <= row1Zaras) ||
                        ( toRowZaras >= row1NyilvKezd && toRowZaras <= row1Zaras))
                    {
                        // Moved problems also get ElsodlegesProblema = 0, which is appended to the
                        // SET list.
                        TempTablaEgyesites( row1["EsetNaploID"].ToString(), toRow["EsetNaploID"].ToString(), "CsGyJEsetnaploProblemaData", "ProblemaID", "ProblemaKezdete", "ProblemaVege", ", ElsodlegesProblema = 0");
                        // Measures pass no date fields and hit the default branch, so a matching
                        // key only blocks the move.
                        TempTablaEgyesites( row1["EsetNaploID"].ToString(), toRow["EsetNaploID"].ToString(), "CsGyJForgNaploIntezkedesek", "Intezkedes");
                        TempTablaEgyesites( row1["EsetNaploID"].ToString(), toRow["EsetNaploID"].ToString(), "CsGyJVeszelyeztetettAdat", "VeszelyeztetettsegOkId", "Kezdete", "Vege");
                    }
                }
            }
        }
        private void TempTablaEgyesites(string fromID, string toID, string tableName, string idField, string kezdeteField = "",
            string vegeField = "" ,string staticUpdateCondition = "" ,string whereCondition= "")
        {
            // fromID and toID are EsetNaploID values concatenated straight into the SQL.
            string startingSQL = "SELECT * FROM " + tableName + " WHERE Rontott = 0 AND EsetnaploID = ";
            DataTable fromDT = DataBaseFuncClass.RetriveWholeTable(startingSQL + fromID, con);
            DataTable toDT = DataBaseFuncClass.RetriveWholeTable(startingSQL + toID, con);
            string updateList = "";
            bool isExist = false;
            // Records are matched by idField, compared as strings.
            for (int i = 0; i < fromDT.Rows.Count; i++)
            {
                isExist = false;
                for (int j = 0; j < toDT.Rows.Count; j++)
                {
                    if (fromDT.Rows[i][idField].ToString() == toDT.Rows[j][idField].ToString())
                    {
                        isExist = true;
                    switch (tableName)
                    {
                        case "CsGyJEsetnaploProblemaData":
                            ProblemaPluszfeladat(fromDT.Rows[i][vegeField].ToString(), toDT.Rows[j][vegeField].ToString(), toDT.Rows[j]["ProblemaDataID"].ToString());
                            break;
                        case "CsGyJVeszelyeztetettAdat":
                            VeszhelyzetPluszFeladat(fromDT.Rows[i][vegeField].ToString(), toDT.Rows[j][vegeField].ToString(), toDT.Rows[j]["VeszelyeztetettId"].ToString());
                            break;
                        default:
                            break;

                    }
                    }
                }
                // Only keys with no match on the target are collected, quoted with apostrophes
                // doubled. For example, keys 3 and 7 give "'3','7',", and the trailing comma is
                // trimmed below.
                if (!isExist)
                    updateList += "'" + fromDT.Rows[i][idField].ToString().Replace("'", "''") + "',";
            }
            if (updateList != "")
                DataBaseFuncClass.ExecSQL("UPDATE " + tableName + " SET EsetnaploID = " + toID + staticUpdateCondition + " WHERE Rontott = 0 AND EsetnaploID = " + fromID + " AND " + idField + " IN ("+ updateList.TrimEnd(',') + ")", con);
        }
        private void ProblemaPluszfeladat(string dateFrom, string dateTo, string toId)
        {
            // ProblemaVege is filled only when the source has an end date and the target has none.
            // The "s" format writes a sortable yyyy-MM-ddTHH:mm:ss string.
            if(!String.IsNullOrEmpty(dateFrom)&& String.IsNullOrEmpty(dateTo))
                DataBaseFuncClass.ExecSQL("UPDATE CsGyJEsetnaploProblemaData SET ProblemaVege = '" + DateTime.Parse(dateFrom).ToString("s") + "' WHERE Rontott = 0 AND ProblemaDataID IN ( " + toId + " )", con);
        }
        private void VeszhelyzetPluszFeladat(string dateFrom, string dateTo, string toId)
        {
            // Unlike problems, Vege is overwritten whenever the source has an end date whose text
            // differs from the target's, even when the target already has one.
            if (!String.IsNullOrEmpty(dateFrom) && dateFrom != dateTo)
                DataBaseFuncClass.ExecSQL("UPDATE CsGyJVeszelyeztetettAdat SET Vege = '" + DateTime.Parse(dateFrom).ToString("s") + "' WHERE Rontott = 0 AND VeszelyeztetettId IN ( " + toId + " )", con);
        }
    }
}
