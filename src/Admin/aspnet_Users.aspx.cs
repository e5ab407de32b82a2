/*
 * Admin page that lists ASP.NET membership users and edits one user at a time, including that
 * user's roles and database assignments. Page_Init restores the page's fields from Session under a
 * per-iframe prefix, and Page_Unload writes them back, so every postback continues from the last
 * request's in-memory tables. Choosing a user in the grid or pressing New fills the detail panel
 * and loads the role and database tables for that user. The role and database popups only change
 * those DataTables. OnSave then writes the user through Membership or SQL, calls Update on both
 * tables, reloads the list and resets the state. UsersMutato decides whether the list or the
 * detail panel is visible, and UserInDBMutato decides whether the database popup stays open.
 */
using System;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using synoro.Class;
using synoro.Pages.UserControls;

namespace synoro.Admin {
    public partial class aspnet_Users : System.Web.UI.Page {
        /// <summary>
        /// Declared but not assigned here; the page reads data through the helper classes and con
        /// instead.
        /// </summary>
        SqlDataSource UsersDS;
        IErrorMasterP MyMasterPage;

        readonly String PARAM_POPUP = "POPUP";
        /// <summary>
        /// Replaced in Page_Init by "AU" plus the Iframe query value before any session key is
        /// built.
        /// </summary>
        String UniqCode = "U0";
        string POPUP
        {
            get { return Request.QueryString[PARAM_POPUP]; }
        }
        /// <summary>
        /// Created per request in Page_Init; handlers open it only when it is closed and close it
        /// after their command.
        /// </summary>
        SqlConnection con;

        /// <summary>
        /// A page may change MasterPageFile only up to PreInit, so popup mode swaps in the empty
        /// master here before the base handler applies it.
        /// </summary>
        protected override void OnPreInit(EventArgs e)
        {
            if (POPUP == "1")
            {
                MasterPageFile = "~/EmptyMasterPage.master";
            }
            base.OnPreInit(e);

        }

        public AdminUsers myUsers;
        /// <summary>
        /// True while the detail panel holds a user not yet created through Membership; OnSave and
        /// UserDeletButton_Click branch on it.
        /// </summary>
        bool ujUsers;
        /// <summary>
        /// Toggled by ChangePassButton_Click; when true, OnSave also checks and changes the
        /// password.
        /// </summary>
        bool ChPass;
        public UsersInRoles myUSerInRoles;
        public DataTable RolesDataTable;
        bool ujUserInRoles;
        bool ujUserInDB;

        /// <summary>
        /// "-1" means no user is open and the grid is shown; any other value is the open user's key
        /// text.
        /// </summary>
        string UsersMutato = "-1";
        /// <summary>
        /// -1 means the database popup is closed; NewDataBaseButton_Click sets it to 0 so Page_Load
        /// reopens the popup on later postbacks.
        /// </summary>
        int UserInDBMutato = -1;
        public UsersInDataBases myUserInDB;

        protected void Page_Init(object sender, EventArgs e) {
            // Reads the SynoroMain connection string; a missing entry makes this line throw on
            // every request.
            String connectionString = ConfigurationManager.ConnectionStrings["SynoroMain"].ConnectionString;
            con = new SqlConnection(connectionString);
            if (POPUP != "1") {
                if (!IsPostBack) {
                    // Abandon takes effect at the end of the request, so state saved during an
                    // earlier non-popup visit does not carry into the requests that follow a fresh
                    // non-popup load.
                    Session.Abandon();
                }
            }
            // With Iframe=2 the keys become "AU2myUsers", "AU2ujUsers" and so on, so page
            // instances in different iframes keep separate state in one session.
            UniqCode = "AU" + Request.QueryString["Iframe"];
            // The presence of myUsers is taken as proof that save_session stored all nine keys;
            // the unboxing casts below need each value to be present.
            if (Session[UniqCode + "myUsers"] != null) {
                myUsers = (AdminUsers)Session[UniqCode + "myUsers"];
                ujUsers = (bool)Session[UniqCode + "ujUsers"];
                UsersMutato = Session[UniqCode + "UsersMutato"].ToString();
                ChPass = (bool)Session[UniqCode + "ChPass"];
                myUSerInRoles = (UsersInRoles)Session[UniqCode + "myUSerInRoles"];
                RolesDataTable = (DataTable)Session[UniqCode + "RolesDataTable"];
                ujUserInDB = (bool)Session[UniqCode + "ujUserInDB"];
                UserInDBMutato = (int)Session[UniqCode + "UserInDBMutato"];
                myUserInDB = (UsersInDataBases)Session[UniqCode + "myUserInDB"];
            }
        }

