// Stand-in for AjaxControlToolkit.AsyncFileUpload (AjaxControlToolkit package, not served by any registry):
// a plain file upload sent with the form's postback (HasFile, FileName, PostedFile, SaveAs).
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    /// <summary>
    /// Uploads only with the postback, unlike the toolkit control, which uploads asynchronously.
    /// </summary>
    public class AsyncFileUpload : FileUpload
    {
    }
}
