/*
 * Confirms a phone number for the signed-in user. The number arrives in the query string and is
 * carried in a hidden field across the postback. The code button passes that number and the
 * trimmed code to the Identity user manager, which shows either a success message or an error
 * message.
 */
using System;
using System.Web.UI.WebControls;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.Owin;
using synoro.Models;

namespace synoro.Account
{
    // Ide küldi az Account/AddPhoneNumber a felhasználót a telefonszámmal, amelyre a kódot elküldte.
    public class VerifyPhoneNumber : System.Web.UI.Page
    {
        protected Literal ErrorMessage;
        protected Literal SuccessMessage;
        protected HiddenField PhoneNumber;
        protected TextBox Code;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Copied only on the first request; postbacks keep whatever value the hidden field
            // carries.
            if (!IsPostBack) PhoneNumber.Value = Request.QueryString["PhoneNumber"];
        }

        protected void Code_Click(object sender, EventArgs e)
        {
            if (!IsValid) return;
            var manager = Context.GetOwinContext().GetUserManager<ApplicationUserManager>();
            var result = manager.ChangePhoneNumber(User.Identity.GetUserId(), PhoneNumber.Value, Code.Text.Trim());
            if (result.Succeeded) SuccessMessage.Text = "A telefonszám (" + PhoneNumber.Value + ") megerősítve.";
            else ErrorMessage.Text = "Hibás kód.";
        }
    }
}
