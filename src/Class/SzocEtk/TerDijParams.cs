/*
 * Reads the current fee fields of one meal service record into typed fields inside the
 * constructor. sikeres is false when the row is missing, and then every other field keeps its
 * default value.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace synoro.Class.SzocEtk
{
    /// <summary>
    /// Egy étkeztetés (EtkezFelvetel) aktuális térítési díj adatai a havi feladáshoz (Akt* mezők).
    /// A díjak egész forintok: a havi feladás SQL szövegébe írja őket.
    /// </summary>
    public class TerDijParams
    {
        public bool sikeres;
        public decimal Income;
        public bool IngyenKaja;
        public int SzemTerDij;
        public bool IngyenSzall;
        public int SzallDij;
        public int SzallDijSzab;
        public bool MasFizetDijat;
        public int MasFizetDijatID;
        public DateTime FizetoKezd;

        public TerDijParams(int EtkFelvetelID, SqlConnection con)
        {
            // sikeres is passed by ref, so the lookup's found flag lands directly in the field.
            DataRow sor = DataBaseFuncClass.RetriveOneRow(string.Format("SELECT AktIncome,AktIngyenKaja,AktSzemTerDij,AktIngyenSzall,AktSzallDij,AktSzallDijSzab,AktMasFizetDijat,AktMasFizetDijatID,FizetoKezd FROM EtkezFelvetel WHERE EtkFelvetelID={0}", EtkFelvetelID), ref sikeres, con);
            if (!sikeres)
                return;
            // Each NULL becomes a neutral value: 0 for amounts and IDs, false for flags.
            Income = sor["AktIncome"] == DBNull.Value ? 0 : Convert.ToDecimal(sor["AktIncome"]);
            IngyenKaja = sor["AktIngyenKaja"] != DBNull.Value && Convert.ToBoolean(sor["AktIngyenKaja"]);
            // Convert.ToInt32 rounds a fractional value to the nearest even integer, e.g. 150.5
            // becomes 150 and 151.5 becomes 152.
            SzemTerDij = sor["AktSzemTerDij"] == DBNull.Value ? 0 : Convert.ToInt32(sor["AktSzemTerDij"]);
            IngyenSzall = sor["AktIngyenSzall"] != DBNull.Value && Convert.ToBoolean(sor["AktIngyenSzall"]);
            SzallDij = sor["AktSzallDij"] == DBNull.Value ? 0 : Convert.ToInt32(sor["AktSzallDij"]);
            SzallDijSzab = sor["AktSzallDijSzab"] == DBNull.Value ? 0 : Convert.ToInt32(sor["AktSzallDijSzab"]);
            MasFizetDijat = sor["AktMasFizetDijat"] != DBNull.Value && Convert.ToBoolean(sor["AktMasFizetDijat"]);
            MasFizetDijatID = sor["AktMasFizetDijatID"] == DBNull.Value ? 0 : Convert.ToInt32(sor["AktMasFizetDijatID"]);
            // A missing start date becomes DateTime.MinValue, so callers compare against that
            // instead of a null.
            FizetoKezd = sor["FizetoKezd"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(sor["FizetoKezd"]);
        }
    }
}
