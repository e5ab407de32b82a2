/*
 * Computes a fee from an hourly rate and a duration, next to a value picked in a popup window. The
 * hosting page binds each child control to a data column through the *Field properties, reads and
 * writes the text values, and clears the inputs with ResetControls. The fee is derived only in
 * CalacDij. Both the calculate button and the Mentheto getter run it, so either path overwrites
 * the fee box and the error label.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.UserControls
{
    public class TeVNaploFizetes : UserControl
    {
        #region Controls

        protected PopupWindow DolgozoIDPopupWindow;
        protected TextBoxLabel TerOraDijTextBoxLabel;
        protected TextBoxLabel MunkaOraTextBoxLabel;
        protected TextBoxLabel MunkaPercTextBoxLabel;
        protected TextBoxLabel TerDijTextBoxLabel;
        protected Button SzamolButton;
        protected Label Error;

        #endregion Controls

        #region Public Properties

        public string TerOraDijTextBoxLabelField
        {
            get { return TerOraDijTextBoxLabel.Field.ToString(); }
            set { TerOraDijTextBoxLabel.Field = value; }
        }

        public string TerOraDijTextBoxText
        {
            get { return TerOraDijTextBoxLabel.Text; }
            set { TerOraDijTextBoxLabel.Text = value; }
        }

        public string MunkaOraTextBoxLabelField
        {
            get { return MunkaOraTextBoxLabel.Field.ToString(); }
            set { MunkaOraTextBoxLabel.Field = value; }
        }

        public string MunkaPercTextBoxLabelField
        {
            get { return MunkaPercTextBoxLabel.Field.ToString(); }
            set { MunkaPercTextBoxLabel.Field = value; }
        }

        public string TerDijTextBoxLabelField
        {
            get { return TerDijTextBoxLabel.Field.ToString(); }
            set { TerDijTextBoxLabel.Field = value; }
        }

        public string DolgozoIDField
        {
            get { return DolgozoIDPopupWindow.Field.ToString(); }
            set { DolgozoIDPopupWindow.Field = value; }
        }

        public string DolgozoIDViewField
        {
            get { return DolgozoIDPopupWindow.ViewField.ToString(); }
            set { DolgozoIDPopupWindow.ViewField = value; }
        }

        public string DolgozoIDSourceField
        {
            get { return DolgozoIDPopupWindow.SourceField.ToString(); }
            set { DolgozoIDPopupWindow.SourceField = value; }
        }

        public string DolgozoIDSourceViewField
        {
            get { return DolgozoIDPopupWindow.SourceViewField.ToString(); }
            set { DolgozoIDPopupWindow.SourceViewField = value; }
        }

        /// <summary>
        /// Reading this property has side effects: it recomputes the fee, overwrites the fee text,
        /// sets or clears the error label, and returns false when any input check fails.
        /// </summary>
        public bool Mentheto
        {
            get { return CalacDij(); }
        }

        public string TerDijTextBoxLabelText
        {
            get { return TerDijTextBoxLabel.Text; }
            set { TerDijTextBoxLabel.Text = value; }
        }

        public string MunkaOraTextBoxLabelText
        {
            get { return MunkaOraTextBoxLabel.Text; }
            set { MunkaOraTextBoxLabel.Text = value; }
        }

        public string MunkaPercTextBoxLabelText
        {
            get { return MunkaPercTextBoxLabel.Text; }
            set { MunkaPercTextBoxLabel.Text = value; }
        }

        #endregion Public Properties

        #region Events Area

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void DijSzamolasButton_Click(object sender, EventArgs e)
        {
            this.CalacDij();
        }


        #endregion Events Area

        /// <summary>
        /// Clears the popup selection and all four text boxes; the error label keeps whatever
        /// message the last calculation left.
        /// </summary>
        public void ResetControls()
        {
            DolgozoIDPopupWindow.reset();
            TerOraDijTextBoxLabel.Text = "";
            MunkaOraTextBoxLabel.Text = "";
            MunkaPercTextBoxLabel.Text = "";
            TerDijTextBoxLabel.Text = "";
        }

        #region private functions

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, with a message in the error
        /// label and false; success writes the fee and clears the label. Rate and time text must be
        /// numeric, otherwise the Parse calls throw.
        /// </summary>
        private bool CalacDij()
        {
            if (TerOraDijTextBoxLabel.Text.Length == 0)
            {
                Error.Text = "Óradíj nélkül nem lehet díjat számolni!";
                return false;
            }
            if (MunkaOraTextBoxLabel.Text.Length == 0 && MunkaPercTextBoxLabel.Text.Length == 0)
            {
                Error.Text = "Idő nélkül nem lehet díjat számolni!";
                return false;
            }
            // An empty hour or minute box counts as zero, so a duration can be given in hours only
            // or minutes only; the check above ensures at least one is filled.
            int _hour = MunkaOraTextBoxLabel.Text.Length > 0 ? int.Parse(MunkaOraTextBoxLabel.Text) : 0;
            int _min = MunkaPercTextBoxLabel.Text.Length > 0 ? int.Parse(MunkaPercTextBoxLabel.Text) : 0;
            if (_hour < 0 || _min < 0)
            {
                Error.Text = "Negatív idővel nem lehet számolni!";
                return false;
            }
            if (_min > 59)
            {
                Error.Text = "Túl nagy perc érték (maximum 59 perc)!";
                return false;
            }
            decimal _value = decimal.Parse(TerOraDijTextBoxLabel.Text);
            decimal _MinNum = (decimal)_min / 60;
            // Whole hours times the rate plus the minutes' share of an hour times the rate, e.g.
            // rate 1200 with 1 h 30 min gives 1200 + 0.5 × 1200 = 1800.
            decimal _Dij = _hour * _value + _MinNum * _value;
            // The format keeps one or two decimals and rounds the rest: 20 minutes at 1200
            // computes to 399.999…96, because 20/60 is cut off at decimal precision, and shows as
            // 400.0.
            TerDijTextBoxLabel.Text = _Dij.ToString("0.0#");
            Error.Text = "";
            return true;
        }

        #endregion
    }
}