        /// <summary>
        /// Writes the same nine keys that Page_Init reads; handlers call it directly, and
        /// Page_Unload calls it again after rendering.
        /// </summary>
        protected void save_session() {
            Session[UniqCode + "myUsers"] = myUsers;
            Session[UniqCode + "ujUsers"] = ujUsers;
            Session[UniqCode + "UsersMutato"] = UsersMutato;
            Session[UniqCode + "ChPass"] = ChPass;
            Session[UniqCode + "myUSerInRoles"] = myUSerInRoles;
            Session[UniqCode + "RolesDataTable"] = RolesDataTable;
            Session[UniqCode + "ujUserInDB"] = ujUserInDB;
            Session[UniqCode + "UserInDBMutato"] = UserInDBMutato;
            Session[UniqCode + "myUserInDB"] = myUserInDB;
        }
        protected void Page_Unload(object sender, EventArgs e) {
            save_session();
        }
        /// <summary>
        /// Handlers are wired on every load because postback events are raised after Page_Load, and
        /// nothing here keeps the subscriptions between requests.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            MyMasterPage = (IErrorMasterP)this.Page.Master;
            if (POPUP != "1") {
                ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Admin/Users";
            }
            // On postbacks the session copy is kept, so edits held in its DataTable survive until
            // OnSave or a reload replaces it.
            if (!IsPostBack || myUsers == null) {
                myUsers = new AdminUsers("", con);
            }
            // The grid is rebound on each load from the current table; paging and the filter
            // handlers rebind it again after they change the source.
            UsersGridView.DataSource = myUsers.UsersDataTable.DefaultView;
            UsersGridView.DataBind();

            UsersGridView.SelectedIndexChanged += new EventHandler(this.UsersGridView_SelectedIndexChanged);
            UsersGridView.PageIndexChanging += new GridViewPageEventHandler(this.UsersGridView_PageIndexChanging);
            this.GridButtonsControl.BtnNew_Click += new EventHandler(this.NewUsersButton_Click);

            this.UsersSzukButCont.BtnSave_Click += new EventHandler(this.OnSave);
            this.UsersSzukButCont.BtnCancel_Click += new EventHandler(this.OnCancel);
            this.UsersSzukButCont.BtnDelete_Click += new EventHandler(this.UserDeletButton_Click);
            RolesGridView.SelectedIndexChanged += new EventHandler(this.RolesGridView_SelectedIndexChanged);

            RolesReszlGridView.SelectedIndexChanged += new EventHandler(this.RolesReszlGridView_SelectedIndexChanged);
            this.RolesBPC.BtnCancel_Click += new EventHandler(this.RolesCancelButton_Click);

            DataBasesGridView.SelectedIndexChanged += new EventHandler(this.DataBasesGridView_SelectedIndexChanged);
            this.DatabasesReszlBPC.BtnSave_Click += new EventHandler(this.DatabasesSaveButton_Click);
            this.DatabasesReszlBPC.BtnCancel_Click += new EventHandler(this.DatabasesCancelButton_Click);

            DataBaseIDPopupWindow.GetOKButton.Click += new EventHandler(this.DataBaseIDOKButton_Click);
            DataBaseIDPopupWindow.GetPopupDeleteButton.Click += new EventHandler(this.DataBaseIDPopupDeleteButton_Click);

