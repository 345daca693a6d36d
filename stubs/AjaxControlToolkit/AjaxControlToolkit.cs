// Stand-in for AjaxControlToolkit (served by no registry here): only the types the site names,
// with the members its code calls or its markup sets. Tabs really switch; the extenders add
// client behaviour only, so here they render nothing.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    [ParseChildren(false)]
    public class TabContainer : WebControl, IPostBackEventHandler
    {
        public event EventHandler ActiveTabChanged;

        public int ActiveTabIndex
        {
            get { return (int)(ViewState["ActiveTabIndex"] ?? 0); }
            set { ViewState["ActiveTabIndex"] = value; }
        }

        private TabPanel[] Tabs
        {
            get
            {
                var tabs = new System.Collections.Generic.List<TabPanel>();
                foreach (Control c in Controls)
                    if (c is TabPanel) tabs.Add((TabPanel)c);
                return tabs.ToArray();
            }
        }

        /// <summary>
        /// In this stub each tab header is a postback link that sets ActiveTabIndex and raises
        /// ActiveTabChanged at once. The toolkit's TabContainer switches tabs in the browser and
        /// raises ActiveTabChanged only on a later postback, unless AutoPostBack is set.
        /// </summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            ActiveTabIndex = int.Parse(eventArgument);
            if (ActiveTabChanged != null) ActiveTabChanged(this, EventArgs.Empty);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            TabPanel[] tabs = Tabs;
            writer.Write("<div id=\"" + ClientID + "\"><div class=\"tab-headers\">");
            for (int i = 0; i < tabs.Length; i++)
                writer.Write("<a href=\"" + Page.ClientScript.GetPostBackClientHyperlink(this, i.ToString()) + "\"" +
                    (i == ActiveTabIndex ? " class=\"active\"" : "") + ">" + tabs[i].HeaderText + "</a> ");
            writer.Write("</div>");
            for (int i = 0; i < tabs.Length; i++)
            {
                writer.Write("<div id=\"" + tabs[i].ClientID + "\"" + (i == ActiveTabIndex ? "" : " style=\"display:none\"") + ">");
                tabs[i].RenderControl(writer);
                writer.Write("</div>");
            }
            writer.Write("</div>");
        }
    }

    [ParseChildren(true)]
    public class TabPanel : Control, INamingContainer
    {
        public string HeaderText { get; set; }

        [TemplateInstance(TemplateInstance.Single), PersistenceMode(PersistenceMode.InnerProperty)]
        public ITemplate ContentTemplate { get; set; }

        protected override void OnInit(EventArgs e)
        {
            if (ContentTemplate != null) ContentTemplate.InstantiateIn(this);
            base.OnInit(e);
        }
    }

    /// <summary>
    /// Here every pane renders open inside a plain div. The toolkit's Accordion shows only the
    /// selected pane.
    /// </summary>
    [ParseChildren(false)]
    public class Accordion : WebControl
    {
        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }
    }

    [ParseChildren(true)]
    public class AccordionPane : Control, INamingContainer
    {
        [TemplateInstance(TemplateInstance.Single), PersistenceMode(PersistenceMode.InnerProperty)]
        public ITemplate Header { get; set; }

        [TemplateInstance(TemplateInstance.Single), PersistenceMode(PersistenceMode.InnerProperty)]
        public ITemplate Content { get; set; }

        protected override void OnInit(EventArgs e)
        {
            foreach (ITemplate t in new[] { Header, Content })
                if (t != null)
                {
                    var part = new Panel();
                    t.InstantiateIn(part);
                    Controls.Add(part);
                }
            base.OnInit(e);
        }
    }

    public class Slide
    {
        public Slide() { }

        public Slide(string imagePath, string name, string description)
        {
            ImagePath = imagePath;
            Name = name;
            Description = description;
        }

        public string ImagePath { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }

    public class ExtenderControlBase : Control
    {
        public string TargetControlID { get; set; }

        protected override void Render(HtmlTextWriter writer) { }
    }

    public class CalendarExtender : ExtenderControlBase { }

    public class ValidatorCalloutExtender : ExtenderControlBase { }

    public class CollapsiblePanelExtender : ExtenderControlBase { }
}
