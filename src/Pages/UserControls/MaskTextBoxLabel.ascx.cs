/*
 * Wraps a label and a text box in a div and exposes them as one form field, forwarding most
 * properties to the inner text box, the label, and the extenders and validators attached to them.
 * Visibility is kept in the div's inline style rather than the server-side Visible flag, so the
 * markup is still sent to the browser when the field is hidden. Visible, VisibleRequired and
 * Required feed each other: hiding a field turns off its required validator. Setting Required also
 * switches off the error callout, which Set_Show_Errors turns back on. The preset setters
 * MobilePhoneNum, PhoneNum and TajSzam each install a mask, an error message and a matching
 * regular expression in one step.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace synoro.Pages.UserControls
{
    public partial class MaskTextBoxLabel : ClsMyUserControls //System.Web.UI.UserControl
    {
        public override bool Visible
        {
            // Any occurrence of display:none in the div's inline style counts as hidden, whatever
            // else the style holds.
            get { return this.MTBLdiv.Style.Value.IndexOf("display:none") > -1 ? false : true; }
            set
            {
                if (value)
                {
                    // Both display markers are stripped before one is appended, so toggling many
                    // times leaves a single display entry instead of piling them up.
                    this.MTBLdiv.Style.Value = this.MTBLdiv.Style.Value.Replace("display:none;", "").Trim();
                    this.MTBLdiv.Style.Value = this.MTBLdiv.Style.Value.Replace("display:normal;", "").Trim();
                    this.MTBLdiv.Style.Value += " display:normal;";
                }
                else
                {
                    this.MTBLdiv.Style.Value = this.MTBLdiv.Style.Value.Replace("display:none;", "").Trim();
                    this.MTBLdiv.Style.Value = this.MTBLdiv.Style.Value.Replace("display:normal;", "").Trim();
                    this.MTBLdiv.Style.Value += " display:none;";
                    // A hidden field also drops its required check, so an invisible empty box
                    // cannot fail validation.
                    this.Required = false;
                }
            }
        }
        public bool VisibleRequired
        {
            get { return this.Visible; }
            set
            {
                // Setting false hides the field, and Visible already clears Required in that case,
                // so only true needs the extra step.
                this.Visible = value;
                if (value)
                {
                    this.Required = true;
                }
            }
        }

        public string Mask
        {
            get { return this.MEXMaskTextBoxLabel.Mask; }
            set
            {
                // A plain mask switches the regex validator off and its callout on. The preset
                // setters below turn the regex back on after calling this.
                this.MEXMaskTextBoxLabel.Mask = value;
                this.RegExValTBL.Enabled = false;
                this.VCEeTBL.Enabled = true;
            }
        }
        public bool EnableMask
        {
            get { return this.MEXMaskTextBoxLabel.Enabled; }
            set { this.MEXMaskTextBoxLabel.Enabled = value; }
        }

        public bool MobilePhoneNum
        {
            set
            {
                if (value)
                {
                    // The expression accepts either a full number such as (+36)30-123-4567 or the
                    // untouched placeholders (+36)__-___-____. An empty masked box therefore
                    // passes the regex, and only the required check can reject it.
                    this.Mask = "(+36)99-999-9999";
                    this.ErrorMessage = "Hibás telefonszám!";
                    this.EnableMask = true;
                    this.RegExValTBL.ValidationExpression =
                        @"\(\+36\)((\d{2}\-\d{3}\-\d{4})|([_]{2}\-[_]{3}\-[_]{4}))";
                    this.RegExValTBL.Enabled = this.VCEeTBL.Enabled = true;
                }
            }
        }

        public bool PhoneNum
        {
            set
            {
                if (value)
                {
                    this.Mask = "(+36)99-999-999";
                    this.ErrorMessage = "Hibás telefonszám!";

                    this.EnableMask = true;
                    // ErrorMessage only reaches the required validator, so the regex validator's
                    // message is set directly here.
                    RegExValTBL.ErrorMessage = "Hibás telefonszám!";
                    this.RegExValTBL.ValidationExpression =
                        @"\(\+36\)((\d{2}\-\d{3}\-\d{3})|([_]{2}\-[_]{3}\-[_]{3}))";
                    this.RegExValTBL.Enabled = this.VCEeTBL.Enabled = true;
                }
            }
        }
        public bool TajSzam
        {
            set
            {
                if (value)
                {
                    // There is no placeholder alternative here, so the regex only accepts nine
                    // digits in three groups, such as 123-456-789.
                    this.Mask = "999-999-999";
                    this.ErrorMessage = "Hibás TAJ szám!";

                    this.EnableMask = true;
                    this.RegExValTBL.ValidationExpression = @"\d{3}\-\d{3}\-\d{3}";
                    this.RegExValTBL.Enabled = this.VCEeTBL.Enabled = true;
                }
            }
        }

        private global::System.Web.UI.WebControls.AutoCompleteType AutoCompleteType
        {
            get { return this.MTBLTextBox.AutoCompleteType; }
            set { this.MTBLTextBox.AutoCompleteType = value; }
        }

        public bool Enabled
        {
            get { return this.MTBLTextBox.Enabled; }
            set { this.MTBLTextBox.Enabled = value; }
        }

        public bool AutoPostBack
        {
            get { return this.MTBLTextBox.AutoPostBack; }
            set { this.MTBLTextBox.AutoPostBack = value; }
        }

        public int MaxLength
        {
            get { return this.MTBLTextBox.MaxLength; }
            set { this.MTBLTextBox.MaxLength = value; }
        }

        public global::System.Web.UI.WebControls.TextBoxMode TextMode
        {
            get { return this.MTBLTextBox.TextMode; }
            set { this.MTBLTextBox.TextMode = value; }
        }

        public int Rows
        {
            get { return this.MTBLTextBox.Rows; }
            set { this.MTBLTextBox.Rows = value; }
        }

        private string _DataFormatString = "";
        /// <summary>
        /// Reading strips hyphens and spaces, so a masked (+36)30-123-4567 comes back as
        /// (+36)301234567. Writing passes the value through DataFormatString when one is set; e.g.
        /// Tel: {0} with 123 stores Tel: 123.
        /// </summary>
        public string Text
        {
            get { return this.MTBLTextBox.Text.Replace("-", "").Replace(" ", ""); }
            set
            {
                if (_DataFormatString.Length > 0)
                {
                    this.MTBLTextBox.Text = String.Format(_DataFormatString, value);
                }
                else { this.MTBLTextBox.Text = value; }
            }
        }

        public bool ProperName
        {
            set;
            get;
        }

        public AjaxControlToolkit.FilteredTextBoxExtender FilterExt
        {
            get { return this.FiltTBExtMTextBoxLabel; }
        }
        /// <summary>
        /// Assigning a filter type also enables the filter extender, so this setter alone is enough
        /// to start filtering keystrokes.
        /// </summary>
        public AjaxControlToolkit.FilterTypes FilterType
        {
            set
            {
                this.FiltTBExtMTextBoxLabel.FilterType = value;
                this.FiltTBExtMTextBoxLabel.Enabled = true;
            }
        }

        public string ValidChars
        {
            set
            {
                this.FiltTBExtMTextBoxLabel.ValidChars = value;
                this.FiltTBExtMTextBoxLabel.Enabled = true;
            }
        }

        public bool CsakSzam
        {
            set
            {
                // Only Enabled follows the value; the filter type is switched to Numbers even when
                // false is passed.
                this.FiltTBExtMTextBoxLabel.Enabled = value;
                this.FiltTBExtMTextBoxLabel.FilterType = AjaxControlToolkit.FilterTypes.Numbers;
            }
        }
        public bool CsakBetu
        {
            set
            {
                // Allows ASCII letters plus the accented characters given in ValidChars. This
                // replaces any earlier ValidChars, and a later ValidChars assignment would replace
                // this accented list in turn.
                this.FiltTBExtMTextBoxLabel.Enabled = value;
                this.FiltTBExtMTextBoxLabel.FilterType = AjaxControlToolkit.FilterTypes.Custom | AjaxControlToolkit.FilterTypes.LowercaseLetters | AjaxControlToolkit.FilterTypes.UppercaseLetters;
                this.FiltTBExtMTextBoxLabel.ValidChars = "öüóÖÜÓőúŐÚéáűÉÁŰíÍ";
            }
        }

        public string Label
        {
            get { return this.MTBLLabel.Text; }
            set { this.MTBLLabel.Text = value; }
        }

        public Unit Width
        {
            get { return this.MTBLTextBox.Width; }
            set
            {
                this.MTBLTextBox.Width = value;
                this.MTBLLabel.Width = value;
            }
        }
        public string ToolTip
        {
            set { this.MTBLLabel.ToolTip = this.MTBLTextBox.ToolTip = value; }
        }
        public bool ReadOnly
        {
            get { return this.MTBLTextBox.ReadOnly; }
            set
            {
                // Read-only boxes are greyed out. Turning read-only off sets the background to
                // white, not back to any colour set in the markup.
                this.MTBLTextBox.BackColor = value ? System.Drawing.Color.LightGray : System.Drawing.Color.White;
                this.MTBLTextBox.ReadOnly = value;
            }
        }

        public bool Bold
        {
            set
            {
                this.MTBLLabel.Font.Bold = value;
            }
        }
        public bool Password
        {
            // False always means SingleLine, which replaces a MultiLine mode set through TextMode,
            // so set TextMode after Password when both are used.
            set { this.MTBLTextBox.TextMode = value ? TextBoxMode.Password : TextBoxMode.SingleLine	; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        public string ValidationGroup
        {
            get { return this.MTBLTextBox.ValidationGroup; }
            set
            {
                // Both validators get the box's group so that they fire when that group is
                // validated.
                this.MTBLTextBox.ValidationGroup =
                                this.RFVMTextBox.ValidationGroup = value;
                this.RegExValTBL.ValidationGroup = value;
            }
        }

        public string ErrorMessage
        {
            set
            {
                this.RFVMTextBox.ErrorMessage = value;
            }
        }

        public bool Required
        {
            get { return this.RFVMTextBox.Enabled; }
            set
            {
                // Changing Required always turns the error callout off; call Set_Show_Errors(true)
                // afterwards to show callouts. Required fields get a red label and others a black
                // one.
                this.RFVMTextBox.Enabled = value;
                this.VCEMTextBox.Enabled = false;
                if (value)
                {
                    this.MTBLLabel.ForeColor = System.Drawing.ColorTranslator.FromHtml("#cc0808");
                }
                else { this.MTBLLabel.ForeColor = System.Drawing.Color.Black; }
            }
        }

        public void Set_Show_Errors(bool seb)
        {
            this.VCEMTextBox.Enabled = seb;
        }

        public string DataFormatString
        {
            get { return this._DataFormatString; }
            set { this._DataFormatString = value; }
        }

        public string CssClass
        {
            set { this.MTBLTextBox.CssClass = value; }
        }

        public Label GetLabel { get { return this.MTBLLabel; } }
        public TextBox GetTextBox { get { return this.MTBLTextBox; } }

        public bool FirstUpper
        {
            set
            {
                if (value)
                {                    
                    // Emits a client script that runs on change: it upper-cases the first letter
                    // of each whitespace-separated word and every character after a hyphen, e.g.
                    // john smith-brown becomes John Smith-Brown. The element id is built as
                    // MainContent_ plus the box's ClientID. Setting false clears the script.
                    FirstUpperLiteralM.Text = "<script type='text/javascript'>document.getElementById('MainContent_" + MTBLTextBox.ClientID + 
                        "').onchange = function () {var str = document.getElementById('MainContent_" + MTBLTextBox.ClientID + "').value;" +
                        "str = str.replace(/(?:^|\\s)\\S/g, function (a) { return a.toUpperCase(); });var str2 = ''; var e = '';" +
                        "for (i = 0; i < str.length; ++i) {if (e == '-') str2 = str2 + str.charAt(i).toUpperCase();else str2 = str2 + str.charAt(i);" +
                        "e = str.charAt(i);} document.getElementById('MainContent_" + MTBLTextBox.ClientID + "').value = str2;} </script>";
                }
                else { FirstUpperLiteralM.Text = ""; }
            }
        }
    }
}