            // Panel visibility is rebuilt from the restored UsersMutato, so a detail view opened
            // earlier stays open across postbacks.
            if (UsersMutato=="-1") {
                UsersReszletesPanel.Visible = false;
                GridPanel.Visible = true;
            }
            else
            {
                UsersReszletesPanel.Visible = true;
                GridPanel.Visible = false;
            }
            if (UserInDBMutato > -1) {
                DatabasesPopup.Show();
            }
        }
        /// <summary>
        /// Reloading with an empty filter removes any database filter set by
        /// DataBaseIDOKButton_Click.
        /// </summary>
        private void DataBaseIDPopupDeleteButton_Click(Object sender, EventArgs e) {
            myUsers = new AdminUsers("", con);
            UsersGridView.DataSource = myUsers.UsersDataTable.DefaultView;
            UsersGridView.DataBind();
        }
        private void DataBaseIDOKButton_Click(Object sender, EventArgs e) {
            // Empty or non-numeric input leaves the current list unchanged. Input "12" filters the
            // list to users that have an aspnet_UsersInDataBases row with DataBaseID = 12.
            if (DataBaseIDPopupWindow.IDErtek.Text.Length > 0) {
                int dataBaseId;
                if (!int.TryParse(DataBaseIDPopupWindow.IDErtek.Text, out dataBaseId)) {
                    return;
                }
                myUsers = new AdminUsers("UserId IN (SELECT UserId FROM aspnet_UsersInDataBases AS UD2 WHERE UD2.DataBaseID = " + dataBaseId + ")", con);
                UsersGridView.DataSource = myUsers.UsersDataTable.DefaultView;
                UsersGridView.DataBind();
            }
        }
        private void UsersGridView_PageIndexChanging(Object sender, GridViewPageEventArgs e)
        {
            // Leaves edit mode before switching pages and rebinds against the DataSource that
            // Page_Load set.
            UsersGridView.EditIndex = -1;
            UsersGridView.PageIndex = e.NewPageIndex;
            UsersGridView.DataBind();
        }

