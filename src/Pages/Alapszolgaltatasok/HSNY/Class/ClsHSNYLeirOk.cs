/*
 * Holds the reason text rows for one HSNYFeladTevNapID. The constructor selects those rows and
 * attaches insert and update commands to the adapter before filling the table. Insert_New_Row then
 * either rewrites the reason on the matching row or adds a new row, leaving the save to the
 * caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    public class ClsHSNYLeirOk : ClsTableBase
    {
        /// <summary>
        /// Only the first row with the given key is changed, and the method returns at once.
        /// Otherwise a new row is added whose temporary ID equals the current highest ID, or 0 on
        /// an empty table; the insert command's output parameter replaces it with the database
        /// identity.
        /// </summary>
        public void Insert_New_Row(int _HSNYFeladTevNapID, string _Ok)
        {
            int uzId = 0;
            bool bKell = false;

            foreach (DataRow DTrow in DTdataTable.Rows)
            {
                int Id = Convert.ToInt32(DTrow["HSNYLeirOkID"]);

                if(Id > uzId)
                {
                    uzId = Id;
                }
            }

            // Because the constructor loads only one key's rows, this matches only when the
            // argument equals that key and a reason was already stored for it.
            foreach (DataRow DTrow in DTdataTable.Rows)
            {
                if (Convert.ToInt32(DTrow["HSNYFeladTevNapID"]) == _HSNYFeladTevNapID)
                {
                    DTrow["Ok"] = _Ok;
                    bKell = true;
                    return;
                }
            }

            if(!bKell)
            {
                DataRow ujsor = DTdataTable.NewRow();
                ujsor["HSNYLeirOkID"] = uzId;
                ujsor["HSNYFeladTevNapID"] = _HSNYFeladTevNapID;
                ujsor["Ok"] = _Ok;

                DTdataTable.Rows.Add(ujsor);
            }

        }

        public ClsHSNYLeirOk(int Id, SqlConnection _con) : base(_con)
        {
            StringBuilder szoveg = new StringBuilder();

            szoveg.AppendLine("SELECT HSNYLeirOkID,HSNYFeladTevNapID,Ok");
            szoveg.AppendLine("FROM HSNYLeirOk");
            // Only rows for the given ID are loaded, so the table holds that ID's reasons alone.
            szoveg.AppendLine(string.Format("WHERE HSNYFeladTevNapID={0}", Id));

            SqlCommand Sqlcommand = con.CreateCommand();

            Sqlcommand.CommandText = szoveg.ToString();
            SDAdataAdapter = new SqlDataAdapter(Sqlcommand);

            szoveg = new StringBuilder();
            szoveg.AppendLine("INSERT INTO HSNYLeirOk (HSNYFeladTevNapID,Ok)");
            szoveg.AppendLine("VALUES (@myHSNYFeladTevNapID,@myOk)");
            // The new identity comes back through the output parameter mapped to HSNYLeirOkID.
            szoveg.AppendLine(" SELECT @myHSNYLeirOkID = SCOPE_IDENTITY(); ");

            SqlCommand SqlInsertcommand = con.CreateCommand();

            SqlInsertcommand.CommandText = szoveg.ToString();
            SqlInsertcommand.Parameters.Add("@myHSNYLeirOkID", SqlDbType.Int, 0, "HSNYLeirOkID");
            SqlInsertcommand.Parameters.Add("@myHSNYFeladTevNapID", SqlDbType.Int, 0, "HSNYFeladTevNapID");
            SqlInsertcommand.Parameters.Add("@myOk", SqlDbType.NVarChar, 1000, "Ok");
            SqlInsertcommand.Parameters["@myHSNYLeirOkID"].Direction = ParameterDirection.Output;
            SDAdataAdapter.InsertCommand = SqlInsertcommand;

            szoveg = new StringBuilder();
            szoveg.AppendLine("UPDATE HSNYLeirOk SET HSNYFeladTevNapID=@myHSNYFeladTevNapID,Ok=@myOk");
            szoveg.AppendLine("WHERE HSNYLeirOkID = @myHSNYLeirOkID");

            SqlCommand SqlUpdatecommand = con.CreateCommand();

            SqlUpdatecommand.CommandText = szoveg.ToString();
            SqlUpdatecommand.Parameters.Add("@myHSNYLeirOkID", SqlDbType.Int, 0, "HSNYLeirOkID");
            SqlUpdatecommand.Parameters.Add("@myHSNYFeladTevNapID", SqlDbType.Int, 0, "HSNYFeladTevNapID");
            SqlUpdatecommand.Parameters.Add("@myOk", SqlDbType.VarChar, 1000, "Ok");
            SqlInsertcommand.Parameters["@myHSNYLeirOkID"].SourceVersion = DataRowVersion.Original;
            SDAdataAdapter.UpdateCommand = SqlUpdatecommand;

            // The commands are attached before the fill, and no delete command is set.
            DTdataTable = new DataTable();
            if (con.State == ConnectionState.Closed) con.Open();
            SDAdataAdapter.Fill(DTdataTable);
            con.Close();
        }
    }
}
