/*
 * Holds the insert-form setup for the CimTelepules table. Init calls Set_InsertString to build a
 * new SIS with six read columns, five insert columns, the table and the TelepulesID key.
 * Get_New_Row fills a row in place with defaults.
 */
using synoro.Class;

namespace synoro.Pages.Common.kodtarak
{
    /// <summary>
    /// Insert form data for Település (Settlement)
    /// </summary>
    public class CimTelepules_InsData : OsInsFormDatas
    {
        #region Metódusok
        public override void Set_InsertString()
        {
            SIS = new SzukitoInsertString();

            SIS.select_string = "SELECT TelepulesID,TelepulesNev,IrSzam,Kerulet,OrszagID,Aktiv";
            SIS.from_string = " FROM CimTelepules";
            SIS.where_string = " WHERE 1=1";
            SIS.orderby_string = "";
            SIS.Insert_string = "TelepulesNev,IrSzam,Kerulet,OrszagID,Aktiv";
            SIS.table_string = "CimTelepules";
            SIS.ID_string = "TelepulesID";
        }

        public override void Get_New_Row(ref System.Data.DataRow ujsor)
        {
            ujsor["TelepulesID"]    = 0;
            ujsor["TelepulesNev"]   = "";
            ujsor["IrSzam"]         = "";
            ujsor["Kerulet"]        = "";
            // OrszagID starts at 0, and IrSzam and Kerulet start as empty strings, so a new row
            // holds no null in these columns.
            ujsor["OrszagID"]       = 0;
            ujsor["Aktiv"]          = true;
        }

        public override void Init()
        {
            Set_InsertString();
        }
        #endregion
    }
}
