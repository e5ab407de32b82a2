/*
 * Loads every site of one institution, inactive ones included, together with a readable address,
 * and prepares an adapter that writes added, changed and deleted rows back. The insert marks each
 * new site active and returns its identity into TelephelyID; update and delete locate the row by
 * its original key. The connection is opened only if needed and closed after the fill, then
 * TelephelyID becomes the primary key for Find.
 */
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace synoro.Pages.Common
{
    public class IntezmenyTelephely
    {
        public DataTable DataTable;
        public SqlDataAdapter DataAdapter;

        //IntezmenyTelephely tábla meghívása
        public IntezmenyTelephely(int id, SqlConnection con)
        {
            StringBuilder sqlBuilder = new StringBuilder();

            // Unprefixed columns resolve to the site table. The names taken from the joins serve
            // display only and have no parameter in the write commands.
            sqlBuilder.Append("SELECT TelephelyID,IntezmenyID,Szekhely,TelephelyNev,TelephelyAzonosito,T.TelepulesID,T.KozterID,KoztJellegeID,Hazszam,");
            sqlBuilder.Append("HSZvHRSZ,Epulet,LepcsoHaz,Emelet,Ajto,Helyrajziszam,ct.IrSzam,ct.TelepulesNev,");
            sqlBuilder.Append("cu.KozteruletNev as KozteruletNev, ckj.Megnevezes AS KoztJellegeNev,");
            // With HSZvHRSZ 0 the address is postal code, settlement and a comma, then street,
            // street type and house number with a trailing dot. Each of those three parts is
            // skipped when null. Otherwise the address is postal code, settlement and the lot
            // number. For example, postal code 1234, settlement A, street B, type C and number 5
            // give "1234 A, B C 5.". Under SQL Server's default null concatenation, a missing
            // settlement makes the whole address null.
            sqlBuilder.Append(@" CASE T.HSZvHRSZ 
                              WHEN 0 THEN ct.IrSzam+' '+ct.TelepulesNev+','+ISNULL(' '+cu.KozteruletNev,'')+ISNULL(' '+ckj.Megnevezes,'')+ISNULL(' '+T.Hazszam+'.','')
                              ELSE ct.IrSzam+' '+ct.TelepulesNev+', Helyrajzi szám: '+T.Helyrajziszam
                            END AS Cim");
            sqlBuilder.Append(" FROM IntezmenyTelephely T");
            sqlBuilder.Append(" LEFT OUTER JOIN CimTelepules as ct ON T.TelepulesID = ct.TelepulesID");
            sqlBuilder.Append(" LEFT OUTER JOIN CimKozterulet as cu ON cu.KozteruletID = T.KozterID");
            sqlBuilder.Append(" LEFT OUTER JOIN CimKozterJellege as ckj ON ckj.KozJellegID = T.KoztJellegeID");
            // No Aktiv filter, so inactive sites are loaded too.
            sqlBuilder.Append(" WHERE IntezmenyID = @IntezmenyIDFilter");

            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sqlBuilder.ToString();
            cmd.Parameters.Add("@IntezmenyIDFilter", SqlDbType.Int);
            cmd.Parameters["@IntezmenyIDFilter"].Value = id;

            DataAdapter = new SqlDataAdapter(cmd);

            SqlCommand insertHCmd = con.CreateCommand();
            // Aktiv is fixed at 1 for new sites and does not appear in the update, so this adapter
            // never changes it.
            insertHCmd.CommandText = "INSERT INTO IntezmenyTelephely (IntezmenyID,Szekhely,TelephelyNev,TelephelyAzonosito,TelepulesID,KozterID,KoztJellegeID,Hazszam,Helyrajziszam,Epulet,LepcsoHaz,Emelet,Ajto,HSZvHRSZ,Aktiv)"
                + "VALUES (@myIntezmenyID,@mySzekhely,@myTelephelyNev,@myTelephelyAzonosito,@myTelepulesID,@myKozterID,@myKoztJellegeID,@myHazszam,@myHelyrajziszam,@myEpulet,@myLepcsoHaz,@myEmelet,@myAjto,@myHSZvHRSZ,1)"
                + " SELECT @myTelephelyID = SCOPE_IDENTITY();";
            Add_Parameters(insertHCmd);
            // The new identity flows back into the row's TelephelyID after each insert.
            insertHCmd.Parameters["@myTelephelyID"].Direction = ParameterDirection.Output;
            DataAdapter.InsertCommand = insertHCmd;

            SqlCommand updateHcmd = con.CreateCommand();
            updateHcmd.CommandText = "UPDATE IntezmenyTelephely SET IntezmenyID = @myIntezmenyID,Szekhely = @mySzekhely,TelephelyNev = @myTelephelyNev,TelephelyAzonosito = @myTelephelyAzonosito,"
                + "TelepulesID = @myTelepulesID,KozterID = @myKozterID,KoztJellegeID = @myKoztJellegeID,Hazszam = @myHazszam,Helyrajziszam = @myHelyrajziszam,"
                + "Epulet = @myEpulet,LepcsoHaz = @myLepcsoHaz,Emelet = @myEmelet,Ajto = @myAjto,HSZvHRSZ = @myHSZvHRSZ"
                + " WHERE TelephelyID = @myTelephelyID";
            Add_Parameters(updateHcmd);
            // The update matches the row by the key it was loaded with.
            updateHcmd.Parameters["@myTelephelyID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.UpdateCommand = updateHcmd;

            SqlCommand deleteCmd = con.CreateCommand();
            deleteCmd.CommandText = "DELETE FROM IntezmenyTelephely WHERE TelephelyID = @myTelephelyID";
            // Delete needs only the original key.
            deleteCmd.Parameters.Add("@myTelephelyID", SqlDbType.Int, 0, "TelephelyID");
            deleteCmd.Parameters["@myTelephelyID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = deleteCmd;

            DataTable = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(DataTable);
            con.Close();
            // Set after the fill, so Rows.Find works on TelephelyID.
            DataTable.PrimaryKey = new DataColumn[] { DataTable.Columns["TelephelyID"] };
        }

        private void Add_Parameters(SqlCommand cmd)
        {
            // Each parameter is bound to its same-named column. The sizes limit the text values,
            // so longer strings are cut to that length when sent.
            cmd.Parameters.Add("@myIntezmenyID", SqlDbType.Int, 0, "IntezmenyID");
            cmd.Parameters.Add("@mySzekhely", SqlDbType.Bit, 0, "Szekhely");
            cmd.Parameters.Add("@myTelephelyNev", SqlDbType.VarChar, 100, "TelephelyNev");
            cmd.Parameters.Add("@myTelephelyAzonosito", SqlDbType.VarChar, 20, "TelephelyAzonosito");
            cmd.Parameters.Add("@myTelepulesID", SqlDbType.Int, 0, "TelepulesID");
            cmd.Parameters.Add("@myKozterID", SqlDbType.Int, 0, "KozterID");
            cmd.Parameters.Add("@myKoztJellegeID", SqlDbType.Int, 0, "KoztJellegeID");
            cmd.Parameters.Add("@myHazszam", SqlDbType.VarChar, 20, "Hazszam");
            cmd.Parameters.Add("@myHelyrajziszam", SqlDbType.VarChar, 30, "Helyrajziszam");
            cmd.Parameters.Add("@myEpulet", SqlDbType.VarChar, 10, "Epulet");
            cmd.Parameters.Add("@myLepcsoHaz", SqlDbType.VarChar, 10, "LepcsoHaz");
            cmd.Parameters.Add("@myEmelet", SqlDbType.VarChar, 10, "Emelet");
            cmd.Parameters.Add("@myAjto", SqlDbType.VarChar, 10, "Ajto");
            cmd.Parameters.Add("@myHSZvHRSZ", SqlDbType.Bit, 0, "HSZvHRSZ");
            cmd.Parameters.Add("@myTelephelyID", SqlDbType.Int, 0, "TelephelyID");
        }
    }
}
