// Stand-in for the DevExpress WinForms controls (not served by any registry): the remaining namespaces.
// DevExpress.XtraVerticalGrid: a PropertyGridControl that lists its rows (category rows and editor rows,
// given or made from SelectedObject's properties) as name/value lines, reads values from SelectedObject and
// writes edits back, raising ShowingEditor first. DevExpress.XtraGauges: a gauge control that draws its
// circular scales and needles at their values. DevExpress.XtraScheduler.UI.DurationEdit: a combo editor of
// durations. DevExpress.XtraPdfViewer and DevExpress.XtraReports: plain stand-ins (no PDF renderer or report
// engine: the viewer shows the file it was given, the report keeps its bands and controls).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraVerticalGrid
{
    using DevExpress.XtraVerticalGrid.Rows;
    public enum TreeButtonStyle { Default, ExplorerBar, TreeView, Rectangle }
    public enum LayoutViewStyle { SingleRecordView, MultiRecordView, BandsView }

    public class VGridOptionsBehavior { public bool Editable { get; set; } = true; public bool ResizeRowHeaders { get; set; } = true; public bool UseEnterAsTab { get; set; } public bool AllowSortProperties { get; set; } = true; }
    public class VGridOptionsView { public bool ShowRootCategories { get; set; } = true; public bool ShowButtons { get; set; } = true; public bool ShowEmptyRowImage { get; set; } public bool ShowFocusedFrame { get; set; } = true; public bool ShowHorzLines { get; set; } = true; public bool ShowVertLines { get; set; } = true; public bool AutoScaleBands { get; set; } }

    /// <summary>A grid of properties: one line per row, the row's caption beside its value.</summary>
    public class PropertyGridControl : DevExpress.XtraEditors.Container.EditorContainer, ISupportInitialize
    {
        readonly DataGridView view = new DataGridView
        {
            Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
            ColumnHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = SystemColors.Window, BorderStyle = BorderStyle.None,
        };
        object selectedObject;
        BaseRow editRow;
        bool filling;
        public PropertyGridControl()
        {
            Rows = new VGridRows(this);
            view.Columns.Add(new DataGridViewTextBoxColumn { Name = "Caption", ReadOnly = true });
            view.Columns.Add(new DataGridViewTextBoxColumn { Name = "Value" });
            view.CellBeginEdit += View_CellBeginEdit;
            view.CellEndEdit += View_CellEndEdit;
            view.CellClick += (s, e) => OnClick(e);
            view.SelectionChanged += (s, e) => { if (!filling) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(FocusedRow, null)); };
            Controls.Add(view);
        }
        public VGridRows Rows { get; private set; }
        public DefaultEditorCollection DefaultEditors { get; } = new DefaultEditorCollection();
        public bool AutoGenerateRows { get; set; } = true;
        public TreeButtonStyle TreeButtonStyle { get; set; }
        public LayoutViewStyle LayoutStyle { get; set; }
        public int RecordWidth { get; set; } = 100;
        public int RowHeaderWidth { get; set; } = 100;
        public VGridOptionsBehavior OptionsBehavior { get; } = new VGridOptionsBehavior();
        public VGridOptionsView OptionsView { get; } = new VGridOptionsView();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
        public object SelectedObject
        {
            get { return selectedObject; }
            set { selectedObject = value; if (AutoGenerateRows) RetrieveFields(); else Fill(); }
        }
        public BaseRow FocusedRow
        {
            get { var r = view.CurrentRow; return r == null ? null : r.Tag as BaseRow; }
            set { foreach (DataGridViewRow r in view.Rows) if (r.Tag == value) { view.CurrentCell = r.Cells[0]; break; } }
        }
        public event CancelEventHandler ShowingEditor;
        public event DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler CellValueChanged;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public void BeginInit() { }
        public void EndInit() { }
        public void BeginUpdate() { }
        public void EndUpdate() { Fill(); }
        public void PostEditor()
        {
            view.EndEdit();
            var edit = ActiveEditor;
            if (edit == null || Equals(edit.EditValue, GetCellValue(editRow, 0))) return;
            Descriptor(editRow)?.SetValue(selectedObject, edit.EditValue);
            CellValueChanged?.Invoke(this, new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventArgs(editRow, 0, edit.EditValue));
            foreach (DataGridViewRow r in view.Rows) if (r.Tag == editRow) r.Cells[1].Value = ValueText(editRow);
        }
        public void CloseEditor() { PostEditor(); HideEditor(); }
        void HideEditor() { var edit = ActiveEditor; if (edit == null) return; ActiveEditor = null; view.Controls.Remove(edit); edit.Dispose(); view.Focus(); }
        public void UpdateRows() { Fill(); }
        public override void Refresh() { Fill(); base.Refresh(); }
        public void ExpandAllRows() { }
        /// <summary>Scrolls the shown rows by the given number of lines.</summary>
        public void VertScroll(int rows) { if (view.Rows.Count == 0) return; view.FirstDisplayedScrollingRowIndex = Math.Max(0, Math.Min(view.Rows.Count - 1, view.FirstDisplayedScrollingRowIndex + rows)); }
        /// <summary>Makes one editor row per browsable property of SelectedObject, under category rows.</summary>
        public void RetrieveFields()
        {
            Rows.Clear();
            if (selectedObject == null) { Fill(); return; }
            var cats = new Dictionary<string, CategoryRow>();
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(selectedObject))
            {
                if (!p.IsBrowsable) continue;
                var cat = string.IsNullOrEmpty(p.Category) ? "Misc" : p.Category;
                if (!cats.TryGetValue(cat, out var c)) { c = new CategoryRow(cat); cats[cat] = c; Rows.Add(c); }
                var r = new PGridEditorRow(p.Name);
                r.Properties.Caption = p.DisplayName;
                r.Properties.ReadOnly = p.IsReadOnly;
                c.ChildRows.Add(r);
            }
            Fill();
        }
        internal void Fill()
        {
            filling = true;
            try
            {
                view.Rows.Clear();
                foreach (BaseRow r in Rows) AddRow(r);
            }
            finally { filling = false; }
        }
        void AddRow(BaseRow r)
        {
            if (!r.Visible) return;
            int i = view.Rows.Add(r.Properties.Caption, r is CategoryRow ? string.Empty : ValueText(r));
            var row = view.Rows[i];
            row.Tag = r;
            if (r is CategoryRow) { row.ReadOnly = true; row.DefaultCellStyle.BackColor = SystemColors.Control; row.DefaultCellStyle.Font = new Font(Font, FontStyle.Bold); }
            else row.Cells[1].ReadOnly = r.Properties.ReadOnly || !OptionsBehavior.Editable;
            foreach (BaseRow c in r.ChildRows) AddRow(c);
        }
        PropertyDescriptor Descriptor(BaseRow r) { return selectedObject == null || string.IsNullOrEmpty(r.Properties.FieldName) ? null : TypeDescriptor.GetProperties(selectedObject).Find(r.Properties.FieldName, false); }
        public object GetCellValue(BaseRow row, int recordIndex) { return Descriptor(row)?.GetValue(selectedObject); }
        string ValueText(BaseRow r)
        {
            var v = GetCellValue(r, 0);
            var edit = r.Properties.RowEdit ?? DefaultEditors.Cast<DefaultEditor>().FirstOrDefault(d => Descriptor(r) != null && d.EditingType == Descriptor(r).PropertyType)?.Edit;
            return edit != null ? edit.GetDisplayText(v) : Convert.ToString(v, CultureInfo.CurrentCulture);
        }
        void View_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            var args = new CancelEventArgs();
            ShowingEditor?.Invoke(this, args);
            e.Cancel = args.Cancel;
            if (args.Cancel) BeginInvokeRefresh(e.RowIndex);
            else if (view.Rows[e.RowIndex].Tag is BaseRow r && r.Properties.RowEdit != null) { e.Cancel = true; ShowRowEdit(r, e.RowIndex); }
        }
        /// <summary>Opens the row's own editor (its RowEdit) over its value cell: Enter or leaving it writes its value back, Escape drops it.</summary>
        void ShowRowEdit(BaseRow r, int rowIndex)
        {
            if (ActiveEditor != null) return;
            var edit = r.Properties.RowEdit.CreateEditor();
            edit.EditValue = GetCellValue(r, 0);
            edit.Bounds = view.GetCellDisplayRectangle(1, rowIndex, false);
            edit.Font = view.Rows[rowIndex].Cells[1].InheritedStyle.Font;
            edit.KeyDown += (s, e) => { if (ActiveEditor != edit) return; if (e.KeyCode == Keys.Enter) CloseEditor(); else if (e.KeyCode == Keys.Escape) HideEditor(); };
            edit.Leave += (s, e) => { if (ActiveEditor == edit) CloseEditor(); };
            editRow = r;
            ActiveEditor = edit;
            view.Controls.Add(edit);
            edit.Focus();
        }
        void BeginInvokeRefresh(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= view.Rows.Count) return;
            if (view.Rows[rowIndex].Tag is BaseRow r) view.Rows[rowIndex].Cells[1].Value = ValueText(r);
        }
        void View_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var r = view.Rows[e.RowIndex].Tag as BaseRow;
            var p = r == null ? null : Descriptor(r);
            if (p == null || p.IsReadOnly) return;
            var text = Convert.ToString(view.Rows[e.RowIndex].Cells[1].Value);
            try
            {
                var conv = TypeDescriptor.GetConverter(p.PropertyType);
                var value = conv.ConvertFromString(null, CultureInfo.CurrentCulture, text);
                p.SetValue(selectedObject, value);
                CellValueChanged?.Invoke(this, new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventArgs(r, 0, value));
            }
            catch (Exception) { }
            view.Rows[e.RowIndex].Cells[1].Value = ValueText(r);
        }
    }
    public class VGridControl : PropertyGridControl { public object DataSource { get; set; } }
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(BaseRow row, BaseRow oldRow) { Row = row; OldRow = oldRow; }
        public BaseRow Row { get; private set; }
        public BaseRow OldRow { get; private set; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public bool ReadOnly { get; set; }
        public RepositoryItem RowEdit { get; set; }
        public FormatInfo Format { get; } = new FormatInfo();
        public string ToolTip { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; } = -1;
    }
    /// <summary>A row of a vertical grid and its child rows.</summary>
    public class BaseRow
    {
        bool visible = true;
        protected BaseRow() { ChildRows = new VGridRows(null); }
        public RowProperties Properties { get; } = new RowProperties();
        public VGridRows ChildRows { get; private set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public bool Visible { get { return visible; } set { visible = value; } }
        public bool Expanded { get; set; } = true;
        public int Height { get; set; } = -1;
        public int Index { get; set; }
        public bool HasChildren { get { return ChildRows.Count > 0; } }
        public BaseRow ParentRow { get; internal set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
    public class CategoryRow : BaseRow
    {
        public CategoryRow() { }
        public CategoryRow(string caption) { Properties.Caption = caption; }
    }
    public class EditorRow : BaseRow
    {
        public EditorRow() { }
        public EditorRow(string fieldName) { Properties.FieldName = fieldName; Properties.Caption = fieldName; }
    }
    public class PGridEditorRow : EditorRow
    {
        public PGridEditorRow() { }
        public PGridEditorRow(string fieldName) : base(fieldName) { }
    }
    public class MultiEditorRow : BaseRow { }
    /// <summary>The editor a property grid uses for values of one type.</summary>
    public class DefaultEditor
    {
        public DefaultEditor() { }
        public DefaultEditor(Type editingType, RepositoryItem edit) { EditingType = editingType; Edit = edit; }
        public Type EditingType { get; set; }
        public RepositoryItem Edit { get; set; }
    }
    public class DefaultEditorCollection : CollectionBase
    {
        public DefaultEditor this[int index] { get { return (DefaultEditor)List[index]; } }
        public int Add(DefaultEditor e) { return List.Add(e); }
        public void Add(Type type, RepositoryItem edit) { List.Add(new DefaultEditor(type, edit)); }
        public void AddRange(DefaultEditor[] es) { foreach (var e in es) List.Add(e); }
    }
}

namespace DevExpress.XtraVerticalGrid
{
    using DevExpress.XtraVerticalGrid.Rows;
    public class VGridRows : CollectionBase, IEnumerable<BaseRow>
    {
        readonly PropertyGridControl grid;
        public VGridRows(PropertyGridControl grid) { this.grid = grid; }
        public BaseRow this[int index] { get { return (BaseRow)List[index]; } }
        public BaseRow this[string name] { get { return this.FirstOrDefault(r => r.Name == name); } }
        public int Add(BaseRow row) { var i = List.Add(row); grid?.Fill(); return i; }
        public void AddRange(BaseRow[] rows) { foreach (var r in rows) List.Add(r); grid?.Fill(); }
        public void Remove(BaseRow row) { List.Remove(row); grid?.Fill(); }
        public BaseRow GetRowByFieldName(string fieldName) { return GetRowByFieldName(fieldName, true); }
        public BaseRow GetRowByFieldName(string fieldName, bool recursive)
        {
            foreach (BaseRow r in this)
            {
                if (r.Properties.FieldName == fieldName) return r;
                if (recursive) { var c = r.ChildRows.GetRowByFieldName(fieldName, true); if (c != null) return c; }
            }
            return null;
        }
        protected override void OnClearComplete() { grid?.Fill(); }
        IEnumerator<BaseRow> IEnumerable<BaseRow>.GetEnumerator() { return InnerList.Cast<BaseRow>().GetEnumerator(); }
    }
}

namespace DevExpress.XtraVerticalGrid.Events
{
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(DevExpress.XtraVerticalGrid.Rows.BaseRow row, int recordIndex, object value) { Row = row; RecordIndex = recordIndex; Value = value; }
        public DevExpress.XtraVerticalGrid.Rows.BaseRow Row { get; private set; }
        public int RecordIndex { get; private set; }
        public object Value { get; private set; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
}

namespace DevExpress.XtraPdfViewer
{
    public enum PdfZoomMode { Custom, ActualSize, PageLevel, FitToWidth, FitToVisible }
    public enum PdfNavigationPaneVisibility { Default, Hidden, Visible, Collapsed, Expanded }
    /// <summary>Stand-in PDF viewer (no renderer): shows the name of the document it was given.</summary>
    public class PdfViewer : Control
    {
        readonly Label label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        public PdfViewer() { Controls.Add(label); }
        public string DocumentFilePath { get; private set; }
        public bool IsDocumentOpened { get { return DocumentFilePath != null; } }
        public PdfZoomMode ZoomMode { get; set; }
        public float ZoomFactor { get; set; } = 100;
        public PdfNavigationPaneVisibility NavigationPaneVisibility { get; set; }
        public bool ReadOnly { get; set; }
        public int CurrentPageNumber { get; set; }
        public void LoadDocument(string path) { DocumentFilePath = path; label.Text = System.IO.Path.GetFileName(path ?? string.Empty); DocumentChanged?.Invoke(this, EventArgs.Empty); }
        public void LoadDocument(System.IO.Stream stream) { DocumentFilePath = string.Empty; label.Text = string.Empty; DocumentChanged?.Invoke(this, EventArgs.Empty); }
        public void CloseDocument() { DocumentFilePath = null; label.Text = string.Empty; }
        public void Print() { }
        public void ShowPrintPageSetupDialog() { }
        public event EventHandler DocumentChanged;
    }
}

namespace DevExpress.XtraReports.UI
{
    /// <summary>Base of the report's controls: position, size, text and children.</summary>
    public class XRControl : Component
    {
        public XRControl() { Controls = new XRControlCollection(this); }
        public string Name { get; set; }
        public virtual string Text { get; set; }
        public float Dpi { get; set; } = 100F;
        public PointFloat LocationFloat { get; set; }
        public SizeF SizeF { get; set; }
        public DevExpress.XtraPrinting.PaddingInfo Padding { get; set; }
        public DevExpress.XtraPrinting.TextAlignment TextAlignment { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public XRControlCollection Controls { get; private set; }
        public XRControl Parent { get; internal set; }
        public XRBindingCollection DataBindings { get; } = new XRBindingCollection();
        public XtraReport Report { get { for (var c = this; c != null; c = c.Parent) if (c is XtraReport r) return r; return null; } }
    }
    public class XRControlCollection : CollectionBase
    {
        readonly XRControl owner;
        public XRControlCollection(XRControl owner) { this.owner = owner; }
        public XRControl this[int index] { get { return (XRControl)List[index]; } }
        public int Add(XRControl c) { c.Parent = owner; return List.Add(c); }
        public void AddRange(XRControl[] cs) { foreach (var c in cs) Add(c); }
    }
    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember) { PropertyName = propertyName; DataSource = dataSource; DataMember = dataMember; }
        public XRBinding(string propertyName, object dataSource, string dataMember, string formatString) : this(propertyName, dataSource, dataMember) { FormatString = formatString; }
        public string PropertyName { get; private set; }
        public object DataSource { get; private set; }
        public string DataMember { get; private set; }
        public string FormatString { get; set; }
    }
    public class XRBindingCollection : List<XRBinding>
    {
        public XRBinding Add(string propertyName, object dataSource, string dataMember) { var b = new XRBinding(propertyName, dataSource, dataMember); Add(b); return b; }
        public XRBinding Add(string propertyName, object dataSource, string dataMember, string formatString) { var b = new XRBinding(propertyName, dataSource, dataMember, formatString); Add(b); return b; }
    }
    public class XRLabel : XRControl { public bool Multiline { get; set; } public bool CanGrow { get; set; } = true; public bool CanShrink { get; set; } public bool WordWrap { get; set; } = true; }
    public class XRPictureBox : XRControl
    {
        public Image Image { get; set; }
        public string ImageUrl { get; set; }
        public DevExpress.XtraPrinting.ImageSizeMode Sizing { get; set; }
    }
    public class Band : XRControl
    {
        public float HeightF { get; set; }
    }
    public class DetailBand : Band { public bool KeepTogether { get; set; } public bool KeepTogetherWithDetailReports { get; set; } }
    public class TopMarginBand : Band { }
    public class BottomMarginBand : Band { }
    public class ReportHeaderBand : Band { }
    public class ReportFooterBand : Band { }
    public class PageHeaderBand : Band { }
    public class PageFooterBand : Band { }
    public class BandCollection : CollectionBase
    {
        readonly XtraReport owner;
        public BandCollection(XtraReport owner) { this.owner = owner; }
        public Band this[int index] { get { return (Band)List[index]; } }
        public int Add(Band b) { b.Parent = owner; return List.Add(b); }
        public void AddRange(Band[] bs) { foreach (var b in bs) Add(b); }
        public T GetBandByType<T>() where T : Band { return InnerList.OfType<T>().FirstOrDefault(); }
    }
    /// <summary>Stand-in report (no report engine): keeps its bands, controls and data source.</summary>
    public class XtraReport : XRControl, ISupportInitialize
    {
        public XtraReport() { Bands = new BandCollection(this); }
        public BandCollection Bands { get; private set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public System.Drawing.Printing.Margins Margins { get; set; } = new System.Drawing.Printing.Margins(100, 100, 100, 100);
        public System.Drawing.Printing.PaperKind PaperKind { get; set; }
        public int PageWidth { get; set; } = 850;
        public int PageHeight { get; set; } = 1100;
        public bool Landscape { get; set; }
        public string Version { get; set; }
        public float ReportUnit { get; set; }
        public string DisplayName { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
        public void CreateDocument() { }
        public void CreateDocument(bool buildPagesInBackground) { }
        public void ShowPreview() { }
        public void ShowPreviewDialog() { }
        public void ShowRibbonPreview() { }
        public void ShowRibbonPreviewDialog() { }
        public void Print() { }
        public void Print(string printerName) { }
        public void ExportToPdf(string path) { }
        public void ExportToImage(string path) { }
        public void ExportToXlsx(string path) { }
    }
}

namespace DevExpress.XtraScheduler.UI
{
    using DevExpress.XtraEditors.Controls;
    /// <summary>A duration editor: a combo of common durations whose EditValue is a TimeSpan.</summary>
    public class DurationEdit : ComboBoxEdit
    {
        public DurationEdit()
        {
            foreach (var m in new[] { 0, 5, 10, 15, 30, 60, 120, 240, 480, 1440 }) Properties.Items.Add(TimeSpan.FromMinutes(m));
        }
        public TimeSpan Duration
        {
            get { var v = EditValue; if (v is TimeSpan t) return t; TimeSpan.TryParse(Convert.ToString(v), out t); return t; }
            set { EditValue = value; }
        }
    }
}
namespace DevExpress.XtraScheduler { internal class XtraSchedulerNamespace { } }
namespace DevExpress.XtraCharts { internal class XtraChartsNamespace { } }
namespace DevExpress.XtraDataLayout { internal class XtraDataLayoutNamespace { } }

namespace DevExpress.XtraGauges.Core.Base
{
    public struct PointF2D
    {
        public PointF2D(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }
}
namespace DevExpress.XtraGauges.Core.Drawing
{
    public abstract class BrushObject { public abstract Brush GetBrush(); }
    /// <summary>A solid brush given as "Color:Name" or "Color:#RRGGBB".</summary>
    public class SolidBrushObject : BrushObject
    {
        public SolidBrushObject(Color color) { Color = color; }
        public SolidBrushObject(string description)
        {
            var s = description ?? string.Empty;
            if (s.StartsWith("Color:", StringComparison.OrdinalIgnoreCase)) s = s.Substring(6);
            try { Color = s.StartsWith("#") ? ColorTranslator.FromHtml(s) : Color.FromName(s); } catch (Exception) { Color = Color.Black; }
        }
        public Color Color { get; set; }
        public override Brush GetBrush() { return new SolidBrush(Color); }
    }
}
namespace DevExpress.XtraGauges.Core.Model
{
    public enum TickmarkShapeType { Default = 0 }
    public enum NeedleShapeType { Default = 0 }
    public enum LabelOrientation { Default = 0 }
    public enum SpindleCapShapeType { Default = 0 }
    public enum BackgroundLayerShapeType { Default = 0 }
    public class TextAppearance { public Font Font { get; set; } = Control.DefaultFont; public DevExpress.XtraGauges.Core.Drawing.BrushObject TextBrush { get; set; } = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject(Color.Black); }
    public class MajorTickmark
    {
        public string FormatString { get; set; } = "{0}";
        public TickmarkShapeType ShapeType { get; set; }
        public float ShapeOffset { get; set; }
        public bool ShowFirst { get; set; } = true;
        public bool ShowLast { get; set; } = true;
        public bool ShowText { get; set; } = true;
        public bool ShowTick { get; set; } = true;
        public float TextOffset { get; set; }
        public LabelOrientation TextOrientation { get; set; }
    }
    public class MinorTickmark { public bool ShowFirst { get; set; } = true; public bool ShowLast { get; set; } = true; public TickmarkShapeType ShapeType { get; set; } public float ShapeOffset { get; set; } public bool ShowTick { get; set; } = true; }
}
namespace DevExpress.XtraGauges.Base
{
    public interface IGauge { string Name { get; set; } Rectangle Bounds { get; set; } }
}
namespace DevExpress.XtraGauges.Win
{
    using DevExpress.XtraGauges.Base;
    public class GaugeCollection : CollectionBase
    {
        readonly GaugeControl owner;
        public GaugeCollection(GaugeControl owner) { this.owner = owner; }
        public IGauge this[int index] { get { return (IGauge)List[index]; } }
        public int Add(IGauge g) { var i = List.Add(g); if (g is DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge c) c.Owner = owner; owner.Invalidate(); return i; }
        public void AddRange(IGauge[] gs) { foreach (var g in gs) Add(g); }
    }
    /// <summary>A control that draws its gauges.</summary>
    public class GaugeControl : Control, ISupportInitialize
    {
        public GaugeControl() { Gauges = new GaugeCollection(this); SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true); }
        public GaugeCollection Gauges { get; private set; }
        public bool AutoLayout { get; set; } = true;
        public Color BackColor2 { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public void BeginInit() { }
        public void EndInit() { Invalidate(); }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (IGauge g in Gauges) if (g is DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge c) c.Draw(e.Graphics);
        }
    }
}
namespace DevExpress.XtraGauges.Win.Gauges.Circular
{
    using DevExpress.XtraGauges.Base;
    using DevExpress.XtraGauges.Core.Base;
    using DevExpress.XtraGauges.Core.Model;
    public class ComponentCollection<T> : List<T> { public new void AddRange(IEnumerable<T> items) { base.AddRange(items); } }
    /// <summary>A round gauge: its scales with their needles, drawn into its bounds (scale coordinates are 250x250).</summary>
    public class CircularGauge : Component, IGauge, ISupportInitialize
    {
        public string Name { get; set; }
        public Rectangle Bounds { get; set; }
        internal DevExpress.XtraGauges.Win.GaugeControl Owner { get; set; }
        public ComponentCollection<ArcScaleComponent> Scales { get; } = new ComponentCollection<ArcScaleComponent>();
        public ComponentCollection<ArcScaleNeedleComponent> Needles { get; } = new ComponentCollection<ArcScaleNeedleComponent>();
        public ComponentCollection<ArcScaleBackgroundLayerComponent> BackgroundLayers { get; } = new ComponentCollection<ArcScaleBackgroundLayerComponent>();
        public ComponentCollection<ArcScaleSpindleCapComponent> SpindleCaps { get; } = new ComponentCollection<ArcScaleSpindleCapComponent>();
        public void BeginInit() { }
        public void EndInit() { foreach (var s in Scales) s.Gauge = this; }
        internal void Invalidate() { Owner?.Invalidate(); }
        internal void Draw(Graphics g)
        {
            foreach (var s in Scales) s.Gauge = this;
            if (Bounds.Width <= 0 || Bounds.Height <= 0) return;
            var state = g.Save();
            try
            {
                float k = Math.Min(Bounds.Width, Bounds.Height) / 250f;
                g.TranslateTransform(Bounds.X + (Bounds.Width - 250 * k) / 2, Bounds.Y + (Bounds.Height - 250 * k) / 2);
                g.ScaleTransform(k, k);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                foreach (var s in Scales) s.Draw(g);
                foreach (var n in Needles) n.Draw(g);
            }
            finally { g.Restore(state); }
        }
    }
    /// <summary>A circular scale: angles and range; its value moves the needles bound to it.</summary>
    public class ArcScaleComponent : Component, ISupportInitialize
    {
        float value;
        internal CircularGauge Gauge { get; set; }
        public string Name { get; set; }
        public PointF2D Center { get; set; } = new PointF2D(125, 125);
        public float StartAngle { get; set; } = -240;
        public float EndAngle { get; set; } = 60;
        public float MinValue { get; set; }
        public float MaxValue { get; set; } = 100;
        public float RadiusX { get; set; } = 100;
        public float RadiusY { get; set; } = 100;
        public int MajorTickCount { get; set; } = 11;
        public int MinorTickCount { get; set; } = 4;
        public MajorTickmark MajorTickmark { get; } = new MajorTickmark();
        public MinorTickmark MinorTickmark { get; } = new MinorTickmark();
        public TextAppearance AppearanceTickmarkText { get; } = new TextAppearance();
        public int ZOrder { get; set; }
        public float Value { get { return value; } set { this.value = value; ValueChanged?.Invoke(this, EventArgs.Empty); Gauge?.Invalidate(); } }
        public event EventHandler ValueChanged;
        public void BeginInit() { }
        public void EndInit() { }
        internal float AngleOf(float v)
        {
            var span = MaxValue - MinValue;
            var f = span == 0 ? 0 : (Math.Max(MinValue, Math.Min(MaxValue, v)) - MinValue) / span;
            return StartAngle + (EndAngle - StartAngle) * f;
        }
        internal PointF At(float angle, float radiusOffset)
        {
            var a = angle * Math.PI / 180;
            return new PointF(Center.X + (float)Math.Cos(a) * (RadiusX + radiusOffset), Center.Y + (float)Math.Sin(a) * (RadiusY + radiusOffset));
        }
        internal void Draw(Graphics g)
        {
            using (var pen = new Pen(Color.Gray, 2))
            {
                var sweep = EndAngle - StartAngle;
                g.DrawArc(pen, Center.X - RadiusX, Center.Y - RadiusY, RadiusX * 2, RadiusY * 2, StartAngle, sweep);
                if (MajorTickCount < 2) return;
                using (var brush = AppearanceTickmarkText.TextBrush.GetBrush())
                    for (int i = 0; i < MajorTickCount; i++)
                    {
                        if ((i == 0 && !MajorTickmark.ShowFirst) || (i == MajorTickCount - 1 && !MajorTickmark.ShowLast)) continue;
                        var v = MinValue + (MaxValue - MinValue) * i / (MajorTickCount - 1);
                        var ang = AngleOf(v);
                        if (MajorTickmark.ShowTick) g.DrawLine(pen, At(ang, -6), At(ang, 0));
                        if (!MajorTickmark.ShowText) continue;
                        var text = string.Format(CultureInfo.CurrentCulture, MajorTickmark.FormatString, v);
                        var p = At(ang, MajorTickmark.TextOffset);
                        var size = g.MeasureString(text, AppearanceTickmarkText.Font);
                        g.DrawString(text, AppearanceTickmarkText.Font, brush, p.X - size.Width / 2, p.Y - size.Height / 2);
                    }
            }
        }
    }
    public class ArcScaleNeedleComponent : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public ArcScaleComponent ArcScale { get; set; }
        public NeedleShapeType ShapeType { get; set; }
        public float StartOffset { get; set; }
        public float EndOffset { get; set; }
        public int ZOrder { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
        internal void Draw(Graphics g)
        {
            if (ArcScale == null) return;
            var ang = ArcScale.AngleOf(ArcScale.Value);
            var c = new PointF(ArcScale.Center.X, ArcScale.Center.Y);
            var end = ArcScale.At(ang, EndOffset);
            using (var pen = new Pen(Color.OrangeRed, 4) { EndCap = LineCap.Round, StartCap = LineCap.Round }) g.DrawLine(pen, c, end);
            g.FillEllipse(Brushes.DimGray, c.X - 6, c.Y - 6, 12, 12);
        }
    }
    public class ArcScaleBackgroundLayerComponent : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public ArcScaleComponent ArcScale { get; set; }
        public BackgroundLayerShapeType ShapeType { get; set; }
        public int ZOrder { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
    public class ArcScaleSpindleCapComponent : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public ArcScaleComponent ArcScale { get; set; }
        public CircularGauge Gauge { get; set; }
        public SpindleCapShapeType ShapeType { get; set; }
        public int ZOrder { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
