// Stand-in for AjaxControlToolkit.CollapsiblePanelExtender (AjaxControlToolkit package, not served by any registry).
// The target panel renders open or shut (display:none): by ClientState ("true" = collapsed) when it is set or was posted
// back, else by Collapsed. The expand/collapse controls get a small onclick that opens or shuts the panel in the browser
// and records it in the ClientState hidden field, so the state survives a postback as with the toolkit.
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class CollapsiblePanelExtender : ExtenderControlBase
    {
        /// <summary>
        /// The toolkit animates the panel's size when it opens or shuts; this stub's script
        /// switches its display at once.
        /// </summary>
        private const string Script =
            "function AjaxControlToolkit_Cpe(p,f,m,l,ct,et,i,ci,ei){p=document.getElementById(p);if(!p)return;" +
            "var c=m=='toggle'?p.style.display!='none':m=='collapse';p.style.display=c?'none':'';" +
            "f=document.getElementsByName(f)[0];if(f)f.value=c?'true':'false';" +
            "l=l&&document.getElementById(l);if(l&&(c?ct:et)!=null)l.innerHTML=c?ct:et;" +
            "i=i&&document.getElementById(i);if(i&&(c?ci:ei))i.src=c?ci:ei;}";

        public bool Collapsed
        {
            get { return (bool?)ViewState["Collapsed"] ?? false; }
            set { ViewState["Collapsed"] = value; }
        }

        public string CollapseControlID
        {
            get { return (string)ViewState["CollapseControlID"] ?? ""; }
            set { ViewState["CollapseControlID"] = value; }
        }

        public string ExpandControlID
        {
            get { return (string)ViewState["ExpandControlID"] ?? ""; }
            set { ViewState["ExpandControlID"] = value; }
        }

        public string TextLabelID
        {
            get { return (string)ViewState["TextLabelID"] ?? ""; }
            set { ViewState["TextLabelID"] = value; }
        }

        public string CollapsedText
        {
            get { return (string)ViewState["CollapsedText"]; }
            set { ViewState["CollapsedText"] = value; }
        }

        public string ExpandedText
        {
            get { return (string)ViewState["ExpandedText"]; }
            set { ViewState["ExpandedText"] = value; }
        }

        public string ImageControlID
        {
            get { return (string)ViewState["ImageControlID"] ?? ""; }
            set { ViewState["ImageControlID"] = value; }
        }

        public string CollapsedImage
        {
            get { return (string)ViewState["CollapsedImage"] ?? ""; }
            set { ViewState["CollapsedImage"] = value; }
        }

        public string ExpandedImage
        {
            get { return (string)ViewState["ExpandedImage"] ?? ""; }
            set { ViewState["ExpandedImage"] = value; }
        }

        public bool SuppressPostBack
        {
            get { return (bool?)ViewState["SuppressPostBack"] ?? false; }
            set { ViewState["SuppressPostBack"] = value; }
        }

        /// <summary>
        /// CollapsedSize and ExpandedSize are only stored in this stub. The toolkit sizes the
        /// collapsed and expanded panel by them, while here the panel is just hidden with
        /// display:none or shown.
        /// </summary>
        public int CollapsedSize
        {
            get { return (int?)ViewState["CollapsedSize"] ?? -1; }
            set { ViewState["CollapsedSize"] = value; }
        }

        public int ExpandedSize
        {
            get { return (int?)ViewState["ExpandedSize"] ?? -1; }
            set { ViewState["ExpandedSize"] = value; }
        }

        private string ClientStateField
        {
            get { return UniqueID + "_ClientState"; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Page.IsPostBack && Page.Request.Form[ClientStateField] != null)
                ClientState = Page.Request.Form[ClientStateField];
        }

        protected override void ApplyToTarget()
        {
            bool collapsed;
            if (!bool.TryParse(ClientState, out collapsed))
                collapsed = Collapsed;

            Control target = FindControlHelper(TargetControlID);
            if (target == null)
                return;
            SetDisplayed(target, !collapsed);

            ITextControl label = FindControlHelper(TextLabelID) as ITextControl;
            string text = collapsed ? CollapsedText : ExpandedText;
            if (label != null && text != null)
                label.Text = text;
            Image image = FindControlHelper(ImageControlID) as Image;
            string imageUrl = collapsed ? CollapsedImage : ExpandedImage;
            if (image != null && imageUrl.Length > 0)
                image.ImageUrl = imageUrl;

            Page.ClientScript.RegisterHiddenField(ClientStateField, collapsed ? "true" : "false");
            Page.ClientScript.RegisterClientScriptBlock(typeof(CollapsiblePanelExtender), "cpe", Script, true);
            if (CollapseControlID == ExpandControlID)
                AddOnClick(CollapseControlID, "toggle", target, label, image);
            else
            {
                AddOnClick(CollapseControlID, "collapse", target, label, image);
                AddOnClick(ExpandControlID, "expand", target, label, image);
            }
        }

        private void AddOnClick(string controlId, string mode, Control target, ITextControl label, Image image)
        {
            System.Web.UI.AttributeCollection attributes = AttributesOf(FindControlHelper(controlId));
            if (attributes == null)
                return;
            string call = string.Format("AjaxControlToolkit_Cpe({0},{1},{2},{3},{4},{5},{6},{7},{8});{9}",
                Js(target.ClientID), Js(ClientStateField), Js(mode), Js(label != null ? ((Control)label).ClientID : ""),
                Js(CollapsedText), Js(ExpandedText), Js(image != null ? image.ClientID : ""),
                Js(CollapsedImage.Length > 0 ? ResolveClientUrl(CollapsedImage) : ""),
                Js(ExpandedImage.Length > 0 ? ResolveClientUrl(ExpandedImage) : ""),
                SuppressPostBack ? "return false;" : "");
            attributes["onclick"] = call + (attributes["onclick"] ?? "");
        }

        private static string Js(string value)
        {
            return value == null ? "null" : "'" + HttpUtility.JavaScriptStringEncode(value) + "'";
        }
    }
}
