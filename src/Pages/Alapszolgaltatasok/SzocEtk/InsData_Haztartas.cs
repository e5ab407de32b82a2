/*
 * Describes the household-member form over the SzeTag table: the SELECT, FROM, WHERE and ORDER BY
 * parts, the columns and table used for inserting, and the key column. Init only builds these
 * strings, and Get_New_Row supplies defaults for a fresh row.
 */
using System;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Data;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk
{
    public class InsData_Haztartas : OsInsFormDatas
    {
        public override void Set_InsertString()
        {
            SIS = new SzukitoInsertString();
            System.Text.StringBuilder mystr = new System.Text.StringBuilder();
            mystr.Append("SELECT UA.UgyfelID,UA.UgyfelNev,UA.UgyfelCim,UA.SzulIdoS,SzT.TagID,SzT.SzeTagID,SzT.HaztartasID,SzT.rontott,RogzitesDatuma,");
            // The household number is fetched per row by a subquery on the row's HaztartasID.
            mystr.Append("(select HaztSzama from SzeHaztartas where SzeHaztartas.HaztartasID = SzT.HaztartasID) AS HaztSzam");
            SIS.select_string = mystr.ToString();

            mystr = new System.Text.StringBuilder();
            mystr.Append(" FROM SzeTag SzT");
            mystr.Append(" LEFT OUTER JOIN UgyfelAdatokAll AS UA ON UA.UgyfelID = SzT.TagID");
            SIS.from_string = mystr.ToString();

            SIS.where_string = "WHERE SzT.UgyfelID IN (select TagID from SzeTag group by TagID)";

            SIS.orderby_string = "UgyfelNev";

            // Columns written on insert. SzeTagID is the key column.
            SIS.Insert_string = "SzeTagID,TagID,HaztartasID,RogzitesDatuma,rontott";
            SIS.table_string = "SzeTag";
            SIS.ID_string = "SzeTagID";
        }

        public override void Get_New_Row(ref DataRow ujsor)
        {
            // New rows start with zero IDs and rontott set to true, and are dated with the local
            // server time.
            ujsor["SzeTagID"] = 0;
            ujsor["TagID"] = 0;
            ujsor["RogzitesDatuma"] = DateTime.Now;
            ujsor["rontott"] = true;
        }

        public override void Init()
        {
            Set_InsertString();
        }
    }
}
