/*
 * Holds the current fee parameters of one HSNYFelvetel record, loaded in the constructor through
 * DataBaseFuncClass.RetriveOneRow over the given connection. sikeres tells callers whether a row
 * was read. An id of 0 skips the query and sets zero values instead.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Data;
using System.Data.SqlClient;

namespace synoro.Class.HSNY
{
    public class HSNYTerDijParams
    {
        SqlConnection con;

        public bool sikeres
        {get;set;}
        public decimal SzemTerDij
        {get;set;}
        public bool IngyenHSNY
        {get;set;}
        public bool MasFizetDijat
        {get;set;}
        public int MasFizetDijatID
        {get;set;}
        public int UgyfelID
        {get;set;}
        public decimal Income
        {get;set;}
        public DateTime FizetoKezd
        {get;set;}
        public DateTime FizetoVege
        {get;set;}

        private void Load_data(int ellat) {
            // RetriveOneRow sets volt_e through ref; the properties are filled only when it comes
            // back true, otherwise they keep their defaults and sikeres stays false.
            bool volt_e=false;
            sikeres = false;
            StringBuilder sql = new StringBuilder();
            DataRow dr;

            sql.Append("SELECT AktIncome,AktSzemTerDij,AktIngyenHSNY,AktMasFizetDijat,AktMasFizetDijatID,");
            sql.Append(String.Format("FizetoKezd,FizetoVege,UgyfelID FROM HSNYFelvetel WHERE HSNYFelvetelID={0}",ellat));
            dr = DataBaseFuncClass.RetriveOneRow(sql.ToString(), ref volt_e, con);

            if (volt_e)
            {
                IngyenHSNY = Convert.ToBoolean(dr["AktIngyenHSNY"]);
                SzemTerDij = Convert.ToDecimal(dr["AktSzemTerDij"]);
                MasFizetDijat = Convert.ToBoolean(dr["AktMasFizetDijat"]);
                // The payer id column is read only when another party pays; otherwise the id is
                // forced to 0.
                if (MasFizetDijat)
                {
                    MasFizetDijatID = Convert.ToInt32(dr["AktMasFizetDijatID"]);
                }
                else { MasFizetDijatID = 0; }
                Income = Convert.ToDecimal(dr["AktIncome"]);
                // Only the two date columns are checked for DBNull; a missing start or end is
                // replaced by the fixed early or late fallback below, which leaves the period open
                // on that side.
                if (!DBNull.Value.Equals(dr["FizetoKezd"]))
                {
                    FizetoKezd = Convert.ToDateTime(dr["FizetoKezd"]);
                }
                else
                {
                    FizetoKezd = new DateTime(1900, 1, 1);
                }
                if (!DBNull.Value.Equals(dr["FizetoVege"]))
                {
                    FizetoVege = Convert.ToDateTime(dr["FizetoVege"]);
                }
                else
                {
                    FizetoVege = new DateTime(2100, 1, 1);
                }
                UgyfelID = Convert.ToInt32(dr["UgyfelID"]);
                sikeres = true;
            }
        }

        public HSNYTerDijParams(int ellat, SqlConnection con_)
        {
            con = con_;
            // With id 0 no query runs, and FizetoKezd, FizetoVege and UgyfelID are not set here.
            // They keep their default values, unlike the fallbacks Load_data uses.
            if (ellat == 0)
            {
                sikeres = false;
                SzemTerDij = 0;
                IngyenHSNY = false;
                MasFizetDijat = false;
                MasFizetDijatID = 0;
                Income = 0;
            }
            else
            {
                Load_data(ellat);
            }
        }

    }
}
