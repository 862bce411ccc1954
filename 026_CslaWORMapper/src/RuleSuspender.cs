/*
 * A single static counter tracks live RuleSuspender instances; RulesSuspended is true until every
 * constructed instance is disposed.
 */
using System;

namespace Csla.WORMapper {
	public class RuleSuspender: IDisposable {
		private static int ruleSuspendedCounter = 0;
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
