// Stand-in for the DevExpress WinForms controls (not served by any registry): DevExpress.XtraBars (bar
// manager, bars, bar items and links, popup menus, dock controls) and its Controls/Helpers sub-namespaces.
// A BarManager turns its bars into WinForms ToolStrips (the main menu into a MenuStrip, the status bar into a
// StatusStrip) inside the bar dock controls of its form; a popup menu is a ContextMenuStrip. Each bar item
// becomes a ToolStrip item, and clicking it raises the item's ItemClick (and the manager's). Images,
// paint styles and appearance are plain properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    [Flags] public enum BarCanDockStyle { Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarItemLinkAlignment { Default, Left, Right }
    [Flags] public enum BarLinkUserDefines { None = 0, Caption = 1, PaintStyle = 2, Glyph = 4, Width = 8, KeyTip = 16, DropDownKeyTip = 32, RibbonStyle = 64 }
    public enum BarStaticItemSize { None, Content, Spring }
    public enum BarItemCaptionAlignment { Left, Top, Right, Bottom }
    public enum BarItemEventFireMode { Default, Immediate, Postponed }
    public enum CheckBoxVisibility { None, BeforeText, AfterText }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarShortcut
    {
        public static readonly BarShortcut Empty = new BarShortcut(Keys.None);
        public BarShortcut(Keys key) { Key = key; }
        public BarShortcut(Shortcut shortcut) { Key = (Keys)shortcut; }
        public Keys Key { get; private set; }
        public bool IsExist { get { return Key != Keys.None; } }
        public override string ToString() { return Key == Keys.None ? string.Empty : new KeysConverter().ConvertToString(Key); }
    }

    public class BarManagerCategory
    {
        public BarManagerCategory() { }
        public BarManagerCategory(string name) { Name = name; Caption = name; }
        public BarManagerCategory(string name, Guid guid) : this(name) { Guid = guid; }
        public string Name { get; set; }
        public string Caption { get; set; }
        public Guid Guid { get; set; } = Guid.NewGuid();
        public bool Visible { get; set; } = true;
        public int Index { get; set; }
    }
    public class BarManagerCategoryCollection : CollectionBase
    {
        public BarManagerCategory this[int index] { get { return (BarManagerCategory)List[index]; } }
        public BarManagerCategory this[string name] { get { return InnerList.Cast<BarManagerCategory>().FirstOrDefault(c => c.Name == name); } }
        public BarManagerCategory this[Guid guid] { get { return InnerList.Cast<BarManagerCategory>().FirstOrDefault(c => c.Guid == guid); } }
        public int Add(BarManagerCategory c) { return List.Add(c); }
        public void AddRange(BarManagerCategory[] cs) { foreach (var c in cs) List.Add(c); }
        public BarManagerCategory Add(string name) { var c = new BarManagerCategory(name); List.Add(c); return c; }
    }

    public class BarItemImageOptions
    {
        public Image Image { get; set; }
        public Image LargeImage { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
        public Image DisabledImage { get; set; }
        public Image DisabledLargeImage { get; set; }
        public bool AllowGlyphSkinning { get; set; }
        public object SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
    }
    public class BarItemAppearance : StateAppearances { }

    /// <summary>A command of a bar, menu or ribbon; raises ItemClick when one of its shown items is clicked.</summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class BarItem : Component
    {
        string caption = string.Empty;
        bool enabled = true;
        BarItemVisibility visibility;
        internal readonly List<ToolStripItem> Shown = new List<ToolStripItem>();
        public BarItem() { }
        public BarManager Manager { get; set; }
        public RibbonControl Ribbon { get; internal set; }
        public string Name { get; set; }
        public int Id { get; set; } = -1;
        public string Caption { get { return caption; } set { caption = value ?? string.Empty; Update(); } }
        public string Description { get; set; }
        public string Hint { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public object Tag { get; set; }
        public bool Enabled { get { return enabled; } set { enabled = value; Update(); } }
        // a bar with no visible link does not show (an item shown or hidden later shows or hides its bar)
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; Update(); foreach (var t in Shown) if (t.Owner?.Tag is Bar bar) t.Owner.Visible = bar.VisibleLinks.Count > 0; } }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public Image Glyph { get { return ImageOptions.Image; } set { ImageOptions.Image = value; Update(); } }
        public Image LargeGlyph { get { return ImageOptions.LargeImage; } set { ImageOptions.LargeImage = value; } }
        public Image GlyphDisabled { get { return ImageOptions.DisabledImage; } set { ImageOptions.DisabledImage = value; } }
        public Image LargeGlyphDisabled { get { return ImageOptions.DisabledLargeImage; } set { ImageOptions.DisabledLargeImage = value; } }
        public int ImageIndex { get { return ImageOptions.ImageIndex; } set { ImageOptions.ImageIndex = value; } }
        public int LargeImageIndex { get { return ImageOptions.LargeImageIndex; } set { ImageOptions.LargeImageIndex = value; } }
        public int ImageIndexDisabled { get; set; } = -1;
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public BarShortcut ItemShortcut { get; set; } = BarShortcut.Empty;
        public string ShortcutKeyDisplayString { get; set; }
        public bool ShowItemShortcut { get; set; } = true;
        public BarManagerCategory Category { get; set; }
        public Guid CategoryGuid { get; set; }
        public int CategoryIndex { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles Border { get; set; }
        public BarItemAppearance ItemAppearance { get; } = new BarItemAppearance();
        public BarItemAppearance ItemInMenuAppearance { get; } = new BarItemAppearance();
        public AppearanceObject Appearance { get { return ItemAppearance.Normal; } }
        public AppearanceObject AppearanceDisabled { get { return ItemAppearance.Disabled; } }
        public DefaultBoolean AllowHtmlText { get; set; }
        public bool AllowRightClickInMenu { get; set; } = true;
        public int Width { get; set; }
        public Font Font { get { return ItemAppearance.Normal.Font; } set { ItemAppearance.Normal.Font = value; } }
        public Font OwnFont { get { return Font; } set { Font = value; } }
        public bool UseOwnFont { get; set; }
        public BarItemEventFireMode ItemClickFireMode { get; set; }
        public RibbonItemStyles RibbonStyle { get; set; }
        public bool CloseSubMenuOnClick { get; set; } = true;
        public bool CausesValidation { get; set; }
        public bool MergeOrder { get; set; }
        public BarMenuMerge MergeType { get; set; }
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        public bool AllowGlyphSkinning { get; set; }
        public bool IsVisible { get { return visibility != BarItemVisibility.Never && visibility != BarItemVisibility.OnlyInCustomizing; } }
        public BarItemLinkReadOnlyCollection Links { get { return new BarItemLinkReadOnlyCollection(links); } }
        internal readonly List<BarItemLink> links = new List<BarItemLink>();

        static readonly object itemClick = new object();
        public event ItemClickEventHandler ItemClick { add { Events.AddHandler(itemClick, value); } remove { Events.RemoveHandler(itemClick, value); } }
        public event ItemClickEventHandler ItemDoubleClick;
        public event ItemClickEventHandler ItemPress;
        public event EventHandler HyperlinkClick;

        /// <summary>Acts as a click on the item: raises ItemClick on the item, then on its manager and ribbon.</summary>
        public void PerformClick() { PerformClick(links.FirstOrDefault()); }
        internal virtual void PerformClick(BarItemLink link)
        {
            if (!enabled) return;
            var e = new ItemClickEventArgs(this, link);
            ItemPress?.Invoke(this, e);
            OnClick(link);
            (Events[itemClick] as ItemClickEventHandler)?.Invoke(this, e);
            Manager?.RaiseItemClick(e);
            Ribbon?.RaiseItemClick(e);
        }
        protected virtual void OnClick(BarItemLink link) { }
        public void Refresh() { Update(); }
        public void Reset() { }
        public void BeginUpdate() { }
        public void EndUpdate() { Update(); }
        public virtual void ResetSuperTip() { SuperTip = null; }

        /// <summary>Makes the ToolStrip item that shows this item.</summary>
        internal virtual ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            var b = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            b.Click += (s, e) => PerformClick(link);
            return b;
        }
        internal ToolStripItem Show(BarItemLink link, bool inMenu)
        {
            var t = CreateToolStripItem(link, inMenu);
            t.Tag = link;
            Shown.Add(t);
            t.Disposed += (s, e) => Shown.Remove(t);
            // Mono's drop-down item leaves its drop-down, and the editors in it, to the finalizer, which disposes them off the UI thread
            if (t is ToolStripDropDownItem d) t.Disposed += (s, e) => { if (d.HasDropDownItems) d.DropDown.Dispose(); };
            UpdateOne(t);
            return t;
        }
        protected void Update() { foreach (var t in Shown.ToArray()) UpdateOne(t); }
        internal virtual void UpdateOne(ToolStripItem t)
        {
            var link = t.Tag as BarItemLink;
            t.Text = link != null && !string.IsNullOrEmpty(link.UserCaption) ? link.UserCaption : caption;
            t.Enabled = enabled;
            t.Visible = IsVisible && (link == null || link.Visible);
            t.ToolTipText = Hint;
            t.Image = Glyph;
            t.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            if (!(t is ToolStripMenuItem)) t.DisplayStyle = Glyph == null || PaintStyle == BarItemPaintStyle.Caption ? ToolStripItemDisplayStyle.Text : (PaintStyle == BarItemPaintStyle.Standard && !(this is BarLargeButtonItem) ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing) foreach (var t in Shown.ToArray()) t.Dispose();
            base.Dispose(disposing);
        }
    }
    public enum BarMenuMerge { Add, MergeItems, Remove, Replace }

    public class BarButtonItem : BarItem
    {
        bool down;
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) { Caption = caption; manager?.Items.Add(this); }
        public BarButtonItem(BarManager manager, string caption, int imageIndex) : this(manager, caption) { ImageIndex = imageIndex; }
        public BarButtonStyle ButtonStyle { get; set; }
        public int GroupIndex { get; set; }
        public bool AllowAllUp { get; set; }
        public bool ActAsDropDown { get; set; }
        public bool RememberLastCommand { get; set; }
        public PopupControl DropDownControl { get; set; }
        public bool DropDownEnabled { get; set; } = true;
        public BarItemCaptionAlignment CaptionAlignment { get; set; }
        public bool Down
        {
            get { return down; }
            set
            {
                if (down == value) return;
                down = value;
                if (value && GroupIndex != 0 && Manager != null)
                    foreach (var other in Manager.Items.OfType<BarButtonItem>().Where(b => b != this && b.GroupIndex == GroupIndex)) other.Down = false;
                Update();
                DownChanged?.Invoke(this, new ItemClickEventArgs(this, links.FirstOrDefault()));
            }
        }
        public event ItemClickEventHandler DownChanged;
        protected override void OnClick(BarItemLink link)
        {
            if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown) { if (!down || AllowAllUp || GroupIndex == 0) Down = !down; }
        }
        internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            if ((ButtonStyle == BarButtonStyle.DropDown || ActAsDropDown) && DropDownControl is PopupMenu pm && !inMenu)
            {
                // ActAsDropDown: a click anywhere on the button opens its drop-down (Mono's split button misses clicks below a strip's first row)
                var d = ActAsDropDown ? (ToolStripDropDownItem)new ToolStripDropDownButton() : new ToolStripSplitButton();
                if (d is ToolStripSplitButton split) split.ButtonClick += (s, e) => PerformClick(link);
                d.DropDownOpening += (s, e) => { pm.RaiseBeforePopup(); BarManager.ClearItems(d.DropDownItems); pm.Fill(d.DropDownItems); };
                d.DropDownItems.Add(new ToolStripSeparator());
                return d;
            }
            return base.CreateToolStripItem(link, inMenu);
        }
        internal override void UpdateOne(ToolStripItem t)
        {
            base.UpdateOne(t);
            if (t is ToolStripButton b) b.Checked = down;
            else if (t is ToolStripMenuItem m) m.Checked = down;
        }
    }
    public class BarLargeButtonItem : BarButtonItem
    {
        public BarLargeButtonItem() { }
        public BarLargeButtonItem(BarManager manager, string caption) : base(manager, caption) { }
        public BarLargeButtonItem(BarManager manager, string caption, int imageIndex) : base(manager, caption, imageIndex) { }
        public new BarItemCaptionAlignment CaptionAlignment { get; set; } = BarItemCaptionAlignment.Bottom;
        public Size MinSize { get; set; }
        public bool ShowCaptionOnBar { get; set; } = true;
        public int LargeImageIndexHot { get; set; } = -1;
        public Image LargeGlyphHot { get; set; }
        public Image LargeImage { get { return ImageOptions.LargeImage; } set { ImageOptions.LargeImage = value; } }
    }
    public class BarCheckItem : BarItem
    {
        bool isChecked;
        public BarCheckItem() { }
        public BarCheckItem(BarManager manager, bool check) { isChecked = check; manager?.Items.Add(this); }
        public bool Checked { get { return isChecked; } set { if (isChecked == value) return; isChecked = value; Update(); CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, links.FirstOrDefault())); } }
        public int GroupIndex { get; set; }
        public CheckBoxVisibility CheckBoxVisibility { get; set; }
        public BarCheckStyles CheckStyle { get; set; }
        public event ItemClickEventHandler CheckedChanged;
        protected override void OnClick(BarItemLink link) { Checked = !isChecked; }
        internal override void UpdateOne(ToolStripItem t)
        {
            base.UpdateOne(t);
            if (t is ToolStripButton b) b.Checked = isChecked; else if (t is ToolStripMenuItem m) m.Checked = isChecked;
        }
    }
    public enum BarCheckStyles { Standard, Radio }
    public class BarToggleSwitchItem : BarCheckItem { }
    public class BarStaticItem : BarItem
    {
        public BarStaticItem() { }
        public StringAlignment TextAlignment { get; set; }
        public BarStaticItemSize AutoSize { get; set; } = BarStaticItemSize.Content;
        public int LeftIndent { get; set; }
        public int RightIndent { get; set; }
        public new bool AllowRightClickInMenu { get; set; }
        public Size Size { get; set; }
        internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            var l = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripStatusLabel();
            l.Click += (s, e) => PerformClick(link);
            return l;
        }
        internal override void UpdateOne(ToolStripItem t)
        {
            base.UpdateOne(t);
            if (t is ToolStripStatusLabel l)
            {
                l.Spring = AutoSize == BarStaticItemSize.Spring;
                l.TextAlign = TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : TextAlignment == StringAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
                if (AutoSize == BarStaticItemSize.None && Width > 0) { l.AutoSize = false; l.Width = Width; }
                l.DisplayStyle = Glyph == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
            }
        }
    }
    public class BarHeaderItem : BarStaticItem { public bool MultiColumn { get; set; } }
    /// <summary>A bar item that hosts an editor made from its repository item.</summary>
    public class BarEditItem : BarItem
    {
        object editValue;
        public BarEditItem() { }
        public BarEditItem(BarManager manager, RepositoryItem edit) { Edit = edit; manager?.Items.Add(this); }
        public RepositoryItem Edit { get; set; }
        public int EditWidth { get; set; } = 100;
        public int EditHeight { get; set; }
        public bool AutoFillWidth { get; set; }
        public BarItemCaptionAlignment CaptionAlignment { get; set; }
        public bool CanOpenEdit { get; set; } = true;
        public DevExpress.Utils.EditorShowMode EditorShowMode { get; set; }
        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                foreach (var h in Shown.OfType<ToolStripControlHost>()) if (h.Control is BaseEdit be && !Equals(be.EditValue, value)) be.EditValue = value;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public event EventHandler EditValueChanged;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event ItemClickEventHandler ShowingEditor;
        internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            var editor = Edit != null ? Edit.CreateEditor() : new TextEdit();
            if (Edit != null) editor.Properties.Assign(Edit);
            editor.EditValue = editValue;
            editor.Width = EditWidth;
            if (EditHeight > 0) editor.Height = EditHeight;
            editor.EditValueChanged += (s, e) => EditValue = editor.EditValue;
            // the bar's editor raises its repository item's KeyDown (e.g. Enter in Issue Items' entry box adds the bin)
            if (Edit != null) editor.KeyDown += (s, e) => Edit.RaiseKeyDown(s, e);
            var host = new ToolStripControlHost(editor) { AutoSize = false, Width = EditWidth, Height = EditHeight > 0 ? EditHeight : editor.Height };
            host.Disposed += (s, e) => editor.Dispose();   // Mono's host does not dispose its control
            if (inMenu && Caption.Length > 0)
            {
                // in a menu the item's caption shows before its editor
                var label = new Label { Text = Caption, AutoSize = true, Dock = DockStyle.Left, TextAlign = ContentAlignment.MiddleLeft };
                label.SizeChanged += (s, e) => host.Width = EditWidth + label.Width;
                editor.Controls.Add(label);
            }
            if (EditHeight > 0)
            {
                // Mono's ToolStrip keeps the height of its text row whatever its items' heights: while the item shows, its bar is made tall enough for it
                EventHandler fit = (s, e) => { if (host.Owner != null) host.Owner.MinimumSize = new Size(0, host.Available ? EditHeight + host.Margin.Vertical + host.Owner.Padding.Vertical : 0); };
                host.OwnerChanged += fit;
                host.AvailableChanged += fit;
                host.VisibleChanged += fit;
            }
            return host;
        }
        internal override void UpdateOne(ToolStripItem t) { t.Enabled = Enabled; t.Visible = IsVisible; t.ToolTipText = Hint; }
    }
    public abstract class BarLinkContainerItemBase : BarItem
    {
        readonly BarItemLinkCollection itemLinks;
        protected BarLinkContainerItemBase() { LinksPersistInfo = new LinksInfo(); itemLinks = new BarItemLinkCollection(this); }
        /// <summary>The links, the designer's saved ones among them once the form has set them.</summary>
        public BarItemLinkCollection ItemLinks { get { LinksInfo.Apply(LinksPersistInfo, itemLinks); return itemLinks; } }
        public LinksInfo LinksPersistInfo { get; private set; }
        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { foreach (var i in items) ItemLinks.Add(i); }
        public void ClearLinks() { ItemLinks.Clear(); }
        public BarItemLink InsertItem(BarItemLink before, BarItem item) { return ItemLinks.Insert(before, item); }
        internal IEnumerable<BarItemLink> AllLinks() { LinksInfo.Apply(LinksPersistInfo, ItemLinks); return ItemLinks.Cast<BarItemLink>(); }
        public event EventHandler Popup;
        public event EventHandler CloseUp;
        internal void RaisePopup() { Popup?.Invoke(this, EventArgs.Empty); }
        internal void RaiseCloseUp() { CloseUp?.Invoke(this, EventArgs.Empty); }
        internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            ToolStripDropDownItem d = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : this is BarSubItem ? new ToolStripDropDownButton() : new ToolStripMenuItem();
            d.DropDownOpening += (s, e) => { RaisePopup(); BarManager.ClearItems(d.DropDownItems); BarManager.FillItems(d.DropDownItems, AllLinks(), true); };
            d.DropDownClosed += (s, e) => RaiseCloseUp();
            d.DropDownItems.Add(new ToolStripSeparator());
            return d;
        }
    }
    public class BarSubItem : BarLinkContainerItemBase
    {
        public BarSubItem() { }
        public BarSubItem(BarManager manager, string caption) { Caption = caption; manager?.Items.Add(this); }
        public BarSubItem(BarManager manager, string caption, BarItem[] items) : this(manager, caption) { AddItems(items); }
        public MenuAppearance MenuAppearance { get; } = new MenuAppearance();
        public DefaultBoolean ShowMenuCaption { get; set; }
        public string MenuCaption { get; set; }
        public int MenuDrawMode { get; set; }
        public bool AllowDrawArrow { get; set; } = true;
    }
    public class MenuAppearance
    {
        public AppearanceObject Menu { get; } = new AppearanceObject();
        public AppearanceObject MenuBar { get; } = new AppearanceObject();
        public AppearanceObject MenuCaption { get; } = new AppearanceObject();
        public AppearanceObject SideStrip { get; } = new AppearanceObject();
        public AppearanceObject HeaderItemAppearance { get; } = new AppearanceObject();
        public StateAppearances AppearanceMenu { get; } = new StateAppearances();
    }
    /// <summary>A container whose links show in place of the item on a bar (inline in menus).</summary>
    public class BarLinkContainerItem : BarLinkContainerItemBase
    {
        internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu) { return base.CreateToolStripItem(link, true); }
    }
    public class BarButtonGroup : BarLinkContainerItemBase { }
    public class BarListItem : BarItem
    {
        public int ItemIndex { get; set; } = -1;
        public bool ShowChecks { get; set; }
    }
    public class BarToolbarsListItem : BarItem { public bool ShowCustomizationItem { get; set; } = true; }
    public class BarMdiChildrenListItem : BarItem { }
    public class BarDockingMenuItem : BarItem { }
    public class SkinBarSubItem : BarSubItem { }
    public class BarWorkspaceMenuItem : BarSubItem { }
    public class BarLinkContainerExItem : BarLinkContainerItem { }
    public class RibbonGalleryBarItem : BarItem
    {
        public RibbonGalleryBarItem() { }
        public RibbonGalleryBarItem(BarManager manager) { manager?.Items.Add(this); }
        public RibbonGalleryBarItemGallery Gallery { get; } = new RibbonGalleryBarItemGallery();
        public event GalleryItemClickEventHandler GalleryItemClick;
        public event InplaceGalleryEventHandler GalleryInitDropDownGallery;
        public event GalleryItemClickEventHandler GalleryPopupClose;
        public event EventHandler GalleryItemHover;
        internal void RaiseGalleryItemClick(GalleryItemClickEventArgs e) { GalleryItemClick?.Invoke(this, e); }
        internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            var d = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            d.DropDownOpening += (s, e) =>
            {
                d.DropDownItems.Clear();
                foreach (GalleryItemGroup g in Gallery.Groups)
                    foreach (GalleryItem gi in g.Items)
                    {
                        var mi = new ToolStripMenuItem(gi.Caption, gi.Image) { Checked = gi.Checked, ToolTipText = gi.Hint };
                        var item = gi;
                        mi.Click += (s2, e2) => { var a = new GalleryItemClickEventArgs(item, Gallery); Gallery.RaiseItemClick(a); RaiseGalleryItemClick(a); };
                        d.DropDownItems.Add(mi);
                    }
                if (d.DropDownItems.Count == 0) d.DropDownItems.Add(new ToolStripSeparator());
            };
            d.DropDownItems.Add(new ToolStripSeparator());
            return d;
        }
    }
    public class SkinRibbonGalleryBarItem : RibbonGalleryBarItem { }

    /// <summary>One link of an item on a bar, menu or ribbon group.</summary>
    public class BarItemLink
    {
        public BarItemLink(BarItem item) { Item = item; item?.links.Add(this); }
        public BarItem Item { get; private set; }
        public bool BeginGroup { get; set; }
        public bool Visible { get; set; } = true;
        public string UserCaption { get; set; }
        public int Width { get; set; }
        public BarItemPaintStyle UserPaintStyle { get; set; }
        public BarLinkUserDefines UserDefine { get; set; }
        public string KeyTip { get; set; }
        public string Caption { get { return string.IsNullOrEmpty(UserCaption) ? Item?.Caption : UserCaption; } set { UserCaption = value; } }
        public BarItemPaintStyle PaintStyle { get { return UserPaintStyle; } set { UserPaintStyle = value; } }
        public RibbonItemStyles UserRibbonStyle { get; set; }
        public object Data { get; set; }
        public Rectangle ScreenBounds { get { var t = Item?.Shown.FirstOrDefault(s => s.Tag == this); return t == null || t.Owner == null ? Rectangle.Empty : t.Owner.RectangleToScreen(t.Bounds); } }
        public Rectangle Bounds { get { var t = Item?.Shown.FirstOrDefault(s => s.Tag == this); return t == null ? Rectangle.Empty : t.Bounds; } }
        public bool Enabled { get { return Item != null && Item.Enabled; } }
        public object LinkedObject { get; internal set; }
        public void Focus() { }
        public void ShowPopup() { }
        public void PerformClick() { Item?.PerformClick(this); }
        public void Dispose() { Item?.links.Remove(this); }
    }
    public class BarLargeButtonItemLink : BarItemLink { public BarLargeButtonItemLink(BarItem item) : base(item) { } }
    public class BarButtonItemLink : BarItemLink { public BarButtonItemLink(BarItem item) : base(item) { } }
    public class BarSubItemLink : BarItemLink { public BarSubItemLink(BarItem item) : base(item) { } }
    public class BarEditItemLink : BarItemLink { public BarEditItemLink(BarItem item) : base(item) { } public BaseEdit ActiveEditor { get { return Item?.Shown.OfType<ToolStripControlHost>().Select(h => h.Control as BaseEdit).FirstOrDefault(); } } }
    public class BarStaticItemLink : BarItemLink { public BarStaticItemLink(BarItem item) : base(item) { } }
    public class BarCheckItemLink : BarItemLink { public BarCheckItemLink(BarItem item) : base(item) { } }

    public class BarItemLinkReadOnlyCollection : ReadOnlyCollectionBase
    {
        public BarItemLinkReadOnlyCollection() { }
        internal BarItemLinkReadOnlyCollection(IEnumerable<BarItemLink> links) { InnerList.AddRange(links.ToList()); }
        public BarItemLink this[int index] { get { return (BarItemLink)InnerList[index]; } }
        public bool Contains(BarItemLink link) { return InnerList.Contains(link); }
        public int IndexOf(BarItemLink link) { return InnerList.IndexOf(link); }
    }
    /// <summary>The links of a bar, menu, sub-item or ribbon group; a change rebuilds what shows them.</summary>
    public class BarItemLinkCollection : BarItemLinkReadOnlyCollection
    {
        internal readonly object Owner;
        internal event EventHandler Changed;
        public BarItemLinkCollection() { }
        public BarItemLinkCollection(object owner) { Owner = owner; }
        static BarItemLink MakeLink(BarItem item)
        {
            if (item is BarLargeButtonItem) return new BarLargeButtonItemLink(item);
            if (item is BarButtonItem) return new BarButtonItemLink(item);
            if (item is BarSubItem) return new BarSubItemLink(item);
            if (item is BarEditItem) return new BarEditItemLink(item);
            if (item is BarStaticItem) return new BarStaticItemLink(item);
            if (item is BarCheckItem) return new BarCheckItemLink(item);
            return new BarItemLink(item);
        }
        public BarItemLink Add(BarItem item) { var l = MakeLink(item); InnerList.Add(l); Changed?.Invoke(this, EventArgs.Empty); return l; }
        public BarItemLink Add(BarItem item, bool beginGroup) { var l = Add(item); l.BeginGroup = beginGroup; return l; }
        public BarItemLink Add(BarItem item, bool beginGroup, string keyTip) { var l = Add(item, beginGroup); l.KeyTip = keyTip; return l; }
        public BarItemLink Add(BarItem item, bool beginGroup, string keyTip, string dropDownKeyTip, bool unused) { return Add(item, beginGroup, keyTip); }
        public BarItemLink Add(BarItem item, string keyTip) { var l = Add(item); l.KeyTip = keyTip; return l; }
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
        public BarItemLink Insert(int index, BarItem item) { var l = MakeLink(item); InnerList.Insert(Math.Max(0, Math.Min(index, InnerList.Count)), l); Changed?.Invoke(this, EventArgs.Empty); return l; }
        public BarItemLink Insert(BarItemLink before, BarItem item) { var i = InnerList.IndexOf(before); return Insert(i < 0 ? InnerList.Count : i, item); }
        public void Remove(BarItemLink link) { InnerList.Remove(link); link.Dispose(); Changed?.Invoke(this, EventArgs.Empty); }
        public void Remove(BarItem item) { foreach (var l in InnerList.Cast<BarItemLink>().Where(l => l.Item == item).ToList()) Remove(l); }
        public void RemoveAt(int index) { Remove(this[index]); }
        public void Clear() { foreach (BarItemLink l in InnerList) l.Dispose(); InnerList.Clear(); Changed?.Invoke(this, EventArgs.Empty); }
        public bool Contains(BarItem item) { return InnerList.Cast<BarItemLink>().Any(l => l.Item == item); }
        public void BeginUpdate() { }
        public void EndUpdate() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>A designer's saved link (item, begin-group and user settings), turned into a link when the bar shows.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public LinkPersistInfo(BarItem item, bool beginGroup) : this(item) { BeginGroup = beginGroup; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, bool beginGroup) : this(item, beginGroup) { UserDefine = userDefine; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string userCaption, bool beginGroup, bool visible, bool userVisible, int userWidth)
            : this(item, beginGroup) { UserDefine = userDefine; UserCaption = userCaption; Visible = visible && userVisible; UserWidth = userWidth; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string userCaption, bool beginGroup, bool visible, bool userVisible, int userWidth, Image userGlyph, BarItemPaintStyle userPaintStyle)
            : this(userDefine, item, userCaption, beginGroup, visible, userVisible, userWidth) { UserGlyph = userGlyph; UserPaintStyle = userPaintStyle; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string userCaption, bool beginGroup, bool visible, bool userVisible, int userWidth, Image userGlyph, BarItemPaintStyle userPaintStyle, string keyTip, string dropDownKeyTip)
            : this(userDefine, item, userCaption, beginGroup, visible, userVisible, userWidth, userGlyph, userPaintStyle) { KeyTip = keyTip; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle userPaintStyle) : this(item) { UserDefine = userDefine; UserPaintStyle = userPaintStyle; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, bool beginGroup, BarItemPaintStyle userPaintStyle) : this(item, beginGroup) { UserDefine = userDefine; UserPaintStyle = userPaintStyle; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string userCaption) : this(item) { UserDefine = userDefine; UserCaption = userCaption; }
        public BarItem Item { get; set; }
        public bool BeginGroup { get; set; }
        public BarLinkUserDefines UserDefine { get; set; }
        public string UserCaption { get; set; }
        public bool Visible { get; set; } = true;
        public int UserWidth { get; set; }
        public Image UserGlyph { get; set; }
        public BarItemPaintStyle UserPaintStyle { get; set; }
        public string KeyTip { get; set; }
    }
    public class LinksInfo : CollectionBase
    {
        bool applied;
        internal event EventHandler Changed;
        public LinkPersistInfo this[int index] { get { return (LinkPersistInfo)List[index]; } }
        public int Add(LinkPersistInfo info) { applied = false; int i = List.Add(info); Changed?.Invoke(this, EventArgs.Empty); return i; }
        public void AddRange(LinkPersistInfo[] infos) { applied = false; foreach (var i in infos) List.Add(i); Changed?.Invoke(this, EventArgs.Empty); }
        /// <summary>Moves the saved links into the link collection once.</summary>
        internal static void Apply(LinksInfo infos, BarItemLinkCollection links)
        {
            if (infos.applied || infos.Count == 0) return;
            infos.applied = true;
            foreach (LinkPersistInfo i in infos)
            {
                if (i.Item == null || links.Contains(i.Item)) continue;
                var l = links.Add(i.Item, i.BeginGroup);
                l.Visible = i.Visible;
                if ((i.UserDefine & BarLinkUserDefines.Caption) != 0) l.UserCaption = i.UserCaption;
                if ((i.UserDefine & BarLinkUserDefines.Width) != 0) l.Width = i.UserWidth;
                if ((i.UserDefine & BarLinkUserDefines.PaintStyle) != 0) l.UserPaintStyle = i.UserPaintStyle;
                l.UserDefine = i.UserDefine;
            }
        }
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowDelete { get; set; }
        public bool AllowRename { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool DrawSizeGrip { get; set; }
        public bool Hidden { get; set; }
        public bool MultiLine { get; set; }
        public bool RotateWhenVertical { get; set; } = true;
        public bool UseWholeRow { get; set; }
        public bool AllowCollapse { get; set; }
        public bool DrawBorder { get; set; } = true;
        public bool AutoPopupMode { get; set; }
        public int MinHeight { get; set; }
    }
    /// <summary>A toolbar, the main menu or the status bar of a BarManager.</summary>
    public class Bar : IDisposable
    {
        public Bar() { ItemLinks = new BarItemLinkCollection(this); ItemLinks.Changed += (s, e) => Manager?.Rebuild(); LinksPersistInfo.Changed += (s, e) => Manager?.Rebuild(); }
        public Bar(BarManager manager) : this() { Manager = manager; manager?.Bars.Add(this); }
        public Bar(BarManager manager, string name) : this(manager) { BarName = name; Text = name; }
        public BarManager Manager { get; internal set; }
        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public Point FloatLocation { get; set; }
        public Size FloatSize { get; set; }
        public int Offset { get; set; }
        bool visible = true;
        public bool Visible { get { return visible; } set { if (visible == value) return; visible = value; Manager?.Rebuild(); } }
        public object Tag { get; set; }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarItemLinkCollection ItemLinks { get; private set; }
        public BarItemLinkReadOnlyCollection VisibleLinks { get { return new BarItemLinkReadOnlyCollection(AllLinks().Where(l => l.Visible && l.Item != null && l.Item.IsVisible)); } }
        public StandaloneBarDockControl StandaloneBarDockControl { get; set; }
        public BarDockControl DockControl { get; internal set; }
        public bool IsMainMenu { get { return Manager != null && Manager.MainMenu == this; } }
        public bool IsStatusBar { get { return Manager != null && Manager.StatusBar == this; } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { foreach (var i in items) ItemLinks.Add(i); }
        public BarItemLink InsertItem(BarItemLink before, BarItem item) { return ItemLinks.Insert(before, item); }
        public void ClearLinks() { ItemLinks.Clear(); }
        public void BeginUpdate() { }
        public void EndUpdate() { Manager?.Rebuild(); }
        public void ApplyDockRowCol() { }
        public void Reset() { }
        public void Dispose() { Manager?.Bars.Remove(this); }
        internal IEnumerable<BarItemLink> AllLinks() { LinksInfo.Apply(LinksPersistInfo, ItemLinks); return ItemLinks.Cast<BarItemLink>(); }
        internal ToolStrip Strip { get; set; }
    }
    public class Bars : CollectionBase
    {
        readonly BarManager manager;
        public Bars(BarManager manager) { this.manager = manager; }
        public Bar this[int index] { get { return (Bar)List[index]; } }
        public Bar this[string name] { get { return InnerList.Cast<Bar>().FirstOrDefault(b => b.BarName == name); } }
        public int Add(Bar bar) { if (List.Contains(bar)) return List.IndexOf(bar); bar.Manager = manager; return List.Add(bar); }
        public void AddRange(Bar[] bars) { foreach (var b in bars) Add(b); }
        public void Remove(Bar bar) { List.Remove(bar); }
        public bool Contains(Bar bar) { return List.Contains(bar); }
        protected override void OnInsertComplete(int index, object value) { manager?.Rebuild(); }
        protected override void OnRemoveComplete(int index, object value) { var b = (Bar)value; if (b.Strip != null) { b.Strip.Dispose(); b.Strip = null; } }
    }
    public class BarItems : CollectionBase, IEnumerable<BarItem>
    {
        readonly BarManager manager;
        public BarItems(BarManager manager) { this.manager = manager; }
        public BarItem this[int index] { get { return (BarItem)List[index]; } }
        public BarItem this[string name] { get { return this.FirstOrDefault(i => i.Name == name); } }
        public int Add(BarItem item) { if (List.Contains(item)) return List.IndexOf(item); item.Manager = manager; if (item.Id < 0 && manager != null) item.Id = manager.GetNewItemId(); return List.Add(item); }
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
        public void Remove(BarItem item) { List.Remove(item); }
        public bool Contains(BarItem item) { return List.Contains(item); }
        public int IndexOf(BarItem item) { return List.IndexOf(item); }
        public BarItem FindById(int id) { return this.FirstOrDefault(i => i.Id == id); }
        IEnumerator<BarItem> IEnumerable<BarItem>.GetEnumerator() { return InnerList.Cast<BarItem>().GetEnumerator(); }
    }
    public class BarDockControls : CollectionBase
    {
        readonly BarManager manager;
        public BarDockControls(BarManager manager) { this.manager = manager; }
        public BarDockControl this[int index] { get { return (BarDockControl)List[index]; } }
        public BarDockControl this[BarDockStyle dock] { get { return InnerList.Cast<BarDockControl>().FirstOrDefault(d => d.DockStyle == dock); } }
        public int Add(BarDockControl c) { if (List.Contains(c)) return List.IndexOf(c); var i = List.Add(c); c.Manager = manager; return i; }
        public void AddRange(BarDockControl[] cs) { foreach (var c in cs) Add(c); }
        public void Remove(BarDockControl c) { List.Remove(c); }
        public bool Contains(BarDockControl c) { return List.Contains(c); }
    }

    /// <summary>The strip along a form edge (or standalone) where the manager's bars show.</summary>
    [ToolboxItem(false)]
    public class BarDockControl : Panel
    {
        BarManager manager;
        public BarDockControl() { AutoSize = true; AutoSizeMode = AutoSizeMode.GrowAndShrink; }
        public BarManager Manager { get { return manager; } set { manager = value; if (value != null && !value.DockControls.Contains(this)) value.DockControls.Add(this); } }
        public virtual BarDockStyle DockStyle
        {
            get
            {
                switch (Dock)
                {
                    case System.Windows.Forms.DockStyle.Top: return BarDockStyle.Top;
                    case System.Windows.Forms.DockStyle.Bottom: return BarDockStyle.Bottom;
                    case System.Windows.Forms.DockStyle.Left: return BarDockStyle.Left;
                    case System.Windows.Forms.DockStyle.Right: return BarDockStyle.Right;
                    default: return BarDockStyle.None;
                }
            }
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool IsVertical { get { return Dock == System.Windows.Forms.DockStyle.Left || Dock == System.Windows.Forms.DockStyle.Right; } }
    }
    public class StandaloneBarDockControl : BarDockControl
    {
        public StandaloneBarDockControl() { AutoSize = false; }
        public override BarDockStyle DockStyle { get { return BarDockStyle.Standalone; } }
        public bool AutoSizeInLayoutControl { get; set; }
    }

    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController() { }
        public BarAndDockingController(IContainer container) { container?.Add(this); }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
        public string PaintStyleName { get; set; }
        public BarManagerProperties PropertiesBar { get; } = new BarManagerProperties();
        public BarAppearances AppearancesBar { get; } = new BarAppearances();
        public BarAppearances AppearancesRibbon { get; } = new BarAppearances();
        public BarAppearances AppearancesDocking { get; } = new BarAppearances();
        public void BeginInit() { }
        public void EndInit() { }
    }
    public class BarManagerProperties
    {
        public bool AllowLinkLighting { get; set; } = true;
        public DefaultBoolean ScaleIcons { get; set; }
        public DefaultBoolean ShowLinksInMenu { get; set; }
        public DefaultBoolean LargeIcons { get; set; }
        public System.Drawing.Size DefaultGlyphSize { get; set; }
        public Size DefaultLargeGlyphSize { get; set; }
    }
    public class BarAppearances
    {
        public AppearanceObject Bar { get; } = new AppearanceObject();
        public AppearanceObject MainMenu { get; } = new AppearanceObject();
        public AppearanceObject StatusBar { get; } = new AppearanceObject();
        public Font ItemsFont { get; set; }
        public AppearanceObject Dock { get; } = new AppearanceObject();
        public AppearanceObject SubMenu { get; } = new AppearanceObject();
        public AppearanceObject PageHeader { get; } = new AppearanceObject();
    }
    public class DefaultBarAndDockingController : Component
    {
        public DefaultBarAndDockingController() { }
        public DefaultBarAndDockingController(IContainer container) { container?.Add(this); }
        static readonly BarAndDockingController shared = new BarAndDockingController();
        public BarAndDockingController Controller { get { return shared; } set { } }
    }

    /// <summary>Owns the bars and items of a form; builds the bars into ToolStrips in their dock controls.</summary>
    public class BarManager : Component, ISupportInitialize, IDXMenuManager
    {
        Control form;
        int initCount, updateCount, maxItemId;
        public BarManager() { Bars = new Bars(this); Items = new BarItems(this); DockControls = new BarDockControls(this); }
        public BarManager(IContainer container) : this() { container?.Add(this); }
        public Control Form
        {
            get { return form; }
            set
            {
                if (form != null) form.ControlAdded -= OnFormControlAdded;
                form = value;
                if (form != null) form.ControlAdded += OnFormControlAdded;
                Rebuild();
            }
        }
        /// <summary>A control the form gains later goes in front of the bars put straight on the form.</summary>
        void OnFormControlAdded(object sender, ControlEventArgs e) { if (!(e.Control.Tag is Bar)) KeepBarsBehind(); }
        /// <summary>
        /// WinForms docks the back of the z-order first, so the bars put straight on the form are
        /// sent to the back (the first bar last) and take their edge before the form's Fill control.
        /// </summary>
        void KeepBarsBehind()
        {
            for (int i = Bars.Count - 1; i >= 0; i--)
            {
                ToolStrip strip = Bars[i].Strip;
                if (strip != null && strip.Parent == form) strip.SendToBack();
            }
        }
        public Bars Bars { get; private set; }
        public BarItems Items { get; private set; }
        public BarDockControls DockControls { get; private set; }
        public int MaxItemId { get { return maxItemId; } set { maxItemId = value; } }
        internal int GetNewItemId() { return maxItemId++; }
        Bar mainMenu, statusBar;
        public Bar MainMenu { get { return mainMenu; } set { mainMenu = value; Rebuild(); } }
        public Bar StatusBar { get { return statusBar; } set { statusBar = value; Rebuild(); } }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public object HotImages { get; set; }
        public BarManagerCategoryCollection Categories { get; } = new BarManagerCategoryCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public PersistentRepository ExternalRepository { get; set; }
        public BarAndDockingController Controller { get; set; }
        public DevExpress.XtraBars.Docking.DockManager DockManager { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public bool AllowCustomization { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowMoveBarOnToolbar { get; set; } = true;
        public bool AllowShowToolbarsPopup { get; set; } = true;
        public bool AllowItemAnimatedHighlighting { get; set; }
        public bool CloseButtonAffectAllTabs { get; set; }
        public bool ShowFullMenus { get; set; }
        public bool ShowFullMenusAfterDelay { get; set; }
        public bool ShowScreenTipsInToolbars { get; set; } = true;
        public bool ShowShortcutInScreenTips { get; set; } = true;
        public bool ShowCloseButton { get; set; }
        public bool UseAltKeyForMenu { get; set; } = true;
        public bool UseF10KeyForMenu { get; set; } = true;
        public bool Transparent { get; set; }
        public BarItemEventFireMode ItemClickFireMode { get; set; }
        public bool IsLoading { get { return initCount > 0; } }
        public bool IsCustomizing { get { return false; } }
        public bool IsDesignMode { get { return DesignMode; } }
        public object ActiveEditor { get; set; }
        public BarAndDockingController GetController() { return Controller ?? new BarAndDockingController(); }
        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemPress;
        public event EventHandler StartCustomization;
        public event EventHandler EndCustomization;
        internal void RaiseItemClick(ItemClickEventArgs e) { ItemClick?.Invoke(this, e); }
        internal void RaiseItemPress(ItemClickEventArgs e) { ItemPress?.Invoke(this, e); }

        public void BeginInit() { initCount++; }
        public void EndInit() { if (initCount > 0) initCount--; Rebuild(); }
        public void BeginUpdate() { updateCount++; }
        public void EndUpdate() { if (updateCount > 0) updateCount--; Rebuild(); }
        public void CancelUpdate() { if (updateCount > 0) updateCount--; }
        public void ForceInitialize() { Rebuild(); }
        public void ForceLinkCreate() { Rebuild(); }
        public void SaveLayoutToXml(string path) { }
        public void RestoreLayoutFromXml(string path) { }
        public void SaveLayoutToRegistry(string path) { }
        public void RestoreLayoutFromRegistry(string path) { }
        public void SaveLayoutToStream(System.IO.Stream stream) { }
        public void RestoreLayoutFromStream(System.IO.Stream stream) { }
        public void Customize() { }
        public void HideCustomization() { }

        /// <summary>Builds every bar into a ToolStrip in the dock control for its dock side (or its standalone dock control).</summary>
        internal void Rebuild()
        {
            if (initCount > 0 || updateCount > 0 || form == null || DesignMode) return;
            // the saved links go in first: adding them rebuilds, which must not happen while a bar is half built
            foreach (Bar bar in Bars) bar.AllLinks();
            foreach (Bar bar in Bars)
            {
                BarDockControl dock = bar.DockStyle == BarDockStyle.Standalone ? bar.StandaloneBarDockControl : DockControls[bar.DockStyle];
                if (bar.Strip != null) { bar.Strip.Dispose(); bar.Strip = null; }
                if (!bar.Visible || bar.DockStyle == BarDockStyle.None) continue;
                ToolStrip strip = bar.IsMainMenu ? new MenuStrip() : bar.IsStatusBar ? (ToolStrip)new StatusStrip() : new ToolStrip();
                strip.Text = bar.Text; strip.Name = bar.BarName; strip.Tag = bar;
                strip.GripStyle = ToolStripGripStyle.Hidden;
                strip.Dock = dock != null && dock.IsVertical ? DockStyle.Left : (bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top);
                FillItems(strip.Items, bar.AllLinks(), bar.IsMainMenu);
                strip.Visible = bar.VisibleLinks.Count > 0;
                bar.Strip = strip;
                bar.DockControl = dock;
                Control host = dock ?? form;
                host.Controls.Add(strip);
            }
            KeepBarsBehind();
        }
        /// <summary>Takes out the items a drop-down showed last time and disposes them, with their editors, here on the UI thread.</summary>
        internal static void ClearItems(ToolStripItemCollection items)
        {
            var old = items.Cast<ToolStripItem>().ToArray();
            items.Clear();
            foreach (var t in old) t.Dispose();
        }
        /// <summary>Adds the shown items of the links, with separators before groups.</summary>
        internal static void FillItems(ToolStripItemCollection target, IEnumerable<BarItemLink> links, bool inMenu)
        {
            foreach (var l in links)
            {
                if (l.Item == null) continue;
                if (l.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                if (l.Item is BarLinkContainerItem c && inMenu)
                {
                    foreach (var inner in c.AllLinks()) if (inner.Item != null) target.Add(inner.Item.Show(inner, true));
                    continue;
                }
                target.Add(l.Item.Show(l, inMenu));
            }
            if (target.Count == 0 && inMenu) target.Add(new ToolStripSeparator());
        }

        // IDXMenuManager: show a DXPopupMenu (the grid's and editors' menus) as a context menu.
        public void ShowPopupMenu(DXPopupMenu menu, Control control, Point pos) { menu.ShowPopup(control, pos); }
        public IDXMenuManager Clone(Control newControl) { return this; }
        public void DisposeManager() { }
        protected override void Dispose(bool disposing)
        {
            if (disposing) foreach (Bar b in Bars) b.Strip?.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Base of the popup controls that a bar item drops down.</summary>
    public class PopupControl : Component
    {
        public PopupControl() { }
        public PopupControl(IContainer container) { container?.Add(this); }
        public BarManager Manager { get; set; }
        public RibbonControl Ribbon { get; set; }
        public string Name { get; set; }
        public bool Visible { get; protected set; }
        public object Tag { get; set; }
        public event CancelEventHandler BeforePopup;
        public event EventHandler Popup;
        public event EventHandler CloseUp;
        protected internal bool RaiseBeforePopup() { var e = new CancelEventArgs(); BeforePopup?.Invoke(this, e); if (e.Cancel) return false; Popup?.Invoke(this, EventArgs.Empty); return true; }
        protected void RaiseCloseUp() { Visible = false; CloseUp?.Invoke(this, EventArgs.Empty); }
    }
    /// <summary>A context menu of bar items, shown as a ContextMenuStrip.</summary>
    public class PopupMenu : PopupControl, ISupportInitialize
    {
        ContextMenuStrip strip;
        public PopupMenu() { ItemLinks = new BarItemLinkCollection(this); }
        public PopupMenu(IContainer container) : this() { container?.Add(this); }
        public PopupMenu(BarManager manager) : this() { Manager = manager; }
        public void BeginInit() { }
        public void EndInit() { }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarItemLinkCollection ItemLinks { get; private set; }
        public string MenuCaption { get; set; }
        public bool ShowCaption { get; set; }
        public int MenuDrawMode { get; set; }
        public MenuAppearance MenuAppearance { get; } = new MenuAppearance();
        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { foreach (var i in items) ItemLinks.Add(i); }
        public BarItemLink InsertItem(BarItemLink before, BarItem item) { return ItemLinks.Insert(before, item); }
        public void ClearLinks() { ItemLinks.Clear(); }
        public void BeginUpdate() { }
        public void EndUpdate() { }
        internal IEnumerable<BarItemLink> AllLinks() { LinksInfo.Apply(LinksPersistInfo, ItemLinks); return ItemLinks.Cast<BarItemLink>(); }
        internal void Fill(ToolStripItemCollection items) { BarManager.FillItems(items, AllLinks(), true); }
        public void ShowPopup(Point screenPoint) { ShowPopup(Manager, screenPoint); }
        public void ShowPopup(BarManager manager, Point screenPoint)
        {
            if (!RaiseBeforePopup()) return;
            strip?.Dispose();
            strip = new ContextMenuStrip();
            Fill(strip.Items);
            strip.Closed += (s, e) => RaiseCloseUp();
            Visible = true;
            strip.Show(screenPoint);
        }
        public void HidePopup() { strip?.Close(); }
        protected override void Dispose(bool disposing) { if (disposing) strip?.Dispose(); base.Dispose(disposing); }
    }
    /// <summary>A panel shown as a drop-down of a bar item.</summary>
    public class PopupControlContainer : Panel
    {
        ToolStripDropDown drop;
        public BarManager Manager { get; set; }
        public RibbonControl Ribbon { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowSizeGrip { get; set; }
        public bool CloseOnOuterMouseClick { get; set; } = true;
        public event EventHandler Popup;
        public event EventHandler CloseUp;
        public void ShowPopup(Point screenPoint) { ShowPopup(Manager, screenPoint); }
        public void ShowPopup(BarManager manager, Point screenPoint)
        {
            Popup?.Invoke(this, EventArgs.Empty);
            drop = new ToolStripDropDown { Padding = Padding.Empty };
            drop.Items.Add(new ToolStripControlHost(this) { AutoSize = false, Size = Size });
            drop.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            drop.Show(screenPoint);
        }
        public void HidePopup() { drop?.Close(); }
    }
}

namespace DevExpress.XtraBars.Controls
{
    public class CustomBarControl : Control { }
    public class CustomControl : Control { }
}

namespace DevExpress.XtraBars.Helpers
{
    /// <summary>Fills skin galleries and menus with the registered skins.</summary>
    public static class SkinHelper
    {
        public static void InitSkinGallery(DevExpress.XtraBars.RibbonGalleryBarItem galleryItem) { InitSkinGallery(galleryItem, false); }
        public static void InitSkinGallery(DevExpress.XtraBars.RibbonGalleryBarItem galleryItem, bool useDefaultCustomization) { InitSkinGallery(galleryItem, useDefaultCustomization, true); }
        public static void InitSkinGallery(DevExpress.XtraBars.RibbonGalleryBarItem galleryItem, bool useDefaultCustomization, bool useDefaultLookAndFeel)
        {
            var g = new GalleryItemGroup { Caption = "Skins" };
            foreach (DevExpress.Skins.SkinContainer s in DevExpress.Skins.SkinManager.Default.Skins) g.Items.Add(new GalleryItem { Caption = s.SkinName, Tag = s.SkinName });
            galleryItem.Gallery.Groups.Clear();
            galleryItem.Gallery.Groups.Add(g);
            galleryItem.Gallery.ItemClick += (s, e) => { if (useDefaultLookAndFeel) DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(Convert.ToString(e.Item.Tag)); };
        }
        public static void InitSkinPopupMenu(DevExpress.XtraBars.BarLinkContainerItem menu)
        {
            foreach (DevExpress.Skins.SkinContainer s in DevExpress.Skins.SkinManager.Default.Skins)
            {
                var item = new BarCheckItem { Caption = s.SkinName };
                var name = s.SkinName;
                item.ItemClick += (o, e) => DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(name);
                menu.AddItem(item);
            }
        }
    }
}
