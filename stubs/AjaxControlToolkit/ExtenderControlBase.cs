// Stand-in for AjaxControlToolkit.ExtenderControlBase (AjaxControlToolkit package, not served by any registry).
// An extender renders nothing; it acts on its target on the server just before the page renders
// (after the view state is saved, so what it changes is not carried to the next request).
// Attributes of the real toolkit that have no property here are accepted from markup and kept.
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    [NonVisualControl]
    public abstract class ExtenderControlBase : Control, IAttributeAccessor
    {
        private readonly Dictionary<string, string> _attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public string TargetControlID
        {
            get { return (string)ViewState["TargetControlID"] ?? ""; }
            set { ViewState["TargetControlID"] = value; }
        }

        public string BehaviorID
        {
            get { return (string)ViewState["BehaviorID"] ?? ""; }
            set { ViewState["BehaviorID"] = value; }
        }

        public virtual bool Enabled
        {
            get { return (bool?)ViewState["Enabled"] ?? true; }
            set { ViewState["Enabled"] = value; }
        }

        public virtual string ClientState { get; set; }

        string IAttributeAccessor.GetAttribute(string key)
        {
            string value;
            return _attributes.TryGetValue(key, out value) ? value : null;
        }

        void IAttributeAccessor.SetAttribute(string key, string value)
        {
            _attributes[key] = value;
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            if (Page != null)
                Page.SaveStateComplete += Page_SaveStateComplete;
        }

        private void Page_SaveStateComplete(object sender, EventArgs e)
        {
            if (Enabled && Visible)
                ApplyToTarget();
        }

        // What the extender does to its target(s) for this render.
        protected virtual void ApplyToTarget()
        {
        }

        protected override void Render(HtmlTextWriter writer)
        {
        }

        // Finds a control by ID from the extender's naming container outwards, as the toolkit does.
        protected Control FindControlHelper(string id)
        {
            if (string.IsNullOrEmpty(id))
                return null;
            for (Control container = NamingContainer; container != null; container = container.NamingContainer)
            {
                Control found = container.FindControl(id);
                if (found != null)
                    return found;
                if (container == Page)
                    break;
            }
            return Page != null ? Page.FindControl(id) : null;
        }

        internal static CssStyleCollection StyleOf(Control control)
        {
            if (control is WebControl)
                return ((WebControl)control).Style;
            if (control is HtmlControl)
                return ((HtmlControl)control).Style;
            return null;
        }

        internal static System.Web.UI.AttributeCollection AttributesOf(Control control)
        {
            if (control is WebControl)
                return ((WebControl)control).Attributes;
            if (control is HtmlControl)
                return ((HtmlControl)control).Attributes;
            return null;
        }

        // Shows (removes a display:none) or hides (display:none) a control for this render.
        internal static void SetDisplayed(Control control, bool displayed)
        {
            CssStyleCollection style = StyleOf(control);
            if (style == null)
            {
                if (control != null)
                    control.Visible = displayed;
                return;
            }
            if (!displayed)
                style["display"] = "none";
            else if (string.Equals((style["display"] ?? "").Trim(' ', ';'), "none", StringComparison.OrdinalIgnoreCase))
                style.Remove("display");
        }
    }
}
