/*
 * Walks a control tree recursively and switches every AjaxControlToolkit ValidatorCalloutExtender
 * in it on or off, so a page can show or hide all validation callouts with one call.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace synoro.Pages.UserControls
{
    public class ErrorMsgController : System.Web.UI.UserControl
    {

        public void Set_Show_Errors(Control miben, bool seb)
        {
            foreach (Control kontrol in miben.Controls)
            {
                if (kontrol is AjaxControlToolkit.ValidatorCalloutExtender)
                {
                    (kontrol as AjaxControlToolkit.ValidatorCalloutExtender).Enabled = seb;
                }
                // Recursion descends into any child that has children, reaching callouts nested in
                // panels or user controls; miben itself is not checked.
                if (kontrol.Controls.Count > 0)
                {
                    Set_Show_Errors(kontrol, seb);
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
