/*
 * Pairs an ID box and a name box with a button that opens a modal popup hosting another page in an
 * iframe. The page_url setter builds the iframe markup and stores it in session under the
 * control's ID. PopupButton_Click copies that markup into the popup literal and shows the popup. A
 * selection comes back through session keys built from SourceField and SourceViewField;
 * OKButton_Click reads and clears them, fills the two boxes, then raises OKButton_ClickH.
 * PopupHeight must be set before page_url, because the height is written into the iframe's style
 * at that moment.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;

namespace synoro.Pages.UserControls
{
    public partial class PopupWindow : ClsMyUserControls //System.Web.UI.UserControl
    {
        public string ValidationGroup
        {
            get { return this.TargetIDTextBoxLabel.ValidationGroup; }
            set
            {
                this.TargetIDTextBoxLabel.ValidationGroup = value;
                this.TargetNameTextBoxLabel.ValidationGroup = value;
            }
        }

        public string ErrorMessage
        {
            set
            {
                this.TargetIDTextBoxLabel.ErrorMessage = value;
                this.TargetNameTextBoxLabel.ErrorMessage = value;
            }
        }

        public bool Required
        {
            set
            {
                this.TargetIDTextBoxLabel.Required = value;
                this.TargetNameTextBoxLabel.Required = value;
            }
        }
        public void Set_Show_Errors(bool seb)
        {
            // Only the ID box's error callout is switched; the name box keeps its own setting.
            this.TargetIDTextBoxLabel.Set_Show_Errors(seb);
        }

        public bool Enabled
        {
            set
            {
                this.PopupButton.Enabled =
                this.PopupDeleteButton.Enabled = value;
            }
            // Reports only PopupButton's state, which the setter keeps equal to the delete
            // button's.
            get { return this.PopupButton.Enabled; }
        }

        public string ViewField { set; get; }
        public string SourceField { set; get; }
        public string SourceViewField { set; get; }

        public string Text
        {
            get { return this.TargetNameTextBoxLabel.Text; }
            set { this.TargetNameTextBoxLabel.Text = value; }
        }

        public string Label
        {
            get { return this.TargetNameTextBoxLabel.Label; }
            set
            {
                this.TargetNameTextBoxLabel.Label = value;
                // The popup caption is derived only while it is still empty, cut at the last
                // colon; e.g. Customer: gives Customer. Once the caption is set, later Label
                // changes leave it alone.
                if (String.IsNullOrEmpty(PopUpUzenetLabel.Text))
                {
                    int n = value.LastIndexOf(':');
                    if (n != -1)
                    {
                        PopUpUzenetLabel.Text = value.Substring(0, n);
                    }
                    else
                    {
                        PopUpUzenetLabel.Text = value;
                    }
                }
            }
        }

        public string PopupUzenetLabelText { set { this.PopUpUzenetLabel.Text = value; } get { return PopUpUzenetLabel.Text; } }

        public TextBoxLabel IDErtek { get { return this.TargetIDTextBoxLabel; } }
        public TextBoxLabel NameErtek { get { return this.TargetNameTextBoxLabel; } }
        public Panel GetPopupPanel { get { return this.PopupPanel; } }
        public Panel GetPopLatPanel { get { return PopLatPanel; } }
        public Button GetOKButton { get { return OKButton; } }
        public Button GetPopupButton { get { return PopupButton; } }
        public Button GetPopupDeleteButton { get { return PopupDeleteButton; } }

        public int Width
        {
            set { this.TargetNameTextBoxLabel.Width = value; }
        }
        public String selected_value { get { return this.TargetIDTextBoxLabel.Text; } }
        public Unit PopupHeight
        {
            set
            {
                _height = value;
                PopupPanel.Height = value;
            }
        }
        private Unit _height;
        public String page_url
        {
            set
            {
                String selected_modul = "1";
                if (Request.QueryString["MODUL"] != null)
                {
                    // MODUL defaults to 1 when it is absent from the query string, and it is
                    // URL-encoded before being passed on.
                    selected_modul = HttpUtility.UrlEncode(Request.QueryString["MODUL"].ToString());
                }
                // The shared counter is bumped on every assignment, even an empty one. Its value
                // is appended as Iframe, so each generated URL differs.
                Log.UniqCode++;
                if (value != "")
                {
                    // value must already contain a query string, because parameters are appended
                    // with &. For example, List.aspx?x=1 becomes List.aspx?x=1&Iframe=5&MODUL=1.
                    Session[(this.ID + "page_url")] = "<iframe id=\"dynamicframe\" src=\"" + value + "&Iframe=" + Log.UniqCode.ToString() + "&MODUL=" + selected_modul + "\" runat=\"server\" style=\"width:100%;height:" + _height + ";\" ></iframe>";
                }
            }
            // Returns what is in the popup literal now, which is filled from session only when the
            // popup button is clicked.
            get { return this.PopupLiteral.Text; }
        }
        public Unit PopupWidth
        {
            set { PopupPanel.Width = value; }
        }

        public void reset()
        {
            // reset sets the ID to 0, whereas the delete button leaves it empty.
            TargetIDTextBoxLabel.Text = "0";
            TargetNameTextBoxLabel.Text = "";
        }
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// csak ebben az user-controlban lévő gridre vonatkozik
        /// </summary>
        public bool Find_Control(Control miben)
        {
            foreach (Control elem in miben.Controls)
            {
                // Each grid found has its selection event routed to OKButton_Click, and its own
                // children are not searched. Each call adds another subscription.
                if (elem is SzukitoGridControl)
                {
                    ((SzukitoGridControl)elem).Select_Event += OKButton_Click;
                    continue;
                }
                if (Find_Control(elem))
                {
                    return true;
                }
            }
            return false;
        }

        public void PopupButton_Click(object sender, EventArgs e)
        {
            PopupLiteral.Text = (string)Session[(this.ID + "page_url")];
            MainModalPopupExtender.Show();
        }

        private void RegisterStartupScript(string v1, string v2)
        {
        }

        public event EventHandler OKButton_ClickH;
        public void OKButton_Click(object sender, EventArgs e)
        {
            // Each session key is cleared after use so that a stale selection is not applied on
            // the next OK.
            if (Session["Sel_Ind" + SourceField] != null)
            {
                TargetIDTextBoxLabel.Text = Session["Sel_Ind" + SourceField].ToString();
                Session["Sel_Ind" + SourceField] = null;
            }

            if (Session["Sel_Value" + SourceViewField] != null)
            {
                TargetNameTextBoxLabel.Text =Session["Sel_Value" + SourceViewField].ToString();
                Session["Sel_Value" + SourceViewField] = null;
            }

            // The popup is hidden before subscribers run, so they see the boxes already updated.
            MainModalPopupExtender.Hide();            
            if (OKButton_ClickH != null)
            {
                OKButton_ClickH.Invoke(this, e);
            }
        }

        public event EventHandler CancelButton_ClickH;
        protected void CancelButton_Click(object sender, EventArgs e)
        {
            MainModalPopupExtender.Hide();
            if (CancelButton_ClickH != null)
            {
                CancelButton_ClickH.Invoke(this, e);
            }
        }

        protected void PopupDeleteButton_Click(object sender, EventArgs e)
        {
            this.TargetIDTextBoxLabel.Text = "";
            this.TargetNameTextBoxLabel.Text = "";
            if (PopupDeleteButton_ClickH != null)
            {
                PopupDeleteButton_ClickH.Invoke(this, e);
            }
        }

        public event EventHandler PopupDeleteButton_ClickH;
        
    }
}
