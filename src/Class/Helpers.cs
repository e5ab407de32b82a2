/*
 * Loads, edits and saves rows of several SQL Server tables through ADO.NET, and assigns per-client
 * identifiers. Each data class builds one SqlDataAdapter in its constructor and gives it
 * parameterized insert, update and, in most classes, delete commands. The constructor then fills
 * one or two DataTables, keyed on the identity column, and opens and closes the passed connection
 * around each fill. Callers edit those tables and push the changes back through the adapter.
 * UgyfelAzonosito returns a client's stored identifier or builds one from a yearly counter table
 * and writes it back to the client row.
 */
using System;
using System.Linq;
using System.Text;

namespace synoro.Class
{
    /// <summary>
    /// Holds the service rows of one case-log id, split by the Rontott flag into two keyed tables,
    /// plus an adapter that can write changes to CsGyJMasSzolgaltatonal.
    /// </summary>
    public class MasSzolgaltatonal
    {
        /// <summary>
        /// Rows with Rontott = 0, keyed on MasSzolgID, so Rows.Find works on them and the adapter
        /// can match edits.
        /// </summary>
        public System.Data.DataTable DataTable;
        /// <summary>
        /// Rows with Rontott = 1, loaded by the second query and keyed the same way.
        /// </summary>
        public System.Data.DataTable rontottTable;
        /// <summary>
        /// Carries the insert, update and delete commands for CsGyJMasSzolgaltatonal. After
        /// construction its SelectCommand is the Rontott = 1 query, so a later Fill through it
        /// loads those rows.
        /// </summary>
        public System.Data.SqlClient.SqlDataAdapter DataAdapter;

