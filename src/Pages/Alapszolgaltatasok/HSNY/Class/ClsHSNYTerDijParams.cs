/*
 * Reads the fee settings of one HSNYFelvetel record, addressed by its ID, into public properties
 * and reports in sikeres whether a row was found. The constructor either fills zero defaults for
 * ID 0 without touching the database or runs Load_data over the connection it was given.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    public class ClsHSNYTerDijParams
    {
        private SqlConnection con;

        public Boolean sikeres { get; set; }
        public decimal SzemTerDij { get; set; }
        public bool IngyenHSNY { get; set; }
        public bool MasFizetDijat { get; set; }
        public int MasFizetDijatID { get; set; }
        public int UgyfelID { get; set; }
        public decimal Income { get; set; }
        public DateTime FizetoKezd { get; set; }
        public DateTime FizetoVege { get; set; }

        /// <summary>
        /// Fills the properties from the row whose HSNYFelvetelID equals ellat. Van is passed by
        /// reference to RetriveOneRow and tested afterwards, and only when it is true are the
        /// properties set; otherwise they keep their defaults and sikeres stays false.
        /// </summary>
        private void Load_data(int ellat)
        {
            Boolean Van = false;
            sikeres = false;
            System.Text.StringBuilder Sbuild = new System.Text.StringBuilder();
            Sbuild.Append("SELECT AktIncome,AktSzemTerDij,AktIngyenHSNY,AktMasFizetDijat,AktMasFizetDijatID,");
            Sbuild.Append(String.Format("FizetoKezd,FizetoVege,UgyfelID FROM HSNYFelvetel WHERE HSNYFelvetelID={0}",ellat));
            DataRow DRTerDij = synoro.Class.DataBaseFuncClass.RetriveOneRow(Sbuild.ToString(), ref Van, con);
            if (Van)
            {
                IngyenHSNY = Convert.ToBoolean(DRTerDij["AktIngyenHSNY"]);
                SzemTerDij = Convert.ToDecimal(DRTerDij["AktSzemTerDij"]);
                MasFizetDijat = Convert.ToBoolean(DRTerDij["AktMasFizetDijat"]);
                // The payer ID column is read only when the other-payer flag is set, so its value
                // is ignored otherwise and the property is forced to 0.
                if (MasFizetDijat)
                {
                    MasFizetDijatID = Convert.ToInt32(DRTerDij["AktMasFizetDijatID"]);
                }
                else
                {
                    MasFizetDijatID = 0;
                }
                Income = Convert.ToDecimal(DRTerDij["AktIncome"]);
                // Missing payer dates become a fixed early start in 1900 and a fixed far end in
                // 2100, so a record with no end date gives an interval that contains any later
                // date a caller compares against it.
                if (!System.DBNull.Value.Equals(DRTerDij["FizetoKezd"]))
                {
                    FizetoKezd = Convert.ToDateTime(DRTerDij["FizetoKezd"]);
                }
                else
                {
                    FizetoKezd = new DateTime(1900, 1, 1);
                }
                if (!System.DBNull.Value.Equals(DRTerDij["FizetoVege"]))
                {
                    FizetoVege = Convert.ToDateTime(DRTerDij["FizetoVege"]);
                }
                else
                {
                    FizetoVege = new DateTime(2100,1,1);
                }
                UgyfelID = Convert.ToInt32(DRTerDij["UgyfelID"]);
                sikeres = true;
            }
        }

        public ClsHSNYTerDijParams(int ellat, SqlConnection con_)
        {
            con = con_;
            // ID 0 skips the query: sikeres is false and the fee fields are zeroed, while
            // FizetoKezd, FizetoVege and UgyfelID keep their type defaults.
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
