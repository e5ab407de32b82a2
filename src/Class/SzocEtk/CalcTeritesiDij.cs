/*
 * Computes the meal fee and two delivery fees. The inputs are the fee settings row, the kitchen's
 * unit cost and, when a method needs it, an income band chosen by household size. The constructor
 * does all the work. Callers check Error_Code first, because on a failure it stops early and
 * leaves fees at zero or only partly set.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace synoro.Class.SzocEtk
{
    /// <summary>
    /// Személyi térítési díj és szállítási díj az EtkezTerDijSzamMod beállítás, a főzőkonyha önköltsége és a
    /// jövedelem sávok (EtkezDijSavok) szerint. Error_Code: 1 TerDijSzamMod, 2 EtkezDijSavok, 3 Csalad, 4 Konyha, 5 Ismeretlen.
    /// </summary>
    public class CalcTeritesiDij
    {
        public byte Error_Code;
        public decimal TerDij;
        public decimal SzallDij;
        public decimal SzallDijSzun;

        public CalcTeritesiDij(int KonyhaID, bool Dietas, int UgyfelID, decimal Income, SqlConnection con)
        {
            try
            {
                // van is reused as the found flag for every RetriveOneRow call below.
                bool van = false;
                DataRow SzamMod = DataBaseFuncClass.RetriveOneRow("SELECT TerDijSzamMod,TerDijFixAr,TerDijFixFiz,SzallDijSzamMod,SzallDijFixAr,SzallDijSzunFixAr FROM EtkezTerDijSzamMod", ref van, con);
                if (!van) { Error_Code = 1; return; }
                int TerDijMod = Convert.ToInt32(SzamMod["TerDijSzamMod"]);
                int SzallDijMod = Convert.ToInt32(SzamMod["SzallDijSzamMod"]);

                DataRow Konyha = DataBaseFuncClass.RetriveOneRow(string.Format("SELECT okolts,dietokolts FROM EtkezFozoKonyha WHERE EtkFozoKonyhaID={0}", KonyhaID), ref van, con);
                if (!van) { Error_Code = 4; return; }
                decimal Onkoltseg = Convert.ToDecimal(Dietas ? Konyha["dietokolts"] : Konyha["okolts"]);

                DataRow Sav = null;
                // The band row is read only for meal method 3 or delivery method 2; otherwise Sav
                // stays null.
                if (TerDijMod == 3 || SzallDijMod == 2)
                {
                    int tagok;
                    try
                    {
                        // Counts the non-voided members of every household the client belongs to.
                        // A failure here is reported as 3 instead of the outer 5.
                        tagok = Convert.ToInt32(DataBaseFuncClass.RetriveOneCell(string.Format("SELECT COUNT(*) AS db FROM SzeTag WHERE rontott=0 AND HaztartasID IN (SELECT HaztartasID FROM SzeTag WHERE TagID={0} AND rontott=0)", UgyfelID), "db", con));
                    }
                    catch { Error_Code = 3; return; }
                    // Invariant culture keeps a decimal point in Income so SQL parses it as a
                    // number. More than one member selects the csalados=1 bands. Example: Income
                    // 85000.5 with 3 members gives 'csalados=1 AND 85000.5 BETWEEN MinLove AND
                    // MaxLove'.
                    Sav = DataBaseFuncClass.RetriveOneRow(string.Format(System.Globalization.CultureInfo.InvariantCulture, "SELECT TerDij,SzallDij,SzallDijSzun FROM EtkezDijSavok WHERE csalados={0} AND {1} BETWEEN MinLove AND MaxLove", tagok > 1 ? 1 : 0, Income), ref van, con);
                    if (!van) { Error_Code = 2; return; }
                }

                switch (TerDijMod)
                {
                    case 1: TerDij = Convert.ToDecimal(SzamMod["TerDijFixAr"]); break;
                    // Takes a percentage of the unit cost, rounded to even by Math.Round. Example:
                    // cost 1250 at 30 gives 375, and cost 1255 at 30 gives 376.5, which rounds to
                    // 376.
                    case 2: TerDij = Math.Round(Onkoltseg * Convert.ToDecimal(SzamMod["TerDijFixFiz"]) / 100); break;
                    case 3: TerDij = Convert.ToDecimal(Sav["TerDij"]); break;
                    // An unknown method gets code 1, the same code as a missing settings row.
                    default: Error_Code = 1; return;
                }
                // Any delivery method other than 1 takes both delivery fees from the band row.
                if (SzallDijMod == 1)
                {
                    SzallDij = Convert.ToDecimal(SzamMod["SzallDijFixAr"]);
                    SzallDijSzun = Convert.ToDecimal(SzamMod["SzallDijSzunFixAr"]);
                }
                else
                {
                    SzallDij = Convert.ToDecimal(Sav["SzallDij"]);
                    SzallDijSzun = Convert.ToDecimal(Sav["SzallDijSzun"]);
                }
            }
            catch
            {
                // Any other exception, such as Convert meeting a NULL column, ends with code 5.
                Error_Code = 5;
            }
        }
    }
}
