/*
 * A labelled rich-text editor control whose properties pass straight through to four child
 * controls: a label, a FreeTextBox editor, a required-field validator and a validator callout.
 * ReadOnly and Enabled both write the editor's ReadOnly flag and background colour, with opposite
 * meanings. Required switches the validator on or off and always turns the callout off, so
 * Set_Show_Errors must be called after Required for the callout to show. Update and Field are only
 * stored; nothing here reads them.
 */
using FreeTextBoxControls;
using System;
using System.Web.UI.WebControls;

namespace synoro.Pages.UserControls
{
    public partial class FreeTextBoxLabel : System.Web.UI.UserControl
    {
        #region PROPERTIES

        /// <summary>
        /// Plain backing field with no effect inside this control; its meaning lies with whatever
        /// code sets and reads Update.
        /// </summary>
        private bool _update = false;
        public bool Update
        {
            get
            {
                return _update;
            }
            set
            {
                _update = value;
            }
        }

        /// <summary>
        /// ReadOnly and Enabled control the same editor flag, so whichever setter runs last decides
        /// it. For example, ReadOnly = true gives a LightGray background, and Enabled then reads
        /// false.
        /// </summary>
        public bool ReadOnly
        {
            get {
                return FTBLFreeTextBox.ReadOnly;
            }
            set
            {
                FTBLFreeTextBox.BackColor = value ? System.Drawing.Color.LightGray : System.Drawing.Color.White;
                FTBLFreeTextBox.ReadOnly = value;
            }
        }

        public bool Enabled
        {
            get
            {
                return !FTBLFreeTextBox.ReadOnly;
            }
            // The inverse of ReadOnly's setter: true gives a White background and a writable
            // editor.
            set
            {
                FTBLFreeTextBox.BackColor = value ? System.Drawing.Color.White : System.Drawing.Color.LightGray;
                FTBLFreeTextBox.ReadOnly = !value;
            }
        }

        private string _Field;
        public string Field
        {
            get
            {
                return _Field;
            }
            set
            {
                _Field = value;
            }
        }

        public string Text
        {
            get
            {
                return FTBLFreeTextBox.Text;
            }
            set
            {
                FTBLFreeTextBox.Text = value;
            }
        }

        public string Label
        {
            get
            {
                return FTBLLabel.Text;
            }
            set
            {
                FTBLLabel.Text = value;
            }
        }

        public bool Bold
        {
            set
            {
                FTBLLabel.Font.Bold = value;
            }
        }

        public string ValidationGroup
        {
            get
            {
                return RFVTextBox.ValidationGroup;
            }
            set
            {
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

        public Boolean Required
        {
            get
            {
                return this.RFVTextBox.Enabled;
            }
            // The callout is disabled on every set, whether value is true or false. Required
            // fields get a red label so the user can see them; optional ones get a black label.
            set
            {
                this.RFVTextBox.Enabled = value;
                this.VCETextBox.Enabled = false;
                if (value)
                {
                    FTBLLabel.ForeColor = System.Drawing.ColorTranslator.FromHtml("#cc0808");
                }
                else
                {
                    FTBLLabel.ForeColor = System.Drawing.Color.Black;
                }
            }
        }

        /// <summary>
        /// Changes only the callout extender, not the validator. Calling it before Required has no
        /// lasting effect, because Required disables the callout again.
        /// </summary>
        public void Set_Show_Errors(bool seb)
        {
            this.VCETextBox.Enabled = seb;
        }

        public Unit Width
        {
            get
            {
                return FTBLFreeTextBox.Width;
            }
            // The label gets the same width as the editor so the two line up. Height, below, sizes
            // only the editor.
            set
            {
                FTBLFreeTextBox.Width = value;
                FTBLLabel.Width = value;
            }
        }

        public Unit Height
        {
            get
            {
                return FTBLFreeTextBox.Height;
            }
            set
            {
                FTBLFreeTextBox.Height = value;
            }
        }

        /// <summary>
        /// This and the next two setters are write-only and pass their values unchanged to the
        /// editor.
        /// </summary>
        public String ToolbarLayout
        {
            set
            {
                FTBLFreeTextBox.ToolbarLayout = value;
            }
        }

        public System.Drawing.Color ToolbarBackColor
        {
            set
            {
                FTBLFreeTextBox.ToolbarBackColor = value;
            }
        }

        public string DesignModeBodyTagCssClass
        {
            set
            {
                FTBLFreeTextBox.DesignModeBodyTagCssClass = value;
            }
        }

        #endregion PROPERTIES

        #region EVENTS

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #endregion EVENTS
    }
}