        /// <summary>
        /// Runs both queries immediately, so the connection must be usable when the object is
        /// created. The id is the EsetnaploID whose rows are loaded.
        /// </summary>
        public MasSzolgaltatonal(Int32 id, System.Data.SqlClient.SqlConnection con)
        {

            StringBuilder sb = new StringBuilder();

            // Telefon joins the two phone columns with a space only when the first exists: both
            // give "tel mobile", only the mobile gives "mobile", only the first gives "tel " with
            // a trailing space, and neither gives an empty string.
            sb.Append("SELECT MSz.MasSzolgID,MSz.EsetnaploID,MSz.JogiSzemelyID,MSz.Datum,JSz.Nev AS JogiSzemNev,JSz.KontaktSzemelyTelSzam,JSz.Mobil,ISNULL(JSz.KontaktSzemelyTelSzam + ' ','') + ISNULL(JSz.Mobil ,'') AS Telefon, JSzT.Cim,JSz.KontaktSzemelyEmail,MSz.Rontott,MSz.IgenybeVettSzolg");
            sb.Append(" FROM CsGyJMasSzolgaltatonal MSz");
            // Both joins are outer, so a service row still appears when no matching legal-person
            // or site row exists; the joined columns are then null.
            sb.Append(" LEFT OUTER JOIN JogiSzemely JSz ON JSz.JogiSzemelyID = MSz.JogiSzemelyID");
            sb.Append(" LEFT OUTER JOIN JogiSzemelyTelephelyView JSzT ON JSzT.JogiSzemelyID = MSz.JogiSzemelyID");
            sb.Append(" WHERE MSz.EsetnaploID = " + id.ToString());
            sb.Append(" AND MSz.Rontott = 0");

            System.Data.SqlClient.SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();

            // The adapter is built on the Rontott = 0 query first. The write commands below are
            // attached to this same adapter and stay valid after the select is swapped.
            DataAdapter = new System.Data.SqlClient.SqlDataAdapter(cmd);

            sb = new StringBuilder();
            sb.Append("INSERT INTO CsGyJMasSzolgaltatonal (EsetnaploID,JogiSzemelyID,Datum,Rontott,IgenybeVettSzolg)");
            // No space is needed before VALUES because the closing parenthesis already separates
            // the tokens.
            sb.Append("VALUES (@myEsetnaploID,@myJogiSzemelyID,@myDatum,@myRontott,@myIgenybeVettSzolg)");
            // SCOPE_IDENTITY returns the identity generated by this insert in the same scope. The
            // output parameter maps it back to the row's MasSzolgID column during Update, so a new
            // row gets its database key.
            sb.Append(" SELECT @myMasSzolgID = SCOPE_IDENTITY();");

            System.Data.SqlClient.SqlCommand ins = con.CreateCommand();
            ins.CommandText = sb.ToString();

            ins.Parameters.Add("@myEsetnaploID", System.Data.SqlDbType.Int, 0, "EsetnaploID");
            ins.Parameters.Add("@myJogiSzemelyID", System.Data.SqlDbType.Int, 0, "JogiSzemelyID");
            ins.Parameters.Add("@myDatum", System.Data.SqlDbType.DateTime, 0, "Datum");
            ins.Parameters.Add("@myRontott", System.Data.SqlDbType.Bit, 0, "Rontott");

            // With Size 400 a longer string is cut to 400 characters when sent; fixed-size types
            // use size 0.
            ins.Parameters.Add("@myIgenybeVettSzolg", System.Data.SqlDbType.VarChar, 400, "IgenybeVettSzolg");

            ins.Parameters.Add("@myMasSzolgID", System.Data.SqlDbType.Int, 0, "MasSzolgID");
            // The adapter copies output parameter values into the mapped column of the row it just
            // inserted.
            ins.Parameters["@myMasSzolgID"].Direction = System.Data.ParameterDirection.Output;


            DataAdapter.InsertCommand = ins;

            sb = new StringBuilder();
            sb.Append("UPDATE CsGyJMasSzolgaltatonal SET EsetnaploID = @myEsetnaploID,JogiSzemelyID = @myJogiSzemelyID,Datum = @myDatum,Rontott = @myRontott,IgenybeVettSzolg = @myIgenybeVettSzolg");
            sb.Append(" WHERE MasSzolgID = @myMasSzolgID");
            System.Data.SqlClient.SqlCommand upd = con.CreateCommand();
            upd.CommandText = sb.ToString();

            upd.Parameters.Add("@myEsetnaploID", System.Data.SqlDbType.Int, 0, "EsetnaploID");
            upd.Parameters.Add("@myJogiSzemelyID", System.Data.SqlDbType.Int, 0, "JogiSzemelyID");
            upd.Parameters.Add("@myDatum", System.Data.SqlDbType.DateTime, 0, "Datum");
            upd.Parameters.Add("@myRontott", System.Data.SqlDbType.Bit, 0, "Rontott");
            upd.Parameters.Add("@myIgenybeVettSzolg", System.Data.SqlDbType.VarChar, 400, "IgenybeVettSzolg");

            upd.Parameters.Add("@myMasSzolgID", System.Data.SqlDbType.Int, 0, "MasSzolgID");
            // Original version means the WHERE clause uses the key as loaded, so the update
            // targets the right row even if MasSzolgID was changed in memory.
            upd.Parameters["@myMasSzolgID"].SourceVersion = System.Data.DataRowVersion.Original;

            DataAdapter.UpdateCommand = upd;

            System.Data.SqlClient.SqlCommand del = con.CreateCommand();
            del.CommandText = "DELETE FROM CsGyJMasSzolgaltatonal WHERE MasSzolgID = @myMasSzolgID";

            del.Parameters.Add("@myMasSzolgID", System.Data.SqlDbType.Int, 0, "MasSzolgID");
            // As in the update, the deleted row is located by its originally loaded key.
            del.Parameters["@myMasSzolgID"].SourceVersion = System.Data.DataRowVersion.Original;

            DataAdapter.DeleteCommand = del;

            DataTable = new System.Data.DataTable();

            // The connection is opened only if needed, yet it is always closed after the fill,
            // even when the caller passed it in already open.
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(DataTable);
            con.Close();

            // Setting the key requires each MasSzolgID to appear once in the result. The join to
            // the site view adds one row for each matching view row, so two matches for one legal
            // person would make this assignment throw.
            DataTable.PrimaryKey = new System.Data.DataColumn[] { DataTable.Columns["MasSzolgID"] };

            sb = new StringBuilder();

            sb.Append("SELECT MSz.MasSzolgID,MSz.EsetnaploID,MSz.JogiSzemelyID,MSz.Datum,JSz.Nev AS JogiSzemNev,JSz.KontaktSzemelyTelSzam,JSz.Mobil,ISNULL(JSz.KontaktSzemelyTelSzam + ' ','') + ISNULL(JSz.Mobil ,'') AS Telefon, JSzT.Cim,JSz.KontaktSzemelyEmail,MSz.Rontott,MSz.IgenybeVettSzolg");
            sb.Append(" FROM CsGyJMasSzolgaltatonal MSz");
            sb.Append(" LEFT OUTER JOIN JogiSzemely JSz ON JSz.JogiSzemelyID = MSz.JogiSzemelyID");
            sb.Append(" LEFT OUTER JOIN JogiSzemelyTelephelyView JSzT ON JSzT.JogiSzemelyID = MSz.JogiSzemelyID");
            sb.Append(" WHERE MSz.EsetnaploID = " + id.ToString());
            sb.Append(" AND MSz.Rontott = 1");

            cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();

            // Replacing the select leaves the write commands untouched; the same adapter now reads
            // the Rontott = 1 rows.
            DataAdapter.SelectCommand = cmd;

            rontottTable = new System.Data.DataTable();

            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            // Same open-if-needed and close sequence as the first fill.
            DataAdapter.Fill(rontottTable);
            con.Close();

            rontottTable.PrimaryKey = new System.Data.DataColumn[] { rontottTable.Columns["MasSzolgID"] };
        }

    }

