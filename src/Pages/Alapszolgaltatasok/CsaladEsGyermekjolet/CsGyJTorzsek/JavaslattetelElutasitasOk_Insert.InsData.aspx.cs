/*
 * Describes the CsGyJJavElutOka table for the shared insert form: the columns it reads and writes,
 * its key column, and the values a new row starts with.
 */
using AjaxControlToolkit;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public class InsData_JavaslattetelElutasitasOk : Class.OsInsFormDatas
    {
        public override void Set_InsertString()
        {
            SIS = new Class.SzukitoInsertString();

            SIS.select_string = "SELECT JavElutOkaID,Megnevezes,Aktiv";
            SIS.from_string = "FROM CsGyJJavElutOka";
            SIS.where_string = "WHERE 1=1";
            SIS.orderby_string = "";

            // JavElutOkaID is left out of the insert columns and named separately as the key.
            SIS.Insert_string = "Megnevezes,Aktiv";
            SIS.table_string = "CsGyJJavElutOka";
            SIS.ID_string = "JavElutOkaID";
        }

        public override void Get_New_Row(ref DataRow ujsor)
        {
            // A new row starts with key 0, an empty Megnevezes and Aktiv true.
            ujsor["JavElutOkaID"] = 0;
            ujsor["Megnevezes"] = "";
            ujsor["Aktiv"] = true;
        }

        public override void Init()
        {
            Set_InsertString();
        }
    }
}
