/*
 * Lets the user pick bins, employees, items or serial IDs in a grid, set how many RFID labels to
 * print for each, and send them to the RFID printer from the Ranger toolbar. The chosen quantities
 * live in the _requests dictionary: the unbound quantity column reads and writes it, Choose All,
 * Clear All and the work-order presets fill or empty it, and the print action passes it to
 * RFIDPrinter.PrintRangerBO. When the RangerBO carries RFIDOneItemKey or RFIDMultiItemKeys, the
 * grid is limited to those records, the type picker is locked and matching rows are pre-checked.
 * PrebindControls must run first, since it creates the binding source and RangerBO that the later
 * handlers read and wires the grid, toolbar and form events. Label offsets and the prefix lock are
 * read from and written to the local settings cache.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;

using Csla.WORMapper;
using Csla.WORMapper.Util;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.Data.Security;

using System.Windows.Forms;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.RFIDPrinting;
using RFIDDataType = ValviVik.CribMaster.RFIDPrinting.RFIDPrinter.RFIDDataType;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    public partial class RptRFIDLabelControl : DelayedBindingControl, IRptControl
    {
        /// <summary>
        /// Maps the selected label type to the business-object class the grid shows, e.g. Item
        /// gives INVENTRY; an unknown type gives null, which then flows into EntityType and the
        /// list factory calls.
        /// </summary>
        private System.Type dataObjectType
        {
            get
            {
                switch (dataType)
                {
                    case RFIDDataType.Bin:
                        return typeof(STATION);
                    case RFIDDataType.Employee:
                        return typeof(EMPLOYEE);
                    case RFIDDataType.Item:
                        return typeof(INVENTRY);
                    case RFIDDataType.Serial:
                        return typeof(ItemSerial);
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// True when the RangerBO arrived with a single preset key or with any multi-key
        /// dictionary, even an empty one. GetRangerBO() must not be null here, which is why
        /// PrebindControls sets a RangerBO before reading this.
        /// </summary>
        private bool FilterItemList =>
            !string.IsNullOrEmpty(rangerBaseControl1.GetRangerBO().RFIDOneItemKey) ||
            rangerBaseControl1.GetRangerBO().RFIDMultiItemKeys != null;

        /// <summary>
        /// Holds the non-server list, or is handed to the grid in server mode; its Count is what
        /// the single-record work-order check reads.
        /// </summary>
        private BindingSource CMObjectBindingSource;
        /// <summary>
        /// Selected labels keyed by the record's key (CribBin, Id, ItemNumber or SerialID); each
        /// value carries the quantity and the record. The toolbar stays disabled while this is
        /// empty.
        /// </summary>
        private Dictionary<string, RfidLabelPrintRequest> _requests = new Dictionary<string, RfidLabelPrintRequest>();
        private RFIDDataType dataType;
        /// <summary>
        /// When false, the bin list is limited to the current crib.
        /// </summary>
        private bool _allCribs = false;
        private SQLFilterBuilder _prevFilter = null;
        
        /// <summary>
        /// Cap on how many visible rows Choose All walks when the grid is in server mode.
        /// </summary>
        private const int MAX_SELECT_SERVERMODE_ROWS = 1000;
        private RangerButtonsControl _rbc = null; 

        public RptRFIDLabelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: the binding source and a RangerBO must exist before FilterItemList,
        /// SetDataSource and SetListColumns read them, and dataType must be fixed before the list
        /// is built, because both the data generator and the columns depend on it.
        /// </summary>
        protected override void PrebindControls()
        {
            CMObjectBindingSource = new BindingSource();
            dataType = RFIDDataType.Bin;
            radioGrpDataType.SelectedIndex = 0;

            if (rangerBaseControl1.GetRangerBO() == null)
            {
                SetRangerBO(RangerBO.Create());
            }
            // A preset key means the caller fixed the label type through RFIDOneItemType, so the
            // picker is disabled to keep the grid and _requests on that one type.
            if (FilterItemList)
            {
                dataType = (RFIDDataType)rangerBaseControl1.GetRangerBO().RFIDOneItemType; 
                radioGrpDataType.Enabled = false; 
            }

            SetDataSource();
            SetListColumns();

            // Column resets rebuild the layout, every data reload empties the selection, skin
            // changes reapply read-only styling, and each spin change is posted at once so
            // quantities reach _requests while the cell is still being edited.
            wxGridView1.ResetColumns += wxGridView1_ResetColumns;
            wxGridView1.DataReloaded += wxGridView1_DataReloaded;
            LookAndFeel.StyleChanged += LookAndFeel_StyleChanged;
            repositoryItemSpinEdit1.EditValueChanged += repositoryItemSpinEdit1_EditValueChanged;

            // The toolbar is found from the control tree; without it no print, Choose All or Clear
            // All events are wired and EnableListToolbarButtons does nothing.
            RangerButtonsControl rbc = RangerButtonsControl.FindRangerButtonsControl(this);
            if (rbc != null)
            {
                _rbc = rbc;

                _rbc.EnableToolbarButtons(true);
                _rbc.HidePreviewButton();
                _rbc.HideSendButton();
                rbc.OnPrintAction += rbc_OnPrintAction;
                rbc.OnEnableToolbarButtons += rbc_OnEnableToolbarButtons;
                rbc.RFIDReport = true;

                // Only unfiltered lists get the crib toggle and the bulk select buttons; a preset
                // list stays fixed.
                if (!FilterItemList)
                {
                    _rbc.ShowAllCribsButton();
                    _rbc.ShowChooseAll();

                    _rbc.BarLargeButtonAllCribs.ItemClick += rbc_OnAllCribs;
                    _rbc.BarLargeButtonChooseAll.ItemClick += rbc_OnChooseAll;
                    _rbc.BarLargeButtonClearAll.ItemClick += rbc_OnClearAll; 
                }
                else if (CMObjectBindingSource.Count == 1) //this is the highly specific work order scenario where we auto check the first row
                {
                    // One preset record is checked with a quantity of 1 under its type's key. The
                    // cast uses Current, so the record must be of the class dataObjectType names.
                    if (dataType == RFIDDataType.Bin)
                    {
                        STATION theStation = CMObjectBindingSource.Current as STATION;
                        _requests[theStation.CribBin] = (new RfidLabelPrintRequest { PrintQty = 1, CMObject = theStation });
                    }
                    else if (dataType == RFIDDataType.Employee)
                    {
                        EMPLOYEE theEmployee = CMObjectBindingSource.Current as EMPLOYEE;
                        _requests[theEmployee.Id] = (new RfidLabelPrintRequest { PrintQty = 1, CMObject = theEmployee });
                    }
                    else if (dataType == RFIDDataType.Item)
                    {
                        INVENTRY theItem = CMObjectBindingSource.Current as INVENTRY;
                        _requests[theItem.ItemNumber] = (new RfidLabelPrintRequest { PrintQty = 1, CMObject = theItem });
                    }
                    else if (dataType == RFIDDataType.Serial)
                    {
                        ItemSerial theSerial = CMObjectBindingSource.Current as ItemSerial;
                        _requests[theSerial.SerialID] = (new RfidLabelPrintRequest { PrintQty = 1, CMObject = theSerial });
                    }
                }
                else if (rangerBaseControl1.GetRangerBO().RFIDMultiItemKeys != null 
                    && rangerBaseControl1.GetRangerBO().RFIDMultiItemKeys.Count > 0)  //this is the more general work order scenario where we auto check all the matching records
                {
                    // Each preset key is loaded on its own by Get and added with the quantity
                    // stored in the dictionary, e.g. {"A-01": 3} gives one request printing three
                    // labels. Add cannot hit a duplicate here because _requests starts empty and
                    // dictionary keys are unique.
                    foreach (KeyValuePair<string, int> kvp in rangerBaseControl1.GetRangerBO().RFIDMultiItemKeys)
                    {
                        if (dataType == RFIDDataType.Bin)
                        {
                            _requests.Add(kvp.Key, new RfidLabelPrintRequest() { PrintQty = kvp.Value, CMObject = Csla.WORMapper.WORMapperBusinessBase<STATION>.Get(kvp.Key) });
                        }
                        else if (dataType == RFIDDataType.Employee)
                        {
                            _requests.Add(kvp.Key, new RfidLabelPrintRequest() { PrintQty = kvp.Value, CMObject = Csla.WORMapper.WORMapperBusinessBase<EMPLOYEE>.Get(kvp.Key) });
                        }
                        else if (dataType == RFIDDataType.Item)
                        {
                            _requests.Add(kvp.Key, new RfidLabelPrintRequest() { PrintQty = kvp.Value, CMObject = Csla.WORMapper.WORMapperBusinessBase<INVENTRY>.Get(kvp.Key) });
                        }
                        else if (dataType == RFIDDataType.Serial)
                        {
                            _requests.Add(kvp.Key, new RfidLabelPrintRequest() { PrintQty = kvp.Value, CMObject = Csla.WORMapper.WORMapperBusinessBase<ItemSerial>.Get(kvp.Key) });
                        }
                    }
                }
            }

            // One setting locks both the prefix and the tag ID boxes; offsets default to 0 and are
            // written back by the Validated handlers below.
            txtRFIDPrefix.Properties.ReadOnly = Data.Util.LocalSettingsCache.Get<bool>("RFIDPrinter", "PreventPrefixChanges", false);
            txtRFIDTagID.Properties.ReadOnly = Data.Util.LocalSettingsCache.Get<bool>("RFIDPrinter", "PreventPrefixChanges", false);
            rfidLabelOffsetX.Value = Data.Util.LocalSettingsCache.Get<int>("RFIDPrinter", "RFIDLabelXOffset", 0);
            rfidLabelOffsetY.Value = Data.Util.LocalSettingsCache.Get<int>("RFIDPrinter", "RFIDLabelYOffset", 0);

            // The permission check may close the form and show a message, so it waits for the form
            // to be shown.
            ParentForm.Shown += ParentForm_Shown;
        }

        /// <summary>
        /// Runs only for unfiltered lists. With none of the four view rights the user is told and
        /// the form closes; otherwise each type option is enabled by its own right.
        /// </summary>
        private void ParentForm_Shown(object sender, EventArgs e)
        {
            //do it here so we know for sure the ParnetForm is visible for the WxMessageBox before we close it
            if (!FilterItemList) //only check permissions / require one selection when not dealing with a filtered good
            {
                if (!SecurityManager.Global.CurrentUserHasAccessTo("Crib/Bin:View Crib/Bin") && !SecurityManager.Global.CurrentUserHasAccessTo("Employee:View Employee")
                                                                       && !SecurityMgrProxy.HasObjectPermission(typeof(ItemSerial), PermissionType.SelectObject)
                                                                       && !SecurityMgrProxy.HasObjectPermission(typeof(INVENTRY), PermissionType.SelectObject))
                {
                    WxMessageBox.Show("You do not have sufficient privileges. You must have View permission to Crib/Bin, Employee, Serial ID, or Item.");
                    // Unsubscribing before Close keeps this handler from running again on the
                    // closing form.
                    ParentForm.Shown -= ParentForm_Shown;
                    ParentForm.Close();
                    return;
                }

                // Determine which Title to select initially:
                foreach (RadioGroupItem item in radioGrpDataType.Properties.Items)
                {
                    switch (item.Description)
                    {
                        case "Bins":
                            item.Enabled = SecurityManager.Global.CurrentUserHasAccessTo("Crib/Bin:View Crib/Bin");
                            break;
                        case "Employees":
                            item.Enabled = SecurityManager.Global.CurrentUserHasAccessTo("Employee:View Employee");
                            break;
                        case "Serial IDs":
                            item.Enabled = SecurityMgrProxy.HasObjectPermission(typeof(ItemSerial), PermissionType.SelectObject);
                            break;
                        case "Items":
                            item.Enabled = SecurityMgrProxy.HasObjectPermission(typeof(INVENTRY), PermissionType.SelectObject);
                            break;
                    }
                }
                // The selection moves to the first enabled option in list order only when some but
                // not all are enabled, e.g. two of four; with all four enabled it stays at index 0
                // as set in PrebindControls.
                int enabledCount = radioGrpDataType.Properties.Items.Where(x => x.Enabled).Count();
                if (enabledCount > 0 && enabledCount < radioGrpDataType.Properties.Items.Count)
                {
                    radioGrpDataType.SelectedIndex = radioGrpDataType.Properties.Items.IndexOf(radioGrpDataType.Properties.Items.First(x => x.Enabled));
                }
            }
        }

        /// <summary>
        /// Points the grid's generator at GetObjectList and sets the entity type for the current
        /// dataType; unlike SetDataSource it ignores any preset keys.
        /// </summary>
        private void ResetBindings()
        {
            wxGrid1.DataGenerator = () => (System.Collections.IList)GetObjectList(); 
            wxGridView1.EntityType = dataObjectType;
        }

        /// <summary>
        /// Only a source whose current object is a RangerBO is taken; anything else leaves the
        /// bound RangerBO as it is.
        /// </summary>
        protected override void UpdateBindingSource(BindingSource src)
        {
            if (src != null && src.Current is RangerBO)
            {
                rangerBOBindingSource.DataSource = src.Current;
            }
        }


        /// <summary>
        /// Bins go through GetStationList so the crib filter and the server-mode choice apply; the
        /// other three types load an unfiltered paged list of their class.
        /// </summary>
        private object GetObjectList()
        {
            switch (dataType)
            {
                case RFIDDataType.Bin:
                    return GetStationList(); 
                case RFIDDataType.Employee:
                    return GetCMObjectList(); 
                case RFIDDataType.Item:
                    return GetCMObjectList(); 
                case RFIDDataType.Serial:
                    return GetCMObjectList(); 
                default:
                    return null;
            }
        }

        private object GetCMObjectList()
        {
            return ObjectListFactory.GetPagedEditableRootList(dataObjectType, string.Empty); 
        }

        /// <summary>
        /// Builds the list for preset keys. The key column is chosen per type, e.g. Item gives
        /// "ItemNumber", and the format turns it into "ItemNumber = {0}", the escaped braces
        /// leaving a parameter slot for the key. With no preset keys null is returned.
        /// </summary>
        private object GetFilteredCMObjectList()
        {
            string uniqueIDProperyName = String.Empty;
            switch (dataType)
            {
                case RFIDDataType.Bin:
                    uniqueIDProperyName = "CribBin";
                    break;
                case RFIDDataType.Employee:
                    uniqueIDProperyName = "Id";
                    break;
                case RFIDDataType.Item:
                    uniqueIDProperyName = "ItemNumber";
                    break;
                case RFIDDataType.Serial:
                    uniqueIDProperyName = "SerialID";
                    break;
                default:
                    break;
            }

            if (!string.IsNullOrEmpty(rangerBaseControl1.GetRangerBO().RFIDOneItemKey)) //one item
            {
                string filterKey = rangerBaseControl1.GetRangerBO().RFIDOneItemKey;
                string filter2use = String.Format("{0} = {{0}}", uniqueIDProperyName);
                return ObjectListFactory.GetEditableRootList(dataObjectType,
                    filter2use, uniqueIDProperyName, filterKey);
            }
            else if (rangerBaseControl1.GetRangerBO().RFIDMultiItemKeys != null && rangerBaseControl1.GetRangerBO().RFIDMultiItemKeys.Keys.Count > 0) //multiple items
            {
                // Multiple keys are joined as CRIBBIN clauses, which only fit STATION rows, so any
                // other type is refused.
                if (this.dataType != RFIDDataType.Bin)
                {
                    throw new NotSupportedException("Filtered types are limited to STATION objects");
                }
                SQLFilterBuilder filter = new SQLFilterBuilder();
                foreach (KeyValuePair<string, int> kvp in rangerBaseControl1.GetRangerBO().RFIDMultiItemKeys)
                {
                    filter.AppendWhereSQL("OR", "CRIBBIN={0}", kvp.Key);
                }
                return ObjectListFactory.GetEditableRootList(typeof(STATION), 
                    filter.GetFilterString(), uniqueIDProperyName, filter.Parameters);
            }
            return null;
        }

        /// <summary>
        /// Limits bins to the current crib unless _allCribs is set, then asks the factory whether
        /// server mode suits STATION and loads either a paged or a full list with the same filter,
        /// both cast to IList&lt;STATION&gt;.
        /// </summary>
        private IList<STATION> GetStationList()
        {
            IList<STATION> theList;
            SQLFilterBuilder filter = new SQLFilterBuilder();
            if (_allCribs == false)
            {
                filter.AppendFormat("CRIB={0}", Crib.CurrentCribNo);
            }

            if (ObjectListFactory.ServerModeRecommended(typeof(STATION), string.Empty))
            {
                theList = (IList<STATION>)ObjectListFactory.GetPagedEditableRootList(typeof(STATION),
                    filter.GetFilterString(), "CRIBBIN", filter.Parameters);
            }
            else
            {
                theList = (IList<STATION>)ObjectListFactory.GetEditableRootList(typeof(STATION),
                    filter.GetFilterString(), "CRIBBIN", filter.Parameters);
            }

            return theList;
        }

        /// <summary>
        /// Installs the grid's data generator. Multi keys are checked first and load STATION rows
        /// by CRIBBIN followed by an immediate reload; a single key uses the filtered loader;
        /// otherwise bins and other types use their normal lists. The entity type is set from
        /// dataType after any branch.
        /// </summary>
        private void SetDataSource()
        {
            if (rangerBaseControl1.GetRangerBO().RFIDMultiItemKeys != null)
            {
                SQLFilterBuilder filter = new SQLFilterBuilder();
                // Each key adds a CRIBBIN clause joined by OR, e.g. keys A and B give one filter
                // matching either bin; the per-key quantities are not used here.
                foreach (KeyValuePair<string, int> kvp in rangerBaseControl1.GetRangerBO().RFIDMultiItemKeys)
                {
                    filter.AppendWhereSQL("OR", "CRIBBIN={0}", kvp.Key);
                }
                wxGrid1.DataGenerator = () => ObjectListFactory.GetEditableRootList(typeof(STATION), 
                    filter.GetFilterString(), "CRIBBIN", filter.Parameters); //build the new datasource

                wxGrid1.MainGridView.ReloadDataSource(); //reload with the new source
            }
            else if (!string.IsNullOrEmpty(rangerBaseControl1.GetRangerBO().RFIDOneItemKey))
            {
                wxGrid1.DataGenerator = () => (System.Collections.IList)GetFilteredCMObjectList();
            }
            else if (dataType == RFIDDataType.Bin)
            {
                wxGrid1.DataGenerator = () => (System.Collections.IList)GetStationList();
            }
            else
            {
                wxGrid1.DataGenerator = () => (System.Collections.IList)GetObjectList();
            }
            wxGridView1.EntityType = dataObjectType;
        }

        /// <summary>
        /// Rebuilds the columns, puts the quantity column first and locks the rest, then binds: a
        /// server-mode list (IListServer) goes straight to the grid with the binding source hooked
        /// to it, any other list goes through CMObjectBindingSource. The binding source is cleared
        /// first so the previous type's rows are released before columns change.
        /// </summary>
        private void SetListColumns()
        {
            CMObjectBindingSource.DataSource = null; 

            GridViewManager.SetColumns(wxGridView1);

            colNoLabelsToPrint.VisibleIndex = 0;
            wxGridView1.Columns.Insert(0, colNoLabelsToPrint);

            SetReadOnlyColumns();

            object datasrc = null;
            if (!FilterItemList)
                datasrc = GetObjectList();
            else
                datasrc = GetFilteredCMObjectList();
 
            // The quantity column is unbound and its values live only in _requests, so in server
            // mode its sorting and filtering are turned off below.
            if (datasrc is IListServer)
            {
                wxGrid1.ServerMode = true;
                wxGrid1.BindingSource = CMObjectBindingSource;
                wxGrid1.DataSource = datasrc; 
                wxGrid1.HookServerBindingSource();
                //turn off sorting and filtering
                colNoLabelsToPrint.OptionsFilter.AllowAutoFilter = false;
                colNoLabelsToPrint.OptionsFilter.AllowFilter = false;
                colNoLabelsToPrint.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            }
            else
            {
                CMObjectBindingSource.DataSource = datasrc; 
                wxGrid1.DataSource = CMObjectBindingSource;
            }
        }

        /// <summary>
        /// Only the quantity column is editable; every other column is locked and given the grid's
        /// read-only appearance. Runs after each column rebuild and each skin change so the
        /// read-only look follows the current skin.
        /// </summary>
        private void SetReadOnlyColumns()
        {
            foreach (GridColumn col in wxGridView1.Columns)
            {
                if (col == colNoLabelsToPrint)
                {
                    col.OptionsColumn.AllowEdit = true; 
                }
                else
                {
                    col.OptionsColumn.AllowEdit = false;
                    col.AppearanceCell.Assign(wxGridView1.ReadOnlyCellAppearance);
                }
            }
        }

        /// <summary>
        /// Raises the toolbar's enable event; rbc_OnEnableToolbarButtons cancels it while nothing
        /// is selected.
        /// </summary>
        private void EnableListToolbarButtons()
        {
            if (_rbc != null)
                _rbc.RaiseEnableToolbarButtons();
        }

        /// <summary>
        /// Drops every selection, redraws so the quantity column shows blank, and re-evaluates the
        /// toolbar, which then ends disabled.
        /// </summary>
        private void ClearAll()
        {
            _requests.Clear();
            wxGridView1.RefreshData();
            EnableListToolbarButtons(); 
        }

        /// <summary>
        /// Gives the number of visible rows Choose All may walk. In server mode above the cap the
        /// user must confirm: e.g. 2500 rows gives nMax = 1000 and a Yes/No prompt, where No
        /// returns false; otherwise nMax is the row count, e.g. 40.
        /// </summary>
        private bool CheckServerModeRowCount(out int nMax)
        {
            GetObjectList();
            if (wxGrid1.ServerMode && wxGridView1.RowCount > MAX_SELECT_SERVERMODE_ROWS)
            {
                nMax = MAX_SELECT_SERVERMODE_ROWS; 
                // Put up warning message...
                if ( System.Windows.Forms.DialogResult.No == WxMessageBox.Show(
                        "There are {0} records in the list. Only the first {1} will be included. Press Yes to continue. Press No to cancel.",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation,
                        wxGridView1.RowCount,
                        MAX_SELECT_SERVERMODE_ROWS))
                {
                    return false; 
                }
            }
            else
            {
                nMax = wxGridView1.RowCount;
            }
            return true;
        }

        private void wxGridView1_ResetColumns(object sender, EventArgs e)
        {
            SetListColumns();
        }

        /// <summary>
        /// Any reload, such as toggling All Cribs, empties the selection, so quantities never refer
        /// to rows from an earlier list.
        /// </summary>
        private void wxGridView1_DataReloaded(object sender, EventArgs e)
        {
            ClearAll(); 
        }

        private void LookAndFeel_StyleChanged(object sender, EventArgs e)
        {
            SetReadOnlyColumns(); 
        }

        /// <summary>
        /// Posting the editor on each change pushes the value through CustomUnboundColumnData right
        /// away, so _requests and the toolbar follow the spinner.
        /// </summary>
        private void repositoryItemSpinEdit1_EditValueChanged(object sender, EventArgs e)
        {
            wxGridView1.PostEditor(); 
        }

        /// <summary>
        /// Cancelling the enable event keeps the toolbar disabled until at least one label is
        /// selected.
        /// </summary>
        private void rbc_OnEnableToolbarButtons(object sender, CancelEventArgs e)
        {
            if (_requests.Count == 0)
            {
                e.Cancel = true; 
            }
        }

        /// <summary>
        /// Flips the crib filter; the reload rebuilds the bin list and, through DataReloaded,
        /// clears the selection.
        /// </summary>
        private void rbc_OnAllCribs(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _allCribs = !_allCribs;
            wxGridView1.ReloadDataSource();
        }

        private void rbc_OnClearAll(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ClearAll(); 
        }

        /// <summary>
        /// Walks visible rows up to nMax and sets each record to a quantity of 1, overwriting any
        /// larger quantity already entered. The switch casts by dataType, so rows must belong to
        /// the class of the current type.
        /// </summary>
        private void rbc_OnChooseAll(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            int nMax = 0;
            if (CheckServerModeRowCount(out nMax))
            {
                for (int i = 0; i < nMax; i++)
                {
                    // Group rows have no record and are skipped.
                    if (wxGridView1.GetRow(wxGridView1.GetVisibleRowHandle(i)) == null)
                        continue;
                    switch (dataType)
                    {
                        case RFIDDataType.Bin:
                            STATION theStation = wxGridView1.GetRow(wxGridView1.GetVisibleRowHandle(i)) as STATION;
                            _requests[theStation.CribBin] = new RfidLabelPrintRequest { PrintQty = 1, CMObject = theStation };
                            break;
                        case RFIDDataType.Employee:
                            EMPLOYEE theEmployee = wxGridView1.GetRow(wxGridView1.GetVisibleRowHandle(i)) as EMPLOYEE;
                            _requests[theEmployee.Id] = new RfidLabelPrintRequest { PrintQty = 1, CMObject = theEmployee }; 
                            break;
                        case RFIDDataType.Item:
                            INVENTRY theItem = wxGridView1.GetRow(wxGridView1.GetVisibleRowHandle(i)) as INVENTRY;
                            _requests[theItem.ItemNumber] = new RfidLabelPrintRequest { PrintQty = 1, CMObject = theItem }; 
                            break;
                        case RFIDDataType.Serial:
                            ItemSerial theSerial = wxGridView1.GetRow(wxGridView1.GetVisibleRowHandle(i)) as ItemSerial;
                            _requests[theSerial.SerialID] = new RfidLabelPrintRequest { PrintQty = 1, CMObject = theSerial }; 
                            break;
                    }
                }
                wxGridView1.RefreshData(); 
                EnableListToolbarButtons();
            }
        }

        /// <summary>
        /// Takes the first chosen report's friendly name, or an empty name when none is chosen, and
        /// hands the RangerBO, the selections, the type and the assign-tag option to the printer.
        /// On failure each failed assignment is listed on its own line under a heading.
        /// </summary>
        private void rbc_OnPrintAction(object sender, RangerButtonsControl.PrintActionEventArgs args)
        {
            RangerBO bo = rangerBaseControl1.GetRangerBO(); 
            string reportName = string.Empty;
            if (args.ReportRequest.RangerBO1.ReportsChoosen.Count >= 1)
            {
                reportName = args.ReportRequest.RangerBO1.ReportsChoosen[0].ReportFriendlyName;
            }
            RFIDLabelPrintResult success = RFIDPrinter.PrintRangerBO(bo, _requests, dataType, reportName, checkAssignTagToItem.Checked);
            if (!success.Success)
            {
                StringBuilder errorString = new StringBuilder();
                errorString.AppendLine("Some tags failed to print:");
                success.FailedAssignments.ForEach(x => errorString.AppendLine(x));
                WxMessageBox.Show(errorString.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The radio index is cast straight to RFIDDataType, so the option order must match the
        /// enum's values. Assign-tag is offered only for bins; the spin limit is 1 for employees
        /// and serials and 0 for the others. The crib toggle is reset, the list and columns are
        /// rebuilt, and the selection is emptied since its keys belong to the old type.
        /// </summary>
        private void radioGrpDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var radio = sender as DevExpress.XtraEditors.RadioGroup;
            dataType = (RFIDDataType)radio.SelectedIndex;
            checkAssignTagToItem.Enabled = dataType == RFIDDataType.Bin; 

            if (dataType == RFIDDataType.Employee || dataType == RFIDDataType.Serial)
            {
                repositoryItemSpinEdit1.MaxValue = 1; 
            }
            else 
            {
                repositoryItemSpinEdit1.MaxValue = 0;
            }

            _allCribs = false;
            if (_rbc != null)
                _rbc.BarLargeButtonAllCribs.Down = false; 
            SetDataSource();
            SetListColumns();

            _requests.Clear();
        }

        /// <summary>
        /// The row's ToString() is the key into _requests, so it must equal the key the other paths
        /// store (CribBin, Id, ItemNumber or SerialID) for their selections to show here. Reads
        /// give the stored quantity or null; writing null, zero or a negative value removes the
        /// entry, a positive number stores it with the row, and text that is not a number leaves
        /// _requests unchanged.
        /// </summary>
        private void wxGridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            //assumption is that all data types export an IPrimaryKey interface...if this isn't true need to implement using a switch statement
            if (e.Row != null)
            {
                IPrimaryKey lblData = e.Row as IPrimaryKey;
                if (lblData != null)
                {
                    if (e.IsGetData)
                    {
                        if (_requests.ContainsKey(lblData.ToString()))
                        {
                            e.Value = (object)_requests[lblData.ToString()].PrintQty;
                        }
                        else
                        {
                            e.Value = null;
                        }
                    }
                    else if (e.IsSetData)
                    {
                        int nQty = 0;
                        if (e.Value == null)
                        {
                            //the property getter will throw an argument exception about knowing the name of a column for which a column doesn't exist.
                            _requests.Remove(lblData.ToString());
                        }
                        else if (int.TryParse(e.Value.ToString(), out nQty))
                        {
                            if (e.Value != null && nQty > 0)
                            {
                                _requests[lblData.ToString()] = new RfidLabelPrintRequest
                                {
                                    PrintQty = nQty,
                                    CMObject = lblData
                                };
                            }
                            else
                            {
                                _requests.Remove(lblData.ToString());
                            }
                        }

                        //enable toolbar buttons
                        EnableListToolbarButtons(); 
                    }
                }
            }
        }

        /// <summary>
        /// Convert.ToInt32 rounds the spinner's decimal to the nearest integer, halves to even (2.5
        /// becomes 2), and the stored value is what PrebindControls reads back next time.
        /// </summary>
        private void rfidLabelOffsetX_Validated(object sender, EventArgs e)
        {
            var spinEdit = sender as DevExpress.XtraEditors.SpinEdit;
            LocalSettingsCache.Write("RFIDPrinter", "RFIDLabelXOffset", Convert.ToInt32(spinEdit.Value));
        }

        private void rfidLabelOffsetY_Validated(object sender, EventArgs e)
        {
            var spinEdit = sender as DevExpress.XtraEditors.SpinEdit;
            LocalSettingsCache.Write("RFIDPrinter", "RFIDLabelYOffset", Convert.ToInt32(spinEdit.Value));
        }

        /// <summary>
        /// Sets the base control's RangerBO and report dialog, fills the EPC prefix from local
        /// settings (empty when unset) and binds the RangerBO to the editors.
        /// </summary>
        public void SetRangerBO(RangerBO therangerbo)
        {
            rangerBaseControl1.SetBaseRangerBO(therangerbo);
            rangerBaseControl1.SetReportDialog(RptDlg.FM_RFID_REPORTS);
            therangerbo.RFIDEPCPrefix = LocalSettingsCache.Get("RFIDPrinter", "EPCPrefix", string.Empty);
            rangerBOBindingSource.DataSource = therangerbo;
        }

        /// <summary>
        /// Commits pending edits on the bound RangerBO.
        /// </summary>
        public void EndEdit()
        {
            rangerBOBindingSource.EndEdit();
        }

        /// <summary>
        /// This report has no extra dialog, cannot be scheduled and offers no warehouse option.
        /// </summary>
        public bool UsesMoreDialog()
        {
            return false;
        }

        public bool CanSchedule()
        {
            return false;
        }

        public bool AllowsWarehouse()
        {
            return false;
        }
    }
}
