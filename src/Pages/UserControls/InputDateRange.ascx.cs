/*
 * Wraps a pair of date text boxes, InputDateTol and InputDateIg, with their validators and
 * callouts in one control, and moves dates between those boxes and DataRow columns in "yyyy.MM.dd"
 * form. Values leave the boxes through Convert.ToDateTime in the current culture, with DBNull
 * written when parsing fails, and enter them through a DateTime cast that falls back to an empty
 * box. The Required, RequiredFrom and RequiredOne setters choose which validators run and set the
 * label colour, and they record the _Required flag that Page_Load reads. Label should be set
 * before those setters, and the flag must be set before Page_Load, because Page_Load turns
 * validators back on at every load.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace synoro.Pages.UserControls
{
    public partial class InputDateRange : ClsMyUserControls
    {
        /// <summary>
        /// Backing stores for TolField and IgField, the DataRow column names used by the
        /// FillDateField and FromDateField methods.
        /// </summary>
        private string _fromField, _toField;
        /// <summary>
        /// Written only by the VanDatumTol and VanDatumIg getters, and only when parsing succeeds;
        /// a failed parse leaves the previous value in place.
        /// </summary>
        public DateTime GetDateTimeTol, GetDateTimeIg;
        /// <summary>
        /// Set true only by Required(true), and set false by Required(false), RequiredFrom and
        /// RequiredOne. Page_Load reads it to decide whether empty boxes keep their compare
        /// validators.
        /// </summary>
        private bool _Required;

        public event TextChangedDelegate TextChangedTol;
        /// <summary>
        /// Visibility is kept in the inline style of the wrapper div rather than in the server-side
        /// Visible flag, so the markup is still rendered.
        /// </summary>
        public override bool Visible
        {
            get
            {
                // Any occurrence of "display:none" in the style counts as hidden, with or without
                // the trailing semicolon.
                return InputDateRangediv.Style.Value.IndexOf("display:none") <= -1;
            }
            set
            {
                if (value)
                {
                    // Both display tokens are stripped before one is appended, so repeated sets
                    // never pile up tokens. For example, "width:100px; display:none;" becomes
                    // "width:100px; display:normal;".
                    InputDateRangediv.Style.Value = InputDateRangediv.Style.Value.Replace("display:none;", "").Trim();
                    InputDateRangediv.Style.Value = InputDateRangediv.Style.Value.Replace("display:normal;", "").Trim();
                    InputDateRangediv.Style.Value = InputDateRangediv.Style.Value + " display:normal;";
                }
                else
                {
                    InputDateRangediv.Style.Value = InputDateRangediv.Style.Value.Replace("display:none;", "").Trim();
                    InputDateRangediv.Style.Value = InputDateRangediv.Style.Value.Replace("display:normal;", "").Trim();
                    InputDateRangediv.Style.Value = InputDateRangediv.Style.Value + " display:none;";
                    // Hiding the control also turns off its required validators and resets the
                    // label colour, so hidden boxes cannot block validation.
                    Required = false;
                }
            }
        }

        public bool Enabled
        {
            set
            {
                InputDateTol.Enabled = InputDateIg.Enabled = value;
            }
        }

        public bool VisibleRequired
        {
            get
            {
                return Visible;
            }
            set
            {
                // Hiding goes through Visible, which already clears Required. Showing also makes
                // both dates required.
                Visible = value;
                if (value)
                {
                    Required = true;
                }
            }
        }

        public event TextChangedDelegate TextChangedIg;

        public string Label
        {
            set
            {
                ControlLable.Text = value;
                // Kept so that Required and RequiredFrom can rewrite the label text after they
                // change its colour.
                _Label = value;
            }
        }
        private string _Label;

        public void FillDataRowTol(ref DataRow ParamRow, string mezoke)
        {
            // Trims the box text in place as a side effect. Empty or unparsable text makes
            // Convert.ToDateTime throw, and the catch then stores DBNull.
            InputDateTol.Text = InputDateTol.Text.Trim();
            try
            {
                ParamRow[mezoke] = Convert.ToDateTime(InputDateTol.Text);
            }
            catch
            {
                ParamRow[mezoke] = DBNull.Value;
            }
        }

        public void FillDataRowIg(ref DataRow ParamRow, string mezoke)
        {
            InputDateIg.Text = InputDateIg.Text.Trim();
            try
            {
                ParamRow[mezoke] = Convert.ToDateTime(InputDateIg.Text);
            }
            catch
            {
                ParamRow[mezoke] = DBNull.Value;
            }
        }

        public void FillDateFieldTol(ref DataRow ParamRow)
        {
            InputDateTol.Text = InputDateTol.Text.Trim();
            try
            {
                // Uses the column name set through TolField, so TolField must be assigned before
                // this method is called.
                ParamRow[TolField] = Convert.ToDateTime(InputDateTol.Text);
            }
            catch {
                ParamRow[TolField] = DBNull.Value;
            }
        }
        public void FillDateFieldIg(ref DataRow ParamRow)
        {
            InputDateIg.Text = InputDateIg.Text.Trim();
            try
            {
                ParamRow[IgField] = Convert.ToDateTime(InputDateIg.Text);
            }
            catch {
                ParamRow[IgField] = DBNull.Value;
            }
        }
        public void FromDataRowTol(DataRow ParamRow, string mezoke)
        {
            try
            {
                // A DBNull or non-DateTime cell fails the cast, and the catch then leaves the box
                // empty. For example, a cell holding 5 March 2024 shows as "2024.03.05".
                InputDateTol.Text = ((DateTime)ParamRow[mezoke]).ToString("yyyy.MM.dd");
            }
            catch
            {
                InputDateTol.Text = "";
            }
        }
        public void FromDataRowIg(DataRow ParamRow, string mezoke)
        {
            try
            {
                InputDateIg.Text = ((DateTime)ParamRow[mezoke]).ToString("yyyy.MM.dd");
            }
            catch
            {
                InputDateIg.Text = "";
            }
        }
        public void FromDateFieldTol(DataRow ParamRow)
        {
            try
            {
                // Reads the column named by TolField, which must have been set beforehand.
                InputDateTol.Text = ((DateTime)ParamRow[TolField]).ToString("yyyy.MM.dd");
            }
            catch
            {
                InputDateTol.Text = "";
            }
        }
        public void FromDateFieldIg(DataRow ParamRow)
        {
            try
            {
                InputDateIg.Text = ((DateTime)ParamRow[IgField]).ToString("yyyy.MM.dd");
            }
            catch
            {
                InputDateIg.Text = "";
            }
        }

        public bool VanDatumTol
        {
            get
            {
                // Reading this property trims the box and refreshes GetDateTimeTol, so callers
                // must read it before they use GetDateTimeTol.
                InputDateTol.Text = InputDateTol.Text.Trim();
                try
                {
                    GetDateTimeTol = Convert.ToDateTime(InputDateTol.Text);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }
        public bool VanDatumIg
        {
            get
            {
                InputDateIg.Text = InputDateIg.Text.Trim();
                try
                {
                    GetDateTimeIg = Convert.ToDateTime(InputDateIg.Text);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        public string TolText
        {
            get
            {
                // The getter writes the trimmed text back into the box before returning it.
                InputDateTol.Text = InputDateTol.Text.Trim();
                return InputDateTol.Text;
            }
            set
            {
                InputDateTol.Text = value;
            }
        }
        public string IgText
        {
            get
            {
                InputDateIg.Text = InputDateIg.Text.Trim();
                return InputDateIg.Text;
            }
            set
            {
                InputDateIg.Text = value;
            }
        }

        /// <summary>
        /// Exposes the inner text box so a page can attach its own settings or handlers directly.
        /// </summary>
        public TextBox GetTolBox
        {
            get { return InputDateTol; }
        }
        public TextBox GetIgBox
        {
            get { return InputDateIg; }
        }

        public System.Web.UI.WebControls.Unit WidthTol
        {
            set { InputDateTol.Width = value; }
        }
        public System.Web.UI.WebControls.Unit WidthIg
        {
            set { InputDateIg.Width = value; }
        }

        /// <summary>
        /// Sets the same width on both boxes; WidthTol and WidthIg set them one at a time.
        /// </summary>
        public System.Web.UI.WebControls.Unit Width { set { InputDateTol.Width = InputDateIg.Width = value; } }

        public bool ReadOnly
        {
            set
            {
                InputDateTol.BackColor = value ? System.Drawing.Color.LightGray : System.Drawing.Color.White;
                InputDateTol.ReadOnly = value;
                // Page_Load sets these compare validators to enabled again, so this disabled state
                // holds only when ReadOnly is set after the control's Page_Load.
                CompareValidatorDateTol.Enabled = !value;


                InputDateIg.BackColor = value ? System.Drawing.Color.LightGray : System.Drawing.Color.White;
                InputDateIg.ReadOnly = value;
                CompareValidatorDateIg.Enabled = !value;
            }
        }

        public bool ReadOnlyTol
        {
            set
            {
                InputDateTol.BackColor = value ? System.Drawing.Color.LightGray : System.Drawing.Color.White;
                InputDateTol.ReadOnly = value;
                CompareValidatorDateTol.Enabled = !value;
            }
        }
        public bool ReadOnlyIg
        {
            set
            {
                InputDateIg.BackColor = value ? System.Drawing.Color.LightGray : System.Drawing.Color.White;
                InputDateIg.ReadOnly = value;
                CompareValidatorDateIg.Enabled = !value;
            }
        }

        /// <summary>
        /// Puts both boxes and all of their validators into one validation group, so a button in
        /// that group checks the whole range together.
        /// </summary>
        public string ValidationGroup { set { RFVInputDateTol.ValidationGroup = CV1900DateTol.ValidationGroup = CV1900DateIg.ValidationGroup = InputDateTol.ValidationGroup = CompareValidatorDateTol.ValidationGroup = RFVInputDateTol.ValidationGroup = InputDateIg.ValidationGroup = CompareValidatorDateIg.ValidationGroup = IntervallumCompareValidator.ValidationGroup = RFVInputDateIg.ValidationGroup = value; } }

        public string ErrorMessage { set { RFVInputDateTol.ErrorMessage = value; RFVInputDateIg.ErrorMessage = value; } }
        public bool Required
        {
            set
            {
                _Required = value;
                // Required also switches on the CV1900 compare validators for both boxes. The
                // callouts for the required validators stay off until Set_Show_Errors turns them
                // on.
                RFVInputDateTol.Enabled = RFVInputDateIg.Enabled = CV1900DateIg.Enabled = CV1900DateTol.Enabled = value;
                VCEInputDateIg.Enabled = VCEInputDateTol.Enabled = false;
                InputDateIg.CssClass = "ShowPanel";
                if (value)
                {
                    // Required uses a fixed HTML colour and not-required uses black. The label
                    // text is then restored from _Label, so Label must already be set.
                    ControlLable.ForeColor = System.Drawing.ColorTranslator.FromHtml("#cc0808");
                }
                else
                {
                    ControlLable.ForeColor = System.Drawing.Color.Black;
                }
                ControlLable.Text = _Label;
            }
        }
        public bool RequiredFrom
        {
            set
            {
                // Only the Tol box becomes required. Because _Required stays false, Page_Load
                // still drops the compare checks for any empty box. When the value is false, the
                // label colour is left as it was.
                _Required = false;
                RFVInputDateTol.Enabled = value;
                RFVInputDateIg.Enabled = false;
                VCEInputDateTol.Enabled = VCEInputDateIg.Enabled = false;
                InputDateIg.CssClass = "ShowPanel";
                if (value)
                {
                    ControlLable.ForeColor = System.Drawing.ColorTranslator.FromHtml("#208830");
                }
                ControlLable.Text = _Label;
            }
        }
        public bool RequiredOne
        {
            set
            {
                _Required = false;
                RFVInputDateTol.Enabled = value;
                RFVInputDateIg.Enabled = false;
                VCEInputDateTol.Enabled = VCEInputDateIg.Enabled = false;
                InputDateIg.CssClass = "ShowPanel";
                // Clears the Ig box and labels the control with AltLabel instead of _Label, so
                // AltLabel should be set before this setter.
                InputDateIg.Text = "";
                if (value)
                {
                    ControlLable.ForeColor = System.Drawing.ColorTranslator.FromHtml("#cc0808");
                }
                ControlLable.Text = AltLabel;
            }
        }
        /// <summary>
        /// Hides only the Ig text box through its server Visible flag. The validators and callouts
        /// tied to that box are left as they are.
        /// </summary>
        public bool ShowOne{set { InputDateIg.Visible = !value; }}
        public string AltLabel { get; set; }

        /// <summary>
        /// The Required setters switch these callouts off, so this call must come after them for
        /// the callouts to show.
        /// </summary>
        public void Set_Show_Errors(bool seb)
        {
            VCEInputDateTol.Enabled = VCEInputDateIg.Enabled = seb;
        }

        public string SQLTolIg
        {
            get{
                string SQLret = "";
                DateTime tol, ig;
                // Returns an empty string unless both boxes parse in the current culture; text
                // made only of spaces passes the emptiness check but fails TryParse.
                if (!string.IsNullOrEmpty(InputDateTol.Text) && !string.IsNullOrEmpty(InputDateIg.Text)
                    && DateTime.TryParse(InputDateTol.Text.Trim(), out tol)
                    && DateTime.TryParse(InputDateIg.Text.Trim(), out ig))
                {
                    // Output uses the invariant culture. For example, "2024.01.05" and
                    // "2024.02.10" produce "BETWEEN '2024.01.05' AND '2024.02.10'".
                    SQLret = "BETWEEN '" + tol.ToString("yyyy.MM.dd", CultureInfo.InvariantCulture) + "' AND '" + ig.ToString("yyyy.MM.dd", CultureInfo.InvariantCulture) + "'";
                }
                return SQLret;
            }
        }

        /// <summary>
        /// The getter reports only the Tol box, while the setter applies to both boxes.
        /// </summary>
        public bool AutoPostBack { get { return InputDateTol.AutoPostBack; } set { InputDateTol.AutoPostBack = value; InputDateIg.AutoPostBack = value; } }

        /// <summary>
        /// The value must not be null, because Trim is called on it.
        /// </summary>
        public string TolField { set { _fromField = value.Trim(); } get { return _fromField; } }
        public string IgField { set { _toField = value.Trim(); } get { return _toField; } }

        /// <summary>
        /// Clears only the text; validator and required settings are left unchanged.
        /// </summary>
        public void reset()
        {
            InputDateTol.Text = "";
            InputDateIg.Text = "";
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers are attached on every load because event wiring is not kept between
            // requests.
            InputDateTol.TextChanged += InputDateTol_TextChanged;
            InputDateIg.TextChanged += InputDateIg_TextChanged;

            // All type and interval checks are first switched on, and then dropped below for empty
            // boxes when the control is not required. For example, with Tol "2024.01.05" and Ig
            // empty, only CompareValidatorDateTol stays enabled.
            IntervallumCompareValidator.Enabled = ValidatorCalloutExtenderInterv.Enabled = CompareValidatorDateIg.Enabled = CompareValidatorDateTol.Enabled = true;
            if (!_Required)
            {
                //legyen az intervallum Extender levedve
                if (InputDateTol.Text.Length == 0)
                {
                    CompareValidatorDateTol.Enabled = IntervallumCompareValidator.Enabled = ValidatorCalloutExtenderInterv.Enabled = false;
                }
                if (InputDateIg.Text.Length == 0)
                {
                    CompareValidatorDateIg.Enabled = IntervallumCompareValidator.Enabled = ValidatorCalloutExtenderInterv.Enabled = false;
                }
            }
        }

        private void InputDateIg_TextChanged(object sender, EventArgs e)
        {
            // An 8-character entry is split 4-2-2 with dots inserted, so "20240105" becomes
            // "2024.01.05" before TextChangedIg is raised. A 10-character entry raises the event
            // unchanged, and any other length raises nothing.
            if (InputDateIg.Text.Length == 8)
            {
                string tmpD = InputDateIg.Text;
                InputDateIg.Text = tmpD.Substring(0, 4) + "." + tmpD.Substring(4, 2) + "." + tmpD.Substring(6, 2);
                if (TextChangedIg != null)
                {
                    TextChangedIg.Invoke(InputDateIg, null);
                }
            }
            else if (InputDateIg.Text.Length == 10)
            {
                if (TextChangedIg != null)
                {
                    TextChangedIg.Invoke(InputDateIg, null);
                }
            }
        }

        private void InputDateTol_TextChanged(object sender, EventArgs e)
        {
            // Handles the Tol box the same way as the Ig handler, raising TextChangedTol with the
            // box as sender.
            if (InputDateTol.Text.Length == 8)
            {
                string tmpD = InputDateTol.Text;
                InputDateTol.Text = tmpD.Substring(0, 4) + "." + tmpD.Substring(4, 2) + "." + tmpD.Substring(6, 2);
                if (TextChangedTol != null)
                {
                    TextChangedTol.Invoke(InputDateTol, null);
                }
            }
            else if (InputDateTol.Text.Length == 10)
            {
                if (TextChangedTol != null)
                {
                    TextChangedTol.Invoke(InputDateTol, null);
                }
            }
        }

        /// <summary>
        /// Has the same shape as EventHandler, but this control always passes null as the
        /// EventArgs.
        /// </summary>
        public delegate void TextChangedDelegate(object sender, EventArgs e);
    }
}
