/*
 * User administration page built on the ASP.NET Membership and Roles providers. On the first load
 * it binds three grids: all users with their roles, all role names, and a role list with
 * checkboxes for a new user. The add button opens a client-side modal through a startup script.
 * Save_Click checks for a duplicate name first, then a duplicate email, and reopens the modal if
 * either is found. Otherwise it creates the user and adds them to each checked role.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace synoro.Admin
{
    public class Users : System.Web.UI.Page
    {
        protected Button UpdateUseresButton;
        protected GridView UsersGridView;
        protected GridView RolesGridView;
        protected System.Web.UI.HtmlControls.HtmlInputText userNameInput;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl userCheckAlert;
        protected System.Web.UI.HtmlControls.HtmlInputPassword passwordInputPassword;
        protected System.Web.UI.HtmlControls.HtmlInputPassword confirmInputPassword;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected CompareValidator CompareValidator1;
        protected System.Web.UI.HtmlControls.HtmlInputText emailInputEmail; // HtmlInputGenericControl (.NET 4.5) is missing from Mono's System.Web
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl emailCheckAlert;
        protected GridView NewUserRoles;

        /// <summary>
        /// The grids are bound only on the first request; on postbacks they keep their view state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                GetDataAllUsers();
                GetAllRoles();
                GetNewRoles();
            }
        }

        /// <summary>
        /// Every column is typed as string, so the DataTable converts assigned values to text.
        /// IsOnline therefore holds "True" or "False", which UsersGridView_RowDataBound later
        /// compares.
        /// </summary>
        void GetDataAllUsers()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("IsOnline", typeof(string));
            dt.Columns.Add("LastPasswordChangedDate", typeof(string));
            dt.Columns.Add("UserName", typeof(string));
            dt.Columns.Add("Email", typeof(string));
            dt.Columns.Add("CreationDate", typeof(string));
            dt.Columns.Add("LastLoginDate", typeof(string));
            dt.Columns.Add("LastActivityDate", typeof(string));
            dt.Columns.Add("Roles", typeof(string));
            MembershipUserCollection muc = Membership.GetAllUsers();
            foreach (MembershipUser user in muc)
            {
                string[] ur = Roles.GetRolesForUser(user.UserName);
                DataRow dr = dt.NewRow();
                dr["IsOnline"] = user.IsOnline;
                dr["LastPasswordChangedDate"] = user.LastPasswordChangedDate;
                dr["UserName"] = user.UserName;
                dr["Email"] = user.Email;
                dr["CreationDate"] = user.CreationDate;
                dr["LastLoginDate"] = user.LastLoginDate;
                dr["LastActivityDate"] = user.LastActivityDate;
                // A user with roles A and B shows "A,B"; a user with no roles gets an empty
                // string.
                dr["Roles"] = String.Join(",", ur);
                dt.Rows.Add(dr);
            }
            UsersGridView.DataSource = dt;
            UsersGridView.DataBind();
        }

        void GetAllRoles()
        {
            string[] rolenevek = Roles.GetAllRoles();
            RolesGridView.DataSource = rolenevek;
            RolesGridView.DataBind();
        }

        /// <summary>
        /// Wraps the role names in a one-column table. The grid's first cell holds the role name
        /// that Save_Click reads, and the chkRow checkbox it looks for is in the second cell.
        /// </summary>
        void GetNewRoles()
        {
            string[] rolenevek = Roles.GetAllRoles();
            DataTable dt = new DataTable();
            dt.Columns.Add("MyRoles", typeof(string));
            foreach (string item in rolenevek)
            {
                DataRow dr = dt.NewRow();
                dr["MyRoles"] = item;
                dt.Rows.Add(dr);
            }
            NewUserRoles.DataSource = dt;
            NewUserRoles.DataBind();
        }

        /// <summary>
        /// Checks the grid ID because the handler could be attached to more than one grid. The
        /// lowercase comparison matches the "True" text produced by the string conversion, which is
        /// then replaced with "Online" and a success row style.
        /// </summary>
        protected void UsersGridView_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow && ((GridView)sender).ID == "UsersGridView")
            {
                if (e.Row.Cells[0].Text.Trim().ToLower() == "true"){
                    e.Row.Cells[0].Text = "Online";
                    e.Row.CssClass = "success";
                }else{ e.Row.Cells[0].Text = "Offline";}
            }
        }

        protected void AddUser_Click(object sender, EventArgs e)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<script type='text/javascript'>");
            builder.Append("$('#compose-modal').modal('show');");
            builder.Append("</script>");

            // ScriptManager registration lets the modal open after a partial-page postback as well
            // as a full one.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "LaunchServerSide", builder.ToString(), false);
        }

        /// <summary>
        /// NewUserRoles is not rebound here, so its checkbox states stay as they were.
        /// </summary>
        protected void UpdateUsers_Click(object sender, EventArgs e)
        {
            GetDataAllUsers();
            GetAllRoles();
        }

        protected void Save_Click(object sender, EventArgs e)
        {
            // Invalid input reopens the modal in the else branch, so the user sees the validator
            // messages.
            if (this.Page.IsValid)
            {
                String userName = userNameInput.Value;
                String email = emailInputEmail.Value;

                // Both lookups run before either is checked. A name clash is reported even when
                // the email also clashes.
                MembershipUserCollection checkNameCollection = Membership.FindUsersByName(userName);
                MembershipUserCollection checkEmailCollection = Membership.FindUsersByEmail(email);
                if (checkNameCollection.Count != 0 ) {
                    userCheckAlert.Attributes.Remove("class");
                    userCheckAlert.Attributes.Add("class", "alert alert-danger");
                    // The static backdrop and keyboard: false keep the modal open until the user
                    // closes it.
                    string script = "$('#compose-modal').modal({ backdrop: 'static', keyboard: false, show: true });";
                    ClientScript.RegisterStartupScript(this.GetType(), "CallMyFunction", script, true);
                    return;
                }else if (checkEmailCollection.Count != 0){
                    emailCheckAlert.Attributes.Remove("class");
                    emailCheckAlert.Attributes.Add("class", "alert alert-danger");
                    string script = "$('#compose-modal').modal({ backdrop: 'static', keyboard: false, show: true });";
                    ClientScript.RegisterStartupScript(this.GetType(), "CallMyFunction", script, true);
                    return;
                }

                
                // Roles are assigned only after the user exists. The grids are not refreshed here;
                // the new user appears after UpdateUsers_Click.
                Membership.CreateUser(userName, passwordInputPassword.Value, email);
  
                foreach (GridViewRow item in NewUserRoles.Rows)
                {
                    if (item.RowType == DataControlRowType.DataRow)
                    {
                        // The role name is read from the bound cell text of the row, and the user
                        // is added to that role only when the row's chkRow box is checked.
                        string MyRole = item.Cells[0].Text;
                        if (((CheckBox)item.Cells[1].FindControl("chkRow")).Checked)
                        {
                            Roles.AddUserToRole(userName, MyRole);
                        }
                    }
                }

             }else{
                string script = "$('#compose-modal').modal({ backdrop: 'static', keyboard: false, show: true });";
                ClientScript.RegisterStartupScript(this.GetType(), "CallMyFunction", script, true);
            }
        }

    }
}
