/*
 * Code-behind for the lockout page; its load handler is empty, so the page shows only its markup.
 */
using System;
using System.Web.UI;

namespace synoro.Account
{
    public class Lockout : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
