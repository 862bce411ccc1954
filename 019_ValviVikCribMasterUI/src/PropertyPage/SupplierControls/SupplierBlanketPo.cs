/*
 * Shows a supplier's blanket purchase orders and the supplier item rows (AltVendor) that belong to
 * the selected one. Data flows in a chain: UpdateBindingSource sets the vendor source, whose
 * DataSourceChanged rebuilds the blanket lookup and picks a default blanket.
 * ShowCurrentBlanketPOData then rebinds the blanket source, whose own DataSourceChanged reloads
 * the item grid in either in-memory or server mode. Server mode makes the grid read-only, turns
 * off adding, copying and description filtering, and merges item descriptions in one page at a
 * time as the grid scrolls. While a real blanket is shown, its PropertyChanged is hooked so that a
 * change to its expiration date can be carried over to its items or rolled back.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout.Utils;
using ValviVik.CribMaster.BOL.Properties;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.PropertyPage.SupplierControls
{
    using Csla.WORMapper;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;

    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1649", Justification = "Ok")]
    public partial class SupplierBlanketPo : DelayedBindingControl
    {
        /// <summary>
        /// Number of rows whose descriptions are fetched in one batch in server mode, both for the
        /// first page and after each top-row change.
        /// </summary>
        private const int PAGE_SIZE = 50;
        /// <summary>
        /// Placeholder for items that belong to no blanket. It is always at index 0 of _list and is
        /// recognised by reference, never by value.
        /// </summary>
        private NullBlanketPO _emptyBlanket = new NullBlanketPO();
        private BlanketPO _currentBlanket;
        /// <summary>
        /// Vendor whose no-blanket items were last loaded in memory. ShowCurrentBlanketPOData
        /// compares it with the current vendor to decide whether the placeholder's items must be
        /// reloaded.
        /// </summary>
        private VENDOR _lastVendorForEmptyBlanket;
        private bool _gridInit;

        public SupplierBlanketPo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called on every UpdateBindingSource call; the _gridInit flag makes the read-only column
        /// setup run only once.
        /// </summary>
        private void InitSupplierGrid()
        {
            if (!_gridInit)
            {
                _gridInit = true;
                wxGridView1.SetReadOnlyColumns();
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Drops the PropertyChanged subscription so the blanket object no longer calls back
            // into a control that has lost its handle.
            Unhook();
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// The blanket whose PropertyChanged is subscribed, and its expiration date as of the last
        /// accepted change. That date is the baseline for detecting a real change and the value
        /// restored on rollback.
        /// </summary>
        private BlanketPO _hooked;
        private DateTime? _prevExpirationDate;
        private void Hook(BlanketPO p)
        {
            // Unhooking first guarantees at most one blanket is subscribed at a time; passing null
            // leaves none hooked.
            Unhook();
            if (p != null)
            {
                p.PropertyChanged += _hooked_PropertyChanged;
                _hooked = p;
                _prevExpirationDate = _hooked.ExpirationDate;
            }
        }

        private void Unhook()
        {
            if (_hooked != null)
            {
                _hooked.PropertyChanged -= _hooked_PropertyChanged;
                _hooked = null;
                _prevExpirationDate = null;
            }
        }

        /// <summary>
        /// Reacts only to ExpirationDate changes. Each rollback below makes the object's date equal
        /// _prevExpirationDate before assigning it, so the PropertyChanged event raised by that
        /// assignment finds no change and does not prompt again.
        /// </summary>
        [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1123:DoNotPlaceRegionsWithinElements", Justification = "Ok.")]
        [SuppressMessage("Design", "RCS1163:Unused parameter.", Justification = "Ok.")]
        private void _hooked_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            int nReply;
            #region ExpirationDate

            if ("ExpirationDate".Equals(e.PropertyName, StringComparison.OrdinalIgnoreCase))
            {
                if (_hooked.ExpirationDate != _prevExpirationDate)
                {
                    // Reply 0 or 1 updates the items' dates, and the flag passed on is true only
                    // for 0. Reply -1 reverts the change. Any other reply keeps the new date
                    // without touching the items.
                    nReply = Forms.MultiChoiceForm.ShowDialog(
                        Resources.IDS_SELECTEXPIRATIONDATEUPDATEOPTION,
                        Resources.IDS_UPDATEBLANKETITEMEXPIRATIONDATES,
                        _hooked.BlanketNumber);

                    if (nReply == 0 || nReply == 1)
                    {
                        // In server mode the items are not in memory. The blanket is saved first,
                        // the item dates are updated in SQL, and the parent page then reloads.
                        if (wxGrid1.ServerMode)
                        {
                            var parent = ControlFactory.FindParentControl<PropertyPageControl>(this);
                            // The old date is copied to a local so that the rollback and the SQL
                            // call use the value from before the save, whatever the field holds
                            // afterwards.
                            var prevExpiration = _prevExpirationDate;

                            // With no parent page, or when unsaved changes fail to save, the date
                            // is reverted and no items are changed. The field is reset before the
                            // assignment so the re-raised event stays quiet.
                            if (parent == null
                                || (_hooked.IsDirty && !parent.SaveCurrentObjectWithErrorDisplay()))
                            {
                                _prevExpirationDate = prevExpiration;
                                expirationDateDateEdit.EditValue = _hooked.ExpirationDate = prevExpiration;
                                return;
                            }
                            else
                            {
                                ControlHelper.ExecuteWithCursor(
                                    Cursors.WaitCursor,
                                    () =>
                                        {
                                            _hooked.UpdateItemExpirationDatesSQL(nReply == 0, prevExpiration);
                                            parent.RefreshData();
                                        });
                            }
                        }
                        else
                        {
                            // In memory, the already loaded item list with descriptions is updated
                            // directly, starting from the old date.
                            _hooked.UpdateItemExpirationDates(nReply == 0, _prevExpirationDate, _hooked.AltVendorListWithDescriptions);
                        }
                    }
                    else if (nReply == -1)
                    {
                        // Restores both the editor and the object; the resulting PropertyChanged
                        // sees equal dates and returns.
                        expirationDateDateEdit.EditValue = _hooked.ExpirationDate = _prevExpirationDate;
                        return;
                    }

                    // The accepted date becomes the new baseline for the next comparison.
                    _prevExpirationDate = _hooked.ExpirationDate;
                }
            }
            #endregion
        }

        /// <summary>
        /// One-time wiring done before binding. The two DataSourceChanged handlers form the
        /// vendor-to-blanket-to-items chain, and the AfterCancelEdit handler rebuilds the lookup
        /// and grid from the restored vendor.
        /// </summary>
        protected override void PrebindControls()
        {
            vENDORBindingSource.DataSourceChanged += vENDORBindingSource_DataSourceChanged;
            blanketPOBindingSource.DataSourceChanged += blanketPOBindingSource_DataSourceChanged;

            customFieldsPanel1.TableName = "BlanketPO";

            ColumnEditHelper.InitTableLookupEditor(
                blanketPOGridLookupEdit.Properties, typeof(BlanketPO), "Blanket P.O", true);

            WxGridView.SetColumnEdits(typeof(BlanketPO), wxGridLookUpEdit1View.Columns, wxGridLookUpEdit1View.GridControl.RepositoryItems);

            var navigator = ControlFactory.FindParentControl<PropertyPageControl>(this);
            if (navigator != null)
            {
                navigator.AfterCancelEdit += this.navigator_AfterCancelEdit;
            }

            // The item number popup is sized from this control's size at this moment; for the
            // designer size of 555 by 583 that is 370 by 291, using integer division.
            var repositoryItemPopupInvMast = new PopupGrid
            {
                TableName = "INVENTRY",
                Size = new Size(2 * Width / 3, Height / 2)
            };

            repositoryItemPopupInvMast.Attach(repositoryItemPopupItemNumber);

            wxGridView1.SetColumnEdits();
            wxGridView1.RowCellReadOnly += wxGridView1_RowCellReadOnly;

            wxGridView1.EnableInactiveRecordDisplay(true);

            // Site ID and site description stay in the layout only when site filtering is enabled.
            if (!GlobalSettingsCache.EnableSiteFiltering)
            {
                layoutItemSiteID.Visibility = LayoutVisibility.Never;
                layoutItemSiteDescription.Visibility = LayoutVisibility.Never;
            }
        }

        private void wxGridView1_RowCellReadOnly(object sender, WxGridView.RowCellReadOnlyEventArgs e)
        {
            // Every cell is read-only in server mode, on top of the view-level ReadOnly flag set
            // in ShowCurrentBlanketItems.
            e.ReadOnly = this.wxGrid1.ServerMode;
        }

        private void wxGridView1_DoubleClick(object sender, EventArgs e)
        {
            ShowAltVendorProperties();
        }

        private void navigator_AfterCancelEdit(object sender, PropertyPageControl.AfterCancelEditEventArgs args)
        {
            // The vendor comes from the cancel event arguments rather than the binding source. The
            // lookup is rebuilt first, then the items are reshown for whichever blanket it
            // selected.
            LoadBlanketComboBox(args.DataObject as VENDOR);
            ShowCurrentBlanketItems();
            wxGrid1.RefreshDataSource();
        }

        private void blanketPOBindingSource_DataSourceChanged(object sender, EventArgs e)
        {
            // Fires whenever ShowCurrentBlanketPOData assigns a different blanket object, so the
            // items always follow the bound blanket.
            ShowCurrentBlanketItems();
        }

        /// <summary>
        /// A list implementing IListServer switches the grid into server mode, bound directly and
        /// read-only with Add disabled. Any other list, including null when no blanket is bound, is
        /// shown through altVendorBindingSource and stays editable.
        /// </summary>
        private void ShowCurrentBlanketItems()
        {
            var altVList = GetCurrentBlanketItems();
            if (altVList is DevExpress.Data.IListServer)
            {
                // gridColumn4's AllowFilter serves as the record of the current column state, so
                // the description columns are reconfigured only when the mode actually changes.
                // Descriptions are merged in only for fetched pages, so in server mode they cannot
                // be filtered, sorted or grouped.
                if (this.gridColumn4.OptionsFilter.AllowFilter)
                {
                    ConfigureDescriptionColumns(false);
                }

                // Descriptions for the first PAGE_SIZE rows are merged before binding, so the
                // first visible page shows them at once.
                CacheFirstPage(altVList);
                this.wxGrid1.ServerMode = true;
                this.wxGrid1.BindingSource = this.altVendorBindingSource;

                wxGrid1.DataSource = altVList;
                wxGrid1.HookServerBindingSource();

                wxGridView1.OptionsBehavior.ReadOnly = true;
                barItemAdd.Enabled = false;
            }
            else
            {
                if (!this.gridColumn4.OptionsFilter.AllowFilter)
                {
                    ConfigureDescriptionColumns(true);
                }

                altVendorBindingSource.DataSource = altVList;
                wxGrid1.DataSource = altVendorBindingSource;
                this.wxGrid1.ServerMode = false;
                wxGrid1.UnHookServerBindingSource();

                wxGridView1.OptionsBehavior.ReadOnly = false;
                barItemAdd.Enabled = true;
            }
        }

        /// <summary>
        /// Builds an SQL filter for the bound blanket and lets ObjectListFactory choose between a
        /// server-mode list and an in-memory one. For example, vendor 100 with blanket 7 gives
        /// "VENDORNUMBER=100 AND BLANKETPONO=7". For the placeholder, the filter takes rows whose
        /// BLANKETPONO is null or 0 instead.
        /// </summary>
        private IList<AltVendor> GetCurrentBlanketItems()
        {
            var filter = new SQLFilterBuilder();
            var blanketPo = blanketPOBindingSource.Current as BlanketPO;

            if (blanketPo != null)
            {
                if (ReferenceEquals(blanketPo, _emptyBlanket))
                {
                    var vendor = vENDORBindingSource.Current as VENDOR;
                    filter.AppendFormat("VENDORNUMBER={0} AND (BLANKETPONO IS NULL OR BLANKETPONO=0)", vendor.VendorNumber);
                    if (BOL.Util.ObjectListFactory.ServerModeRecommended(typeof(AltVendor), filter))
                    {
                        return (IList<AltVendor>)BOL.Util.ObjectListFactory.GetLookupList(typeof(AltVendor), filter);
                    }

                    // Recorded only on the in-memory placeholder path; it is what
                    // ShowCurrentBlanketPOData checks before reloading.
                    _lastVendorForEmptyBlanket = vendor;
                    return vendor.GetNoBlanketPOItems();
                }

                filter.AppendFormat("VENDORNUMBER={0} AND BLANKETPONO={1}", blanketPo.VendorNumber, blanketPo.BlanketPONo);
                if (BOL.Util.ObjectListFactory.ServerModeRecommended(typeof(AltVendor), filter))
                {
                    return (IList<AltVendor>)BOL.Util.ObjectListFactory.GetLookupList(typeof(AltVendor), filter);
                }

                return blanketPo.AltVendorListWithDescriptions;
            }

            return null;
        }

        private BlanketPO GetSelectedBlanket()
        {
            return blanketPOBindingSource.Current as BlanketPO;
        }

        private void LoadBlanketComboBox(VENDOR currentVendor)
        {
            // _list is rebuilt from scratch on every call: the placeholder first, then the
            // vendor's blankets ordered by BlanketNumber. With a null vendor it holds only the
            // placeholder, and the lookup source and selection are left unchanged.
            _list = new List<BlanketPO>();
            _list.Add(_emptyBlanket);

            if (currentVendor != null)
            {
                _list.AddRange(currentVendor.BlanketPOList.OrderBy(x => x.BlanketNumber));
                lookupBindingSource.DataSource = _list;
                SelectFirstBlanketPO(currentVendor);
                ShowCurrentBlanketPOData();
            }
        }

        /// <summary>
        /// Rows behind the blanket lookup. Index 0 is the placeholder, and the selection and search
        /// methods rely on that.
        /// </summary>
        List<BlanketPO> _list;

        /// <summary>
        /// The search starts at 1 to skip the placeholder. It takes the first blanket that is not
        /// inactive and either has no expiration date or expires after the current date; if none
        /// qualifies, it takes index 1. For example, [&lt;None&gt;, A inactive, B expired, C open]
        /// selects C, and [&lt;None&gt;, A inactive] selects A. A vendor without blankets gets the
        /// placeholder.
        /// </summary>
        private void SelectFirstBlanketPO(VENDOR currentVendor)
        {
            if (currentVendor.BlanketPOList.Count > 0)
            {
                int selIndex = 1;
                for (int i = 1; i < _list.Count; i++)
                {
                    if (_list[i].BlanketPOInactive != true
                        && (_list[i].ExpirationDate == null
                            || _list[i].ExpirationDate > Csla.WORMapper.Util.DateTimeHelper.CurrentDate))
                    {
                        selIndex = i;
                        break;
                    }
                }

                SelectBlanket(_list[selIndex]);
                return;
            }

            SelectBlanket(_emptyBlanket);
        }

        private void SelectBlanket(BlanketPO po)
        {
            // Moves only the lookup editor, keyed by BlanketPONo. Rebinding the blanket source
            // happens separately, in ShowCurrentBlanketPOData.
            blanketPOGridLookupEdit.EditValue = po.BlanketPONo;
        }

        private void vENDORBindingSource_DataSourceChanged(object sender, EventArgs e)
        {
            var vendor = vENDORBindingSource.Current as VENDOR;
            LoadBlanketComboBox(vendor);
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            // Assigning the vendor starts the chain: the vendor source's DataSourceChanged
            // rebuilds the lookup and selects a blanket.
            vENDORBindingSource.DataSource = src.Current;
            var vendor = src.Current as VENDOR;

            if (vendor != null)
            {
                textEditDescription.Text = vendor.VendorNumber + " - " + vendor.VendorName;
            }

            InitSupplierGrid();

            // An AltVendor placed in AutoLocalContext by the caller asks for its blanket to be
            // selected and its row to be focused.
            var currentAltVendor = AutoLocalContext<AltVendor>.GetCurrent();
            if (currentAltVendor != null)
            {
                // A null blanket number is treated as 0; if no entry in _list has that number,
                // nothing is selected.
                int blanketPONo = currentAltVendor.BlanketPONo ?? 0;
                SelectBlanketPO(blanketPONo);

                wxGrid1.ForceInitialize();

                if (wxGrid1.ServerMode)
                {
                    var blanketPONoFilter = CriteriaOperator.Parse("RecNumber=?", currentAltVendor.RecNumber);
                    // In server mode the row is isolated by filtering on its RecNumber. The filter
                    // is queued through BeginInvoke so it is applied after the current call
                    // returns.
                    BeginInvoke(
                        new Action(
                            () => wxGridView1.ActiveFilterCriteria = blanketPONoFilter));
                }
                else
                {
                    // In memory, the row is focused by moving the currency position, but only when
                    // the object is found in the bound list.
                    int iIndex = altVendorBindingSource.IndexOf(currentAltVendor);
                    if (iIndex >= 0)
                    {
                        altVendorBindingSource.CurrencyManager.Position = iIndex;
                    }
                }
            }
        }

        /// <summary>
        /// Linear search of _list for the first blanket with this number. It selects that blanket
        /// and reloads the items, returning it or null. The reload reads blanketPOBindingSource,
        /// which this method does not change.
        /// </summary>
        private BlanketPO SelectBlanketPO(int BlanketPONo)
        {
            BlanketPO selPO = null;
            foreach (var po in _list)
            {
                if (BlanketPONo == po.BlanketPONo)
                {
                    selPO = po;
                    SelectBlanket(po);
                    ShowCurrentBlanketItems();
                    break;
                }
            }

            return selPO;
        }

        private void ShowCurrentBlanketPOData()
        {
            // Uses the row the lookup currently resolves to; if no row is selected, nothing
            // changes.
            var bpo = blanketPOGridLookupEdit.GetSelectedDataRow() as BlanketPO;
            if (bpo != null)
            {
                ShowCurrentBlanketPOData(bpo);
            }
        }

        private void ShowCurrentBlanketPOData(BlanketPO bpo)
        {
            _currentBlanket = bpo;
            // Computed before the assignment, because the assignment itself raises
            // DataSourceChanged and reloads the items only when the object differs.
            var sourceChanged = !ReferenceEquals(blanketPOBindingSource.DataSource, _currentBlanket);
            blanketPOBindingSource.DataSource = _currentBlanket;

            // The previous blanket is always released here; only a real blanket is hooked again at
            // the end.
            Unhook();

            // The placeholder cannot be edited, so its date, inactive flag, site and custom fields
            // are disabled.
            var enableEdit = !ReferenceEquals(blanketPOBindingSource.DataSource, _emptyBlanket);
            expirationDateDateEdit.Enabled = enableEdit;
            inactiveBlanketPOCheckEdit.Enabled = enableEdit;
            siteDescriptionTextEdit.Enabled = enableEdit;
            blanketPOSiteIDPopupGridEdit.Enabled = enableEdit;

            customFieldsPanel1.DataSource = blanketPOGridLookupEdit.GetSelectedDataRow();
            customFieldsPanel1.Enabled = enableEdit;

            // Reselecting the placeholder raises no DataSourceChanged, yet its no-blanket items
            // belong to a vendor. The items are therefore reloaded here when the vendor differs
            // from the one last loaded.
            if (!sourceChanged && !enableEdit && vENDORBindingSource.Current != _lastVendorForEmptyBlanket)
            {
                ShowCurrentBlanketItems();
            }

            if (enableEdit)
            {
                Hook(_currentBlanket);
            }
        }

        private void expirationDateDateEdit_Properties_ButtonClick(
            object sender,
            ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Delete)
            {
                // Clearing the date sets it to null; once the binding writes it back, the hook
                // treats that as a change and prompts as usual.
                expirationDateDateEdit.EditValue = null;
            }
        }

        private void blanketPOGridLookupEdit_ButtonClick(
            object sender,
            ButtonPressedEventArgs e)
        {
            // Each button on the lookup maps by kind to one blanket action: Clear deletes, Plus
            // adds, Redo copies and Ellipsis renames.
            if (e.Button.Kind == ButtonPredefines.Clear)
            {
                DeleteBlanketPO();
            }
            else if (e.Button.Kind == ButtonPredefines.Plus)
            {
                AddBlanketPO();
            }
            else if (e.Button.Kind == ButtonPredefines.Redo)
            {
                CopyBlanketPO();
            }
            else if (e.Button.Kind == ButtonPredefines.Ellipsis)
            {
                EditBlanketPO();
            }
        }

        private void EditBlanketPO()
        {
            // Renames whatever blanket is bound to the blanket source.
            BlanketPO bpo = GetSelectedBlanket();
            if (bpo != null)
            {
                EditBlanketPO(bpo);
            }
        }

        /// <summary>
        /// Asks for a new blanket number, prefilled with the current one and limited to the
        /// database column size. The number is assigned and true returned only on OK; a null
        /// blanket or a cancelled dialog returns false.
        /// </summary>
        private bool EditBlanketPO(BlanketPO bpo)
        {
            var bResult = false;
            if (bpo != null)
            {
                using (var form = new SingleValueForm
                                      {
                                          Text = "Edit Blanket Number"
                                          ,
                                          DisplayMessage = "Enter value for Blanket PO Number"
                                          ,
                                          ValueLabel = "Blanket PO #"
                                          ,
                                          DisplayValue = bpo.BlanketNumber
                                          ,
                                          StartPosition = FormStartPosition.CenterParent
                                          ,
                                          MaxChars = DatabaseHelper.GetColumnSize(
                                      typeof(BlanketPO), "BlanketNumber")
                                      })
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        bpo.BlanketNumber = form.DisplayValue;
                        bResult = true;
                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// Available only when the items are in memory. An unsaved vendor is saved first, and
        /// nothing happens without a parent page or when that save fails. After the dialog, the
        /// copied-to blanket is shown if it belongs to the current blanket's vendor; otherwise the
        /// current blanket stays shown.
        /// </summary>
        private void CopyBlanketPO()
        {
            if (!wxGrid1.ServerMode)
            {
                VENDOR currentVendor = this.vENDORBindingSource.Current as VENDOR;
                PropertyPageControl parent = ControlFactory.FindParentControl<PropertyPageControl>(this);
                if (parent != null && (!currentVendor.IsDirty || parent.SaveCurrentObjectWithErrorDisplay(false)))
                {
                    using (var form = new CopyBlanketPoForm { StartPosition = FormStartPosition.CenterParent })
                    {
                        form.VendorNumber = currentVendor.VendorNumber;

                        // The placeholder is not a real blanket, so no source number is passed to
                        // the dialog for it.
                        if (!ReferenceEquals(_currentBlanket, _emptyBlanket))
                        {
                            form.BlanketNumber = this._currentBlanket.BlanketNumber;
                        }

                        DialogResult result = form.ShowDialog(this);

                        BlanketPO selectBlanket = null;

                        if (result == DialogResult.OK)
                        {
                            BlanketPO newBlanket = form.GetTargetBlanketPO();
                            if (newBlanket != null && newBlanket.VendorNumber == this._currentBlanket.VendorNumber)
                            {
                                selectBlanket = newBlanket;
                            }
                        }

                        if (selectBlanket == null)
                        {
                            selectBlanket = this._currentBlanket;
                        }

                        // The parent reloads after the dialog whether or not it returned OK.
                        parent.RefreshData();

                        if (selectBlanket != null && !ReferenceEquals(selectBlanket, _emptyBlanket))
                        {
                            this.SelectBlanketPO(selectBlanket.BlanketPONo);

                            // The lookup is set by number, but the object shown is the matching
                            // instance taken from _list rather than the one the dialog returned.
                            if (!Equals(selectBlanket, _currentBlanket))
                            {
                                var bpo = _list.FirstOrDefault(x => x.BlanketPONo == selectBlanket.BlanketPONo);
                                if (bpo != null)
                                {
                                    this.ShowCurrentBlanketPOData(bpo);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Server-mode grids get an audible beep and a message instead of the copy dialog.
                System.Media.SystemSounds.Beep.Play();
                WxMessageBox.Show("Due to the large number of records, copy is not an available function", MessageBoxButtons.OK);
            }
        }

        private void AddBlanketPO()
        {
            var vendor = vENDORBindingSource.Current as VENDOR;
            if (vendor != null)
            {
                // The new blanket is added to the vendor's list first and removed again if the
                // naming dialog is cancelled. On OK it is appended to the end of _list, after the
                // sorted entries, and selected.
                var aobBlanketPO = vendor.BlanketPOList.AddNew();

                if (!EditBlanketPO(aobBlanketPO))
                {
                    vendor.BlanketPOList.Remove(aobBlanketPO);
                }
                else
                {
                    _list.Add(aobBlanketPO);
                    SelectBlanket(aobBlanketPO);
                    ShowCurrentBlanketPOData();
                }
            }
        }

        /// <summary>
        /// The placeholder can never be deleted. The command may not delete the blanket, so _list
        /// and the selection are updated only when IsDeleted confirms the deletion.
        /// </summary>
        private void DeleteBlanketPO()
        {
            var currentBlankerPO = GetSelectedBlanket();
            if (currentBlankerPO != null && !ReferenceEquals(currentBlankerPO, _emptyBlanket))
            {
                Dispatcher.ExecuteCommand("DeleteChildObjectCommand", this, currentBlankerPO);

                if (currentBlankerPO.IsDeleted)
                {
                    _list.Remove(currentBlankerPO);
                    var vendor = vENDORBindingSource.Current as VENDOR;
                    SelectFirstBlanketPO(vendor);
                    ShowCurrentBlanketPOData();
                }
            }
        }

        #region Accessors

        private void wxGridView1_OnSetColumnEdits(object sender, WxGridView.WxGridViewEventArgs e)
        {
            // The ItemNumber column, when present, uses the inventory popup editor set up in
            // PrebindControls.
            var column = e.View.Columns["ItemNumber"];
            if (column != null)
            {
                column.ColumnEdit = repositoryItemPopupItemNumber;
            }
        }

        /// <summary>
        /// Server-mode rows are deleted as database records, while in-memory rows are removed as
        /// children of their parent list.
        /// </summary>
        private void barItemDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var pageAltVendor = altVendorBindingSource.Current as AltVendor;
            if (pageAltVendor != null)
            {
                this.wxGridView1.Focus();

                if (wxGridView1.IsServerMode)
                {
                    Dispatcher.ExecuteCommand("DeleteObjectRecord", this, pageAltVendor);
                }
                else
                {
                    Dispatcher.ExecuteCommand("DeleteChildObjectCommand", this, pageAltVendor);
                }
            }
        }

        private void barItemEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowAltVendorProperties();
        }

        /// <summary>
        /// Opens the inventory page for the row's item number. CloseEditor commits any pending cell
        /// edit first. The AutoLocalContext scope lasts only for the command, so the opened page
        /// can read this AltVendor while it loads, in the same way UpdateBindingSource reads one.
        /// </summary>
        private void ShowAltVendorProperties()
        {
            var pageAltVendor = altVendorBindingSource.Current as AltVendor;
            if (pageAltVendor != null)
            {
                this.wxGridView1.CloseEditor();
                var args = new PropertyPageViewByKeyCommand.CommandArgs(typeof(INVENTRY), pageAltVendor.ItemNumber);
                args.FormCreated += Inventry_FormCreated;

                using (new AutoLocalContext<AltVendor>(pageAltVendor))
                {
                    Dispatcher.ExecuteCommand("PropertyPageByKey", this, args);
                }
            }
        }

        private void Inventry_FormCreated(object sender, UI.ObjectEventArgs<Form> args)
        {
            // Expects the page control to be the form's first child. When it is, the form switches
            // to the page holding ItemSuppliersControl; otherwise nothing happens.
            var pgc = args.EventObject.Controls[0] as PropertyPageControl;
            if (pgc != null)
            {
                var c = pgc.Find(typeof(UI.PropertyPage.InventoryControls.ItemSuppliersControl));
                if (c != null)
                {
                    pgc.SelectPageWithControl(c);
                }
            }
        }

        private void barItemAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.wxGridView1.Focus();
            // Adds a new row through the in-memory source; the Add button is enabled only when the
            // grid is not in server mode.
            wxGridView1.AddNewObject(altVendorBindingSource, true);
        }

        private void blanketPOGridLookupEdit_Validated(object sender, EventArgs e)
        {
            // Committing the lookup by typing reaches the same rebinding as choosing from its
            // popup.
            ShowCurrentBlanketPOData();
        }

        private void blanketPOGridLookupEdit_Closed(object sender, ClosedEventArgs e)
        {
            ShowCurrentBlanketPOData();
        }

        private void wxGridView1_TopRowChanged(object sender, EventArgs e)
        {
            // In server mode, scrolling to a new top row fetches descriptions for the page that
            // has just become visible.
            if (wxGrid1.ServerMode)
            {
                CacheVisibleRowDescriptions();
            }
        }

        #endregion

        private void CacheVisibleRowDescriptions()
        {
            CacheVisibleRowDescriptions(wxGridView1.TopRowIndex);
        }

        /// <summary>
        /// Gathers the item numbers, reads the matching inventory records in one call, and merges
        /// their descriptions into the given rows.
        /// </summary>
        private void CacheVisibleRowDescriptions(IList<AltVendor> list)
        {
            this.wxGridView1.GetViewInfo();
            var itemNumberList = new List<string>();
            foreach (var alt in list)
            {
                itemNumberList.Add(alt.ItemNumber);
            }

            var inventryList = INVENTRY.GetReadOnlyList(itemNumberList);
            AltVendor.DescriptionMerger.DoMerge(list, inventryList);
        }

        /// <summary>
        /// Checks up to PAGE_SIZE visible rows starting at nIndex, bounded by RowCount, and keeps
        /// only rows whose item is not loaded yet. For example, TopRowIndex 120 with 150 rows
        /// checks rows 120 to 149, which is 30 rows.
        /// </summary>
        private void CacheVisibleRowDescriptions(int nIndex)
        {
            var uncachedList = new List<AltVendor>();
            for (int i = 0; i < PAGE_SIZE && (i + nIndex) < wxGridView1.RowCount; i++)
            {
                int rowHandle = wxGridView1.GetVisibleRowHandle(i + nIndex);
                var alt = wxGridView1.GetRow(rowHandle) as AltVendor;
                if (alt != null && !alt.ItemIsLoaded())
                {
                    uncachedList.Add(alt);
                }
            }

            CacheVisibleRowDescriptions(uncachedList);
        }

        /// <summary>
        /// Takes list entries 0 through PAGE_SIZE - 1 as the first page.
        /// </summary>
        private void CacheFirstPage(IList<AltVendor> list)
        {
            var page = new List<AltVendor>(PAGE_SIZE);
            for (int i = 0; i < PAGE_SIZE; i++)
            {
                page.Add(list[i]);
            }

            CacheVisibleRowDescriptions(page);
        }

        private void ConfigureDescriptionColumns(bool bCanFilter)
        {
            ConfigureDescriptionColumn(this.gridColumn4, bCanFilter);
            ConfigureDescriptionColumn(this.gridColumn5, bCanFilter);
        }

        /// <summary>
        /// Disabling also clears any sort and grouping, so no active sort or group stays on a
        /// column that no longer allows them.
        /// </summary>
        private void ConfigureDescriptionColumn(GridColumn column, bool bCanFilter)
        {
            if (!bCanFilter)
            {
                column.OptionsFilter.AllowAutoFilter = false;
                column.OptionsFilter.AllowFilter = false;
                column.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                column.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
                column.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                column.UnGroup();
            }
            else
            {
                column.OptionsFilter.AllowAutoFilter = true;
                column.OptionsFilter.AllowFilter = true;
                column.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                column.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            }
        }

        /// <summary>
        /// Placeholder type behind _emptyBlanket. It shows "&lt;None&gt;" both as its number and as
        /// its text, matching the lookup's NullText.
        /// </summary>
        private class NullBlanketPO : BlanketPO
        {
            public NullBlanketPO()
                : base(false)
            {
                BlanketNumber = "<None>";
            }

            public override string ToString()
            {
                return "<None>";
            }
        }
    }
}
