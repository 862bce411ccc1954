// Stand-in for the DevExpress WinForms controls (not served by any registry): DevExpress.XtraTab (tab
// control and pages over the WinForms TabControl/TabPage), DevExpress.XtraTabbedMdi (a manager that shows an
// MDI parent's child forms as pages filling its client area, with a strip of page headers, and activates the
// chosen one) and DevExpress.XtraWizard (a wizard control that shows one page at a time with
// Back/Next/Finish/Cancel buttons and raises their events).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top, Left, Right, Bottom }
    public enum TabOrientation { Default, Horizontal, Vertical }
    public enum ClosePageButtonShowMode { Default, InTabControlHeader, InActiveTabPageHeader, InAllTabPageHeaders, InAllTabPagesAndTabControlHeader, InActiveTabPageAndTabControlHeader, InActiveTabPageHeaderAndOnMouseHover }
    public enum TabPageImagePosition { None, Near, Far, Center }
    public enum TabButtons { None = 0, Prev = 1, Next = 2, Close = 4, Default = 8 }
    public enum TabButtonShowMode { Default, Always, WhenNeeded, Never }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
    public class TabPageChangingEventArgs : TabPageChangedEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) : base(prevPage, page) { }
        public bool Cancel { get; set; }
    }
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);
    public class TabPageCancelEventArgs : CancelEventArgs
    {
        public TabPageCancelEventArgs(XtraTabPage page, int pageIndex, bool cancel) : base(cancel) { Page = page; PageIndex = pageIndex; }
        public XtraTabPage Page { get; private set; }
        public int PageIndex { get; private set; }
    }
    public delegate void TabPageCancelEventHandler(object sender, TabPageCancelEventArgs e);
    public class TabPageEventArgs : EventArgs { public TabPageEventArgs(XtraTabPage page) { Page = page; } public XtraTabPage Page { get; private set; } }
    public delegate void TabPageEventHandler(object sender, TabPageEventArgs e);
    public class ClosePageButtonEventArgs : EventArgs
    {
        public ClosePageButtonEventArgs(object prevPage, object page) { PrevPage = prevPage; Page = page; }
        public object PrevPage { get; private set; }
        public object Page { get; private set; }
    }

    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject HeaderActive { get; } = new AppearanceObject();
        public AppearanceObject HeaderDisabled { get; } = new AppearanceObject();
        public AppearanceObject HeaderHotTracked { get; } = new AppearanceObject();
        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    /// <summary>A tab page; PageVisible false takes it off its tab control until set true again.</summary>
    public class XtraTabPage : TabPage
    {
        bool pageVisible = true;
        public XtraTabPage() { }
        public XtraTabPage(string text) : base(text) { }
        internal XtraTabControl Owner { get; set; }
        public bool PageVisible
        {
            get { return pageVisible; }
            set { if (pageVisible == value) return; pageVisible = value; Owner?.UpdatePageVisibility(this); }
        }
        public bool PageEnabled { get { return Enabled; } set { Enabled = value; } }
        public Image Image { get; set; }
        public string Tooltip { get; set; }
        public string TooltipTitle { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public int TabPageWidth { get; set; }
        public DefaultBoolean ShowCloseButton { get; set; }
        public PageAppearance Appearance { get; } = new PageAppearance();
        public DevExpress.XtraTab.ViewInfo.XtraTabPageImageOptions ImageOptions { get; } = new DevExpress.XtraTab.ViewInfo.XtraTabPageImageOptions();
        public XtraTabControl TabControl { get { return Owner; } }
    }
    /// <summary>The pages of an XtraTabControl (visible and hidden, in order).</summary>
    public class XtraTabPageCollection : CollectionBase, IEnumerable<XtraTabPage>
    {
        readonly XtraTabControl owner;
        public XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }
        public XtraTabControl TabControl { get { return owner; } }
        public XtraTabPage this[int index] { get { return (XtraTabPage)List[index]; } }
        public XtraTabPage this[string name] { get { return this.FirstOrDefault(p => p.Name == name); } }
        public XtraTabPage Add() { var p = new XtraTabPage(); Add(p); return p; }
        public XtraTabPage Add(string text) { var p = new XtraTabPage(text); Add(p); return p; }
        public int Add(XtraTabPage page) { if (List.Contains(page)) return List.IndexOf(page); return List.Add(page); }
        public void AddRange(XtraTabPage[] pages) { foreach (var p in pages) Add(p); }
        public void Insert(int index, XtraTabPage page) { List.Insert(index, page); }
        public void Remove(XtraTabPage page) { if (List.Contains(page)) List.Remove(page); }
        public bool Contains(XtraTabPage page) { return List.Contains(page); }
        public int IndexOf(XtraTabPage page) { return List.IndexOf(page); }
        protected override void OnInsertComplete(int index, object value) { owner.PageAdded((XtraTabPage)value); }
        protected override void OnRemoveComplete(int index, object value) { owner.PageRemoved((XtraTabPage)value); }
        protected override void OnClearComplete() { owner.PagesCleared(); }
        IEnumerator<XtraTabPage> IEnumerable<XtraTabPage>.GetEnumerator() { return InnerList.Cast<XtraTabPage>().GetEnumerator(); }
    }

    /// <summary>A tab control over WinForms TabControl with the DevExpress page events.</summary>
    public class XtraTabControl : TabControl, ISupportInitialize, DevExpress.XtraEditors.ISupportLookAndFeel
    {
        XtraTabPage lastSelected;
        bool internalChange;
        public XtraTabControl() { pages = new XtraTabPageCollection(this); }
        readonly XtraTabPageCollection pages;
        public new XtraTabPageCollection TabPages { get { return pages; } }
        public XtraTabPage SelectedTabPage { get { return SelectedTab as XtraTabPage; } set { if (value != null && base.TabPages.Contains(value)) SelectedTab = value; } }
        public int SelectedTabPageIndex { get { return SelectedTabPage == null ? -1 : pages.IndexOf(SelectedTabPage); } set { if (value >= 0 && value < pages.Count) SelectedTabPage = pages[value]; } }
        public TabHeaderLocation HeaderLocation
        {
            get { return Alignment == TabAlignment.Bottom ? TabHeaderLocation.Bottom : Alignment == TabAlignment.Left ? TabHeaderLocation.Left : Alignment == TabAlignment.Right ? TabHeaderLocation.Right : TabHeaderLocation.Top; }
            set { Alignment = value == TabHeaderLocation.Bottom ? TabAlignment.Bottom : value == TabHeaderLocation.Left ? TabAlignment.Left : value == TabHeaderLocation.Right ? TabAlignment.Right : TabAlignment.Top; }
        }
        public TabOrientation HeaderOrientation { get; set; }
        public TabPageImagePosition PageImagePosition { get; set; }
        public DefaultBoolean ShowTabHeader { get; set; }
        public DefaultBoolean ShowHeaderFocus { get; set; }
        public DefaultBoolean ShowToolTips { get; set; }
        public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public TabButtons HeaderButtons { get; set; }
        public TabButtonShowMode HeaderButtonsShowMode { get; set; }
        public DefaultBoolean HeaderAutoFill { get; set; }
        public int TabPageWidth { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStylePage { get; set; }
        public PageAppearance AppearancePage { get; } = new PageAppearance();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
        public bool IgnoreChildren { get { return false; } }
        public object Images { get; set; }
        public string PaintStyleName { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;
        public event EventHandler CloseButtonClick;
        public event EventHandler HeaderButtonClick;
        public void BeginInit() { }
        public void EndInit() { }
        public void BeginUpdate() { SuspendLayout(); }
        public void EndUpdate() { ResumeLayout(); }
        public void MakePageVisible(XtraTabPage page) { }

        internal void PageAdded(XtraTabPage page)
        {
            page.Owner = this;
            if (page.PageVisible) UpdatePageVisibility(page);
        }
        internal void PageRemoved(XtraTabPage page) { page.Owner = null; internalChange = true; try { base.TabPages.Remove(page); ShowSelected(); } finally { internalChange = false; } FireChanged(); }
        /// <summary>Mono's TabControl leaves hidden the page that becomes selected when the selected page is taken off; selecting it again shows it.</summary>
        void ShowSelected()
        {
            int index = SelectedIndex;
            if (index < 0 || TabCount < 2 || SelectedTab.Visible) return;
            SelectedIndex = index == 0 ? 1 : 0;
            SelectedIndex = index;
        }
        internal void PagesCleared() { internalChange = true; try { base.TabPages.Clear(); } finally { internalChange = false; } FireChanged(); }
        /// <summary>Shows a visible page at its place among the visible pages; takes a hidden one off.</summary>
        internal void UpdatePageVisibility(XtraTabPage page)
        {
            internalChange = true;
            try
            {
                if (!page.PageVisible) { base.TabPages.Remove(page); ShowSelected(); return; }
                if (base.TabPages.Contains(page)) return;
                int index = pages.Cast<XtraTabPage>().TakeWhile(p => p != page).Count(p => p.PageVisible && base.TabPages.Contains(p));
                base.TabPages.Insert(index, page);
            }
            finally { internalChange = false; FireChanged(); }
        }
        void FireChanged()
        {
            var cur = SelectedTabPage;
            if (cur == lastSelected) return;
            var prev = lastSelected;
            lastSelected = cur;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, cur));
        }
        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (internalChange || e.Cancel) return;
            var args = new TabPageChangingEventArgs(lastSelected, e.TabPage as XtraTabPage);
            SelectedPageChanging?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }
        protected override void OnSelectedIndexChanged(EventArgs e) { base.OnSelectedIndexChanged(e); if (!internalChange) FireChanged(); }
    }
}

