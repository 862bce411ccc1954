// Stand-in for the DevExpress WinForms controls (not served by any registry): DevExpress.XtraEditors.Controls,
// .Mask and .DXErrorProvider. Editor buttons, list items, lookup columns, the editors' event arguments, masks
// and the error provider (which shows its errors through a WinForms ErrorProvider).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum TokenEditCheckMode { Default, Single, Multiple }
    public enum TokenEditMode { Default, Manual, TokenList }
    public class TokenEditToken
    {
        public TokenEditToken() { }
        public TokenEditToken(object value) { Value = value; Description = value == null ? string.Empty : value.ToString(); }
        public TokenEditToken(string description, object value) { Description = description; Value = value; }
        public string Description { get; set; }
        public object Value { get; set; }
        public override string ToString() { return Description; }
    }
    public class TokenEditTokenCollection : List<TokenEditToken>
    {
        public void AddRange(TokenEditToken[] tokens) { base.AddRange(tokens); }
    }
    public class TokenEditTokenClickEventArgs : EventArgs
    {
        public TokenEditTokenClickEventArgs(TokenEditToken token) { Token = token; }
        public TokenEditToken Token { get; private set; }
        public string Description { get { return Token == null ? null : Token.Description; } }
        public object Value { get { return Token == null ? null : Token.Value; } }
    }
    public delegate void TokenEditTokenClickEventHandler(object sender, TokenEditTokenClickEventArgs e);
    public class TokenEditCustomDrawTokenBackgroundEventArgs : EventArgs
    {
        public Graphics Graphics { get; set; }
        public Rectangle Bounds { get; set; }
        public object Value { get; set; }
        public string Description { get; set; }
        public bool Handled { get; set; }
        public object Cache { get; set; }
        public object Info { get; set; }
        public object State { get; set; }
    }
    public delegate void TokenEditCustomDrawTokenBackgroundEventHandler(object sender, TokenEditCustomDrawTokenBackgroundEventArgs e);
    public enum ImageLocation { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Default = -1, Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, Plus, Minus, Delete, Redo, Undo, OK, SpinUp, SpinDown, SpinLeft, SpinRight, Zoom, Search, Clear, Separator, DropDown }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum ShowDropDown { SingleClick, DoubleClick, Never }
    public enum StyleIndeterminate { Inactive, Grayed, Unchecked, InactiveChecked }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum EditValueChangedFiringMode { Default, Buffered }
    public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }
    public enum SearchMode { OnlyInPopup, AutoComplete, AutoFilter, AutoSearch }
    public enum BestFitMode { None, BestFit, BestFitResizePopup }
    public enum CheckStyles { Standard, Style1, Style2, Style3, Style4, Style5, Style6, Style7, Style8, Style9, Style10, Style11, Style12, Style13, Style14, Style15, Style16, UserDefined, Radio }
    public enum ProgressViewStyle { Solid, Broken }
    public enum ProgressKind { Horizontal, Vertical }
    public enum CameraMenuItemVisibility { Auto, Always, Never }
    public enum PopupCloseMode { Normal, Cancel, Immediate, ButtonClick, CloseUpKey }
    public enum PopupBorderStyles { Default, NoBorder, Simple, Flat, Style3D }

    /// <summary>A button beside an editor's text box.</summary>
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption) : this(kind) { Caption = caption; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image)
            : this(kind, caption) { Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft; ImageLocation = imageLocation; Image = image; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance)
            : this(kind, caption, width, enabled, visible, isLeft, imageLocation, image) { Shortcut = shortcut; if (appearance != null) Appearance.Assign(appearance); }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
            : this(kind, caption, width, enabled, visible, isLeft, imageLocation, image, shortcut, appearance) { ToolTip = toolTip; Tag = tag; SuperTip = superTip; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, AppearanceObject appearanceHovered, AppearanceObject appearancePressed, AppearanceObject appearanceDisabled, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
            : this(kind, caption, width, enabled, visible, isLeft, imageLocation, image, shortcut, appearance, toolTip, tag, superTip, enableImageTransparency) { }
        bool enabled = true, visible = true; string caption = string.Empty;
        public ButtonPredefines Kind { get; set; }
        public string Caption { get { return caption; } set { caption = value ?? string.Empty; Changed(); } }
        public int Width { get; set; } = -1;
        public bool Enabled { get { return enabled; } set { enabled = value; Changed(); } }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public bool IsLeft { get; set; }
        public bool IsDefaultButton { get; set; }
        public ImageLocation ImageLocation { get; set; }
        public Image Image { get; set; }
        public KeyShortcut Shortcut { get; set; } = KeyShortcut.Empty;
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public object ImageOptions { get; set; }
        public int Index { get { return Collection != null ? Collection.IndexOf(this) : -1; } }
        internal EditorButtonCollection Collection { get; set; }
        void Changed() { if (Collection != null) Collection.RaiseChanged(); }
        /// <summary>The text that stands for the button's glyph on a plain WinForms button.</summary>
        internal string DisplayCaption
        {
            get
            {
                if (Kind == ButtonPredefines.Glyph) return Caption;   // a predefined button shows its glyph, not its caption
                switch (Kind)
                {
                    case ButtonPredefines.Combo: case ButtonPredefines.DropDown: case ButtonPredefines.Down: case ButtonPredefines.SpinDown: return "v";
                    case ButtonPredefines.Up: case ButtonPredefines.SpinUp: return "^";
                    case ButtonPredefines.Left: case ButtonPredefines.SpinLeft: return "<";
                    case ButtonPredefines.Right: case ButtonPredefines.SpinRight: return ">";
                    case ButtonPredefines.Ellipsis: return "...";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    case ButtonPredefines.Delete: case ButtonPredefines.Close: case ButtonPredefines.Clear: return "x";
                    case ButtonPredefines.OK: return "OK";
                    case ButtonPredefines.Redo: return ">>";
                    case ButtonPredefines.Undo: return "<<";
                    case ButtonPredefines.Search: case ButtonPredefines.Zoom: return "?";
                    default: return string.Empty;
                }
            }
        }
    }

    public class EditorButtonCollection : CollectionBase
    {
        public event EventHandler CollectionChanged;
        internal void RaiseChanged() { CollectionChanged?.Invoke(this, EventArgs.Empty); }
        public EditorButton this[int index] { get { return (EditorButton)List[index]; } }
        public int Add(EditorButton button) { button.Collection = this; int i = List.Add(button); return i; }
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
        public void Insert(int index, EditorButton button) { button.Collection = this; List.Insert(index, button); }
        public void Remove(EditorButton button) { List.Remove(button); }
        public bool Contains(EditorButton button) { return List.Contains(button); }
        public int IndexOf(EditorButton button) { return List.IndexOf(button); }
        public int VisibleCount { get { int n = 0; foreach (EditorButton b in List) if (b.Visible) n++; return n; } }
        public void Assign(EditorButtonCollection source) { Clear(); if (source != null) foreach (EditorButton b in source) Add(b); }
        protected override void OnClearComplete() { RaiseChanged(); }
        protected override void OnInsertComplete(int index, object value) { RaiseChanged(); }
        protected override void OnRemoveComplete(int index, object value) { RaiseChanged(); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; private set; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public ChangingEventArgs(object oldValue, object newValue, bool cancel) : base(cancel) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; private set; }
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText) { Value = value; DisplayText = displayText; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
    }
    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    public class ProcessNewValueEventArgs : EventArgs
    {
        public ProcessNewValueEventArgs(object displayValue) { DisplayValue = displayValue; }
        public object DisplayValue { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void ProcessNewValueEventHandler(object sender, ProcessNewValueEventArgs e);

    public class CloseUpEventArgs : EventArgs
    {
        public CloseUpEventArgs(object value) : this(value, true) { }
        public CloseUpEventArgs(object value, bool acceptValue) : this(value, acceptValue, PopupCloseMode.Normal) { }
        public CloseUpEventArgs(object value, bool acceptValue, PopupCloseMode closeMode) { Value = value; AcceptValue = acceptValue; CloseMode = closeMode; }
        public object Value { get; set; }
        public bool AcceptValue { get; set; }
        public PopupCloseMode CloseMode { get; private set; }
    }
    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);
    public class ClosedEventArgs : EventArgs
    {
        public ClosedEventArgs(PopupCloseMode closeMode) { CloseMode = closeMode; }
        public PopupCloseMode CloseMode { get; private set; }
    }
    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

    public class QueryResultValueEventArgs : EventArgs
    {
        public object Value { get; set; }
    }
    public delegate void QueryResultValueEventHandler(object sender, QueryResultValueEventArgs e);
    public class QueryDisplayTextEventArgs : EventArgs
    {
        public QueryDisplayTextEventArgs(object editValue, string displayText) { EditValue = editValue; DisplayText = displayText; }
        public object EditValue { get; private set; }
        public string DisplayText { get; set; }
    }
    public delegate void QueryDisplayTextEventHandler(object sender, QueryDisplayTextEventArgs e);

    /// <summary>An item of a ComboBoxEdit.</summary>
    public class ComboBoxItem
    {
        public ComboBoxItem() { }
        public ComboBoxItem(object value) { Value = value; }
        public object Value { get; set; }
        public override string ToString() { return Value == null ? string.Empty : Value.ToString(); }
    }
    public class ComboBoxItemCollection : CollectionBase
    {
        public event EventHandler CollectionChanged;
        public object this[int index] { get { return Unwrap(List[index]); } set { List[index] = value; } }
        static object Unwrap(object o) { return o; }
        public int Add(object item) { return List.Add(item); }
        public void AddRange(object[] items) { foreach (var i in items) List.Add(i); }
        public void AddRange(ICollection items) { foreach (var i in items) List.Add(i); }
        public void Insert(int index, object item) { List.Insert(index, item); }
        public void Remove(object item) { List.Remove(item); }
        public bool Contains(object item) { return IndexOf(item) >= 0; }
        public int IndexOf(object item)
        {
            for (int i = 0; i < List.Count; i++) if (Equals(List[i], item) || (List[i] is ComboBoxItem && Equals(((ComboBoxItem)List[i]).Value, item))) return i;
            return -1;
        }
        public void BeginUpdate() { }
        public void EndUpdate() { CollectionChanged?.Invoke(this, EventArgs.Empty); }
        public void Assign(ComboBoxItemCollection source) { Clear(); if (source != null) foreach (var o in source) List.Add(o); }
        protected override void OnClearComplete() { CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnInsertComplete(int index, object value) { CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnRemoveComplete(int index, object value) { CollectionChanged?.Invoke(this, EventArgs.Empty); }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public RadioGroupItem(object value, string description, bool enabled) : this(value, description) { Enabled = enabled; }
        public RadioGroupItem(object value, string description, bool enabled, object tag) : this(value, description, enabled) { Tag = tag; }
        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public override string ToString() { return Description; }
    }
    public class RadioGroupItemCollection : CollectionBase, IEnumerable<RadioGroupItem>
    {
        public event EventHandler CollectionChanged;
        IEnumerator<RadioGroupItem> IEnumerable<RadioGroupItem>.GetEnumerator() { foreach (RadioGroupItem i in List) yield return i; }
        public RadioGroupItem this[int index] { get { return (RadioGroupItem)List[index]; } }
        public int Add(RadioGroupItem item) { return List.Add(item); }
        public void AddRange(RadioGroupItem[] items) { foreach (var i in items) List.Add(i); }
        public void Insert(int index, RadioGroupItem item) { List.Insert(index, item); }
        public void Remove(RadioGroupItem item) { List.Remove(item); }
        public int IndexOf(RadioGroupItem item) { return List.IndexOf(item); }
        public int GetItemIndexByValue(object value) { for (int i = 0; i < List.Count; i++) if (Equals(this[i].Value, value) || (value != null && this[i].Value != null && this[i].Value.Equals(ConvertHelper.ChangeTypeSafe(value, this[i].Value.GetType())))) return i; return -1; }
        public void BeginUpdate() { }
        public void EndUpdate() { CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnClearComplete() { CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnInsertComplete(int index, object value) { CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnRemoveComplete(int index, object value) { CollectionChanged?.Invoke(this, EventArgs.Empty); }
    }
    internal static class ConvertHelper
    {
        public static object ChangeTypeSafe(object value, Type type)
        {
            try { return type.IsEnum ? Enum.ToObject(type, value) : System.Convert.ChangeType(value, type); } catch { return value; }
        }
    }

    /// <summary>A column of a LookUpEdit's drop-down list.</summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName) { FieldName = fieldName; Caption = fieldName; }
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public LookUpColumnInfo(string fieldName, int width) : this(fieldName) { Width = width; }
        public LookUpColumnInfo(string fieldName, int width, string caption) : this(fieldName, caption) { Width = width; }
        public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption) { Width = width; }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, DevExpress.Utils.HorzAlignment alignment)
            : this(fieldName, caption, width) { FormatType = formatType; FormatString = formatString; Visible = visible; Alignment = alignment; }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, DevExpress.Utils.HorzAlignment alignment, DevExpress.Data.ColumnSortOrder sortOrder)
            : this(fieldName, caption, width, formatType, formatString, visible, alignment) { SortOrder = sortOrder; }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, DevExpress.Utils.HorzAlignment alignment, DevExpress.Data.ColumnSortOrder sortOrder, DefaultBoolean allowSort)
            : this(fieldName, caption, width, formatType, formatString, visible, alignment, sortOrder) { AllowSort = allowSort; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = 20;
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public bool Visible { get; set; } = true;
        public DevExpress.Utils.HorzAlignment Alignment { get; set; }
        public DevExpress.Data.ColumnSortOrder SortOrder { get; set; }
        public DefaultBoolean AllowSort { get; set; }
        public FormatInfo FormatInfo { get { return new FormatInfo { FormatType = FormatType, FormatString = FormatString ?? string.Empty }; } }
    }
    public class LookUpColumnInfoCollection : CollectionBase
    {
        public LookUpColumnInfo this[int index] { get { return (LookUpColumnInfo)List[index]; } }
        public LookUpColumnInfo this[string fieldName] { get { foreach (LookUpColumnInfo c in List) if (c.FieldName == fieldName) return c; return null; } }
        public int Add(LookUpColumnInfo column) { return List.Add(column); }
        public void AddRange(LookUpColumnInfo[] columns) { foreach (var c in columns) List.Add(c); }
        public void Remove(LookUpColumnInfo column) { List.Remove(column); }
        public int VisibleCount { get { int n = 0; foreach (LookUpColumnInfo c in List) if (c.Visible) n++; return n; } }
    }

    public class CheckedListBoxItem
    {
        public CheckedListBoxItem() { }
        public CheckedListBoxItem(object value) { Value = value; }
        public CheckedListBoxItem(object value, bool isChecked) : this(value) { CheckState = isChecked ? CheckState.Checked : CheckState.Unchecked; }
        public CheckedListBoxItem(object value, string description) : this(value) { Description = description; }
        public CheckedListBoxItem(object value, string description, CheckState checkState) : this(value, description) { CheckState = checkState; }
        public CheckedListBoxItem(object value, string description, CheckState checkState, bool enabled) : this(value, description, checkState) { Enabled = enabled; }
        public CheckedListBoxItem(object value, CheckState checkState) : this(value) { CheckState = checkState; }
        public CheckedListBoxItem(object value, CheckState checkState, bool enabled) : this(value, checkState) { Enabled = enabled; }
        public object Value { get; set; }
        public string Description { get; set; }
        public CheckState CheckState { get; set; }
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
        public override string ToString() { return Description ?? (Value == null ? string.Empty : Value.ToString()); }
    }

    public class ItemCheckEventArgs : EventArgs
    {
        public ItemCheckEventArgs(int index, CheckState state) { Index = index; State = state; }
        public int Index { get; private set; }
        public CheckState State { get; private set; }
    }
    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);
    public class ItemCheckingEventArgs : CancelEventArgs
    {
        public ItemCheckingEventArgs(int index, CheckState newValue, CheckState oldValue) { Index = index; NewValue = newValue; OldValue = oldValue; }
        public int Index { get; private set; }
        public CheckState NewValue { get; set; }
        public CheckState OldValue { get; private set; }
    }
    public delegate void ItemCheckingEventHandler(object sender, ItemCheckingEventArgs e);

    public class TextBoxMaskBox : TextBox
    {
        /// <summary>The editor that hosts this box.</summary>
        public DevExpress.XtraEditors.TextEdit OwnerEdit { get { return Parent as DevExpress.XtraEditors.TextEdit; } }
        public int MaskBoxSelectionStart { get { return SelectionStart; } set { SelectionStart = value; } }
        public int MaskBoxSelectionLength { get { return SelectionLength; } set { SelectionLength = value; } }
        public string MaskBoxText { get { return Text; } set { Text = value; } }
        public object EditValue { get; set; }
        public void MaskBoxSelectAll() { SelectAll(); }
    }
    public class MaskBox : TextBoxMaskBox { }

    public class PopupPanelOptions
    {
        public bool ShowPopupPanel { get; set; }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom, TimeSpan, DateOnly, TimeOnly }
    public enum AutoCompleteType { Default, None, Strong, Optimistic }
    /// <summary>The mask settings of a text editor; WinForms text boxes take them as plain settings.</summary>
    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = string.Empty;
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool SaveLiteral { get; set; } = true;
        public bool IgnoreMaskBlank { get; set; } = true;
        public bool ShowPlaceHolders { get; set; } = true;
        public char PlaceHolder { get; set; } = '_';
        public bool BeepOnError { get; set; }
        public AutoCompleteType AutoComplete { get; set; }
        public System.Globalization.CultureInfo Culture { get; set; }
        public void Assign(MaskProperties m) { if (m == null) return; MaskType = m.MaskType; EditMask = m.EditMask; UseMaskAsDisplayFormat = m.UseMaskAsDisplayFormat; SaveLiteral = m.SaveLiteral; IgnoreMaskBlank = m.IgnoreMaskBlank; ShowPlaceHolders = m.ShowPlaceHolders; PlaceHolder = m.PlaceHolder; BeepOnError = m.BeepOnError; AutoComplete = m.AutoComplete; Culture = m.Culture; }
        /// <summary>True when the text fits the regular-expression mask (other masks accept any text).</summary>
        public bool IsMatch(string text)
        {
            if ((MaskType == MaskType.RegEx || MaskType == MaskType.Regular) && !string.IsNullOrEmpty(EditMask))
                return System.Text.RegularExpressions.Regex.IsMatch(text ?? string.Empty, "^(?:" + EditMask + ")$");
            return true;
        }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }

    public class ErrorInfo
    {
        public ErrorInfo() { }
        public ErrorInfo(string errorText, ErrorType errorType) { ErrorText = errorText; ErrorType = errorType; }
        public string ErrorText { get; set; } = string.Empty;
        public ErrorType ErrorType { get; set; }
    }
    public interface IDXDataErrorInfo
    {
        void GetPropertyError(string propertyName, ErrorInfo info);
        void GetError(ErrorInfo info);
    }

    /// <summary>Shows the errors of the bound data (IDXDataErrorInfo / IDataErrorInfo) or of SetError beside the controls.</summary>
    public class DXErrorProvider : Component, ISupportInitialize
    {
        readonly ErrorProvider provider = new ErrorProvider();
        readonly Dictionary<Control, ErrorInfo> errors = new Dictionary<Control, ErrorInfo>();
        public DXErrorProvider() { provider.BlinkStyle = ErrorBlinkStyle.NeverBlink; }
        public DXErrorProvider(IContainer container) : this() { if (container != null) container.Add(this); }
        public DXErrorProvider(ContainerControl parentControl) : this() { ContainerControl = parentControl; }
        public ContainerControl ContainerControl { get { return provider.ContainerControl; } set { provider.ContainerControl = value; } }
        public object DataSource { get { return provider.DataSource; } set { try { provider.DataSource = value; } catch (ArgumentException) { } } }
        public string DataMember { get { return provider.DataMember; } set { try { provider.DataMember = value; } catch (ArgumentException) { } } }
        public bool HasErrors { get { foreach (var e in errors.Values) if (e.ErrorType >= ErrorType.Default && !string.IsNullOrEmpty(e.ErrorText)) return true; return false; } }
        public bool HasErrorsOfType(ErrorType type) { foreach (var e in errors.Values) if (e.ErrorType == type && !string.IsNullOrEmpty(e.ErrorText)) return true; return false; }
        public void SetError(Control control, string errorText) { SetError(control, errorText, ErrorType.Default); }
        public void SetError(Control control, string errorText, ErrorType errorType)
        {
            if (control == null) return;
            if (string.IsNullOrEmpty(errorText)) errors.Remove(control); else errors[control] = new ErrorInfo(errorText, errorType);
            provider.SetError(control, errorText ?? string.Empty);
        }
        public string GetError(Control control) { ErrorInfo e; return errors.TryGetValue(control, out e) ? e.ErrorText : string.Empty; }
        public ErrorType GetErrorType(Control control) { ErrorInfo e; return errors.TryGetValue(control, out e) ? e.ErrorType : ErrorType.None; }
        public Control[] GetControlsWithError() { var l = new List<Control>(errors.Keys); return l.ToArray(); }
        public Control[] GetControlsWithError(ErrorType type) { var l = new List<Control>(); foreach (var p in errors) if (p.Value.ErrorType == type) l.Add(p.Key); return l.ToArray(); }
        public void ClearErrors() { foreach (var c in new List<Control>(errors.Keys)) provider.SetError(c, string.Empty); errors.Clear(); }
        public void UpdateBinding() { provider.UpdateBinding(); }
        public void RefreshControls() { provider.UpdateBinding(); }
        public void RefreshControl(Control control) { provider.UpdateBinding(); }
        public void SetIconAlignment(Control control, ErrorIconAlignment value) { provider.SetIconAlignment(control, value); }
        public void BeginInit() { }
        public void EndInit() { }
        protected override void Dispose(bool disposing) { if (disposing) provider.Dispose(); base.Dispose(disposing); }
    }
}
