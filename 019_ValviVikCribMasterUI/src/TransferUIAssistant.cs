/*
 * Prints Crystal transfer reports after transfers are saved. Each UIPostProcessTransfers overload
 * takes a different transfer result and builds Crystal record-selection filters from a batch id or
 * transfer counters. Per-transfer printing goes through DoAutoPrintTransfer. Whether a label or a
 * sheet prints is decided at call time by the PrintTransferLabel and PrintTransferSheet options in
 * LocalSettingsCache; the batch sheet is governed by a GlobalSettingsCache option.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Managers.Receiving;
using ValviVik.CribMaster.Crystal;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.Crystal.Interface;

namespace ValviVik.CribMaster.UI
{
	/// <summary>
	/// UI-level assistance with transfer postprocessing, such as
	/// automatically printing certain reports after a transfer.
	/// These functions belong in the UI layer because they invoke
	/// a Crystal report, which must be a UI-level function.
	/// </summary>
	public class TransferUIAssistant
	{
		/// <summary>
		/// The batch sheet prints at most once, and only when the batch id is positive, the global
		/// option is on and the batch holds at least one TROUT transaction. Every request's counter
		/// is then passed to DoAutoPrintTransfer, which skips counters of zero or less.
		/// </summary>
		public static void UIPostProcessTransfers(TransferManager mgr)
		{
			if (mgr.BatchId > 0 &&
				GlobalSettingsCache.Get<bool>("Options", "PrintBatchTransferSheet", false))
			{
				if (WORMapperBusinessBase<TRANS>.Count("Trans.BatchID={0} and Trans.TypeDescription='TROUT'", mgr.BatchId) > 0)
				{
					// Doubled braces are literal in string.Format, so batch 42 yields the formula
					// "{Trans.BatchId}=42".
					string filter = string.Format("{{Trans.BatchId}}={0}", mgr.BatchId);
					CmCrystal.PrintAReportIfExists("TsfTransTROUT.Rpt", PrintCode.Print, filter);
				}
			}

			foreach (TransferRequest req in mgr.TransferList)
			{
				TransferUIAssistant.DoAutoPrintTransfer(req.CounterToAutoPrint);
			}
		}

		/// <summary>
		/// Only saved receive items are counted. With one saved item the filter matches
		/// Transfers.counter to the batch id; with more it matches Transfers.TransferBatchId.
		/// SerialOnly appends a serialized-inventory condition, so batch 7 with two saved items
		/// gives "{Transfers.TransferBatchId} = 7 AND NOT IsNull({Inventry.Serialized}) AND
		/// {Inventry.Serialized} &lt;&gt; 0".
		/// </summary>
		public static void UIPostProcessTransfers(
			ReceiveSelector mgr,
			bool SerialOnly)
		{
			// A null batch id counts as zero, so nothing is printed.
			if (mgr.BatchId.GetValueOrDefault(0) != 0)
			{
				int numTransfers = mgr.ReceiveList.Count(x => x.IsSaved());

				if (numTransfers > 0)
				{
					string filter;
					if (numTransfers == 1)
					{
						if (SerialOnly)
						{
							filter = string.Format(
								"{{Transfers.counter}} = {0} AND NOT IsNull({{Inventry.Serialized}}) AND {{Inventry.Serialized}} <> 0",
								mgr.BatchId.Value);
						}
						else
						{
							filter = string.Format(
								"{{Transfers.counter}} = {0}",
								mgr.BatchId.Value);
						}
					}
					else
					{
						if (SerialOnly)
						{
							filter = string.Format(
								"{{Transfers.TransferBatchId}} = {0} AND NOT IsNull({{Inventry.Serialized}}) AND {{Inventry.Serialized}} <> 0",
								mgr.BatchId.Value);
						}
						else
						{
							filter = string.Format(
								"{{Transfers.TransferBatchId}} = {0}",
								mgr.BatchId.Value);
						}
					}

					// Label and sheet share the same filter and are each switched on separately by
					// a local option.
					if (LocalSettingsCache.Get<bool>("Options", "PrintTransferLabel", false))
					{
						CmCrystal.PrintAReport("LabelTsf.Rpt", PrintCode.Print, filter);
					}

					if (LocalSettingsCache.Get<bool>("Options", "PrintTransferSheet", false))
					{
						CmCrystal.PrintAReport("Transfer Sheet.Rpt", PrintCode.QuickPrint, filter);
					}
				}
			}
		}

		public static void UIPostProcessTransfers(ReceiveOneItemList list)
		{
			foreach (ReceiveOneItem item in list)
			{
				TransferUIAssistant.DoAutoPrintTransfer(item.SaveNewTransferCounter);
			}
		}

		/// <summary>
		/// A counter of zero or less means nothing is printed. Otherwise the label and the sheet
		/// each print for that single transfer counter when their local option is set.
		/// </summary>
		public static void DoAutoPrintTransfer(int CounterToAutoPrint)
		{
			if (CounterToAutoPrint > 0)
			{
				if (LocalSettingsCache.Get<bool>("Options", "PrintTransferLabel", false))
				{
					// auto print ... the current transfer
					string filter = string.Format("{{Transfers.counter}} = {0}", CounterToAutoPrint);
					CmCrystal.PrintAReport("LabelTsf.Rpt", PrintCode.Print, filter);
				}

				if (LocalSettingsCache.Get<bool>("Options", "PrintTransferSheet", false))
				{
					// auto print ... the current transfer
					string filter = string.Format("{{Transfers.counter}} = {0}", CounterToAutoPrint);
					CmCrystal.PrintAReport("Transfer Sheet.Rpt", PrintCode.QuickPrint, filter);
				}
			}
		}
	}
}
