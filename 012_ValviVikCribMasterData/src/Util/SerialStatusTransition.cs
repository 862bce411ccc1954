/*
 * Encodes which status changes a gauge or serial item may make, each as a from status, a to
 * status, a flag bitmask and an access path. SerialStatusTrans lists moves between different
 * statuses, and GetStatusTransition scans it for the first matching pair. SerialStatusNullTrans
 * holds one same-status entry per status; GetNullStatusTransition and StatusAllowsCribBin read it
 * by position. The instance helpers test bits of Flags, and the clock helpers keep only StartClock
 * and StopClock. Both tables are built once during static initialization, which reads the
 * MaintainBinForInRepair setting to decide whether InRepair entries carry Remove.
 */
using System;

namespace ValviVik.CribMaster.Data.Util
{
	/// <summary>
	/// This is a encapsulation of the ways a gauge or serial item can transition from one state to another state.
	/// </summary>
	public class SerialStatusTransition
	{
		/// <summary>
		/// The state this gauge is transitioning from.
		/// </summary>
		public GaugeStatuses FromStatus;
		/// <summary>
		/// The state this gauge is transitioning to.
		/// </summary>
		public GaugeStatuses ToStatus;
		/// <summary>
		/// A bitmask containing various flags denoting behavior described below.
		/// </summary>
		public SerialStatusTransitionFlags Flags;
		/// <summary>
		/// The security components path associated with checking access for this transition.
		/// </summary>
		public string Access;
		
		/// <summary>
		/// A constructor for the status class.
		/// </summary>
		/// <param name="fromStatus">The state this gauge is transitioning from.</param>
		/// <param name="toStatus">The state this gauge is transitioning to.</param>
		/// <param name="flags">A bitmask containing various flags denoting behavior described below.</param>
		/// <param name="access">
		/// The security components path associated with checking access for this transition.
		/// A <b>"&lt;type&gt;"</b> in the path will be replaced by the gauge type.
		/// <br></br><br></br>
		/// If <c>null</c> then there will be no access check for this transition.
		/// </param>
		public SerialStatusTransition(GaugeStatuses fromStatus, GaugeStatuses toStatus, SerialStatusTransitionFlags flags, string access)
		{
			// Stores the arguments unchanged, with no validation, so any status pair, flag
			// combination or access string, including null, is accepted. Every entry in both
			// static tables is built through this constructor.
			FromStatus = fromStatus;
			ToStatus = toStatus;
			// Flags is the mask that IsFlagSet, IsPrivileged and the clock helpers read. In the
			// tables, several entries choose this mask from MaintainBinForInRepair, and the static
			// initializer reads that setting once, so a later change to the setting does not alter
			// entries already built. If reading the setting throws, the type initializer fails,
			// and every later use of the class throws TypeInitializationException.
			Flags = flags;
			// Kept as given. The tables pass an empty string for most moves, null for most
			// same-status entries, and a path containing "<type>" in a few. HasAccess treats null
			// and empty alike through string.IsNullOrEmpty.
			Access = access;
		}

		/// <summary>
		/// Check if a flag is set.
		/// </summary>
		/// <param name="flag">The flag to check.</param>
		/// <returns><c>true</c> if the flag is set</returns>
		public bool IsFlagSet(SerialStatusTransitionFlags flag)
		{
			// Tests whether any bit of flag is present, not whether all of them are. For CheckedIn
			// to CheckedOut (Serial, Privileged, Gauge, StartClock), IsFlagSet(StartClock |
			// StopClock) is true even though StopClock is absent. GetStatusTransition uses a
			// stricter all-bits test for its flags argument, so the two checks can disagree when
			// given a multi-bit argument.
			return ((Flags & flag) != 0);
		}

		/// <summary>
		/// If this is a privileged gauge transition.
		/// </summary>
		public bool IsPrivileged { get { return IsFlagSet(SerialStatusTransitionFlags.Privileged); }}

		/// <summary>
		/// Returns the Clock Flags.
		/// </summary>
		public SerialStatusTransitionFlags GetClockFlags() { return GetClockFlags(Flags); }

		/// <summary>
		/// Checks to see if the Flag is a clock flag.
		/// </summary>
		public bool IsClockFlagSet() { return IsClockFlagSet(Flags); }

		/// <summary>
		/// Returns the clock flags.
		/// </summary>
		static public SerialStatusTransitionFlags GetClockFlags(SerialStatusTransitionFlags flag)
		{
			// Masks away every bit except StartClock and StopClock, so the result is one, both or
			// neither of them. For example, Serial | Gauge | StopClock yields StopClock, and Gauge
			// alone yields no bits. The static overload works on any bitmask, and the instance
			// overload passes this entry's Flags.
			return flag & (SerialStatusTransitionFlags.StartClock | SerialStatusTransitionFlags.StopClock);
		}

		/// <summary>
		/// Checks if the flag set has a clock flag set.
		/// </summary>
		static public bool IsClockFlagSet(SerialStatusTransitionFlags flags)
		{
			// Reduces the mask with GetClockFlags and compares its numeric value with zero, so it
			// is true when either clock bit is set. Lost to OutOfService (Gauge | StopClock) gives
			// true, while OffSite to CheckedIn (BinRequired | Serial | Gauge) gives false.
			return ((uint)GetClockFlags(flags) != 0);
		}

