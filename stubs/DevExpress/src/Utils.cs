// Stand-in for the DevExpress WinForms controls (not served by any registry): DevExpress.Utils and its
// sub-namespaces (Menu, Serializing, Drawing, Controls, Behaviors, Paint). Appearance and tooltip objects
// are plain holders of what the screens set; nothing is painted by them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True = 0, False = 1, Default = 2 }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum HKeyPrefix { Default, None, Show, Hide }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum Locations { Default, Left, Top, Right, Bottom }
    public enum ToolTipLocation { Default, BottomLeft, BottomCenter, BottomRight, TopLeft, TopCenter, TopRight, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom }
    public enum ToolTipType { Default, Standard, SuperTip, Flyout }
    public enum ToolTipIconSize { Small, Large }
    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }
    public enum GroupElementLocation { Default, BeforeText, AfterText }
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }
    public enum AnchorAlignment { Default, Left, Top, Right, Bottom }
    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }

    /// <summary>Display format of a value: FormatType picks numeric or date formatting with FormatString.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = string.Empty;
        public IFormatProvider Format { get; set; }
        public virtual string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return string.Empty;
            if (!string.IsNullOrEmpty(FormatString) && FormatType != FormatType.None)
            {
                if (FormatString.Contains("{")) return string.Format(Format ?? CultureInfo.CurrentCulture, FormatString, value);
                var f = value as IFormattable;
                if (f != null) return f.ToString(FormatString, Format ?? CultureInfo.CurrentCulture);
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }
        public void Assign(FormatInfo info) { if (info == null) return; FormatType = info.FormatType; FormatString = info.FormatString; Format = info.Format; }
        public void Reset() { FormatType = FormatType.None; FormatString = string.Empty; Format = null; }
        public bool IsEmpty { get { return FormatType == FormatType.None && string.IsNullOrEmpty(FormatString); } }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }
        public HKeyPrefix HotkeyPrefix { get; set; }
        public void Assign(TextOptions o) { if (o == null) return; HAlignment = o.HAlignment; VAlignment = o.VAlignment; WordWrap = o.WordWrap; Trimming = o.Trimming; HotkeyPrefix = o.HotkeyPrefix; }
        public StringFormat GetStringFormat() { return new StringFormat(); }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseImage { get; set; }
        public void Assign(AppearanceOptions o) { if (o == null) return; UseBackColor = o.UseBackColor; UseForeColor = o.UseForeColor; UseFont = o.UseFont; UseTextOptions = o.UseTextOptions; UseBorderColor = o.UseBorderColor; UseImage = o.UseImage; }
    }

    /// <summary>Colours, font and text options of a visual element.</summary>
    public class AppearanceObject : ICloneable
    {
        static Font defaultFont;
        public static Font DefaultFont { get { return defaultFont ?? (defaultFont = Control.DefaultFont); } set { defaultFont = value; } }
        public AppearanceObject() { }
        public AppearanceObject(AppearanceObject parent) { ParentAppearance = parent; }
        public AppearanceObject ParentAppearance { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        Font font;
        public Font Font { get { return font ?? (ParentAppearance != null ? ParentAppearance.Font : DefaultFont); } set { font = value; if (value != null) Options.UseFont = true; } }
        public System.Drawing.Drawing2D.LinearGradientMode GradientMode { get; set; }
        public Image Image { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public int FontHeight { get { return Font.Height; } }
        public int FontSizeDelta { get; set; }
        public FontStyle FontStyleDelta { get; set; }
        public Brush TextBrush { get { return new SolidBrush(ForeColor.IsEmpty ? SystemColors.ControlText : ForeColor); } }
        public Brush GetBackBrush(object cache) { return new SolidBrush(BackColor.IsEmpty ? SystemColors.Control : BackColor); }
        public Font GetFont() { return Font; }
        public Color GetForeColor() { return ForeColor; }
        public Color GetBackColor() { return BackColor; }
        public virtual void Assign(AppearanceObject source)
        {
            if (source == null) return;
            BackColor = source.BackColor; BackColor2 = source.BackColor2; ForeColor = source.ForeColor; BorderColor = source.BorderColor;
            font = source.font; GradientMode = source.GradientMode; Image = source.Image;
            Options.Assign(source.Options); TextOptions.Assign(source.TextOptions);
        }
        /// <summary>Takes from source what this appearance leaves unset.</summary>
        public void Combine(AppearanceObject source)
        {
            if (source == null) return;
            if (BackColor.IsEmpty) BackColor = source.BackColor;
            if (ForeColor.IsEmpty) ForeColor = source.ForeColor;
            if (BorderColor.IsEmpty) BorderColor = source.BorderColor;
            if (font == null) font = source.font;
        }
        public void Reset() { Assign(new AppearanceObject()); font = null; }
        public virtual object Clone() { var a = new AppearanceObject(); a.Assign(this); return a; }
        public void DrawBackground(object cache, Rectangle bounds) { }
        public void DrawString(object cache, string text, Rectangle bounds) { }
        public SizeF CalcTextSize(Graphics g, string text, int width) { return g.MeasureString(text ?? string.Empty, Font, width); }
        public event EventHandler Changed;
    }
    public class SerializableAppearanceObject : AppearanceObject
    {
        public override object Clone() { var a = new SerializableAppearanceObject(); a.Assign(this); return a; }
    }
    /// <summary>A set of appearances by state (Normal, Hovered, Pressed, Disabled ...).</summary>
    public class StateAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
        public AppearanceObject Focused { get; } = new AppearanceObject();
        public AppearanceObject Selected { get; } = new AppearanceObject();
    }
    public class BaseAppearanceCollection
    {
        public virtual void Assign(BaseAppearanceCollection source) { }
        public void Reset() { }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public struct PointFloat
    {
        public PointFloat(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
        public static readonly PointFloat Empty = new PointFloat();
    }

    public class KeyShortcut
    {
        public static readonly KeyShortcut Empty = new KeyShortcut(Keys.None);
        public KeyShortcut() : this(Keys.None) { }
        public KeyShortcut(Keys key) { Key = key; }
        public KeyShortcut(Shortcut shortcut) { Key = (Keys)shortcut; }
        public Keys Key { get; private set; }
        public bool IsExist { get { return Key != Keys.None; } }
        public override string ToString() { return Key == Keys.None ? string.Empty : Key.ToString().Replace(", ", "+"); }
    }

    /// <summary>A list of images that buttons and items take by index.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        readonly List<Image> images = new List<Image>();
        public ImageCollection() { }
        public ImageCollection(IContainer container) { if (container != null) container.Add(this); }
        public List<Image> Images { get { return images; } }
        public Size ImageSize { get; set; } = new Size(16, 16);
        public object ImageStream { get; set; }
        public Color TransparentColor { get; set; }
        public void AddImage(Image image) { images.Add(image); }
        public void AddImage(Image image, string name) { images.Add(image); }
        public void InsertImage(Image image, string name, Type resourceType, string resourceName, int index) { images.Insert(Math.Min(index, images.Count), image); }
        public void InsertGalleryImage(string name, string resourceName, Image image, int index) { images.Insert(Math.Min(index, images.Count), image); }
        public Image this[int index] { get { return index >= 0 && index < images.Count ? images[index] : null; } }
        public void Clear() { images.Clear(); }
        public void BeginInit() { }
        public void EndInit() { }
        public static Image GetImageListImage(object images, int index)
        {
            var ic = images as ImageCollection; if (ic != null) return ic[index];
            var il = images as ImageList; if (il != null && index >= 0 && index < il.Images.Count) return il.Images[index];
            return null;
        }
    }
    public class ImageCollectionStreamer
    {
        public ImageCollectionStreamer(ImageCollection collection) { Collection = collection; }
        public ImageCollection Collection { get; private set; }
    }

    public class ToolTipItem
    {
        public string Text { get; set; }
        public Image Image { get; set; }
        public int LeftIndent { get; set; }
        public bool AllowHtmlText { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public DefaultBoolean ImageToTextDistance { get; set; }
        public object ImageOptions { get; set; }
    }
    public class ToolTipTitleItem : ToolTipItem { }
    public class ToolTipSeparatorItem : ToolTipItem { }
    public class ToolTipItemCollection : List<ToolTipItem> { public ToolTipItem Add(string text) { var i = new ToolTipItem { Text = text }; Add(i); return i; } }

    public class SuperToolTip
    {
        readonly ToolTipItemCollection items = new ToolTipItemCollection();
        public ToolTipItemCollection Items { get { return items; } }
        public bool AllowHtmlText { get; set; }
        public int MaxWidth { get; set; }
        public bool FixedTooltipWidth { get; set; }
        public ToolTipItem Add(ToolTipItem item) { items.Add(item); return item; }
        public ToolTipItem Add(string text) { var i = new ToolTipItem { Text = text }; items.Add(i); return i; }
        public ToolTipTitleItem AddTitle(string text) { var i = new ToolTipTitleItem { Text = text }; items.Add(i); return i; }
        public ToolTipSeparatorItem AddSeparator() { var i = new ToolTipSeparatorItem(); items.Add(i); return i; }
        public bool IsEmpty { get { return items.Count == 0; } }
        public void Setup(SuperToolTipSetupArgs args)
        {
            items.Clear();
            if (!string.IsNullOrEmpty(args.Title.Text)) items.Add(args.Title);
            if (!string.IsNullOrEmpty(args.Contents.Text)) items.Add(args.Contents);
            if (!string.IsNullOrEmpty(args.Footer.Text)) items.Add(args.Footer);
        }
        public override string ToString()
        {
            var parts = new List<string>();
            foreach (var i in items) if (!string.IsNullOrEmpty(i.Text)) parts.Add(i.Text);
            return string.Join(Environment.NewLine, parts.ToArray());
        }
    }
    public class SuperToolTipSetupArgs
    {
        public ToolTipTitleItem Title { get; } = new ToolTipTitleItem();
        public ToolTipItem Contents { get; } = new ToolTipItem();
        public ToolTipTitleItem Footer { get; } = new ToolTipTitleItem();
        public bool ShowFooterSeparator { get; set; }
        public bool AllowHtmlText { get; set; }
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo() { }
        public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
        public ToolTipControlInfo(object obj, string text, string title) : this(obj, text) { Title = title; }
        public object Object { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public ToolTipIconType IconType { get; set; }
        public ToolTipLocation ToolTipLocation { get; set; }
        public Point ToolTipPosition { get; set; }
        public bool ImmediateToolTip { get; set; }
        public bool AllowHtmlText { get; set; }
    }
    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public ToolTipControllerShowEventArgs() { }
        public Control SelectedControl { get; set; }
        public object SelectedObject { get; set; }
        public string ToolTip { get; set; }
        public string Title { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public ToolTipLocation ToolTipLocation { get; set; }
        public ToolTipIconType IconType { get; set; }
        public bool ShowBeak { get; set; }
        public bool AllowHtmlText { get; set; }
        public bool Show { get; set; } = true;
        public Image ToolTipImage { get; set; }
        public int ImageIndex { get; set; } = -1;
        public object ImageList { get; set; }
        public int AutoHide { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, object selectedObject, ToolTipControlInfo info, Point controlMousePosition)
        { SelectedControl = control; SelectedObject = selectedObject; Info = info; ControlMousePosition = controlMousePosition; }
        public Control SelectedControl { get; private set; }
        public object SelectedObject { get; set; }
        public ToolTipControlInfo Info { get; set; }
        public Point ControlMousePosition { get; private set; }
    }
    public class ToolTipControllerCustomDrawEventArgs : EventArgs
    {
        public bool Handled { get; set; }
        public ToolTipControllerShowEventArgs ShowInfo { get; set; }
        public Graphics Graphics { get; set; }
        public Rectangle Bounds { get; set; }
    }
    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);
    public delegate void ToolTipControllerBeforeShowEventHandler(object sender, ToolTipControllerShowEventArgs e);
    public delegate void ToolTipControllerCustomDrawEventHandler(object sender, ToolTipControllerCustomDrawEventArgs e);

    /// <summary>Shows tooltips through a WinForms ToolTip.</summary>
    public class ToolTipController : Component
    {
        static ToolTipController defaultController;
        public static ToolTipController DefaultController { get { return defaultController ?? (defaultController = new ToolTipController()); } }
        readonly ToolTip tip = new ToolTip();
        public ToolTipController() { }
        public ToolTipController(IContainer container) { if (container != null) container.Add(this); }
        public bool AllowHtmlText { get; set; }
        public int AutoPopDelay { get { return tip.AutoPopDelay; } set { tip.AutoPopDelay = value; } }
        public int InitialDelay { get { return tip.InitialDelay; } set { tip.InitialDelay = value; } }
        public int ReshowDelay { get { return tip.ReshowDelay; } set { tip.ReshowDelay = value; } }
        public bool Active { get { return tip.Active; } set { tip.Active = value; } }
        public bool ShowBeak { get; set; }
        public bool Rounded { get; set; }
        public bool CloseOnClick { get; set; }
        public bool KeepWhileHovered { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public ToolTipLocation ToolTipLocation { get; set; }
        public ToolTipIconType IconType { get; set; }
        public ToolTipIconSize IconSize { get; set; }
        public int ImageIndex { get; set; } = -1;
        public object ImageList { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceTitle { get; } = new AppearanceObject();
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
        public event ToolTipControllerBeforeShowEventHandler BeforeShow;
        public event ToolTipControllerCustomDrawEventHandler CustomDraw;
        public void SetToolTip(Control control, string text) { tip.SetToolTip(control, text); }
        public string GetToolTip(Control control) { return tip.GetToolTip(control); }
        public void SetTitle(Control control, string title) { }
        public void SetSuperTip(Control control, SuperToolTip superTip) { if (superTip != null) tip.SetToolTip(control, superTip.ToString()); }
        public void SetToolTipIconType(Control control, ToolTipIconType type) { }
        public void ShowHint(string text) { ShowHint(text, Cursor.Position); }
        public void ShowHint(string text, Point location) { var f = Form.ActiveForm; if (f != null) tip.Show(text ?? string.Empty, f, f.PointToClient(location), 3000); }
        public void ShowHint(string text, string title) { ShowHint(text); }
        public void ShowHint(string text, ToolTipLocation location) { ShowHint(text); }
        public void ShowHint(string text, Control control, ToolTipLocation location) { if (control != null) tip.Show(text ?? string.Empty, control, 0, control.Height, 3000); }
        public void ShowHint(ToolTipControlInfo info) { if (info != null) ShowHint(info.Text, info.ToolTipPosition.IsEmpty ? Cursor.Position : info.ToolTipPosition); }
        public void ShowHint(ToolTipControllerShowEventArgs args) { if (args != null) ShowHint(args.ToolTip); }
        public ToolTipControllerShowEventArgs CreateShowArgs() { return new ToolTipControllerShowEventArgs(); }
        public void HideHint() { var f = Form.ActiveForm; if (f != null) tip.Hide(f); }
        protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
    }

    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta) : base(buttons, clicks, x, y, delta) { }
        public bool Handled { get; set; }
        public bool IsHMouseWheel { get; set; }
        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            return e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }
        public static DXMouseEventArgs GetMouseArgs(Control control, EventArgs e)
        {
            var m = e as MouseEventArgs;
            if (m != null) return GetMouseArgs(m);
            Point p = control != null ? control.PointToClient(Control.MousePosition) : Control.MousePosition;
            return new DXMouseEventArgs(Control.MouseButtons, 1, p.X, p.Y, 0);
        }
    }

    public delegate void ThumbnailImageEventHandler(object sender, ThumbnailImageEventArgs e);

    public class ThumbnailImageEventArgs : EventArgs
    {
        public int DataSourceIndex { get; set; }
        public Size DesiredThumbnailSize { get; set; }
        public Image ThumbnailImage { get; set; }
        public Image CreateThumbnailImage(Image image) { return image == null ? null : new Bitmap(image, DesiredThumbnailSize.IsEmpty ? image.Size : DesiredThumbnailSize); }
    }

    /// <summary>The vendor's switch for safe deserialization; nothing here deserializes untrusted types.</summary>
    public static class DeserializationSettings
    {
        public static bool SafeDeserializationEnabled { get; private set; }
        public static void EnableSafeDeserialization() { SafeDeserializationEnabled = true; }
    }

}

namespace DevExpress.Utils.Controls
{
    public interface IXtraResizableControl
    {
        event EventHandler Changed;
        bool IsCaptionVisible { get; }
        Size MinSize { get; }
        Size MaxSize { get; }
    }
    public static class ImageHelper
    {
        /// <summary>No image resources ship with the stand-in: an empty collection of the size asked.</summary>
        public static DevExpress.Utils.ImageCollection CreateImageCollectionFromResources(string name, System.Reflection.Assembly asm, Size size) { return new DevExpress.Utils.ImageCollection { ImageSize = size }; }
        public static DevExpress.Utils.ImageCollection CreateImageCollectionFromResources(string name, System.Reflection.Assembly asm, Size size, Color transparent) { return CreateImageCollectionFromResources(name, asm, size); }
    }
}

namespace DevExpress.Utils.Behaviors
{
    public class BehaviorManager : Component, ISupportInitialize
    {
        public BehaviorManager() { }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        public BehaviorManager(IContainer container) { if (container != null) container.Add(this); }
        public void Attach<T>(Control control, Action<T> setup) where T : new() { }
        public void Detach(Control control) { }
    }
}

namespace DevExpress.Utils.Drawing
{
    public enum ProgressAnimationMode { Default, Cycle, PingPong }
    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }
    public class GraphicsCache : IDisposable
    {
        public GraphicsCache(Graphics g) { Graphics = g; }
        public GraphicsCache(PaintEventArgs e) { Graphics = e.Graphics; }
        public Graphics Graphics { get; private set; }
        public Brush GetSolidBrush(Color c) { return new SolidBrush(c); }
        public void FillRectangle(Brush b, Rectangle r) { Graphics.FillRectangle(b, r); }
        public void FillRectangle(Color c, Rectangle r) { using (var b = new SolidBrush(c)) Graphics.FillRectangle(b, r); }
        public void DrawString(string s, Font f, Brush b, Rectangle r, StringFormat sf) { Graphics.DrawString(s, f, b, r, sf); }
        public void Dispose() { }
    }
    public class CheckObjectInfoArgs : ObjectInfoArgs
    {
        public CheckObjectInfoArgs() { }
        public CheckObjectInfoArgs(GraphicsCache cache, DevExpress.Utils.AppearanceObject appearance) { Cache = cache; BackAppearance = appearance; }
        public Rectangle GlyphRect { get; set; }
        public Rectangle CaptionRect { get; set; }
        public System.Windows.Forms.CheckState CheckState { get; set; }
        public DevExpress.Utils.HorzAlignment GlyphAlignment { get; set; }
        public DevExpress.Utils.AppearanceObject BackAppearance { get; set; }
        public DevExpress.Utils.AppearanceObject Appearance { get; set; }
        public string Caption { get; set; }
    }
    /// <summary>Draws a check box with the WinForms ControlPaint.</summary>
    public class CheckObjectPainter : ObjectPainter
    {
        public virtual Rectangle CalcObjectBounds(ObjectInfoArgs e)
        {
            var c = e as CheckObjectInfoArgs;
            if (c != null) { int s = Math.Min(13, Math.Min(e.Bounds.Width, e.Bounds.Height)); c.GlyphRect = new Rectangle(e.Bounds.X + (e.Bounds.Width - s) / 2, e.Bounds.Y + (e.Bounds.Height - s) / 2, s, s); }
            return e.Bounds;
        }
        public override void DrawObject(ObjectInfoArgs e)
        {
            var c = e as CheckObjectInfoArgs;
            if (c == null || e.Graphics == null) return;
            if (c.GlyphRect.IsEmpty) CalcObjectBounds(c);
            ControlPaint.DrawCheckBox(e.Graphics, c.GlyphRect, c.CheckState == System.Windows.Forms.CheckState.Checked ? ButtonState.Checked : c.CheckState == System.Windows.Forms.CheckState.Indeterminate ? ButtonState.Inactive : ButtonState.Normal);
        }
    }
    public class ObjectInfoArgs
    {
        public Rectangle Bounds { get; set; }
        public ObjectState State { get; set; }
        public GraphicsCache Cache { get; set; }
        public Graphics Graphics { get { return Cache != null ? Cache.Graphics : null; } }
    }
    public class ObjectPainter
    {
        public virtual void DrawObject(ObjectInfoArgs e) { }
    }
}

