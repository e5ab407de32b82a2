/*
 * Supplies the aspnet_Users table description for the generic insert form. Set_InsertString builds
 * SIS with the select, from and where parts, the insert column list, the table name and the key
 * column, and Init rebuilds it. Get_New_Row seeds a fresh row's defaults.
 */
using System;
using System.Web;
using System.Data;
using synoro.Class;

namespace synoro.Admin {
    public class InsData_aspnet_Users : OsInsFormDatas {
        public override void Set_InsertString() {
            SIS = new SzukitoInsertString();
            SIS.select_string = "SELECT ApplicationId,UserId,UserName,LoweredUserName,LastActivityDate";
            SIS.from_string = "FROM aspnet_Users";
            // WHERE 1=1 matches every row, so the select carries no filter of its own.
            SIS.where_string = "WHERE 1=1";
            SIS.orderby_string = "";
            SIS.Insert_string = "ApplicationId,UserId,UserName,LoweredUserName,LastActivityDate";
            SIS.table_string = "aspnet_Users";
            SIS.ID_string = "UserId";
        }
        /// <summary>
        /// Each new row gets a fresh Guid key and the current local time, while both name columns
        /// start empty.
        /// </summary>
        public override void Get_New_Row(ref DataRow ujsor) {
            ujsor["UserId"] = Guid.NewGuid();
            ujsor["UserName"] = "";
            ujsor["LoweredUserName"] = "";
            ujsor["LastActivityDate"] = DateTime.Now;
        }

        public override void Init() {
            Set_InsertString();
        }
    }
}
