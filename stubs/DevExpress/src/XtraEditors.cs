// Stand-in for the DevExpress WinForms controls (not served by any registry): DevExpress.XtraEditors.
// Every editor is a WinForms Control that hosts the nearest plain control (a TextBox for text editors with a
// button strip for ButtonEdit and its drop-downs, a CheckBox, a PictureBox, radio buttons, a ProgressBar, a
// TrackBar). EditValue, Properties, display text and the editor events behave as the screens use them;
// LookAndFeel, Appearance and paint styles are plain properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Registrator;

namespace DevExpress.XtraEditors
{
    public interface IStyleController
    {
        AppearanceObject Appearance { get; }
        UserLookAndFeel LookAndFeel { get; }
        BorderStyles BorderStyle { get; }
        event EventHandler PropertiesChanged;
    }

    /// <summary>Shared settings that editors take through their StyleController.</summary>
    public class StyleController : Component, IStyleController, ISupportInitialize
    {
        public StyleController() { }
        public StyleController(IContainer container) { if (container != null) container.Add(this); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDropDownHeader { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
        public BorderStyles BorderStyle { get; set; }
        public BorderStyles ButtonsStyle { get; set; }
        public event EventHandler PropertiesChanged;
        public void BeginInit() { }
        public void EndInit() { PropertiesChanged?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>Base of the stand-in's composite controls: forwards the hosted control's input events as its own.</summary>
    [ToolboxItem(false)]
    public class BaseControl : Control, ISupportLookAndFeel
    {
        public BaseControl() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
        public bool IgnoreChildren { get { return false; } }
        public virtual string ToolTip { get; set; }
        public virtual string ToolTipTitle { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public ToolTipIconType ToolTipIconType { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public virtual IStyleController StyleController { get; set; }
        public bool AllowHtmlTextInToolTip { get; set; }
        public virtual Size CalcBestSize() { return GetPreferredSize(Size.Empty); }

        /// <summary>Hooks the hosted control so that keys, clicks and mouse reach this control's handlers.</summary>
        protected void Forward(Control inner)
        {
            inner.KeyDown += (s, e) => OnKeyDown(e);
            inner.KeyUp += (s, e) => OnKeyUp(e);
            inner.KeyPress += (s, e) => OnKeyPress(e);
            inner.Click += (s, e) => OnClick(e);
            inner.DoubleClick += (s, e) => OnDoubleClick(e);
            inner.MouseDown += (s, e) => OnMouseDown(TranslateMouse(inner, e));
            inner.MouseUp += (s, e) => OnMouseUp(TranslateMouse(inner, e));
            inner.MouseMove += (s, e) => OnMouseMove(TranslateMouse(inner, e));
            inner.MouseClick += (s, e) => OnMouseClick(TranslateMouse(inner, e));
            inner.MouseEnter += (s, e) => OnMouseEnter(e);
            inner.MouseLeave += (s, e) => OnMouseLeave(e);
            inner.GotFocus += (s, e) => OnGotFocus(e);
            inner.LostFocus += (s, e) => OnLostFocus(e);
        }
        MouseEventArgs TranslateMouse(Control inner, MouseEventArgs e)
        {
            return new DXMouseEventArgs(e.Button, e.Clicks, e.X + inner.Left, e.Y + inner.Top, e.Delta);
        }
    }

    public interface ISupportLookAndFeel
    {
        UserLookAndFeel LookAndFeel { get; }
        bool IgnoreChildren { get; }
    }

    public class BaseStyleControl : BaseControl
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>The base editor: EditValue, Properties (a repository item) and the value events.</summary>
    [DefaultBindingProperty("EditValue")]
    public class BaseEdit : BaseControl
    {
        object editValue;
        bool settingValue;
        RepositoryItem properties;
        IStyleController styleController;

        public BaseEdit()
        {
            properties = CreateRepositoryItem();
            properties.OwnerEdit = this;
            Size = new Size(100, 20);
            TabStop = true;
            DataBindings.CollectionChanged += (s, e) => { var b = e.Element as Binding; if (e.Action == CollectionChangeAction.Add && b != null) b.Parse += ParseNullValue; };
        }
        /// <summary>
        /// An empty editor (DBNull, as a binding shows a null value) is written back as null to a
        /// member that takes null (a Nullable or reference type), and a value of another type (a
        /// spin edit's decimal) as the Nullable's underlying type (an int? member), as .NET's
        /// binding parses them; Mono's would write the DBNull itself and fail on a bool? member,
        /// and fail to cast the decimal to int?.
        /// </summary>
        internal static void ParseNullValue(object sender, ConvertEventArgs e)
        {
            if (e.Value is DBNull && e.DesiredType != null && (!e.DesiredType.IsValueType || Nullable.GetUnderlyingType(e.DesiredType) != null))
                e.Value = null;
            else if (e.Value is IConvertible && !(e.Value is string) && e.DesiredType != null && Nullable.GetUnderlyingType(e.DesiredType) != null && !e.DesiredType.IsInstanceOfType(e.Value))
                e.Value = Convert.ChangeType(e.Value, Nullable.GetUnderlyingType(e.DesiredType), CultureInfo.CurrentCulture);
        }
        /// <summary>Takes the repository item registered under EditorTypeName, else the editor's own kind.</summary>
        protected virtual RepositoryItem CreateRepositoryItem()
        {
            var info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            if (info != null && info.EditorType.IsAssignableFrom(GetType()) && info.PropertiesType != null) return info.CreateRepositoryItem();
            return new RepositoryItem();
        }
        public virtual string EditorTypeName { get { return string.Empty; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties { get { return properties; } }
        public override IStyleController StyleController { get { return styleController; } set { styleController = value; } }
        public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }
        public bool EnterMoveNextControl { get; set; }
        public bool IsModified { get; set; }
        public string ErrorText { get; set; }
        public DevExpress.XtraEditors.DXErrorProvider.ErrorType ErrorIconAlignment { get; set; }
        public Image ErrorIcon { get; set; }
        public bool InplaceType { get { return false; } }
        public virtual bool IsEditorActive { get { return ContainsFocus; } }
        public bool ReadOnly { get { return properties.ReadOnly; } set { properties.ReadOnly = value; } }
        public bool AutoSizeInLayoutControl { get; set; }
        public object OldEditValue { get; private set; }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event CustomDisplayTextEventHandler CustomDisplayText;
        public event ConvertEditValueEventHandler ParseEditValue;
        public event ConvertEditValueEventHandler FormatEditValue;
        public event EventHandler Modified;
        public event InvalidValueExceptionEventHandler InvalidValue;

        internal void RaiseCustomDisplayTextOfEdit(CustomDisplayTextEventArgs e) { CustomDisplayText?.Invoke(this, e); }

        [Bindable(true)]
        public virtual object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value) && (editValue == null || editValue.GetType() == (value == null ? null : value.GetType()))) { UpdateDisplay(); return; }
                var e = new ChangingEventArgs(editValue, value);
                OnEditValueChanging(e);
                if (e.Cancel) { UpdateDisplay(); return; }
                OldEditValue = editValue;
                editValue = e.NewValue;
                settingValue = true;
                try { UpdateDisplay(); } finally { settingValue = false; }
                OnEditValueChanged();
            }
        }
        protected virtual void OnEditValueChanging(ChangingEventArgs e)
        {
            properties.RaiseEditValueChanging(this, e);
            EditValueChanging?.Invoke(this, e);
        }
        protected virtual void OnEditValueChanged()
        {
            properties.RaiseEditValueChanged(this);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>The value the text stands for: ParseEditValue handlers may give it, else the text itself; the text the value is shown as (a date without its time, an empty box for null) stands for the value.</summary>
        protected object ParseText(string text)
        {
            if (text == DisplayText || text == FormatForEdit(editValue)) return editValue;
            var e = new ConvertEditValueEventArgs(text);
            properties.RaiseParseEditValue(this, e);
            ParseEditValue?.Invoke(this, e);
            if (e.Handled) return e.Value;
            return ConvertFromText(text);
        }
        protected virtual object ConvertFromText(string text) { return text; }
        /// <summary>The value as the editor shows it while editing (FormatEditValue handlers, then EditFormat).</summary>
        protected string FormatForEdit(object value)
        {
            var e = new ConvertEditValueEventArgs(value);
            properties.RaiseFormatEditValue(this, e);
            FormatEditValue?.Invoke(this, e);
            if (e.Handled) return e.Value == null ? string.Empty : e.Value.ToString();
            return properties.GetDisplayText(properties.EditFormat.IsEmpty ? properties.DisplayFormat : properties.EditFormat, value);
        }
        protected bool IsSettingValue { get { return settingValue; } }
        /// <summary>Sets the value from the user's input (the hosted control, or a drop-down, whose value is shown before the value events); raises the value events.</summary>
        protected void SetEditValueFromInput(object value, bool showValue = false)
        {
            if (settingValue) return;
            settingValue = true;
            try
            {
                if (Equals(editValue, value)) return;
                var e = new ChangingEventArgs(editValue, value);
                OnEditValueChanging(e);
                if (e.Cancel) return;
                OldEditValue = editValue;
                editValue = e.NewValue;
                IsModified = true;
                if (showValue) UpdateDisplay();
                Modified?.Invoke(this, EventArgs.Empty);
            }
            finally { settingValue = false; }
            OnEditValueChanged();
        }
        public virtual string DisplayText { get { return properties.GetDisplayText(editValue); } }
        public override string Text
        {
            get { return DisplayText; }
            set { EditValue = value; }
        }
        protected virtual void UpdateDisplay() { base.Text = DisplayText; }
        protected internal virtual void OnPropertiesChanged() { UpdateDisplay(); Enabled = Enabled; }
        public virtual bool DoValidate() { var e = new CancelEventArgs(); OnValidating(e); if (!e.Cancel) OnValidated(EventArgs.Empty); return !e.Cancel; }
        public virtual bool DoValidate(PopupCloseMode mode) { return DoValidate(); }
        public virtual void Reset() { EditValue = null; IsModified = false; }
        public virtual void SelectAll() { }
        public virtual void SendKey(object message, KeyPressEventArgs e) { OnKeyPress(e); }
        public void SendKey(KeyEventArgs e) { OnKeyDown(e); }
        public virtual void SendMouse(MouseEventArgs e) { }
        public void CancelPopup() { var p = this as PopupBaseEdit; if (p != null) p.CancelPopupValue(); }
        public void RefreshEditValue() { UpdateDisplay(); }
        public virtual string GetDisplayText(object value) { return properties.GetDisplayText(value); }
        protected override void OnValidating(CancelEventArgs e) { properties.RaiseValidating(this, e); base.OnValidating(e); }
        /// <summary>
        /// An editor placed into a form that already binds binds as it is created, as under .NET; Mono passes the binding
        /// context on only when a parent's changes, and an editor of a panel added later (a list's Order Detail) stayed unbound.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (bindingContext == null || DataBindings.Count == 0 || bindingContext.GetValue(this) != null) return;
            for (Control p = Parent; p != null; p = p.Parent)
                if (bindingContext.GetValue(p) != null) { OnBindingContextChanged(EventArgs.Empty); return; }
        }
        static readonly System.Reflection.FieldInfo bindingContext = typeof(Control).GetField("binding_context", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        protected override void OnClick(EventArgs e) { properties.RaiseClick(this); base.OnClick(e); }
        protected override void OnDoubleClick(EventArgs e) { properties.RaiseDoubleClick(this); base.OnDoubleClick(e); }
        protected override void OnEnter(EventArgs e) { properties.RaiseEnter(this); base.OnEnter(e); }
        protected override void OnLeave(EventArgs e) { properties.RaiseLeave(this); base.OnLeave(e); }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            properties.RaiseKeyDown(this, e);
            base.OnKeyDown(e);
            if (!e.Handled && EnterMoveNextControl && e.KeyCode == Keys.Enter && Parent != null) Parent.SelectNextControl(this, true, true, true, true);
        }
        protected override void OnKeyUp(KeyEventArgs e) { properties.RaiseKeyUp(this, e); base.OnKeyUp(e); }
        protected override void OnKeyPress(KeyPressEventArgs e) { properties.RaiseKeyPress(this, e); base.OnKeyPress(e); }
        protected override void OnMouseDown(MouseEventArgs e) { properties.RaiseMouseDown(this, e); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { properties.RaiseMouseUp(this, e); base.OnMouseUp(e); }
        internal void RaiseInvalidValue(InvalidValueExceptionEventArgs e) { InvalidValue?.Invoke(this, e); }
        protected override void Dispose(bool disposing) { if (disposing && properties != null) properties.OwnerEdit = null; base.Dispose(disposing); }
    }

    public class InvalidValueExceptionEventArgs : ExceptionEventArgs
    {
        public InvalidValueExceptionEventArgs(string errorText, Exception exception, object value) : base(errorText, exception) { Value = value; }
        public object Value { get; private set; }
    }
    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(string errorText, Exception exception) { ErrorText = errorText; Exception = exception; }
        public string ErrorText { get; set; }
        public Exception Exception { get; private set; }
        public ExceptionMode ExceptionMode { get; set; } = ExceptionMode.DisplayError;
        public string WindowCaption { get; set; }
    }
    public enum ExceptionMode { DisplayError, ThrowException, NoAction, Ignore }
    public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);

    /// <summary>A text editor over a TextBox (its MaskBox).</summary>
    public class TextEdit : BaseEdit
    {
        readonly TextBoxMaskBox box = new TextBoxMaskBox();
        public TextEdit()
        {
            box.Dock = DockStyle.Fill;
            box.TextChanged += (s, e) => { if (!IsSettingValue && !updatingBox) OnBoxTextChanged(); };
            box.Validating += (s, e) => { };
            Controls.Add(box);
            Forward(box);
        }
        bool updatingBox;
        public override string EditorTypeName { get { return "TextEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }
        protected override RepositoryItem CreateRepositoryItem() { var r = base.CreateRepositoryItem(); return r is RepositoryItemTextEdit ? r : CreateDefaultProperties(); }
        protected virtual RepositoryItemTextEdit CreateDefaultProperties() { return new RepositoryItemTextEdit(); }
        public TextBoxMaskBox MaskBox { get { return box; } }
        protected TextBox Box { get { return box; } }
        protected virtual void OnBoxTextChanged() { SetEditValueFromInput(ParseText(box.Text)); }
        protected override object ConvertFromText(string text)
        {
            if (string.IsNullOrEmpty(text) && Properties.AllowNullInput == DefaultBoolean.True) return null;
            return text;
        }
        protected override void UpdateDisplay()
        {
            updatingBox = true;
            try
            {
                string text = box.Focused ? FormatForEdit(EditValue) : DisplayText;
                if (EditValue == null && box.Focused) text = string.Empty;
                if (box.Text != text) box.Text = text;
            }
            finally { updatingBox = false; }
        }
        protected internal override void OnPropertiesChanged()
        {
            var p = Properties;
            box.ReadOnly = p.ReadOnly || (p is RepositoryItemButtonEdit && ((RepositoryItemButtonEdit)p).TextEditStyle == TextEditStyles.DisableTextEditor);
            box.PasswordChar = p.PasswordChar;
            box.UseSystemPasswordChar = p.UseSystemPasswordChar;
            box.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
            box.CharacterCasing = p.CharacterCasing;
            box.Enabled = p.Enabled;
            base.OnPropertiesChanged();
        }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); if (!box.Focused) box.Focus(); }
        public override string Text { get { return box.Text; } set { EditValue = value; } }
        public override string DisplayText { get { return Properties.GetDisplayText(EditValue); } }
        public int SelectionStart { get { return box.SelectionStart; } set { box.SelectionStart = value; } }
        public int SelectionLength { get { return box.SelectionLength; } set { box.SelectionLength = value; } }
        public string SelectedText { get { return box.SelectedText; } set { box.SelectedText = value; } }
        public override void SelectAll() { box.SelectAll(); }
        public void Select(int start, int length) { box.Select(start, length); }
        public new void Select() { box.Select(); }
        public void DeselectAll() { box.DeselectAll(); }
        public void Copy() { box.Copy(); }
        public void Paste() { box.Paste(); }
        public void Cut() { box.Cut(); }
        public void Undo() { box.Undo(); }
        public bool CanUndo { get { return box.CanUndo; } }
        public void ScrollToCaret() { box.ScrollToCaret(); }
        public new bool Focus() { return box.Focus(); }
        protected virtual void OnEditorKeyDownProcessNullInputKeys(KeyEventArgs e)
        {
            if (Properties.AllowNullInput == DefaultBoolean.True && e.KeyCode == Keys.Delete && e.Control) { EditValue = null; e.Handled = true; }
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            OnEditorKeyDownProcessNullInputKeys(e);
            if (!e.Handled && e.KeyCode == Keys.Enter && Properties.ValidateOnEnterKey) DoValidate();
            base.OnKeyDown(e);
        }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); UpdateDisplay(); }
        protected override void OnEnter(EventArgs e) { base.OnEnter(e); UpdateDisplay(); }
        protected void UpdateMaskBoxDisplayText() { UpdateDisplay(); }
    }

