/*
 * Holds the insert-form setup for the SzeSzakkepzettseg table. Init calls Set_InsertString, which
 * builds a new SIS with the read columns, the Megnevezes and Aktiv insert columns, the table and a
 * key column named ID. Get_New_Row gives a row passed by reference its defaults.
 */
using synoro.Class;

namespace synoro.Pages.Common.kodtarak
{
    /// <summary>
    /// Insert form data for Szakképzettség (Qualification)
    /// </summary>
    public class Szakkepzettseg_InsData : OsInsFormDatas
    {
        #region Metódusok
        public override void Set_InsertString()
        {
            SIS = new SzukitoInsertString();

            SIS.select_string = "SELECT ID,Megnevezes,Aktiv ";
            SIS.from_string = "FROM SzeSzakkepzettseg";
            SIS.where_string = "WHERE 1=1";
            SIS.orderby_string = "";
            SIS.Insert_string = "Megnevezes,Aktiv";
            SIS.table_string = "SzeSzakkepzettseg";
            SIS.ID_string = "ID";
        }

        public override void Get_New_Row(ref System.Data.DataRow ujsor)
        {
            ujsor["ID"] = 0;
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
