// Stand-in for the DevExpress WinForms controls (not served by any registry): DevExpress.XtraLayout and its
// sub-namespaces. A LayoutControl is a Panel that places the controls of its LayoutControlItems at the
// locations and sizes the items hold (group locations add up), scaled to fill its client area, shows each
// item's caption in a label beside or above its control, hides what is hidden or collapsed (a group's expand button
// opens or closes it), and shows a tab strip for each tabbed group (only the selected page's items show). Appearance
// and styling settings are plain properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
    public enum InsertType { Left, Right, Top, Bottom }
    public enum LayoutType { Horizontal, Vertical }
    public enum MoveType { Inside, Outside }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public struct Padding
    {
        public Padding(int all) : this(all, all, all, all) { }
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
        public int All { get { return Left == Right && Right == Top && Top == Bottom ? Left : -1; } set { Left = Right = Top = Bottom = value; } }
        public int Width { get { return Left + Right; } }
        public int Height { get { return Top + Bottom; } }
        public static readonly Padding Empty = new Padding(0);
        public static Padding Invalid { get { return new Padding(-1); } }
        public override string ToString() { return "{Left=" + Left + ",Right=" + Right + ",Top=" + Top + ",Bottom=" + Bottom + "}"; }
    }

    public class BaseItemCollection : CollectionBase, IEnumerable<BaseLayoutItem>
    {
        public BaseLayoutItem this[int index] { get { return (BaseLayoutItem)List[index]; } }
        public BaseLayoutItem this[string name] { get { foreach (BaseLayoutItem i in List) if (i.Name == name) return i; return null; } }
        public virtual int Add(BaseLayoutItem item) { return List.Contains(item) ? List.IndexOf(item) : List.Add(item); }
        public virtual void AddRange(BaseLayoutItem[] items) { foreach (var i in items) Add(i); }
        public void Remove(BaseLayoutItem item) { List.Remove(item); }
        public void Insert(int index, BaseLayoutItem item) { List.Insert(index, item); }
        public bool Contains(BaseLayoutItem item) { return List.Contains(item); }
        public int IndexOf(BaseLayoutItem item) { return List.IndexOf(item); }
        public BaseLayoutItem FindByName(string name) { return this[name]; }
        public BaseLayoutItem[] ToArray() { var a = new BaseLayoutItem[Count]; List.CopyTo(a, 0); return a; }
        public int ItemCount { get { return Count; } }
        IEnumerator<BaseLayoutItem> IEnumerable<BaseLayoutItem>.GetEnumerator() { foreach (BaseLayoutItem i in List) yield return i; }
    }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, Custom, SupportHorzAlignment }
    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize }
    public enum TextAlignModeGroup { UseParentOptions, AlignLocal, AlignWithChildren, AutoSize, CustomSize }
    public enum TextAlignMode { AlignInLayoutControl, AlignInGroups, AlignInGroupsRecursive, CustomSize, AutoSize }
    public enum LayoutMode { Regular, Flow, Table }
    public enum ExpandButtonMode { Normal, Inverted }

    public class BaseLayoutItemOptionsToolTip
    {
        public string ToolTip { get; set; }
        public string ToolTipTitle { get; set; }
        public ToolTipIconType ToolTipIconType { get; set; }
        public bool EnableIconToolTip { get; set; }
        public string IconToolTip { get; set; }
        public bool AllowHtmlString { get; set; }
    }
    public class OptionsItemText
    {
        public TextAlignMode TextAlignMode { get; set; }
        public int TextToControlDistance { get; set; } = 5;
        public bool AllowHtmlString { get; set; }
        public bool EnableAutoSize { get; set; }
    }
    public class GroupOptionsItemText
    {
        public TextAlignModeGroup TextAlignMode { get; set; }
        public int TextToControlDistance { get; set; } = 5;
    }

    /// <summary>An element of a layout: placed by Location and Size relative to its group.</summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class BaseLayoutItem : Component, ISupportInitialize
    {
        Point location; Size size = new Size(100, 24); string text; LayoutVisibility visibility;
        public string Name { get; set; }
        public virtual string Text { get { return text ?? Name; } set { text = value; Changed(); } }
        public string CustomizationFormText { get; set; }
        public Point Location { get { return location; } set { location = value; Changed(); } }
        public Size Size { get { return size; } set { size = value; Changed(); } }
        public int Width { get { return size.Width; } set { Size = new Size(value, size.Height); } }
        public int Height { get { return size.Height; } set { Size = new Size(size.Width, value); } }
        public int X { get { return location.X; } set { Location = new Point(value, location.Y); } }
        public int Y { get { return location.Y; } set { Location = new Point(location.X, value); } }
        public Rectangle Bounds { get { return new Rectangle(location, size); } }
        public Size TextSize { get; set; }
        public bool TextVisible { get; set; } = true;
        public Locations TextLocation { get; set; }
        public int TextToControlDistance { get; set; } = 5;
        public virtual LayoutVisibility Visibility { get { return visibility; } set { visibility = value; Changed(); } }
        public bool Visible { get { return !hidden && (visibility == LayoutVisibility.Always || visibility == LayoutVisibility.OnlyInRuntime); } set { Visibility = value ? LayoutVisibility.Always : LayoutVisibility.Never; } }
        public bool IsHidden { get { return hidden; } }
        internal bool hidden;
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public DevExpress.XtraLayout.Utils.Padding Padding { get; set; } = new DevExpress.XtraLayout.Utils.Padding(5);
        internal DevExpress.XtraLayout.Utils.Padding? spacing;
        public DevExpress.XtraLayout.Utils.Padding Spacing { get { return spacing ?? default(DevExpress.XtraLayout.Utils.Padding); } set { spacing = value; } }
        public TextAlignModeItem TextAlignMode { get; set; }
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceItemCaptionDisabled { get; } = new AppearanceObject();
        public BaseLayoutItemOptionsToolTip OptionsToolTip { get; } = new BaseLayoutItemOptionsToolTip();
        public bool AllowHide { get; set; } = true;
        public bool AllowHotTrack { get; set; }
        public bool AllowHtmlStringInCaption { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool StartNewLine { get; set; }
        public double BestFitWeight { get; set; } = 100;
        public object Tag { get; set; }
        public Image Image { get; set; }
        public ContentAlignment ImageAlignment { get; set; }
        public int ImageToTextDistance { get; set; }
        public object ImageOptions { get; set; }
        public virtual LayoutGroup Parent { get; set; }
        public virtual string TypeName { get { return GetType().Name; } }
        public LayoutControl Owner { get { var g = this; while (g.Container != null) g = g.Container; return g.owner; } }
        /// <summary>What holds the item: its group, or for a tab page its tabbed group.</summary>
        internal virtual BaseLayoutItem Container { get { return Parent; } }
        internal LayoutControl owner;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseDown;
        public event EventHandler Shown;
        public event EventHandler Hidden;
        internal void RaiseClick() { Click?.Invoke(this, EventArgs.Empty); }
        public virtual void BeginInit() { }
        public virtual void EndInit() { Changed(); }
        /// <summary>Moves the item out of the layout (into the owner's hidden items).</summary>
        public void HideToCustomization()
        {
            var o = Owner;
            hidden = true;
            if (Parent != null) Parent.Items.Remove(this);
            var page = this as LayoutGroup;
            if (page != null && page.OwnerTab != null) page.OwnerTab.TabPages.Remove(page);   // a hidden tab page leaves its strip
            if (o != null && !o.HiddenItems.Contains(this)) { o.HiddenItems.Add(this); owner = o; }
            Hidden?.Invoke(this, EventArgs.Empty);
            if (o != null) o.Relayout();
        }
        public void RestoreFromCustomization() { RestoreFromCustomization(null, InsertType.Bottom); }
        public void RestoreFromCustomization(LayoutGroup parent) { RestoreFromCustomization(parent, null, InsertType.Bottom); }
        public void RestoreFromCustomization(BaseLayoutItem baseItem, InsertType insertType) { RestoreFromCustomization(baseItem != null ? baseItem.Parent : null, baseItem, insertType); }
        void RestoreFromCustomization(LayoutGroup parent, BaseLayoutItem baseItem, InsertType insertType)
        {
            var o = Owner;
            if (o == null || !o.HiddenItems.Contains(this)) return;   // an item that is not hidden stays where it is
            o.HiddenItems.Remove(this);
            hidden = false;
            (parent ?? o.Root).AddItem(this, baseItem, insertType);
            Shown?.Invoke(this, EventArgs.Empty);
            o.Relayout();
        }
        public bool Move(BaseLayoutItem baseItem, InsertType insertType)
        {
            if (baseItem == null || baseItem.Parent == null) return false;
            if (Parent != null) Parent.Items.Remove(this);
            baseItem.Parent.AddItem(this, baseItem, insertType);
            return true;
        }
        protected void Changed() { var o = Owner; if (o != null) o.Relayout(); }
        internal Point AbsoluteLocation { get { var p = location; for (var g = Container; g != null; g = g.Container) { p.Offset(g.location); p.Offset(g.ContentOffset); } return p; } }
        internal virtual Point ContentOffset { get { return Point.Empty; } }
        internal bool ShownInLayout
        {
            get
            {
                if (hidden || !Visible) return false;
                for (var c = Container; c != null; c = c.Container)
                {
                    if (!c.Visible || c.hidden) return false;
                    var g = c as LayoutGroup;
                    if (g == null) continue;
                    if (!g.Expanded) return false;
                    if (g.OwnerTab != null && g.OwnerTab.SelectedTabPage != g) return false;
                }
                if (this is LayoutGroup && ((LayoutGroup)this).OwnerTab != null && ((LayoutGroup)this).OwnerTab.SelectedTabPage != this) return false;
                return true;
            }
        }
    }

    /// <summary>An item that holds a control and its caption.</summary>
    public class LayoutItem : BaseLayoutItem
    {
        Control control;
        public Control Control { get { return control; } set { control = value; Changed(); } }
        public ContentAlignment ControlAlignment { get; set; }
        public Size ControlMaxSize { get; set; }
        public Size ControlMinSize { get; set; }
        public bool FillControlToClientArea { get; set; } = true;
        public bool ContentVisible { get; set; } = true;
        public bool TrimClientAreaToControl { get; set; } = true;
        internal Label CaptionLabel;
        internal Size? OwnSize;
    }
    public class LayoutControlItem : LayoutItem
    {
        public LayoutControlItem() { }
        public LayoutControlItem(LayoutControl layoutControl, Control control) { Control = control; if (layoutControl != null && control != null && control.Parent != layoutControl) layoutControl.Controls.Add(control); }
        public LayoutControlItem(LayoutControlGroup parent) { if (parent != null) parent.Add(this); }
    }
    public class EmptySpaceItem : LayoutControlItem
    {
        public EmptySpaceItem() { TextVisible = false; }
        public EmptySpaceItem(LayoutControlGroup parent) : this() { if (parent != null) parent.Add(this); }
    }
    public class SplitterItem : EmptySpaceItem
    {
        public bool IsVertical { get; set; }
        public bool IsCollapsed { get; set; }
        public bool IsCollapsible { get; set; }
        public SplitterPositionType FixedStyle { get; set; }
        public int Position { get; set; }
    }
    public enum SplitterPositionType { None, Left, Right }
    public class SimpleSeparator : EmptySpaceItem { }
    public class SimpleLabelItem : EmptySpaceItem
    {
        public SimpleLabelItem() { TextVisible = true; }
    }

    /// <summary>A group of items, with an optional border and caption.</summary>
    public class LayoutGroup : BaseLayoutItem
    {
        readonly GroupItems items;
        bool expanded = true;
        public LayoutGroup() { items = new GroupItems(this); }
        public BaseItemCollection Items { get { return items; } }
        public bool GroupBordersVisible { get; set; } = true;
        public bool Expanded { get { return expanded; } set { if (value != expanded && Parent != null) { int d = 0; foreach (BaseLayoutItem i in items) d = Math.Max(d, i.Bounds.Bottom); Fold(value ? d : -d); } expanded = value; Changed(); } }
        public bool ExpandButtonVisible { get; set; }
        public ExpandButtonMode ExpandButtonMode { get; set; }
        public GroupElementLocation ExpandButtonLocation { get; set; }
        public bool ExpandOnDoubleClick { get; set; }
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public GroupOptionsItemText OptionsItemText { get; } = new GroupOptionsItemText();
        public AppearanceObject AppearanceGroup { get; } = new AppearanceObject();
        public PageAppearances AppearanceTabPage { get; } = new PageAppearances();
        public bool AllowCustomizeChildren { get; set; } = true;
        public bool AllowBorderColorBlending { get; set; }
        public Image CaptionImage { get; set; }
        public bool CaptionImageVisible { get; set; }
        public GroupElementLocation CaptionImageLocation { get; set; }
        public LayoutType DefaultLayoutType { get; set; }
        public LayoutMode LayoutMode { get; set; }
        // a group disabled disables the controls of its items, nested groups' too, as the real group does
        public bool Enabled { get { return enabled; } set { if (value == enabled) return; enabled = value; foreach (BaseLayoutItem i in items) { if (i is LayoutGroup g) g.Enabled = value; else if ((i as LayoutControlItem)?.Control != null) ((LayoutControlItem)i).Control.Enabled = value; } } }
        bool enabled = true;
        public bool Selected { get; set; }
        public int ItemCount { get { return items.Count; } }
        public int Count { get { return items.Count; } }
        public BaseLayoutItem this[int index] { get { return items[index]; } }
        internal TabbedGroup OwnerTab;
        internal Label CaptionLabel;
        internal Label ExpandButton;
        internal Point? indent;
        internal override BaseLayoutItem Container { get { return (BaseLayoutItem)OwnerTab ?? Parent; } }
        internal override Point ContentOffset
        {
            get
            {
                // the root sits 10 px in (its padding and default spacing), a designer's root as far in as it leaves its items
                // room (half of it, at most 10 px; none for a root its items fill); one whose spacing the designer set sits
                // that spacing and its 1 px border in (such a designer's root is its items' extent plus 2)
                if (Parent == null && OwnerTab == null) return spacing.HasValue ? new Point(spacing.Value.Left + 1, spacing.Value.Top + 1) : indent ?? new Point(10, 10);
                return GroupBordersVisible && TextVisible && OwnerTab == null ? new Point(2, 20) : Point.Empty;
            }
        }
        public virtual BaseLayoutItem Add(BaseLayoutItem item) { items.Add(item); return item; }
        public LayoutControlItem AddItem() { var i = new LayoutControlItem(); Add(i); return i; }
        public LayoutControlItem AddItem(string text) { var i = new LayoutControlItem { Text = text }; Add(i); return i; }
        public LayoutControlItem AddItem(string text, Control control) { var i = new LayoutControlItem { Text = text, Control = control }; AddControl(control); Add(i); return i; }
        public BaseLayoutItem AddItem(BaseLayoutItem item) { return Add(item); }
        public LayoutControlItem AddItem(string text, Control control, BaseLayoutItem baseItem, InsertType insertType)
        {
            var i = new LayoutControlItem { Text = text, Control = control };
            AddControl(control);
            AddItem(i, baseItem, insertType);
            return i;
        }
        /// <summary>Adds the item beside baseItem: the side named by insertType; baseItem gives up that room.</summary>
        public BaseLayoutItem AddItem(BaseLayoutItem item, BaseLayoutItem baseItem, InsertType insertType)
        {
            if (baseItem != null && items.Contains(baseItem))
            {
                var b = baseItem.Bounds;
                int h = Math.Max(item.Height, 24), w = Math.Max(item.Width, 50);
                switch (insertType)
                {
                    case InsertType.Top: item.Location = b.Location; item.Size = new Size(b.Width, h); ShiftBelow(b.Top, h, item); break;
                    case InsertType.Bottom: item.Location = new Point(b.Left, b.Bottom); item.Size = new Size(b.Width, h); ShiftBelow(b.Bottom, h, item); break;
                    case InsertType.Left: item.Location = b.Location; item.Size = new Size(Math.Min(w, b.Width / 2), b.Height); baseItem.Location = new Point(b.Left + item.Width, b.Top); baseItem.Size = new Size(b.Width - item.Width, b.Height); break;
                    case InsertType.Right: item.Size = new Size(Math.Min(w, b.Width / 2), b.Height); baseItem.Size = new Size(b.Width - item.Width, b.Height); item.Location = new Point(b.Left + baseItem.Width, b.Top); break;
                }
            }
            else
            {
                int bottom = 0;
                foreach (BaseLayoutItem i in items) bottom = Math.Max(bottom, i.Bounds.Bottom);
                item.Location = new Point(0, bottom);
                item.Size = new Size(Math.Max(Width, item.Width), Math.Max(item.Height, Height - bottom));   // the new last row takes the group's free room
            }
            return Add(item);
        }
        /// <summary>A group opens by its items' height and closes by as much: the items below it (and below each group holding it) move, and the layout's designed extent grows or shrinks with it.</summary>
        void Fold(int d)
        {
            BaseLayoutItem g = this;
            for (; g.Container != null; g = g.Container)
            {
                int bottom = g.Bounds.Bottom;
                if (g.Parent != null) foreach (BaseLayoutItem i in g.Parent.Items) if (i.Y >= bottom && i.X < g.Bounds.Right && i.Bounds.Right > g.X) i.Y += d;
                g.Height += d;
            }
            g.Height += d;
        }
        void ShiftBelow(int y, int dy, BaseLayoutItem except)
        {
            foreach (BaseLayoutItem i in items) if (i != except && i.Location.Y >= y) i.Location = new Point(i.Location.X, i.Location.Y + dy);
            Size = new Size(Width, Height + dy);
        }
        void AddControl(Control control) { var o = Owner; if (o != null && control != null && control.Parent != o) o.Controls.Add(control); }
        public LayoutControlGroup AddGroup() { var g = new LayoutControlGroup(); Add(g); return g; }
        public LayoutControlGroup AddGroup(string text) { var g = new LayoutControlGroup { Text = text }; Add(g); return g; }
        public TabbedControlGroup AddTabbedGroup() { var t = new TabbedControlGroup(); AddItem(t, null, InsertType.Bottom); return t; }
        public TabbedControlGroup AddTabbedGroup(BaseLayoutItem baseItem, InsertType insertType) { var t = new TabbedControlGroup(); AddItem(t, baseItem, insertType); return t; }
        public TabbedGroup AddTabbedGroup(TabbedGroup group) { Add(group); return group; }
        public void Remove(BaseLayoutItem item) { items.Remove(item); }
        public void Clear() { items.Clear(); }
        public void BeginUpdate() { }
        public void EndUpdate() { Changed(); }
        public void ChangeTabPageIndex(int index) { }
        public bool CanMove(object info) { return true; }

        class GroupItems : BaseItemCollection
        {
            readonly LayoutGroup owner;
            public GroupItems(LayoutGroup owner) { this.owner = owner; }
            protected override void OnInsertComplete(int index, object value) { ((BaseLayoutItem)value).Parent = owner; owner.Changed(); }
            protected override void OnRemoveComplete(int index, object value) { var i = (BaseLayoutItem)value; if (i.Parent == owner) i.Parent = null; owner.Changed(); }
        }
    }
    public class PageAppearances
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject HeaderActive { get; } = new AppearanceObject();
        public AppearanceObject HeaderDisabled { get; } = new AppearanceObject();
        public AppearanceObject HeaderHotTracked { get; } = new AppearanceObject();
        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }
    public class LayoutControlGroup : LayoutGroup
    {
        public LayoutControlGroup() { }
        public LayoutControlGroup(LayoutControl owner) { this.owner = owner; }
    }

    public class TabbedGroupsCollection : CollectionBase, IEnumerable<LayoutGroup>
    {
        readonly TabbedGroup owner;
        internal TabbedGroupsCollection(TabbedGroup owner) { this.owner = owner; }
        public LayoutGroup this[int index] { get { return (LayoutGroup)List[index]; } }
        public int Add(LayoutGroup group) { return List.Add(group); }
        public void AddRange(BaseLayoutItem[] groups) { foreach (var g in groups) List.Add(g); }
        public void Insert(int index, LayoutGroup group) { List.Insert(index, group); }
        public void Remove(LayoutGroup group) { List.Remove(group); }
        public int IndexOf(LayoutGroup group) { return List.IndexOf(group); }
        public bool Contains(LayoutGroup group) { return List.Contains(group); }
        protected override void OnInsert(int index, object value) { var g = (LayoutGroup)value; if (g.Parent != null) g.Parent.Items.Remove(g); }   // a page moved here leaves the group it was restored to
        protected override void OnInsertComplete(int index, object value) { var g = (LayoutGroup)value; g.OwnerTab = owner; g.Parent = null; owner.PagesChanged(); }
        protected override void OnRemoveComplete(int index, object value) { var g = (LayoutGroup)value; if (g.OwnerTab == owner) g.OwnerTab = null; owner.PagesChanged(); }
        protected override void OnClearComplete() { owner.PagesChanged(); }
        IEnumerator<LayoutGroup> IEnumerable<LayoutGroup>.GetEnumerator() { foreach (LayoutGroup g in List) yield return g; }
    }
    public class LayoutTabPageChangedEventArgs : EventArgs
    {
        public LayoutTabPageChangedEventArgs(LayoutGroup page, LayoutGroup prevPage) { Page = page; PrevPage = prevPage; }
        public LayoutGroup Page { get; private set; }
        public LayoutGroup PrevPage { get; private set; }
    }
    public delegate void LayoutTabPageChangedEventHandler(object sender, LayoutTabPageChangedEventArgs e);
    public class LayoutTabPageChangingEventArgs : CancelEventArgs
    {
        public LayoutTabPageChangingEventArgs(LayoutGroup page, LayoutGroup prevPage) { Page = page; PrevPage = prevPage; }
        public LayoutGroup Page { get; private set; }
        public LayoutGroup PrevPage { get; private set; }
    }
    public delegate void LayoutTabPageChangingEventHandler(object sender, LayoutTabPageChangingEventArgs e);

    /// <summary>Pages of items; one page shows at a time.</summary>
    public class TabbedGroup : BaseLayoutItem
    {
        int selectedIndex;
        public TabbedGroup() { TabPages = new TabbedGroupsCollection(this); }
        public TabbedGroupsCollection TabPages { get; private set; }
        public LayoutGroup SelectedTabPage
        {
            get { return selectedIndex >= 0 && selectedIndex < TabPages.Count ? TabPages[selectedIndex] : null; }
            set { int i = TabPages.IndexOf(value); if (i >= 0) SelectedTabPageIndex = i; }
        }
        public int SelectedTabPageIndex
        {
            get { return TabPages.Count == 0 ? -1 : selectedIndex; }
            set
            {
                if (value == selectedIndex || value < 0 || value >= TabPages.Count) return;
                var prev = SelectedTabPage; var page = TabPages[value];
                var c = new LayoutTabPageChangingEventArgs(page, prev);
                SelectedPageChanging?.Invoke(this, c);
                if (c.Cancel) return;
                selectedIndex = value;
                Changed();
                SelectedPageChanged?.Invoke(this, new LayoutTabPageChangedEventArgs(page, prev));
            }
        }
        public DefaultBoolean ShowTabHeader { get; set; }
        public bool MultiLine { get; set; }
        public DevExpress.Utils.Locations HeaderLocation { get; set; }
        public PageAppearances AppearanceTabPage { get; } = new PageAppearances();
        public event LayoutTabPageChangedEventHandler SelectedPageChanged;
        public event LayoutTabPageChangingEventHandler SelectedPageChanging;
        public LayoutControlGroup AddTabPage() { var g = new LayoutControlGroup(); TabPages.Add(g); return g; }
        public LayoutControlGroup AddTabPage(string text) { var g = new LayoutControlGroup { Text = text }; TabPages.Add(g); return g; }
        public LayoutGroup AddTabPage(LayoutGroup group) { TabPages.Add(group); return group; }
        public LayoutGroup InsertTabPage(int index, LayoutGroup group) { TabPages.Insert(Math.Max(0, Math.Min(index, TabPages.Count)), group); return group; }
        public void RemoveTabPage(LayoutGroup group) { TabPages.Remove(group); }
        internal void PagesChanged() { if (selectedIndex >= TabPages.Count) selectedIndex = Math.Max(0, TabPages.Count - 1); Changed(); }
        DevExpress.XtraLayout.ViewInfo.TabbedGroupViewInfo viewInfo;
        public DevExpress.XtraLayout.ViewInfo.TabbedGroupViewInfo ViewInfo { get { return viewInfo ?? (viewInfo = new DevExpress.XtraLayout.ViewInfo.TabbedGroupViewInfo(this, TextLocation)); } }
        internal TabControl Strip;
        internal const int StripHeight = 24;
        internal override Point ContentOffset { get { return new Point(0, StripHeight); } }
    }
    public class TabbedControlGroup : TabbedGroup { }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
        public bool ShowLayoutTreeView { get; set; } = true;
        public bool ShowPropertyGrid { get; set; }
        public bool AllowHandleDeleteKey { get; set; }
        public bool EnableUndoManager { get; set; }
        public bool ShowLoadButton { get; set; } = true;
        public bool ShowSaveButton { get; set; } = true;
    }
    public class OptionsView
    {
        public bool UseDefaultDragAndDropRendering { get; set; }
        public bool AllowHotTrack { get; set; }
        public bool DrawItemBorders { get; set; }
        public bool EnableIndentsInGroupsWithoutBorders { get; set; }
        public bool HighlightFocusedItem { get; set; }
        public bool ShareLookAndFeelWithChildren { get; set; } = true;
        public bool UseParentAutoScaleFactor { get; set; }
        public bool AlwaysScrollActiveControlIntoView { get; set; } = true;
        public DefaultBoolean DrawAdornerLayer { get; set; }
        public bool UseSkinIndents { get; set; } = true;
        public bool AllowItemSkinning { get; set; } = true;
    }
    public class OptionsSerialization
    {
        public bool RestoreLayoutItemText { get; set; } = true;
        public bool RestoreAppearanceItemCaption { get; set; }
        public bool RestoreAppearanceTabPage { get; set; }
        public bool RestoreGroupPadding { get; set; } = true;
        public bool RestoreGroupSpacing { get; set; } = true;
        public bool RestoreLayoutGroupAppearanceGroup { get; set; }
        public bool RestoreRootGroupPadding { get; set; } = true;
        public bool RestoreRootGroupSpacing { get; set; } = true;
        public bool RestoreTabbedGroupAppearanceTabPage { get; set; }
        public bool RestoreTextToControlDistance { get; set; } = true;
    }
    public class OptionsFocus
    {
        public bool EnableAutoTabOrder { get; set; } = true;
        public bool AllowFocusGroups { get; set; } = true;
        public bool AllowFocusTabbedGroups { get; set; } = true;
        public bool AllowFocusControlOnLabelClick { get; set; }
        public bool AllowFocusControlOnActivatedTabPage { get; set; }
        public MoveFocusDirection MoveFocusDirection { get; set; }
        public bool MoveFocusRightToLeft { get; set; }
        public bool ActivateSelectedControlOnGotFocus { get; set; } = true;
    }
    public enum MoveFocusDirection { AcrossThenDown, DownThenAcross }
    public class LayoutAppearanceCollection
    {
        public AppearanceObject Control { get; } = new AppearanceObject();
        public AppearanceObject ControlFocused { get; } = new AppearanceObject();
        public AppearanceObject ControlDisabled { get; } = new AppearanceObject();
        public AppearanceObject ControlReadOnly { get; } = new AppearanceObject();
        public AppearanceObject ControlDropDown { get; } = new AppearanceObject();
        public AppearanceObject ControlDropDownHeader { get; } = new AppearanceObject();
        public AppearanceObject DisabledLayoutItem { get; } = new AppearanceObject();
        public AppearanceObject DisabledLayoutGroupCaption { get; } = new AppearanceObject();
    }

    public class LayoutMenuEventArgs : EventArgs
    {
        public LayoutMenuEventArgs(DevExpress.Utils.Menu.DXPopupMenu menu, Point point, BaseLayoutItem hitItem) { Menu = menu; Point = point; HitInfo = new LayoutHitInfo(hitItem); }
        public DevExpress.Utils.Menu.DXPopupMenu Menu { get; set; }
        public Point Point { get; private set; }
        public LayoutHitInfo HitInfo { get; private set; }
        public bool Allow { get; set; } = true;
    }
    public class LayoutHitInfo
    {
        public LayoutHitInfo(BaseLayoutItem item) { Item = item; }
        public BaseLayoutItem Item { get; private set; }
        public bool IsGroup { get { return Item is LayoutGroup; } }
    }
    public delegate void LayoutMenuEventHandler(object sender, LayoutMenuEventArgs e);
    public class LayoutGroupEventArgs : EventArgs
    {
        public LayoutGroupEventArgs(LayoutGroup group) { Group = group; }
        public LayoutGroup Group { get; private set; }
    }
    public delegate void LayoutGroupEventHandler(object sender, LayoutGroupEventArgs e);
    public class LayoutGroupCancelEventArgs : CancelEventArgs
    {
        public LayoutGroupCancelEventArgs(LayoutGroup group) { Group = group; }
        public LayoutGroup Group { get; private set; }
    }
    public delegate void LayoutGroupCancelEventHandler(object sender, LayoutGroupCancelEventArgs e);

    public interface ILayoutControl { }

    /// <summary>A panel that places its items' controls (see the file header).</summary>
    public class LayoutControl : Panel, ISupportInitialize, ILayoutControl, DevExpress.XtraEditors.IStyleController
    {
        AppearanceObject DevExpress.XtraEditors.IStyleController.Appearance { get { return Appearance.Control; } }
        DevExpress.XtraEditors.Controls.BorderStyles DevExpress.XtraEditors.IStyleController.BorderStyle { get { return DevExpress.XtraEditors.Controls.BorderStyles.Default; } }
        public event EventHandler PropertiesChanged;
        LayoutControlGroup root;
        int initCount, updateCount;
        bool arranging;
        public LayoutControl()
        {
            AutoScroll = true;
            Root = new LayoutControlGroup { Name = "Root", GroupBordersVisible = false, TextVisible = false };
        }
        public LayoutControl(bool createRoot) : this() { }
        public LayoutControlGroup Root
        {
            get { return root; }
            set { if (root != null) root.owner = null; root = value; if (root != null) root.owner = this; Relayout(); }
        }
        public BaseItemCollection HiddenItems { get; } = new BaseItemCollection();
        public IEnumerable<BaseLayoutItem> Items { get { var l = new List<BaseLayoutItem>(); if (root != null) Collect(root, l); return l; } }
        static void Collect(BaseLayoutItem item, List<BaseLayoutItem> l)
        {
            l.Add(item);
            var g = item as LayoutGroup; if (g != null) foreach (BaseLayoutItem c in g.Items) Collect(c, l);
            var t = item as TabbedGroup; if (t != null) foreach (LayoutGroup p in t.TabPages) Collect(p, l);
        }
        public LayoutAppearanceCollection Appearance { get; } = new LayoutAppearanceCollection();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        public OptionsView OptionsView { get; } = new OptionsView();
        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
        public OptionsSerialization OptionsSerialization { get; } = new OptionsSerialization();
        public OptionsFocus OptionsFocus { get; } = new OptionsFocus();
        public bool AllowCustomization { get; set; } = true;
        public bool AllowCustomizationMenu { get; set; } = true;
        public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }
        public DevExpress.XtraEditors.IStyleController StyleController { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public bool IsUpdateLocked { get { return updateCount > 0 || initCount > 0; } }
        public event EventHandler ItemAdded;
        public event EventHandler ItemRemoved;
        public event EventHandler Changed;
        public event LayoutMenuEventHandler ShowContextMenu;
        public event LayoutMenuEventHandler PopupMenuShowing;
        public event LayoutGroupEventHandler GroupExpandChanged;
        public event LayoutGroupCancelEventHandler GroupExpandChanging;
        public event EventHandler ShowCustomization;
        public event LayoutAllowEventHandler LayoutUpgrade;
        public void BeginInit() { initCount++; }
        public void EndInit()
        {
            if (initCount > 0) initCount--;
            int w = 0, h = 0;   // the designer's root is laid out: the room it leaves around its items gives its indent
            if (initCount == 0 && root != null && root.indent == null) { foreach (BaseLayoutItem i in root.Items) { w = Math.Max(w, i.Bounds.Right); h = Math.Max(h, i.Bounds.Bottom); } root.indent = new Point(w <= root.Width ? Math.Min(10, (root.Width - w) / 2) : 10, h <= root.Height ? Math.Min(10, (root.Height - h) / 2) : 10); }
            Relayout();
        }
        public void BeginUpdate() { updateCount++; }
        public void EndUpdate() { if (updateCount > 0) updateCount--; Relayout(); }
        public event EventHandler HideCustomization;
        public void HideCustomizationForm() { HideCustomization?.Invoke(this, EventArgs.Empty); }
        public void ShowCustomizationForm() { ShowCustomization?.Invoke(this, EventArgs.Empty); }
        public void HideItem(BaseLayoutItem item) { if (item != null) item.HideToCustomization(); }
        public void BestFit() { Relayout(); }
        public void Clear() { if (root != null) root.Clear(); HiddenItems.Clear(); Relayout(); }
        public LayoutControlItem GetItemByControl(Control control)
        {
            foreach (var i in Items) { var ci = i as LayoutControlItem; if (ci != null && ci.Control == control) return ci; }
            foreach (BaseLayoutItem i in HiddenItems) { var ci = i as LayoutControlItem; if (ci != null && ci.Control == control) return ci; }
            return null;
        }
        public LayoutControlItem GetItemByControl(Control control, LayoutGroup group) { return GetItemByControl(control); }
        public LayoutControlGroup AddGroup() { return Root.AddGroup(); }
        public LayoutControlItem AddItem(string text, Control control) { return Root.AddItem(text, control); }
        internal void RaiseItemAdded(BaseLayoutItem item) { ItemAdded?.Invoke(item, EventArgs.Empty); }

        string defaultLayout;
        public void SetDefaultLayout() { using (var ms = new MemoryStream()) { SaveLayoutToStream(ms); defaultLayout = System.Text.Encoding.UTF8.GetString(ms.ToArray()); } }
        public void RestoreDefaultLayout() { if (defaultLayout != null) using (var ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(defaultLayout))) RestoreLayoutFromStream(ms); }
        /// <summary>Writes each named item's place, size, visibility and (for tabbed groups) selected page as XML.</summary>
        public void SaveLayoutToStream(Stream stream)
        {
            var doc = new XmlDocument();
            var rootEl = doc.CreateElement("LayoutControl"); doc.AppendChild(rootEl);
            foreach (var i in Items)
            {
                if (string.IsNullOrEmpty(i.Name)) continue;
                var e = doc.CreateElement("Item");
                e.SetAttribute("name", i.Name);
                e.SetAttribute("x", i.Location.X.ToString()); e.SetAttribute("y", i.Location.Y.ToString());
                e.SetAttribute("width", i.Size.Width.ToString()); e.SetAttribute("height", i.Size.Height.ToString());
                e.SetAttribute("visibility", i.Visibility.ToString());
                if (OptionsSerialization.RestoreLayoutItemText) e.SetAttribute("text", i.Text ?? string.Empty);
                var t = i as TabbedGroup; if (t != null) e.SetAttribute("selected", t.SelectedTabPageIndex.ToString());
                var g = i as LayoutGroup; if (g != null) e.SetAttribute("expanded", g.Expanded.ToString());
                rootEl.AppendChild(e);
            }
            foreach (BaseLayoutItem i in HiddenItems)
                if (!string.IsNullOrEmpty(i.Name)) { var e = doc.CreateElement("Hidden"); e.SetAttribute("name", i.Name); rootEl.AppendChild(e); }
            doc.Save(stream);
        }
        public void RestoreLayoutFromStream(Stream stream)
        {
            var doc = new XmlDocument(); doc.Load(stream);
            var byName = new Dictionary<string, BaseLayoutItem>();
            foreach (var i in Items) if (!string.IsNullOrEmpty(i.Name)) byName[i.Name] = i;
            BeginUpdate();
            try
            {
                foreach (XmlElement e in doc.DocumentElement.SelectNodes("Item"))   // groups open or close first: the saved places and sizes are those of the opened or closed groups
                {
                    BaseLayoutItem i; if (byName.TryGetValue(e.GetAttribute("name"), out i) && i is LayoutGroup && e.HasAttribute("expanded")) ((LayoutGroup)i).Expanded = bool.Parse(e.GetAttribute("expanded"));
                }
                foreach (XmlElement e in doc.DocumentElement.SelectNodes("Item"))
                {
                    BaseLayoutItem i; if (!byName.TryGetValue(e.GetAttribute("name"), out i)) continue;
                    i.Location = new Point(int.Parse(e.GetAttribute("x")), int.Parse(e.GetAttribute("y")));
                    i.Size = new Size(int.Parse(e.GetAttribute("width")), int.Parse(e.GetAttribute("height")));
                    i.Visibility = (LayoutVisibility)Enum.Parse(typeof(LayoutVisibility), e.GetAttribute("visibility"));
                    if (OptionsSerialization.RestoreLayoutItemText && e.HasAttribute("text")) i.Text = e.GetAttribute("text");
                    var t = i as TabbedGroup; if (t != null && e.HasAttribute("selected")) t.SelectedTabPageIndex = int.Parse(e.GetAttribute("selected"));
                }
                foreach (XmlElement e in doc.DocumentElement.SelectNodes("Hidden"))
                {
                    BaseLayoutItem i; if (byName.TryGetValue(e.GetAttribute("name"), out i)) i.HideToCustomization();
                }
            }
            finally { EndUpdate(); }
        }
        public void SaveLayoutToXml(string path) { using (var s = File.Create(path)) SaveLayoutToStream(s); }
        public void RestoreLayoutFromXml(string path) { using (var s = File.OpenRead(path)) RestoreLayoutFromStream(s); }
        public void SaveLayoutToRegistry(string path) { }
        public void RestoreLayoutFromRegistry(string path) { }

        internal void Relayout()
        {
            if (IsUpdateLocked || arranging) return;
            PerformLayout();
        }
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (!IsUpdateLocked && !arranging) Arrange();
        }
        protected override void OnControlAdded(ControlEventArgs e) { base.OnControlAdded(e); }

        /// <summary>Sizes as DevExpress does: an auto-width button's item is as wide as the button's text at least; an item holding a vertically auto-sized label is as tall as its text (the items
        /// below it move up, the lowest takes the room); a tab page fills its tabbed group below the strip, a page's lone item fills the page.</summary>
        void Fit()
        {
            foreach (var item in Items)
            {
                var ci = item as LayoutControlItem; var lc = ci == null ? null : ci.Control as DevExpress.XtraEditors.LabelControl;
                var t = item as TabbedGroup;
                if (t != null)
                    foreach (LayoutGroup p in t.TabPages)
                    {
                        p.Location = Point.Empty; p.Size = new Size(t.Width, Math.Max(1, t.Height - TabbedGroup.StripHeight));
                        if (p.Count == 1) { p[0].Location = Point.Empty; p[0].Size = p.Size; }
                    }
                var sb = ci == null ? null : ci.Control as DevExpress.XtraEditors.SimpleButton;
                if (sb != null && sb.AutoWidthInLayoutControl && ci.Parent != null && ci.Width < AutoWidth(sb) + 4)
                {
                    // an auto-width button's item is at least as wide as its text: the items beside it move right, the rightmost gives up the room
                    int w = AutoWidth(sb) + 4 - ci.Width, right = ci.Bounds.Right, end = 0;
                    var beside = new List<BaseLayoutItem>();
                    foreach (BaseLayoutItem i in ci.Parent.Items) if (i.X >= right && i.Y < ci.Bounds.Bottom && i.Bounds.Bottom > ci.Y) { beside.Add(i); end = Math.Max(end, i.Bounds.Right); }
                    ci.Width += w;
                    foreach (var i in beside) { if (i.Bounds.Right == end) i.Width -= w; i.X += w; }
                }
                if (lc == null || lc.AutoSizeMode != DevExpress.XtraEditors.LabelAutoSizeMode.Vertical || ci.Parent == null) continue;
                int d = ci.Height - (lc.GetPreferredSize(new Size(Math.Max(1, lc.Width), 0)).Height + 4), bottom = ci.Bounds.Bottom, last = 0;
                if (d == 0) continue;
                var below = new List<BaseLayoutItem>();
                foreach (BaseLayoutItem i in ci.Parent.Items) if (i.Y >= bottom && i.X < ci.Bounds.Right && i.Bounds.Right > ci.X) { below.Add(i); last = Math.Max(last, i.Bounds.Bottom); }
                ci.Height -= d;
                foreach (var i in below) { if (i.Bounds.Bottom == last) i.Height += d; i.Y -= d; }
            }
        }

        static int AutoWidth(DevExpress.XtraEditors.SimpleButton b) { return TextRenderer.MeasureText(b.Text, b.Font).Width + 8; }

        /// <summary>Places every item's control and caption at the item's absolute place; hides what is not shown.</summary>
        void Arrange()
        {
            if (root == null) return;
            arranging = true;
            SuspendLayout();
            try
            {
                var shownControls = new HashSet<Control>();
                var used = new HashSet<Control>();
                var scroll = AutoScrollPosition;
                Fit();
                // As a layout control does, the root fills the client area: the designer layout (the
                // root's size, or its items' extent if larger) is stretched to it; its items get no
                // smaller than designed, so a smaller client area scrolls.
                Size extent = root.Size;
                foreach (var item in Items)
                {
                    var b = new Rectangle(item.AbsoluteLocation, item.Size);
                    extent = new Size(Math.Max(extent.Width, b.Right + root.ContentOffset.X), Math.Max(extent.Height, b.Bottom + root.ContentOffset.Y));
                }
                float sx = Math.Max(1f, ClientSize.Width / (float)Math.Max(1, extent.Width)), sy = Math.Max(1f, ClientSize.Height / (float)Math.Max(1, extent.Height));
                foreach (var item in Items)
                {
                    bool shown = item.ShownInLayout;
                    var a = item.AbsoluteLocation;
                    var at = new Point((int)(a.X * sx), (int)(a.Y * sy)); at.Offset(scroll);
                    var size = new Size((int)((a.X + item.Width) * sx) - (int)(a.X * sx), (int)((a.Y + item.Height) * sy) - (int)(a.Y * sy));
                    var ci = item as LayoutControlItem;
                    if (ci != null)
                    {
                        if (ci.Control == null) continue;
                        var c = ci.Control;
                        if (c.Parent != this && c.Parent == null) Controls.Add(c);
                        used.Add(c);
                        var bounds = new Rectangle(at, size);
                        string caption = ci.Text;
                        bool showText = ci.TextVisible && !string.IsNullOrEmpty(caption);
                        if (showText)
                        {
                            if (ci.CaptionLabel == null) { ci.CaptionLabel = new Label { AutoSize = false, AutoEllipsis = true, TextAlign = ContentAlignment.MiddleLeft }; ci.CaptionLabel.Click += (s, e) => ci.RaiseClick(); Controls.Add(ci.CaptionLabel); }
                            var lbl = ci.CaptionLabel;
                            lbl.Text = caption; lbl.Font = ci.AppearanceItemCaption.Options.UseFont ? ci.AppearanceItemCaption.Font : Font;
                            int textWidth = ci.TextSize.Width > 0 ? ci.TextSize.Width : TextRenderer.MeasureText(caption, lbl.Font).Width + 2;
                            int textHeight = Math.Max(ci.TextSize.Height, TextRenderer.MeasureText(caption, lbl.Font).Height);
                            int gap = ci.TextToControlDistance;
                            switch (ci.TextLocation)
                            {
                                case Locations.Top:
                                    lbl.Bounds = new Rectangle(bounds.X + 2, bounds.Y + 2, Math.Max(1, bounds.Width - 4), textHeight);
                                    bounds = Rectangle.FromLTRB(bounds.Left, lbl.Bottom + gap, bounds.Right, bounds.Bottom);
                                    break;
                                case Locations.Bottom:
                                    lbl.Bounds = new Rectangle(bounds.X + 2, bounds.Bottom - textHeight - 2, Math.Max(1, bounds.Width - 4), textHeight);
                                    bounds = Rectangle.FromLTRB(bounds.Left, bounds.Top, bounds.Right, lbl.Top - gap);
                                    break;
                                case Locations.Right:
                                    lbl.Bounds = new Rectangle(bounds.Right - textWidth - 2, bounds.Y + 2, textWidth, Math.Max(textHeight, bounds.Height - 4));
                                    bounds = Rectangle.FromLTRB(bounds.Left, bounds.Top, lbl.Left - gap, bounds.Bottom);
                                    break;
                                default:
                                    var te = c as DevExpress.XtraEditors.TextEdit;   // a one-line editor shows its text on its top row: its caption stays beside that row
                                    int rowHeight = te != null && !te.MaskBox.Multiline ? Math.Min(c.Height, te.MaskBox.PreferredHeight) : c.Height;
                                    lbl.Bounds = new Rectangle(bounds.X + 2, bounds.Y + 2, textWidth, Math.Max(textHeight, Math.Min(bounds.Height - 4, rowHeight)));
                                    bounds = Rectangle.FromLTRB(lbl.Right + gap, bounds.Top, bounds.Right, bounds.Bottom);
                                    break;
                            }
                            lbl.Visible = shown;
                            lbl.Enabled = c.Enabled;
                        }
                        else if (ci.CaptionLabel != null) ci.CaptionLabel.Visible = false;
                        var inner = Rectangle.FromLTRB(bounds.Left + 2, bounds.Top + 2, Math.Max(bounds.Left + 3, bounds.Right - 2), Math.Max(bounds.Top + 3, bounds.Bottom - 2));
                        if (!ci.FillControlToClientArea || ci.SizeConstraintsType == SizeConstraintsType.SupportHorzAlignment)
                        {
                            // such a control keeps its own size (as first laid out), within the item
                            var own = ci.OwnSize ?? (ci.OwnSize = c.Size).Value;
                            inner.Size = new Size(Math.Min(inner.Width, own.Width), Math.Min(inner.Height, own.Height));
                        }
                        var ab = c as DevExpress.XtraEditors.SimpleButton;
                        if (ab != null && ab.AutoWidthInLayoutControl) inner.Width = Math.Max(1, Math.Min(bounds.Width - 4, AutoWidth(ab)));   // such a button is as wide as its text, at its item's left
                        var nav = c as DevExpress.XtraEditors.ControlNavigator;
                        if (nav != null) inner.Width = Math.Max(inner.Width, nav.CalcBestSize().Width);   // a navigator's captioned buttons show whole (its designed width is for images), over the room beside it
                        c.Bounds = inner;
                        if (shown) shownControls.Add(c);
                        continue;
                    }
                    var g = item as LayoutGroup;
                    if (g != null && g != root && g.OwnerTab == null)
                    {
                        bool showCaption = shown && g.GroupBordersVisible && g.TextVisible && !string.IsNullOrEmpty(g.Text);
                        if (showCaption && g.CaptionLabel == null) { g.CaptionLabel = new Label { AutoSize = false, Font = new Font(Font, FontStyle.Bold), BorderStyle = System.Windows.Forms.BorderStyle.None }; Controls.Add(g.CaptionLabel); }
                        if (showCaption && g.ExpandButtonVisible && g.ExpandButton == null) { g.ExpandButton = new Label { Size = new Size(16, 16), BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle, TextAlign = ContentAlignment.MiddleCenter }; g.ExpandButton.Click += (s, e) => g.Expanded = !g.Expanded; Controls.Add(g.ExpandButton); g.ExpandButton.BringToFront(); }
                        int textLeft = g.ExpandButton != null && g.ExpandButtonLocation != GroupElementLocation.AfterText ? 22 : 2;   // the expand button sits before the caption, or after its text
                        if (g.ExpandButton != null)
                        {
                            g.ExpandButton.Text = g.Expanded ? "-" : "+";
                            g.ExpandButton.Location = new Point(at.X + (textLeft == 2 ? TextRenderer.MeasureText(g.Text, g.CaptionLabel.Font).Width + 6 : 2), at.Y + 2);
                            g.ExpandButton.Visible = showCaption && g.ExpandButtonVisible;
                        }
                        if (g.CaptionLabel != null)
                        {
                            g.CaptionLabel.Text = g.Text; g.CaptionLabel.Bounds = new Rectangle(at.X + textLeft, at.Y + 2, Math.Max(1, size.Width - 2 - textLeft), 18);
                            g.CaptionLabel.Visible = showCaption;
                        }
                        continue;
                    }
                    var t = item as TabbedGroup;
                    if (t != null)
                    {
                        if (t.Strip == null)
                        {
                            t.Strip = new TabControl { Height = TabbedGroup.StripHeight };
                            t.Strip.SelectedIndexChanged += (s, e) => { if (!arranging) t.SelectedTabPageIndex = t.Strip.SelectedIndex; };
                            Controls.Add(t.Strip);
                        }
                        var strip = t.Strip;
                        bool same = strip.TabPages.Count == t.TabPages.Count;
                        for (int k = 0; same && k < t.TabPages.Count; k++) same = strip.TabPages[k].Text == t.TabPages[k].Text;
                        if (!same)
                        {
                            strip.TabPages.Clear();
                            foreach (LayoutGroup p in t.TabPages) strip.TabPages.Add(new TabPage(p.Text ?? string.Empty));
                        }
                        if (t.SelectedTabPageIndex >= 0 && t.SelectedTabPageIndex < strip.TabPages.Count) strip.SelectedIndex = t.SelectedTabPageIndex;
                        strip.Bounds = new Rectangle(at.X, at.Y, Math.Max(1, size.Width), TabbedGroup.StripHeight);
                        strip.Visible = shown;
                    }
                }
                foreach (Control c in used) c.Visible = shownControls.Contains(c);
                // the controls of hidden items (and of the items of hidden groups) are out of the layout
                var hidden = new List<BaseLayoutItem>();
                foreach (BaseLayoutItem h in HiddenItems) Collect(h, hidden);
                foreach (var h in hidden)
                {
                    var hc = h as LayoutControlItem;
                    if (hc != null && hc.Control != null && !used.Contains(hc.Control)) hc.Control.Visible = false;
                    if (hc != null && hc.CaptionLabel != null) hc.CaptionLabel.Visible = false;
                    var hg = h as LayoutGroup;
                    if (hg != null && hg.CaptionLabel != null) hg.CaptionLabel.Visible = false;   // a hidden group's caption goes with it
                    if (hg != null && hg.ExpandButton != null) hg.ExpandButton.Visible = false;
                }
            }
            finally
            {
                ResumeLayout(false);
                arranging = false;
            }
        }
    }

}

