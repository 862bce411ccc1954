// Stand-in for the DevExpress WinForms controls (not served by any registry): DevExpress.XtraEditors tiles,
// the filter editor (DevExpress.XtraEditors.Filtering) and the filter builder form.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum TileItemContentAlignment { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight, Manual }
    public enum TileControlLayoutMode { Default, List, Adaptive }
    public enum TileControlScrollMode { Default, None, ScrollBar, ScrollButtons, Touch }
    public enum TileItemSize { Default, Small, Medium, Wide, Large }

    public class TileItemElement
    {
        public string Text { get; set; }
        public Image Image { get; set; }
        public TileItemContentAlignment TextAlignment { get; set; }
        public TileItemContentAlignment ImageAlignment { get; set; }
        public StateAppearances Appearance { get; } = new StateAppearances();
        public TileItemElement AnchorElement { get; set; }
        public AnchorAlignment AnchorAlignment { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }
        public Point AnchorIndent { get; set; }
        public object ImageOptions { get; set; }
        public Size ImageSize { get; set; }
        public Point TextLocation { get; set; }
        public Point ImageLocation { get; set; }
    }
    public class TileItemElementCollection : List<TileItemElement> { }
    public class TileItemEventArgs : EventArgs
    {
        public TileItemEventArgs(TileItem item) { Item = item; }
        public TileItem Item { get; private set; }
    }
    public delegate void TileItemClickEventHandler(object sender, TileItemEventArgs e);
    /// <summary>A tile: a button showing its elements' texts.</summary>
    public class TileItem : Component
    {
        public TileItemElementCollection Elements { get; } = new TileItemElementCollection();
        public string Text { get { return Elements.Count > 0 ? Elements[0].Text : null; } set { if (Elements.Count == 0) Elements.Add(new TileItemElement()); Elements[0].Text = value; } }
        public object Tag { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public bool Checked { get; set; }
        public TileItemSize ItemSize { get; set; }
        public StateAppearances AppearanceItem { get; } = new StateAppearances();
        public Image BackgroundImage { get; set; }
        public int Id { get; set; }
        public event TileItemClickEventHandler ItemClick;
        public event TileItemClickEventHandler ItemPress;
        public void PerformItemClick() { ItemPress?.Invoke(this, new TileItemEventArgs(this)); ItemClick?.Invoke(this, new TileItemEventArgs(this)); }
    }
    public class TileGroup : Component
    {
        public TileGroup() { Items = new TileItemCollection(this); }
        public TileItemCollection Items { get; private set; }
        public string Text { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        internal TileControl Owner { get; set; }
    }
    /// <summary>A group's tiles; a tile added after the group joined its control is shown at once.</summary>
    public class TileItemCollection : List<TileItem>
    {
        readonly TileGroup group;
        internal TileItemCollection(TileGroup group) { this.group = group; }
        public new void Add(TileItem item) { base.Add(item); if (group.Owner != null) group.Owner.Rebuild(); }
    }
    public class TileGroupCollection : List<TileGroup>
    {
        readonly TileControl owner;
        internal TileGroupCollection(TileControl owner) { this.owner = owner; }
        public new void Add(TileGroup group) { group.Owner = owner; base.Add(group); owner.Rebuild(); }
    }
    /// <summary>Tiles laid out as buttons in a flowing panel; a click raises the tile's ItemClick.</summary>
    public class TileControl : FlowLayoutPanel, ISupportInitialize
    {
        public TileControl() { Groups = new TileGroupCollection(this); AutoScroll = true; }
        public TileGroupCollection Groups { get; private set; }
        public TileItemContentAlignment ItemImageAlignment { get; set; }
        public TileItemContentAlignment ItemTextAlignment { get; set; }
        public TileControlLayoutMode LayoutMode { get { return layoutMode; } set { layoutMode = value; FlowDirection = value == TileControlLayoutMode.List ? FlowDirection.TopDown : FlowDirection.LeftToRight; WrapContents = value != TileControlLayoutMode.List; } }
        TileControlLayoutMode layoutMode;
        public TileControlScrollMode ScrollMode { get; set; }
        public Orientation Orientation { get; set; }
        public int ItemSize { get; set; } = 120;
        public int IndentBetweenItems { get; set; }
        public int IndentBetweenGroups { get; set; }
        public int RowCount { get; set; }
        public int ColumnCount { get; set; }
        public System.Drawing.Size DragSize { get; set; }
        public int MaxId { get; set; }
        public bool AllowDrag { get; set; }
        public bool AllowSelectedItem { get; set; }
        public bool ShowGroupText { get; set; }
        public bool AllowItemHover { get; set; }
        public TileItemAppearances AppearanceItem { get; } = new TileItemAppearances();
        public AppearanceObject AppearanceGroupText { get; } = new AppearanceObject();
        public event TileItemClickEventHandler ItemClick;
        public void BeginInit() { }
        public void EndInit() { Rebuild(); }
        public void BeginUpdate() { SuspendLayout(); }
        public void EndUpdate() { Rebuild(); ResumeLayout(); }
        internal void Rebuild()
        {
            Controls.Clear();
            foreach (var g in Groups)
            {
                if (!g.Visible) continue;
                foreach (var item in g.Items)
                {
                    if (!item.Visible) continue;
                    var texts = new List<string>();
                    Image img = null;
                    foreach (var e in item.Elements) { if (!string.IsNullOrEmpty(e.Text)) texts.Add(e.Text); if (img == null) img = e.Image; }
                    var b = new Button { Text = string.Join(Environment.NewLine, texts.ToArray()), Image = img, TextImageRelation = TextImageRelation.ImageBeforeText, Enabled = item.Enabled, Tag = item, Width = LayoutMode == TileControlLayoutMode.List ? Math.Max(200, ClientSize.Width - 30) : ItemSize, Height = 64 };
                    var it = item;
                    b.Click += (s, e) => { it.PerformItemClick(); ItemClick?.Invoke(this, new TileItemEventArgs(it)); };
                    Controls.Add(b);
                }
            }
        }
    }
    public class TileItemAppearances : StateAppearances { }

    /// <summary>The filter editor (see DevExpress.XtraEditors.Filtering.FilterControl).</summary>
    public class FilterControl : DevExpress.XtraEditors.Filtering.FilterControl { }
}

namespace DevExpress.XtraEditors.Filtering
{
    using DevExpress.XtraEditors;
    /// <summary>Edits filter criteria as text in the criteria language.</summary>
    public class FilterControl : BaseControl
    {
        readonly TextBox box = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };
        readonly Label columnsLabel = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 32 };
        FilterColumnCollection columns;
        public FilterControl() { Controls.Add(box); Controls.Add(columnsLabel); Forward(box); Size = new Size(300, 200); }
        public bool ShowOperandTypeIcon { get; set; }
        public bool ShowGroupCommandsIcon { get; set; }
        public bool AllowAggregateEditing { get; set; }
        public bool ShowDateTimeOperators { get; set; } = true;
        public FilterColumnCollection FilterColumns { get { return columns; } }
        /// <summary>The criteria the text stands for; setting it writes its text.</summary>
        public CriteriaOperator FilterCriteria
        {
            get { return CriteriaOperator.Parse(box.Text); }
            set { box.Text = ReferenceEquals(value, null) ? string.Empty : value.ToString(); FilterChanged?.Invoke(this, EventArgs.Empty); }
        }
        public string FilterString { get { return box.Text; } set { box.Text = value ?? string.Empty; } }
        public object SourceControl { get; set; }
        public event EventHandler FilterChanged;
        public void SetFilterColumnsCollection(FilterColumnCollection columns) { SetFilterColumnsCollection(columns, null); }
        public void SetFilterColumnsCollection(FilterColumnCollection columns, DevExpress.Utils.Menu.IDXMenuManager manager)
        {
            this.columns = columns;
            var names = new List<string>();
            if (columns != null) foreach (FilterColumn c in columns) names.Add("[" + c.FieldName + "] " + c.ColumnCaption);
            columnsLabel.Text = string.Join(", ", names.ToArray());
        }
        public void SetDefaultColumn(FilterColumn column) { DefaultColumn = column; }
        public FilterColumn DefaultColumn { get; private set; }
        public void ApplyFilter() { FilterChanged?.Invoke(this, EventArgs.Empty); }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>A dialog around a FilterControl.</summary>
    public class FilterBuilder : XtraForm
    {
        protected readonly DevExpress.XtraEditors.Filtering.FilterControl fcMain = new DevExpress.XtraEditors.FilterControl { Dock = DockStyle.Fill };
        public FilterBuilder() { Controls.Add(fcMain); }
        public FilterBuilder(FilterColumnCollection columns, DevExpress.Utils.Menu.IDXMenuManager manager, UserLookAndFeel lookAndFeel, object view, FilterColumn fColumn) : this()
        {
            fcMain.SetFilterColumnsCollection(columns, manager);
            fcMain.SetDefaultColumn(fColumn);
        }
        public DevExpress.XtraEditors.Filtering.FilterControl FilterControl { get { return fcMain; } }
        public CriteriaOperator FilterCriteria { get { return fcMain.FilterCriteria; } set { fcMain.FilterCriteria = value; } }
    }
}

