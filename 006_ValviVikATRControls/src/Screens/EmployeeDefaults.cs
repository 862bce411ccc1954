/*
 * A DevExpress user control that edits six user-defined fields of a bound record, each with a
 * description item, and shows a shared lookup grid for the field last activated. PrebindControls
 * loads the field definitions and AdjustLayoutForContext shows, hides and captions each pair for
 * the current context. UpdateBindingSource then attaches the bound object, builds the bindings
 * once through InitBindings and loads the first field's lookup. Activating a field runs
 * PopupGrid_GetDataEvent, which either fills gridControl1 from a filtered lookup query or, for
 * fields without a table, edits the value through a touch keyboard. Clicking a grid row writes
 * that row's primary key back into the bound object by reflection.
 */
using System;
using System.Windows.Forms;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.Data.Util;
using DevExpress.XtraLayout;
using System.Data.OleDb;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.Util;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.CribMaster.Localization;
using Csla.WORMapper;
using ValviVik.ATR.Controls.Properties;
using ValviVik.ATR.Data;
using BinaryImage = ValviVik.ATR.Data.BinaryImage;

namespace ValviVik.ATR.Controls.Screens
{
    public partial class EmployeeDefaults : DelayedBindingControl, ISearchBar
    {
        /// <summary>
        /// Taken from the bound object or from DataSource in UpdateBindingSource; its prefix forms
        /// the bound property names, so it must be set before InitBindings runs.
        /// </summary>
        IUserValuePrefix _userValuePrefix;

        /// <summary>
        /// Decides which of the six fields are shown, through IsUsed(_context) in
        /// AdjustLayoutForContext.
        /// </summary>
        UserTableInfo.context _context = UserTableInfo.context.EmployeeEntry;

       
        public EmployeeDefaults()
        {
           
            InitializeComponent();
            // Starts false so that the first UpdateBindingSource call builds the bindings.
            _bindingsInit = false;
            if (!this.DesignMode)
            {
                // Loads the field definitions first, because LoadControlArrays and the layout
                // adjustment index into them.
                PrebindControls();
                LoadControlArrays();
                RaiseChanged();
            }

            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;

            gridView1.OptionsView.ColumnAutoWidth = false;
            
            // The grid stays empty until a field asks for its lookup data.
            gridControl1.DataSource = null;

            // Invoke Multi-Language Support
            if (!this.DesignMode)
            {
                MultiLanguageHelper.Translate(this);
                MultiLanguageHelper.Translate(barManager1);
            }
        }
        public bool EnableDynamicFilter { get; set; }
        public bool ShowInactiveEntries { get; set; }
        /// <summary>
        /// When set, UpdateBindingSource binds to this object instead of the binding source's
        /// current item.
        /// </summary>
        public object DataSource { get; set; }

        /// <summary>
        /// Raised by GetDependentValue for fields that depend on an employee; handlers return the
        /// ID in EmployeeID.
        /// </summary>
        public event GetDependentEmployeeEventHandler OnGetDependentEmployee;

        public void SetDescriptionProviderDataSource(IUserTableDataCache source)
        {
            userTableDescriptionProviderBindingSource.DataSource = source.UserTableDataCache;
        }

        /// <summary>
        /// Needs _userLayouts from LoadControlArrays, _list from PrebindControls and
        /// _userValuePrefix from UpdateBindingSource.
        /// </summary>
        private void InitBindings()
        {
            gridControl1.DataSource = null;
            // establish bindings to underlying user table data
            for (int i = 0; i < 6; i++)
            {
                PopupGridEdit p = (PopupGridEdit)_userLayouts[i].Control;
                // With a prefix of "Emp" and i = 2 this gives "EmpUser3", so editor index i binds
                // to the property numbered i + 1.
                string fieldName = _userValuePrefix.UserValuePrefix + "User" + (i + 1);
                // Existing bindings are removed first, so a second call does not stack two
                // bindings on the same editor.
                p.DataBindings.Clear();
                p.DataBindings.Add(new Binding("DisplayText", iUserFieldDataBindingSource, fieldName, true));

                SetValidation(p);
                // The tag carries the field definition so the data event can recover it from the
                // sender alone.
                p.PopupGrid.Tag = _list[i];
                p.PopupGrid.GetDataEvent += PopupGrid_GetDataEvent;
                p.EditControl.Click += EditControl_ButtonClick;
            }

            this.ErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this);

