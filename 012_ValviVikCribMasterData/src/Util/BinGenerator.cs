using System;
using Csla.WORMapper;
using Csla.WORMapper.Util;

namespace ValviVik.CribMaster.Data.Util
{
	/// <summary>
	/// Generates special bin names e.g. MVR-<i>s</i>-<i>nnnnn</i>.
	/// </summary>
	public class BinGenerator
	{
		/// <summary>
		/// This cap serves two purposes. It is the default retry limit for unique bin generation.
		/// It is also the crib-number threshold in GetBinSizeForCrib, where cribs below it are
		/// given a two-digit crib suffix.
		/// </summary>
		private const int MaxNewCribBinAttempts = 100;
		private static Random _generator;

		#region Class Properties

		/// <summary>
		/// Random number generator used to build bin suffixes.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		private static Random Generator
		{
			get
			{
				// This lazy creation is not locked. Two threads racing here could each build a
				// Random, and only the last one is kept.
				if (_generator == null)
				{
					_generator = new Random();
				}
				return _generator;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Get CribBin Size
		/// </summary>
		/// <returns></returns>
		public static int GetCribBinSize()
		{
			return DatabaseHelper.GetColumnSize(typeof(STATION), "CRIBBIN");
		}

		///<summary>
		///Gets the maximun size for a bin in a particular crib given the number of existing bins
		///in the crib. If the number of bins in the crib is less than the <see cref="MaxNewCribBinAttempts">
		///maximum number of attempts to generate a unique CribBin</see>, the it is assumed that CribBins will be
		///generated with the new GenerateLoc scheme (location followed by a dash followed by a
		///two-digit crib number), otherwise the old scheme (location followed by a dash followed
		///by a 3-digit crib number)
		///</summary>
		public static int GetBinSizeForCrib(int nCrib)
		{
			// The size is the column width, minus one for the dash, minus the width of the crib
			// number. Cribs below 100 count as 2 digits. For example, with a 15-wide column, crib
			// 7 gives 15-1-2=12 and crib 1234 gives 15-1-4=10.
			return GetCribBinSize() - 1 - (nCrib < MaxNewCribBinAttempts ? 2 : nCrib.ToString().Length);
		}

		///<summary>
		///Returns size of suffix appended to CribBin/CribLoc prefix
		///For generated CribBins, a single dash, and therefore one fewer field size
		///</summary>
		public static int GetDefaultSuffixSize(string Prefix)
		{
			// Subtract a digit for default dash
			int nSuffix = GetCribBinSize();
			// The dash and the prefix are taken out of the column width. For example, width 15
			// with prefix "MVR-4" gives 15-1-5=9, which is then capped at 6.
			nSuffix -= 1 + Prefix.Length;
			if (nSuffix < 0)
			{
				nSuffix = 0;
			}
			// The cap of 6 digits keeps 10^nSuffix well within int range for Random.Next.
			if (nSuffix > 6)
			{
				nSuffix = 6;
			}
			return nSuffix;
		}

		/// <summary>
		/// Generates a 'random' bin name given the bin prefix and default separator ('-').
		/// </summary>
		/// <param name="Prefix">The bin prefix such as 'MVR-4' or 'MVR'. If the prefix ends
		/// in the default separator ('-') it is stripped.</param>
		/// <returns>The generated bin, which may be empty if the generated bin would exceed the
		/// allowable bin length.</returns>
		public static string GenerateRandomCribBinWithPrefix(string Prefix)
		{
			string NewCribBin;
			int nSuffix;
			string Suffix;

			string Pfx = Prefix;
			if (!String.IsNullOrEmpty(Pfx))
			{
				Pfx = Pfx.TrimEnd('-');
			}
			// The size is computed from the untrimmed Prefix. A trailing dash therefore costs one
			// suffix digit, even though the dash itself is stripped before joining.
			nSuffix = GetDefaultSuffixSize(Prefix);
			// Returning empty here means there is no room for any random digit. Callers treat an
			// empty result as a failed attempt.
			if (nSuffix <= 0)
			{
				return String.Empty;
			}
			double dVal = Math.Pow(10, nSuffix);
			int nVal = Generator.Next((int) dVal);
			// The number is zero-padded to exactly nSuffix digits. For example, nSuffix 3 and
			// value 42 give "042", so the result is "MVR-042".
			Suffix = String.Format("{0:D" + nSuffix + "}", nVal);
			if (Suffix.Length > nSuffix)
			{
				Suffix = Suffix.Substring(Suffix.Length - nSuffix);
			}
			NewCribBin = Pfx + "-" + Suffix;
			return NewCribBin;
		}	// public static string GenerateRandomCribBinWithPrefix(string Prefix)

		/// <summary>
		/// Gets a 'new' cribbin generated with prefix that does not already exist
		/// </summary>
		/// <param name="Prefix">The bin prefix specifying crib, segment and aisle i.e.
		/// MVR, MVR-3, CRB-7-03, etc.</param>
		/// <param name="CribBin">The resultant unique CribBin.</param>
		/// <param name="maxNewCribBinAttempts">The maximum number of attempts to generate a unique random CribBin from the set of possible CribBins.</param>
		/// <returns>Returns true if a CribBin could be successfully generated.</returns>
		public static bool GenerateUniqueCribBinWithPrefix(String Prefix, out String CribBin, int maxNewCribBinAttempts)
		{
			return GenerateUniqueCribBinWithPrefix(Prefix, out CribBin, maxNewCribBinAttempts, STATION.Exists);
		}
		/// <summary>
		/// Gets a unique cribbin generated with prefix as determined by the supplied existence test
		/// </summary>
		/// <param name="Prefix">The bin prefix specifying crib, segment and aisle i.e.
		/// MVR, MVR-3, CRB-7-03, etc.</param>
		/// <param name="CribBin">The resultant unique CribBin.</param>
		/// <param name="maxNewCribBinAttempts">The maximum number of attempts to generate a unique random CribBin from the set of possible CribBins.</param>
		/// <param name="existenceTest">The method used to check for the existince of the generated CribBin</param>
		/// <returns>Returns true if a CribBin could be successfully generated.</returns>
		public static bool GenerateUniqueCribBinWithPrefix(string Prefix, out string CribBin, int maxNewCribBinAttempts, Func<string, bool> existenceTest)
		{
			string newCribBin = String.Empty;
			bool bSuccess = false;

			if (maxNewCribBinAttempts < 0)
			{
				// Arbitrary respective limits when generated bin has 1 or 2 random digits
				maxNewCribBinAttempts = GetDefaultSuffixSize(Prefix) < 2 ? 10 : MaxNewCribBinAttempts;
			}
			for (int iAttempt = 0; ! bSuccess && iAttempt < maxNewCribBinAttempts; iAttempt++)
			{
				newCribBin = GenerateRandomCribBinWithPrefix(Prefix);
				// An empty candidate counts as a failure without calling existenceTest, so the
				// test never sees an empty bin name.
				if (!String.IsNullOrEmpty(newCribBin) && !existenceTest(newCribBin))
				{
					bSuccess = true;
				}
			}
			if (bSuccess)
			{
				CribBin = newCribBin;
			}
			else
			{
				CribBin = String.Empty;
			}
			return bSuccess;
		}

		#endregion


	}	// public class BinGenerator
}
