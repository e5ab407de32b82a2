/*
 * Leaf wraps one DataTable as a LogItems entry, held in the read-write Fields property.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace synoro.Pages.UserControls
{
    public class Leaf : LogItems
    {
        private DataTable fields;
        public DataTable Fields { get { return fields; } set { fields = value; } }
    }
}
