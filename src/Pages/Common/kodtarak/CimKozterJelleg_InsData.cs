/*
 * Holds the insert-form setup for the CimKozterJellege table. Init calls Set_InsertString, which
 * replaces SIS with the select, from, where, insert-column, table and key strings. Get_New_Row
 * fills a row in place with defaults.
 */
using synoro.Class;

namespace synoro.Pages.Common.kodtarak
{
    /// <summary>
    /// Insert form data for Közterület jellege (Street type)
    /// </summary>
    public class CimKozterJelleg_InsData : OsInsFormDatas
    {
        #region Metódusok
        public override void Set_InsertString()
        {
            SIS = new SzukitoInsertString();

            SIS.select_string = "SELECT KozJellegID,Megnevezes,Aktiv ";
            SIS.from_string = "FROM CimKozterJellege";
            SIS.where_string = "WHERE 1=1";
            SIS.orderby_string = "";
            // KozJellegID is left out of the insert columns and is named only in ID_string.
            SIS.Insert_string = "Megnevezes,Aktiv";
            SIS.table_string = "CimKozterJellege";
            SIS.ID_string = "KozJellegID";
        }

        public override void Get_New_Row(ref System.Data.DataRow ujsor)
        {
            ujsor["KozJellegID"] = 0;
            ujsor["Megnevezes"] = "";
            ujsor["Aktiv"] = true;
        }

        public override void Init()
        {
            Set_InsertString();
        }
        #endregion
    }
}