    /// <summary>
    /// Holds the problem rows of one case-log id, split by Rontott into two keyed tables, with an
    /// adapter that has insert and update commands for CsGyJEsetnaploProblemaData.
    /// </summary>
    public class Problemak
    {
        public System.Data.DataTable DataTable;
        public System.Data.DataTable rontottTable;
        public System.Data.SqlClient.SqlDataAdapter DataAdapter;

        public Problemak(Int32 id, System.Data.SqlClient.SqlConnection con)
        {

            StringBuilder sb = new StringBuilder();

            // ProblemaNev is "type name: detail" when Espedig is set. With Espedig null the
            // concatenation yields null under the default null-concatenation setting, and ISNULL
            // falls back to the type name alone. UjID is an empty-string column that exists only
            // in this active-row table.
            sb.Append("SELECT ProblemaDataID,EsetnaploID,P.ProblemaID,ElsodlegesProblema,ProblemaKezdete,ProblemaVege,P.Espedig,ISNULL(PT.Megnevezes + ': '+ P.Espedig ,PT.Megnevezes) AS ProblemaNev,P.Rontott,'' AS UjID");
            sb.Append(" FROM CsGyJEsetnaploProblemaData P ");
            sb.Append(" LEFT OUTER JOIN CsGyTCssProblemaTipus PT ON PT.ID = P.ProblemaID");
            sb.Append(" WHERE P.EsetnaploID = " + id.ToString());
            sb.Append(" AND P.Rontott = 0");

            System.Data.SqlClient.SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();

            DataAdapter = new System.Data.SqlClient.SqlDataAdapter(cmd);

            sb = new StringBuilder();
            sb.Append("INSERT INTO CsGyJEsetnaploProblemaData (EsetnaploID,ProblemaID,ElsodlegesProblema,ProblemaKezdete,ProblemaVege,Espedig,Rontott)");
            sb.Append("VALUES (@myEsetnaploID,@myProblemaID,@myElsodlegesProblema,@myProblemaKezdete,@myProblemaVege,@myEspedig,@myRontott)");
            // The generated ProblemaDataID is returned through the output parameter and written
            // back into the inserted row.
            sb.Append(" SELECT @myProblemaDataID = SCOPE_IDENTITY();");

            System.Data.SqlClient.SqlCommand ins = con.CreateCommand();
            ins.CommandText = sb.ToString();

            ins.Parameters.Add("@myEsetnaploID", System.Data.SqlDbType.Int, 0, "EsetnaploID");
            ins.Parameters.Add("@myProblemaID", System.Data.SqlDbType.Int, 0, "ProblemaID");
            ins.Parameters.Add("@myElsodlegesProblema", System.Data.SqlDbType.Bit, 0, "ElsodlegesProblema");
            ins.Parameters.Add("@myProblemaKezdete", System.Data.SqlDbType.DateTime, 0, "ProblemaKezdete");
            ins.Parameters.Add("@myProblemaVege", System.Data.SqlDbType.DateTime, 0, "ProblemaVege");
            // Espedig values longer than 100 characters are cut to that length when sent.
            ins.Parameters.Add("@myEspedig", System.Data.SqlDbType.VarChar, 100, "Espedig");
            ins.Parameters.Add("@myRontott", System.Data.SqlDbType.Bit, 0, "Rontott");

            ins.Parameters.Add("@myProblemaDataID", System.Data.SqlDbType.Int, 0, "ProblemaDataID");
            ins.Parameters["@myProblemaDataID"].Direction = System.Data.ParameterDirection.Output;

            DataAdapter.InsertCommand = ins;

            sb = new StringBuilder();
            sb.Append("UPDATE CsGyJEsetnaploProblemaData SET EsetnaploID = @myEsetnaploID,ProblemaID=@myProblemaID,ElsodlegesProblema=@myElsodlegesProblema");
            sb.Append(",ProblemaKezdete=@myProblemaKezdete,ProblemaVege=@myProblemaVege,Espedig = @myEspedig,Rontott=@myRontott WHERE ProblemaDataID = @myProblemaDataID");


            System.Data.SqlClient.SqlCommand upd = con.CreateCommand();
            upd.CommandText = sb.ToString();

            upd.Parameters.Add("@myEsetnaploID", System.Data.SqlDbType.Int, 0, "EsetnaploID");
            upd.Parameters.Add("@myProblemaID", System.Data.SqlDbType.Int, 0, "ProblemaID");
            upd.Parameters.Add("@myElsodlegesProblema", System.Data.SqlDbType.Bit, 0, "ElsodlegesProblema");
            upd.Parameters.Add("@myProblemaKezdete", System.Data.SqlDbType.DateTime, 0, "ProblemaKezdete");
            upd.Parameters.Add("@myProblemaVege", System.Data.SqlDbType.DateTime, 0, "ProblemaVege");
            upd.Parameters.Add("@myEspedig", System.Data.SqlDbType.VarChar, 100, "Espedig");
            upd.Parameters.Add("@myRontott", System.Data.SqlDbType.Bit, 0, "Rontott");

            upd.Parameters.Add("@myProblemaDataID", System.Data.SqlDbType.Int, 0, "ProblemaDataID");
            // Matches on the ProblemaDataID as originally loaded, not on an edited value.
            upd.Parameters["@myProblemaDataID"].SourceVersion = System.Data.DataRowVersion.Original;

            DataAdapter.UpdateCommand = upd;

            DataTable = new System.Data.DataTable();

            // Opens only when not already open and always closes after the fill.
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(DataTable);
            con.Close();

            // ProblemaDataID must be unique in the result for this key assignment to succeed.
            DataTable.PrimaryKey = new System.Data.DataColumn[] { DataTable.Columns["ProblemaDataID"] };

            sb = new StringBuilder();

            // This query differs from the active one: ProblemaNev is the plain type name without
            // the Espedig detail, and there is no UjID column, so the two tables do not share a
            // schema.
            sb.Append("SELECT ProblemaDataID,EsetnaploID,P.ProblemaID,ElsodlegesProblema,ProblemaKezdete,ProblemaVege,P.Espedig,PT.Megnevezes AS ProblemaNev,P.Rontott");
            sb.Append(" FROM CsGyJEsetnaploProblemaData P ");
            sb.Append(" LEFT OUTER JOIN CsGyTCssProblemaTipus PT ON PT.ID = P.ProblemaID");
            sb.Append(" WHERE P.EsetnaploID = " + id.ToString());
            sb.Append(" AND P.Rontott = 1");

            cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();

            // After this swap the adapter's select returns the Rontott = 1 rows.
            DataAdapter.SelectCommand = cmd;

            rontottTable = new System.Data.DataTable();

            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(rontottTable);
            con.Close();

            // Keys the Rontott = 1 table on ProblemaDataID, again requiring each id to appear
            // once.
            rontottTable.PrimaryKey = new System.Data.DataColumn[] { rontottTable.Columns["ProblemaDataID"] };
        }

    }

