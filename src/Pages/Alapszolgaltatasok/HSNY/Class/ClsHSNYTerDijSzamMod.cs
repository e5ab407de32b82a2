/*
 * Keeps the HSNYTerDijSzamMod table of fee-calculation settings in the inherited DTdataTable,
 * sorted by descending TerDijSzamModID, and exposes one current row, HSNYTerDijSzamModRow, whose
 * values Convert_Values copies into read-only properties. The first constructor loads every row
 * and can wire insert and update commands on the inherited SDAdataAdapter through Update_is. It
 * guarantees at least one row by adding a zero placeholder. Add_New_Line flags the current row and
 * appends a fresh zeroed row that becomes current. The second constructor reads only the newest
 * row and sets up no write commands.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    public class ClsHSNYTerDijSzamMod : synoro.Class.ClsTableBase
    {
        public DataRow HSNYTerDijSzamModRow { get; set; }
        public int SzamolasModja { get; private set; }
        public decimal IntezmenyiTerDij { get; private set; }
        public decimal SzemélyiTerDij { get; private set; }
        public decimal OregsegiNyugMin { get; private set; }
        public decimal FixDij { get; private set; }
        public DateTime Mikortol { get; private set; }
        public Boolean IsNew { get; private set; }

        /// <summary>
        /// Attaches parameterised insert and update commands to SDAdataAdapter. Every parameter is
        /// bound to a source column, so when the adapter writes an added or changed row it takes
        /// the values from that row's columns. It must run after SDAdataAdapter has been created in
        /// the constructor.
        /// </summary>
        public void Update_is()
        {
            StringBuilder Sbuild = new StringBuilder();
            Sbuild.AppendLine("INSERT INTO [dbo].[HSNYTerDijSzamMod] (SzamolasModja,IntezmenyiTerDij,SzemélyiTerDij,OregsegiNyugMin,FixDij,Mikortol,Meddig,rontott)");
            Sbuild.AppendLine(" VALUES(@mySzamolasModja,@myIntezmenyiTerDij,@mySzemélyiTerDij,@myOregsegiNyugMin,@myFixDij,@myMikortol,@myMeddig,@myrontott)");
            // The new identity comes back through the output parameter, which the adapter maps
            // onto the row's TerDijSzamModID column, replacing the local number given by
            // Add_New_Line.
            Sbuild.AppendLine(" SELECT @myTerDijSzamModID = SCOPE_IDENTITY()");
            SqlCommand InsertCommand = con.CreateCommand();
            InsertCommand.CommandText = Sbuild.ToString();
            InsertCommand.Parameters.Add("@mySzamolasModja", SqlDbType.Int, 1, "SzamolasModja");
            InsertCommand.Parameters.Add("@myIntezmenyiTerDij", SqlDbType.Decimal, 7, "IntezmenyiTerDij");
            InsertCommand.Parameters.Add("@mySzemélyiTerDij", SqlDbType.Decimal, 7, "SzemélyiTerDij");
            InsertCommand.Parameters.Add("@myOregsegiNyugMin", SqlDbType.Decimal, 7, "OregsegiNyugMin");
            InsertCommand.Parameters.Add("@myFixDij", SqlDbType.Decimal, 7, "FixDij");
            InsertCommand.Parameters.Add("@myMikortol", SqlDbType.DateTime, 1, "Mikortol");
            InsertCommand.Parameters.Add("@myMeddig", SqlDbType.DateTime, 1, "Meddig");
            InsertCommand.Parameters.Add("@myRontott", SqlDbType.Bit, 1, "Rontott");
            InsertCommand.Parameters.Add("@myTerDijSzamModID", SqlDbType.Int, 0, "TerDijSzamModID");
            InsertCommand.Parameters["@myTerDijSzamModID"].Direction = ParameterDirection.Output;
            SDAdataAdapter.InsertCommand = InsertCommand;
            StringBuilder Sbuild2 = new StringBuilder();
            Sbuild2.Append("UPDATE HSNYTerDijSzamMod SET SzamolasModja=@mySzamolasModja,IntezmenyiTerDij=@myIntezmenyiTerDij,SzemélyiTerDij=@mySzemélyiTerDij");
            Sbuild2.Append(",OregsegiNyugMin=@myOregsegiNyugMin,FixDij=@myFixDij,Mikortol=@myMikortol,Meddig=@myMeddig,rontott=@myrontott");
            Sbuild2.Append(" WHERE TerDijSzamModID=@myTerDijSzamModID");
            SqlCommand UpdateCommand = con.CreateCommand();
            UpdateCommand.CommandText = Sbuild2.ToString();
            UpdateCommand.Parameters.Add("@mySzamolasModja", SqlDbType.Int, 1, "SzamolasModja");
            UpdateCommand.Parameters.Add("@myIntezmenyiTerDij", SqlDbType.Decimal, 7, "IntezmenyiTerDij");
            UpdateCommand.Parameters.Add("@mySzemélyiTerDij", SqlDbType.Decimal, 7, "SzemélyiTerDij");
            UpdateCommand.Parameters.Add("@myOregsegiNyugMin", SqlDbType.Decimal, 7, "OregsegiNyugMin");
            UpdateCommand.Parameters.Add("@myFixDij", SqlDbType.Decimal, 9, "FixDij");
            UpdateCommand.Parameters.Add("@myMikortol", SqlDbType.DateTime, 1, "Mikortol");
            UpdateCommand.Parameters.Add("@myMeddig", SqlDbType.DateTime, 1, "Meddig");
            UpdateCommand.Parameters.Add("@myRontott", SqlDbType.Bit, 1, "Rontott");
            UpdateCommand.Parameters.Add("@myTerDijSzamModID", SqlDbType.Int, 0, "TerDijSzamModID");
            // The WHERE key uses the row's original ID, so the update targets the row as it was
            // loaded even if the ID column was changed in memory.
            UpdateCommand.Parameters["@myTerDijSzamModID"].SourceVersion = DataRowVersion.Original;
            SDAdataAdapter.UpdateCommand = UpdateCommand;
        }

        /// <summary>
        /// Builds a detached row with the given ID, the calculation mode and all amounts at zero,
        /// rontott false and both dates set to the current time; the caller has to add it to
        /// DTdataTable.
        /// </summary>
        private DataRow Create_New_Line(int _MaxInd)
        {
            DataRow DRuj;
            IsNew = true;
            DRuj = DTdataTable.NewRow();
            DRuj["TerDijSzamModID"] = _MaxInd;
            DRuj["SzamolasModja"] = 0;
            DRuj["IntezmenyiTerDij"] = 0;
            DRuj["SzemélyiTerDij"] = 0;
            DRuj["OregsegiNyugMin"] = 0;
            DRuj["FixDij"] = 0;
            DRuj["rontott"] = false;
            DRuj["Mikortol"] = DateTime.Now;
            DRuj["Meddig"] = DateTime.Now;
            return DRuj;
        }

        /// <summary>
        /// Stores the rontott flag on the current row, then appends a new zeroed row whose ID is
        /// one above the largest in the table, makes it current and reloads the properties from it,
        /// so they all read zero. For example, with IDs 7, 5 and 3 loaded the new row gets 8. Max
        /// throws on an empty table; the first constructor always leaves at least one row, the
        /// second may not.
        /// </summary>
        public void Add_New_Line(Boolean rontott)
        {
            HSNYTerDijSzamModRow["rontott"] = rontott;
            int _MaxInd = DTdataTable.AsEnumerable().Select(row => row.Field<Int32>("TerDijSzamModID")).Max();
            _MaxInd++;
            IsNew = true;
            DTdataTable.Rows.Add(Create_New_Line(_MaxInd));
            // The new row is last in the table, not first, because rows appended after the fill do
            // not follow the descending sort.
            HSNYTerDijSzamModRow = DTdataTable.Rows[DTdataTable.Rows.Count - 1];
            Convert_Values();
        }

        /// <summary>
        /// Copies the current row into the properties. Meddig and rontott are not copied, and a
        /// DBNull in any copied column makes its conversion throw.
        /// </summary>
        private void Convert_Values()
        {
            SzamolasModja = Convert.ToInt32(HSNYTerDijSzamModRow["SzamolasModja"]);
            IntezmenyiTerDij = Convert.ToDecimal(HSNYTerDijSzamModRow["IntezmenyiTerDij"]);
            SzemélyiTerDij = Convert.ToDecimal(HSNYTerDijSzamModRow["SzemélyiTerDij"]);
            OregsegiNyugMin = Convert.ToDecimal(HSNYTerDijSzamModRow["OregsegiNyugMin"]);
            FixDij = Convert.ToDecimal(HSNYTerDijSzamModRow["FixDij"]);
            Mikortol = Convert.ToDateTime(HSNYTerDijSzamModRow["Mikortol"]);
        }

        /// <summary>
        /// Passing false for _Update_is gives a load with no insert or update commands on the
        /// adapter.
        /// </summary>
        public ClsHSNYTerDijSzamMod(SqlConnection _con, Boolean _Update_is = true)
            : base(_con)
        {
            SzamolasModja = 0;
            IsNew = false;
            IntezmenyiTerDij = SzemélyiTerDij = OregsegiNyugMin = FixDij = 0;
            StringBuilder Sbuild = new StringBuilder();
            Sbuild.AppendLine("SELECT TerDijSzamModID,SzamolasModja,IntezmenyiTerDij,SzemélyiTerDij,OregsegiNyugMin");
            Sbuild.AppendLine(",FixDij,Mikortol,Meddig,rontott FROM HSNYTerDijSzamMod ORDER BY TerDijSzamModID DESC");
            SqlCommand SelectCommand = con.CreateCommand();
            SelectCommand.CommandText = Sbuild.ToString();
            SDAdataAdapter = new SqlDataAdapter(SelectCommand);
            if (_Update_is)
            {
                Update_is();
            }
            DTdataTable = new DataTable();
            // The connection is opened only if needed and is closed after the fill, even if it was
            // open on entry.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            int SorDb = SDAdataAdapter.Fill(DTdataTable);
            con.Close();
            // An empty table gets a placeholder row with ID 1 and zero values, so
            // HSNYTerDijSzamModRow and the properties are always set; this row is only in memory,
            // in Added state.
            if (SorDb == 0)
            {
                DTdataTable.Rows.Add(Create_New_Line(1));
            }
            // Because of the descending sort, Rows[0] is the row with the highest ID.
            HSNYTerDijSzamModRow = DTdataTable.Rows[0];
            Convert_Values();
        }

        /// <summary>
        /// Loads only the newest row. When the table is empty, HSNYTerDijSzamModRow stays null and
        /// the properties keep their zero defaults, with Mikortol at DateTime.MinValue.
        /// </summary>
        public ClsHSNYTerDijSzamMod(Boolean csak, SqlConnection _con)
            : base(_con)
        {
            SzamolasModja = 0;
            IsNew = false;
            IntezmenyiTerDij = SzemélyiTerDij = OregsegiNyugMin = FixDij = 0;
            StringBuilder Sbuild = new StringBuilder();
            Sbuild.AppendLine("SELECT TOP 1 TerDijSzamModID,SzamolasModja,IntezmenyiTerDij,SzemélyiTerDij,OregsegiNyugMin");
            Sbuild.AppendLine(",FixDij,Mikortol,Meddig,rontott FROM HSNYTerDijSzamMod ORDER BY TerDijSzamModID DESC");
            SqlCommand SelectCommand = con.CreateCommand();
            SelectCommand.CommandText = Sbuild.ToString();
            SDAdataAdapter = new SqlDataAdapter(SelectCommand);
            DTdataTable = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            SDAdataAdapter.Fill(DTdataTable);
            con.Close();
            if (DTdataTable.Rows.Count == 1)
            {
                HSNYTerDijSzamModRow = DTdataTable.Rows[0];
                Convert_Values();
            }
        }

    }
}
