/*
 * Holds the insert-form setup for the CimKozterulet table. Init runs Set_InsertString to build a
 * new SIS with the query, insert-column, table and key strings. Get_New_Row fills a passed-in row
 * with defaults for a new record.
 */
using synoro.Class;

namespace synoro.Pages.Common.kodtarak
{
    /// <summary>
    /// Insert form data for Közterület (Street)
    /// </summary>
    public class CimKozter_InsData : OsInsFormDatas
    {
        #region Metódusok
        public override void Set_InsertString()
        {
            SIS = new SzukitoInsertString();

            SIS.select_string = "SELECT KozteruletID,KozteruletNev,Aktiv";
            SIS.from_string = "FROM CimKozterulet";
            SIS.where_string = "WHERE 1=1";
            SIS.orderby_string = "";
            SIS.Insert_string = "KozteruletNev,Aktiv";
            SIS.table_string = "CimKozterulet";
            SIS.ID_string = "KozteruletID";
        }

        public override void Get_New_Row(ref System.Data.DataRow ujsor)
        {
            // KozteruletID starts at 0, the name empty and Aktiv true, so each of the three
            // columns gets a non-null value.
            ujsor["KozteruletID"]   = 0;
            ujsor["KozteruletNev"]  = "";
            ujsor["Aktiv"]          = true;
        }

        public override void Init()
        {
            Set_InsertString();
        }
        #endregion
    }
}