namespace DevExpress.XtraEditors.Filtering
{
    using DevExpress.Data.Filtering.Helpers;
    /// <summary>A column that filter criteria can name.</summary>
    public abstract class FilterColumn : IDisposable
    {
        public abstract string ColumnCaption { get; }
        public abstract RepositoryItem ColumnEditor { get; }
        public abstract Type ColumnType { get; }
        public abstract string FieldName { get; }
        public abstract Image Image { get; }
        public virtual FilterColumnClauseClass ClauseClass
        {
            get
            {
                var t = Nullable.GetUnderlyingType(ColumnType) ?? ColumnType;
                if (t == typeof(string)) return FilterColumnClauseClass.String;
                if (t == typeof(DateTime)) return FilterColumnClauseClass.DateTime;
                return FilterColumnClauseClass.Generic;
            }
        }
        public virtual void SetColumnEditor(RepositoryItem item) { }
        public virtual void SetColumnCaption(string caption) { }
        public virtual void Dispose() { }
        public override string ToString() { return ColumnCaption; }
    }
    public class FilterColumnCollection : CollectionBase, IDisposable
    {
        public FilterColumn this[int index] { get { return (FilterColumn)List[index]; } }
        public FilterColumn this[string fieldName] { get { foreach (FilterColumn c in List) if (c.FieldName == fieldName) return c; return null; } }
        public int Add(FilterColumn column) { return List.Add(column); }
        public void AddRange(FilterColumn[] columns) { foreach (var c in columns) List.Add(c); }
        public void Remove(FilterColumn column) { List.Remove(column); }
        public FilterColumn GetFilterColumnByCaption(string caption) { foreach (FilterColumn c in List) if (c.ColumnCaption == caption) return c; return null; }
        public virtual void Dispose() { foreach (FilterColumn c in List) c.Dispose(); }
    }
}

namespace DevExpress.Data.Filtering.Helpers
{
    public enum FilterColumnClauseClass { Generic, String, DateTime, Lookup, Blob }
}
