/*
 * Gathers a label, a text box, a required-field validator (RFVTextBox) and VCETextBox into one div
 * and exposes them as simple properties. Visibility works through the div's inline display style
 * instead of the server-side Visible, so the markup is still rendered. Hiding the control also
 * turns Required off, so a hidden empty box cannot fail validation. Required drives the validator
 * and the label colour, and always switches VCETextBox off until Set_Show_Errors turns it on
 * again.
 */
using System;
using System.Drawing;
using System.Web.UI.WebControls;

namespace synoro.Pages.UserControls
{
    /// <summary>
    /// Címkés szövegmező (Label + TextBox + kötelező kitöltés ellenőrzése), az InsertFormControl a Field mezőhöz köti.
    /// </summary>
    public partial class TextBoxLabel : ClsMyUserControls
    {
        public override bool Visible
        {
            // A null style counts as visible; only a display:none token hides the control.
            get { return TBLdiv.Style.Value == null || TBLdiv.Style.Value.IndexOf("display:none") < 0; }
            set
            {
                // Both display tokens are removed before one is appended, so repeated sets leave a
                // single token; e.g. "color:red; display:none;" set to true becomes "color:red;"
                // and then "color:red; display:normal;".
                TBLdiv.Style.Value = (TBLdiv.Style.Value ?? "").Replace("display:none;", "").Replace("display:normal;", "").Trim();
                TBLdiv.Style.Value += value ? " display:normal;" : " display:none;";
                if (!value) Required = false;
            }
        }

        public string Text
        {
            get { return TBLTextBox.Text; }
            set { TBLTextBox.Text = value; }
        }

        public string Label
        {
            get { return TBLLabel.Text; }
            set { TBLLabel.Text = value; }
        }

        public bool Enabled
        {
            get { return TBLTextBox.Enabled; }
            set { TBLTextBox.Enabled = value; }
        }

        public bool ReadOnly
        {
            get { return TBLTextBox.ReadOnly; }
            set
            {
                // Read-only state is made visible by a light grey background; editable boxes get
                // white.
                TBLTextBox.BackColor = value ? Color.LightGray : Color.White;
                TBLTextBox.ReadOnly = value;
            }
        }

        public Unit Width
        {
            get { return TBLTextBox.Width; }
            // The label gets the same width so that label and box line up.
            set { TBLTextBox.Width = TBLLabel.Width = value; }
        }

        public string ValidationGroup
        {
            get { return TBLTextBox.ValidationGroup; }
            // The validator joins the same group, so it fires only when that group is validated.
            set { TBLTextBox.ValidationGroup = RFVTextBox.ValidationGroup = value; }
        }

        public string ErrorMessage
        {
            set { RFVTextBox.ErrorMessage = value; }
        }

        public bool Required
        {
            get { return RFVTextBox.Enabled; }
            set
            {
                RFVTextBox.Enabled = value;
                VCETextBox.Enabled = false;
                TBLLabel.ForeColor = value ? ColorTranslator.FromHtml("#cc0808") : Color.Black;
            }
        }

        public void Set_Show_Errors(bool seb)
        {
            VCETextBox.Enabled = seb;
        }

        public Label GetLabel { get { return TBLLabel; } }
        public TextBox GetTextBox { get { return TBLTextBox; } }
    }
}
