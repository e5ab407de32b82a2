/*
 * Signs a user in with the membership provider and, once the password checks out, reads from the
 * main database the first database catalog linked to that user, with its expiry date and encoded
 * module flags. These values become the Catalog, Lejart, AktivNode and AdminVagy cookies. The
 * session ID is cached under the user name as the provider stores it. The catalog is also put into
 * the forms-authentication ticket's user data before the redirect. Both early exits set a message
 * in FailureLabel and return before any cookie is added.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;

namespace synoro
{
    public partial class Login : System.Web.UI.Page
    {
        protected void LoginButton_Click(object sender, EventArgs e)
        {
            // The trimmed name is used for validation, the catalog lookup, the role check and the
            // ticket. The password is passed as typed, untrimmed.
            string userName = UserNameTextBox.Text.Trim();

            if (!Membership.ValidateUser(userName, PasswordTextBox.Text))
            {
                FailureLabel.Text = "Hibás felhasználónév vagy jelszó!";
                return;
            }

            // a felhasználó adatbázisa, lejárata és aktivált moduljai (BinData) a fő adatbázisból
            String catalog = null;
            String lejart = "0";
            String aktiv = "";

            SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["SynoroMain"].ConnectionString);
            SqlCommand cmd = con.CreateCommand();
            // Only the first row is read, so a user linked to several databases gets the catalog
            // that sorts first by name.
            cmd.CommandText = "SELECT AD.Catalog, AD.Lejar, AD.BinData FROM aspnet_DataBases AS AD"
                + " INNER JOIN aspnet_UsersInDataBases AS UD ON UD.DataBaseID = AD.DataBasesID"
                + " INNER JOIN aspnet_Users AS AU ON AU.UserId = UD.UserId"
                + " WHERE AU.LoweredUserName = @UserName ORDER BY AD.Catalog";
            // The name is lowered to match LoweredUserName, so the lookup does not depend on the
            // letter case the user typed.
            cmd.Parameters.Add("@UserName", SqlDbType.NVarChar, 256).Value = userName.ToLower();
            con.Open();
            using (SqlDataReader rdr = cmd.ExecuteReader())
            {
                if (rdr.Read())
                {
                    catalog = rdr["Catalog"].ToString();
                    // Lejart becomes "1" only when Lejar is strictly before today. An expiry of
                    // today still counts as valid, and a NULL expiry never expires.
                    if (rdr["Lejar"] != DBNull.Value && DateTime.Compare((DateTime)rdr["Lejar"], DateTime.Today) < 0)
                    {
                        lejart = "1";
                    }
                    if (rdr["BinData"] != DBNull.Value)
                    {
                        try
                        {
                            // Any exception while decoding leaves aktiv empty, which turns every
                            // AktivNode flag below into "0" instead of failing the login.
                            aktiv = new Account.titkoska().dekodol((byte[])rdr["BinData"]);
                        }
                        catch (Exception)
                        {
                            aktiv = "";
                        }
                    }
                }
            }
            con.Close();

            // Reached when no row was joined or the Catalog column was empty. The user passed
            // validation but gets no cookies and no ticket.
            if (String.IsNullOrEmpty(catalog))
            {
                FailureLabel.Text = "A felhasználóhoz nincs adatbázis rendelve!";
                return;
            }

            // Node1..Node7: a modulok szerkeszthetősége ("1": aktivált)
            HttpCookie aktivNode = new HttpCookie("AktivNode");
            string[] modulok = (aktiv ?? "").Split(',');
            for (int i = 1; i < 8; ++i)
            {
                // Module i reads the i-th comma-separated item, and missing items count as
                // inactive. For example, aktiv "1, 0,1" gives Node1=1, Node2=0, Node3=1, and Node4
                // to Node7=0.
                aktivNode.Values["Node" + i] = (modulok.Length >= i && modulok[i - 1].Trim() == "1") ? "1" : "0";
            }

            Response.Cookies.Add(new HttpCookie("Catalog", catalog));
            Response.Cookies.Add(new HttpCookie("Lejart", lejart));
            Response.Cookies.Add(aktivNode);
            // Holds "True" or "False", from bool.ToString of the Admin role check.
            Response.Cookies.Add(new HttpCookie("AdminVagy", Roles.IsUserInRole(userName, "Admin").ToString()));

            // egy felhasználó egy munkamenetben: a Site.Master kilépteti a korábbi munkamenetét
            HttpContext.Current.Cache.Insert(Membership.GetUser(userName).UserName, Session.SessionID);

            // az adatbázis a jegyben is: a Global.asax ezt teszi minden kérés Catalog sütijébe
            HttpCookie authCookie = FormsAuthentication.GetAuthCookie(userName, false);
            // The ticket from GetAuthCookie is decrypted only to copy its fields. The re-encrypted
            // ticket differs from it only by carrying the catalog as user data.
            FormsAuthenticationTicket ticket = FormsAuthentication.Decrypt(authCookie.Value);
            authCookie.Value = FormsAuthentication.Encrypt(new FormsAuthenticationTicket(ticket.Version, ticket.Name, ticket.IssueDate, ticket.Expiration, ticket.IsPersistent, catalog, ticket.CookiePath));
            Response.Cookies.Add(authCookie);
            // Goes to the ReturnUrl in the query string when one is present, otherwise to the
            // configured default page.
            Response.Redirect(FormsAuthentication.GetRedirectUrl(userName, false));
        }
    }
}
