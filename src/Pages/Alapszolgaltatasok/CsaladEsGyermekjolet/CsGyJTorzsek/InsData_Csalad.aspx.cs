/*
 * Gives the insert form the query parts, written columns and key for one family housing record in
 * SzeCsalad, and fills every selected column of a new row. Init only rebuilds SIS. Unlike the type
 * tables, the key here is FakeID rather than CsaladID, and FakeID also appears among the written
 * columns.
 */
using System.Data;
using System.Text;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public class InsData_Csalad : synoro.Class.OsInsFormDatas
    {
        public override void Set_InsertString()
        {
            SIS = new synoro.Class.SzukitoInsertString();
            StringBuilder bs = new StringBuilder();
            // The first chunk ends with a comma. Without it, the two appends would fuse into
            // "EgyebLakasJellegeLakHasznJogcimeID".
            bs.Append("SELECT CsaladID,FakeID,CsaladiOsszID,SzobakSzama,Alapterulet,LakasJellegeID,EgyebLakasJellege,");
            bs.Append("LakHasznJogcimeID,EgyebLakHasznJogcime,LakKomfortID");
            SIS.select_string = bs.ToString();
            SIS.from_string = "FROM SzeCsalad";
            SIS.where_string = "WHERE 1=1";
            SIS.orderby_string = "ORDER BY TitulusNelkuliNev";
            // Nine columns are written, FakeID included; CsaladID is selected but not written.
            SIS.Insert_string = "FakeID,CsaladiOsszID,SzobakSzama,Alapterulet,LakasJellegeID,EgyebLakasJellege,LakHasznJogcimeID,EgyebLakHasznJogcime,LakKomfortID";
            SIS.table_string = "SzeCsalad";
            SIS.ID_string = "FakeID";
        }

        public override void Get_New_Row(ref DataRow ujsor)
        {
            ujsor["CsaladID"] = 0;
            ujsor["FakeID"] = 0;
            ujsor["CsaladiOsszID"] = 0;
            ujsor["SzobakSzama"] = 0;
            ujsor["Alapterulet"] = 0;
            ujsor["LakasJellegeID"] = 0;
            ujsor["EgyebLakasJellege"] = "";
            ujsor["LakHasznJogcimeID"] = 0;
            ujsor["EgyebLakHasznJogcime"] = "";
            ujsor["LakKomfortID"] = 0;
        }

        public override void Init()
        {
            Set_InsertString();
        }
    }
}