    /// <summary>A text editor with buttons beside it; a click raises ButtonClick and ButtonPressed.</summary>
    public class ButtonEdit : TextEdit
    {
        readonly FlowLayoutPanel strip = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
        public ButtonEdit()
        {
            Controls.Add(strip);
            RebuildButtons();
        }
        public override string EditorTypeName { get { return "ButtonEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }
        protected override RepositoryItemTextEdit CreateDefaultProperties() { return new RepositoryItemButtonEdit(); }
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        void RebuildButtons()
        {
            strip.Controls.Clear();
            int index = 0;
            foreach (EditorButton b in Properties.Buttons)
            {
                if (b.Visible) AddButtonControls(b, index, strip.Controls);
                index++;
            }
            Box.Visible = Properties.TextEditStyle != TextEditStyles.HideTextEditor;
        }
        /// <summary>Adds the WinForms button(s) that stand for an editor button.</summary>
        protected virtual void AddButtonControls(EditorButton b, int index, Control.ControlCollection target)
        {
            target.Add(MakeButton(b, b.Image == null ? b.DisplayCaption : string.Empty, () => PerformClick(b)));
        }
        protected Button MakeButton(EditorButton b, string text, Action click)
        {
            var btn = new EditorButtonControl { Text = text, Image = b.Image, Enabled = b.Enabled && Properties.Enabled, Tag = b, TabStop = false, Margin = Padding.Empty, FlatStyle = FlatStyle.Standard, Padding = new Padding(0, -3, 0, -3) };   // Mono draws a button's text only where a line fits inside its borders (22 px high): the editor's lower buttons showed no arrow
            btn.Width = b.Width > 0 ? b.Width : Math.Max(20, TextRenderer.MeasureText(btn.Text, Font).Width + 8);
            btn.Height = Math.Max(18, Height);
            btn.MouseDown += (s, e) => { if (e.Button == MouseButtons.Left) { Box.Focus(); PerformButtonPress(b); } };   // the focus stays in the editor, as on the real editor's painted buttons
            btn.Click += (s, e) => click();
            return btn;
        }
        /// <summary>A button that a click leaves the focus in the editor's box, as on the real editor's painted buttons.</summary>
        class EditorButtonControl : Button { protected override void WndProc(ref Message m) { SetStyle(ControlStyles.Selectable, m.Msg != 0x201); base.WndProc(ref m); } }   // WM_LBUTTONDOWN
        void PerformButtonPress(EditorButton b)
        {
            var e = new ButtonPressedEventArgs(b);
            Properties.RaiseButtonPressed(this, e);
            ButtonPressed?.Invoke(this, e);
        }
        /// <summary>Acts as a click on the button.</summary>
        public void PerformClick(EditorButton button)
        {
            var e = new ButtonPressedEventArgs(button);
            Properties.RaiseButtonClick(this, e);
            ButtonClick?.Invoke(this, e);
            OnButtonClick(e);
        }
        protected virtual void OnButtonClick(ButtonPressedEventArgs e) { }
        protected internal override void OnPropertiesChanged() { base.OnPropertiesChanged(); RebuildButtons(); }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            foreach (EditorButton b in Properties.Buttons)
                if (b.Visible && b.Enabled && b.Shortcut != null && b.Shortcut.IsExist && b.Shortcut.Key == e.KeyData) { PerformClick(b); e.Handled = true; return; }
            base.OnKeyDown(e);
        }
    }

