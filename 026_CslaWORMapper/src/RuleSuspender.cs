/*
 * Each instance raises a per-thread counter and Dispose lowers it; RulesSuspended returns true
 * while that thread's counter is above zero.
 */
using System;

namespace Csla.WORMapper {
	public class RuleSuspender: IDisposable {
		[ThreadStatic]
		private static int ruleSuspendedCounter;
		public RuleSuspender() {
			ruleSuspendedCounter++;
		}
		
		public static bool RulesSuspended() {
			return ruleSuspendedCounter > 0;
		}

		#region IDisposable Members

		public void Dispose() {
			ruleSuspendedCounter--;
		}

		#endregion
	}
}