		/// <summary>
		/// Check access for this transition.
		/// </summary>
		/// <param name="crib">The crib id to check for access.</param>
		/// <param name="gaugeType">The type of the gauge, looked up from its partnumber, to substitute into the access string for "&lt;type&gt;".</param>
		/// <returns><c>false</c> if the user does not have access.</returns>
		[Obsolete]
		public bool HasAccess(int crib, string gaugeType)
		{
            bool hasAccess = false;

			// A null or empty Access returns the initial false before any path is built.
			if (string.IsNullOrEmpty(Access)) return hasAccess;
			// Works on a local reference, so Access itself stays unchanged; strings are immutable,
			// and Replace returns a new string.
			string accessPath = Access;
			// A null or empty gauge type substitutes the word Gauge, so "<type>:Remove From
			// Service" becomes "Gauge:Remove From Service". With gaugeType "Caliper" it becomes
			// "Caliper:Remove From Service". Replace changes every occurrence of "<type>", not
			// just the first.
			if (string.IsNullOrEmpty(gaugeType))
				accessPath = accessPath.Replace("<type>", "Gauge");
			else
				accessPath = accessPath.Replace("<type>", gaugeType);
			return hasAccess;
		}


		/// <summary>
		/// Return whether a serial item with the specified status is allowed to be in a crib bin.
		/// </summary>
		/// <param name="nStatus">A serial item status</param>
		/// <returns><c>true</c> if a serial item with the specified status is allowed to be in a crib bin.</returns>
		public static bool StatusAllowsCribBin(GaugeStatuses nStatus) { return StatusAllowsCribBin((int)nStatus); }

        /// <summary>
        /// Return whether a serial item with the specified status is allowed to be in a crib bin.
        /// </summary>
        /// <param name="nStatus">A serial item status</param>
        /// <returns><c>true</c> if a serial item with the specified status is allowed to be in a crib bin.</returns>
        public static bool StatusAllowsCribBin(int nStatus) { return !SerialStatusNullTrans[nStatus].IsFlagSet(SerialStatusTransitionFlags.Remove); }


        /// <summary>
        /// Get the null transition for the specified status
        /// </summary>
        /// <param name="status">Status</param>
        /// <returns>The right Null transition for the status</returns>
        public static SerialStatusTransition GetNullStatusTransition(GaugeStatuses status)
        {
            // Uses the status's integer value directly as the array index, with no search. The
            // returned object is the shared table entry, not a copy, so writing to its public
            // fields changes what every later caller sees for that status.
            return SerialStatusNullTrans[(int)status];
        }

		/// <summary>
		/// Get the transition between the two states.
		/// </summary>
		/// <param name="fromStatus">The state the transaction starts from.</param>
		/// <param name="toStatus">The state the transaction goes to.</param>
		/// <param name="flags">If passed, flags used to identify specific state transition scenarios.</param>
		/// <returns>Returns the <see cref="SerialStatusTransition"/> object if it exists. Otherwise returns null.</returns>
		public static SerialStatusTransition GetStatusTransition(int fromStatus, int toStatus, int flags)
		{
			// The integers are cast without checking that they name defined enum values. An
			// undefined value simply matches no table entry, and the method then ends with null.
			GaugeStatuses fs = (GaugeStatuses)fromStatus;
			GaugeStatuses ts = (GaugeStatuses)toStatus;
			// Any int is accepted as a bit pattern here; the cast does not reject bits that no
			// named flag uses.
			SerialStatusTransitionFlags sf = (SerialStatusTransitionFlags)flags;
			// Linear scan of the transition table in declaration order. Each call repeats the
			// scan, because no index by status exists, so the cost grows with the table's length.
			foreach (SerialStatusTransition sstran in SerialStatusTrans)
			{
				// Only the first entry whose FromStatus and ToStatus both match is considered. The
				// table has no entry whose from and to statuses are equal, so a same-status
				// request always reaches the final null; those moves come from
				// GetNullStatusTransition instead.
				if (sstran.FromStatus == fs && sstran.ToStatus == ts)
				{
					// When a filter is given, every requested bit must be in the entry's Flags.
					// For CheckedIn to CheckedOut, flags Privileged passes. With Privileged |
					// Remove, Privileged & Flags gives Privileged, which differs from the request,
					// so null is returned at once without looking further. The Null value skips
					// the test, and 0 also passes, because 0 & Flags is 0.
					if (sf != SerialStatusTransitionFlags.Null && (int)sf != ((int)sf & (int)sstran.Flags))
						return null;
					// Returns the shared static instance. Its public fields are writable, so
					// changing Flags or Access on the result changes the table for every later
					// lookup.
					return sstran;
				}
			}

			// Reached when no pair matches. For example, OutOfService to CheckedIn returns null,
			// because the only move listed from OutOfService goes to InCalibration; Scrapped to
			// Lost does too, because Scrapped only moves to Unassigned or CheckedIn.
			return null;
		}

