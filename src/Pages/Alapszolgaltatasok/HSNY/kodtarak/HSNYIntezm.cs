/*
 * Loads the Intezmeny records for one ModulAzon into a public DataTable, with names from the
 * CimTelepules, CimKozterulet and CimKozterJellege tables joined in, and writes changes back
 * through a SqlDataAdapter. The constructor builds the select, insert and update commands and
 * fills the table. When no row exists for the module, it adds a placeholder row and inserts it at
 * once, so a completed construction leaves at least one row. Callers edit IntezDataTable and then
 * call Save, which sends added rows as INSERT and modified rows as UPDATE.
 */
using System.Data;
using System.Data.SqlClient;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak
{
    public class HSNYIntezm
    {
        /// <summary>
        /// Holds the commands built in the constructor; Save reuses them.
        /// </summary>
        private SqlDataAdapter DataAdapter;
        /// <summary>
        /// Includes the joined name columns, which the insert and update commands do not write
        /// back.
        /// </summary>
        public DataTable IntezDataTable;

        public HSNYIntezm(string modulka, SqlConnection con)
        {
            string Strsql;
            Strsql = "SELECT IntezmenyID,IntezmenyNeve,Torzsszam,StatFotev,MegyeKod,Telefon,Email,HonlapCim,ModulAzon,IntTelepAzon,IntTelephelyAzon,";
            Strsql += "I.TelepulesID,I.KozterID,I.KoztJellegeID,HSzVHRSz,Hazszam,Helyrajziszam,Epulet,LepcsoHaz,Emelet,Ajto,";
            Strsql += "ct.IrSzam,ct.TelepulesNev,ct.Kerulet,cu.KozteruletNev,ckj.Megnevezes AS KoztJellegeNev";
            Strsql += " FROM Intezmeny I";
            Strsql += " LEFT OUTER JOIN CimTelepules as ct ON ct.TelepulesID =  I.TelepulesID";
            Strsql += " LEFT OUTER JOIN CimKozterulet as cu ON cu.KozteruletID = I.KozterID";
            Strsql += " LEFT OUTER JOIN CimKozterJellege as ckj ON ckj.KozJellegID = I.KoztJellegeID";
            Strsql += " WHERE ModulAzon = @myModulAzon ORDER BY IntezmenyNeve";
            SqlCommand MyCommand = con.CreateCommand();
            MyCommand.CommandText = Strsql;
            // A null module id is coalesced so the parameter always has a value.
            MyCommand.Parameters.Add("@myModulAzon", SqlDbType.VarChar).Value = modulka ?? "";
            DataAdapter = new SqlDataAdapter(MyCommand);

            Strsql = "INSERT INTO Intezmeny (IntezmenyNeve,Torzsszam,StatFotev,MegyeKod,Telefon,Email,HonlapCim,ModulAzon,IntTelepAzon,IntTelephelyAzon,";
            Strsql += "TelepulesID,KozterID,KoztJellegeID,HSzVHRSz,Hazszam,Helyrajziszam,Epulet,LepcsoHaz,Emelet,Ajto)";
            Strsql += "VALUES (@myIntezmenyNeve,@myTorzsszam,@myStatFotev,@myMegyeKod,@myTelefon,@myEmail,@myHonlapCim,@myModulAzon,@myIntTelepAzon,";
            Strsql += "@myIntTelephelyAzon,@myTelepulesID,@myKozterID,@myKoztJellegeID,@myHSzVHRSz,@myHazszam,@myHelyrajziszam,@myEpulet,@myLepcsoHaz,";
            Strsql += "@myEmelet,@myAjto)";
            // The identity comes back through the output parameter mapped to IntezmenyID. Because
            // SqlCommand's UpdatedRowSource defaults to Both, the adapter copies the generated key
            // into the inserted row, so a later Save updates that row instead of inserting it
            // again.
            Strsql += " SELECT @myIntezmenyID = SCOPE_IDENTITY();";
            SqlCommand insertCommand = con.CreateCommand();
            insertCommand.CommandText = Strsql;
            insertCommand.Parameters.Add("@myIntezmenyNeve", SqlDbType.VarChar, 200, "IntezmenyNeve");
            insertCommand.Parameters.Add("@myTorzsszam", SqlDbType.Int, 0, "Torzsszam");
            insertCommand.Parameters.Add("@myStatFotev", SqlDbType.Int, 0, "StatFotev");
            insertCommand.Parameters.Add("@myMegyeKod", SqlDbType.Int, 0, "MegyeKod");
            insertCommand.Parameters.Add("@myTelefon", SqlDbType.VarChar, 20, "Telefon");
            insertCommand.Parameters.Add("@myIntTelepAzon", SqlDbType.VarChar, 10, "IntTelepAzon");
            insertCommand.Parameters.Add("@myIntTelephelyAzon", SqlDbType.VarChar, 20, "IntTelephelyAzon");
            insertCommand.Parameters.Add("@myEmail", SqlDbType.VarChar, 50, "Email");
            insertCommand.Parameters.Add("@myHonlapCim", SqlDbType.VarChar, 100, "HonlapCim");
            // Bound to the constructor's module id rather than a column, so every inserted row
            // gets that module regardless of the row's ModulAzon.
            insertCommand.Parameters.Add("@myModulAzon", SqlDbType.VarChar, 10).Value = modulka;
            insertCommand.Parameters.Add("@myTelepulesID", SqlDbType.Int, 0, "TelepulesID");
            insertCommand.Parameters.Add("@myKozterID", SqlDbType.Int, 0, "KozterID");
            insertCommand.Parameters.Add("@myKoztJellegeID", SqlDbType.Int, 0, "KoztJellegeID");
            insertCommand.Parameters.Add("@myHSZvHRSZ", SqlDbType.Bit, 1, "HSzVHRSz");
            insertCommand.Parameters.Add("@myHazszam", SqlDbType.VarChar, 20, "Hazszam");
            insertCommand.Parameters.Add("@myHelyrajziszam", SqlDbType.VarChar, 30, "Helyrajziszam");
            insertCommand.Parameters.Add("@myEpulet", SqlDbType.VarChar, 10, "Epulet");
            insertCommand.Parameters.Add("@myLepcsoHaz", SqlDbType.VarChar, 10, "LepcsoHaz");
            insertCommand.Parameters.Add("@myEmelet", SqlDbType.VarChar, 10, "Emelet");
            insertCommand.Parameters.Add("@myAjto", SqlDbType.VarChar, 10, "Ajto");
            insertCommand.Parameters.Add("@myIntezmenyID", SqlDbType.Int, 0, "IntezmenyID");
            insertCommand.Parameters["@myIntezmenyID"].Direction = ParameterDirection.Output;
            DataAdapter.InsertCommand = insertCommand;

            Strsql = "UPDATE Intezmeny SET IntezmenyNeve = @myIntezmenyNeve, Torzsszam = @myTorzsszam, StatFotev = @myStatFotev, MegyeKod = @myMegyeKod,";
            Strsql += "Telefon = @myTelefon, Email = @myEmail, HonlapCim = @myHonlapCim, ModulAzon = @myModulAzon,";
            Strsql += "TelepulesID=@myTelepulesID,KozterID=@myKozterID,KoztJellegeID=@myKoztJellegeID,HSzVHRSz=@myHSzVHRSz,Hazszam=@myHazszam,";
            Strsql += "Helyrajziszam=@myHelyrajziszam,Epulet=@myEpulet,LepcsoHaz=@myLepcsoHaz,Emelet=@myEmelet,Ajto=@myAjto,IntTelepAzon=@myIntTelepAzon,";
            Strsql += "IntTelephelyAzon=@myIntTelephelyAzon";
            Strsql += " WHERE IntezmenyID = @myIntezmenyID";
            SqlCommand updateCommand = con.CreateCommand();
            updateCommand.CommandText = Strsql;
            updateCommand.Parameters.Add("@myIntezmenyNeve", SqlDbType.VarChar, 200, "IntezmenyNeve");
            updateCommand.Parameters.Add("@myTorzsszam", SqlDbType.Int, 0, "Torzsszam");
            updateCommand.Parameters.Add("@myStatFotev", SqlDbType.Int, 0, "StatFotev");
            updateCommand.Parameters.Add("@myMegyeKod", SqlDbType.Int, 0, "MegyeKod");
            updateCommand.Parameters.Add("@myIntTelepAzon", SqlDbType.VarChar, 10, "IntTelepAzon");
            updateCommand.Parameters.Add("@myIntTelephelyAzon", SqlDbType.VarChar, 20, "IntTelephelyAzon");
            updateCommand.Parameters.Add("@myTelefon", SqlDbType.VarChar, 20, "Telefon");
            updateCommand.Parameters.Add("@myEmail", SqlDbType.VarChar, 50, "Email");
            updateCommand.Parameters.Add("@myHonlapCim", SqlDbType.VarChar, 100, "HonlapCim");
            // Unlike the insert, the update takes ModulAzon from the row.
            updateCommand.Parameters.Add("@myModulAzon", SqlDbType.VarChar, 10, "ModulAzon");
            updateCommand.Parameters.Add("@myTelepulesID", SqlDbType.Int, 0, "TelepulesID");
            updateCommand.Parameters.Add("@myKozterID", SqlDbType.Int, 0, "KozterID");
            updateCommand.Parameters.Add("@myKoztJellegeID", SqlDbType.Int, 0, "KoztJellegeID");
            updateCommand.Parameters.Add("@myHSZvHRSZ", SqlDbType.Bit, 1, "HSzVHRSz");
            updateCommand.Parameters.Add("@myHazszam", SqlDbType.VarChar, 20, "Hazszam");
            updateCommand.Parameters.Add("@myHelyrajziszam", SqlDbType.VarChar, 30, "Helyrajziszam");
            updateCommand.Parameters.Add("@myEpulet", SqlDbType.VarChar, 10, "Epulet");
            updateCommand.Parameters.Add("@myLepcsoHaz", SqlDbType.VarChar, 10, "LepcsoHaz");
            updateCommand.Parameters.Add("@myEmelet", SqlDbType.VarChar, 10, "Emelet");
            updateCommand.Parameters.Add("@myAjto", SqlDbType.VarChar, 10, "Ajto");
            updateCommand.Parameters.Add("@myIntezmenyID", SqlDbType.Int, 0, "IntezmenyID");
            // Rows are matched on the key as originally loaded, so changing IntezmenyID in the
            // table still targets the stored record.
            updateCommand.Parameters["@myIntezmenyID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.UpdateCommand = updateCommand;

            IntezDataTable = new DataTable();

            // Opened only if needed, but closed at the end even when the caller passed it in
            // already open.
            if (con.State != ConnectionState.Open) con.Open();
            // Fill returns the number of rows loaded; zero means the module has no Intezmeny row
            // yet.
            if (DataAdapter.Fill(IntezDataTable) == 0)
            {
                // The placeholder gets a one-space name, zeros for Torzsszam, the three lookup ids
                // and HSzVHRSz, and the module id; other columns stay DBNull. The string "0" is
                // converted to the column's type on assignment.
                DataRow _newRow = IntezDataTable.NewRow();
                _newRow["IntezmenyNeve"] = " ";
                _newRow["Torzsszam"] = "0";
                _newRow["TelepulesID"] = 0;
                _newRow["KozterID"] = 0;
                _newRow["KoztJellegeID"] = 0;
                _newRow["HSzVHRSz"] = 0;
                _newRow["ModulAzon"] = modulka;

                IntezDataTable.Rows.Add(_newRow);
                // Inserting at once gives the placeholder its generated IntezmenyID and marks it
                // unchanged, so the next Save sends only later edits.
                DataAdapter.Update(IntezDataTable);
            }
            con.Close();
        }

        /// <summary>
        /// Sends pending changes with the constructor's commands and then closes the connection. A
        /// successful update accepts the changes, so a second Save with no new edits sends nothing.
        /// </summary>
        public void Save(SqlConnection con)
        {
            if (con.State != ConnectionState.Open) con.Open();
            DataAdapter.Update(IntezDataTable);
            con.Close();
        }

    }
}
