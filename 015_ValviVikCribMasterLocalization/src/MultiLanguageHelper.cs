/*
 * Translates WinForms and DevExpress screens at run time from keyword resources, and also finds,
 * picks and sets the UI culture. In text mode each visible caption is stripped to a
 * letters-and-digits key, looked up in the shared ResourceManager (the Keywords resources unless
 * another is assigned), and written back, wrapped if asked. In control mode a
 * ComponentResourceManager for Keywords is applied to each component by its Name. Both modes walk
 * control trees recursively and pick a handler by exact DevExpress type, and many methods catch
 * and discard exceptions. State is static and shared: the wrap length from the last
 * Translate(string, Int16) call is reused by later lookups, and lookups use the thread's current
 * UI culture, so SetUICulture must run before translating. A source-file scan sends quoted Text
 * and Caption values through Localize so that keys with no translation are written to trace
 * output.
 */
using CommonResources;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace ValviVik.CribMaster.Localization
{
    public class MultiLanguageHelper
    {
        /// <summary>
        /// Created lazily by TranslateControl(Control); ControlCollection and the Dev* methods
        /// replace it with a new Keywords manager on each call.
        /// </summary>
        private static ComponentResourceManager _resources;
        /// <summary>
        /// Chooses how Translate(object, TranslationMode) works: TextOnly uses each displayed
        /// caption as a lookup keyword, and Control applies resources by component name.
        /// </summary>
        public enum TranslationMode
        {
            TextOnly,
            Control
        }
        /// <summary>
        /// Shared wrap length, set by each Translate(string, Int16) call and read by
        /// Localize(string) and TextDevBarManager; 0 means no wrapping, and bar items then use 8
        /// instead.
        /// </summary>
        protected static Int16 _wrapTextLength = 0;

        /// <summary>
        /// Treated as the untranslated base language: both Translate entry points do nothing under
        /// it, SetUICulture falls back to it, and GetAvailableLanguages adds it last.
        /// </summary>
        public static string ENGLISH_US_LOCALE = "en-US";
        private static ResourceManager _resourceManager = null;

        /// <summary>
        /// Used by Localize, GetValue and GetResxNameByValue; when nothing has been assigned, the
        /// first read falls back to the Keywords resource manager, and assigning null makes the
        /// next read fall back again.
        /// </summary>
        public static ResourceManager ResourceManager
        {
            get
            {
                if (MultiLanguageHelper._resourceManager == null)
                {

                    _resourceManager = Keywords.ResourceManager;


                }
                return _resourceManager;
            }
            set
            {
                _resourceManager = value;
            }
        }


        /// <summary>
        /// Lists the cultures whose satellite resources sit beside the running application. A
        /// subfolder of the base directory counts when its name is at most five characters, parses
        /// as a culture, and holds "&lt;namespace&gt;.resources.dll" for the given type's
        /// namespace; a folder "fr-CA" holding that file yields fr-CA. en-US comes last, and only
        /// when "&lt;namespace&gt;.dll" is in the base directory. The results are lazy, so the
        /// folders are read during enumeration.
        /// </summary>
        public static IEnumerable<CultureInfo> GetAvailableLanguages(Type ResourceType)
        {

            //Find Resource Extension
            string resDll = String.Format("{0}.resources.dll", ResourceType.Namespace);

            //Loop through all direcories in the BaseDirectory
            foreach (var dir in Directory.GetDirectories(AppDomain.CurrentDomain.BaseDirectory))
            {
                //Get Directory Name - this is culture name
                var name = Path.GetFileNameWithoutExtension(dir);

                //Make sure culture does not contain extensions
                if (name.Length <= 5)
                {
                    //Create instance of culture
                    CultureInfo culture = null;

                    // A folder name that is not a culture throws here; that folder is skipped and
                    // the scan goes on.
                    try
                    {
                        //Try to create culture instance
                        culture = CultureInfo.GetCultureInfo(name);
                    }
                    catch
                    {
                        continue;
                    }

                    //Test for exsistence of resource file
                    if (File.Exists(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), resDll)))
                    {
                        yield return culture;
                    }
                }
            }

            //after all satellite assemblies have been found then return a default language
            if (File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("{0}.dll", ResourceType.Namespace))))
                yield return new CultureInfo(ENGLISH_US_LOCALE);
        }

        /// <summary>
        /// Runs the same scan as the one-argument overload, but over FolderPath instead of the
        /// application base directory.
        /// </summary>
        public static IEnumerable<CultureInfo> GetAvailableLanguages(Type ResourceType, string FolderPath)
        {
            //Find Resource Extension
            string resDll = String.Format("{0}.resources.dll", ResourceType.Namespace);

            //Loop through all direcories in the BaseDirectory
            foreach (var dir in Directory.GetDirectories(FolderPath))
            {
                //Get Directory Name - this is culture name
                var name = Path.GetFileNameWithoutExtension(dir);

                //Make sure culture does not contain extensions
                if (name.Length <= 5)
                {
                    //Create instance of culture
                    CultureInfo culture = null;

                    try
                    {
                        //Try to create culture instance
                        culture = CultureInfo.GetCultureInfo(name);
                    }
                    catch
                    {
                        continue;
                    }

                    //Test for exsistence of resource file
                    if (File.Exists(Path.Combine(Path.Combine(FolderPath, name), resDll)))
                    {
                        yield return culture;
                    }
                }
            }

            //after all satellite assemblies have been found then return a default language
            if (File.Exists(Path.Combine(FolderPath, string.Format("{0}.dll", ResourceType.Namespace))))
                yield return new CultureInfo(ENGLISH_US_LOCALE);
        }

        /// <summary>
        /// A comparison that orders cultures by display name but always puts en-US ahead of any
        /// culture with a different name. For example, en-US against "Arabic" compares positive by
        /// name but becomes -1. Only two cultures with identical display names return 0.
        /// </summary>
        public static int SortUSEnglishFirst(CultureInfo x, CultureInfo y)
        {
            int compare = String.Compare(x.DisplayName, y.DisplayName);
            if (compare != 0)
            {
                if (x.Name == ENGLISH_US_LOCALE)
                    compare = -1;
                else
                    if (y.Name == ENGLISH_US_LOCALE)
                    compare = 1;
            }

            return compare;
        }


        /// <summary>
        /// Holds every culture the system knows, filled on the first short-code SetUICulture call
        /// and reused after that.
        /// </summary>
        static CultureInfo[] allCultures = null;

        /// <summary>
        /// Sets both the UI culture and the formatting culture of the calling thread. A code of one
        /// or two letters is first expanded to a full culture name. A null or empty name, or one
        /// equal to the current UI culture, changes nothing. An invalid name throws inside the try
        /// and is ignored, so the previous cultures stay.
        /// </summary>
        public static void SetUICulture(string cultureUI)
        {
            try
            {
                if (!string.IsNullOrEmpty(cultureUI) && (cultureUI.Length <= 2))
                {
                    // user only pass two letter language code, ex. en,fr, etc. we need to get culture culture name
                    if (allCultures == null)
                        allCultures = CultureInfo.GetCultures(CultureTypes.AllCultures);

                    // First tries the code doubled, ignoring case: "fr" gives "fr-FR" and "de"
                    // gives "de-DE".
                    var culture = allCultures.FirstOrDefault(q => q.Name.Equals($"{cultureUI}-{cultureUI}", StringComparison.InvariantCultureIgnoreCase));
                    if (culture != null)
                        cultureUI = culture.Name;
                    else // search the second way
                    {
                        // Otherwise takes the first culture, in GetCultures order, whose name
                        // contains the code followed by a hyphen; this test is case sensitive. If
                        // none matches, en-US is used.
                        culture = allCultures.FirstOrDefault(q => q.Name.Contains($"{cultureUI}-"));
                        if (culture != null)
                            cultureUI = culture.Name;
                        else
                            cultureUI = ENGLISH_US_LOCALE;
                    }
                }

                // Only the UI culture is compared, so a thread whose formatting culture alone
                // differs is left unchanged.
                if (!string.IsNullOrEmpty(cultureUI) && !Thread.CurrentThread.CurrentUICulture.Name.Equals(cultureUI, StringComparison.InvariantCultureIgnoreCase))
                {
                    // The formatting culture follows the UI culture, so dates and numbers switch
                    // too.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultureUI);
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(cultureUI);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets both thread cultures to the given instance; any exception is ignored and the
        /// earlier settings stay.
        /// </summary>
        public static void SetUICulture(CultureInfo cultureInfo)
        {
            try
            {
                Thread.CurrentThread.CurrentUICulture = cultureInfo;
                Thread.CurrentThread.CurrentCulture = cultureInfo;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Applies component resources to each control, then recursively to its children, parents
        /// first, using each control's Name as the resource prefix. Nothing is caught here, so one
        /// failing control ends the walk.
        /// </summary>
        public static void ApplyResources(ComponentResourceManager resources, Control.ControlCollection ctls)
        {
            foreach (Control ctl in ctls)
            {
                resources.ApplyResources(ctl, ctl.Name);
                ApplyResources(resources, ctl.Controls);
            }
        }

        public static string GetResxNameByValue(string value)
        {
            return GetResxNameByValue(value, Thread.CurrentThread.CurrentUICulture);
        }

        /// <summary>
        /// Finds the resource key whose value equals the given text, ignoring case, searching the
        /// shared keyword resources and then ATRMessage. When several keys share a value, the first
        /// one found in a set wins. Returns an empty string when neither set has the text.
        /// </summary>
        public static string GetResxNameByValue(string value, CultureInfo cultureInfo)
        {
            // search keywords first, then messages
            DictionaryEntry entry = ResourceManager.GetResourceSet(cultureInfo, true, true)
                .OfType<DictionaryEntry>()
                .FirstOrDefault(e => e.Value.ToString().Equals(value, StringComparison.InvariantCultureIgnoreCase));

            // DictionaryEntry is a struct, so when nothing matches, FirstOrDefault returns an
            // entry whose Key is null; that is the not-found test here and below.
            if (entry.Key == null)
            {
                entry = ATRMessage.ResourceManager.GetResourceSet(cultureInfo, true, true)
                    .OfType<DictionaryEntry>()
                    .FirstOrDefault(e => e.Value.ToString().Equals(value, StringComparison.InvariantCultureIgnoreCase));
            }

            if (entry.Key != null)
                return entry.Key.ToString();

            return string.Empty;
        }

        public static string GetValue(string key)
        {
            return GetValue(key, Thread.CurrentThread.CurrentUICulture);
        }

        /// <summary>
        /// Returns the keyword resource for key, falling back to ATRMessage when that result is
        /// null or empty; the result is null when neither has the key.
        /// </summary>
        public static string GetValue(string key, CultureInfo cultureinfo)
        {
            string value = ResourceManager.GetString(key, cultureinfo);
            if (string.IsNullOrEmpty(value))
                value = ATRMessage.ResourceManager.GetString(key, cultureinfo);

            return value;
        }

        /// <summary>
        /// Translates a control collection in text mode: each control's children come before the
        /// control, then the control's own caption is looked up as a keyword. The try around each
        /// control lets the rest of the collection go on when one control throws.
        /// </summary>
        private static void TextControlCollection(Control.ControlCollection controlCollection)
        {
            try
            {
                foreach (Control control in controlCollection)
                {
                    try
                    {
                        string keyword = "";

                        if (control.HasChildren)
                            TextControlCollection(control.Controls);

                        Type tp = control.GetType();

                        // Type checks are exact, so subclasses of these DevExpress types fall
                        // through to the plain Text branch; GridControl is the exception, since
                        // the is test also accepts subclasses.
                        if (tp == typeof(LayoutControl))
                        {
                            TextDevLayout(((LayoutControl)control).Root);

                            // The layout's items were translated one by one; the LayoutControl's
                            // own Text is not looked up.
                            keyword = "";
                        }
                        else
                        {
                            if (tp == typeof(XtraTabPage))
                                keyword = ((XtraTabPage)control).Text;
                            else if (tp == typeof(XtraTabControl))
                            {
                                // Each tab page caption is translated here. Afterwards keyword
                                // still holds the last page's caption, which is then passed to
                                // TextControl for the tab control itself.
                                foreach (XtraTabPage tabPage in ((XtraTabControl)control).TabPages)
                                {
                                    keyword = tabPage.Text;

                                    if (!string.IsNullOrEmpty(keyword))
                                        TextControl(tabPage, keyword);
                                }
                            }
                            else if (tp == typeof(DevExpress.XtraGrid.GridControl) || (control is DevExpress.XtraGrid.GridControl))
                            {
                                // Only the column captions of the grid's views are translated. A
                                // view that is not a GridView is cast to LayoutView, and a failed
                                // cast is caught by the per-control try.
                                foreach (object obj in ((DevExpress.XtraGrid.GridControl)control).ViewCollection)
                                {
                                    if (obj is DevExpress.XtraGrid.Views.Grid.GridView)
                                        TextDevGridView((GridView)obj);
                                    else
                                        TextDevLayoutView((DevExpress.XtraGrid.Views.Layout.LayoutView)obj);
                                }

                            }
                            else
                                keyword = control.Text;
                        }

                        // An empty keyword, such as the one left after layouts and grids, skips
                        // the final lookup.
                        if (!string.IsNullOrEmpty(keyword))
                            TextControl(control, keyword);

                    }
                    catch (Exception)
                    {
                    }
                } // use recurrsion
            }
            catch (Exception)
            {
            }
        }

        #region Translate
        /// <summary>
        /// Translates a control tree in place for the current UI culture and returns at once under
        /// en-US. TextOnly treats existing captions as keys; Control applies Keywords resources by
        /// component name.
        /// </summary>
        public static void Translate(object control, TranslationMode translationMode)
        {
            if (Thread.CurrentThread.CurrentUICulture.Name.Equals(ENGLISH_US_LOCALE, StringComparison.InvariantCultureIgnoreCase))
                return;

            switch (translationMode)
            {
                case TranslationMode.TextOnly:
                    TextDevEx(control);
                    break;
                case TranslationMode.Control:
                    TranslateControl(control);
                    break;
            }
        }

        public static void Translate(Object control)
        {
            // The value 0 selects TextOnly.
            Translate(control, 0);
        }


        /// <summary>
        /// Dispatches in control mode: grid controls get text-mode column translation, while
        /// GridView, BarManager and LayoutControlGroup get name-based resources, and anything else
        /// is cast to Control. An object that is none of these fails the cast, and the exception is
        /// ignored.
        /// </summary>
        private static void TranslateControl(Object obj)
        {
            try
            {
                Type tp = obj.GetType();

                if (tp == typeof(DevExpress.XtraGrid.GridControl) || (obj is DevExpress.XtraGrid.GridControl))
                {
                    foreach (object obj2 in ((DevExpress.XtraGrid.GridControl)obj).ViewCollection)
                    {
                        if (obj2 is DevExpress.XtraGrid.Views.Grid.GridView)
                            TextDevGridView((GridView)obj2);
                        else
                            TextDevLayoutView((DevExpress.XtraGrid.Views.Layout.LayoutView)obj2);
                    }
                }
                else if (tp == typeof(DevExpress.XtraGrid.Views.Grid.GridView) || (obj is DevExpress.XtraGrid.Views.Grid.GridView))
                    DevGridView((DevExpress.XtraGrid.Views.Grid.GridView)obj);
                else if (tp == typeof(DevExpress.XtraBars.BarManager))
                    DevBar((DevExpress.XtraBars.BarManager)obj);
                else if (tp == typeof(DevExpress.XtraLayout.LayoutControlGroup))
                    DevLayout((DevExpress.XtraLayout.LayoutControlGroup)obj);
                else if (tp == typeof(DevExpress.XtraTab.XtraTabPage))
                    TranslateControl((Control)obj);
                else
                    TranslateControl((Control)obj);

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Applies Keywords resources by name to each direct child, to deeper descendants through
        /// ControlCollection, and lastly to the control itself.
        /// </summary>
        private static void TranslateControl(Control control)
        {
            try
            {
                if (_resources == null)
                    _resources = new ComponentResourceManager(typeof(Keywords));

                if (control.HasChildren)
                {
                    foreach (Control ctl in control.Controls)
                    {
                        if (ctl.HasChildren)
                            ControlCollection(ctl.Controls);

                        _resources.ApplyResources(ctl, ctl.Name);
                    }
                }

                // set form control also
                _resources.ApplyResources(control, control.Name);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Applies Keywords resources by control name.
        /// </summary>
        private static void ControlCollection(Control.ControlCollection controlCollection)
        {
            try
            {     // get kewords resource manager   
                // A new manager replaces the shared one on every call, recursive calls included.
                _resources = new ComponentResourceManager(typeof(Keywords));

                // - begin foreach
                foreach (Control ctl in controlCollection)
                {
                    try
                    {
                        Type tp = ctl.GetType();

                        // A layout control gets name-based resources for its root group's direct
                        // items, while a grid gets text-mode column translation, as in
                        // TranslateControl(Object).
                        if (tp == typeof(DevExpress.XtraLayout.LayoutControl))
                            DevLayout(((DevExpress.XtraLayout.LayoutControl)ctl).Root);
                        else
                        {
                            if (tp == typeof(DevExpress.XtraGrid.GridControl) || (ctl is DevExpress.XtraGrid.GridControl))
                            {
                                foreach (object obj in ((DevExpress.XtraGrid.GridControl)ctl).ViewCollection)
                                {
                                    if (obj is DevExpress.XtraGrid.Views.Grid.GridView)
                                        TextDevGridView((GridView)obj);
                                    else
                                        TextDevLayoutView((DevExpress.XtraGrid.Views.Layout.LayoutView)obj);
                                }
                            }
                            else
                            {

                                // Descendants are set before the control itself; the catch around
                                // each control stops one failure from skipping its siblings.
                                if (ctl.HasChildren == true)
                                {
                                    foreach (Control control in ctl.Controls)
                                    {
                                        if (control.HasChildren)
                                            ControlCollection(control.Controls);

                                        _resources.ApplyResources(control, control.Name);
                                    }
                                }

                                // set form control also
                                _resources.ApplyResources(ctl, ctl.Name);

                            }
                        }
                    }
                    catch { }
                }/// end foreach
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Translates each bar item caption as a keyword and wraps results longer than the wrap
        /// length; when no shared length is set, 8 is used. A caption is reassigned only when the
        /// lookup returns a different, non-empty value.
        /// </summary>
        private static void TextDevBarManager(DevExpress.XtraBars.BarManager barmanager)
        {
            try
            {
                // used to tranlate devExpress control resources
                string keyword = "";
                // set the wap text length
                Int16 wrapTextLength = _wrapTextLength == 0 ? (Int16)8 : _wrapTextLength;

                foreach (BarItem item in barmanager.Items)
                {
                    keyword = MultiLanguageHelper.Localize(item.Caption, wrapTextLength);

                    if (!string.IsNullOrEmpty(keyword) && keyword != item.Caption)
                        item.Caption = keyword;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Translates each column caption of a grid view as a keyword, using the shared wrap
        /// length; an empty or unchanged result leaves the caption as it was.
        /// </summary>
        private static void TextDevGridView(GridView gridview)
        {
            try
            {
                // used to tranlate devExpress control resources
                string keyword = "";

                foreach (GridColumn col in gridview.Columns)
                {
                    keyword = Localize(col.Caption);

                    if (!string.IsNullOrEmpty(keyword) && keyword != col.Caption)
                        col.Caption = keyword;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Translates the column captions of a layout view the same way as TextDevGridView.
        /// </summary>
        private static void TextDevLayoutView(DevExpress.XtraGrid.Views.Layout.LayoutView layoutView)
        {
            try
            {
                // used to tranlate devExpress control resources
                string keyword = "";

                foreach (GridColumn col in layoutView.Columns)
                {
                    keyword = Localize(col.Caption);

                    if (!string.IsNullOrEmpty(keyword) && keyword != col.Caption)
                        col.Caption = keyword;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Translates a layout group's items, descends into nested layout groups and tabbed groups,
        /// and then does the group's own caption. Only the exact types LayoutControlItem,
        /// LayoutControlGroup and TabbedControlGroup are handled; other item types are skipped.
        /// </summary>
        private static void TextDevLayout(LayoutControlGroup layoutControlGroup)
        {
            try
            {
                // used to tranlate devExpress control resources
                string keyword = string.Empty;

                // - begin foreach
                foreach (object obj in layoutControlGroup.Items)
                {
                    Type tp = obj.GetType();

                    if (tp == typeof(LayoutControlItem))
                    {
                        keyword = Localize(((LayoutControlItem)obj).Text);

                        if (!string.IsNullOrEmpty(keyword) && ((LayoutControlItem)obj).Text != keyword)
                            ((LayoutControlItem)obj).Text = keyword;
                    }
                    else if (tp == typeof(LayoutControlGroup))
                        TextDevLayout((LayoutControlGroup)obj);
                    else if (tp == typeof(TabbedControlGroup))
                        TextDevLayout((TabbedControlGroup)obj);
                }
                /// - end foreach

                // begin setting text for the root group
                keyword = Localize(layoutControlGroup.Text);

                if (!string.IsNullOrEmpty(keyword) && !layoutControlGroup.Text.Equals(keyword))
                    layoutControlGroup.Text = keyword;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Does the same for a tabbed group: walks its tab pages with the same dispatch, then
        /// translates the tabbed group's own caption.
        /// </summary>
        private static void TextDevLayout(TabbedControlGroup layoutControlGroup)
        {
            try
            {
                // used to tranlate devExpress control resources
                string keyword = string.Empty;

                // - begin foreach
                foreach (object obj in layoutControlGroup.TabPages)
                {
                    Type tp = obj.GetType();

                    if (tp == typeof(LayoutControlItem))
                    {
                        keyword = Localize(((LayoutControlItem)obj).Text);

                        if (!string.IsNullOrEmpty(keyword) && ((LayoutControlItem)obj).Text != keyword)
                            ((LayoutControlItem)obj).Text = keyword;
                    }
                    else if (tp == typeof(LayoutControlGroup))
                        TextDevLayout((LayoutControlGroup)obj);
                    else if (tp == typeof(TabbedControlGroup))
                        TextDevLayout((TabbedControlGroup)obj);
                }
                /// - end foreach

                // begin setting text for the root group
                keyword = Localize(layoutControlGroup.Text);

                if (!string.IsNullOrEmpty(keyword) && !layoutControlGroup.Text.Equals(keyword))
                    layoutControlGroup.Text = keyword;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Applies Keywords resources to each column by its Name, creating a new manager on each
        /// call.
        /// </summary>
        private static void DevGridView(GridView gridview)
        {
            try
            {

                _resources = new ComponentResourceManager(typeof(Keywords));

                foreach (GridColumn col in gridview.Columns)
                {
                    _resources.ApplyResources(col, col.Name);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Applies Keywords resources to each bar item by its Name.
        /// </summary>
        private static void DevBar(DevExpress.XtraBars.BarManager barmanager)
        {
            try
            {
                _resources = new ComponentResourceManager(typeof(Keywords));

                foreach (DevExpress.XtraBars.BarItem barItem in barmanager.Items)
                {
                    _resources.ApplyResources(barItem, barItem.Name);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Applies Keywords resources by Name to the group's direct items only; items inside nested
        /// groups are not visited.
        /// </summary>
        private static void DevLayout(DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup)
        {
            try
            {
                _resources = new ComponentResourceManager(typeof(Keywords));

                foreach (DevExpress.XtraLayout.BaseLayoutItem item in layoutControlGroup.Items)
                {
                    _resources.ApplyResources(item, item.Name);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Dispatches in text mode for Translate(object). Grid controls and views get their column
        /// captions translated, bar managers get wrapped item captions, and layout groups are
        /// walked recursively. A tab page gets only its own caption. Anything else is treated as a
        /// Control and its whole tree is translated; non-Control objects fail the cast and the
        /// exception is ignored.
        /// </summary>
        private static void TextDevEx(Object obj)
        {
            try
            {
                Type tp = obj.GetType();

                // if gridcontrol
                if (tp == typeof(DevExpress.XtraGrid.GridControl) || (obj is DevExpress.XtraGrid.GridControl))
                {
                    // loop all views in grid
                    foreach (object obj2 in ((DevExpress.XtraGrid.GridControl)obj).ViewCollection)
                    {
                        if (obj2 is DevExpress.XtraGrid.Views.Grid.GridView)
                            TextDevGridView((GridView)obj2);
                        else
                            TextDevLayoutView((DevExpress.XtraGrid.Views.Layout.LayoutView)obj2);
                    }
                }
                else
                         if (tp == typeof(DevExpress.XtraGrid.Views.Grid.GridView) || (obj is DevExpress.XtraGrid.Views.Grid.GridView))
                    TextDevGridView((DevExpress.XtraGrid.Views.Grid.GridView)obj);
                else
                             if (tp == typeof(DevExpress.XtraBars.BarManager))
                    TextDevBarManager((DevExpress.XtraBars.BarManager)obj);
                else
                                 if (tp == typeof(DevExpress.XtraLayout.LayoutControlGroup))
                    TextDevLayout((DevExpress.XtraLayout.LayoutControlGroup)obj);
                else
                                     if (tp == typeof(XtraTabPage))
                    TextControl((Control)obj, ((Control)obj).Text);
                else
                    TextControl((Control)obj);

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Translates the children first, then the control's own caption.
        /// </summary>
        private static void TextControl(Control control)
        {
            if (control.HasChildren == true)
                TextControlCollection(control.Controls);

            TextControl(control, control.Text);
        }

        /// <summary>
        /// Replaces the control's Text with the localized keyword. An empty keyword, or one equal
        /// to the control's Name (such as a designer default caption), is skipped. Text is also
        /// left alone when Localize returns the keyword unchanged, which is what happens when no
        /// translation exists.
        /// </summary>
        private static void TextControl(Control control, string keyword)
        {
            try
            {
                if (string.IsNullOrEmpty(keyword) || control.Name == keyword)
                    return;

                string localized = MultiLanguageHelper.Localize(keyword);

                if (keyword == localized) return;

                if (control.GetType() == typeof(DevExpress.XtraGrid.Views.Grid.GridView))
                    ((DevExpress.XtraGrid.GridControl)control).Text = localized;
                else
                    control.Text = localized;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Translates one control and its descendants in text mode. For a grid control only the
        /// view columns change: test stays empty, Localize returns it unchanged, and the method
        /// returns before the grid's Text is touched.
        /// </summary>
        private static void Text(Control control)
        {
            try
            {
                // use recursion - loop controls
                if (control.HasChildren == true)
                    TextControlCollection(control.Controls);

                // used to tranlate devExpress control resources
                string test = "";

                // if gridcontrol
                if (control.GetType() == typeof(DevExpress.XtraGrid.GridControl) || (control is DevExpress.XtraGrid.GridControl))
                {
                    // loop all views in grid
                    foreach (object obj in ((DevExpress.XtraGrid.GridControl)control).ViewCollection)
                    {
                        if (obj is DevExpress.XtraGrid.Views.Grid.GridView)
                            TextDevGridView((GridView)obj);
                        else
                            TextDevLayoutView((DevExpress.XtraGrid.Views.Layout.LayoutView)obj);
                    }
                }
                else
                    test = control.Text;

                string keyword = MultiLanguageHelper.Localize(test);

                if (test == keyword) return;

                control.Text = keyword;


            }
            catch (Exception)
            {
            }
        }
        #endregion

        /// <summary>
        /// Translates a single string without wrapping; this also resets the shared wrap length to
        /// 0.
        /// </summary>
        public static string Translate(string keyword)
        {
            return Translate(keyword, 0);
        }

        /// <summary>
        /// Stores the wrap length in the shared field first, even under en-US, so later
        /// Localize(string) calls and grid and layout caption translation use it. Returns the
        /// keyword itself under en-US.
        /// </summary>
        public static string Translate(string keyword, Int16 wraptextlength)
        {
            _wrapTextLength = wraptextlength;

            // if english no translation is needed
            if (Thread.CurrentThread.CurrentUICulture.Name.Equals(ENGLISH_US_LOCALE, StringComparison.InvariantCultureIgnoreCase))
                return keyword;

            // get the local keyword
            string str = Localize(keyword);
            // Falls back to the keyword if the lookup gave an empty result.
            if (!string.IsNullOrEmpty(str))
                return str;

            return keyword;
        }


        /// <summary>
        /// Turns a display string into a key and looks it up in the shared ResourceManager under
        /// the thread's UI culture. A single phrase keeps only letters, digits and underscores, so
        /// "Part No." becomes the key PartNo. Text with a newline or colon is split, on newlines if
        /// there are any and otherwise on colons; each part is keyed without underscores and
        /// replaced in place by its value. Keys that are not found are traced and their text stays
        /// as written. Results longer than a positive WrapTextLength are wrapped, and any exception
        /// returns the keyword unchanged.
        /// </summary>
        public static string Localize(string keyword, Int16 WrapTextLength)
        {
            try
            {
                // Null and empty input are returned unchanged before the resource manager is
                // touched.
                if (string.IsNullOrEmpty(keyword))
                {
                    return keyword;
                }

                string matchline;
                string matchkeyword = string.Empty;
                string value = keyword;

                // ignore key sensitivity when finding string in resource
                ResourceManager.IgnoreCase = true;

                //sometimes combined keywords need to be localized
                //ex:  "Is He:Male?", need to localize 2 keywords - "Is He" and "Male"
                if (value.Contains("\n") || value.Contains(":"))
                {
                    // Example: "Is He:Male?" splits into "Is He" and "Male?", looked up as IsHe
                    // and Male. Each whole part, punctuation included, is replaced by its found
                    // value, and the colon stays. Because string.Replace is used, every occurrence
                    // of that part in the text changes.
                    string[] findkeywords = null;

                    if (value.Contains("\n"))
                        findkeywords = value.Split('\n');
                    else
                        findkeywords = value.Split(':');

                    // extract all non-alphanumeric characters
                    foreach (string findkeyword in findkeywords)
                    {
                        // resources prefered in this form - spaces and underscores
                        matchline = Regex.Replace(Regex.Replace(findkeyword, "[^0-9a-zA-Z]+", ""), "[^0-9a-zA-Z]+", "");

                        // get value
                        matchkeyword = ResourceManager.GetString(matchline);

                        // A missing part is traced under its stripped key, and its original text
                        // stays in value.
                        if (string.IsNullOrEmpty(matchkeyword))
                            NotFound(matchline, true);
                        else
                            value = value.Replace(findkeyword, matchkeyword);
                    }
                }
                else
                {
                    // resources prefered in this form - spaces and underscores
                    matchline = Regex.Replace(Regex.Replace(value, "[^0-9a-zA-Z_]+", ""), "[^0-9a-zA-Z_]+", "");

                    // get value
                    matchkeyword = ResourceManager.GetString(matchline);

                    // In this branch the trace gets the original keyword, not the stripped key.
                    if (string.IsNullOrEmpty(matchkeyword))
                        NotFound(keyword, true);
                    else
                        value = matchkeyword;
                }

                if (string.IsNullOrEmpty(value))
                    value = keyword;
                else if (WrapTextLength > 0 && value.Length > WrapTextLength)
                    value = Wrap(value, WrapTextLength);

                return value;
            }
            catch (Exception)
            {
                return keyword;
            }
        }


        public static string Localize(string keyword)
        {
            // Uses whatever wrap length the last Translate(string, Int16) call left in the shared
            // field.
            return Localize(keyword, _wrapTextLength);
        }

        /// <summary>
        /// Breaks text into lines of whole words at spaces. Example with maxLength 8 and "Part
        /// Number Here": "Part" is held; adding "Number" would reach 10, so "Part" is written and
        /// "Number" held; "Here" reaches 10 again, giving "Part\nNumber\nHere". The joining space
        /// isn't counted, so a line can reach maxLength, and a word longer than maxLength keeps a
        /// line to itself.
        /// </summary>
        public static string Wrap(string text, int maxLength)
        {
            // Text shorter than maxLength is returned as is; text exactly maxLength long still
            // goes through splitting.
            if (text.Length < maxLength)
                return text;

            string[] words = text.Split(' ');
            string hold = string.Empty;

            StringBuilder sb = new StringBuilder();

            foreach (var word in words)
            {
                if (hold.Length >= maxLength || (hold.Length + word.Length) >= maxLength)
                {
                    if (sb.Length == 0)
                    {
                        sb.Append(hold);
                    }
                    else
                        sb.Append(String.Format("\n{0}", hold));

                    hold = "";
                }

                if (hold.Length > 0)
                    hold += " " + word;
                else
                    hold += word;
            }

            if (hold.Length > 0)
            {
                if (sb.Length == 0)
                {
                    sb.Append(hold);
                }
                else
                    sb.Append(String.Format("\n{0}", hold));
            }

            // Each pair of consecutive newlines becomes one.
            sb.Replace("\n\n", "\n");

            return sb.ToString();
        }

        /// <summary>
        /// Handle keyword not - found
        /// </summary>
        /// <param name="keyword">keyword to find</param>
        /// <param name="addToResource">should ad to resource, if possible</param>
        private static void NotFound(string keyword, bool addToResource)
        {
            // Only writes the key to trace listeners under the category "Localization not found";
            // no resource is added, whatever addToResource is.
            System.Diagnostics.Trace.WriteLine(keyword, "Localization not found");
        }



        #region Find Missing Translations
        /// <summary>
        /// Walks folderName and all its subfolders and runs ParseFile on each file that matches the
        /// filterFile pattern, with matchLine as an optional regex filter on lines. A folder's
        /// files are handled before its subfolders. An exception stops the rest of that folder's
        /// work, but the calling level carries on with its other folders.
        /// </summary>
        public static void ParseFolder(string folderName, string filterFile, string matchLine)
        {
            try
            {
                //search all the files at the given folder that match the given filter criteria.
                foreach (string fileName in Directory.GetFiles(folderName, filterFile))
                {
                    //parse file, will test folders and sub folders
                    ParseFile(fileName, matchLine);
                }

                foreach (string dir in Directory.GetDirectories(folderName))
                {
                    ParseFolder(dir, filterFile, matchLine);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Passes no line filter, so every line is a candidate.
        /// </summary>
        public static void ParseFolder(string folderName, string filter)
        {
            ParseFolder(folderName, filter, string.Empty);
        }

        public static void ParseFile(string filename)
        {
            ParseFile(filename, string.Empty);
        }

        /// <summary>
        /// search file for localization matches
        /// </summary>
        /// <param name="filename">file name to search</param>
        public static void ParseFile(string filename, string matchLine)
        {
            // The lines are collected first, so the file is read to the end and closed before any
            // lookup. Each keyword goes to Localize only so that keys with no translation in the
            // current UI culture are traced; the results are discarded.
            try
            {
                foreach (var line in (from line in ReadFrom(filename, matchLine)
                                      select line).ToList())
                {
                    Localize(line);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A lazy reader that yields the quoted keyword of each line MatchText accepts; the file
        /// stays open until enumeration ends or is disposed.
        /// </summary>
        static IEnumerable<String> ReadFrom(string file, string matchLine)
        {
            using (var reader = File.OpenText(file))
            {
                String line;
                while ((line = reader.ReadLine()) != null)
                {
                    var matchline = MatchText(line, matchLine);
                    if (!string.IsNullOrEmpty(matchline))
                    {
                        yield return matchline;
                    }
                }
            }
        }

        /// <summary>
        /// attemp to match text
        /// </summary>
        /// <param name="line">line to search</param>
        /// <param name="matchLine">Name of matched line using regular expression</param>
        /// <returns></returns>
        private static string MatchText(string line, string matchLine)
        {
            try
            {
                // check for string filter false then do not search
                if (!string.IsNullOrEmpty(matchLine))
                {
                    // An invalid matchLine pattern throws and is caught, so the line yields
                    // nothing; the pattern is built again for every line.
                    var filter = new Regex(matchLine);
                    if (!filter.Match(line).Success)
                        return string.Empty;
                }

                // The dots are not escaped, so any character before Text or Caption matches, as in
                // "label1.Text" or "xCaption".
                var regexKeywords = new Regex(".Text|.Caption");
                if (regexKeywords.Match(line).Success == true)
                {
                    // get the keyword between first and second quote marks
                    int firstindex = line.IndexOf("\"") + 1;
                    // Example: this.label1.Text = "Part No"; gives "Part No". A line with no quote
                    // gets -1 from IndexOf, so firstindex is 0, the second search also returns -1,
                    // and nothing is returned. An empty pair of quotes also yields nothing.
                    int secondindex = line.IndexOf("\"", firstindex);

                    // make sure index is above, just 1 set of quotes
                    if (secondindex <= firstindex)
                        return string.Empty;
                    else
                        return line.Substring(firstindex, (secondindex - firstindex));
                }
            }
            catch (Exception)
            {
            }

            return string.Empty;
        }
        #endregion

    }
}
