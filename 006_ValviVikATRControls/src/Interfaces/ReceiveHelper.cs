/*
 * Spreads pending purchase-order receipts and transfer completions over storage bins when the
 * target bin cannot hold the whole quantity, then asks the operator to place each group and
 * reports every placement. SpecialReceive and SpecialCompleteTransfers read the rows from the
 * active screen and cap each row to its bin's free room, in whole multiples of the station's
 * default quantity. Any surplus goes to Explode, which puts it into other matching stations as
 * extra rows. The running fill of every bin touched in the pass is kept in _stationTempQuantities,
 * so later rows see room already taken. Quantities that fit nowhere are warned about, and then
 * DoReceives or DoTransfers prompts for each group and raises Received.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Csla;
using Csla.WORMapper;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls.Screens;
using ValviVik.ATR.Data;
using static ValviVik.ATR.Hardware.MachineManager;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Managers.Receiving;
using ValviVik.CribMaster.Data;
using STATION = ValviVik.ATR.Data.STATION;
using WarnDialog = DevExpress.XtraEditors.XtraMessageBox;
using Utilities = ValviVik.ATR.MachineManagement.Utilities;



namespace ValviVik.ATR.Controls.Interfaces
{
	/// <summary>
	/// Subclasses can override HardwareAction to drive the machine for a bin, and BinFilter to
	/// change which stations are queried as spill candidates.
	/// </summary>
	public class ReceiveHelper
	{
		protected Sorter _sorter;
		protected ReceiveOneItemList _poList;
		protected List<ReceiveOneItem> _additionalPos;
		protected TransferRequestList _transferList;
		protected List<TransferRequest> _additionalTransfers;
		/// <summary>
		/// Keyed by CribBin, this holds the projected quantity of each bin after the allocations
		/// made so far in the current pass; SpecialReceive replaces it at the start of each pass.
		/// </summary>
		protected Dictionary<string, int> _stationTempQuantities = new Dictionary<string, int>();
		private object _showingBoxSyncObj = new object();
		/// <summary>
		/// Maps PODetailID to the detail and the quantity Explode could not place; a later row for
		/// the same detail overwrites the earlier entry.
		/// </summary>
		private Dictionary<int, KeyValuePair<PODETAIL, int>> PODetailLeftovers = new Dictionary<int, KeyValuePair<PODETAIL, int>>();
		private Dictionary<int, KeyValuePair<Transfers, int>> TransferLeftovers = new Dictionary<int, KeyValuePair<Transfers, int>>();

		public ReceiveHelper(Sorter sorter)
		{
			_sorter = sorter;
		}

		/// <summary>
		/// When set, only rows and stations in this crib are handled; when null, every crib is
		/// handled.
		/// </summary>
		public int? MyCrib { get; set; }

		public virtual void DoReceives()
		{
			// Rows are sorted with _sorter and grouped by item number plus description; the group
			// key also becomes the item text in the prompt.
			var items = _poList.Where(o => !MyCrib.HasValue || o.Crib == MyCrib.Value).Where(o => o.RecdQuantity > 0).OrderBy(t => t, _sorter).GroupBy(t => string.Format("{0}\r\n{1}", t.Item, t.ItemDescription));
			foreach (var item in items)
			{
				// Sub-grouping by quantity lets one prompt state a single per-bin quantity for
				// several bins.
				var subitems = item.GroupBy(r => r.RecdQuantity);
				foreach (var si in subitems)
				{
					string msg = CommonResources.ATRMessage.Please_place_Qty_0_of_items_1_into_each_bin;
					msg = string.Format(msg, si.Key, item.Key);

					// A Cancel answer skips the whole subgroup, so those bins get no hardware
					// action and no Received event.
					if (OnUserFeedbackRequest(msg))
					{
						foreach (var r in si)
						{
							// Rows created by Explode carry the spill bin in
							// AlternateCribBinForReceive, and that bin takes precedence over the
							// PO's own bin.
							string bin = string.IsNullOrEmpty(r.AlternateCribBinForReceive) ? r.CribBin : r.AlternateCribBinForReceive;
							OnReceive(bin, HardwareAction(bin));
						}
					}

				}
			}

		}
		public virtual void DoTransfers()
		{
			var items = _transferList
				.Where(o => !MyCrib.HasValue || o.CribTo == MyCrib.Value)
				.Where(o => o.TsfQuantity > 0)
				.OrderBy(t => t, _sorter)
				.GroupBy(t => string.Format("{0}\r\n{1}", t.ItemNumber, t.Description1));
			foreach (var item in items)
			{
				var subitems = item.GroupBy(r => r.TsfQuantity);
				foreach (var si in subitems)
				{
					string msg = CommonResources.ATRMessage.Please_place_Qty_0_of_items_1_into_each_bin_1;
					msg = string.Format(msg, si.Key, item.Key);

					if (OnUserFeedbackRequest(msg))
					{
						foreach (var r in si)
						{
							OnReceive(r.CribBinTo, HardwareAction(r.CribBinTo));
						}
					}

				}
			}
		}

		/// <summary>
		/// The default reports success without touching hardware.
		/// </summary>
		protected virtual bool HardwareAction(string bin)
		{
			return true;
		}

		public bool OnUserFeedbackRequest(string msg)
		{
			// The lock keeps concurrent callers to one dialog at a time. Send blocks until the UI
			// thread has shown the box and stored the answer on the main form, and the answer is
			// read back before the lock is released, so no other prompt can overwrite it first.
			lock (_showingBoxSyncObj)
			{
				UIController.Global.RequestSynchronizationContext().Send(state =>
				{
					Form ownerFrm = (Form)state;
					DialogResult result = WarnDialog.Show(ownerFrm, msg, CommonResources.ATRMessage.Verify_information, MessageBoxButtons.OKCancel);
					ownerFrm.DialogResult = result;
				}, UIController.Global.MainForm);
				return UIController.Global.MainForm.DialogResult == DialogResult.OK;
			}
		}

		public bool SpecialReceive(ReceiveModes mode)
		{
			// The bin-fill map is reset here for both modes, so allocations never carry over
			// between passes.
			_stationTempQuantities = new Dictionary<string, int>();
			if (mode == ReceiveModes.CompleteTransfers)
			{
				return SpecialCompleteTransfers();
			}

			PODetailLeftovers = new Dictionary<int, KeyValuePair<PODETAIL, int>>();
			_additionalPos = new List<ReceiveOneItem>();
			STATION stat;
			if (UIController.Global.ActiveScreen is ReceiveScreen)
			{
				_poList = ((ReceiveScreen)UIController.Global.ActiveScreen).POList;
				for (int row = 0; row < _poList.Count; row++)
				{
					ReceiveOneItem item = _poList[row];
					// Rows with nothing to receive are left as they are.
					if (item.RecdQuantity == default(int)) continue;
					if (MyCrib.HasValue)
					{
						if (MyCrib.Value != Utilities.CribOf(item.CribBin)) continue;
					}
					// If the operator declines the tolerance warning, the row is neither capped
					// nor spread.
					if (!WarnAboutTolerance(item)) continue;
					stat = WORMapperBusinessBase<STATION>.Get(item.CribBin);
					if (!_stationTempQuantities.ContainsKey(stat.CribBin))
					{
						// The first machine serving the station's crib decides the seed value: for
						// a bin that machine excludes, the seed is the bin capacity (or
						// int.MaxValue), which leaves no room; otherwise the seed is the current
						// bin quantity.
						var oldMachine = (from m in MachineManager.GlobalManager.Machines
										  where m.Crib == stat.Crib
										  select m).First() as IExcludeBins;

						_stationTempQuantities[stat.CribBin] = oldMachine != null && oldMachine.Exclude(stat.CribBin) ? stat.BinCapacity ?? Int32.MaxValue : stat.BinQuantity ?? default(int);
					}
					// Example: capacity 50, bin quantity 20, received 45 gives max(50,20)=50;
					// minus the seed 20 gives 30; with a default quantity of 10 this stays 30. So
					// 30 goes here and 15 remains. With no capacity set, the room equals the
					// received quantity, less anything earlier rows put into the bin.
					int capacity = Math.Max(stat.BinCapacity ?? (stat.BinQuantity ?? default(int)) + item.RecdQuantity, stat.BinQuantity ?? default(int));
					capacity -= _stationTempQuantities[stat.CribBin];
					if (capacity < 0) capacity = 0;
					int inc = stat.EffectiveDefaultQty;
					// Integer division rounds the room down to whole default-quantity increments,
					// so 37 with an increment of 10 becomes 30.
					capacity = (capacity / inc) * inc;

					int remain = item.RecdQuantity - capacity;
					// A row that fits keeps its quantity; otherwise it is cut to the room
					// available and the rest becomes the remainder.
					if (item.RecdQuantity < capacity)
					{
						remain = 0;
						capacity = item.RecdQuantity;
					}
					else
					{
						item.RecdQuantity = capacity;
					}
					// Recording the allocation lowers the free room that later rows for the same
					// bin will see.
					_stationTempQuantities[stat.CribBin] += capacity;
					if (remain > 0)
					{
						// Explode creates extra rows for other stations; only what it could not
						// place is kept for the leftover warning.
						int leftover = Explode(item, remain);
						PODetailLeftovers[item.PODetailID] = new KeyValuePair<PODETAIL, int>(item.GetPODetail(), leftover);

					}
				}
			}
			// Warnings are shown before the extra rows are added. _poList is the screen's own
			// list, so the added rows appear there and are included in DoReceives.
			WarnAboutLeftOvers();
			foreach (var item in _additionalPos)
			{
				_poList.Add(item);
			}

			// Only rows with a positive quantity are logged, so this lists exactly what DoReceives
			// will act on.
			StringBuilder logMsg = new StringBuilder("ReceiveHelper pre-receive Log Message:\r\n");
			foreach (var item in _poList)
			{
				if (item.RecdQuantity > 0)
				{
					string logItem = $"\t\tCribBin:{item.CribBin}, Alt CribBin: {item.AlternateCribBinForReceive}, Quantity {item.RecdQuantity} will be received against PO Number: {item.PONumber}";
					logMsg.AppendLine(logItem);
				}
			}
			ATRLiteManager.Logger.Info(logMsg.ToString());
			DoReceives();

			return false;
		}

		/// <summary>
		/// The transfer path checks tolerance before the crib filter, so it can warn about rows
		/// from another crib that are then skipped.
		/// </summary>
		public bool SpecialCompleteTransfers()
		{
			_additionalTransfers = new List<TransferRequest>();
			TransferLeftovers = new Dictionary<int, KeyValuePair<Transfers, int>>();

			STATION stat;
			if (UIController.Global.ActiveScreen is CompleteTransfersScreen)
			{

				_transferList = new TransferRequestList();
				_transferList.AddRange(((CompleteTransfersScreen)UIController.Global.ActiveScreen).GetTransfers().ToList());
				for (int row = 0; row < _transferList.Count; row++)
				{
					TransferRequest item = _transferList[row];
					if (item.TsfQuantity == default(int)) continue;
					if (!WarnAboutTolerance(item)) continue;
					if (MyCrib.HasValue)
					{
						if (MyCrib.Value != Utilities.CribOf(item.CribBinTo)) continue;
					}
					stat = WORMapperBusinessBase<STATION>.Get(item.CribBinTo);
					if (!_stationTempQuantities.ContainsKey(stat.CribBin))
					{
						var oldMachine = (from m in MachineManager.GlobalManager.Machines
										  where m.Crib == stat.Crib
										  select m).First() as IExcludeBins;

						_stationTempQuantities[stat.CribBin] = oldMachine != null && oldMachine.Exclude(stat.CribBin) ? stat.BinCapacity ?? Int32.MaxValue : stat.BinQuantity ?? default(int);
					}
					// Unlike the receive path, the capacity is not raised to the current bin
					// quantity, so an over-full bin gives zero room once the seed is subtracted.
					int capacity = stat.BinCapacity ?? (stat.BinQuantity ?? default(int)) + item.TsfQuantity;
					capacity -= _stationTempQuantities[stat.CribBin];
					if (capacity < 0) capacity = 0;
					int inc = stat.EffectiveDefaultQty;
					capacity = (capacity / inc) * inc;
					int remain = item.TsfQuantity - capacity;
					if (item.TsfQuantity < capacity)
					{
						remain = 0;
						capacity = item.TsfQuantity;
					}
					else
					{
						item.TsfQuantity = capacity;
					}

					_stationTempQuantities[stat.CribBin] += capacity;
					if (remain > 0)
					{
						int leftover = Explode(item, remain);
						// Only a positive remainder is recorded for a warning.
						if (leftover > 0)
						{
							TransferLeftovers[item.Counter] = new KeyValuePair<Transfers, int>(item.GetTransfer(), leftover);
						}

					}

				}
			}
			WarnAboutLeftOvers();
			((CompleteTransfersScreen)UIController.Global.ActiveScreen).AddTransfers(_additionalTransfers);
			_transferList = new TransferRequestList();
			_transferList.AddRange(((CompleteTransfersScreen)UIController.Global.ActiveScreen).GetTransfers().ToList());
			DoTransfers();

			return false;
		}

		public event ReceiveReporter Received;

		protected void OnReceive(string cribBin, bool success)
		{
			if (Received != null)
			{
				Received(cribBin, success);
			}
		}
		/// <summary>
		/// Shows one warning per entry with a positive remainder, then clears both maps so the same
		/// warning is not repeated in a later pass.
		/// </summary>
		private void WarnAboutLeftOvers()
		{
			foreach (var pair in PODetailLeftovers.Values)
			{
				if (pair.Value > 0)
				{
					var message = string.Format(CommonResources.ATRMessage.The_process_can_not_store_all_of_this_item_because_there_are_too_few_storage_positions,
						pair.Key.Item, pair.Key.ItemDescription, pair.Value);
					ATRLiteManager.Global.OnWarningMessage(message, MessageBoxButtons.OK);
				}
			}
			PODetailLeftovers.Clear();
			foreach (var pair in TransferLeftovers.Values)
			{
				if (pair.Value > 0)
				{
					var message = string.Format(CommonResources.ATRMessage.The_process_can_not_store_all_of_this_item_because_there_are_too_few_storage_positions,
						pair.Key.ItemNumber, pair.Key.Description1, pair.Value);
					ATRLiteManager.Global.OnWarningMessage(message, MessageBoxButtons.OK);
				}
			}
			TransferLeftovers.Clear();
		}

		/// <summary>
		/// Marks the original transfer, then for each candidate station splits off a new transfer
		/// sized to that station's free room and reduces the original by the same amount. The loop
		/// stops early if the original record cannot be loaded. Returns the quantity left unplaced.
		/// </summary>
		private int Explode(TransferRequest item, int quantity)
		{
			item.Flags |= TransferFlags.ImportOriginal;
			var candidates = GetCandidateStations(item.CribBinTo);
			int remaining = quantity;
			foreach (var c in candidates)
			{
				if (remaining <= 0) break;
				// A station whose default quantity exceeds what is left is skipped, so a remainder
				// below every increment stays unplaced.
				if (remaining >= c.EffectiveDefaultQty)
				{
					// A station already filled to capacity in this pass is skipped; when no
					// capacity is set, one default quantity counts as full.
					if (_stationTempQuantities.ContainsKey(c.CribBin) && _stationTempQuantities[c.CribBin] >= (c.BinCapacity ?? c.EffectiveDefaultQty))
					{
						continue;
					}
					int binQty = _stationTempQuantities.ContainsKey(c.CribBin) ? _stationTempQuantities[c.CribBin] : (c.BinQuantity ?? default(int));
					// With no capacity set, the free room equals the whole remaining quantity.
					int actual = c.BinCapacity ?? binQty + remaining;
					actual -= binQty;
					if (actual > remaining) actual = remaining;
					else if (actual < 0) actual = 0;
					int inc = c.EffectiveDefaultQty;
					actual = ((actual) / inc) * inc;
					if (actual > 0)
					{
						Transfers oldTransfer = null;
						try
						{
							oldTransfer = item.GetTransfer();
						}
						catch (InvalidOperationException)
						{
							break;
						}
						// dif is the quantity that stays on the original transfer after the split.
						int dif = item.Quantity - actual;
						var splitter = TransferSplitter.Create(oldTransfer, item, dif).Save();
						if (splitter.NewTransfer != null)
						{
							Transfers trans1 = item.GetTransfer();
							// The original is reduced on both the record and the row; for example,
							// 40 with 30 moved leaves 10. At zero the record is deleted before it
							// is saved.
							trans1.Quantity = (item.Quantity = (trans1.Quantity ?? actual) - actual);
							if (item.Quantity == 0)
							{
								trans1.Delete();
							}
							trans1 = trans1.Save();
							var trans2 = TransferRequest.Create(splitter.NewTransfer, TransferFlags.ImportOriginal);
							trans2.CribBinTo = c.CribBin;
							trans2.Quantity = actual;
							trans2.TsfQuantity = actual;
							trans2.TransferStatus = item.TransferStatus;
							int temp = binQty + actual;
							_stationTempQuantities[c.CribBin] = temp;
							remaining -= actual;
							_additionalTransfers.Add(trans2);
						}
					}
				}
			}
			return remaining;
		}
		/// <summary>
		/// Adds a new receive row for the same PO detail and lot for each station with room, while
		/// the caller has already capped the original row. Returns the quantity still unplaced.
		/// </summary>
		private int Explode(ReceiveOneItem item, int quantity)
		{
			var candidates = GetCandidateStations(item.CribBin);
			int remaining = quantity;
			int startCount = _additionalPos.Count;
			foreach (var c in candidates)
			{
				if (remaining <= 0) break;
				if (remaining >= c.EffectiveDefaultQty)
				{
					if (_stationTempQuantities.ContainsKey(c.CribBin) && _stationTempQuantities[c.CribBin] >= (c.BinCapacity ?? c.EffectiveDefaultQty))
					{
						continue;
					}
					// A station already holding stock from a different lot is skipped, because the
					// new row enforces a single lot number.
					if ((c.BinQuantity ?? 0) > 0 && c.StationLotNo != null && c.StationLotNo != item.LotNo)
						continue;
					int binQty = _stationTempQuantities.ContainsKey(c.CribBin) ? _stationTempQuantities[c.CribBin] : (c.BinQuantity ?? 0);
					int actual = Math.Max(c.BinCapacity ?? binQty + remaining, c.BinQuantity ?? default(int)) - binQty;
					if (actual > remaining) actual = remaining;
					else if (actual < 0) actual = 0;
					int inc = c.EffectiveDefaultQty == 0 ? 1 : c.EffectiveDefaultQty;
					actual = ((actual) / inc) * inc;
					if (actual <= 0) continue;

					var item2 = ReceiveOneItem.Create(item.GetPODetail());
					item2.AlternateCribBinForReceive = c.CribBin;
					item2.RecdQuantity = actual;
					item2.EnforceSingleLotNum = true;
					item2.LotNo = item.LotNo;
					int temp = binQty + actual;
					_stationTempQuantities[c.CribBin] = temp;
					_additionalPos.Add(item2);

					remaining -= actual;
				}
			}
			// When any extra rows were added, the completion flag moves from the original row to
			// the last extra row.
			if (item.MarkedComplete && _additionalPos.Count > startCount)
			{
				item.MarkedComplete = false;
				_additionalPos[_additionalPos.Count - 1].MarkedComplete = true;
			}
			return remaining;
		}


		/// <summary>
		/// Yields stations in _sorter order that share the primary's PrimaryCribBin and item and
		/// have room for one default increment. Stations that are stop-issued, already a target in
		/// the current lists, or excluded or outside MyCrib by their machine are left out. A null
		/// primary yields nothing.
		/// </summary>
		private IEnumerable<STATION> FilterStations(IEnumerable<STATION> list, STATION primary)
		{
			if (primary == null) yield break;
			var primaryCribBin = primary.CribBin;
			foreach (var sttn in list.OrderBy(t => t, _sorter))
			{
				if (string.IsNullOrEmpty(sttn.PrimaryCribBin) || !sttn.PrimaryCribBin.Equals(primaryCribBin, StringComparison.CurrentCultureIgnoreCase)) continue;
				if (sttn.BinCapacity != null && sttn.BinCapacity - (sttn.BinQuantity ?? 0) < sttn.EffectiveDefaultQty) continue;
				if (sttn.StopIssue ?? false) continue;
				if ((sttn.Item != primary.Item)) continue;
				// Leaving out bins that already appear as targets in the current lists keeps a
				// spill from landing on a bin that is being filled by its own row.
				if (_poList != null && _poList.FirstOrDefault(roi => !string.IsNullOrEmpty(roi.CribBin) && roi.CribBin.Equals(sttn.CribBin)) != null) continue;
				if (_transferList != null && _transferList.FirstOrDefault(roi => !string.IsNullOrEmpty(roi.CribBinTo) && roi.CribBinTo.Equals(sttn.CribBin)) != null) continue;

				var m = (from mm in MachineManager.GlobalManager.Machines where mm.Crib == sttn.Crib select mm).FirstOrDefault();
				if (m == null) continue;
				if (MyCrib.HasValue)
				{
					if (MyCrib.Value != m.Crib) { continue; }
				}

				if (m is IExcludeBins && (m as IExcludeBins).Exclude(sttn.CribBin))
					continue;

				yield return sttn;
			}
		}

		private IEnumerable<STATION> FilterStations(IEnumerable<STATION> list, string primaryCribBin)
		{
			STATION primary = WORMapperBusinessBase<STATION>.Get(primaryCribBin);
			return FilterStations(list, primary);
		}



		/// <summary>
		/// Returns the query filter used to load candidate stations; this default keeps bins below
		/// capacity or without a capacity.
		/// </summary>
		protected virtual string BinFilter()
		{
			return "BINQUANTITY < BINCAPACITY OR BINCAPACITY IS NULL";
		}

		private IEnumerable<STATION> GetCandidateStations(string cribBin)
		{
			var earlyReturn = WORMapperBusinessBase<STATION>.GetReadOnlyList(BinFilter());
			return FilterStations(earlyReturn, cribBin);
		}

		/// <summary>
		/// Returns true unless the row has a ConfirmToleranceRequired broken rule and a positive
		/// quantity, and the operator answers anything but Yes; at most one prompt is shown.
		/// </summary>
		private bool WarnAboutTolerance(TransferRequest item)
		{
			DialogResult warn = DialogResult.Yes;
			foreach (var rule in ((Csla.Core.BusinessBase)item).BrokenRulesCollection.Where(o => o.RuleName.Equals("ConfirmToleranceRequired", StringComparison.CurrentCultureIgnoreCase)).Select(o => o.Description))
			{
				if (item.TsfQuantity > 0)
				{
					warn = ATRLiteManager.Global.OnWarningMessage(rule, MessageBoxButtons.YesNoCancel);
					break;
				}
			}
			return warn == DialogResult.Yes;
		}

		private bool WarnAboutTolerance(ReceiveOneItem item)
		{
			DialogResult warn = DialogResult.Yes;
			foreach (var rule in ((Csla.Core.BusinessBase)item).BrokenRulesCollection.Where(o => o.RuleName.Equals("ConfirmToleranceRequired", StringComparison.CurrentCultureIgnoreCase)).Select(o => o.Description))
			{
				if (item.RecdQuantity > 0)
				{
					warn = ATRLiteManager.Global.OnWarningMessage(rule, MessageBoxButtons.YesNoCancel);
					break;
				}
			}
			return warn == DialogResult.Yes;
		}

	}
}
