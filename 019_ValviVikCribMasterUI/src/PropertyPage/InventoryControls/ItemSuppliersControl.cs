using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    /// <summary>
    /// The suppliers tab of an item, added to the property page by PropertyPageHelper: the item's
    /// suppliers (its AltVendors list), added and edited in place and saved with the item.
    /// </summary>
    public class ItemSuppliersControl : GridWithToolbar
    {
        private ExamineItemControl.SupplierChangeProxy _supplierChange;
        private readonly GridColumn _orderSupplierColumn = new GridColumn { FieldName = "OrderSupplier", Caption = "Order's Supplier", UnboundType = UnboundColumnType.Boolean, Visible = true, VisibleIndex = 0 };

        public ItemSuppliersControl()
            : base("AltVendors")
        {
            OnAddCommand += PropertyPageHelper.GridWithToolBar_InPlaceAdd;
        }

        /// <summary>
        /// The order whose item is examined (ExamineItem from an order's screen): the order's
        /// supplier reads True in the Order's Supplier column, and Set Supplier puts the focused
        /// one on the order when the order's screen allows it.
        /// </summary>
        public ExamineItemControl.SupplierChangeProxy SupplierChange
        {
            set
            {
                if (_supplierChange == null)
                {
                    _orderSupplierColumn.OptionsColumn.AllowEdit = false;
                    GridControl.MainGridView.CustomUnboundColumnData += (s, e) =>
                    {
                        if (e.Column == _orderSupplierColumn && e.IsGetData && e.Row is AltVendor)
                            e.Value = ((AltVendor)e.Row).RecNumber == _supplierChange.GetSupplier(_supplierChange.Id);
                    };
                    // the view makes its columns when the list is loaded
                    LazyChildrenGridControl.OnListLoaded += (s, e) => ShowOrderSupplierColumn();
                    AddToolBarLargeButtonItem("Set Supplier", null, true).ItemClick += (s, e) => SetOrderSupplier();
                }
                _supplierChange = value;
                if (GridControl.MainGridView.Columns.Count > 0)
                    ShowOrderSupplierColumn();
            }
        }

        private void ShowOrderSupplierColumn()
        {
            // added to the columns the view makes for the list (it makes them only while it has none)
            if (GridControl.MainGridView.Columns.ColumnByFieldName(_orderSupplierColumn.FieldName) == null)
                GridControl.MainGridView.Columns.Add(_orderSupplierColumn);
            GridControl.MainGridView.RefreshData();
        }

        private void SetOrderSupplier()
        {
            var focused = GridControl.MainGridView.GetFocusedRow() as AltVendor;
            VAltVendorWithBlanketPO supplier = (focused == null) ? null : VAltVendorWithBlanketPO.Get(focused.RecNumber);
            if (supplier != null && _supplierChange.CanSetSupplier(_supplierChange.Id, supplier))
            {
                _supplierChange.SetSupplier(_supplierChange.Id, supplier);
                GridControl.MainGridView.RefreshData();
            }
        }
    }
}
