/*
 * An empty class with no members, fields or behaviour.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Utils
{
    public class ValidTelephely
    {
    }
}
