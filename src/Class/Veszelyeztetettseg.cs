/*
 * Loads the CsGyJVeszelyeztetettAdat rows of one EsetnaploID into two DataTables, one for Rontott
 * = 0 and one for Rontott = 1, and prepares one SqlDataAdapter whose insert, update and delete
 * commands write edits back by VeszelyeztetettId. Each row also carries VeszNev from GYJVeszOka,
 * which is read but never written back. Both tables are filled in the constructor. Afterwards the
 * adapter's select command is the Rontott = 1 query.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Data.SqlClient;

namespace synoro.Class
{
    public class Veszelyeztetettseg
    {
        /// <summary>
        /// Rows with Rontott = 0, keyed by VeszelyeztetettId.
        /// </summary>
        public System.Data.DataTable DataTable;
        /// <summary>
        /// Rows with Rontott = 1, with the same columns and key.
        /// </summary>
        public System.Data.DataTable rontottTable;
        /// <summary>
        /// Its write commands serve either table, and after construction its select command loads
        /// the flagged rows.
        /// </summary>
        public System.Data.SqlClient.SqlDataAdapter DataAdapter;
        
     
        public Veszelyeztetettseg(int id, System.Data.SqlClient.SqlConnection con)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT V.VeszelyeztetettId,V.EsetnaploID,V.FoOk,V.VeszelyeztetettsegOkId,V.Kezdete,V.Vege,V.Megjegyzes,VO.MEGNEVEZES AS VeszNev,V.Rontott");
            sb.Append(" FROM CsGyJVeszelyeztetettAdat V");
            // The left join keeps rows whose reason ID has no match in GYJVeszOka; their VeszNev
            // is then NULL.
            sb.Append(" LEFT OUTER JOIN GYJVeszOka VO ON VO.VeszelyOkID = V.VeszelyeztetettsegOkId");
            // The ID is an int appended as digits to the SQL text.
            sb.Append(" WHERE EsetnaploID = " + id.ToString());
            sb.Append(" AND V.Rontott = 0");
            SqlCommand cmdSelect = con.CreateCommand();
            cmdSelect.CommandText = sb.ToString();
            DataAdapter = new SqlDataAdapter(cmdSelect);
            //INSERT
            StringBuilder sbi = new StringBuilder();
            // VeszNev is not among the inserted columns, so values typed into it stay local.
            sbi.Append("INSERT INTO CsGyJVeszelyeztetettAdat (EsetnaploID,FoOk,VeszelyeztetettsegOkId,Kezdete,Vege,Megjegyzes,Rontott)");
            sbi.Append("VALUES (@myEsetnaploID,@myFoOk,@myVeszelyeztetettsegOkId,@myKezdete,@myVege,@myMegjegyzes,@myRontott)");
            // SCOPE_IDENTITY returns the key created by this insert, and as an output parameter it
            // fills VeszelyeztetettId in the new row during Update.
            sbi.Append(" SELECT @myVeszelyeztetettId = SCOPE_IDENTITY();");
            SqlCommand cmdInsert = con.CreateCommand();
            cmdInsert.CommandText = sbi.ToString();
            cmdInsert.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            cmdInsert.Parameters.Add("@myFoOk", SqlDbType.Bit, 0, "FoOk");
            cmdInsert.Parameters.Add("@myVeszelyeztetettsegOkId", SqlDbType.Int, 0, "VeszelyeztetettsegOkId");
            cmdInsert.Parameters.Add("@myKezdete", SqlDbType.DateTime, 0, "Kezdete");
            cmdInsert.Parameters.Add("@myVege", SqlDbType.DateTime, 0, "Vege");
            cmdInsert.Parameters.Add("@myMegjegyzes", SqlDbType.VarChar, 1000, "Megjegyzes");
            cmdInsert.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            cmdInsert.Parameters.Add("@myVeszelyeztetettId", SqlDbType.Int, 0, "VeszelyeztetettId");
            cmdInsert.Parameters["@myVeszelyeztetettId"].Direction = ParameterDirection.Output;
            DataAdapter.InsertCommand = cmdInsert;
            //UPDATE
            StringBuilder sbu = new StringBuilder();
            sbu.Append("UPDATE CsGyJVeszelyeztetettAdat SET EsetnaploID = @myEsetnaploID,FoOk = @myFoOk,Rontott = @myRontott,");
            sbu.Append("VeszelyeztetettsegOkId = @myVeszelyeztetettsegOkId,Kezdete = @myKezdete,Vege = @myVege,Megjegyzes = @myMegjegyzes");
            sbu.Append(" WHERE VeszelyeztetettId = @myVeszelyeztetettId");
            SqlCommand cmdUpdate = con.CreateCommand();
            cmdUpdate.CommandText = sbu.ToString();
            cmdUpdate.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            cmdUpdate.Parameters.Add("@myFoOk", SqlDbType.Bit, 0, "FoOk");
            cmdUpdate.Parameters.Add("@myVeszelyeztetettsegOkId", SqlDbType.Int, 0, "VeszelyeztetettsegOkId");
            cmdUpdate.Parameters.Add("@myKezdete", SqlDbType.DateTime, 0, "Kezdete");
            cmdUpdate.Parameters.Add("@myVege", SqlDbType.DateTime, 0, "Vege");
            cmdUpdate.Parameters.Add("@myMegjegyzes", SqlDbType.VarChar, 1000, "Megjegyzes");
            cmdUpdate.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            cmdUpdate.Parameters.Add("@myVeszelyeztetettId", SqlDbType.Int, 0, "VeszelyeztetettId");
            // The original key finds the stored row even if VeszelyeztetettId was changed in the
            // DataTable.
            cmdUpdate.Parameters["@myVeszelyeztetettId"].SourceVersion = DataRowVersion.Original;
            DataAdapter.UpdateCommand = cmdUpdate;
            //DELETE  
            SqlCommand cmdDelete = con.CreateCommand();
            cmdDelete.CommandText = "DELETE FROM CsGyJVeszelyeztetettAdat WHERE VeszelyeztetettId = @myVeszelyeztetettId";
            cmdDelete.Parameters.Add("@myVeszelyeztetettId", SqlDbType.Int, 0, "VeszelyeztetettId");
            // A deleted DataRow keeps only its original version, so the key has to be read from
            // it.
            cmdDelete.Parameters["@myVeszelyeztetettId"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = cmdDelete;
            //SELECT
            DataTable = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            };
            DataAdapter.Fill(DataTable);
            con.Close();
            // The key and the default below are set after Fill, because these columns exist only
            // once Fill has created them from the query result.
            DataTable.PrimaryKey = new DataColumn[] { DataTable.Columns["VeszelyeztetettId"] };
            DataTable.Columns["Rontott"].DefaultValue = false; // az új sor nem rontott (Esetnaplo_Insert nem tölti ki)
            sb = new StringBuilder();
            sb.Append("SELECT V.VeszelyeztetettId,V.EsetnaploID,V.FoOk,V.VeszelyeztetettsegOkId,V.Kezdete,V.Vege,V.Megjegyzes,VO.MEGNEVEZES AS VeszNev,V.Rontott");
            sb.Append(" FROM CsGyJVeszelyeztetettAdat V");
            sb.Append(" LEFT OUTER JOIN GYJVeszOka VO ON VO.VeszelyOkID = V.VeszelyeztetettsegOkId");
            sb.Append(" WHERE EsetnaploID = " + id.ToString());
            sb.Append(" AND V.Rontott = 1");
            cmdSelect = con.CreateCommand();
            cmdSelect.CommandText = sb.ToString();
            // Only the select command is replaced, so the write commands still apply to either
            // table.
            DataAdapter.SelectCommand = cmdSelect;
            rontottTable = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            };
            // The connection is opened again only when closed and is closed after this Fill as
            // well.
            DataAdapter.Fill(rontottTable);
            con.Close();
            rontottTable.PrimaryKey = new DataColumn[] { rontottTable.Columns["VeszelyeztetettId"] };
        }
    }
}
