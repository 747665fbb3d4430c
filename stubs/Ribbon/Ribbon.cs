// Stand-in for the WinForms Ribbon control library (namespace System.Windows.Forms; not served here).
// A plain working ribbon: a row of tab headers and, under it, the active tab's panels as buttons.
// Clicking a header makes that tab active (ActiveTabChanged) and raises the ribbon's Click; clicking a
// panel raises the panel's Click. Tabs and panels whose Visible is false are not shown.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms
{
    public class RibbonItem : Component
    {
        public enum RibbonItemTextAlignment { Left, Center, Right }

        public string Name { get; set; }
        public string Text { get; set; }
        public string AltKey { get; set; }
        public string ToolTip { get; set; }
    }

    public class RibbonButton : RibbonItem
    {
        public Image Image { get; set; }
        public Image LargeImage { get; set; }
        public Image SmallImage { get; set; }
    }

    public class RibbonQuickAccessToolbar
    {
        public RibbonItem.RibbonItemTextAlignment TextAlignment { get; set; }
        public bool Visible { get; set; }
    }

    public class RibbonOrbDropDown : Control
    {
        public int BorderRoundness { get; set; }
    }

    public class RibbonPart<T> : Collection<T>
    {
        private readonly Action changed;
        public RibbonPart(Action changed) { this.changed = changed; }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); changed(); }
    }

    public class RibbonPanel : Component
    {
        private bool visible = true;
        internal Ribbon Owner;

        public RibbonPanel() { Items = new RibbonPart<RibbonItem>(() => Owner?.Relayout()); }

        public string Name { get; set; }
        public string Text { get; set; }
        public bool ButtonMoreVisible { get; set; }
        public RibbonPart<RibbonItem> Items { get; }
        public bool Visible { get => visible; set { visible = value; Owner?.Relayout(); } }

        public event EventHandler Click;

        public void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class RibbonTab : Component
    {
        private bool visible = true;
        private Ribbon owner;

        public RibbonTab() { Panels = new RibbonPart<RibbonPanel>(() => { foreach (var p in Panels) p.Owner = owner; owner?.Relayout(); }); }

        public string Name { get; set; }
        public string Text { get; set; }
        public string AltKey { get; set; }
        public string ToolTip { get; set; }
        public RibbonPart<RibbonPanel> Panels { get; }
        public bool Visible { get => visible; set { visible = value; owner?.Relayout(); } }

        internal Ribbon Owner
        {
            get => owner;
            set { owner = value; foreach (var p in Panels) p.Owner = value; }
        }
    }

    public class Ribbon : Control
    {
        private readonly FlowLayoutPanel headers = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
        private readonly FlowLayoutPanel panels = new FlowLayoutPanel { Dock = DockStyle.Fill };
        private readonly ToolTip toolTip = new ToolTip();
        private RibbonTab activeTab;

        public Ribbon()
        {
            Tabs = new RibbonPart<RibbonTab>(() => { foreach (var t in Tabs) t.Owner = this; Relayout(); });
            Dock = DockStyle.Top;
            Height = 98;
            Controls.Add(panels);
            Controls.Add(headers);
        }

        public RibbonPart<RibbonTab> Tabs { get; }
        public RibbonOrbDropDown OrbDropDown { get; } = new RibbonOrbDropDown();
        public RibbonQuickAccessToolbar QuickAccessToolbar { get; } = new RibbonQuickAccessToolbar();
        public Image OrbImage { get; set; }
        public Font RibbonTabFont { get; set; }
        public bool Minimized { get; set; }

        public event EventHandler ActiveTabChanged;

        public RibbonTab ActiveTab
        {
            get => activeTab ?? (Tabs.Count > 0 ? Tabs[0] : null);
            set
            {
                if (ActiveTab == value) return;
                activeTab = value;
                Relayout();
                ActiveTabChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>What a user's click on a tab header does: the tab becomes active, then the ribbon is clicked.</summary>
        public void ClickTab(RibbonTab tab)
        {
            ActiveTab = tab;
            OnClick(EventArgs.Empty);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Relayout();
        }

        internal void Relayout()
        {
            if (!IsHandleCreated) return;
            var current = ActiveTab;
            headers.Controls.Clear();
            foreach (var tab in Tabs)
            {
                if (!tab.Visible) continue;
                var header = new Button { Text = tab.Text, AutoSize = true, Font = RibbonTabFont ?? Font, FlatStyle = tab == current ? FlatStyle.Standard : FlatStyle.Flat };
                header.Click += (s, e) => ClickTab(tab);
                toolTip.SetToolTip(header, tab.ToolTip);
                headers.Controls.Add(header);
            }
            panels.Controls.Clear();
            if (current == null) return;
            foreach (var panel in current.Panels)
            {
                if (!panel.Visible) continue;
                RibbonButton item = panel.Items.Count > 0 ? panel.Items[0] as RibbonButton : null;
                var button = new Button { Text = panel.Text, Image = item?.Image, TextImageRelation = TextImageRelation.ImageAboveText, AutoSize = true, MinimumSize = new Size(80, 60) };
                button.Click += (s, e) => panel.PerformClick();
                toolTip.SetToolTip(button, item?.ToolTip);
                panels.Controls.Add(button);
            }
        }
    }
}
