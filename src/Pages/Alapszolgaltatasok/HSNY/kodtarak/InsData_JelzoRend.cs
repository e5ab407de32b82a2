/*
 * Supplies the query and insert settings for the HSNYJelzoRend table to the OsInsFormDatas base,
 * plus default values for a blank row. Init fills SIS with the select, from, where, insert column
 * list, table name and ID column. Get_New_Row seeds a new row with empty texts, active status,
 * user 0 and the current time.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using synoro.Class;


namespace synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak
{
    public class InsData_JelzoRend : OsInsFormDatas
    {
        public override void Set_InsertString()
        {
            SIS = new SzukitoInsertString();
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT *");

            SIS.select_string = sb.ToString();

            SIS.from_string = "FROM HSNYJelzoRend";
            // This condition is always true, so the select filters nothing.
            SIS.where_string = "WHERE 1=1";
            SIS.orderby_string = "";

            sb = new StringBuilder();
            // The insert list leaves out JogiSzemelyID, which is named separately as ID_string
            // below.
            sb.Append("Nev,Adoszam,Megjegyzes,Aktiv,");
            sb.Append("KontaktSzemelyNeve,KontaktSzemelyTelSzam,");
            sb.Append("KontaktSzemelyEmail,TelSzam,Mobil,Email,SzMobil,RogzitoUser,RogzitesDatum");

            SIS.Insert_string = sb.ToString();
            SIS.table_string = "HSNYJelzoRend";
            SIS.ID_string = "JogiSzemelyID";
        }

        public override void Get_New_Row(ref DataRow ujsor)
        {
            // A new row starts with ID 0.
            ujsor["JogiSzemelyID"] = 0;
            ujsor["Nev"] = "";
            ujsor["Adoszam"] = "";
            ujsor["Megjegyzes"] = "";
            ujsor["Aktiv"] = true;
            ujsor["Mobil"] = "";

            ujsor["KontaktSzemelyNeve"] = "";
            ujsor["KontaktSzemelyTelSzam"] = "";
            ujsor["KontaktSzemelyEmail"] = "";
            ujsor["RogzitoUser"] = 0;
            // The recording time defaults to the server's local current time when the row is
            // created.
            ujsor["RogzitesDatum"] = DateTime.Now;
            ujsor["Email"] = "";
            ujsor["SzMobil"] = "";

        }

        /// <summary>
        /// Init only builds the SIS strings.
        /// </summary>
        public override void Init()
        {
            Set_InsertString();

        }
    }   
}
