/*
 * Loads the CsGyJMasSzolgaltatonal records of one case log and sets up a SqlDataAdapter so edits
 * to DataTable can be written back. A single SELECT text, built for the given EsetnaploID, serves
 * both queries. With "Rontott=0" appended it fills DataTable through DataAdapter. With "Rontott=1"
 * appended it fills DTrontottDataTable through a local adapter that is not kept. The insert,
 * update and delete commands map their parameters to DataTable columns by name. The connection is
 * closed when the constructor returns, and DataAdapter.Update opens a closed connection for its
 * own duration.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    public class MasSzolgaltatonal
    {
        /// <summary>
        /// Live rows of the case, keyed by MasSzolgID after the fill. This is the only table
        /// DataAdapter is set up to save.
        /// </summary>
        public DataTable DataTable;
        /// <summary>
        /// Rows with Rontott = 1, filled through a local adapter, so this class gives them no save
        /// path.
        /// </summary>
        public DataTable DTrontottDataTable;
        public SqlDataAdapter DataAdapter;


        public MasSzolgaltatonal(Int32 id, SqlConnection con)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT MSz.MasSzolgID,MSz.EsetnaploID,MSz.JogiSzemelyID,MSz.Datum,JSz.Nev AS JogiSzemNev,JSz.KontaktSzemelyTelSzam");
            // Telefon joins the contact number and the mobile with a space, and a missing part
            // becomes empty. For example, contact 111 with no mobile gives '111 '.
            sb.Append(",Rontott,JSz.Mobil,ISNULL(JSz.KontaktSzemelyTelSzam + ' ','') + ISNULL(JSz.Mobil ,'') AS Telefon");
            sb.Append(",JSzT.Cim,JSz.KontaktSzemelyEmail,MSz.IgenybeVettSzolg");
            sb.Append(" FROM CsGyJMasSzolgaltatonal MSz");
            sb.Append(" LEFT OUTER JOIN JogiSzemely JSz ON JSz.JogiSzemelyID = MSz.JogiSzemelyID");
            sb.Append(" LEFT OUTER JOIN JogiSzemelyTelephelyView JSzT ON JSzT.JogiSzemelyID = MSz.JogiSzemelyID");
            // The integer id is embedded as text. Both queries append their own Rontott filter to
            // this same string.
            sb.Append(" WHERE MSz.EsetnaploID = " + id.ToString());
            SqlCommand sqlComm = con.CreateCommand();
            sqlComm.CommandText = sb.ToString() + " AND Rontott=0";
            DataAdapter = new SqlDataAdapter(sqlComm);

            StringBuilder sb2 = new StringBuilder();
            sb2.Append("INSERT INTO CsGyJMasSzolgaltatonal (EsetnaploID,JogiSzemelyID,Datum,IgenybeVettSzolg,Rontott)");
            sb2.Append("VALUES (@myEsetnaploID,@myJogiSzemelyID,@myDatum,@myIgenybeVettSzolg,@myRontott)");
            // SCOPE_IDENTITY puts the key generated by this INSERT into the output parameter,
            // which the adapter copies back into the new row's MasSzolgID.
            sb2.Append(" SELECT @myMasSzolgID = SCOPE_IDENTITY();");
            SqlCommand sqlComm2 = con.CreateCommand();
            sqlComm2.CommandText = sb2.ToString();
            sqlComm2.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            sqlComm2.Parameters.Add("@myJogiSzemelyID", SqlDbType.Int, 0, "JogiSzemelyID");
            sqlComm2.Parameters.Add("@myDatum", SqlDbType.DateTime, 0, "Datum");
            sqlComm2.Parameters.Add("@myIgenybeVettSzolg", SqlDbType.VarChar, 400, "IgenybeVettSzolg");
            sqlComm2.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            sqlComm2.Parameters.Add("@myMasSzolgID", SqlDbType.Int, 0, "MasSzolgID");
            sqlComm2.Parameters["@myMasSzolgID"].Direction = ParameterDirection.Output;
            DataAdapter.InsertCommand = sqlComm2;

            StringBuilder sb3 = new StringBuilder();
            sb3.Append("UPDATE CsGyJMasSzolgaltatonal SET EsetnaploID = @myEsetnaploID,JogiSzemelyID = @myJogiSzemelyID,Datum = @myDatum,");
            sb3.Append("IgenybeVettSzolg = @myIgenybeVettSzolg,Rontott=@myRontott");
            sb3.Append(" WHERE MasSzolgID = @myMasSzolgID");
            SqlCommand sqlComm3 = con.CreateCommand();
            sqlComm3.CommandText = sb3.ToString();
            sqlComm3.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            sqlComm3.Parameters.Add("@myJogiSzemelyID", SqlDbType.Int, 0, "JogiSzemelyID");
            sqlComm3.Parameters.Add("@myDatum", SqlDbType.DateTime, 0, "Datum");
            sqlComm3.Parameters.Add("@myIgenybeVettSzolg", SqlDbType.VarChar, 400, "IgenybeVettSzolg");
            sqlComm3.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            sqlComm3.Parameters.Add("@myMasSzolgID", SqlDbType.Int, 0, "MasSzolgID");
            // The Original version makes the UPDATE target the row by the key it was loaded with,
            // even if MasSzolgID was edited in the DataTable.
            sqlComm3.Parameters["@myMasSzolgID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.UpdateCommand = sqlComm3;

            SqlCommand sqlComm4 = con.CreateCommand();
            sqlComm4.CommandText = "DELETE FROM CsGyJMasSzolgaltatonal WHERE MasSzolgID = @myMasSzolgID";
            sqlComm4.Parameters.Add("@myMasSzolgID", SqlDbType.Int, 0, "MasSzolgID");
            sqlComm4.Parameters["@myMasSzolgID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = sqlComm4;

            DataTable = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(DataTable);
            // Setting the key after Fill lets callers use Rows.Find by MasSzolgID.
            DataTable.PrimaryKey = new System.Data.DataColumn[] { DataTable.Columns["MasSzolgID"] };

            sqlComm = con.CreateCommand();
            sqlComm.CommandText = sb.ToString() + " AND Rontott=1";
            SqlDataAdapter DTrontottDataAdapter = new SqlDataAdapter(sqlComm);

            DTrontottDataTable = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DTrontottDataAdapter.Fill(DTrontottDataTable);

            con.Close();
        }
    }
}
