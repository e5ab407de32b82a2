/*
 * Presents a yes/no choice as a captioned drop-down list, letting the host set and read it as a
 * boolean through Checked without knowing the option values. Checked maps true to the value "1"
 * and false to "0", so the list must contain items with those values. Visibility is toggled
 * through the div's inline style, and the list's SelectedIndexChanged is re-raised to the host.
 * Field, Exclude and Update come from the ClsMyUserControls base class.
 */
using System;

namespace synoro.Pages.UserControls
{
    public class CimMegadasa : ClsMyUserControls
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl CimMegadasaDiv;
        protected System.Web.UI.WebControls.Label CMLabelCaption;
        protected System.Web.UI.WebControls.DropDownList megadDropDownList;

        public override Boolean Visible
        {
            get
            {
                // Hidden only when the div's style contains display:none; an empty style reads as
                // visible.
                return CimMegadasaDiv.Style.Value.IndexOf("display:none") > -1 ? false : true;
            }
            set
            {
                // Both display markers are removed before one is appended, so repeated toggling
                // keeps exactly one. A style of "display:none;" set to true ends with a single
                // display:normal; marker.
                if (value)
                {
                    CimMegadasaDiv.Style.Value = CimMegadasaDiv.Style.Value.Replace("display:none;", "").Trim();
                    CimMegadasaDiv.Style.Value = CimMegadasaDiv.Style.Value.Replace("display:normal;", "").Trim();
                    CimMegadasaDiv.Style.Value = CimMegadasaDiv.Style.Value + " display:normal;";
                }
                else
                {
                    CimMegadasaDiv.Style.Value = CimMegadasaDiv.Style.Value.Replace("display:none;", "").Trim();
                    CimMegadasaDiv.Style.Value = CimMegadasaDiv.Style.Value.Replace("display:normal;", "").Trim();
                    CimMegadasaDiv.Style.Value = CimMegadasaDiv.Style.Value + " display:none;";
                }
            }
        }

        public Boolean Enabled
        {
            get
            {
                return megadDropDownList.Enabled;
            }
            set
            {
                megadDropDownList.Enabled = value;
            }
        }

        public String Label
        {
            get
            {
                return CMLabelCaption.Text;
            }
            set
            {
                CMLabelCaption.Text = value;
            }
        }

        public String SelectedValue
        {
            get
            {
                return megadDropDownList.SelectedValue;
            }
            set
            {
                megadDropDownList.SelectedValue = value;
            }
        }

        public Boolean AutoPostBack
        {
            set
            {
                megadDropDownList.AutoPostBack = value;
            }
            get
            {
                return megadDropDownList.AutoPostBack;
            }
        }

        public Boolean Bold
        {
            set
            {
                CMLabelCaption.Font.Bold = value;
            }
        }

        public System.Web.UI.WebControls.Label GetLabel
        {
            get
            {
                return CMLabelCaption;
            }
        }

        public System.Web.UI.WebControls.DropDownList GetDropDownList
        {
            get
            {
                return megadDropDownList;
            }
        }

        public System.Web.UI.WebControls.Unit Width
        {
            set
            {
                megadDropDownList.Width = value;
            }
        }

        public event System.EventHandler SelectedIndexChanged;

        /// <summary>
        /// Valójában itt nem checkbox van, hanem egy lenyíló menü, a checked változást rep
        /// A két állapotot kétfélekpen gondoljunk, ha megadásra kerül akkor a [fő] a [megadásra került],
        /// ha viszont alapértelmezetten üres rep. [megadásra nem került]
        ///  
        /// A Checked property-t használva nem kell tudnunk a létező választási lehetőségeket,
        /// hanem a wrapper gondoskodik a választásról
        /// </summary>
        public Boolean Checked
        {
            set
            {
                if (value)
                {
                    megadDropDownList.SelectedValue = "1";
                }
                else
                {
                    megadDropDownList.SelectedValue = "0";
                }
            }
            get
            {
                // Only the value "1" reads as true. "0", an empty value or any other option reads
                // as false.
                if (megadDropDownList.SelectedValue == "1")
                    return true;
                else
                    return false;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Attached on every load, so a postback from the list (with AutoPostBack on) reaches
            // SelectedIndexChanged, which is raised after Load.
            megadDropDownList.SelectedIndexChanged += new System.EventHandler(MegadDropDownList_SelectedIndexChanged);
        }

        private void MegadDropDownList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Forwards with the drop-down as sender, and does nothing when the host has not
            // subscribed.
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(sender, e);
            }
        }
    }
}
