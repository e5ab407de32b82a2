/*
 * Combines a caption and a text box with a required-field validator and its callout, a
 * character-filter extender, an HTML editor extender and a literal that can carry client script.
 * Visibility and the read-only background are both kept as rules in the wrapper div's inline
 * style, added and removed by exact string replacement. Setting a filter switches the filter
 * extender on as a side effect. FirstUpper emits a script that recases the text in the browser
 * whenever it changes. As in the other field controls, Required resets the callout, so
 * Set_Show_Errors goes after it.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace synoro.Pages.UserControls
{
    public class HtmlTextBoxLabel : ClsMyUserControls
    {
        protected System.Web.UI.WebControls.Label TBLLabel;
        protected System.Web.UI.HtmlControls.HtmlGenericControl htmlTBdiv;
        protected System.Web.UI.WebControls.TextBox TBLTextBox;
        protected System.Web.UI.WebControls.RequiredFieldValidator RFVTextBox;
        protected AjaxControlToolkit.ValidatorCalloutExtender VCETextBox;
        protected AjaxControlToolkit.FilteredTextBoxExtender FiltTBExtTextBoxLabel;
        protected System.Web.UI.WebControls.Literal FirstUpperLiteral;
        protected AjaxControlToolkit.HtmlEditorExtender TBLHTEE;

        #region ez kell
        /// <summary>
        /// Hides through the div's inline style only and never through base.Visible, so the box and
        /// its validators still render; hiding also clears Required.
        /// </summary>
        public override bool Visible
        {
            set
            {
                // Both display markers are stripped before one is appended, so repeated calls
                // leave exactly one display rule.
                if (value)
                {
                    htmlTBdiv.Style.Value = htmlTBdiv.Style.Value.Replace("display:none;", "").Trim();
                    htmlTBdiv.Style.Value = htmlTBdiv.Style.Value.Replace("display:normal;", "").Trim();
                    htmlTBdiv.Style.Value = htmlTBdiv.Style.Value + " display:normal;";
                }
                else
                {
                    htmlTBdiv.Style.Value = htmlTBdiv.Style.Value.Replace("display:none;", "").Trim();
                    htmlTBdiv.Style.Value = htmlTBdiv.Style.Value.Replace("display:normal;", "").Trim();
                    htmlTBdiv.Style.Value = htmlTBdiv.Style.Value + " display:none;";
                    this.Required = false;

                }
            }
            get
            {
                return (htmlTBdiv.Style.Value.IndexOf("display:none") > -1) ? false : true;
            }

        }

        /// <summary>
        /// Showing forces Required on; hiding clears it through Visible.
        /// </summary>
        public bool VisibleRequired
        {
            get
            {
                return Visible;
            }

            set
            {
                Visible = value;
                if (value == true) Required = true;

            }

        }
        /// <summary>
        /// Switches the text box and the HTML editor extender together, and edits the same
        /// background rules as ReadOnly, so whichever of the two is set later decides the
        /// background.
        /// </summary>
        public bool Enabled
        {
            set
            {
                TBLTextBox.Enabled = value;
                TBLHTEE.Enabled = value;
                if (value)
                {
                    htmlTBdiv.Style.Value = htmlTBdiv.Style.Value.Replace(" background-color: white;", "").Trim();
                    htmlTBdiv.Style.Value = htmlTBdiv.Style.Value + " background-color: LightGray;";
                }
                else
                {
                    htmlTBdiv.Style.Value = htmlTBdiv.Style.Value.Replace(" background-color: LightGray;", "").Trim();
                    htmlTBdiv.Style.Value = htmlTBdiv.Style.Value + " background-color: white;";

                }
            }
            get
            {
                return TBLTextBox.Enabled;
            }
        }
        public bool AutoPostBack
        {
            get
            {
                return TBLTextBox.AutoPostBack;
            }
            set
            {
                TBLTextBox.AutoPostBack = value;
            }

        }
        public int MaxLength
        {
            get
            {
                return TBLTextBox.MaxLength;

            }
            set
            {
                TBLTextBox.MaxLength = value;

            }
        }
        public TextBoxMode TextMode
        {
            get
            {
                return TBLTextBox.TextMode;

            }
            set
            {
                TBLTextBox.TextMode = value;

            }
        }
        public int Rows
        {
            get
            {
                return TBLTextBox.Rows;

            }
            set
            {
                TBLTextBox.Rows = value;

            }
        }
        public string Text
        {
            get
            {
                return TBLTextBox.Text;
            }
            set
            {
                TBLTextBox.Text = value;
            }
        }
        public bool ProperName
        {
            get;
            set;
        }
        private string _DataFormatString = "";

        public AjaxControlToolkit.FilteredTextBoxExtender FilterExt
        {
            get
            {
                return FiltTBExtTextBoxLabel;
            }
        }
        /// <summary>
        /// Setting a filter type also enables the extender, so the filter applies from then on even
        /// if it was off.
        /// </summary>
        public AjaxControlToolkit.FilterTypes FilterType
        {
            set
            {
                FiltTBExtTextBoxLabel.FilterType = value;
                FiltTBExtTextBoxLabel.Enabled = true;
            }
        }

        /// <summary>
        /// Has the same side effect: assigning valid characters enables the filter.
        /// </summary>
        public string ValidChars
        {
            set
            {
                FiltTBExtTextBoxLabel.ValidChars = value;
                FiltTBExtTextBoxLabel.Enabled = true;
            }
        }
        /// <summary>
        /// Both true and false set FilterType to Numbers; only the extender's Enabled follows the
        /// value.
        /// </summary>
        public bool CsakSzam
        {
            set
            {
                FiltTBExtTextBoxLabel.Enabled = value;
                FiltTBExtTextBoxLabel.FilterType = AjaxControlToolkit.FilterTypes.Numbers;
            }
        }
        /// <summary>
        /// Allows upper- and lower-case letters plus the Custom set, which the toolkit takes from
        /// ValidChars. The setter overwrites ValidChars with a fixed list of accented letters and a
        /// space. As with CsakSzam, false disables the filter but still rewrites its type and
        /// characters.
        /// </summary>
        public bool CsakBetu
        {
            set
            {
                FiltTBExtTextBoxLabel.Enabled = value;
                FiltTBExtTextBoxLabel.FilterType = AjaxControlToolkit.FilterTypes.LowercaseLetters | AjaxControlToolkit.FilterTypes.UppercaseLetters | AjaxControlToolkit.FilterTypes.Custom;
                FiltTBExtTextBoxLabel.ValidChars = "öüóÖÜÓőúŐÚéáűÉÁŰíÍ ";
            }
        }
        public string Label
        {
            set { TBLLabel.Text = value; }
            get { return TBLLabel.Text; }
        }

        /// <summary>
        /// Sets the same width on the box and the caption; the getter reports the box's width.
        /// </summary>
        public Unit Width
        {
            set
            {
                TBLTextBox.Width = value;
                TBLLabel.Width = value;
            }
            get
            {
                return TBLTextBox.Width;
            }
        }
        /// <summary>
        /// Write-only; the label and the box always get the same tooltip.
        /// </summary>
        public string ToolTip
        {
            set
            {
                TBLLabel.ToolTip = TBLTextBox.ToolTip = value;
            }
        }
        /// <summary>
        /// Swaps the div's background rule between LightGray (read-only) and white, each time
        /// removing the other rule first, then sets the box's ReadOnly.
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                if (value)
                {
                    htmlTBdiv.Style.Value = htmlTBdiv.Style.Value.Replace(" background-color: white;", "").Trim();
                    htmlTBdiv.Style.Value = htmlTBdiv.Style.Value + " background-color: LightGray;";
                }
                else
                {
                    htmlTBdiv.Style.Value = htmlTBdiv.Style.Value.Replace(" background-color: LightGray;", "").Trim();
                    htmlTBdiv.Style.Value = htmlTBdiv.Style.Value + " background-color: white;";

                }
                TBLTextBox.ReadOnly = value;
            }
            get
            {
                return TBLTextBox.ReadOnly;
            }
        }
        public bool Bold
        {
            set { TBLLabel.Font.Bold = value; }
        }
        /// <summary>
        /// Write-only; false sets SingleLine, which replaces a MultiLine mode set through TextMode.
        /// </summary>
        public bool Password
        {
            set
            {
                TBLTextBox.TextMode = ((value) ? TextBoxMode.Password : TextBoxMode.SingleLine);
            }
        }

        /// <summary>
        /// The group is set on both the box and the required validator, so they validate together.
        /// </summary>
        public string ValidationGroup
        {
            get { return TBLTextBox.ValidationGroup; }
            set
            {
                TBLTextBox.ValidationGroup = value;
                RFVTextBox.ValidationGroup = value;

            }
        }
        public string ErrorMessage
        {
            set
            {
                RFVTextBox.ErrorMessage = value;
            }
        }
        /// <summary>
        /// The caption is red (#cc0808) when required and black otherwise, and the callout is
        /// switched off on every set.
        /// </summary>
        public bool Required
        {
            get
            {
                return RFVTextBox.Enabled;
            }
            set
            {
                RFVTextBox.Enabled = value;
                VCETextBox.Enabled = false;
                if (value) TBLLabel.ForeColor = ColorTranslator.FromHtml("#cc0808");
                else TBLLabel.ForeColor = Color.Black;

            }
        }
        /// <summary>
        /// Has effect only when called after Required, which resets the callout to off.
        /// </summary>
        public void Set_Show_Errors(bool seb)
        {
            VCETextBox.Enabled = seb;
        }
        public string DataFormatString
        {
            get
            {
                return _DataFormatString;
            }
            set
            {
                _DataFormatString = value;
            }
        }
        public string CssClass
        {

            set
            {
                TBLTextBox.CssClass = value;
            }
        }
        public Label GetLabel
        {
            get
            {
                return TBLLabel;
            }
        }
        public TextBox GetTextBox
        {
            get
            {
                return TBLTextBox;
            }
        }

        /// <summary>
        /// true writes a script into the literal. In the browser, on each change of the box, the
        /// script uppercases the first character and every character after whitespace, then every
        /// character after a hyphen; for example "ab-cd ef" becomes "Ab-Cd Ef". false empties the
        /// literal, so the script is gone from the next render.
        /// </summary>
        public bool FirstUpper
        {
            set
            {
                if (value)
                {
                    // The element is looked up as "MainContent_" followed by the server ClientID,
                    // so the script binds only when the rendered id has exactly that form. It
                    // replaces any onchange handler already on the element.
                    FirstUpperLiteral.Text = "<script type='text/javascript'>" +
                                             "document.getElementById('MainContent_" + TBLTextBox.ClientID + "').onchange = function () {" +
                                             "var str = document.getElementById('MainContent_" + TBLTextBox.ClientID + "').value;" +
                                             "str = str.replace(/(?:^|\\s)\\S/g, function (a) { return a.toUpperCase(); });" +
                                             "var str2 = ''; var e = '';" +
                                             "for (i = 0; i < str.length; ++i) {" +
                                             "if (e == '-') str2 = str2 + str.charAt(i).toUpperCase();" +
                                             "else str2 = str2 + str.charAt(i);" +
                                             "e = str.charAt(i);" +
                                             "} " +
                                             "document.getElementById('MainContent_" + TBLTextBox.ClientID + "').value = str2;" +
                                             "} " +
                                            "</script>";
                }
                else
                {
                    FirstUpperLiteral.Text = "";
                }

            }

        }
        /// <summary>
        /// Switches only the HTML editor extender; Enabled also writes it.
        /// </summary>
        public bool HtmlEnable
        {
            set
            {
                TBLHTEE.Enabled = value;
            }
        }
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
