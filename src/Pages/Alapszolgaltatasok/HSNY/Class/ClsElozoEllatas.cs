/*
 * Tells whether a client's most recently signed admission is still running after a given date. The
 * end date depends on the duration type: type 1 uses JogosultsagVege and any other type uses
 * Megsz_HatKelte. A NULL end date counts as still running, and VanFriss stays false when the
 * client has no admission.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    public class ClsElozoEllatas
    {
        bool _VanFriss;
        public bool VanFriss { get {return _VanFriss;} }
        public ClsElozoEllatas(DateTime miutan,int UgyfelID,SqlConnection con)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT TOP 1 JogosultsagVege, HSNYIdotartamID, Megsz_HatKelte,HSNYIdotartamID FROM HSNYFelvetel");
            // TOP 1 together with descending MegkotesDatuma keeps only the newest contract, so the
            // fill returns 0 or 1 rows.
            sb.AppendLine("WHERE UgyfelID=@myUgyfelID ORDER BY MegkotesDatuma DESC");
            var myCmd = con.CreateCommand();
            myCmd.CommandText = sb.ToString();
            myCmd.Parameters.Add("@myUgyfelID", SqlDbType.Int).Value = UgyfelID;
            SqlDataAdapter myAd = new SqlDataAdapter(myCmd);
            DataTable myTable = new DataTable();
            if (con.State != ConnectionState.Open) con.Open();
            int recno = myAd.Fill(myTable);
            con.Close();
            try
            {
                if (recno == 1)
                {
                    DateTime Vege;
                    DataRow Sor = myTable.Rows[0];
                    object VegeErtek;
                    if (Convert.ToInt32(Sor["HSNYIdotartamID"]) == 1)
                        VegeErtek = Sor["JogosultsagVege"];
                    else
                        VegeErtek = Sor["Megsz_HatKelte"];
                    if (VegeErtek == DBNull.Value)
                        _VanFriss = true;
                    else
                    {
                        Vege = Convert.ToDateTime(VegeErtek);
                        // The comparison is strict, so an end date equal to miutan does not count
                        // as current.
                        if (Vege > miutan)
                            _VanFriss = true;
                    }
                }

            }
            catch { }
        }
    }
}
