/*
 * Describes the table, columns and key the insert form uses for a donation-type record, and fills
 * a new row with defaults. Init only rebuilds SIS, so repeated calls give identical settings.
 */
using System.Data;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public class InsData_AdomanyTipusok : synoro.Class.OsInsFormDatas
    {
        public override void Set_InsertString()
        {
            SIS = new synoro.Class.SzukitoInsertString();
            SIS.select_string = "SELECT AdomanyID,Megnevezes,Aktiv";
            SIS.from_string = "FROM AdomanyTipusok";
            SIS.where_string = "WHERE 1=1";
            SIS.orderby_string = "";
            // The ID column AdomanyID is left out of the written columns and named separately as
            // the key.
            SIS.Insert_string = "Megnevezes,Aktiv";
            SIS.table_string = "AdomanyTipusok";
            SIS.ID_string = "AdomanyID";
        }

        public override void Get_New_Row(ref DataRow ujsor)
        {
            ujsor["AdomanyID"] = 0;
            ujsor["Megnevezes"] = "";
            // New rows start with ID 0, an empty name and Aktiv true.
            ujsor["Aktiv"] = true;
        }

        public override void Init()
        {
            Set_InsertString();
        }
    }
}
