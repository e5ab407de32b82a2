/*
 * Picks a time of day with two drop-downs, filled at init with 00–23 and 00–59, so each selected
 * index equals the hour or minute itself. Idopont combines the two with today's date, and setting
 * it selects the hour and minute of the given DateTime; no selection counts as 0.
 */
using System;
using System.Web.UI;

namespace synoro.Pages.UserControls
{
    /// <summary>
    /// Időpont (óra, perc) választó.
    /// </summary>
    public partial class WebTimePicker : UserControl
    {
        protected void Page_Init(object sender, EventArgs e)
        {
            for (int i = 0; i < 24; i++) OraDDL.Items.Add(i.ToString("00"));
            for (int i = 0; i < 60; i++) PercDDL.Items.Add(i.ToString("00"));
        }

        public int ora
        {
            get { return OraDDL.SelectedIndex < 0 ? 0 : OraDDL.SelectedIndex; }
        }

        public int perc
        {
            get { return PercDDL.SelectedIndex < 0 ? 0 : PercDDL.SelectedIndex; }
        }

        public DateTime Idopont
        {
            // E.g. 14 and 5 selected gives today at 14:05. The date part of a value set here is
            // dropped.
            get { return DateTime.Today.AddHours(ora).AddMinutes(perc); }
            set
            {
                OraDDL.SelectedIndex = value.Hour;
                PercDDL.SelectedIndex = value.Minute;
            }
        }

        public bool Enabled
        {
            get { return OraDDL.Enabled; }
            set { OraDDL.Enabled = PercDDL.Enabled = value; }
        }

        public void reset()
        {
            OraDDL.SelectedIndex = PercDDL.SelectedIndex = 0;
        }
    }
}
