using System.Data.SqlClient;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    // Az Esetnapló mentése (Esetnaplo.onSave) hívja: a törlésre jelölt forgalmi napló kapcsolatát (CsGyJForgDataEsethez sor)
    // bontja az esettől, és a forgalmi naplóból is törli az esetnapló azonosítóját.
    public class EsetForgKapcsDel
    {
        /// <summary>
        /// The UPDATE must run first, because it finds the log rows through the link row that the
        /// DELETE removes.
        /// </summary>
        public EsetForgKapcsDel(int ForgEsethezID, SqlConnection con)
        {
            DataBaseFuncClass.ExecSQL("UPDATE CsGyJForgNaplo SET EsetnaploID = NULL WHERE NaploID IN (SELECT ForgalmiNaploID FROM CsGyJForgDataEsethez WHERE ForgEsethezID = " + ForgEsethezID + ")", con);
            DataBaseFuncClass.ExecSQL("DELETE FROM CsGyJForgDataEsethez WHERE ForgEsethezID = " + ForgEsethezID, con);
        }
    }
}
