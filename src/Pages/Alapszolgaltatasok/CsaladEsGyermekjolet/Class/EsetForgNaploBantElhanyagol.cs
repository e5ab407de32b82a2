/*
 * Loads abuse or neglect entries from CsGyJFNBantalmazas for a comma-separated list of log IDs
 * into DataTable, ordered newest ID first. Each row gets display text for the perpetrator and the
 * abuse type, taken from Szoveg lookup arrays, plus the date and serial number of its parent
 * CsGyJForgNaplo entry. The two flags choose both the perpetrator lookup array and the filter. The
 * adapter is local, so the table is read-only here.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using synoro.Class;
using System.Text;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    public class EsetForgNaploBantElhanyagol
    {
        public DataTable DataTable;

        /// <summary>
        /// ids is a comma-separated list of NaploID values. A null or blank list loads an empty
        /// table.
        /// </summary>
        public EsetForgNaploBantElhanyagol(String ids, SqlConnection con, Boolean csalbel = false, Boolean bantalmazott = true)
        {
            StringBuilder sqlSzov = new StringBuilder();
            sqlSzov.Append("SELECT  EA.ID,EA.NaploID,EA.CsalBel,EA.Bantalmazott,TipusID,ElkovetoID");
            sqlSzov.Append(",CASE ElkovetoID");
            // If bantalmazott is false, or csalbel is true, CsGyJBantalmazoElhanyagolo is used.
            // Only bantalmazott true with csalbel false uses CsGyJCsalKivBantalmazo.
            if (csalbel & bantalmazott)
            {
                for (int i = 0; i < Szoveg.CsGyJBantalmazoElhanyagolo.GetLength(0); i++)
                {
                    sqlSzov.Append(" WHEN '" + Szoveg.CsGyJBantalmazoElhanyagolo[i, 1] + "' THEN '" + Szoveg.CsGyJBantalmazoElhanyagolo[i, 0] + "'");
                }
            }else if ((!csalbel) & bantalmazott)
            {
                for (int i = 0; i < Szoveg.CsGyJCsalKivBantalmazo.GetLength(0); i++)
                {
                    sqlSzov.Append(" WHEN '" + Szoveg.CsGyJCsalKivBantalmazo[i, 1] + "' THEN '" + Szoveg.CsGyJCsalKivBantalmazo[i, 0] + "'");
                }
            }else if(!bantalmazott){
                for (int i = 0; i < Szoveg.CsGyJBantalmazoElhanyagolo.GetLength(0); i++)
                {
                    sqlSzov.Append(" WHEN '" + Szoveg.CsGyJBantalmazoElhanyagolo[i, 1] + "' THEN '" + Szoveg.CsGyJBantalmazoElhanyagolo[i, 0] + "'");
                }
            }
            // Neither CASE has an ELSE, so an unlisted code gives NULL.
            sqlSzov.Append(" END AS Elkovetos ,CASE TipusID");
            for (int i = 0; i < Szoveg.CsGyJBantalmazasTipus.GetLength(0); i++) 
            {
                sqlSzov.Append(" WHEN '" + Szoveg.CsGyJBantalmazasTipus[i, 1] + "' THEN '" + Szoveg.CsGyJBantalmazasTipus[i, 0] + "'");
            }
            sqlSzov.Append(" END AS TipusS,");
            sqlSzov.Append("(SELECT NaploDatum FROM CsGyJForgNaplo AS FN WHERE FN.NaploID=EA.NaploID) AS NaploDatum,");
            sqlSzov.Append("(SELECT NaploSorszam FROM CsGyJForgNaplo AS FN WHERE FN.NaploID=EA.NaploID) AS NaploSorszam");
            sqlSzov.Append(" FROM CsGyJFNBantalmazas EA");
            List<SqlParameter> idParameters = new List<SqlParameter>();
            List<string> idNames = new List<string>();
            // Every non-blank piece gets its own parameter. For example, "12, ,15" yields
            // @naploId0 = '12' and @naploId1 = '15', and the blank middle piece is skipped.
            foreach (string id in (ids ?? "").Split(','))
            {
                if (String.IsNullOrWhiteSpace(id)) continue;
                string idName = "@naploId" + idNames.Count;
                idNames.Add(idName);
                idParameters.Add(new SqlParameter(idName, id.Trim()));
            }
            // With no usable IDs the clause becomes IN(NULL), which matches nothing, so the table
            // has its columns but no rows.
            sqlSzov.Append(" WHERE EA.NaploID IN(" + (idNames.Count > 0 ? String.Join(",", idNames) : "NULL") + ")");
            // For neglect entries (bantalmazott false) CsalBel is not filtered, so both its values
            // are returned.
            if (bantalmazott)
            {
                sqlSzov.Append(String.Format(" AND EA.CsalBel = {0}", csalbel ? 1 : 0));
            }
            sqlSzov.Append(String.Format(" AND EA.Bantalmazott = {0}", bantalmazott ? 1 : 0));
            sqlSzov.Append(" ORDER BY EA.ID DESC");
            SqlCommand myselectCommand = con.CreateCommand();
            myselectCommand.CommandText = sqlSzov.ToString();
            myselectCommand.Parameters.AddRange(idParameters.ToArray());
            SqlDataAdapter daEsetAlapelem = new SqlDataAdapter(myselectCommand);
            DataTable = new DataTable();
            if (con.State != ConnectionState.Open) con.Open();
            daEsetAlapelem.Fill(DataTable);
            con.Close();
            DataTable.PrimaryKey = new DataColumn[] { DataTable.Columns["ID"] };
        }
    }
}
