/*
 * A from/to date pair with one label, exposing the text boxes, their text, their parsed dates and
 * combined width and read-only settings to a hosting page.
 */
using AjaxControlToolkit;
using System;
using System.Drawing;
using System.Web.UI.WebControls;
using synoro.Pages.UserControls;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls
{
    public partial class InputDateRange : ClsMyUserControls
    {
        public TextBox GetDateTolTextBox { get { return DateTolTextBox; } }
        public TextBox GetDateIgTextBox { get { return DateIgTextBox; } }

        public bool AutoPostBack { get { return DateTolTextBox.AutoPostBack; } set { DateTolTextBox.AutoPostBack = DateIgTextBox.AutoPostBack = value; } }

        /// <summary>
        /// Each box gets half the width, truncated to whole pixels by the cast, so 301px gives
        /// 150px; the label gets the full width.
        /// </summary>
        public Unit Width { set { DateTolTextBox.Width = DateIgTextBox.Width = (Unit)(value.Value / 2.0); InputDateLabel.Width = value; } }

        public string Label { get { return InputDateLabel.Text; } set { InputDateLabel.Text = value; } }

        /// <summary>
        /// The setter greys and locks both boxes and disables both calendars, but the getter reads
        /// only the from box.
        /// </summary>
        public bool ReadOnly
        {
            get { return DateTolTextBox.ReadOnly; }
            set
            {
                DateTolTextBox.BackColor = value ? Color.LightGray : Color.White;
                DateTolTextBox.ReadOnly = value;
                CalendarExtenderDatumTol.Enabled = !value;
                DateIgTextBox.BackColor = value ? Color.LightGray : Color.White;
                DateIgTextBox.ReadOnly = value;
                CalendarExtenderDatumIg.Enabled = !value;
            }
        }

        /// <summary>
        /// These check only that text is present, not that it forms a valid date.
        /// </summary>
        public bool VanDatumTol { get { return DateTolTextBox.Text.Length > 0; } }
        public bool VanDatumIg { get { return DateIgTextBox.Text.Length > 0; } }

        public string TextTol { get { return DateTolTextBox.Text; } set { DateTolTextBox.Text = value; } }
        public string TextIg { get { return DateIgTextBox.Text; } set { DateIgTextBox.Text = value; } }

        /// <summary>
        /// Convert.ToDateTime uses the current culture and throws on empty text, so check
        /// VanDatumTol or VanDatumIg first.
        /// </summary>
        public DateTime DateTimeTol { get { return Convert.ToDateTime(DateTolTextBox.Text); } }
        public DateTime DateTimeIg { get { return Convert.ToDateTime(DateIgTextBox.Text); } }

        public Label GetLabel { get { return InputDateLabel; } }

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
