/*
 * Collects monthly income in six categories and adds them into one total field. The entry panel
 * starts hidden behind RHJButton. Clicking RHJButton shows the panel and SzamolButton. Clicking
 * SzamolButton hides them again, fills each empty category with "0", converts every category with
 * Convert.ToDecimal and writes the sum through dIncome. The string properties read and write the
 * TextBoxLabel texts directly, and the decimal setters write whole-number text. Reset puts every
 * field back to "0" and the control back to its collapsed state.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls
{
    public partial class RendHavJov : System.Web.UI.UserControl
    {
        #region Jövedelem elemek

        /// <summary>
        /// Only RHJButton is switched, so this controls whether the panel can be opened; the seven
        /// income fields are not touched.
        /// </summary>
        public bool Enabled
        {
            set
            {
                RHJButton.Enabled = value;
            }
            get
            {
                return RHJButton.Enabled;
            }
        }

        /// <summary>
        /// Write-only; one chained assignment gives the same Exclude value to all seven
        /// TextBoxLabel controls, including the total field.
        /// </summary>
        public bool exclude
        {
            set
            {
                IncomeOtherTextBoxLabel.Exclude = IncomeTextBoxLabel.Exclude = IncomeAutonomyTextBoxLabel .Exclude = IncomeRetiredTextBoxLabel .Exclude = IncomeSickTextBoxLabel .Exclude = IncomeBusinessTextBoxLabel .Exclude = IncomeWageTextBoxLabel .Exclude=value;
            }
        }

        /// <summary>
        /// The string properties pass text straight through without parsing, so a value set here is
        /// checked for number format only when SzamolButton_Click converts it.
        /// </summary>
        public string IncomeWage
        {
            set
            {
                this.IncomeWageTextBoxLabel.Text = value;
            }
            get
            {
                return this.IncomeWageTextBoxLabel.Text;
            }
        }

        public string IncomeBusiness
        {
            set
            {
                this.IncomeBusinessTextBoxLabel.Text = value;
            }
            get
            {
                return this.IncomeBusinessTextBoxLabel.Text;
            }
        }

        public string IncomeSick
        {
            set
            {
                this.IncomeSickTextBoxLabel.Text = value;
            }
            get
            {
                return this.IncomeSickTextBoxLabel.Text;
            }
        }

        public string IncomeRetired
        {
            set
            {
                this.IncomeRetiredTextBoxLabel.Text = value;
            }
            get
            {
                return this.IncomeRetiredTextBoxLabel.Text;
            }
        }

        public string IncomeAutonomy
        {
            set
            {
                this.IncomeAutonomyTextBoxLabel.Text = value;
            }
            get
            {
                return this.IncomeAutonomyTextBoxLabel.Text;
            }
        }

        public string IncomeOther
        {
            set
            {
                this.IncomeOtherTextBoxLabel.Text = value;
            }
            get
            {
                return this.IncomeOtherTextBoxLabel.Text;
            }
        }

        public string Income
        {
            set
            {
                this.IncomeTextBoxLabel.Text = value;
            }
            get
            {
                return this.IncomeTextBoxLabel.Text;
            }
        }

        /// <summary>
        /// The decimal setters are write-only and format with "{0:##0}", which rounds to a whole
        /// number with no separators, e.g. 1234.6m gives "1235" and 0m gives "0".
        /// </summary>
        public decimal dIncomeWage
        {
            set
            {
                this.IncomeWageTextBoxLabel.Text = String.Format("{0:##0}", value);
            }
        }

        public decimal dIncomeBusiness
        {
            set
            {
                this.IncomeBusinessTextBoxLabel.Text = String.Format("{0:##0}", value);
            }
        }

        public decimal dIncomeSick
        {
            set
            {
                this.IncomeSickTextBoxLabel.Text = String.Format("{0:##0}", value);
            }
        }

        public decimal dIncomeRetired
        {
            set
            {
                this.IncomeRetiredTextBoxLabel.Text = String.Format("{0:##0}", value);
            }
        }

        public decimal dIncomeAutonomy
        {
            set
            {
                this.IncomeAutonomyTextBoxLabel.Text = String.Format("{0:##0}", value);
            }
        }

        public decimal dIncomeOther
        {
            set
            {
                this.IncomeOtherTextBoxLabel.Text = String.Format("{0:##0}", value);
            }
        }

        public decimal dIncome
        {
            set
            {
                this.IncomeTextBoxLabel.Text = String.Format("{0:##0}", value);
            }
        }

        /// <summary>
        /// Targets the caption label inside the total field's TextBoxLabel, not its text box, so
        /// the host page can rename the total without changing its value.
        /// </summary>
        public string IncomLabel
        {
            set
            {
                this.IncomeTextBoxLabel.GetLabel.Text = value;
            }
            get
            {
                return this.IncomeTextBoxLabel.GetLabel.Text;
            }
        }
 
        #endregion

        public string RHJButtonText
        {
            set
            {
                this.RHJButton.Text = value;
            }
            get
            {
                return this.RHJButton.Text;
            }
        }



        /// <summary>
        /// Sets all seven fields to "0", the total included, and collapses the control so only
        /// RHJButton shows, the same visible state SzamolButton_Click leaves.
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
        /// The panel is collapsed before the sum is computed, so the control is already hidden when
        /// the conversions below run.
        /// </summary>
        protected void SzamolButton_Click(object sender, EventArgs e)
        {
            RendHavJovPanel.Visible = SzamolButton.Visible = false;
            RHJButton.Visible = true;

            // Empty fields become "0" first because Convert.ToDecimal throws a FormatException on
            // an empty string; any other non-numeric text still reaches the conversion unchanged.
            if (IncomeWageTextBoxLabel.Text.Length == 0)
                IncomeWage = "0";

            if (IncomeBusinessTextBoxLabel.Text.Length == 0)
                IncomeBusiness = "0";

            if (IncomeSickTextBoxLabel.Text.Length == 0)
                IncomeSick = "0";

            if (IncomeRetiredTextBoxLabel.Text.Length == 0)
                IncomeRetired = "0";

            if (IncomeAutonomyTextBoxLabel.Text.Length == 0)
                IncomeAutonomy = "0";

            if (IncomeOtherTextBoxLabel.Text.Length == 0)
                IncomeOther = "0";

          // Conversion uses the current culture, so that culture decides the accepted decimal and
          // group separators. Example: wage "100000", retired "50000" and the rest empty give
          // 150000.
          decimal dWage = Convert.ToDecimal(IncomeWage);
          decimal dBusiness = Convert.ToDecimal(IncomeBusiness);
          decimal dSick = Convert.ToDecimal(IncomeSick);
          decimal dRetired = Convert.ToDecimal(IncomeRetired);
          decimal dAutonomy = Convert.ToDecimal(IncomeAutonomy);
          decimal dOther = Convert.ToDecimal(IncomeOther);

              // The total field is overwritten through dIncome, e.g. 150000 becomes "150000", so
              // anything typed into it before is discarded.
              dIncome = dWage + dBusiness + dSick + dRetired + dAutonomy + dOther;
        }
        /// <summary>
        /// Reverses the visibility set by Reset and SzamolButton_Click: shows the entry panel and
        /// SzamolButton and hides the opening button.
        /// </summary>
        protected void RHJButton_Click(object sender, EventArgs e)
        {
            RendHavJovPanel.Visible = SzamolButton.Visible = true;
            RHJButton.Visible = false;
        }
    }
}
