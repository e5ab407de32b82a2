/*
 * Confirms a user's email address from a link. It reads the code and user id from the request and
 * passes both to the Identity user manager's ConfirmEmail. It then shows either the success panel
 * or the error panel.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.EntityFramework;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin.Security;
using synoro.Models;

namespace synoro.Account
{
    public class Confirm : Page
    {
        protected PlaceHolder successPanel;
        protected HyperLink login;
        protected PlaceHolder errorPanel;

        protected string StatusMessage
        {
            get;
            private set;
        }

        /// <summary>
        /// Both the code and the user id must be present. If either is missing, ConfirmEmail is
        /// never called and the page falls through to the error display.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {   
            String code = IdentityHelper.GetCodeFromRequest(Request);
            String userId = IdentityHelper.GetUserIdFromRequest(Request);
            if (code != null && userId !=null)
            { 
                var manager = Context.GetOwinContext().GetUserManager<ApplicationUserManager>();
                var result = manager.ConfirmEmail(userId, code);
                if (result.Succeeded)
                {
                    successPanel.Visible = true;
                    // The early return skips the lines below, so on success the error panel keeps
                    // whatever visibility the markup gave it.
                    return;
                }
            }
            successPanel.Visible = false;
            errorPanel.Visible = true;
        }
    }
}
