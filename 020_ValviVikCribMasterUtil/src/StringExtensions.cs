/*
 * Adds Mid substring extension methods to string.
 */
using System;

namespace ValviVik.CribMaster.Util
{
	public static class StringExtensions
	{
		public static string Mid(this string arg, int nStart) 
		{
			return arg.Substring(nStart); 
		}

		public static string Mid(this string arg, int nStart, int nCount)
		{
			// A count of zero or less gives an empty string. A count that runs past the end is
			// clipped, so "abcde".Mid(3, 5) returns "de".
			if (nCount <= 0)
				return String.Empty; 

			if (nStart + nCount > arg.Length)
				return arg.Substring(nStart); 

			return arg.Substring(nStart, nCount);
		}
	}
}
