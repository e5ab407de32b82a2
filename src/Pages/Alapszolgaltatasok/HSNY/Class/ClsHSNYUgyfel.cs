/*
 * Loads one client's personal and contact data by UgyfelID, joined with the address view
 * EtkUgyfelCimMind, and exposes the fields as read-only strings.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    public class ClsHSNYUgyfel : synoro.Class.ClsTableBase
    {

        public string UgyfelNev { get; private set; }

        public string AnyjaNeve { get; private set; }

        public string SzulIdo { get; private set; }
        public string SzulHelyNev { get; private set; }

        public string UgyfelCim { get; private set; }

        public string Telefon { get; private set; }

        public string Mobil { get; private set; }

        public string EMail { get; private set; }

        /// <summary>
        /// Only the first returned row is read. With no matching client Rows[0] throws, and with
        /// several address rows for a client the one taken depends on the order they come back in.
        /// ToString turns a DBNull column into an empty string, so missing values read as "". The
        /// left join keeps a client without an address, with UgyfelCim empty.
        /// </summary>
        public ClsHSNYUgyfel(int _UgyfelID, SqlConnection _con)
            : base(_con)
        {
            System.Text.StringBuilder Sbuild = new System.Text.StringBuilder();
            Sbuild.Append("SELECT EUA.UgyfelID,UgyfelNev,AnyjaNeve,SzulIdo,SzulHelyNev,UCM.UgyfelCim,Telefon,Mobil,EMail");
            Sbuild.Append(" FROM HSNYUgyfelAdatok EUA");
            Sbuild.Append(" LEFT OUTER JOIN EtkUgyfelCimMind AS UCM ON UCM.UgyfelID = EUA.UgyfelID");
            Sbuild.Append(String.Format(" WHERE EUA.UgyfelID={0} ORDER BY UgyfelID", _UgyfelID));

            SqlCommand SelectCommand = con.CreateCommand();
            SelectCommand.CommandText = Sbuild.ToString();
            SDAdataAdapter = new SqlDataAdapter(SelectCommand);
            DTdataTable = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            SDAdataAdapter.Fill(DTdataTable);
            con.Close();
            DataRow DRuj = DTdataTable.Rows[0];
            UgyfelNev = DRuj["UgyfelNev"].ToString();
            AnyjaNeve = DRuj["AnyjaNeve"].ToString();
            SzulIdo = DRuj["SzulIdo"].ToString();
            SzulHelyNev = DRuj["SzulHelyNev"].ToString();
            UgyfelCim = DRuj["UgyfelCim"].ToString();
            Telefon = DRuj["Telefon"].ToString();
            Mobil = DRuj["Mobil"].ToString();
            EMail = DRuj["EMail"].ToString();
        }
    }
}
