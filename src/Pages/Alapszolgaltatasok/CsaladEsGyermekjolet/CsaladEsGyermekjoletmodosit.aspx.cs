/*
 * Loads, for one case-log id, two related record sets into in-memory tables and prepares
 * SqlDataAdapters that can write changes back. Each class builds an adapter from the Rontott = 0
 * query and attaches parameterised INSERT and UPDATE commands (plus DELETE for the first class).
 * It fills DataTable from that query, then swaps in a Rontott = 1 query and fills rontottTable
 * through the same adapter. Callers edit rows in DataTable and pass it to DataAdapter.Update. Both
 * constructors close the supplied connection before returning.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using System.Text;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    /// <summary>
    /// Holds the responsible-worker rows (CsGyJEsetFelelos) of one case log, split by their Rontott
    /// flag.
    /// </summary>
    public class CsalsegEsetm
    {
        /// <summary>
        /// Rows with Rontott = 0, keyed by FelelosID; this is the table whose changes the adapter's
        /// insert, update and delete commands are built to save.
        /// </summary>
        public DataTable DataTable;
        /// <summary>
        /// Rows with Rontott = 1 for the same id, loaded read-only as far as this class goes; rows
        /// whose Rontott is NULL land in neither table.
        /// </summary>
        public DataTable rontottTable;

        /// <summary>
        /// After construction its SelectCommand is the Rontott = 1 query, not the one used to fill
        /// DataTable, so a later Fill through it reloads the Rontott = 1 rows.
        /// </summary>
        public SqlDataAdapter DataAdapter;

        public CsalsegEsetm(int id, SqlConnection con)
        {


            StringBuilder str = new StringBuilder();
            // The LEFT OUTER JOIN keeps responsible rows whose DolgozoID has no Dolgozo match,
            // leaving DolgNev null; DolgNev is display-only and no write command maps it.
            str.Append("SELECT EF.FelelosID,EF.EsetnaploID,EF.DolgozoID,EF.Kezdete,EF.Vege,D.DolgozoNev AS DolgNev,EF.Rontott");
            str.Append(" FROM CsGyJEsetFelelos EF");
            str.Append(" LEFT OUTER JOIN Dolgozo D ON D.DolgozoID = EF.DolgozoID");
            str.Append(" WHERE EsetnaploID = @myId");
            str.Append(" AND EF.Rontott = 0");

            SqlCommand querybase = con.CreateCommand();

            querybase.CommandText = str.ToString();
            querybase.Parameters.Add("@myId", SqlDbType.Int).Value = id;

            // The adapter takes this command as SelectCommand; the write commands below are
            // attached to it before the first Fill.
            DataAdapter = new SqlDataAdapter(querybase);


            System.Text.StringBuilder insertstr = new System.Text.StringBuilder();
            insertstr.Append("INSERT INTO CsGyJEsetFelelos (EsetnaploID,DolgozoID,Kezdete,Vege,Rontott)");

            insertstr.Append("VALUES (@myEsetnaploID,@myDolgozoID,@myKezdete,@myVege,@myRontott)");
            // SCOPE_IDENTITY returns the identity generated by this INSERT only, not by triggers,
            // and is passed back through the output parameter.
            insertstr.Append(" SELECT @myFelelosID = SCOPE_IDENTITY();");

            SqlCommand insertparancs = con.CreateCommand();
            insertparancs.CommandText = insertstr.ToString();

            insertparancs.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            insertparancs.Parameters.Add("@myDolgozoID", SqlDbType.Int, 0, "DolgozoID");

            insertparancs.Parameters.Add("@myKezdete", SqlDbType.DateTime, 0, "Kezdete");
            insertparancs.Parameters.Add("@myVege", SqlDbType.DateTime, 0, "Vege");
            insertparancs.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            // Mapped to the FelelosID column, so after each inserted row the adapter copies the
            // new identity into that row; a placeholder key set by the caller is replaced.
            insertparancs.Parameters.Add("@myFelelosID", SqlDbType.Int, 0, "FelelosID");

            insertparancs.Parameters["@myFelelosID"].Direction = ParameterDirection.Output;

            this.DataAdapter.InsertCommand = insertparancs;

            // Módosító parancs összeállítása

            System.Text.StringBuilder updatestr = new System.Text.StringBuilder();
            updatestr.Append("UPDATE CsGyJEsetFelelos SET EsetnaploID = @myEsetnaploID,DolgozoID = @myDolgozoID,Kezdete = @myKezdete,Vege = @myVege,Rontott=@myRontott");
            updatestr.Append(" WHERE FelelosID = @myFelelosID");

            SqlCommand updateparancs = con.CreateCommand();
            updateparancs.CommandText = updatestr.ToString();

            updateparancs.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            updateparancs.Parameters.Add("@myDolgozoID", SqlDbType.Int, 0, "DolgozoID");
            updateparancs.Parameters.Add("@myKezdete", SqlDbType.DateTime, 0, "Kezdete");
            updateparancs.Parameters.Add("@myVege", SqlDbType.DateTime, 0, "Vege");
            updateparancs.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            updateparancs.Parameters.Add("@myFelelosID", SqlDbType.Int, 0, "FelelosID");

            SqlParameter param = updateparancs.Parameters["@myFelelosID"];
            // Using the Original version makes the WHERE clause target the key as loaded, so the
            // row is still found even if FelelosID was edited in memory.
            param.SourceVersion = DataRowVersion.Original;

            this.DataAdapter.UpdateCommand = updateparancs;

            // Torlő parancs összeállítása

            SqlCommand delParancs = con.CreateCommand();
            delParancs.CommandText = "DELETE FROM CsGyJEsetFelelos WHERE FelelosID = @myFelelosID";
            delParancs.Parameters.Add("@myFelelosID", SqlDbType.Int, 0, "FelelosID");

            param = delParancs.Parameters["@myFelelosID"];
            // Deleted rows expose only their original values, so the key must come from the
            // Original version here.
            param.SourceVersion = DataRowVersion.Original;

            // Törlő parancs hozzákötése...
            this.DataAdapter.DeleteCommand = delParancs;
            // Mindezek után elkészül a tábla...
            this.DataTable = new DataTable();
            // Opens only when needed; Fill would also open and close a closed connection itself,
            // but the explicit Close below runs either way.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(this.DataTable);
            // Closes the connection even if the caller passed it in already open.
            con.Close();

            // Fill with the default schema action adds no key, so it is set by hand; this enables
            // DataTable.Rows.Find(felelosId) and rejects duplicate FelelosID values on later adds.
            this.DataTable.PrimaryKey = new DataColumn[] { this.DataTable.Columns["FelelosID"] };

            // Same query as above except for the Rontott = 1 filter.
            str = new StringBuilder();
            str.Append("SELECT EF.FelelosID,EF.EsetnaploID,EF.DolgozoID,EF.Kezdete,EF.Vege,D.DolgozoNev AS DolgNev,EF.Rontott");
            str.Append(" FROM CsGyJEsetFelelos EF");
            str.Append(" LEFT OUTER JOIN Dolgozo D ON D.DolgozoID = EF.DolgozoID");
            str.Append(" WHERE EsetnaploID = @myId");
            str.Append(" AND EF.Rontott = 1");

            querybase=con.CreateCommand();

            querybase.CommandText = str.ToString();
            querybase.Parameters.Add("@myId", SqlDbType.Int).Value = id;

            // Replacing SelectCommand leaves the insert, update and delete commands attached, so
            // Update on DataTable still works.
            DataAdapter.SelectCommand = querybase;

            this.rontottTable = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(this.rontottTable);
            con.Close();

            // For example, with id 7, DataTable holds case 7's rows with Rontott = 0 and
            // rontottTable those with Rontott = 1.
            this.rontottTable.PrimaryKey = new DataColumn[] { this.rontottTable.Columns["FelelosID"] };

        }

    }
    /// <summary>
    /// Holds the review records of one case log (CsGyJEgyuttmMegallFelulvizsg), split by their
    /// Rontott flag the same way, with reason and contact-system names joined in.
    /// </summary>
    public class EggMegallFelulv
    {
        /// <summary>
        /// Rows with Rontott = 0, keyed by FelulvizsgID; the adapter's insert and update commands
        /// are built against its columns.
        /// </summary>
        public DataTable DataTable;

        /// <summary>
        /// Rows with Rontott = 1 for the same case log id.
        /// </summary>
        public DataTable rontottTable;

        /// <summary>
        /// Ends with the Rontott = 1 query as its SelectCommand; only InsertCommand and
        /// UpdateCommand are assigned to it.
        /// </summary>
        public SqlDataAdapter DataAdapter;

        public EggMegallFelulv(int id, SqlConnection con)
        {


            StringBuilder str = new StringBuilder();
            str.Append("SELECT F.FelulvizsgID,F.KapcsTartRendID,F.EsetnaploID,F.FenntartIndID,F.Datum,F.Rontott,");
            str.Append("FI.Megnevezes AS FenntartasiIndokNev, KTR.Megnevezes AS KapcsTartRendszNev");
            str.Append(" FROM CsGyJEgyuttmMegallFelulvizsg F ");
            // Both joins are outer, so a review with an unknown or null reason or contact-system
            // id still loads, with a null name column.
            str.Append(" LEFT OUTER JOIN CsGsJEgyutmFentartIndok FI ON FI.IndokID = F.FenntartIndID");
            str.Append(" LEFT OUTER JOIN CsGsJKapcsTartRendszTipus KTR ON KTR.KapcsolatID = F.KapcsTartRendID");
            str.Append(" WHERE F.EsetnaploID = @myId");
            str.Append(" AND F.Rontott = 0");

            SqlCommand querybase = con.CreateCommand();

            querybase.CommandText = str.ToString();
            querybase.Parameters.Add("@myId", SqlDbType.Int).Value = id;

            // The adapter is created from the Rontott = 0 query, which fills DataTable below.
            DataAdapter = new SqlDataAdapter(querybase);
            
            // Beszúró parancs összeállítása

            StringBuilder insertstr = new StringBuilder();
            insertstr.Append("INSERT INTO CsGyJEgyuttmMegallFelulvizsg (EsetnaploID,KapcsTartRendID,FenntartIndID,Datum,Rontott)");

            insertstr.Append("VALUES (@myEsetnaploID,@myKapcsTartRendID,@myFenntartIndID,@myDatum,@myRontott)");
            // Returns this INSERT's identity value through @myFelulvizsgID.
            insertstr.Append(" SELECT @myFelulvizsgID = SCOPE_IDENTITY();");

            SqlCommand insertparancs = con.CreateCommand();
            insertparancs.CommandText = insertstr.ToString();


            insertparancs.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            insertparancs.Parameters.Add("@myKapcsTartRendID", SqlDbType.Int, 0, "KapcsTartRendID");

            insertparancs.Parameters.Add("@myFenntartIndID", SqlDbType.Int, 0, "FenntartIndID");
            insertparancs.Parameters.Add("@myDatum", SqlDbType.DateTime, 0, "Datum");
            insertparancs.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            // The output value is written into the FelulvizsgID column of each newly inserted row
            // during Update.
            insertparancs.Parameters.Add("@myFelulvizsgID", SqlDbType.Int, 0, "FelulvizsgID");

            insertparancs.Parameters["@myFelulvizsgID"].Direction = ParameterDirection.Output;

            this.DataAdapter.InsertCommand = insertparancs;

            // Módosító parancs összeállítása

            StringBuilder updatestr = new StringBuilder();
            updatestr.Append("UPDATE CsGyJEgyuttmMegallFelulvizsg SET EsetnaploID = @myEsetnaploID,KapcsTartRendID=@myKapcsTartRendID");
                // The name columns from the joins are not written; only the stored id columns
                // change.
                updatestr.Append(",FenntartIndID=@myFenntartIndID,Datum=@myDatum,Rontott=@myRontott WHERE FelulvizsgID = @myFelulvizsgID");

            SqlCommand updateparancs = con.CreateCommand();
            updateparancs.CommandText = updatestr.ToString();

            updateparancs.Parameters.Add("@myEsetnaploID", SqlDbType.Int, 0, "EsetnaploID");
            updateparancs.Parameters.Add("@myKapcsTartRendID", SqlDbType.Int, 0, "KapcsTartRendID");

            updateparancs.Parameters.Add("@myFenntartIndID", SqlDbType.Int, 0, "FenntartIndID");
            updateparancs.Parameters.Add("@myDatum", SqlDbType.DateTime, 0, "Datum");
            updateparancs.Parameters.Add("@myRontott", SqlDbType.Bit, 0, "Rontott");
            updateparancs.Parameters.Add("@myFelulvizsgID", SqlDbType.Int, 0, "FelulvizsgID");

            SqlParameter param = updateparancs.Parameters["@myFelulvizsgID"];
            // The WHERE uses the key as originally loaded, so an in-memory change to FelulvizsgID
            // does not redirect the update to another row.
            param.SourceVersion = DataRowVersion.Original;

            this.DataAdapter.UpdateCommand = updateparancs;

            // Mindezek után elkészül a tábla...
            this.DataTable = new DataTable();
            // Opens only if needed; it is closed again right after the fill.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(this.DataTable);
            con.Close();

            // Set manually, because the fill does not add key information; without it Rows.Find on
            // FelulvizsgID would throw.
            this.DataTable.PrimaryKey = new DataColumn[] { this.DataTable.Columns["FelulvizsgID"] };

            str = new StringBuilder();
            str.Append("SELECT F.FelulvizsgID,F.KapcsTartRendID,F.EsetnaploID,F.FenntartIndID,F.Datum,F.Rontott,");
            str.Append("FI.Megnevezes AS FenntartasiIndokNev, KTR.Megnevezes AS KapcsTartRendszNev");
            str.Append(" FROM CsGyJEgyuttmMegallFelulvizsg F ");
            str.Append(" LEFT OUTER JOIN CsGsJEgyutmFentartIndok FI ON FI.IndokID = F.FenntartIndID");
            str.Append(" LEFT OUTER JOIN CsGsJKapcsTartRendszTipus KTR ON KTR.KapcsolatID = F.KapcsTartRendID");
            str.Append(" WHERE F.EsetnaploID = @myId");
            str.Append(" AND F.Rontott = 1");

            querybase=con.CreateCommand();

            querybase.CommandText = str.ToString();
            querybase.Parameters.Add("@myId", SqlDbType.Int).Value = id;

            // The swap leaves the insert and update commands attached.
            DataAdapter.SelectCommand = querybase;

            this.rontottTable = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DataAdapter.Fill(this.rontottTable);
            con.Close();

            // Keys the Rontott = 1 rows by FelulvizsgID in the same way.
            this.rontottTable.PrimaryKey = new DataColumn[] { this.rontottTable.Columns["FelulvizsgID"] };

        }
    }
}
