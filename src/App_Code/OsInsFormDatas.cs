/*
 * Abstract base for form data handlers. It carries shared state such as parameter names and
 * values, a return URL, an edited record ID and popup strings. Subclasses supply the insert-string
 * setup, the filling of a new row and the initialisation.
 */
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Data.SqlClient;


namespace synoro.Class
{
    public abstract class OsInsFormDatas
    {
        public SzukitoInsertString SIS;
        public string[] paramNevek;
        public Dictionary<string, string> paramok;
        public string ReturnURL;
        public int EditID;
        public string POPUP = "";
        public string POPUPTYPE = "";

        public abstract void Set_InsertString();
        public abstract void Get_New_Row(ref DataRow ujsor);
        public abstract void Init();
    }
}
