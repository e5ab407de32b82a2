/*
 * Loads one client's monthly fee rows, with due date, amounts, arrears and the paying client's
 * name, into the public table when the object is constructed. The three flags can each narrow the
 * rows, and the result is sorted by due date.
 */
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace synoro.Pages.Alapszolgaltatasok.Penzugy
{
    public class AdosTetelek
    {
        public DataTable AdosTetelekDataTable;
        /// <summary>
        /// melyik is compared with UgyfelID. Each flag that is true adds a filter that keeps only
        /// rows whose matching column equals 0.
        /// </summary>
        public AdosTetelek(int melyik, SqlConnection con,bool sz1,bool sz2,bool sz3)
        {
            StringBuilder SQLbe = new StringBuilder();
            SQLbe.Append("SELECT TerDijHaviID,MasFizetDijatID,UgyfelID,ev,honap,Mikor,HatarIdo,HaviEtkDij,SzallDij,HSNYDij,FizetDij,Hatralek,");
            // Style 102 formats the due date as yyyy.mm.dd text, and ISNULL turns a missing date
            // into an empty string.
            SQLbe.Append("ISNULL(CONVERT(VARCHAR(10), HatarIdo, 102), '') AS SHatarIdo,Kiegyenlitett,Elevult,Elengedett,");
            // This subquery looks up the name of the client in MasFizetDijatID, and yields NULL
            // when there is no match.
            SQLbe.Append("(SELECT UgyfelNev from EtkUgyfelAdatokCimmel where UgyfelID = SzH.MasFizetDijatID) AS FizetoNev");
            SQLbe.Append(" FROM TerDijHavi SzH");
            switch (melyik)
            {
                // Every value takes this branch, so the AND filters below always have a WHERE
                // clause to attach to.
                default:
                    SQLbe.Append(string.Format(" WHERE UgyfelID={0}", melyik));
                    break;
            }
            //Kiegyenlített
            if (sz1 == true)
            {
                SQLbe.Append(" AND Kiegyenlitett=0");
            }

            //Elévült
            if (sz2 == true)
            {
                SQLbe.Append(" AND Elevult=0");
            }

            //Elengedett
            if (sz3 == true)
            {
                SQLbe.Append(" AND Elengedett=0");
            }
            SQLbe.Append(" ORDER BY HatarIdo");

            SqlCommand ExGond = con.CreateCommand();
            ExGond.CommandText = SQLbe.ToString();
            SqlDataAdapter ElevegAL = new SqlDataAdapter(ExGond);
            AdosTetelekDataTable = new DataTable();

            // The connection is opened only if it is closed, but it is closed after the fill in
            // either case.
            if (con.State != ConnectionState.Open)
                con.Open();
            ElevegAL.Fill(AdosTetelekDataTable);
            con.Close();
            AdosTetelekDataTable.PrimaryKey = new DataColumn[] { AdosTetelekDataTable.Columns["PuKesFizID"] };
        }
    }
}
