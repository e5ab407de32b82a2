using System;
using System.Web;

namespace synoro.Pages.UserControls
{
    /// <summary>
    /// Base class for bound controls. It holds the Update flag (default true), the Exclude flag and
    /// the bound field name.
    /// </summary>
    public class ClsMyUserControls : System.Web.UI.UserControl
    {
        private Boolean _Exclude;
        private String _Field;
        private Boolean _VanField;
        private Boolean _Update = true;

        /// <summary>
        /// Sql update parancshoz kell
        /// </summary>
        public Boolean Update
        {
            set
            {
                _Update = value;
            }
            get
            {
                return _Update;
            }
        }

        /// <summary>
        /// Excel exportálásnál kell, hogy nem akarjuk bele tenni
        /// </summary>
        public Boolean Exclude
        {
            set
            {
                _Exclude = value;
            }
            get
            {
                return _Exclude;
            }
        }

        /// <summary>
        /// A vezérlőhoz KÖTÖTT adatbiránál lesz hasznos, ahhoz hogy lássuk, hogy melyik vezérlő
        /// mely biránál helyezkedik el.
        /// </summary>
        public String Field
        {
            set
            {
                // Names shorter than two characters, including empty, count as no field; "ID" is
                // kept, "X" is cleared. A null value throws on .Length.
                if (value.Length > 1)
                {
                    _Field = value;
                    _VanField = true;
                }
                else
                {
                    _Field = "";
                    _VanField = false;
                }
            }
            get
            {
                // Returns "" rather than null when no field is set.
                if (_VanField)
                {
                    return _Field;
                }
                else
                {
                    return "";
                }
            }
        }

        public Boolean VanField
        {
            get
            {
                return _VanField;
            }
        }
    }
}
