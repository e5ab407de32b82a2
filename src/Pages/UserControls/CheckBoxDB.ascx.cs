/*
 * Wraps a single CheckBox inside a div and exposes its text, checked state, styling and enabled
 * state as properties, re-raising its CheckedChanged event to the host. Visibility is kept in the
 * div's inline style rather than in the server-side Visible flag, so the markup is still rendered
 * and only hidden by CSS. As a ClsMyUserControls, it also carries the Field, Exclude and Update
 * settings of that base class.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace synoro.Pages.UserControls
{
    public class CheckBoxDB : ClsMyUserControls
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl CheckBoxDBDiv;
        protected System.Web.UI.WebControls.CheckBox myCheckBox;

        public event System.EventHandler CheckedChanged;

        public override bool Visible
        {
            get
            {
                // Hidden means the style text contains display:none anywhere. Any other style,
                // including an empty one, counts as visible.
                return CheckBoxDBDiv.Style.Value.IndexOf("display:none") > -1 ? false : true;
            }
            set
            {
                // Both markers are stripped before one is appended, so repeated calls never stack
                // them. Example: "width:100px; display:none;" set to true becomes "width:100px;"
                // and then "width:100px; display:normal;".
                if (value)
                {
                    CheckBoxDBDiv.Style.Value = CheckBoxDBDiv.Style.Value.Replace("display:none;", "").Trim();
                    CheckBoxDBDiv.Style.Value = CheckBoxDBDiv.Style.Value.Replace("display:normal;", "").Trim();
                    CheckBoxDBDiv.Style.Value = CheckBoxDBDiv.Style.Value + " display:normal;";
                }
                else
                {
                    CheckBoxDBDiv.Style.Value = CheckBoxDBDiv.Style.Value.Replace("display:none;", "").Trim();
                    CheckBoxDBDiv.Style.Value = CheckBoxDBDiv.Style.Value.Replace("display:normal;", "").Trim();
                    CheckBoxDBDiv.Style.Value = CheckBoxDBDiv.Style.Value + " display:none;";
                }
            }
        }

        public System.Drawing.Color ForeColor
        {
            set
            {
                myCheckBox.ForeColor = value;
            }
        }

        public Boolean FontBold
        {
            set
            {
                myCheckBox.Font.Bold = value;
            }
        }

        public System.Web.UI.WebControls.FontUnit FontSize
        {
            set
            {
                myCheckBox.Font.Size = value;
            }
        }

        public Boolean AutoPostBack
        {
            get
            {
                return myCheckBox.AutoPostBack;
            }
            set
            {
                myCheckBox.AutoPostBack = value;
            }
        }

        public Boolean Checked
        {
            get
            {
                return myCheckBox.Checked;
            }
            set
            {
                myCheckBox.Checked = value;
            }
        }

        public Boolean ReadOnly
        {
            set
            {
                // Read-only is just the inverse of Enabled. It has no getter, so read Enabled
                // instead.
                myCheckBox.Enabled = !value;
            }
        }

        public Boolean Enabled
        {
            get
            {
                return myCheckBox.Enabled;
            }
            set
            {
                myCheckBox.Enabled = value;
            }
        }

        public String Text
        {
            get
            {
                return myCheckBox.Text;
            }
            set
            {
                myCheckBox.Text = value;
            }
        }

        /// <summary>
        /// Label is a second name for Text; both read and write the same checkbox caption.
        /// </summary>
        public String Label
        {
            get
            {
                return myCheckBox.Text;
            }
            set
            {
                myCheckBox.Text = value;
            }
        }

        public Unit Width
        {
            get
            {
                return myCheckBox.Width;
            }
            set
            {
                myCheckBox.Width = value;
            }
        }

        public System.Web.UI.WebControls.CheckBox GetCheckBox
        {
            get
            {
                return myCheckBox;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
           
                // Attached on every load, so a postback caused by the checkbox (with AutoPostBack
                // on) still reaches CheckedChanged, which ASP.NET raises after Load.
                myCheckBox.CheckedChanged += new System.EventHandler(MyCheckBox_CheckedChanged);
            
        }

        private void MyCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (CheckedChanged != null)
            {
                CheckedChanged(sender, e);
            }
        }
    }
}
