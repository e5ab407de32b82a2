/*
 * Loads DataTables from CsGyJ tables, and every class does all of its work in its constructor.
 * ForgNaplOldProblema filters on one UgyfelId and only reads. The other four classes filter on one
 * ForgNaploID or NaploID and set up an SqlDataAdapter whose insert, update and delete commands map
 * parameters to table columns, so edits to Table can be written back through DataAdapter.Update.
 * Each constructor opens the given connection only if it is not already open, fills Table, then
 * closes the connection. The four editable classes then set a primary key on the filled table.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    /// <summary>
    /// Reads at most five rows for one UgyfelId into Table and attaches no insert, update or delete
    /// commands.
    /// </summary>
    public class ForgNaplOldProblema
    {
        public DataTable Table;
        public ForgNaplOldProblema(int id,SqlConnection con,string MODUL)
        {
            StringBuilder SQL = new StringBuilder();
            // NaploDatum becomes yyyy.mm.dd text, or an empty string when the date is NULL.
            SQL.Append("SELECT TOP 5 ISNULL(convert(nvarchar(10),FN.NaploDatum,102),'') AS NaploDatumS, PT.Megnevezes AS ProblemaNev, PA.Espedig");
            SQL.Append(" FROM CsGyJForgNaplo FN");
            SQL.Append(" LEFT OUTER JOIN CsGyJForgNaploProblemaAdatok PA ON PA.ForgNaploID = FN.NaploID");
            SQL.Append(" LEFT OUTER JOIN CsGyTCssProblemaTipus PT ON PA.ProblemaID = PT.ID");
            // The conditions on PA columns drop every FN row that has no matching PA row, because
            // NULL fails PA.Elsodleges=1. As a result, only rows with a primary, non-Rontott PA
            // entry remain.
            SQL.Append(" WHERE FN.Rontott=0 AND PA.Elsodleges=1 AND FN.UgyfelId = " + id.ToString());
            // A MODUL of "3" gives IN (3,1); any other value, null included, gives IN (3,2).
            SQL.Append(" AND PA.Rontott = 0 AND FN.SzolgalatVagyKozpont IN (3," + (MODUL == "3" ? "1" : "2") + ")");
            // With TOP 5 and ascending NaploID, the rows kept are the ones with the five lowest
            // NaploID values.
            SQL.Append(" ORDER BY FN.NaploID");
            SqlCommand selectCommand = con.CreateCommand();
            selectCommand.CommandText = SQL.ToString();
            SqlDataAdapter DataAdapter = new SqlDataAdapter(selectCommand);
            Table = new DataTable();
            // The connection is opened only when needed, but the Close after Fill runs either way.
            // A connection that was already open when passed in comes back closed.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(Table);
            con.Close();
        }
    }
    /// <summary>
    /// Loads every CsGyJForgNaploProblemaAdatok row of one ForgNaploID. DataAdapter.Update(Table)
    /// then sends added rows to InsertCommand, changed rows to UpdateCommand and deleted rows to
    /// DeleteCommand. All commands are created from con, so that connection must still be usable
    /// when Update runs.
    /// </summary>
    public class ForgNaplProblema
    {
        public DataTable Table;
        public DataTable rontottTable;
        public SqlDataAdapter DataAdapter;
        public ForgNaplProblema(int id, SqlConnection con)
        {
            StringBuilder SQL = new StringBuilder();
            // ISNULL falls back to the type name alone when Espedig is NULL, because joining text
            // with NULL yields NULL. For example, type "A" with Espedig "b" gives "A: b", while
            // "A" with NULL gives "A".
            SQL.Append("SELECT  PA.ID,PA.ForgNaploID,PA.ProblemaID,PA.Elsodleges,PA.Espedig,ISNULL(PT.Megnevezes+': '+PA.Espedig,PT.Megnevezes) AS ProblemaNev");
            SQL.Append(" FROM CsGyJForgNaploProblemaAdatok PA");
            SQL.Append(" LEFT OUTER JOIN CsGyTCssProblemaTipus PT ON PA.ProblemaID = PT.ID");
            SQL.Append(" WHERE ForgNaploID = " + id.ToString());
            SqlCommand selectCommand = con.CreateCommand();
            selectCommand.CommandText = SQL.ToString();
            DataAdapter = new SqlDataAdapter(selectCommand);
            StringBuilder SQLIns = new StringBuilder();
            SQLIns.Append("INSERT INTO CsGyJForgNaploProblemaAdatok (ForgNaploID,ProblemaID,Elsodleges,Espedig)");
            SQLIns.Append("VALUES (@myForgNaploID,@myProblemaID,@myElsodleges,@myEspedig)");
            // SCOPE_IDENTITY returns the identity made by this INSERT in this scope, so identities
            // created by triggers in other tables do not replace it.
            SQLIns.Append(" SELECT @ID = SCOPE_IDENTITY();");
            SqlCommand InsertCommand = con.CreateCommand();
            InsertCommand.CommandText = SQLIns.ToString();
            // The fourth argument of each Add names the DataTable column that feeds the parameter
            // for every row the adapter sends.
            InsertCommand.Parameters.Add("@myForgNaploID", SqlDbType.Int, 0, "ForgNaploID");
            InsertCommand.Parameters.Add("@myProblemaID", SqlDbType.Int, 0, "ProblemaID");
            InsertCommand.Parameters.Add("@myElsodleges", SqlDbType.Bit, 0, "Elsodleges");
            InsertCommand.Parameters.Add("@myEspedig", SqlDbType.VarChar, 100, "Espedig");
            // @ID is mapped to the ID column and marked Output, so after an insert the adapter
            // writes the new identity back into the row. Later updates and deletes of that row can
            // then address it.
            InsertCommand.Parameters.Add("@ID", SqlDbType.Int, 0, "ID"); 
            InsertCommand.Parameters["@ID"].Direction = ParameterDirection.Output;
            DataAdapter.InsertCommand = InsertCommand;
            StringBuilder SQLUpd = new StringBuilder();
            SQLUpd.Append("UPDATE CsGyJForgNaploProblemaAdatok SET ForgNaploID = @myForgNaploID,ProblemaID = @myProblemaID,Elsodleges = @myElsodleges,Espedig = @myEspedig");
            SQLUpd.Append(" WHERE ID = @ID");
            SqlCommand UpdateCommand = con.CreateCommand();
            UpdateCommand.CommandText = SQLUpd.ToString();
            UpdateCommand.Parameters.Add("@myForgNaploID", SqlDbType.Int, 0, "ForgNaploID");
            UpdateCommand.Parameters.Add("@myProblemaID", SqlDbType.Int, 0, "ProblemaID");
            UpdateCommand.Parameters.Add("@myElsodleges", SqlDbType.Bit, 0, "Elsodleges");
            UpdateCommand.Parameters.Add("@myEspedig", SqlDbType.VarChar, 100, "Espedig");
            UpdateCommand.Parameters.Add("@ID", SqlDbType.Int, 0, "ID");
            // Taking ID from the Original version keeps the WHERE clause on the database row that
            // was loaded, even if ID was edited in the table.
            UpdateCommand.Parameters["@ID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.UpdateCommand = UpdateCommand;
            SqlCommand DeleteCommand = con.CreateCommand();
            DeleteCommand.CommandText = "DELETE FROM CsGyJForgNaploProblemaAdatok WHERE ID = @ID";
            DeleteCommand.Parameters.Add("@ID", SqlDbType.Int, 0, "ID");
            // Deleted rows have only an Original version, and reading Current from one throws, so
            // the key must come from Original.
            DeleteCommand.Parameters["@ID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = DeleteCommand;
            Table = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(Table);
            con.Close();
            // Fill adds no primary key by default, so the key is set afterwards to make
            // Table.Rows.Find work by ID. Setting it throws if ID holds duplicates or nulls.
            Table.PrimaryKey = new DataColumn[] { Table.Columns["ID"] };
        }
    }
    /// <summary>
    /// Follows the same pattern as the class above for CsGyJForgNaploEsetKezAdatok rows of one
    /// ForgNaploID, with an extra integer column, KözpVegzSzolgKihely.
    /// </summary>
    public class ForgNaplEsetkezeles
    {
        public DataTable Table;
        public DataTable rontottTable;
        public SqlDataAdapter DataAdapter;
        public ForgNaplEsetkezeles(int id, SqlConnection con)
        {
            StringBuilder SQL = new StringBuilder();
            // EsetkNev is built like ProblemaNev: the type name plus ': ' and Espedig, or the name
            // alone when Espedig is NULL.
            SQL.Append("SELECT  EA.ID,EA.ForgNaploID,EA.EsetkezelesID,EA.Espedig,EA.KözpVegzSzolgKihely,ISNULL(EK.Megnevezes+': '+EA.Espedig,EK.Megnevezes) AS EsetkNev");
            SQL.Append(" FROM CsGyJForgNaploEsetKezAdatok EA");
            SQL.Append(" LEFT OUTER JOIN CsGyTCssEsetkezeles EK ON EA.EsetkezelesID = EK.ID");
            SQL.Append(" WHERE ForgNaploID = " + id.ToString());
            SqlCommand selectCommand = con.CreateCommand();
            selectCommand.CommandText = SQL.ToString();
            DataAdapter = new SqlDataAdapter(selectCommand);
            StringBuilder SQLIns = new StringBuilder();
            SQLIns.Append("INSERT INTO CsGyJForgNaploEsetKezAdatok (ForgNaploID,EsetkezelesID,Espedig,KözpVegzSzolgKihely)");
            SQLIns.Append("VALUES (@myForgNaploID,@myEsetkezelesID,@myEspedig,@myKözpVegzSzolgKihely)");
            SQLIns.Append(" SELECT @ID = SCOPE_IDENTITY();");
            SqlCommand InsertCommand = con.CreateCommand();
            InsertCommand.CommandText = SQLIns.ToString();
            InsertCommand.Parameters.Add("@myForgNaploID", SqlDbType.Int, 0, "ForgNaploID");
            // Parameters are matched by name, so their order here need not follow the column order
            // in the SQL text.
            InsertCommand.Parameters.Add("@myKözpVegzSzolgKihely", SqlDbType.Int, 0, "KözpVegzSzolgKihely");
            InsertCommand.Parameters.Add("@myEsetkezelesID", SqlDbType.Int, 0, "EsetkezelesID");
            InsertCommand.Parameters.Add("@myEspedig", SqlDbType.VarChar, 100, "Espedig");
            InsertCommand.Parameters.Add("@ID", SqlDbType.Int, 0, "ID");
            InsertCommand.Parameters["@ID"].Direction = ParameterDirection.Output;
            DataAdapter.InsertCommand = InsertCommand;
            StringBuilder SQLUpd = new StringBuilder();
            SQLUpd.Append("UPDATE CsGyJForgNaploEsetKezAdatok SET ForgNaploID = @myForgNaploID,EsetkezelesID = @myEsetkezelesID,Espedig=@myEspedig,KözpVegzSzolgKihely=@myKözpVegzSzolgKihely");
            SQLUpd.Append(" WHERE ID = @ID");
            SqlCommand UpdateCommand = con.CreateCommand();
            UpdateCommand.CommandText = SQLUpd.ToString();
            UpdateCommand.Parameters.Add("@myForgNaploID", SqlDbType.Int, 0, "ForgNaploID");
            UpdateCommand.Parameters.Add("@myEsetkezelesID", SqlDbType.Int, 0, "EsetkezelesID");
            UpdateCommand.Parameters.Add("@myKözpVegzSzolgKihely", SqlDbType.Int, 0, "KözpVegzSzolgKihely");
            UpdateCommand.Parameters.Add("@myEspedig", SqlDbType.VarChar, 100, "Espedig");
            UpdateCommand.Parameters.Add("@ID", SqlDbType.Int, 0, "ID");
            UpdateCommand.Parameters["@ID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.UpdateCommand = UpdateCommand;
            SqlCommand DeleteCommand = con.CreateCommand();
            DeleteCommand.CommandText = "DELETE FROM CsGyJForgNaploEsetKezAdatok WHERE ID = @ID";
            DeleteCommand.Parameters.Add("@ID", SqlDbType.Int, 0, "ID");
            DeleteCommand.Parameters["@ID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = DeleteCommand;
            Table = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(Table);
            con.Close();
            Table.PrimaryKey = new DataColumn[] { Table.Columns["ID"] };
        }
    }
    public class ForgNaploIntezkedesek
    {
        public DataTable Table;
        public DataTable rontottTable;
        public SqlDataAdapter DataAdapter;
        public ForgNaploIntezkedesek(int id, SqlConnection con)
        {
            StringBuilder SQL = new StringBuilder();
            SQL.Append("SELECT  EA.IntezkedesID,EA.ForgNaploID,EA.Datum,EA.Intezkedes");
            SQL.Append(" FROM CsGyJForgNaploIntezkedesek EA");
            SQL.Append(" WHERE ForgNaploID = " + id.ToString());
            SQL.Append(" ORDER BY EA.Datum DESC");
            SqlCommand selectCommand = con.CreateCommand();
            selectCommand.CommandText = SQL.ToString();
            DataAdapter = new SqlDataAdapter(selectCommand);
            StringBuilder SQLIns = new StringBuilder();
            SQLIns.Append("INSERT INTO CsGyJForgNaploIntezkedesek (ForgNaploID,Intezkedes,Datum)");
            SQLIns.Append("VALUES (@myForgNaploID,@myIntezkedes,@myDatum)");
            // The new identity goes into @myIntezkedesID, which is output-mapped to IntezkedesID,
            // so inserted rows receive their key.
            SQLIns.Append(" SELECT @myIntezkedesID = SCOPE_IDENTITY();");
            SqlCommand InsertCommand = con.CreateCommand();
            InsertCommand.CommandText = SQLIns.ToString();
            InsertCommand.Parameters.Add("@myForgNaploID", SqlDbType.Int, 0, "ForgNaploID");
            InsertCommand.Parameters.Add("@myDatum", SqlDbType.DateTime, 0, "Datum");
            InsertCommand.Parameters.Add("@myIntezkedes", SqlDbType.VarChar, 8000, "Intezkedes");
            InsertCommand.Parameters.Add("@myIntezkedesID", SqlDbType.Int, 0, "IntezkedesID");
            InsertCommand.Parameters["@myIntezkedesID"].Direction = ParameterDirection.Output;
            DataAdapter.InsertCommand = InsertCommand;
            StringBuilder SQLUpd = new StringBuilder();
            SQLUpd.Append("UPDATE CsGyJForgNaploIntezkedesek SET ForgNaploID = @myForgNaploID,Intezkedes = @myIntezkedes,Datum = @myDatum");
            SQLUpd.Append(" WHERE IntezkedesID = @myIntezkedesID");
            SqlCommand UpdateCommand = con.CreateCommand();
            UpdateCommand.CommandText = SQLUpd.ToString();
            UpdateCommand.Parameters.Add("@myForgNaploID", SqlDbType.Int, 0, "ForgNaploID");
            UpdateCommand.Parameters.Add("@myDatum", SqlDbType.DateTime, 0, "Datum");
            UpdateCommand.Parameters.Add("@myIntezkedes", SqlDbType.VarChar, 8000, "Intezkedes");
            UpdateCommand.Parameters.Add("@myIntezkedesID", SqlDbType.Int, 0, "IntezkedesID");
            UpdateCommand.Parameters["@myIntezkedesID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.UpdateCommand = UpdateCommand;
            SqlCommand DeleteCommand = con.CreateCommand();
            DeleteCommand.CommandText = "DELETE FROM CsGyJForgNaploIntezkedesek WHERE IntezkedesID = @myIntezkedesID";
            DeleteCommand.Parameters.Add("@myIntezkedesID", SqlDbType.Int, 0, "IntezkedesID");
            DeleteCommand.Parameters["@myIntezkedesID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = DeleteCommand;
            Table = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(Table);
            con.Close();
            // The table is keyed on IntezkedesID because this query selects no ID column.
            Table.PrimaryKey = new DataColumn[] { Table.Columns["IntezkedesID"] };
        }
    }
    /// <summary>
    /// Loads the CsGyJFNBantalmazas rows of one NaploID for a single CsalBel and Bantalmazott
    /// combination. Text labels for ElkovetoID and TipusID are built into the query as CASE
    /// expressions from two-column Szoveg arrays. With the default arguments, CsalBel is false and
    /// Bantalmazott is true.
    /// </summary>
    public class ForgNaploBantElhanyagol
    {
        public DataTable Table;
        public DataTable rontottTable;
        public SqlDataAdapter DataAdapter;
        public ForgNaploBantElhanyagol(int id, SqlConnection con,bool csalbel = false, bool bantalmazott = true)
        {
            StringBuilder SQL = new StringBuilder();
            SQL.Append("SELECT  EA.ID,EA.NaploID,EA.CsalBel,EA.Bantalmazott,TipusID,ElkovetoID");
            // The flags decide which array labels ElkovetoID. When both are true, or when
            // bantalmazott is false whatever csalbel is, the labels come from
            // CsGyJBantalmazoElhanyagolo. When csalbel is false and bantalmazott is true, they
            // come from CsGyJCsalKivBantalmazo.
            SQL.Append(",CASE ElkovetoID");
            if (csalbel && bantalmazott)
            {
                for (int i = 0; i < synoro.Class.Szoveg.CsGyJBantalmazoElhanyagolo.GetLength(0); i++)
                {
                    // Each array row i yields WHEN '[i,1]' THEN '[i,0]', so column 1 holds the
                    // stored ID value and column 0 holds its label. With no ELSE, an ID that is
                    // missing from the array gets a NULL label. An array with zero rows would
                    // leave a CASE with no WHEN, which SQL Server rejects.
                    SQL.Append(" WHEN '" + synoro.Class.Szoveg.CsGyJBantalmazoElhanyagolo[i, 1] + "' THEN '" + synoro.Class.Szoveg.CsGyJBantalmazoElhanyagolo[i, 0] + "'");
                }
            }
            else if(!csalbel && bantalmazott)
            {
                for (int i = 0; i < synoro.Class.Szoveg.CsGyJCsalKivBantalmazo.GetLength(0); i++)
                {
                    SQL.Append(" WHEN '" + synoro.Class.Szoveg.CsGyJCsalKivBantalmazo[i, 1] + "' THEN '" + synoro.Class.Szoveg.CsGyJCsalKivBantalmazo[i, 0] + "'");
                }
            }
            else if (!bantalmazott)
            {
                for (int i = 0; i < synoro.Class.Szoveg.CsGyJBantalmazoElhanyagolo.GetLength(0); i++)
                {
                    SQL.Append(" WHEN '" + synoro.Class.Szoveg.CsGyJBantalmazoElhanyagolo[i, 1] + "' THEN '" + synoro.Class.Szoveg.CsGyJBantalmazoElhanyagolo[i, 0] + "'");
                }
            }
            SQL.Append(" END AS Elkovetos ,CASE TipusID");
            // TipusS is built the same way from CsGyJBantalmazasTipus, whatever the flags are.
            for (int i = 0; i < synoro.Class.Szoveg.CsGyJBantalmazasTipus.GetLength(0); i++)
            {
                SQL.Append(" WHEN '" + synoro.Class.Szoveg.CsGyJBantalmazasTipus[i, 1] + "' THEN '" + synoro.Class.Szoveg.CsGyJBantalmazasTipus[i, 0] + "'");
            }
            SQL.Append(" END AS TipusS");
            SQL.Append(" FROM CsGyJFNBantalmazas EA");
            SQL.Append(" WHERE NaploID = " + id.ToString());
            // Because both flags are filtered as 1 or 0, Table holds only one category. Rows added
            // to it need matching CsalBel and Bantalmazott values to be selected again on reload.
            SQL.Append(String.Format(" AND EA.CsalBel = {0}",csalbel?1:0));
            SQL.Append(String.Format(" AND EA.Bantalmazott = {0}", bantalmazott ? 1 : 0));
            SQL.Append(" ORDER BY EA.ID DESC");
            SqlCommand selectCommand = con.CreateCommand();
            selectCommand.CommandText = SQL.ToString();
            DataAdapter = new SqlDataAdapter(selectCommand);
            StringBuilder SQLIns = new StringBuilder();
            SQLIns.Append("INSERT INTO CsGyJFNBantalmazas (NaploID,Bantalmazott,CsalBel,TipusID,ElkovetoID)");
            SQLIns.Append("VALUES (@myNaploID,@myBantalmazott,@myCsalBel,@myTipusID,@myElkovetoID)");
            // The identity goes into @myID, which is output-mapped to ID, so inserted rows get
            // their key back.
            SQLIns.Append(" SELECT @myID = SCOPE_IDENTITY();");
            SqlCommand InsertCommand = con.CreateCommand();
            InsertCommand.CommandText = SQLIns.ToString();
            InsertCommand.Parameters.Add("@myNaploID", SqlDbType.Int, 0, "NaploID");
            InsertCommand.Parameters.Add("@myCsalBel", SqlDbType.Bit, 0, "CsalBel");
            InsertCommand.Parameters.Add("@myBantalmazott", SqlDbType.Bit, 0, "Bantalmazott");
            InsertCommand.Parameters.Add("@myTipusID", SqlDbType.Int, 0, "TipusID");
            InsertCommand.Parameters.Add("@myElkovetoID", SqlDbType.Int, 0, "ElkovetoID");
            InsertCommand.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            InsertCommand.Parameters["@myID"].Direction = ParameterDirection.Output;
            DataAdapter.InsertCommand = InsertCommand;
            StringBuilder SQLUpd = new StringBuilder();
            SQLUpd.Append("UPDATE CsGyJFNBantalmazas SET NaploID = @myNaploID,Bantalmazott = @myBantalmazott,CsalBel = @myCsalBel,TipusID=@myTipusID");
            SQLUpd.Append(",ElkovetoID=@myElkovetoID WHERE ID = @myID");
            SqlCommand UpdateCommand = con.CreateCommand();
            UpdateCommand.CommandText = SQLUpd.ToString();
            UpdateCommand.Parameters.Add("@myNaploID", SqlDbType.Int, 0, "NaploID");
            UpdateCommand.Parameters.Add("@myCsalBel", SqlDbType.Bit, 0, "CsalBel");
            UpdateCommand.Parameters.Add("@myBantalmazott", SqlDbType.Bit, 0, "Bantalmazott");
            UpdateCommand.Parameters.Add("@myTipusID", SqlDbType.Int, 0, "TipusID");
            UpdateCommand.Parameters.Add("@myElkovetoID", SqlDbType.Int, 0, "ElkovetoID");
            UpdateCommand.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            UpdateCommand.Parameters["@myID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.UpdateCommand = UpdateCommand;
            SqlCommand DeleteCommand = con.CreateCommand();
            DeleteCommand.CommandText = "DELETE FROM CsGyJFNBantalmazas WHERE ID = @myID";
            DeleteCommand.Parameters.Add("@myID", SqlDbType.Int, 0, "ID");
            DeleteCommand.Parameters["@myID"].SourceVersion = DataRowVersion.Original;
            DataAdapter.DeleteCommand = DeleteCommand;
            Table = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(Table);
            con.Close();
            Table.PrimaryKey = new DataColumn[] { Table.Columns["ID"] };
        }
    }
}
