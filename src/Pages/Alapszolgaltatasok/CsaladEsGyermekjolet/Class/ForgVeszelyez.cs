/*
 * Loads the endangerment-reason rows of one ForgnaploID into a DataTable, with the reason name
 * taken from GYJVeszOka, and sets up a SqlDataAdapter whose insert, update and delete commands
 * write edits back to CsGyJForgVeszelyez. The table is keyed on VeszelyeztetettId, and every write
 * command identifies the record by that column. The joined VeszNev column is for display and is
 * never written back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    public class ForgVeszelyez
    {
        /// <summary>
        /// Holds the rows for one ForgnaploID after construction, including the read-only VeszNev
        /// column from the lookup join.
        /// </summary>
        public DataTable DataTable;
        /// <summary>
        /// Passing DataTable to this adapter's Update sends the table's pending row changes through
        /// the insert, update and delete commands defined below.
        /// </summary>
        public SqlDataAdapter DataAdapter;
        public ForgVeszelyez(int id, SqlConnection con)
        {
            #region SQL_Parancs
            StringBuilder sb0 = new StringBuilder();
            sb0.Append("SELECT V.VeszelyeztetettId,V.ForgnaploID,V.FoOk,V.VeszelyeztetettsegOkId,V.Kezdete,V.Vege,V.Megjegyzes,VO.MEGNEVEZES AS VeszNev");
            sb0.Append(" FROM [CsGyJForgVeszelyez] V");
            // A LEFT join keeps rows whose reason ID has no match in GYJVeszOka; for those rows
            // VeszNev is NULL.
            sb0.Append(" LEFT OUTER JOIN GYJVeszOka VO ON VO.VeszelyOkID = V.VeszelyeztetettsegOkId");
            // id is an int, so only digits are added, for example "WHERE ForgnaploID = 42".
            sb0.Append(" WHERE ForgnaploID = " + id.ToString());

            #endregion
            #region Parancs_Beallitasok
            //SELECT-hez kell
            SqlCommand Comm1 = con.CreateCommand();
            Comm1.CommandText = sb0.ToString();
            DataAdapter = new SqlDataAdapter(Comm1);

            //Insert parancs
            StringBuilder sb1 = new StringBuilder();
            sb1.Append("INSERT INTO CsGyJForgVeszelyez (ForgnaploID,FoOk,VeszelyeztetettsegOkId,Kezdete,Vege,Megjegyzes)");
            sb1.Append("VALUES (@myForgnaploID,@myFoOk,@myVeszelyeztetettsegOkId,@myKezdete,@myVege,@myMegjegyzes)");
            // The identity produced by this INSERT goes into the output parameter, and the adapter
            // copies it into the new row's VeszelyeztetettId.
            sb1.Append(" SELECT @myVeszelyeztetettId = SCOPE_IDENTITY();");
            SqlCommand Comm2 = con.CreateCommand();
            Comm2.CommandText = sb1.ToString();
            Comm2.Parameters.Add("@myForgnaploID", SqlDbType.Int, 0, "ForgnaploID");
            Comm2.Parameters.Add("@myFoOk", SqlDbType.Bit, 0, "FoOk");
            Comm2.Parameters.Add("@myVeszelyeztetettsegOkId", SqlDbType.Int, 0, "VeszelyeztetettsegOkId");
            Comm2.Parameters.Add("@myKezdete", SqlDbType.DateTime, 0, "Kezdete");
            Comm2.Parameters.Add("@myVege", SqlDbType.DateTime, 0, "Vege");
            Comm2.Parameters.Add("@myMegjegyzes", SqlDbType.VarChar, 1000, "Megjegyzes");
            Comm2.Parameters.Add("@myVeszelyeztetettId", SqlDbType.Int, 0, "VeszelyeztetettId");
            Comm2.Parameters["@myVeszelyeztetettId"].Direction = ParameterDirection.Output;
            DataAdapter.InsertCommand = Comm2;

            //Update parancs
            StringBuilder sb2 = new StringBuilder();
            sb2.Append("UPDATE CsGyJForgVeszelyez SET ForgnaploID = @myForgnaploID,FoOk = @myFoOk,");
            sb2.Append("VeszelyeztetettsegOkId = @myVeszelyeztetettsegOkId,Kezdete = @myKezdete,Vege = @myVege,Megjegyzes = @myMegjegyzes");
            sb2.Append(" WHERE VeszelyeztetettId = @myVeszelyeztetettId");
            SqlCommand Comm3 = con.CreateCommand();
            Comm3.CommandText = sb2.ToString();
            Comm3.Parameters.Add("@myForgnaploID", SqlDbType.Int, 0, "ForgnaploID");
            Comm3.Parameters.Add("@myFoOk", SqlDbType.Bit, 0, "FoOk");
            Comm3.Parameters.Add("@myVeszelyeztetettsegOkId", SqlDbType.Int, 0, "VeszelyeztetettsegOkId");
            Comm3.Parameters.Add("@myKezdete", SqlDbType.DateTime, 0, "Kezdete");
            Comm3.Parameters.Add("@myVege", SqlDbType.DateTime, 0, "Vege");
            Comm3.Parameters.Add("@myMegjegyzes", SqlDbType.VarChar, 1000, "Megjegyzes");
            Comm3.Parameters.Add("@myVeszelyeztetettId", SqlDbType.Int, 0, "VeszelyeztetettId");
            // Binding the key's Original version keeps the WHERE clause on the key as it was
            // loaded, even if its current value changed.
            Comm3.Parameters["@myVeszelyeztetettId"].SourceVersion = DataRowVersion.Original;
            DataAdapter.UpdateCommand = Comm3;

            //Delete parancs
            SqlCommand Comm4 = con.CreateCommand();
            Comm4.CommandText = "DELETE FROM CsGyJForgVeszelyez WHERE VeszelyeztetettId = @myVeszelyeztetettId";
            Comm4.Parameters.Add("@myVeszelyeztetettId", SqlDbType.Int, 0, "VeszelyeztetettId");
            // Deleted rows expose only their Original values, so this binding is required for the
            // delete to find its record.
            Comm4.Parameters["@myVeszelyeztetettId"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = Comm4;
            #endregion
            DataTable = new DataTable();
            // The connection is opened only when needed, but it is closed after Fill even if the
            // caller passed it in open.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(DataTable);
            con.Close();
            // The key is set after Fill because the column is created by Fill. It makes Rows.Find
            // by VeszelyeztetettId work.
            DataTable.PrimaryKey = new DataColumn[] { DataTable.Columns["VeszelyeztetettId"] };
        }
    }
}
