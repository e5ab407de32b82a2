/*
 * Wraps a pair of integer text boxes, Tol and Ig, with their required-field validators, validator
 * callout extenders and a label, and exposes them to the hosting page through properties.
 * Visibility is kept in the wrapper div's inline style, not in the base Visible flag, so the
 * markup stays rendered. Hiding the control turns Required off, and Required turns the callouts
 * off. So Set_Show_Errors must be called after Required to have any effect. SQLTolIg turns the two
 * values into a BETWEEN clause.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace synoro.Pages.UserControls
{
    public partial class NumberRange : System.Web.UI.UserControl
    {

        /// <summary>
        /// The getter reports hidden whenever the style contains "display:none". The setter strips
        /// both display tokens before appending one, so repeated calls never pile them up. For
        /// example, "width:100px; display:none;" set to true becomes "width:100px;
        /// display:normal;". Hiding also drops the required state, so hidden boxes never block
        /// validation.
        /// </summary>
        public override bool Visible
        {
            get { return this.NumberRangediv.Style.Value.IndexOf("display:none") > -1 ? false : true; }
            set
            {
                if (value)
                {
                    this.NumberRangediv.Style.Value = this.NumberRangediv.Style.Value.Replace("display:none;", "").Trim();
                    this.NumberRangediv.Style.Value = this.NumberRangediv.Style.Value.Replace("display:normal;", "").Trim();
                    this.NumberRangediv.Style.Value += " display:normal;";
                }
                else
                {
                    this.NumberRangediv.Style.Value = this.NumberRangediv.Style.Value.Replace("display:none;", "").Trim();
                    this.NumberRangediv.Style.Value = this.NumberRangediv.Style.Value.Replace("display:normal;", "").Trim();
                    this.NumberRangediv.Style.Value += " display:none;";
                    this.Required = false;
                }
            }
        }
        /// <summary>
        /// Showing through this property also makes both boxes required. Hiding goes through
        /// Visible, which already clears Required, so no extra step is needed.
        /// </summary>
        public bool VisibleRequired
        {
            get { return this.Visible; }
            set
            {
                this.Visible = value;
                if (value)
                {
                    this.Required = true;
                }
            }
        }

        public string Label
        {
            set { ControlLable.Text = value; }
        }

        public string TolText
        {
            get { return this.InputNumTol.Text; }
            set { this.InputNumTol.Text = value; }
        }

        public string IgText
        {
            get { return this.InputNumIg.Text; }
            set { this.InputNumIg.Text = value; }
        }

        public TextBox GetTolBox { get { return this.InputNumTol; } }
        public TextBox GetIgBox { get { return this.InputNumIg; } }

        public Unit WidthTol
        {
            set { this.InputNumTol.Width = value; }
        }
        public Unit WidthIg
        {
            set { this.InputNumIg.Width = value; }
        }
        public Unit Width
        {
            set
            {
                this.InputNumTol.Width = value;
                this.InputNumIg.Width = value;
            }
        }
        /// <summary>
        /// Goes through the per-box properties, so both boxes end up with the same limit.
        /// </summary>
        public int MaxLength
        {
            set
            {
                MaxLengthTol = value;
                MaxLengthIg = value;
            }
        }
        public int MaxLengthTol
        {
            get { return this.InputNumTol.MaxLength; }
            set { this.InputNumTol.MaxLength = value; }
        }
        public int MaxLengthIg
        {
            get { return this.InputNumIg.MaxLength; }
            set { this.InputNumIg.MaxLength = value; }
        }

        /// <summary>
        /// Greys out and locks both boxes and disables their validators. Setting it to false
        /// re-enables both validators, whatever Required was set to before.
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                this.InputNumTol.BackColor = value ? System.Drawing.Color.LightGray : System.Drawing.Color.White;
                this.InputNumTol.ReadOnly = value;

                this.InputNumIg.BackColor = value ? System.Drawing.Color.LightGray : System.Drawing.Color.White;
                this.InputNumIg.ReadOnly = value;

                this.RFVInputNumTol.Enabled = this.RFVInputNumIg.Enabled = !value;
            }
        }

        public string ValidationGroup
        {
            set
            {
                this.InputNumTol.ValidationGroup = value;
                this.RFVInputNumTol.ValidationGroup = value;

                this.InputNumIg.ValidationGroup = value;
                this.RFVInputNumIg.ValidationGroup = value;
            }
        }

        public string ErrorMessage
        {
            set
            {
                this.RFVInputNumTol.ErrorMessage = value;
                this.RFVInputNumIg.ErrorMessage = value;
            }
        }

        /// <summary>
        /// Both callout extenders are switched off on every call, whichever value is given. The
        /// label turns red only while the boxes are required.
        /// </summary>
        public bool Required
        {
            set
            {
                this.RFVInputNumTol.Enabled = this.RFVInputNumIg.Enabled = value;
                this.VCEInputDate.Enabled = this.ValidatorCalloutExtender1.Enabled = false;
                if (value)
                {
                    this.ControlLable.ForeColor = System.Drawing.ColorTranslator.FromHtml("#cc0808");
                }
                else { this.ControlLable.ForeColor = System.Drawing.Color.Black; }
            }
        }

        /// <summary>
        /// Turns on the callouts that Required just switched off. Call it after Required, or the
        /// callouts stay off.
        /// </summary>
        public void Set_Show_Errors(bool seb)
        {
            this.VCEInputDate.Enabled = this.ValidatorCalloutExtender1.Enabled = seb;
        }

        /// <summary>
        /// Yields a clause only when both boxes hold text that parses as int after trimming. For
        /// example, " 5" and "10" give "BETWEEN 5 AND 10". An empty, blank or non-numeric box
        /// yields an empty string, and the order of the two values is not checked.
        /// </summary>
        public string SQLTolIg
        {
            get {
                string kif = "";
                int tol, ig;
                if (!string.IsNullOrEmpty(this.InputNumTol.Text) && !string.IsNullOrEmpty(InputNumIg.Text)
                    && int.TryParse(this.InputNumTol.Text.Trim(), out tol) && int.TryParse(this.InputNumIg.Text.Trim(), out ig))
                {
                    kif = "BETWEEN " + tol + " AND " + ig;
                }
                return kif; }
        }

        public bool AutoPostBack
        {
            // The getter reads only the Tol box, while the setter sets both boxes.
            get { return this.InputNumTol.AutoPostBack; }
            set { this.InputNumTol.AutoPostBack = value; this.InputNumIg.AutoPostBack = value;}
        }
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