    /// <summary>
    /// Holds the offence rows of one case-log id, split by Rontott into two keyed tables, with an
    /// adapter that has insert, update and delete commands for CsGyJSzabSertBuncselekmenyAdat.
    /// </summary>
    public class SzabalysertesBuncselekmeny
    {
        public System.Data.DataTable DataTable;
        public System.Data.DataTable rontottTable;
        public System.Data.SqlClient.SqlDataAdapter DataAdapter;

        public SzabalysertesBuncselekmeny(Int32 id, System.Data.SqlClient.SqlConnection con)
        {

            StringBuilder sb = new StringBuilder();

            // SzabBuncsMegnevezes takes the first label when SzabSertBuncs equals 1 and the second
            // for any other value, null included. The embedded line break and indentation are only
            // whitespace inside the SQL.
            sb.Append("SELECT SzabSertBuncsID,EsetnaploID,SzabSertBuncs,Mikor,TulajdonElleni,\r\n                CASE WHEN SzabSertBuncs='1' THEN 'Szabálysértés' ELSE 'Bűncselekmény' END AS SzabBuncsMegnevezes,Rontott");
            sb.Append(" FROM CsGyJSzabSertBuncselekmenyAdat");
            sb.Append(" WHERE  EsetnaploID = " + id.ToString());
            sb.Append(" AND Rontott = 0");

            System.Data.SqlClient.SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();

            DataAdapter = new System.Data.SqlClient.SqlDataAdapter(cmd);

            sb = new StringBuilder();
            sb.Append("INSERT INTO CsGyJSzabSertBuncselekmenyAdat (EsetnaploID,SzabSertBuncs,Mikor,TulajdonElleni,Rontott)");
            sb.Append("VALUES (@myEsetnaploID,@mySzabSertBuncs,@myMikor,@myTulajdonElleni,@myRontott)");
            // The new SzabSertBuncsID comes back through the output parameter and fills the
            // inserted row's key column.
            sb.Append(" SELECT @mySzabSertBuncsID = SCOPE_IDENTITY();");

            System.Data.SqlClient.SqlCommand ins = con.CreateCommand();
            ins.CommandText = sb.ToString();

            ins.Parameters.Add("@myEsetnaploID", System.Data.SqlDbType.Int, 0, "EsetnaploID");
            // SzabSertBuncs is sent as SmallInt, matching the numeric comparison the select
            // performs after converting '1'.
            ins.Parameters.Add("@mySzabSertBuncs", System.Data.SqlDbType.SmallInt, 0, "SzabSertBuncs");
            ins.Parameters.Add("@myMikor", System.Data.SqlDbType.DateTime, 0, "Mikor");
            ins.Parameters.Add("@myTulajdonElleni", System.Data.SqlDbType.Bit, 0, "TulajdonElleni");
            ins.Parameters.Add("@myRontott", System.Data.SqlDbType.Bit, 0, "Rontott");

            ins.Parameters.Add("@mySzabSertBuncsID", System.Data.SqlDbType.Int, 0, "SzabSertBuncsID");
            ins.Parameters["@mySzabSertBuncsID"].Direction = System.Data.ParameterDirection.Output;

            DataAdapter.InsertCommand = ins;

            sb = new StringBuilder();
            sb.Append("UPDATE CsGyJSzabSertBuncselekmenyAdat SET EsetnaploID = @myEsetnaploID,SzabSertBuncs = @mySzabSertBuncs\r\n                ,Mikor = @myMikor,TulajdonElleni = @myTulajdonElleni,Rontott=@myRontott");
            sb.Append(" WHERE SzabSertBuncsID = @mySzabSertBuncsID");
            System.Data.SqlClient.SqlCommand upd = con.CreateCommand();
            upd.CommandText = sb.ToString();

            upd.Parameters.Add("@myEsetnaploID", System.Data.SqlDbType.Int, 0, "EsetnaploID");
            upd.Parameters.Add("@mySzabSertBuncs", System.Data.SqlDbType.SmallInt, 0, "SzabSertBuncs");
            upd.Parameters.Add("@myMikor", System.Data.SqlDbType.DateTime, 0, "Mikor");
            upd.Parameters.Add("@myTulajdonElleni", System.Data.SqlDbType.Bit, 0, "TulajdonElleni");
            upd.Parameters.Add("@myRontott", System.Data.SqlDbType.Bit, 0, "Rontott");

            upd.Parameters.Add("@mySzabSertBuncsID", System.Data.SqlDbType.Int, 0, "SzabSertBuncsID");
            // The update finds its row by the key value as loaded.
            upd.Parameters["@mySzabSertBuncsID"].SourceVersion = System.Data.DataRowVersion.Original;

            DataAdapter.UpdateCommand = upd;

            System.Data.SqlClient.SqlCommand del = con.CreateCommand();
            del.CommandText = "DELETE FROM CsGyJSzabSertBuncselekmenyAdat WHERE SzabSertBuncsID = @mySzabSertBuncsID";

            del.Parameters.Add("@mySzabSertBuncsID", System.Data.SqlDbType.Int, 0, "SzabSertBuncsID");
            // The delete also locates the row by its originally loaded key.
            del.Parameters["@mySzabSertBuncsID"].SourceVersion = System.Data.DataRowVersion.Original;

            DataAdapter.DeleteCommand = del;

            DataTable = new System.Data.DataTable();

            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(DataTable);
            // Closes the connection after the fill whether or not it was open before.
            con.Close();

            // Keys the Rontott = 0 table on SzabSertBuncsID, so each id must be unique in the
            // result.
            DataTable.PrimaryKey = new System.Data.DataColumn[] { DataTable.Columns["SzabSertBuncsID"] };

            sb = new StringBuilder();
            sb.Append("SELECT SzabSertBuncsID,EsetnaploID,SzabSertBuncs,Mikor,TulajdonElleni,\r\n                CASE WHEN SzabSertBuncs='1' THEN 'Szabálysértés' ELSE 'Bűncselekmény' END AS SzabBuncsMegnevezes,Rontott");
            sb.Append(" FROM CsGyJSzabSertBuncselekmenyAdat");
            sb.Append(" WHERE  EsetnaploID = " + id.ToString());
            sb.Append(" AND Rontott = 1");

            cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();

            // From here the adapter's select yields the Rontott = 1 rows.
            DataAdapter.SelectCommand = cmd;

            rontottTable = new System.Data.DataTable();

            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(rontottTable);
            con.Close();

            // Keys the Rontott = 1 table on SzabSertBuncsID.
            rontottTable.PrimaryKey = new System.Data.DataColumn[] { rontottTable.Columns["SzabSertBuncsID"] };
        }

    }

