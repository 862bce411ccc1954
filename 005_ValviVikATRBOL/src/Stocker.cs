/*
 * Finds, for the requested cribs that belong to stockable machines, bins that are empty or below
 * capacity, and groups them by inventory item. StockerLineItem wraps each group for display.
 * Stocking spreads a quantity over an item's bins in StockBins and asks the operator to confirm
 * any shortfall. It then sends the plan to each crib's stockable machine, saves adjustment
 * transactions for the amounts the machine reports, and raises local bin quantities. _groups is a
 * lazy iterator, so each enumeration re-runs the bin query and reflects current data.
 */
namespace ValviVik.ATR.BOL
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Csla.WORMapper;

	using ValviVik.ATR.Data;
	using static ValviVik.ATR.Hardware.MachineManager;
	using ValviVik.ATR.Hardware.MachineSpecificBL;
	using ValviVik.ATR.MachineManagement;
	using ValviVik.CribMaster.BOL.ATR;
	using Util = ValviVik.ATR.Data.Util.Utilities;
	using CMData = ValviVik.CribMaster.Data;

	using CommonResources;

	public class Stocker
	{
		/// <summary>
		/// A line is made for every item, even one with no bins. Such items, and serialized items,
		/// are flagged as ghosts with a reason.
		/// </summary>
		public class StockerLineItem
		{
			public StockerLineItem(IGrouping<Inventry, STATION> group)
			{
				ItemObject = group.Key;
				ItemNumber = ItemObject.ItemNumber;
				Description1 = ItemObject.Description1;
				Description2 = ItemObject.Description2;
				MfrNumber = ItemObject.MfrNumber;
				Bins = group.ToList();

				// 2012-03-13, must handle unitary items here
				_ghost = ItemObject.Serialized.GetValueOrDefault(0) == 1 || Bins.Count == 0;
				// Serialized items take the serialized reason even when they also have no bins.
				_ghostReason = !_ghost ? string.Empty : ItemObject.Serialized.GetValueOrDefault(0) == 1 ? "Unable to Stock serialized items" : "No available bins";
			}

			public string ItemNumber { get; private set; }
			public string Description1 { get; private set; }
			public string Description2 { get; private set; }
			public string MfrNumber { get; private set; }
			public Inventry ItemObject { get; private set; }
			public List<STATION> Bins { get; private set; }

			private bool _ghost = false;
			public bool Ghost { get { return _ghost; } private set { _ghost = value; } }

			private string _ghostReason = string.Empty;
			public string GhostReason { get { return _ghostReason; } private set { _ghostReason = value; } }

			public string ToolTipText()
			{
				if (!Ghost)
				{
					return string.Format("{0} bins available for restocking", Bins.Count);
				}

				return GhostReason;
			}
		}

		/// <summary>
		/// Lets one bin or a filtered bin list stand in for a LINQ group, so StockBins accepts
		/// both. The list constructor runs its source through ToList immediately.
		/// </summary>
		public class SingleBinStock : IGrouping<Inventry, STATION>
		{
			private Inventry _item;
			private List<STATION> _bins;

			public SingleBinStock(Inventry item, STATION bin)
			{
				_item = item;
				_bins = new List<STATION>(new[] { bin });
			}

			public SingleBinStock(Inventry item, IEnumerable<STATION> bins)
			{
				_item = item;
				_bins = bins.ToList();
			}

			public Inventry Key
			{
				get { return _item; }
			}

			public IEnumerator<STATION> GetEnumerator()
			{
				return _bins.GetEnumerator();
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return _bins.GetEnumerator();
			}
		}

		private IEnumerable<IGrouping<Inventry, STATION>> _groups;
		/// <summary>
		/// Keyed by item number without regard to case. Add throws if two items differ only by
		/// case.
		/// </summary>
		private Dictionary<string, StockerLineItem> _stockerLines = new Dictionary<string, StockerLineItem>(StringComparer.InvariantCultureIgnoreCase);

		public Stocker(List<int> cribs)
		{
			_groups = this.GetStockableBins(cribs);
			foreach (IGrouping<Inventry, STATION> g in _groups)
				_stockerLines.Add(g.Key.ItemNumber, new StockerLineItem(g));
		}

		public bool RequireLotNumber(STATION s)
		{
			// Throws if the bin's item has no line.
			StockerLineItem line = _stockerLines[s.Item];
			return RequireLotNumber(line);
		}

		public bool RequireLotNumber(StockerLineItem lineItem)
		{
			return lineItem.ItemObject.TrackLotNumber.GetValueOrDefault(false);
		}

		public List<STATION> GetBins(string itemNumber)
		{
			if (!_stockerLines.ContainsKey(itemNumber))
				return new List<STATION>();
            return _stockerLines[itemNumber].Bins;
		}

		private IEnumerable<IGrouping<Inventry, STATION>> GetStockableBins(List<int> cribs)
		{
			return GetStockableBins(Inventry.GetAll(), cribs);
		}

		private IEnumerable<IGrouping<Inventry, STATION>> GetStockableBins(IEnumerable<Inventry> items, List<int> cribs)
		{
			// Admits non-serialized items in bins that are either empty or below a set capacity; a
			// bin with no capacity qualifies only when empty.
			SQLFilterBuilder sql = new SQLFilterBuilder("EXISTS(SELECT * FROM INVENTRY WHERE ITEMNUMBER = ITEM AND (SERIALIZED IS NULL OR SERIALIZED = 0)) AND (STATION.BINQUANTITY = 0 OR (STATION.BINCAPACITY is not NULL AND STATION.BINQUANTITY < STATION.BINCAPACITY)) AND CRIB IN (");
			// Keeps only cribs that were requested and belong to an IStockable machine.
			IEnumerable<int> perCribSetting = ValviVik.ATR.Hardware.MachineManager.GlobalManager.Machines.Where(m => m is IStockable).Where(m => cribs.Contains(m.Crib)).Select(m => m.Crib);
			if (perCribSetting.Count() == 0)
				sql.Append("0");
			else
			{
				foreach (int crib in perCribSetting)
					sql.AppendFormat("{0},", crib);
				// Drops the trailing comma, so "3,7," becomes "3,7".
				sql.Remove(sql.Length - 1, 1);
			}

			sql.Append(")");

			// Runs one query, and bins are then matched to items in memory.
			WORMapperReadOnlyListBase<STATION> bins = STATION.GetReadOnlyList(sql.ToString(), "ITEM", sql.Parameters);

			foreach (Inventry i in items)
			{
				yield return new SingleBinStock(i, bins.Where(b => string.Equals(i.ItemNumber, b.Item, StringComparison.InvariantCultureIgnoreCase)));
			}
		}

		public void Stock(string itemNumber, int quantity, int? lotNo)
		{
			// An item number not found is ignored without notice.
			IGrouping<Inventry, STATION> group = _groups.Where(g => string.Equals(g.Key.ItemNumber, itemNumber, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
			if (group != null)
				this.StockBins(group, quantity, lotNo);
		}

		private void StockBins(IGrouping<Inventry, STATION> availableBins, int quantity, int? lotNo)
		{
			string itemNumber = availableBins.Key.ItemNumber;
			int remainingQuantity = quantity;
			Dictionary<string, int> itemsToStock = new Dictionary<string, int>();
			foreach (STATION bin in availableBins)
			{
				if (remainingQuantity <= 0)
					break;

				// For lot-tracked items, every bin is skipped when no lot is given. A non-empty
				// bin holding a different lot is skipped only when CribBinLotNoProcess is on.
				if (availableBins.Key.TrackLotNumber.GetValueOrDefault(false))
				{
					if (!lotNo.HasValue)
						continue;

					if (bin.BinQuantity.GetValueOrDefault(0) > 0)
					{
						if (bin.StationLotNo.HasValue)
						{
							if (bin.StationLotNo != lotNo)
							{
								if (Properties.Settings.Default.CribBinLotNoProcess)
									continue;
							}
						}
					}
				}

				// The space in a bin is its capacity minus its current quantity, limited to the
				// amount left. For example, capacity 50, 30 held and 40 left gives min(20, 40) =
				// 20. A null capacity makes the bin take the whole remainder.
				int qtyAvailable = Math.Min((bin.BinCapacity ?? remainingQuantity) - (bin.BinQuantity ?? 0), remainingQuantity);
				// A full bin ends the whole distribution rather than moving on to the next bin.
				if (qtyAvailable <= 0)
					break;
				itemsToStock.Add(bin.CribBin, qtyAvailable);
				remainingQuantity -= qtyAvailable;
			}

			// Choosing Cancel aborts before any machine is touched, while OK stocks the partial
			// plan.
			if (remainingQuantity > 0)
			{ // inform the user that they can not stock this many because there are not enough open slots
				string msg = string.Format(ATRMessage.The_process_can_not_store_all_of_this_item_because_there_are_too_few_storage_positions, itemNumber, _groups.Where(g => string.Equals(g.Key.ItemNumber, itemNumber, StringComparison.InvariantCultureIgnoreCase)).Select(g => g.Key.Description1).FirstOrDefault(), remainingQuantity);
				if (ATRLiteManager.Global.OnWarningMessage(msg, System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
					return;
			}

			// Each crib's first IStockable machine receives the whole plan dictionary.
			foreach (IGrouping<int, STATION> cribBins in availableBins.GroupBy(s => s.Crib).Select(x => x))
			{
				int crib = cribBins.Key;
				IStockable stockableMachine = ValviVik.ATR.Hardware.MachineManager.GlobalManager.Machines.Where(m => m.Crib == crib).Where(m => m is IStockable).Select(m => m as IStockable).FirstOrDefault();
				if (stockableMachine != null)
				{

					Dictionary<string, int> successfulBins = stockableMachine.Stock(itemsToStock);

					ATRTransactionSet cmTransactions = ATRTransactionSet.Create();
					cmTransactions.DeviceID = DataUploader.GetDeviceId();
					foreach (KeyValuePair<string, int> pair in successfulBins)
					{
						// Zero results and bins outside this item's group create no transaction.
						if (pair.Value == 0)
							continue;
						if (availableBins.Where(b => string.Equals(b.CribBin, pair.Key, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault() == null)
							continue;
						ATRTransaction cmTransaction = ATRTransaction.Create();
						cmTransaction.Crib = crib;
						cmTransaction.CribBin = pair.Key;
						cmTransaction.EmployeeID = ATRLiteManager.Global.CurrentEmployeeOrDefault;
						cmTransaction.LotNo = lotNo;
						cmTransaction.Quantity = pair.Value;
						cmTransaction.TransDate = LocalDateTimeHelper.CurrentTime;
						cmTransaction.TransType = ATRTransType.Adjustment;
						cmTransaction.User1 = ATRLiteManager.Global.CurrentUser1;
						cmTransaction.User2 = ATRLiteManager.Global.CurrentUser2;
						cmTransaction.User3 = ATRLiteManager.Global.CurrentUser3;
						cmTransaction.User4 = ATRLiteManager.Global.CurrentUser4;
						cmTransaction.User5 = ATRLiteManager.Global.CurrentUser5;
						cmTransaction.User6 = ATRLiteManager.Global.CurrentUser6;

						// Invalid transactions are dropped without notice.
						if (cmTransaction.IsValid)
							cmTransactions.TransactionList.Add(cmTransaction);
					}

					// lets just make sure not to report a success if the entire transaction failed
					bool bSaveSuccess = false;
					if (cmTransactions.TransactionList != null && cmTransactions.TransactionList.Count > 0)
					{
						try
						{
							// If saving fails, the client is marked disconnected and the error is
							// rethrown, so no local bin is updated.
							cmTransactions = (ATRTransactionSet)cmTransactions.Save();
							bSaveSuccess = true;
						}
						catch (Exception ex)
						{
							ATRLiteManager.SetDisconnected(ex);
							throw;
						}

						if (bSaveSuccess)
						{
							DateTime nowTS = LocalDateTimeHelper.CurrentTime;
							// Receipt timestamps are kept to whole seconds.
							Util.StripMilliseconds(ref nowTS);
							foreach (ATRTransaction cmTrans in cmTransactions.TransactionList)
							{
								try
								{
									if (lotNo != null)
									{
										CMData.STATION station = CMData.STATION.Get(cmTrans.CribBin);
										station.StationLotNo = lotNo;
										station.Save();
									}
									// Adds the stocked quantity to the local bin and sets its
									// receipt date and its lot, which may be null.
									LocalSQLCommand.Execute(new SQLFilterBuilder("UPDATE STATION SET DATELASTRECEIPT = {0}, BINQUANTITY = BINQUANTITY + {1}, STATIONLOTNO = {2} WHERE CRIBBIN = {3}", nowTS, cmTrans.Quantity, lotNo, cmTrans.CribBin));

									ATRLiteManager.Logger.InfoFormat("Restock into cribbin {0} REPORTED SUCCESS!", cmTrans.CribBin);
								}
								catch { throw new Exception("Failed to update lot number."); }
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Refuses with a warning, instead of skipping silently, when a lot-tracked bin already
		/// holds a different lot and CribBinLotNoProcess is on. Otherwise it stocks through
		/// StockBins.
		/// </summary>
		public void StockSingleBin(Inventry item, STATION bin, int quantity, int? lotNo)
		{
			if (lotNo != null)
			{
				if (item.TrackLotNumber.GetValueOrDefault(false))
				{
					if (bin.BinQuantity.GetValueOrDefault(0) > 0)
					{
						if (bin.StationLotNo != null)
						{
							if (bin.StationLotNo != lotNo)
							{
								if (Properties.Settings.Default.CribBinLotNoProcess)
								{
                                    // Both lots are looked up only to show their text in the
                                    // warning.
                                    CMData.LotNumber lotTest = CMData.LotNumber.Get(lotNo);
                                    CMData.LotNumber stationLotTest = CMData.LotNumber.Get(bin.StationLotNo);
									string Message = string.Format(ATRMessage.The_Specified_Lot_Number_0_Does_Not_Match_the_Current_Lot_Number + ATRMessage.Assigned_to_the_CribBin_of_1_You_can_not_Comingle_Lot_Numbers, lotTest.LotNumberMember, stationLotTest.LotNumberMember);
									ATRLiteManager.Global.OnWarningMessage(Message);
									return;
								}
							}
						}
					}
				}
			}
			{
				SingleBinStock stock = new SingleBinStock(item, bin);
				StockBins(stock, quantity, lotNo);
			}
		}

		/// <summary>
		/// Returns a new list on each call.
		/// </summary>
		public List<StockerLineItem> Stockers { get { return new List<StockerLineItem>(_stockerLines.Values); } }
	}
}
