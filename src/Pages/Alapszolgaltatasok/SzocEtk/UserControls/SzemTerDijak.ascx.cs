/*
 * Exposes FizetUgyfelNevTextBoxLabel so the hosting page can read or fill that field directly;
 * Page_Load does nothing.
 */
using System;
using System.Web.UI;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls
{
    public partial class SzemTerDijak : UserControl
    {
        #region Getters and Setters of Text BoxLabels (TBL)

        public TextBoxLabel Get_FizetUgyfelNevTextBoxLabel { get { return FizetUgyfelNevTextBoxLabel; } }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
