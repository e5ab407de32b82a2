// Stand-in for AjaxControlToolkit.TabContainer and TabPanel (AjaxControlToolkit package, not served by any registry).
// The container renders a header with one postback link per visible tab and every visible panel, all but the active
// one hidden (display:none), so the fields of the other tabs still post back. Clicking a header makes that tab active
// and raises ActiveTabChanged. A panel's ContentTemplate is a single-instance template: its controls are fields of the page.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    [ParseChildren(false)]
    [PersistChildren(true)]
    public class TabContainer : WebControl, IPostBackEventHandler
    {
        private static readonly object ActiveTabChangedKey = new object();

        public TabContainer() : base(HtmlTextWriterTag.Div)
        {
        }

        public event EventHandler ActiveTabChanged
        {
            add { Events.AddHandler(ActiveTabChangedKey, value); }
            remove { Events.RemoveHandler(ActiveTabChangedKey, value); }
        }

        /// <summary>
        /// This stub returns a new list on each call, so adding to or removing from it changes no
        /// tabs, unlike the toolkit, where Tabs is a live collection of the container's panels.
        /// </summary>
        public IList<TabPanel> Tabs
        {
            get
            {
                List<TabPanel> tabs = new List<TabPanel>();
                foreach (Control control in Controls)
                    if (control is TabPanel)
                        tabs.Add((TabPanel)control);
                return tabs;
            }
        }

        public int ActiveTabIndex
        {
            get { return (int?)ViewState["ActiveTabIndex"] ?? 0; }
            set { ViewState["ActiveTabIndex"] = value; }
        }

        [Browsable(false)]
        public TabPanel ActiveTab
        {
            get
            {
                IList<TabPanel> tabs = Tabs;
                int index = ActiveTabIndex;
                return index >= 0 && index < tabs.Count ? tabs[index] : null;
            }
            set { ActiveTabIndex = Tabs.IndexOf(value); }
        }

        protected override void AddParsedSubObject(object obj)
        {
            if (obj is TabPanel)
                Controls.Add((TabPanel)obj);
            else if (!(obj is LiteralControl))
                throw new HttpException("TabContainer cannot have children of type '" + obj.GetType().Name + "'.");
        }

        protected virtual void OnActiveTabChanged(EventArgs e)
        {
            EventHandler handler = (EventHandler)Events[ActiveTabChangedKey];
            if (handler != null)
                handler(this, e);
        }

        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            Page.ClientScript.ValidateEvent(UniqueID, eventArgument);
            int index;
            if (int.TryParse(eventArgument, out index) && index != ActiveTabIndex)
            {
                ActiveTabIndex = index;
                OnActiveTabChanged(EventArgs.Empty);
            }
        }

        // The tab shown: the active one, or the first visible one when the active one is hidden.
        internal TabPanel ShownTab
        {
            get
            {
                TabPanel active = ActiveTab;
                if (active != null && active.Visible)
                    return active;
                foreach (TabPanel tab in Tabs)
                    if (tab.Visible)
                        return tab;
                return null;
            }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (CssClass.Length == 0)
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "ajax__tab_container");
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            IList<TabPanel> tabs = Tabs;
            TabPanel shown = ShownTab;
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "ajax__tab_header");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            for (int i = 0; i < tabs.Count; i++)
            {
                if (!tabs[i].Visible)
                    continue;
                writer.AddAttribute(HtmlTextWriterAttribute.Class, tabs[i] == shown ? "ajax__tab_tab ajax__tab_active" : "ajax__tab_tab");
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                // In this stub each header click is a full postback that changes the tab on the
                // server; the toolkit switches tabs in the browser and posts back only when
                // AutoPostBack is on.
                if (tabs[i].Enabled && Enabled)
                    writer.AddAttribute(HtmlTextWriterAttribute.Href,
                        Page.ClientScript.GetPostBackClientHyperlink(this, i.ToString(), true));
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.WriteEncodedText(tabs[i].HeaderText);
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "ajax__tab_body");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            base.RenderContents(writer);
            writer.RenderEndTag();
        }
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class TabPanel : WebControl
    {
        private ITemplate _contentTemplate;

        public TabPanel() : base(HtmlTextWriterTag.Div)
        {
        }

        public string HeaderText
        {
            get { return (string)ViewState["HeaderText"] ?? ""; }
            set { ViewState["HeaderText"] = value; }
        }

        [Browsable(false)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateInstance(TemplateInstance.Single)]
        [TemplateContainer(typeof(TabPanel))]
        public ITemplate ContentTemplate
        {
            get { return _contentTemplate; }
            set { _contentTemplate = value; }
        }

        protected override void OnInit(EventArgs e)
        {
            if (_contentTemplate != null)
                _contentTemplate.InstantiateIn(this);
            base.OnInit(e);
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            TabContainer container = Parent as TabContainer;
            if (container != null && container.ShownTab != this)
                writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
            if (CssClass.Length == 0)
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "ajax__tab_panel");
            base.AddAttributesToRender(writer);
        }
    }
}