    /// <summary>
    /// Returns a client's individual identifier from SzeUgyfel, generating and storing one when the
    /// relevant column is empty. szolgVKp chooses which of two identifier columns and counters are
    /// used.
    /// </summary>
    public class UgyfelAzonosito
    {
        private System.Data.SqlClient.SqlConnection con;
        /// <summary>
        /// When 1, EgyeniAzonosito and the SzolgSorszam counter are used; any other value selects
        /// EgyeniAzonosito2 and KozpSorszam.
        /// </summary>
        private Int32 szolgVKp;

        public UgyfelAzonosito(Int32 _szolgVKp, System.Data.SqlClient.SqlConnection _con)
        {
            szolgVKp = _szolgVKp;
            con = _con;
        }

        /// <summary>
        /// Returns null when the id is not an integer or does not match exactly one client.
        /// Otherwise it returns the stored identifier, or a newly generated one that is also saved,
        /// so later calls return the same value.
        /// </summary>
        public String GetEgyediAzonosito(String id)
        {
            Int32 ugyfelID;
            // Parsing first means only digits and sign reach the concatenated query; a non-numeric
            // id returns null without touching the database.
            if (!Int32.TryParse(id, out ugyfelID))
            {
                return null;
            }
            // The id is rewritten in canonical form, so " +007 " becomes "7" before it goes into
            // the SQL and into GenAzonosito.
            id = ugyfelID.ToString();

            System.Data.DataTable table = DataBaseFuncClass.RetriveWholeTable("SELECT EgyeniAzonosito,EgyeniAzonosito2,Neme FROM SzeUgyfel WHERE UgyfelID = " + id,con);
            // Zero rows or more than one row both give null.
            if (table.Rows.Count == 1)
            {
                String azonositoCol;
                if (szolgVKp == 1)
                {
                    azonositoCol = "EgyeniAzonosito";
                }
                else
                {
                    azonositoCol = "EgyeniAzonosito2";
                }

                // A null and an empty identifier are treated alike and both trigger generation,
                // which needs the Neme value of the same row.
                if (table.Rows[0][azonositoCol] == System.DBNull.Value || String.IsNullOrEmpty(table.Rows[0][azonositoCol].ToString()))
                {
                    return GenAzonosito(table.Rows[0]["Neme"].ToString(), id);
                }
                else
                {
                    return table.Rows[0][azonositoCol].ToString();
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds an identifier of the form Neme-Year-counter, bumping the current year's counter
        /// in CSGYEgyeniAzon and saving the result to the client. It is called only when the
        /// selected column is empty.
        /// </summary>
        private String GenAzonosito(String neme, String id)
        {
            String uzonosito;
            Int32 sorszam = 1;

            String azonositoCol;
            String sorszamCol;
            // The identifier column and counter column are chosen together, so each variant keeps
            // its own sequence.
            if (szolgVKp == 1)
            {
                azonositoCol = "EgyeniAzonosito";
                sorszamCol = "SzolgSorszam";
            }
            else
            {
                azonositoCol = "EgyeniAzonosito2";
                sorszamCol = "KozpSorszam";
            }

            // The year is the current two-digit year from the local clock, so the sequence
            // restarts with each new year row.
            System.Data.DataTable eazonTable =
                DataBaseFuncClass.RetriveWholeTable("SELECT Year,ISNULL(SzolgSorszam,0) AS SzolgSorszam,ISNULL(KozpSorszam,0) AS KozpSorszam FROM CSGYEgyeniAzon WHERE Year = " + System.DateTime.Now.ToString("yy"),con);
            // The first call in a year creates that year's row and reads it back, so Rows[0] below
            // exists. The counters start null, and ISNULL treats them as 0.
            if (eazonTable.Rows.Count == 0)
            {
                DataBaseFuncClass.ExecSQL("INSERT INTO CSGYEgyeniAzon(Year) VALUES(" + System.DateTime.Now.ToString("yy") + ")",con);
                eazonTable =
                    DataBaseFuncClass.RetriveWholeTable("SELECT Year,ISNULL(SzolgSorszam,0) AS SzolgSorszam,ISNULL(KozpSorszam,0) AS KozpSorszam FROM CSGYEgyeniAzon WHERE Year = " + System.DateTime.Now.ToString("yy"),con);
            }

            // One batch increments the chosen counter and selects its new value, so the first
            // identifier of a year gets 1. The Year filter uses the value read from the table, not
            // the formatted string.
            sorszam = Convert.ToInt32(DataBaseFuncClass.ExecScalarSQL(String.Format("UPDATE CSGYEgyeniAzon SET {0} = ISNULL({0},0) + 1 WHERE Year = {1} SELECT {0} FROM CSGYEgyeniAzon WHERE Year = {1}",sorszamCol,eazonTable.Rows[0]["Year"]),con));

            // With Neme N, Year value Y and counter 42, the result is "N-Y-00042", because
            // SorszamNulla pads 42 with three zeros.
            uzonosito = neme + "-" + eazonTable.Rows[0]["Year"]?.ToString() + "-" + SorszamNulla(sorszam) + sorszam.ToString();

            // Single quotes in the identifier are doubled so the literal stays one SQL string; the
            // column name comes only from the two fixed choices above.
            DataBaseFuncClass.ExecSQL("UPDATE SzeUgyfel SET " + azonositoCol +" = '" + uzonosito.Replace("'", "''") + "' WHERE UgyfelID = " + id,con);
            return uzonosito;
        }

        /// <summary>
        /// Returns the zeros that pad a counter to five digits: 7 gets "0000" for "00007", 250 gets
        /// "00" for "00250", and 10000 or more gets none, so 123456 stays six digits.
        /// </summary>
        private String SorszamNulla(Int32 sorszam)
        {
            if (sorszam < 10)
            {
                return "0000";
            }else if (sorszam < 100)
            {
                return "000";
            }
            else if (sorszam < 1000)
            {
                return "00";
            }
            else if (sorszam < 10000)
            {
                return "0";
            }
            else
            {
                return "";
            }
        }
    }

    /// <summary>
    /// Loads every workplace row of one client, with its occupation name, into a single keyed table
    /// and prepares insert, update and delete commands for CsGyJUgyfelMunkahelyAdat.
    /// </summary>
    public class MunkahelyData
    {
        /// <summary>
        /// All rows of the client regardless of Rontott, keyed on MunkahelyID.
        /// </summary>
        public System.Data.DataTable dataTable;
        /// <summary>
        /// Its SelectCommand stays the client query, since this class has only one table.
        /// </summary>
        public System.Data.SqlClient.SqlDataAdapter dataAdapter;

        public MunkahelyData(Int32 id, System.Data.SqlClient.SqlConnection con)
        {

            StringBuilder sb = new StringBuilder();

            // There is no Rontott filter here, unlike the other classes, so active and flagged
            // rows land in the same table; FoglalkozasNev is null when no occupation matches.
            sb.Append("SELECT MHA.MunkahelyID,MHA.UgyfelID,MHA.FoglalkozasID,MHA.MunkahelyNeve,MHA.MunkahelyCime,MHA.MunkavegzesKezdete,MHA.MunkavegzesVege,MHA.Rontott");
            sb.Append(",MHA.RegisztraltMunkanelkuli,MHA.MunkanelkuliveValasDatuma,MHA.AlkalmiMunka,MHA.AlkMunkLeiras,F.MEGNEVEZES AS FoglalkozasNev");
            sb.Append(" FROM CsGyJUgyfelMunkahelyAdat MHA");
            sb.Append(" LEFT OUTER JOIN SzeSzakkepzettseg F ON F.ID = MHA.FoglalkozasID");
            sb.Append(" WHERE UgyfelID = " + id.ToString());

            System.Data.SqlClient.SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();

            dataAdapter = new System.Data.SqlClient.SqlDataAdapter(cmd);

            sb = new StringBuilder();
            sb.Append("INSERT INTO CsGyJUgyfelMunkahelyAdat (UgyfelID,FoglalkozasID,MunkahelyNeve,MunkahelyCime,MunkavegzesKezdete,MunkavegzesVege,RegisztraltMunkanelkuli,MunkanelkuliveValasDatuma,AlkalmiMunka,AlkMunkLeiras,Rontott)");
            // AppendLine ends each statement with a line break, which separates the insert and the
            // identity SELECT in the batch.
            sb.AppendLine("VALUES (@myUgyfelID,@myFoglalkozasID,@myMunkahelyNeve,@myMunkahelyCime,@myMunkavegzesKezdete,@myMunkavegzesVege,@myRegisztraltMunkanelkuli,@myMunkanelkuliveValasDatuma,@myAlkalmiMunka,@myAlkMunkLeiras,@myRontott)");
            sb.AppendLine("SELECT @myMunkahelyID = SCOPE_IDENTITY();");

            System.Data.SqlClient.SqlCommand ins = con.CreateCommand();
            ins.CommandText = sb.ToString();

            ins.Parameters.Add("@myUgyfelID", System.Data.SqlDbType.Int, 0, "UgyfelID");
            ins.Parameters.Add("@myFoglalkozasID", System.Data.SqlDbType.Int, 0, "FoglalkozasID");
            ins.Parameters.Add("@myMunkahelyNeve", System.Data.SqlDbType.VarChar, 300, "MunkahelyNeve");
            // Address values longer than 1500 characters are cut to that length when sent; the
            // name and description limits are 300 and 200.
            ins.Parameters.Add("@myMunkahelyCime", System.Data.SqlDbType.VarChar, 1500, "MunkahelyCime");
            ins.Parameters.Add("@myMunkavegzesKezdete", System.Data.SqlDbType.DateTime, 0, "MunkavegzesKezdete");
            ins.Parameters.Add("@myMunkavegzesVege", System.Data.SqlDbType.DateTime, 0, "MunkavegzesVege");
            ins.Parameters.Add("@myRegisztraltMunkanelkuli", System.Data.SqlDbType.Bit, 0, "RegisztraltMunkanelkuli");
            ins.Parameters.Add("@myMunkanelkuliveValasDatuma", System.Data.SqlDbType.DateTime, 0, "MunkanelkuliveValasDatuma");
            ins.Parameters.Add("@myAlkalmiMunka", System.Data.SqlDbType.Bit, 0, "AlkalmiMunka");
            ins.Parameters.Add("@myRontott", System.Data.SqlDbType.Bit, 0, "Rontott");
            ins.Parameters.Add("@myAlkMunkLeiras", System.Data.SqlDbType.VarChar, 200, "AlkMunkLeiras");

            ins.Parameters.Add("@myMunkahelyID", System.Data.SqlDbType.Int, 0, "MunkahelyID");
            // The adapter copies the returned MunkahelyID into the newly inserted row.
            ins.Parameters["@myMunkahelyID"].Direction = System.Data.ParameterDirection.Output;


            dataAdapter.InsertCommand = ins;

            sb = new StringBuilder();
            sb.Append("UPDATE CsGyJUgyfelMunkahelyAdat SET UgyfelID = @myUgyfelID,FoglalkozasID = @myFoglalkozasID,MunkahelyNeve = @myMunkahelyNeve,MunkahelyCime = @myMunkahelyCime,MunkavegzesKezdete = @myMunkavegzesKezdete,");
            sb.Append("MunkavegzesVege = @myMunkavegzesVege,RegisztraltMunkanelkuli = @myRegisztraltMunkanelkuli,MunkanelkuliveValasDatuma = @myMunkanelkuliveValasDatuma,AlkalmiMunka = @myAlkalmiMunka,AlkMunkLeiras = @myAlkMunkLeiras,");
            sb.Append("Rontott = @myRontott");
            sb.Append(" WHERE MunkahelyID = @myMunkahelyID");
            System.Data.SqlClient.SqlCommand upd = con.CreateCommand();
            upd.CommandText = sb.ToString();

            upd.Parameters.Add("@myUgyfelID", System.Data.SqlDbType.Int, 0, "UgyfelID");
            upd.Parameters.Add("@myFoglalkozasID", System.Data.SqlDbType.Int, 0, "FoglalkozasID");
            upd.Parameters.Add("@myMunkahelyNeve", System.Data.SqlDbType.VarChar, 300, "MunkahelyNeve");
            upd.Parameters.Add("@myMunkahelyCime", System.Data.SqlDbType.VarChar, 1500, "MunkahelyCime");
            upd.Parameters.Add("@myMunkavegzesKezdete", System.Data.SqlDbType.DateTime, 0, "MunkavegzesKezdete");
            upd.Parameters.Add("@myMunkavegzesVege", System.Data.SqlDbType.DateTime, 0, "MunkavegzesVege");
            upd.Parameters.Add("@myRegisztraltMunkanelkuli", System.Data.SqlDbType.Bit, 0, "RegisztraltMunkanelkuli");
            upd.Parameters.Add("@myMunkanelkuliveValasDatuma", System.Data.SqlDbType.DateTime, 0, "MunkanelkuliveValasDatuma");
            upd.Parameters.Add("@myAlkalmiMunka", System.Data.SqlDbType.Bit, 0, "AlkalmiMunka");
            upd.Parameters.Add("@myRontott", System.Data.SqlDbType.Bit, 0, "Rontott");
            upd.Parameters.Add("@myAlkMunkLeiras", System.Data.SqlDbType.VarChar, 200, "AlkMunkLeiras");

            upd.Parameters.Add("@myMunkahelyID", System.Data.SqlDbType.Int, 0, "MunkahelyID");
            // The WHERE clause matches the MunkahelyID as loaded, not any edited value.
            upd.Parameters["@myMunkahelyID"].SourceVersion = System.Data.DataRowVersion.Original;

            dataAdapter.UpdateCommand = upd;

            System.Data.SqlClient.SqlCommand del = con.CreateCommand();
            del.CommandText = "DELETE FROM CsGyJUgyfelMunkahelyAdat WHERE MunkahelyID = @myMunkahelyID";

            del.Parameters.Add("@myMunkahelyID", System.Data.SqlDbType.Int, 0, "MunkahelyID");
            // Deletes locate the row by its originally loaded key.
            del.Parameters["@myMunkahelyID"].SourceVersion = System.Data.DataRowVersion.Original;

            dataAdapter.DeleteCommand = del;

            dataTable = new System.Data.DataTable();

            // Opens only if needed, and the close after the fill runs in every case.
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            dataAdapter.Fill(dataTable);
            con.Close();

            // Keying the table on MunkahelyID enables Rows.Find and requires that id to be unique
            // in the result.
            dataTable.PrimaryKey = new System.Data.DataColumn[] { dataTable.Columns["MunkahelyID"] };
        }

    }

}
