/*
 * Loads the complaints (HSNYPanasz) of one HSNYFelvetelID into two tables, newest ID first, with
 * the complainant's name from SzeUgyfel. Rows with Rontott = 0 go into the base class's
 * DTdataTable, whose adapter gets insert, update and delete commands. Rows with Rontott = 1 go
 * into RontottDataTable through an adapter local to the constructor, which gets no write commands.
 * Both tables are keyed by HSNYPanaszID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    public class ClsHSNYPanaszClass : synoro.Class.ClsTableBase
    {
        public DataTable RontottDataTable { get; set; }
        /// <summary>
        /// These are the HSNYPanasz columns the insert and update commands write, apart from
        /// Rontott and the HSNYPanaszID key.
        /// </summary>
        public string[] mezok = { "HSNYFelvetelID", "PanaszkodoID", "Datum", "PanaszTargya", "PanaszSzovege",
                "Eredmenye", "lezarva", "JogKepvNeve", "JogKepvTel", "JogKepvEmail",
                "JogKepvCime"
            };
        public ClsHSNYPanaszClass(int id, SqlConnection _con) : base(_con)
        {
            StringBuilder sb1 = new StringBuilder();
            sb1.Append("SELECT HSNYPanaszID,HSNYFelvetelID,PanaszkodoID,Datum,PanaszTargya,PanaszSzovege,Eredmenye,lezarva,");
            // SQL Server by default yields NULL when concatenating with NULL, so UgyfelNev is NULL
            // when PanaszkodoID matches no client.
            sb1.Append("(uf.Vez_Nev + ' ' + uf.Uto_Nev) AS UgyfelNev,");
            sb1.Append("JogKepvNeve,JogKepvTel,JogKepvEmail,JogKepvCime,HP.Rontott");
            sb1.Append(" FROM HSNYPanasz HP");
            sb1.Append(" LEFT OUTER JOIN SzeUgyfel uf ON uf.UgyfelID = HP.PanaszkodoID");
            sb1.Append(" WHERE HSNYFelvetelID = " + id.ToString());
            // The shared text stops at the comparison, so the two queries below differ only in the
            // 1 or 0 appended to it.
            sb1.Append(" AND HP.Rontott = ");
            //
            SqlCommand cmdAdapter = con.CreateCommand();
            cmdAdapter.CommandText = sb1.ToString() + "1 ORDER BY HSNYPanaszID DESC";
            /*Ez lesz a rontott datatable, a Rontott = 1 panaszok*/
            SqlDataAdapter AdapterRontott = new SqlDataAdapter(cmdAdapter);
            //
            SqlCommand cmdAdapter2 = con.CreateCommand();
            cmdAdapter2.CommandText = sb1.ToString() + "0 ORDER BY HSNYPanaszID DESC";
            /*Ez lesz a fő datatable, ami a Rontott = 0, tehát a normális panaszok*/
            SDAdataAdapter = new SqlDataAdapter(cmdAdapter2);
            // insert
            StringBuilder sb2 = new StringBuilder();
            sb2.Append("INSERT INTO HSNYPanasz (HSNYFelvetelID,PanaszkodoID,Datum,PanaszTargya,PanaszSzovege,Eredmenye,lezarva,");
            sb2.Append("JogKepvNeve,JogKepvTel,JogKepvEmail,JogKepvCime,Rontott)");
            sb2.Append("VALUES (@myHSNYFelvetelID,@myPanaszkodoID,@myDatum,@myPanaszTargya,@myPanaszSzovege,@myEredmenye,@mylezarva,");
            sb2.Append("@myJogKepvNeve,@myJogKepvTel,@myJogKepvEmail,@myJogKepvCime,@myRontott)");
            // The new identity comes back through an output parameter bound to HSNYPanaszID and is
            // copied into the inserted row after the adapter's update, so the in-memory key then
            // matches the database.
            sb2.Append(" SELECT @myHSNYPanaszID = SCOPE_IDENTITY();");
            SqlCommand cmdInsert = con.CreateCommand();
            cmdInsert.CommandText = sb2.ToString();
            cmdInsert.Parameters.Add("@myHSNYFelvetelID", SqlDbType.Int, 0, "HSNYFelvetelID");
            cmdInsert.Parameters.Add("@myPanaszkodoID", SqlDbType.Int, 0, "PanaszkodoID");
            cmdInsert.Parameters.Add("@myDatum", SqlDbType.DateTime, 0, "Datum");
            cmdInsert.Parameters.Add("@myPanaszTargya", SqlDbType.VarChar, 200, "PanaszTargya");
            cmdInsert.Parameters.Add("@myPanaszSzovege", SqlDbType.Text, 0, "PanaszSzovege");
            cmdInsert.Parameters.Add("@myEredmenye", SqlDbType.VarChar, 200, "Eredmenye");
            cmdInsert.Parameters.Add("@mylezarva", SqlDbType.Bit, 1, "lezarva");
            cmdInsert.Parameters.Add("@myJogKepvNeve", SqlDbType.VarChar, 100, "JogKepvNeve");
            cmdInsert.Parameters.Add("@myJogKepvTel", SqlDbType.VarChar, 20, "JogKepvTel");
            cmdInsert.Parameters.Add("@myJogKepvEmail", SqlDbType.VarChar, 50, "JogKepvEmail");
            cmdInsert.Parameters.Add("@myJogKepvCime", SqlDbType.VarChar, 100, "JogKepvCime");
            // Rontott is written from the row, so a row saved through this adapter keeps whatever
            // flag it carries, although only Rontott = 0 rows are loaded here.
            cmdInsert.Parameters.Add("@myRontott", SqlDbType.Bit, 1, "Rontott");
            cmdInsert.Parameters.Add("@myHSNYPanaszID", SqlDbType.Int, 0, "HSNYPanaszID");
            cmdInsert.Parameters["@myHSNYPanaszID"].Direction = ParameterDirection.Output;
            SDAdataAdapter.InsertCommand = cmdInsert;
            // Update
            StringBuilder sb3 = new StringBuilder();
            sb3.Append("UPDATE HSNYPanasz SET HSNYFelvetelID=@myHSNYFelvetelID,PanaszkodoID=@myPanaszkodoID,");
            sb3.Append("Datum=@myDatum,PanaszTargya=@myPanaszTargya,PanaszSzovege=@myPanaszSzovege,");
            sb3.Append("Eredmenye =@myEredmenye,lezarva=@mylezarva,JogKepvNeve=@myJogKepvNeve,JogKepvTel=@myJogKepvTel,");
            sb3.Append("JogKepvEmail=@myJogKepvEmail,JogKepvCime=@myJogKepvCime,Rontott=@myRontott");
            sb3.Append(" WHERE HSNYPanaszID = @myHSNYPanaszID");
            SqlCommand cmdUpdate = con.CreateCommand();
            cmdUpdate.CommandText = sb3.ToString();
            cmdUpdate.Parameters.Add("@myHSNYFelvetelID", SqlDbType.Int, 0, "HSNYFelvetelID");
            cmdUpdate.Parameters.Add("@myPanaszkodoID", SqlDbType.Int, 0, "PanaszkodoID");
            cmdUpdate.Parameters.Add("@myDatum", SqlDbType.DateTime, 0, "Datum");
            cmdUpdate.Parameters.Add("@myPanaszTargya", SqlDbType.VarChar, 200, "PanaszTargya");
            cmdUpdate.Parameters.Add("@myPanaszSzovege", SqlDbType.Text, 0, "PanaszSzovege");
            cmdUpdate.Parameters.Add("@myEredmenye", SqlDbType.VarChar, 200, "Eredmenye");
            cmdUpdate.Parameters.Add("@mylezarva", SqlDbType.Bit, 1, "lezarva");
            cmdUpdate.Parameters.Add("@myJogKepvNeve", SqlDbType.VarChar, 100, "JogKepvNeve");
            cmdUpdate.Parameters.Add("@myJogKepvTel", SqlDbType.VarChar, 20, "JogKepvTel");
            cmdUpdate.Parameters.Add("@myJogKepvEmail", SqlDbType.VarChar, 50, "JogKepvEmail");
            cmdUpdate.Parameters.Add("@myJogKepvCime", SqlDbType.VarChar, 100, "JogKepvCime");
            cmdUpdate.Parameters.Add("@myRontott", SqlDbType.Bit, 1, "Rontott");
            // where
            cmdUpdate.Parameters.Add("@myHSNYPanaszID", SqlDbType.Int, 0, "HSNYPanaszID");
            // The original version lets the WHERE find the stored row even if the key was edited
            // in memory.
            cmdUpdate.Parameters["@myHSNYPanaszID"].SourceVersion = DataRowVersion.Original;
            SDAdataAdapter.UpdateCommand = cmdUpdate;

            //Delete
            SqlCommand cmdDelete = con.CreateCommand();
            cmdDelete.CommandText = "DELETE FROM HSNYPanasz WHERE HSNYPanaszID = @myHSNYPanaszID";
            cmdDelete.Parameters.Add("@myHSNYPanaszID", SqlDbType.Int, 0, "HSNYPanaszID");
            // A deleted row keeps only its original values, so the key is read from that version.
            cmdDelete.Parameters["@myHSNYPanaszID"].SourceVersion = DataRowVersion.Original;
            SDAdataAdapter.DeleteCommand = cmdDelete;

            //----- fill DataTable --------------------
            DTdataTable = new DataTable();
            if (con.State != ConnectionState.Open) { con.Open(); }
            SDAdataAdapter.Fill(DTdataTable);
            con.Close();
            // Keying after Fill lets rows be found with Rows.Find by HSNYPanaszID and rejects
            // duplicate IDs.
            DTdataTable.PrimaryKey = new DataColumn[] { DTdataTable.Columns["HSNYPanaszID"] };
            //-------Rontott fill Datatable----------
            RontottDataTable = new DataTable();
            if (con.State != ConnectionState.Open) { con.Open(); }
            // The same connection serves the second fill, which reads the Rontott = 1 complaints
            // into their own table.
            AdapterRontott.Fill(RontottDataTable);
            RontottDataTable.PrimaryKey = new DataColumn[] { RontottDataTable.Columns["HSNYPanaszID"] };
        }
    }
}