        /// <summary>
        /// Deletion goes ahead only when the database holds no role rows and no database rows for
        /// UsersMutato. Rows added or removed only in the in-memory tables are not counted.
        /// </summary>
        private void UserDeletButton_Click(Object sender, EventArgs e) {
            if (DataBaseFuncClass.NumOfOccurence("aspnet_UsersInRoles", "UserId='" + UsersMutato + "'", con) == 0) {
                if (DataBaseFuncClass.NumOfOccurence("aspnet_UsersInDataBases", "UserId='" + UsersMutato + "'", con) == 0) {
                    // A user that is still new was never created through Membership, so only the
                    // view and state are reset.
                    if (!ujUsers)
                        Membership.DeleteUser(UserNameTextBoxLabel.Text);
                    myUsers = new AdminUsers("", con);
                    UsersGridView.DataSource = myUsers.UsersDataTable.DefaultView;
                    UsersGridView.DataBind();
                    ujUsers = false;
                    UsersMutato = "-1";
                    UsersReszletesPanel.Visible = false;
                    GridPanel.Visible = true;
                    
                    UsersGridView.DataBind();
                    save_session();
                }
                else {
                    // Database assignments are checked second, so a user who has both kinds of
                    // rows sees only the role message.
                    MyMasterPage.SetErrorMessage("First delete user from all Database!");
                }
            }
            else {
                MyMasterPage.SetErrorMessage("First delete user from all Role!");
            }

        }
        /// <summary>
        /// Resets the flags and shows the list; the in-memory role and database tables stay in
        /// session until the next New or grid selection replaces them.
        /// </summary>
        private void OnCancel(Object sender, EventArgs e) {

            ujUserInDB = false;
            UserInDBMutato = -1;
            ujUsers = false;
            UsersMutato = "-1";
            UsersReszletesPanel.Visible = false;
            GridPanel.Visible = true;
            UsersGridView.DataBind();
            save_session();
        }
        /// <summary>
        /// Validates the "AlapAdatok" group first. For a new user it checks that the passwords
        /// match and creates the user through Membership. For an existing user it writes the lock
        /// flag and can change the password. In both cases it then saves the role and database
        /// tables, reloads the list, resets the state and queues a client postback.
        /// </summary>
        private void OnSave(Object sender, EventArgs e) {
            Page.Validate("AlapAdatok");
            if (!Page.IsValid) { return; }
            System.Text.StringBuilder sb;
            if (ujUsers) {
                if (PasswordTextBoxLabel.Text != Password2TextBoxLabel.Text) {
                    MyMasterPage.SetErrorMessage("Password error!");
                    return;
                }
                else {
                    try {
                        MembershipUser NewUser = Membership.CreateUser(UserNameTextBoxLabel.Text, PasswordTextBoxLabel.Text, EmailTextBoxLabel.Text);

                        // Rows added before saving carry the temporary id from the UserId label,
                        // so each row in both tables gets the ProviderUserKey of the created user
                        // before Update runs.
                        foreach (DataRow ujsor in myUSerInRoles.RolesDataTable.Rows) {
                            ujsor["UserId"] = NewUser.ProviderUserKey;
                        }

                        foreach (DataRow ujsor in myUserInDB.DataBasesDataTable.Rows) {
                            ujsor["UserId"] = NewUser.ProviderUserKey;
                        }
                    }
                    catch (Exception ex) {
                        MyMasterPage.SetErrorMessage(ex.Message);
                        return;
                    }
                }
            }
            else {
                
                MembershipUser Mu = Membership.GetUser(UserNameTextBoxLabel.Text);

                SqlCommand kom = con.CreateCommand();
                // The lock flag goes into the command text as the literal 1 or 0, and the date and
                // UserId go in as parameters.
                kom.CommandText = String.Format("UPDATE [aspnet_Membership] SET [IsLockedOut]={0}, [LastLockoutDate]=@mydate", IsLockedOutCheckBoxDB.Checked ? '1' : '0');
                kom.CommandText += " WHERE UserId=@userid";
                kom.Parameters.Add("@mydate", System.Data.SqlDbType.DateTime, 1).Value = System.DateTime.Now.ToShortDateString();
                kom.Parameters.AddWithValue("@userid", UserIdTextBoxLabel.Text);
                if (con.State != ConnectionState.Open) {
                    con.Open();
                }
                kom.ExecuteNonQuery();  
                con.Close();
                // The lock update above is already committed at this point, so a password mismatch
                // or a failed change returns with the lock change kept and the tables unsaved.
                if (ChPass) {
                    if (PasswordTextBoxLabel.Text != Password2TextBoxLabel.Text) {
                        MyMasterPage.SetErrorMessage("Password error!");
                        return;
                    }
                    if (!Mu.ChangePassword(OldPasswordTextBoxLabel.Text, PasswordTextBoxLabel.Text)) {
                        MyMasterPage.SetErrorMessage("Password change failed!");
                        return;
                    }    
                }
                // Find must locate UsersMutato in myUsers, because a result of -1 would make
                // Rows[-1] throw.
                int drindex = myUsers.Find(UsersMutato);
                save_users(myUsers.UsersDataTable.Rows[drindex]);
                myUsers.Update(con);
            }
            myUSerInRoles.Update(con);
            myUserInDB.Update(con);

            myUsers = new AdminUsers("", con);
            UsersGridView.DataSource = myUsers.UsersDataTable.DefaultView;
            UsersGridView.DataBind();

            ujUserInDB = false;
            UserInDBMutato = -1;
            ujUsers = false;
            UsersMutato = "-1";
            UsersReszletesPanel.Visible = false;
            GridPanel.Visible = true;
            save_session();
            // After the page renders, the script posts back GridUpdatePanel with the argument
            // "PBArg", which makes the browser request a refresh of that panel.
            sb = new System.Text.StringBuilder();
            sb.Append("<script language='JavaScript' type='text/javascript'>\n");
            sb.Append("<!--\n");
            sb.Append(ClientScript.GetPostBackEventReference(GridUpdatePanel, "PBArg") + ";\n");
            sb.Append("// -->\n");
            sb.Append("</script>\n");
            RegisterStartupScript("AutoPostBackScript", sb.ToString());
        }

