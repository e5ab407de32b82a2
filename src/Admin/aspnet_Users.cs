/*
 * Wraps three tables behind SqlDataAdapter objects: aspnet_Users, the user-to-role links in
 * aspnet_UsersInRoles and the user-to-database links in aspnet_UsersInDataBases. Each constructor
 * builds a select command and its insert and delete commands, opens the connection if needed,
 * fills a public DataTable and closes it again. Callers change rows in that DataTable and call
 * Update to send the added, changed and deleted rows back with the same connection. AdminUsers
 * adds summary columns computed on the server, while the two link classes load the rows of a
 * single user.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Pages.UserControls;
using synoro.Class;

namespace synoro.Admin
{
    public class AdminUsers
    {
        public System.Data.DataTable UsersDataTable;
        public SqlDataAdapter UsersSqlDataAdapter;

        /// <summary>
        /// szuro is placed after WHERE exactly as given and must be a valid condition on the alias
        /// AU; an empty string lists every user.
        /// </summary>
        public AdminUsers(string szuro, SqlConnection con)
        {
            SqlCommand UsersSqlSelectCommand;
            SqlCommand UsersSqlInsertCommand;
            SqlCommand UsersSqlUpdateCommand;
            SqlCommand UsersSqlDeleteCommand;

            UsersSqlSelectCommand = con.CreateCommand();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine("SELECT ApplicationId,UserId,UserName,LoweredUserName,LastActivityDate,");
            // STRING_AGG joins the names with commas, e.g. roles Admin and Editor give
            // "Admin,Editor"; a user without roles gets NULL, and without WITHIN GROUP the order
            // is not fixed.
            sb.AppendLine("(SELECT STRING_AGG(AR.RoleName,',')");
            sb.AppendLine(" FROM aspnet_Roles AS AR WHERE AR.RoleID IN");
            sb.AppendLine(" (SELECT RoleId FROM aspnet_UsersInRoles UI WHERE UI.UserId = AU.UserId)");
            sb.AppendLine(") AS RolesL,");
            // This scalar subquery gives NULL for a user with no aspnet_Membership row.
            sb.AppendLine(" (SELECT IsLockedOut FROM aspnet_Membership AP WHERE AP.UserId = AU.UserId)");
            sb.AppendLine(" AS IsLockedOut,");
            sb.AppendLine("(SELECT STRING_AGG(AD.Catalog,',')");
            sb.AppendLine(" FROM aspnet_DataBases AS AD WHERE AD.DataBasesID IN");
            sb.AppendLine(" (SELECT DataBaseID FROM aspnet_UsersInDataBases UD WHERE UD.UserId = AU.UserId)");
            sb.AppendLine(") AS DatabaseL");
            sb.AppendLine(" FROM aspnet_Users AU");
            if (szuro.Length > 0)
            {
                sb.AppendLine(" WHERE " + szuro);
            }
            sb.AppendLine(" ORDER BY UserName");
            UsersSqlSelectCommand.CommandText = sb.ToString();
            UsersSqlDataAdapter = new SqlDataAdapter(UsersSqlSelectCommand);

            UsersSqlInsertCommand = con.CreateCommand();
            UsersSqlInsertCommand.CommandText = @"INSERT INTO aspnet_Users (ApplicationId,UserId,UserName,LoweredUserName,LastActivityDate)";
            // LastActivityDate is set by the server at insert time, so no parameter is bound to
            // it.
            UsersSqlInsertCommand.CommandText += @"VALUES(@myApplicationId,@myUserId,@myUserName,@myLoweredUserName,SYSDATETIME())";
            UsersSqlInsertCommand.Parameters.Add("@myApplicationId", SqlDbType.UniqueIdentifier, 1, "ApplicationId");
            UsersSqlInsertCommand.Parameters.Add("@myUserId", SqlDbType.UniqueIdentifier, 1, "UserId");
            UsersSqlInsertCommand.Parameters.Add("@myUserName", SqlDbType.NVarChar, 256, "UserName");
            UsersSqlInsertCommand.Parameters.Add("@myLoweredUserName", System.Data.SqlDbType.NVarChar, 256, "LoweredUserName");
            UsersSqlDataAdapter.InsertCommand = UsersSqlInsertCommand;

            UsersSqlUpdateCommand = con.CreateCommand();
            // Only the two name columns are written back; RolesL, IsLockedOut and DatabaseL are
            // read-only summaries and change only when the table is loaded again.
            UsersSqlUpdateCommand.CommandText = @"UPDATE aspnet_Users SET UserName=@myUserName,LoweredUserName=@myLoweredUserName";
            UsersSqlUpdateCommand.CommandText += @" WHERE UserId=@myUserId";
            UsersSqlUpdateCommand.Parameters.Add("@myApplicationId", SqlDbType.UniqueIdentifier, 1, "ApplicationId");
            UsersSqlUpdateCommand.Parameters.Add("@myUserId", SqlDbType.UniqueIdentifier, 1, "UserId");
            UsersSqlUpdateCommand.Parameters.Add("@myUserName", SqlDbType.NVarChar, 256, "UserName");
            UsersSqlUpdateCommand.Parameters.Add("@myLoweredUserName", SqlDbType.NVarChar, 256, "LoweredUserName");
            UsersSqlDataAdapter.UpdateCommand = UsersSqlUpdateCommand;

            UsersSqlDeleteCommand = con.CreateCommand();
            UsersSqlDeleteCommand.CommandText = @"DELETE FROM aspnet_Users WHERE UserId=@myUserId";
            UsersSqlDeleteCommand.Parameters.Add("@myUserId", SqlDbType.UniqueIdentifier, 1, "UserId");
            UsersSqlDataAdapter.DeleteCommand = UsersSqlDeleteCommand;

            UsersDataTable = new System.Data.DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            UsersSqlDataAdapter.Fill(UsersDataTable);
            con.Close();
        }
        /// <summary>
        /// Sends added, modified and deleted rows with the commands set up in the constructor, then
        /// closes the connection.
        /// </summary>
        public void Update(SqlConnection con)
        {
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            UsersSqlDataAdapter.Update(UsersDataTable);
            con.Close();
        }
        /// <summary>
        /// Returns the index of the row whose UserId text equals kulcs, or -1 for a null table, an
        /// empty table or no match.
        /// </summary>
        public int Find(string kulcs)
        {
            if (UsersDataTable == null)
            {
                return -1;
            }
            if (UsersDataTable.Rows.Count == 0)
            {
                return -1;
            }

            for (int i = 0; i < UsersDataTable.Rows.Count; i++)
            {
                if (UsersDataTable.Rows[i]["UserId"].ToString() == kulcs)
                {
                    return i;
                }
            }
            return -1;
        }

    }
	/// <summary>
	/// Holds the role links of one user; RoleName is looked up from aspnet_Roles for display only
	/// and is never written.
	/// </summary>
	public class UsersInRoles
	{
        public System.Data.DataTable RolesDataTable;
        public SqlDataAdapter RolesSqlDataAdapter;

        /// <summary>
        /// With an empty UserId the query selects only rows whose UserId is NULL, so the table gets
        /// its columns without loading any user's links.
        /// </summary>
        public UsersInRoles(string UserId, SqlConnection con)
        {
            SqlCommand RolesSqlSelectCommand;
            SqlCommand RolesSqlInsertCommand;
            SqlCommand RolesSqlDeleteCommand;

            RolesSqlSelectCommand = con.CreateCommand();
            RolesSqlSelectCommand.CommandText = "SELECT UserId,RoleId,";
            RolesSqlSelectCommand.CommandText += "(SELECT RoleName FROM aspnet_Roles AS AR WHERE AR.RoleID=UIR.RoleId) AS RoleName";
            RolesSqlSelectCommand.CommandText += " FROM aspnet_UsersInRoles AS UIR";
            if (UserId.Length > 0)
            {
                RolesSqlSelectCommand.CommandText += " WHERE UserId=@UserIdSzuro";
                // AddWithValue sends the text as a string parameter, which SQL Server converts
                // when comparing it with the UserId column.
                RolesSqlSelectCommand.Parameters.AddWithValue("@UserIdSzuro", UserId);
            }
            else
            {
                RolesSqlSelectCommand.CommandText += " WHERE UserId IS NULL";
            }
            RolesSqlSelectCommand.CommandText += " ORDER BY RoleName";
            // There is no update command, so callers may only add or delete rows; changing an
            // existing row makes Update throw.
            RolesSqlDataAdapter = new SqlDataAdapter(RolesSqlSelectCommand);

            RolesSqlInsertCommand = con.CreateCommand();
            RolesSqlInsertCommand.CommandText = @"INSERT INTO aspnet_UsersInRoles (UserId,RoleID)";
            RolesSqlInsertCommand.CommandText += @"VALUES(@myUserId,@myRoleID)";
            RolesSqlInsertCommand.Parameters.Add("@myUserId", System.Data.SqlDbType.UniqueIdentifier, 1, "UserId");
            RolesSqlInsertCommand.Parameters.Add("@myRoleID", System.Data.SqlDbType.UniqueIdentifier, 1, "RoleID");
            RolesSqlDataAdapter.InsertCommand = RolesSqlInsertCommand;

            RolesSqlDeleteCommand = con.CreateCommand();
            // A link is identified by the user and role pair, so deleting a row removes exactly
            // that pairing.
            RolesSqlDeleteCommand.CommandText = @"DELETE FROM aspnet_UsersInRoles WHERE RoleID=@myRoleID AND UserId=@myUserId";
            RolesSqlDeleteCommand.Parameters.Add("@myUserId", System.Data.SqlDbType.UniqueIdentifier, 1, "UserId");
            RolesSqlDeleteCommand.Parameters.Add("@myRoleID", System.Data.SqlDbType.UniqueIdentifier, 1, "RoleID");
            RolesSqlDataAdapter.DeleteCommand = RolesSqlDeleteCommand;

            RolesDataTable = new System.Data.DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            RolesSqlDataAdapter.Fill(RolesDataTable);
            con.Close();
        }
        public void Update(SqlConnection con)
        {
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            RolesSqlDataAdapter.Update(RolesDataTable);
            con.Close();
        }

    }
    /// <summary>
    /// Holds the database links of one user; Catalog is looked up from aspnet_DataBases for
    /// display, and an empty UserId gives an empty table with the same columns.
    /// </summary>
    public class UsersInDataBases
    {
        public System.Data.DataTable DataBasesDataTable;
        public SqlDataAdapter DataBasesSqlDataAdapter;

        public UsersInDataBases(string UserId, SqlConnection con)
        {
            SqlCommand DataBasesSqlSelectCommand;
            SqlCommand DataBasesSqlInsertCommand;
            SqlCommand DataBasesSqlDeleteCommand;

            DataBasesSqlSelectCommand = con.CreateCommand();
            DataBasesSqlSelectCommand.CommandText = "SELECT UsersInDataBasesID,UserId,DataBaseID,";
            DataBasesSqlSelectCommand.CommandText += "(SELECT Catalog FROM aspnet_DataBases AS ADB WHERE ADB.DataBasesID=UID.DataBaseID) AS Catalog";
            DataBasesSqlSelectCommand.CommandText += " FROM aspnet_UsersInDataBases AS UID";
            if (UserId.Length > 0)
            {
                DataBasesSqlSelectCommand.CommandText += " WHERE UserId=@UserIdSzuro";
                DataBasesSqlSelectCommand.Parameters.AddWithValue("@UserIdSzuro", UserId);
            }
            else
            {
                DataBasesSqlSelectCommand.CommandText += " WHERE UserId IS NULL";
            }
            DataBasesSqlSelectCommand.CommandText += " ORDER BY Catalog";
            DataBasesSqlDataAdapter = new SqlDataAdapter(DataBasesSqlSelectCommand);

            DataBasesSqlInsertCommand = con.CreateCommand();
            DataBasesSqlInsertCommand.CommandText = @"INSERT INTO aspnet_UsersInDataBases (UserId,DataBaseID)";
            DataBasesSqlInsertCommand.CommandText += @"VALUES(@myUserId,@myDataBaseID)";
            DataBasesSqlInsertCommand.Parameters.Add("@myUserId", System.Data.SqlDbType.UniqueIdentifier, 1, "UserId");
            // DataBaseID is an integer key here, unlike the uniqueidentifier keys of users and
            // roles.
            DataBasesSqlInsertCommand.Parameters.Add("@myDataBaseID", System.Data.SqlDbType.Int, 1, "DataBaseID");
            DataBasesSqlDataAdapter.InsertCommand = DataBasesSqlInsertCommand;

            DataBasesSqlDeleteCommand = con.CreateCommand();
            // Deletion is keyed on UsersInDataBasesID alone, so a row must carry that value from
            // the database for its DELETE to match.
            DataBasesSqlDeleteCommand.CommandText = @"DELETE FROM aspnet_UsersInDataBases WHERE UsersInDataBasesID=@myUsersInDataBasesID";
            DataBasesSqlDeleteCommand.Parameters.Add("@myUsersInDataBasesID", System.Data.SqlDbType.Int, 1, "UsersInDataBasesID");
            DataBasesSqlDataAdapter.DeleteCommand = DataBasesSqlDeleteCommand;

            DataBasesDataTable = new System.Data.DataTable();
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            DataBasesSqlDataAdapter.Fill(DataBasesDataTable);
            con.Close();
        }
        /// <summary>
        /// As with the role links, there is no update command, so only added and deleted rows can
        /// be sent.
        /// </summary>
        public void Update(SqlConnection con)
        {
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            DataBasesSqlDataAdapter.Update(DataBasesDataTable);
            con.Close();
        }

    }
}
