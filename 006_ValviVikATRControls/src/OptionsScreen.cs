/*
 * Hosts the options screen, where settings are edited in property grids: the first tab lists crib
 * machines and the other tabs show general and per-crib settings. The general settings grid is
 * built in the constructor. Per-crib tabs are added when a machine with a crib is added or its
 * crib changes. Tag-reader tabs are added or swapped when a reader lookup changes. Every grid is
 * built by SetUpPropertyGrid, and a search rebuilds them all from their SelectedObject using the
 * shared _searchText filter. Nothing is persisted until Save. If the control's handle is destroyed
 * without saving, the monitored settings are reloaded, which drops the edits.
 */
#region USING_DIRECTIVES

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CommonResources;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.CribMaster;
using ValviVik.CribMaster.Data.Util;
using BolProperties = ValviVik.ATR.BOL.Properties;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls.Properties;
using ValviVik.CribMaster.Localization;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.Util;
using ATRLiteManager = ValviVik.ATR.BOL.ATRLiteManager;

#endregion

namespace ValviVik.ATR.Controls
{
    public partial class OptionsScreen : XtraUserControl, IHaveState
    {
        #region CONSTRUCTION

        public OptionsScreen()
        {
            // InitializeComponent must run first, because every later step uses designer-created
            // controls such as the grid, tab control and bar items.
            InitializeComponent();
            UIController.Global.ConfigureToolTip(toolTipController1);

            // Builds the general settings grid. This also hooks restart checking and the custom
            // editors for these settings.
            SetUpPropertyGrid(propertyGridControl1, BolProperties.Settings.Default);

            //Make sure timeout is off while in the options screen            
            UIController.Global.UseTimeout = false;

            // Translation runs only at run time, so the designer keeps its own captions.
            if (!DesignMode)
            {
                MultiLanguageHelper.Translate(this);
                MultiLanguageHelper.Translate(barManager1);
            }

            // The save-to-INI button shows only while no INI file exists. Once that file exists,
            // the button stays hidden.
            saveToIniButton.Visibility = File.Exists(AtrIniSettingsProvider.IniFileName) ? BarItemVisibility.Never : BarItemVisibility.Always;
            // Clears any restart flag left from an earlier visit, so only changes made on this
            // screen can trigger the restart prompt.
            ATRLiteOptions.Global.RequireRestart = false;
            // The first tab holds the machine list, where the page buttons are used instead of
            // search, so the search bar starts hidden.
            ToggleSearchBar(false);

        }

        #endregion

        /// <summary>
        /// Builds the caption from the localized Options keyword, plus the active filter when there
        /// is one. For example, a search for "port" gives Options, the FilteredBy keyword, and
        /// "port" in quotes, joined as "{Options} : {FilteredBy} \"port\"".
        /// </summary>
        private string GetText()
        {
            var text = Keywords.Options;
            if (string.IsNullOrEmpty(_searchText))
            {
                return text;
            }

            return string.Format("{0} : {1} \"{2}\"", text, Keywords.FilteredBy, _searchText);
        }

        /// <summary>
        /// The getter always returns the computed caption, so a value stored through the setter
        /// never comes back from Text.
        /// </summary>
        public override string Text
        {
            get
            {
                return GetText();
            }
            set
            {
                base.Text = value;
            }
        }

        #region FIELDS

        private bool _saved;
        /// <summary>
        /// Captured when the control is created, so work posted through it later runs on the thread
        /// that built the control.
        /// </summary>
        private readonly SynchronizationContext _context = SynchronizationContext.Current;
        Dictionary<int, XtraTabPage> _machineTabs = new Dictionary<int, XtraTabPage>();
        /// <summary>
        /// Grids for the per-crib and tag-reader tabs. A search rebuilds each of them, and a reader
        /// lookup change posts their pending editors.
        /// </summary>
        readonly List<PropertyGridControl> _additionalPropertyGrids = new List<PropertyGridControl>();
        /// <summary>
        /// Set when a tab is selected and used by the page up and down buttons. It holds the first
        /// property grid on that tab.
        /// </summary>
        private PropertyGridControl _currentPropertyGridControl;

        #endregion

        #region PROPERTIES

        /// <summary>
        /// If Save was never pressed, detaches restart tracking from the monitored settings and
        /// reloads them. This discards every edit made on this screen.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (!_saved)
            {
                foreach (ApplicationSettingsBase item in ATRLiteOptions.Global.GetMonitoredSettings())
                {
                    item.PropertyChanged -= OptionsScreen_PropertyChanged;
                }
                ATRLiteOptions.Global.Reload();
            }
            base.OnHandleDestroyed(e);
        }

