/*
 * Sets the master page's menu caption to the home-page title on every load.
 */
using System;
using System.Web.UI.HtmlControls;

namespace synoro
{
    public partial class _Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            MenuNameHolder.InnerText = "Főoldal";
        }
    }
}