namespace DevExpress.XtraLayout.Converter
{
    /// <summary>Design-time converter of a panel to a layout; nothing to do at run time.</summary>
    public class LayoutConverter : Component
    {
        public LayoutConverter() { }
        public LayoutConverter(IContainer container) { if (container != null) container.Add(this); }
    }
}

namespace DevExpress.XtraLayout.ViewInfo
{
    public class BaseLayoutItemViewInfo
    {
        public Rectangle BoundsRelativeToControl { get; protected set; }
        public Rectangle ClientAreaRelativeToControl { get; protected set; }
    }
    /// <summary>View data of a tabbed group: BorderInfo holds the tab object the stand-in never paints.</summary>
    public class TabbedGroupViewInfo : BaseLayoutItemViewInfo
    {
        public TabbedGroupViewInfo(TabbedGroup owner, Locations textLocation) { Owner = owner; TextLocation = textLocation; BorderInfo = new DevExpress.XtraLayout.Tab.TabObjectInfo(); }
        public TabbedGroup Owner { get; private set; }
        public Locations TextLocation { get; private set; }
        public DevExpress.XtraLayout.Tab.TabObjectInfo BorderInfo { get; private set; }
        protected virtual void UpdateBorderInfo(DevExpress.Utils.Drawing.ObjectInfoArgs borderInfo) { }
        protected Rectangle CalculateObjectBounds(Rectangle bounds) { return bounds; }
        public void Update() { UpdateBorderInfo(BorderInfo); }
    }
}

namespace DevExpress.XtraLayout.Tab
{
    /// <summary>The tab strip object of a tabbed group. headerOrientation holds the orientation that screens set by reflection.</summary>
    public class LayoutTabObject
    {
        DevExpress.XtraTab.TabOrientation headerOrientation;
        public LayoutTabViewInfo ViewInfo { get; } = new LayoutTabViewInfo();
        public Rectangle Bounds { get; set; }
        public void Populate() { }
        public void LayoutChanged() { }
        public DevExpress.XtraTab.TabOrientation HeaderOrientation { get { return headerOrientation; } }
    }
    public class LayoutTabViewInfo
    {
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public void CheckFirstPageIndex() { }
    }
    public class TabObjectInfo : DevExpress.Utils.Drawing.ObjectInfoArgs
    {
        public LayoutTabObject Tab { get; } = new LayoutTabObject();
    }
}

namespace DevExpress.XtraLayout.Customization { internal class LayoutCustomizationNamespace { } }
namespace DevExpress.XtraLayout.Localization { internal class LayoutLocalizationNamespace { } }
namespace DevExpress.XtraLayout.Registrator { internal class LayoutRegistratorNamespace { } }