        /// <summary>
        /// Each click flips ChPass and sets the old and new password fields, their Required flags
        /// and the reset button to the new value.
        /// </summary>
        protected void ChangePassButton_Click(object sender, EventArgs e) {
            ChPass = !ChPass;
            OldPasswordTextBoxLabel.Visible = OldPasswordTextBoxLabel.Required = PasswordTextBoxLabel.Visible = Password2TextBoxLabel.Visible =
                    ResetPasswdButton.Visible = OldPasswordTextBoxLabel.Required = PasswordTextBoxLabel.Required = Password2TextBoxLabel.Required = ChPass;
        }

        /// <summary>
        /// Prepares the detail panel for a new user. The password and email fields become visible
        /// and required, the change button is hidden, and the lock box is cleared and disabled.
        /// </summary>
        private void NewUsersButton_Click(Object sender, EventArgs e) {
            ChangePassButton.Visible = false;
            OldPasswordTextBoxLabel.Visible=OldPasswordTextBoxLabel.Required = false;
            PasswordTextBoxLabel.Visible= Password2TextBoxLabel.Visible = 
                    EmailTextBoxLabel.Visible=ResetPasswdButton.Visible = 
                    PasswordTextBoxLabel.Required = Password2TextBoxLabel.Required=EmailTextBoxLabel.Required = true;
            IsLockedOutCheckBoxDB.Checked = IsLockedOutCheckBoxDB.Enabled =
                    false;
            // The row comes from NewRow and is never added to UsersDataTable; it only feeds
            // fill_cont, and the real user is created by Membership.CreateUser in OnSave.
            DataRow ujsor = myUsers.UsersDataTable.NewRow();
            SqlCommand kom = con.CreateCommand();
            kom.CommandText = "SELECT NEWID()";
            if (con.State != ConnectionState.Open) {
                con.Open();
            }

            // The server-generated GUID text becomes UsersMutato, which is no longer "-1", so
            // Page_Load keeps the detail panel open. It is also the temporary UserId used for role
            // and database rows until OnSave replaces it.
            UsersMutato = kom.ExecuteScalar().ToString();
            con.Close();
            // ApplicationId is looked up in aspnet_Applications by a LIKE pattern on the
            // application name.
            ujsor["ApplicationId"] = DataBaseFuncClass.RetriveOneCell("SELECT ApplicationId FROM aspnet_Applications WHERE [ApplicationName] LIKE 'synoro%'", "ApplicationId", con);
            ujsor["UserId"] = UsersMutato;
            ujsor["UserName"] = "";
            ujsor["LoweredUserName"] = "";
            ujsor["IsLockedOut"] = false;
            fill_cont(ujsor);
            ujUsers = true;

            UsersReszletesPanel.Visible = true;
            GridPanel.Visible = false;
            // Both tables are loaded with an empty-string key, and the new user's picks are added
            // to them in memory.
            myUSerInRoles = new UsersInRoles("", con);
            RolesGridView.DataSource = myUSerInRoles.RolesDataTable.DefaultView;
            RolesGridView.DataBind();

            myUserInDB = new UsersInDataBases("", con);
            DataBasesGridView.DataSource = myUserInDB.DataBasesDataTable.DefaultView;
            DataBasesGridView.DataBind();
            save_session();
        }
        /// <summary>
        /// Opens the selected user for editing. Password mode is reset and all password and email
        /// fields are hidden and made optional before the user's data is loaded.
        /// </summary>
        private void UsersGridView_SelectedIndexChanged(Object sender, EventArgs e) {
            ChPass = false;
            ChangePassButton.Visible = true;
            OldPasswordTextBoxLabel.Visible = OldPasswordTextBoxLabel.Required = 
                    PasswordTextBoxLabel.Visible =Password2TextBoxLabel.Visible = 
                    EmailTextBoxLabel.Visible=ResetPasswdButton.Visible = 
                    OldPasswordTextBoxLabel.Required=false;
            PasswordTextBoxLabel.Required = Password2TextBoxLabel.Required = 
                    EmailTextBoxLabel.Required = false;
            UsersMutato = UsersGridView.SelectedDataKey.Value.ToString();
            int drindex = myUsers.Find(UsersMutato);
            // A key missing from myUsers leaves the page as it was and saves no state.
            if (drindex > -1) {

                fill_cont(myUsers.UsersDataTable.Rows[drindex]);
                myUSerInRoles = new UsersInRoles(UsersMutato, con);
                RolesGridView.DataSource = myUSerInRoles.RolesDataTable.DefaultView;
                RolesGridView.DataBind();

                myUserInDB = new UsersInDataBases(UsersMutato, con);
                DataBasesGridView.DataSource = myUserInDB.DataBasesDataTable.DefaultView;
                DataBasesGridView.DataBind();

                ujUsers = false;
                UsersReszletesPanel.Visible = true;
                GridPanel.Visible = false;
                save_session();

            }
        }
        /// <summary>
        /// Copies the controls back into the row; LoweredUserName is derived from the name, so
        /// "Admin" becomes "admin".
        /// </summary>
        private void save_users(DataRow UsersRow) {
            UsersRow["ApplicationId"] = ApplicationIdTextBoxLabel.Text;
            UsersRow["UserId"] = UserIdTextBoxLabel.Text;
            UsersRow["UserName"] = UserNameTextBoxLabel.Text;
            UsersRow["LoweredUserName"] = UserNameTextBoxLabel.Text.ToLower();
            UsersRow["IsLockedOut"] = IsLockedOutCheckBoxDB.Checked;
        }
        /// <summary>
        /// The IsLockedOut column must hold a bool, because the cast fails on DBNull.
        /// </summary>
        private void fill_cont(DataRow UsersRow) {
            IsLockedOutCheckBoxDB.Checked = (bool)UsersRow["IsLockedOut"];
            ApplicationIdTextBoxLabel.Text = UsersRow["ApplicationId"].ToString();
            UserIdTextBoxLabel.Text = UsersRow["UserId"].ToString();
            UserNameTextBoxLabel.Text = UsersRow["UserName"].ToString();
        }

