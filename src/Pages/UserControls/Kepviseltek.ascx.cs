/*
 * Shows, in a collapsible panel, the grid of active clients linked to a given id through the
 * guardian table. Init(id) loads the rows through KepviseltekClass and binds them. Visibility is
 * switched by swapping CSS classes on the panel.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;

namespace synoro.Pages.UserControls
{
    public partial class Kepviseltek : System.Web.UI.UserControl
    {
        /// <summary>
        /// Set only by Init and not kept across requests, so it is null on requests where Init is
        /// not called.
        /// </summary>
        private KepviseltekClass CsaladtagokData;

        public override bool Visible
        {
            get
            {
                return KepviseltekPanel.CssClass.IndexOf("HideControl") > -1 ? false : true;
            }
            set
            {
                if (value)
                {
                    // Both marker classes are removed before one is appended. For example, "box
                    // HideControl" becomes "box ShowControl".
                    KepviseltekPanel.CssClass = KepviseltekPanel.CssClass.Replace(" HideControl", "").Trim();
                    KepviseltekPanel.CssClass = KepviseltekPanel.CssClass.Replace(" ShowControl", "").Trim();
                    KepviseltekPanel.CssClass = KepviseltekPanel.CssClass + " ShowControl";
                }
                else
                {
                    KepviseltekPanel.CssClass = KepviseltekPanel.CssClass.Replace(" HideControl", "").Trim();
                    KepviseltekPanel.CssClass = KepviseltekPanel.CssClass.Replace(" ShowControl", "").Trim();
                    KepviseltekPanel.CssClass = KepviseltekPanel.CssClass + " HideControl";
                }
            }
        }

        public int GridRowCount
        {
            get
            {
                // Before Init, falls back to the grid's bound rows, which come from view state on
                // a postback.
                if (CsaladtagokData == null)
                    return KepviseltekGridView.Rows.Count;
                return CsaladtagokData.KepviseltekDataTable.Rows.Count;
            }
        }
        /// <summary>
        /// The connection comes from the Catalog cookie; id is matched against SzuloID in the
        /// query.
        /// </summary>
        public void Init(int id)
        {
            SqlConnection dbc = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            CsaladtagokData = new KepviseltekClass(id,dbc);
            KepviseltekGridView.DataSource = CsaladtagokData.KepviseltekDataTable;
            KepviseltekGridView.DataBind();
        }
        protected void Page_Load(object sender, EventArgs e)
        {

        }

    }
}
