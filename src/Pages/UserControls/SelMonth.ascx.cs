/*
 * A month picker that keeps its value as "yyyy.MM" text in SelMonthTextBox. VanDatum appends
 * ".01", parses the result and caches it in GetDateTime. FromDateField and FillDateField move the
 * value between that text and the DataRow column named by Field. Showing and hiding work by
 * editing the inline display style of SelMonthdiv rather than the server-side Visible flag. Hiding
 * also turns off Required. Required switches the required-field validator on or off and colours
 * the label. The validator callout stays off until Set_Show_Errors enables it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;

namespace synoro.Pages.UserControls
{
    public partial class SelMonth : ClsMyUserControls
    {

        /* Ez a felhasználó kontroll osztálya */

        public DateTime GetDateTime;

        public override bool Visible
        {
            // Reports visible unless the style text contains "display:none", so a div with no
            // display rule counts as visible.
            get { return SelMonthdiv.Style.Value.IndexOf("display:none") <= -1; }
            set
            {
                if (value)
                {
                    // Megejelenítése
                    SelMonthdiv.Style.Value = SelMonthdiv.Style.Value.Replace("display:none;", "").Trim();
                    SelMonthdiv.Style.Value = SelMonthdiv.Style.Value.Replace("display:normal;", "").Trim();
                    SelMonthdiv.Style.Value = SelMonthdiv.Style.Value + " display:normal;";
                }
                else
                {
                    // Elrejtése
                    SelMonthdiv.Style.Value = SelMonthdiv.Style.Value.Replace("display:none;", "").Trim();
                    SelMonthdiv.Style.Value = SelMonthdiv.Style.Value.Replace("display:normal;", "").Trim();
                    SelMonthdiv.Style.Value = SelMonthdiv.Style.Value + " display:none;";
                    // A hidden control must not block validation, so hiding always drops the
                    // required check.
                    Required = false;
                }
            }
        }

        public Boolean VisibleRequired
        {
            get { return Visible; }
            // Setting true shows and requires the control; setting false only hides it, and the
            // Visible setter already clears Required.
            set
            {
                Visible = value;
                if (value == true)
                    Required = true;
            }
        }

        public TextBox GetTextBox
        {
            get { return SelMonthTextBox; }
        }

        public Label GetLabel
        {
            get { return SelMonthLabel; }
        }

        public bool VanDatum
        {
            get
            {
                // Has a side effect: each successful call overwrites GetDateTime, and any parse
                // failure returns false instead of throwing.
                try
                {
                    // The text is expected as year and month only; for example "yyyy.MM" becomes
                    // "yyyy.MM.01", the first day of that month.
                    string sDatum = SelMonthTextBox.Text.Trim() + ".01";
                    GetDateTime = System.Convert.ToDateTime(sDatum);
                    return true;
                }
                catch { return false; }
            }
        }

        public void FromDateField(System.Data.DataRow ParamRow)
        {

            try
            {
                // A DBNull column value empties the box, and the catch below does the same for a
                // missing column or a non-DateTime value.
                if (!System.DBNull.Value.Equals(ParamRow[this.Field]))
                {
                    // With a custom format the dots are literal, so "yyyy.MM.dd" cut to seven
                    // characters leaves exactly "yyyy.MM".
                    SelMonthTextBox.Text = ((DateTime)ParamRow[Field]).ToString("yyyy.MM.dd").Substring(0, 7);
                }
                else
                {
                    SelMonthTextBox.Text = "";
                }
            }
            catch
            {
                SelMonthTextBox.Text = "";
            }
        }

        public void FillDateField(ref System.Data.DataRow ParamRow)
        {
            SelMonthTextBox.Text = SelMonthTextBox.Text.Trim();
            try
            {
                // VanDatum runs first and fills GetDateTime when it succeeds, which stores the
                // first day of the month. Otherwise the whole text is parsed as a date, and if
                // that also fails the catch stores DBNull.
                ParamRow[this.Field] = VanDatum ? GetDateTime : System.Convert.ToDateTime(SelMonthTextBox.Text);
            }
            catch
            {
                ParamRow[this.Field] = System.DBNull.Value;

            }
        }

        public string Text
        {
            // The getter writes the trimmed text back into the box as well as returning it.
            get { SelMonthTextBox.Text = SelMonthTextBox.Text.Trim(); return SelMonthTextBox.Text; }
            set { SelMonthTextBox.Text = value; }
        }

        public bool AutoPostBack
        {
            get { return SelMonthTextBox.AutoPostBack; }
            set { SelMonthTextBox.AutoPostBack = value; }
        }


        /// <summary>
        /// Write-only; the text box and the label always get the same width.
        /// </summary>
        public Unit Width { set { SelMonthTextBox.Width = SelMonthLabel.Width = value; } }




        public string Label
        {
            get { return SelMonthLabel.Text; }
            set { SelMonthLabel.Text = value; }
        }


        public bool ReadOnly
        {
            get { return SelMonthTextBox.ReadOnly; }
            set
            {
                // Read-only mode greys the box and disables the calendar popup so the date cannot
                // be picked either.
                SelMonthTextBox.BackColor = value ? System.Drawing.Color.LightGray : System.Drawing.Color.White;
                SelMonthTextBox.ReadOnly = value;
                CalendarExtenderSelMonth.Enabled = !value;
            }
        }


        public bool Enabled
        {
            get { return SelMonthTextBox.Enabled; }
            set { SelMonthTextBox.Enabled = value; }
        }


        public string ValidationGroup
        {
            get { return SelMonthTextBox.ValidationGroup; }
            set
            {
                // The text box and both validators must share one group, or the validators would
                // not fire with the box's postback.
                SelMonthTextBox.ValidationGroup = value;
                REVSelMonth.ValidationGroup = value;
                RFVSelMonth.ValidationGroup = value;
            }
        }


        public string ErrorMessage
        {
            set
            {
                RFVSelMonth.ErrorMessage = value;
            }
        }


        public bool Required
        {
            get { return RFVSelMonth.Enabled; }
            set
            {
                RFVSelMonth.Enabled = value;
                // Every Required set turns the callout off, so Set_Show_Errors must be called
                // after Required for callouts to show.
                VCESelMonth.Enabled = false;
                if (value)
                    SelMonthLabel.ForeColor = System.Drawing.ColorTranslator.FromHtml("#cc0808");
                else
                    SelMonthLabel.ForeColor = System.Drawing.Color.Black;
            }
        }

        public void Set_Show_Errors(bool seb)
        {
            VCESelMonth.Enabled = seb;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            SelMonthTextBox.Text = string.Format("{0:yyyy.MM.dd}", SelMonthTextBox.Text);

        }


    }
}
