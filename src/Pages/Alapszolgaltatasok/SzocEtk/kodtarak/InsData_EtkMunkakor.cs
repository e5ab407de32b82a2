/*
 * Describes the job-role table to the insert-form base: the select parts, table name, key column,
 * inserted column and the defaults for a new row. Init only builds these statement parts.
 */
using System.Data;
using System.Web;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public class InsData_EtkMunkakor : OsInsFormDatas
    {
        public override void Set_InsertString()
        {
            SIS = new SzukitoInsertString();            
            SIS.select_string = "SELECT EtkMunkakorID,EtkMunkakorNev";            
            SIS.from_string = "FROM EtkMunkakor";
            SIS.where_string = "WHERE EtkMunkakorID>991";
            SIS.orderby_string = "ORDER BY EtkMunkakorNev";
            SIS.Insert_string = "EtkMunkakorNev";
            SIS.table_string = "EtkMunkakor";
            SIS.ID_string = "EtkMunkakorID";
        }

        public override void Get_New_Row(ref DataRow ujsor) // Egy új sor
        {
            // ID 0 marks a row that is not yet stored, and the name starts empty.
            ujsor["EtkMunkakorID"] = 0;           
            ujsor["EtkMunkakorNev"] = "";
        }

        public override void Init()
        {
            Set_InsertString();
        }
    }
}
