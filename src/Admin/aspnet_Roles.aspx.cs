/*
 * Lists, creates, edits and deletes rows of aspnet_Roles, working on a DataTable that AdminRoles
 * loads once and the page then keeps in Session. Page_Init restores that object, the ujRoles flag
 * and the RolesMutato key from entries prefixed by UniqCode, and Page_Unload writes them back, so
 * every handler sees the state left by the previous request. RolesMutato holds the RoleID being
 * edited, or "-1" when the grid is shown instead of the detail form. Changes are first made to the
 * cached DataTable and then sent to the database by AdminRoles.Update.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Pages.UserControls;
using synoro.Class;

namespace synoro.Admin
{
    /// <summary>
    /// Holds the whole aspnet_Roles table in memory together with an adapter whose insert, update
    /// and delete commands write changed rows back.
    /// </summary>
    public class AdminRoles
    {
        public System.Data.DataTable RolesDataTable;
        public SqlDataAdapter RolesSqlDataAdapter;

        /// <summary>
        /// The table is filled as soon as the object is built; the connection is opened if needed
        /// and closed afterwards, even if the caller had left it open.
        /// </summary>
        public AdminRoles(SqlConnection con)
        {
            SqlCommand RolesSqlSelectCommand;
            SqlCommand RolesSqlInsertCommand;
            SqlCommand RolesSqlUpdateCommand;
            SqlCommand RolesSqlDeleteCommand;

            RolesSqlSelectCommand = con.CreateCommand();
            RolesSqlSelectCommand.CommandText = @"SELECT ApplicationId,RoleID,RoleName,LoweredRoleName,Description FROM aspnet_Roles ORDER BY RoleName";
            RolesSqlDataAdapter = new SqlDataAdapter(RolesSqlSelectCommand);

            RolesSqlInsertCommand = con.CreateCommand();
            RolesSqlInsertCommand.CommandText = @"INSERT INTO aspnet_Roles (ApplicationId,RoleID,RoleName,LoweredRoleName,Description)";
            RolesSqlInsertCommand.CommandText += @"VALUES(@myApplicationId,@myRoleID,@myRoleName,@myLoweredRoleName,@myDescription)";
            // The fourth argument is the source column, so at Update time each parameter takes its
            // value from that column of the row being written.
            RolesSqlInsertCommand.Parameters.Add("@myApplicationId", System.Data.SqlDbType.UniqueIdentifier, 1, "ApplicationId");
            RolesSqlInsertCommand.Parameters.Add("@myRoleID", System.Data.SqlDbType.UniqueIdentifier, 1, "RoleID");
            RolesSqlInsertCommand.Parameters.Add("@myRoleName", System.Data.SqlDbType.NVarChar, 256, "RoleName");
            RolesSqlInsertCommand.Parameters.Add("@myLoweredRoleName", System.Data.SqlDbType.NVarChar, 256, "LoweredRoleName");
            RolesSqlInsertCommand.Parameters.Add("@myDescription", System.Data.SqlDbType.NVarChar, 256, "Description");
            RolesSqlDataAdapter.InsertCommand = RolesSqlInsertCommand;

            RolesSqlUpdateCommand = con.CreateCommand();
            RolesSqlUpdateCommand.CommandText = @"UPDATE aspnet_Roles SET RoleName=@myRoleName,LoweredRoleName=@myLoweredRoleName,";
            RolesSqlUpdateCommand.CommandText += @"Description=@myDescription WHERE RoleID=@myRoleID";
            RolesSqlUpdateCommand.Parameters.Add("@myApplicationId", System.Data.SqlDbType.UniqueIdentifier, 1, "ApplicationId");
            RolesSqlUpdateCommand.Parameters.Add("@myRoleID", System.Data.SqlDbType.UniqueIdentifier, 1, "RoleID");
            RolesSqlUpdateCommand.Parameters.Add("@myRoleName", System.Data.SqlDbType.NVarChar, 256, "RoleName");
            RolesSqlUpdateCommand.Parameters.Add("@myLoweredRoleName", System.Data.SqlDbType.NVarChar, 256, "LoweredRoleName");
            RolesSqlUpdateCommand.Parameters.Add("@myDescription", System.Data.SqlDbType.NVarChar, 256, "Description");
            RolesSqlDataAdapter.UpdateCommand = RolesSqlUpdateCommand;

            RolesSqlDeleteCommand = con.CreateCommand();
            RolesSqlDeleteCommand.CommandText = @"DELETE FROM aspnet_Roles WHERE RoleID=@myRoleID";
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
        /// <summary>
        /// Update sends an INSERT for each added row, an UPDATE for each modified row and a DELETE
        /// for each deleted row, then accepts the changes so the table matches the database.
        /// </summary>
        public void Update(SqlConnection con)
        {
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            RolesSqlDataAdapter.Update(RolesDataTable);
            con.Close();
        }
        /// <summary>
        /// Linear search comparing each row's RoleID, as text, with kulcs, returning the row index;
        /// e.g. kulcs equal to the RoleID of the third row returns 2. A null table, an empty table
        /// or no match all give -1.
        /// </summary>
        public int Find(string kulcs)
        {
            if (RolesDataTable == null)
            {
                return -1;
            }
            if (RolesDataTable.Rows.Count == 0)
            {
                return -1;
            }

            for (int i = 0; i < RolesDataTable.Rows.Count; i++)
            {
                // A Guid column converts to lowercase hyphenated text, so kulcs must be in that
                // same form to match.
                if (RolesDataTable.Rows[i]["RoleID"].ToString() == kulcs)
                {
                    return i;
                }
            }
            return -1;
        }

    }

	public partial class aspnet_Roles : System.Web.UI.Page
	{
        readonly string PARAM_POPUP = "POPUP";
        /// <summary>
        /// Replaced in Page_Init by "AR" plus the Iframe query value, so pages in different iframes
        /// keep separate session entries.
        /// </summary>
        string UniqCode = "U0";
        private string POPUP { get { return Request.QueryString[PARAM_POPUP]; } }
        protected override void OnPreInit(EventArgs e)
        {  //Iframeben a POPUPolandó page-ken használjuk
           if (POPUP == "1")
           {
               this.MasterPageFile = "~/EmptyMasterPage.master";
           }
           base.OnPreInit(e);
        }

        SqlDataSource RolesDS;
        IErrorMasterP MyMasterPage;

        SqlConnection con;

        public AdminRoles myRoles;
        /// <summary>
        /// True while the detail form holds a role that is not yet in the table, which makes OnSave
        /// add a row instead of overwriting one.
        /// </summary>
        private bool ujRoles = false;
        /// <summary>
        /// RoleID of the row in the detail form as text, or "-1" when none is open; Page_Load picks
        /// the visible panel from it.
        /// </summary>
        private string RolesMutato = "-1";

        protected void Page_Init(System.Object sender, System.EventArgs e)
        {
            string connstring = ConfigurationManager.ConnectionStrings["SynoroMain"].ConnectionString;
            con = new SqlConnection(connstring);
            // A first non-popup GET abandons the session; ASP.NET discards it only after this
            // request completes.
            if ((POPUP != "1") && (!IsPostBack))
            {
                Session.Abandon();
            }
            UniqCode = "AR" + Request.QueryString["Iframe"];
            // The three entries are always written together by save_session, so the presence of
            // myRoles is taken to mean the other two exist as well.
            if (Session[UniqCode + "myRoles"] != null)
            {
                myRoles = (AdminRoles)Session[UniqCode + "myRoles"];
                ujRoles = (bool)Session[UniqCode + "ujRoles"];
                RolesMutato = Session[UniqCode + "RolesMutato"].ToString();
            }
        }
        protected void save_session()
        {
            Session[UniqCode + "myRoles"] = myRoles;
            Session[UniqCode + "ujRoles"] = ujRoles;
            Session[UniqCode + "RolesMutato"] = RolesMutato;
        }
        /// <summary>
        /// Unload runs after the event handlers, so the values they left are the ones stored for
        /// the next request.
        /// </summary>
        protected void Page_Unload(System.Object sender, System.EventArgs e)
        {
            save_session();
        }
        protected void Page_Load(System.Object sender, System.EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)this.Page.Master;
            if (POPUP != "1")
            {
                var menualcim = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MenuNameHolder");
                menualcim.InnerText = "Admin/Roles";
            }

            #region Roles
            // Only the first request reads the database; later requests reuse the cached table, so
            // rows changed elsewhere appear only once a new AdminRoles is built.
            if (myRoles == null)
            {
                myRoles = new AdminRoles(con);
            }

            // The grid is bound on every load from the cached table, before any click handler
            // runs.
            RolesGridView.DataSource = myRoles.RolesDataTable.DefaultView;
            RolesGridView.DataBind();
            // Handlers are not persisted across postbacks, so they are attached again each time
            // before the control events fire.
            RolesGridView.SelectedIndexChanged += new EventHandler(RolesGridView_SelectedIndexChanged);
            GridButtonsControl.BtnNew_Click += NewRolesButton_Click;
            RolesSzukButCont.BtnSave_Click += OnSave;
            RolesSzukButCont.BtnCancel_Click += OnCancel;
            RolesSzukButCont.BtnDelete_Click += RolesDeletButton_Click;

            if (RolesMutato == "-1")
            {
                RolesReszletesPanel.Visible = false;
                GridPanel.Visible = true;
            }
            else
            {
                RolesReszletesPanel.Visible = true;
                GridPanel.Visible = false;
            }
            #endregion
        }
        /// <summary>
        /// Builds a row only to fill the form; it is not added to the table, so Cancel has nothing
        /// to undo and OnSave creates the real row from the form fields.
        /// </summary>
        private void NewRolesButton_Click(object sender, EventArgs e)
        {
            System.Data.DataRow newrow = myRoles.RolesDataTable.NewRow();

            SqlCommand com = con.CreateCommand();
            com.CommandText = "SELECT NEWID()";
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            // The new RoleID is generated by SQL Server with NEWID() and becomes the key shown in
            // the form and in RolesMutato.
            RolesMutato = com.ExecuteScalar().ToString();
            con.Close();

            // ApplicationId is taken from the aspnet_Applications row whose name starts with
            // synoro.
            newrow["ApplicationId"] = DataBaseFuncClass.RetriveOneCell("SELECT ApplicationId FROM aspnet_Applications WHERE [ApplicationName] LIKE 'synoro%'", "ApplicationId", con);
            newrow["RoleID"] = RolesMutato;
            newrow["RoleName"] = "";
            newrow["LoweredRoleName"] = "";
            newrow["Description"] = "";

            fill_cont(newrow);

            ujRoles = true;
            RolesReszletesPanel.Visible = true;
            GridPanel.Visible = false;
            this.save_session();
        }
        private void RolesGridView_RowEditing(object sender, GridViewEditEventArgs e)
        {

        }
        private void RolesGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The third cell's text is used as the key, so the grid must keep the RoleID in that
            // column for Find to match.
            RolesMutato = RolesGridView.SelectedRow.Cells[2].Text;
            int HanyadikRows = myRoles.Find(RolesMutato);

            if (HanyadikRows > -1)
            {
                fill_cont(myRoles.RolesDataTable.Rows[HanyadikRows]);

                ujRoles = false;
                RolesReszletesPanel.Visible = true;
                GridPanel.Visible = false;
                this.save_session();
            }
        }
        private void RolesDeletButton_Click(object sender, EventArgs e)
        {
            // The role is deleted only when no aspnet_UsersInRoles row refers to it; otherwise an
            // error is shown and the form stays open.
            if (DataBaseFuncClass.NumOfOccurence("aspnet_UsersInRoles", string.Format("RoleId='{0}'", RolesMutato), con) == 0)
            {
                int HanyadikRows = myRoles.Find(RolesMutato);
                if (HanyadikRows > -1)
                {
                    // Delete only marks the row; myRoles.Update then sends the DELETE and drops
                    // the row from the table.
                    myRoles.RolesDataTable.Rows[HanyadikRows].Delete();
                    myRoles.Update(con);
                }

                // The grid is rebound here because Page_Load bound it before the row was removed.
                RolesGridView.DataSource = myRoles.RolesDataTable.DefaultView;
                RolesGridView.DataBind();
                ujRoles = false;
                RolesMutato = "-1";

                RolesReszletesPanel.Visible = false;
                GridPanel.Visible = true;
            }
            else
            {
                MyMasterPage.SetErrorMessage("First delete all users from this Role!");
            }
        }
        /// <summary>
        /// Nothing is written to the table, so any edits in the form are discarded and the grid is
        /// shown again.
        /// </summary>
        private void OnCancel(Object sender, System.EventArgs e)
        {
            ujRoles = false;
            RolesMutato = "-1";
            RolesReszletesPanel.Visible = false;
            GridPanel.Visible = true;
            this.save_session();
        }
        /// <summary>
        /// Validates the AlapAdatok group, copies the form into a new or existing row, writes it to
        /// the database and returns to the grid. The session is saved later by Page_Unload.
        /// </summary>
        private void OnSave(Object sender, System.EventArgs e)
        { 
            Page.Validate("AlapAdatok");
            if (!Page.IsValid)
            {
                return;
            }
            if (ujRoles)
            {
                System.Data.DataRow newrow = myRoles.RolesDataTable.NewRow();

                save_roles(newrow);

                myRoles.RolesDataTable.Rows.Add(newrow);
                myRoles.Update(con);
            }
            else
            {
                // Relies on RolesMutato still matching a row of the cached table.
                int HanyadikRows = myRoles.Find(RolesMutato);
                save_roles(myRoles.RolesDataTable.Rows[HanyadikRows]);
                myRoles.Update(con);
            }
            RolesGridView.DataSource = myRoles.RolesDataTable.DefaultView;
            RolesGridView.DataBind();
            ujRoles = false;
            RolesMutato = "-1";

            RolesReszletesPanel.Visible = false;
            GridPanel.Visible = true;
        }
        /// <summary>
        /// Copies the form into the row, including RoleID and ApplicationId from their text boxes,
        /// which fill_cont set earlier. LoweredRoleName is derived rather than edited, e.g. "Admin"
        /// is stored as "admin".
        /// </summary>
        private void save_roles(System.Data.DataRow RolesRow)
        {
            RolesRow["ApplicationId"] = ApplicationIdTextBoxLabel.Text;  
            RolesRow["RoleID"] = RoleIDTextBoxLabel.Text;
            RolesRow["RoleName"] = RoleNameTextBoxLabel.Text;
            RolesRow["LoweredRoleName"] = RoleNameTextBoxLabel.Text.ToLower();
            RolesRow["Description"] = DescriptionTextBoxLabel.Text;
        }
        /// <summary>
        /// LoweredRoleName is not shown because save_roles recomputes it from RoleName.
        /// </summary>
        private void fill_cont(System.Data.DataRow RolesRow)
        {
            ApplicationIdTextBoxLabel.Text = RolesRow["ApplicationId"].ToString();
            RoleIDTextBoxLabel.Text = RolesRow["RoleID"].ToString();
            RoleNameTextBoxLabel.Text = RolesRow["RoleName"].ToString();
            DescriptionTextBoxLabel.Text = RolesRow["Description"].ToString();
        }
    }
}
