/*
 * Holds a fixed lookup table pairing Hungarian household-composition descriptions with two-digit
 * string codes, with no other behaviour.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using System.Data.OleDb;
using System.Data.SqlClient;
using System.Security;

namespace synoro.Pages.Alapszolgaltatasok.KSH.Class
{
    public class ClsCsGyjKshString
    {

        /// <summary>
        /// Each row is {description, code}: [i,0] holds the text and [i,1] its code, so
        /// tabla_5[2,1] is "03"; codes run "01" to "07" in row order.
        /// </summary>
        public string[,] tabla_5 = new string[,] {
{"egyedül élő","01"},
 {"házastársi (élettársi) kapcsolatban együtt élők gyermek nélkül","02"},
 {"házastársi (élettársi) kapcsolatban együtt élők 1-2 gyermekkel (eltartott fiatal felnőttel)","03"},
 {"házastársi (élettársi) kapcsolatban együtt élők 3 vagy több gyermekkel (eltartott fiatal felnőttel)","04"},
 {"egy szülő/törvényes képviselő 1-2 gyermekkel (eltartott fiatal felnőttel)","05"},
 {"egy szülő/törvényes képviselő 3 vagy több gyermekkel (eltartott fiatal felnőttel)","06"},
 {"egyéb","07"}
                                             };

        
        /// <summary>
        /// Does nothing; tabla_5 is already filled by its field initializer.
        /// </summary>
        public ClsCsGyjKshString()
        {
        }
    }
}
