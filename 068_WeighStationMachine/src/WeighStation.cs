/*
 * Runs a passive-issue weigh station. BeginIssue unlocks the door and arms a shared one-shot
 * timer. Door-switch events re-arm or cancel that timer, and when it fires it calls OnEndIssue on
 * every weigh station. OnEndIssue turns the recorded scale weight changes into issue quantities
 * and raises EndIssue. Between sessions, a separate diagnostic timer samples this crib's last
 * reported weights and flags erratic or drifting scales. The static fields are shared by all
 * WeighStation instances, so lock, unlock and unsubscribe cover every crib in the issuing list,
 * and Initialize must run before BeginIssue because it creates the shared timer and the helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Hardware.Hardware;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls;
using System.IO;
using EventLogTypes = ValviVik.CribMaster.Data.EventLogTypes;

namespace WeighStationMachine
{
	public partial class WeighStation : IWeighStation, IPassiveIssue, ICount, IAdjust, IReceive, ISupplyMachineUserInterface, IAnalyzeScalePerformance, IShowCheckoutItems
	{
		/// <summary>
		/// Built in the constructor with no due time, so it stays idle until StartDiagPolling gives
		/// it an interval; StopDiagPolling sets it back to idle.
		/// </summary>
		private System.Threading.Timer _diagPollingTimer;

        /// <summary>
        /// Lets CustomScreenLogic wrap the transitions only once; a second pass would wrap the
        /// wrappers and run the login and logout extras twice.
        /// </summary>
        private bool _alreadyFired = false;

		/// <summary>
		/// Diagnostic samples per crib bin, pruned to the last 30 minutes on each poll and cleared
		/// by StopDiagPolling.
		/// </summary>
		private Dictionary<string, List<TimestampedWeight>> _weightsOverTime = new Dictionary<string, List<TimestampedWeight>>();
		/// <summary>
		/// Bins already flagged during this polling run; they are skipped until StopDiagPolling
		/// clears the list.
		/// </summary>
		private List<string> _badScales = new List<string>();

		/// <summary>
		/// Shared by all stations. When true, OnEndIssue must stop monitoring and create issues.
		/// BeginIssue sets it false when the door starts closed; an Open switch event or a close
		/// outside a session sets it true.
		/// </summary>
		internal static bool _doorActuallyOpened = true;
		private static object _issuingLock = new object();
		/// <summary>
		/// Cribs taking part in the current issue, guarded by _issuingLock. The static door
		/// handlers use it to choose which machines to lock or unlock, and OnEndIssue empties it.
		/// </summary>
		private static List<int> _machinesIssuing = new List<int>();

		private class TimestampedWeight
		{
			public DateTime Timestamp { get; set; }
			public Double Weight { get; set; }
		}
		/// <summary>
		/// Taken with TryEnter, so a timer tick that overlaps a running poll is skipped rather than
		/// queued.
		/// </summary>
		private object _diagLock = new object();

		/// <summary>
		/// Only wires hardware and callbacks; the machine is not usable until Initialize has run.
		/// </summary>
		public WeighStation()
		{
			_initialized = false;
			_hardwareInterface = new WeighStationMachineInterface();
			_hardwareInterface.LockMechanism = new AccuDrawerCAHardware.CADoorLock();
			_hardwareInterface.Switch = new AccuDrawerCAHardware.SerialPortDoorSwitch();

			// The delegate is later handed the UI transition table, so login and logout can be
			// wrapped with polling control.
			UIController.Global.CustomScreenFlowDelegate = CustomScreenLogic;

			_diagPollingTimer = new Timer(DiagPollingCallback);
		}

		/// <summary>
		/// The interface is fixed at construction; assigning it throws.
		/// </summary>
		public IMachineHardwareInterface HardwareInterface
		{
			get
			{
				return _hardwareInterface;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// One-shot timer that ends the issue after the door has stayed closed for GetDoorTime();
		/// it is created disabled in Initialize.
		/// </summary>
		private static Timer _timer;
        bool _initialized;
		internal bool Initialized
		{
			get
			{
				return _initialized;
			}
		}

		public void Initialize()
		{
			// Initialize everything

			_timer = new Timer(TimerCallBack, this, -1, -1);
			_hardwareInterface.Initialize();

			// At most 10 reports are made: tries is decremented after each test, so it ends at -1
			// if the door never closes, or at 7 if the door closes after the third report.
			int tries = 10;
			while(_hardwareInterface.IsDoorOpen() && tries-- > 0)
				MachineManager.GlobalManager.OnMachineError("Please close the door.", new Exception("Door open during machine initialization"));

			// Initialization still continues after this last report.
			if (tries <= 0 && _hardwareInterface.IsDoorOpen())
				MachineManager.GlobalManager.OnMachineError("Unable to complete machine initialization with open door.", new Exception("Door open during machine initialization"));

			// Door opening stops diagnostics. Closing with no one logged in forces a scan, so
			// items moved outside a session are still recorded.
			MachineManager.GlobalManager.DoorSwitch += (ss) =>
			{
			    if (ss == SwitchState.Open)
			    {
			        StopDiagPolling();
			        ATRLiteManager.Global.StopeIndefiniteProgressBar();
			        if (string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee))
			        {
						// Door was opened outside user session
						EventLogger.Log("WeighStation door opened outside of normal session", EventLogTypes.ERROR, "WEIGHSTATION", Crib.ToString());
					}
			    }
			    else if(ss == SwitchState.Closed && string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee))
			    {
					// If it wasn't, scan scales
					ATRLiteManager.Global.StartIndefiniteProgressBar("Scanning");
                    // Forces OnEndIssue to stop monitoring and build issues even though BeginIssue
                    // was never called.
                    _doorActuallyOpened = true;
                    OnEndIssue();
					ATRLiteManager.Global.StopeIndefiniteProgressBar();

					StartDiagPolling();
			    }
			};
			// The helper is stored on the hardware interface through the Helper property, so
			// CreateIssues can reach it as inter.Helper.
			Helper = InstantiateHelper(this);
			Helper.Initialize();
			_initialized = true;


			// Checks every 50 ms until every WeighStation known to the manager reports
			// Initialized, and only then starts diagnostics.
			ThreadPool.QueueUserWorkItem(state =>
			{
				while(!MachineManager.GlobalManager.Machines.Where(m => m is WeighStation).Select(m => m as WeighStation).All(w => w.Initialized)) // wait for all weighstation machines to be initialized
					Thread.Sleep(50);

				StartDiagPolling();
			});
		}

		private void StartDiagPolling()
		{
			// Settings are reloaded for this crib on every start, so a changed ConstantPolling or
			// interval takes effect at the next logout or door close.
			_settings = (WeighStationMachine.Properties.Settings)WeighStationMachine.Properties.Settings.Default.GetCribSettings(this.Crib, this.GetType());

			WeighStationMachineInterface.CancelMonitoring = false;

			if (_settings.ConstantPolling)
			{
				MachineManager.OnLogEvent(this, "Starting diag polling");
				// The interval is configured in seconds; for example, 60 becomes 60000 ms, which
				// is both the first delay and the period.
				int pollingInterval = _settings.DiagPollingInterval * 1000;
				_diagPollingTimer.Change(pollingInterval, pollingInterval);
			}
		}

		private void StopDiagPolling()
		{
			MachineManager.OnLogEvent(this, "Stopping diag polling");
			// The flag set here makes a running DiagPollingCallback leave its loop; the cleared
			// history means the next run starts with no samples or flags.
			WeighStationMachineInterface.CancelMonitoring = true;
			_diagPollingTimer.Change(-1, -1);

			_badScales.Clear();
			_weightsOverTime.Clear();
		}

		private void DiagPollingCallback(object state)
		{
			MachineManager.OnDebugLogEvent(this, "Diag polling callback ENTER");

			// Does nothing while monitoring is cancelled or while another tick still holds the
			// lock.
			if (!WeighStationMachineInterface.CancelMonitoring && Monitor.TryEnter(_diagLock))
			{
				try
				{
					_hardwareInterface.StopMonitoring(true);

					List<KeyValuePair<string, double>> currentWeights;
					// Copies a snapshot of this crib's bins under the shared lock, so the checks
					// below do not hold that lock.
					lock (ScaleCommand._lastWeightLocker)
					{
						currentWeights = ScaleCommand._lastReportedWeight.Where(pair => MachineManager.GlobalManager.CribBinProvider(Crib).Contains(pair.Key)).ToList();
					}

					DateTime now = DateTime.Now;

					// log any weights that have changed
					try
					{
						foreach (KeyValuePair<string, double> currentWeight in currentWeights)
						{
							// Lets StopDiagPolling interrupt a poll that is in progress.
							if (WeighStationMachineInterface.CancelMonitoring)
								break;

							string cribBin = currentWeight.Key;

							// skip the check if the bad scale was already found
							if (!_badScales.Contains(cribBin))
							{
								bool timeToTest = false;

								// Null on a bin's first sample, which skips the jump check for
								// that pass.
								TimestampedWeight lastWeight = null;
								if (!_weightsOverTime.ContainsKey(cribBin))
								{
									_weightsOverTime.Add(cribBin, new List<TimestampedWeight>());
								}
								else
								{
									lastWeight = _weightsOverTime[cribBin].Last();
								}

								_weightsOverTime[cribBin].Add(new TimestampedWeight() { Timestamp = now, Weight = currentWeight.Value });

								// check if too much time has passed from the last check, if so, do the check, but remove old weights
								IEnumerable<DateTime> dates = _weightsOverTime[cribBin].Select(tsw => tsw.Timestamp);
								// Measured before pruning. With samples every 5 minutes, the
								// sample at minute 30 makes the span 30 minutes, so the window
								// test runs over all seven samples.
								timeToTest = (dates.Max() - dates.Min()).TotalMinutes >= 30;

								// remove any weight over 30 minutes old during diag polling
								_weightsOverTime[cribBin].RemoveAll(tsw => tsw.Timestamp < now.Subtract(TimeSpan.FromMinutes(30)));

								// find the max drift of the current channel
								string scaleId;
								int channel;
								WeighStationMachineInterface.ParseCribBin(cribBin, out scaleId, out channel);
								// The bin's tolerance for this channel, used to scale both checks
								// below.
								double maxDrift = GetMaxDrift(scaleId, channel);

								// do a simple check to see if the current weight and the last weight are different
								if (!WeighStationMachineInterface.CancelMonitoring && lastWeight != null && Math.Abs(currentWeight.Value - lastWeight.Weight) >= maxDrift * 2.5)
								{
									EventLogger.Log("ERRATIC SCALE : {0}", EventLogTypes.ERROR, "SCALE ERROR", Crib.ToString(), cribBin);
									_badScales.Add(cribBin);
								}
								else if (!WeighStationMachineInterface.CancelMonitoring)
								{
									// last N minutes test (unless we've found a bad scale)
									// in the mean time we just do a rough cut
									if (timeToTest)
									{
										IEnumerable<double> lastDrift = _weightsOverTime[cribBin].Select(w => w.Weight);
										var totalDrift = lastDrift.Max() - lastDrift.Min();
										// Out of variance means a spread across the window of at
										// least 2 times maxDrift; with maxDrift 0.4, readings from
										// 5.0 to 5.8 flag the bin.
										if (totalDrift >= maxDrift * 2)
										{
											EventLogger.Log("Scale out of variance : {0}", EventLogTypes.ERROR, "SCALE ERROR", Crib.ToString(), cribBin);
											_badScales.Add(cribBin);
										}
									}
								}
							}
						}
					}
					catch
					{}
					finally
					{
						// Discards weight changes recorded during polling, so CreateIssues does
						// not later turn them into issues.
						_hardwareInterface.WeightChanges.Clear();
					}
				}
				finally
				{
					// Reached only when TryEnter succeeded, so the lock is never released without
					// being held.
					Monitor.Exit(_diagLock);
				}
			}
			
			MachineManager.OnDebugLogEvent(this, "Diag polling callback EXIT");
		}

		/// <summary>
		/// Wraps every LoginAccepted and Logout transition. Login runs the default action, then
		/// either checks offsets when not constantly polling or stops diagnostics; logout runs the
		/// default action, then restarts polling.
		/// </summary>
		private void CustomScreenLogic(ref Dictionary<UIController.States, Dictionary<UIController.Transitions, Action>> transitionTable)
		{
			// Custom screen flow for weigh stations

			if (_alreadyFired)
				return;
			_alreadyFired = true;

			// The keys are collected into a list first, and the wrappers read _settings at login
			// time, so settings must already have been loaded by StartDiagPolling or OnEndIssue.
			var screensWithInsertLogic = new List<UIController.States>(transitionTable.Where(o => o.Value.ContainsKey(UIController.Transitions.LoginAccepted)).Select(o => o.Key));

			foreach (UIController.States screen in screensWithInsertLogic)
			{
				// Held in a per-screen local, so each wrapper calls its own screen's original
				// action.
				Action theAction = transitionTable[screen][UIController.Transitions.LoginAccepted];
				transitionTable[screen][UIController.Transitions.LoginAccepted] = () =>
				{
					theAction(); // default action - should go direct to the issue screen

					if (_hardwareInterface != null && !_settings.ConstantPolling)
					{
						MachineManager.OnLogEvent(this, "Checking Offsets on Login");
						_hardwareInterface.StopMonitoring(true);
					}
					else
					{
						StopDiagPolling();
					}
				};
			}

			var screensWithLogoutLogic = new List<UIController.States>(transitionTable.Where(o => o.Value.ContainsKey(UIController.Transitions.Logout)).Select(o => o.Key));

			foreach (UIController.States screen in screensWithLogoutLogic)
			{
				Action theAction = transitionTable[screen][UIController.Transitions.Logout];
				transitionTable[screen][UIController.Transitions.Logout] = () =>
				{
					theAction(); // default action

					StartDiagPolling();
				};
			}
		}

		/// <summary>
		/// Clears the bin's stored offset and lets the helper adjust the quantity. It then writes
		/// the current reading into _allWeights so the next comparison does not count the adjusted
		/// stock as a pick or an add. Returns false when there is no helper.
		/// </summary>
		public bool Adjust(string cribBin, int newQuantity)
		{
			if (Helper != null)
			{
				ScaleCommand.ClearOffset(cribBin);

				bool success = Helper.Adjust(cribBin, newQuantity);

				// now update our scale data so we don't see this as a new item
				double weight = _hardwareInterface.GetWeight(cribBin, false);
				string scale;
				int channel;
				WeighStationMachineInterface.ParseCribBin(cribBin, out scale, out channel);
				// Updated only when the scale already has an entry.
				if (_hardwareInterface._allWeights.ContainsKey(scale))
				{
					_hardwareInterface._allWeights[scale][channel] = weight;
				}

				return success;
			}
			return false;
		}

		/// <summary>
		/// Forwards the helper's Received reports through this machine's event only while the call
		/// runs. Unsubscribing with a new delegate works because delegates with the same target and
		/// method compare equal.
		/// </summary>
		public void Receive(List<string> bins, ReceiveModes mode)
		{
			if (Helper != null)
			{
				Helper.Received += new ReceiveReporter(Helper_Received);
				Helper.Receive(bins, mode);
				Helper.Received -= new ReceiveReporter(Helper_Received);
			}
		}

		private void Helper_Received(string cribBin, bool successful)
		{
			if (Received != null)
				Received(cribBin, successful);
		}

		/// <summary>
		/// Loads the first file Directory.GetFiles returns matching *WeighStationUtilities.dll from
		/// the base directory, creates WeighStationUtilities.WeighStationHelper from it, and links
		/// the helper back to the machine. Returns null when loading yields null.
		/// </summary>
		internal static IWeighStationHelper InstantiateHelper(IWeighStation machine)
		{
			Type type = null;
			// Try local dir
			string[] dllFiles = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*WeighStationUtilities.dll");
			if (dllFiles.Length > 0)
			{
				Assembly desktopViewAssembly = Assembly.LoadFile(dllFiles[0]);
				if (desktopViewAssembly == null)
				{
					return null;
				}

				type = desktopViewAssembly.GetType("WeighStationUtilities.WeighStationHelper");
			}

			IWeighStationHelper helper = Activator.CreateInstance(type) as IWeighStationHelper;
			helper.Machine = machine;

			return helper;
		}

		// I'm creating a shortcut here 
		public IWeighStationHelper Helper
		{
			get
			{
				// Kept on the hardware interface, so the machine and the interface share one
				// helper.
				return _hardwareInterface.Helper;
			}

			set
			{
				_hardwareInterface.Helper = value;
			}
		}

		public int Crib
		{
			get
			{
				return _hardwareInterface.Crib;
			}

			set
			{
				_hardwareInterface.Crib = value;
			}
		}

		public IssueMode MachineIssueMode
		{
			get
			{
				return IssueMode.Passive;
			}
		}

		public void Dispose()
		{
			// The hardware is disposed first; StopDiagPolling then cancels the timer before the
			// timer itself is disposed.
			_hardwareInterface.Dispose();
			StopDiagPolling();
			_diagPollingTimer.Dispose();
		}

		public bool BeginIssue()
		{
			// Returns true at once; the unlock happens on a pool thread, so the result does not
			// show whether it succeeded.
			ThreadPool.QueueUserWorkItem(BeginIssue, this);

			return true;
		}

		public event Action<IPassiveIssue, TimeSpan> Scan;
		public event Action<IPassiveIssue, IList<PassiveIssueObject>> EndIssue;

        WeighStationMachine.Properties.Settings _settings;

		/// <summary>
		/// Stops diagnostics, registers this crib as issuing, subscribes the static door handler
		/// and starts monitoring. If the door is closed, it also unlocks and starts the door
		/// countdown.
		/// </summary>
		private void BeginIssue(object state)
		{
			StopDiagPolling();

			MachineManager.OnLogEvent(this, string.Format("Weigh Station Begin Issue Crib {0}", Crib));

			// Added under the lock because the static handlers read this list from other threads.
			lock (_issuingLock)
			{
				_machinesIssuing.Add(this.Crib);
			}

			// TimerCallBack removes this subscription when the issue ends.
			_hardwareInterface.DoorSwitch += new Action<SwitchState>(Switch_DoorSwitch);

			_hardwareInterface.StartMonitoring();
			// When the door starts closed, the timer is armed at once, so if no one opens it
			// within GetDoorTime() the issue ends with _doorActuallyOpened false and no issues are
			// created.
			if (!_hardwareInterface.IsDoorOpen()) // <= it's possible that the scales are "Pre-Opened", so ensure we detect and account for that 
			{
				_doorActuallyOpened = false;
				_hardwareInterface.Unlock();
				_timer.Change(GetDoorTime(), Timeout.Infinite);
			}
		}

		public string DefaultReasonCode
		{
			get
			{
				// Comes from the settings last loaded by StartDiagPolling or OnEndIssue.
				return _settings.DefaultReasonCode;
			}
		}

		// this will fire after the door has been locked for X milliseconds.  This will wake up the polling thread
		private static void TimerCallBack(object o)
		{
            // This call was added to allow the scales to fully stop, otherwise sometimes an extra pick up is not identified, causing a loss calculation and an unnecessary additional issue
			Thread.Sleep(500);

			// A machine or its hardware interface may carry the switch; ?? prefers the machine
			// itself.
			foreach (IDoorSwitch componentWithSwitch in MachineManager.GlobalManager.Machines.Where(m => (m is IDoorSwitch || m.HardwareInterface is IDoorSwitch) && _machinesIssuing.Contains(m.Crib)).Select(m => m as IDoorSwitch ?? m.HardwareInterface as IDoorSwitch))
			{
				MachineManager.OnDebugLogEvent(componentWithSwitch, "Unsubscribing door switch event");
				componentWithSwitch.DoorSwitch -= new Action<SwitchState>(Switch_DoorSwitch);
			}

			// Every weigh station ends its issue, not only the issuing cribs, and each runs on its
			// own pool thread so the stations scan in parallel.
			foreach (IWeighStation scales in MachineManager.GlobalManager.Machines.Where(m => m is IWeighStation).Select(m => m as IWeighStation))
			{
				ThreadPool.QueueUserWorkItem((object state) =>
				{
					IWeighStation station = state as IWeighStation;
					if (station != null)
						station.OnEndIssue();
				}, scales);
			}
		}

		private static void Switch_DoorSwitch(SwitchState obj)
		{
			MachineManager.OnLogEvent(typeof(WeighStation), "Door Switched! New state: {0}", obj.ToString());

			if (obj == SwitchState.Closed)
			{
				// Acts only when every door reports closed; with two stations and one door still
				// open, nothing is unlocked and the timer is not re-armed until that door closes
				// too.
				if(MachineManager.GlobalManager.Machines.Where(m => m is IDoorSwitch || m.HardwareInterface is IDoorSwitch).Select(m => m as IDoorSwitch ?? m.HardwareInterface as IDoorSwitch).All(m => !m.IsDoorOpen()) )
				{
					lock (_issuingLock)
					{
						foreach (ILockable componentWithLock in MachineManager.GlobalManager.Machines.Where(m => (m is ILockable || m.HardwareInterface is ILockable) && _machinesIssuing.Contains(m.Crib)).Select(m => m as ILockable ?? m.HardwareInterface as ILockable))
						{
							ThreadPool.QueueUserWorkItem((state) =>
							{
								ILockable lockable = state as ILockable;
								if (lockable != null)
                                    lockable.Unlock();
							}, componentWithLock);
						}
					}
					// Each full close restarts the whole GetDoorTime() countdown.
					_timer.Change(GetDoorTime(), Timeout.Infinite);
				}
			}
			else if (obj == SwitchState.Open)
			{
				// dont call EndIssue, which starts a scan, until after we know all the scales have recieved updates
                _doorActuallyOpened = true;

				lock (_issuingLock)
				{
					foreach (ILockable componentWithLock in MachineManager.GlobalManager.Machines.Where(m => (m is ILockable || m.HardwareInterface is ILockable) && _machinesIssuing.Contains(m.Crib)).Select(m => m as ILockable ?? m.HardwareInterface as ILockable))
					{
						ThreadPool.QueueUserWorkItem((state) =>
						{
							ILockable lockable = state as ILockable;
							if (lockable != null)
								lockable.Lock();
						}, componentWithLock);
					}
				}

				// Cancels any pending end, so the issue cannot be closed while a door is open.
				_timer.Change(Timeout.Infinite, Timeout.Infinite);
			}
		}

	    private void OnScan(TimeSpan time)
	    {
	        if (Scan != null)
	            Scan(this, time);
	    }

		/// <summary>
		/// Waits while the door is open, reporting each second, and waits for any diagnostic poll
		/// to finish. It then resets the cancel flag, empties the issuing list, reloads settings
		/// and raises Scan. Issues are built only if the door was opened, and EndIssue is raised
		/// even with an empty list.
		/// </summary>
		public void OnEndIssue()
		{
			MachineManager.OnDebugLogEvent(this, string.Format("Weigh station end issue - Crib {0}", Crib));

		    while (_hardwareInterface.IsDoorOpen())
		    {
		        MachineManager.GlobalManager.OnMachineError("Please close the door.", new Exception("Door open while attempting to scan"));
		        Thread.Sleep(1000);
		    }

		    while (_hardwareInterface.CurrentlyDiagPolling)
		    {
		        MachineManager.OnLogEvent(this, "Waiting for diag polling to finish");
		        Thread.Sleep(1000);
		    }

            WeighStationMachineInterface.CancelMonitoring = false;

			// clear the list of cribs processing an issue
			lock (_issuingLock)
			{
				// Clears every crib, not just this one; the first station to get here empties the
				// list for all of them.
				_machinesIssuing.Clear();
			}

			_settings = (WeighStationMachine.Properties.Settings)WeighStationMachine.Properties.Settings.Default.GetCribSettings(this.Crib, this.GetType());

            OnScan(TimeSpan.FromSeconds(0));

			if (_doorActuallyOpened)
			{
				_hardwareInterface.StopMonitoring(false);
			}

			// Throws before EndIssue is raised, so listeners get no result for this issue.
			if (Helper == null)
				throw new Exception(CommonResources.ATRMessage.Unable_to_complete_Weigh_Station_issue);

			List<PassiveIssueObject> issues = new List<PassiveIssueObject>();
			try
			{
                if (_doorActuallyOpened)
                {
                    CreateIssues(this, issues, _settings);
                }
			}
			catch(Exception ex)
			{
				MachineManager.OnLogEvent(this, "Weigh Station Error: {0}\r\n{1}", ex.Message, ex.StackTrace);
			}
			finally
			{
				// Always cleared, even after an exception, so the next issue starts with no stale
				// changes.
				_hardwareInterface.WeightChanges.Clear();
			}

			if (EndIssue != null)
				EndIssue(this, issues);
		}

		internal static void CreateIssue(IWeighStation scales)
		{
		}

		/// <summary>
		/// Converts each recorded weight change into an issue quantity for its bin. Invalid
		/// readings, unmapped channels, bins with a NaN unit weight and changes too small to pass
		/// ThresholdTest are skipped.
		/// </summary>
		internal static void CreateIssues(IWeighStation scales, List<PassiveIssueObject> issues, WeighStationMachine.Properties.Settings settings)
		{
			WeighStationMachineInterface inter = scales.HardwareInterface as WeighStationMachineInterface;

			MachineManager.OnDebugLogEvent(scales, string.Format("{0} weight changes to process", inter.WeightChanges.Count));

			foreach (WeighStationMachineInterface.WeightChangedEventArgs weightChange in inter.WeightChanges)
			{
				if ( Double.IsNaN(weightChange.NewWeight) || weightChange.NewWeight == Double.MaxValue || weightChange.NewWeight == Double.MinValue )
				{
					// reading was no good, skip it
					continue;
				}

				string cribBin = scales.GetCribBin(weightChange.ScaleId, weightChange.Channel);

				// make sure we got a valid cribbin
				if (string.IsNullOrEmpty(cribBin))
					continue;

				WeighBinArgs argsForCribBin = inter.Helper.GetBinArgs(cribBin);
				double singleItemWeight = argsForCribBin.SingleItemWeight;
				if (!double.IsNaN(singleItemWeight))
				{
					int quantity = argsForCribBin.CurrentBinQty;

					double previousWeight = argsForCribBin.PrevBinWeight;
					// A stored previous weight of 0 is treated as unknown, and the old weight
					// recorded with the change is used instead.
					if (previousWeight == 0.0)
					{
						previousWeight = weightChange.OldWeight;
					}

					ScaleSize size = inter.GetScaleSize(weightChange.ScaleId, weightChange.Channel);
					Double delta;
					// Medium and any unlisted size share mediumDelta.
					switch (size)
					{
						case ScaleSize.XtraLarge:
							delta = xtraLargeDelta;
							break;
						case ScaleSize.Small:
							delta = smallDelta;
							break;
						case ScaleSize.Large:
							delta = largeDelta;
							break;
						default:
							delta = mediumDelta;
							break;
					}					

					Double roundingThreshold = .75;
					if (!String.IsNullOrEmpty(settings.RoundingThreshold))
					{
						// Double.TryParse sets the value to 0 when parsing fails, so an unreadable
						// setting turns the rounding check off. An empty setting is written back
						// as "0.75".
						Double.TryParse(settings.RoundingThreshold, out roundingThreshold);
					}
					else
					{
						settings.RoundingThreshold = "0.75";
					}

					string comment = string.Empty;

					if (ThresholdTest(singleItemWeight, argsForCribBin.DefaultQuantity, delta, weightChange.NewWeight, previousWeight, roundingThreshold, quantity, ScaleCommand._scaleOffsets.ContainsKey(cribBin) ? ScaleCommand._scaleOffsets[cribBin] : 0.0, out comment))
					{
						if (!settings.WriteTransDetail)
							comment = string.Empty;

						// Rounds to whole units, then to a multiple of DefaultQuantity. For
						// example, 103 / 10 rounds to 10; with a default of 4, factor is 2, bound
						// is 8, and remainder 2 is at least 2, so the result is 12. Math.Round
						// rounds halves to even, so 10.5 gives 10.
						int qtyToCreate = (int)Math.Round(weightChange.NewWeight / argsForCribBin.SingleItemWeight);

						int factor = qtyToCreate / argsForCribBin.DefaultQuantity;
						int bound = factor * argsForCribBin.DefaultQuantity;
						Double r = qtyToCreate - bound;
						if (r >= (argsForCribBin.DefaultQuantity/2.0))
							bound += argsForCribBin.DefaultQuantity;

						qtyToCreate = bound;

						// Positive means items left the bin. If the measured 12 exceeds a current
						// 9, the result is -3, meaning items were added.
						int adjustQty = Math.Abs(qtyToCreate - argsForCribBin.CurrentBinQty);

						if (qtyToCreate > argsForCribBin.CurrentBinQty)
							adjustQty = -adjustQty;

						// No change is skipped, and so are the extreme integer values.
						switch (adjustQty)
						{
							case 0:
								continue;

							case Int32.MinValue:
							case Int32.MaxValue:
								continue;
							default:
								break;
						}
						
						// Added stock is reported through WeightAdded with the raw weight gain,
						// and when WorkTransfers is set the helper's CompleteTransfer may replace
						// the quantity.
						if (adjustQty < 0)
						{
							scales.OnWeightAdded(cribBin, weightChange.NewWeight - weightChange.OldWeight);

							if (settings.WorkTransfers)
							{
								string errorMessage = string.Empty;
								adjustQty = inter.Helper.CompleteTransfer(cribBin, adjustQty, settings.TransferTolerancePercent, settings.SatelliteTransfersOnly, settings.InitiatedTransfersOnly, out errorMessage);
							}
						}

						issues.Add(new PassiveIssueObject
						{
							CribBin = cribBin,
							Quantity = adjustQty,
							SuppressReturns = settings.SuppressScaleReturn,
							Comment = comment
						});

						MachineManager.OnLogEvent(scales, "Passive issue object added to list: {0}", issues.Last());
					}
				}
			}
		}

		/// <summary>
		/// True only when the bin has at least four dash-separated parts and the third part has
		/// five characters and starts with S, in either case.
		/// </summary>
		public static bool IsScaleBin(string cribBin)
		{
			string[] split = cribBin.Split('-');
			if (split.Length <= 3)
			{
				return false;
			}

			string chStr = split[2];

			return chStr.StartsWith("S", StringComparison.CurrentCultureIgnoreCase)
						&& chStr.Length == 5;
		}

		public event Action<string, double> WeightAdded;

		/// <summary>
		/// Passes when the weight change exceeds both the scale-size delta and roundingThreshold
		/// times unitWeight times defaultIssueQty. With a unit of 10, a default of 4 and 0.75, that
		/// limit is 30, so a change of 35 passes and 25 fails. prevQty and offset only appear in
		/// the comment text.
		/// </summary>
		public static bool ThresholdTest(Double unitWeight, int defaultIssueQty, Double deltaThreshold, Double currentWeight, Double previousWeight, Double roundingThreshold, int prevQty, Double offset, out string comment)
		{
			comment =
				String.Format("Threshold Test: unitWeight = {0}, default issue qty = {5}, delta = {1}, currentWeight = {2}, prevWeight = {3}, rounding = {4}, prevQty = {6}, offset = {7}",
				unitWeight, deltaThreshold, currentWeight, previousWeight, roundingThreshold, defaultIssueQty, prevQty, offset);
			MachineManager.OnLogEvent(null, comment);

            Double delta = Math.Abs(currentWeight - previousWeight);
            if (delta > deltaThreshold)
            {
                Double roundingDelta = roundingThreshold * unitWeight * defaultIssueQty;
                if (delta > roundingDelta)
                {
                    return true;
                }
            }

			return false;
		}

		/// <summary>
		/// Truncating division; for example, a delta of 25 with a unit of 10 gives 2.
		/// </summary>
		private static int GetThresholdQuantity(Double unitWeight, Double deltaThreshold)
		{
			return (int)(deltaThreshold / unitWeight);
		}

		/// <summary>
		/// Resolves the bin through the three-argument overload, using this machine's crib.
		/// </summary>
		public string GetCribBin(string id, int ch)
		{
			return GetCribBin(id, ch, this.Crib);
		}

		
		public event ReceiveReporter Received;

		public int CribType
		{
			get
			{
				return 11;
			}
		}

		public bool CreateTransOnAllWeightChange
		{
			get
			{
				return false;
			}
		}

		public string ConfigTitle
		{
			get
			{
				return "WeighStation Diagnostics";
			}
		}

		public string ConfigDescription
		{
			get
			{
				return "Calibrate and Test Scales";
			}
		}

		public Type ControlType
		{
			get
			{
				return typeof(WeighStationMachine.ScaleDiagnostics.TabbedScaleUtilities);
			}
		}

		public string GetScalePerformance(string cribbin, double UnitWeight)
		{
			return _hardwareInterface.GetScalePerformance(cribbin, UnitWeight);
		}

		public string ZeroAllScales()
		{
			return _hardwareInterface.ZeroAllScales();
		}

		/// <summary>
		/// Raised from CreateIssues for bins whose measured quantity rose.
		/// </summary>
		public void OnWeightAdded(string cribBin, double weight)
		{
			if (WeightAdded != null)
				WeightAdded(cribBin, weight);
		}

		public int GetMeasuredBinQuantity(string cribBin)
		{
			return _hardwareInterface.GetMeasuredBinQuantity(cribBin);
		}

		/// <summary>
		/// Returns the same object as HardwareInterface.
		/// </summary>
		public IMachineHardwareInterface GetWeighStationMachineInterface()
		{
			return this.HardwareInterface;
		}
	}
}
