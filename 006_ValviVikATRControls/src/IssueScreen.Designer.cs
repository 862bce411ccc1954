using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValviVik.ATR.Data;

namespace ValviVik.ATR.Controls
{
    partial class IssueScreen
    {
        private void favoritesButton_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GetGridData(false);
            UIController.Global.MainForm.Refresh();

            if (CurrentViewSequence != null)
            {
                CurrentViewSequence.Favorites = favoritesButton.Down;
            }
        }

        private void redoButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Cursor = System.Windows.Forms.Cursors.WaitCursor;
            Enabled = false;
            ValviVik.ATR.BOL.ATRLiteManager.Global.Redo();
            Enabled = true;
            Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void gridView2_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            var item = e.Row as ValviVik.ATR.Data.Inventry;
            if (item == null) return;
            if (e.Column == gridColumn12)
            {
                e.Value = !_itemTotals.ContainsKey(item.ItemNumber) ? 0 : _itemTotals[item.ItemNumber];
            }
            if (e.Column == itemBinCommentColumn && itemBinCommentColumn.Visible)
            {
                e.Value = _itemBinComments != null && _itemBinComments.ContainsKey(item.ItemNumber) ? _itemBinComments[item.ItemNumber] : string.Empty;
            }
        }

        private static Dictionary<string, string> GetBinsForComments()
        {
            var dict = new Dictionary<string, string>();
            var comparer = new StationComparer();
            foreach (var item in ValviVik.ATR.Data.STATION.GetReadOnlyList("ITEM IS NOT NULL AND (BINTYPE = 0 OR BINTYPE = 2)").Select(s => s).Distinct(comparer))
            {
                dict.Add(item.Item, item.Comments);
            }

            return dict;
        }

        private void woItemsButton_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GetGridData(false);
        }

        private void groupByGroupButton_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ToggleGroupView();
        }

        private void ToggleGroupView()
        {
            var view = CurrentView as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view != null)
            {
                var field = CurrentView == this.gridView1 ? this.gridColumn14 : this.gridColumn13;
                if (groupByGroupButton.Down)
                {
                    ClearSearch();
                    field.Group();
                }
                else
                {
                    field.UnGroup();
                }
            }
            else
            {
                var tileView = CurrentView as DevExpress.XtraGrid.Views.Tile.TileView;
                if (tileView != null)
                {
                    // Copy sort order
                    // Get GridView containing sort order that needs to be copied
                    var gridView = ValviVik.ATR.BOL.Properties.Settings.Default.ListByItem ? this.gridView2 : this.gridView1;
                    DevExpress.XtraGrid.Columns.GridColumnSortInfo lastSortInfo = null;
                    if (gridView.SortInfo.Count > 0)
                    {
                        // Get last applied sort order
                        lastSortInfo = gridView.SortInfo[gridView.SortInfo.Count - 1];
                        // Convert GridView field name into TileView field name
                        string sortField = ConvertGridFieldIntoTileField(lastSortInfo.Column.FieldName);
                        // Find column in TileView based on converted field name
                        DevExpress.XtraGrid.Columns.GridColumn gridViewColumn = CurrentView.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Where(o => o.FieldName.Equals(sortField, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                        if (lastSortInfo != null && gridViewColumn != null)
                        {
                            // Build new GridColumnSortInfo based of TileView column found previously and previously applied sort direction
                            var sortInfo = new DevExpress.XtraGrid.Columns.GridColumnSortInfo(gridViewColumn, lastSortInfo.SortOrder);
                            if (!CurrentView.SortInfo.Contains(sortInfo))
                            {
                                CurrentView.SortInfo.ClearSorting();
                                CurrentView.SortInfo.Add(sortInfo);
                            }
                        }
                    }

                    ToggleItemDetails(false);

                    if (groupByGroupButton.Down)
                    {
                        if (ValviVik.ATR.BOL.Properties.Settings.Default.ListByItem)
                        {
                            itemTile.ColumnSet.GroupColumn = this.itemGroup;
                            this.itemGroup.Group();
                        }
                        else
                        {
                            binTile.ColumnSet.GroupColumn = this.binItemGroup;
                            this.binItemGroup.Group();
                        }
                    }
                    else
                    {
                        if (ValviVik.ATR.BOL.Properties.Settings.Default.ListByItem)
                        {
                            itemTile.ColumnSet.GroupColumn = null;
                            this.itemGroup.UnGroup();
                        }
                        else
                        {
                            binTile.ColumnSet.GroupColumn = null;
                            this.binItemGroup.UnGroup();
                        }
                    }

                    if (ValviVik.ATR.BOL.Properties.Settings.Default.ListByItem)
                    {
                        itemTile.OptionsTiles.ShowGroupText = groupByGroupButton.Down;
                    }
                    else
                    {
                        binTile.OptionsTiles.ShowGroupText = groupByGroupButton.Down;
                    }
                }
            }
        }

        private void layoutView2_Click(object sender, EventArgs e)
        {
            ClickStation();
        }
        private void layoutView1_Click(object sender, EventArgs e)
        {
            ClickItem();
        }
        private void dataGetterBackgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {

        }

        private void dataGetterBackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            _stationBindingSource.CurrentChanged -= _stationBindingSource_CurrentChanged;
            _itemBindingSource.CurrentChanged -= _itemBindingSource_CurrentChanged;

            var instance = this;
            _ghostInv = null;
            _ghostStation = null;
            _allLocalSerials = null;
            try
            {
                if (instance != null)
                {
                    _topRow = CurrentView != null && CurrentView as DevExpress.XtraGrid.Views.Grid.GridView != null ? ((DevExpress.XtraGrid.Views.Grid.GridView)CurrentView).TopRowIndex : 0;

                    if (!ValviVik.ATR.BOL.Properties.Settings.Default.ListByItem)
                    {
                        if (_allItems == null || _allItems.Count == 0)
                        {
                            _allItems = new Dictionary<string, Inventry>();
                            foreach (var i in Inventry.GetAll())
                            {
                                _allItems[i.ItemNumber] = i;
                            }
                        }

                        var returnVal = new List<STATION>(
                            ValviVik.ATR.BOL.ATRLiteManager.Global.GetIssueScreenBins().Where(s => !ValviVik.ATR.BOL.Properties.Settings.Default.HideRestrictedItems || !Ghost(s)));
                        var filteredResult = returnVal;
                        if (favoritesButton.Down && GetFavsFilterList())
                        {
                            // Filtered stations by Favourites
                            filteredResult = new List<STATION>(filteredResult.Where(o => _favsFilterList.Contains(o.Item)));
                            this._isGrouped = filteredResult.All(s => s.BinType == 2 || s.BinType == 3);
                        }
                        else
                        {
                            // Filtered stations by WO
                            filteredResult = returnVal;
                            if (ValviVik.ATR.BOL.Properties.Settings.Default.AllowWorkOrders && ValviVik.ATR.BOL.Properties.Settings.Default.LimitItemsForWorkOrder
                                && woItemsButton.Down && ValviVik.ATR.BOL.ATRLiteManager.Global.CurrentWO != null)
                            {
                                filteredResult = new List<STATION>(filteredResult.Where(s => ValviVik.ATR.BOL.ATRLiteManager.Global.CurrentWO.WOTaskItemList.Any(ti => string.Equals(ti.ItemNumber, s.Item))));
                            }
                        }

                        e.Result = filteredResult;
                    }
                    else
                    {
                        _allItems = new Dictionary<string, Inventry>();
                        foreach (var i in ValviVik.ATR.BOL.ATRLiteManager.Global.GetIssueScreenItems())
                        {
                            _allItems[i.ItemNumber] = i;
                        }
                        if (_itemBinComments == null)
                        {
                            _itemBinComments = GetBinsForComments();
                        }

                        _itemTotals = ValviVik.ATR.BOL.ATRLiteManager.Global.GetItemTotals();

                        var returnValue = favoritesButton.Down && GetFavsFilterList()
                            ? _allItems.Where(o => _favsFilterList.Contains(o.Key)).Select(o => o.Value)
                            : _allItems.Values;

                        var filteredResult =
                            new List<Inventry>(returnValue.Where(item => !ValviVik.ATR.BOL.Properties.Settings.Default.HideRestrictedItems || !Ghost(item)));
                        if (ValviVik.ATR.BOL.Properties.Settings.Default.AllowWorkOrders && ValviVik.ATR.BOL.Properties.Settings.Default.LimitItemsForWorkOrder
                            && woItemsButton.Down && ValviVik.ATR.BOL.ATRLiteManager.Global.CurrentWO != null)
                        {
                            filteredResult = new List<Inventry>(filteredResult.Where(o => ValviVik.ATR.BOL.ATRLiteManager.Global.CurrentWO.WOTaskItemList.Any(ti => string.Equals(ti.ItemNumber, o.ItemNumber))));
                        }

                        e.Result = filteredResult;
                    }
                }
            }
            catch (Exception ex)
            {
                BeginInvoke((MethodInvoker)(() => ValviVik.ATR.BOL.ATRLiteManager.Global.OnWarningMessage(ex.Message, MessageBoxButtons.OK)));
            }
        }

        private void toolbagButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            UIController.Global.SwitchScreens(typeof(ToolbagScreen));
        }

        private void addToCartButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (ValviVik.ATR.BOL.ATRLiteManager.Global.CurrentCart == null)
            {
                ValviVik.ATR.BOL.ATRLiteManager.Global.CurrentCart = new BOL.ShoppingCart();
            }

            var cart = ValviVik.ATR.BOL.ATRLiteManager.Global.CurrentCart;
            if (itemGridLayoutItem.Visible)
            {
                var inv = _itemBindingSource.Current as Inventry;
                if (inv == null)
                {
                    return;
                }
                cart.CartType = BOL.ShoppingCart.ShoppingCartType.ByItem;
                var qty = inv.DefaultQty.GetValueOrDefault(1);
                var maxQty = GetQuantityFromAllBins(inv.ItemNumber).Sum(x => x.BinQuantity.GetValueOrDefault(0));
                if (maxQty > inv.DefaultQty.GetValueOrDefault(1))
                {
                    int newQty;
                    if (UiUtilities.AskIssueQuantity(inv.DefaultQty.GetValueOrDefault(1), out newQty, string.Format(CommonResources.ATRMessage.Enter_Total_Quantity_0Max_1, Environment.NewLine, maxQty), maxQty))
                    {
                        qty = newQty;
                        cart.Add(inv.ItemNumber, newQty);
                    }
                    else
                    {
                        cart.Add(inv.ItemNumber, qty);
                    }
                }
                else
                {
                    cart.Add(inv.ItemNumber, qty);
                }
            }
            else
            {
                var station = _stationBindingSource.Current as STATION;
                if (station == null || string.IsNullOrEmpty(station.Item))
                {
                    ValviVik.ATR.BOL.ATRLiteManager.Global.OnWarningMessage(CommonResources.ATRMessage.Unable_to_issue_from_bin_No_item_specified, MessageBoxButtons.OK);
                }
                else if (station.StopIssue.GetValueOrDefault())
                {
                    ValviVik.ATR.BOL.ATRLiteManager.Global.OnWarningMessage(string.Format(CommonResources.ATRMessage.Issue_operations_have_been_disabled_for_bin, station.CribBin), MessageBoxButtons.OK);
                }
                else if (!station.IsKitBin && station.BinQuantity.GetValueOrDefault() == 0)
                {
                    ValviVik.ATR.BOL.ATRLiteManager.Global.OnWarningMessage(CommonResources.ATRMessage.Unable_to_issue_item_no_quantity_available_in_selected_bin, MessageBoxButtons.OK);
                }
                else
                {
                    cart.CartType = BOL.ShoppingCart.ShoppingCartType.ByBin;
                    var totalQty = GetQuantityFromAllBins(station.Item);
                    var maxQty = totalQty.Sum(x => x.BinQuantity.GetValueOrDefault(0));

                    if (maxQty > station.EffectiveDefaultQty)
                    {
                        int newQty;
                        if (UiUtilities.AskIssueQuantity(station.EffectiveDefaultQty, out newQty, string.Format(CommonResources.ATRMessage.Enter_Total_Quantity_0Max_1, Environment.NewLine, maxQty), maxQty))
                        {
                            if (station.EffectiveDefaultQty == newQty)
                            {
                                cart.Add(station.CribBin, newQty);
                            }
                            else
                            {
                                cart.Add(totalQty, newQty);
                            }
                        }
                        else
                        {
                            cart.Add(station.CribBin, station.EffectiveDefaultQty);
                        }
                    }
                    else
                    {
                        cart.Add(station.CribBin, station.EffectiveDefaultQty);
                    }
                }
            }
            this.addToCartButton.LargeGlyph = UiUtilities.DrawShoppingCartImageText();
        }

        private IEnumerable<STATION> GetQuantityFromAllBins(string itemNumber)
        {
            return ValviVik.ATR.Data.STATION.GetReadOnlyList("ITEM={0}", string.Empty, itemNumber)
                .Where(x => !x.StopIssue.GetValueOrDefault(false) && !x.IsKitBin && x.BinQuantity.GetValueOrDefault(0) > 0);
        }

        private void checkoutButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            UIController.Global.TransitionState(MyState, UIController.Transitions.ShowShoppingCart);
        }

        private void layoutView1_CustomDrawCardBackground(object sender, DevExpress.XtraGrid.Views.Layout.Events.LayoutViewCustomDrawCardBackgroundEventArgs e)
        {

        }

        private void cardView2_CustomDrawCardCaption(object sender, DevExpress.XtraGrid.Views.Card.CardCaptionCustomDrawEventArgs e)
        {

        }

        private void cardView2_CustomDrawCardField(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {

        }

        private void tileView1_GetThumbnailImage(object sender, DevExpress.Utils.ThumbnailImageEventArgs e)
        {
        }

        private void CustomizeTileItems(DevExpress.XtraEditors.TileItemElementCollection elements)
        {
            var colors = GetBackColors();
            foreach (DevExpress.XtraEditors.TileItemElement element in elements)
            {
                if (string.IsNullOrEmpty(element.Text))
                {
                    element.Height = 0;
                    continue;
                }
                element.Appearance.Normal.BackColor = colors.Item1;
                element.Appearance.Normal.BackColor2 = colors.Item2;
                element.Appearance.Normal.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            }
        }

        private void tileView1_ItemClick(object sender, DevExpress.XtraGrid.Views.Tile.TileViewItemClickEventArgs e)
        {
            ClickStation();
        }

        private void tileView2_ItemClick(object sender, DevExpress.XtraGrid.Views.Tile.TileViewItemClickEventArgs e)
        {
            ClickItem();
        }

        private void substituteItemsButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string itemNumber;
            if (itemGridLayoutItem.Visible)
            {
                var inv = _itemBindingSource.Current as Inventry;
                itemNumber = inv != null ? inv.ItemNumber : string.Empty;
            }
            else
            {
                var station = _stationBindingSource.Current as STATION;
                itemNumber = station != null ? station.Item : string.Empty;
            }
            if (!string.IsNullOrEmpty(itemNumber))
            {
                UIController.Global.SwitchScreens(typeof(ValviVik.ATR.Controls.Screens.SubstituteItemsScreen), itemNumber);
            }
        }

        private string GetFieldValue(object obj, string fieldName)
        {
            var item = obj as ValviVik.ATR.Data.Inventry;
            var station = obj as ValviVik.ATR.Data.STATION;
            if (item == null && station == null)
            {
                return string.Empty;
            }
            var isItem = item != null;
            var itemNumber = isItem ? item.ItemNumber : station.Item;
            var fieldValue = string.Empty;
            if (fieldName.Equals("Description1", StringComparison.OrdinalIgnoreCase))
            {
                fieldValue = isItem ? item.Description1 : station.Description1;
            }
            else if (fieldName.Equals("Description2", StringComparison.OrdinalIgnoreCase))
            {
                fieldValue = isItem ? item.Description2 : station.Description2;
            }
            else if (fieldName.Equals("AltDescField", StringComparison.OrdinalIgnoreCase))
            {
                var desc = itemNumber != null ? ValviVik.ATR.BOL.AltDescriptionHelper.GetPreferredDescription(_allItems, itemNumber) : null;
                fieldValue = !string.IsNullOrEmpty(desc) ? desc : isItem ? item.Description1 : station.Description1;
            }
            else if (fieldName.Equals("Comments", StringComparison.OrdinalIgnoreCase))
            {
                fieldValue = isItem ? item.Comments : station.Comments;
            }
            else if (fieldName.Equals("BinComments", StringComparison.OrdinalIgnoreCase))
            {
                fieldValue = _itemBinComments != null && _itemBinComments.ContainsKey(itemNumber) ? _itemBinComments[itemNumber] : station != null ? station.Comments : string.Empty;
            }
            else if (fieldName.Equals("AltBinDesc", StringComparison.OrdinalIgnoreCase))
            {
                fieldValue = isItem ? string.Empty : station.AltBinDescription;
            }
            else if (fieldName.Equals("ItemGroup", StringComparison.OrdinalIgnoreCase))
            {
                fieldValue = itemNumber != null && _allItems.ContainsKey(itemNumber) ? _allItems[itemNumber].ItemClassDescription : null;
            }
            else if (fieldName.Equals("Qty", StringComparison.OrdinalIgnoreCase))
            {
                fieldValue = string.Format("{0}: {1}", CommonResources.Keywords.Qty, isItem ? item.QuantityString : station.PackageQuantityString);
            }
            else if (fieldName.Equals("Item", StringComparison.OrdinalIgnoreCase))
            {
                fieldValue = itemNumber;
            }
            else if (station != null && fieldName.Equals("Item/Bin", StringComparison.OrdinalIgnoreCase))
            {
                fieldValue = string.Format("{0} {1}: {2}", itemNumber, CommonResources.Keywords.Bin, string.IsNullOrEmpty(station.PrimaryCribBin) ? station.CribBin : station.PrimaryCribBin);
            }
            else if (station != null && fieldName.Equals("Bin/Item", StringComparison.OrdinalIgnoreCase))
            {
                fieldValue = (string.IsNullOrEmpty(station.PrimaryCribBin) ? station.CribBin : station.PrimaryCribBin) + string.Format(" {0}: {1}", CommonResources.Keywords.Item, itemNumber);
            }
            else if (station != null && fieldName.Equals("Bin", StringComparison.OrdinalIgnoreCase))
            {
                fieldValue = string.IsNullOrEmpty(station.PrimaryCribBin) ? station.CribBin : station.PrimaryCribBin;
            }
            else if (fieldName.Equals("Manufacturer", StringComparison.OrdinalIgnoreCase))
            {
                fieldValue = isItem ? item.Manufacturer : station.Manufacturer;
            }
            else if (fieldName.Equals("MfrNumber", StringComparison.OrdinalIgnoreCase))
            {
                fieldValue = isItem ? item.MfrNumber : station.MfrNumber;
            }

            return fieldValue;
        }

        private void binTile_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            Inventry item = e.Row as ValviVik.ATR.Data.Inventry;
            STATION station = e.Row as ValviVik.ATR.Data.STATION;
            var isItem = item != null;
            if (station == null && item == null)
            {
                return;
            }
            if (e.Column == this.cardImage || e.Column == this.itemImage)
            {
                if (isItem)
                {
                    e.Value = GetImage(item);
                }
                else
                {
                    e.Value = GetImage(station);
                }
            }
            else if (e.Column == this.line1field1 || e.Column == this.itemLine1Field1)
            {
                e.Value = this.GetFieldValue(e.Row, ValviVik.ATR.BOL.Properties.Settings.Default.CardLine1Field1);
            }
            else if (e.Column == this.line1field2 || e.Column == this.itemLine1Field2)
            {
                e.Value = this.GetFieldValue(e.Row, ValviVik.ATR.BOL.Properties.Settings.Default.CardLine1Field2);
            }
            else if (e.Column == this.line2 || e.Column == this.itemLine2)
            {
                e.Value = this.GetFieldValue(e.Row, ValviVik.ATR.BOL.Properties.Settings.Default.CardLine2);
            }
            else if (e.Column == this.line3 || e.Column == this.itemLine3)
            {
                e.Value = this.GetFieldValue(e.Row, ValviVik.ATR.BOL.Properties.Settings.Default.CardLine3);
            }
            else if (e.Column == this.line4 || e.Column == this.itemLine4)
            {
                e.Value = this.GetFieldValue(e.Row, ValviVik.ATR.BOL.Properties.Settings.Default.CardLine4);
            }
            else if (e.Column == this.binItemGroup || e.Column == this.itemGroup)
            {
                e.Value = this.GetFieldValue(e.Row, "ItemGroup");
            }
        }

        private void binTile_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            var tileView = (DevExpress.XtraGrid.Views.Tile.TileView)sender;
            var hi = tileView.CalcHitInfo(e.Location);
            if (hi.ItemInfo == null) return;
            CurrentView.FocusedRowHandle = hi.Item.RowHandle;
            ClickTile();

            var pt = e.Location;
            if (pt.Y < hi.ItemInfo.ContentBounds.Y + 25)
            {
                if (pt.X > hi.ItemInfo.ContentBounds.X + hi.ItemInfo.ContentBounds.Size.Width - 25)
                {
                    ((DevExpress.Utils.DXMouseEventArgs)e).Handled = true;
                    ToggleItemDetails(true);
                }
            }
        }

        private void ClickTile()
        {
            if (ValviVik.ATR.BOL.Properties.Settings.Default.ListByItem)
            {
                ClickItem(CurrentView.GetRow(CurrentView.FocusedRowHandle) as ValviVik.ATR.Data.Inventry);
            }
            else
            {
                ClickStation(CurrentView.GetRow(CurrentView.FocusedRowHandle) as ValviVik.ATR.Data.STATION);
            }
        }
    }
}