        /// <summary>
        /// Selecting a grid row removes it. The selected key is a UsersInDataBasesID, and the first
        /// matching row not already deleted is marked Deleted. The default view hides deleted rows,
        /// and the database sees the change only when OnSave calls Update.
        /// </summary>
        private void DataBasesGridView_SelectedIndexChanged(Object sender, EventArgs e) {
            int TorlendoIndex = Convert.ToInt32(DataBasesGridView.SelectedDataKey.Value);
            foreach (DataRow dr in myUserInDB.DataBasesDataTable.Rows)
            {
                // Deleted rows are skipped because reading their current values throws.
                if (dr.RowState != DataRowState.Deleted && Convert.ToInt32(dr["UsersInDataBasesID"]) == TorlendoIndex)
                {
                    dr.Delete();
                    break;
                }
            }

            DataBasesGridView.DataSource = myUserInDB.DataBasesDataTable.DefaultView;
            DataBasesGridView.DataBind();
        }
        /// <summary>
        /// Clears the popup inputs and sets UserInDBMutato to 0, so the popup survives the
        /// postbacks made while it is in use.
        /// </summary>
        protected void NewDataBaseButton_Click(Object sender, EventArgs e) {
            DatabasesPopupWindow.IDErtek.Text = "";
            DatabasesPopupWindow.NameErtek.Text = "";
            ujUserInDB = true;
            UserInDBMutato = 0;

            DatabasesPopup.Show();
        }
        private void DatabasesCancelButton_Click(Object sender, EventArgs e) {
            DatabasesPopupWindow.IDErtek.Text = "";
            DatabasesPopupWindow.NameErtek.Text = "";
            ujUserInDB = false;
            UserInDBMutato = -1;
            DatabasesPopup.Hide();
        }
        /// <summary>
        /// Validates the "DatabaseAdatok" group. An empty ID text keeps the popup open with nothing
        /// added.
        /// </summary>
        private void DatabasesSaveButton_Click(Object sender, EventArgs e) {
            Page.Validate("DatabaseAdatok");
            if (!Page.IsValid) { return; }

            if (DatabasesPopupWindow.IDErtek.Text.Length > 0) {
                DataRow ujsor = myUserInDB.DataBasesDataTable.NewRow();
                ujsor["UsersInDataBasesID"] = (new Fuggvenyek()).Find_Next_Free_Index(myUserInDB.DataBasesDataTable, "UsersInDataBasesID");
                // For a user not yet saved this is the temporary NEWID value, which OnSave
                // overwrites with the Membership key.
                ujsor["UserId"] = UserIdTextBoxLabel.Text;
                ujsor["DataBaseID"] = DatabasesPopupWindow.IDErtek.Text;
                ujsor["Catalog"] = DatabasesPopupWindow.NameErtek.Text;
                myUserInDB.DataBasesDataTable.Rows.Add(ujsor);

                DataBasesGridView.DataSource = myUserInDB.DataBasesDataTable.DefaultView;
                DataBasesGridView.DataBind();

                DatabasesPopupWindow.IDErtek.Text = "";
                DatabasesPopupWindow.NameErtek.Text = "";
                ujUserInDB = false;
                UserInDBMutato = -1;
                DatabasesPopup.Hide();
            }
        }