namespace DevExpress.Utils.Paint { internal class UtilsPaintNamespace { } }

namespace DevExpress.Utils.Serializing
{
    public enum XtraSerializationVisibility { Hidden, Visible, Content, Collection, Reference, SimpleCollection, NameCollection }
    [Flags] public enum XtraSerializationFlags { None = 0, DefaultValue = 1, Cloneable = 2, AutoCreateCollection = 4, UseObjectsCollection = 8, DeserializeCollectionItemBeforeCallSetIndex = 16, SuppressDefaultValue = 32, LayoutProperty = 64, AppearanceProperty = 128, UseAssign = 256 }
    [AttributeUsage(AttributeTargets.Property)]
    public class XtraSerializablePropertyAttribute : Attribute
    {
        public XtraSerializablePropertyAttribute() : this(XtraSerializationVisibility.Visible) { }
        public XtraSerializablePropertyAttribute(bool visible) : this(visible ? XtraSerializationVisibility.Visible : XtraSerializationVisibility.Hidden) { }
        public XtraSerializablePropertyAttribute(int order) : this() { Order = order; }
        public XtraSerializablePropertyAttribute(XtraSerializationVisibility visibility) { Visibility = visibility; }
        public XtraSerializablePropertyAttribute(XtraSerializationVisibility visibility, bool useCreateItem) : this(visibility) { }
        public XtraSerializablePropertyAttribute(XtraSerializationVisibility visibility, XtraSerializationFlags flags) : this(visibility) { Flags = flags; }
        public XtraSerializablePropertyAttribute(XtraSerializationVisibility visibility, XtraSerializationFlags flags, int order) : this(visibility) { Flags = flags; Order = order; }
        public XtraSerializablePropertyAttribute(XtraSerializationVisibility visibility, bool useCreateItem, bool useFindItem, bool clearCollection, int order, XtraSerializationFlags flags) : this(visibility) { Flags = flags; Order = order; }
        public XtraSerializablePropertyAttribute(XtraSerializationVisibility visibility, bool useCreateItem, bool useFindItem, bool clearCollection) : this(visibility) { }
        public XtraSerializationVisibility Visibility { get; private set; }
        public XtraSerializationFlags Flags { get; private set; }
        public int Order { get; private set; }
    }
    public interface IXtraSerializable
    {
        void OnStartSerializing();
        void OnEndSerializing();
        void OnStartDeserializing(DevExpress.Utils.LayoutAllowEventArgs e);
        void OnEndDeserializing(string restoredVersion);
    }
    public class XtraItemEventArgs : EventArgs
    {
        public XtraItemEventArgs(object owner, object collection, object item) : this(owner, collection, item, -1) { }
        public XtraItemEventArgs(object owner, object collection, object item, int index) { Owner = owner; Collection = collection; Item = item; Index = index; }
        public object Owner { get; private set; }
        public object Collection { get; private set; }
        public object Item { get; private set; }
        public int Index { get; private set; }
        public string RootObjectName { get; set; }
    }
    public abstract class XtraSerializer
    {
        public abstract bool SerializeObject(object obj, System.IO.Stream stream, string appName);
        public abstract void DeserializeObject(object obj, System.IO.Stream stream, string appName);
    }
    /// <summary>Writes and reads the public read-write properties of an object as XML (those whose value turns into text and back).</summary>
    public class XmlXtraSerializer : XtraSerializer
    {
        public override bool SerializeObject(object obj, System.IO.Stream stream, string appName)
        {
            var doc = new System.Xml.XmlDocument();
            var root = doc.CreateElement("XtraSerializer"); root.SetAttribute("application", appName ?? string.Empty); doc.AppendChild(root);
            foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(obj))
            {
                if (pd.IsReadOnly || pd.Attributes[typeof(XtraSerializablePropertyAttribute)] == null) continue;
                object v = pd.GetValue(obj);
                if (v == null || !pd.Converter.CanConvertTo(typeof(string)) || !pd.Converter.CanConvertFrom(typeof(string))) continue;   // only what reads back
                var e = doc.CreateElement("property"); e.SetAttribute("name", pd.Name); e.InnerText = pd.Converter.ConvertToInvariantString(v); root.AppendChild(e);
            }
            doc.Save(stream);
            return true;
        }
        public override void DeserializeObject(object obj, System.IO.Stream stream, string appName)
        {
            var doc = new System.Xml.XmlDocument(); doc.Load(stream);
            var props = TypeDescriptor.GetProperties(obj);
            foreach (System.Xml.XmlElement e in doc.DocumentElement.SelectNodes("property"))
            {
                var pd = props[e.GetAttribute("name")];
                if (pd != null && !pd.IsReadOnly && pd.Converter.CanConvertFrom(typeof(string))) pd.SetValue(obj, pd.Converter.ConvertFromInvariantString(e.InnerText));
            }
        }
        public bool SerializeObject(object obj, string path, string appName) { using (var s = System.IO.File.Create(path)) return SerializeObject(obj, s, appName); }
        public void DeserializeObject(object obj, string path, string appName) { using (var s = System.IO.File.OpenRead(path)) DeserializeObject(obj, s, appName); }
    }
}

