// Stand-in for the DevExpress WinForms controls (not served by any registry): DevExpress.LookAndFeel,
// DevExpress.Skins and DevExpress.UserSkins. Skins are names the screens store and pick; the stand-in draws
// with the plain WinForms look, so a skin only records its name and maps system colours to themselves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.LookAndFeel
{
    /// <summary>
    /// Per-control look-and-feel settings that fall back to one shared default, and a registry of
    /// skin names matched without regard to case. UseDefaultLookAndFeel decides whether
    /// ActiveSkinName and ActiveLookAndFeel read the shared default or this instance. The bonus and
    /// office sets only add names to that registry, and a Skin obtained through GridSkins or
    /// TabSkins carries only the name of its provider or of the default.
    /// </summary>
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    public class UserLookAndFeel : DevExpress.Skins.ISkinProvider
    {
        static readonly UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel(null) { SkinName = "DevExpress Style" };
        public static UserLookAndFeel Default { get { return defaultLookAndFeel; } }
        public UserLookAndFeel(object owner) { Owner = owner; }
        public object Owner { get; private set; }
        string skinName;
        public string SkinName { get { return skinName ?? (this == defaultLookAndFeel ? null : defaultLookAndFeel.SkinName); } set { skinName = value; OnStyleChanged(); } }
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }
        public Color SkinMaskColor { get; set; }
        public Color SkinMaskColor2 { get; set; }
        public string ActiveSkinName { get { return UseDefaultLookAndFeel && this != defaultLookAndFeel ? defaultLookAndFeel.ActiveSkinName : SkinName; } }
        public LookAndFeelStyle ActiveStyle { get { return Style; } }
        public UserLookAndFeel ActiveLookAndFeel { get { return UseDefaultLookAndFeel && this != defaultLookAndFeel ? defaultLookAndFeel : this; } }
        public LookAndFeelPainters Painter { get; } = new LookAndFeelPainters();
        public event EventHandler StyleChanged;
        protected virtual void OnStyleChanged() { StyleChanged?.Invoke(this, EventArgs.Empty); }
        public void SetSkinStyle(string skinName) { Style = LookAndFeelStyle.Skin; UseDefaultLookAndFeel = false; SkinName = skinName; }
        /// <summary>
        /// The palette name is ignored here, while DevExpress applies that palette to the skin.
        /// </summary>
        public void SetSkinStyle(string skinName, string paletteName) { SetSkinStyle(skinName); }
        public void SetDefaultStyle() { UseDefaultLookAndFeel = true; OnStyleChanged(); }
        public void SetFlatStyle() { Style = LookAndFeelStyle.Flat; UseDefaultLookAndFeel = false; OnStyleChanged(); }
        public void SetUltraFlatStyle() { Style = LookAndFeelStyle.UltraFlat; UseDefaultLookAndFeel = false; OnStyleChanged(); }
        public void SetStyle3D() { Style = LookAndFeelStyle.Style3D; UseDefaultLookAndFeel = false; OnStyleChanged(); }
        public void SetOffice2003Style() { Style = LookAndFeelStyle.Office2003; UseDefaultLookAndFeel = false; OnStyleChanged(); }
        public void SetStyle(LookAndFeelStyle style, bool useWindowsXPTheme, bool useDefaultLookAndFeel, string skinName) { Style = style; UseWindowsXPTheme = useWindowsXPTheme; UseDefaultLookAndFeel = useDefaultLookAndFeel; SkinName = skinName; }
        public void Assign(UserLookAndFeel source) { if (source == null) return; Style = source.Style; UseDefaultLookAndFeel = source.UseDefaultLookAndFeel; UseWindowsXPTheme = source.UseWindowsXPTheme; SkinName = source.skinName; }
        public void Reset() { skinName = null; UseDefaultLookAndFeel = true; OnStyleChanged(); }
        public string GetSkinName() { return ActiveSkinName; }
    }
    public class LookAndFeelPainters
    {
        public ObjectPainterInfo Button { get; } = new ObjectPainterInfo();
        public ObjectPainterInfo GroupPanel { get; } = new ObjectPainterInfo();
        public ObjectPainterInfo Header { get; } = new ObjectPainterInfo();
    }
    public class ObjectPainterInfo
    {
        public AppearanceDefault DefaultAppearance { get; } = new AppearanceDefault(SystemColors.ControlText, SystemColors.Control);
    }
    public class AppearanceDefault
    {
        public AppearanceDefault(Color foreColor, Color backColor) { ForeColor = foreColor; BackColor = backColor; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public Font Font { get; set; }
    }
    /// <summary>The look and feel shared by the controls of an application.</summary>
    public class DefaultLookAndFeel : System.ComponentModel.Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(System.ComponentModel.IContainer container) { if (container != null) container.Add(this); }
        public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
        /// <summary>
        /// In this stub the flag is only stored and registers nothing, while in DevExpress setting
        /// it makes the bonus skins available.
        /// </summary>
        public bool EnableBonusSkins { get; set; }
    }
}