        /// <summary>
        /// Loads every role sorted by name into the picker grid before showing the popup.
        /// </summary>
        protected void NewRoleButton_Click(Object sender, EventArgs e) {
            RolesDataTable = DataBaseFuncClass.RetriveWholeTable("SELECT RoleID,RoleName FROM aspnet_Roles ORDER BY RoleName", con);
            RolesReszlGridView.DataSource = RolesDataTable.DefaultView;
            RolesReszlGridView.DataBind();
            ujUserInRoles = true;
            save_session();
            RolesPopup.Show();
        }
        private void RolesCancelButton_Click(Object sender, EventArgs e) {

            ujUserInRoles = false;
            save_session();
            RolesPopup.Hide();
        }

        /// <summary>
        /// Picking a role appends a row for the open user. Cell 2 is read as RoleId and cell 1 as
        /// RoleName, so this depends on the picker grid's column order. No check is made for a role
        /// already in the list, so picking it again adds a second row.
        /// </summary>
        private void RolesReszlGridView_SelectedIndexChanged(Object sender, EventArgs e) {
            String SelRoleId = RolesReszlGridView.SelectedRow.Cells[2].Text;

            DataRow ujsor = myUSerInRoles.RolesDataTable.NewRow();
            ujsor["UserId"] = UserIdTextBoxLabel.Text;
            ujsor["RoleId"] = SelRoleId;
            ujsor["RoleName"] = RolesReszlGridView.SelectedRow.Cells[1].Text;
            myUSerInRoles.RolesDataTable.Rows.Add(ujsor);

            RolesGridView.DataSource = myUSerInRoles.RolesDataTable.DefaultView;
            RolesGridView.DataBind();
            ujUserInRoles = false;
            save_session();
            RolesPopup.Hide();
        }

        /// <summary>
        /// Removal matches on the RoleName text from cell 1 and marks only the first matching row
        /// that is not already deleted.
        /// </summary>
        private void RolesGridView_SelectedIndexChanged(Object sender, EventArgs e) {
            String TorlendoRole = RolesGridView.SelectedRow.Cells[1].Text;
            foreach (DataRow dr in myUSerInRoles.RolesDataTable.Rows)
            {
                if (dr.RowState != DataRowState.Deleted && dr["RoleName"].ToString() == TorlendoRole)
                {
                    dr.Delete();
                    break;
                }
            }
            RolesGridView.DataSource = myUSerInRoles.RolesDataTable.DefaultView;
            RolesGridView.DataBind();
        }

        /// <summary>
        /// The generated password is placed in the old-password field so it can serve as the
        /// current password for a following ChangePassword. An unknown user name does nothing.
        /// </summary>
        protected void ResetPasswdButton_Click(object sender, EventArgs e)
        {
            MembershipUser Mu = Membership.GetUser(UserNameTextBoxLabel.Text);
            if (Mu != null) {
                OldPasswordTextBoxLabel.Text = Mu.ResetPassword();
            }
        }
    }
}
