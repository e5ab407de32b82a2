/*
 * Wraps a captioned drop-down list, a required-field validator and its callout extender inside a
 * div, so a page can treat them as one input. Showing and hiding edit the div's inline display
 * rule rather than the server-side Visible flag, and hiding also switches off the validator. Items
 * come from a database query or from string arrays, with an optional blank first entry.
 * SelectedValue raises Fill_Up_Event first, so a host can load items just before the selection is
 * applied. Required turns the callout off, so Set_Show_Errors must be called after it for callouts
 * to appear.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;


namespace synoro.Pages.UserControls
{
    public class DropDownDataBase : ClsMyUserControls
    {
        private bool _readonly;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DropDownDataBasediv;
        protected System.Web.UI.WebControls.Label DDDBLabelCaption;
        protected System.Web.UI.WebControls.DropDownList mainDropDownList;
        protected System.Web.UI.WebControls.RequiredFieldValidator DDRFV;
        protected AjaxControlToolkit.ValidatorCalloutExtender DDVCE;

        /// <summary>
        /// Raised with no arguments at the start of the SelectedValue setter, so subscribers can
        /// fill the list before the value is looked up.
        /// </summary>
        public delegate void Fill_Up_Delegate();
        public event Fill_Up_Delegate Fill_Up_Event;

        /// <summary>
        /// Re-raised from the inner list's own SelectedIndexChanged, passing the list as sender and
        /// its event args unchanged.
        /// </summary>
        public event System.EventHandler SelectedIndexChanged;
        #region ez kell
        /// <summary>
        /// Visibility is done through CSS only: base.Visible is never touched, so the markup still
        /// renders and is only hidden in the browser.
        /// </summary>
        public override bool Visible
        {
            set
            {
                // Both display markers are removed before one is appended, so repeated calls never
                // stack rules; for example "width:90px; display:none;" becomes "width:90px;" and
                // then "width:90px; display:normal;".
                if (value)
                {
                    DropDownDataBasediv.Style.Value = DropDownDataBasediv.Style.Value.Replace("display:none;", "").Trim();
                    DropDownDataBasediv.Style.Value = DropDownDataBasediv.Style.Value.Replace("display:normal;", "").Trim();
                    DropDownDataBasediv.Style.Value = DropDownDataBasediv.Style.Value + " display:normal;";
                }
                else
                {
                    DropDownDataBasediv.Style.Value = DropDownDataBasediv.Style.Value.Replace("display:none;", "").Trim();
                    DropDownDataBasediv.Style.Value = DropDownDataBasediv.Style.Value.Replace("display:normal;", "").Trim();
                    DropDownDataBasediv.Style.Value = DropDownDataBasediv.Style.Value + " display:none;";
                    // A hidden list must not block submission, so its required check is turned
                    // off; showing it again does not turn it back on.
                    this.Required = false;
                }
            }
            get
            {
                // Any occurrence of "display:none" in the inline style counts as hidden, including
                // one written directly in the markup.
                return (DropDownDataBasediv.Style.Value.IndexOf("display:none") > -1) ? false : true;
            }
        }

        /// <summary>
        /// Hiding already clears Required through Visible, and showing leaves Required as it was.
        /// </summary>
        public bool VisibleRequired
        {
            get { return Visible; }
            set
            {
                Visible = value;
                if (value == false) Required = false;
            }
        }

        public string Label
        {
            set { DDDBLabelCaption.Text = value; }
            get { return DDDBLabelCaption.Text; }
        }
        public bool AutoPostBack
        {
            get
            {
                return mainDropDownList.AutoPostBack;


            }
            set
            {
                mainDropDownList.AutoPostBack = value;
            }
        }
        public bool Bold
        {
            set { DDDBLabelCaption.Font.Bold = value; }
        }
        public System.Web.UI.WebControls.Label GetLabel
        {
            get { return DDDBLabelCaption; }
        }
        public System.Web.UI.WebControls.DropDownList GetDropDownList { get { return mainDropDownList; } }
        public Unit Width
        {
            set { mainDropDownList.Width = value; }
        }

        public bool Enabled
        {
            get { return mainDropDownList.Enabled; }
            set { mainDropDownList.Enabled = value; }
        }
        public string SelectedValue
        {
            set
            {
                // Handlers run first so that a list filled on demand has its items before the
                // value is matched.
                if (Fill_Up_Event != null) Fill_Up_Event();
                // DropDownList throws when the value is not among its items; the catch falls back
                // to the first item, so an unknown value selects index 0, which is the blank entry
                // when the list was filled with one.
                try
                {
                    mainDropDownList.SelectedValue = value;
                }
                catch (Exception)
                {
                    mainDropDownList.SelectedIndex = 0;

                }

            }
            get
            {
                return mainDropDownList.SelectedValue;
            }
        }
        public string ValidationGroup
        {
            get { return mainDropDownList.ValidationGroup; }
            set
            {
                mainDropDownList.ValidationGroup = value;
                DDRFV.ValidationGroup = value;

            }
        }
        public string ErrorMessage
        {
            set
            {
                DDRFV.ErrorMessage = value;
            }
        }
        /// <summary>
        /// Reads and writes the validator's Enabled flag; the caption turns red (#cc0808) while
        /// required and black otherwise.
        /// </summary>
        public bool Required
        {
            get
            {
                return DDRFV.Enabled;
            }
            set
            {
                DDRFV.Enabled = value;
                // The callout is reset to off on every change, so Set_Show_Errors(true) only has
                // effect if it is called after this setter.
                DDVCE.Enabled = false;
                if (value) DDDBLabelCaption.ForeColor = ColorTranslator.FromHtml("#cc0808");
                else DDDBLabelCaption.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// Turns only this control's callout on or off; ErrorMsgController does the same for every
        /// callout under a container.
        /// </summary>
        public void Set_Show_Errors(bool seb)
        {
            DDVCE.Enabled = seb;
        }

        /// <summary>
        /// When true, disables the list and colours it silver; when false, re-enables it with a
        /// white background. Either way it overwrites any value set through Enabled.
        /// </summary>
        public bool ReadOnly
        {
            get { return _readonly; }
            set
            {
                _readonly = value;
                mainDropDownList.Enabled = !value;
                mainDropDownList.BackColor = ((value == true) ? System.Drawing.Color.Silver : System.Drawing.Color.White);

            }
        }
        /// <summary>
        /// Selects the first item, which is the blank entry when the list was filled with one.
        /// </summary>
        public void Reset()
        {
            mainDropDownList.SelectedIndex = 0;

        }
        /// <summary>
        /// SelectedItem is null when the list has no items, so reading this on an empty list
        /// throws.
        /// </summary>
        public string SelectedText
        {
            get { return mainDropDownList.SelectedItem.Text; }
        }
        public ListItem SelectedItem
        {
            get { return mainDropDownList.SelectedItem; }
        }
        public int SelectedIndex
        {
            get { return mainDropDownList.SelectedIndex; }
            set { mainDropDownList.SelectedIndex = value; }
        }
        public ListItemCollection Items
        {
            get
            {
                return mainDropDownList.Items;
            }
        }
        /// <summary>
        /// Replaces all items with the rows of the query result, taking column 0 as the display
        /// text and column 1 as the value, so the query must return them in that order. When
        /// uressor is true, a blank item is inserted first and selected, with value "-1" if MinEgy
        /// is true and "0" otherwise. For example, rows ("A", 5) and ("B", 7) with both flags true
        /// give ("", "-1"), ("A", "5"), ("B", "7").
        /// </summary>
        public void FillFromDataBase(SelectString selectString, bool uressor, bool MinEgy = false)
        {
            // The connection is chosen from the value of the request's "Catalog" cookie; when that
            // cookie is absent the indexer yields null and .Value throws before any item is
            // cleared.
            var cnn = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            var Tabla = DataBaseFuncClass.RetriveWholeTable(selectString, cnn);

            // Items are cleared only after the query has run, so a query that throws leaves the
            // previous items in place.
            mainDropDownList.Items.Clear();
            if (uressor)
            {
                if (MinEgy) mainDropDownList.Items.Add(new ListItem("", "-1"));
                else mainDropDownList.Items.Add(new ListItem("", "0"));
                mainDropDownList.Items[0].Selected = true;
            }

            foreach (DataRow dr in Tabla.Rows)
            {
                mainDropDownList.Items.Add(new ListItem(dr[0].ToString(), dr[1].ToString()));
            }
        }

        /// <summary>
        /// Same as the overload above but takes a plain query string, and its optional blank entry
        /// always has value "0".
        /// </summary>
        public void FillFromDataBase(string selectString, bool uressor)
        {
            var cnn = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            var Tabla = DataBaseFuncClass.RetriveWholeTable(selectString, cnn);

            mainDropDownList.Items.Clear();
            if (uressor)
            {
                mainDropDownList.Items.Add(new ListItem("", "0"));
                mainDropDownList.Items[0].Selected = true;
            }

            foreach (DataRow dr in Tabla.Rows)
            {
                mainDropDownList.Items.Add(new ListItem(dr[0].ToString(), dr[1].ToString()));
            }


        }
        /// <summary>
        /// Loads items from a two-dimensional array in which row i gives the text at [i,0] and the
        /// value at [i,1]; columns after index 1 are ignored.
        /// </summary>
        public void FillFromArray(string[,] Tomb, bool uressor = false)
        {
            if (Tomb.Rank != 2) return;
            mainDropDownList.Items.Clear();
            if (uressor)
            {
                mainDropDownList.Items.Add(new ListItem("", "0"));
                mainDropDownList.Items[0].Selected = true;
            }
            for (int i = 0; i < Tomb.GetLength(0); i++)
            {
                mainDropDownList.Items.Add(new ListItem(Tomb[i, 0], Tomb[i, 1]));

            }
            // Selects the first item whether or not it is the blank entry.
            mainDropDownList.Items[0].Selected = true;
        }
        /// <summary>
        /// Jagged-array variant: each inner array supplies the text at [0] and the value at [1], so
        /// a record shorter than two elements throws IndexOutOfRangeException.
        /// </summary>
        public void FillFromArray(string[][] Tomb, bool uressor = false)
        {

            mainDropDownList.Items.Clear();
            if (uressor)
            {
                mainDropDownList.Items.Add(new ListItem("", "0"));
                mainDropDownList.Items[0].Selected = true;
            }
            foreach (string[] rekord in Tomb)
            {
                mainDropDownList.Items.Add(new ListItem(rekord[0], rekord[1]));

            }
            mainDropDownList.Items[0].Selected = true;
        }
        /// <summary>
        /// The handler is attached on every load because event wiring is not kept across postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            mainDropDownList.SelectedIndexChanged += new EventHandler(MainDropDownList_SelectedIndexChanged);

        }

        private void MainDropDownList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectedIndexChanged != null) SelectedIndexChanged(sender, e);
        }
        #endregion

    }
}
