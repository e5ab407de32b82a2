// Stand-in for FreeTextBoxControls.FreeTextBox (FreeTextBox package, not served by any registry): a multi-line text
// box instead of the rich-text editor. The toolbar settings the code sets are kept but change nothing.
using System.Drawing;
using System.Web.UI.WebControls;

namespace FreeTextBoxControls
{
    public class FreeTextBox : TextBox
    {
        public FreeTextBox()
        {
            TextMode = TextBoxMode.MultiLine;
        }

        public string ToolbarLayout
        {
            get { return (string)ViewState["ToolbarLayout"] ?? ""; }
            set { ViewState["ToolbarLayout"] = value; }
        }

        public Color ToolbarBackColor
        {
            get { return (Color?)ViewState["ToolbarBackColor"] ?? Color.Empty; }
            set { ViewState["ToolbarBackColor"] = value; }
        }

        public string DesignModeBodyTagCssClass
        {
            get { return (string)ViewState["DesignModeBodyTagCssClass"] ?? ""; }
            set { ViewState["DesignModeBodyTagCssClass"] = value; }
        }
    }
}
