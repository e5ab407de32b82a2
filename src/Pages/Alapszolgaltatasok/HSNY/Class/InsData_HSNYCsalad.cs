/*
 * Describes the HSNYCsalad table to the OsInsFormDatas base: the parts of its select query,
 * CsaladiOsszID as the only insertable column and CsaladID as the key. Init fills in this
 * description.
 */
using System.Linq;
using System.Web;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    public class InsData_HSNYCsalad : OsInsFormDatas
    {
        public override void Set_InsertString()
        {
            SIS = new SzukitoInsertString();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("SELECT CsaladID,CsaladiOsszID");
            SIS.select_string = sb.ToString();
            SIS.from_string = "FROM HSNYCsalad";
            SIS.where_string = "WHERE 1=1";
            SIS.orderby_string = "ORDER BY CsaladID";
            //Insert fv-hez
            SIS.Insert_string = "CsaladiOsszID";
            SIS.table_string = "HSNYCsalad";
            SIS.ID_string = "CsaladID";
        }

        public override void Get_New_Row(ref System.Data.DataRow ujsor)
        {
            // New rows start with both IDs at 0, so neither column holds null.
            ujsor["CsaladID"] = 0;
            ujsor["CsaladiOsszID"] = 0;
        }

        public override void Init()
        {
            Set_InsertString();
        }

    }
}
