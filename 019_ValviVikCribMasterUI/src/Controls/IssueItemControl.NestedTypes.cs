/*
 * Nested types for IssueItemControl: a private delegate for transaction results, a private flag
 * enum, and two event-args classes with public handler delegates. The args classes carry settable
 * Cancel and Handled flags that a handler can set on the shared object, so the code raising the
 * event can read them afterwards.
 */
using System;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Managers.IssueManager;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Util;
namespace ValviVik.CribMaster.UI.Controls {
	public partial class IssueItemControl : DelayedBindingControl {
		private delegate void TransactionResultHandler(object o, IssueEventProxy.TransactionEventArgs e);

		/// <summary>
		/// Each named value is a distinct power of two, so values can be combined with | and tested
		/// with &amp;; none (0) means no flag is set.
		/// </summary>
		private enum BinOption { none = 0, fNoAccessCheck = 0x01, fAllowMissingUserFields = 0x02, fReissue = 0x04, fSetSerialID = 0x08 };

		public class EmployeeChangingEventArgs : EventArgs {
			public EmployeeChangingEventArgs()
				: base() {
			}

			public string EmployeeID { get; set; }
			public bool Cancel { get; set; }
		}
		public class ReservationCreatedEventArgs : EventArgs {
			public ReservationCreatedEventArgs()
				: base() {
			}

			public Reservation Reservation { get; set; }
			public bool Handled { get; set; }
		}

		public delegate void EmployeeChangingEventHandler(object sender, EmployeeChangingEventArgs args);
		public delegate void ReservationCreatedEventHandler(object sender, ReservationCreatedEventArgs args);
	}
}
