/*
 * Describes how the CimOrszag table is read and written for the insert form. Set_InsertString
 * builds the SQL pieces, with OrszagNev and Aktiv as the written columns and OrszagID as the key.
 * Get_New_Row fills a blank row, and Init only rebuilds the SQL pieces.
 */
using synoro.Pages.UserControls.SzuroControl;
using synoro.Class;
using AjaxControlToolkit;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;


namespace synoro.Pages.Common.kodtarak
{
        public class InsData_CimOrszag : OsInsFormDatas
        {
            override public void Set_InsertString()
            {
                SIS = new SzukitoInsertString();

                SIS.select_string = "SELECT OrszagID,OrszagNev,Aktiv ";
                SIS.from_string = "FROM CimOrszag";
                SIS.where_string = "WHERE 1=1";
                SIS.orderby_string = "";

                SIS.Insert_string = "OrszagNev,Aktiv";
                SIS.table_string = "CimOrszag";
                SIS.ID_string = "OrszagID";
            }

            override public void Get_New_Row(ref DataRow ujsor)
            {
                // A new country starts with key 0, an empty name and Aktiv true.
                ujsor["OrszagID"] = 0;
                ujsor["OrszagNev"] = "";
                ujsor["Aktiv"] = true;
            }

            override public void Init()
            {
                Set_InsertString();
            }
        }
}