            // Marks the bindings as built so UpdateBindingSource does not call this again.
            _bindingsInit = true;
        }

        /// <summary>
        /// For processing the click of the dropdown button even though it is not visible
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditControl_ButtonClick(object sender, EventArgs e)
        {
            // The sender is the inner edit box; its parent PopupGridEdit owns the PopupGrid whose
            // tag holds the field definition.
            PopupContainerEdit txt = (PopupContainerEdit)sender;
            PopupGridEdit g = (PopupGridEdit)txt.Parent;
            // Null arguments are passed because no popup data request exists here; the handler
            // checks for null before using them.
            PopupGrid_GetDataEvent(g.PopupGrid, null);
        }
        
        /// <summary>
        /// The field that most recently requested data; gridView1_RowCellClick writes into the
        /// property it names, so it is null until a field has been activated.
        /// </summary>
        PopupGrid currentPopupGrid;


        private void PopupGrid_GetDataEvent(object sender, GetDataEventArgs args)
        {
            currentPopupGrid = (PopupGrid)sender;

            UserTableInfo u = currentPopupGrid.Tag as UserTableInfo;
            if (u != null)
            {
                // The grid group's caption shows the active field's name.
                layoutGroupGrid.Text = u.Name;
            }
            if (u == null)
                return;
            // Fields with a table object type get a lookup list; the others are edited as free
            // text.
            if (u.TableObjectType != null)
            {
               
                // The filter starts empty, and each clause below is joined with AND.
                SQLFilterBuilder filter = (SQLFilterBuilder)String.Empty;
                // user may have selected a field to act as the "keystone"
                // so we try to ensure that by building up a filter string
                if (EnableDynamicFilter && u.IsDependentItem)
                {
                    string val = GetDependentValue(u);
                    // An empty value with GetFromIDType 7 and no handler adds no dependency
                    // clause; any other case adds one, even with an empty value.
                    if (!String.IsNullOrEmpty(val) || u.GetFromIDType != 7 || OnGetDependentEmployee != null)
                        UserTableInfo.AppendUserDependencyFilter(filter, val, u.GetFromIDType, u.TableNumber);
                }
                if (!ShowInactiveEntries)
                {
                    // Employee rows and user table rows use different inactive columns; a NULL
                    // flag counts as active.
                    if (u.TableObjectType == typeof(EMPLOYEE))
                        filter.AppendWhereSQL("AND", "(EMPLOYEEINACTIVE=0 OR EMPLOYEEINACTIVE IS NULL)");
                    else
                        filter.AppendWhereSQL("AND", "(USERINACTIVE=0 OR USERINACTIVE IS NULL)");
                }
                // Casts the current bound item to EMPLOYEE; when site filtering is on and its site
                // differs from the parent site, lookups are limited to that employee's site.
                if(ATR.BOL.Properties.Settings.Default.IsSiteFiltered() && !((EMPLOYEE)iUserFieldDataBindingSource.Current).EmployeeSiteID.Equals( ATR.BOL.Properties.Settings.Default.MyParentSite,StringComparison.CurrentCultureIgnoreCase))
                {
                    // Single quotes are doubled for the SQL literal, so a site ID of A'B becomes
                    // 'A''B'.
                    filter.AppendWhereSQL("AND", string.Format("(USERSITEID='{0}')", ((EMPLOYEE)iUserFieldDataBindingSource.Current).EmployeeSiteID.Replace("'", "''")));
                }
                // The popup's own data source is cleared; the lookup list is shown in gridControl1
                // instead.
                if (args != null) args.DataSource = null;
                gridControl1.Enabled = true;
                // The list is keyed by "ID", which matches the DisplayMember set in
                // AdjustLayoutForContext.
                gridControl1.DataSource = ObjectListFactory.GetLookupList(u.TableObjectType, filter, "ID");
            }
            else
            {
                // A field without a table has nothing to list, so the grid is disabled and
                // emptied.
                gridControl1.Enabled = false;
                gridControl1.DataSource = null;
                if (u.IsUsed())
                {
                    // Reads the field's current text by reflection, lets the user edit it on the
                    // touch keyboard, and writes the text back to the same property, even when it
                    // was not changed.
                    currentPopupGrid.Text = ReflectHelper.GetPropertyValue(iUserFieldDataBindingSource.Current, u.FieldName.ToString()) as string;
                    TouchKeyboardControl.ShowAsForm(currentPopupGrid, u.Name, false, 0, "");
                    ReflectHelper.SetPropertyValue(iUserFieldDataBindingSource.Current, u.FieldName.ToString(), currentPopupGrid.Text);
                }
            }

        }

