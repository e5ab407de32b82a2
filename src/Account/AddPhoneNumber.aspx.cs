/*
 * Starts phone-number verification for the signed-in user. The click handler asks the Identity
 * user manager for a change-phone token tied to the user id and the typed number. It texts that
 * token through the manager's SMS service when one is configured. It then sends the browser to the
 * verification page with the number in the query string.
 */
using System;
using System.Web;
using System.Web.UI;
using Microsoft.Owin.Security;
using Owin;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.AspNet.Identity;
using System.Web.UI.WebControls;
using synoro.Models;

namespace synoro.Account
{
    public class AddPhoneNumber : System.Web.UI.Page
    {
        protected Literal ErrorMessage;
        protected TextBox PhoneNumber;

        /// <summary>
        /// The SMS step is skipped when SmsService is null, but the redirect still runs. The token
        /// is created either way.
        /// </summary>
        protected void PhoneNumber_Click(object sender, EventArgs e)
        {
            var manager = Context.GetOwinContext().GetUserManager<ApplicationUserManager>();
            var code = manager.GenerateChangePhoneNumberToken(User.Identity.GetUserId(), PhoneNumber.Text);
            if (manager.SmsService != null)
            {
                var message = new IdentityMessage
                {
                    Destination = PhoneNumber.Text,
                    Body = "Your security code is " + code
                };
                manager.SmsService.Send(message);
            }
            // UrlEncode keeps the number intact in the query string. For example, "+36 1" becomes
            // "%2b36+1". Response.Redirect(string) also ends the current response.
            Response.Redirect("/Account/VerifyPhoneNumber?PhoneNumber=" + HttpUtility.UrlEncode(PhoneNumber.Text));
        }
    }
}
