// Stand-in for the DevExpress WinForms controls (not served by any registry): DevExpress.XtraEditors.Repository
// and .Registrator. A repository item holds an editor's settings (Properties); editors and grid columns share
// them. Styling settings are plain properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize, ICloneable
    {
        int initCount, updateCount;
        bool readOnly, enabled = true;
        string nullText = string.Empty;
        public RepositoryItem() { }
        [Browsable(false)] public BaseEdit OwnerEdit { get; internal set; }
        public virtual string EditorTypeName { get { return string.Empty; } }
        public string Name { get; set; }
        public object Tag { get; set; }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnPropertiesChanged(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; OnPropertiesChanged(); } }
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public virtual string NullText { get { return nullText; } set { nullText = value ?? string.Empty; OnPropertiesChanged(); } }
        public bool AutoHeight { get; set; } = true;
        public bool AllowFocused { get; set; } = true;
        public BorderStyles BorderStyle { get; set; }
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public int EditValueChangedDelay { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        public RightToLeft RightToLeft { get; set; }
        public object ExportMode { get; set; }
        public object ContextImageOptions { get; set; }
        public bool IsLoading { get { return initCount > 0; } }
        public bool IsLockUpdate { get { return updateCount > 0 || initCount > 0; } }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event CustomDisplayTextEventHandler CustomDisplayText;
        public event ConvertEditValueEventHandler ParseEditValue;
        public event ConvertEditValueEventHandler FormatEditValue;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event EventHandler Enter;
        public event EventHandler Leave;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event CancelEventHandler Validating;
        public event EventHandler PropertiesChanged;

        internal void RaiseEditValueChanged(object sender) { EditValueChanged?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseEditValueChanging(object sender, ChangingEventArgs e) { EditValueChanging?.Invoke(sender, e); }
        internal void RaiseCustomDisplayText(object sender, CustomDisplayTextEventArgs e) { CustomDisplayText?.Invoke(sender, e); }
        internal void RaiseParseEditValue(object sender, ConvertEditValueEventArgs e) { ParseEditValue?.Invoke(sender, e); }
        internal void RaiseFormatEditValue(object sender, ConvertEditValueEventArgs e) { FormatEditValue?.Invoke(sender, e); }
        internal void RaiseClick(object sender) { Click?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseDoubleClick(object sender) { DoubleClick?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseEnter(object sender) { Enter?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseLeave(object sender) { Leave?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseKeyDown(object sender, KeyEventArgs e) { KeyDown?.Invoke(sender, e); }
        internal void RaiseKeyUp(object sender, KeyEventArgs e) { KeyUp?.Invoke(sender, e); }
        internal void RaiseKeyPress(object sender, KeyPressEventArgs e) { KeyPress?.Invoke(sender, e); }
        internal void RaiseMouseDown(object sender, MouseEventArgs e) { MouseDown?.Invoke(sender, e); }
        internal void RaiseMouseUp(object sender, MouseEventArgs e) { MouseUp?.Invoke(sender, e); }
        internal void RaiseValidating(object sender, CancelEventArgs e) { Validating?.Invoke(sender, e); }

        /// <summary>The text shown for a value: CustomDisplayText handlers first, then DisplayFormat, then NullText for no value.</summary>
        public virtual string GetDisplayText(object editValue) { return GetDisplayText(DisplayFormat, editValue); }
        public virtual string GetDisplayText(FormatInfo format, object editValue)
        {
            string text = (editValue == null || editValue is DBNull) ? NullText : (format ?? DisplayFormat).GetDisplayText(editValue);
            var e = new CustomDisplayTextEventArgs(editValue, text);
            RaiseCustomDisplayText(OwnerEdit ?? (object)this, e);
            if (OwnerEdit != null) OwnerEdit.RaiseCustomDisplayTextOfEdit(e);
            return e.DisplayText;
        }
        public virtual BaseEdit CreateEditor()
        {
            var info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            BaseEdit edit = info != null ? (BaseEdit)Activator.CreateInstance(info.EditorType) : new TextEdit();
            edit.Properties.Assign(this);
            return edit;
        }
        public virtual void Assign(RepositoryItem item)
        {
            if (item == null) return;
            BeginUpdate();
            try
            {
                readOnly = item.readOnly; enabled = item.enabled; nullText = item.nullText; AllowNullInput = item.AllowNullInput;
                AutoHeight = item.AutoHeight; BorderStyle = item.BorderStyle; EditValueChangedFiringMode = item.EditValueChangedFiringMode;
                Appearance.Assign(item.Appearance); AppearanceFocused.Assign(item.AppearanceFocused); AppearanceReadOnly.Assign(item.AppearanceReadOnly); AppearanceDisabled.Assign(item.AppearanceDisabled);
                DisplayFormat.Assign(item.DisplayFormat); EditFormat.Assign(item.EditFormat);
                EditValueChanged += item.EditValueChanged; EditValueChanging += item.EditValueChanging; CustomDisplayText += item.CustomDisplayText;
                ParseEditValue += item.ParseEditValue; FormatEditValue += item.FormatEditValue;
            }
            finally { EndUpdate(); }
        }
        public virtual object Clone()
        {
            var item = (RepositoryItem)Activator.CreateInstance(GetType());
            item.Assign(this);
            return item;
        }
        public virtual void BeginInit() { initCount++; }
        public virtual void EndInit() { if (initCount > 0) initCount--; if (initCount == 0) { OnLoaded(); OnPropertiesChanged(); } }
        public void BeginUpdate() { updateCount++; }
        public void EndUpdate() { if (updateCount > 0) updateCount--; OnPropertiesChanged(); }
        public void CancelUpdate() { if (updateCount > 0) updateCount--; }
        protected virtual void OnLoaded() { }
        protected internal virtual void OnPropertiesChanged()
        {
            if (IsLockUpdate) return;
            PropertiesChanged?.Invoke(this, EventArgs.Empty);
            if (OwnerEdit != null) OwnerEdit.OnPropertiesChanged();
        }
        public virtual bool IsFilterLookUp { get { return false; } }
        /// <summary>The painter of the editor; painters draw nothing in the stand-in.</summary>
        public virtual DevExpress.XtraEditors.Drawing.BaseEditPainter CreatePainter() { return new DevExpress.XtraEditors.Drawing.BaseEditPainter(); }
        public void ResetEvents() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        char passwordChar; int maxLength;
        public override string EditorTypeName { get { return "TextEdit"; } }
        public char PasswordChar { get { return passwordChar; } set { passwordChar = value; OnPropertiesChanged(); } }
        public bool UseSystemPasswordChar { get; set; }
        public int MaxLength { get { return maxLength; } set { maxLength = value; OnPropertiesChanged(); } }
        public CharacterCasing CharacterCasing { get; set; }
        public MaskProperties Mask { get; } = new MaskProperties();
        public bool ValidateOnEnterKey { get; set; }
        public bool HideSelection { get; set; } = true;
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public bool ShowNullValuePromptWhenFocused { get; set; }
        public HorzAlignment TextAlignment { get; set; }
        public AutoCompleteMode AutoCompleteMode { get; set; }
        public AutoCompleteSource AutoCompleteSource { get; set; }
        public AutoCompleteStringCollection AutoCompleteCustomSource { get; set; }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var t = item as RepositoryItemTextEdit; if (t == null) return;
            passwordChar = t.passwordChar; maxLength = t.maxLength; CharacterCasing = t.CharacterCasing; Mask.Assign(t.Mask); ValidateOnEnterKey = t.ValidateOnEnterKey; UseSystemPasswordChar = t.UseSystemPasswordChar;
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles textEditStyle;
        public RepositoryItemButtonEdit()
        {
            Buttons.CollectionChanged += (s, e) => OnPropertiesChanged();
            AddDefaultButtons();
        }
        readonly List<EditorButton> defaultButtons = new List<EditorButton>();
        bool defaultsRemovedByInit;
        protected virtual void AddDefaultButtons() { AddDefaultButton(new EditorButton(DefaultButtonKind)); }
        protected void AddDefaultButton(EditorButton b) { defaultButtons.Add(b); Buttons.Add(b); }
        /// <summary>Designer code fills Buttons between BeginInit and EndInit: the default button steps aside for it and comes back if none is added.</summary>
        public override void BeginInit()
        {
            if (!IsLoading && Buttons.Count == defaultButtons.Count && defaultButtons.TrueForAll(b => Buttons.Contains(b)))
            {
                foreach (var b in defaultButtons) Buttons.Remove(b);
                defaultsRemovedByInit = true;
            }
            base.BeginInit();
        }
        public override void EndInit()
        {
            base.EndInit();
            if (!IsLoading && defaultsRemovedByInit)
            {
                defaultsRemovedByInit = false;
                if (Buttons.Count == 0) foreach (var b in defaultButtons) Buttons.Add(b);
            }
        }
        protected virtual ButtonPredefines DefaultButtonKind { get { return ButtonPredefines.Ellipsis; } }
        public override string EditorTypeName { get { return "ButtonEdit"; } }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get { return textEditStyle; } set { textEditStyle = value; OnPropertiesChanged(); } }
        public BorderStyles ButtonsStyle { get; set; }
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e) { ButtonClick?.Invoke(sender, e); }
        internal void RaiseButtonPressed(object sender, ButtonPressedEventArgs e) { ButtonPressed?.Invoke(sender, e); }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var b = item as RepositoryItemButtonEdit; if (b == null) return;
            Buttons.Assign(b.Buttons); textEditStyle = b.textEditStyle; ButtonClick += b.ButtonClick; ButtonPressed += b.ButtonPressed;
        }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        protected override ButtonPredefines DefaultButtonKind { get { return ButtonPredefines.Combo; } }
        public override string EditorTypeName { get { return "PopupBaseEdit"; } }
        public ShowDropDown ShowDropDown { get; set; }
        public bool CloseOnOuterMouseClick { get; set; } = true;
        public bool CloseOnLostFocus { get; set; } = true;
        public Size PopupFormMinSize { get; set; }
        public Size PopupFormSize { get; set; }
        public bool PopupSizeable { get; set; } = true;
        public bool ShowPopupCloseButton { get; set; } = true;
        public bool ShowPopupShadow { get; set; } = true;
        public PopupBorderStyles PopupBorderStyle { get; set; }
        public bool ImmediatePopup { get; set; }
        public DefaultBoolean ShowDropDownButton { get; set; }
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
        public event EventHandler Popup;
        public event CancelEventHandler QueryPopUp;
        public event CloseUpEventHandler CloseUp;
        public event ClosedEventHandler Closed;
        public event CancelEventHandler QueryCloseUp;
        internal void RaisePopup(object s) { Popup?.Invoke(s, EventArgs.Empty); }
        internal void RaiseQueryPopUp(object s, CancelEventArgs e) { QueryPopUp?.Invoke(s, e); }
        internal void RaiseCloseUp(object s, CloseUpEventArgs e) { CloseUp?.Invoke(s, e); }
        internal void RaiseClosed(object s, ClosedEventArgs e) { Closed?.Invoke(s, e); }
        internal void RaiseQueryCloseUp(object s, CancelEventArgs e) { QueryCloseUp?.Invoke(s, e); }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox() { Items.CollectionChanged += (s, e) => OnPropertiesChanged(); }
        public override string EditorTypeName { get { return "ComboBoxEdit"; } }
        public virtual ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public int DropDownRows { get; set; } = 7;
        public int DropDownItemHeight { get; set; }
        public bool Sorted { get; set; }
        public bool AutoComplete { get; set; } = true;
        public bool CaseSensitiveSearch { get; set; }
        public bool HighlightedItemStyle { get; set; }
        public bool UseCtrlScroll { get; set; }
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        internal void RaiseSelectedIndexChanged(object s) { SelectedIndexChanged?.Invoke(s, EventArgs.Empty); }
        internal void RaiseSelectedValueChanged(object s) { SelectedValueChanged?.Invoke(s, EventArgs.Empty); }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var c = item as RepositoryItemComboBox; if (c == null) return;
            Items.Assign(c.Items); DropDownRows = c.DropDownRows; Sorted = c.Sorted;
        }
    }
    public class RepositoryItemMRUEdit : RepositoryItemComboBox
    {
        public override string EditorTypeName { get { return "MRUEdit"; } }
        public int MaxItemCount { get; set; } = 10;
        public bool AllowRemoveMRUItems { get; set; } = true;
    }
    public class RepositoryItemFontEdit : RepositoryItemComboBox
    {
        public RepositoryItemFontEdit() { foreach (var f in FontFamily.Families) Items.Add(f.Name); }
        public override string EditorTypeName { get { return "FontEdit"; } }
    }

    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        object dataSource;
        public override string EditorTypeName { get { return "LookUpEditBase"; } }
        public virtual object DataSource { get { return dataSource; } set { dataSource = value; OnPropertiesChanged(); } }
        public string DisplayMember { get; set; } = string.Empty;
        public string ValueMember { get; set; } = string.Empty;
        /// <summary>The member a row is shown (and typed) by: DisplayMember, else ValueMember.</summary>
        internal string ShownMember { get { return string.IsNullOrEmpty(DisplayMember) ? ValueMember : DisplayMember; } }
        public BestFitMode BestFitMode { get; set; }
        public SearchMode SearchMode { get; set; }
        public bool ThrowExceptionOnInvalidLookUpEditValueType { get; set; }
        public int PopupWidth { get; set; }
        public bool ShowFooter { get; set; } = true;
        public bool ServerMode { get; set; }
        public event ProcessNewValueEventHandler ProcessNewValue;
        internal void RaiseProcessNewValue(object s, ProcessNewValueEventArgs e) { ProcessNewValue?.Invoke(s, e); }

        /// <summary>The rows of the data source (an IList, IListSource or any IEnumerable) as a list.</summary>
        public IList GetRows()
        {
            object ds = dataSource;
            var ls = ds as IListSource; if (ls != null) ds = ls.GetList();
            if (!(ds is IList) && ds is IEnumerable) { var rows = new ArrayList(); foreach (var row in (IEnumerable)ds) rows.Add(row); return rows; }   // any enumerable (a LINQ query ...) lists its rows
            return ds as IList ?? new object[0];
        }
        internal static object GetMemberValue(object row, string member)
        {
            if (row == null) return null;
            if (string.IsNullOrEmpty(member)) return row;
            var drv = row as System.Data.DataRowView; if (drv != null) return drv.Row.Table.Columns.Contains(member) ? drv[member] : null;
            var dr = row as System.Data.DataRow; if (dr != null) return dr.Table.Columns.Contains(member) ? dr[member] : null;
            var pd = TypeDescriptor.GetProperties(row).Find(member, true);
            return pd != null ? pd.GetValue(row) : null;
        }
        static bool SameValue(object a, object b)
        {
            if (Equals(a, b)) return true;
            if (a == null || b == null || a is DBNull || b is DBNull) return false;
            try { return Equals(a, System.Convert.ChangeType(b, a.GetType())); } catch { return false; }
        }
        public object GetDataSourceRowByKeyValue(object keyValue)
        {
            foreach (var row in GetRows()) if (SameValue(GetMemberValue(row, ValueMember), keyValue)) return row;
            return null;
        }
        public object GetDataSourceRowByDisplayValue(object displayValue)
        {
            foreach (var row in GetRows()) if (SameValue(GetMemberValue(row, ShownMember), displayValue)) return row;
            return null;
        }
        public object GetDisplayValueByKeyValue(object keyValue)
        {
            var row = GetDataSourceRowByKeyValue(keyValue);
            return row == null ? null : GetMemberValue(row, ShownMember);
        }
        public object GetKeyValueByDisplayValue(object displayValue)
        {
            var row = GetDataSourceRowByDisplayValue(displayValue);
            return row == null ? null : GetMemberValue(row, ValueMember);
        }
        public object GetDataSourceValue(string fieldName, int rowIndex)
        {
            var rows = GetRows();
            return rowIndex >= 0 && rowIndex < rows.Count ? GetMemberValue(rows[rowIndex], fieldName) : null;
        }
        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            if (editValue == null || editValue is DBNull) return base.GetDisplayText(format, editValue);
            var row = GetDataSourceRowByKeyValue(editValue);   // a key that no row holds (none before a data source) shows as empty
            object shown = row != null ? GetMemberValue(row, ShownMember) : null;
            return base.GetDisplayText(format, row != null ? shown : null);
        }
        public void ForceInitialize() { }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var l = item as RepositoryItemLookUpEditBase; if (l == null) return;
            dataSource = l.dataSource; DisplayMember = l.DisplayMember; ValueMember = l.ValueMember; ProcessNewValue += l.ProcessNewValue;
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public override string EditorTypeName { get { return "LookUpEdit"; } }
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public bool ShowHeader { get; set; } = true;
        public bool ShowLines { get; set; } = true;
        public int DropDownRows { get; set; } = 7;
        public int DropDownItemHeight { get; set; }
        public int AutoSearchColumnIndex { get; set; }
        public bool HighlightedItemStyle { get; set; }
        public bool CaseSensitiveSearch { get; set; }
        public AppearanceObject AppearanceDropDownHeader { get; } = new AppearanceObject();
        public event EventHandler ListChanged;
        /// <summary>One column for each public property of the rows.</summary>
        public void PopulateColumns()
        {
            Columns.Clear();
            var rows = GetRows();
            PropertyDescriptorCollection props = null;
            var typed = rows as ITypedList;
            if (typed != null) props = typed.GetItemProperties(null);
            else if (rows.Count > 0) props = TypeDescriptor.GetProperties(rows[0]);
            if (props == null) return;
            foreach (PropertyDescriptor pd in props) Columns.Add(new LookUpColumnInfo(pd.Name, pd.DisplayName));
        }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var l = item as RepositoryItemLookUpEdit; if (l == null) return;
            Columns.Clear(); foreach (LookUpColumnInfo c in l.Columns) Columns.Add(c);
            ShowHeader = l.ShowHeader; DropDownRows = l.DropDownRows;
        }
    }

    /// <summary>Lookup over a grid view; the grid members (View, CreateGrid ...) come with the grid part of the stand-in.</summary>
    public partial class RepositoryItemGridLookUpEditBase : RepositoryItemLookUpEditBase
    {
        public override string EditorTypeName { get { return "GridLookUpEditBase"; } }
        public bool AutoComplete { get; set; }
    }
    public partial class RepositoryItemGridLookUpEdit : RepositoryItemGridLookUpEditBase
    {
        public override string EditorTypeName { get { return "GridLookUpEdit"; } }
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName { get { return "DateEdit"; } }
        public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
        public DateTime NullDate { get; set; } = DateTime.MinValue;
        public DateTime MinValue { get; set; } = DateTime.MinValue;
        public DateTime MaxValue { get; set; } = DateTime.MinValue;
        public DefaultBoolean VistaDisplayMode { get; set; }
        public DefaultBoolean VistaEditTime { get; set; }
        public DefaultBoolean CalendarTimeEditing { get; set; }
        public object CalendarView { get; set; }
        public bool ShowToday { get; set; } = true;
        public bool ShowClear { get; set; } = true;
        public bool ShowWeekNumbers { get; set; }
        public DayOfWeek FirstDayOfWeek { get; set; }
        public object VistaCalendarViewStyle { get; set; }
        public RepositoryItemDateEdit() { DisplayFormat.FormatType = FormatType.DateTime; DisplayFormat.FormatString = "d"; EditFormat.FormatType = FormatType.DateTime; EditFormat.FormatString = "d"; }
        /// <summary>A value equal to NullDate is an empty date: it shows NullText, as null does.</summary>
        public override string GetDisplayText(FormatInfo format, object editValue) { return base.GetDisplayText(format, editValue is DateTime && (DateTime)editValue == NullDate ? null : editValue); }
    }
    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemTimeEdit() { DisplayFormat.FormatType = FormatType.DateTime; DisplayFormat.FormatString = "t"; }
        protected override ButtonPredefines DefaultButtonKind { get { return ButtonPredefines.SpinUp; } }
        public override string EditorTypeName { get { return "TimeEdit"; } }
        public object TimeEditStyle { get; set; }
        public bool ShowClear { get; set; }
    }
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        protected override void AddDefaultButtons() { AddDefaultButton(new EditorButton(ButtonPredefines.SpinUp)); }
        public override string EditorTypeName { get { return "SpinEdit"; } }
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1m;
        public bool IsFloatValue { get; set; } = true;
        public bool AllowMouseWheel { get; set; } = true;
        public object SpinStyle { get; set; }
        /// <summary>The value kept within MinValue..MaxValue (no bound while both are 0) and whole unless IsFloatValue.</summary>
        public decimal CheckValue(decimal value)
        {
            if (!IsFloatValue) value = Math.Round(value);
            if (MinValue != 0m || MaxValue != 0m)
            {
                if (value < MinValue) value = MinValue;
                if (value > MaxValue) value = MaxValue;
            }
            return value;
        }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var s = item as RepositoryItemSpinEdit; if (s == null) return;
            MinValue = s.MinValue; MaxValue = s.MaxValue; Increment = s.Increment; IsFloatValue = s.IsFloatValue;
        }
    }
    public class RepositoryItemCalcEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName { get { return "CalcEdit"; } }
        public int Precision { get; set; } = 6;
    }
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public override string EditorTypeName { get { return "MemoEdit"; } }
        public bool AcceptsReturn { get; set; } = true;
        public bool AcceptsTab { get; set; }
        public bool WordWrap { get; set; } = true;
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public int LinesCount { get; set; }
    }
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = string.Empty;
        public override string EditorTypeName { get { return "CheckEdit"; } }
        public string Caption { get { return caption; } set { caption = value ?? string.Empty; OnPropertiesChanged(); } }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public object ValueGrayed { get; set; }
        public StyleIndeterminate NullStyle { get; set; }
        public bool AllowGrayed { get; set; }
        public CheckStyles CheckStyle { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public HorzAlignment GlyphVAlignment { get; set; }
        public HorzAlignment CaptionAlignment { get; set; }
        public int RadioGroupIndex { get; set; } = -1;
        public bool FullFocusRect { get; set; }
        public Image PictureChecked { get; set; }
        public Image PictureUnchecked { get; set; }
        public Image PictureGrayed { get; set; }
        public object ImageOptions { get; set; }
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;
        internal void RaiseCheckedChanged(object s) { CheckedChanged?.Invoke(s, EventArgs.Empty); }
        internal void RaiseCheckStateChanged(object s) { CheckStateChanged?.Invoke(s, EventArgs.Empty); }
        /// <summary>The check state a value stands for.</summary>
        public virtual CheckState GetStateByValue(object value)
        {
            if (SameValue(value, ValueChecked)) return CheckState.Checked;
            if (SameValue(value, ValueUnchecked)) return CheckState.Unchecked;
            if (value == null || value is DBNull) return NullStyle == StyleIndeterminate.Unchecked ? CheckState.Unchecked : CheckState.Indeterminate;
            return AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked;
        }
        public virtual object GetValueByState(CheckState state)
        {
            return state == CheckState.Checked ? ValueChecked : state == CheckState.Unchecked ? ValueUnchecked : ValueGrayed;
        }
        static bool SameValue(object a, object b)
        {
            if (Equals(a, b)) return true;
            if (a == null || b == null || a is DBNull || b is DBNull) return false;
            try { return Equals(System.Convert.ChangeType(a, b.GetType()), b); } catch { return false; }
        }
        public override string GetDisplayText(FormatInfo format, object editValue) { return GetStateByValue(editValue).ToString(); }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var c = item as RepositoryItemCheckEdit; if (c == null) return;
            caption = c.caption; ValueChecked = c.ValueChecked; ValueUnchecked = c.ValueUnchecked; ValueGrayed = c.ValueGrayed; NullStyle = c.NullStyle; AllowGrayed = c.AllowGrayed;
            CheckedChanged += c.CheckedChanged; CheckStateChanged += c.CheckStateChanged;
        }
    }
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public override string EditorTypeName { get { return "PictureEdit"; } }
        public PictureSizeMode SizeMode { get; set; }
        public ContentAlignment PictureAlignment { get; set; } = ContentAlignment.MiddleCenter;
        public bool ShowMenu { get; set; } = true;
        public bool ShowZoomSubMenu { get; set; }
        public double ZoomPercent { get; set; } = 100;
        public double ZoomAccelerationFactor { get; set; } = 1;
        public bool ShowScrollBars { get; set; }
        public CameraMenuItemVisibility ShowCameraMenuItem { get; set; }
        public bool ShowEditMenuItem { get; set; }
        public int PictureStoreMode { get; set; }
        public override string GetDisplayText(FormatInfo format, object editValue) { return string.Empty; }
    }
    public class RepositoryItemImageEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName { get { return "ImageEdit"; } }
        public PictureSizeMode SizeMode { get; set; }
        public bool ShowMenu { get; set; } = true;
    }
    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName { get { return "PopupContainerEdit"; } }
        public PopupContainerControl PopupControl { get; set; }
        /// <summary>The item itself (the settings are on the item).</summary>
        [Browsable(false)] public RepositoryItemPopupContainerEdit Properties { get { return this; } }
        public event QueryResultValueEventHandler QueryResultValue;
        public event QueryDisplayTextEventHandler QueryDisplayText;
        internal void RaiseQueryResultValue(object s, QueryResultValueEventArgs e) { QueryResultValue?.Invoke(s, e); }
        internal void RaiseQueryDisplayText(object s, QueryDisplayTextEventArgs e) { QueryDisplayText?.Invoke(s, e); }
        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            string text = base.GetDisplayText(format, editValue);
            var e = new QueryDisplayTextEventArgs(editValue, text);
            RaiseQueryDisplayText(OwnerEdit ?? (object)this, e);
            return e.DisplayText;
        }
    }
    public class RepositoryItemProgressBar : RepositoryItem
    {
        public override string EditorTypeName { get { return "ProgressBarControl"; } }
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public int Step { get; set; } = 10;
        public bool ShowTitle { get; set; }
        public bool PercentView { get; set; } = true;
        public ProgressViewStyle ProgressViewStyle { get; set; }
        public ProgressKind ProgressKind { get; set; }
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public bool FlowAnimationEnabled { get; set; }
        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            if (!ShowTitle) return string.Empty;
            if (!PercentView) return base.GetDisplayText(format, editValue);
            double v; try { v = System.Convert.ToDouble(editValue); } catch { return string.Empty; }
            int range = Maximum - Minimum;
            return range <= 0 ? string.Empty : ((int)Math.Round((v - Minimum) * 100.0 / range)) + "%";
        }
    }
    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        public override string EditorTypeName { get { return "MarqueeProgressBarControl"; } }
        public DevExpress.Utils.Drawing.ProgressAnimationMode ProgressAnimationMode { get; set; }
        public int MarqueeAnimationSpeed { get; set; } = 100;
        public bool ShowTitle { get; set; }
        public bool Stopped { get; set; }
        public ProgressViewStyle ProgressViewStyle { get; set; }
    }
    public class RepositoryItemTrackBar : RepositoryItem
    {
        public override string EditorTypeName { get { return "TrackBarControl"; } }
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 10;
        public int SmallChange { get; set; } = 1;
        public int LargeChange { get; set; } = 5;
        public int TickFrequency { get; set; } = 1;
        public TickStyle TickStyle { get; set; } = TickStyle.BottomRight;
        public Orientation Orientation { get; set; }
        public bool ShowValueToolTip { get; set; }
        public bool ShowLabels { get; set; }
        public AppearanceObject AppearanceTickmarkText { get; } = new AppearanceObject();
        public List<object> Labels { get; } = new List<object>();
    }
    public class RepositoryItemZoomTrackBar : RepositoryItemTrackBar
    {
        public override string EditorTypeName { get { return "ZoomTrackBarControl"; } }
        public int Middle { get; set; } = 5;
        public bool ScrollThumbStyle { get; set; }
    }
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup() { Items.CollectionChanged += (s, e) => OnPropertiesChanged(); }
        public override string EditorTypeName { get { return "RadioGroup"; } }
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public int Columns { get; set; }
        public bool EnableFocusRect { get; set; }
        public DefaultBoolean ItemsLayout { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public event EventHandler SelectedIndexChanged;
        internal void RaiseSelectedIndexChanged(object s) { SelectedIndexChanged?.Invoke(s, EventArgs.Empty); }
        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            int i = Items.GetItemIndexByValue(editValue);
            return i >= 0 ? Items[i].Description : base.GetDisplayText(format, editValue);
        }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var r = item as RepositoryItemRadioGroup; if (r == null) return;
            Items.Clear(); foreach (RadioGroupItem i in r.Items) Items.Add(i); Columns = r.Columns;
        }
    }
    public class RepositoryItemTokenEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName { get { return "TokenEdit"; } }
        public TokenEditTokenCollection Tokens { get; } = new TokenEditTokenCollection();
        public bool ShowTokenGlyph { get; set; }
        public DefaultBoolean DeleteTokenOnGlyphClick { get; set; }
        public DefaultBoolean ClearCheckStatesOnLostFocus { get; set; }
        public TokenEditMode EditMode { get; set; }
        public TokenEditCheckMode CheckMode { get; set; }
        public new bool ShowDropDown { get; set; } = true;
        public List<string> Separators { get; } = new List<string>();
        public int MaxExpandLines { get; set; }
        public PopupPanelOptions PopupPanelOptions { get; } = new PopupPanelOptions();
        public event TokenEditTokenClickEventHandler TokenClick;
        public event TokenEditCustomDrawTokenBackgroundEventHandler CustomDrawTokenBackground;
        internal void RaiseTokenClick(object s, TokenEditTokenClickEventArgs e) { TokenClick?.Invoke(s, e); }
        internal void RaiseCustomDrawTokenBackground(object s, TokenEditCustomDrawTokenBackgroundEventArgs e) { CustomDrawTokenBackground?.Invoke(s, e); }
    }

    public class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItem this[int index] { get { return (RepositoryItem)List[index]; } }
        public int Add(RepositoryItem item) { return List.Add(item); }
        public void AddRange(RepositoryItem[] items) { foreach (var i in items) List.Add(i); }
        public void Remove(RepositoryItem item) { List.Remove(item); }
        public bool Contains(RepositoryItem item) { return List.Contains(item); }
        public RepositoryItem Add(string editorTypeName)
        {
            var info = EditorRegistrationInfo.Default.Editors[editorTypeName];
            var item = info != null ? (RepositoryItem)Activator.CreateInstance(info.PropertiesType) : new RepositoryItemTextEdit();
            List.Add(item);
            return item;
        }
    }
    /// <summary>Repository items shared by several controls.</summary>
    public class PersistentRepository : Component, ISupportInitialize
    {
        public PersistentRepository() { }
        public PersistentRepository(IContainer container) { if (container != null) container.Add(this); }
        public RepositoryItemCollection Items { get; } = new RepositoryItemCollection();
        public void BeginInit() { }
        public void EndInit() { }
    }
    [AttributeUsage(AttributeTargets.Class)]
    public class UserRepositoryItemAttribute : Attribute
    {
        public UserRepositoryItemAttribute(string registerMethodName) { RegisterMethodName = registerMethodName; }
        public string RegisterMethodName { get; private set; }
    }
}


