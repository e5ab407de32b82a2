/*
 * Keeps the income bands of one kind, family or not, in memory and turns an income into a fee. The
 * constructor selects the bands of that kind ordered by MinLove and can attach insert, update and
 * delete commands to the adapter. It then fills the table and stores the row count in SavDb, which
 * the row-adding methods keep in step. New rows get a temporary ID one above the current highest.
 * Archive_And_Delete copies every band into ClsHSNYOldJovSavok, marks the bands deleted and calls
 * Update on both objects, while Get_SzemTerDij walks the bands in order to pick a fee.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    public class ClsHSNYJovSavok : ClsTableBase
    {
        /// <summary>
        /// Count of bands held; it decides whether the row-adding methods look for an existing
        /// highest ID or start from 1.
        /// </summary>
        public int SavDb { get; private set; }
        public bool bCsalad { get; private set; }     

        /// <summary>
        /// Must run after the adapter is created, because it attaches its commands to that adapter.
        /// </summary>
        public void Update_is()
        {
            StringBuilder szoveg = new StringBuilder();

            szoveg.AppendLine("INSERT INTO HSNYJovSavok (MinLoveSzazalek,MinLove,MaxLoveSzazalek");
            szoveg.AppendLine(",MaxLove,TerDijSzazalek,TerDij,csalados,Mikortol)");
            szoveg.AppendLine(" VALUES(@myMinLoveSzazalek,@myMinLove,@myMaxLoveSzazalek,@myMaxLove");
            szoveg.AppendLine(",@myTerDijSzazalek,@myTerDij,@mycsalados,@myMikortol)");
            // SCOPE_IDENTITY comes back through the output parameter mapped to HSNYJovSavokID, so
            // after an insert the row's temporary ID is replaced by the database one.
            szoveg.AppendLine(" SELECT @myHSNYJovSavokID = SCOPE_IDENTITY()");

            SqlCommand Sqlcommand = con.CreateCommand();
            Sqlcommand.CommandText = szoveg.ToString();

            Sqlcommand.Parameters.Add("@myMinLoveSzazalek", SqlDbType.Decimal, 7, "MinLoveSzazalek");
            Sqlcommand.Parameters.Add("@myMinLove", SqlDbType.Decimal, 7, "MinLove");
            Sqlcommand.Parameters.Add("@myMaxLoveSzazalek", SqlDbType.Decimal, 7, "MaxLoveSzazalek");
            Sqlcommand.Parameters.Add("@myMaxLove", SqlDbType.Decimal, 7, "MaxLove");
            Sqlcommand.Parameters.Add("@myTerDijSzazalek", SqlDbType.Decimal, 7, "TerDijSzazalek");
            Sqlcommand.Parameters.Add("@myTerDij", SqlDbType.Decimal, 7, "TerDij");
            Sqlcommand.Parameters.Add("@mycsalados", SqlDbType.Bit, 1, "csalados");
            Sqlcommand.Parameters.Add("@myMikortol", SqlDbType.DateTime, 1, "Mikortol");
            Sqlcommand.Parameters.Add("@myHSNYJovSavokID", SqlDbType.Int, 0, "HSNYJovSavokID");
            Sqlcommand.Parameters["@myHSNYJovSavokID"].Direction = ParameterDirection.Output;
            SDAdataAdapter.InsertCommand = Sqlcommand;


            szoveg = new StringBuilder();
            szoveg.Append("UPDATE HSNYJovSavok SET MinLoveSzazalek=@myMinLoveSzazalek");
            szoveg.Append(",MinLove=@myMinLove,MaxLoveSzazalek=@myMaxLoveSzazalek,MaxLove=@myMaxLove");
            szoveg.Append(",TerDijSzazalek=@myTerDijSzazalek,TerDij=@myTerDij,csalados=@mycsalados");
            szoveg.Append(",Mikortol=@myMikortol");
            szoveg.Append(" WHERE HSNYJovSavokID=@myHSNYJovSavokID");

            SqlCommand SqlcommandU = con.CreateCommand();
            SqlcommandU.CommandText = szoveg.ToString();

            SqlcommandU.Parameters.Add("@myMinLoveSzazalek", SqlDbType.Decimal, 7, "MinLoveSzazalek");
            SqlcommandU.Parameters.Add("@myMinLove", SqlDbType.Decimal, 7, "MinLove");
            SqlcommandU.Parameters.Add("@myMaxLoveSzazalek", SqlDbType.Decimal, 7, "MaxLoveSzazalek");
            SqlcommandU.Parameters.Add("@myMaxLove", SqlDbType.Decimal, 7, "MaxLove");
            SqlcommandU.Parameters.Add("@myTerDijSzazalek", SqlDbType.Decimal, 7, "TerDijSzazalek");
            SqlcommandU.Parameters.Add("@myTerDij", SqlDbType.Decimal, 7, "TerDij");
            SqlcommandU.Parameters.Add("@mycsalados", SqlDbType.Bit, 1, "csalados");
            SqlcommandU.Parameters.Add("@myMikortol", SqlDbType.DateTime, 1, "Mikortol");
            SqlcommandU.Parameters.Add("@myHSNYJovSavokID", SqlDbType.Int, 1, "HSNYJovSavokID");
            // The WHERE clause uses the ID as it was loaded, not any edited value.
            SqlcommandU.Parameters["@myHSNYJovSavokID"].SourceVersion = DataRowVersion.Original;
            SDAdataAdapter.UpdateCommand = SqlcommandU;

            szoveg = new StringBuilder();
            szoveg.AppendLine("DELETE FROM HSNYJovSavok WHERE HSNYJovSavokID=@myHSNYJovSavokID");
            SqlcommandU.Parameters["@myHSNYJovSavokID"].SourceVersion = DataRowVersion.Original;
            SqlCommand SqlcommandD = con.CreateCommand();
            SqlcommandD.CommandText = szoveg.ToString();
            SqlcommandD.Parameters.Add("@myHSNYJovSavokID", SqlDbType.Int, 1, "HSNYJovSavokID");
            SDAdataAdapter.DeleteCommand = SqlcommandD;
        }

        public void Add_New_Line()
        {
            int uzHSNYJovSavID = 0;

            // With no bands the first ID is 1; with IDs 3 and 7 present, the new row gets 8.
            if(SavDb>0)
            uzHSNYJovSavID = DTdataTable.AsEnumerable().Select(row => row.Field<int>("HSNYJovSavokID")).Max();

            uzHSNYJovSavID++;

            DataRow Ujsor = DTdataTable.NewRow();
            Ujsor["HSNYJovSavokID"] = uzHSNYJovSavID;
            Ujsor["MinLoveSzazalek"] = 0;
            Ujsor["MinLove"] = 0;
            Ujsor["MaxLoveSzazalek"] = 0;
            Ujsor["MaxLove"] = 0;
            Ujsor["TerDijSzazalek"] = 0;
            Ujsor["TerDij"] = 0;
            // The new band takes the kind this object was loaded for, and its value columns start
            // at zero.
            Ujsor["csalados"] = bCsalad;
            Ujsor["Mikortol"] = DateTime.Now;

            DTdataTable.Rows.Add(Ujsor);

            SavDb++;
        }

        /// <summary>
        /// The row must come from this table's NewRow, such as the result of Get_New_Line, or
        /// Rows.Add throws.
        /// </summary>
        public void Add_New_Line(DataRow ujsor)
        {
            DTdataTable.Rows.Add(ujsor);
            SavDb++;
        }

        /// <summary>
        /// The argument hides the bCsalad property, so the caller chooses the kind. Only ID, kind
        /// and start time are set, and the row joins the table only when it is passed to
        /// Add_New_Line.
        /// </summary>
        public DataRow Get_New_Line(bool bCsalad)
        {
            int uzHSNYJovSavID = 0;

            if (SavDb > 0)
                uzHSNYJovSavID = DTdataTable.AsEnumerable().Select(row => row.Field<int>("HSNYJovSavokID")).Max();

            uzHSNYJovSavID++;

            DataRow Ujsor = DTdataTable.NewRow();
            Ujsor["HSNYJovSavokID"] = uzHSNYJovSavID;
            Ujsor["csalados"] = bCsalad;
            Ujsor["Mikortol"] = DateTime.Now;

            return Ujsor;
        }

        public void Archive_And_Delete()
        {
            // With nothing to archive, no archive object is created and SavDb is left as it is.
            if (DTdataTable.Rows.Count == 0)
                return;
            
            ClsHSNYOldJovSavok ClsOldJovSav = new ClsHSNYOldJovSavok(con);

            foreach (DataRow DTebbol in DTdataTable.Rows)
            {
                // The copy must be made before Delete, because a deleted row's current values can
                // no longer be read.
                ClsOldJovSav.Add_New_Line(DTebbol);

                DTebbol.Delete();    
            }

            // The archive copies are saved before this table's rows are removed.
            ClsOldJovSav.Update();
            Update();

            SavDb = 0;
        }

        private bool ChkBetween(decimal dvalue, decimal minValue, decimal maxValue)
        {
            if (dvalue >= minValue && dvalue <= maxValue)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Bands are read in MinLove order. Each row first checks the gap between the previous
        /// band's MaxLove (0 at the start) and its own MinLove; a hit there yields the previous
        /// band's fee, or 0 before the first band. It then checks its own range, which yields its
        /// own fee. With bands 50 to 100 at fee 10 and 150 to 200 at fee 20, income 30 gives 0, 120
        /// gives 10, 175 gives 20 and anything above 200 gives 0. An income equal to a MinLove,
        /// such as 50, meets the gap check first and gets the preceding fee.
        /// </summary>
        public decimal Get_SzemTerDij(decimal jovedelem)
        {

            decimal teruletiDij;
            decimal minValue = 0;
            decimal sajatSaveloTerDij = 0;

            teruletiDij = 0;

            foreach (DataRow DTrow in DTdataTable.Rows)
            {
                try
                {
                    decimal maxSavLoveg = Convert.ToDecimal(DTrow["MinLove"]);
                    decimal maxSavUjLoveg = Convert.ToDecimal(DTrow["MaxLove"]);
                    decimal ujSavTerDij = Convert.ToDecimal(DTrow["TerDij"]);

                    if (ChkBetween(jovedelem, minValue, maxSavLoveg))
                    {
                        teruletiDij = sajatSaveloTerDij;
                        break;
                    }
                        
                    if (ChkBetween(jovedelem, maxSavLoveg, maxSavUjLoveg))
                    {
                        teruletiDij = ujSavTerDij;
                        break;
                    }
                        
                    // With no match, this band's upper limit and fee become the start and the fee
                    // of the next gap.
                    minValue = maxSavUjLoveg;
                    sajatSaveloTerDij = ujSavTerDij;
                }
                catch (Exception)
                {
                    // A row whose values cannot be converted sets -1 and leaves the gap start
                    // unchanged. A later matching row overwrites it, so -1 is returned only if no
                    // later band matches.
                    teruletiDij = -1;
                }
            }

            return teruletiDij;
        }


        public ClsHSNYJovSavok(SqlConnection _con, bool Csalad, bool _Update_is = true) : base(_con)
        {
            bCsalad = Csalad;

            StringBuilder szoveg = new StringBuilder();

            szoveg.AppendLine("SELECT HSNYJovSavokID,MinLoveSzazalek,MinLove,MaxLoveSzazalek,MaxLove");
            szoveg.AppendLine(",TerDijSzazalek,TerDij,csalados,Mikortol");
            // Only bands of the requested kind are loaded, and Get_SzemTerDij depends on the
            // MinLove order.
            szoveg.AppendLine(string.Format("FROM HSNYJovSavok WHERE csalados={0}",(bCsalad ? '1' : '0')));
            szoveg.AppendLine("ORDER BY MinLove ASC");

            SqlCommand Sqlcommand = con.CreateCommand();
            Sqlcommand.CommandText = szoveg.ToString();
            SDAdataAdapter = new SqlDataAdapter(Sqlcommand);

            // When this is false, the adapter has only its select command.
            if (_Update_is)
            {
                Update_is();
            }

            DTdataTable = new DataTable();
            if (con.State != ConnectionState.Open) con.Open();
            // Fill returns the number of rows added, which seeds SavDb.
            SavDb = SDAdataAdapter.Fill(DTdataTable);
            con.Close();
        }


    }
}
