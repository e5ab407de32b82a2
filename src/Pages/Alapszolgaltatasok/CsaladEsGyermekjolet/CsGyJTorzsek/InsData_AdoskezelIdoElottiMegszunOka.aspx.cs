/*
 * Sets up the query parts, the written columns and the key that the insert form uses for one
 * early-termination-reason record. It also gives a new row its defaults. Init just rebuilds SIS,
 * so calling it twice is harmless.
 */
using System.Data;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public class InsData_AdoskezelIdoElottiMegszunOka : synoro.Class.OsInsFormDatas
    {
        public override void Set_InsertString()
        {
            SIS = new synoro.Class.SzukitoInsertString();
            SIS.select_string = "SELECT MegszunOkId,Megnevezes,Aktiv";
            SIS.from_string = "FROM CsGyJAdosKezelIdoElottMegszunOka";
            SIS.where_string = "WHERE 1=1";
            SIS.orderby_string = "";
            // Only Megnevezes and Aktiv are written; the key MegszunOkId is named by ID_string
            // instead.
            SIS.Insert_string = "Megnevezes,Aktiv";
            SIS.table_string = "CsGyJAdosKezelIdoElottMegszunOka";
            SIS.ID_string = "MegszunOkId";
        }

        public override void Get_New_Row(ref DataRow ujsor)
        {
            ujsor["MegszunOkId"] = 0;
            ujsor["Megnevezes"] = "";
            // A new reason starts with ID 0, an empty name and active status.
            ujsor["Aktiv"] = true;
        }

        public override void Init()
        {
            Set_InsertString();
        }
    }
}