namespace DevExpress.XtraTab.ViewInfo
{
    public class XtraTabPageImageOptions { public Image Image { get; set; } public int ImageIndex { get; set; } = -1; }
    public class XtraTabHitInfo { public DevExpress.XtraTab.XtraTabPage Page { get; set; } public bool IsValid { get { return Page != null; } } }
    public class ClosePageButtonEventArgs : EventArgs
    {
        public ClosePageButtonEventArgs(object prevPage, object page) { PrevPage = prevPage; Page = page; }
        public object PrevPage { get; private set; }
        public object Page { get; private set; }
    }
}

namespace DevExpress.XtraTabbedMdi
{
    using DevExpress.XtraTab;
    /// <summary>A page of the tabbed MDI manager: one MDI child form.</summary>
    public class XtraMdiTabPage
    {
        public XtraMdiTabPage(Form mdiChild) { MdiChild = mdiChild; }
        public Form MdiChild { get; private set; }
        public string Text { get { return MdiChild.Text; } set { MdiChild.Text = value; } }
        public Image Image { get; set; }
        public string Tooltip { get; set; }
        public bool PageVisible { get; set; } = true;
        public bool PageEnabled { get; set; } = true;
        DefaultBoolean showCloseButton;
        public DefaultBoolean ShowCloseButton { get { return showCloseButton; } set { showCloseButton = value; CloseButton.Available = value != DefaultBoolean.False; } }
        public object Tag { get; set; }
        /// <summary>The page's header: its caption, which selects it, and the button that closes its form.</summary>
        internal readonly ToolStripButton Header = new ToolStripButton(), CloseButton = new ToolStripButton("\u00d7") { ToolTipText = "Close" };
    }
    public class XtraMdiTabPageCollection : ReadOnlyCollectionBase, IEnumerable<XtraMdiTabPage>
    {
        internal void Add(XtraMdiTabPage p) { InnerList.Add(p); }
        internal void Remove(XtraMdiTabPage p) { InnerList.Remove(p); }
        public XtraMdiTabPage this[int index] { get { return (XtraMdiTabPage)InnerList[index]; } }
        public XtraMdiTabPage this[Form mdiChild] { get { return InnerList.Cast<XtraMdiTabPage>().FirstOrDefault(p => p.MdiChild == mdiChild); } }
        public int IndexOf(XtraMdiTabPage page) { return InnerList.IndexOf(page); }
        IEnumerator<XtraMdiTabPage> IEnumerable<XtraMdiTabPage>.GetEnumerator() { return InnerList.Cast<XtraMdiTabPage>().GetEnumerator(); }
    }
    public class MdiTabPageEventArgs : EventArgs { public MdiTabPageEventArgs(XtraMdiTabPage page) { Page = page; } public XtraMdiTabPage Page { get; private set; } }
    public delegate void MdiTabPageEventHandler(object sender, MdiTabPageEventArgs e);
    public class MdiTabPageCancelEventArgs : MdiTabPageEventArgs { public MdiTabPageCancelEventArgs(XtraMdiTabPage page) : base(page) { } public bool Cancel { get; set; } }
    public delegate void MdiTabPageCancelEventHandler(object sender, MdiTabPageCancelEventArgs e);
    public class SetNextMdiChildEventArgs : EventArgs { public bool Handled { get; set; } public bool ForwardNavigation { get; set; } }

