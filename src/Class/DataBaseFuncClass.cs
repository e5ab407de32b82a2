/*
 * Static helpers run SQL text against a caller-supplied SqlConnection: reads fill a DataTable
 * through a SqlDataAdapter and return the first row, the whole table or one cell, and writes
 * return the affected-row count. Every method opens the connection only if it is not already open
 * and closes it before returning normally, so a caller that passed an open connection gets it back
 * closed. Table names, columns, filters and SET lists arrive as ready-made SQL fragments and are
 * concatenated into the command, so callers must supply valid, correctly quoted SQL. newid is the
 * only method with shared state: a static lock around an id counter kept in AUTO_IDS.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Web;
namespace synoro.Class
{
    public static class DataBaseFuncClass
    {
        /// <summary>
        /// Process-wide lock object that newid uses so two threads cannot read the same counter
        /// value before either writes it back.
        /// </summary>
        private static readonly object NewIdLock = new object();

        /// <summary>
        /// Hands out the next id for the name given in mitis from the AUTO_IDS counter table; for
        /// example, with a stored 41 it returns 41 and leaves 42 in the table. A null mitis is sent
        /// as an empty string, and if no row matches, Read finds nothing and GetInt32 throws.
        /// </summary>
        public static int newid(string mitis, SqlConnection con)
        {
            lock (NewIdLock)
            {
            int iid = 0;
            SqlCommand cmd1 = con.CreateCommand();
            cmd1.CommandText = "SELECT id FROM AUTO_IDS WHERE tablanev = @tablanev";
            cmd1.Parameters.AddWithValue("@tablanev", mitis ?? string.Empty);
            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            SqlDataReader pp = cmd1.ExecuteReader();
            pp.Read();
            iid = pp.GetInt32(0);
            // The reader must be closed before cmd2 runs, because the connection cannot execute
            // another command while a reader is open on it.
            pp.Close();
            SqlCommand cmd2 = con.CreateCommand();
            // The new value is computed here from the value just read, not incremented in SQL,
            // which is why the read and this update must stay inside the same lock.
            cmd2.CommandText = "UPDATE AUTO_IDS SET id = " + (iid + 1).ToString() + " WHERE tablanev = @tablanev";
            cmd2.Parameters.AddWithValue("@tablanev", mitis ?? string.Empty);
            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            cmd2.ExecuteNonQuery();

            con.Close();
            return iid;
            }
        }
        /// <summary>
        /// Counts the rows of TableNev that match kulcs, which must be a complete WHERE condition
        /// such as "Aktiv = 1"; ExecuteScalar returns the COUNT(*) value, which Convert.ToInt32
        /// turns into an int.
        /// </summary>
        public static int NumOfOccurence(string TableNev, string kulcs, SqlConnection con)
        {
            int vissza = 0;
            SqlCommand cmd1 = con.CreateCommand();

            cmd1.CommandText = "SELECT COUNT(*) FROM " + TableNev + " WHERE " + kulcs;
            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            vissza = Convert.ToInt32(cmd1.ExecuteScalar());

            con.Close();
            return vissza;
        }
        /// <summary>
        /// Returns the first row of the result, or, when nothing matches, a new row created from
        /// the empty table but not added to it, so the caller gets a row instead of null. The SQL
        /// text comes from the Result of the SelectString.
        /// </summary>
        public static DataRow RetriveOneRow(SelectString beSelectString, SqlConnection con)
        {
            DataTable myDataTable;

            SqlCommand myCommand = con.CreateCommand();
            myCommand.CommandText = beSelectString.Result;

            SqlDataAdapter myDataAdapter = new SqlDataAdapter(myCommand);
            myDataTable = new DataTable();
            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            if (myDataAdapter.Fill(myDataTable) > 0)
            {
                con.Close();
                return myDataTable.Rows[0];
            }
            else
            {
                con.Close();
                return myDataTable.NewRow();
            }
        }

        /// <summary>
        /// Same as the SelectString overload, but takes the SQL text directly.
        /// </summary>
        public static DataRow RetriveOneRow(string beSelectString, SqlConnection con)
        {
            DataTable myDataTable;

            SqlCommand myCommand = con.CreateCommand();
            myCommand.CommandText = beSelectString;

            SqlDataAdapter myDataAdapter = new SqlDataAdapter(myCommand);
            myDataTable = new DataTable();
            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            if (myDataAdapter.Fill(myDataTable) > 0)
            {
                con.Close();
                return myDataTable.Rows[0];
            }
            else
            {
                con.Close();
                return myDataTable.NewRow();
            }
        }
        /// <summary>
        /// Like RetriveOneRow, but also reports through sikeres whether a real row was found, so
        /// callers can tell the empty placeholder row from a result.
        /// </summary>
        public static DataRow RetriveOneRow(string beSelectString, ref bool sikeres, SqlConnection con)
        {
            DataTable myDataTable;

            SqlCommand myCommand = con.CreateCommand();
            myCommand.CommandText = beSelectString;

            SqlDataAdapter myDataAdapter = new SqlDataAdapter(myCommand);
            myDataTable = new DataTable();
            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            if (myDataAdapter.Fill(myDataTable) > 0)
            {
                con.Close();
                sikeres = true;
                return myDataTable.Rows[0];
            }
            else
            {
                con.Close();
                sikeres = false;
                return myDataTable.NewRow();
            }
        }
        /// <summary>
        /// SelectString counterpart of the overload above: sikeres is true only when Fill returned
        /// at least one row.
        /// </summary>
        public static DataRow RetriveOneRow(SelectString beSelectString, ref bool sikeres, SqlConnection con)
        {
            DataTable myDataTable;

            SqlCommand myCommand = con.CreateCommand();
            myCommand.CommandText = beSelectString.Result;

            SqlDataAdapter myDataAdapter = new SqlDataAdapter(myCommand);
            myDataTable = new DataTable();
            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            if (myDataAdapter.Fill(myDataTable) > 0)
            {
                con.Close();
                sikeres = true;
                return myDataTable.Rows[0];
            }
            else
            {
                con.Close();
                sikeres = false;
                return myDataTable.NewRow();
            }
        }
        /// <summary>
        /// Runs the query and returns every result row; no rows gives an empty table, not null.
        /// </summary>
        public static DataTable RetriveWholeTable(SelectString beSelectString, SqlConnection con)
        {
            DataTable myDataTable;

            SqlCommand myCommand = con.CreateCommand();
            myCommand.CommandText = beSelectString.Result;

            SqlDataAdapter myDataAdapter = new SqlDataAdapter(myCommand);
            myDataTable = new DataTable();
            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            myDataAdapter.Fill(myDataTable);
            con.Close();
            return myDataTable;
        }
        public static DataTable RetriveWholeTable(string beSelectString, SqlConnection con)
        {
            DataTable myDataTable;

            SqlCommand myCommand = con.CreateCommand();
            myCommand.CommandText = beSelectString;

            SqlDataAdapter myDataAdapter = new SqlDataAdapter(myCommand);
            myDataTable = new DataTable();
            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            myDataAdapter.Fill(myDataTable);
            con.Close();
            return myDataTable;
        }
        /// <summary>
        /// Returns the named column of the first row as text: a database NULL becomes an empty
        /// string and no rows gives null, so the two cases stay distinct. A column name missing
        /// from the result makes the DataRow indexer throw.
        /// </summary>
        public static String RetriveOneCell(SelectString beSelectString, string mezonev, SqlConnection con)
        {
            DataTable myDataTable;

            SqlCommand myCommand = con.CreateCommand();
            myCommand.CommandText = beSelectString.Result;

            SqlDataAdapter myDataAdapter = new SqlDataAdapter(myCommand);
            myDataTable = new DataTable();
            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            if (myDataAdapter.Fill(myDataTable) > 0)
            {
                con.Close();
                // Any later rows are ignored; only Rows[0] is read.
                return myDataTable.Rows[0][mezonev].ToString();
            }
            else
            {
                con.Close();
                return null;
            }
        }
        public static String RetriveOneCell(string beSelectString, string mezonev, SqlConnection con)
        {
            DataTable myDataTable;

            SqlCommand myCommand = con.CreateCommand();
            myCommand.CommandText = beSelectString;

            SqlDataAdapter myDataAdapter = new SqlDataAdapter(myCommand);
            myDataTable = new DataTable();
            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            if (myDataAdapter.Fill(myDataTable) > 0)
            {
                con.Close();
                return myDataTable.Rows[0][mezonev].ToString();
            }
            else
            {
                con.Close();
                return null;
            }
        }
        /// <summary>
        /// Writes the named column of the first row into ered by a direct cast, which unboxes and
        /// does not convert. If the cast fails (a DBNull into a value type, or an int column read
        /// as long) or no row comes back, ered keeps whatever value the caller put in, so callers
        /// should set a default first.
        /// </summary>
        public static void RetriveOneCellTyped<T>(SelectString beSelectString, string mezonev, ref T ered, SqlConnection con)
        {
            DataTable myDataTable;

            SqlCommand myCommand = con.CreateCommand();
            myCommand.CommandText = beSelectString.Result;

            SqlDataAdapter myDataAdapter = new SqlDataAdapter(myCommand);
            myDataTable = new DataTable();
            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            if (myDataAdapter.Fill(myDataTable) > 0)
            {
                con.Close();
                try
                {
                    ered = (T)myDataTable.Rows[0][mezonev];
                }
                catch
                {
                    //hibas lekerdezes - nem tudja tipizalni
                }
            }
            else
            {
                con.Close();
            }
        }

        /// <summary>
        /// Same as RetriveOneCellTyped but without the try, so a failed cast throws to the caller;
        /// ered is still left unchanged when no row is found.
        /// </summary>
        public static void RetriveOneCellTypedS<T>(string beSelectString, string mezonev, ref T ered, SqlConnection con)
        {
            DataTable myDataTable;

            SqlCommand myCommand = con.CreateCommand();
            myCommand.CommandText = beSelectString;

            SqlDataAdapter myDataAdapter = new SqlDataAdapter(myCommand);
            myDataTable = new DataTable();
            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            if (myDataAdapter.Fill(myDataTable) > 0)
            {
                con.Close();
                ered = (T)myDataTable.Rows[0][mezonev];
            }
            else
            {
                con.Close();
            }
        }

        /// <summary>
        /// Sets one column on the rows matched by melyik and returns how many changed. ertek is
        /// inserted through its ToString with no quoting: ertek 5 with melyik "ID = 3" gives
        /// "UPDATE T SET Col = 5 WHERE ID = 3", so string values must carry their own quotes.
        /// </summary>
        public static int UpdateOneCellTypedS<T>(string TableName, string mezonev, T ertek, string melyik, SqlConnection con)
        {
            SqlCommand cmd1 = con.CreateCommand();
            cmd1.CommandText = string.Format("UPDATE {0} SET {1} = {2} WHERE {3}", TableName, mezonev, ertek, melyik);

            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            int vissza = cmd1.ExecuteNonQuery();
            con.Close();
            return vissza;
        }
        /// <summary>
        /// UpdaSTR is a complete SET list such as "A = 1, B = 'x'", and melyik a complete WHERE
        /// condition; the return value is the affected-row count.
        /// </summary>
        public static int UpdateMoreCell(string TableName, string UpdaSTR, string melyik, SqlConnection con)
        {
            SqlCommand cmd1 = con.CreateCommand();

            cmd1.CommandText = "UPDATE " + TableName + " SET " + UpdaSTR + " WHERE " + melyik;

            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            int vissza = cmd1.ExecuteNonQuery();
            con.Close();
            return vissza;
        }
        /// <summary>
        /// Deletes the rows whose integer key column equals ertek; for example ("Dolgozo", "ID", 7)
        /// runs "DELETE FROM Dolgozo WHERE ID = 7". Despite the name, every matching row is
        /// removed, and the count is returned.
        /// </summary>
        public static int DeleteOneRow(string TableNev, string kulcs, int ertek, SqlConnection con)
        {
            SqlCommand cmd1 = con.CreateCommand();
            cmd1.CommandText = string.Format("DELETE FROM {0} WHERE {1} = {2}", TableNev, kulcs, ertek);

            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            int vissza = cmd1.ExecuteNonQuery();
            con.Close();
            return vissza;
        }

        /// <summary>
        /// Deletes every row matching the filter text szuro and returns how many were removed.
        /// </summary>
        public static int DeleteRow(string TableNev, string szuro, SqlConnection con)
        {
            SqlCommand cmd1 = con.CreateCommand();
            cmd1.CommandText = "DELETE FROM " + TableNev + " WHERE " + szuro;

            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            int vissza = cmd1.ExecuteNonQuery();
            con.Close();
            return vissza;
        }
        /// <summary>
        /// Inserts a row of column defaults and returns its new identity value. SCOPE_IDENTITY in
        /// the same batch gives the identity produced by this insert, not one produced by a
        /// trigger. It returns a decimal, which Convert.ToInt32 narrows, and NULL when the table
        /// has no identity column, which makes the conversion throw.
        /// </summary>
        public static int InsertEmptyRow(string TableNev, SqlConnection con)
        {
            int vissza = 0;
            SqlCommand cmd1 = con.CreateCommand();
            cmd1.CommandText = "INSERT INTO " + TableNev + " DEFAULT VALUES; SELECT SCOPE_IDENTITY();";

            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            vissza = Convert.ToInt32(cmd1.ExecuteScalar());
            con.Close();
            return vissza;
        }
        public static void ExecSQL(string sql, SqlConnection con)
        {
            SqlCommand cmd1 = con.CreateCommand();
            cmd1.CommandText = sql;
            // A timeout of 0 lets the command run with no time limit, for long scripts.
            cmd1.CommandTimeout = 0;

            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            cmd1.ExecuteNonQuery();
            con.Close();
        }

        /// <summary>
        /// Runs sql with no timeout and returns the first column of the first row as text; no rows
        /// or a NULL value both come back as an empty string through Convert.ToString.
        /// </summary>
        public static String ExecScalarSQL(string sql, SqlConnection con)
        {
            SqlCommand cmd1 = con.CreateCommand();
            cmd1.CommandText = sql;
            cmd1.CommandTimeout = 0;

            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            String value = Convert.ToString(cmd1.ExecuteScalar());
            con.Close();
            return value;
        }

    }

}
