using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace synoro.Class
{
    /// <summary>
    /// Az űrlapok ideiglenes (al)táblázatainak közös rutinjai: rács újratöltése, új sor azonosítója,
    /// rontott sorok kezelése, mentés a fő rekord azonosítójával.
    /// </summary>
    public class Fuggvenyek
    {
        /// <summary>
        /// Rebinding is needed after every change to the table, because the grid keeps what it
        /// rendered at the last DataBind.
        /// </summary>
        public static void ReloadGrid(GridView grid, DataTable table)
        {
            grid.DataSource = table;
            grid.DataBind();
        }

        // Eggyel több lesz a legnagyobb azonosítónál
        public int Find_Next_Free_Index(DataTable table, string mezo)
        {
            int max = 0;
            foreach (DataRow row in table.Rows)
            {
                // Deleted rows are skipped because reading their fields throws, and null keys are
                // ignored. An empty table yields 1.
                if (row.RowState != DataRowState.Deleted && row[mezo] != DBNull.Value && Convert.ToInt32(row[mezo]) > max)
                    max = Convert.ToInt32(row[mezo]);
            }
            return max + 1;
        }

        // A rácsban kiválasztott sor: rontottak mutatásakor a rontott sorok közül
        public static DataRow GetLoadRow(DataTable table, DataTable rontottTable, int mutato, bool rontott)
        {
            // Rows.Find needs a primary key on the table it searches. When rontott is false, or
            // the key is not among the spoiled rows, the main table is searched.
            DataRow row = rontott && rontottTable != null ? rontottTable.Rows.Find(mutato) : null;
            return row ?? table.Rows.Find(mutato);
        }

        // A rontottnak jelölt sor a rontottak közé is bekerül (a táblázatban marad, hogy mentéskor rontottként íródjon ki)
        public static void saveRontottTempTable(DataRow editRow, DataTable table, DataTable rontottTable, string mezo)
        {
            if (rontottTable == null || editRow["Rontott"] == DBNull.Value || !Convert.ToBoolean(editRow["Rontott"]))
                return;
            // An earlier copy with the same key is dropped first, otherwise ImportRow would break
            // the primary key of rontottTable.
            DataRow regi = rontottTable.Rows.Find(editRow[mezo]);
            if (regi != null)
                rontottTable.Rows.Remove(regi);
            rontottTable.ImportRow(editRow);
        }

        // Az új sorok a fő rekord azonosítóját kapják; új változatnál (ujv) minden sor újként íródik ki
        public static void SaveTempTable(SqlDataAdapter adapter, DataTable table, string mezo, object id, SqlConnection con, int menu, string catalog, bool ujv = false)
        {
            foreach (DataRow row in table.Rows)
            {
                // SetAdded is legal only on unchanged rows. With ujv every loaded row is inserted
                // again under the new id, while modified rows are still updated.
                if (ujv && row.RowState == DataRowState.Unchanged)
                    row.SetAdded();
                if (row.RowState == DataRowState.Added)
                    row[mezo] = id;
            }
            if (con.State != ConnectionState.Open)
                con.Open();
            adapter.Update(table);
            // The connection is closed after a successful Update even if the caller had it open.
            con.Close();
        }

        public static void Save2TempTable(SqlDataAdapter adapter, DataTable table, string mezo, object id, SqlConnection con, int menu, string catalog)
        {
            SaveTempTable(adapter, table, mezo, id, con, menu, catalog, true);
        }

        public static void PopuCancel(AjaxControlToolkit.ModalPopupExtender popup, ref bool uj, ref int mutato)
        {
            uj = false;
            mutato = -1;
            popup.Hide();
        }

        // TAJ szám: az első nyolc számjegy páratlan helyen 3-szoros, páros helyen 7-szeres súllyal; az összeg 10-es maradéka a kilencedik jegy
        public static bool tajSzamEllenoriz(string taj)
        {
            taj = (taj ?? "").Replace(" ", "").Replace("-", "");
            if (taj.Length != 9)
                return false;
            int osszeg = 0;
            for (int i = 0; i < 9; i++)
            {
                if (!char.IsDigit(taj[i]))
                    return false;
                if (i < 8)
                    osszeg += (taj[i] - '0') * (i % 2 == 0 ? 3 : 7);
            }
            // Example: 12345678 weighs to 3+14+9+28+15+42+21+56 = 188, so the ninth digit must be
            // 8, and "123 456 788" passes.
            return osszeg % 10 == taj[8] - '0';
        }
    }
}
