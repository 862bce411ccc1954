/*
 * Holds one static, settable, bool-returning delegate, null until something assigns it.
 */
using System;

namespace ValviVik.CribMaster.Data
{
	internal class TokenProxy
	{
		public static Func<bool> CheckTokenDelegate { get; set; }
	}
}