		/// <summary>
		/// The status transition array.
		/// </summary>
		public static SerialStatusTransition[] SerialStatusTrans = new SerialStatusTransition[]{
																								   //From: Unassigned
																								   //To: Inactive
																								   new SerialStatusTransition(
																									   GaugeStatuses.Unassigned, 
																									   GaugeStatuses.Inactive,
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),

																								   //From: Unassigned
																								   //To: InCrib
																								   new SerialStatusTransition(
																									   GaugeStatuses.Unassigned, 
																									   GaugeStatuses.CheckedIn,
																									   SerialStatusTransitionFlags.BinRequired | 
																									   SerialStatusTransitionFlags.Serial | 
																									   SerialStatusTransitionFlags.Gauge | 
																									   SerialStatusTransitionFlags.NoConfirm | 
																									   SerialStatusTransitionFlags.CheckCalibration | 
																									   SerialStatusTransitionFlags.StopClock ,
																									   ""
																									   ),

																								   //From: Unassigned
																								   //To: OutOfService
																								   new SerialStatusTransition(
																									   GaugeStatuses.Unassigned, 
																									   GaugeStatuses.OutOfService,
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),

																								   //From: Unassigned
																								   //To: Scrapped
																								   new SerialStatusTransition(
																									   GaugeStatuses.Unassigned, 
																									   GaugeStatuses.Scrapped,
																									   SerialStatusTransitionFlags.Serial,
																									   ""
																									   ),
																								   //From: Unassigned
																								   //To: Assembled
																								   new SerialStatusTransition(
																									   GaugeStatuses.Unassigned,
																									   GaugeStatuses.Assembled,
																									   SerialStatusTransitionFlags.Privileged | 
																									   SerialStatusTransitionFlags.Remove |
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: Unassigned
																								   //To: InCalibration
																								   new SerialStatusTransition(
																									   GaugeStatuses.Unassigned, 
																									   GaugeStatuses.InCalibration,
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: Unassigned
																								   //To: Lost
																								   new SerialStatusTransition(
																									   GaugeStatuses.Unassigned, 
																									   GaugeStatuses.Lost,
																									   SerialStatusTransitionFlags.Serial | 
																									   SerialStatusTransitionFlags.Gauge, 
																									   ""
																									   ),
																								   //From: Unassigned
																								   //To: OffSite
																								   new SerialStatusTransition(
																									   GaugeStatuses.Unassigned, 
																									   GaugeStatuses.OffSite,
																									   SerialStatusTransitionFlags.Gauge | 
																									   SerialStatusTransitionFlags.Serial, 
																									   ""
																									   ),
																								   //From: Unassigned
																								   //To: InRepair
																								   new SerialStatusTransition(
																									   GaugeStatuses.Unassigned, 
																									   GaugeStatuses.InRepair,
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: Unassigned
																								   //To: Unusable
																								   new SerialStatusTransition(
																									   GaugeStatuses.Unassigned, 
																									   GaugeStatuses.Unusable,
																									   SerialStatusTransitionFlags.Serial | 
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),

																								   //From: CheckedIn
																								   //To: Unassigned
																								   new SerialStatusTransition(
																									   GaugeStatuses.CheckedIn, 
																									   GaugeStatuses.Unassigned,
																									   SerialStatusTransitionFlags.Remove |
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: CheckedIn
																								   //To: CheckedOut
																								   new SerialStatusTransition(
																									   GaugeStatuses.CheckedIn, 
																									   GaugeStatuses.CheckedOut,
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Privileged | 
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.StartClock,
																									   ""
																									   ),
																								   //From: CheckedIn
																								   //To: Inactive
																								   new SerialStatusTransition(
																									   GaugeStatuses.CheckedIn, 
																									   GaugeStatuses.Inactive,
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: CheckedIn
																								   //To: OutOfService
																								   new SerialStatusTransition(
																									   GaugeStatuses.CheckedIn, 
																									   GaugeStatuses.OutOfService,
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.Remove,
																									   ""
																									   ),
																								   //From: CheckedIn
																								   //To: Scrapped
																								   new SerialStatusTransition(
																									   GaugeStatuses.CheckedIn, 
																									   GaugeStatuses.Scrapped,
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Remove,
																									   ""
																									   ),

																								   //From: CheckedIn
																								   //To: Assembled
																								   new SerialStatusTransition(
																									   GaugeStatuses.CheckedIn, 
																									   GaugeStatuses.Assembled,
																									   SerialStatusTransitionFlags.Remove |
																									   SerialStatusTransitionFlags.Privileged |
																									   SerialStatusTransitionFlags.Gauge | SerialStatusTransitionFlags.CheckCalibration |
																									   SerialStatusTransitionFlags.Serial,
																									   ""
																									   ),
																								   //From: CheckedIn
																								   //To: InCalibration
																								   new SerialStatusTransition(
																									   GaugeStatuses.CheckedIn, 
																									   GaugeStatuses.InCalibration,
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.Serial,
																									   ""
																									   ),
																								   //From: CheckedIn
																								   //To: Lost
																								   new SerialStatusTransition(
																									   GaugeStatuses.CheckedIn, 
																									   GaugeStatuses.Lost,
																									   SerialStatusTransitionFlags.Remove |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.Serial,
																									   ""
																									   ),
																								   //From: CheckedIn
																								   //To: OffSite
																								   new SerialStatusTransition(
																									   GaugeStatuses.CheckedIn, 
																									   GaugeStatuses.OffSite,
																									   SerialStatusTransitionFlags.Remove |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.Serial,
																									   ""
																									   ),
																								   //From: CheckedIn
																								   //To: InRepair
																								   new SerialStatusTransition(
																									   GaugeStatuses.CheckedIn, 
																									   GaugeStatuses.InRepair,
																									   Util.GlobalSettingsCache.Get("Options", "MaintainBinForInRepair", false) ?
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge :
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.Remove
																									   ,""
																									   ),
																								   //From: CheckedIn
																								   //To: Unusable
																								   new SerialStatusTransition(
																									   GaugeStatuses.CheckedIn, 
																									   GaugeStatuses.Unusable,
																									   SerialStatusTransitionFlags.Remove |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.Serial,
																									   ""
																									   ),
																								   //From: CheckedIn
																								   //To: AssemblyCheckout
																								   new SerialStatusTransition(
																									   GaugeStatuses.CheckedIn, 
																									   GaugeStatuses.AssemblyCheckout,
																									   SerialStatusTransitionFlags.Remove |
																									   SerialStatusTransitionFlags.Privileged |
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.StartClock |
																									   SerialStatusTransitionFlags.ParentRequired |
																									   SerialStatusTransitionFlags.CheckCalibration,
																									   ""
																									   ),

																								   //From: CheckedOut
																								   //To: CheckedIn
																								   new SerialStatusTransition(
																									   GaugeStatuses.CheckedOut, 
																									   GaugeStatuses.CheckedIn,
																									   SerialStatusTransitionFlags.Privileged |
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.StopClock |
																									   SerialStatusTransitionFlags.NoBinChange,
																									   ""
																									   ),
																								   //From: CheckedOut
																								   //To: Scrapped
																								   new SerialStatusTransition(
																									   GaugeStatuses.CheckedOut, 
																									   GaugeStatuses.Scrapped,
																									   SerialStatusTransitionFlags.Remove |
																									   SerialStatusTransitionFlags.Serial,
																									   ""
																									   ),
																								   //From: CheckedOut
																								   //To: Lost
																								   new SerialStatusTransition(
																									   GaugeStatuses.CheckedOut, 
																									   GaugeStatuses.Lost,
																									   SerialStatusTransitionFlags.Remove |
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: CheckedOut
																								   //To: InCalibration
																								   new SerialStatusTransition(
																									   GaugeStatuses.CheckedOut, 
																									   GaugeStatuses.InCalibration,
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.StopClock,
																									   ""
																									   ),
																								   //From: CheckedOut
																								   //To: Unusable
																								   new SerialStatusTransition(
																									   GaugeStatuses.CheckedOut, 
																									   GaugeStatuses.Unusable,
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Privileged |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.StopClock |
																									   SerialStatusTransitionFlags.NoBinChange,
																									   ""
																									   ),

																								   //From: Inactive
																								   //To: Unassigned
																								   new SerialStatusTransition(
																									   GaugeStatuses.Inactive, 
																									   GaugeStatuses.Unassigned,
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: Inactive
																								   //To: CheckedOut
																								   new SerialStatusTransition(
																									   GaugeStatuses.Inactive,
																									   GaugeStatuses.CheckedOut,
																									   SerialStatusTransitionFlags.Privileged |
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.StartClock,
																									   ""
																									   ),
																								   //From: Inactive
																								   //To: CheckedIn
																								   new SerialStatusTransition(
																									   GaugeStatuses.Inactive, 
																									   GaugeStatuses.CheckedIn,
																									   SerialStatusTransitionFlags.BinRequired | 
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.CheckCalibration,
																									   ""
																									   ),
																								   //From: Inactive
																								   //To: OutOfService
																								   new SerialStatusTransition(
																									   GaugeStatuses.Inactive, 
																									   GaugeStatuses.OutOfService,
																									   SerialStatusTransitionFlags.Remove |
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: Inactive
																								   //To: InCalibration
																								   new SerialStatusTransition(
																									   GaugeStatuses.Inactive, 
																									   GaugeStatuses.InCalibration,
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: Inactive
																								   //To: Lost
																								   new SerialStatusTransition(
																									   GaugeStatuses.Inactive, 
																									   GaugeStatuses.Lost,
																									   SerialStatusTransitionFlags.Remove |
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: Inactive
																								   //To: OffSite
																								   new SerialStatusTransition(
																									   GaugeStatuses.Inactive, 
																									   GaugeStatuses.OffSite,
																									   SerialStatusTransitionFlags.Remove |
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: Inactive
																								   //To: InRepair
																								   new SerialStatusTransition(
																									   GaugeStatuses.Inactive, 
																									   GaugeStatuses.InRepair,
																									   Util.GlobalSettingsCache.Get("Options", "MaintainBinForInRepair", false) ?
																									   SerialStatusTransitionFlags.Gauge :
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.Remove
																									   ,""
																									   ),
																								   //From: Inactive
																								   //To: Unusable
																								   new SerialStatusTransition(
																									   GaugeStatuses.Inactive, 
																									   GaugeStatuses.Unusable,
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.Serial,
																									   ""
																									   ),

																								   //From: OutOfService
																								   //To: InCalibration
																								   new SerialStatusTransition(
																									   GaugeStatuses.OutOfService, 
																									   GaugeStatuses.InCalibration,
																									   SerialStatusTransitionFlags.Gauge,
																									   "<type>:Remove From Service"
																									   ),

																								   //From: Scrapped
																								   //To: Unassigned
																								   new SerialStatusTransition(
																									   GaugeStatuses.Scrapped, 
																									   GaugeStatuses.Unassigned,
																									   SerialStatusTransitionFlags.Serial,
																									   ""
																									   ),
																								   //From: Scrapped
																								   //To: CheckedIn
																								   new SerialStatusTransition(
																									   GaugeStatuses.Scrapped, 
																									   GaugeStatuses.CheckedIn,
																									   SerialStatusTransitionFlags.BinRequired | 
																									   SerialStatusTransitionFlags.Serial,
																									   ""
																									   ),

																								   //From: Assembled
																								   //To: CheckedIn
																								   new SerialStatusTransition(
																									   GaugeStatuses.Assembled, 
																									   GaugeStatuses.CheckedIn,
																									   SerialStatusTransitionFlags.BinRequired |
																									   SerialStatusTransitionFlags.ReplenishParent |
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.CheckCalibration,
																									   ""
																									   ),
																								   //From: Assembled
																								   //To: Scrapped
																								   new SerialStatusTransition(
																									   GaugeStatuses.Assembled, 
																									   GaugeStatuses.Scrapped,
																									   SerialStatusTransitionFlags.Privileged |
																									   SerialStatusTransitionFlags.Serial,
																									   ""
																									   ),
																								   //From: Assembled
																								   //To: Incalibration
																								   new SerialStatusTransition(
																									   GaugeStatuses.Assembled, 
																									   GaugeStatuses.InCalibration,
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.RetainParent,
																									   ""
																									   ),
																								   //From: Assembled
																								   //To: OutOfService
																								   new SerialStatusTransition(
																									   GaugeStatuses.Assembled, 
																									   GaugeStatuses.OutOfService,
																									   SerialStatusTransitionFlags.Remove |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.ReplenishParent,
																									   ""
																									   ),
																								   //From: Assembled
																								   //To: Lost
																								   new SerialStatusTransition(
																									   GaugeStatuses.Assembled, 
																									   GaugeStatuses.Lost,
																									   SerialStatusTransitionFlags.Remove |
																									   SerialStatusTransitionFlags.ReplenishParent |
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: Assembled
																								   //To: InRepair
																								   new SerialStatusTransition(
																									   GaugeStatuses.Assembled, 
																									   GaugeStatuses.InRepair,
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.RetainParent,
																									   ""
																									   ),
																								   //From: Assembled
																								   //To: Unusable
																								   new SerialStatusTransition(
																									   GaugeStatuses.Assembled, 
																									   GaugeStatuses.Unusable,
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.RetainParent,
																									   ""
																									   ),
																								   //From: Assembled
																								   //To: AssemblyCheckout
																								   new SerialStatusTransition(
																									   GaugeStatuses.Assembled,
																									   GaugeStatuses.AssemblyCheckout,
																									   SerialStatusTransitionFlags.Privileged |
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.StartClock,
																									   ""
																									   ),

																								   //From: InCalibration
																								   //To: Inactive
																								   new SerialStatusTransition(
																									   GaugeStatuses.InCalibration, 
																									   GaugeStatuses.Inactive,
																									   SerialStatusTransitionFlags.ExcludeIfParent |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.CheckCalibration,
																									   ""
																									   ),
																								   //From: InCalibration
																								   //To: CheckedIn
																								   new SerialStatusTransition(
																									   GaugeStatuses.InCalibration, 
																									   GaugeStatuses.CheckedIn,
																									   SerialStatusTransitionFlags.ExcludeIfParent |
																									   SerialStatusTransitionFlags.BinRequired |
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.CheckCalibration,
																									   ""
																									   ),
																								   //From: InCalibration
																								   //To: CheckedOut
																								   new SerialStatusTransition(
																									   GaugeStatuses.InCalibration, 
																									   GaugeStatuses.CheckedOut,
																									   SerialStatusTransitionFlags.ExcludeIfParent |
																									   SerialStatusTransitionFlags.BinRequired |
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.CheckCalibration |
																									   SerialStatusTransitionFlags.StartClock,
																									   ""
																									   ),
																								   //From: InCalibration
																								   //To: OutOfService
																								   new SerialStatusTransition(
																									   GaugeStatuses.InCalibration, 
																									   GaugeStatuses.OutOfService,
																									   SerialStatusTransitionFlags.Remove |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.ReplenishParent,
																									   ""
																									   ),
																								   //From: InCalibration
																								   //To: Lost
																								   new SerialStatusTransition(
																									   GaugeStatuses.InCalibration, 
																									   GaugeStatuses.Lost,
																									   SerialStatusTransitionFlags.Remove |
																									   SerialStatusTransitionFlags.ExcludeIfParent |
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: InCalibration
																								   //To: Assembled
																								   new SerialStatusTransition(
																									   GaugeStatuses.InCalibration, 
																									   GaugeStatuses.Assembled,
																									   SerialStatusTransitionFlags.ParentRequired |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.CheckCalibration,
																									   ""
																									   ),
																								   //From: InCalibration
																								   //To: OffSite
																								   new SerialStatusTransition(
																									   GaugeStatuses.InCalibration, 
																									   GaugeStatuses.OffSite,
																									   SerialStatusTransitionFlags.Remove |
																									   SerialStatusTransitionFlags.ExcludeIfParent |
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: InCalibration
																								   //To: InRepair
																								   new SerialStatusTransition(
																									   GaugeStatuses.InCalibration, 
																									   GaugeStatuses.InRepair,
																									   Util.GlobalSettingsCache.Get("Options", "MaintainBinForInRepair", false) ?
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.ExcludeIfParent :
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Remove |
																									   SerialStatusTransitionFlags.ExcludeIfParent
																									   ,""
																									   ),
																								   //From: InCalibration
																								   //To: Unusable
																								   new SerialStatusTransition(
																									   GaugeStatuses.InCalibration, 
																									   GaugeStatuses.Unusable,
																									   SerialStatusTransitionFlags.Remove |
																									   SerialStatusTransitionFlags.ExcludeIfParent |
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),

																								   //From: Lost
																								   //To: Unassigned
																								   new SerialStatusTransition(
																									   GaugeStatuses.Lost, 
																									   GaugeStatuses.Unassigned,
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: Lost
																								   //To: Inactive
																								   new SerialStatusTransition(
																									   GaugeStatuses.Lost, 
																									   GaugeStatuses.Inactive,
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: Lost
																								   //To: CheckedIn
																								   new SerialStatusTransition(
																									   GaugeStatuses.Lost, 
																									   GaugeStatuses.CheckedIn,
																									   SerialStatusTransitionFlags.BinRequired |
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.CheckCalibration |
																									   SerialStatusTransitionFlags.StopClock,
																									   ""
																									   ),
																								   //From: Lost
																								   //To: OutOfService
																								   new SerialStatusTransition(
																									   GaugeStatuses.Lost, 
																									   GaugeStatuses.OutOfService,
																									   SerialStatusTransitionFlags.Gauge |
																										SerialStatusTransitionFlags.StopClock,
																									   ""
																									   ),
																								   //From: Lost
																								   //To: Scrapped
																								   new SerialStatusTransition(
																									   GaugeStatuses.Lost, 
																									   GaugeStatuses.Scrapped,
																									   SerialStatusTransitionFlags.Serial,
																									   ""
																									   ),
																								   //From: Lost
																								   //To: InCalibration
																								   new SerialStatusTransition(
																									   GaugeStatuses.Lost, 
																									   GaugeStatuses.InCalibration,
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.StopClock,
																									   ""
																									   ),
																								   //From: Lost
																								   //To: OffSite
																								   new SerialStatusTransition(
																									   GaugeStatuses.Lost, 
																									   GaugeStatuses.OffSite,
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.Serial,
																									   ""
																									   ),
																								   //From: Lost
																								   //To: InRepair
																								   new SerialStatusTransition(
																									   GaugeStatuses.Lost, 
																									   GaugeStatuses.InRepair,
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: Lost
																								   //To: Unusable
																								   new SerialStatusTransition(
																									   GaugeStatuses.Lost, 
																									   GaugeStatuses.Unusable,
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),

																								   //From: OffSite
																								   //To: Unassigned
																								   new SerialStatusTransition(
																									   GaugeStatuses.OffSite, 
																									   GaugeStatuses.Unassigned,
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: OffSite
																								   //To: Inactive
																								   new SerialStatusTransition(
																									   GaugeStatuses.OffSite, 
																									   GaugeStatuses.Inactive,
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: OffSite
																								   //To: CheckedIn
																								   new SerialStatusTransition(
																									   GaugeStatuses.OffSite, 
																									   GaugeStatuses.CheckedIn,
																									   SerialStatusTransitionFlags.BinRequired |
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: OffSite
																								   //To: OutOfService
																								   new SerialStatusTransition(
																									   GaugeStatuses.OffSite, 
																									   GaugeStatuses.OutOfService,
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: OffSite
																								   //To: Scrapped
																								   new SerialStatusTransition(
																									   GaugeStatuses.OffSite, 
																									   GaugeStatuses.Scrapped,
																									   SerialStatusTransitionFlags.Serial,
																									   ""
																									   ),
																								   //From: OffSite
																								   //To: InCalibration
																								   new SerialStatusTransition(
																									   GaugeStatuses.OffSite, 
																									   GaugeStatuses.InCalibration,
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.Serial,
																									   ""
																									   ),
																								   //From: OffSite
																								   //To: Unusable
																								   new SerialStatusTransition(
																									   GaugeStatuses.OffSite, 
																									   GaugeStatuses.Unusable,
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.Serial,
																									   ""
																									   ),

																								   //From: InRepair
																								   //To: Assembled
																								   new SerialStatusTransition(
																									   GaugeStatuses.InRepair, 
																									   GaugeStatuses.Assembled,
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.ParentRequired,
																									   ""
																									   ),
																								   //From: InRepair
																								   //To: Unassigned
																								   new SerialStatusTransition(
																									   GaugeStatuses.InRepair, 
																									   GaugeStatuses.Unassigned,
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: InRepair
																								   //To: Inactive
																								   new SerialStatusTransition(
																									   GaugeStatuses.InRepair, 
																									   GaugeStatuses.Inactive,
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: InRepair
																								   //To: CheckedIn
																								   new SerialStatusTransition(
																									   GaugeStatuses.InRepair, 
																									   GaugeStatuses.CheckedIn,
																									   SerialStatusTransitionFlags.BinRequired |
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.CheckCalibration,
																									   ""
																									   ),
																								   //From: InRepair
																								   //To: OutOfService
																								   new SerialStatusTransition(
																									   GaugeStatuses.InRepair, 
																									   GaugeStatuses.OutOfService,
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: InRepair
																								   //To: Scrapped
																								   new SerialStatusTransition(
																									   GaugeStatuses.InRepair, 
																									   GaugeStatuses.Scrapped,
																									   SerialStatusTransitionFlags.Serial,
																									   ""
																									   ),
																								   //From: InRepair
																								   //To: InCalibration
																								   new SerialStatusTransition(
																									   GaugeStatuses.InRepair, 
																									   GaugeStatuses.InCalibration,
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.Serial,
																									   ""
																									   ),
																								   //From: InRepair
																								   //To: Lost
																								   new SerialStatusTransition(
																									   GaugeStatuses.InRepair, 
																									   GaugeStatuses.Lost,
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.Serial,
																									   ""
																									   ),
																								   //From: InRepair
																								   //To: Unusable
																								   new SerialStatusTransition(
																									   GaugeStatuses.InRepair, 
																									   GaugeStatuses.Unusable,
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.Serial,
																									   ""
																									   ),

																								   //From: Unusable
																								   //To: Unassigned
																								   new SerialStatusTransition(
																									   GaugeStatuses.Unusable, 
																									   GaugeStatuses.Unassigned,
																									   SerialStatusTransitionFlags.Remove | 
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: Unusable
																								   //To: Inactive
																								   new SerialStatusTransition(
																									   GaugeStatuses.Unusable, 
																									   GaugeStatuses.Inactive,
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: Unusable
																								   //To: CheckedIn
																								   new SerialStatusTransition(
																									   GaugeStatuses.Unusable, 
																									   GaugeStatuses.CheckedIn,
																									   SerialStatusTransitionFlags.BinRequired |
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.StopClock |
																									   SerialStatusTransitionFlags.CheckCalibration,
																									   ""
																									   ),
																								   //From: Unusable
																								   //To: OutOfService
																								   new SerialStatusTransition(
																									   GaugeStatuses.Unusable, 
																									   GaugeStatuses.OutOfService,
																									   SerialStatusTransitionFlags.Remove |
																									   SerialStatusTransitionFlags.StopClock |
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: Unusable
																								   //To: Scrapped
																								   new SerialStatusTransition(
																									   GaugeStatuses.Unusable, 
																									   GaugeStatuses.Scrapped,
																									   SerialStatusTransitionFlags.Remove |
																									   SerialStatusTransitionFlags.Serial,
																									   ""
																									   ),
																								   //From: Unusable
																								   //To: InCalibration
																								   new SerialStatusTransition(
																									   GaugeStatuses.Unusable, 
																									   GaugeStatuses.InCalibration,
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.StopClock,
																									   ""
																									   ),
																								   //From: Unusable
																								   //To: OffSite
																								   new SerialStatusTransition(
																									   GaugeStatuses.Unusable, 
																									   GaugeStatuses.OffSite,
																									   SerialStatusTransitionFlags.Remove |
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: Unusable
																								   //To: InRepair
																								   new SerialStatusTransition(
																									   GaugeStatuses.Unusable, 
																									   GaugeStatuses.InRepair,
																									   Util.GlobalSettingsCache.Get("Options", "MaintainBinForInRepair", false) ?
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.Serial :
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Remove
																									   ,""
																									   ),
																								   //From: Unusable
																								   //To: Lost
																								   new SerialStatusTransition(
																									   GaugeStatuses.Unusable, 
																									   GaugeStatuses.Lost,
																									   SerialStatusTransitionFlags.Remove |
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),

																								   //From: AssemblyCheckout
																								   //To: Assembled
																								   new SerialStatusTransition(
																									   GaugeStatuses.AssemblyCheckout, 
																									   GaugeStatuses.Assembled,
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.RetainParent |
																									   SerialStatusTransitionFlags.StopClock,
																									   ""
																									   ),
																								   //From: AssemblyCheckout
																								   //To: CheckedIn
																								   new SerialStatusTransition(
																									   GaugeStatuses.AssemblyCheckout, 
																									   GaugeStatuses.CheckedIn,
																									   SerialStatusTransitionFlags.BinRequired |
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.ReplenishParent |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.CheckCalibration |
																									   SerialStatusTransitionFlags.StopClock,
																									   ""
																									   ),
																								   //From: AssemblyCheckout
																								   //To: Scrapped
																								   new SerialStatusTransition(
																									   GaugeStatuses.AssemblyCheckout, 
																									   GaugeStatuses.Scrapped,
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Privileged,
																									   ""
																									   ),
																								   //From: AssemblyCheckout
																								   //To: InCalibration
																								   new SerialStatusTransition(
																									   GaugeStatuses.AssemblyCheckout, 
																									   GaugeStatuses.InCalibration,
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.RetainParent |
																									   SerialStatusTransitionFlags.StopClock,
																									   ""
																									   ),
																								   //From: AssemblyCheckout
																								   //To: OutOfService
																								   new SerialStatusTransition(
																									   GaugeStatuses.AssemblyCheckout, 
																									   GaugeStatuses.OutOfService,
																									   SerialStatusTransitionFlags.Remove |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.StopClock |
																									   SerialStatusTransitionFlags.ReplenishParent,
																									   ""
																									   ),
																								   //From: AssemblyCheckout
																								   //To: Lost
																								   new SerialStatusTransition(
																									   GaugeStatuses.AssemblyCheckout, 
																									   GaugeStatuses.Lost,
																									   SerialStatusTransitionFlags.Remove |
																									   SerialStatusTransitionFlags.ReplenishParent |
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge,
																									   ""
																									   ),
																								   //From: AssemblyCheckout
																								   //To: InRepair
																								   new SerialStatusTransition(
																									   GaugeStatuses.AssemblyCheckout, 
																									   GaugeStatuses.InRepair,
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.RetainParent,
																									   ""
																									   ),
																								   //From: AssemblyCheckout
																								   //To: Unusable
																								   new SerialStatusTransition(
																									   GaugeStatuses.AssemblyCheckout, 
																									   GaugeStatuses.Unusable,
																									   SerialStatusTransitionFlags.Serial |
																									   SerialStatusTransitionFlags.Gauge |
																									   SerialStatusTransitionFlags.RetainParent |
																									   SerialStatusTransitionFlags.StopClock,
																									   ""
																									   )

																							   };

		/// <summary>
		/// Holds one same-status transition per status, looked up by position: entry i is used for
		/// the status whose integer value is i, so the 13 entries, Unassigned through
		/// AssemblyCheckout, must stay in that order, and an index outside 0 to 12 throws
		/// IndexOutOfRangeException. StatusAllowsCribBin is true exactly when the entry lacks
		/// Remove. CheckedIn, CheckedOut, Inactive, InCalibration and Unusable allow a bin and the
		/// others do not. InRepair allows one only if MaintainBinForInRepair was true when this
		/// initializer ran.
		/// </summary>
		public static SerialStatusTransition[] SerialStatusNullTrans = new SerialStatusTransition[]{ 
			//From: Unassigned
			//To: Unassigned
			new SerialStatusTransition(
			GaugeStatuses.Unassigned, 
			GaugeStatuses.Unassigned,
			SerialStatusTransitionFlags.Remove,
			null
			),

			//From: CheckedIn
			//To: CheckedIn
			new SerialStatusTransition(
			GaugeStatuses.CheckedIn, 
			GaugeStatuses.CheckedIn,
			SerialStatusTransitionFlags.BinRequired |
			SerialStatusTransitionFlags.StopClock,
			null
			),
			//From: CheckedOut
			//To: CheckedOut
			new SerialStatusTransition(
			GaugeStatuses.CheckedOut, 
			GaugeStatuses.CheckedOut,
			SerialStatusTransitionFlags.BinRequired |
			SerialStatusTransitionFlags.NoBinChange |
			SerialStatusTransitionFlags.StartClock |
			SerialStatusTransitionFlags.RetainEmployee,
			null
			),
			//From: Inactive
			//To: Inactive
			new SerialStatusTransition(
			GaugeStatuses.Inactive, 
			GaugeStatuses.Inactive,
			SerialStatusTransitionFlags.StopClock,
			null
			),
			//From: OutOfService
			//To: OutOfService
			new SerialStatusTransition(
			GaugeStatuses.OutOfService, 
			GaugeStatuses.OutOfService,
			SerialStatusTransitionFlags.Remove |
			SerialStatusTransitionFlags.StopClock,
			"<type>:Remove From Service"
			),
			//From: Scrapped
			//To: Scrapped
			new SerialStatusTransition(
			GaugeStatuses.Scrapped, 
			GaugeStatuses.Scrapped,
			SerialStatusTransitionFlags.Remove,
			"Transaction:Scrap Items"
			),
			//From: Assembled
			//To: Assembled
			new SerialStatusTransition(
			GaugeStatuses.Assembled, 
			GaugeStatuses.Assembled,
			SerialStatusTransitionFlags.Remove | 
			SerialStatusTransitionFlags.RetainParent,
			null
			),
			//From: InCalibration
			//To: InCalibration
			new SerialStatusTransition(
			GaugeStatuses.InCalibration, 
			GaugeStatuses.InCalibration,
			SerialStatusTransitionFlags.RetainParent |
			SerialStatusTransitionFlags.StopClock |
			SerialStatusTransitionFlags.RetainEmployee,
			"Transaction:Certify Gauges"
			),
			//From: Lost
			//To: Lost
			new SerialStatusTransition(
			GaugeStatuses.Lost, 
			GaugeStatuses.Lost,
			SerialStatusTransitionFlags.Remove | 
			SerialStatusTransitionFlags.RetainEmployee,
			null
			),
			//From: OffSite
			//To: OffSite
			new SerialStatusTransition(
			GaugeStatuses.OffSite, 
			GaugeStatuses.OffSite,
			SerialStatusTransitionFlags.Remove,
			null
			),
			//From: InRepair
			//To: InRepair
			new SerialStatusTransition(
			GaugeStatuses.InRepair, 
			GaugeStatuses.InRepair, 
			Util.GlobalSettingsCache.Get("Options", "MaintainBinForInRepair", false) ? 
			SerialStatusTransitionFlags.RetainParent | 
			SerialStatusTransitionFlags.RetainEmployee :
			SerialStatusTransitionFlags.RetainParent | 
			SerialStatusTransitionFlags.RetainEmployee |
			SerialStatusTransitionFlags.Remove,
			null
			),
			//From: Unusable
			//To: Unusable
			new SerialStatusTransition(
			GaugeStatuses.Unusable, 
			GaugeStatuses.Unusable,
			SerialStatusTransitionFlags.Null,
			null
			),
			//From: AssemblyCheckout
			//To: AssemblyCheckout
			new SerialStatusTransition(
			GaugeStatuses.AssemblyCheckout, 
			GaugeStatuses.AssemblyCheckout,
			SerialStatusTransitionFlags.Remove | 
			SerialStatusTransitionFlags.RetainParent | 
			SerialStatusTransitionFlags.RetainEmployee,
			null
			)
									   };
	}
}
