/*
 * Turns two check boxes into one yes/no/unset input. A change handler keeps at most one of them
 * ticked, and Checked maps the pair to true, false or null. A custom validator, a caption and the
 * visibility rules follow the same pattern as the other field controls, with hiding done through
 * the wrapper div's inline display style. Required, ReadOnly and Enabled all write the validator's
 * Enabled flag, so whichever is set last decides whether validation runs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace synoro.Pages.UserControls
{
    public class DubCheckBoxDB : ClsMyUserControls
    {
        protected System.Web.UI.UpdatePanel DubCheckBoxUpdatePanel;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DubCheckBoxDiv;
        protected System.Web.UI.WebControls.Label DCBLabel;
        protected System.Web.UI.WebControls.CheckBox IgenCheckBox;
        protected System.Web.UI.WebControls.CheckBox NemCheckBox;
        protected System.Web.UI.WebControls.CustomValidator DCBDBCV;

        public delegate void CheChan_Delegate(object sender,EventArgs e);
        /// <summary>
        /// Raised after the pair has been made consistent, with the check box that changed as
        /// sender.
        /// </summary>
        public event CheChan_Delegate CheckedChanged;


        /// <summary>
        /// Both boxes share one handler, which is attached on every load because event wiring is
        /// not kept across postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            IgenCheckBox.CheckedChanged += new EventHandler(CheckBox_CheckedChanged); 
            NemCheckBox.CheckedChanged += new EventHandler(CheckBox_CheckedChanged); 

        }

        /// <summary>
        /// Clears the other box only when the sender became ticked, so unticking the only ticked
        /// box leaves both clear and Checked then reads null.
        /// </summary>
        private void CheckBox_CheckedChanged(Object sender, EventArgs e)
        {
            // The cast throws for a sender that is not a CheckBox; here the handler is attached
            // only to the two boxes.
            if ((CheckBox)sender == IgenCheckBox)
            {
                if (IgenCheckBox.Checked) NemCheckBox.Checked = false;
            }
            else
            {
                if (NemCheckBox.Checked) IgenCheckBox.Checked = false;
            }
                // Outside subscribers are notified for every change, ticking or unticking, after
                // the other box has been adjusted.
                if (CheckedChanged != null) CheckedChanged(sender, e);

        }

        #region ez kell

        /// <summary>
        /// Visibility is done through CSS as in the other controls: both display markers are
        /// stripped before one is appended, base.Visible is left alone, and hiding also clears
        /// Required.
        /// </summary>
        public override bool Visible
        {
            set
            {
                if (value)
                {
                    DubCheckBoxDiv.Style.Value = DubCheckBoxDiv.Style.Value.Replace("display:none;", "").Trim();
                    DubCheckBoxDiv.Style.Value = DubCheckBoxDiv.Style.Value.Replace("display:normal;", "").Trim();
                    DubCheckBoxDiv.Style.Value = DubCheckBoxDiv.Style.Value + " display:normal;";
                }
                else
                {
                    DubCheckBoxDiv.Style.Value = DubCheckBoxDiv.Style.Value.Replace("display:none;", "").Trim();
                    DubCheckBoxDiv.Style.Value = DubCheckBoxDiv.Style.Value.Replace("display:normal;", "").Trim();
                    DubCheckBoxDiv.Style.Value = DubCheckBoxDiv.Style.Value + " display:none;";
                    this.Required = false;

                }
            }
            get
            {
                return (DubCheckBoxDiv.Style.Value.IndexOf("display:none") > -1) ? false : true;
            }

        }
        /// <summary>
        /// Unlike hiding, showing forces the validator on, so after VisibleRequired = true the
        /// field is required even if it was not before.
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
        public string Text
        {
            get
            {
                return DCBLabel.Text;
            }
            set
            {
                DCBLabel.Text = value;
            }
        }
        public Unit Width
        {
            get
            {
                return DCBLabel.Width;

            }
            set
            {
                DCBLabel.Width = value;

            }
        }
        public Unit ErrorWidth
        {
            get
            {
                return DCBDBCV.Width;

            }
            set
            {
                DCBDBCV.Width = value;

            }
        }
        public bool FontBold
        {
            set
            {
                // One chained assignment makes the caption and both boxes bold or not bold
                // together.
                DCBLabel.Font.Bold = IgenCheckBox.Font.Bold = NemCheckBox.Font.Bold = value;
            }
        }
        public Boolean AutoPostBack
        {
            get
            {
                // Reads only the first box; the setter keeps both boxes the same.
                return IgenCheckBox.AutoPostBack;

            }
            set
            {
                IgenCheckBox.AutoPostBack = NemCheckBox.AutoPostBack = value;

            }
        }
        public Boolean ReadOnly
        {
            get
            {
                return IgenCheckBox.Enabled;

            }
            set
            {
                // Also turns the validator off while read-only and back on when editable,
                // replacing whatever Required had set.
                IgenCheckBox.Enabled = NemCheckBox.Enabled = DCBDBCV.Enabled = !value;
            }
        }
        public Boolean Enabled
        {
            get
            {
                return IgenCheckBox.Enabled;

            }
            set
            {
                // Writes the same three flags as ReadOnly but with the value not inverted.
                IgenCheckBox.Enabled = NemCheckBox.Enabled = DCBDBCV.Enabled = value;
            }
        }
        /// <summary>
        /// Tri-state view of the pair: true when IgenCheckBox is ticked, false when only
        /// NemCheckBox is, and null when neither is; IgenCheckBox wins if both are ticked.
        /// </summary>
        public bool? Checked
        {
            get
            {
                if (IgenCheckBox.Checked) return true;
                if (NemCheckBox.Checked) return false;
                return null;
            }
            set
            {
                // Each branch writes both boxes, so the pair is consistent after any set; for
                // example, null clears both.
                if (value == true)
                {
                    IgenCheckBox.Checked = true;
                    NemCheckBox.Checked = false;
                }
                if (value == false)
                {
                    IgenCheckBox.Checked = false;
                    NemCheckBox.Checked = true;
                }
                if(value== null)
                {
                    IgenCheckBox.Checked = false;
                    NemCheckBox.Checked = false;
                }
            }
        }

        public string ValidationGroup
        {
            get { return DCBDBCV.ValidationGroup; }
            set
            {
                DCBDBCV.ValidationGroup = value;

            }
        }
        public string ErrorMessage
        {
            set
            {
                DCBDBCV.ErrorMessage = value;
            }
        }
        /// <summary>
        /// Only toggles the custom validator; unlike the other field controls, the caption colour
        /// is not changed.
        /// </summary>
        public bool Required
        {
            get
            {
                return DCBDBCV.Enabled;
            }
            set
            {
                DCBDBCV.Enabled = value;
            }
        }


        public CheckBox GetIgenCheckBox
        {
            get
            {
                return IgenCheckBox;
            }
        }
        public CheckBox GetNemCheckBox
        {
            get
            {
                return NemCheckBox;
            }
        }
        #endregion

    }
}