namespace DevExpress.XtraEditors.Registrator
{
    using DevExpress.XtraEditors.Repository;

    /// <summary>What makes an editor by name: its control type and its repository item type.</summary>
    public class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, object painter, bool designTimeVisible)
            : this(name, editorType, propertiesType, viewInfoType, painter, designTimeVisible, null) { }
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, object painter, bool designTimeVisible, Image image)
        { Name = name; EditorType = editorType; PropertiesType = propertiesType; ViewInfoType = viewInfoType; Painter = painter; DesignTimeVisible = designTimeVisible; Image = image; }
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, object painter, bool designTimeVisible, Image image, Type accessibleType)
            : this(name, editorType, propertiesType, viewInfoType, painter, designTimeVisible, image) { }
        public string Name { get; private set; }
        public Type EditorType { get; private set; }
        public Type PropertiesType { get; private set; }
        public Type ViewInfoType { get; private set; }
        public object Painter { get; private set; }
        public bool DesignTimeVisible { get; private set; }
        public Image Image { get; private set; }
        public RepositoryItem CreateRepositoryItem() { return (RepositoryItem)Activator.CreateInstance(PropertiesType); }
    }
    public class EditorClassInfoCollection : CollectionBase
    {
        public EditorClassInfo this[int index] { get { return (EditorClassInfo)List[index]; } }
        public EditorClassInfo this[string name] { get { if (string.IsNullOrEmpty(name)) return null; foreach (EditorClassInfo i in List) if (i.Name == name) return i; return null; } }
        public int Add(EditorClassInfo info)
        {
            // A name registered again replaces the earlier registration.
            var old = this[info.Name]; if (old != null) List.Remove(old);
            return List.Add(info);
        }
        public bool Contains(string name) { return this[name] != null; }
    }
    public class EditorRegistrationInfo
    {
        static readonly EditorRegistrationInfo defaultInfo = new EditorRegistrationInfo();
        public static EditorRegistrationInfo Default { get { return defaultInfo; } }
        public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();
        EditorRegistrationInfo()
        {
            Editors.Add(new EditorClassInfo("TextEdit", typeof(TextEdit), typeof(RepositoryItemTextEdit), null, null, true));
            Editors.Add(new EditorClassInfo("ButtonEdit", typeof(ButtonEdit), typeof(RepositoryItemButtonEdit), null, null, true));
            Editors.Add(new EditorClassInfo("ComboBoxEdit", typeof(ComboBoxEdit), typeof(RepositoryItemComboBox), null, null, true));
            Editors.Add(new EditorClassInfo("MRUEdit", typeof(MRUEdit), typeof(RepositoryItemMRUEdit), null, null, true));
            Editors.Add(new EditorClassInfo("LookUpEdit", typeof(LookUpEdit), typeof(RepositoryItemLookUpEdit), null, null, true));
            Editors.Add(new EditorClassInfo("GridLookUpEdit", typeof(GridLookUpEdit), typeof(RepositoryItemGridLookUpEdit), null, null, true));
            Editors.Add(new EditorClassInfo("DateEdit", typeof(DateEdit), typeof(RepositoryItemDateEdit), null, null, true));
            Editors.Add(new EditorClassInfo("TimeEdit", typeof(TimeEdit), typeof(RepositoryItemTimeEdit), null, null, true));
            Editors.Add(new EditorClassInfo("SpinEdit", typeof(SpinEdit), typeof(RepositoryItemSpinEdit), null, null, true));
            Editors.Add(new EditorClassInfo("CalcEdit", typeof(CalcEdit), typeof(RepositoryItemCalcEdit), null, null, true));
            Editors.Add(new EditorClassInfo("MemoEdit", typeof(MemoEdit), typeof(RepositoryItemMemoEdit), null, null, true));
            Editors.Add(new EditorClassInfo("CheckEdit", typeof(CheckEdit), typeof(RepositoryItemCheckEdit), null, null, true));
            Editors.Add(new EditorClassInfo("PictureEdit", typeof(PictureEdit), typeof(RepositoryItemPictureEdit), null, null, true));
            Editors.Add(new EditorClassInfo("ImageEdit", typeof(ImageEdit), typeof(RepositoryItemImageEdit), null, null, true));
            Editors.Add(new EditorClassInfo("PopupContainerEdit", typeof(PopupContainerEdit), typeof(RepositoryItemPopupContainerEdit), null, null, true));
            Editors.Add(new EditorClassInfo("ProgressBarControl", typeof(ProgressBarControl), typeof(RepositoryItemProgressBar), null, null, true));
            Editors.Add(new EditorClassInfo("MarqueeProgressBarControl", typeof(MarqueeProgressBarControl), typeof(RepositoryItemMarqueeProgressBar), null, null, true));
            Editors.Add(new EditorClassInfo("TrackBarControl", typeof(TrackBarControl), typeof(RepositoryItemTrackBar), null, null, true));
            Editors.Add(new EditorClassInfo("RadioGroup", typeof(RadioGroup), typeof(RepositoryItemRadioGroup), null, null, true));
            Editors.Add(new EditorClassInfo("TokenEdit", typeof(TokenEdit), typeof(RepositoryItemTokenEdit), null, null, true));
        }
    }
}
