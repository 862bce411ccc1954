/*
 * Turns weigh-station scale events into inventory updates. When the machine ends a passive issue,
 * the weight changes become transactions, receiving quantities or direct bin adjustments,
 * depending on the machine type and the active screen, and each station's last scale weight is
 * then stored. The class also completes pending transfer requests within a tolerance, recalculates
 * unit weights from the current scale weight, checks kit bins for missing contents and reports
 * over-capacity readings. Setting Machine wires the weight-added and over-capacity handlers.
 * Initialize must come after that, because it subscribes to EndIssue on that machine and then runs
 * one end-of-issue pass.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls;
using ValviVik.ATR.Controls.Screens;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Hardware.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Managers.Receiving;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using WeighStationMachine;
using WeighStationMachine.Properties;
using WORMapper = Csla.WORMapper;

namespace WeighStationUtilities
{
	public partial class WeighStationHelper : IWeighStationHelper, IReceive
	{
		/// <summary>
		/// Stays false until Initialize finishes, so Machine_EndIssue can tell the startup pass
		/// from later passes and log the count of startup transactions.
		/// </summary>
		private bool _initialized;

		private ValviVik.ATR.Hardware.Hardware.IWeighStation _machine;

		/// <summary>
		/// Machine must already be set, since it is cast to IPassiveIssue here without a null
		/// check.
		/// </summary>
		public void Initialize()
		{
			ValviVik.ATR.Hardware.Hardware.IWeighStation machine = Machine;
			((IPassiveIssue)machine).EndIssue += Machine_EndIssue;
			// _initialized is set only after this call, so any EndIssue raised synchronously here
			// is handled as the startup pass.
			Machine.OnEndIssue();
			_initialized = true;
		}

		/// <summary>
		/// The arg2 list is changed in place: during walk-in receiving, matched entries are removed
		/// before the rest are processed. Whatever branch runs, every remaining entry then goes
		/// through the last-weight update below, and kit logging runs last if it is enabled.
		/// </summary>
		private void Machine_EndIssue(IPassiveIssue arg1, IList<PassiveIssueObject> arg2)
		{
			if (Machine is FreeStock)
			{
				// A FreeStock machine passes its own HideTransactions flag as savePending, where
				// the other branches pass true.
				ProcessAbsentTranses(Machine.Crib, arg2, ((FreeStock)Machine).HideTransactions);
			}
			else if (Machine is WalkInWeighStation && UIController.Global.CurrentState == UIController.States.Receiving)
			{
				// A negative quantity is a weight gain, so it is matched to a purchase-order line
				// by bin. For example, an entry of -5 on the line's bin sets RecdQuantity to 5,
				// and the entry is removed so it does not also become a transaction.
				ReceiveScreen receiveScreen = UIController.Global.ActiveScreen as ReceiveScreen;
				// List-changed events are turned off for the bulk update, then turned back on, and
				// the grid is refreshed once.
				receiveScreen.POList.RaiseListChangedEvents = false;
				foreach (ReceiveOneItem item in receiveScreen.POList)
				{
					// The alternate receive bin, when set, takes precedence over the line's own
					// bin. Lines with neither are skipped.
					string theBin = (string.IsNullOrEmpty(item.AlternateCribBinForReceive) ? item.CribBin : item.AlternateCribBinForReceive);
					if (string.IsNullOrEmpty(theBin))
					{
						continue;
					}
					// Only the first negative entry is taken, and bins are compared without regard
					// to case.
					PassiveIssueObject passiveIssueObject = arg2.FirstOrDefault((PassiveIssueObject p) => string.Equals(p.CribBin, theBin, StringComparison.InvariantCultureIgnoreCase) && p.Quantity < 0);
					if (passiveIssueObject != null)
					{
						item.RecdQuantity = -passiveIssueObject.Quantity;
						arg2.Remove(passiveIssueObject);
					}
				}
				receiveScreen.POList.RaiseListChangedEvents = true;
				receiveScreen.RefreshGrid();
				ProcessAbsentTranses(Machine.Crib, arg2, true);
			}
			else if (Machine.HardwareInterface is IDoorSwitch)
			{
				// Machines with a door switch create transactions only while the door is closed.
				// The entries still reach the weight update below.
				if (!(Machine.HardwareInterface as IDoorSwitch).IsDoorOpen())
				{
					ProcessAbsentTranses(Machine.Crib, arg2, true);
				}
				if (!_initialized && arg2.Count > 0)
				{
					EventLogger.Log($"{arg2.Count} WeighStation transactions processed on startup", EventLogTypes.Error, "WEIGHSTATION", Machine.Crib.ToString());
				}
			}
			// Non-zero quantities always refresh LastTransWeight. A zero quantity refreshes it
			// only when the stored value equals -1; a null stored value compares unequal and is
			// skipped.
			foreach (PassiveIssueObject item2 in arg2)
			{
				ValviVik.ATR.Data.STATION sTATION = WORMapper.WORMapperBusinessBase<ValviVik.ATR.Data.STATION>.Get(item2.CribBin);
				if (sTATION != null)
				{
					if (item2.Quantity == 0)
					{
						decimal? lastTransWeight = sTATION.LastTransWeight;
						if (lastTransWeight != -1.0m)
						{
							continue;
						}
					}
					// The hardware interface is cast directly, so a different interface type
					// throws here.
					double lastWeight = ((WeighStationMachineInterface)Machine.HardwareInterface).GetLastWeight(item2.CribBin);
					sTATION.LastTransWeight = (decimal)lastWeight;
					sTATION.Save();
				}
			}
			// Kit checks for every bin in the crib run on a thread-pool thread with onReturn
			// false, so incomplete kits are logged rather than prompted.
			if (((Settings)Settings.Default.GetCribSettings(Machine.Crib, Machine.GetType())).LogLightKits)
			{
				ThreadPool.QueueUserWorkItem(delegate
				{
					foreach (string item3 in MachineManager.GlobalManager.CribBinProvider((arg1 as IMachine).Crib))
					{
						WeighStationKitProcess(item3, onReturn: false);
					}
				}, null);
			}
		}

		/// <summary>
		/// Returns the part of quantity that the transfer did not cover, in the caller's sign. The
		/// internal result holds -quantity. With no connection, no matching request, an
		/// out-of-tolerance amount or an exception, the method returns quantity unchanged. When the
		/// request amount is consumed, it returns quantity plus the request quantity, or 0 once a
		/// reason-code adjustment has absorbed the difference.
		/// </summary>
		public int CompleteTransfer(string cribBin, int quantity, int tolerancePercent, bool satelliteOnly, bool initiatedOnly, out string errorMessage)
		{
			errorMessage = string.Empty;
			int result = -quantity;
			if (ATRLiteManager.Connected)
			{
				try
				{
					// The {0} placeholder in this literal is not formatted here; cribBin is passed
					// to GetList alongside the filter. AppendFormat formats only the appended
					// clauses, which gives, for example, CribBinTo={0} AND TransferType=2 AND
					// TransferStatus=1.
					StringBuilder stringBuilder = new StringBuilder("CribBinTo={0}");
					if (satelliteOnly)
					{
						stringBuilder = stringBuilder.AppendFormat(" AND TransferType={0}", 2);
					}
					if (initiatedOnly)
					{
						stringBuilder = stringBuilder.AppendFormat(" AND TransferStatus={0}", 1);
					}
					// When several requests match, the first one in DateOrdered order is used.
					TransferRequest transferRequest = TransferRequestList.GetList(stringBuilder.ToString(), "DateOrdered", cribBin).FirstOrDefault();
					if (transferRequest != null)
					{
						int num = transferRequest.Quantity;
						// The tolerance is rounded half-up in integer arithmetic. With a quantity
						// of 10 and 5 percent, (50 + 50) / 100 = 1, so -quantity must fall between
						// 9 and 11.
						int num2 = num * tolerancePercent;
						num2 += 50;
						num2 /= 100;
						int num3 = num + num2;
						int num4 = num - num2;
						if (result >= num4 && result <= num3)
						{
							string text = GlobalSettingsCache.Get("Options", "ReasonCode_TransferAdjust_Def", string.Empty);
							if (!string.IsNullOrEmpty(text))
							{
								// When a default transfer-adjust reason code exists, the full
								// requested amount is transferred, and the difference is corrected
								// by a count adjustment further down. Without one, the smaller of
								// the requested and measured amounts is transferred.
								transferRequest.TsfQuantity = transferRequest.Quantity;
							}
							else
							{
								transferRequest.TsfQuantity = ((num >= result) ? result : num);
							}
							result -= num;
							bool flag = false;
							try
							{
								// When no employee is logged in, the default employee is logged in
								// for the save and cleared again in finally.
								if (string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee))
								{
									flag = true;
									ATRLiteManager.Global.CurrentEmployee = ATRLiteManager.DefaultEmployee;
									UserManager.Global.SetWxPrincipal(false);
								}
								else if (Csla.ApplicationContext.User == null || !Csla.ApplicationContext.User.Identity.IsAuthenticated || Csla.ApplicationContext.User is Csla.WORMapper.AdminPrincipal)
								{
									UserManager.Global.SetWxPrincipal(false);
								}
								TransferManager transferManager = TransferManager.Create();
								transferManager.AddTransfer(transferRequest);
								// Save returns a new manager, so the saved request is read back
								// from it. Its error message is rethrown into the catch below,
								// which returns quantity unchanged.
								transferRequest = transferManager.Save().TransferList[0];
								if (!string.IsNullOrEmpty(transferRequest.ErrorMessage))
								{
									throw new Exception(transferRequest.ErrorMessage);
								}
								ValviVik.ATR.Data.STATION sTATION = WORMapper.WORMapperBusinessBase<ValviVik.ATR.Data.STATION>.Get(cribBin);
								// The local station copy is credited with the transferred amount,
								// and its last weight is refreshed to match the scale.
								sTATION.SetBinQuantity(sTATION.BinQuantity.GetValueOrDefault(0) + transferRequest.TsfQuantity);
								double lastWeight = ((WeighStationMachineInterface)Machine.HardwareInterface).GetLastWeight(cribBin);
								sTATION.LastTransWeight = (decimal)lastWeight;
								sTATION.Save();
								if (result != 0 && !string.IsNullOrEmpty(text))
								{
									// The leftover difference is written to the central station as
									// a count with the reason code. The local copy is then set to
									// the saved central quantity.
									ValviVik.CribMaster.Data.STATION sTATION2 = WORMapper.WORMapperBusinessBase<ValviVik.CribMaster.Data.STATION>.Get(cribBin);
									int newBinQuantity = sTATION2.BinQuantity.GetValueOrDefault(0) + result;
									bool @bool = GlobalSettingsCache.Get("Purchasing", "AdjustUsage", defaultValue: false);
									InventoryManager.CountFlags countFlags = InventoryManager.CountFlags.None;
									if (@bool)
									{
										countFlags |= InventoryManager.CountFlags.IsAdjustment;
									}
									BinQuantityChanger binQuantityChanger = BinQuantityChanger.Create(sTATION2);
									sTATION2.BinQuantityChanger = binQuantityChanger;
									binQuantityChanger.EmployeeId = (string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee) ? ATRLiteManager.DefaultEmployee : ATRLiteManager.Global.CurrentEmployee);
									binQuantityChanger.CountOptions = countFlags;
									binQuantityChanger.NewBinQuantity = newBinQuantity;
									binQuantityChanger.ReasonCode = text;
									bool flag2 = false;
									if (binQuantityChanger.BrokenRulesCollection.ErrorCount > 0)
									{
										result = -quantity;
									}
									else
									{
										flag2 = true;
									}
									if (flag2)
									{
										sTATION2 = sTATION2.Save();
										ValviVik.ATR.Data.STATION sTATION3 = WORMapper.WORMapperBusinessBase<ValviVik.ATR.Data.STATION>.Get(cribBin);
										sTATION3.SetBinQuantity(sTATION2.BinQuantity.GetValueOrDefault(0));
										sTATION3.Save();
									}
									result = 0;
								}
							}
							catch (Exception ex)
							{
								result = -quantity;
								ATRLiteManager.Logger.Error("Error completing automatic transfer", ex);
								EventLogger.Log("Transfer was not processed: {0}; A transaction has been created to account for the change in bin qty in bin {1}", EventLogTypes.Error, "WEIGHSTATION", Machine.Crib.ToString(), ex.Message, cribBin);
							}
							finally
							{
								if (flag)
								{
									ATRLiteManager.Global.ClearOutLoginValues();
								}
							}
						}
					}
				}
				catch (Exception ex2)
				{
					result = -quantity;
					ATRLiteManager.SetDisconnected(ex2);
				}
			}
			return -result;
		}

		/// <summary>
		/// A gain is logged when no restock employee is configured, or when a logged-in employee is
		/// not that restock employee. Gains by the restock employee, or gains made with no one
		/// logged in while one is configured, are not logged.
		/// </summary>
		public void Machine_WeightAdded(string cribBin, double weightAdded)
		{
			Settings settings = (Settings)Settings.Default.GetCribSettings(ValviVik.ATR.MachineManagement.Utilities.CribOf(cribBin), Machine.GetType());
			if (settings.RecordWeightGains)
			{
				if (string.IsNullOrEmpty(settings.RestockEmployeeId) || (!string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee) && !settings.RestockEmployeeId.Equals(ATRLiteManager.Global.CurrentEmployee)))
				{
					EventLogger.Log($"Employee {ATRLiteManager.Global.CurrentEmployee} added {weightAdded} to {cribBin}", EventLogTypes.Information, "WEIGHSTATION", ATRLiteManager.Global.CurrentEmployee);
				}
			}
			WeighStationKitProcess(cribBin, onReturn: true);
		}

		private void WeighStationKitProcess(string cribBin, bool onReturn)
		{
			// Index 1 requires the bin to contain at least one '-'. Kit bins are those whose
			// second segment contains K or k.
			string[] kitBinParts = cribBin.Split('-');
			if (!WeighStation.IsScaleBin(cribBin))
			{
				return;
			}
			if (kitBinParts[1].Contains('K') || kitBinParts[1].Contains('k'))
			{
				double weightAdded = ((WeighStationMachineInterface)Machine.HardwareInterface).GetWeight(cribBin, false);
				Settings settings = Settings.Default.GetCribSettings(Machine.Crib, Machine.GetType()) as Settings;
				double val = 0.95;
				// The threshold setting is parsed with the invariant culture, so a decimal point
				// is expected whatever the machine locale.
				double.TryParse(settings.KitWeightThreshold, NumberStyles.Float, CultureInfo.InvariantCulture, out val);
				// Example: a single-item weight of 200 with a threshold of 0.95 gives 190, so a
				// reading of 180 counts as an incomplete kit.
				double num = GetBinArgs(cribBin).SingleItemWeight * val;
				if (num > weightAdded)
				{
					if (onReturn)
					{
						EventLogger.Log($"Employee {ATRLiteManager.Global.CurrentEmployee} returned an incomplete kit to station {cribBin}", EventLogTypes.Information, "WEIGHSTATION", Machine.Crib.ToString());
						UIController.Global.UserInteractionRequest($"Kit returned incomplete to bin {cribBin}", "Warning: Incomplete Kit", MessageBoxButtons.OK, true);
					}
					else
					{
						EventLogger.Log($"Incomplete kit in bin {cribBin}", EventLogTypes.Error, "WEIGHSTATION", Machine.Crib.ToString());
					}
				}
			}
		}

		/// <summary>
		/// On the adjust-count, receive and complete-transfer screens, weight changes go through
		/// DoAdjustments first, and only entries it could not adjust become transactions. Other
		/// screens not named here produce nothing.
		/// </summary>
		private void ProcessAbsentTranses(int crib, IList<PassiveIssueObject> arg2, bool savePending)
		{
			bool flag = UIController.Global.ActiveScreen is AdjustCountScreen || UIController.Global.ActiveScreen is ReceiveScreen || UIController.Global.ActiveScreen is CompleteTransfersScreen;
			// Every entry becomes a transaction when the machine is set to create one on every
			// weight change, when the initial screen is active, or when the startup screen is
			// active and IssueOnStartup is set.
			if (Machine.CreateTransOnAllWeightChange || UIController.Global.ActiveScreen is InitialScreen || (UIController.Global.ActiveScreen is StartupScreen && ((Settings)Settings.Default.GetCribSettings(Machine.Crib, Machine.GetType())).IssueOnStartup))
			{
				CreateAutoTranses(crib, arg2, savePending);
			}
			else if (flag || UIController.Global.ActiveScreen is StartupScreen || UIController.Global.ActiveScreen is InitialScreen)
			{
				// Failed adjustments are mapped back to their entries by PIOID.
				List<PassiveIssueObject> list = (from ar in DoAdjustments(flag, arg2)
					where !ar.Value
					select arg2.First((PassiveIssueObject a) => a.PIOID == ar.Key)).ToList();
				if (list.Count > 0)
				{
					CreateAutoTranses(crib, list, savePending);
				}
			}
		}

		private void CreateAutoTranses(int crib, IList<PassiveIssueObject> arg2, bool savePending)
		{
			// StopTransaction is cleared so the passive issue manager processes the entries, then
			// the previous value is restored afterwards.
			bool stopTransaction = ATRLiteRFID.GlobalManager.StopTransaction;
			ATRLiteRFID.GlobalManager.StopTransaction = false;
			PassiveIssueManager passiveIssueManager = new PassiveIssueManager();
			passiveIssueManager.PassiveIssueManager_EndIssue((IPassiveIssue)Machine, arg2);
			PassiveIssueManager.OnEndPassiveIssue(passiveIssueManager);
			if (savePending)
			{
				ATRLiteManager.Global.SavePendingTranses(crib, string.Empty);
			}
			ATRLiteRFID.GlobalManager.StopTransaction = stopTransaction;
		}

		/// <summary>
		/// Returns each entry's PIOID mapped to whether its bin quantity was adjusted directly.
		/// Every entry starts as false, and a duplicate PIOID throws from Dictionary.Add.
		/// </summary>
		private Dictionary<Guid, bool> DoAdjustments(bool receiveOrAdjust, IList<PassiveIssueObject> arg2)
		{
			Dictionary<Guid, bool> dictionary = new Dictionary<Guid, bool>();
			foreach (PassiveIssueObject arg in arg2)
			{
				dictionary.Add(arg.PIOID, value: false);
			}
			bool flag = ATRLiteManager.Connected;
			bool flag2 = false;
			try
			{
				// Reading a setting doubles as a connection check: success marks the link as
				// connected, and an exception marks it as disconnected and skips all adjustments.
				flag2 = GlobalSettingsCache.Get("Purchasing", "AdjustUsage", defaultValue: false);
				flag = true;
			}
			catch (Exception ex)
			{
				ATRLiteManager.SetDisconnected(ex);
				flag = false;
			}
			if (flag)
			{
				string reasonCode = string.Empty;
				try
				{
					Settings settings = (Settings)Settings.Default.GetCribSettings(Machine.Crib, Machine.GetType());
					bool reasonCodeRequired = GlobalSettingsCache.Get("Options", "ReasonCode_ADJUST", defaultValue: false);
					reasonCode = settings.DefaultReasonCode;
					if (string.IsNullOrEmpty(reasonCode))
					{
						reasonCode = GlobalSettingsCache.Get("Options", "ReasonCode_ADJUST_Def", "");
					}
					// When no crib or global default reason code exists and one is required, all
					// entries are returned as false, so the caller turns all of them into
					// transactions.
					if (string.IsNullOrEmpty(reasonCode) && reasonCodeRequired)
					{
						return dictionary;
					}
				}
				catch (Exception ex4)
				{
					ATRLiteManager.SetDisconnected(ex4);
					flag = false;
				}
				foreach (PassiveIssueObject item in arg2)
				{
					ValviVik.CribMaster.Data.STATION sTATION = null;
					try
					{
						sTATION = WORMapper.WORMapperBusinessBase<ValviVik.CribMaster.Data.STATION>.Get(item.CribBin);
					}
					catch (Exception ex2)
					{
						ATRLiteManager.SetDisconnected(ex2);
						flag = false;
						// A failed station lookup stops the loop, so later entries stay false.
						break;
					}
					if (sTATION != null && !string.IsNullOrEmpty(sTATION.Item))
					{
						BinQuantityChanger binQuantityChanger = BinQuantityChanger.Create(sTATION);
						binQuantityChanger.ReasonCode = reasonCode;
						if (flag2)
						{
							binQuantityChanger.CountOptions = InventoryManager.CountFlags.IsAdjustment;
						}
						binQuantityChanger.EmployeeId = (string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee) ? ATRLiteManager.DefaultEmployee : ATRLiteManager.Global.CurrentEmployee);
						// The issued quantity is subtracted: a bin of 20 with an issue of 3
						// becomes 17, and with an issue of -5 becomes 25.
						binQuantityChanger.NewBinQuantity = sTATION.BinQuantity.GetValueOrDefault(0) - item.Quantity;
						try
						{
							ATRLiteManager.Logger.InfoFormat("Automatically adjusting the quantity on cribbin {0} from {1} to {2}", item.CribBin, binQuantityChanger.OldBinQuantity, binQuantityChanger.NewBinQuantity);
							binQuantityChanger = binQuantityChanger.Save();
							dictionary[item.PIOID] = true;
						}
						catch (Exception ex3)
						{
							ATRLiteManager.Logger.Error($"Unable to adjust scale {item.CribBin} quantity from {binQuantityChanger.OldBinQuantity} to {binQuantityChanger.NewBinQuantity}", ex3);
							flag = false;
						}
					}
				}
				// The screen refresh is posted through the UI synchronization context, and is
				// skipped when none is returned.
				SynchronizationContext synchronizationContext = UIController.Global.RequestSynchronizationContext();
				if (synchronizationContext != null)
				{
					synchronizationContext.Post(delegate
					{
						UIController.Global.ActiveScreen.Refresh();
					}, null);
				}
				// Receive and adjust screens refresh only the station download in the background;
				// otherwise a full sync is started.
				if (receiveOrAdjust)
				{
					ThreadPool.QueueUserWorkItem(delegate
					{
						DataDownloader.GetStations();
					}, null);
				}
				else
				{
					ATRLiteManager.Global.DoFullSyncAsync();
				}
			}
			return dictionary;
		}

		/// <summary>
		/// Removing each handler before adding it keeps only one subscription when the same machine
		/// is assigned more than once. A non-null interface of another type throws at the cast.
		/// </summary>
		public ValviVik.ATR.Hardware.Hardware.IWeighStation Machine
		{
			get
			{
				return _machine;
			}
			set
			{
				_machine = value;
				if (_machine != null)
				{
					_machine.WeightAdded -= this.Machine_WeightAdded;
					_machine.WeightAdded += this.Machine_WeightAdded;
					if (_machine.HardwareInterface != null)
					{
						WeighStationMachineInterface weighStationMachineInterface = (WeighStationMachineInterface)_machine.HardwareInterface;
						if (weighStationMachineInterface != null)
						{
							weighStationMachineInterface.OverCapacity -= m_OverCapacity;
							weighStationMachineInterface.OverCapacity += m_OverCapacity;
						}
					}
				}
			}
		}

		/// <summary>
		/// Readings that cannot be mapped to a crib-bin are ignored. A negative weight is reported
		/// as below zero and any other reading as over capacity.
		/// </summary>
		private void m_OverCapacity(string id, int channel, double weight)
		{
			string cribBin = Machine.GetCribBin(id, channel);
			if (cribBin == null)
			{
				return;
			}
			string text = $"Crib {Machine.Crib} Scale {cribBin} {((weight < 0.0) ? "Below Zero" : "Over Capacity")} - Weight {weight}";
			ATRLiteManager.Logger.Warn(text);
			EventLogger.Log(text, EventLogTypes.Information, "WEIGHSTATION", Machine.Crib.ToString());
			Control activeScreen = UIController.Global.ActiveScreen;
			// The warning pops up only outside the open, show, initial and issue screens, and only
			// when the bin has an item assigned.
			if (!(activeScreen is AfterOpenScreen) && !(activeScreen is WhileOpenScreen) && !(activeScreen is ShowScreen) && !(activeScreen is InitialScreen) && !(activeScreen is IssueScreen) && !string.IsNullOrEmpty(ValviVik.ATR.Data.STATION.GetField<string>("Item", cribBin)))
			{
				ATRLiteManager.Global.OnWarningMessage(text, MessageBoxButtons.OK, true);
			}
		}

		/// <summary>
		/// newQuantity is the number of items now on the scale. A value of 0 zeros the scale after
		/// confirmation. Otherwise the unit weight is the scale weight divided by the count, so
		/// 250.0 for 50 items gives 5.0. The outcome is shown to the user and returned.
		/// </summary>
		public bool Adjust(string cribBin, int newQuantity)
		{
			ProgressBarForm.ShowIndefinite("Scanning");
			ATRLiteManager.Logger.InfoFormat("Attempting to adjust crib-bin {0}", cribBin);
			bool flag = false;
			WeighStationMachineInterface weighStationMachineInterface = (WeighStationMachineInterface)Machine.HardwareInterface;
			double weight = weighStationMachineInterface.GetWeight(cribBin, false);
			// Sentinel or NaN readings mean the scale did not answer; the progress bar is stopped
			// before returning in that case.
			if (double.IsNaN(weight) || weight == double.MaxValue || weight == double.MinValue)
			{
				ATRLiteManager.Logger.ErrorFormat("Strange total weight on crib-bin {0} = {1}", cribBin, weight);
				ATRLiteManager.Logger.Error("Unable to adjust station unit weight");
				ProgressBarForm.StopIndefinite();
				return false;
			}
			ProgressBarForm.StopIndefinite();
			ATRLiteManager.Logger.InfoFormat("Weight for crib-bin {0} retrieved: weight = {1}", cribBin, weight);
			ValviVik.CribMaster.Data.STATION sTATION = WORMapper.WORMapperBusinessBase<ValviVik.CribMaster.Data.STATION>.Get(cribBin);
			ValviVik.ATR.Data.STATION sTATION2 = WORMapper.WORMapperBusinessBase<ValviVik.ATR.Data.STATION>.Get(cribBin);
			int num = newQuantity;
			ATRLiteManager.Logger.InfoFormat("Bin quantity for crib-bin {0} retrieved: qty = {1}", cribBin, num);
			if (num == 0)
			{
				string text = string.Format(CommonResources.ATRMessage.Scale_bin_ID_0_Make_sure_all_items_are_removed_but_leave_the_container_on_the_scale_Press_OK_to_proceed, cribBin);
				if (UIController.Global.UserInteractionRequest(text, CommonResources.ATRMessage.Set_Scale_to_Zero, MessageBoxButtons.OKCancel) == DialogResult.OK)
				{
					ATRLiteManager.Logger.InfoFormat("Zeroing scale: crib-bin = {0}", cribBin);
					flag = new ScaleCommand(weighStationMachineInterface.Port).ZeroScale(cribBin);
				}
				else
				{
					flag = false;
				}
			}
			else if (weight == double.NaN || weight == double.MinValue || weight == double.MaxValue || weight <= 0.0001)
			{
				flag = false;
				ATRLiteManager.Logger.ErrorFormat("Strange total weight on crib-bin {0} = {1}", cribBin, weight);
				ATRLiteManager.Logger.Error("Unable to adjust station unit weight");
			}
			else
			{
				double num2 = weight / (double)num;
				// Example: 0.5 spread over 10000 items gives 0.00005, which is rejected; the
				// method returns before the last weight is stored.
				if (num2 < 0.0001)
				{
					ATRLiteManager.Global.OnErrorMessage(string.Format(CommonResources.ATRMessage.Unable_to_set_unit_weight_on_cribbin_0, cribBin), string.Format(CommonResources.ATRMessage.Unable_to_set_unit_weight_on_cribbin_0_Unit_weight_of_1_is_too_small_Please_try_again, cribBin, weight), MessageBoxButtons.OK, false);
					return false;
				}
				ATRLiteManager.Logger.InfoFormat("New unit weight on crib-bin {0} = {1}", cribBin, num2);
				sTATION2.UnitWeight = (decimal)num2;
				// Both station records get the new unit weight, but only the central record is
				// saved here; the local record is saved below with the new last weight.
				sTATION.UnitWeight = (decimal)num2;
				try
				{
					sTATION = sTATION.Save();
					flag = true;
				}
				catch (Exception ex)
				{
					ATRLiteManager.Logger.Error("Unable to adjust station unit weight", ex);
					flag = false;
				}
			}
			// The scale is read again after zeroing or re-weighting, and the reading is stored as
			// the local station's last weight, even when the adjustment failed.
			weight = weighStationMachineInterface.GetWeight(cribBin, false);
			sTATION2.LastTransWeight = (decimal)weight;
			sTATION2 = sTATION2.Save();
			string message = string.Empty;
			if (flag)
			{
				message = ((num != 0) ? string.Format(CommonResources.ATRMessage.Bin_0_adjusted_successfully_New_unit_weight_1, cribBin, (sTATION.UnitWeight.HasValue ? sTATION.UnitWeight.GetValueOrDefault() : 0.0m)) : string.Format(CommonResources.ATRMessage.Bin_0_zeroed_successfully, cribBin));
			}
			else
			{
				message = ((num != 0) ? string.Format(CommonResources.ATRMessage.Unable_to_adjust_bin_0_Please_try_again, cribBin) : string.Format(CommonResources.ATRMessage.Unable_to_zero_bin_0_Please_try_again, cribBin));
			}
			string caption = CommonResources.ATRMessage.Adjustment_successful;
			if (!flag)
			{
				caption = CommonResources.ATRMessage.Adjustment_failed;
			}
			UIController.Global.UserInteractionRequest(message, caption, MessageBoxButtons.OK);
			return flag;
		}

		/// <summary>
		/// For each bin, the first listed transfer to that bin with a positive transfer quantity
		/// counts as received. Bins without one raise Received with false. The method returns true
		/// on every path. Bin names are compared with case.
		/// </summary>
		private bool CompleteTransfers(List<string> bins)
		{
			if (UIController.Global.ActiveScreen is CompleteTransfersScreen completeTransfersScreen)
			{
				List<TransferRequest> list = completeTransfersScreen.GetTransfers().ToList();
				if (list == null || list.Count == 0)
				{
					return true;
				}
				{
					foreach (string cb in bins)
					{
						TransferRequest transferRequest = list.Where((TransferRequest o) => !string.IsNullOrEmpty(o.CribBinTo) && o.CribBinTo.Equals(cb)).Where((TransferRequest o) => o.TsfQuantity > 0).FirstOrDefault();
						if (transferRequest == null || transferRequest.TsfQuantity == 0)
						{
							OnReceive(cb, success: false);
							continue;
						}
						OnReceive(cb, success: true);
						if (RecalcUnitWeights(cb, transferRequest.TsfQuantity))
						{
							Adjust(cb, transferRequest.TsfQuantity);
						}
					}
					return true;
				}
			}
			return true;
		}

		/// <summary>
		/// Transfer mode handles transfers first, but the receive screen is checked in any mode.
		/// Only purchase-order lines whose own CribBin matches, with a positive received quantity,
		/// raise Received. Bins without such a line raise nothing here.
		/// </summary>
		public void Receive(List<string> bins, ReceiveModes mode)
		{
			if (bins == null || bins.Count == 0)
			{
				return;
			}
			if (mode == ReceiveModes.Transfers)
			{
				CompleteTransfers(bins);
			}
			if (UIController.Global.ActiveScreen is ReceiveScreen receiveScreen)
			{
				ReceiveOneItemList pOList = receiveScreen.POList;
				if (pOList == null || pOList.Count == 0)
				{
					return;
				}
				{
					foreach (string cb in bins)
					{
						foreach (ReceiveOneItem item in pOList.Where((ReceiveOneItem o) => !string.IsNullOrEmpty(o.CribBin) && o.CribBin.Equals(cb) && o.RecdQuantity > 0))
						{
							if (item != null && item.RecdQuantity != 0)
							{
								OnReceive(cb, success: true);
								if (RecalcUnitWeights(cb, item.RecdQuantity))
								{
									Adjust(cb, item.RecdQuantity);
								}
							}
							else
							{
								OnReceive(cb, success: false);
							}
						}
					}
					return;
				}
			}
		}

		/// <summary>
		/// Offers a unit-weight recalculation only for a positive quantity on a bin whose local
		/// quantity is zero or null. For example, receiving 10 into an empty bin asks the user, and
		/// Yes leads the callers to run Adjust with 10.
		/// </summary>
		private bool RecalcUnitWeights(string bin, int quantity)
		{
			if (quantity > 0 && WORMapper.WORMapperBusinessBase<ValviVik.ATR.Data.STATION>.GetField<int?>("BinQuantity", bin).GetValueOrDefault(0) == 0)
			{
				return UIController.Global.UserInteractionRequest(string.Format(CommonResources.ATRMessage.AskToRecalcUnitWeight, quantity, bin), "", MessageBoxButtons.YesNo) == DialogResult.Yes;
			}
			return false;
		}

		private void OnReceive(string cribBin, bool success)
		{
			// Handlers run synchronously on the calling thread; with no subscribers nothing
			// happens.
			this.Received?.Invoke(cribBin, success);
		}

		public event ReceiveReporter Received;

		/// <summary>
		/// A new argument object is created on each call. The kit check reads SingleItemWeight from
		/// it.
		/// </summary>
		public WeighBinArgs GetBinArgs(string cribBin)
		{
			return new HelperWeighBinArgs(cribBin);
		}
	}
}
