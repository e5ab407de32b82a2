/*
 * Works out a client's personal care fee (SzemTerDij) during construction. It reads the fee
 * calculation mode and, depending on the mode, sets a fixed amount or, for the other modes, checks
 * whether the client lives with other family members and looks up the income band fee for that
 * case. Failures are caught, not thrown, and are reported through Error_Code, whose nonzero values
 * follow the HibaKodok order. Callers must check Error_Code before they trust SzemTerDij.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    public class ClsCalcTeritesiDij
    {
        /// <summary>
        /// These values match the numbers written to Error_Code: Hibatlan is 0, HSNYTerDijSzamMod
        /// 1, EtkezDijSavok 2, Csalad 3 and Ismeretlen 4.
        /// </summary>
        public enum HibaKodok:byte { Hibatlan,HSNYTerDijSzamMod,EtkezDijSavok,Csalad,Ismeretlen }
        SqlConnection con { get; set; }
        public byte Error_Code { get; set; }
        /// <summary>
        /// Only get_csalad sets this flag, and it is passed to the income band lookup, so the band
        /// table depends on the household type.
        /// </summary>
        bool csalados { get; set; }
        public ClsHSNYTerDijSzamMod myClsHSNYTerDijSzamMod;
        public decimal SzemTerDij { get; set; }

        /// <summary>
        /// Sets csalados to true only when the client's family has more than one member flagged as
        /// living together. A client who is the only such member stays single.
        /// </summary>
        void get_csalad(int UgyfelID)
        {
            try
            {
                var myCsaldCmd = con.CreateCommand();
                myCsaldCmd.CommandText = "SELECT ISNULL(CsaladID,0) FROM HSNYCsaladTag WHERE CsaladdalEgyuttEl=1 AND UgyfelID=@myUgyfelID";
                myCsaldCmd.Parameters.Add("@myUgyfelID", SqlDbType.Int).Value = UgyfelID;
                if (!con.State.Equals(ConnectionState.Open)) con.Open();
                // When no row matches, ExecuteScalar returns null and Convert.ToInt32 turns it
                // into 0, so the member count query is skipped.
                int csaladid = Convert.ToInt32(myCsaldCmd.ExecuteScalar());
                if(csaladid>0)
                {
                    var myCount = con.CreateCommand();
                    myCount.CommandText = "SELECT COUNT(*) FROM HSNYCsaladTag WHERE CsaladdalEgyuttEl=1 AND CsaladID=@myCsaladID";
                    myCount.Parameters.Add("@myCsaladID", SqlDbType.Int).Value = csaladid;
                    if (!con.State.Equals(ConnectionState.Open)) con.Open();
                    int csaladberitva = Convert.ToInt32(myCount.ExecuteScalar());
                    if(csaladberitva>1)
                        csalados=true;
                }
                con.Close();
            }
            catch
            {
                // A failure here blocks the band lookup in the constructor, because that lookup
                // runs only while Error_Code is still 0.
                Error_Code = 3;
            }
        }
        void get_EtkezDijSavok(decimal jovedelem, bool szazalek)
        {
            try
            {
                var myDijCmd = con.CreateCommand();
                if (szazalek)
                    myDijCmd.CommandText = "SELECT TerDijSzazalek";
                else
                    myDijCmd.CommandText = "SELECT TerDij";
                myDijCmd.CommandText += " FROM HSNYJovSavok";
                myDijCmd.CommandText += " WHERE csalados=@mycsalados AND @myjovedelem BETWEEN MinLove AND MaxLove";
                myDijCmd.Parameters.Add("@mycsalados", SqlDbType.Bit).Value = csalados;
                myDijCmd.Parameters.AddWithValue("@myjovedelem", jovedelem);
                if (!con.State.Equals(ConnectionState.Open)) con.Open();
                SzemTerDij = Convert.ToDecimal(myDijCmd.ExecuteScalar());
                con.Close();
            }
            catch
            {
                Error_Code = 2;
            }
        }
        public ClsCalcTeritesiDij(decimal jovedelem,int UgyfelID,SqlConnection con_)
        {
            con = con_;
            Error_Code = 0;
            csalados = false;
            SzemTerDij = 0;
            try
            {
                myClsHSNYTerDijSzamMod = new ClsHSNYTerDijSzamMod(con, false);
            }
            catch(Exception)
            {
                Error_Code = 1;
                // Without the mode object the switch below cannot run, so construction stops with
                // SzemTerDij still 0.
                return;
            }
            try
            {
                // Modes 0 and 6 charge nothing and mode 1 takes the flat institutional fee. Every
                // other mode is income based and goes through the family check.
                switch (myClsHSNYTerDijSzamMod.SzamolasModja)
                {
                    case 0:
                        SzemTerDij = 0;
                        break;
                    case 1:
                        SzemTerDij = myClsHSNYTerDijSzamMod.IntezmenyiTerDij;
                        break;
                    case 6:
                        SzemTerDij = 0;
                        break;
                    default:
                        get_csalad(UgyfelID);
                        if (Error_Code == 0)
                        {
                            ClsHSNYJovSavok myHSNYJovSavok = new ClsHSNYJovSavok(con,csalados,false);
                            SzemTerDij = myHSNYJovSavok.Get_SzemTerDij(jovedelem);
                            // A value of -1 from Get_SzemTerDij means no band covered the income.
                            // The fee is reset to 0 so that SzemTerDij is not negative, and code 2
                            // reports the miss.
                            if (SzemTerDij == -1)
                            {
                                SzemTerDij = 0;
                                Error_Code = 2;
                            }
                        }
                        break;
                }
            }
            catch
            {
                Error_Code = 4;
            }
        }
    }
}
