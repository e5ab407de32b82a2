/*
 * Keeps the archive of replaced income bands. The constructor loads every archived band ordered by
 * kind, start time and MinLove, and can attach insert and update commands to the adapter.
 * ClsHSNYJovSavok.Archive_And_Delete passes each live band to Add_New_Line, which copies the
 * band's values, sets Meddig to the current time and Rontott to false. That method then calls
 * Update so that the copies are inserted.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    public class ClsHSNYOldJovSavok : ClsTableBase
    {
        /// <summary>
        /// Reads the source row's current values, so it must be called before that row is deleted.
        /// The temporary ID is one above the highest in the archive: IDs 4 and 9 give 10, and an
        /// empty table gives 1. The insert command later replaces it with the database identity.
        /// </summary>
        public void Add_New_Line(DataRow DTebbol)
        {
            int uzId = 0;

            if (DTdataTable.Rows.Count > 0)
                uzId = DTdataTable.AsEnumerable().Select(row => row.Field<int>("HSNYOldJovSavokID")).Max();

            uzId++;

            DataRow Ujsor = DTdataTable.NewRow();

            Ujsor["HSNYOldJovSavokID"] = uzId;
            Ujsor["MinLoveSzazalek"] = DTebbol["MinLoveSzazalek"];
            Ujsor["MinLove"] = DTebbol["MinLove"];
            Ujsor["MaxLoveSzazalek"] = DTebbol["MaxLoveSzazalek"];
            Ujsor["MaxLove"] = DTebbol["MaxLove"];
            Ujsor["TerDijSzazalek"] = DTebbol["TerDijSzazalek"];
            Ujsor["TerDij"] = DTebbol["TerDij"];
            Ujsor["csalados"] = DTebbol["csalados"];
            Ujsor["Mikortol"] = DTebbol["Mikortol"];
          
            // Meddig is set to the moment of copying, while Mikortol keeps the band's own start.
            Ujsor["Meddig"] = DateTime.Now;
            Ujsor["Rontott"] = false;

            DTdataTable.Rows.Add(Ujsor);
            
        }


        /// <summary>
        /// Attaches insert and update commands only; with no delete command, deleted archive rows
        /// cannot be written back through this adapter.
        /// </summary>
        public void Update_is()
        {
            StringBuilder szoveg = new StringBuilder();

            szoveg.AppendLine("INSERT INTO HSNYOldJovSavok (MinLoveSzazalek,MinLove,MaxLoveSzazalek");
            szoveg.AppendLine(",MaxLove,TerDijSzazalek,TerDij,csalados,Mikortol,Meddig,Rontott)");
            szoveg.AppendLine(" VALUES(@myMinLoveSzazalek,@myMinLove,@myMaxLoveSzazalek,@myMaxLove");
            szoveg.AppendLine(",@myTerDijSzazalek,@myTerDij,@mycsalados,@myMikortol,@myMeddig,@myRontott)");
            // SCOPE_IDENTITY comes back through the output parameter mapped to HSNYOldJovSavokID
            // and replaces the temporary ID on the inserted row.
            szoveg.AppendLine(" SELECT @myHSNYOldJovSavokID = SCOPE_IDENTITY()");

            SqlCommand Sqlcommand = con.CreateCommand();
            Sqlcommand.CommandText = szoveg.ToString();

            Sqlcommand.Parameters.Add("@myMinLoveSzazalek", SqlDbType.Decimal, 7, "MinLoveSzazalek");
            Sqlcommand.Parameters.Add("@myMinLove", SqlDbType.Decimal, 7, "MinLove");
            Sqlcommand.Parameters.Add("@myMaxLoveSzazalek", SqlDbType.Decimal, 7, "MaxLoveSzazalek");
            Sqlcommand.Parameters.Add("@myMaxLove", SqlDbType.Decimal, 7, "MaxLove");
            Sqlcommand.Parameters.Add("@myTerDijSzazalek", SqlDbType.Decimal, 7, "TerDijSzazalek");
            Sqlcommand.Parameters.Add("@myTerDij", SqlDbType.Decimal, 7, "TerDij");
            Sqlcommand.Parameters.Add("@mycsalados", SqlDbType.Bit, 1, "csalados");
            Sqlcommand.Parameters.Add("@myMikortol", SqlDbType.DateTime, 1, "Mikortol");
            Sqlcommand.Parameters.Add("@myMeddig", SqlDbType.DateTime, 1, "Meddig");
            Sqlcommand.Parameters.Add("@myRontott", SqlDbType.Bit, 1, "Rontott");           
            Sqlcommand.Parameters.Add("@myHSNYOldJovSavokID", SqlDbType.Int, 0, "HSNYOldJovSavokID");
            Sqlcommand.Parameters["@myHSNYOldJovSavokID"].Direction = ParameterDirection.Output;
            SDAdataAdapter.InsertCommand = Sqlcommand;


            StringBuilder szovegU = new StringBuilder();
            szovegU.Append("UPDATE HSNYOldJovSavok SET MinLoveSzazalek=@myMinLoveSzazalek");
            szovegU.Append(",MinLove=@myMinLove,MaxLoveSzazalek=@myMaxLoveSzazalek,MaxLove=@myMaxLove");
            szovegU.Append(",TerDijSzazalek=@myTerDijSzazalek,TerDij=@myTerDij,csalados=@mycsalados");
            szovegU.Append(",Mikortol=@myMikortol,Meddig=@myMeddig,Rontott=@myRontott");
            szovegU.Append(" WHERE HSNYOldJovSavokID=@myHSNYOldJovSavokID");

            SqlCommand SqlcommandU = con.CreateCommand();
            SqlcommandU.CommandText = szovegU.ToString();

            SqlcommandU.Parameters.Add("@myMinLoveSzazalek", SqlDbType.Decimal, 7, "MinLoveSzazalek");
            SqlcommandU.Parameters.Add("@myMinLove", SqlDbType.Decimal, 7, "MinLove");
            SqlcommandU.Parameters.Add("@myMaxLoveSzazalek", SqlDbType.Decimal, 7, "MaxLoveSzazalek");
            SqlcommandU.Parameters.Add("@myMaxLove", SqlDbType.Decimal, 7, "MaxLove");
            SqlcommandU.Parameters.Add("@myTerDijSzazalek", SqlDbType.Decimal, 7, "TerDijSzazalek");
            SqlcommandU.Parameters.Add("@myTerDij", SqlDbType.Decimal, 7, "TerDij");
            SqlcommandU.Parameters.Add("@mycsalados", SqlDbType.Bit, 1, "csalados");
            SqlcommandU.Parameters.Add("@myMikortol", SqlDbType.DateTime, 1, "Mikortol");
            SqlcommandU.Parameters.Add("@myMeddig", SqlDbType.DateTime, 1, "Meddig");
            SqlcommandU.Parameters.Add("@myRontott", SqlDbType.Bit, 1, "Rontott");
            SqlcommandU.Parameters.Add("@myHSNYOldJovSavokID", SqlDbType.Int, 1, "HSNYOldJovSavokID");
            // The row is found by the ID as it was loaded, not any edited value.
            SqlcommandU.Parameters["@myHSNYOldJovSavokID"].SourceVersion = DataRowVersion.Original;
            SDAdataAdapter.UpdateCommand = SqlcommandU;
        }

        public ClsHSNYOldJovSavok(SqlConnection _con, bool _Update_is = true) : base(_con)
        {
            StringBuilder szoveg = new StringBuilder();

            szoveg.AppendLine("SELECT HSNYOldJovSavokID,MinLoveSzazalek,MinLove,MaxLoveSzazalek,MaxLove");
            szoveg.AppendLine(",TerDijSzazalek,TerDij,csalados,Mikortol,Meddig,Rontott");
            // There is no filter, so the table holds every archived band of both kinds.
            szoveg.AppendLine("FROM HSNYOldJovSavok ORDER BY csalados,Mikortol,MinLove");

            SqlCommand Sqlcommand = con.CreateCommand();
            Sqlcommand.CommandText = szoveg.ToString();
            SDAdataAdapter = new SqlDataAdapter(Sqlcommand);

            // When this is false, only the select command exists. Archive_And_Delete relies on the
            // default true so that its Update call can insert.
            if(_Update_is)
            {
                Update_is();
            }

            DTdataTable = new DataTable();
            if (con.State != ConnectionState.Open) con.Open();
            SDAdataAdapter.Fill(DTdataTable);
            con.Close();
        }


    }
}