        #region IHaveState Members

        public UIController.States MyState
        {
            get { return UIController.States.Options; }
        }

        public bool OptionsSaved
        {
            get { return _saved; }
        }
        #endregion

        #endregion

        #region METHODS

        #region EVENT HANDLERS

        #region INTERNAL EVENTS

        #region PROPERTY GRID EVENT

        /// <summary>
        /// Swaps the grid's inline editor for touch-friendly input. Strings use the touch keyboard,
        /// ints use the quantity prompt and fonts use a FontDialog. Each handled type cancels the
        /// default editor and writes the result straight into the settings object the row's Tag
        /// points to.
        /// </summary>
        private void propertyGridControl1_ShowingEditor(object sender, CancelEventArgs e)
        {
            PropertyGridControl grid = sender as PropertyGridControl;
            var editedRow = grid.FocusedRow as PGridEditorRow;
            ApplicationSettingsBase settingsObj = editedRow.Tag as ApplicationSettingsBase;

            // Looks the row up by its field name in the settings object that owns the row, because
            // one handler serves every grid, including per-crib ones.
            SettingsProperty prop = settingsObj.Properties[editedRow.Properties.FieldName];
            
            //The built-in boolean editor is fine, so nothing to do here.
            if (prop == null || prop.PropertyType == typeof(bool) || prop.IsReadOnly)
            {
                return;
            }

            // Rows that already have a RowEdit are lookup rows built by SetUpPropertyGrid and keep
            // their drop-down editor.
            string fieldName = editedRow.Properties.FieldName;

            //Unable to replace controls that have been configured for lookup settings.
            if (editedRow.Properties.RowEdit != null)
                return;

            if (prop.PropertyType == typeof(string))
            {
                // A throwaway control carries the text in and out of the touch keyboard. Its Text
                // is read back as the new value after the keyboard closes.
                Control txt = new Control();
                txt.Text = settingsObj[fieldName] as string;
                TouchKeyboardControl.ShowAsForm(txt, string.Format(ATRMessage.Choose_value_for_0_, fieldName));
                //Update the settings object with the newly-selected value.
                settingsObj[fieldName] = txt.Text;

                //Cancel the event so the default editor doesn't appear.
                e.Cancel = true;
            }
            else if (prop.PropertyType == typeof(int))
            {
                int value = (int) settingsObj[fieldName];
                int result;
                // The setting is written only when the prompt returns true, so cancelling keeps
                // the old number.
                if (UiUtilities.GetQuantity(value, out result, string.Format(ATRMessage.Enter_0_, fieldName)))
                {
                    settingsObj[fieldName] = result;
                }

                e.Cancel = true;
            }
            else if (prop.PropertyType == typeof(Font))
            {
                FontDialog dlg = new FontDialog {Font = settingsObj[fieldName] as Font};
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    settingsObj[fieldName] = dlg.Font;
                }

                e.Cancel = true;
            }

