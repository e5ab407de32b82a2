/*
 * Loads the CsGyJVeszelyeztetettAdat rows of one EsetnaploID, with VeszNev taken from the
 * GYJVeszOka lookup, and sets up an adapter that writes changes back. The constructor builds the
 * filtered select and attaches insert, update and delete commands bound to the row columns. It
 * then fills DataTable and sets VeszelyeztetettId as its key. Callers change DataTable and call
 * DataAdapter.Update to save the changes.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    public class Veszelyeztetettseg
    {
        /// <summary>
        /// The loaded rows; VeszNev comes from the joined lookup and is not written by any command.
        /// </summary>
        public DataTable DataTable;
        public SqlDataAdapter DataAdapter;

        public Veszelyeztetettseg(int id, SqlConnection con)
        {
            StringBuilder sqlBuilder = new StringBuilder();

            sqlBuilder.Append("SELECT V.VeszelyeztetettId,V.EsetnaploID,V.FoOk,V.VeszelyeztetettsegOkId,V.Kezdete,V.Vege,V.Megjegyzes,VO.MEGNEVEZES AS VeszNev");
            sqlBuilder.Append(" FROM CsGyJVeszelyeztetettAdat V");
            // LEFT OUTER JOIN keeps rows whose VeszelyeztetettsegOkId has no match in GYJVeszOka;
            // for those rows VeszNev is NULL.
            sqlBuilder.Append(" LEFT OUTER JOIN GYJVeszOka VO ON VO.VeszelyOkID = V.VeszelyeztetettsegOkId");
            sqlBuilder.Append(" WHERE EsetnaploID = @EsetnaploIDFilter");



            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sqlBuilder.ToString();
            cmd.Parameters.Add("@EsetnaploIDFilter", SqlDbType.Int);
            cmd.Parameters["@EsetnaploIDFilter"].Value = id;

            DataAdapter = new SqlDataAdapter(cmd);

            StringBuilder insertCmd = new StringBuilder();

            insertCmd.Append("INSERT INTO CsGyJVeszelyeztetettAdat (EsetnaploID,FoOk,VeszelyeztetettsegOkId,Kezdete,Vege,Megjegyzes)");
            insertCmd.Append("VALUES (@myEsetnaploID,@myFoOk,@myVeszelyeztetettsegOkId,@myKezdete,@myVege,@myMegjegyzes)");
            // The trailing SELECT returns the new identity through @myVeszelyeztetettId, an output
            // bound to VeszelyeztetettId, so the adapter writes the database key into the inserted
            // row.
            insertCmd.Append(" SELECT @myVeszelyeztetettId = SCOPE_IDENTITY();");

            SqlCommand insertHCmd = con.CreateCommand();
            insertHCmd.CommandText = insertCmd.ToString();
            insertHCmd.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            insertHCmd.Parameters.Add("@myFoOk", SqlDbType.Bit, 0, "FoOk");
            insertHCmd.Parameters.Add("@myVeszelyeztetettsegOkId", SqlDbType.Int, 0, "VeszelyeztetettsegOkId");
            insertHCmd.Parameters.Add("@myKezdete", SqlDbType.DateTime, 0, "Kezdete");
            insertHCmd.Parameters.Add("@myVege", SqlDbType.DateTime, 0, "Vege");
            // The size on this parameter limits how many characters of Megjegyzes are sent, here
            // 1000.
            insertHCmd.Parameters.Add("@myMegjegyzes", SqlDbType.VarChar, 1000, "Megjegyzes");
            insertHCmd.Parameters.Add("@myVeszelyeztetettId", SqlDbType.Int, 0, "VeszelyeztetettId");
            insertHCmd.Parameters["@myVeszelyeztetettId"].Direction = ParameterDirection.Output;

            DataAdapter.InsertCommand = insertHCmd;

            StringBuilder updateCmd = new StringBuilder();

            updateCmd.Append("UPDATE CsGyJVeszelyeztetettAdat SET EsetnaploID = @myEsetnaploID,FoOk = @myFoOk,");
            updateCmd.Append("VeszelyeztetettsegOkId = @myVeszelyeztetettsegOkId,Kezdete = @myKezdete,Vege = @myVege,Megjegyzes = @myMegjegyzes");
            updateCmd.Append(" WHERE VeszelyeztetettId = @myVeszelyeztetettId");

            SqlCommand updateHcmd = con.CreateCommand();
            updateHcmd.CommandText = updateCmd.ToString();
            updateHcmd.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            updateHcmd.Parameters.Add("@myFoOk", SqlDbType.Bit, 0, "FoOk");
            updateHcmd.Parameters.Add("@myVeszelyeztetettsegOkId", SqlDbType.Int, 0, "VeszelyeztetettsegOkId");
            updateHcmd.Parameters.Add("@myKezdete", SqlDbType.DateTime, 0, "Kezdete");
            updateHcmd.Parameters.Add("@myVege", SqlDbType.DateTime, 0, "Vege");
            updateHcmd.Parameters.Add("@myMegjegyzes", SqlDbType.VarChar, 1000, "Megjegyzes");
            updateHcmd.Parameters.Add("@myVeszelyeztetettId", SqlDbType.Int, 0, "VeszelyeztetettId");
            // The Original version keeps the WHERE clause on the key that was loaded, even if the
            // key was edited in memory.
            updateHcmd.Parameters["@myVeszelyeztetettId"].SourceVersion = DataRowVersion.Original;

            DataAdapter.UpdateCommand = updateHcmd;


            SqlCommand deleteCmd = con.CreateCommand();
            deleteCmd.CommandText = "DELETE FROM CsGyJVeszelyeztetettAdat WHERE VeszelyeztetettId = @myVeszelyeztetettId";
            deleteCmd.Parameters.Add("@myVeszelyeztetettId", SqlDbType.Int, 0, "VeszelyeztetettId");
            // A deleted row exposes only original values, so the key is read from that version.
            deleteCmd.Parameters["@myVeszelyeztetettId"].SourceVersion = DataRowVersion.Original;

            DataAdapter.DeleteCommand = deleteCmd;

            DataTable = new DataTable();

            // The connection is closed after the fill, even if it was open before the constructor
            // ran.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(DataTable);
            con.Close();
            // The key is set after Fill so that Rows.Find by VeszelyeztetettId works and duplicate
            // keys are rejected.
            DataTable.PrimaryKey = new DataColumn[] { DataTable.Columns["VeszelyeztetettId"] };
        }
    }
}
