/*
 * Loads the institution rows of one module into a DataTable and keeps a SqlDataAdapter with
 * select, insert and update commands so that edits made to that table can be written back to the
 * database. The constructor picks the module key, builds the three commands, fills the table and,
 * if no row matched, saves a placeholder row so the table is not left empty. Save then sends
 * pending row changes through the same adapter. Callers must keep the same instance, because the
 * adapter and the table it writes back are held together between calls.
 */
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace synoro.Class
{
    public class IntezmenyClass
    {
        /// <summary>
        /// Holds the commands built in the constructor; Save needs it to send changes back.
        /// </summary>
        private SqlDataAdapter DataAdapter;

        /// <summary>
        /// Callers edit these rows directly. On save, Added rows run the insert command and
        /// Modified rows run the update command. No delete command is set, so deleted rows cannot
        /// be saved through this adapter.
        /// </summary>
        public DataTable IntezDataTable;

        public IntezmenyClass(string modulka, SqlConnection con)
        {
            // Module code to key: "3" gives "Szolgalat" and "4" gives "Kozpont". For "5" the key
            // is the Ertek read for "HSNyIntkod", and for any other code it is the Ertek read for
            // "SzocEtkeztetesIntkod".
            string modulAzon = modulka == "3" ? "Szolgalat" : modulka == "4" ? "Kozpont" :
                new Pages.Alapszolgaltatasok.HSNY.Class.ClsGetDBParam(modulka == "5" ? "HSNyIntkod" : "SzocEtkeztetesIntkod").Ertek;
            StringBuilder strSQL = new StringBuilder();

            // The LEFT OUTER JOINs keep an institution even when its settlement, street or street
            // type id is 0 or has no match; the joined name columns are then null.
            strSQL.Append("SELECT IntezmenyID,IntezmenyNeve,Torzsszam,StatFotev,MegyeKod,Telefon,Email,HonlapCim,ModulAzon,IntTelepAzon,IntTelephelyAzon,");
            strSQL.Append("I.TelepulesID,I.KozterID,I.KoztJellegeID,HSzVHRSz,Hazszam,Helyrajziszam,Epulet,LepcsoHaz,Emelet,Ajto,");
            strSQL.Append("ct.IrSzam,ct.TelepulesNev,ct.Kerulet,cu.KozteruletNev,ckj.Megnevezes AS KoztJellegeNev");
            strSQL.Append(" FROM Intezmeny I");
            strSQL.Append(" LEFT OUTER JOIN CimTelepules as ct ON ct.TelepulesID =  I.TelepulesID");
            strSQL.Append(" LEFT OUTER JOIN CimKozterulet as cu ON cu.KozteruletID = I.KozterID");
            strSQL.Append(" LEFT OUTER JOIN CimKozterJellege as ckj ON ckj.KozJellegID = I.KoztJellegeID");
            // Only this module's rows are loaded, sorted by name.
            strSQL.Append(" WHERE ModulAzon = '" + modulAzon + "' ORDER BY IntezmenyNeve");

            SqlCommand SelectCommand = con.CreateCommand();
            SelectCommand.CommandText = strSQL.ToString();
            // The adapter uses this command for Fill.
            DataAdapter = new SqlDataAdapter(SelectCommand);


            StringBuilder strSQL_I = new StringBuilder();
            strSQL_I.Append("INSERT INTO Intezmeny (IntezmenyNeve,Torzsszam,StatFotev,MegyeKod,Telefon,Email,HonlapCim,ModulAzon,IntTelepAzon,IntTelephelyAzon,");
            strSQL_I.Append("TelepulesID,KozterID,KoztJellegeID,HSzVHRSz,Hazszam,Helyrajziszam,Epulet,LepcsoHaz,Emelet,Ajto)");
            strSQL_I.Append("VALUES (@myIntezmenyNeve,@myTorzsszam,@myStatFotev,@myMegyeKod,@myTelefon,@myEmail,@myHonlapCim,@myModulAzon,@myIntTelepAzon,");
            strSQL_I.Append("@myIntTelephelyAzon,@myTelepulesID,@myKozterID,@myKoztJellegeID,@myHSzVHRSz,@myHazszam,@myHelyrajziszam,@myEpulet,@myLepcsoHaz,");
            strSQL_I.Append("@myEmelet,@myAjto)");
            // SCOPE_IDENTITY gives the identity created by this insert in the same scope, so
            // identities made by triggers do not replace it.
            strSQL_I.Append(" SELECT @myIntezmenyID = SCOPE_IDENTITY();");
            
            //Beszúró parancs
            SqlCommand InsertCommand = con.CreateCommand();
            InsertCommand.CommandText = strSQL_I.ToString();
            // Each parameter is mapped to a source column, so for each row the adapter copies that
            // column's current value into the parameter.
            InsertCommand.Parameters.Add("@myIntezmenyNeve", SqlDbType.VarChar, 200, "IntezmenyNeve");
            InsertCommand.Parameters.Add("@myTorzsszam", SqlDbType.Int, 0, "Torzsszam");
            InsertCommand.Parameters.Add("@myStatFotev", SqlDbType.Int, 0, "StatFotev");
            InsertCommand.Parameters.Add("@myMegyeKod", SqlDbType.VarChar, 2, "MegyeKod");
            InsertCommand.Parameters.Add("@myTelefon", SqlDbType.VarChar, 20, "Telefon");
            InsertCommand.Parameters.Add("@myIntTelepAzon", SqlDbType.VarChar, 10, "IntTelepAzon");
            InsertCommand.Parameters.Add("@myIntTelephelyAzon", SqlDbType.VarChar, 20, "IntTelephelyAzon");
            InsertCommand.Parameters.Add("@myEmail", SqlDbType.VarChar, 50, "Email");
            InsertCommand.Parameters.Add("@myHonlapCim", SqlDbType.VarChar, 100, "HonlapCim");
            // The module key is fixed to this instance's key instead of being read from the row,
            // so every inserted row belongs to the loaded module.
            InsertCommand.Parameters.Add("@myModulAzon", SqlDbType.VarChar, 10).Value = modulAzon;
            InsertCommand.Parameters.Add("@myTelepulesID", SqlDbType.Int, 0, "TelepulesID");
            InsertCommand.Parameters.Add("@myKozterID", SqlDbType.Int, 0, "KozterID");
            InsertCommand.Parameters.Add("@myKoztJellegeID", SqlDbType.Int, 0, "KoztJellegeID");
            InsertCommand.Parameters.Add("@myHSZvHRSZ", SqlDbType.Bit, 1, "HSzVHRSz");
            InsertCommand.Parameters.Add("@myHazszam", SqlDbType.VarChar, 20, "Hazszam");
            InsertCommand.Parameters.Add("@myHelyrajziszam", SqlDbType.VarChar, 30, "Helyrajziszam");
            InsertCommand.Parameters.Add("@myEpulet", SqlDbType.VarChar, 10, "Epulet");
            InsertCommand.Parameters.Add("@myLepcsoHaz", SqlDbType.VarChar, 10, "LepcsoHaz");
            InsertCommand.Parameters.Add("@myEmelet", SqlDbType.VarChar, 10, "Emelet");
            InsertCommand.Parameters.Add("@myAjto", SqlDbType.VarChar, 10, "Ajto");
            //A legutolsó Insert végrehajtása után visszaadja az IntezmenyID értékét
            InsertCommand.Parameters.Add("@myIntezmenyID", SqlDbType.Int, 0, "IntezmenyID");
            // Output direction lets the adapter copy the new id back into the row's IntezmenyID
            // column after the insert, so later updates of that row can find it.
            InsertCommand.Parameters["@myIntezmenyID"].Direction = ParameterDirection.Output;
            DataAdapter.InsertCommand = InsertCommand;


            StringBuilder strSQL_U = new StringBuilder();
            // Each saved row rewrites every editable column, not just the changed ones.
            strSQL_U.Append("UPDATE Intezmeny SET IntezmenyNeve = @myIntezmenyNeve, Torzsszam = @myTorzsszam, StatFotev = @myStatFotev, MegyeKod = @myMegyeKod,");
            strSQL_U.Append("Telefon = @myTelefon, Email = @myEmail, HonlapCim = @myHonlapCim, ModulAzon = @myModulAzon,");
            strSQL_U.Append("TelepulesID=@myTelepulesID,KozterID=@myKozterID,KoztJellegeID=@myKoztJellegeID,HSzVHRSz=@myHSzVHRSz,Hazszam=@myHazszam,");
            strSQL_U.Append("Helyrajziszam=@myHelyrajziszam,Epulet=@myEpulet,LepcsoHaz=@myLepcsoHaz,Emelet=@myEmelet,Ajto=@myAjto,IntTelepAzon=@myIntTelepAzon,");
            strSQL_U.Append("IntTelephelyAzon=@myIntTelephelyAzon");
            strSQL_U.Append(" WHERE IntezmenyID = @myIntezmenyID");

            SqlCommand UpdateCommand = con.CreateCommand();
            UpdateCommand.CommandText = strSQL_U.ToString();
            UpdateCommand.Parameters.Add("@myIntezmenyNeve", SqlDbType.VarChar, 200, "IntezmenyNeve");
            UpdateCommand.Parameters.Add("@myTorzsszam", SqlDbType.Int, 0, "Torzsszam");
            UpdateCommand.Parameters.Add("@myStatFotev", SqlDbType.Int, 0, "StatFotev");
            UpdateCommand.Parameters.Add("@myMegyeKod", SqlDbType.VarChar, 2, "MegyeKod");
            UpdateCommand.Parameters.Add("@myTelefon", SqlDbType.VarChar, 20, "Telefon");
            UpdateCommand.Parameters.Add("@myIntTelepAzon", SqlDbType.VarChar, 10, "IntTelepAzon");
            UpdateCommand.Parameters.Add("@myIntTelephelyAzon", SqlDbType.VarChar, 12, "IntTelephelyAzon");
            UpdateCommand.Parameters.Add("@myEmail", SqlDbType.VarChar, 50, "Email");
            UpdateCommand.Parameters.Add("@myHonlapCim", SqlDbType.VarChar, 100, "HonlapCim");
            // Unlike the insert, the module key here comes from the row itself.
            UpdateCommand.Parameters.Add("@myModulAzon", SqlDbType.VarChar, 10, "ModulAzon");
            UpdateCommand.Parameters.Add("@myTelepulesID", SqlDbType.Int, 0, "TelepulesID");
            UpdateCommand.Parameters.Add("@myKozterID", SqlDbType.Int, 0, "KozterID");
            UpdateCommand.Parameters.Add("@myKoztJellegeID", SqlDbType.Int, 0, "KoztJellegeID");
            UpdateCommand.Parameters.Add("@myHSZvHRSZ", SqlDbType.Bit, 1, "HSzVHRSz");
            UpdateCommand.Parameters.Add("@myHazszam", SqlDbType.VarChar, 20, "Hazszam");
            UpdateCommand.Parameters.Add("@myHelyrajziszam", SqlDbType.VarChar, 30, "Helyrajziszam");
            UpdateCommand.Parameters.Add("@myEpulet", SqlDbType.VarChar, 10, "Epulet");
            UpdateCommand.Parameters.Add("@myLepcsoHaz", SqlDbType.VarChar, 10, "LepcsoHaz");
            UpdateCommand.Parameters.Add("@myEmelet", SqlDbType.VarChar, 10, "Emelet");
            UpdateCommand.Parameters.Add("@myAjto", SqlDbType.VarChar, 10, "Ajto");
            UpdateCommand.Parameters.Add("@myIntezmenyID", SqlDbType.Int, 0, "IntezmenyID");
            // The WHERE uses the id as it was loaded, so a changed IntezmenyID in the row still
            // targets the stored record.
            UpdateCommand.Parameters["@myIntezmenyID"].SourceVersion = System.Data.DataRowVersion.Original;
            DataAdapter.UpdateCommand = UpdateCommand;

            // Az intézmény tábla megnyítása
            IntezDataTable = new DataTable();
            // Opens only a closed connection; it is closed again after loading either way.
            if (con.State != ConnectionState.Open) {
                con.Open();
            }
            // Fill returns the number of rows added, and zero means this module has no institution
            // yet.
            if (DataAdapter.Fill(IntezDataTable) == 0) {
                // Placeholder row: the name is a single space, the ids and the flag are 0, and the
                // module key is set so the row matches the WHERE filter on the next load.
                DataRow UjSor = IntezDataTable.NewRow();
                UjSor["IntezmenyNeve"] = " ";
                UjSor["Torzsszam"] = "0";
                UjSor["TelepulesID"] = 0;
                UjSor["KozterID"] = 0;
                UjSor["KoztJellegeID"] = 0;
                UjSor["HSzVHRSz"] = 0;
                UjSor["ModulAzon"] = modulAzon;
                IntezDataTable.Rows.Add(UjSor);
                // The new row is Added, so this runs the insert; the output parameter then fills
                // IntezmenyID, leaving one saved row in the table.
                DataAdapter.Update(IntezDataTable);
            }
            // The connection is left closed after loading, so Save reopens it when needed.
            con.Close();
        }

        // A táblázat adatainak mentése
        public void Save(SqlConnection con)
        {
            // Opens the connection only if it is not already open, mirroring the constructor.
            if (con.State != ConnectionState.Open) {
                con.Open();
            }
            // Runs one insert or update per changed row. After each success the row is accepted,
            // so calling Save again sends nothing for it.
            DataAdapter.Update(IntezDataTable);
            con.Close();
        }

    }

}
