/*
 * Holds the insert-form setup for the SzeSzulTelepules table. Init calls Set_InsertString, which
 * builds a new SIS with the read columns, the TelepulesNev, Kerulet and Aktiv insert columns, the
 * table and the TelepulesID key. Get_New_Row fills a passed-in row with defaults.
 */
using synoro.Class;

namespace synoro.Pages.Common.kodtarak
{
    /// <summary>
    /// Insert form data for Születési település (Birthplace)
    /// </summary>
    public class SzulTelepules_InsData : OsInsFormDatas
    {
        #region Metódusok
        public override void Set_InsertString()
        {
            SIS = new SzukitoInsertString();

            SIS.select_string = "SELECT TelepulesID,TelepulesNev,Kerulet,Aktiv ";
            SIS.from_string = "FROM SzeSzulTelepules";
            SIS.where_string = "WHERE 1=1";
            SIS.orderby_string = "";
            SIS.Insert_string = "TelepulesNev,Kerulet,Aktiv";
            SIS.table_string = "SzeSzulTelepules";
            SIS.ID_string = "TelepulesID";
        }

        public override void Get_New_Row(ref System.Data.DataRow ujsor)
        {
            ujsor["TelepulesID"]    = 0;
            ujsor["TelepulesNev"]   = "";
            // Kerulet starts as an empty string, not null.
            ujsor["Kerulet"]        = "";
            ujsor["Aktiv"]          = true;
        }

        public override void Init()
        {
            Set_InsertString();
        }
        #endregion
    }
}