namespace DevExpress.Utils
{
    public class LayoutAllowEventArgs : EventArgs
    {
        public LayoutAllowEventArgs(string previousVersion) { PreviousVersion = previousVersion; Allow = true; }
        public string PreviousVersion { get; private set; }
        public bool Allow { get; set; }
    }
    public delegate void LayoutAllowEventHandler(object sender, LayoutAllowEventArgs e);
}

namespace DevExpress.Utils.Menu
{
    public enum DXMenuItemPriority { Low, Normal, High }
    /// <summary>A menu item that the grids' and editors' menus hold; shown through a WinForms context menu.</summary>
    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption) { Caption = caption; }
        public DXMenuItem(string caption, EventHandler click) : this(caption) { if (click != null) Click += click; }
        public DXMenuItem(string caption, EventHandler click, Image image) : this(caption, click) { Image = image; }
        public DXMenuItem(string caption, EventHandler click, Image image, Image imageDisabled) : this(caption, click, image) { }
        public DXMenuItem(string caption, EventHandler click, Image image, DXMenuItemPriority priority) : this(caption, click, image) { }
        public string Caption { get; set; }
        public Image Image { get; set; }
        public Image ImageDisabled { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool BeginGroup { get; set; }
        public object Tag { get; set; }
        public Shortcut Shortcut { get; set; }
        public DXMenuItemPriority Priority { get; set; }
        public DefaultBoolean AllowHtmlText { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public object ImageOptions { get; set; }
        public DXSubMenuItem Collection { get; internal set; }
        public event EventHandler Click;
        public void GenerateClickEvent() { OnClick(); }
        protected virtual void OnClick() { Click?.Invoke(this, EventArgs.Empty); }
        internal virtual ToolStripItem ToToolStrip()
        {
            var i = new ToolStripMenuItem(Caption, Image) { Enabled = Enabled, Visible = Visible, Tag = this };
            i.Click += (s, e) => OnClick();
            return i;
        }
    }
    public class DXMenuCheckItem : DXMenuItem
    {
        public DXMenuCheckItem() { }
        public DXMenuCheckItem(string caption) : base(caption) { }
        public DXMenuCheckItem(string caption, bool check) : base(caption) { Checked = check; }
        public DXMenuCheckItem(string caption, bool check, Image image, EventHandler checkedChanged) : base(caption, null, image) { Checked = check; if (checkedChanged != null) CheckedChanged += checkedChanged; }
        bool isChecked;
        public bool Checked { get { return isChecked; } set { if (isChecked == value) return; isChecked = value; CheckedChanged?.Invoke(this, EventArgs.Empty); } }
        public event EventHandler CheckedChanged;
        protected override void OnClick() { Checked = !Checked; base.OnClick(); }
        internal override ToolStripItem ToToolStrip() { var i = (ToolStripMenuItem)base.ToToolStrip(); i.Checked = Checked; return i; }
    }
    public class DXMenuItemCollection : List<DXMenuItem>
    {
        readonly DXSubMenuItem owner;
        public DXMenuItemCollection() { }
        public DXMenuItemCollection(DXSubMenuItem owner) { this.owner = owner; }
        public new DXMenuItem Add(DXMenuItem item) { item.Collection = owner; base.Add(item); return item; }
        public void AddRange(params DXMenuItem[] items) { foreach (var i in items) Add(i); }
        public new void Insert(int index, DXMenuItem item) { item.Collection = owner; base.Insert(index, item); }
        public DXMenuItem this[string caption] { get { return Find(i => i.Caption == caption); } }
    }
    public class DXSubMenuItem : DXMenuItem
    {
        readonly DXMenuItemCollection items;
        public DXSubMenuItem() { items = new DXMenuItemCollection(this); }
        public DXSubMenuItem(string caption) : base(caption) { items = new DXMenuItemCollection(this); }
        public DXSubMenuItem(string caption, EventHandler beforePopup) : base(caption) { items = new DXMenuItemCollection(this); if (beforePopup != null) BeforePopup += beforePopup; }
        public DXMenuItemCollection Items { get { return items; } }
        public event EventHandler BeforePopup;
        public event EventHandler CloseUp;
        internal override ToolStripItem ToToolStrip()
        {
            var i = (ToolStripMenuItem)base.ToToolStrip();
            foreach (var c in items) { if (c.BeginGroup) i.DropDownItems.Add(new ToolStripSeparator()); i.DropDownItems.Add(c.ToToolStrip()); }
            if (BeforePopup == null) return i;
            // Filled as it opens: a placeholder gives the item its arrow until then.
            bool filled = false;
            if (i.DropDownItems.Count == 0) i.DropDownItems.Add(new ToolStripMenuItem());
            i.DropDownOpening += (s, e) =>
            {
                if (filled) return;
                filled = true;
                BeforePopup(this, EventArgs.Empty);
                i.DropDownItems.Clear();
                foreach (var c in items) { if (!c.Visible) continue; if (c.BeginGroup && i.DropDownItems.Count > 0) i.DropDownItems.Add(new ToolStripSeparator()); i.DropDownItems.Add(c.ToToolStrip()); }
            };
            return i;
        }
        internal ContextMenuStrip ToContextMenu()
        {
            BeforePopup?.Invoke(this, EventArgs.Empty);
            var m = new ContextMenuStrip();
            foreach (var c in items) { if (!c.Visible) continue; if (c.BeginGroup && m.Items.Count > 0) m.Items.Add(new ToolStripSeparator()); m.Items.Add(c.ToToolStrip()); }
            m.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            return m;
        }
    }
    public enum MenuViewType { Menu, RibbonMiniToolbar }
    public class DXPopupMenu : DXSubMenuItem
    {
        public DXPopupMenu() { }
        public DXPopupMenu(EventHandler beforePopup) { if (beforePopup != null) BeforePopup += beforePopup; }
        public MenuViewType MenuViewType { get; set; }
        public void ShowPopup(Control control, Point pos) { ToContextMenu().Show(control, pos); }
    }
    public interface IDXMenuManager
    {
        void ShowPopupMenu(DXPopupMenu menu, Control control, Point pos);
        IDXMenuManager Clone(Control newControl);
        void DisposeManager();
    }
}

namespace DevExpress.Accessibility { internal class AccessibilityNamespace { } }
namespace DevExpress.XtraExport { internal class XtraExportNamespace { } }
namespace DevExpress.Helpers
{
    public interface ISetControlMinimum { }
}
namespace DevExpress.Data.Utils { internal class DataUtilsNamespace { } }
namespace DevExpress.Data.Printing { internal class DataPrintingNamespace { } }
namespace DevExpress.Data.Mask { internal class DataMaskNamespace { } }
namespace DevExpress.Data.Linq { internal class DataLinqNamespace { } }
namespace DevExpress.Data.Access { internal class DataAccessNamespace { } }
namespace DevExpress.Data.Details
{
    public class DetailInfo
    {
        public DetailInfo(int relationIndex, string caption) { RelationIndex = relationIndex; Caption = caption; }
        public object DetailOwner { get; set; }
        public int RelationIndex { get; private set; }
        public string Caption { get; set; }
    }
}
