/*
 * Wraps a date text box with a caption, a calendar popup extender, a required validator, three
 * compare validators and their callouts. Typed input of eight characters gets dots after the
 * fourth and sixth characters, matching the yyyy.MM.dd form FromDataRow writes, before TextChanged
 * is raised. Values move to and from DataRow columns as DateTime or DBNull. VanDatum parses the
 * trimmed text and stores the result in the public GetDateTime field, so that field holds this
 * box's date only after VanDatum has returned true. Visibility and the
 * Required-then-Set_Show_Errors order follow the other field controls.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Drawing;
using System.Web.SessionState;

namespace synoro.Pages.UserControls
{
    public class InputDate : ClsMyUserControls
    {

        /// <summary>
        /// Raised only for texts of length 8 or 10, with the inner text box as sender and null
        /// event args, so handlers must not use e.
        /// </summary>
        public event EventHandler TextChanged;
        /// <summary>
        /// Filled as a side effect of the VanDatum getter; it keeps its previous value when parsing
        /// fails.
        /// </summary>
        public DateTime GetDateTime;

        protected System.Web.UI.HtmlControls.HtmlGenericControl InputDatediv;
        protected System.Web.UI.WebControls.Label InputDateLabel;
        protected System.Web.UI.WebControls.TextBox InputDateTextBox;
        protected System.Web.UI.WebControls.TextBox HiddenTodayDate;
        protected AjaxControlToolkit.CalendarExtender CalendarExtenderDatum;
        protected System.Web.UI.WebControls.RequiredFieldValidator RFVInputDate;
        protected AjaxControlToolkit.ValidatorCalloutExtender VCEInputDate;
        protected System.Web.UI.WebControls.CompareValidator CompareValidatorDatum;
        protected System.Web.UI.WebControls.CompareValidator CompareValidatorToday;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderDatum2;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator1900;
        protected AjaxControlToolkit.ValidatorCalloutExtender VCE1900;

        protected void Page_Load(object sender, EventArgs e)
        {

          // Refreshed on every request with the server's current date in the thread culture's
          // short date format.
          HiddenTodayDate.Text = DateTime.Today.ToShortDateString();
          // The handler is attached on every load because event wiring is not kept across
          // postbacks.
          InputDateTextBox.TextChanged += new System.EventHandler(InputDateTextBox_TextChanged);
        }

        private void InputDateTextBox_TextChanged(Object sender, EventArgs e)
        {
           
                // Eight characters are split 4-2-2 and joined with dots, so "12345678" becomes
                // "1234.56.78"; no digit check is made, and the event is raised after the rewrite.
                if (InputDateTextBox.Text.Length == 8)
                {
                    string val = InputDateTextBox.Text;
                    InputDateTextBox.Text = val.Substring(0, 4) + '.' + val.Substring(4, 2) + '.' + val.Substring(6, 2);
                    if (TextChanged != null) TextChanged(InputDateTextBox, null);

                }
                else if (InputDateTextBox.Text.Length == 10)
                {
                    // Ten characters are treated as already formatted and passed on unchanged; any
                    // other length raises nothing.
                    if (TextChanged != null) TextChanged(InputDateTextBox, null);
                }
             



        }
        #region ez kell

        /// <summary>
        /// Visibility is done through CSS as elsewhere: base.Visible stays untouched, and hiding
        /// clears Required.
        /// </summary>
        public override bool Visible
        {
            set
            {
                if (value)
                {
                    InputDatediv.Style.Value = InputDatediv.Style.Value.Replace("display:none;", "").Trim();
                    InputDatediv.Style.Value = InputDatediv.Style.Value.Replace("display:normal;", "").Trim();
                    InputDatediv.Style.Value = InputDatediv.Style.Value + " display:normal;";

                }
                else
                {
                    InputDatediv.Style.Value = InputDatediv.Style.Value.Replace("display:none;", "").Trim();
                    InputDatediv.Style.Value = InputDatediv.Style.Value.Replace("display:normal;", "").Trim();
                    InputDatediv.Style.Value = InputDatediv.Style.Value + " display:none;";
                    this.Required = false;

                }
            }
            get
            {
                return (InputDatediv.Style.Value.IndexOf("display:none") > -1) ? false : true;
            }


        }
        /// <summary>
        /// Showing forces Required on.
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
        public bool AutoPostBack
        {
            get
            {
                return InputDateTextBox.AutoPostBack;

            }
            set
            {
                InputDateTextBox.AutoPostBack = value;

            }
        }
        /// <summary>
        /// Write-only; widens the caption to the new width only if it is narrower. The comparison
        /// uses the numeric values and ignores the unit type, so a 100px caption with a 150px width
        /// becomes 150px, while a 200px caption stays 200px.
        /// </summary>
        public Unit Width
        {
            set
            {

                InputDateTextBox.Width = value;
                if (InputDateLabel.Width.Value < value.Value)
                {
                    InputDateLabel.Width = value;
                }

            }
        }
        public Unit LabelWidth
        {
            set
            {

                InputDateLabel.Width = value;
            }
        }
        public string Label
        {
            set { InputDateLabel.Text = value; }
            get { return InputDateLabel.Text; }
        }
        /// <summary>
        /// Also disables the calendar popup, so a read-only date cannot be changed by picking a
        /// day.
        /// </summary>
        public bool ReadOnly
        {
            set
            {

                InputDateTextBox.BackColor = (value == true) ? System.Drawing.Color.LightGray : System.Drawing.Color.White;
                InputDateTextBox.ReadOnly = value;
                CalendarExtenderDatum.Enabled = !value;
            }
            get
            {
                return InputDateTextBox.ReadOnly;
            }
        }


        /// <summary>
        /// Trims the text in place, then stores it in column mezoke as a DateTime parsed with the
        /// current culture, or as DBNull when parsing fails, including for empty text.
        /// </summary>
        public void FillDataRow(ref DataRow ParamRow, string mezoke)
        {
            InputDateTextBox.Text = InputDateTextBox.Text.Trim();

            try
            {
                ParamRow[mezoke] = Convert.ToDateTime(InputDateTextBox.Text);
            }

            catch
            {
                ParamRow[mezoke] = DBNull.Value;
            }


        }
        /// <summary>
        /// Same as FillDataRow, but the column name comes from Field.
        /// </summary>
        public void FillDateField(ref DataRow ParamRow)
        {
            InputDateTextBox.Text = InputDateTextBox.Text.Trim();

            try
            {
                ParamRow[Field] = Convert.ToDateTime(InputDateTextBox.Text);
            }

            catch
            {
                ParamRow[Field] = DBNull.Value;
            }


        }
        /// <summary>
        /// Writes the column as yyyy.MM.dd text, or empty text for DBNull; a value that is not a
        /// DateTime, or a missing column, also ends in the catch and empties the box.
        /// </summary>
        public void FromDataRow(DataRow ParamRow, string mezoke)
        {

            try
            {
                if (!(DBNull.Value.Equals(ParamRow[mezoke])))
                {
                    InputDateTextBox.Text = ((DateTime)ParamRow[mezoke]).ToString("yyyy.MM.dd");
                }
                else
                {
                    InputDateTextBox.Text = "";
                }
            }

            catch
            {
                InputDateTextBox.Text = "";
            }






        }
        /// <summary>
        /// Same as FromDataRow, with the column taken from Field.
        /// </summary>
        public void FromDateField(DataRow ParamRow)
        {

            try
            {
                if (!(DBNull.Value.Equals(ParamRow[Field])))
                {
                    InputDateTextBox.Text = ((DateTime)ParamRow[Field]).ToString("yyyy.MM.dd");
                }
                else
                {
                    InputDateTextBox.Text = "";
                }
            }

            catch
            {
                InputDateTextBox.Text = "";
            }






        }
        /// <summary>
        /// A getter with side effects: it trims the box text and, on success, stores the parsed
        /// date in GetDateTime. Empty or unparsable text returns false and leaves GetDateTime
        /// unchanged.
        /// </summary>
        public bool VanDatum
        {
            get
            {
                InputDateTextBox.Text = InputDateTextBox.Text.Trim();
                try
                {
                    GetDateTime = Convert.ToDateTime(InputDateTextBox.Text);

                    return true;
                }
                catch
                {
                    return false;
                }

            }
        }
        public string Text
        {
            set
            {

                InputDateTextBox.Text = value;
            }
            // Reading also trims the stored text, so the box holds the trimmed value afterward.
            get
            {
                InputDateTextBox.Text = InputDateTextBox.Text.Trim();

                return InputDateTextBox.Text;
            }
        }
        public string ValidationGroup
        {
            get
            {
                return InputDateTextBox.ValidationGroup;
            }
            set
            {

                // One chained assignment gives the box, the required validator and two compare
                // validators the same group.
                InputDateTextBox.ValidationGroup = RFVInputDate.ValidationGroup = CompareValidatorDatum.ValidationGroup = CompareValidator1900.ValidationGroup = value;


            }
        }
        public string ErrorMessage
        {
            set
            {
                RFVInputDate.ErrorMessage = value;


            }
        }
        /// <summary>
        /// Enables or disables the required validator, its callout and two compare validators
        /// together, and always turns the other two callouts off; the caption turns red (#cc0808)
        /// when required.
        /// </summary>
        public bool Required
        {
            get
            {
                return RFVInputDate.Enabled;
            }
            set
            {
                RFVInputDate.Enabled = VCEInputDate.Enabled = CompareValidatorDatum.Enabled = CompareValidator1900.Enabled = value;
                VCE1900.Enabled = ValidatorCalloutExtenderDatum2.Enabled = false;
                if (value) InputDateLabel.ForeColor = ColorTranslator.FromHtml("#cc0808");
                else InputDateLabel.ForeColor = Color.Black;

            }
        }
        /// <summary>
        /// Switches all three callouts together; call it after Required, which turns two of them
        /// off.
        /// </summary>
        public void Set_Show_Errors(bool seb)
        {
            VCE1900.Enabled = ValidatorCalloutExtenderDatum2.Enabled = VCEInputDate.Enabled = seb;
        }

        public bool Enabled
        {
            set
            {
                InputDateTextBox.Enabled = value;
            }
            get
            {
                return InputDateTextBox.Enabled;
            }
        }
        /// <summary>
        /// Overwrites the colour ReadOnly picks, and a later ReadOnly set overwrites it in turn.
        /// </summary>
        public System.Drawing.Color BackColor
        {
            set
            {
                InputDateTextBox.BackColor = value;
            }
            get
            {
                return InputDateTextBox.BackColor;
            }
        }
        public System.Web.UI.WebControls.Label GetLabel
        {
            get { return InputDateLabel; }
        }
        public System.Web.UI.WebControls.TextBox GetTextBox { get { return InputDateTextBox; } }
        #endregion
    }
}
