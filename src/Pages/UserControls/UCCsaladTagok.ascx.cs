/*
 * Binds the family-member grid: a csaladID of 0 binds an empty grid, and any other ID loads that
 * family's members through CsaladTagClass, using the connection chosen by the Catalog cookie.
 */
using System;
using System.Web.UI;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;

namespace synoro.Pages.UserControls
{
    /// <summary>
    /// Az ügyfél családjának tagjai (SzeCsaladTag) táblázatban.
    /// </summary>
    public partial class UCCsaladTagok : UserControl
    {
        public void Init(int csaladID, int ugyfelID)
        {
            if (csaladID == 0)
                CsaladTagokGridView.DataSource = null;
            else
                CsaladTagokGridView.DataSource = new CsaladTagClass(csaladID, Log.Get_Connection(Request.Cookies["Catalog"].Value)).CsaladTagDataTable;
            CsaladTagokGridView.DataBind();
        }
    }
}
