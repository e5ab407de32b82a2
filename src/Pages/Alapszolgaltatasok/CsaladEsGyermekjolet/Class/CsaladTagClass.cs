/*
 * Loads the rows that belong to one parent record from a database table into a DataTable, and sets
 * up a SqlDataAdapter whose INSERT, UPDATE and DELETE commands can write edits to that table back.
 * Each class (except DefaultDolgozo) takes the parent id and a SqlConnection, builds all four
 * commands, fills its table, closes the connection and sets the table's primary key. The caller
 * then edits the public table and passes it back to the public adapter's Update. DefaultDolgozo
 * instead reads the employee row that matches the signed-in membership user's name.
 */
namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    /// <summary>
    /// Holds the member rows of one CsaladID from SzeCsaladTag, with client, relation and address
    /// columns joined in for display.
    /// </summary>
    public class CsaladTagClass
    {
        /// <summary>
        /// Filled once in the constructor; rows added, changed or deleted here are what the
        /// adapter's Update writes back to SzeCsaladTag.
        /// </summary>
        public System.Data.DataTable CsaladTagDataTable;
        /// <summary>
        /// Carries the select, insert, update and delete commands; each of the three write commands
        /// reads its values from the columns of the row being saved.
        /// </summary>
        public System.Data.SqlClient.SqlDataAdapter CsaladTagSqlDataAdapter;
        /// <summary>
        /// Keeps the id given to the constructor, which is the same value used in the SELECT
        /// filter.
        /// </summary>
        public int CsaladID;

        /// <summary>
        /// All work happens here: commands are built, the table is filled and the connection is
        /// closed before the constructor returns.
        /// </summary>
        public CsaladTagClass(int id, System.Data.SqlClient.SqlConnection con)
        {
            CsaladID = id;

            // SELECT

            System.Text.StringBuilder reccmdsb = new System.Text.StringBuilder();
            // Only the CsT columns are written back by the commands below; the U, RA and UC
            // columns come from the joins and are for display only, so edits to them are never
            // saved.
            reccmdsb.AppendLine("SELECT CsT.TagID, CsT.UgyfelID ,CsT.Kezdete, CsT.Vege, CsT.CsaladdalEgyuttEl,CsT.RokoniAgID, CsT.CsaladID,");
            reccmdsb.AppendLine("U.Titulus,U.TitulusNelkuliNev,U.SzulIdoS, U.SzulIdo, U.AnyjaNeve, U.TAJSzam, RA.Megnevezes, UC.UgyfelCim,CsT.Oka");
            reccmdsb.AppendLine("FROM SzeCsaladTag CsT");
            // The LEFT OUTER JOINs keep a member row even when it has no matching client, relation
            // or address row; the joined columns are then DBNull.
            reccmdsb.AppendLine("LEFT OUTER JOIN UgyfelViewCsGyJ U ON CsT.UgyfelID = U.UgyfelID");
            reccmdsb.AppendLine("LEFT OUTER JOIN SzeRokoniAg RA ON CsT.RokoniAgID = RA.RokoniAgID");
            // The Elsodleges=1 filter sits in the ON clause, so a member with no primary address
            // still appears, with UgyfelCim null. If a member matched two primary address rows,
            // that member would appear twice, and setting the primary key on TagID at the end of
            // the constructor would throw.
            reccmdsb.AppendLine("LEFT OUTER JOIN UgyfelCimView UC ON UC.UgyfelID = CsT.UgyfelID AND UC.Elsodleges=1");
            // id is an int, so the concatenated text is only digits. For example, id 42 gives
            // "WHERE CsT.CsaladID = 42".
            reccmdsb.AppendLine("WHERE CsT.CsaladID = " + id.ToString());
            // The commands are created from con, so they run on the same connection that the
            // constructor opens and closes.
            System.Data.SqlClient.SqlCommand reccmd = con.CreateCommand();
            reccmd.CommandText = reccmdsb.ToString();

            // Wrapping the SELECT in the adapter makes it the SelectCommand used by Fill below.
            CsaladTagSqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter(reccmd);

            // INSERT

            System.Text.StringBuilder inscmdsb = new System.Text.StringBuilder();
            inscmdsb.AppendLine("INSERT INTO SzeCsaladTag (UgyfelID,Kezdete,Vege,CsaladdalEgyuttEl,RokoniAgID,CsaladID,Oka)");
            inscmdsb.AppendLine("VALUES (@myUgyfelID,@myKezdete,@myVege,@myCsaladdalEgyuttEl,@myRokoniAgID,@myCsaladID,@myOka)");
            System.Data.SqlClient.SqlCommand inscmd = con.CreateCommand();
            inscmd.CommandText = inscmdsb.ToString();
            // This Add overload binds each parameter to a source column. On Update, the adapter
            // copies that column's current value from each added row into the parameter. Size 0 is
            // ignored for fixed-size types such as Int, DateTime and Bit.
            inscmd.Parameters.Add("@myUgyfelID", System.Data.SqlDbType.Int, 0, "UgyfelID");
            inscmd.Parameters.Add("@myKezdete", System.Data.SqlDbType.DateTime, 0, "Kezdete");
            inscmd.Parameters.Add("@myVege", System.Data.SqlDbType.DateTime, 0, "Vege");
            inscmd.Parameters.Add("@myCsaladdalEgyuttEl", System.Data.SqlDbType.Bit, 0, "CsaladdalEgyuttEl");
            inscmd.Parameters.Add("@myRokoniAgID", System.Data.SqlDbType.Int, 0, "RokoniAgID");
            inscmd.Parameters.Add("@myCsaladID", System.Data.SqlDbType.Int, 0, "CsaladID");
            // With size 50, SqlParameter truncates a longer Oka string on input. For example, a
            // 60-character reason is stored as its first 50 characters.
            inscmd.Parameters.Add("@myOka", System.Data.SqlDbType.VarChar, 50, "Oka");

            CsaladTagSqlDataAdapter.InsertCommand = inscmd;

            // UPDATE

            System.Text.StringBuilder updcmdsb = new System.Text.StringBuilder();
            // CsaladID is written from the row as well, so changing a row's CsaladID and saving
            // moves that member row to another family in the database.
            updcmdsb.AppendLine("UPDATE SzeCsaladTag SET UgyfelID = @myUgyfelID, Kezdete = @myKezdete, Vege = @myVege,");
            updcmdsb.AppendLine("CsaladdalEgyuttEl = @myCsaladdalEgyuttEl, RokoniAgID = @myRokoniAgID, CsaladID = @myCsaladID,Oka = @myOka ");
            updcmdsb.AppendLine("WHERE TagID = @myTagID");
            System.Data.SqlClient.SqlCommand updcmd = con.CreateCommand();
            updcmd.CommandText = updcmdsb.ToString();
            updcmd.Parameters.Add("@myUgyfelID", System.Data.SqlDbType.Int, 0, "UgyfelID");
            updcmd.Parameters.Add("@myKezdete", System.Data.SqlDbType.DateTime, 0, "Kezdete");
            updcmd.Parameters.Add("@myVege", System.Data.SqlDbType.DateTime, 0, "Vege");
            updcmd.Parameters.Add("@myCsaladdalEgyuttEl", System.Data.SqlDbType.Bit, 0, "CsaladdalEgyuttEl");
            updcmd.Parameters.Add("@myRokoniAgID", System.Data.SqlDbType.Int, 0, "RokoniAgID");
            updcmd.Parameters.Add("@myCsaladID", System.Data.SqlDbType.Int, 0, "CsaladID");
            updcmd.Parameters.Add("@myOka", System.Data.SqlDbType.VarChar, 50, "Oka");
            // Original version means the WHERE clause uses the TagID as it was loaded. Even if the
            // TagID cell is edited, the update still targets the stored row rather than a row with
            // the new id.
            updcmd.Parameters.Add("@myTagID", System.Data.SqlDbType.Int, 0, "TagID");
            updcmd.Parameters["@myTagID"].SourceVersion = System.Data.DataRowVersion.Original;

            CsaladTagSqlDataAdapter.UpdateCommand = updcmd;

            // DELETE

            System.Data.SqlClient.SqlCommand delcmd = con.CreateCommand();
            // Deleted rows only have an Original version, so the parameter below must read TagID
            // from that version.
            delcmd.CommandText = "DELETE FROM SzeCsaladTag WHERE TagID = @myTagID";
            delcmd.Parameters.Add("@myTagID", System.Data.SqlDbType.Int, 0, "TagID");
            delcmd.Parameters["@myTagID"].SourceVersion = System.Data.DataRowVersion.Original;

            CsaladTagSqlDataAdapter.DeleteCommand = delcmd;



            // A fresh table is used, so any earlier contents of the field are discarded rather
            // than merged.
            CsaladTagDataTable = new System.Data.DataTable();
            // The connection is opened only if needed, but it is closed afterwards regardless, so
            // a connection that the caller passed in already open comes back closed.
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            // Fill builds the table's columns from the SELECT's result set and adds one row per
            // member; with no members, the table has its columns and zero rows.
            CsaladTagSqlDataAdapter.Fill(CsaladTagDataTable);
            con.Close();

            // Setting the key after Fill enables Rows.Find by TagID. It throws if TagID holds
            // duplicate or null values.
            CsaladTagDataTable.PrimaryKey = new System.Data.DataColumn[]{
                CsaladTagDataTable.Columns["TagID"] };
        }
    }

    /// <summary>
    /// Resolves the signed-in membership user to a DolgozoID and DolgozoNev from the Dolgozo table.
    /// </summary>
    public class DefaultDolgozo
    {
        /// <summary>
        /// The default "0" and the empty name stay in place unless the lookup below finds exactly
        /// one row.
        /// </summary>
        public string DolgozoID = "0";
        public string DolgozoNev = "";

        /// <summary>
        /// Requires a signed-in membership user: Membership.GetUser() returns null otherwise, and
        /// reading UserName then throws a NullReferenceException.
        /// </summary>
        public DefaultDolgozo(System.Data.SqlClient.SqlConnection con)
        {
            System.Data.SqlClient.SqlCommand reccmd = con.CreateCommand();
            reccmd.CommandText = "SELECT DolgozoID,DolgozoNev FROM Dolgozo WHERE UserName=@myUserName";
            // The user name is passed as a parameter value rather than concatenated into the SQL
            // text.
            reccmd.Parameters.AddWithValue("@myUserName", System.Web.Security.Membership.GetUser().UserName);

            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(reccmd);

            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }

            System.Data.DataTable dt = new System.Data.DataTable();
            // Fill returns the number of rows added. Zero matches or two or more matches both
            // leave the defaults in place; for example, two employees sharing one UserName give
            // DolgozoID "0".
            if (da.Fill(dt) == 1)
            {
                DolgozoID = dt.Rows[0]["DolgozoID"].ToString();
                DolgozoNev = dt.Rows[0]["DolgozoNev"].ToString();
            }
            // Closes the connection even if the caller passed it in open, as the other
            // constructors here also do.
            con.Close();
        }
    }

    /// <summary>
    /// Holds the CsGyJEsetFelelos rows of one EsetnaploID, each with the employee name joined in as
    /// DolgNev.
    /// </summary>
    public class CsalsegEsetm
    {
        /// <summary>
        /// Rows edited here are saved through DataAdapter; DolgNev comes from the join and is never
        /// written back.
        /// </summary>
        public System.Data.DataTable DataTable;
        public System.Data.DataTable rontottTable;
        public System.Data.SqlClient.SqlDataAdapter DataAdapter;

        /// <summary>
        /// Follows the same build, fill, close and set-key order as CsaladTagClass, but its insert
        /// command also reads back the new identity.
        /// </summary>
        public CsalsegEsetm(int id, System.Data.SqlClient.SqlConnection con)
        {
            // SELECT

            System.Text.StringBuilder reccmdsb = new System.Text.StringBuilder();
            // The Dolgozo join is a LEFT OUTER JOIN, so a row with no matching employee still
            // loads, with DolgNev null.
            reccmdsb.Append("SELECT EF.FelelosID,EF.EsetnaploID,EF.DolgozoID,EF.Kezdete,EF.Vege,D.DolgozoNev AS DolgNev");
            reccmdsb.Append(" FROM CsGyJEsetFelelos EF");
            reccmdsb.Append(" LEFT OUTER JOIN Dolgozo D ON D.DolgozoID = EF.DolgozoID");
            // id is an int, so the filter is digits only. For example, id 7 gives "WHERE
            // EsetnaploID = 7".
            reccmdsb.Append(" WHERE EsetnaploID = " + id.ToString());
            System.Data.SqlClient.SqlCommand reccmd = con.CreateCommand();
            reccmd.CommandText = reccmdsb.ToString();
            DataAdapter = new System.Data.SqlClient.SqlDataAdapter(reccmd);

            // INSERT

            System.Text.StringBuilder inscmdsb = new System.Text.StringBuilder();
            inscmdsb.Append("INSERT INTO CsGyJEsetFelelos (EsetnaploID,DolgozoID,Kezdete,Vege)");
            inscmdsb.Append("VALUES (@myEsetnaploID,@myDolgozoID,@myKezdete,@myVege)");
            // SCOPE_IDENTITY() returns the identity created by this INSERT in the current scope,
            // and it is assigned to the output parameter in the same batch.
            inscmdsb.Append(" SELECT @myFelelosID = SCOPE_IDENTITY();");
            System.Data.SqlClient.SqlCommand inscmd = con.CreateCommand();
            inscmd.CommandText = inscmdsb.ToString();
            inscmd.Parameters.Add("@myEsetnaploID", System.Data.SqlDbType.Int, 0, "EsetnaploID");
            inscmd.Parameters.Add("@myDolgozoID", System.Data.SqlDbType.Int, 0, "DolgozoID");
            inscmd.Parameters.Add("@myKezdete", System.Data.SqlDbType.DateTime, 0, "Kezdete");
            inscmd.Parameters.Add("@myVege", System.Data.SqlDbType.DateTime, 0, "Vege");
            inscmd.Parameters.Add("@myFelelosID", System.Data.SqlDbType.Int, 0, "FelelosID");
            // As an output parameter bound to FelelosID, its value is copied back into the
            // inserted row after Update. A new row therefore gets its database key, for example
            // 15, in place of whatever FelelosID it held in the table.
            inscmd.Parameters["@myFelelosID"].Direction = System.Data.ParameterDirection.Output;
            DataAdapter.InsertCommand = inscmd;

            // UPDATE

            System.Text.StringBuilder updcmdsb = new System.Text.StringBuilder();
            updcmdsb.Append("UPDATE CsGyJEsetFelelos SET EsetnaploID = @myEsetnaploID,DolgozoID = @myDolgozoID,Kezdete = @myKezdete,Vege = @myVege");
            // The WHERE clause uses the FelelosID read from the row's Original version, set below.
            updcmdsb.Append(" WHERE FelelosID = @myFelelosID");
            System.Data.SqlClient.SqlCommand updcmd = con.CreateCommand();
            updcmd.CommandText = updcmdsb.ToString();
            updcmd.Parameters.Add("@myEsetnaploID", System.Data.SqlDbType.Int, 0, "EsetnaploID");
            updcmd.Parameters.Add("@myDolgozoID", System.Data.SqlDbType.Int, 0, "DolgozoID");
            updcmd.Parameters.Add("@myKezdete", System.Data.SqlDbType.DateTime, 0, "Kezdete");
            updcmd.Parameters.Add("@myVege", System.Data.SqlDbType.DateTime, 0, "Vege");
            updcmd.Parameters.Add("@myFelelosID", System.Data.SqlDbType.Int, 0, "FelelosID");
            // Keeps updates aimed at the stored row even if FelelosID was edited in the table.
            updcmd.Parameters["@myFelelosID"].SourceVersion = System.Data.DataRowVersion.Original;
            DataAdapter.UpdateCommand = updcmd;

            // DELETE

            System.Data.SqlClient.SqlCommand delcmd = con.CreateCommand();
            // The key for a deleted row is read from its Original version, which is the only
            // version a deleted row has.
            delcmd.CommandText = "DELETE FROM CsGyJEsetFelelos WHERE FelelosID = @myFelelosID";
            delcmd.Parameters.Add("@myFelelosID", System.Data.SqlDbType.Int, 0, "FelelosID");
            delcmd.Parameters["@myFelelosID"].SourceVersion = System.Data.DataRowVersion.Original;
            DataAdapter.DeleteCommand = delcmd;

            // The table is refilled from scratch on each construction, and its schema comes from
            // the SELECT.
            DataTable = new System.Data.DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(DataTable);
            con.Close();

            // The key lets callers use Rows.Find on FelelosID, and it lets the identity written
            // back after an insert identify the row.
            DataTable.PrimaryKey = new System.Data.DataColumn[]{
                DataTable.Columns["FelelosID"] };
        }
    }

    /// <summary>
    /// Holds the CsGyJEgyuttmMegallFelulvizsg rows of one EsetnaploID, with two lookup names joined
    /// in.
    /// </summary>
    public class EggMegallFelulv
    {
        public System.Data.DataTable DataTable;
        public System.Data.DataTable rontottTable;
        public System.Data.SqlClient.SqlDataAdapter DataAdapter;

        /// <summary>
        /// Same sequence as the other constructors: build the four commands, open if needed, fill,
        /// close, then set the key on FelulvizsgID.
        /// </summary>
        public EggMegallFelulv(int id, System.Data.SqlClient.SqlConnection con)
        {
            // SELECT

            System.Text.StringBuilder reccmdsb = new System.Text.StringBuilder();
            // FenntartasiIndokNev and KapcsTartRendszNev come from LEFT OUTER JOINs, so they are
            // null when the referenced id has no lookup row; neither is saved back.
            reccmdsb.Append("SELECT F.FelulvizsgID,F.KapcsTartRendID,F.EsetnaploID,F.FenntartIndID,F.Datum,");
            reccmdsb.Append("FI.Megnevezes AS FenntartasiIndokNev, KTR.Megnevezes AS KapcsTartRendszNev");
            reccmdsb.Append(" FROM CsGyJEgyuttmMegallFelulvizsg F ");
            reccmdsb.Append(" LEFT OUTER JOIN CsGsJEgyutmFentartIndok FI ON FI.IndokID = F.FenntartIndID");
            reccmdsb.Append(" LEFT OUTER JOIN CsGsJKapcsTartRendszTipus KTR ON KTR.KapcsolatID = F.KapcsTartRendID");
            reccmdsb.Append(" WHERE F.EsetnaploID = " + id.ToString());
            System.Data.SqlClient.SqlCommand reccmd = con.CreateCommand();
            reccmd.CommandText = reccmdsb.ToString();
            DataAdapter = new System.Data.SqlClient.SqlDataAdapter(reccmd);

            // INSERT

            System.Text.StringBuilder inscmdsb = new System.Text.StringBuilder();
            inscmdsb.Append("INSERT INTO CsGyJEgyuttmMegallFelulvizsg (EsetnaploID,KapcsTartRendID,FenntartIndID,Datum)");
            inscmdsb.Append("VALUES (@myEsetnaploID,@myKapcsTartRendID,@myFenntartIndID,@myDatum)");
            // Returns the new FelulvizsgID through the output parameter bound below, and the
            // adapter writes it into the inserted row.
            inscmdsb.Append(" SELECT @myFelulvizsgID = SCOPE_IDENTITY();");
            System.Data.SqlClient.SqlCommand inscmd = con.CreateCommand();
            inscmd.CommandText = inscmdsb.ToString();
            inscmd.Parameters.Add("@myEsetnaploID", System.Data.SqlDbType.Int, 0, "EsetnaploID");
            inscmd.Parameters.Add("@myKapcsTartRendID", System.Data.SqlDbType.Int, 0, "KapcsTartRendID");
            inscmd.Parameters.Add("@myFenntartIndID", System.Data.SqlDbType.Int, 0, "FenntartIndID");
            inscmd.Parameters.Add("@myDatum", System.Data.SqlDbType.DateTime, 0, "Datum");
            inscmd.Parameters.Add("@myFelulvizsgID", System.Data.SqlDbType.Int, 0, "FelulvizsgID");
            inscmd.Parameters["@myFelulvizsgID"].Direction = System.Data.ParameterDirection.Output;
            DataAdapter.InsertCommand = inscmd;

            // UPDATE

            System.Text.StringBuilder updcmdsb = new System.Text.StringBuilder();
            // The verbatim string adds a line break and spaces inside the SQL text, which SQL
            // Server treats as ordinary whitespace.
            updcmdsb.Append("UPDATE CsGyJEgyuttmMegallFelulvizsg SET EsetnaploID = @myEsetnaploID,KapcsTartRendID=@myKapcsTartRendID" +
                @"
                ,FenntartIndID=@myFenntartIndID,Datum=@myDatum WHERE FelulvizsgID = @myFelulvizsgID");
            System.Data.SqlClient.SqlCommand updcmd = con.CreateCommand();
            updcmd.CommandText = updcmdsb.ToString();
            updcmd.Parameters.Add("@myEsetnaploID", System.Data.SqlDbType.Int, 0, "EsetnaploID");
            updcmd.Parameters.Add("@myKapcsTartRendID", System.Data.SqlDbType.Int, 0, "KapcsTartRendID");
            updcmd.Parameters.Add("@myFenntartIndID", System.Data.SqlDbType.Int, 0, "FenntartIndID");
            updcmd.Parameters.Add("@myDatum", System.Data.SqlDbType.DateTime, 0, "Datum");
            updcmd.Parameters.Add("@myFelulvizsgID", System.Data.SqlDbType.Int, 0, "FelulvizsgID");
            // The WHERE clause matches on the FelulvizsgID as loaded, not on an edited value.
            updcmd.Parameters["@myFelulvizsgID"].SourceVersion = System.Data.DataRowVersion.Original;
            DataAdapter.UpdateCommand = updcmd;

            // DELETE

            System.Data.SqlClient.SqlCommand delcmd = con.CreateCommand();
            // Deletes one row by its original FelulvizsgID; the parameter below takes the key from
            // the Original version because deleted rows have no Current version.
            delcmd.CommandText = "DELETE FROM CsGyJEgyuttmMegallFelulvizsg WHERE FelulvizsgID = @myFelulvizsgID";
            delcmd.Parameters.Add("@myFelulvizsgID", System.Data.SqlDbType.Int, 0, "FelulvizsgID");
            delcmd.Parameters["@myFelulvizsgID"].SourceVersion = System.Data.DataRowVersion.Original;
            DataAdapter.DeleteCommand = delcmd;

            DataTable = new System.Data.DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(DataTable);
            con.Close();

            // The key column comes from the SELECT. A Fill result with a duplicate FelulvizsgID
            // would make this assignment throw.
            DataTable.PrimaryKey = new System.Data.DataColumn[]{
                DataTable.Columns["FelulvizsgID"] };
        }
    }

    /// <summary>
    /// Holds the CsGyJForgAdomany rows of one NaploID, with the type name joined in and aliased
    /// Adomany.
    /// </summary>
    public class Adomany
    {
        public System.Data.DataTable Table;
        public System.Data.DataTable rontottTable;
        public System.Data.SqlClient.SqlDataAdapter DataAdapter;

        /// <summary>
        /// Exposes its rows through Table rather than DataTable, and otherwise follows the same
        /// build, fill, close and set-key order.
        /// </summary>
        public Adomany(int id, System.Data.SqlClient.SqlConnection con)
        {
            // SELECT

            System.Text.StringBuilder reccmdsb = new System.Text.StringBuilder();
            // The alias Adomany is a read-only display column; only the A columns appear in the
            // write commands.
            reccmdsb.Append("SELECT A.AdomanyID,A.NaploID,A.AdomanyTipusID,A.AdomanyDatum,A.AdomanyTart,AT.Megnevezes AS Adomany ");
            reccmdsb.Append(" FROM CsGyJForgAdomany A");
            reccmdsb.Append(" LEFT OUTER JOIN AdomanyTipusok AT ON A.AdomanyTipusID = AT.AdomanyID");
            // id is an int, so the text appended is digits only. For example, id 3 gives "WHERE
            // NaploID = 3".
            reccmdsb.Append(" WHERE NaploID = " + id.ToString());
            System.Data.SqlClient.SqlCommand reccmd = con.CreateCommand();
            reccmd.CommandText = reccmdsb.ToString();
            DataAdapter = new System.Data.SqlClient.SqlDataAdapter(reccmd);

            // INSERT

            System.Text.StringBuilder inscmdsb = new System.Text.StringBuilder();
            // Parameters are matched by name, so the order in which they are added below need not
            // follow the column order here.
            inscmdsb.Append("INSERT INTO CsGyJForgAdomany (NaploID,AdomanyTipusID,AdomanyDatum,AdomanyTart)");
            inscmdsb.Append(" VALUES (@myNaploID,@myAdomanyTipusID,@myAdomanyDatum,@myAdomanyTart)");
            inscmdsb.Append(" SELECT @myAdomanyID = SCOPE_IDENTITY();");
            System.Data.SqlClient.SqlCommand inscmd = con.CreateCommand();
            inscmd.CommandText = inscmdsb.ToString();
            inscmd.Parameters.Add("@myNaploID", System.Data.SqlDbType.Int, 0, "NaploID");
            inscmd.Parameters.Add("@myAdomanyTipusID", System.Data.SqlDbType.Int, 0, "AdomanyTipusID");
            // Size 1000 caps AdomanyTart on input, so a longer value is truncated to 1000
            // characters before it reaches the database.
            inscmd.Parameters.Add("@myAdomanyTart", System.Data.SqlDbType.VarChar, 1000, "AdomanyTart");
            inscmd.Parameters.Add("@myAdomanyDatum", System.Data.SqlDbType.DateTime, 0, "AdomanyDatum");
            inscmd.Parameters.Add("@myAdomanyID", System.Data.SqlDbType.Int, 0, "AdomanyID");
            // The identity produced by the INSERT returns through this output parameter into the
            // row's AdomanyID column after Update.
            inscmd.Parameters["@myAdomanyID"].Direction = System.Data.ParameterDirection.Output;
            DataAdapter.InsertCommand = inscmd;

            // UPDATE

            System.Text.StringBuilder updcmdsb = new System.Text.StringBuilder();
            // Every editable column is rewritten from the row's current values, including NaploID.
            updcmdsb.Append("UPDATE CsGyJForgAdomany SET NaploID = @myNaploID,AdomanyTipusID = @myAdomanyTipusID,");
            updcmdsb.Append("AdomanyDatum = @myAdomanyDatum,AdomanyTart = @myAdomanyTart");
            updcmdsb.Append(" WHERE AdomanyID = @myAdomanyID");
            System.Data.SqlClient.SqlCommand updcmd = con.CreateCommand();
            updcmd.CommandText = updcmdsb.ToString();
            updcmd.Parameters.Add("@myNaploID", System.Data.SqlDbType.Int, 0, "NaploID");
            updcmd.Parameters.Add("@myAdomanyTipusID", System.Data.SqlDbType.Int, 0, "AdomanyTipusID");
            updcmd.Parameters.Add("@myAdomanyTart", System.Data.SqlDbType.VarChar, 1000, "AdomanyTart");
            updcmd.Parameters.Add("@myAdomanyDatum", System.Data.SqlDbType.DateTime, 0, "AdomanyDatum");
            updcmd.Parameters.Add("@myAdomanyID", System.Data.SqlDbType.Int, 0, "AdomanyID");
            // The update targets the row by its AdomanyID as originally loaded.
            updcmd.Parameters["@myAdomanyID"].SourceVersion = System.Data.DataRowVersion.Original;
            DataAdapter.UpdateCommand = updcmd;

            // DELETE

            System.Data.SqlClient.SqlCommand delcmd = con.CreateCommand();
            // Removes one donation row by key; the key comes from the Original version set below.
            delcmd.CommandText = "DELETE FROM CsGyJForgAdomany WHERE AdomanyID = @myAdomanyID";
            delcmd.Parameters.Add("@myAdomanyID", System.Data.SqlDbType.Int, 0, "AdomanyID");
            delcmd.Parameters["@myAdomanyID"].SourceVersion = System.Data.DataRowVersion.Original;
            DataAdapter.DeleteCommand = delcmd;

            // A new table replaces any earlier one, and its columns come from the SELECT's result.
            Table = new System.Data.DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(Table);
            con.Close();

            // The key on AdomanyID allows Rows.Find, and it throws if the filled data holds
            // duplicate or null ids.
            Table.PrimaryKey = new System.Data.DataColumn[]{
                Table.Columns["AdomanyID"] };
        }
    }

    /// <summary>
    /// Holds the participant rows of one NaploID from CsGyJMediacionResztvevok, with client name,
    /// birth date and mother's name joined in from UgyfelViewCsGyJ.
    /// </summary>
    public class MedResztvevo
    {
        public System.Data.DataTable Table;
        public System.Data.DataTable rontottTable;
        public System.Data.SqlClient.SqlDataAdapter DataAdapter;

        /// <summary>
        /// Same pattern as the classes above, keyed on MedRID with the identity read back on
        /// insert.
        /// </summary>
        public MedResztvevo(int id, System.Data.SqlClient.SqlConnection con)
        {
            // SELECT

            System.Text.StringBuilder reccmdsb = new System.Text.StringBuilder();
            // UgyfelNev, SzulIdoS and AnyjaNeve are display columns from the join; only NaploID
            // and ResztvevoID are written back.
            reccmdsb.Append("SELECT MR.MedRID,MR.NaploID,MR.ResztvevoID,U.UgyfelNev,U.SzulIdoS,U.AnyjaNeve ");
            reccmdsb.Append(" FROM CsGyJMediacionResztvevok MR");
            // ResztvevoID is unqualified, but it resolves to MR.ResztvevoID here. The LEFT OUTER
            // JOIN keeps participants with no client row, whose name columns are then null.
            reccmdsb.Append(" LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = ResztvevoID");
            reccmdsb.Append(" WHERE NaploID = " + id.ToString());
            System.Data.SqlClient.SqlCommand reccmd = con.CreateCommand();
            reccmd.CommandText = reccmdsb.ToString();
            DataAdapter = new System.Data.SqlClient.SqlDataAdapter(reccmd);

            // INSERT

            System.Text.StringBuilder inscmdsb = new System.Text.StringBuilder();
            inscmdsb.Append("INSERT INTO CsGyJMediacionResztvevok (NaploID,ResztvevoID)");
            inscmdsb.Append("VALUES (@myNaploID,@myResztvevoID)");
            // SCOPE_IDENTITY() captures the MedRID just generated so that it can be returned
            // through the output parameter below.
            inscmdsb.Append(" SELECT @myMedRID = SCOPE_IDENTITY();");
            System.Data.SqlClient.SqlCommand inscmd = con.CreateCommand();
            inscmd.CommandText = inscmdsb.ToString();
            inscmd.Parameters.Add("@myNaploID", System.Data.SqlDbType.Int, 0, "NaploID");
            inscmd.Parameters.Add("@myResztvevoID", System.Data.SqlDbType.Int, 0, "ResztvevoID");
            inscmd.Parameters.Add("@myMedRID", System.Data.SqlDbType.Int, 0, "MedRID");
            // After Update, the output value is copied into the new row's MedRID, which ties the
            // in-memory row to its database key.
            inscmd.Parameters["@myMedRID"].Direction = System.Data.ParameterDirection.Output;
            DataAdapter.InsertCommand = inscmd;

            // UPDATE

            System.Text.StringBuilder updcmdsb = new System.Text.StringBuilder();
            // Only two columns are editable here, and both are rewritten on each update of a
            // modified row.
            updcmdsb.Append("UPDATE CsGyJMediacionResztvevok SET NaploID = @myNaploID,ResztvevoID = @myResztvevoID");
            updcmdsb.Append(" WHERE MedRID = @myMedRID");
            System.Data.SqlClient.SqlCommand updcmd = con.CreateCommand();
            updcmd.CommandText = updcmdsb.ToString();
            updcmd.Parameters.Add("@myNaploID", System.Data.SqlDbType.Int, 0, "NaploID");
            updcmd.Parameters.Add("@myResztvevoID", System.Data.SqlDbType.Int, 0, "ResztvevoID");
            updcmd.Parameters.Add("@myMedRID", System.Data.SqlDbType.Int, 0, "MedRID");
            // The WHERE clause uses the MedRID as loaded, so an edited key cell cannot redirect
            // the update to another row.
            updcmd.Parameters["@myMedRID"].SourceVersion = System.Data.DataRowVersion.Original;
            DataAdapter.UpdateCommand = updcmd;

            // DELETE

            System.Data.SqlClient.SqlCommand delcmd = con.CreateCommand();
            delcmd.CommandText = "DELETE FROM CsGyJMediacionResztvevok WHERE MedRID = @myMedRID";
            delcmd.Parameters.Add("@myMedRID", System.Data.SqlDbType.Int, 0, "MedRID");
            delcmd.Parameters["@myMedRID"].SourceVersion = System.Data.DataRowVersion.Original;
            // Once the delete command is set, the adapter has all three write commands and can
            // handle added, modified and deleted rows in one Update call.
            DataAdapter.DeleteCommand = delcmd;

            Table = new System.Data.DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(Table);
            con.Close();

            // The key makes MedRID unique in the table. Adding a second row with the same MedRID
            // throws a ConstraintException.
            Table.PrimaryKey = new System.Data.DataColumn[]{
                Table.Columns["MedRID"] };
        }
    }

    /// <summary>
    /// Holds the CsGyJMedRvJsz rows of one NaploID, with the related JogiSzemely name and contact
    /// details joined in.
    /// </summary>
    public class MedResztvevoJsz
    {
        public System.Data.DataTable Table;
        public System.Data.DataTable rontottTable;
        public System.Data.SqlClient.SqlDataAdapter DataAdapter;

        /// <summary>
        /// Follows the same build, fill, close and set-key sequence, with MedRvJszID as the key and
        /// the identity read back on insert.
        /// </summary>
        public MedResztvevoJsz(int id, System.Data.SqlClient.SqlConnection con)
        {
            // SELECT

            System.Text.StringBuilder reccmdsb = new System.Text.StringBuilder();
            // When T.Megnevezes is null, the concatenation is null under SQL Server's default null
            // handling, so ISNULL falls back to Jsz.Nev alone. A title "A" with name "B" gives "A
            // B", while no title gives "B".
            reccmdsb.Append("SELECT MR.MedRvJszID,MR.NaploID,MR.ResztvevoID,ISNULL(T.Megnevezes + ' ' + Jsz.Nev, Jsz.Nev) AS nev");
            // Joins the two numbers with a space only when both are present. Phone "X" with mobile
            // "Y" gives "X Y", phone "X" alone gives "X", and neither gives an empty string rather
            // than null.
            reccmdsb.Append(",ISNULL(Jsz.KontaktSzemelyTelSzam, '') + CASE WHEN Jsz.KontaktSzemelyTelSzam IS NOT NULL AND Jsz.Mobil IS NOT NULL THEN ' ' ELSE '' END + ISNULL(Jsz.Mobil,'') AS KontaktSzemelyTelSzam");
            reccmdsb.Append(",Jsz.KontaktSzemelyEmail");
            reccmdsb.Append(" FROM CsGyJMedRvJsz MR");
            // Every JogiSzemely column here is display only; the write commands touch only NaploID
            // and ResztvevoID.
            reccmdsb.Append(" LEFT OUTER JOIN JogiSzemely Jsz ON Jsz.JogiSzemelyID = ResztvevoID");
            reccmdsb.Append(" LEFT OUTER JOIN SzeTitulus T ON T.ID = Jsz.TitulusID");
            reccmdsb.Append(" WHERE NaploID = " + id.ToString());
            System.Data.SqlClient.SqlCommand reccmd = con.CreateCommand();
            reccmd.CommandText = reccmdsb.ToString();
            DataAdapter = new System.Data.SqlClient.SqlDataAdapter(reccmd);

            // INSERT

            System.Text.StringBuilder inscmdsb = new System.Text.StringBuilder();
            inscmdsb.Append("INSERT INTO CsGyJMedRvJsz (NaploID,ResztvevoID)");
            inscmdsb.Append("VALUES (@myNaploID,@myResztvevoID)");
            // The new MedRvJszID returns through the output parameter and is written back into the
            // inserted row.
            inscmdsb.Append(" SELECT @myMedRvJszID = SCOPE_IDENTITY();");
            System.Data.SqlClient.SqlCommand inscmd = con.CreateCommand();
            inscmd.CommandText = inscmdsb.ToString();
            inscmd.Parameters.Add("@myNaploID", System.Data.SqlDbType.Int, 0, "NaploID");
            inscmd.Parameters.Add("@myResztvevoID", System.Data.SqlDbType.Int, 0, "ResztvevoID");
            inscmd.Parameters.Add("@myMedRvJszID", System.Data.SqlDbType.Int, 0, "MedRvJszID");
            inscmd.Parameters["@myMedRvJszID"].Direction = System.Data.ParameterDirection.Output;
            DataAdapter.InsertCommand = inscmd;

            // UPDATE

            System.Text.StringBuilder updcmdsb = new System.Text.StringBuilder();
            // Updates the two stored columns of the row identified by its original MedRvJszID.
            updcmdsb.Append("UPDATE CsGyJMedRvJsz SET NaploID = @myNaploID,ResztvevoID = @myResztvevoID");
            updcmdsb.Append(" WHERE MedRvJszID = @myMedRvJszID");
            System.Data.SqlClient.SqlCommand updcmd = con.CreateCommand();
            updcmd.CommandText = updcmdsb.ToString();
            updcmd.Parameters.Add("@myNaploID", System.Data.SqlDbType.Int, 0, "NaploID");
            updcmd.Parameters.Add("@myResztvevoID", System.Data.SqlDbType.Int, 0, "ResztvevoID");
            updcmd.Parameters.Add("@myMedRvJszID", System.Data.SqlDbType.Int, 0, "MedRvJszID");
            // Reading the key from the Original version keeps the WHERE clause pointing at the row
            // as loaded.
            updcmd.Parameters["@myMedRvJszID"].SourceVersion = System.Data.DataRowVersion.Original;
            DataAdapter.UpdateCommand = updcmd;

            // DELETE

            System.Data.SqlClient.SqlCommand delcmd = con.CreateCommand();
            // Deletes by the original MedRvJszID, the only key value a deleted row still carries.
            delcmd.CommandText = "DELETE FROM CsGyJMedRvJsz WHERE MedRvJszID = @myMedRvJszID";
            delcmd.Parameters.Add("@myMedRvJszID", System.Data.SqlDbType.Int, 0, "MedRvJszID");
            delcmd.Parameters["@myMedRvJszID"].SourceVersion = System.Data.DataRowVersion.Original;
            DataAdapter.DeleteCommand = delcmd;

            // A new table is created, then the connection is opened only if needed and closed
            // after Fill in every case.
            Table = new System.Data.DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(Table);
            con.Close();

            // Sets MedRvJszID as the key after Fill, which enables Rows.Find and rejects duplicate
            // keys in later edits.
            Table.PrimaryKey = new System.Data.DataColumn[]{
                Table.Columns["MedRvJszID"] };
        }
    }
}