            // The grid is refreshed after a value was written behind its back, so it redisplays
            // the new value. Types that are not handled leave e.Cancel false and open the default
            // editor.
            if (e.Cancel && grid.SelectedObject != null)
            {
                grid.Refresh();
            }

        }
        #endregion

        #region MACHINE ADDER EVENTS

        /// <summary>
        /// Decides whether reader tabs are needed by checking for the tag-reader interface or the
        /// RFID or port-machine interfaces by name. Crib-specific tabs are built only when the pair
        /// already has a crib number. A crib of 0 waits for CribValueChanged, which calls
        /// obj_CribChanged.
        /// </summary>
        private void machineAdderControl1_MachineAdded(object sender, MachineAdderControl.CribMachineEventArgs args)
        {
            CribMachinePair machinePair = args.CribMachine;
            if (machinePair != null)
            {
                Type machineType = machinePair.MachineType;
                if (machineType != null)
                {
                    bool addTagReaderTabs = machineType.GetInterface(typeof (IHaveTagReader).Name, true) != null
                                            || machineType.GetInterface("ValviVik.ATR.MachineManagement.Hardware.IRFIDMachine", true) != null
                                            || machineType.GetInterface("ValviVik.ATR.Hardware.MachineSpecificBL.IPortMachine", true) != null;

                    if (machinePair.Crib != 0)
                    {
                        CribSpecificSettings(machinePair, addTagReaderTabs);
                    }

                    machinePair.CribValueChanged += obj_CribChanged;
                }
            }
        }

        /// <summary>
        /// Removes every tab whose caption starts with "Crib " and the crib number. For crib 3,
        /// that is every tab whose caption starts with "Crib 3". A copy of the page list is
        /// iterated, so removal does not disturb the loop.
        /// </summary>
        private void machineAdderControl1_MachineSubtracted(object sender, MachineAdderControl.CribMachineEventArgs args)
        {
            if (args.CribMachine != null)
            {
                foreach (var xtraTabPage in
                    new List<XtraTabPage>(tabControl.TabPages.Select(t => t)))
                {
                    if (xtraTabPage != null)
                        if(xtraTabPage.Text.StartsWith("Crib "+args.CribMachine.Crib.ToString()))
                        {
                            tabControl.TabPages.Remove(xtraTabPage);
                        }
                }
            }
        }

        /// <summary>
        /// Shows the indeterminate progress bar, then posts tab building to the captured context so
        /// it runs afterwards on that thread. The progress bar is stopped at the end of that posted
        /// work.
        /// </summary>
        private void obj_CribChanged(CribMachinePair obj)
        {
            ProgressBarForm.ShowIndefinite("Adding Crib Options");

            _context.Post(state =>
            {
                Type machineType = obj.MachineType;
                bool addTagReaderTabs = machineType.GetInterface(typeof(IHaveTagReader).Name, true) != null
                                        || machineType.GetInterface("ValviVik.ATR.MachineManagement.Hardware.IRFIDMachine", true) != null
                                        || machineType.GetInterface("ValviVik.ATR.Hardware.MachineSpecificBL.IPortMachine", true) != null;

                CribSpecificSettings(obj, addTagReaderTabs);
                ProgressBarForm.StopIndefinite();
            }, null);
        }


        /// <summary>
        /// Scans the machine type's assembly for the first type that implements ISettingsHelper or
        /// ICompositeSettings, creates it, and asks it for this crib's settings. Composite settings
        /// give one tab per part, and a plain helper gives one tab. If reader tabs are wanted, any
        /// part that is an ITagReaderSetting also gets its reader tabs. Any exception ends the work
        /// quietly, so a failed build just adds no tab.
        /// </summary>
        private void CribSpecificSettings(CribMachinePair obj, bool addTagReaderTabs)
        {
            Type machineType = obj.MachineType;

            try
            {
                Type settingsType = null;
                foreach (Type type in machineType.Assembly.GetTypes())
                {
                    if (type.GetInterface("ValviVik.ATR.Hardware.ISettingsHelper", true) != null || type.GetInterface("ValviVik.ATR.Hardware.ICompositeSettings", true) != null)
                    {
                        settingsType = type;
                        break;
                    }
                }
                if (settingsType != null)
                {
                    if (Activator.CreateInstance(settingsType) is ApplicationSettingsBase settingsInstance)
                    {
                            ISettingsHelper deviceSettings = ((ISettingsHelper)settingsInstance).GetCribSettings(obj.Crib,
                                                                                                                 machineType) as
                                                             ISettingsHelper;

                        if (settingsInstance is ICompositeSettings)
                        {
                            AddMachineOptions((ICompositeSettings) deviceSettings, obj.Name, obj.Crib);

                            foreach (var item in ((ICompositeSettings) deviceSettings).CompositeSettings)
                            {
                                if(addTagReaderTabs && item.Value is ITagReaderSetting)						
                                TagReaderChanged(((ITagReaderSetting)item.Value).TagReader, obj.Crib);
                            }
                        }
                        else if (settingsInstance is ISettingsHelper)
                        {
                            AddMachineOptions(deviceSettings, obj.Name, obj.Crib);
                            if (addTagReaderTabs && (deviceSettings is ITagReaderSetting))
                            {
                                var ts = deviceSettings as ITagReaderSetting;
                                TagReaderChanged(ts.TagReader, obj.Crib);	
                            }
                        }
                    }

                }
            }
            catch
            {
                //not much we can do about it.
            }
        }

        /// <summary>
        /// Creates a tab holding a filled, docked grid and stores the crib in the grid's Tag, where
        /// readerLookup_EditValueChanged reads it back. The settings get the options provider and
        /// the grid joins _additionalPropertyGrids, so Save and search cover them. Returns the page
        /// so the caller can tag it.
        /// </summary>
        private XtraTabPage AddMachineOptions(ISettingsHelper settingsObject, string friendlyName, int crib)
        {
            XtraTabPage page = new XtraTabPage();
            PropertyGridControl grid = new PropertyGridControl();
            SetUpPropertyGrid(grid, settingsObject);
            grid.Click += propertyGridControl1_Click;


            page.Controls.Add(grid);
            page.Text = string.Format(ATRMessage.Crib_1_0_Options, friendlyName, crib);
            grid.Tag = crib;

            tabControl.TabPages.Add(page);
            ATRLiteOptions.Global.AssignProvider(settingsObject as ApplicationSettingsBase);
            _additionalPropertyGrids.Add(grid);
            return page;
        }

        /// <summary>
        /// Once a restart is already required, later changes are not checked. Otherwise the changed
        /// property's name decides whether a restart is needed.
        /// </summary>
        private static void OptionsScreen_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(sender is ApplicationSettingsBase && !ATRSettingsProvider.RequireRestart)
                ATRSettingsProvider.CheckRequireRestart(e.PropertyName);
        }

        /// <summary>
        /// One tab per composite entry, captioned with the entry's key and all for the same crib.
        /// </summary>
        void AddMachineOptions(ICompositeSettings settingsObject, string friendlyName, int crib)
        {
            foreach (KeyValuePair<string, ISettingsHelper> item in settingsObject.CompositeSettings)
            {
                AddMachineOptions(item.Value, item.Key, crib);
            }
        }

        /// <summary>
        /// Rebuilds a grid from scratch. There is one category row per category, plus "Misc",
        /// sorted by name. Each property row is added in name order when it is browsable and
        /// matches _searchText by name or description, ignoring case. ApplySearch calls this again
        /// on existing grids, so the handlers are removed before being added to avoid double
        /// subscription.
        /// </summary>
        private void SetUpPropertyGrid(PropertyGridControl grid, ISettingsHelper settings)
        {
            if (settings is ApplicationSettingsBase)
            {
                ((ApplicationSettingsBase)settings).PropertyChanged -= OptionsScreen_PropertyChanged;
                ((ApplicationSettingsBase)settings).PropertyChanged += OptionsScreen_PropertyChanged;

                // Detaches the handler from the settings object when this control is disposed.
                Disposed += (o, s) =>
                                     {
                                         ((ApplicationSettingsBase) settings).PropertyChanged -=
                                             OptionsScreen_PropertyChanged;
                                     };
            }
            grid.ShowingEditor -= propertyGridControl1_ShowingEditor;
            grid.ShowingEditor += propertyGridControl1_ShowingEditor;
            
            grid.AutoGenerateRows = false;

            grid.Rows.Clear();

            // "Misc" is added so that properties without a category have a row to go under.
            List<string> propCategories = new List<string>(settings.GetAllCategories());
            Dictionary<string, CategoryRow> categories = new Dictionary<string, CategoryRow>();
            propCategories.Add("Misc");
            propCategories.Sort();

            foreach (string item in propCategories)
            {
                CategoryRow row = new CategoryRow(item);
                categories.Add(item, row);
                grid.Rows.Add(row);
            }

            var appsettings = settings as ApplicationSettingsBase;
            if(appsettings != null)
            {
                foreach (SettingsProperty prop in appsettings.Properties.Cast<SettingsProperty>().OrderBy(o => o.Name))
                {
                    var field = prop.Name;
                    if (settings.IsBrowsable(field))
                    {
                        // An empty search shows every browsable property. Otherwise the text must
                        // appear in the property name or in its description.
                        if (string.IsNullOrEmpty(_searchText) || 
                            field.ToString().IndexOf(_searchText, StringComparison.InvariantCultureIgnoreCase) != -1 ||
                            GetPropertyDescription(field, appsettings).IndexOf(_searchText, StringComparison.InvariantCultureIgnoreCase) != -1)
                        {
                            string category = settings.GetCategory(field);
                            if (string.IsNullOrEmpty(category))
                            {
                                category = "Misc";
                            }
                            PGridEditorRow row = new PGridEditorRow(field);
                            row.Properties.Caption = field;
                            // The row's Tag holds the owning settings object, which the editor and
                            // click handlers use to read and write values.
                            row.Tag = settings;
                            if (prop.IsReadOnly)
                            {
                                row.Properties.ReadOnly = true;
                            }

                            categories[category].ChildRows.Add(row);
                            if (settings is IProvideSettingsChoices)
                            {
                                IEnumerable<SettingChoice> choices = ((IProvideSettingsChoices)settings).GetChoices(field);

                                // Only properties with at least one choice get a drop-down. The
                                // Ghost and Value columns are hidden, so the list displays
                                // ValueDisplay but stores Value.
                                if (choices != null && choices.Count() > 0)
                                {
                                    RepositoryItemGridLookUpEdit lookup = new RepositoryItemGridLookUpEdit();
                                    lookup.DataSource = new List<SettingChoice>(choices);

                                    lookup.View.Columns.Add(new GridColumn() { FieldName = "ValueDisplay", Caption = field, VisibleIndex = 0 });
                                    lookup.View.Columns.Add(new GridColumn() { FieldName = "Ghost", VisibleIndex = -1 });
                                    lookup.View.Columns.Add(new GridColumn() { FieldName = "Value", VisibleIndex = -1 });

                                    lookup.View.RowCellStyle += View_RowCellStyle;
                                    lookup.DisplayMember = "ValueDisplay";
                                    lookup.Name = GetLookupName(field);
                                    lookup.ValueMember = "Value";
                                    lookup.ValidateOnEnterKey = true;
                                    // The SkinStyle lookup previews the skin and the TagReader
                                    // lookup rebuilds the reader tabs. Every other lookup just
                                    // commits the selection at once.
                                    if (field.Equals("SkinStyle", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        lookup.EditValueChanged -= reapplyskinstyle_EditValueChanged;
                                        lookup.EditValueChanged += reapplyskinstyle_EditValueChanged;
                                    }
                                    else if (field.Equals("TagReader", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        lookup.EditValueChanged -= readerLookup_EditValueChanged;
                                        lookup.EditValueChanged += readerLookup_EditValueChanged;
                                    }
                                    else
                                    {
                                        lookup.EditValueChanged -= itemLookup_EditValueChanged;
                                        lookup.EditValueChanged += itemLookup_EditValueChanged;
                                    }
                                    // The lookup is kept in the persistent repository so the row
                                    // editor can use it, and it is named after the field, such as
                                    // SkinStyleLookup.
                                    persistentRepository1.Items.Add(lookup);
                                    row.Name = GetLookupName(field);
                                    row.Properties.RowEdit = lookup;
                                }
                            }
                        }
                    }
                }
            }

            grid.Dock = DockStyle.Fill;
            // Storing the settings as SelectedObject is what lets ApplySearch rebuild this grid
            // later.
            grid.SelectedObject = settings;
        }

        /// <summary>
        /// Paints ghost choices in the drop-down with the color named by the ItemGhostColor
        /// setting. Other choices keep the default appearance.
        /// </summary>
        private void View_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            var view = sender as GridView;
            if (view!=null)
            {
                var item = view.GetRow(e.RowHandle) as SettingChoice;
                if (item != null)
                {
                    if (item.Ghost)
                    {
                        e.Appearance.ForeColor = Color.FromName(BolProperties.Settings.Default.ItemGhostColor);
                    }
                }
            }
        }

        string GetLookupName(string name)
        {
            return string.Format("{0}Lookup", name);
        }
        #endregion

        #region TOOLBAR BUTTONS

        /// <summary>
        /// Refuses to save until a default employee is set. Otherwise it saves the machine list,
        /// then the options, marks the screen saved and applies the chosen skin, using London
        /// Liquid Sky when none is set. After saving, three outcomes follow, described at each
        /// branch.
        /// </summary>
        private void saveButton_ItemClick(object sender, ItemClickEventArgs e)
        {

            if (string.IsNullOrEmpty(BolProperties.Settings.Default.DefaultEmployee))
            {
                ATRLiteManager.Global.OnWarningMessage(ATRMessage.You_must_set_a_Default_Employee_before_continuing);
                return;
            }

            Cursor = Cursors.WaitCursor;
            machineAdderControl1.Save();

            ATRLiteOptions.Global.Save();
            _saved = true;

            UserLookAndFeel.Default.SetSkinStyle(string.IsNullOrEmpty(BolProperties.Settings.Default.SkinStyle)
                                                     ? "London Liquid Sky"
                                                     : BolProperties.Settings.Default.SkinStyle);

            Cursor = Cursors.Default;
            
                

                // With no crib configured, OK returns to the options screen and Cancel exits the
                // application.
                if (BolProperties.Settings.Default.MyCribs == null || BolProperties.Settings.Default.MyCribs.Count == 0)
                {
                    if (ATRLiteManager.Global.OnWarningMessage(
                        ATRMessage.You_must_add_at_least_one_crib_machine_to_continue_Press_Ok_to_return_to_options_Cancel_to_exit_application,
                        MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        Application.Exit();
                    }
                    return;
                }
            else if (_saved && ATRLiteOptions.Global.RequireRestart)
            {
                        if (DialogResult.OK == ATRLiteManager.Global.OnWarningMessage(ATRMessage.The_application_will_need_to_be_restarted_before_changes_in_settings_take_effect,
                                                              MessageBoxButtons.OKCancel))
                        {
                    ATRLiteOptions.Global.RequireRestart = true;
                            Application.Exit();
                        }
                        else
                        {
                            _saved = false;
                            UIController.Global.TransitionState(MyState, UIController.Transitions.Logout);
                        }
                return;
                    }
            else if (_saved && !ATRLiteOptions.Global.RequireRestart)
            {
                XtraMessageBox.Show(ATRMessage.Save_Successful, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                UIController.Global.TransitionState(MyState, UIController.Transitions.Logout);
        }
        }


        /// <summary>
        /// Opens the data-source form modally over the main form. A restart-required exception from
        /// it is swallowed here.
        /// </summary>
        private void configureButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
            var frm = new FormDataSource {StartPosition = FormStartPosition.CenterParent};
                UiUtilities.HookTextEditClicks(frm, true);
                frm.ShowDialog(UIController.Global.MainForm);
            }
            catch (ApplicationRestartRequiredException)
            {
            }

        }

        #endregion

        #region LOOKUP CONTROLS
        /// <summary>
        /// Posts pending editors in the extra grids first, so the new reader value is committed. It
        /// then takes the crib from the int Tag of the grid on the selected tab, or 0 when there is
        /// none, and rebuilds that crib's reader tabs.
        /// </summary>
        private void readerLookup_EditValueChanged(object sender, EventArgs e)
        {
            repositoryItemComboBox1_EditValueChanged(sender, e);
            GridLookUpEdit edit = sender as GridLookUpEdit;
            if (edit != null && edit.EditValue != null)
            {
                //get the crib in of the property grid control that is the parent of this combo box
                int crib = 0;
                crib = ((XtraTabPage) tabControl.SelectedTabPage).Controls.Cast<Control>()
                    .Where(o => o is PropertyGridControl).Where(o => o.Tag != null && o.Tag is int).Select(o => (int)o.Tag).SingleOrDefault();

                TagReaderChanged(edit.EditValue.ToString(), crib);
            }
        }

        /// <summary>
        /// Reader tabs are found by their Tag, which starts with TAGREADER and ends with the crib
        /// number. Tabs whose Tag differs from the new reader's tag text are removed before the new
        /// reader's tabs are added.
        /// </summary>
        void TagReaderChanged(string newReaderType, int crib)
        {
            //First remove any tag reader tab pages

            var tabpages = new List<XtraTabPage>(tabControl.TabPages.Where(t =>
                                                                           t.Tag != null &&
                                                                           t.Tag.ToString().StartsWith("TAGREADER") &&
                                                                           t.Tag.ToString().EndsWith(crib.ToString())));

            string tagText = GetTagReaderTabTagText(newReaderType, crib);

            foreach (var page in tabpages)
            {
                if (page != null && !page.Tag.ToString().Equals(tagText))
                {
                    tabControl.TabPages.Remove(page);                    
                }
            }            

            AddReaderTabPage(newReaderType, crib);            
        }

        /// <summary>
        /// Collects every ISettingsHelper type from the assemblies of the reader type and each of
        /// its base types, skipping duplicates. For each one that yields crib settings, it adds a
        /// tab whose caption and Tag are the reader's tag text.
        /// </summary>
        void AddReaderTabPage(string readerType, int crib)
        {
            Type type = Type.GetType(readerType);
            List<Type> settingsTypes = new List<Type>();

            while (type != null)
            {
                settingsTypes.AddRange(type.Assembly.GetTypes().Where(o => !settingsTypes.Contains(o)).Where(o => o.GetInterface("ISettingsHelper", true) != null));
                type = type.BaseType;
            }

            foreach (var t in settingsTypes)
            {
                ISettingsHelper settings = Activator.CreateInstance(t) as ISettingsHelper;
                if (settings != null)
                {
                    settings = settings.GetCribSettings(crib, type) as ISettingsHelper;
                    if (settings != null)
                    {
                        var tagText = GetTagReaderTabTagText(readerType, crib);

                        var page = AddMachineOptions(settings, tagText,crib);
                        page.Tag = tagText;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the reader type's first FriendlyNameAttribute as the name, or the raw type string
        /// if the type cannot be resolved or has no such attribute. For example, a reader named
        /// RFID on crib 2 gives "TAGREADER : RFID_2".
        /// </summary>
        string GetTagReaderTabTagText(string readerType, int crib)
        {
            string name = readerType;

            foreach (var attribute in Type.GetType(readerType)?.GetCustomAttributes(typeof(FriendlyNameAttribute), false) ?? new object[0])
            {
                var nameAtt = attribute as FriendlyNameAttribute;
                if (nameAtt != null)
                {
                    name = nameAtt.Name;
                    break; //only 1 friendly name per reader.
                }                
            }

            return string.Format("TAGREADER : {0}_{1}", name,crib);
        }

        /// <summary>
        /// Commits any value still open in an editor of every per-crib grid into its settings
        /// object.
        /// </summary>
        private void repositoryItemComboBox1_EditValueChanged(object sender, EventArgs e)
        {
            foreach (var propertyGrid in _additionalPropertyGrids)
            {
                propertyGrid.PostEditor();
            }
        }


        #endregion

        #region TAB CONTROL EVENTS

        /// <summary>
        /// Search is offered on every tab except the first, where the page buttons take its place.
        /// The handler also remembers the first property grid on the new tab for the page buttons.
        /// </summary>
        private void tabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            ToggleSearchBar(tabControl.SelectedTabPageIndex == 0 ? false : true);

            foreach (Control control in tabControl.SelectedTabPage.Controls)
            {
                if (control is PropertyGridControl)
                {
                    _currentPropertyGridControl = (control as PropertyGridControl);
                    return;
                }
            }
        }

        #endregion

        #region UTILITY METHODS
        /// <summary>
        /// Column layouts are reset only after the user confirms with Yes.
        /// </summary>
        private void resetColumnsButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            string message = ATRMessage.Resetting_all_columns_will_delete_any_changes_you_have_made_to_column_layouts_and_revert_all_columns_to_the_default_layout;

            if (ATRLiteManager.Global.OnWarningMessage(message, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                UIController.Global.ResetColumnLayouts();
            }
        }

        /// <summary>
        /// If registration succeeds and the user presses OK, the application exits with the restart
        /// flag set.
        /// </summary>
        private void barLargeButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            if(DialogResult.OK == UIController.Global.ShowAccessRegistrationForm())
            {
                if(
                DialogResult.OK ==
                ATRLiteManager.Global.OnWarningMessage(
                    ATRMessage
                        .Application_restart_required_Press_OK_to_restart,
                    MessageBoxButtons.OK))
                {
                    ATRLiteOptions.Global.RequireRestart = true;
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Shows the focused row's description as a hint, hiding any earlier hint first. Rows
        /// without a settings Tag or a field name, and rows with no description, show nothing. Any
        /// exception is swallowed so a click never fails.
        /// </summary>
        private void propertyGridControl1_Click(object sender, EventArgs e)
        {
            try
            {
                toolTipController1.HideHint();
            PropertyGridControl grid = sender as PropertyGridControl;
            if(grid!= null)
            {
                PGridEditorRow currentItem = grid.FocusedRow as PGridEditorRow;
                if (currentItem != null)
                {
                    ApplicationSettingsBase settings = currentItem.Tag as ApplicationSettingsBase;
                    if (settings != null && !string.IsNullOrEmpty(currentItem.Properties.FieldName))
                    {
                        string description = GetPropertyDescription(currentItem.Properties.FieldName.ToString(), settings);
                        if (!string.IsNullOrEmpty(description))
                        {
                            toolTipController1.ShowHint(description);
                        }
                    }
                }
            }
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Builds a resource key from the text of settings.ToString() before its first period and
        /// the property name, then falls back to the utility description when the key has no text.
        /// For a ToString of "Alpha.Settings" and property Port, the key is
        /// OptionDescription_Alpha_Port.
        /// </summary>
        private static string GetPropertyDescription(string PropertyName, ApplicationSettingsBase settings)
        {
            string settingType = settings.ToString().Substring(0,settings.ToString().IndexOf("."));
            string outString = ATRMessage.ResourceManager.GetString("OptionDescription_" + settingType + "_"+PropertyName);

            if (string.IsNullOrEmpty(outString))
                outString = UiUtilities.GetPropertyDescription(settings, PropertyName);
            return outString;
        }

        /// <summary>
        /// Sending Return commits the picked choice at once, without waiting for the editor to lose
        /// focus.
        /// </summary>
        private void itemLookup_EditValueChanged(object sender, EventArgs e)
        {
            var edit = sender as LookUpEditBase;
            if (edit != null)
            {
                edit.SendKey(new KeyEventArgs(Keys.Return));
            }
        }

        /// <summary>
        /// Commits the choice like other lookups and also applies the chosen skin right away as a
        /// preview. It is persisted only by Save.
        /// </summary>
        private void reapplyskinstyle_EditValueChanged(object sender, EventArgs e)
        {
            var edit = sender as LookUpEditBase;

            if (edit != null)
            {
                edit.SendKey(new KeyEventArgs(Keys.Return));
                DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(edit.EditValue.ToString());
            }
        }

       
        #endregion

        #endregion

        #endregion

        #endregion


        /// <summary>
        /// Number of rows scrolled by each page button on settings tabs.
        /// </summary>
        private const short SCROLLPAGE = 11;

        /// <summary>
        /// On the machine tab, selects the first machine. On other tabs, scrolls the current grid
        /// up by SCROLLPAGE rows.
        /// </summary>
        private void buttonPageUp_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (tabControl.SelectedTabPageIndex == 0)
            {
                machineAdderControl1.ListBox.SelectedIndex = 0;
            }
            else
            {
                _currentPropertyGridControl.VertScroll(-SCROLLPAGE);
            }

        }

        /// <summary>
        /// On the machine tab, selects the last machine. On other tabs, scrolls the current grid
        /// down by SCROLLPAGE rows.
        /// </summary>
        private void buttonPageDown_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (tabControl.SelectedTabPageIndex == 0)
            {
                machineAdderControl1.ListBox.SelectedIndex = machineAdderControl1.ListBox.ItemCount - 1;
            }
            else
            {
                _currentPropertyGridControl.VertScroll(SCROLLPAGE);
            }
        }

        #region IHaveState Members

        /// <summary>
        /// Shared filter used by SetUpPropertyGrid and the caption. An empty string means no
        /// filter.
        /// </summary>
        private string _searchText = string.Empty;

        private void buttonClearSearch_ItemClick(object sender, ItemClickEventArgs e)
        {
            ApplySearch(string.Empty);
            UIController.Global.MainForm.Refresh();
        }

        /// <summary>
        /// The touch keyboard fills a throwaway control. Empty input leaves the current filter as
        /// it is, and the main form is refreshed either way.
        /// </summary>
        private void buttonSearch_ItemClick(object sender, ItemClickEventArgs e)
        {
            Control control = new Control();
            TouchKeyboardControl.ShowAsForm(control, ATRMessage.Search_items_for);
            if (!string.IsNullOrEmpty(control.Text))
            {
                ApplySearch(control.Text);
            }

            UIController.Global.MainForm.Refresh();
        }

        /// <summary>
        /// The search bar and the page buttons are shown alternately, never together.
        /// </summary>
        private void ToggleSearchBar(bool value)
        {
            barSearch.Visible = value;
            buttonPageDown.Visibility = value.Equals(true) ? BarItemVisibility.Never : BarItemVisibility.Always;
            buttonPageUp.Visibility = value.Equals(true) ? BarItemVisibility.Never : BarItemVisibility.Always;
        }

        /// <summary>
        /// Stores the filter and rebuilds the general grid and every per-crib grid from its own
        /// SelectedObject, so all tabs show the same filter.
        /// </summary>
        private void ApplySearch(string Text)
        {
            Cursor = Cursors.WaitCursor;
            _searchText = Text;
            SetUpPropertyGrid(propertyGridControl1, (ISettingsHelper)propertyGridControl1.SelectedObject);
            foreach (PropertyGridControl propertyGridControl in _additionalPropertyGrids)
            {
                SetUpPropertyGrid(propertyGridControl, (ISettingsHelper)propertyGridControl.SelectedObject);
            }
            Cursor = Cursors.Default;            
        }

        #endregion

        /// <summary>
        /// The message starts as the failure text and changes to success only when the device-name
        /// call returns true. An exception marks the manager disconnected, and the message is shown
        /// in every case.
        /// </summary>
        private void resetDeviceNameButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            string message = ATRMessage.Unable_to_reset_device;
            try
            {
                if (LicenseHelper.SetCribDeviceName(""))
                {
                    message = ATRMessage.Device_reset_success;
                }
            }
            catch (Exception ex)
            {
                ATRLiteManager.SetDisconnected(ex);
            }

            UIController.Global.UserInteractionRequest(message, string.Empty, MessageBoxButtons.OK);
        }

        /// <summary>
        /// Writes the settings to the INI file, then runs the normal save flow with all of its
        /// checks and prompts.
        /// </summary>
        private void saveToIniButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            ATRLiteOptions.Global.SaveToIni();
            saveButton_ItemClick(sender,e);
        }
    }
}
