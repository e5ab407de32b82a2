/*
 * Code-behind whose Page_Load is empty; the markup alone decides what appears.
 */
using System;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJToltsdKi : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
