/*
 * Presents two TextBoxLabel controls, one holding the selected value and one the shown text, with
 * a search button and a delete button inside an update panel, as one lookup field for the host
 * page. Button clicks are wired in Page_Load and passed on as BtnSearch_Click and BtnDelete_Click.
 * The delete path empties both text boxes first. Visibility lives in the inline style of PopLatDiv
 * rather than in the base Visible flag. Validation settings are copied to both text boxes
 * together.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using synoro.Class;

namespace synoro.Pages.UserControls.SzuroControl
{
    public class PopupButtons : ClsMyUserControls
    {
        /// <summary>
        /// Raised after PopupDeleteButton is clicked and both text boxes have been emptied; the
        /// sender and args are those of the button click.
        /// </summary>
        public event EventHandler BtnDelete_Click;
        public event EventHandler BtnSearch_Click;

        private Unit _height;

        protected UpdatePanel popMainUpdatePanel;
        protected Panel PopLatPanel;
        protected System.Web.UI.HtmlControls.HtmlGenericControl PopLatDiv;
        protected TextBoxLabel TargetIDTextBoxLabel;
        protected TextBoxLabel TargetNameTextBoxLabel;
        protected Button PopupDeleteButton;
        protected Button PopupSearchButton;

        /// <summary>
        /// Calls Update on popMainUpdatePanel so its content is rendered again in a partial
        /// postback.
        /// </summary>
        public void UpUpdate()
        {
            popMainUpdatePanel.Update();
        }

        public override bool Visible
        {
            get
            {
                // Visible means the div's inline style does not contain "display:none". The base
                // control's Visible flag is neither read nor set, so the markup still renders and
                // is only hidden by style.
                return !(PopLatDiv.Style.Value.IndexOf("display:none") > -1);
            }
            set
            {
                // Both display entries are stripped before one is appended, so repeated sets leave
                // a single entry; for example, "width:5px; display:none;" set to true becomes
                // "width:5px; display:normal;". Hiding also switches Required off so a hidden
                // field cannot fail validation; showing leaves Required as it was.
                if (!value)
                {
                    PopLatDiv.Style.Value = PopLatDiv.Style.Value.Replace("display:none;", "").Trim();
                    PopLatDiv.Style.Value = PopLatDiv.Style.Value.Replace("display:normal;", "").Trim();
                    PopLatDiv.Style.Value += " display:none;";
                    Required = false;
                }
                else
                {
                    PopLatDiv.Style.Value = PopLatDiv.Style.Value.Replace("display:none;", "").Trim();
                    PopLatDiv.Style.Value = PopLatDiv.Style.Value.Replace("display:normal;", "").Trim();
                    PopLatDiv.Style.Value += " display:normal;";
                }

            }
        }

        /// <summary>
        /// Showing through this property also turns Required on, and hiding turns it off through
        /// the Visible setter, so visibility and requiredness move together.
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
                if (value)
                {
                Required = true;
                }
            }
        }

        /// <summary>
        /// The getter reports only the ID box's group; the setter keeps both boxes in the same
        /// group.
        /// </summary>
        public string ValidationGroup
        {
            set
            {
                TargetIDTextBoxLabel.ValidationGroup = value;
                TargetNameTextBoxLabel.ValidationGroup = value;
            }

            get
            {
                return TargetIDTextBoxLabel.ValidationGroup;
            }
        }

        public string ErrorMessage
        {
            set
            {
                TargetIDTextBoxLabel.ErrorMessage = value;
                TargetNameTextBoxLabel.ErrorMessage = value;
            }
        }

        public bool Required
        {
            set
            {
                TargetIDTextBoxLabel.Required = value;
                TargetNameTextBoxLabel.Required = value;
            }

            get
            {
                return TargetIDTextBoxLabel.Required;
            }
        }

        /// <summary>
        /// Only the ID box is told whether to show errors; the name box is left unchanged.
        /// </summary>
        public void Set_Show_Errors(bool seb)
        {
            TargetIDTextBoxLabel.Set_Show_Errors(seb);

        }

        /// <summary>
        /// The setter switches both buttons together; the getter reads the search button alone.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return PopupSearchButton.Enabled;
            }

            set
            {
                PopupSearchButton.Enabled = PopupDeleteButton.Enabled = value;
            }
        }

        public string ViewField { get; set; }

        public string Text
        {
            get
            {
                return TargetNameTextBoxLabel.Text;
            }

            set
            {
                TargetNameTextBoxLabel.Text = value;
            }
        }

        public string Label
        {
            get
            {
                return TargetNameTextBoxLabel.Label;
            }

            set
            {
                TargetNameTextBoxLabel.Label = value;
            }
        }

        public TextBoxLabel IDErtek
        {
            get
            {
                return TargetIDTextBoxLabel;
            }
        }

        public TextBoxLabel NameErtek
        {
            get
            {
                return TargetNameTextBoxLabel;
            }
        }

        public Panel GetPopLatPanel
        {
            get
            {
                return PopLatPanel;
            }
        }

        public Button GetPopupSearchButton
        {
            get
            {
                return PopupSearchButton;
            }
        }

        public Button GetPopupDeleteButton
        {
            get
            {
                return PopupDeleteButton;
            }
        }



        public int Width
        {
            set
            {
                TargetNameTextBoxLabel.Width = value;
            }
        }

        /// <summary>
        /// This is the ID box's text. reset sets it to "0" while the delete button sets it to
        /// empty, so callers can see either value when nothing is selected.
        /// </summary>
        public string selected_value
        {
            get
            {
                return TargetIDTextBoxLabel.Text;
            }
        }

        public void reset()
        {
            TargetIDTextBoxLabel.Text = "0";
            TargetNameTextBoxLabel.Text = "";
        }



        /// <summary>
        /// Handlers are attached on every request because event subscriptions are not kept across
        /// postbacks. Button click events are raised after Page_Load, so attaching them here is
        /// early enough.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            PopupDeleteButton.Click += new EventHandler(PopupDeleteButtonClick);
            PopupSearchButton.Click += new EventHandler(PopupSearchButtonClick);
        }

        /// <summary>
        /// The boxes are cleared before the event is raised, so BtnDelete_Click subscribers already
        /// see empty text boxes.
        /// </summary>
        protected void PopupDeleteButtonClick(object sender, EventArgs e)
        {
            TargetIDTextBoxLabel.Text = "";
            TargetNameTextBoxLabel.Text = "";

            if (BtnDelete_Click != null)
                this.BtnDelete_Click(sender, e);
        }

        protected void PopupSearchButtonClick(object sender, EventArgs e)
        {
            if (BtnSearch_Click != null)
                this.BtnSearch_Click(sender, e);
        }

    }
}