        /// <summary>
        /// GetFromIDType 7 means the value is an employee ID; any other value is the 1-based number
        /// of another field, so 3 reads the DisplayText of the third editor (index 2).
        /// </summary>
        private string GetDependentValue(UserTableInfo u)
        {
            int t = u.GetFromIDType;
            string val = string.Empty;
            if (t == 7)
            {
                // A handler takes precedence over the bound object; if neither exists, an empty
                // string is returned.
                if (OnGetDependentEmployee != null)
                {
                    GetDependentEmployeeArgs args = new GetDependentEmployeeArgs();
                    OnGetDependentEmployee(this, args);
                    val = args.EmployeeID;
                }
                else if (_userValuePrefix is IEmployeeIDContext)
                {
                    val = ((IEmployeeIDContext)_userValuePrefix).GetEmployeeID();
                }
            }
            else
            {
                // Converts the 1-based field number to the zero-based editor index.
                t -= 1;
                val = GetEditor(t).DisplayText;
            }

            return val;
        }
        /// <summary>
        /// Builds each array only while it is null, so later calls from PrebindControls and
        /// ShowPropertyButtons reuse the same arrays; index i holds layoutUser(i+1) and
        /// layoutDescription(i+1).
        /// </summary>
        private void LoadControlArrays()
        {
            if (_userLayouts == null)
            {
                _userLayouts = new LayoutControlItem[6];
                _userLayouts[0] = layoutUser1;
                _userLayouts[1] = layoutUser2;
                _userLayouts[2] = layoutUser3;
                _userLayouts[3] = layoutUser4;
                _userLayouts[4] = layoutUser5;
                _userLayouts[5] = layoutUser6;
            }
            if (_descriptionLayouts == null)
            {

                _descriptionLayouts = new LayoutControlItem[6];
                _descriptionLayouts[0] = layoutDescription1;
                _descriptionLayouts[1] = layoutDescription2;
                _descriptionLayouts[2] = layoutDescription3;
                _descriptionLayouts[3] = layoutDescription4;
                _descriptionLayouts[4] = layoutDescription5;
                _descriptionLayouts[5] = layoutDescription6;
            }
        }


        /// <summary>
        /// Takes a zero-based index and returns the editor hosted by that layout item.
        /// </summary>
        private PopupGridEdit GetEditor(int i)
        {
            PopupGridEdit p = (PopupGridEdit)_userLayouts[i].Control;
            return p;
        }


        LayoutControlItem[] _userLayouts;

        LayoutControlItem[] _descriptionLayouts;

        bool _bindingsInit;

        bool _enablePropertyEdit;

        public bool EnablePropertyEdit
        {
            get { return _enablePropertyEdit; }
            set
            {
                _enablePropertyEdit = value;
                // Each set re-runs ShowPropertyButtons, which attaches the click handler again for
                // each qualifying field.
                ShowPropertyButtons(_enablePropertyEdit);
            }
        }

