/*
 * Lets the user enter a monthly income in six categories plus a total. The entry panel is hidden
 * until RHJButton is pressed, after which SzamolButton sums the six fields into the total and
 * hides the panel again. String properties read and write the text boxes and treat an empty box as
 * "0". The decimal properties are write-only and format the value as a whole number.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.UserControls
{
    public partial class RendHavJov : synoro.Pages.UserControls.ClsMyUserControls
    {
        /// <summary>
        /// Only the opening button is toggled; the text boxes keep their own enabled state.
        /// </summary>
        public bool Enabled { get { return RHJButton.Enabled; } 
                                        set { RHJButton.Enabled = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Maps an empty string to "0" so callers never get an empty value; any other text,
        /// including non-numeric text, is returned unchanged.
        /// </summary>
        string TBLszamertek(string eredeti)
        {
            if (eredeti.Length <= 0)
                return "0";
            return eredeti;
        }
        public string IncomeWage
        {
            get { return TBLszamertek(IncomeWageTextBoxLabel.Text); }
                     set { IncomeWageTextBoxLabel.Text = value; }
        }

        public string IncomeBusiness
        {
            get { return TBLszamertek(IncomeBusinessTextBoxLabel.Text); }
                       set { IncomeBusinessTextBoxLabel.Text = value; }
        }

        public string IncomeSick
        {
            get { return TBLszamertek(IncomeSickTextBoxLabel.Text); }
                     set { IncomeSickTextBoxLabel.Text = value; }
        }
 
        public string IncomeRetired
        {
            get { return TBLszamertek(IncomeRetiredTextBoxLabel.Text); }
                       set { IncomeRetiredTextBoxLabel.Text = value; }
        }

        public string IncomeAutonomy
        {
            get { return TBLszamertek(IncomeAutonomyTextBoxLabel.Text); }
                       set { IncomeAutonomyTextBoxLabel.Text = value; }
        }

        public string IncomeOther
        {
            get { return TBLszamertek(IncomeOtherTextBoxLabel.Text); }
                     set { IncomeOtherTextBoxLabel.Text = value; }
        }

        public string Income
        {
            get { return TBLszamertek(IncomeTextBoxLabel.Text); }
                     set { IncomeTextBoxLabel.Text = value; }
        }

        public decimal dIncomeWage
        {
            // "{0:##0}" rounds away the decimals and adds no group separator, so 1234.6 becomes
            // "1235"; every d-property below uses the same format.
            set { IncomeWageTextBoxLabel.Text = String.Format("{0:##0}", value); }
        }

        public decimal dIncomeBusiness
        {
            set { IncomeBusinessTextBoxLabel.Text = String.Format("{0:##0}", value); }
        }

        public decimal dIncomeSick
        {
            set { IncomeSickTextBoxLabel.Text = String.Format("{0:##0}", value); }
        }

        public decimal dIncomeRetired
        {
            set { IncomeRetiredTextBoxLabel.Text = String.Format("{0:##0}", value); }
        }

        public decimal dIncomeAutonomy
        {
            set { IncomeAutonomyTextBoxLabel.Text = String.Format("{0:##0}", value); }
        }


        public decimal dIncomeOther
        {
            set { IncomeOtherTextBoxLabel.Text = String.Format("{0:##0}", value); }
        }

        public decimal dIncome
        {
            set { IncomeTextBoxLabel.Text = String.Format("{0:##0}", value); }
        }


        public string IncomLabel
        {
            // Reads and writes the caption of the total's TextBoxLabel, not its value.
            get { return IncomeTextBoxLabel.GetLabel.Text; }
            set { IncomeTextBoxLabel.GetLabel.Text = value; }
        }

        public string RHJButtonText
        {
                get { return RHJButton.Text; }
                       set { RHJButton.Text = value; }
        }

        /// <summary>
        /// Besides zeroing every value, this puts the buttons back to the closed state, with
        /// RHJButton shown and SzamolButton hidden.
        /// </summary>
        public void Reset()
        {
            IncomeWage = "0";
            IncomeBusiness = "0";
            IncomeSick = "0";
            IncomeRetired = "0";
            IncomeAutonomy = "0";
            IncomeOther = "0";
            Income = "0";
            RendHavJovPanel.CssClass = "HideControl";
            SzamolButton.Visible = false;
            RHJButton.Visible = true;
        }
        protected void SzamolButton_Click(object sender, EventArgs e)
        {
            RendHavJovPanel.CssClass = "HideControl"; SzamolButton.Visible = false;
            RHJButton.Visible = true;
            // The getters already turn an empty box into "0", so these checks write "0" back into
            // empty boxes so the user sees zeros after calculating.
            if(IncomeWageTextBoxLabel.Text.Length == 0) { IncomeWage = "0"; }
            if(IncomeBusinessTextBoxLabel.Text.Length == 0) { IncomeBusiness = "0"; }
            if(IncomeSickTextBoxLabel.Text.Length == 0) { IncomeSick = "0"; }
            if(IncomeRetiredTextBoxLabel.Text.Length == 0) { IncomeRetired = "0"; }
            if(IncomeAutonomyTextBoxLabel.Text.Length == 0) { IncomeAutonomy = "0"; }
            if(IncomeOtherTextBoxLabel.Text.Length == 0) { IncomeOther = "0"; }
            // Convert.ToDecimal parses with the current culture, and text it can't parse throws a
            // FormatException that this handler doesn't catch.
            decimal income1 = Convert.ToDecimal(IncomeWage);
            decimal income2 = Convert.ToDecimal(IncomeBusiness);
            decimal income3 = Convert.ToDecimal(IncomeSick);
            decimal income4 = Convert.ToDecimal(IncomeRetired);
            decimal income5 = Convert.ToDecimal(IncomeAutonomy);
            decimal income6 = Convert.ToDecimal(IncomeOther);
            // For example, a wage of 120000, a pension of 30000 and zeros elsewhere give 150000,
            // shown in the total box as "150000" and replacing any earlier text.
            dIncome = income1 + income2 + income3 + income4 + income5 + income6;
        }

        protected void RHJButton_Click(object sender, EventArgs e)
        {
            // The panel is shown through its CSS class rather than Visible, so its fields stay
            // rendered either way; the buttons swap so only one is visible at a time.
            RendHavJovPanel.CssClass = "ShowControl";
            SzamolButton.Visible = true;
            RHJButton.Visible = false;
        }
    }
}
