/*
 * Shows up to six user-defined lookup fields, each a popup grid editor paired with a read-only
 * description box, and binds them to the current data object. UpdateBindingSource picks DataSource
 * or the source's current item as the bound object, forwards it to iUserFieldDataBindingSource,
 * and on the first such call InitBindings binds each editor's DisplayText to the object's prefixed
 * "UserN" property and hooks the popup data request. When a popup opens, PopupGrid_GetDataEvent
 * builds a SQL filter from the dependency and inactive settings and fetches a lookup list keyed by
 * "ID". AdjustLayoutForContext shows or hides rows for the current context, and RaiseChanged then
 * pushes the recalculated height to MinimumSize and MaximumSize. Row index i (0 to 5) is shared by
 * _userLayouts, _descriptionLayouts, the editors and UserTableInfoList.GlobalList[i].
 */
namespace ValviVik.CribMaster.UI.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;  // For Collection<T>
    using System.ComponentModel;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.Utils.Controls;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;

    using Csla;
    using Csla.Windows;
    using Csla.WORMapper;

    using ValviVik.CribMaster.BOL.Util;
    using ValviVik.CribMaster.Data;
    using ValviVik.CribMaster.Data.Util;
    using ValviVik.CribMaster.UI.Commands;
    using ValviVik.CribMaster.UI.Util;

    public partial class UserFieldsControl :
        DelayedBindingControl,
        IXtraResizableControl,
        IReadOnlyControl
    {

        /// <summary>
        /// Filled in by an OnGetDependentEmployee subscriber. GetDependentValue reads EmployeeID
        /// back after the event returns, so EmployeeID stays null if the handler does not set it.
        /// </summary>
        public class GetDependentEmployeeArgs : EventArgs
        {
            public string EmployeeID { get; set; }
        }
        /// <summary>
        /// CheckAndSetError reads all three properties back after raising CustomErrorEvent. A
        /// subscriber can therefore redirect the error check to a different control, business
        /// object or property by overwriting them.
        /// </summary>
        public class CustomErrorEventArgs
        {
            public CustomErrorEventArgs(Control control, Csla.Core.BusinessBase obj, string property)
            {
                Control = control;
                BusinessObject = obj;
                PropertyName = property;
            }

            public Control Control { get; set; }

            public Csla.Core.BusinessBase BusinessObject { get; set; }

            public string PropertyName { get; set; }
        }
        public delegate void GetDependentEmployeeEventHandler(object sender, GetDependentEmployeeArgs args);
        public delegate void CustomErrorEventHandler(object sender, CustomErrorEventArgs args);

        /// <summary>
        /// Number of user field rows. Every loop walks indexes 0 to 5 of the layout arrays and of
        /// UserTableInfoList.GlobalList, so GlobalList must hold at least six entries.
        /// </summary>
        private const int MaxUserTables = 6;
        /// <summary>
        /// GetFromIDType value meaning the dependency is an employee ID. Any other value is read as
        /// the 1-based number of another user field in this control.
        /// </summary>
        private const int SupervisorIDType = 7;

        /// <summary>
        /// The setter only acts when the value changes, so the first layout pass for Base comes
        /// from PrebindControls rather than from the setter.
        /// </summary>
        private UserTableInfo.context _context = UserTableInfo.context.Base;
        /// <summary>
        /// The bound data object, set in UpdateBindingSource. It supplies the binding name prefix
        /// and, when it implements IEmployeeIDContext or IUserTableDataCache, the employee ID and
        /// the description cache. It is null until a source with a current item arrives, and
        /// InitBindings dereferences it.
        /// </summary>
        private IUserValuePrefix _userValuePrefix;
        private LayoutControlItem[] _userLayouts;
        private LayoutControlItem[] _descriptionLayouts;
        /// <summary>
        /// Keeps InitBindings to one run. A second run would attach PopupGrid_GetDataEvent to each
        /// grid again.
        /// </summary>
        private bool _bindingsInit;
        private bool _enablePropertyEdit;
        /// <summary>
        /// The last dependent value seen per table index, compared on each popup to decide whether
        /// the list must reload.
        /// </summary>
        private string[] _dependantValues;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.TextEdit textDescription1;
        private PopupGridEdit popupGridEdit1;
        private PopupGridEdit popupGridEdit2;
        private DevExpress.XtraEditors.TextEdit textDescription2;
        private PopupGridEdit popupGridEdit6;
        private PopupGridEdit popupGridEdit5;
        private PopupGridEdit popupGridEdit4;
        private PopupGridEdit popupGridEdit3;
        private DevExpress.XtraEditors.TextEdit textDescription6;
        private DevExpress.XtraEditors.TextEdit textDescription5;
        private DevExpress.XtraEditors.TextEdit textDescription4;
        private DevExpress.XtraEditors.TextEdit textDescription3;
        private System.Windows.Forms.BindingSource iUserFieldDataBindingSource;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutUser6;
        private DevExpress.XtraLayout.LayoutControlItem layoutUser5;
        private DevExpress.XtraLayout.LayoutControlItem layoutUser4;
        private DevExpress.XtraLayout.LayoutControlItem layoutUser3;
        private DevExpress.XtraLayout.LayoutControlItem layoutUser2;
        private DevExpress.XtraLayout.LayoutControlItem layoutUser1;
        private DevExpress.XtraLayout.LayoutControlItem layoutDescription6;
        private DevExpress.XtraLayout.LayoutControlItem layoutDescription5;
        private DevExpress.XtraLayout.LayoutControlItem layoutDescription4;
        private DevExpress.XtraLayout.LayoutControlItem layoutDescription3;
        private DevExpress.XtraLayout.LayoutControlItem layoutDescription2;
        private DevExpress.XtraLayout.LayoutControlItem layoutDescription1;
        private System.Windows.Forms.BindingSource userTableDescriptionProviderBindingSource;
        private Csla.Windows.BindingSourceRefresh bindingSourceRefresh1;

        /// <summary>
        /// When true, dependent tables filter their lists by the parent value and reload when that
        /// value changes.
        /// </summary>
        public bool EnableDynamicFilter { get; set; }
        public bool ShowInactiveEntries { get; set; }
        public BindingSource BindingSource
        {
            get
            {
                return this.iUserFieldDataBindingSource;
            }
        }

        /// <summary>
        /// When set, this object is bound to the user fields instead of the binding source's
        /// current item.
        /// </summary>
        public object DataSource { get; set; }

        /// <summary>
        /// Supplies the employee ID for supervisor-type dependencies and takes precedence over an
        /// IEmployeeIDContext data object. While it has subscribers, the dependency filter is
        /// applied even when the returned ID is empty.
        /// </summary>
        public event GetDependentEmployeeEventHandler OnGetDependentEmployee;

        public UserFieldsControl()
        {
            InitializeComponent();
            _bindingsInit = false;

            // Design mode skips array loading and size publishing.
            if (!this.DesignMode)
            {
                LoadControlArrays();
                // Publishes the designer layout's minimum height before any context is applied.
                RaiseChanged();
            }
        }

        /// <summary>
        /// Lazily fills both row arrays, so the arrays are usable even if the constructor skipped
        /// LoadControlArrays.
        /// </summary>
        public LayoutControlItem[] UserLayouts
        {
            get
            {
                if (_userLayouts == null)
                {
                    LoadControlArrays();
                }
                return _userLayouts;
            }
        }

        /// <summary>
        /// Lets a caller supply the description cache directly. UpdateBindingSource overwrites it
        /// whenever the bound object is itself an IUserTableDataCache.
        /// </summary>
        public void SetDescriptionProviderDataSource(ValviVik.CribMaster.Data.Util.IUserTableDataCache source)
        {
            userTableDescriptionProviderBindingSource.DataSource = source.UserTableDataCache;
        }


        /// <summary>
        /// Initialize the user field controls.
        /// </summary>
        private void InitBindings()
        {
            for (int i = 0; i < MaxUserTables; ++i)
            {
                PopupGridEdit editor = (PopupGridEdit)this.UserLayouts[i].Control;
                // Binding name is the object's prefix plus "User" and the 1-based row number; for
                // example, prefix "Item" at i = 2 gives "ItemUser3".
                string bindingField = _userValuePrefix.UserValuePrefix + "User" + (i + 1).ToString();

                //-------------------------------
                // Setup Bindings for the editor
                //-------------------------------
                editor.DataBindings.Clear();
                // Binds with formatting enabled. Only DisplayText is bound, so the rest of the
                // editor state comes from the popup.
                editor.DataBindings.Add(new Binding("DisplayText", iUserFieldDataBindingSource, bindingField, true));
                SetValidation(editor); // Setup error handling for the PopupGridEdit control

                //-------------------------------
                // Subscribe to the popup grid's data request
                //-------------------------------
                editor.PopupGrid.Tag = UserTableInfoList.GlobalList[i];
                editor.PopupGrid.GetDataEvent += this.PopupGrid_GetDataEvent;

            }

            // A fresh error provider is created only after every editor is bound and has
            // validation set up.
            this.ErrorProvider = new DXErrorProvider(this);
            _bindingsInit = true;
        }

        private void PopupGrid_GetDataEvent(object sender, GetDataEventArgs args)
        {
            // Recovers the table info stored in the grid's Tag by InitBindings. A table with no
            // TableObjectType leaves args.DataSource unset, so the grid gets no list.
            UserTableInfo tableInfo = ((PopupGrid)sender).Tag as UserTableInfo;

            if (tableInfo.TableObjectType != null)   // Valid table
            {
                // The builder starts empty. Each clause below is joined with AND, and the finished
                // filter is passed to the lookup list factory.
                SQLFilterBuilder sb = string.Empty;
                if (this.EnableDynamicFilter && tableInfo.IsDependentItem)
                {
                    // Determine the parent user value to filter by.
                    string dependentValue = GetDependentValue(tableInfo);

                    // Filtering is skipped only for a supervisor-type dependency with an empty
                    // employee ID and no OnGetDependentEmployee subscriber. For example, a table
                    // depending on field 2 while field 2 is blank is still filtered, because its
                    // type is not 7.
                    if (!String.IsNullOrEmpty(dependentValue) || // No need to perform filtering if no user value.
                        tableInfo.GetFromIDType != SupervisorIDType || this.OnGetDependentEmployee != null)
                    {
                        UserTableInfo.AppendUserDependencyFilter(sb, dependentValue, tableInfo.GetFromIDType, tableInfo.TableNumber);
                    }
                }

                if (!this.ShowInactiveEntries)
                {
                    string inactiveClause;

                    // Employee lookups use the employee inactive column and all other tables use
                    // the user inactive column. In both cases a NULL counts as active.
                    if (tableInfo.TableObjectType == typeof(ValviVik.CribMaster.Data.EMPLOYEE))
                    {
                        inactiveClause = "(EMPLOYEEINACTIVE=0 OR EMPLOYEEINACTIVE IS NULL)";
                    }
                    else
                    {
                        inactiveClause = "(USERINACTIVE=0 OR USERINACTIVE IS NULL)";
                    } 

                    sb.AppendWhereSQL("AND", inactiveClause);   // Only show active entries (blank is the default)
              
                }

                // Assign a lookup list to the control.
                args.DataSource = ObjectListFactory.GetLookupList(tableInfo.TableObjectType, sb, "ID");
            }
        }

        /// <summary>
        /// Idempotent: each array is filled only while null, mapping index i to row i + 1.
        /// </summary>
        private void LoadControlArrays()
        {
            if (_userLayouts == null)
            {
                _userLayouts = new LayoutControlItem[MaxUserTables];
                _userLayouts[0] = this.layoutUser1;
                _userLayouts[1] = this.layoutUser2;
                _userLayouts[2] = this.layoutUser3;
                _userLayouts[3] = this.layoutUser4;
                _userLayouts[4] = this.layoutUser5;
                _userLayouts[5] = this.layoutUser6;
            }
            if (_descriptionLayouts == null)
            {
                _descriptionLayouts = new LayoutControlItem[MaxUserTables];
                _descriptionLayouts[0] = this.layoutDescription1;
                _descriptionLayouts[1] = this.layoutDescription2;
                _descriptionLayouts[2] = this.layoutDescription3;
                _descriptionLayouts[3] = this.layoutDescription4;
                _descriptionLayouts[4] = this.layoutDescription5;
                _descriptionLayouts[5] = this.layoutDescription6;
            }
        }

        /// <summary>
        /// The value the field's list depends on: for the supervisor type the employee ID (from
        /// the OnGetDependentEmployee subscriber, else from a bound IEmployeeIDContext), otherwise
        /// the text of the field it names (GetFromIDType is that field's 1-based number).
        /// </summary>
        private string GetDependentValue(UserTableInfo tableInfo)
        {
            int t = tableInfo.GetFromIDType;
            string val = string.Empty;
            if (t == SupervisorIDType)
            {
                if (OnGetDependentEmployee != null)
                {
                    GetDependentEmployeeArgs args = new GetDependentEmployeeArgs();
                    OnGetDependentEmployee(this, args);
                    // May be null if the subscriber leaves EmployeeID unset.
                    val = args.EmployeeID;
                }
                else if (_userValuePrefix is IEmployeeIDContext)
                {
                    val = ((IEmployeeIDContext)_userValuePrefix).GetEmployeeID();
                }
            }
            else
            {
                // Converts the 1-based field number to an editor index; for example, GetFromIDType
                // 3 reads popupGridEdit3's text at index 2. Values other than 7 must therefore be
                // 1 to 6.
                val = GetEditor(t - 1).DisplayText;
            }
            return val;
        }

        /// <summary>
        /// Returns the popup editor hosted by row i. Valid indexes are 0 to 5.
        /// </summary>
        private PopupGridEdit GetEditor(int i)
        {
            return (PopupGridEdit)this.UserLayouts[i].Control;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control allows users to modify or replace the selected value
        /// with a button edit.
        /// </summary>
        public bool EnablePropertyEdit
        {
            get
            {
                return _enablePropertyEdit;
            }
            set
            {
                _enablePropertyEdit = value;
                // Buttons are added or removed immediately, not at the next binding.
                ShowPropertyButtons(_enablePropertyEdit);
            }
        }

        /// <summary>
        /// Adds an edit button to the editor of each active user table that has an entry table
        /// </summary>
        private void ShowPropertyButtons(bool bShow)
        {
            // The setter can run before the constructor or PrebindControls has loaded the arrays.
            LoadControlArrays();

            for (int i = 0; i < MaxUserTables; ++i)
            {
                UserTableInfo info = UserTableInfoList.GlobalList[i];
                // Uses IsUsed() with no context, so a row hidden in the current context can still
                // receive the button.
                if (info.IsUsed() && info.IsTableEntry)  // Only if the user table is active and has an entry table
                {
                    PopupGridEdit editor = this.GetEditor(i);
                    editor.FindEditorButton(true);
                    // Detaching first keeps repeated calls from stacking handlers. The handler is
                    // re-added only when buttons are shown.
                    editor.EditControl.ButtonClick -= EditControl_ButtonClick;

                    if (!bShow)
                    {
                        EditorButtonCollection buttons = editor.EditControl.Properties.Buttons;
                        // Walks backwards so RemoveAt does not shift entries not yet visited.
                        for (int j = buttons.Count - 1; j >= 0; --j)
                        {
                            if (buttons[j].Kind == ButtonPredefines.Plus)
                            {
                                buttons.RemoveAt(j);
                            }
                        }
                        // Skips re-subscribing, so rows without the button get no click handler.
                        continue;
                    }

                    // Add an edit button if one hasn't been added already
                    if (ButtonEditHelper.FindEditorButton(editor.Properties.Buttons, ButtonPredefines.Plus) == null)
                    {
                        editor.EditControl.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Plus));
                    }
                    editor.EditControl.ButtonClick += EditControl_ButtonClick;
                }
            }


        }

        /// <summary>
        /// Occurs when a button is clicked for the user table control.
        /// Buttons are defined in the Editor used to edit the user table.
        /// Each button is good for all editing controls; however, the one clicked 
        /// is the one we need to bring the table entry up for.
        /// </summary>
        /// <param name="sender">Source event</param>
        /// <param name="e"></param>
        private void EditControl_ButtonClick(Object sender, ButtonPressedEventArgs e)
        {
            // All editors share this handler, so the owner is found by checking which editor's
            // button collection contains the clicked button. That row's table type and current
            // display text become the key for the PropertyPageByKey command.
            if (e.Button.Kind == ButtonPredefines.Plus)
            {
                for (int i = 0; i < MaxUserTables; ++i)  // Loop through each one until we find the one with the matching button
                {
                    if (this.GetEditor(i).EditControl.Properties.Buttons.Contains(e.Button))
                    {
                        // Commands
                        Dispatcher.ExecuteCommand("PropertyPageByKey", this, new PropertyPageViewByKeyCommand.CommandArgs(UserTableInfoList.GlobalList[i].TableObjectType,
                            this.GetEditor(i).DisplayText));
                    }
                }
            }
        }


        /// <summary>
        /// If reading GlobalList throws, the method returns without adjusting the layout, and all
        /// rows keep their designer state.
        /// </summary>
        protected override void PrebindControls()
        {
            UserTableInfoList list = null;
            try
            {
                list = UserTableInfoList.GlobalList;
            }
            catch (Exception)
            {
                return;
            }

            LoadControlArrays();
            AdjustLayoutForContext(list);
        }

        /// <summary>
        /// I didn't want to change UserTableContext to integer.  Then windows forms could have called it directly.
        /// So I created an alias to make things work
        /// </summary>
        public int UserTableContextIndex
        {
            // Integer form of UserTableContext. The setter accepts only values defined in
            // UserTableInfo.context and throws ArgumentException for any other number.
            get
            {
                return (int)this.UserTableContext;
            }

            set
            {
                if (Enum.IsDefined(typeof(UserTableInfo.context), value))
                {
                    UserTableContext = (UserTableInfo.context)value;
                }
                else
                {
                    throw new ArgumentException();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indication the context in which to display the available controls
        /// </summary>
        public UserTableInfo.context UserTableContext
        {
            get
            {
                return _context;
            }

            set
            {
                // Assigning the current value does nothing, so layout and resizing run only on a
                // real change.
                if (value != _context)
                {
                    _context = value;
                    AdjustLayoutForContext(UserTableInfoList.GlobalList);

                    // Step 7. Update minimum size.
                    System.Drawing.Size minSize = SizeableMinSize;

                    // Update user control's minimum size
                    base.Height = minSize.Height;

                    // Update the layout item's minimum size.
                    if (this.Parent is LayoutControl)   // Sometimes it's independent.
                    {
                        // When hosted in a LayoutControl, the hosting item is resized to the new
                        // height while keeping its width.
                        LayoutItem item = ((LayoutControl)this.Parent).GetItemByControl(this);
                        if (item != null)
                        {
                            item.Size = new System.Drawing.Size(item.Width, minSize.Height);
                        }
                    }   // End; if (this.Parent is LayoutControl)
                }   // End: if (value != _context)
            }
        }

        /// <summary>
        /// Requires the row arrays to be loaded, since it reads the fields directly. Rows unused in
        /// _context are hidden. Visible rows take info.Name as their caption. Description-only
        /// tables hide the editor button and disable the description box, while entry tables get
        /// their table name and "ID" as display member. It ends with RaiseChanged so the new height
        /// is published.
        /// </summary>
        private void AdjustLayoutForContext(UserTableInfoList list)
        {
            // Make the controls visible for the user table context
            for (int i = 0; i < MaxUserTables; ++i)
            {
                UserTableInfo info = list[i];

                if (!info.IsUsed(_context))     // Hide if not active
                {
                    this._userLayouts[i].Visibility = LayoutVisibility.Never;
                    this._descriptionLayouts[i].Visibility = LayoutVisibility.Never;
                }
                else
                {
                    this._userLayouts[i].Visibility = LayoutVisibility.Always;
                    this._descriptionLayouts[i].Visibility = LayoutVisibility.Always;

                    // Set the control style
                    this.GetEditor(i).EditControl.Properties.TextEditStyle = TextEditStyles.Standard;
                    this._userLayouts[i].Text = info.Name;   // Set format text
                    if (!info.IsTableEntry)    // Description only
                    {
                        this.GetEditor(i).EditorButton.Visible = false;
                        TextEdit TextEdit = (TextEdit)this._descriptionLayouts[i].Control;
                        TextEdit.Enabled = false;  // Disable editing and
                        TextEdit.BorderStyle = BorderStyles.NoBorder; // No borders for fieldless table
                    }
                    else  // Entry table
                    {
                        this.GetEditor(i).EditorButton.Visible = true;
                        this.GetEditor(i).TableName = info.Table;
                        this.GetEditor(i).DisplayMember = "ID";
                    }
                    ((TextEdit)this._descriptionLayouts[i].Control).ToolTip = "Description #" + (i + 1).ToString();
                }
            }

            RaiseChanged();
        }

        /// <summary>
        /// Sets padding for layout controls
        /// </summary>
        /// <param name="top"></param>
        /// <param name="bottom"></param>
        public override void SetVerticalLayoutPadding(int top, int bottom)
        {
            // After the base applies the padding, the last used row gets a bottom padding of twice
            // its top; for example, top 2 gives bottom 4. An index of 0 (only the first row is
            // used) or -1 (no row is used) leaves the padding unchanged.
            base.SetVerticalLayoutPadding(top, bottom);

            if (!this.DesignMode)
            {
                int i = GetLastVisibleIndex();
                if (i > 0)
                {
                    DevExpress.XtraLayout.Utils.Padding padding;
                    padding = this._descriptionLayouts[i].Padding;
                    padding.Bottom = padding.Top * 2;
                    this._descriptionLayouts[i].Padding = padding;

                    padding = this._userLayouts[i].Padding;
                    padding.Bottom = padding.Top * 2;
                    this._userLayouts[i].Padding = padding;

                }
            }

            RaiseChanged();
        }

        #region Resizeable Controls

        /// <summary>
        /// Root minimum height plus twice the bottom margin. With the designer margin of 4, this
        /// adds 8 pixels.
        /// </summary>
        protected int CalculateMinMaxSize()
        {
            LayoutControl layControl = this.layoutControl1;
            // The +this.Margin.Bottom part brings the min size to account for margin.Bottom.
            // The user control doesn't work properly with this magin...
            return layControl.Root.MinSize.Height + this.Margin.Bottom * 2;
        }

        #region IXtraResizableControl Interface
        /// <summary>
        /// Gets the minimum size of the control
        /// </summary>
        protected System.Drawing.Size SizeableMinSize
        {
            // Minimum width is 0, so only the height is constrained.
            get { return new System.Drawing.Size(0, CalculateMinMaxSize()); }
        }

        /// <summary>
        /// Gets the maximum size of the control
        /// </summary>
        protected System.Drawing.Size SizeableMaxSize
        {
            get { return this.layoutControl1.Root.MaxSize; }
        }
        #endregion

        /// <summary>
        /// Returns the current index of the last visible layout item
        /// </summary>
        /// <returns></returns>
        private int GetLastVisibleIndex()
        {
            // Returns -1 when no table is used. Because the loop keeps overwriting the result, it
            // ends with the highest used index under the default context, not the current one.
            int iRet = -1;

            for (int i = 0; i < MaxUserTables; ++i)  // Show all the tables present in the default context
            {
                if (UserTableInfoList.GlobalList[i].IsUsed())  // Use true default by leaving context information out
                {
                    iRet = i;
                }
            }
            return iRet;
        }
        #endregion
        #region Custom Error Handling

        /// <summary>
        /// Everytime an error event occurs, this event is fired.
        /// </summary>
        public event CustomErrorEventHandler CustomErrorEvent;

        /// <summary>
        /// Checks the control and/or business object to determine
        /// if it contains invalid data.
        /// </summary>
        /// <param name="control">Control to check and not check</param>
        /// <param name="obj"></param>
        /// <param name="property"></param>
        /// <returns></returns> 
        protected override bool CheckAndSetError(Control control, Csla.Core.BusinessBase obj, string property)
        {
            // Without subscribers the arguments pass to the base unchanged. With subscribers, the
            // possibly rewritten values from the event args are checked instead.
            if (this.CustomErrorEvent != null)
            {
                CustomErrorEventArgs args = new CustomErrorEventArgs(control, obj, property);
                this.CustomErrorEvent(this, args);
                return base.CheckAndSetError(args.Control, args.BusinessObject, args.PropertyName);
            }

            return base.CheckAndSetError(control, obj, property);
        }

        #endregion Custom Error Handling

        protected override void UpdateBindingSource(BindingSource src)
        {
            // Does nothing until the source has a current item.
            if (src != null && src.Current != null)  // Need valid current object
            {
                // WARNING!: Breaking workflow with source1->source2->iUserFieldDataBindingSource
                // Naming convention for the IUserValuePrefix pointer is off to match
                // the workflow for other controls.
                object dataSource = (this.DataSource != null) ? this.DataSource : src.Current;
                // Hard cast: the chosen object must implement IUserValuePrefix, or this throws
                // InvalidCastException.
                _userValuePrefix = (IUserValuePrefix)dataSource;

                // A different source is forwarded into the control's own source. Receiving the
                // control's own source means only a refresh is needed.
                if (this.iUserFieldDataBindingSource != src)   // Forward binding source
                {
                    if (this.DataSource != null)
                    {
                        this.iUserFieldDataBindingSource.DataSource = this.DataSource;
                    }
                    else
                    {
                        this.iUserFieldDataBindingSource.DataSource = src.Current;
                    }

                    // Must follow the assignment of _userValuePrefix, because InitBindings reads
                    // the prefix to build the binding names.
                    if (!_bindingsInit)  // One-time init routine
                    {
                        InitBindings();
                    }
                }
                else  // Update bindings
                {
                    try
                    {
                        // List change events on src are suppressed during the reset. The finally
                        // block turns them back on even if the reset throws.
                        src.RaiseListChangedEvents = false;  // Stop with the looping, can rebind controls automatically with these events.
                        this.iUserFieldDataBindingSource.ResetBindings(false); // Update read-only fields
                    }
                    finally
                    {
                        src.RaiseListChangedEvents = true;  // Restore reset...
                    }
                }

                if (_userValuePrefix is ValviVik.CribMaster.Data.Util.IUserTableDataCache)
                {
                    this.userTableDescriptionProviderBindingSource.DataSource = ((ValviVik.CribMaster.Data.Util.IUserTableDataCache)_userValuePrefix).UserTableDataCache;
                }

                // Check for C2K_PACCONFIG UserTableContext
                if (dataSource is ValviVik.CribMaster.Data.Util.IUserTableContext)
                {
                    this.UserTableContext = ((ValviVik.CribMaster.Data.Util.IUserTableContext)dataSource).UserTableContext;
                }
            }

        }

        public override void ForceUpdateBindingSource()
        {
            // Clears LastDataSource before the base update runs.
            LastDataSource = null;
            base.ForceUpdateBindingSource();
        }

        #region IXtraResizableControl Members
        public bool IsCaptionVisible
        {
            get
            {
                return false;
            }
        }
        public System.Drawing.Size MinSize
        {
            get
            {
                return this.SizeableMinSize;
            }
        }

        /// <summary>
        /// Returns the minimum size, so the control's height is fixed at the layout minimum.
        /// </summary>
        public System.Drawing.Size MaxSize
        {
            get
            {
                // Min size is used for max in order to avoid unneeded spacing.
                return this.SizeableMinSize;
            }
        }
        #endregion

        #region IChangesEvent Members
        public event EventHandler Changed;

        /// <summary>
        /// Both size limits are set to the same value from the layout. Changed is raised only after
        /// they are updated, and only if it has subscribers.
        /// </summary>
        protected void RaiseChanged()
        {
            // For the form to reevaluate changes...
            this.MaximumSize = this.MaxSize;
            this.MinimumSize = this.MinSize;

            if (Changed == null)
                return;

            Changed(this, EventArgs.Empty);
        }

        #endregion
        /// <summary>
        /// Notifies listeners of a padding change without recomputing the size limits.
        /// </summary>
        private void layoutControl1_PaddingChanged(object sender, EventArgs e)
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        /// <summary>
        /// Created on first use with six entries that start null.
        /// </summary>
        private string[] DependentValues
        {
            get
            {
                if (this._dependantValues == null)
                {
                    this._dependantValues = new string[MaxUserTables];
                }
                return this._dependantValues;
            }
        }

        /// <summary>
        /// Shared by all six editors. A reload is requested when the dependent value differs from
        /// the last one stored for the table, and the new value is then stored. For example, a
        /// parent changing from "A" to "B" sets Result true; reopening while it is still "B" leaves
        /// Result untouched. The first call compares against null, so any non-null value triggers a
        /// reload.
        /// </summary>
        private void popupGridEdit1_OnGetForceReload(object sender, GetResultEventArgs args)
        {
            UserTableInfo tableInfo = ((PopupGrid)sender).Tag as UserTableInfo;

            if (this.EnableDynamicFilter && tableInfo.IsDependentItem)   // Requires a value
            {
                string value = GetDependentValue(tableInfo);
                if (!String.Equals(value, DependentValues[tableInfo.TableIndex])) // Need a perform a reload
                {
                    args.Result = true;
                }

                DependentValues[tableInfo.TableIndex] = value;
            }
        }

        /// <summary>
        /// Applies to all six editors, including hidden rows. The description boxes are already
        /// read-only.
        /// </summary>
        public void SetReadOnly(bool bReadOnly)
        {
            for (int i = 0; i < MaxUserTables; ++i)
            {
                PopupGridEdit editor = GetEditor(i);
                editor.Properties.ReadOnly = bReadOnly;
            }
        }

        /// <summary>
        /// Disposing components also disposes the two binding sources and the refresh component
        /// created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds six popup editors and six read-only description boxes, each placed in its own
        /// layout item. Each description box is bound to the matching UserNDescription property of
        /// the description provider source. The field data source re-reads values on change, while
        /// the description source does not.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            textDescription1 = new DevExpress.XtraEditors.TextEdit();
            userTableDescriptionProviderBindingSource = new System.Windows.Forms.BindingSource(components);
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            popupGridEdit6 = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            popupGridEdit5 = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            popupGridEdit4 = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            popupGridEdit3 = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            popupGridEdit2 = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            popupGridEdit1 = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            textDescription6 = new DevExpress.XtraEditors.TextEdit();
            textDescription5 = new DevExpress.XtraEditors.TextEdit();
            textDescription4 = new DevExpress.XtraEditors.TextEdit();
            textDescription3 = new DevExpress.XtraEditors.TextEdit();
            textDescription2 = new DevExpress.XtraEditors.TextEdit();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutUser6 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutUser5 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutUser4 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutUser3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutUser2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutUser1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutDescription6 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutDescription5 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutDescription4 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutDescription3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutDescription2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutDescription1 = new DevExpress.XtraLayout.LayoutControlItem();
            iUserFieldDataBindingSource = new System.Windows.Forms.BindingSource(components);
            bindingSourceRefresh1 = new Csla.Windows.BindingSourceRefresh(components);
            ((System.ComponentModel.ISupportInitialize)textDescription1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)userTableDescriptionProviderBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)popupGridEdit6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupGridEdit6.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupGridEdit5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupGridEdit5.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupGridEdit4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupGridEdit4.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupGridEdit3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupGridEdit3.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupGridEdit2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupGridEdit2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupGridEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupGridEdit1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textDescription6.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textDescription5.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textDescription4.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textDescription3.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textDescription2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutUser6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutUser5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutUser4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutUser3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutUser2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutUser1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutDescription6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutDescription5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutDescription4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutDescription3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutDescription2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutDescription1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)iUserFieldDataBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bindingSourceRefresh1).BeginInit();
            SuspendLayout();
            // 
            // textDescription1
            // 
            textDescription1.DataBindings.Add(new Binding("EditValue", userTableDescriptionProviderBindingSource, "User1Description", true));
            textDescription1.Location = new System.Drawing.Point(199, 12);
            textDescription1.Name = "textDescription1";
            textDescription1.Properties.ReadOnly = true;
            textDescription1.Size = new System.Drawing.Size(348, 20);
            textDescription1.StyleController = layoutControl1;
            textDescription1.TabIndex = 2;
            // 
            // userTableDescriptionProviderBindingSource
            // 
            userTableDescriptionProviderBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.Util.IUserTableDescription);
            bindingSourceRefresh1.SetReadValuesOnChange(userTableDescriptionProviderBindingSource, false);
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(popupGridEdit6);
            layoutControl1.Controls.Add(popupGridEdit5);
            layoutControl1.Controls.Add(popupGridEdit4);
            layoutControl1.Controls.Add(popupGridEdit3);
            layoutControl1.Controls.Add(popupGridEdit2);
            layoutControl1.Controls.Add(popupGridEdit1);
            layoutControl1.Controls.Add(textDescription6);
            layoutControl1.Controls.Add(textDescription5);
            layoutControl1.Controls.Add(textDescription4);
            layoutControl1.Controls.Add(textDescription3);
            layoutControl1.Controls.Add(textDescription2);
            layoutControl1.Controls.Add(textDescription1);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(559, 190);
            layoutControl1.TabIndex = 18;
            layoutControl1.PaddingChanged += new System.EventHandler(layoutControl1_PaddingChanged);
            // 
            // popupGridEdit6
            // 
            popupGridEdit6.AutoMinPopupSize = true;
            popupGridEdit6.AutoWidth = false;
            popupGridEdit6.AutoUpdateOnPopupClosed = true;
            popupGridEdit6.ColumnNames = null;
            popupGridEdit6.ColumnProfileKey = "USER6-POPUPGRIDEDIT";
            popupGridEdit6.DataSource = null;
            popupGridEdit6.DisplayMember = "";
            popupGridEdit6.DisplayText = null;
            popupGridEdit6.EditValue = null;
            popupGridEdit6.Filter = null;
            popupGridEdit6.Location = new System.Drawing.Point(75, 132);
            popupGridEdit6.Margin = new System.Windows.Forms.Padding(2);
            popupGridEdit6.Name = "popupGridEdit6";
            popupGridEdit6.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            popupGridEdit6.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            popupGridEdit6.Properties.CloseOnLostFocus = false;
            popupGridEdit6.Properties.CloseOnOuterMouseClick = false;
            popupGridEdit6.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            popupGridEdit6.Size = new System.Drawing.Size(120, 20);
            popupGridEdit6.StyleController = null;
            popupGridEdit6.TabIndex = 16;
            popupGridEdit6.TableName = null;
            popupGridEdit6.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            popupGridEdit6.OnGetForceReload += popupGridEdit1_OnGetForceReload;
            // 
            // popupGridEdit5
            // 
            popupGridEdit5.AutoMinPopupSize = true;
            popupGridEdit5.AutoWidth = false;
            popupGridEdit5.AutoUpdateOnPopupClosed = true;
            popupGridEdit5.ColumnNames = null;
            popupGridEdit5.ColumnProfileKey = "USER5-POPUPGRIDEDIT";
            popupGridEdit5.DataSource = null;
            popupGridEdit5.DisplayMember = "";
            popupGridEdit5.DisplayText = null;
            popupGridEdit5.EditValue = null;
            popupGridEdit5.Filter = null;
            popupGridEdit5.Location = new System.Drawing.Point(75, 108);
            popupGridEdit5.Margin = new System.Windows.Forms.Padding(2);
            popupGridEdit5.Name = "popupGridEdit5";
            popupGridEdit5.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            popupGridEdit5.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            popupGridEdit5.Properties.CloseOnLostFocus = false;
            popupGridEdit5.Properties.CloseOnOuterMouseClick = false;
            popupGridEdit5.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            popupGridEdit5.Size = new System.Drawing.Size(120, 20);
            popupGridEdit5.StyleController = null;
            popupGridEdit5.TabIndex = 13;
            popupGridEdit5.TableName = null;
            popupGridEdit5.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            popupGridEdit5.OnGetForceReload += popupGridEdit1_OnGetForceReload;
            // 
            // popupGridEdit4
            // 
            popupGridEdit4.AutoMinPopupSize = true;
            popupGridEdit4.AutoWidth = false;
            popupGridEdit4.AutoUpdateOnPopupClosed = true;
            popupGridEdit4.ColumnNames = null;
            popupGridEdit4.ColumnProfileKey = "USER4-POPUPGRIDEDIT";
            popupGridEdit4.DataSource = null;
            popupGridEdit4.DisplayMember = null;
            popupGridEdit4.DisplayText = null;
            popupGridEdit4.EditValue = null;
            popupGridEdit4.Filter = null;
            popupGridEdit4.Location = new System.Drawing.Point(75, 84);
            popupGridEdit4.Margin = new System.Windows.Forms.Padding(2);
            popupGridEdit4.Name = "popupGridEdit4";
            popupGridEdit4.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            popupGridEdit4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            popupGridEdit4.Properties.CloseOnLostFocus = false;
            popupGridEdit4.Properties.CloseOnOuterMouseClick = false;
            popupGridEdit4.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            popupGridEdit4.Size = new System.Drawing.Size(120, 20);
            popupGridEdit4.StyleController = null;
            popupGridEdit4.TabIndex = 10;
            popupGridEdit4.TableName = null;
            popupGridEdit4.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            popupGridEdit4.OnGetForceReload += popupGridEdit1_OnGetForceReload;
            // 
            // popupGridEdit3
            // 
            popupGridEdit3.AutoMinPopupSize = true;
            popupGridEdit3.AutoWidth = false;
            popupGridEdit3.AutoUpdateOnPopupClosed = true;
            popupGridEdit3.ColumnNames = null;
            popupGridEdit3.ColumnProfileKey = "USER3-POPUPGRIDEDIT";
            popupGridEdit3.DataSource = null;
            popupGridEdit3.DisplayMember = null;
            popupGridEdit3.DisplayText = null;
            popupGridEdit3.EditValue = null;
            popupGridEdit3.Filter = null;
            popupGridEdit3.Location = new System.Drawing.Point(75, 60);
            popupGridEdit3.Margin = new System.Windows.Forms.Padding(2);
            popupGridEdit3.Name = "popupGridEdit3";
            popupGridEdit3.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            popupGridEdit3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            popupGridEdit3.Properties.CloseOnLostFocus = false;
            popupGridEdit3.Properties.CloseOnOuterMouseClick = false;
            popupGridEdit3.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            popupGridEdit3.Size = new System.Drawing.Size(120, 20);
            popupGridEdit3.StyleController = null;
            popupGridEdit3.TabIndex = 7;
            popupGridEdit3.TableName = null;
            popupGridEdit3.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            popupGridEdit3.OnGetForceReload += popupGridEdit1_OnGetForceReload;
            // 
            // popupGridEdit2
            // 
            popupGridEdit2.AutoMinPopupSize = true;
            popupGridEdit2.AutoWidth = false;
            popupGridEdit2.AutoUpdateOnPopupClosed = true;
            popupGridEdit2.ColumnNames = null;
            popupGridEdit2.ColumnProfileKey = "USER2-POPUPGRIDEDIT";
            popupGridEdit2.DataSource = null;
            popupGridEdit2.DisplayMember = null;
            popupGridEdit2.DisplayText = null;
            popupGridEdit2.EditValue = null;
            popupGridEdit2.Filter = null;
            popupGridEdit2.Location = new System.Drawing.Point(75, 36);
            popupGridEdit2.Margin = new System.Windows.Forms.Padding(2);
            popupGridEdit2.Name = "popupGridEdit2";
            popupGridEdit2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            popupGridEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            popupGridEdit2.Properties.CloseOnLostFocus = false;
            popupGridEdit2.Properties.CloseOnOuterMouseClick = false;
            popupGridEdit2.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            popupGridEdit2.Size = new System.Drawing.Size(120, 20);
            popupGridEdit2.StyleController = null;
            popupGridEdit2.TabIndex = 4;
            popupGridEdit2.TableName = null;
            popupGridEdit2.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            popupGridEdit2.OnGetForceReload += popupGridEdit1_OnGetForceReload;
            // 
            // popupGridEdit1
            // 
            popupGridEdit1.AutoMinPopupSize = true;
            popupGridEdit1.AutoWidth = false;
            popupGridEdit1.AutoUpdateOnPopupClosed = true;
            popupGridEdit1.ColumnNames = null;
            popupGridEdit1.ColumnProfileKey = "USER1-POPUPGRIDEDIT";
            popupGridEdit1.DataSource = null;
            popupGridEdit1.DisplayMember = null;
            popupGridEdit1.DisplayText = null;
            popupGridEdit1.EditValue = null;
            popupGridEdit1.Filter = null;
            popupGridEdit1.Location = new System.Drawing.Point(75, 12);
            popupGridEdit1.Margin = new System.Windows.Forms.Padding(2);
            popupGridEdit1.Name = "popupGridEdit1";
            popupGridEdit1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            popupGridEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            popupGridEdit1.Properties.CloseOnLostFocus = false;
            popupGridEdit1.Properties.CloseOnOuterMouseClick = false;
            popupGridEdit1.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            popupGridEdit1.Size = new System.Drawing.Size(120, 20);
            popupGridEdit1.StyleController = null;
            popupGridEdit1.TabIndex = 1;
            popupGridEdit1.TableName = null;
            popupGridEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            popupGridEdit1.OnGetForceReload += popupGridEdit1_OnGetForceReload;
            // 
            // textDescription6
            // 
            textDescription6.DataBindings.Add(new Binding("EditValue", userTableDescriptionProviderBindingSource, "User6Description", true));
            textDescription6.Location = new System.Drawing.Point(199, 132);
            textDescription6.Name = "textDescription6";
            textDescription6.Properties.ReadOnly = true;
            textDescription6.Size = new System.Drawing.Size(348, 20);
            textDescription6.StyleController = layoutControl1;
            textDescription6.TabIndex = 17;
            // 
            // textDescription5
            // 
            textDescription5.DataBindings.Add(new Binding("EditValue", userTableDescriptionProviderBindingSource, "User5Description", true));
            textDescription5.Location = new System.Drawing.Point(199, 108);
            textDescription5.Name = "textDescription5";
            textDescription5.Properties.ReadOnly = true;
            textDescription5.Size = new System.Drawing.Size(348, 20);
            textDescription5.StyleController = layoutControl1;
            textDescription5.TabIndex = 14;
            // 
            // textDescription4
            // 
            textDescription4.DataBindings.Add(new Binding("EditValue", userTableDescriptionProviderBindingSource, "User4Description", true));
            textDescription4.Location = new System.Drawing.Point(199, 84);
            textDescription4.Name = "textDescription4";
            textDescription4.Properties.ReadOnly = true;
            textDescription4.Size = new System.Drawing.Size(348, 20);
            textDescription4.StyleController = layoutControl1;
            textDescription4.TabIndex = 11;
            // 
            // textDescription3
            // 
            textDescription3.DataBindings.Add(new Binding("EditValue", userTableDescriptionProviderBindingSource, "User3Description", true));
            textDescription3.Location = new System.Drawing.Point(199, 60);
            textDescription3.Name = "textDescription3";
            textDescription3.Properties.ReadOnly = true;
            textDescription3.Size = new System.Drawing.Size(348, 20);
            textDescription3.StyleController = layoutControl1;
            textDescription3.TabIndex = 8;
            // 
            // textDescription2
            // 
            textDescription2.DataBindings.Add(new Binding("EditValue", userTableDescriptionProviderBindingSource, "User2Description", true));
            textDescription2.Location = new System.Drawing.Point(199, 36);
            textDescription2.Name = "textDescription2";
            textDescription2.Properties.ReadOnly = true;
            textDescription2.Size = new System.Drawing.Size(348, 20);
            textDescription2.StyleController = layoutControl1;
            textDescription2.TabIndex = 5;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutUser6, layoutUser5, layoutUser4, layoutUser3, layoutUser2, layoutUser1, layoutDescription6, layoutDescription5, layoutDescription4, layoutDescription3, layoutDescription2, layoutDescription1 });
            layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Size = new System.Drawing.Size(559, 190);
            layoutControlGroup1.Text = "layoutControlGroup1";
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutUser6
            // 
            layoutUser6.Control = popupGridEdit6;
            layoutUser6.CustomizationFormText = "User Table 6";
            layoutUser6.Location = new System.Drawing.Point(0, 120);
            layoutUser6.Name = "layoutUser6";
            layoutUser6.Size = new System.Drawing.Size(187, 50);
            layoutUser6.Text = "User Table 6";
            layoutUser6.TextSize = new System.Drawing.Size(60, 13);
            // 
            // layoutUser5
            // 
            layoutUser5.Control = popupGridEdit5;
            layoutUser5.CustomizationFormText = "User Table 5";
            layoutUser5.Location = new System.Drawing.Point(0, 96);
            layoutUser5.Name = "layoutUser5";
            layoutUser5.Size = new System.Drawing.Size(187, 24);
            layoutUser5.Text = "User Table 5";
            layoutUser5.TextSize = new System.Drawing.Size(60, 13);
            // 
            // layoutUser4
            // 
            layoutUser4.Control = popupGridEdit4;
            layoutUser4.CustomizationFormText = "User Table 4";
            layoutUser4.Location = new System.Drawing.Point(0, 72);
            layoutUser4.Name = "layoutUser4";
            layoutUser4.Size = new System.Drawing.Size(187, 24);
            layoutUser4.Text = "User Table 4";
            layoutUser4.TextSize = new System.Drawing.Size(60, 13);
            // 
            // layoutUser3
            // 
            layoutUser3.Control = popupGridEdit3;
            layoutUser3.CustomizationFormText = "User Table 3";
            layoutUser3.Location = new System.Drawing.Point(0, 48);
            layoutUser3.Name = "layoutUser3";
            layoutUser3.Size = new System.Drawing.Size(187, 24);
            layoutUser3.Text = "User Table 3";
            layoutUser3.TextSize = new System.Drawing.Size(60, 13);
            // 
            // layoutUser2
            // 
            layoutUser2.Control = popupGridEdit2;
            layoutUser2.CustomizationFormText = "User Table 2";
            layoutUser2.Location = new System.Drawing.Point(0, 24);
            layoutUser2.Name = "layoutUser2";
            layoutUser2.Size = new System.Drawing.Size(187, 24);
            layoutUser2.Text = "User Table 2";
            layoutUser2.TextSize = new System.Drawing.Size(60, 13);
            // 
            // layoutUser1
            // 
            layoutUser1.Control = popupGridEdit1;
            layoutUser1.CustomizationFormText = "User Table 1";
            layoutUser1.Location = new System.Drawing.Point(0, 0);
            layoutUser1.Name = "layoutUser1";
            layoutUser1.Size = new System.Drawing.Size(187, 24);
            layoutUser1.Text = "User Table 1";
            layoutUser1.TextSize = new System.Drawing.Size(60, 13);
            // 
            // layoutDescription6
            // 
            layoutDescription6.Control = textDescription6;
            layoutDescription6.CustomizationFormText = "layoutDescription6";
            layoutDescription6.Location = new System.Drawing.Point(187, 120);
            layoutDescription6.Name = "layoutDescription6";
            layoutDescription6.Size = new System.Drawing.Size(352, 50);
            layoutDescription6.Text = "layoutDescription6";
            layoutDescription6.TextSize = new System.Drawing.Size(0, 0);
            layoutDescription6.TextToControlDistance = 0;
            layoutDescription6.TextVisible = false;
            // 
            // layoutDescription5
            // 
            layoutDescription5.Control = textDescription5;
            layoutDescription5.CustomizationFormText = "layoutDescription5";
            layoutDescription5.Location = new System.Drawing.Point(187, 96);
            layoutDescription5.Name = "layoutDescription5";
            layoutDescription5.Size = new System.Drawing.Size(352, 24);
            layoutDescription5.Text = "layoutDescription5";
            layoutDescription5.TextSize = new System.Drawing.Size(0, 0);
            layoutDescription5.TextToControlDistance = 0;
            layoutDescription5.TextVisible = false;
            // 
            // layoutDescription4
            // 
            layoutDescription4.Control = textDescription4;
            layoutDescription4.CustomizationFormText = "layoutDescription4";
            layoutDescription4.Location = new System.Drawing.Point(187, 72);
            layoutDescription4.Name = "layoutDescription4";
            layoutDescription4.Size = new System.Drawing.Size(352, 24);
            layoutDescription4.Text = "layoutDescription4";
            layoutDescription4.TextSize = new System.Drawing.Size(0, 0);
            layoutDescription4.TextToControlDistance = 0;
            layoutDescription4.TextVisible = false;
            // 
            // layoutDescription3
            // 
            layoutDescription3.Control = textDescription3;
            layoutDescription3.CustomizationFormText = "layoutDescription3";
            layoutDescription3.Location = new System.Drawing.Point(187, 48);
            layoutDescription3.Name = "layoutDescription3";
            layoutDescription3.Size = new System.Drawing.Size(352, 24);
            layoutDescription3.Text = "layoutDescription3";
            layoutDescription3.TextSize = new System.Drawing.Size(0, 0);
            layoutDescription3.TextToControlDistance = 0;
            layoutDescription3.TextVisible = false;
            // 
            // layoutDescription2
            // 
            layoutDescription2.Control = textDescription2;
            layoutDescription2.CustomizationFormText = "layoutDescription2";
            layoutDescription2.Location = new System.Drawing.Point(187, 24);
            layoutDescription2.Name = "layoutDescription2";
            layoutDescription2.Size = new System.Drawing.Size(352, 24);
            layoutDescription2.Text = "layoutDescription2";
            layoutDescription2.TextSize = new System.Drawing.Size(0, 0);
            layoutDescription2.TextToControlDistance = 0;
            layoutDescription2.TextVisible = false;
            // 
            // layoutDescription1
            // 
            layoutDescription1.Control = textDescription1;
            layoutDescription1.CustomizationFormText = "layoutDescription1";
            layoutDescription1.Location = new System.Drawing.Point(187, 0);
            layoutDescription1.Name = "layoutDescription1";
            layoutDescription1.Size = new System.Drawing.Size(352, 24);
            layoutDescription1.Text = "layoutDescription1";
            layoutDescription1.TextSize = new System.Drawing.Size(0, 0);
            layoutDescription1.TextToControlDistance = 0;
            layoutDescription1.TextVisible = false;
            // 
            // iUserFieldDataBindingSource
            // 
            iUserFieldDataBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.Util.IUserFieldData);
            bindingSourceRefresh1.SetReadValuesOnChange(iUserFieldDataBindingSource, true);
            bindingSourceRefresh1.Host = (System.Windows.Forms.ContainerControl)this;
            // 
            // UserFieldsControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(layoutControl1);
            Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            Name = "UserFieldsControl";
            Size = new System.Drawing.Size(559, 190);
            ((System.ComponentModel.ISupportInitialize)textDescription1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)userTableDescriptionProviderBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)popupGridEdit6.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupGridEdit6).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupGridEdit5.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupGridEdit5).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupGridEdit4.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupGridEdit4).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupGridEdit3.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupGridEdit3).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupGridEdit2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupGridEdit2).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupGridEdit1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupGridEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)textDescription6.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textDescription5.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textDescription4.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textDescription3.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textDescription2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutUser6).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutUser5).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutUser4).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutUser3).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutUser2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutUser1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutDescription6).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutDescription5).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutDescription4).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutDescription3).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutDescription2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutDescription1).EndInit();
            ((System.ComponentModel.ISupportInitialize)iUserFieldDataBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)bindingSourceRefresh1).EndInit();
            ResumeLayout(false);
        }
    }
}
