/*
 * Describes to the insert form control how to read and write one rejection reason in
 * EtkezElutindok. Init only builds the select and insert strings. A blank record starts with empty
 * text and active status.
 */
using System.Web;
using System.Data;

using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public class InsData_EtkezElutindok : OsInsFormDatas
    {
        public override void Set_InsertString()
        {
            SIS = new SzukitoInsertString();

            SIS.select_string = @"SELECT EtkElutindokID,EtkElutindok,Aktiv";
            SIS.from_string = @"FROM EtkezElutindok";
            SIS.where_string = @"WHERE 1=1";
            SIS.orderby_string = "";

            SIS.Insert_string = @"EtkElutindok,Aktiv";
            SIS.table_string = "EtkezElutindok";
            SIS.ID_string = "EtkElutindokID";
        }
        public override void Get_New_Row(ref DataRow ujsor)
        {
            ujsor["EtkElutindokID"] = 0;
            ujsor["EtkElutindok"] = "";
            // A new reason starts active.
            ujsor["Aktiv"] = true;
                        
        }
        public override void Init()
        {
            Set_InsertString();
        }
    }
}
