using System;
using synoro.Pages.UserControls;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls
{
    public partial class HSNYRendHavJov : ClsMyUserControls
    {

        public bool Enabled { get { return RHJButton.Enabled; } set { RHJButton.Enabled = value; } }
        /// <summary>
        /// The getter reads only the wage field, while the setter writes all seven fields, so they
        /// agree only if they are always set through here.
        /// </summary>
        public bool Update
        {
            get { return IncomeWageTextBoxLabel.Update; }
            set
            {
                IncomeWageTextBoxLabel.Update = IncomeBusinessTextBoxLabel.Update = IncomeSickTextBoxLabel.Update = IncomeRetiredTextBoxLabel.Update =
                    IncomeAutonomyTextBoxLabel.Update = IncomeOtherTextBoxLabel.Update = IncomeTextBoxLabel.Update = value;
            }
        }
        /// <summary>
        /// As with Update, the getter reads only the wage field.
        /// </summary>
        public bool Exclude
        {
            get { return IncomeWageTextBoxLabel.Exclude; }
            set
            {
                IncomeWageTextBoxLabel.Exclude = IncomeBusinessTextBoxLabel.Exclude = IncomeSickTextBoxLabel.Exclude = IncomeRetiredTextBoxLabel.Exclude =
                    IncomeAutonomyTextBoxLabel.Exclude = IncomeOtherTextBoxLabel.Exclude = IncomeTextBoxLabel.Exclude = value;
            }
        }
        public string IncomeWage { get { return IncomeWageTextBoxLabel.Text; } set { IncomeWageTextBoxLabel.Text = value; } }
        public string IncomeBusiness { get { return IncomeBusinessTextBoxLabel.Text; } set { IncomeBusinessTextBoxLabel.Text = value; } }
        public string IncomeSick { get { return IncomeSickTextBoxLabel.Text; } set { IncomeSickTextBoxLabel.Text = value; } }
        public string IncomeRetired { get { return IncomeRetiredTextBoxLabel.Text; } set { IncomeRetiredTextBoxLabel.Text = value; } }
        public string IncomeAutonomy { get { return IncomeAutonomyTextBoxLabel.Text; } set { IncomeAutonomyTextBoxLabel.Text = value; } }
        public string IncomeOther { get { return IncomeOtherTextBoxLabel.Text; } set { IncomeOtherTextBoxLabel.Text = value; } }
        public string Income { get { return IncomeTextBoxLabel.Text; } set { IncomeTextBoxLabel.Text = value; } }

        /// <summary>
        /// These setters are write-only. The format keeps no decimals, so 1234.6 is shown as 1235.
        /// </summary>
        public decimal dIncomeWage { set { IncomeWageTextBoxLabel.Text = string.Format("{0:##0}", value); } }
        public decimal dIncomeBusiness { set { IncomeBusinessTextBoxLabel.Text = string.Format("{0:##0}", value); } }
        public decimal dIncomeSick { set { IncomeSickTextBoxLabel.Text = string.Format("{0:##0}", value); } }
        public decimal dIncomeRetired { set { IncomeRetiredTextBoxLabel.Text = string.Format("{0:##0}", value); } }
        public decimal dIncomeAutonomy { set { IncomeAutonomyTextBoxLabel.Text = string.Format("{0:##0}", value); } }
        public decimal dIncomeOther { set { IncomeOtherTextBoxLabel.Text = string.Format("{0:##0}", value); } }
        public decimal dIncome { set { IncomeTextBoxLabel.Text = string.Format("{0:##0}", value); } }

        public string IncomLabel { get { return IncomeTextBoxLabel.GetLabel.Text; } set { IncomeTextBoxLabel.GetLabel.Text = value; } }
        public string RHJButtonText { get { return RHJButton.Text; } set { RHJButton.Text = value; } }

        /// <summary>
        /// Zeroes every amount and folds the detail panel back behind the open button.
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

            RendHavJovPanel.Visible = SzamolButton.Visible = false;
            RHJButton.Visible = true;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Adds the six parts into Income, then folds the panel away. For example, 80000 wage plus
        /// 40000 retired gives 120000.
        /// </summary>
        protected void SzamolButton_Click(object sender, EventArgs e)
        {
            RendHavJovPanel.Visible = SzamolButton.Visible = false;
            RHJButton.Visible = true;

            // Empty boxes become "0" because Convert.ToDecimal throws on an empty string.
            if (IncomeWageTextBoxLabel.Text.Length == 0)
            { IncomeWage = "0"; }
            if (IncomeBusinessTextBoxLabel.Text.Length == 0)
            { IncomeBusiness = "0"; }
            if (IncomeSickTextBoxLabel.Text.Length == 0)
            { IncomeSick = "0"; }
            if (IncomeRetiredTextBoxLabel.Text.Length == 0)
            { IncomeRetired = "0"; }
            if (IncomeAutonomyTextBoxLabel.Text.Length == 0)
            { IncomeAutonomy = "0"; }
            if (IncomeOtherTextBoxLabel.Text.Length == 0)
            { IncomeOther = "0"; }

            // Parsing follows the current culture's number format.
            decimal _IncomeWage = Convert.ToDecimal(IncomeWage);
            decimal _IncomeBusiness = Convert.ToDecimal(IncomeBusiness);
            decimal _IncomeSick = Convert.ToDecimal(IncomeSick);
            decimal _IncomeRetired = Convert.ToDecimal(IncomeRetired);
            decimal _IncomeAutonomy = Convert.ToDecimal(IncomeAutonomy);
            decimal _IncomeOther = Convert.ToDecimal(IncomeOther);

            dIncome = _IncomeWage + _IncomeBusiness + _IncomeSick + _IncomeRetired + _IncomeAutonomy + _IncomeOther;
        }

        /// <summary>
        /// Only one is visible at a time: the open button, or the panel with its calculate button.
        /// </summary>
        protected void RHJButton_Click(object sender, EventArgs e)
        {
            RendHavJovPanel.Visible = SzamolButton.Visible = true;
            RHJButton.Visible = false;
        }
    }
}
