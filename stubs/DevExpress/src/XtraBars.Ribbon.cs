// Stand-in for the DevExpress WinForms controls (not served by any registry): DevExpress.XtraBars.Ribbon
// (ribbon control, pages, groups, galleries, status bar, application menu, RibbonForm), DevExpress.XtraBars.
// Docking (dock manager and panels) and DevExpress.XtraBars.Navigation (tab pane). A RibbonControl is a
// TabControl with one tab per visible page, each tab a ToolStrip holding the page's groups (separated) and
// their item links; clicking a shown item raises its ItemClick. A dock panel is a Panel docked to its side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    [Flags] public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, MacOffice, TabletOffice, OfficeUniversal, Office2019 }
    public enum ShowPageHeadersMode { Default, Show, Hide, ShowOnMultiplePages }
    public enum RibbonPageGroupItemsLayout { Default, OneRow, TwoRows, ThreeRows }
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }
    public enum RibbonMdiMergeStyle { Default, Always, OnlyWhenMaximized, Never }
    public enum RibbonVisibility { Auto, Visible, Hidden }
    public enum RibbonPageGroupState { Auto, Expanded, Collapsed }

    public class RibbonPageChangingEventArgs : CancelEventArgs
    {
        public RibbonPageChangingEventArgs(RibbonPage page) { Page = page; }
        public RibbonPage Page { get; private set; }
    }
    public delegate void RibbonPageChangingEventHandler(object sender, RibbonPageChangingEventArgs e);

    public class GalleryItem
    {
        public GalleryItem() { }
        public GalleryItem(Image image, string caption, string description) { Image = image; Caption = caption; Description = description; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public string Hint { get; set; }
        public Image Image { get; set; }
        public Image HoverImage { get; set; }
        public int ImageIndex { get; set; } = -1;
        public object Tag { get; set; }
        public object Value { get; set; }
        public bool Checked { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public SuperToolTip SuperTip { get; set; }
        public GalleryItemGroup GalleryGroup { get; internal set; }
    }
    public class GalleryItemCollection : CollectionBase
    {
        readonly GalleryItemGroup group;
        public GalleryItemCollection(GalleryItemGroup group) { this.group = group; }
        public GalleryItem this[int index] { get { return (GalleryItem)List[index]; } }
        public int Add(GalleryItem item) { item.GalleryGroup = group; return List.Add(item); }
        public void AddRange(GalleryItem[] items) { foreach (var i in items) Add(i); }
        public void Remove(GalleryItem item) { List.Remove(item); }
    }
    public class GalleryItemGroup
    {
        public GalleryItemGroup() { Items = new GalleryItemCollection(this); }
        public string Caption { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public GalleryItemCollection Items { get; private set; }
    }
    public class GalleryItemGroupCollection : CollectionBase
    {
        public GalleryItemGroup this[int index] { get { return (GalleryItemGroup)List[index]; } }
        public int Add(GalleryItemGroup g) { return List.Add(g); }
        public void AddRange(GalleryItemGroup[] gs) { foreach (var g in gs) List.Add(g); }
        public void Remove(GalleryItemGroup g) { List.Remove(g); }
    }
    public class GalleryItemClickEventArgs : EventArgs
    {
        public GalleryItemClickEventArgs(GalleryItem item, BaseGallery gallery) { Item = item; Gallery = gallery; }
        public GalleryItem Item { get; private set; }
        public BaseGallery Gallery { get; private set; }
    }
    public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);
    public class InplaceGalleryEventArgs : EventArgs
    {
        public InplaceGalleryEventArgs(BaseGallery popupGallery, RibbonGalleryBarItem item) { PopupGallery = popupGallery; Item = item; }
        public BaseGallery PopupGallery { get; private set; }
        public RibbonGalleryBarItem Item { get; private set; }
    }
    public delegate void InplaceGalleryEventHandler(object sender, InplaceGalleryEventArgs e);
    public enum GalleryItemCheckMode { None, SingleCheck, Multiple, SingleRadio }
    public class BaseGallery
    {
        public GalleryItemGroupCollection Groups { get; } = new GalleryItemGroupCollection();
        public int ColumnCount { get; set; }
        public int RowCount { get; set; }
        public Size ImageSize { get; set; }
        public bool ShowItemText { get; set; }
        public bool ShowGroupCaption { get; set; } = true;
        public bool AllowHoverImages { get; set; }
        public bool FixedHoverImageSize { get; set; }
        public GalleryItemCheckMode ItemCheckMode { get; set; }
        public GalleryAppearances Appearance { get; } = new GalleryAppearances();
        public event GalleryItemClickEventHandler ItemClick;
        public event GalleryItemClickEventHandler ItemCheckedChanged;
        internal void RaiseItemClick(GalleryItemClickEventArgs e)
        {
            if (ItemCheckMode == GalleryItemCheckMode.SingleCheck || ItemCheckMode == GalleryItemCheckMode.SingleRadio)
                foreach (GalleryItemGroup g in Groups) foreach (GalleryItem i in g.Items) i.Checked = i == e.Item;
            ItemClick?.Invoke(this, e);
        }
        public List<GalleryItem> GetCheckedItems() { return Groups.Cast<GalleryItemGroup>().SelectMany(g => g.Items.Cast<GalleryItem>()).Where(i => i.Checked).ToList(); }
        public void SetItemCheck(GalleryItem item, bool check) { item.Checked = check; }
        public DevExpress.Utils.Locations ItemImageLocation { get; set; }
    }
    public class GalleryAppearances { public StateAppearances ItemCaptionAppearance { get; } = new StateAppearances(); public StateAppearances ItemDescriptionAppearance { get; } = new StateAppearances(); }
    public class RibbonGalleryBarItemGallery : BaseGallery { }
    public class InRibbonGallery : BaseGallery { }

    public class RibbonPageGroup
    {
        public RibbonPageGroup() { ItemLinks = new BarItemLinkCollection(this); ItemLinks.Changed += (s, e) => Page?.Ribbon?.Rebuild(); }
        public RibbonPageGroup(string text) : this() { Text = text; }
        public string Text { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public bool ShowCaptionButton { get; set; } = true;
        public bool AllowTextClipping { get; set; } = true;
        public bool AllowMinimize { get; set; } = true;
        public Image Glyph { get; set; }
        public int ImageIndex { get; set; } = -1;
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public RibbonPageGroupItemsLayout ItemsLayout { get; set; }
        public RibbonPageGroupState State { get; set; }
        public string KeyTip { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public RibbonPage Page { get; internal set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public RibbonControl Ribbon { get { return Page?.Ribbon; } }
        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public event RibbonPageGroupEventHandler CaptionButtonClick;
        internal void RaiseCaptionButtonClick() { CaptionButtonClick?.Invoke(this, new RibbonPageGroupEventArgs(this)); }
    }
    public class RibbonPageGroupEventArgs : EventArgs { public RibbonPageGroupEventArgs(RibbonPageGroup group) { PageGroup = group; } public RibbonPageGroup PageGroup { get; private set; } }
    public delegate void RibbonPageGroupEventHandler(object sender, RibbonPageGroupEventArgs e);
    public class RibbonPageGroupCollection : CollectionBase
    {
        readonly RibbonPage page;
        public RibbonPageGroupCollection(RibbonPage page) { this.page = page; }
        public RibbonPageGroup this[int index] { get { return (RibbonPageGroup)List[index]; } }
        public RibbonPageGroup this[string text] { get { return InnerList.Cast<RibbonPageGroup>().FirstOrDefault(g => g.Text == text || g.Name == text); } }
        public int Add(RibbonPageGroup g) { g.Page = page; var i = List.Add(g); page.Ribbon?.Rebuild(); return i; }
        public RibbonPageGroup Add(string text) { var g = new RibbonPageGroup(text); Add(g); return g; }
        public void AddRange(RibbonPageGroup[] gs) { foreach (var g in gs) Add(g); }
        public void Insert(int index, RibbonPageGroup g) { g.Page = page; List.Insert(index, g); page.Ribbon?.Rebuild(); }
        public void Remove(RibbonPageGroup g) { List.Remove(g); page.Ribbon?.Rebuild(); }
        public bool Contains(RibbonPageGroup g) { return List.Contains(g); }
        public RibbonPageGroup GetGroupByName(string name) { return InnerList.Cast<RibbonPageGroup>().FirstOrDefault(g => g.Name == name); }
    }
    public class RibbonPage
    {
        public RibbonPage() { Groups = new RibbonPageGroupCollection(this); }
        public RibbonPage(string text) : this() { Text = text; }
        string text;
        bool visible = true;
        public string Text { get { return text; } set { text = value; Ribbon?.Rebuild(); } }
        public string Name { get; set; }
        public bool Visible { get { return visible; } set { visible = value; Ribbon?.Rebuild(); } }
        public object Tag { get; set; }
        public Image Image { get; set; }
        public string KeyTip { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public RibbonPageGroupCollection Groups { get; private set; }
        public RibbonControl Ribbon { get; internal set; }
        public RibbonPageCategory Category { get; internal set; }
        public int PageIndex { get { return Ribbon == null ? -1 : Ribbon.Pages.IndexOf(this); } }
        public RibbonPageGroup GetGroupByName(string name) { return Groups.GetGroupByName(name); }
    }
    public class RibbonPageCollection : CollectionBase
    {
        readonly RibbonControl ribbon;
        public RibbonPageCollection(RibbonControl ribbon) { this.ribbon = ribbon; }
        public RibbonPage this[int index] { get { return (RibbonPage)List[index]; } }
        public RibbonPage this[string text] { get { return InnerList.Cast<RibbonPage>().FirstOrDefault(p => p.Text == text || p.Name == text); } }
        public int Add(RibbonPage page) { page.Ribbon = ribbon; var i = List.Add(page); ribbon?.Rebuild(); return i; }
        public RibbonPage Add(string text) { var p = new RibbonPage(text); Add(p); return p; }
        public void AddRange(RibbonPage[] pages) { foreach (var p in pages) { p.Ribbon = ribbon; List.Add(p); } ribbon?.Rebuild(); }
        public void Insert(int index, RibbonPage page) { page.Ribbon = ribbon; List.Insert(index, page); ribbon?.Rebuild(); }
        public void Remove(RibbonPage page) { List.Remove(page); ribbon?.Rebuild(); }
        public bool Contains(RibbonPage page) { return List.Contains(page); }
        public int IndexOf(RibbonPage page) { return List.IndexOf(page); }
    }
    public class RibbonPageCategory
    {
        public RibbonPageCategory() { Pages = new RibbonPageCollection(null); }
        public RibbonPageCategory(string text, Color color) : this() { Text = text; Color = color; }
        public string Text { get; set; }
        public string Name { get; set; }
        public Color Color { get; set; }
        public bool Visible { get; set; } = true;
        public RibbonPageCollection Pages { get; private set; }
    }
    public class RibbonPageCategoryCollection : CollectionBase
    {
        public RibbonPageCategory this[int index] { get { return (RibbonPageCategory)List[index]; } }
        public int Add(RibbonPageCategory c) { return List.Add(c); }
        public void AddRange(RibbonPageCategory[] cs) { foreach (var c in cs) List.Add(c); }
    }
    public class RibbonQuickAccessToolbar
    {
        public RibbonQuickAccessToolbar(RibbonControl ribbon) { Ribbon = ribbon; ItemLinks = new BarItemLinkCollection(this); }
        public RibbonControl Ribbon { get; private set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public bool ShowCustomizeItem { get; set; } = true;
    }

    /// <summary>The ribbon: one tab per page; each tab shows the page's groups and items in a ToolStrip.</summary>
    public class RibbonControl : Control, ISupportInitialize, DevExpress.Utils.Menu.IDXMenuManager
    {
        readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        int initCount;
        bool selecting;
        public RibbonControl()
        {
            Pages = new RibbonPageCollection(this);
            Items = new RibbonBarItems(this);
            Toolbar = new RibbonQuickAccessToolbar(this);
            Dock = DockStyle.Top;
            Height = 120;
            Controls.Add(tabs);
            tabs.Selecting += Tabs_Selecting;
            tabs.SelectedIndexChanged += (s, e) => { if (!selecting) SelectedPageChanged?.Invoke(this, EventArgs.Empty); };
        }
        public RibbonPageCollection Pages { get; private set; }
        public RibbonBarItems Items { get; private set; }
        public RibbonQuickAccessToolbar Toolbar { get; private set; }
        public RibbonPageCategoryCollection PageCategories { get; } = new RibbonPageCategoryCollection();
        public BarManagerCategoryCollection Categories { get; } = new BarManagerCategoryCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public BarItemLinkCollection PageHeaderItemLinks { get; } = new BarItemLinkCollection();
        public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem();
        public RibbonStatusBar StatusBar { get; set; }
        public object ApplicationButtonDropDownControl { get; set; }
        public Image ApplicationIcon { get; set; }
        public string ApplicationButtonText { get; set; }
        public string ApplicationCaption { get; set; }
        public string ApplicationDocumentCaption { get; set; }
        public int MaxItemId { get; set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }
        public RibbonMdiMergeStyle MdiMergeStyle { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; } = true;
        public bool ShowExpandCollapseButton { get; set; } = true;
        public bool ShowCategoryInCaption { get; set; } = true;
        public bool ShowQatLocationSelector { get; set; } = true;
        public bool ShowItemCaptionsInPageHeader { get; set; }
        public bool ShowDisplayOptionsMenuButton { get; set; }
        public DefaultBoolean ShowSearchItem { get; set; }
        public bool DrawGroupCaptions { get; set; } = true;
        public bool DrawGroupsBorder { get; set; } = true;
        public bool AllowMinimizeRibbon { get; set; } = true;
        public bool AllowCustomization { get; set; }
        public bool AllowKeyTips { get; set; } = true;
        public bool AutoSizeItems { get; set; }
        public bool Minimized { get; set; }
        public bool AutoHideEmptyItems { get; set; }
        public int OptionsTouch { get; set; }
        public BarAndDockingController Controller { get; set; }
        public BarManager Manager { get; } = new BarManager();
        public ToolTipController ToolTipController { get; set; }
        public DevExpress.XtraBars.Ribbon.ViewInfo.RibbonViewInfo ViewInfo { get { return new DevExpress.XtraBars.Ribbon.ViewInfo.RibbonViewInfo(this); } }
        public RibbonPage SelectedPage
        {
            get { var p = (tabs.TabPages.Count > 0 ? tabs.SelectedTab : null)?.Tag as RibbonPage; return p ?? Pages.Cast<RibbonPage>().FirstOrDefault(x => x.Visible); }
            set { var t = tabs.TabPages.Cast<TabPage>().FirstOrDefault(x => x.Tag == value); if (t != null) tabs.SelectedTab = t; }
        }
        public event EventHandler SelectedPageChanged;
        public event RibbonPageChangingEventHandler SelectedPageChanging;
        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemPress;
        public event EventHandler ApplicationButtonClick;
        public event EventHandler MinimizedChanged;
        internal void RaiseItemClick(ItemClickEventArgs e) { ItemClick?.Invoke(this, e); }
        void Tabs_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (selecting || e.TabPage == null) return;
            var args = new RibbonPageChangingEventArgs(e.TabPage.Tag as RibbonPage);
            SelectedPageChanging?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }
        public void BeginInit() { initCount++; }
        public void EndInit() { if (initCount > 0) initCount--; Rebuild(); }
        public void ForceInitialize() { Rebuild(); }
        public void ShowApplicationButtonContentControl() { }
        public void HideApplicationButtonContentControl() { }
        public void MergeRibbon(RibbonControl ribbon) { }
        public void UnMergeRibbon() { }
        public RibbonPage GetPageByName(string name) { return Pages.Cast<RibbonPage>().FirstOrDefault(p => p.Name == name); }
        public void ShowPopupMenu(DevExpress.Utils.Menu.DXPopupMenu menu, Control control, Point pos) { menu.ShowPopup(control, pos); }
        public DevExpress.Utils.Menu.IDXMenuManager Clone(Control newControl) { return this; }
        public void DisposeManager() { }

        /// <summary>Rebuilds the tabs: one per visible page, holding a ToolStrip of its groups' item links.</summary>
        internal void Rebuild()
        {
            if (initCount > 0 || DesignMode) return;
            var selected = (tabs.TabPages.Count > 0 ? tabs.SelectedTab : null)?.Tag;
            selecting = true;
            try
            {
                foreach (TabPage t in tabs.TabPages.Cast<TabPage>().ToList()) t.Dispose();
                tabs.TabPages.Clear();
                foreach (RibbonPage p in Pages)
                {
                    if (!p.Visible) continue;
                    var tab = new TabPage(p.Text ?? string.Empty) { Tag = p };
                    var strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, LayoutStyle = ToolStripLayoutStyle.Flow };
                    foreach (RibbonPageGroup g in p.Groups)
                    {
                        if (!g.Visible) continue;
                        if (strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                        if (!string.IsNullOrEmpty(g.Text)) strip.Items.Add(new ToolStripLabel(g.Text) { Enabled = false });
                        BarManager.FillItems(strip.Items, g.ItemLinks.Cast<BarItemLink>(), false);
                    }
                    tab.Controls.Add(strip);
                    tabs.TabPages.Add(tab);
                    if (p == selected) tabs.SelectedTab = tab;
                }
            }
            finally { selecting = false; }
        }
    }
    /// <summary>The ribbon's items; adding one gives it the ribbon (so its clicks reach the ribbon's ItemClick).</summary>
    public class RibbonBarItems : CollectionBase, IEnumerable<BarItem>
    {
        readonly RibbonControl ribbon;
        public RibbonBarItems(RibbonControl ribbon) { this.ribbon = ribbon; }
        public BarItem this[int index] { get { return (BarItem)List[index]; } }
        public BarItem this[string name] { get { return this.FirstOrDefault(i => i.Name == name); } }
        public int Add(BarItem item) { item.Ribbon = ribbon; if (item.Id < 0) item.Id = ribbon.MaxItemId++; return List.Add(item); }
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
        public void Remove(BarItem item) { List.Remove(item); }
        public bool Contains(BarItem item) { return List.Contains(item); }
        public BarItem FindById(int id) { return this.FirstOrDefault(i => i.Id == id); }
        public BarCheckItem CreateCheckItem(string caption, bool check) { var item = new BarCheckItem { Caption = caption, Checked = check }; Add(item); return item; }
        IEnumerator<BarItem> IEnumerable<BarItem>.GetEnumerator() { return InnerList.Cast<BarItem>().GetEnumerator(); }
    }

    /// <summary>The ribbon's status bar: a StatusStrip of its item links.</summary>
    public class RibbonStatusBar : Control
    {
        readonly StatusStrip strip = new StatusStrip { Dock = DockStyle.Fill, SizingGrip = false };
        RibbonControl ribbon;
        public RibbonStatusBar()
        {
            ItemLinks = new BarItemLinkCollection(this);
            ItemLinks.Changed += (s, e) => Rebuild();
            Dock = DockStyle.Bottom;
            Height = 24;
            Controls.Add(strip);
        }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public RibbonControl Ribbon { get { return ribbon; } set { ribbon = value; if (value != null) value.StatusBar = this; } }
        public bool ShowSizeGrip { get { return strip.SizingGrip; } set { strip.SizingGrip = value; } }
        void Rebuild()
        {
            strip.Items.Clear();
            BarManager.FillItems(strip.Items, ItemLinks.Cast<BarItemLink>(), false);
        }
    }

    /// <summary>A form that shows a ribbon at its top and a ribbon status bar at its bottom.</summary>
    public class RibbonForm : XtraForm
    {
        RibbonControl ribbon;
        public RibbonForm() { }
        public RibbonControl Ribbon { get { return ribbon; } set { ribbon = value; } }
        public RibbonStatusBar StatusBar { get; set; }
        public DefaultBoolean AllowFormGlass { get; set; }
        public RibbonVisibility RibbonVisibility { get; set; }
        public bool AllowMdiBar { get; set; }
        protected override void OnLoad(EventArgs e) { ribbon?.Rebuild(); base.OnLoad(e); }
    }

    /// <summary>The ribbon's application menu: a popup menu with an optional right pane.</summary>
    public class ApplicationMenu : PopupMenu
    {
        public ApplicationMenu() { }
        public ApplicationMenu(IContainer container) : base(container) { }
        public bool ShowRightPane { get; set; }
        public int RightPaneWidth { get; set; }
        public PopupControlContainer RightPaneControlContainer { get; set; }
        public PopupControlContainer BottomPaneControlContainer { get; set; }
    }
    public class BackstageViewControl : Control { public RibbonControl Ribbon { get; set; } }
    public class GalleryControl : Control
    {
        public GalleryControlGallery Gallery { get; } = new GalleryControlGallery();
    }
    public class GalleryControlGallery : BaseGallery { }
    public class RibbonMiniToolbar : Component { }
}

namespace DevExpress.XtraBars.Ribbon.ViewInfo
{
    public class RibbonViewInfo
    {
        public RibbonViewInfo(DevExpress.XtraBars.Ribbon.RibbonControl ribbon) { Ribbon = ribbon; }
        public DevExpress.XtraBars.Ribbon.RibbonControl Ribbon { get; private set; }
        public Rectangle Bounds { get { return Ribbon.Bounds; } }
        public RibbonHitInfo CalcHitInfo(Point pt) { return new RibbonHitInfo(); }
        public RibbonPanelViewInfo Panel { get { return new RibbonPanelViewInfo(); } }
    }
    public class RibbonPanelViewInfo { public Rectangle Bounds { get; set; } }
    public class RibbonHitInfo
    {
        public bool InItem { get; set; }
        public BarItemLink Item { get; set; }
        public bool InPage { get; set; }
        public DevExpress.XtraBars.Ribbon.RibbonPage Page { get; set; }
    }
}
namespace DevExpress.XtraBars.Ribbon.Helpers { internal class RibbonHelpersNamespace { } }
namespace DevExpress.XtraBars.Docking2010 { internal class Docking2010Namespace { } }

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
    public enum DockVisibility { Visible, Hidden, AutoHide }

    public class DockPanelOptions
    {
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowAutoHideButton { get; set; } = true;
        public bool ShowMaximizeButton { get; set; } = true;
        public bool AllowDockFill { get; set; } = true;
        public bool AllowFloating { get; set; } = true;
        public bool AllowDockLeft { get; set; } = true;
        public bool AllowDockRight { get; set; } = true;
        public bool AllowDockTop { get; set; } = true;
        public bool AllowDockBottom { get; set; } = true;
        public bool FloatOnDblClick { get; set; } = true;
        public bool ResizeDirection { get; set; }
    }
    /// <summary>The client area of a dock panel.</summary>
    public class ControlContainer : Panel { }
    public class AutoHideContainer : Panel { }
    /// <summary>A panel docked to a side of its form; Visibility Hidden hides it.</summary>
    public class DockPanel : Panel
    {
        DockingStyle dock = DockingStyle.Left;
        DockVisibility visibility;
        public DockPanel() { }
        public DockManager DockManager { get; internal set; }
        public ControlContainer ControlContainer { get { return Controls.OfType<ControlContainer>().FirstOrDefault(); } }
        public Guid ID { get; set; } = Guid.NewGuid();
        public new DockingStyle Dock { get { return dock; } set { dock = value; base.Dock = ToWin(value); } }
        internal static System.Windows.Forms.DockStyle ToWin(DockingStyle s)
        {
            switch (s)
            {
                case DockingStyle.Top: return System.Windows.Forms.DockStyle.Top;
                case DockingStyle.Bottom: return System.Windows.Forms.DockStyle.Bottom;
                case DockingStyle.Left: return System.Windows.Forms.DockStyle.Left;
                case DockingStyle.Right: return System.Windows.Forms.DockStyle.Right;
                case DockingStyle.Fill: return System.Windows.Forms.DockStyle.Fill;
                default: return System.Windows.Forms.DockStyle.None;
            }
        }
        public DockingStyle SavedDock { get; set; }
        public DockPanel SavedParent { get; set; }
        public int SavedIndex { get; set; }
        public Point FloatLocation { get; set; }
        public Size FloatSize { get; set; }
        public Size OriginalSize { get; set; }
        public DockPanelOptions Options { get; } = new DockPanelOptions();
        public string TabText { get; set; }
        public string Hint { get; set; }
        public Image Image { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int Index { get; set; }
        public bool TabsScroll { get; set; }
        public bool Tabbed { get; set; }
        public DockPanel ActiveChild { get; set; }
        public DockPanel ParentPanel { get; internal set; }
        public int Count { get { return 0; } }
        public DockVisibility Visibility
        {
            get { return visibility; }
            set { if (visibility == value) return; visibility = value; Visible = value != DockVisibility.Hidden; VisibilityChanged?.Invoke(this, new VisibilityChangedEventArgs(this, value)); }
        }
        public void Show() { Visibility = DockVisibility.Visible; }
        public new void Hide() { Visibility = DockVisibility.Hidden; }
        public void Close() { Visibility = DockVisibility.Hidden; ClosedPanel?.Invoke(this, new DockPanelEventArgs(this)); }
        public void HideImmediately() { Visibility = DockVisibility.Hidden; }
        public void ShowSliding() { Show(); }
        public void DockTo(DockingStyle style) { Dock = style; }
        public void DockTo(DockPanel panel) { }
        public void DockAsTab(DockPanel panel) { }
        public event DockPanelEventHandler ClosedPanel;
        public event DockPanelCancelEventHandler ClosingPanel;
        public event VisibilityChangedEventHandler VisibilityChanged;
    }
    public class DockPanelEventArgs : EventArgs { public DockPanelEventArgs(DockPanel panel) { Panel = panel; } public DockPanel Panel { get; private set; } }
    public delegate void DockPanelEventHandler(object sender, DockPanelEventArgs e);
    public class DockPanelCancelEventArgs : DockPanelEventArgs { public DockPanelCancelEventArgs(DockPanel panel) : base(panel) { } public bool Cancel { get; set; } }
    public delegate void DockPanelCancelEventHandler(object sender, DockPanelCancelEventArgs e);
    public class VisibilityChangedEventArgs : DockPanelEventArgs { public VisibilityChangedEventArgs(DockPanel panel, DockVisibility visibility) : base(panel) { Visibility = visibility; } public DockVisibility Visibility { get; private set; } }
    public delegate void VisibilityChangedEventHandler(object sender, VisibilityChangedEventArgs e);
    public class DockPanelCollection : CollectionBase, IEnumerable<DockPanel>
    {
        public DockPanel this[int index] { get { return (DockPanel)List[index]; } }
        public DockPanel this[string name] { get { return this.FirstOrDefault(p => p.Name == name || p.Text == name); } }
        public int Add(DockPanel p) { return List.Add(p); }
        public void AddRange(DockPanel[] ps) { foreach (var p in ps) List.Add(p); }
        public void Remove(DockPanel p) { List.Remove(p); }
        IEnumerator<DockPanel> IEnumerable<DockPanel>.GetEnumerator() { return InnerList.Cast<DockPanel>().GetEnumerator(); }
    }
    public class DockingOptions
    {
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowAutoHideButton { get; set; } = true;
        public bool ShowMaximizeButton { get; set; } = true;
        public bool HideImmediatelyOnAutoHide { get; set; }
        public bool FloatOnDblClick { get; set; } = true;
        public bool AllowDockToCenter { get; set; }
    }
    /// <summary>Owns the dock panels of a form.</summary>
    public class DockManager : Component, ISupportInitialize
    {
        ContainerControl form;
        public DockManager() { }
        public DockManager(IContainer container) { container?.Add(this); }
        public ContainerControl Form { get { return form; } set { form = value; } }
        public DockPanelCollection Panels { get; } = new DockPanelCollection();
        public DockPanelCollection RootPanels { get; } = new DockPanelCollection();
        public DockPanelCollection HiddenPanels { get; } = new DockPanelCollection();
        public string[] TopZIndexControls { get; } = new string[0];
        public AutoHideContainerCollection AutoHideContainers { get; } = new AutoHideContainerCollection();
        public DockingOptions DockingOptions { get; } = new DockingOptions();
        public BarAndDockingController Controller { get; set; }
        public BarManager MenuManager { get; set; }
        public DockPanel ActivePanel { get; set; }
        public object Images { get; set; }
        public DockPanel AddPanel(DockingStyle dock)
        {
            var p = new DockPanel { DockManager = this };
            p.Controls.Add(new ControlContainer { Dock = System.Windows.Forms.DockStyle.Fill });
            p.Dock = dock;
            Panels.Add(p); RootPanels.Add(p);
            form?.Controls.Add(p);
            return p;
        }
        public void RemovePanel(DockPanel panel) { Panels.Remove(panel); RootPanels.Remove(panel); panel.Dispose(); }
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public void BeginInit() { }
        public void EndInit()
        {
            foreach (DockPanel p in RootPanels) { p.DockManager = this; if (!Panels.Cast<DockPanel>().Contains(p)) Panels.Add(p); }
        }
        public void SaveLayoutToXml(string path) { }
        public void RestoreLayoutFromXml(string path) { }
        public void SaveLayoutToStream(System.IO.Stream stream) { }
        public void RestoreLayoutFromStream(System.IO.Stream stream) { }
        public event DockPanelEventHandler ClosedPanel;
        public event DockPanelEventHandler ActivePanelChanged;
    }
    public class AutoHideContainerCollection : CollectionBase
    {
        public AutoHideContainer this[int index] { get { return (AutoHideContainer)List[index]; } }
        public int Add(AutoHideContainer c) { return List.Add(c); }
        public void AddRange(AutoHideContainer[] cs) { foreach (var c in cs) List.Add(c); }
    }
}

namespace DevExpress.XtraBars.Navigation
{
    /// <summary>Base of the navigation pages: a panel that a TabPane shows.</summary>
    public class NavigationPageBase : Panel
    {
        string caption;
        /// <summary>The page's header text; the pane's header button shows it.</summary>
        public string Caption { get { return caption; } set { caption = value; if (HeaderButton != null) HeaderButton.Text = value; } }
        internal Button HeaderButton;
        public string PageText { get; set; }
        public Image Image { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public DevExpress.XtraBars.Docking2010.PageProperties Properties { get; } = new DevExpress.XtraBars.Docking2010.PageProperties();
        public bool PageVisible { get; set; } = true;
    }
    public class TabNavigationPage : NavigationPageBase { }
    public class NavigationPage : NavigationPageBase { }
    public class NavigationPageCollection : CollectionBase, IEnumerable<NavigationPageBase>
    {
        readonly TabPaneBase owner;
        public NavigationPageCollection(TabPaneBase owner) { this.owner = owner; }
        public NavigationPageBase this[int index] { get { return (NavigationPageBase)List[index]; } }
        public int Add(NavigationPageBase page) { var i = List.Add(page); owner.PageAdded(page); return i; }
        public void AddRange(NavigationPageBase[] pages) { foreach (var p in pages) Add(p); }
        public void Remove(NavigationPageBase page) { List.Remove(page); owner.Controls.Remove(page); }
        public bool Contains(NavigationPageBase page) { return List.Contains(page); }
        public int IndexOf(NavigationPageBase page) { return List.IndexOf(page); }
        IEnumerator<NavigationPageBase> IEnumerable<NavigationPageBase>.GetEnumerator() { return InnerList.Cast<NavigationPageBase>().GetEnumerator(); }
    }
    public class SelectedPageChangedEventArgs : EventArgs
    {
        public SelectedPageChangedEventArgs(NavigationPageBase oldPage, NavigationPageBase page) { OldPage = oldPage; Page = page; }
        public NavigationPageBase OldPage { get; private set; }
        public NavigationPageBase Page { get; private set; }
    }
    public delegate void SelectedPageChangedEventHandler(object sender, SelectedPageChangedEventArgs e);
    public class SelectedPageChangingEventArgs : SelectedPageChangedEventArgs
    {
        public SelectedPageChangingEventArgs(NavigationPageBase oldPage, NavigationPageBase page) : base(oldPage, page) { }
        public bool Cancel { get; set; }
    }
    public delegate void SelectedPageChangingEventHandler(object sender, SelectedPageChangingEventArgs e);
    /// <summary>Shows one of its pages at a time; a strip of buttons along the top selects the page.</summary>
    public abstract class TabPaneBase : Control, ISupportInitialize
    {
        readonly FlowLayoutPanel header = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 28, WrapContents = false };
        NavigationPageBase selected;
        protected TabPaneBase() { Pages = new NavigationPageCollection(this); Controls.Add(header); }
        public NavigationPageCollection Pages { get; private set; }
        public bool AllowCollapse { get; set; }
        public Size RegularSize { get; set; }
        public DefaultBoolean AllowHtmlDraw { get; set; }
        public int PageProperties { get; set; }
        public NavigationPageBase SelectedPage
        {
            get { return selected; }
            set
            {
                if (selected == value) return;
                var args = new SelectedPageChangingEventArgs(selected, value);
                SelectedPageChanging?.Invoke(this, args);
                if (args.Cancel) return;
                var old = selected;
                selected = value;
                foreach (NavigationPageBase p in Pages) p.Visible = p == value;
                SelectedPageChanged?.Invoke(this, new SelectedPageChangedEventArgs(old, value));
            }
        }
        public int SelectedPageIndex { get { return selected == null ? -1 : Pages.IndexOf(selected); } set { SelectedPage = value >= 0 && value < Pages.Count ? Pages[value] : null; } }
        public event SelectedPageChangedEventHandler SelectedPageChanged;
        public event SelectedPageChangingEventHandler SelectedPageChanging;
        internal void PageAdded(NavigationPageBase page)
        {
            page.Dock = DockStyle.Fill;
            if (!Controls.Contains(page)) Controls.Add(page);
            page.BringToFront();
            var b = new Button { Text = page.Caption ?? page.Text, AutoSize = true, FlatStyle = FlatStyle.Flat };
            page.HeaderButton = b;
            b.Click += (s, e) => SelectedPage = page;
            header.Controls.Add(b);
            if (selected == null) SelectedPage = page; else page.Visible = false;
        }
        public void BeginInit() { }
        public void EndInit() { foreach (Control c in Controls) if (c is NavigationPageBase p && !Pages.Contains(p)) Pages.Add(p); }
    }
    public class TabPane : TabPaneBase { }
    public class NavigationFrame : TabPaneBase { }
    public class NavigationPane : TabPaneBase { }
}

namespace DevExpress.XtraBars.Docking2010
{
    public class PageProperties
    {
        public DevExpress.XtraBars.Docking2010.ItemShowMode ShowMode { get; set; }
        public Image Image { get; set; }
        public DefaultBoolean AllowHtmlDraw { get; set; }
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
    }
    public enum ItemShowMode { Default, Image, Text, ImageAndText }
}