        /// <summary>
        /// For used fields backed by a table entry, finds the editor button and routes its click to
        /// the lookup loader.
        /// </summary>
        private void ShowPropertyButtons(bool bShow)
        {
            LoadControlArrays();
            for (int i = 0; i < 6; i++)
            {
                UserTableInfo u = _list[i];
                if (u.IsUsed() && u.IsTableEntry)
                {
                    PopupGridEdit g = GetEditor(i);
                    g.FindEditorButton(true);
                    g.EditControl.ButtonClick += EditControl_ButtonClick;
                }
            }
        }


        /// <summary>
        /// If loading the definitions throws, the method returns with _list null and the arrays and
        /// layout left unadjusted.
        /// </summary>
        protected override void PrebindControls()
        {
            try
            {
                _list = BinaryImage.GetUserTableInfo();
            }
            catch (Exception) { return; }

            LoadControlArrays();
            AdjustLayoutForContext(_list);
        }



        /// <summary>
        /// Field definitions, read at indexes 0 to 5 in step with the layout arrays.
        /// </summary>
        UserTableInfoList _list;

        // return index as int so that we can expose it as a designer visible property
        public int UserTableContextIndex
        {
            // Exposed as an int for the designer; a value that is not a defined context throws
            // ArgumentException.
            get { return (int)this.UserTableContext; }
            set
            {
                if (Enum.IsDefined(typeof(UserTableInfo.context), value))
                {
                    this.UserTableContext = (UserTableInfo.context)value;
                }
                else
                {
                    throw new ArgumentException();
                }

            }
        }

        public UserTableInfo.context UserTableContext
        {
            get
            {
                return _context;
            }
            set
            {
                // Only a real change of context re-runs the layout pass.
                if (value != _context)
                {
                    _context = value;
                    AdjustLayoutForContext(_list);

                }
            }
        }


        /// <summary>
        /// Hides both items of a field that is unused in the current context; used fields are
        /// shown, captioned with the field name and set up for their kind.
        /// </summary>
        private void AdjustLayoutForContext(UserTableInfoList list)
        {
            for (int i = 0; i < 6; i++)
            {
                UserTableInfo u = list[i];

                if (!u.IsUsed(_context))
                {
                    _userLayouts[i].Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    _descriptionLayouts[i].Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }
                else
                {
                    _userLayouts[i].Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    _descriptionLayouts[i].Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

                    GetEditor(i).EditControl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
                    _userLayouts[i].Text = u.Name;
                    // A free-text field gets a disabled, borderless description box.
                    if (!u.IsTableEntry)
                    {
                        GetEditor(i).EditorButton.Visible = false;
                        TextEdit t = (TextEdit)_descriptionLayouts[i].Control;
                        t.Enabled = false;
                        t.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                    }
                    else
                    {

                        GetEditor(i).EditorButton.Visible = false;

                        // TableName is the property that gridView1_RowCellClick later writes the
                        // chosen key into.
                        GetEditor(i).TableName = u.Table;
                        GetEditor(i).DisplayMember = "ID";
                        TextEdit t = (TextEdit)_descriptionLayouts[i].Control;
                    }
                }
            }
            // Tells listeners that the layout may have changed size.
            RaiseChanged();
        }

         
        /// <summary>
        /// Gives the last visible pair a bottom padding twice its top, so a top padding of 4 gives
        /// a bottom of 8.
        /// </summary>
        public override void SetVerticalLayoutPadding(int top, int bottom)
        {

            base.SetVerticalLayoutPadding(top, bottom);
            int lastIndex = GetLastVisibleIndex();
            // Skipped when no field is visible (-1) or when the first field is the last visible
            // one (0).
            if (lastIndex > 0)
            {
                DevExpress.XtraLayout.Utils.Padding p = _descriptionLayouts[lastIndex].Padding;
                p.Bottom = p.Top * 2;
                _descriptionLayouts[lastIndex].Padding = p;

                p = _userLayouts[lastIndex].Padding;
                p.Bottom = p.Top * 2;
                _userLayouts[lastIndex].Padding = p;
            }
            RaiseChanged();

        }