    /// <summary>
    /// Keeps one page per MDI child of its MdiParent: the child fills the MDI client area without its border, and
    /// the page's header (on a strip along the client area's edge) selects the page, which activates that child, or closes it.
    /// </summary>
    public class XtraTabbedMdiManager : Component, ISupportInitialize
    {
        Form mdiParent;
        XtraMdiTabPage selected;
        TabHeaderLocation headerLocation;
        readonly ToolStrip header = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top, Visible = false };
        public XtraTabbedMdiManager() { }
        public XtraTabbedMdiManager(IContainer container) { container?.Add(this); }
        public XtraMdiTabPageCollection Pages { get; } = new XtraMdiTabPageCollection();
        public Form MdiParent
        {
            get { return mdiParent; }
            set
            {
                if (mdiParent != null) { mdiParent.MdiChildActivate -= MdiParent_MdiChildActivate; mdiParent.Controls.Remove(header); }
                mdiParent = value;
                // in front of the parent's other controls, the strip docks last: inside what the bars and panels leave, over the MDI client area
                if (value != null) { value.MdiChildActivate += MdiParent_MdiChildActivate; value.Controls.Add(header); header.BringToFront(); foreach (var f in value.MdiChildren) Track(f); }
            }
        }
        public XtraMdiTabPage SelectedPage
        {
            get { return selected; }
            set { if (value != null) value.MdiChild.Activate(); SetSelected(value); }
        }
        public TabHeaderLocation HeaderLocation
        {
            get { return headerLocation; }
            set { headerLocation = value; header.Dock = value == TabHeaderLocation.Left ? DockStyle.Left : value == TabHeaderLocation.Right ? DockStyle.Right : value == TabHeaderLocation.Bottom ? DockStyle.Bottom : DockStyle.Top; }
        }
        public TabOrientation HeaderOrientation { get; set; }
        public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public TabButtons HeaderButtons { get; set; }
        public TabButtonShowMode HeaderButtonsShowMode { get; set; }
        public TabPageImagePosition PageImagePosition { get; set; }
        public DefaultBoolean ShowHeaderFocus { get; set; }
        public DefaultBoolean ShowToolTips { get; set; }
        public DefaultBoolean HeaderAutoFill { get; set; }
        public DefaultBoolean SetNextMdiChildMode { get; set; }
        public DefaultBoolean AllowDragDrop { get; set; }
        public bool UseFormIconAsPageImage { get; set; }
        public int TabPageWidth { get; set; }
        public PageAppearance AppearancePage { get; } = new PageAppearance();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
        public DevExpress.XtraBars.BarAndDockingController Controller { get; set; }
        public object Images { get; set; }
        public event EventHandler SelectedPageChanged;
        public event MdiTabPageEventHandler PageAdded;
        public event MdiTabPageEventHandler PageRemoved;
        public event MdiTabPageCancelEventHandler PageClosing;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseDown;
        public void BeginInit() { }
        public void EndInit() { }
        void MdiParent_MdiChildActivate(object sender, EventArgs e)
        {
            var child = mdiParent.ActiveMdiChild;
            if (child == null) return;
            Track(child);
            SetSelected(Pages[child]);
        }
        void Track(Form child)
        {
            if (Pages[child] != null) return;
            var page = new XtraMdiTabPage(child);
            Pages.Add(page);
            page.Header.Text = child.Text;
            child.TextChanged += (s, e) => page.Header.Text = child.Text;
            page.Header.Click += (s, e) => SelectedPage = page;
            page.CloseButton.Click += (s, e) => child.Close();
            header.Items.AddRange(new ToolStripItem[] { page.Header, page.CloseButton });
            header.Visible = true;
            // anchored rather than docked: Mono's MDI sizing of a maximized child and a dock fill would undo each other without end
            child.FormBorderStyle = FormBorderStyle.None;
            child.Bounds = child.Parent.ClientRectangle;
            child.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // a closed child, or one taken off the parent or hidden, leaves its page (shown and activated again, it gets a new one)
            child.ParentChanged += (s, e) => { if (child.Parent == null) Untrack(page); };
            child.VisibleChanged += (s, e) => { if (!child.Visible) Untrack(page); };
            child.FormClosed += (s, e) => Untrack(page);
            PageAdded?.Invoke(this, new MdiTabPageEventArgs(page));
        }
        void Untrack(XtraMdiTabPage page)
        {
            if (Pages.IndexOf(page) < 0) return;
            Pages.Remove(page);
            header.Items.Remove(page.Header);
            header.Items.Remove(page.CloseButton);
            header.Visible = Pages.Count > 0;
            PageRemoved?.Invoke(this, new MdiTabPageEventArgs(page));
            if (selected == page) SelectedPage = Pages.Count == 0 ? null : Pages[Pages.Count - 1];
        }
        void SetSelected(XtraMdiTabPage page)
        {
            if (selected == page) return;
            selected = page;
            foreach (XtraMdiTabPage p in Pages) p.Header.Checked = p == page;
            SelectedPageChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace DevExpress.XtraWizard
{
    public enum WizardStyle { Wizard97, WizardAero }
    public enum WizardButton { Cancel, Finish, Help, Back, Next }
    public class WizardCommandButtonClickEventArgs : EventArgs
    {
        public WizardCommandButtonClickEventArgs(BaseWizardPage page) { Page = page; }
        public BaseWizardPage Page { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);
    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }
        public BaseWizardPage PrevPage { get; private set; }
        public BaseWizardPage Page { get; private set; }
        public Direction Direction { get; private set; }
    }
    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);
    public class WizardPageChangingEventArgs : WizardPageChangedEventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) : base(prevPage, page, direction) { }
        public bool Cancel { get; set; }
        public new BaseWizardPage Page { get { return page ?? base.Page; } set { page = value; } }
        BaseWizardPage page;
    }
    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);
    public class WizardPageValidatingEventArgs : EventArgs { public Direction Direction { get; set; } public bool Valid { get; set; } = true; public string ErrorText { get; set; } }
    public delegate void WizardPageValidatingEventHandler(object sender, WizardPageValidatingEventArgs e);
    public enum Direction { Forward, Backward }

    /// <summary>A page of the wizard.</summary>
    public class BaseWizardPage : Panel
    {
        public BaseWizardPage() { Dock = DockStyle.Fill; }
        public WizardControl Owner { get; internal set; }
        public bool AllowNext { get; set; } = true;
        public bool AllowBack { get; set; } = true;
        public bool AllowCancel { get; set; } = true;
        public bool AllowFinish { get; set; } = true;
        public event WizardPageValidatingEventHandler PageValidating;
        public event EventHandler PageInit;
        public event EventHandler PageCommit;
        public event EventHandler PageRollback;
        internal bool Validate(Direction d) { var e = new WizardPageValidatingEventArgs { Direction = d }; PageValidating?.Invoke(this, e); if (!e.Valid && !string.IsNullOrEmpty(e.ErrorText)) MessageBox.Show(e.ErrorText); return e.Valid; }
        internal void RaiseInit() { PageInit?.Invoke(this, EventArgs.Empty); }
        internal void RaiseCommit() { PageCommit?.Invoke(this, EventArgs.Empty); }
        internal void RaiseRollback() { PageRollback?.Invoke(this, EventArgs.Empty); }
    }
    public class WizardPage : BaseWizardPage { public string DescriptionText { get; set; } }
    public class WelcomeWizardPage : BaseWizardPage { public string IntroductionText { get; set; } public string ProceedText { get; set; } }
    public class CompletionWizardPage : BaseWizardPage { public string FinishText { get; set; } public string ProceedText { get; set; } }

    public class WizardPageCollection : CollectionBase, IEnumerable<BaseWizardPage>
    {
        readonly WizardControl owner;
        public WizardPageCollection(WizardControl owner) { this.owner = owner; }
        public BaseWizardPage this[int index] { get { return (BaseWizardPage)List[index]; } }
        public int Add(BaseWizardPage page) { if (List.Contains(page)) return List.IndexOf(page); return List.Add(page); }
        public void AddRange(BaseWizardPage[] pages) { foreach (var p in pages) Add(p); }
        public void Insert(int index, BaseWizardPage page) { List.Insert(index, page); }
        public void Remove(BaseWizardPage page) { if (List.Contains(page)) List.Remove(page); }
        public bool Contains(BaseWizardPage page) { return List.Contains(page); }
        public int IndexOf(BaseWizardPage page) { return List.IndexOf(page); }
        protected override void OnInsertComplete(int index, object value) { owner.PageAdded((BaseWizardPage)value); }
        protected override void OnRemoveComplete(int index, object value) { owner.Controls.Remove((Control)value); }
        IEnumerator<BaseWizardPage> IEnumerable<BaseWizardPage>.GetEnumerator() { return InnerList.Cast<BaseWizardPage>().GetEnumerator(); }
    }

    /// <summary>Shows one page at a time; Back/Next move between pages, Finish and Cancel raise their events.</summary>
    public class WizardControl : Control, ISupportInitialize
    {
        readonly Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
        readonly Button back = new Button { Text = "< Back", Width = 80 };
        readonly Button next = new Button { Text = "Next >", Width = 80 };
        readonly Button cancel = new Button { Text = "Cancel", Width = 80 };
        readonly Button help = new Button { Text = "Help", Width = 80, Visible = false };
        BaseWizardPage selected;
        public WizardControl()
        {
            Pages = new WizardPageCollection(this);
            Dock = DockStyle.Fill;
            buttons.Controls.AddRange(new Control[] { help, back, next, cancel });
            buttons.Resize += (s, e) => LayoutButtons();
            Controls.Add(buttons);
            back.Click += (s, e) => GoBack();
            next.Click += (s, e) => GoNext();
            cancel.Click += (s, e) => { var a = new CancelEventArgs(); CancelClick?.Invoke(this, a); };
            help.Click += (s, e) => HelpClick?.Invoke(this, new WizardButtonClickEventArgs(selected));
        }
        void LayoutButtons()
        {
            int x = buttons.Width - 8;
            foreach (var b in new[] { cancel, next, back }) { x -= b.Width + 6; b.Location = new Point(x, 8); }
            help.Location = new Point(8, 8);
        }
        public WizardPageCollection Pages { get; private set; }
        public string NextText { get { return next.Text; } set { nextText = value; UpdateButtons(); } }
        string nextText = "Next >";
        public string PreviousText { get { return back.Text; } set { back.Text = value; } }
        public string CancelText { get { return cancel.Text; } set { cancel.Text = value; } }
        public string FinishText { get; set; } = "Finish";
        public string HelpText { get { return help.Text; } set { help.Text = value; } }
        public bool HelpVisible { get { return help.Visible; } set { help.Visible = value; } }
        public WizardStyle WizardStyle { get; set; }
        public Image Image { get; set; }
        public Image HeaderImage { get; set; }
        public int ImageWidth { get; set; }
        public ImageLayout ImageLayout { get; set; }
        public bool UseAcceptButton { get; set; } = true;
        public bool ShowHeaderImage { get; set; } = true;
        public bool AllowPagePadding { get; set; } = true;
        public bool UseCancelButton { get; set; } = true;
        public bool AllowAutoScaling { get; set; }
        public WizardAppearanceCollection Appearance { get; } = new WizardAppearanceCollection();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
        public BaseWizardPage SelectedPage { get { return selected; } set { Select(value, Direction.Forward); } }
        public int SelectedPageIndex { get { return selected == null ? -1 : Pages.IndexOf(selected); } set { if (value >= 0 && value < Pages.Count) SelectedPage = Pages[value]; } }
        public event WizardCommandButtonClickEventHandler NextClick;
        public event WizardCommandButtonClickEventHandler PrevClick;
        public event CancelEventHandler FinishClick;
        public event CancelEventHandler CancelClick;
        public event WizardButtonClickEventHandler HelpClick;
        public event WizardPageChangedEventHandler SelectedPageChanged;
        public event WizardPageChangingEventHandler SelectedPageChanging;
        public void BeginInit() { }
        public void EndInit() { if (selected == null && Pages.Count > 0) SelectedPage = Pages[0]; }
        internal void PageAdded(BaseWizardPage page)
        {
            page.Owner = this;
            if (!Controls.Contains(page)) Controls.Add(page);
            page.BringToFront();
            page.Visible = selected == null || page == selected;
            if (selected == null) Select(page, Direction.Forward);
        }
        void Select(BaseWizardPage page, Direction d)
        {
            if (page == null || page == selected) return;
            var args = new WizardPageChangingEventArgs(selected, page, d);
            SelectedPageChanging?.Invoke(this, args);
            if (args.Cancel) return;
            page = args.Page;
            var prev = selected;
            prev?.RaiseCommit();
            selected = page;
            foreach (BaseWizardPage p in Pages) p.Visible = p == page;
            page.RaiseInit();
            UpdateButtons();
            SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(prev, page, d));
        }
        void UpdateButtons()
        {
            int i = SelectedPageIndex;
            back.Enabled = i > 0 && (selected == null || selected.AllowBack);
            bool last = i == Pages.Count - 1 || selected is CompletionWizardPage;
            next.Text = last ? FinishText : nextText;
            next.Enabled = selected == null || (last ? selected.AllowFinish : selected.AllowNext);
            cancel.Enabled = selected == null || selected.AllowCancel;
        }
        /// <summary>Next: raises NextClick; unless handled, validates the page and moves on (Finish on the last page).</summary>
        void GoNext()
        {
            if (selected == null) return;
            bool last = SelectedPageIndex == Pages.Count - 1 || selected is CompletionWizardPage;
            if (last) { var a = new CancelEventArgs(); FinishClick?.Invoke(this, a); return; }
            var e = new WizardCommandButtonClickEventArgs(selected);
            NextClick?.Invoke(this, e);
            if (e.Handled || !selected.Validate(Direction.Forward)) return;
            Select(Pages[SelectedPageIndex + 1], Direction.Forward);
        }
        void GoBack()
        {
            if (selected == null || SelectedPageIndex <= 0) return;
            var e = new WizardCommandButtonClickEventArgs(selected);
            PrevClick?.Invoke(this, e);
            if (e.Handled) return;
            selected.RaiseRollback();
            Select(Pages[SelectedPageIndex - 1], Direction.Backward);
        }
        public void SetNextButtonFocus() { next.Focus(); }
        public void SetPreviousButtonFocus() { back.Focus(); }
        public void SetCancelButtonFocus() { cancel.Focus(); }
        public void UpdateButtonsState() { UpdateButtons(); }
    }
    public class WizardAppearanceCollection
    {
        public AppearanceObject Page { get; } = new AppearanceObject();
        public AppearanceObject PageTitle { get; } = new AppearanceObject();
        public AppearanceObject ExteriorPage { get; } = new AppearanceObject();
        public AppearanceObject ExteriorPageTitle { get; } = new AppearanceObject();
        public AppearanceObject AeroWizardTitle { get; } = new AppearanceObject();
    }
    public class WizardButtonClickEventArgs : EventArgs { public WizardButtonClickEventArgs(BaseWizardPage page) { Page = page; } public BaseWizardPage Page { get; private set; } public bool Handled { get; set; } }
    public delegate void WizardButtonClickEventHandler(object sender, WizardButtonClickEventArgs e);
}
