using System.Data.SqlClient;

namespace synoro.Class
{
    /// <summary>
    /// Ügyfél törölhetőségének vizsgálata (CsGyJUgyfel törlés gombja): esetnaplóban vagy forgalmi naplóban szereplő ügyfél nem törölhető,
    /// különben az ügyfél saját altábláinak sorai törlődnek, a fő rekordot a hívó törli.
    /// </summary>
    public class Torolheto
    {
        public string ErrorMessage = "";

        public bool Del_Ugyfel(int UgyfelID, SqlConnection con)
        {
            if (DataBaseFuncClass.NumOfOccurence("CsGyJEsetnaplo", "UgyfelID = " + UgyfelID, con) > 0
                || DataBaseFuncClass.NumOfOccurence("CsGyJForgNaplo", "UgyfelId = " + UgyfelID, con) > 0)
            {
                ErrorMessage = "Az ügyfél nem törölhető, mert szerepel az esetnaplóban vagy a forgalmi naplóban!";
                return false;
            }
            string sql = "";
            foreach (string tabla in new string[] { "SzeUgyfelCim", "SzeUgyfelHHH", "CsGyJEgeszsAll", "CsGyJUgyfelMunkahelyAdat", "SzulokGyamVagyonkez", "SzeCsaladTag" })
                sql += "DELETE FROM " + tabla + " WHERE UgyfelID = " + UgyfelID + ";";
            DataBaseFuncClass.ExecSQL(sql, con);
            return true;
        }
    }
}
