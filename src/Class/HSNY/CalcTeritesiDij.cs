/*
 * Works out a person's fee (SzemTerDij) inside the constructor from database settings.
 * get_TerDijSzamMod first reads the calculation mode and the fixed fee. Mode 1 takes the fixed
 * fee; mode 2 reads the client's family flag and then the fee of the income band that matches that
 * flag. Each helper opens the shared connection if it is not open and closes it after its query.
 */
using System;
using System.Web;
using System.Data.SqlClient;
using System.Data;

namespace synoro.Class.HSNY
{
    public class CalcTeritesiDij
    {
        SqlConnection con;

        /// <summary>
        /// Error_Code holds one of these values; a later failure overwrites an earlier one, so only
        /// the last code remains.
        /// </summary>
        public enum HibaKodok : byte { 
            Hibatlan=0,
            HSNYTerDijSzamMod = 1,
            EtkezDijSavok = 2, 
            Csalad = 3,
            Ismeretlen=4
        };
        public byte Error_Code;

        int SzamolasModja;
        decimal IntezmenyiTerDij, FixDij;
        bool csalados;
        public decimal SzemTerDij;

        /// <summary>
        /// Reads only the first row of the settings table; if the table is empty the fields keep
        /// their defaults, SzamolasModja stays 0 and no fee is set.
        /// </summary>
        private void get_TerDijSzamMod() {
            SqlCommand com = con.CreateCommand();
            com.CommandText = "SELECT SzamolasModja,IntezmenyiTerDij,FixDij FROM HSNYTerDijSzamMod";
            if (!con.State.Equals(ConnectionState.Open)) { con.Open(); }
            SqlDataReader rdr = com.ExecuteReader();
            if (rdr.HasRows) {
                rdr.Read();
                SzamolasModja = rdr.GetInt32(0);
                IntezmenyiTerDij = rdr.GetDecimal(1);
                FixDij = rdr.GetDecimal(2);
            }
            rdr.Close();
            con.Close();
        }

        private void get_csalad(int UgyfelID) {
            try {
                SqlCommand com = con.CreateCommand();
                com.CommandText = "SELECT ISNULL(csalados,0) FROM SzeUgyfel WHERE UgyfelID=@UgyfelID";
                com.Parameters.AddWithValue("@UgyfelID", UgyfelID);
                if (!con.State.Equals(ConnectionState.Open)) { con.Open(); }
                // If no client row exists, ExecuteScalar returns null, the cast throws, and the
                // catch sets Csalad while csalados stays false.
                csalados = (bool)com.ExecuteScalar();
                con.Close();
            }
            catch {
                Error_Code = (byte)HibaKodok.Csalad;
            }
        }

        private void get_EtkezDijSavok(decimal jovedelem) {
            try {
                SqlCommand com = con.CreateCommand();
                com.CommandText = "SELECT TerDij FROM HSNYJovSavok";
                // BETWEEN includes both ends; if bands overlap, ExecuteScalar takes the first row
                // returned. Example: an income of 50000 with a band of MinLove 40000 and MaxLove
                // 60000 gives that band's TerDij.
                com.CommandText += " WHERE csalados=@csalados AND @jovedelem BETWEEN MinLove AND MaxLove";
                com.Parameters.AddWithValue("@csalados", csalados ? 1 : 0);
                com.Parameters.AddWithValue("@jovedelem", jovedelem);
                if (!con.State.Equals(ConnectionState.Open)) { con.Open(); }
                // With no matching band ExecuteScalar returns null, which Convert.ToDecimal turns
                // into 0 without setting an error; a DBNull TerDij throws and sets EtkezDijSavok.
                SzemTerDij = Convert.ToDecimal(com.ExecuteScalar());
                con.Close();
            }
            catch {
                Error_Code = (byte)HibaKodok.EtkezDijSavok;
            }
        }

        public CalcTeritesiDij(decimal jovedelem, int UgyfelID, SqlConnection con_)
        {
            con = con_;
            get_TerDijSzamMod();
            if (Error_Code != (byte)HibaKodok.Hibatlan)
                return;

            // Any mode other than 1 or 2 leaves SzemTerDij at its default of 0.
            switch (SzamolasModja)
            {
                case 1: SzemTerDij = FixDij; break;
                case 2:
                    get_csalad(UgyfelID);
                    // Runs even if get_csalad failed, and then uses csalados as false.
                    get_EtkezDijSavok(jovedelem);
                    break;
            } 
        }

    }
}
