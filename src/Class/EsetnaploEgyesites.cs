/*
 * Merges case logs whose periods overlap by moving their problems, measures and endangerment
 * records from one case log to another in the database. Every dtFrom row is compared with every
 * dtTo row, and on overlap TempTablaEgyesites runs once for each of the three child tables. That
 * method moves only child rows whose key the target case log does not already have. For shared
 * keys it leaves the source row in place and may copy its end date onto the target row through
 * DatumModositas.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace synoro.Class
{
    public class EsetnaploEgyesites
    {
        SqlConnection con;

        public EsetnaploEgyesites(DataTable dtTo, DataTable dtFrom, SqlConnection con)
        {
            this.con = con;

            //Hasonlítgatjuk a két táblát, és akkor egyesítjük őket, ha az időszakuk átfedi egymást
            foreach (DataRow fromROW in dtFrom.Rows)
            {
                foreach (DataRow toROW in dtTo.Rows)
                {
                    // A DBNull becomes an empty string here, and DateTime.Parse throws
                    // FormatException on it, so both rows need NyilvTartKezd and ZarasDatuma.
                    DateTime newDate = DateTime.Parse(fromROW["NyilvTartKezd"].ToString());
                    DateTime curZarDate = DateTime.Parse(fromROW["ZarasDatuma"].ToString());
                    DateTime dtAlNewDate = DateTime.Parse(toROW["NyilvTartKezd"].ToString());
                    DateTime dtAlZarDate = DateTime.Parse(toROW["ZarasDatuma"].ToString());

                    // The four tests detect any overlap of two closed intervals, touching ends
                    // included. For example, with the from period on days 10–20 and the to period
                    // on days 15–30, the second test holds because 20 lies in 15–30.
                    if (((newDate >= dtAlNewDate && newDate <= dtAlZarDate) //Ha az új esetnapló eleje belül van a régi nyitás és zárás között(beleesik a régiben)
                        || (curZarDate >= dtAlNewDate && curZarDate <= dtAlZarDate) //vagy az új esetnapló vége belül van a régi esetnapló intervallumán
                        || (dtAlNewDate >= newDate && dtAlNewDate <= curZarDate)  //vagy a régi eleje belül van az újon
                        || (dtAlZarDate >= newDate && dtAlZarDate <= curZarDate))) //vagy a régi vége belül van az újon
                    {
                        //Problémák áthelyezése
                        TempTablaEgyesites(fromROW["EsetNaploID"].ToString(), toROW["EsetNaploID"].ToString(), "CsGyJEsetnaploProblemaData", "ProblemaID", "ProblemaKezdete", "ProblemaVege", ", ElsodlegesProblema = 0");
                        //Intézkedések áthelyezése
                        TempTablaEgyesites(fromROW["EsetNaploID"].ToString(), toROW["EsetNaploID"].ToString(), "CsGyJForgNaploIntezkedesek", "Intezkedes");
                        //Veszélyeztetettség áthelyezése
                        TempTablaEgyesites(fromROW["EsetNaploID"].ToString(), toROW["EsetNaploID"].ToString(), "CsGyJVeszelyeztetettAdat", "VeszelyeztetettsegOkId", "Kezdete", "Vege");
                    }
                }
            }
        }

        private void TempTablaEgyesites(string fromID, string toID, string tableName, string idField, string kezdeteField = "", string vegeField = "", string staticUpdateCondition = "", string whereCondition = "")
        {
            // Only rows with Rontott = 0 take part, both in reading and in the final UPDATE, so
            // Rontott = 1 rows stay with their case log.
            string qry1 = "SELECT * FROM " + tableName + " WHERE Rontott = 0 AND EsetnaploID = ";

            DataTable dt1 = DataBaseFuncClass.RetriveWholeTable(qry1 + fromID, con);
            DataTable dt2 = DataBaseFuncClass.RetriveWholeTable(qry1 + toID, con);

            string updateIDs = "";
            bool newID = false;

            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                newID = false;
                for (int j = 0; j < dt2.Rows.Count; j++)
                {
                    // A match means the target case log already has this item, so the row is not
                    // moved and only the end-date adjustment below may run.
                    if (dt1.Rows[i][idField].ToString() == dt2.Rows[j][idField].ToString())
                    {
                        newID = true;
                    #region PLUSZFELADATOK
                    if (tableName == "CsGyJEsetnaploProblemaData")
                    {
                        ProblemaPluszfeladat(dt1.Rows[i][vegeField].ToString(), dt2.Rows[j][vegeField].ToString(), dt2.Rows[j]["ProblemaDataID"].ToString());
                    }
                    if (tableName == "CsGyJVeszelyeztetettAdat")
                    {
                        VeszhelyzetPluszFeladat(dt1.Rows[i][vegeField].ToString(), dt2.Rows[j][vegeField].ToString(), dt2.Rows[j]["VeszelyeztetettId"].ToString());
                    }
                    #endregion
                    }
                }
                if (!newID)
                {
                    // Apostrophes are doubled and keys are quoted and joined. For example, from
                    // keys 3 and 5 with 5 already in the target give "'3',", which becomes IN
                    // ('3') once the trailing comma is trimmed.
                    updateIDs += "'" + dt1.Rows[i][idField].ToString().Replace("'", "''") + "',";
                }
            }
            if (updateIDs.TrimEnd(',') != "")
            {
                // staticUpdateCondition extends the SET list, so moved problems also get
                // ElsodlegesProblema = 0; a single statement moves all collected rows.
                DataBaseFuncClass.ExecSQL("UPDATE " + tableName + " SET EsetnaploID = " + toID + staticUpdateCondition + " WHERE Rontott = 0 AND EsetnaploID = " + fromID + " AND " + idField + " IN (" + updateIDs.TrimEnd(',') + ")", con);
            }
        }

        private void ProblemaPluszfeladat(string dateFrom, string dateTo, string toId)
        {
            // The target problem takes the source's end date only when the source has one and the
            // target is still open.
            if (!String.IsNullOrEmpty(dateFrom) && String.IsNullOrEmpty(dateTo))
            {
                DatumModositas("UPDATE CsGyJEsetnaploProblemaData SET ProblemaVege = @datum WHERE Rontott = 0 AND ProblemaDataID = @id", dateFrom, toId);
            }
        }
        private void VeszhelyzetPluszFeladat(string dateFrom, string dateTo, string toId)
        {
            // Any difference overwrites the target's Vege, and an empty source clears it, because
            // DatumModositas sends an empty date as NULL.
            if (dateFrom != dateTo)
            {
                DatumModositas("UPDATE CsGyJVeszelyeztetettAdat SET Vege = @datum WHERE Rontott = 0 AND VeszelyeztetettId = @id", dateFrom, toId);
            }
        }

        private void DatumModositas(string sql, string datum, string id)
        {
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("@datum", SqlDbType.DateTime).Value = String.IsNullOrEmpty(datum) ? (object)DBNull.Value : DateTime.Parse(datum);
            cmd.Parameters.Add("@id", SqlDbType.Int).Value = int.Parse(id);
            // The connection is opened only if it was closed and is closed only in that case,
            // leaving the caller's state unchanged.
            bool nyitott = con.State == ConnectionState.Open;
            if (!nyitott) { con.Open(); }
            cmd.ExecuteNonQuery();
            if (!nyitott) { con.Close(); }
        }
    }
}