    /// <summary>An editor with a drop-down: the combo button (or Alt+Down, or F4) shows the drop-down built by the subclass.</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        ToolStripDropDown dropDown;
        public override string EditorTypeName { get { return "PopupBaseEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)base.Properties; } }
        protected override RepositoryItemTextEdit CreateDefaultProperties() { return new RepositoryItemPopupBase(); }
        public event EventHandler Popup;
        public event CancelEventHandler QueryPopUp;
        public event CloseUpEventHandler CloseUp;
        public event ClosedEventHandler Closed;
        public event CancelEventHandler QueryCloseUp;
        public bool IsPopupOpen { get { return dropDown != null && dropDown.Visible; } }
        protected override void OnButtonClick(ButtonPressedEventArgs e)
        {
            base.OnButtonClick(e);
            if (e.Button.Kind == ButtonPredefines.Combo || e.Button.Kind == ButtonPredefines.DropDown || e.Button.Index == 0) { if (IsPopupOpen) HidePopup(); else ShowPopup(); }   // the first button is the drop-down's (DevExpress's ActionButtonIndex 0)
        }
        protected override void OnVisibleChanged(EventArgs e) { base.OnVisibleChanged(e); if (!Visible) HidePopup(); }
        protected override void Dispose(bool disposing) { if (disposing) { HidePopup(); dropDown?.Dispose(); } base.Dispose(disposing); }   // closed first, so Mono keeps no disposed drop-down as the keyboard's target
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Down && e.Alt) || e.KeyCode == Keys.F4) { ShowPopup(); e.Handled = true; return; }
            base.OnKeyDown(e);
        }
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (Properties.ShowDropDown == ShowDropDown.DoubleClick) ShowPopup();
        }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (Properties.ShowDropDown == ShowDropDown.SingleClick && Properties.TextEditStyle != TextEditStyles.Standard) ShowPopup();
        }
        /// <summary>The control shown in the drop-down; null when the editor has none.</summary>
        protected virtual Control CreatePopupContent() { return null; }
        /// <summary>The value the drop-down holds when it closes.</summary>
        protected virtual object GetPopupValue(Control content) { return EditValue; }
        public virtual void ShowPopup()
        {
            if (Properties.ReadOnly || !Enabled) return;
            var q = new CancelEventArgs();
            Properties.RaiseQueryPopUp(this, q); QueryPopUp?.Invoke(this, q);
            if (q.Cancel) return;
            var content = CreatePopupContent();
            if (content == null) return;
            dropDown = new ToolStripDropDown { AutoClose = Properties.CloseOnOuterMouseClick, Padding = Padding.Empty };
            var size = Properties.PopupFormSize.IsEmpty ? content.Size : Properties.PopupFormSize;
            content.Size = new Size(Math.Max(size.Width, Properties.PopupFormMinSize.Width), Math.Max(size.Height, Properties.PopupFormMinSize.Height));
            var host = new ToolStripControlHost(content) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = content.Size, Font = Font };
            dropDown.Items.Add(host);
            dropDown.Closed += (s, e) => OnPopupClosed(content, e.CloseReason == ToolStripDropDownCloseReason.ItemClicked || accepting);
            dropDown.Closed += (s, e) => keyboardActive?.SetValue(s, false, null);   // Mono left a closed drop-down the keyboard's target: keys typed next went nowhere (F4 in the next editor)
            dropDown.PreviewKeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) BeginInvoke(new Action(CancelPopupValue)); };   // Mono's drop-down closes by Escape only when AutoClose
            // the focus stays in the editor and its keys go to the drop-down: Up and Down move the list's row, Enter takes it (once Mono has routed the key: closed
            // at once, the drop-down would leave its routing with no target), Escape (the drop-down's own key) closes it
            if (content is ListBox list) dropDown.PreviewKeyDown += (s, e) =>
            {
                e.IsInputKey = e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Enter;
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) list.SelectedIndex = Math.Min(list.Items.Count - 1, Math.Max(0, list.SelectedIndex + (e.KeyCode == Keys.Down ? 1 : -1)));
                if (e.KeyCode == Keys.Enter) BeginInvoke(new Action(AcceptPopup));
            };
            accepting = false;
            Properties.RaisePopup(this); Popup?.Invoke(this, EventArgs.Empty);
            dropDown.PerformLayout();   // with no room below the editor the drop-down opens above it (Mono would shift it over the editor and its buttons)
            if (PointToScreen(new Point(0, Height)).Y + dropDown.Height > Screen.FromControl(this).WorkingArea.Bottom) dropDown.Show(this, Point.Empty, ToolStripDropDownDirection.AboveRight);
            else dropDown.Show(this, new Point(0, Height));
        }
        bool accepting;
        static readonly System.Reflection.PropertyInfo keyboardActive = typeof(ToolStrip).GetProperty("KeyboardActive", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        /// <summary>Closes the drop-down taking its value.</summary>
        protected void AcceptPopup() { accepting = true; HidePopup(); }
        public virtual void ClosePopup() { AcceptPopup(); }   // closes as Normal, taking the drop-down's value; CancelPopup closes as Cancel
        public void CancelPopupValue() { accepting = false; HidePopup(); }
        void HidePopup() { if (dropDown != null && dropDown.Visible) dropDown.Close(); }
        void OnPopupClosed(Control content, bool accept)
        {
            var e = new CloseUpEventArgs(GetPopupValue(content), accept, accept ? PopupCloseMode.Normal : PopupCloseMode.Cancel);
            Properties.RaiseCloseUp(this, e); CloseUp?.Invoke(this, e);
            if (e.AcceptValue && UpdateEditValueOnClosePopup()) SetEditValueFromInput(e.Value, true);
            UpdateDisplay();
            var c = new ClosedEventArgs(e.CloseMode);
            Properties.RaiseClosed(this, c); Closed?.Invoke(this, c);
        }
        protected virtual bool UpdateEditValueOnClosePopup() { return true; }
    }

    /// <summary>A text editor with a list of items to pick from.</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        public override string EditorTypeName { get { return "ComboBoxEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }
        protected override RepositoryItemTextEdit CreateDefaultProperties() { return new RepositoryItemComboBox(); }
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        public int SelectedIndex
        {
            get { return Properties.Items.IndexOf(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? ItemValue(Properties.Items[value]) : null; }
        }
        public object SelectedItem
        {
            get { int i = SelectedIndex; return i >= 0 ? Properties.Items[i] : null; }
            set { EditValue = ItemValue(value); }
        }
        static object ItemValue(object item) { return item; }
        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            Properties.RaiseSelectedIndexChanged(this); SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseSelectedValueChanged(this); SelectedValueChanged?.Invoke(this, EventArgs.Empty);
        }
        protected override Control CreatePopupContent()
        {
            var list = new ListBox { IntegralHeight = false, BorderStyle = System.Windows.Forms.BorderStyle.None };
            foreach (var item in Properties.Items) list.Items.Add(item);
            list.Width = Math.Max(Width, 80);
            list.Height = Math.Max(1, Math.Min(Properties.Items.Count, Properties.DropDownRows)) * list.ItemHeight + 4;
            list.SelectedIndex = SelectedIndex;
            list.MouseClick += (s, e) => { if (list.SelectedIndex >= 0) AcceptPopup(); };
            list.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) AcceptPopup(); };
            return list;
        }
        protected override object GetPopupValue(Control content)
        {
            var list = (ListBox)content;
            return list.SelectedIndex >= 0 ? ItemValue(list.SelectedItem) : EditValue;
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!e.Alt && (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up) && Properties.Items.Count > 0 && !Properties.ReadOnly)
            {
                int i = SelectedIndex + (e.KeyCode == Keys.Down ? 1 : -1);
                if (i >= 0 && i < Properties.Items.Count) SetEditValueFromInput(ItemValue(Properties.Items[i]));
                UpdateDisplay(); e.Handled = true; return;
            }
            base.OnKeyDown(e);
        }
    }
    /// <summary>A combo box that remembers the texts entered (most recent first).</summary>
    public class MRUEdit : ComboBoxEdit
    {
        public override string EditorTypeName { get { return "MRUEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemMRUEdit Properties { get { return (RepositoryItemMRUEdit)base.Properties; } }
        protected override RepositoryItemTextEdit CreateDefaultProperties() { return new RepositoryItemMRUEdit(); }
        protected override void OnValidated(EventArgs e)
        {
            string text = Text;
            if (!string.IsNullOrEmpty(text))
            {
                int i = Properties.Items.IndexOf(text);
                if (i >= 0) Properties.Items.RemoveAt(i);
                Properties.Items.Insert(0, text);
                while (Properties.MaxItemCount > 0 && Properties.Items.Count > Properties.MaxItemCount) Properties.Items.RemoveAt(Properties.Items.Count - 1);
            }
            base.OnValidated(e);
        }
    }
    public class FontEdit : ComboBoxEdit
    {
        public override string EditorTypeName { get { return "FontEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemFontEdit Properties { get { return (RepositoryItemFontEdit)base.Properties; } }
        protected override RepositoryItemTextEdit CreateDefaultProperties() { return new RepositoryItemFontEdit(); }
    }

    /// <summary>Picks a row of a data source: shows DisplayMember, holds ValueMember.</summary>
    public class LookUpEditBase : PopupBaseEdit
    {
        public override string EditorTypeName { get { return "LookUpEditBase"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemLookUpEditBase Properties { get { return (RepositoryItemLookUpEditBase)base.Properties; } }
        protected override RepositoryItemTextEdit CreateDefaultProperties() { return new RepositoryItemLookUpEditBase(); }
        public event ProcessNewValueEventHandler ProcessNewValue;
        public object GetSelectedDataRow() { return Properties.GetDataSourceRowByKeyValue(EditValue); }
        public object GetColumnValue(string fieldName) { return RepositoryItemLookUpEditBase.GetMemberValue(GetSelectedDataRow(), fieldName); }
        public int ItemIndex
        {
            get { var row = GetSelectedDataRow(); return row == null ? -1 : Properties.GetRows().IndexOf(row); }
            set { var rows = Properties.GetRows(); EditValue = value >= 0 && value < rows.Count ? RepositoryItemLookUpEditBase.GetMemberValue(rows[value], Properties.ValueMember) : null; }
        }
        protected override void OnBoxTextChanged() { }
        /// <summary>Leave comes before Validating and shows the value again, so the typed text is taken first.</summary>
        protected override void OnLeave(EventArgs e) { TakeTypedText(); base.OnLeave(e); }
        protected override void OnValidating(CancelEventArgs e) { TakeTypedText(); base.OnValidating(e); }
        void TakeTypedText()
        {
            // Text typed into the box selects the row that shows it, else goes to ProcessNewValue.
            string text = Box.Text;
            if (!Properties.ReadOnly && Properties.TextEditStyle == TextEditStyles.Standard && text != DisplayText)
            {
                if (string.IsNullOrEmpty(text)) SetEditValueFromInput(null);
                else
                {
                    var row = Properties.GetDataSourceRowByDisplayValue(text);
                    if (row != null) SetEditValueFromInput(RepositoryItemLookUpEditBase.GetMemberValue(row, Properties.ValueMember));
                    else
                    {
                        var pe = new ProcessNewValueEventArgs(text);
                        Properties.RaiseProcessNewValue(this, pe); ProcessNewValue?.Invoke(this, pe);
                        if (pe.Handled) { row = Properties.GetDataSourceRowByDisplayValue(pe.DisplayValue); if (row != null) SetEditValueFromInput(RepositoryItemLookUpEditBase.GetMemberValue(row, Properties.ValueMember)); }
                    }
                }
                UpdateDisplay();
            }
        }
        protected override Control CreatePopupContent()
        {
            var rows = Properties.GetRows();
            var list = new ListBox { IntegralHeight = false, BorderStyle = System.Windows.Forms.BorderStyle.None };
            foreach (var row in rows) list.Items.Add(new RowItem(row, Properties));
            list.Width = Math.Max(Width, 120);
            list.Height = Math.Max(1, Math.Min(rows.Count, 10)) * list.ItemHeight + 4;
            list.SelectedIndex = ItemIndex;
            list.MouseClick += (s, e) => { if (list.SelectedIndex >= 0) AcceptPopup(); };
            list.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) AcceptPopup(); };
            return list;
        }
        protected override object GetPopupValue(Control content)
        {
            var item = ((ListBox)content).SelectedItem as RowItem;
            return item == null ? EditValue : RepositoryItemLookUpEditBase.GetMemberValue(item.Row, Properties.ValueMember);
        }
        class RowItem
        {
            public RowItem(object row, RepositoryItemLookUpEditBase p) { Row = row; this.p = p; }
            readonly RepositoryItemLookUpEditBase p;
            public object Row { get; private set; }
            public override string ToString()
            {
                var l = p as RepositoryItemLookUpEdit;
                if (l != null && l.Columns.VisibleCount > 1)
                {
                    var parts = new List<string>();
                    foreach (LookUpColumnInfo c in l.Columns) if (c.Visible) parts.Add(c.FormatInfo.GetDisplayText(RepositoryItemLookUpEditBase.GetMemberValue(Row, c.FieldName)));
                    return string.Join("  |  ", parts.ToArray());
                }
                return Convert.ToString(RepositoryItemLookUpEditBase.GetMemberValue(Row, p.ShownMember));
            }
        }
    }
    public class LookUpEdit : LookUpEditBase
    {
        public override string EditorTypeName { get { return "LookUpEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }
        protected override RepositoryItemTextEdit CreateDefaultProperties() { return new RepositoryItemLookUpEdit(); }
        public event EventHandler ListChanged;
    }
    /// <summary>Lookup over a grid view; the grid members come with the grid part of the stand-in.</summary>
    public partial class GridLookUpEditBase : LookUpEditBase
    {
        public override string EditorTypeName { get { return "GridLookUpEditBase"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemGridLookUpEditBase Properties { get { return (RepositoryItemGridLookUpEditBase)base.Properties; } }
        protected override RepositoryItemTextEdit CreateDefaultProperties() { return new RepositoryItemGridLookUpEditBase(); }
    }
    public partial class GridLookUpEdit : GridLookUpEditBase
    {
        public override string EditorTypeName { get { return "GridLookUpEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemGridLookUpEdit Properties { get { return (RepositoryItemGridLookUpEdit)base.Properties; } }
        protected override RepositoryItemTextEdit CreateDefaultProperties() { return new RepositoryItemGridLookUpEdit(); }
    }

    /// <summary>A date editor: typed text or the month calendar of its drop-down.</summary>
    public class DateEdit : PopupBaseEdit
    {
        public override string EditorTypeName { get { return "DateEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }
        protected override RepositoryItemTextEdit CreateDefaultProperties() { return new RepositoryItemDateEdit(); }
        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : Properties.NullDate; }
            set { EditValue = value == Properties.NullDate ? null : (object)value; }
        }
        public event EventHandler DateTimeChanged;
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); DateTimeChanged?.Invoke(this, EventArgs.Empty); }
        protected override object ConvertFromText(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            DateTime d;
            if (!string.IsNullOrEmpty(Properties.EditFormat.FormatString) && DateTime.TryParseExact(text, Properties.EditFormat.FormatString, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)) return d;
            if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)) return d;
            return EditValue;
        }
        protected override void OnBoxTextChanged() { }
        /// <summary>Leave comes before Validating and shows the value again, so the typed date is taken first.</summary>
        protected override void OnLeave(EventArgs e)
        {
            if (!Properties.ReadOnly) SetEditValueFromInput(ParseText(Box.Text));
            base.OnLeave(e);
        }
        protected override void OnValidating(CancelEventArgs e)
        {
            if (!Properties.ReadOnly) { SetEditValueFromInput(ParseText(Box.Text)); UpdateDisplay(); }
            base.OnValidating(e);
        }
        protected override Control CreatePopupContent()
        {
            var cal = new MonthCalendar { MaxSelectionCount = 1 };
            if (EditValue is DateTime) cal.SetDate((DateTime)EditValue);
            if (Properties.MinValue != DateTime.MinValue) cal.MinDate = Properties.MinValue;
            if (Properties.MaxValue != DateTime.MinValue) cal.MaxDate = Properties.MaxValue;
            cal.DateSelected += (s, e) => AcceptPopup();
            return cal;
        }
        protected override object GetPopupValue(Control content)
        {
            var d = ((MonthCalendar)content).SelectionStart.Date;
            if (EditValue is DateTime) d = d + ((DateTime)EditValue).TimeOfDay;
            return d;
        }
    }
    public class TimeEdit : ButtonEdit
    {
        public override string EditorTypeName { get { return "TimeEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemTimeEdit Properties { get { return (RepositoryItemTimeEdit)base.Properties; } }
        protected override RepositoryItemTextEdit CreateDefaultProperties() { return new RepositoryItemTimeEdit(); }
        public DateTime Time { get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; } set { EditValue = value; } }
        protected override object ConvertFromText(string text) { DateTime d; return DateTime.TryParse(text, out d) ? (object)d : EditValue; }
        protected override void OnBoxTextChanged() { }
        protected override void OnValidating(CancelEventArgs e) { if (!Properties.ReadOnly) { SetEditValueFromInput(ParseText(Box.Text)); UpdateDisplay(); } base.OnValidating(e); }
    }

    /// <summary>A number editor with up/down buttons; Value is kept within MinValue..MaxValue.</summary>
    public class SpinEdit : ButtonEdit
    {
        public override string EditorTypeName { get { return "SpinEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }
        protected override RepositoryItemTextEdit CreateDefaultProperties() { return new RepositoryItemSpinEdit(); }
        public SpinEdit() { EditValue = 0m; }
        public decimal Value
        {
            get { try { return EditValue == null || EditValue is DBNull ? 0m : Convert.ToDecimal(EditValue, CultureInfo.CurrentCulture); } catch (FormatException) { return 0m; } }
            set { EditValue = Properties.CheckValue(value); }
        }
        public event EventHandler ValueChanged;
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); ValueChanged?.Invoke(this, EventArgs.Empty); }
        protected override object ConvertFromText(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return Properties.AllowNullInput == DefaultBoolean.True ? null : (object)Properties.CheckValue(0m);
            decimal d;
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out d) ? (object)Properties.CheckValue(d) : EditValue;
        }
        protected override void OnBoxTextChanged() { IsModified = true; }
        // the typed number is taken as the focus leaves, before the box shows the value again
        protected override void OnLeave(EventArgs e) { if (!Properties.ReadOnly) SetEditValueFromInput(ParseText(Box.Text)); base.OnLeave(e); }
        protected override void OnValidating(CancelEventArgs e) { if (!Properties.ReadOnly) { SetEditValueFromInput(ParseText(Box.Text)); UpdateDisplay(); } base.OnValidating(e); }
        /// <summary>The first button is the spin button: shown as an up and a down button.</summary>
        protected override void AddButtonControls(EditorButton b, int index, Control.ControlCollection target)
        {
            if (index != 0) { base.AddButtonControls(b, index, target); return; }
            target.Add(MakeButton(b, "^", () => { PerformClick(b); Spin(1); }));
            target.Add(MakeButton(b, "v", () => { PerformClick(b); Spin(-1); }));
        }
        void Spin(int direction)
        {
            if (Properties.ReadOnly) return;
            SetEditValueFromInput(ParseText(Box.Text));   // steps from the number shown: a typed one is taken first
            SetEditValueFromInput(Properties.CheckValue(Value + direction * Properties.Increment));
            UpdateDisplay();
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!Properties.ReadOnly && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
            {
                base.OnKeyDown(e); if (e.Handled) return;   // the key's handlers go first: a grid's posts the typed number and moves the row
                Spin(e.KeyCode == Keys.Up ? 1 : -1); e.Handled = true; return;
            }
            base.OnKeyDown(e);
        }
    }
    public class CalcEdit : PopupBaseEdit
    {
        public override string EditorTypeName { get { return "CalcEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemCalcEdit Properties { get { return (RepositoryItemCalcEdit)base.Properties; } }
        protected override RepositoryItemTextEdit CreateDefaultProperties() { return new RepositoryItemCalcEdit(); }
        public decimal Value { get { try { return EditValue == null ? 0m : Convert.ToDecimal(EditValue); } catch (FormatException) { return 0m; } } set { EditValue = value; } }
        protected override object ConvertFromText(string text) { decimal d; return decimal.TryParse(text, out d) ? (object)d : EditValue; }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Box.Multiline = true; Box.AcceptsReturn = true; Box.ScrollBars = ScrollBars.Vertical; Box.WordWrap = true;
            Size = new Size(100, 96);
        }
        protected override void OnVisibleChanged(EventArgs e) { base.OnVisibleChanged(e); if (Visible) PerformLayout(); }   // sized while its tab page was hidden, the box fills it once shown
        public override string EditorTypeName { get { return "MemoEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
        protected override RepositoryItemTextEdit CreateDefaultProperties() { return new RepositoryItemMemoEdit(); }
        public string[] Lines { get { return Box.Lines; } set { EditValue = string.Join(Environment.NewLine, value ?? new string[0]); } }
        protected internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            var p = Properties; Box.AcceptsReturn = p.AcceptsReturn; Box.AcceptsTab = p.AcceptsTab; Box.WordWrap = p.WordWrap; Box.ScrollBars = p.ScrollBars;
        }
    }

    /// <summary>A check box editor: EditValue is ValueChecked, ValueUnchecked or ValueGrayed.</summary>
    public class CheckEdit : BaseEdit
    {
        readonly CheckBox box = new CheckBox { Dock = DockStyle.Fill, AutoEllipsis = true };
        bool updating;
        public CheckEdit()
        {
            Controls.Add(box);
            Forward(box);
            box.CheckStateChanged += (s, e) =>
            {
                if (updating) return;
                if (Properties.ReadOnly || !Enabled) { UpdateDisplay(); return; } // Mono's check box takes its mnemonic when disabled
                SetEditValueFromInput(Properties.GetValueByState(box.CheckState));
            };
            EditValue = Properties.ValueUnchecked;
        }
        public override string EditorTypeName { get { return "CheckEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }
        protected override RepositoryItem CreateRepositoryItem() { var r = base.CreateRepositoryItem(); return r is RepositoryItemCheckEdit ? r : new RepositoryItemCheckEdit(); }
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;
        public bool Checked { get { return CheckState == CheckState.Checked; } set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; } }
        public CheckState CheckState { get { return Properties.GetStateByValue(EditValue); } set { EditValue = Properties.GetValueByState(value); } }
        public override string Text { get { return Properties.Caption; } set { Properties.Caption = value; } }
        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            Properties.RaiseCheckedChanged(this); CheckedChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseCheckStateChanged(this); CheckStateChanged?.Invoke(this, EventArgs.Empty);
        }
        protected override void UpdateDisplay()
        {
            updating = true;
            try
            {
                box.ThreeState = Properties.AllowGrayed; // a click cycles through grayed only when allowed; a null value still shows as NullStyle says
                box.CheckState = Properties.GetStateByValue(EditValue);
                box.Text = Properties.Caption;
            }
            finally { updating = false; }
        }
        protected internal override void OnPropertiesChanged() { box.AutoCheck = !Properties.ReadOnly; box.Enabled = Properties.Enabled; base.OnPropertiesChanged(); }
        public void Toggle() { Checked = !Checked; }
    }

    /// <summary>A picture editor over a PictureBox; EditValue is an Image or its bytes.</summary>
    public class PictureEdit : BaseEdit
    {
        readonly PictureBox box = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
        public PictureEdit() { Controls.Add(box); Forward(box); }
        public override string EditorTypeName { get { return "PictureEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemPictureEdit Properties { get { return (RepositoryItemPictureEdit)base.Properties; } }
        protected override RepositoryItem CreateRepositoryItem() { var r = base.CreateRepositoryItem(); return r is RepositoryItemPictureEdit ? r : new RepositoryItemPictureEdit(); }
        public Image Image { get { return box.Image; } set { EditValue = value; } }
        public event EventHandler ImageChanged;
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); ImageChanged?.Invoke(this, EventArgs.Empty); }
        protected override void UpdateDisplay()
        {
            var v = EditValue;
            if (v is Image) box.Image = (Image)v;
            else if (v is byte[] && ((byte[])v).Length > 0) { try { box.Image = Image.FromStream(new System.IO.MemoryStream((byte[])v)); } catch (ArgumentException) { box.Image = null; } }
            else box.Image = null;
        }
        protected internal override void OnPropertiesChanged()
        {
            switch (Properties.SizeMode)
            {
                case PictureSizeMode.Clip: box.SizeMode = PictureBoxSizeMode.Normal; break;
                case PictureSizeMode.Stretch: case PictureSizeMode.StretchHorizontal: case PictureSizeMode.StretchVertical: box.SizeMode = PictureBoxSizeMode.StretchImage; break;
                default: box.SizeMode = PictureBoxSizeMode.Zoom; break;
            }
            base.OnPropertiesChanged();
        }
        /// <summary>The image's place as the PictureBox shows it (zoomed to fit, centred).</summary>
        public DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo GetViewInfo()
        {
            var vi = new DevExpress.XtraEditors.ViewInfo.PictureEditViewInfo(Properties) { Image = box.Image, Bounds = ClientRectangle, EditValue = EditValue };
            var img = box.Image;
            if (img != null && img.Width > 0 && img.Height > 0)
            {
                vi.PictureSourceBounds = new RectangleF(0, 0, img.Width, img.Height);
                var cs = box.ClientSize;
                float scale = box.SizeMode == PictureBoxSizeMode.Zoom ? Math.Min((float)cs.Width / img.Width, (float)cs.Height / img.Height) : 1f;
                float w = box.SizeMode == PictureBoxSizeMode.StretchImage ? cs.Width : img.Width * scale;
                float h = box.SizeMode == PictureBoxSizeMode.StretchImage ? cs.Height : img.Height * scale;
                vi.PictureScreenBounds = new RectangleF((cs.Width - w) / 2f, (cs.Height - h) / 2f, w, h);
            }
            return vi;
        }
        public void LoadImage() { using (var d = new OpenFileDialog()) if (d.ShowDialog(this) == DialogResult.OK) EditValue = Image.FromFile(d.FileName); }
    }
    public class ImageEdit : PopupBaseEdit
    {
        public override string EditorTypeName { get { return "ImageEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemImageEdit Properties { get { return (RepositoryItemImageEdit)base.Properties; } }
        protected override RepositoryItemTextEdit CreateDefaultProperties() { return new RepositoryItemImageEdit(); }
        public Image Image { get { return EditValue as Image; } set { EditValue = value; } }
    }

    /// <summary>An editor whose drop-down is a PopupContainerControl that the screen fills.</summary>
    public class PopupContainerEdit : PopupBaseEdit
    {
        public override string EditorTypeName { get { return "PopupContainerEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemPopupContainerEdit Properties { get { return (RepositoryItemPopupContainerEdit)base.Properties; } }
        protected override RepositoryItemTextEdit CreateDefaultProperties() { return new RepositoryItemPopupContainerEdit(); }
        public event QueryResultValueEventHandler QueryResultValue;
        public event QueryDisplayTextEventHandler QueryDisplayText;
        protected override Control CreatePopupContent()
        {
            var c = Properties.PopupControl;
            if (c == null) return null;
            c.OwnerEdit = this;
            if (c.Parent != null) c.Parent.Controls.Remove(c);
            c.Visible = true;
            return c;
        }
        protected override object GetPopupValue(Control content)
        {
            var e = new QueryResultValueEventArgs { Value = EditValue };
            Properties.RaiseQueryResultValue(this, e); QueryResultValue?.Invoke(this, e);
            return e.Value;
        }
        public override string DisplayText
        {
            get
            {
                string text = base.DisplayText;
                var e = new QueryDisplayTextEventArgs(EditValue, text);
                QueryDisplayText?.Invoke(this, e);
                return e.DisplayText;
            }
        }
    }
    public class PopupContainerControl : PanelControl
    {
        public PopupContainerControl() { Visible = false; }
        public PopupContainerEdit OwnerEdit { get; internal set; }
    }

    public class TokenEdit : PopupBaseEdit
    {
        public override string EditorTypeName { get { return "TokenEdit"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemTokenEdit Properties { get { return (RepositoryItemTokenEdit)base.Properties; } }
        protected override RepositoryItemTextEdit CreateDefaultProperties() { return new RepositoryItemTokenEdit(); }
        public List<TokenEditToken> SelectedItems
        {
            get
            {
                var l = new List<TokenEditToken>();
                foreach (var part in (Convert.ToString(EditValue) ?? string.Empty).Split(','))
                {
                    string v = part.Trim(); if (v.Length == 0) continue;
                    var t = Properties.Tokens.Find(x => Equals(Convert.ToString(x.Value), v));
                    l.Add(t ?? new TokenEditToken(v));
                }
                return l;
            }
        }
        /// <summary>Marks the token with this value as selected: it joins EditValue once.</summary>
        public void CheckItem(object value)
        {
            string v = Convert.ToString(value);
            if (SelectedItems.Exists(x => Equals(Convert.ToString(x.Value), v))) return;
            string cur = Convert.ToString(EditValue);
            EditValue = string.IsNullOrEmpty(cur) ? v : cur.TrimEnd(',', ' ') + ", " + v;
        }
        protected override Control CreatePopupContent()
        {
            var list = new ListBox { IntegralHeight = false, BorderStyle = System.Windows.Forms.BorderStyle.None, Width = Math.Max(Width, 120) };
            foreach (var t in Properties.Tokens) list.Items.Add(t);
            list.Height = Math.Max(1, Math.Min(Properties.Tokens.Count, 10)) * list.ItemHeight + 4;
            list.MouseClick += (s, e) => { var t = list.SelectedItem as TokenEditToken; if (t != null) Properties.RaiseTokenClick(this, new TokenEditTokenClickEventArgs(t)); AcceptPopup(); };
            return list;
        }
        protected override object GetPopupValue(Control content)
        {
            var t = ((ListBox)content).SelectedItem as TokenEditToken;
            if (t == null) return EditValue;
            string cur = Convert.ToString(EditValue);
            return string.IsNullOrEmpty(cur) ? Convert.ToString(t.Value) : cur + ", " + t.Value;
        }
    }

    /// <summary>Radio buttons for the items; EditValue is the chosen item's Value.</summary>
    public class RadioGroup : BaseEdit
    {
        readonly TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Fill };
        bool updating;
        public RadioGroup() { Controls.Add(panel); Forward(panel); Size = new Size(100, 96); }
        public override string EditorTypeName { get { return "RadioGroup"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)base.Properties; } }
        protected override RepositoryItem CreateRepositoryItem() { var r = base.CreateRepositoryItem(); return r is RepositoryItemRadioGroup ? r : new RepositoryItemRadioGroup(); }
        public event EventHandler SelectedIndexChanged;
        public int SelectedIndex
        {
            get { return Properties.Items.GetItemIndexByValue(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); Properties.RaiseSelectedIndexChanged(this); SelectedIndexChanged?.Invoke(this, EventArgs.Empty); }
        protected internal override void OnPropertiesChanged()
        {
            panel.SuspendLayout();
            panel.Controls.Clear();
            int n = Properties.Items.Count, cols = Properties.Columns > 0 ? Properties.Columns : AutoColumns(n);
            panel.ColumnCount = cols; panel.RowCount = Math.Max(1, (n + cols - 1) / cols);
            panel.ColumnStyles.Clear(); for (int c = 0; c < cols; c++) panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / cols));
            for (int i = 0; i < n; i++)
            {
                var item = Properties.Items[i];
                var rb = new RadioButton { Text = item.Description, Enabled = item.Enabled && !Properties.ReadOnly, Visible = item.Visible, AutoSize = true, Tag = item };
                rb.CheckedChanged += (s, e) => { if (!updating && rb.Checked) SetEditValueFromInput(item.Value); };
                panel.Controls.Add(rb, i % cols, i / cols);
            }
            panel.ResumeLayout();
            base.OnPropertiesChanged();
        }
        /// <summary>Columns 0: as many columns as the items need in the rows the height holds (a short, wide group shows its items in one row).</summary>
        int AutoColumns(int n) { using (var probe = new RadioButton { AutoSize = true, Font = Font }) { int rows = Math.Max(1, ClientSize.Height / (probe.PreferredSize.Height + probe.Margin.Vertical)); return Math.Max(1, (n + rows - 1) / rows); } }
        protected override void OnResize(EventArgs e) { base.OnResize(e); if (Properties.Columns <= 0 && AutoColumns(Properties.Items.Count) != panel.ColumnCount) OnPropertiesChanged(); }
        protected override void UpdateDisplay()
        {
            updating = true;
            try { int sel = SelectedIndex; foreach (Control c in panel.Controls) { var rb = c as RadioButton; if (rb != null) rb.Checked = Properties.Items.GetItemIndexByValue(((RadioGroupItem)rb.Tag).Value) == sel && sel >= 0; } }
            finally { updating = false; }
        }
    }

    public class ProgressBarControl : BaseEdit
    {
        readonly ProgressBar bar = new ProgressBar { Dock = DockStyle.Fill };
        public ProgressBarControl() { Controls.Add(bar); Forward(bar); EditValue = 0; }
        public override string EditorTypeName { get { return "ProgressBarControl"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemProgressBar Properties { get { return (RepositoryItemProgressBar)base.Properties; } }
        protected override RepositoryItem CreateRepositoryItem() { var r = base.CreateRepositoryItem(); return r is RepositoryItemProgressBar ? r : new RepositoryItemProgressBar(); }
        public int Position { get { try { return Convert.ToInt32(EditValue); } catch { return 0; } } set { EditValue = Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, value)); } }
        public event EventHandler PositionChanged;
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); PositionChanged?.Invoke(this, EventArgs.Empty); }
        public void Increment(int value) { Position += value; }
        public void PerformStep() { Position += Properties.Step; }
        public void Decrement(int value) { Position -= value; }
        protected override void UpdateDisplay()
        {
            bar.Minimum = Math.Min(Properties.Minimum, Properties.Maximum); bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
            bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, Position));
        }
    }
    public class MarqueeProgressBarControl : BaseEdit
    {
        readonly ProgressBar bar = new ProgressBar { Dock = DockStyle.Fill, Style = ProgressBarStyle.Marquee };
        public MarqueeProgressBarControl() { Controls.Add(bar); Forward(bar); }
        public override string EditorTypeName { get { return "MarqueeProgressBarControl"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemMarqueeProgressBar Properties { get { return (RepositoryItemMarqueeProgressBar)base.Properties; } }
        protected override RepositoryItem CreateRepositoryItem() { var r = base.CreateRepositoryItem(); return r is RepositoryItemMarqueeProgressBar ? r : new RepositoryItemMarqueeProgressBar(); }
        protected internal override void OnPropertiesChanged() { bar.MarqueeAnimationSpeed = Properties.Stopped ? 0 : Properties.MarqueeAnimationSpeed; base.OnPropertiesChanged(); }
        protected override void UpdateDisplay() { }
    }
    public class TrackBarControl : BaseEdit
    {
        readonly TrackBar bar = new TrackBar { Dock = DockStyle.Fill };
        bool updating;
        public TrackBarControl()
        {
            Controls.Add(bar); Forward(bar);
            bar.ValueChanged += (s, e) => { if (!updating && !Properties.ReadOnly) SetEditValueFromInput(bar.Value); };
            EditValue = 0;
        }
        public override string EditorTypeName { get { return "TrackBarControl"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemTrackBar Properties { get { return (RepositoryItemTrackBar)base.Properties; } }
        protected override RepositoryItem CreateRepositoryItem() { var r = base.CreateRepositoryItem(); return r is RepositoryItemTrackBar ? r : CreateDefault(); }
        protected virtual RepositoryItemTrackBar CreateDefault() { return new RepositoryItemTrackBar(); }
        public int Value { get { try { return Convert.ToInt32(EditValue); } catch { return 0; } } set { EditValue = value; } }
        public event EventHandler ValueChanged;
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); ValueChanged?.Invoke(this, EventArgs.Empty); }
        protected override void UpdateDisplay()
        {
            updating = true;
            try
            {
                bar.Minimum = Math.Min(Properties.Minimum, Properties.Maximum); bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
                bar.SmallChange = Properties.SmallChange; bar.LargeChange = Properties.LargeChange; bar.TickFrequency = Math.Max(1, Properties.TickFrequency);
                bar.TickStyle = Properties.TickStyle; bar.Orientation = Properties.Orientation;
                bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, Value));
            }
            finally { updating = false; }
        }
    }
    /// <summary>Feeds a range control from a numeric scale: the range the user picks.</summary>
    public class NumericRangeControlClient : System.ComponentModel.Component
    {
        public object Minimum { get; set; }
        public object Maximum { get; set; }
        public object RulerDelta { get; set; }
    }

    public class ZoomTrackBarControl : TrackBarControl
    {
        public override string EditorTypeName { get { return "ZoomTrackBarControl"; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemZoomTrackBar Properties { get { return (RepositoryItemZoomTrackBar)base.Properties; } }
        protected override RepositoryItemTrackBar CreateDefault() { return new RepositoryItemZoomTrackBar(); }
    }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    /// <summary>A label.</summary>
    public class LabelControl : Label
    {
        LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;
        public LabelControl() { AutoSize = true; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
        public new LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set { autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; }
        }
        public bool AllowHtmlString { get; set; }
        public LineOrientation LineOrientation { get; set; }
        public bool LineVisible { get; set; }
        public LabelLineStyle LineStyle { get; set; }
        public Color LineColor { get; set; }
        public IStyleController StyleController { get; set; }
        public string ToolTip { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public ImageAlignToText ImageAlignToText { get; set; }
        public object ImageOptions { get; set; }
        public bool ShowLineShadow { get; set; }
        public int IndentBetweenImageAndText { get; set; }
    }
    public enum LineOrientation { Default, Horizontal, Vertical }
    public enum LabelLineStyle { Default, Solid, Dash, Dot }

    public class BaseButton : Button
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
        public IStyleController StyleController { get; set; }
        public string ToolTip { get; set; }
        public string ToolTipTitle { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public BorderStyles ButtonStyle { get; set; }
        public bool AllowFocus { get { return TabStop; } set { TabStop = value; } }
        public bool AllowHtmlDraw { get; set; }
        public DefaultBoolean AllowGlyphSkinning { get; set; }
        public bool ShowFocusRectangle { get; set; }
        public bool AutoWidthInLayoutControl { get; set; }
    }
    /// <summary>A push button.</summary>
    public class SimpleButton : BaseButton
    {
        public Image Glyph { get { return Image; } set { Image = value; } }
        public ImageLocation ImageLocation { get; set; }
        public SimpleButtonImageOptions ImageOptions { get; } = new SimpleButtonImageOptions();
        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
        public AppearanceObject AppearancePressed { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public PaintStyles PaintStyle { get; set; }
        public bool AllowDrawFocusRectangle { get; set; }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); if (AutoWidthInLayoutControl && Parent != null) Parent.PerformLayout(); }   // its layout item follows its text
    }
    public enum PaintStyles { Default, Light }
    public class SimpleButtonImageOptions
    {
        public Image Image { get; set; }
        public Image SvgImage { get; set; }
        public ImageLocation Location { get; set; }
        public int ImageIndex { get; set; } = -1;
        public object ImageList { get; set; }
        public ImageAlignToText ImageToTextAlignment { get; set; }
        public int ImageToTextIndent { get; set; }
        public Size SvgImageSize { get; set; }
    }
    public class DropDownButton : SimpleButton
    {
        public object DropDownControl { get; set; }
        public bool ShowArrowButton { get; set; } = true;
        public bool ActAsDropDown { get; set; }
        public event EventHandler ArrowButtonClick;
        public event EventHandler ShowDropDownControl;
        /// <summary>Shows the drop-down control (a context menu, popup menu or control) below the button.</summary>
        public void ShowDropDown()
        {
            ShowDropDownControl?.Invoke(this, EventArgs.Empty);
            var menu = DropDownControl as ContextMenuStrip;
            if (menu != null) { menu.Show(this, new Point(0, Height)); return; }
            var dx = DropDownControl as DevExpress.Utils.Menu.DXPopupMenu;
            if (dx != null) dx.ShowPopup(this, new Point(0, Height));
        }
        public void HideDropDown() { var menu = DropDownControl as ContextMenuStrip; if (menu != null) menu.Close(); }
    }
    /// <summary>A button that stays down (Checked) until pressed again; GroupIndex makes a set of exclusive buttons.</summary>
    public class CheckButton : SimpleButton
    {
        bool isChecked;
        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard;
                if (value && GroupIndex > 0 && Parent != null)
                    foreach (Control c in Parent.Controls) { var b = c as CheckButton; if (b != null && b != this && b.GroupIndex == GroupIndex) b.Checked = false; }
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public int GroupIndex { get; set; }
        public bool AllowAllUnchecked { get; set; }
        public event EventHandler CheckedChanged;
        protected override void OnClick(EventArgs e) { Checked = GroupIndex > 0 && !AllowAllUnchecked ? true : !Checked; base.OnClick(e); }
    }

    /// <summary>A panel.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
        public new BorderStyles BorderStyle { get; set; }
        public bool AllowTouchScroll { get; set; }
        public bool ContentImageAlignment { get; set; }
        public Image ContentImage { get; set; }
        public IStyleController StyleController { get; set; }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }
    /// <summary>A panel with a caption.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
        public BorderStyles BorderStyle { get; set; }
        public bool ShowCaption { get; set; } = true;
        public Locations CaptionLocation { get; set; }
        public HorzAlignment CaptionImageAlignment { get; set; }
        public GroupElementLocation CaptionImageLocation { get; set; }
        public Image CaptionImage { get; set; }
        public object CaptionImageOptions { get; set; }
        public IStyleController StyleController { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl() { AutoScroll = true; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
        public bool FireScrollEventOnMouseWheel { get; set; }
        public bool AlwaysScrollActiveControlIntoView { get; set; }
        public new ScrollProperties VerticalScroll { get { return base.VerticalScroll; } }
    }

    /// <summary>A user control.</summary>
    public class XtraUserControl : UserControl
    {
        bool loaded;
        /// <summary>A user control bound as an editor (PopupGridEdit's DisplayText) writes its empty value back as the editors do.</summary>
        public XtraUserControl() { DataBindings.CollectionChanged += (s, e) => { var b = e.Element as Binding; if (e.Action == CollectionChangeAction.Add && b != null) b.Parse += BaseEdit.ParseNullValue; }; }
        protected override void OnLoad(EventArgs e) { base.OnLoad(e); if (!loaded) { loaded = true; OnFirstLoad(); } }
        /// <summary>Runs once, at the first Load.</summary>
        protected virtual void OnFirstLoad() { }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
        public SuperToolTip SuperTip { get; set; }
        public ToolTipController ToolTipController { get; set; }
        // A control whose Text answers null makes a window on Windows; Mono's X11 driver fails on the null caption.
        protected override CreateParams CreateParams { get { var cp = base.CreateParams; if (cp.Caption == null) cp.Caption = string.Empty; return cp; } }
    }
    /// <summary>A form.</summary>
    public class XtraForm : Form
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
        public FormIconOptions IconOptions { get; } = new FormIconOptions();
        public DefaultBoolean AllowFormSkin { get; set; }
        public bool AllowMdiBar { get; set; }
        public DefaultBoolean ShowMdiChildCaptionInParentTitle { get; set; }
        public string MdiChildCaptionFormatString { get; set; }
        public bool CloseBox { get; set; } = true;
        public DefaultBoolean FormBorderEffect { get; set; }
        public Color ActiveGlowColor { get; set; }
        public Color InactiveGlowColor { get; set; }
        public string HtmlText { get; set; }
        /// <summary>
        /// A font smaller than the designer's (DejaVu Sans 8.25 measures 7x14 against 7x16) leaves the form its designed
        /// size: the layout stand-in keeps its items' designed sizes, so a form shrunk by the font cut off its layout (Search).
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified) { base.ScaleControl(new SizeF(Math.Max(1f, factor.Width), Math.Max(1f, factor.Height)), specified); }
        static readonly System.Reflection.MethodInfo fireValidating = typeof(Control).GetMethod("FireValidating", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new[] { typeof(CancelEventArgs) }, null);
        static readonly System.Reflection.MethodInfo fireValidated = typeof(Control).GetMethod("FireValidated", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null);
        /// <summary>
        /// Closing validates the control being edited and the controls that hold it, as .NET's Form does;
        /// Mono's close validates every control of the form, whose bindings then write back editors the
        /// user never touched (an empty spin edit as 0, an empty lookup into a setter that refuses null).
        /// </summary>
        public override bool ValidateChildren()
        {
            if (fireValidating == null || fireValidated == null) return base.ValidateChildren();
            Control c = ActiveControl;
            while (c is ContainerControl && ((ContainerControl)c).ActiveControl != null) c = ((ContainerControl)c).ActiveControl;
            for (; c != null && c != this; c = c.Parent)
            {
                if (!c.CausesValidation) continue;
                var e = new CancelEventArgs();
                fireValidating.Invoke(c, new object[] { e });
                if (e.Cancel) return false;
                fireValidated.Invoke(c, null);
            }
            return true;
        }
    }
    public class FormIconOptions
    {
        public Image Image { get; set; }
        public Icon Icon { get; set; }
        public bool ShowIcon { get; set; } = true;
    }

    public enum SplitPanelVisibility { Both, Panel1, Panel2 }
    public enum SplitFixedPanel { None, Panel1, Panel2 }
    public class SplitGroupPanel : Panel
    {
        public bool ShowCaption { get; set; }
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public string Caption { get { return Text; } set { Text = value; } }
    }
    /// <summary>Two panels with a movable splitter (a WinForms SplitContainer).</summary>
    public class SplitContainerControl : Control, ISupportInitialize
    {
        readonly SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, FixedPanel = System.Windows.Forms.FixedPanel.Panel1 };
        readonly SplitGroupPanel panel1 = new SplitGroupPanel { Dock = DockStyle.Fill };
        readonly SplitGroupPanel panel2 = new SplitGroupPanel { Dock = DockStyle.Fill };
        SplitPanelVisibility panelVisibility;
        // the position set or dragged: one set while the panels are narrower (e.g. a designer's, before the control is docked) takes effect once they are wide enough
        int position;
        bool applying;
        public SplitContainerControl()
        {
            position = split.SplitterDistance;
            split.Panel1.Controls.Add(panel1); split.Panel2.Controls.Add(panel2);
            split.SplitterMoved += (s, e) => { if (applying) return; position = split.SplitterDistance; SplitterPositionChanged?.Invoke(this, EventArgs.Empty); };
            split.SizeChanged += (s, e) => ApplyPosition();
            Controls.Add(split);
            Size = new Size(200, 100);
        }
        public SplitGroupPanel Panel1 { get { return panel1; } }
        public SplitGroupPanel Panel2 { get { return panel2; } }
        public bool Horizontal { get { return split.Orientation == Orientation.Vertical; } set { split.Orientation = value ? Orientation.Vertical : Orientation.Horizontal; } }
        public int SplitterPosition { get { return position; } set { position = Math.Max(0, value); ApplyPosition(); } }
        void ApplyPosition()
        {
            if (split.SplitterDistance == position) return;
            applying = true;
            try { split.SplitterDistance = position; } catch (InvalidOperationException) { } catch (ArgumentException) { } finally { applying = false; }
        }
        public SplitFixedPanel FixedPanel { get { return (SplitFixedPanel)split.FixedPanel; } set { split.FixedPanel = (System.Windows.Forms.FixedPanel)value; } }
        public SplitPanelVisibility PanelVisibility
        {
            get { return panelVisibility; }
            set { panelVisibility = value; split.Panel1Collapsed = value == SplitPanelVisibility.Panel2; split.Panel2Collapsed = value == SplitPanelVisibility.Panel1; }
        }
        public bool IsPanelCollapsed { get { return split.Panel1Collapsed || split.Panel2Collapsed; } }
        public bool Collapsed { get; set; }
        public SplitCollapsePanel CollapsePanel { get; set; }
        public bool ShowCaption { get; set; }
        public DefaultBoolean ShowSplitGlyph { get; set; }
        public bool AlwaysScrollActiveControlIntoView { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
        public event EventHandler SplitterPositionChanged;
        public event EventHandler SplitGroupPanelCollapsed;
        public void BeginInit() { }
        public void EndInit() { }
        public void SetPanelCollapsed(bool collapsed) { PanelVisibility = collapsed ? (FixedPanel == SplitFixedPanel.Panel2 ? SplitPanelVisibility.Panel1 : SplitPanelVisibility.Panel2) : SplitPanelVisibility.Both; }
    }
    public enum SplitCollapsePanel { None, Panel1, Panel2 }

    public class BaseListBoxControl : BaseStyleControl
    {
        protected readonly ListBox list;
        internal BaseListBoxControl(ListBox list)
        {
            this.list = list; list.Dock = DockStyle.Fill;
            Controls.Add(list); Forward(list);
            list.SelectedIndexChanged += (s, e) => { SelectedIndexChanged?.Invoke(this, EventArgs.Empty); SelectedValueChanged?.Invoke(this, EventArgs.Empty); };
            Size = new Size(120, 96);
        }
        public object DataSource { get { return list.DataSource; } set { list.DataSource = value; } }
        public string DisplayMember { get { return list.DisplayMember; } set { list.DisplayMember = value; } }
        public string ValueMember { get { return list.ValueMember; } set { list.ValueMember = value; } }
        public int SelectedIndex { get { return list.SelectedIndex; } set { list.SelectedIndex = value; } }
        public object SelectedItem { get { return list.SelectedItem; } set { list.SelectedItem = value; } }
        public object SelectedValue { get { return list.SelectedValue; } set { list.SelectedValue = value; } }
        public SelectionMode SelectionMode { get { return list.SelectionMode; } set { list.SelectionMode = value; } }
        public ListBox.SelectedObjectCollection SelectedItems { get { return list.SelectedItems; } }
        public ListBox.SelectedIndexCollection SelectedIndices { get { return list.SelectedIndices; } }
        public int ItemHeight { get { return list.ItemHeight; } set { list.ItemHeight = value; } }
        public bool HotTrackItems { get; set; }
        public bool MultiColumn { get { return list.MultiColumn; } set { list.MultiColumn = value; } }
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        public int ItemCount { get { return list.Items.Count; } }
        public object GetItem(int index) { return list.Items[index]; }
        public string GetItemText(int index) { return list.GetItemText(list.Items[index]); }
        public object GetItemValue(int index) { return list.Items[index]; }
        public int IndexFromPoint(Point p) { return list.IndexFromPoint(p); }
        public void SetSelected(int index, bool value) { list.SetSelected(index, value); }
        public void BeginUpdate() { list.BeginUpdate(); }
        public void EndUpdate() { list.EndUpdate(); }
        public int FindString(string s) { return list.FindString(s); }
        public int TopIndex { get { return list.TopIndex; } set { list.TopIndex = value; } }
        public void UnSelectAll() { list.ClearSelected(); }
    }
    public class ListBoxControl : BaseListBoxControl
    {
        public ListBoxControl() : base(new ListBox { IntegralHeight = false }) { }
        public ListBox.ObjectCollection Items { get { return list.Items; } }
    }

    /// <summary>A list with check boxes; items are CheckedListBoxItem (value, description, state).</summary>
    public class CheckedListBoxControl : BaseListBoxControl, ISupportInitialize
    {
        readonly CheckedListBoxItemCollection items;
        public CheckedListBoxControl() : base(new CheckedListBox { IntegralHeight = false, CheckOnClick = true })
        {
            items = new CheckedListBoxItemCollection(this);
            Box.ItemCheck += (s, e) =>
            {
                if (syncing) return;
                var c = new DevExpress.XtraEditors.Controls.ItemCheckingEventArgs(e.Index, e.NewValue, e.CurrentValue);
                ItemChecking?.Invoke(this, c);
                if (c.Cancel) { e.NewValue = e.CurrentValue; return; }
                var item = e.Index < items.Count ? items[e.Index] : null;
                if (item != null) item.CheckState = e.NewValue;
                BeginInvokeIfCreated(() => ItemCheck?.Invoke(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(e.Index, e.NewValue)));
            };
        }
        void BeginInvokeIfCreated(Action a) { if (IsHandleCreated) BeginInvoke(a); else a(); }
        bool syncing;
        CheckedListBox Box { get { return (CheckedListBox)list; } }
        public CheckedListBoxItemCollection Items { get { return items; } }
        public bool CheckOnClick { get { return Box.CheckOnClick; } set { Box.CheckOnClick = value; } }
        public string CheckMember { get; set; }
        public event DevExpress.XtraEditors.Controls.ItemCheckEventHandler ItemCheck;
        public event DevExpress.XtraEditors.Controls.ItemCheckingEventHandler ItemChecking;
        public List<object> CheckedItems { get { var l = new List<object>(); foreach (CheckedListBoxItem i in items) if (i.CheckState == CheckState.Checked) l.Add(i.Value); return l; } }
        public List<int> CheckedIndices { get { var l = new List<int>(); for (int i = 0; i < items.Count; i++) if (items[i].CheckState == CheckState.Checked) l.Add(i); return l; } }
        public int CheckedItemsCount { get { return CheckedIndices.Count; } }
        public void SetItemChecked(int index, bool value) { SetItemCheckState(index, value ? CheckState.Checked : CheckState.Unchecked); }
        public void SetItemCheckState(int index, CheckState state) { if (index >= 0 && index < items.Count) { items[index].CheckState = state; Box.SetItemCheckState(index, state); } }
        public bool GetItemChecked(int index) { return index >= 0 && index < items.Count && items[index].CheckState == CheckState.Checked; }
        public CheckState GetItemCheckState(int index) { return index >= 0 && index < items.Count ? items[index].CheckState : CheckState.Unchecked; }
        public void CheckAll() { for (int i = 0; i < items.Count; i++) SetItemChecked(i, true); }
        public void UnCheckAll() { for (int i = 0; i < items.Count; i++) SetItemChecked(i, false); }
        public void BeginInit() { }
        public void EndInit() { }
        internal void Sync()
        {
            syncing = true;
            try
            {
                Box.Items.Clear();
                foreach (CheckedListBoxItem i in items) Box.Items.Add(i, i.CheckState);
            }
            finally { syncing = false; }
        }
    }
    public class CheckedListBoxItemCollection : CollectionBase
    {
        readonly CheckedListBoxControl owner;
        internal CheckedListBoxItemCollection(CheckedListBoxControl owner) { this.owner = owner; }
        public CheckedListBoxItem this[int index] { get { return (CheckedListBoxItem)List[index]; } }
        public int Add(object value) { return List.Add(value as CheckedListBoxItem ?? new CheckedListBoxItem(value)); }
        public int Add(object value, bool isChecked) { return List.Add(new CheckedListBoxItem(value, isChecked)); }
        public int Add(object value, string description) { return List.Add(new CheckedListBoxItem(value, description)); }
        public int Add(object value, CheckState state, bool enabled) { return List.Add(new CheckedListBoxItem(value, state, enabled)); }
        public void AddRange(CheckedListBoxItem[] items) { foreach (var i in items) List.Add(i); }
        public void AddRange(object[] items) { foreach (var i in items) Add(i); }
        public void Remove(object item) { List.Remove(item); }
        public void Insert(int index, object item) { List.Insert(index, item as CheckedListBoxItem ?? new CheckedListBoxItem(item)); }
        public int IndexOf(object item) { return List.IndexOf(item); }
        public bool Contains(object item) { return List.Contains(item); }
        public void BeginUpdate() { }
        public void EndUpdate() { owner.Sync(); }
        protected override void OnClearComplete() { owner.Sync(); }
        protected override void OnInsertComplete(int index, object value) { owner.Sync(); }
        protected override void OnRemoveComplete(int index, object value) { owner.Sync(); }
    }

    /// <summary>A message box; the caption and buttons are those of the WinForms MessageBox.</summary>
    public static class XtraMessageBox
    {
        public static bool AllowHtmlText { get; set; }
        public static bool AllowCustomLookAndFeel { get; set; }
        public static DialogResult Show(string text) { return MessageBox.Show(text); }
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(text, caption); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text, caption, buttons); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(text, caption, buttons, icon, defaultButton); }
        public static DialogResult Show(IWin32Window owner, string text) { return MessageBox.Show(owner, text); }
        public static DialogResult Show(IWin32Window owner, string text, string caption) { return MessageBox.Show(owner, text, caption); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(owner, text, caption, buttons); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton); }
        public static DialogResult Show(UserLookAndFeel lookAndFeel, string text) { return MessageBox.Show(text); }
        public static DialogResult Show(UserLookAndFeel lookAndFeel, string text, string caption) { return MessageBox.Show(text, caption); }
        public static DialogResult Show(UserLookAndFeel lookAndFeel, string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text, caption, buttons); }
        public static DialogResult Show(UserLookAndFeel lookAndFeel, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
        public static DialogResult Show(UserLookAndFeel lookAndFeel, IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
        public static DialogResult Show(XtraMessageBoxArgs args)
        {
            var buttons = args.Buttons;
            MessageBoxButtons mb = MessageBoxButtons.OK;
            if (buttons != null && buttons.Length > 0)
            {
                var set = new HashSet<DialogResult>(buttons);
                if (set.Contains(DialogResult.Abort)) mb = MessageBoxButtons.AbortRetryIgnore;
                else if (set.Contains(DialogResult.Yes) && set.Contains(DialogResult.Cancel)) mb = MessageBoxButtons.YesNoCancel;
                else if (set.Contains(DialogResult.Yes)) mb = MessageBoxButtons.YesNo;
                else if (set.Contains(DialogResult.Retry)) mb = MessageBoxButtons.RetryCancel;
                else if (set.Contains(DialogResult.Cancel)) mb = MessageBoxButtons.OKCancel;
            }
            return args.Owner != null ? MessageBox.Show(args.Owner, args.Text, args.Caption, mb) : MessageBox.Show(args.Text, args.Caption, mb);
        }
    }
    /// <summary>The message box window: shows prepared arguments through XtraMessageBox.</summary>
    public class XtraMessageBoxForm : XtraForm
    {
        public DialogResult ShowMessageBoxDialog(XtraMessageBoxArgs args) { return XtraMessageBox.Show(args); }
    }
    public class XtraMessageBoxArgs
    {
        public XtraMessageBoxArgs() { }
        public XtraMessageBoxArgs(IWin32Window owner, string text, string caption, DialogResult[] buttons, Icon icon, int defaultButtonIndex)
        { Owner = owner; Text = text; Caption = caption; Buttons = buttons; Icon = icon; DefaultButtonIndex = defaultButtonIndex; }
        public XtraMessageBoxArgs(UserLookAndFeel lookAndFeel, IWin32Window owner, string text, string caption, DialogResult[] buttons, Icon icon, int defaultButtonIndex)
            : this(owner, text, caption, buttons, icon, defaultButtonIndex) { }
        public IWin32Window Owner { get; set; }
        public string Text { get; set; }
        public string Caption { get; set; }
        public DialogResult[] Buttons { get; set; }
        public Icon Icon { get; set; }
        public int DefaultButtonIndex { get; set; }
        public DefaultBoolean AllowHtmlText { get; set; }
        public bool DoNotShowAgainCheckBoxVisible { get; set; }
        public event EventHandler Showing;
    }

    public enum NavigatorButtonType { Custom, First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit }
    public enum NavigatorButtonsTextLocation { None, Begin, Center, End }
    public class NavigatorButtonBase
    {
        bool enabled = true, visible = true;
        public bool Enabled { get { return enabled; } set { enabled = value; Changed?.Invoke(); } }
        public bool Visible { get { return visible; } set { visible = value; Changed?.Invoke(); } }
        /// <summary>The navigator that draws the button redraws it.</summary>
        internal Action Changed;
        public string Hint { get; set; }
        public int ImageIndex { get; set; } = -1;
        public object Tag { get; set; }
        public virtual NavigatorButtonType ButtonType { get { return NavigatorButtonType.Custom; } }
    }
    public class NavigatorButton : NavigatorButtonBase
    {
        readonly NavigatorButtonType type;
        public NavigatorButton(NavigatorButtonType type) { this.type = type; }
        public override NavigatorButtonType ButtonType { get { return type; } }
    }
    public class NavigatorCustomButton : NavigatorButtonBase
    {
        public NavigatorCustomButton() { }
        public NavigatorCustomButton(int imageIndex) { ImageIndex = imageIndex; }
        public NavigatorCustomButton(int imageIndex, string hint) : this(imageIndex) { Hint = hint; }
        public NavigatorCustomButton(int imageIndex, int imageIndex2, bool enabled, bool visible, string hint, object tag) : this(imageIndex, hint) { Enabled = enabled; Visible = visible; Tag = tag; }
    }
    public class NavigatorButtonClickEventArgs : EventArgs
    {
        public NavigatorButtonClickEventArgs(NavigatorButtonBase button) { Button = button; }
        public NavigatorButtonBase Button { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);
    public class NavigatorButtonCollection : List<NavigatorButtonBase>
    {
        public NavigatorButton First { get; } = new NavigatorButton(NavigatorButtonType.First);
        public NavigatorButton PrevPage { get; } = new NavigatorButton(NavigatorButtonType.PrevPage);
        public NavigatorButton Prev { get; } = new NavigatorButton(NavigatorButtonType.Prev);
        public NavigatorButton Next { get; } = new NavigatorButton(NavigatorButtonType.Next);
        public NavigatorButton NextPage { get; } = new NavigatorButton(NavigatorButtonType.NextPage);
        public NavigatorButton Last { get; } = new NavigatorButton(NavigatorButtonType.Last);
        public NavigatorButton Append { get; } = new NavigatorButton(NavigatorButtonType.Append);
        public NavigatorButton Remove { get; } = new NavigatorButton(NavigatorButtonType.Remove);
        public NavigatorButton Edit { get; } = new NavigatorButton(NavigatorButtonType.Edit);
        public NavigatorButton EndEdit { get; } = new NavigatorButton(NavigatorButtonType.EndEdit);
        public NavigatorButton CancelEdit { get; } = new NavigatorButton(NavigatorButtonType.CancelEdit);
        public List<NavigatorCustomButton> CustomButtons { get; } = new List<NavigatorCustomButton>();
        public object ImageList { get; set; }
        public event NavigatorButtonClickEventHandler ButtonClick;
        internal bool Raise(object sender, NavigatorButtonBase b) { var e = new NavigatorButtonClickEventArgs(b); ButtonClick?.Invoke(sender, e); return e.Handled; }
        internal Action<NavigatorButtonType> Navigate;
        /// <summary>Acts as a click on the button: ButtonClick handlers, then the button's own move unless handled.</summary>
        public void DoClick(NavigatorButtonBase button) { if (!Raise(Owner, button) && Navigate != null) Navigate(button.ButtonType); }
        internal object Owner;
    }
    /// <summary>A control whose records a ControlNavigator moves through (the grid).</summary>
    public interface INavigatableControl { }
    /// <summary>
    /// Record navigation and edit buttons over a binding position: each button (standard, then custom)
    /// is drawn while Visible, enabled as it is, and a click goes to ButtonClick, then to its own move.
    /// </summary>
    public class ControlNavigator : BaseControl
    {
        readonly FlowLayoutPanel strip = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
        readonly ToolTip tips = new ToolTip();
        public ControlNavigator()
        {
            Controls.Add(strip);
            Size = new Size(240, 24);
            Buttons.Owner = this; Buttons.Navigate = OnNavigate;
        }
        /// <summary>Draws the buttons as they are set now.</summary>
        void SyncButtons()
        {
            var all = new List<NavigatorButtonBase> { Buttons.First, Buttons.PrevPage, Buttons.Prev, Buttons.Next, Buttons.NextPage, Buttons.Last, Buttons.Append, Buttons.Remove, Buttons.Edit, Buttons.EndEdit, Buttons.CancelEdit };
            all.AddRange(Buttons.CustomButtons);
            foreach (var b in all)
            {
                b.Changed = SyncButtons;
                Control btn = null;
                foreach (Control c in strip.Controls) if (c.Tag == b) btn = c;
                if (btn == null)
                {
                    var nb = b;
                    btn = new Button { Margin = new Padding(0), Padding = new Padding(0), Tag = b };
                    btn.Click += (s, e) => { if (!Buttons.Raise(this, nb)) OnNavigate(nb.ButtonType); };
                    strip.Controls.Add(btn);
                }
                btn.Text = Caption(b);
                btn.Size = new Size(Math.Max(22, TextRenderer.MeasureText(btn.Text, btn.Font).Width + 10), 22);
                tips.SetToolTip(btn, b.Hint);
                btn.Visible = b.Visible;
                btn.Enabled = b.Enabled;
            }
        }
        static string Caption(NavigatorButtonBase b)
        {
            switch (b.ButtonType)
            {
                case NavigatorButtonType.First: return "|<"; case NavigatorButtonType.PrevPage: return "<<"; case NavigatorButtonType.Prev: return "<";
                case NavigatorButtonType.Next: return ">"; case NavigatorButtonType.NextPage: return ">>"; case NavigatorButtonType.Last: return ">|";
                case NavigatorButtonType.Append: return "+"; case NavigatorButtonType.Remove: return "-";
                default: return string.IsNullOrEmpty(b.Hint) ? b.ButtonType.ToString() : b.Hint;
            }
        }
        protected override void OnHandleCreated(EventArgs e) { SyncButtons(); base.OnHandleCreated(e); }
        protected override void OnLayout(LayoutEventArgs e) { SyncButtons(); base.OnLayout(e); }
        public override Size CalcBestSize() { SyncButtons(); return strip.GetPreferredSize(Size.Empty); }
        public NavigatorButtonCollection Buttons { get; } = new NavigatorButtonCollection();
        public List<NavigatorCustomButton> CustomButtons { get { return Buttons.CustomButtons; } }
        public NavigatorButtonsTextLocation TextLocation { get; set; }
        public bool ShowToolTips { get; set; }
        public object NavigatableControl { get; set; }
        public event NavigatorButtonClickEventHandler ButtonClick { add { Buttons.ButtonClick += value; } remove { Buttons.ButtonClick -= value; } }
        protected virtual void OnNavigate(NavigatorButtonType type) { }
    }
    public class DataNavigator : ControlNavigator
    {
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public int Position
        {
            get { var cm = Manager; return cm == null ? -1 : cm.Position; }
            set { var cm = Manager; if (cm != null) cm.Position = value; }
        }
        public event EventHandler PositionChanged;
        CurrencyManager Manager { get { return DataSource == null || BindingContext == null ? null : BindingContext[DataSource, DataMember ?? string.Empty] as CurrencyManager; } }
        protected override void OnNavigate(NavigatorButtonType type)
        {
            var cm = Manager; if (cm == null) return;
            switch (type)
            {
                case NavigatorButtonType.First: cm.Position = 0; break;
                case NavigatorButtonType.Prev: cm.Position = Math.Max(0, cm.Position - 1); break;
                case NavigatorButtonType.Next: cm.Position = Math.Min(cm.Count - 1, cm.Position + 1); break;
                case NavigatorButtonType.Last: cm.Position = cm.Count - 1; break;
                case NavigatorButtonType.Append: cm.AddNew(); break;
                case NavigatorButtonType.Remove: if (cm.Position >= 0) cm.RemoveAt(cm.Position); break;
            }
            PositionChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseEditViewInfo
    {
        public BaseEditViewInfo() { }
        public BaseEditViewInfo(DevExpress.XtraEditors.Repository.RepositoryItem item) { Item = item; }
        public DevExpress.XtraEditors.Repository.RepositoryItem Item { get; private set; }
        public Rectangle Bounds { get; set; }
        public object EditValue { get; set; }
        public string DisplayText { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public Rectangle ErrorIconBounds { get; set; }
        public string ErrorIconText { get; set; }
    }
    public class TextEditViewInfo : BaseEditViewInfo { public TextEditViewInfo(DevExpress.XtraEditors.Repository.RepositoryItem item) : base(item) { } }
    public class ButtonEditViewInfo : TextEditViewInfo { public ButtonEditViewInfo(DevExpress.XtraEditors.Repository.RepositoryItem item) : base(item) { } }
    public class PopupBaseEditViewInfo : ButtonEditViewInfo { public PopupBaseEditViewInfo(DevExpress.XtraEditors.Repository.RepositoryItem item) : base(item) { } }
    public class LookUpEditBaseViewInfo : PopupBaseEditViewInfo { public LookUpEditBaseViewInfo(DevExpress.XtraEditors.Repository.RepositoryItem item) : base(item) { } }
    public class GridLookUpEditBaseViewInfo : LookUpEditBaseViewInfo { public GridLookUpEditBaseViewInfo(DevExpress.XtraEditors.Repository.RepositoryItem item) : base(item) { } }
    public class PictureEditViewInfo : BaseEditViewInfo
    {
        public PictureEditViewInfo(DevExpress.XtraEditors.Repository.RepositoryItem item) : base(item) { }
        public Image Image { get; set; }
        public Rectangle PictureRect { get; set; }
        /// <summary>The part of the image shown (in image pixels).</summary>
        public RectangleF PictureSourceBounds { get; set; }
        /// <summary>Where the image is drawn on the editor.</summary>
        public RectangleF PictureScreenBounds { get; set; }
    }
    public class CheckEditViewInfo : BaseEditViewInfo
    {
        public CheckEditViewInfo(DevExpress.XtraEditors.Repository.RepositoryItem item) : base(item) { }
        public DevExpress.Utils.Drawing.CheckObjectInfoArgs CheckInfo { get; } = new DevExpress.Utils.Drawing.CheckObjectInfoArgs();
        public AppearanceObject PaintAppearance { get; } = new AppearanceObject();
        public CheckState CheckState { get { return CheckInfo.CheckState; } set { CheckInfo.CheckState = value; } }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    using DevExpress.XtraEditors.ViewInfo;
    /// <summary>Arguments of an editor painter; the stand-in's editors are drawn by their hosted WinForms controls.</summary>
    public class ControlGraphicsInfoArgs
    {
        public ControlGraphicsInfoArgs(BaseEditViewInfo viewInfo, DevExpress.Utils.Drawing.GraphicsCache cache, Rectangle bounds) { ViewInfo = viewInfo; Cache = cache; Bounds = bounds; }
        public BaseEditViewInfo ViewInfo { get; private set; }
        public DevExpress.Utils.Drawing.GraphicsCache Cache { get; private set; }
        public Graphics Graphics { get { return Cache == null ? null : Cache.Graphics; } }
        public Rectangle Bounds { get; private set; }
        public XPaintHelper Paint { get; } = new XPaintHelper();
    }
    public class XPaintHelper
    {
        public void DrawCheckBox(Graphics g, Rectangle r, ButtonState state) { ControlPaint.DrawCheckBox(g, r, state); }
        public void DrawFocusRectangle(Graphics g, Rectangle r, Color fore, Color back) { ControlPaint.DrawFocusRectangle(g, r, fore, back); }
    }
    public class BaseEditPainter
    {
        public virtual void Draw(ControlGraphicsInfoArgs info) { DrawContent(info); }
        protected virtual void DrawContent(ControlGraphicsInfoArgs info) { }
    }
    public class TextEditPainter : BaseEditPainter { }
    public class ButtonEditPainter : TextEditPainter { }
    public class CheckEditPainter : BaseEditPainter
    {
        protected override void DrawContent(ControlGraphicsInfoArgs info) { DrawCheck(info); }
        protected virtual void DrawCheck(ControlGraphicsInfoArgs info) { }
    }
}

namespace DevExpress.XtraEditors.Container
{
    public class EditorContainer : Control
    {
        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();
        public DevExpress.XtraEditors.Repository.PersistentRepository ExternalRepository { get; set; }
        public BaseEdit ActiveEditor { get; protected set; }
    }
    public class ComponentEditorContainer : EditorContainer { }
}
