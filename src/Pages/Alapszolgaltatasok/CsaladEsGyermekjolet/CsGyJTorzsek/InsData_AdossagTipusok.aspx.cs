/*
 * Gives the insert form the query parts, written columns and key for one debt-type record, and
 * fills a new row's defaults. Init just rebuilds SIS, so repeated calls change nothing.
 */
using System.Data;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public class InsData_AdossagTipusok : synoro.Class.OsInsFormDatas
    {
        public override void Set_InsertString()
        {
            SIS = new synoro.Class.SzukitoInsertString();
            SIS.select_string = "SELECT AdossagID,Megnevezes,Aktiv";
            SIS.from_string = "FROM CsGyJAdossagTipusok";
            SIS.where_string = "WHERE 1=1";
            SIS.orderby_string = "";
            // AdossagID is kept out of the written columns and named as the key below.
            SIS.Insert_string = "Megnevezes,Aktiv";
            SIS.table_string = "CsGyJAdossagTipusok";
            SIS.ID_string = "AdossagID";
        }

        public override void Get_New_Row(ref DataRow ujsor)
        {
            ujsor["AdossagID"] = 0;
            ujsor["Megnevezes"] = "";
            // New debt types start with ID 0, an empty name and active status.
            ujsor["Aktiv"] = true;
        }

        public override void Init()
        {
            Set_InsertString();
        }
    }
}