        /// <summary>
        /// Returns the highest index whose field is used, or -1 if none is; unlike
        /// AdjustLayoutForContext it calls IsUsed without the context.
        /// </summary>
        private int GetLastVisibleIndex()
        {
            int k = -1;
            // get visibile index
            for (int i = 0; i < 6; i++)
            {
                if (_list[i].IsUsed())
                    k = i;
            }
            return k;


        }


        // handle validation on popupgridedit that is bound to a object 
        // property, as this is not managed by the control.

        public event CustomErrorEventHandler CustomErrorEvent;

        /// <summary>
        /// A handler may replace the control, object or property name in the arguments before the
        /// base check runs on them.
        /// </summary>
        protected override bool CheckAndSetError(Control control, Csla.Core.BusinessBase obj, string property)
        {
            if (CustomErrorEvent != null)
            {
                CustomErrorEventArgs args = new CustomErrorEventArgs(control, obj, property);
                CustomErrorEvent(this, args);
                return base.CheckAndSetError(args.Control, args.BusinessObject, args.PropertyName);
            }
            else
            {
                return base.CheckAndSetError(control, obj, property);
            }

        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            // Does nothing when there is no binding source or no current item.
            if (src != null && src.Current != null)
            {
                object obj = (DataSource != null) ? DataSource : src.Current;
                // The bound object, or DataSource when set, must implement IUserValuePrefix or
                // this cast throws.
                _userValuePrefix = (IUserValuePrefix)obj;

                // A different source means the generic source is pointed at the new object;
                // otherwise the existing bindings are only refreshed.
                if (iUserFieldDataBindingSource != src)
                {
                    // assgin binding source to generic form
                    if (DataSource != null)
                        iUserFieldDataBindingSource.DataSource = DataSource;
                    else
                        iUserFieldDataBindingSource.DataSource = src.Current;

                    if (_bindingsInit == false)
                    {
                        InitBindings();
                    }
                }
                else
                {
                    try
                    {
                        // List-change events are suppressed during the reset and restored in the
                        // finally block, even if the reset throws.
                        src.RaiseListChangedEvents = false;
                        iUserFieldDataBindingSource.ResetBindings(false);

                    }
                    finally
                    {
                        src.RaiseListChangedEvents = true;
                    }
                }
                // after everything has been set up, load the lists..
                if (_userValuePrefix is IUserTableDataCache)
                {
                    // Description lookups come from the object's own cache when it has one.
                    userTableDescriptionProviderBindingSource.DataSource =
                        ((IUserTableDataCache)_userValuePrefix).UserTableDataCache; 
                }
                if (obj is IUserTableContext)
                {
                    // Takes the context from the object, which re-runs the layout pass if the
                    // context changed.
                    this.UserTableContext = ((IUserTableContext)obj).UserTableContext;
                }

                if (_userLayouts != null)
                {
                    PopupGridEdit p = (PopupGridEdit)_userLayouts[0].Control;

                    // Loads the first field's lookup so the grid has content as soon as an object
                    // is bound.
                    PopupGrid_GetDataEvent(p.PopupGrid, null);
                }

                layoutControl1.PerformLayout();
            }

        }
        /// <summary>
        /// The search bar caption is never shown for this control.
        /// </summary>
        public bool IsCaptionVisible
        {
            get { return false; }
        }

        /// <summary>
        /// The setters let an error handler redirect the check to another control, object or
        /// property.
        /// </summary>
        public class CustomErrorEventArgs
        {
            public CustomErrorEventArgs(Control control, Csla.Core.BusinessBase obj, string property)
            {
                this.Control = control;
                this.BusinessObject = obj;
                this.PropertyName = property;
            }

            public Control Control { get; set; }

            public Csla.Core.BusinessBase BusinessObject { get; set; }

            public string PropertyName { get; set; }
        }
        public class GetDependentEmployeeArgs : EventArgs
        {
            public GetDependentEmployeeArgs()
            {

            }

