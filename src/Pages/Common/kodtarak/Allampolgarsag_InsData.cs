/*
 * Builds the insert setup for the SzeAllampolgarsag table. Init calls Set_InsertString, which
 * fills SIS with the query, insert-column, table and ID strings. Get_New_Row seeds a new DataRow
 * with ID 0, an empty Megnevezes and Aktiv true.
 */
using System.Web;
using synoro.Class;
using System.Data;


namespace synoro.Pages.Common.kodtarak
{
    public class Allampolgarsag_InsData : OsInsFormDatas
    {
        //INSERTSTRING
        public override void Set_InsertString()
        {
            SIS = new SzukitoInsertString();
            SIS.select_string = "SELECT ID,Megnevezes,Aktiv " ;
            SIS.from_string = "FROM SzeAllampolgarsag" ;
            // 1=1 is always true, so every row matches and further conditions can follow with AND.
            SIS.where_string = "WHERE 1=1" ;
            SIS.orderby_string = "" ;
            SIS.Insert_string = "Megnevezes,Aktiv" ;
            SIS.table_string = "SzeAllampolgarsag" ;
            SIS.ID_string = "ID" ;
        }

        //NEWROW
        public override void Get_New_Row(ref DataRow ujsor)
        {
            ujsor["ID"] = 0;
            ujsor["Megnevezes"] = "";
            ujsor["Aktiv"] = true;
        }
        
        //INIT
        public override void Init()
        {
            Set_InsertString();
        }
    }
}
