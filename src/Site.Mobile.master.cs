/*
 * Mobile master page with an empty Page_Load and no logic of its own.
 */
using System;
using System.Web.UI;

namespace synoro
{
    public partial class Site_Mobile : MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