            /// <summary>
            /// Stays null unless a handler sets it.
            /// </summary>
            public string EmployeeID { get; set; }
        }
        public delegate void CustomErrorEventHandler(object sender, CustomErrorEventArgs args);
        public delegate void GetDependentEmployeeEventHandler(object sender, GetDependentEmployeeArgs args);

        public event EventHandler Changed;

        /// <summary>
        /// Raised after layout or padding changes so containers can react to the new size.
        /// </summary>
        protected void RaiseChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        private void layoutControl1_PaddingChanged(object sender, EventArgs e)
        {
            RaiseChanged();
        }

        /// <summary>
        /// Created on first use with six slots, each holding the last dependency value seen for one
        /// table index.
        /// </summary>
        private string[] DependentValues
        {
            get
            {
                if (_dependantValues == null)
                {
                    _dependantValues = new string[6];
                }
                return _dependantValues;
            }
        }

        private string[] _dependantValues;

        /// <summary>
        /// Forces a reload when a dependent field's source value differs from the last one
        /// recorded, for example "E1" followed by "E2"; the new value is always stored for the next
        /// comparison.
        /// </summary>
        private void popupGridEdit1_OnGetForceReload(object sender, GetResultEventArgs args)
        {
            PopupGrid g = (PopupGrid)sender;
            UserTableInfo u = g.Tag as UserTableInfo;
            if (EnableDynamicFilter && u.IsDependentItem)
            {
                string val = GetDependentValue(u);
                if (!string.Equals(val, DependentValues[u.TableIndex]))
                {
                    args.Result = true;

                }
                DependentValues[u.TableIndex] = val;
            }


        }

        private void popupGridEdit1_Properties_Click(object sender, EventArgs e)
        {
            this.popupGridEdit1.Properties.EndUpdate();
        }

        /// <summary>
        /// Writes the clicked row's primary key, as a string, into the bound property named by the
        /// active field's TableName; relies on a field having been activated first.
        /// </summary>
        private void gridView1_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            if (currentPopupGrid.TableName != null)
            {
                ReflectHelper.SetPropertyValue(iUserFieldDataBindingSource.Current, currentPopupGrid.TableName.ToString(), ReflectHelper.GetPrimaryKeyValue(GetCurrentGridValue()).ToString());
            }

        }

        /// <summary>
        /// A grid bound to a BindingSource yields its current item; otherwise the focused row is
        /// read, and int.MinValue marks no valid row, so null is returned.
        /// </summary>
        private object GetCurrentGridValue()
        {
            object value = null;

            if (gridControl1.DataSource is BindingSource)
                value = ((BindingSource)gridControl1.DataSource).Current;
            else
            {
                int ndx = ((GridView)gridControl1.MainView).FocusedRowHandle;
                if (ndx != int.MinValue)
                {
                    value = gridControl1.MainView.GetRow(ndx);
                }
            }
            return value; // returns collection.Item[Current] value if grid is BindingSource bound
        }

        private void pageUpButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            PageUp();
        }

        private void pageDownButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            PageDown();
        }

        private void searchButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            Search();
        }

        private void clearSearchButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            ClearSearch();
        }

        #region ISearchBar Members

        public void PageUp()
        {
            gridView1.MovePrevPage();
        }

        public void PageDown()
        {
            gridView1.MoveNextPage();
        }

        /// <summary>
        /// A temporary control receives the text typed on the touch keyboard, which is then used to
        /// search the grid.
        /// </summary>
        public void Search()
        {
            Control searchControl = new Control();
            TouchKeyboardControl.ShowAsForm(searchControl, CommonResources.ATRMessage.Search_items_for, false, 0, "");
            GridSearcher.Search((GridView)gridControl1.MainView, searchControl.Text, null, null);
        }


        /// <summary>
        /// Removes the column filters that a search applied.
        /// </summary>
        public void ClearSearch()
        {
            ((GridView)gridControl1.MainView).ClearColumnsFilter();
        }

        /// <summary>
        /// Implements ISearchBAr Property to Display Search Buttons
        /// </summary>
        public bool IsSearchable
        {
            get
            {
                return true;
            }
        }

        #endregion



    }
}
