/*
 * Wraps a captioned CheckBoxList with a custom validator and can make the list act as
 * single-choice or multi-choice. Hiding the list also switches off Required, and Required in turn
 * enables the validator and colours the caption. Items can be filled from a database query through
 * FillFromDataBase, then selected or read by value or by text; the selection getters return the
 * first checked item or null. In single-choice mode, a client-side radioMe handler is attached and
 * SelectedValue clears the other items.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Drawing;
using synoro.Class;

namespace synoro.Pages.UserControls
{
    public class CheckBoxListDataBase : System.Web.UI.UserControl
    {
        /// <summary>
        /// _readonly mirrors the last ReadOnly value, and multiSelect chooses how SelectedValue
        /// treats the other items. Both are plain fields, so they fall back to false on each
        /// request unless set again.
        /// </summary>
        private Boolean _readonly;
        private Boolean multiSelect;

        protected System.Web.UI.HtmlControls.HtmlGenericControl CBLDBdiv;
        protected System.Web.UI.WebControls.Label CBLDBLabelCaption;
        protected System.Web.UI.WebControls.CheckBoxList mainCheckBoxList;
        protected System.Web.UI.WebControls.CustomValidator CBLCV;

        public override Boolean Visible
        {
            get
            {
                return CBLDBdiv.Style.Value.IndexOf("display:none") > -1 ? false : true;
            }
            set
            {
                if (value)
                {
                    CBLDBdiv.Style.Value = CBLDBdiv.Style.Value.Replace("display:none;", "").Trim();
                    CBLDBdiv.Style.Value = CBLDBdiv.Style.Value.Replace("display:normal;", "").Trim();
                    CBLDBdiv.Style.Value = CBLDBdiv.Style.Value + " display:normal;";
                }
                else
                {
                    CBLDBdiv.Style.Value = CBLDBdiv.Style.Value.Replace("display:none;", "").Trim();
                    CBLDBdiv.Style.Value = CBLDBdiv.Style.Value.Replace("display:normal;", "").Trim();
                    CBLDBdiv.Style.Value = CBLDBdiv.Style.Value + " display:none;";
                    // Hiding also drops the requirement. Showing the list again through Visible
                    // does not restore it; VisibleRequired does.
                    Required = false;
                }
            }
        }

        public Boolean VisibleRequired
        {
            get
            {
                return Visible;
            }
            set
            {
                // True shows the list and turns Required on. False hides it, which through Visible
                // turns Required off. The getter is just Visible.
                Visible = value;
                if (value) Required = true;
            }
        }

        public String Label
        {
            get
            {
                return CBLDBLabelCaption.Text;
            }
            set
            {
                CBLDBLabelCaption.Text = value;
            }
        }

        public Boolean Bold
        {
            set
            {
                CBLDBLabelCaption.Font.Bold = value;
            }
        }

        public System.Web.UI.WebControls.Label GetLabel
        {
            get
            {
                return CBLDBLabelCaption;
            }
        }

        public Boolean AutoPostBack
        {
            get
            {
                return mainCheckBoxList.AutoPostBack;
            }
            set
            {
                mainCheckBoxList.AutoPostBack = value;
            }
        }

        /// <summary>
        /// A CheckBoxList komponens könnyebb elérésére
        /// </summary>
        public System.Web.UI.WebControls.CheckBoxList GetCheckBoxList
        {
            get
            {
                return mainCheckBoxList;
            }
        }

        /// <summary>
        /// A webVezérlő szélesség beállítására
        /// </summary>
        public Unit Width
        {
            set
            {
                mainCheckBoxList.Width = value;
            }
        }

        public Boolean Enabled
        {
            get
            {
                return mainCheckBoxList.Enabled;
            }
            set
            {
                mainCheckBoxList.Enabled = value;
            }
        }

        public String ValidationGroup
        {
            set
            {
                mainCheckBoxList.ValidationGroup = value;
                CBLCV.ValidationGroup = value;
            }
            get
            {
                return mainCheckBoxList.ValidationGroup;
            }
        }

        public String ErrorMessage
        {
            set
            {
                CBLCV.ErrorMessage = value;
            }
        }

        public Boolean Required
        {
            get
            {
                return CBLCV.Enabled;
            }
            set
            {
                // Enabling the validator is what makes the list required. The caption colour only
                // marks this: the given HTML colour when required, black otherwise.
                CBLCV.Enabled = value;
                if (value)
                    CBLDBLabelCaption.ForeColor = System.Drawing.ColorTranslator.FromHtml("#cc0808");
                else
                    CBLDBLabelCaption.ForeColor = System.Drawing.Color.Black;
            }
        }

        public Boolean ReadOnly
        {
            get
            {
                return _readonly;
            }
            set
            {
                // Stores the flag, disables the list and gives it a silver background; false
                // enables it again with a white background. It overwrites Enabled, so whichever of
                // ReadOnly and Enabled is set last wins.
                _readonly = value;
                mainCheckBoxList.Enabled = !value;
                mainCheckBoxList.BackColor = (value) ? System.Drawing.Color.Silver : System.Drawing.Color.White;
            }
        }

        public void Reset()
        {
            foreach (System.Web.UI.WebControls.ListItem item in mainCheckBoxList.Items)
            {
                item.Selected = false;
            }
        }

        public Boolean MultiSelect
        {
            set
            {
                multiSelect = value;
                if (value)
                {
                    mainCheckBoxList.Attributes.Remove("onclick");
                }
                else
                {
                    // In single-select mode, the client-side radioMe function is called on clicks
                    // on the list. Multi-select removes that attribute again.
                    mainCheckBoxList.Attributes.Add("onclick", "radioMe(event);");
                }
            }
            get
            {
                return multiSelect;
            }
        }

        public System.Web.UI.WebControls.ListItemCollection Items
        {
            get
            {
                return mainCheckBoxList.Items;
            }
        }

        public string SelectedValue
        {
            set
            {
                // Selects every item whose value matches, so duplicates are all selected. With
                // items 1, 2, 3 and item 1 checked, setting "2" in single-select mode leaves only
                // 2 checked, while in multi-select mode both 1 and 2 stay checked. A value that
                // matches no item clears everything in single-select mode and changes nothing in
                // multi-select mode.
                foreach (System.Web.UI.WebControls.ListItem item in mainCheckBoxList.Items)
                {
                    if (item.Value == value)
                    {
                        item.Selected = true;
                    }
                    else
                    {
                        if (!multiSelect) item.Selected = false; //A multiSelect vezérlőnél átugorjuk a többi item false-ra tételét
                    }
                }
            }
            get
            {
                // Returns the value of the first checked item in list order, or null when none is
                // checked. With 2 and 3 checked, it returns "2".
                foreach (System.Web.UI.WebControls.ListItem item in mainCheckBoxList.Items)
                {
                    if (item.Selected == true)
                    {
                        return item.Value;
                    }
                }
                return null;
            }
        }

        public String SelectedText
        {
            set
            {
                // Unlike SelectedValue, this only adds to the selection and never clears other
                // items, whatever the mode.
                foreach (System.Web.UI.WebControls.ListItem item in mainCheckBoxList.Items)
                {
                    if (item.Text == value)
                    {
                        item.Selected = true;
                    }
                }
            }
            get
            {
                foreach (System.Web.UI.WebControls.ListItem item in mainCheckBoxList.Items)
                {
                    if (item.Selected == true)
                    {
                        return item.Text;
                    }
                }
                return null;
            }
        }

        public void FillFromDataBase(SelectString selectString)
        {
            // The connection is resolved from the Catalog cookie, so that cookie must be present.
            System.Data.SqlClient.SqlConnection conT = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            System.Data.DataTable dt = DataBaseFuncClass.RetriveWholeTable(selectString, conT);

            // Existing items are cleared first, so each call replaces the list rather than adding
            // to it.
            mainCheckBoxList.Items.Clear();

            foreach (System.Data.DataRow dr in dt.Rows)
            {
                // The query's first column becomes the item text and the second its value: a row
                // ("Alpha", 7) yields text "Alpha" and value "7".
                mainCheckBoxList.Items.Add(new System.Web.UI.WebControls.ListItem(dr[0].ToString(), dr[1].ToString()));
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
