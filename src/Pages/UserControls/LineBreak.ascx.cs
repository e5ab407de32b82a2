/*
 * Renders a line break followed by a full-width empty table row whose height in pixels is Height.
 * The height defaults to 1 and must be set before Page_Load builds the markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace synoro.Pages.UserControls
{
    public partial class LineBreak : System.Web.UI.UserControl
    {
        int pHeight = 1;
        public int Height
        {
            get
            {
                return pHeight;
            }
            set
            {
                pHeight = value;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {

            LiteralLineBreak.Text = String.Format("<br/>" +
                "<table border='0' cellpadding='0' cellspacing='0' width='100%'>" +
                "<tr style='height:{0}px;'><td></td></tr></table>", pHeight);
        }
    }
}
