/*
 * A labelled radio button list inside a div, filled from a database query or from string arrays.
 * It uses the same style-based visibility and required-validator handling as the masked text box
 * field. FillFromDataBase and both FillFromArray overloads clear the list before adding; the first
 * column or element becomes the item text and the second its value. SelectedValue reports 0 when
 * nothing is chosen, so callers always get a non-empty string.
 */
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;

namespace synoro.Pages.UserControls
{
    public partial class RadioButtonListDb : ClsMyUserControls
    {

        public override bool Visible
        {
            // The list counts as hidden when display:none appears anywhere in the div's inline
            // style.
            get { return this.myRadiodiv.Style.Value.IndexOf("display:none") > -1 ? false : true; }
            set
            {
                if (value)
                {
                    // Both display markers are removed before one is appended, so the style keeps
                    // a single entry however often this is set. Hiding also drops the required
                    // check.
                    this.myRadiodiv.Style.Value = this.myRadiodiv.Style.Value.Replace("display:none;", "").Trim();
                    this.myRadiodiv.Style.Value = this.myRadiodiv.Style.Value.Replace("display:normal;", "").Trim();
                    this.myRadiodiv.Style.Value += " display:normal;";
                }
                else
                {
                    this.myRadiodiv.Style.Value = this.myRadiodiv.Style.Value.Replace("display:none;", "").Trim();
                    this.myRadiodiv.Style.Value = this.myRadiodiv.Style.Value.Replace("display:normal;", "").Trim();
                    this.myRadiodiv.Style.Value += " display:none;";
                    this.Required = false;
                }
            }
        }
        public bool VisibleRequired
        {
            get { return this.Visible; }
            set
            {
                // Setting false hides the list, and Visible already clears Required in that case.
                this.Visible = value;
                if (value)
                {
                    this.Required = true;
                }
            }
        }

        public bool AutoPostBack
        {
            get { return myRadioButtonList.AutoPostBack; }
            set { this.myRadioButtonList.AutoPostBack = value; }
        }

        public ListItemCollection Items
        {
            get { return this.myRadioButtonList.Items; }
        }

        public void FillFromDataBase(SelectString selectString)
        {
            // The request must carry a Catalog cookie to choose the connection. The whole table is
            // read before the list is cleared, so a failing query leaves the old items in place.
            SqlConnection kapcsolat = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            DataTable dataTableM = DataBaseFuncClass.RetriveWholeTable(selectString, kapcsolat);
            myRadioButtonList.Items.Clear();
            foreach (DataRow sorM in dataTableM.Rows)
            {
                // Column 0 becomes the shown text and column 1 the value; any further columns are
                // ignored.
                myRadioButtonList.Items.Add(new ListItem(sorM[0].ToString(), sorM[1].ToString()));
            }
        }

        public void FillFromArray(string[,] Tomb)
        {
            if (Tomb.Rank != 2)
            {
                return;
            }
            myRadioButtonList.Items.Clear();
            // One item is added per first-dimension index, and only the first two columns are
            // read.
            for (int i = 0; i < Tomb.GetLength(0); i++)
            {
                myRadioButtonList.Items.Add(new ListItem(Tomb[i, 0], Tomb[i, 1]));
            }
        }

        public void FillFromArray(string[][] Tomb)
        {
            myRadioButtonList.Items.Clear();
            foreach (string[] elem in Tomb)
            {
                // Each inner array needs at least two elements: the text, then the value.
                myRadioButtonList.Items.Add(new ListItem(elem[0], elem[1]));
            }
        }

        public string SelectedValue
        {
            get
            {
                // When nothing is selected the result is the string 0 rather than an empty string.
                return this.myRadioButtonList.SelectedValue.Length == 0 ? "0" : this.myRadioButtonList.SelectedValue;
            }
            set { this.myRadioButtonList.SelectedValue = value; }
        }

        public RadioButtonList GetRadioButtonList { get { return myRadioButtonList; } }

        public bool Enabled
        {
            get { return this.myRadioButtonList.Enabled; }
            set { this.myRadioButtonList.Enabled = value; }
        }

        public string ValidationGroup
        {
            get { return this.myRadioButtonList.ValidationGroup; }
            set
            {
                myRadioButtonList.ValidationGroup = value;
                RFVTextBox.ValidationGroup = value;
            }
        }

        public string ErrorMessage
        {
            set
            {
                this.RFVTextBox.ErrorMessage = value;
            }
        }

        public bool Required
        {
            get { return RFVTextBox.Enabled; }
            set
            {
                // Changing Required always switches the error callout off; Set_Show_Errors(true)
                // turns it back on. Required lists get a red label.
                this.RFVTextBox.Enabled = value;
                VCETextBox.Enabled = false;
                if (value)
                {
                    this.myLabel.ForeColor = System.Drawing.ColorTranslator.FromHtml("#cc0808");
                }
                else { this.myLabel.ForeColor = System.Drawing.Color.Black; }
            }
        }

        public void Set_Show_Errors(bool seb)
        {
            this.VCETextBox.Enabled = seb;
        }

        public string Label
        {
            get { return this.myLabel.Text; }
            set { this.myLabel.Text = value; }
        }
        protected void Page_Load(object sender, System.EventArgs e)
        {

        }
    }
}
