/*
 * Defines how CsGyJEgyebFeladatok rows are read and written. Init runs Set_InsertString, which
 * fills a fresh SzukitoInsertString with the query pieces, the insert column list, the table and
 * the ID key. Get_New_Row gives each new row ID 0.
 */
using System.Data;
using System.Text;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    // Az Egyéb feladatok (EsetnaploPluszFeladatok_Select/_Insert) adatai,
    // a CsGyJEgyebFeladatok tábla mezőivel, amelyeket az űrlap vezérlői (Field) mentenek.
    public class InsData_EsetnaploPluszFeladatok : OsInsFormDatas
    {
        public override void Set_InsertString()
        {
            SIS = new SzukitoInsertString();

            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ID,UgyfelID,SzolgVKp,Rontott,");
            // A correlated subquery looks up each row's UgyfelNev in UgyfelViewCsGyJ by UgyfelID,
            // and gives NULL when nothing matches.
            sb.Append("(SELECT U.UgyfelNev FROM UgyfelViewCsGyJ U WHERE U.UgyfelID = CsGyJEgyebFeladatok.UgyfelID) AS UgyfelNev");
            SIS.select_string = sb.ToString();
            SIS.from_string = " FROM CsGyJEgyebFeladatok";
            // This condition is true for every row, so on its own it filters nothing.
            SIS.where_string = "WHERE 1=1";
            SIS.orderby_string = "ORDER BY ID";

            // ID and the computed UgyfelNev are left out, so an insert writes only these three
            // columns.
            SIS.Insert_string = "UgyfelID,SzolgVKp,Rontott";
            SIS.table_string = "CsGyJEgyebFeladatok";
            SIS.ID_string = "ID";
        }

        public override void Get_New_Row(ref DataRow ujsor)
        {
            ujsor["ID"] = 0;
        }

        public override void Init()
        {
            Set_InsertString();
        }
    }
}
