/*
 * A user control that pairs a checkbox with two numeric text boxes, one daily and one monthly,
 * inside one div. The text boxes are enabled only while the control is enabled and the box is
 * checked, and unchecking sets both to 0. Each part can carry a database field name (FieldCB,
 * FieldTBNapi, FieldTBHavi); Hanyadik sets all three from one suffix, and a name of one character
 * or less counts as no field. Visibility is switched through the div's inline display style, while
 * the server-side Visible flag of the control stays untouched. Update and Exclude are plain flags
 * that are only stored here.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AjaxControlToolkit;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.UserControls
{
    public class ExtendedCheckBoxDB : System.Web.UI.UserControl
    {
        bool _Update;
        bool _Exclude; // kizárja az update-t

        /// <summary>
        /// Each name has a matching Van flag, and the setter always changes both together; the flag
        /// is true only for names longer than one character.
        /// </summary>
        string _FieldCB;
        bool _VanFieldCB;
        string _FieldTBNapi;
        bool _VanFieldTBNapi;
        string _FieldTBHavi;
        bool _VanFieldTBHavi;

        protected HtmlGenericControl ExtCheckBoxDBDiv;
        protected CheckBox myCheckBox;
        protected Label LabelCheckBox;
        protected TextBox TBExtNapi;
        protected FilteredTextBoxExtender FiltTBExtTBLNapi;
        protected Label LabelNapi;
        protected TextBox TBExtHavi;
        protected FilteredTextBoxExtender FiltTBExtTBLHavi;
        protected Label LabelHavi;

        public bool Update
        {
            get { return _Update; }
            set { _Update = value; }
        }

        public bool Exclude
        {
            get { return _Exclude; }
            set { _Exclude = value; }
        }

        public override bool Visible
        {
            get
            {
                // Reports visible unless the inline style contains "display:none".
                return !(this.ExtCheckBoxDBDiv.Style.Value.IndexOf("display:none") > -1);
            }
            set
            {
                if (value)
                {
                    // Both display entries are removed first, so the style never holds more than
                    // one. Example: "width:10px; display:none;" set to true becomes "width:10px;
                    // display:normal;".
                    this.ExtCheckBoxDBDiv.Style.Value = this.ExtCheckBoxDBDiv.Style.Value.Replace("display:none;", "").Trim();
                    this.ExtCheckBoxDBDiv.Style.Value = this.ExtCheckBoxDBDiv.Style.Value.Replace("display:normal;", "").Trim();
                    this.ExtCheckBoxDBDiv.Style.Value += " display:normal;";
                }
                else
                {
                    this.ExtCheckBoxDBDiv.Style.Value = this.ExtCheckBoxDBDiv.Style.Value.Replace("display:none;", "").Trim();
                    this.ExtCheckBoxDBDiv.Style.Value = this.ExtCheckBoxDBDiv.Style.Value.Replace("display:normal;", "").Trim();
                    this.ExtCheckBoxDBDiv.Style.Value += " display:none;";
                }
            }
        }

        public bool Enabled
        {
            get
            {
                // Reads only the checkbox, while the setter enables or disables all three parts.
                return myCheckBox.Enabled;
            }
            set
            {
                this.TBExtNapi.Enabled = TBExtHavi.Enabled = myCheckBox.Enabled = value;
            }
        }


        public bool FontBold
        {
            set
            {
                // Write-only; one value sets the bold state of all three labels.
                LabelCheckBox.Font.Bold = LabelNapi.Font.Bold = LabelHavi.Font.Bold = value;

            }
        }

        #region CheckBoxDB

        /// <summary>
        /// Adatbázisban levő mező neve, INT típus
        /// </summary>
        public string FieldCB
        {
            get
            {
                return _VanFieldCB ? _FieldCB : null;
            }
            set
            {
                // "X" or "" clears the field, and the getter then returns null; "ID" is kept.
                if (value.Length > 1)
                {
                    _FieldCB = value;
                    _VanFieldCB = true;
                }
                else
                {
                    _FieldCB = "";
                    _VanFieldCB = false;
                }
            }
        }

        public bool VanFieldCB
        {
            get { return _VanFieldCB; }
        }
        /// <summary>
        /// Another name for FieldCB, sharing the same backing fields.
        /// </summary>
        public string Field
        {
            get
            {
                return _VanFieldCB ? _FieldCB : null;
            }
            set
            {
                if (value.Length > 1)
                {
                    _FieldCB = value;
                    _VanFieldCB = true;
                }
                else
                {
                    _FieldCB = "";
                    _VanFieldCB = false;
                }
            }
        }
        public bool Checked
        {
            get
            {
                return this.myCheckBox.Checked;
            }
            set
            {
                this.myCheckBox.Checked = value;
            }

        }

        /// <summary>
        /// Csak a kijelzőn, nem módosítja az adatbázis rekordját. 
        /// Eredeti elemeinek lekérdezhetőségét nem biztosítja a metódus.
        /// </summary>
        public string LabelCB
        {
            get
            {
                return this.LabelCheckBox.Text;
            }
            set
            {
                // The suffix is stored in the label, so reading back "Ebéd" gives "Ebéd naponta ".
                this.LabelCheckBox.Text = value + " naponta ";
            }
        }

        /// <summary>
        /// Csak a kijelzőn, nem módosítja az adatbázis rekordját. 
        /// Eredeti elemeinek lekérdezhetőségét nem biztosítja a metódus.
        /// </summary>
        new public string Text
        {
            get
            {
                return this.LabelCheckBox.Text;
            }
            set
            {
                // Same label as LabelCB, with the same suffix added.
                this.LabelCheckBox.Text = value + " naponta ";
            }
        }


        public Unit WidthLabelCB
        {
            get
            {
                return this.LabelCheckBox.Width;
            }
            set
            {
                this.LabelCheckBox.Width = value;
            }
        }

        #endregion


        #region TBNapi

        /// <summary>
        /// DECIMAL(2,0) eddig a használat
        /// </summary>
        public string FieldTBNapi
        {
            get
            {
                return _VanFieldTBNapi ? _FieldTBNapi : null;
            }
            set
            {
                if (value.Length > 1)
                {
                    _FieldTBNapi = value;
                    _VanFieldTBNapi = true;
                }
                else
                {
                    _FieldTBNapi = "";
                    _VanFieldTBNapi = false;
                }
            }
        }

        public bool VanFieldTBNapi
        {
            get { return _VanFieldTBNapi; }
        }

        /// <summary>
        /// Csak a kijelzőn, nem módosítja az adatbázis rekordját. 
        /// Eredeti elemeinek lekérdezhetőségét nem biztosítja a metódus.
        /// </summary>
        public string LabelTBNapi
        {
            get
            {
                return this.LabelNapi.Text;
            }
            set
            {
                this.LabelNapi.Text = value;
            }
        }

        public decimal TextNapi
        {
            get
            {
                try
                {
                    // Empty or unreadable text gives 0 instead of an exception; parsing follows
                    // the current culture.
                    return Convert.ToDecimal(this.TBExtNapi.Text);
                }
                catch
                {
                    return 0;
                }
            }
            set
            {
                // "##0" rounds to a whole number, so 12.6 is shown as "13" and 0 as "0".
                TBExtNapi.Text = String.Format("{0:##0}", value);
            }
        }
        public Unit WidthLabelNapi
        {
            get
            {
                return this.LabelNapi.Width;
            }
            set
            {
                this.LabelNapi.Width = value;
            }
        }

        public Unit WidthTBExtNapi
        {
            get
            {
                return this.TBExtNapi.Width;
            }
            set
            {
                this.TBExtNapi.Width = value;
            }
        }

        #endregion

        #region TBHavi

        /// <summary>
        /// DECIMAL(2,0) eddig a használat
        /// </summary>
        public string FieldTBHavi
        {
            get
            {
                return _VanFieldTBHavi ? _FieldTBHavi : null;
            }
            set
            {
                if (value.Length > 1)
                {
                    _FieldTBHavi = value;
                    _VanFieldTBHavi = true;
                }
                else
                {
                    _FieldTBHavi = "";
                    _VanFieldTBHavi = false;
                }
            }
        }

        public bool VanFieldTBHavi
        {
            get { return _VanFieldTBHavi; }
        }

        /// <summary>
        /// Csak a kijelzőn, nem módosítja az adatbázis rekordját. 
        /// Eredeti elemeinek lekérdezhetőségét nem biztosítja a metódus.
        /// </summary>
        public string LabelTBHavi
        {
            get
            {
                return this.LabelHavi.Text;
            }
            set
            {
                this.LabelHavi.Text = value;
            }
        }

        public decimal TextHavi
        {
            get
            {
                try
                {
                    // Same parsing as TextNapi: empty or unreadable text gives 0.
                    return Convert.ToDecimal(this.TBExtHavi.Text);
                }
                catch
                {
                    return 0;
                }
            }
            set
            {
                // Rounds to a whole number, as TextNapi does.
                TBExtHavi.Text = String.Format("{0:##0}", value);
            }
        }
        public Unit WidthLabelHavi
        {
            get
            {
                return this.LabelHavi.Width;
            }
            set
            {
                this.LabelHavi.Width = value;
            }
        }

        public Unit WidthTBExtHavi
        {
            get
            {
                return this.TBExtHavi.Width;
            }
            set
            {
                this.TBExtHavi.Width = value;
            }
        }

        #endregion

        public string Hanyadik
        {
            set
            {
                // Example: "3" gives BoolEllat3, DecNapi3 and DecHavi3; even an empty suffix
                // leaves names longer than one character, so all three fields count as present.
                FieldCB = "BoolEllat" + value;
                FieldTBNapi = "DecNapi" + value;
                FieldTBHavi = "DecHavi" + value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The handler is attached on every load, and the direct call brings the text boxes in
            // line with the current checked state on every request.
            myCheckBox.CheckedChanged += new EventHandler(myCheckBox_CheckedChanged);
            myCheckBox_CheckedChanged(null, null);
        }

        void myCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // A checked box leaves the text boxes disabled if the control itself is disabled.
            TBExtNapi.Enabled = TBExtHavi.Enabled = this.Enabled ? myCheckBox.Checked : false;

            // Unchecking sets both values to 0, which the setters write as "0".
            if (myCheckBox.Checked == false)
                this.TextHavi = this.TextNapi = 0;
        }

    }
}
