/*
 * Holds the insert-form setup for the CimOrszag table. Init calls Set_InsertString, which builds a
 * new SIS naming the columns to read, the columns to insert, the table and the OrszagID key.
 * Get_New_Row sets a new row's defaults in place.
 */
using synoro.Class;

namespace synoro.Pages.Common.kodtarak
{
    /// <summary>
    /// Insert form data for Ország (Country)
    /// </summary>
    public class CimOrszag_InsData : OsInsFormDatas
    {
        #region Metódusok
        public override void Set_InsertString()
        {
            SIS = new SzukitoInsertString();

            SIS.select_string = "SELECT OrszagID,OrszagNev,Aktiv ";
            SIS.from_string = "FROM CimOrszag";
            SIS.where_string = "WHERE 1=1";
            SIS.orderby_string = "";
            // OrszagID is not among the insert columns.
            SIS.Insert_string = "OrszagNev,Aktiv";
            SIS.table_string = "CimOrszag";
            SIS.ID_string = "OrszagID";
        }

        public override void Get_New_Row(ref System.Data.DataRow ujsor)
        {
            ujsor["OrszagID"]   = 0;
            ujsor["OrszagNev"]  = "";
            ujsor["Aktiv"]      = true;
        }

        public override void Init()
        {
            Set_InsertString();
        }
        #endregion
    }
}