namespace DevExpress.Skins
{
    public interface ISkinProvider
    {
        string SkinName { get; }
    }
    /// <summary>A registered skin: its name (and, in the stand-in, nothing more).</summary>
    public class SkinContainer
    {
        public SkinContainer(string skinName) { SkinName = skinName; }
        public string SkinName { get; private set; }
        public override string ToString() { return SkinName; }
    }
    public class SkinContainerCollection : IEnumerable
    {
        readonly List<SkinContainer> skins = new List<SkinContainer>();
        public int Count { get { return skins.Count; } }
        public SkinContainer this[int index] { get { return skins[index]; } }
        public SkinContainer this[string name] { get { return skins.Find(s => string.Equals(s.SkinName, name, StringComparison.OrdinalIgnoreCase)); } }
        public void Add(SkinContainer skin) { if (this[skin.SkinName] == null) skins.Add(skin); }
        public IEnumerator GetEnumerator() { return skins.GetEnumerator(); }
    }
    public class SkinManager
    {
        static readonly SkinManager defaultManager = new SkinManager();
        public static SkinManager Default { get { return defaultManager; } }
        SkinManager()
        {
            foreach (var n in new[] { "DevExpress Style", "DevExpress Dark Style", "Office 2019 Colorful", "Office 2016 Colorful", "The Bezier", "Basic" })
                Skins.Add(new SkinContainer(n));
        }
        public SkinContainerCollection Skins { get; } = new SkinContainerCollection();
        public static bool AllowFormSkins { get; private set; }
        public static void EnableFormSkins() { AllowFormSkins = true; }
        public static void DisableFormSkins() { AllowFormSkins = false; }
        /// <summary>
        /// Does nothing in this stub, while DevExpress turns on skinning of MDI child forms.
        /// </summary>
        public static void EnableMdiFormSkins() { }
        /// <summary>
        /// This stub enables form skins on every system, while DevExpress leaves them off on
        /// Windows Vista.
        /// </summary>
        public static void EnableFormSkinsIfNotVista() { AllowFormSkins = true; }
        public void RegisterSkin(SkinContainer skin) { Skins.Add(skin); }
        /// <summary>
        /// Does nothing in this stub, while DevExpress registers the skins that the assembly
        /// contains.
        /// </summary>
        public void RegisterAssembly(System.Reflection.Assembly asm) { }
    }
    /// <summary>A skin's colours; the stand-in has no skin colours, so a system colour stays itself.</summary>
    public class Skin
    {
        public Skin(string name) { Name = name; }
        public string Name { get; private set; }
        public Color TranslateColor(Color color) { return color; }
        public Color GetSystemColor(Color color) { return color; }
        public SkinElement this[string elementName] { get { return new SkinElement(elementName); } }
        public SkinProperties Properties { get; } = new SkinProperties();
        public SkinColors Colors { get; } = new SkinColors();
    }
    public class SkinElement
    {
        public SkinElement(string name) { ElementName = name; }
        public string ElementName { get; private set; }
        public SkinColor Color { get; } = new SkinColor();
        public SkinProperties Properties { get; } = new SkinProperties();
    }
    public class SkinColor
    {
        public Color BackColor { get; set; } = SystemColors.Control;
        public Color ForeColor { get; set; } = SystemColors.ControlText;
        public Color BackColor2 { get; set; }
        public Color SolidImageCenterColor { get; set; }
    }
    public class SkinProperties : Dictionary<string, object>
    {
        public Color GetColor(string name) { object v; return TryGetValue(name, out v) && v is Color ? (Color)v : Color.Empty; }
        public int GetInteger(string name) { object v; return TryGetValue(name, out v) && v is int ? (int)v : 0; }
    }
    public class SkinColors : Dictionary<string, Color>
    {
        public Color GetColor(string name) { Color c; return TryGetValue(name, out c) ? c : Color.Empty; }
        public Color GetColor(string name, Color defaultColor) { Color c; return TryGetValue(name, out c) ? c : defaultColor; }
    }
    public static class SkinHelper
    {
        internal static Skin For(object provider)
        {
            var p = provider as ISkinProvider;
            return new Skin(p != null ? p.SkinName : DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveSkinName);
        }
    }
    public static class GridSkins { public static Skin GetSkin(object provider) { return SkinHelper.For(provider); } }
    public static class TabSkins { public static Skin GetSkin(object provider) { return SkinHelper.For(provider); } }
}

namespace DevExpress.UserSkins
{
    /// <summary>Registers the extra skin names of the bonus skin set.</summary>
    public static class BonusSkins
    {
        public static void Register()
        {
            foreach (var n in new[] { "Caramel", "Coffee", "Darkroom", "Dark Side", "Foggy", "Glass Oceans", "High Contrast", "iMaginary", "Lilian", "Liquid Sky", "London Liquid Sky", "Money Twins", "Pumpkin", "Seven", "Sharp", "Springtime", "Stardust", "Summer 2008", "Valentine", "Xmas 2008 Blue", "Blueprint", "Whiteprint", "McSkin", "Black", "Blue" })
                DevExpress.Skins.SkinManager.Default.RegisterSkin(new DevExpress.Skins.SkinContainer(n));
        }
    }
    /// <summary>Registers the extra skin names of the office skin set.</summary>
    public static class OfficeSkins
    {
        public static void Register()
        {
            foreach (var n in new[] { "Office 2007 Blue", "Office 2007 Black", "Office 2007 Silver", "Office 2007 Green", "Office 2007 Pink", "Office 2010 Blue", "Office 2010 Black", "Office 2010 Silver", "Office 2013" })
                DevExpress.Skins.SkinManager.Default.RegisterSkin(new DevExpress.Skins.SkinContainer(n));
        }
    }
}
