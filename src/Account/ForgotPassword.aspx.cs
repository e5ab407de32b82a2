/*
 * Handles the forgot-password form. After page validation passes, it looks up the account by the
 * text typed into the Email box. It then either shows a failure message or swaps the form for the
 * DisplayEmail panel.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.EntityFramework;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin.Security;
using synoro.Models;

namespace synoro.Account
{
    public class ForgotPassword : System.Web.UI.Page
    {
        protected PlaceHolder loginForm;
        protected PlaceHolder ErrorMessage;
        protected Literal FailureText;
        protected TextBox Email;
        protected PlaceHolder DisplayEmail;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Nothing runs when page validators fail, so no lookup is made and no panel changes.
        /// </summary>
        protected void Forgot(object sender, EventArgs e)
        {
            if (IsValid)
            {
                // Validate the user's email address
                var manager = Context.GetOwinContext().GetUserManager<ApplicationUserManager>();
                // The typed email is used as the user name for the lookup.
                ApplicationUser user = manager.FindByName(Email.Text);
                // A missing user and an unconfirmed email give the same message.
                if (user == null || !manager.IsEmailConfirmed(user.Id))
                {
                    FailureText.Text = "The user either does not exist or is not confirmed.";
                    ErrorMessage.Visible = true;
                    return;
                }

                loginForm.Visible = false;
                DisplayEmail.Visible = true;
            }
        }
    }
}
