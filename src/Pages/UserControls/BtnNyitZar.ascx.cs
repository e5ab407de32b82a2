/*
 * Gives a button that opens or shuts every CollapsiblePanelExtender under MyPanel, or under the
 * whole page when MyPanel is null, and switches its own caption to match. The open state lives in
 * view state, so it survives postbacks. A click inverts the state and hands it to OpenClosePanels,
 * which stores it and then walks the control tree recursively. SzukitoGC_Edit_Mode_Event only
 * resets the state to closed and leaves the panels as they are.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace synoro.Pages.UserControls
{
    /// <summary>
    /// Gomb, amely a MyPanel (ha nincs megadva, az egész oldal) összes összecsukható paneljét kinyitja vagy becsukja.
    /// </summary>
    public partial class BtnNyitZar : UserControl
    {
        public Panel MyPanel { get; set; }

        private bool Nyitva
        {
            // A missing entry (first request, or after view state loss) reads as closed.
            get { return ViewState["Nyitva"] != null && (bool)ViewState["Nyitva"]; }
            set
            {
                ViewState["Nyitva"] = value;
                NyitZarButton.Text = value ? "Mind becsuk" : "Mind kinyit";
            }
        }

        protected void NyitZarButton_Click(object sender, EventArgs e)
        {
            OpenClosePanels(MyPanel ?? (Control)Page, !Nyitva);
        }

        /// <summary>Új rekord vagy szerkesztés kezdetén: a gomb alaphelyzetbe (becsukott állapot) áll.</summary>
        public void SzukitoGC_Edit_Mode_Event()
        {
            Nyitva = false;
        }

        public void OpenClosePanels(Control miben, bool nyit)
        {
            Nyitva = nyit;
            Nyit_Zar(miben, nyit);
        }

        private void Nyit_Zar(Control miben, bool nyit)
        {
            foreach (Control egy_elem in miben.Controls)
            {
                AjaxControlToolkit.CollapsiblePanelExtender cpe = egy_elem as AjaxControlToolkit.CollapsiblePanelExtender;
                if (cpe != null)
                {
                    // Both properties are set because the extender reads ClientState before
                    // Collapsed; the text is "True" or "False". A matched extender is not searched
                    // further, and childless controls end the recursion.
                    cpe.Collapsed = !nyit;
                    cpe.ClientState = (!nyit).ToString();
                }
                else if (egy_elem.Controls.Count > 0) Nyit_Zar(egy_elem, nyit);
            }
        }
    }
}
