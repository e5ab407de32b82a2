/*
 * Loads the CimTelephely rows of one JogiSzemelyID into a DataTable, with the joined lookup names
 * and a composed Cim string, and prepares an adapter that can write that table's changes back. The
 * constructor works in a fixed order. It builds the filtered select, attaches insert, update and
 * delete commands bound to row columns, fills the table on the given connection and then sets
 * TelephelyID as the primary key. Callers edit TelephelyDataTable and pass it to
 * TelephelySqlDataAdapter.Update to save their edits.
 */
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace synoro.Class
{
    public class CimTelephely
    {
        /// <summary>
        /// Holds the loaded rows; the joined names and the Cim column are for display only, since
        /// none of the write commands reads them.
        /// </summary>
        public DataTable TelephelyDataTable;
        /// <summary>
        /// Carries the select plus the insert, update and delete commands built in the constructor;
        /// its Update call is what writes edits to the database.
        /// </summary>
        public SqlDataAdapter TelephelySqlDataAdapter;

        //CimTelephely tábla meghívása
        public CimTelephely(int id, SqlConnection con)
        {
            StringBuilder sqlBuilder = new StringBuilder();

            // The lookup tables are joined with LEFT OUTER JOIN, so a row whose TelepulesID,
            // KozterID or KoztJellegeID has no match still appears, with NULL names.
            sqlBuilder.Append("SELECT TelephelyID,JogiSzemelyID,T.TelepulesID,T.KozterID,KoztJellegeID,Hazszam,Kerulet,");
            sqlBuilder.Append("HSzVHRSz,Epulet,LepcsoHaz,Emelet,Ajto,Helyrajziszam,ct.IrSzam,ct.TelepulesNev,");
            sqlBuilder.Append("cu.KozteruletNev as KozteruletNev, ckj.Megnevezes AS KoztJellegeNev,");
            // Cim is chosen by HSzVHRSz. A value of 0 gives the street form, 1 gives postcode,
            // town and the Helyrajziszam value, and NULL gives postcode and town only. Each
            // optional part is wrapped as ISNULL(' '+x,''), so a NULL part drops out together with
            // its separator. For example, Hazszam '12' with Epulet NULL yields ' 12.' and no '
            // ép.' segment.
            sqlBuilder.Append(@" CASE T.HSZvHRSZ 
                              WHEN 0 THEN TRIM(ct.IrSzam)+' '+ct.TelepulesNev+','+ISNULL(' '+cu.KozteruletNev,'')+ISNULL(' '+ckj.Megnevezes,'')+ISNULL(' '+T.Hazszam+'.','')+
                                            ISNULL(' '+ TRIM(T.Epulet)+' ép.','')+ISNULL(' '+TRIM(T.LepcsoHaz)+' lph.','')+ ISNULL(' '+TRIM(T.Emelet)+' em.','')+ ISNULL(' '+TRIM(T.Ajto)+' ajtó','')
                              WHEN 1 THEN TRIM(ct.IrSzam)+' '+ct.TelepulesNev+', Helyrajzi szám: '+T.Helyrajziszam
                              ELSE TRIM(ct.IrSzam)+' '+ct.TelepulesNev
                            END AS Cim");
            sqlBuilder.Append(" FROM CimTelephely T");
            sqlBuilder.Append(" LEFT OUTER JOIN CimTelepules as ct ON T.TelepulesID = ct.TelepulesID");
            sqlBuilder.Append(" LEFT OUTER JOIN CimOrszag as co ON co.OrszagID=ct.OrszagID");
            sqlBuilder.Append(" LEFT OUTER JOIN CimKozterulet as cu ON cu.KozteruletID = T.KozterID");
            sqlBuilder.Append(" LEFT OUTER JOIN CimKozterJellege as ckj ON ckj.KozJellegID = T.KoztJellegeID");
            // This is the only filter; the id argument reaches it as a typed parameter rather than
            // as text pasted into the query.
            sqlBuilder.Append(" WHERE JogiSzemelyID = @JogiSzemelyIDFilter");



            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sqlBuilder.ToString();
            cmd.Parameters.Add("@JogiSzemelyIDFilter", SqlDbType.Int);
            cmd.Parameters["@JogiSzemelyIDFilter"].Value = id;

            TelephelySqlDataAdapter = new SqlDataAdapter(cmd);

            StringBuilder insertCmd = new StringBuilder();

            // Kerulet and the display columns are not in this list, and the update below leaves
            // them out too, so they are read but never written by this adapter.
            insertCmd.Append("INSERT INTO CimTelephely (JogiSzemelyID,TelepulesID,KozterID,KoztJellegeID,Hazszam,Helyrajziszam,Epulet,");
            insertCmd.Append("LepcsoHaz,Emelet,Ajto,HSzVHRSz)");
            insertCmd.Append("VALUES (@myJogiSzemelyID,@myTelepulesID,@myKozterID,@myKoztJellegeID,@myHazszam,@myHelyrajziszam,@myEpulet,");
            insertCmd.Append("@myLepcsoHaz,@myEmelet,@myAjto,@myHSzVHRSz)");
            // The trailing SELECT puts the identity generated by this insert into @myTelephelyID;
            // because that parameter is an output bound to TelephelyID, the adapter writes the
            // database key back into the inserted row.
            insertCmd.Append(" SELECT @myTelephelyID = SCOPE_IDENTITY();");

            SqlCommand insertHCmd = con.CreateCommand();
            insertHCmd.CommandText = insertCmd.ToString();
            insertHCmd.Parameters.Add("@myJogiSzemelyID", SqlDbType.Int, 0, "JogiSzemelyID");
            insertHCmd.Parameters.Add("@myTelepulesID", SqlDbType.Int, 0, "TelepulesID");
            insertHCmd.Parameters.Add("@myKozterID", SqlDbType.Int, 0, "KozterID");
            insertHCmd.Parameters.Add("@myKoztJellegeID", SqlDbType.Int, 0, "KoztJellegeID");
            // The size given to each VarChar parameter limits how many characters of the row value
            // are sent.
            insertHCmd.Parameters.Add("@myHazszam", SqlDbType.VarChar, 20, "Hazszam");
            insertHCmd.Parameters.Add("@myHelyrajziszam", SqlDbType.VarChar, 30, "Helyrajziszam");
            insertHCmd.Parameters.Add("@myEpulet", SqlDbType.VarChar, 10, "Epulet");
            insertHCmd.Parameters.Add("@myLepcsoHaz", SqlDbType.VarChar, 10, "LepcsoHaz");
            insertHCmd.Parameters.Add("@myEmelet", SqlDbType.VarChar, 10, "Emelet");
            insertHCmd.Parameters.Add("@myAjto", SqlDbType.VarChar, 10, "Ajto");
            insertHCmd.Parameters.Add("@myHSzVHRSz", SqlDbType.Bit, 0, "HSzVHRSz");
            insertHCmd.Parameters.Add("@myTelephelyID", SqlDbType.Int, 0, "TelephelyID");
            insertHCmd.Parameters["@myTelephelyID"].Direction = ParameterDirection.Output;

            TelephelySqlDataAdapter.InsertCommand = insertHCmd;

            StringBuilder updateCmd = new StringBuilder();

            updateCmd.Append("UPDATE CimTelephely SET JogiSzemelyID = @myJogiSzemelyID,TelepulesID = @myTelepulesID,KozterID = @myKozterID,KoztJellegeID = @myKoztJellegeID,");
            updateCmd.Append("Hazszam = @myHazszam,Helyrajziszam = @myHelyrajziszam,Epulet = @myEpulet,LepcsoHaz = @myLepcsoHaz,Emelet = @myEmelet,Ajto = @myAjto,HSzVHRSz=@myHSzVHRSz");
            updateCmd.Append(" WHERE TelephelyID = @myTelephelyID");

            SqlCommand updateHcmd = con.CreateCommand();
            updateHcmd.CommandText = updateCmd.ToString();
            updateHcmd.Parameters.Add("@myJogiSzemelyID", SqlDbType.Int, 0, "JogiSzemelyID");
            updateHcmd.Parameters.Add("@myTelepulesID", SqlDbType.Int, 0, "TelepulesID");
            updateHcmd.Parameters.Add("@myKozterID", SqlDbType.Int, 0, "KozterID");
            updateHcmd.Parameters.Add("@myKoztJellegeID", SqlDbType.Int, 0, "KoztJellegeID");
            updateHcmd.Parameters.Add("@myHazszam", SqlDbType.VarChar, 20, "Hazszam");
            updateHcmd.Parameters.Add("@myHelyrajziszam", SqlDbType.VarChar, 30, "Helyrajziszam");
            updateHcmd.Parameters.Add("@myEpulet", SqlDbType.VarChar, 10, "Epulet");
            updateHcmd.Parameters.Add("@myLepcsoHaz", SqlDbType.VarChar, 10, "LepcsoHaz");
            updateHcmd.Parameters.Add("@myEmelet", SqlDbType.VarChar, 10, "Emelet");
            updateHcmd.Parameters.Add("@myAjto", SqlDbType.VarChar, 10, "Ajto");
            updateHcmd.Parameters.Add("@myHSzVHRSz", SqlDbType.Bit, 0, "HSzVHRSz");
            updateHcmd.Parameters.Add("@myTelephelyID", SqlDbType.Int, 0, "TelephelyID");
            // Taking the Original version keeps the WHERE clause on the row as it was loaded, even
            // if TelephelyID was changed in memory.
            updateHcmd.Parameters["@myTelephelyID"].SourceVersion = DataRowVersion.Original;

            TelephelySqlDataAdapter.UpdateCommand = updateHcmd;


            SqlCommand deleteCmd = con.CreateCommand();
            deleteCmd.CommandText = "DELETE FROM CimTelephely WHERE TelephelyID = @myTelephelyID";
            deleteCmd.Parameters.Add("@myTelephelyID", SqlDbType.Int, 0, "TelephelyID");
            // A deleted row exposes only its original values, so the key must be read from that
            // version.
            deleteCmd.Parameters["@myTelephelyID"].SourceVersion = DataRowVersion.Original;

            TelephelySqlDataAdapter.DeleteCommand = deleteCmd;

            TelephelyDataTable = new DataTable();

            // The connection is opened only when needed but is closed after the fill in every
            // case, so a caller that passed an open connection gets it back closed.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            TelephelySqlDataAdapter.Fill(TelephelyDataTable);
            con.Close();
            // Fill does not add a key here, so it is set afterwards; this enables Rows.Find by
            // TelephelyID and makes the table reject duplicate keys.
            TelephelyDataTable.PrimaryKey = new DataColumn[] { TelephelyDataTable.Columns["TelephelyID"] };
        }
    }
}
