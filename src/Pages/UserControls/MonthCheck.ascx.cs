/*
 * Builds a day picker for a date range. For every calendar month the range touches, it adds a bold
 * month heading and a horizontal checkbox list of all of that month's days.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Data;


namespace synoro.Pages.UserControls
{
    public partial class MonthCheckBox : System.Web.UI.UserControl
    {

        public void checkBoxInitByDate(DateTime dateFr, DateTime dateTo, DataTable days)
        {
            // The panel is cleared first, so a repeated call replaces the old lists. If the start
            // is after the end, the loop never runs and the panel stays empty.
            monthPanel.Controls.Clear();
            DateTime dateCurrFr;
            DateTime dateCurrTo;

            int i = 1;
            dateCurrFr = dateFr;
            while (dateCurrFr <= dateTo)
            {
                // Each pass runs from dateCurrFr to the month's last day, or to dateTo if that
                // comes sooner. For example, a range from the 20th of one month to the 10th of the
                // next gives days 20 to month end, then days 1 to 10.
                dateCurrTo = new DateTime(dateCurrFr.Year, dateCurrFr.Month, DateTime.DaysInMonth(dateCurrFr.Year, dateCurrFr.Month));
                if (dateTo < dateCurrTo)
                {
                    dateCurrTo = dateTo;
                }
                #region create controls
                Label monthName = new Label();
                monthName.ID = "monthName" + i.ToString();
                monthName.Width = 250;
                monthName.Visible = true;
                monthName.EnableViewState = false;
                monthName.Font.Bold = true;
                monthName.ForeColor = Color.Black;
                monthPanel.Controls.Add(monthName);
                CheckBoxList chkList = new CheckBoxList();
                chkList.AutoPostBack = false;
                chkList.RepeatDirection = RepeatDirection.Horizontal;
                chkList.ID = "chklistDays" + i.ToString();
                monthPanel.Controls.Add(chkList);
                chkList.Items.Clear();
                #endregion
                // The month name always comes from the Hungarian culture, whatever culture the
                // request uses.
                monthName.Text = string.Format(" {0} {1}", dateCurrFr.Year, dateCurrFr.ToString("MMMM", CultureInfo.CreateSpecificCulture("hu")));
                for (int j = 1; j <= DateTime.DaysInMonth(dateCurrFr.Year, dateCurrFr.Month); j++)
                {
                    DayOfWeek dayM = (new DateTime(dateCurrFr.Year, dateCurrFr.Month, j)).DayOfWeek;
                    ListItem item = new ListItem(j.ToString(), j.ToString(), false);
                    chkList.Items.Add(item);
                    // Only day numbers are compared, which works because each pass stays inside
                    // one month. Days outside the range are shown but disabled.
                    if (j >= dateCurrFr.Day && j <= dateCurrTo.Day)
                    {
                        item.Enabled = true;
                        item.Selected = true;
                    }
                    else
                    {
                        item.Enabled = false;
                        item.Selected = false;
                    }
                    #region sun and sat style                    
                    // Weekend days are drawn red and unchecked even when they fall inside the
                    // range; they remain enabled, so the user can still tick them.
                    if (dayM == DayOfWeek.Sunday || dayM == DayOfWeek.Saturday)
                    {
                        item.Attributes.Add("style", "color:red");
                        item.Selected = false;
                    }
                    else
                    {
                        item.Attributes.Add("style", "color:white");
                    }
                    #endregion
                }
                // The next pass starts on the day after this one ended, which is the 1st of the
                // following month.
                dateCurrFr = dateCurrTo.AddDays(1);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
