/*
 * Loads case-related rows from SQL Server into DataTables and, for most classes, sets up an
 * SqlDataAdapter whose parameterized INSERT, UPDATE and DELETE commands write the table's changes
 * back when a caller runs DataAdapter.Update. Each parameter is bound to a table column by source
 * column name, so its value is read from the DataRow at update time. Inserts return the new
 * identity through an output parameter, and updates and deletes find the row by its originally
 * loaded key. Each loading constructor opens the given connection if needed, fills the table,
 * closes the connection and then sets the primary key. Forgalmak instead reads and changes link
 * rows directly through DataBaseFuncClass helpers.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using synoro;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    /// <summary>
    /// Eset jelzőrendszeri bejelentőjének osztálya
    /// </summary>
    public class JelzorJelzes
    {
        /// <summary>
        /// Holds the CsGyJJelzorJelz rows of one NaploID, keyed by JelzesID. Rows added, changed or
        /// deleted here are what DataAdapter.Update sends through the commands built in the first
        /// constructor.
        /// </summary>
        public DataTable Table;
        public DataTable rontottTable;
        /// <summary>
        /// Kept as a field so callers can call Update(Table) later. All its commands were created
        /// from the constructor's connection, so that connection must still be usable when Update
        /// runs.
        /// </summary>
        public SqlDataAdapter DataAdapter;

        /// <summary>
        /// Loads every signal row for NaploID id without filtering on Rontott, unlike the second
        /// constructor. It also wires the insert, update and delete commands so the table can be
        /// edited and saved.
        /// </summary>
        public JelzorJelzes(int id, SqlConnection con)
        {
            var sb = new StringBuilder();
            sb.Append("SELECT JelzesID,NaploID,JelzoRTipusa,JelzoAdatai,Jelzidopontja,JelzTart,J.MaganSzemID,J.JogiSzemID,J.NemKozvetlenJelzes,");
            // Maps JelzoRTipusa to display text. Code 1 and code 3 get fixed labels. Code 2 uses
            // the joined Jr.Megnevezes and falls back to JrlzoTipusaText when the join finds
            // nothing. Any other code gives NULL.
            sb.Append("CASE J.JelzoRTipusa WHEN 1 THEN 'Magánszemély' WHEN 2 THEN ISNULL(Jr.Megnevezes,JrlzoTipusaText) WHEN 3 THEN 'Anoním jelzés' END AS JelzoRTipusas,");
            // JelzorNeve takes the first non-null of JJ.Nev, JelzoAdatai and JelzoLeiras, else an
            // empty string. Example: with no linked legal person, JelzoAdatai NULL and JelzoLeiras
            // 'x', the result is 'x'. No command writes these computed columns back.
            sb.Append("JJ.Nev AS JSZNev,J.JelzoAdatai AS JUgyfNev, ISNULL(JJ.Nev,ISNULL(J.JelzoAdatai,ISNULL(JelzoLeiras,''))) AS JelzorNeve,JelzoLeiras,JrlzoTipusaText");
            sb.Append(" FROM CsGyJJelzorJelz J");
            // LEFT joins keep signals that have no legal person; in that case the JJ and Jr
            // columns come back NULL.
            sb.Append(" LEFT OUTER JOIN JogiSzemely JJ ON JJ.JogiSzemelyID = J.JogiSzemID");
            sb.Append(" LEFT OUTER JOIN CsGyTJelzorendszer Jr ON Jr.ID = JJ.TipusID");
            // id is an int, so only its digits are appended to the WHERE clause.
            sb.Append(" WHERE NaploID = " + id.ToString());

            SqlCommand command = con.CreateCommand();
            command.CommandText = sb.ToString();

            this.DataAdapter = new SqlDataAdapter(command);

            var InsertCmd = new StringBuilder();
            InsertCmd.Append("INSERT INTO CsGyJJelzorJelz (JelzoRTipusa,NaploID,Jelzidopontja,JelzTart,JogiSzemID,MaganSzemID,JelzoAdatai,NemKozvetlenJelzes,JelzoLeiras)");
            InsertCmd.Append(" VALUES (@myJelzoRTipusa,@myNaploID,@myJelzidopontja,@myJelzTart,@myJogiSzemID,@myMaganSzemID,@myJelzoAdatai,@myNemKozvetlenJelzes,@myJelzoLeiras)");
            // SCOPE_IDENTITY returns the identity created within this batch, so @myJelzesID
            // receives the JelzesID of the row just inserted.
            InsertCmd.Append(" SELECT @myJelzesID = SCOPE_IDENTITY();");

            SqlCommand insertCommand = con.CreateCommand();
            insertCommand.CommandText = InsertCmd.ToString();
            // Each Add(name, type, size, sourceColumn) binds the parameter to a DataRow column.
            // Size 0 is used for fixed-size types.
            insertCommand.Parameters.Add("@myJelzoRTipusa", SqlDbType.Int, 0, "JelzoRTipusa");
            insertCommand.Parameters.Add("@myNaploID", SqlDbType.Int, 0, "NaploID");
            insertCommand.Parameters.Add("@myJogiSzemID", SqlDbType.Int, 0, "JogiSzemID");
            insertCommand.Parameters.Add("@myMaganSzemID", SqlDbType.Int, 0, "MaganSzemID");
            insertCommand.Parameters.Add("@myJelzTart", SqlDbType.VarChar, 1000, "JelzTart");
            insertCommand.Parameters.Add("@myJelzoAdatai", SqlDbType.VarChar, 1000, "JelzoAdatai");
            insertCommand.Parameters.Add("@myJelzidopontja", SqlDbType.DateTime, 0, "Jelzidopontja");
            insertCommand.Parameters.Add("@myNemKozvetlenJelzes", SqlDbType.Bit, 0, "NemKozvetlenJelzes");
            insertCommand.Parameters.Add("@myJelzoLeiras", SqlDbType.VarChar, 300, "JelzoLeiras");
            // Mapped to JelzesID and marked as output on the next line. Because SqlCommand's
            // UpdatedRowSource defaults to Both, Update copies the new identity back into the
            // inserted DataRow.
            insertCommand.Parameters.Add("@myJelzesID", SqlDbType.Int, 0, "JelzesID");
            insertCommand.Parameters["@myJelzesID"].Direction = ParameterDirection.Output;
            DataAdapter.InsertCommand = insertCommand;

            StringBuilder UpdateCmd = new StringBuilder();
            UpdateCmd.Append("UPDATE CsGyJJelzorJelz SET JelzoRTipusa = @myJelzoRTipusa,JogiSzemID=@myJogiSzemID,MaganSzemID=@myMaganSzemID,JelzoAdatai=@myJelzoAdatai,");
            UpdateCmd.Append("Jelzidopontja = @myJelzidopontja,JelzTart = @myJelzTart,NemKozvetlenJelzes=@myNemKozvetlenJelzes,JelzoLeiras=@myJelzoLeiras");
            UpdateCmd.Append(" WHERE JelzesID = @myJelzesID");

            SqlCommand updateCommand = con.CreateCommand();
            updateCommand.CommandText = UpdateCmd.ToString();
            updateCommand.Parameters.Add("@myJelzoRTipusa", SqlDbType.Int, 0, "JelzoRTipusa");
            // The UPDATE text never uses @myNaploID, so an update leaves the stored NaploID as it
            // was.
            updateCommand.Parameters.Add("@myNaploID", SqlDbType.Int, 0, "NaploID");
            updateCommand.Parameters.Add("@myJogiSzemID", SqlDbType.Int, 0, "JogiSzemID");
            updateCommand.Parameters.Add("@myMaganSzemID", SqlDbType.Int, 0, "MaganSzemID");
            updateCommand.Parameters.Add("@myJelzoAdatai", SqlDbType.VarChar, 1000, "JelzoAdatai");
            updateCommand.Parameters.Add("@myJelzTart", SqlDbType.VarChar, 1000, "JelzTart");
            updateCommand.Parameters.Add("@myJelzidopontja", SqlDbType.DateTime, 0, "Jelzidopontja");
            updateCommand.Parameters.Add("@myNemKozvetlenJelzes", SqlDbType.Bit, 0, "NemKozvetlenJelzes");
            updateCommand.Parameters.Add("@myJelzoLeiras", SqlDbType.VarChar, 300, "JelzoLeiras");
            updateCommand.Parameters.Add("@myJelzesID", SqlDbType.Int, 0, "JelzesID");
            // Uses the key value the row had when it was loaded, so the WHERE clause still finds
            // the database row even if JelzesID was edited in memory.
            updateCommand.Parameters["@myJelzesID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.UpdateCommand = updateCommand;

            SqlCommand deleteCommand = con.CreateCommand();
            deleteCommand.CommandText = "DELETE FROM CsGyJJelzorJelz WHERE JelzesID = @myJelzesID";
            deleteCommand.Parameters.Add("@myJelzesID", SqlDbType.Int, 0, "JelzesID");
            // Deletes match on the originally loaded JelzesID, the same as updates.
            deleteCommand.Parameters["@myJelzesID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = deleteCommand;

            Table = new DataTable();
            // Opens the connection only when it is not already open.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(Table);
            // Closes the connection whether or not it was open before the call, so a caller's open
            // connection ends up closed.
            con.Close();
            // The key is set after Fill, which makes Rows.Find(JelzesID) work and makes the table
            // reject a later row with a duplicate JelzesID.
            Table.PrimaryKey = new DataColumn[] { Table.Columns["JelzesID"] };
        }

        /// <summary>
        /// Builds a read-only view: only a SELECT is set, with no insert, update or delete command.
        /// It also adds the Rontott column and skips rows whose Rontott is not 0.
        /// </summary>
        public JelzorJelzes(int enid,string ForgNaploIDS, SqlConnection con)
        {
            var sb = new StringBuilder();
            sb.Append("SELECT JelzesID,NaploID,JelzoRTipusa,JelzoAdatai,Jelzidopontja,JelzTart,J.Rontott,J.MaganSzemID,J.JogiSzemID,J.NemKozvetlenJelzes,");
            sb.Append("CASE J.JelzoRTipusa WHEN 1 THEN 'Magánszemély' WHEN 2 THEN ISNULL(Jr.Megnevezes,JrlzoTipusaText) WHEN 3 THEN 'Anoním jelzés' END AS JelzoRTipusas,");
            sb.Append("JJ.Nev AS JSZNev,J.JelzoAdatai AS JUgyfNev, ISNULL(JJ.Nev,ISNULL(J.JelzoAdatai,ISNULL(JelzoLeiras,''))) AS JelzorNeve,JelzoLeiras,JrlzoTipusaText");
            sb.Append(" FROM CsGyJJelzorJelz J");
            sb.Append(" LEFT OUTER JOIN JogiSzemely JJ ON JJ.JogiSzemelyID = J.JogiSzemID");
            sb.Append(" LEFT OUTER JOIN CsGyTJelzorendszer Jr ON Jr.ID = JJ.TipusID");
            sb.Append(" WHERE  J.Rontott = 0 AND NaploID=");
            // The subquery returns ForgNaploID only when that log belongs to case enid. Example:
            // enid 5 with log 12 in case 5 returns the signals of NaploID 12. If log 12 is in case
            // 6, the subquery gives NULL and the table is empty.
            sb.Append(String.Format("(SELECT NaploID FROM CsGyJForgNaplo WHERE EsetnaploID={0} AND NaploID = @ForgNaploID)", enid));
            SqlCommand command = con.CreateCommand();
            command.CommandText = sb.ToString();
            // A null ForgNaploIDS is sent as DBNull. NaploID = NULL is never true, so the table
            // comes back empty.
            command.Parameters.AddWithValue("@ForgNaploID", (object)ForgNaploIDS ?? DBNull.Value);

            this.DataAdapter = new SqlDataAdapter(command);

            Table = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(Table);
            con.Close();
            // The key is set after Fill, as in the first constructor.
            Table.PrimaryKey = new DataColumn[] { Table.Columns["JelzesID"] };

        }
    }


    /// <summary>
    /// Forgalmi napló és eset reláció osztálya
    /// Egy esethez több forgalmi napló tartozhat, de egy forgalmi naplóhoz csak egy eset
    /// </summary>
    public class Forgalmak
    {
        /// <summary>
        /// Holds the non-Rontott CsGyJForgDataEsethez link rows for one case, keyed by
        /// ForgEsethezID. Only Reload refreshes it; AddForgalom and RemoveForgalom change the
        /// database without touching it.
        /// </summary>
        public DataTable DataTable;
        public DataTable rontottTable;
        public SqlDataAdapter DataAdapter;

        /// <summary>
        /// Links log ForgID to case EsetID unless a live link already exists. The insert and the
        /// update run as two separate ExecSQL calls. Call Reload afterwards to see the change in
        /// DataTable.
        /// </summary>
        public void AddForgalom(int EsetID, int ForgID, SqlConnection con)
        {
            // The duplicate check only counts rows with Rontott=0. Example: EsetID 5 and ForgID 12
            // checks "Rontott=0 AND EsetNaploID = 5 AND ForgalmiNaploID = 12". A pair that exists
            // only with Rontott=1 gets a new link row.
            if (DataBaseFuncClass.NumOfOccurence("CsGyJForgDataEsethez", String.Format("Rontott=0 AND EsetNaploID = {0} AND ForgalmiNaploID = {1}", EsetID, ForgID), con) == 0)
            {
                DataBaseFuncClass.ExecSQL(String.Format("INSERT INTO CsGyJForgDataEsethez (EsetNaploID,ForgalmiNaploID) VALUES ({0},{1})", EsetID, ForgID), con);
                // Writes the case id onto the log row itself, replacing whatever EsetnaploID it
                // held before.
                DataBaseFuncClass.ExecSQL(String.Format("UPDATE CsGyJForgNaplo SET EsetnaploID = {0} WHERE NaploID = {1}", EsetID, ForgID), con);
            }
        }

        /// <summary>
        /// Physically deletes every link row for the pair, including Rontott ones. It then sets the
        /// log's EsetnaploID to 0 by NaploID alone, without comparing it to EsetID.
        /// </summary>
        public void RemoveForgalom(int EsetID, int ForgID, SqlConnection con)
        {
            DataBaseFuncClass.ExecSQL(String.Format("DELETE FROM CsGyJForgDataEsethez WHERE EsetNaploID = {0} AND ForgalmiNaploID = {1}", EsetID, ForgID), con);
            DataBaseFuncClass.ExecSQL(String.Format("UPDATE CsGyJForgNaplo SET EsetnaploID = 0 WHERE NaploID = {0}", ForgID), con);
        }

        /// <summary>
        /// Replaces DataTable with a new table from RetriveWholeTable. A reference to the old table
        /// held elsewhere keeps the old rows.
        /// </summary>
        public void Reload(int id, SqlConnection con)
        {
            var sb = new StringBuilder();
            sb.Append("SELECT ForgEsethezID,ForgalmiNaploID,EsetNaploID");
            sb.Append(" FROM CsGyJForgDataEsethez");
            sb.Append(" WHERE Rontott=0 AND EsetNaploID = " + id.ToString());
            DataTable = DataBaseFuncClass.RetriveWholeTable(sb.ToString(), con);
            // Keyed by ForgEsethezID, so Rows.Find works on the link id.
            DataTable.PrimaryKey = new DataColumn[] { DataTable.Columns["ForgEsethezID"] };
        }

        /// <summary>
        /// Loads the links of case id right away through Reload.
        /// </summary>
        public Forgalmak(int id, SqlConnection con)
        {
            this.Reload(id, con);
        }
    }
    /// <summary>
    /// Az Eset dokumentumainak (szociális diagnózis,intézkedési lap,jegyzőkönyv) osztálya
    /// </summary>
    public class SzocDiagUploads
    {
        /// <summary>
        /// Rows of CsGyJSzocDiagCsatolmanyok for one EsetnaploID, keyed by ID, with FileName, Path,
        /// Datum and the Mentve bit.
        /// </summary>
        public DataTable Table;
        public SqlDataAdapter DataAdapter;
        /// <summary>
        /// Follows the same select, insert, update, delete and fill pattern as JelzorJelzes, here
        /// for the attachment table filtered by EsetnaploID id.
        /// </summary>
        public SzocDiagUploads(int id, SqlConnection con)
        {
            var sb = new StringBuilder();
            sb.Append("SELECT D.ID,D.FileName,D.EsetnaploID, D.Datum,D.Mentve,D.Path ");
            sb.Append(" FROM CsGyJSzocDiagCsatolmanyok D ");
            sb.Append(" WHERE D.EsetnaploID = " + id.ToString());

            SqlCommand command = con.CreateCommand();
            command.CommandText = sb.ToString();

            this.DataAdapter = new SqlDataAdapter(command);

            //Add
            var InsertCmd = new StringBuilder();
            InsertCmd.Append("INSERT INTO CsGyJSzocDiagCsatolmanyok (EsetnaploID,FileName,Datum,Mentve,Path)");
            InsertCmd.Append("VALUES (@myEsetnaploID,@myFileName,@myDatum,@MyMentve,@myPath)");
            // The new ID comes back through the output parameter @myID, which is mapped to the ID
            // column so Update can store it in the inserted row.
            InsertCmd.Append(" SELECT @myID = SCOPE_IDENTITY();");
            SqlCommand insertCommand = con.CreateCommand();
            insertCommand.CommandText = InsertCmd.ToString();
            insertCommand.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            insertCommand.Parameters.Add("@myPath", SqlDbType.VarChar, 400, "Path");
            insertCommand.Parameters.Add("@myFileName", SqlDbType.VarChar, 400, "FileName");
            insertCommand.Parameters.Add("@myDatum", SqlDbType.DateTime, 0, "Datum");
            insertCommand.Parameters.Add("@myMentve", SqlDbType.Bit, 0, "Mentve");
            insertCommand.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            insertCommand.Parameters["@myID"].Direction = ParameterDirection.Output;
            DataAdapter.InsertCommand = insertCommand;

            //Update
            StringBuilder UpdateCmd = new StringBuilder();
            // The line break and spaces inside the statement are only whitespace to SQL Server.
            UpdateCmd.Append("UPDATE CsGyJSzocDiagCsatolmanyok SET EsetnaploID = @myEsetnaploID,FileName=@myFileName,Datum=@myDatum,Mentve=@myMentve,Path=@myPath\r\n                 WHERE ID = @myID");
            SqlCommand updateCommand = con.CreateCommand();
            updateCommand.CommandText = UpdateCmd.ToString();
            updateCommand.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            updateCommand.Parameters.Add("@myPath", SqlDbType.VarChar, 400, "Path");
            updateCommand.Parameters.Add("@myFileName", SqlDbType.VarChar, 400, "FileName");
            updateCommand.Parameters.Add("@myDatum", SqlDbType.DateTime, 0, "Datum");
            updateCommand.Parameters.Add("@myMentve", SqlDbType.Bit, 0, "Mentve");
            updateCommand.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            // Updates match on the ID loaded from the database, not any edited value.
            updateCommand.Parameters["@myID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.UpdateCommand = updateCommand;

            //Kitöltés
            Table = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            // Fill uses only the SELECT command, so wiring the delete command after this point
            // still takes effect for later Update calls.
            DataAdapter.Fill(Table);
            con.Close();

            //Delete
            SqlCommand deleteCommand = con.CreateCommand();
            // Deletes remove the attachment row by its originally loaded ID.
            deleteCommand.CommandText = "DELETE FROM CsGyJSzocDiagCsatolmanyok WHERE ID = @myID";
            deleteCommand.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            deleteCommand.Parameters["@myID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = deleteCommand;

            //özvonatkozás megadása
            Table.PrimaryKey = new DataColumn[] { Table.Columns["ID"] };
        }

    }
    /// <summary>
    /// Az Eset dokumentumainak (cselekvési terv) osztálya
    /// </summary>
    public class CselTervUploads
    {
        /// <summary>
        /// Rows of CsGyJCselTervCsatolmanyok for one EsetnaploID, keyed by ID.
        /// </summary>
        public DataTable Table;
        public SqlDataAdapter DataAdapter;
        /// <summary>
        /// Mirrors SzocDiagUploads column for column; only the table name differs. A change to one
        /// usually needs the same change in the other.
        /// </summary>
        public CselTervUploads(int id, SqlConnection con)
        {
            var sb = new StringBuilder();
            sb.Append("SELECT D.ID,D.FileName,D.EsetnaploID, D.Datum,D.Mentve,D.Path ");
            sb.Append(" FROM CsGyJCselTervCsatolmanyok D ");
            sb.Append(" WHERE D.EsetnaploID = " + id.ToString());

            SqlCommand command = con.CreateCommand();
            command.CommandText = sb.ToString();

            this.DataAdapter = new SqlDataAdapter(command);

            //Add
            var InsertCmd = new StringBuilder();
            InsertCmd.Append("INSERT INTO CsGyJCselTervCsatolmanyok (EsetnaploID,FileName,Datum,Mentve,Path)");
            InsertCmd.Append("VALUES (@myEsetnaploID,@myFileName,@myDatum,@MyMentve,@myPath)");
            // Returns the new identity through @myID into the row's ID column.
            InsertCmd.Append(" SELECT @myID = SCOPE_IDENTITY();");
            SqlCommand insertCommand = con.CreateCommand();
            insertCommand.CommandText = InsertCmd.ToString();
            insertCommand.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            insertCommand.Parameters.Add("@myFileName", SqlDbType.VarChar, 400, "FileName");
            insertCommand.Parameters.Add("@myPath", SqlDbType.VarChar, 400, "Path");
            insertCommand.Parameters.Add("@myDatum", SqlDbType.DateTime, 0, "Datum");
            insertCommand.Parameters.Add("@myMentve", SqlDbType.Bit, 0, "Mentve");
            insertCommand.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            insertCommand.Parameters["@myID"].Direction = ParameterDirection.Output;
            DataAdapter.InsertCommand = insertCommand;

            //Update
            StringBuilder UpdateCmd = new StringBuilder();
            UpdateCmd.Append("UPDATE CsGyJCselTervCsatolmanyok SET EsetnaploID = @myEsetnaploID,FileName=@myFileName,Datum=@myDatum,Mentve=@myMentve,Path=@myPath\r\n                 WHERE ID = @myID");
            SqlCommand updateCommand = con.CreateCommand();
            updateCommand.CommandText = UpdateCmd.ToString();
            updateCommand.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            updateCommand.Parameters.Add("@myPath", SqlDbType.VarChar, 400, "Path");
            updateCommand.Parameters.Add("@myFileName", SqlDbType.VarChar, 400, "FileName");
            updateCommand.Parameters.Add("@myDatum", SqlDbType.DateTime, 0, "Datum");
            updateCommand.Parameters.Add("@myMentve", SqlDbType.Bit, 0, "Mentve");
            updateCommand.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            // Updates locate the row by its loaded ID.
            updateCommand.Parameters["@myID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.UpdateCommand = updateCommand;

            //Kitöltés
            Table = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            // Fill runs before the delete command is assigned. This is harmless because only
            // Update uses the delete command.
            DataAdapter.Fill(Table);
            con.Close();

            //Delete
            SqlCommand deleteCommand = con.CreateCommand();
            // Deletes by the originally loaded ID.
            deleteCommand.CommandText = "DELETE FROM CsGyJCselTervCsatolmanyok WHERE ID = @myID";
            deleteCommand.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            deleteCommand.Parameters["@myID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = deleteCommand;

            //özvonatkozás megadása
            Table.PrimaryKey = new DataColumn[] { Table.Columns["ID"] };
        }

    }
    /// <summary>
    /// Forgalmi napló és eset dokumentumainak (forgalmi dokumentumainak) reláció osztálya
    /// Egy esetben akár több forgalmi napló tartozhat egy eset naplóhoz,és ezeknek a forgalmi naplóknak több dokumetumuk is van
    /// </summary>
    public class ForgIntUploads
    {
        /// <summary>
        /// Attachment rows of CsGyJForgIntCsatolmanyok, keyed by ID and grouped by ForgnaploID
        /// rather than by case.
        /// </summary>
        public DataTable Table;
        public SqlDataAdapter DataAdapter;
        /// <summary>
        /// Same pattern as the other upload classes, but id is a ForgnaploID. Both the filter and
        /// the written foreign key use ForgnaploID.
        /// </summary>
        public ForgIntUploads(int id, SqlConnection con)
        {
            var sb = new StringBuilder();
            sb.Append("SELECT D.ID,D.FileName,D.ForgnaploID, D.Datum,D.Mentve,D.Path ");
            sb.Append(" FROM CsGyJForgIntCsatolmanyok D ");
            sb.Append(" WHERE D.ForgnaploID = " + id.ToString());

            SqlCommand command = con.CreateCommand();
            command.CommandText = sb.ToString();

            this.DataAdapter = new SqlDataAdapter(command);

            //Add
            var InsertCmd = new StringBuilder();
            InsertCmd.Append("INSERT INTO CsGyJForgIntCsatolmanyok (ForgnaploID,FileName,Datum,Mentve,Path)");
            InsertCmd.Append("VALUES (@myForgnaploID,@myFileName,@myDatum,@MyMentve,@myPath)");
            // The new ID comes back through the output parameter into the row's ID column.
            InsertCmd.Append(" SELECT @myID = SCOPE_IDENTITY();");
            SqlCommand insertCommand = con.CreateCommand();
            insertCommand.CommandText = InsertCmd.ToString();
            insertCommand.Parameters.Add("@myForgnaploID", SqlDbType.Int, 0, "ForgnaploID");
            insertCommand.Parameters.Add("@myFileName", SqlDbType.VarChar, 400, "FileName");
            insertCommand.Parameters.Add("@myPath", SqlDbType.VarChar, 400, "Path");
            insertCommand.Parameters.Add("@myDatum", SqlDbType.DateTime, 0, "Datum");
            insertCommand.Parameters.Add("@myMentve", SqlDbType.Bit, 0, "Mentve");
            insertCommand.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            insertCommand.Parameters["@myID"].Direction = ParameterDirection.Output;
            DataAdapter.InsertCommand = insertCommand;

            //Update
            StringBuilder UpdateCmd = new StringBuilder();
            // An update may move an attachment to a different log, because ForgnaploID is written
            // from the row.
            UpdateCmd.Append("UPDATE CsGyJForgIntCsatolmanyok SET ForgnaploID = @myForgnaploID,FileName=@myFileName,Datum=@myDatum,Mentve=@myMentve,Path=@myPath");
            UpdateCmd.Append(" WHERE ID = @myID");
            SqlCommand updateCommand = con.CreateCommand();
            updateCommand.CommandText = UpdateCmd.ToString();
            updateCommand.Parameters.Add("@myForgnaploID", SqlDbType.Int, 0, "ForgnaploID");
            updateCommand.Parameters.Add("@myPath", SqlDbType.VarChar, 400, "Path");
            updateCommand.Parameters.Add("@myFileName", SqlDbType.VarChar, 400, "FileName");
            updateCommand.Parameters.Add("@myDatum", SqlDbType.DateTime, 0, "Datum");
            updateCommand.Parameters.Add("@myMentve", SqlDbType.Bit, 0, "Mentve");
            updateCommand.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            // Updates match on the ID the row was loaded with.
            updateCommand.Parameters["@myID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.UpdateCommand = updateCommand;

            //Kitöltés
            Table = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            // Fill uses only the SELECT, so the delete command set below still applies when Update
            // runs.
            DataAdapter.Fill(Table);
            con.Close();

            //Delete
            SqlCommand deleteCommand = con.CreateCommand();
            // Deletes by the loaded ID.
            deleteCommand.CommandText = "DELETE FROM CsGyJForgIntCsatolmanyok WHERE ID = @myID";
            deleteCommand.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            deleteCommand.Parameters["@myID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = deleteCommand;

            //özvonatkozás megadása
            Table.PrimaryKey = new DataColumn[] { Table.Columns["ID"] };
        }

    }

    /// <summary>
    /// Az eset hoz tartozó naplóbejegyzések osztálya
    /// </summary>
    public class EsetNaploIntezkedesek
    {
        /// <summary>
        /// Case-level action entries for one EsetnaploID, newest Datum first, keyed by
        /// IntezkedesID.
        /// </summary>
        public DataTable Table;
        public DataTable rontottTable;
        public SqlDataAdapter DataAdapter;
        /// <summary>
        /// Reads from CsGyJForgNaploIntezkedesek but keeps only rows whose ForgNaploID IS NULL, so
        /// entries tied to a log stay out of this table.
        /// </summary>
        public EsetNaploIntezkedesek(int id, SqlConnection con)
        {
            var sb = new StringBuilder();
            sb.Append("SELECT  EA.IntezkedesID,EA.EsetnaploID,EA.Datum,EA.Intezkedes");
            sb.Append(" FROM CsGyJForgNaploIntezkedesek EA");
            sb.Append(" WHERE EsetnaploID = " + id.ToString());
            // Inserts below do not supply ForgNaploID, so new rows get the column's default and
            // stay visible here only if that default is NULL.
            sb.Append(" AND EA.ForgNaploID IS NULL");
            // The sort order only applies to loading; rows added in memory are appended at the
            // end.
            sb.Append(" ORDER BY EA.Datum DESC");

            SqlCommand command = con.CreateCommand();
            command.CommandText = sb.ToString();

            this.DataAdapter = new SqlDataAdapter(command);

            //Add
            var InsertCmd = new StringBuilder();
            InsertCmd.Append("INSERT INTO CsGyJForgNaploIntezkedesek (EsetnaploID,Intezkedes,Datum)");
            InsertCmd.Append("VALUES (@myEsetnaploID,@myIntezkedes,@myDatum)");
            // SCOPE_IDENTITY gives the IntezkedesID of this insert, which is written back to the
            // row through the output parameter.
            InsertCmd.Append(" SELECT @myIntezkedesID = SCOPE_IDENTITY();");
            SqlCommand insertCommand = con.CreateCommand();
            insertCommand.CommandText = InsertCmd.ToString();
            insertCommand.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            insertCommand.Parameters.Add("@myDatum", SqlDbType.DateTime, 0, "Datum");
            // Intezkedes is sent as VarChar with size 8000.
            insertCommand.Parameters.Add("@myIntezkedes", SqlDbType.VarChar, 8000, "Intezkedes");
            insertCommand.Parameters.Add("@myIntezkedesID", SqlDbType.Int, 0, "IntezkedesID");
            insertCommand.Parameters["@myIntezkedesID"].Direction = ParameterDirection.Output;
            DataAdapter.InsertCommand = insertCommand;

            //Update
            StringBuilder UpdateCmd = new StringBuilder();
            UpdateCmd.Append("UPDATE CsGyJForgNaploIntezkedesek SET EsetnaploID = @myEsetnaploID,Intezkedes = @myIntezkedes,Datum = @myDatum");
            UpdateCmd.Append(" WHERE IntezkedesID = @myIntezkedesID");
            SqlCommand updateCommand = con.CreateCommand();
            updateCommand.CommandText = UpdateCmd.ToString();
            updateCommand.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            updateCommand.Parameters.Add("@myDatum", SqlDbType.DateTime, 0, "Datum");
            updateCommand.Parameters.Add("@myIntezkedes", SqlDbType.VarChar, 8000, "Intezkedes");
            updateCommand.Parameters.Add("@myIntezkedesID", SqlDbType.Int, 0, "IntezkedesID");
            // Updates find the entry by its loaded IntezkedesID.
            updateCommand.Parameters["@myIntezkedesID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.UpdateCommand = updateCommand;

            //Delete
            SqlCommand deleteCommand = con.CreateCommand();
            deleteCommand.CommandText = "DELETE FROM CsGyJForgNaploIntezkedesek WHERE IntezkedesID = @myIntezkedesID";
            deleteCommand.Parameters.Add("@myIntezkedesID", SqlDbType.Int, 0, "IntezkedesID");
            // Deletes also use the originally loaded IntezkedesID.
            deleteCommand.Parameters["@myIntezkedesID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = deleteCommand;

            //Kitöltés
            Table = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            // Here the delete command is wired before Fill; the order does not matter, because
            // Fill uses only the SELECT.
            DataAdapter.Fill(Table);
            con.Close();
            // Keyed after filling, so Rows.Find(IntezkedesID) works on the loaded entries.
            Table.PrimaryKey = new DataColumn[] { Table.Columns["IntezkedesID"] };
        }

    }

}
