/*
 * Holds the codes and settings used by item number and description generation. These are the
 * attribute and generation type constants, settings read from the CNS settings caches, sequence
 * formatting and counter advance, a type compatibility check and the class prefix for
 * descriptions. Every member is static and reads its setting on each call.
 */
namespace ValviVik.CribMaster.Data.Util
{
	using System;
	using Csla;
	public class CommonItemMgr
	{
		#region CONSTANTS

		public const int OPTION_LINK_NONE = 0;
		public const int OPTION_LINK_ITEMNUMBER = 1;
		public const int OPTION_LINK_ALL = 2;

		public const int ATTRIBUTE_TYPE_TEXT = 0;
		public const int ATTRIBUTE_TYPE_INTEGER = 1;
		public const int ATTRIBUTE_TYPE_DECIMAL = 2;
		public const int ATTRIBUTE_TYPE_FRACTION = 3;

		public const int GEN_TYPE_NONE = 0;
		public const int GEN_TYPE_PREFIX = 1;
		public const int GEN_TYPE_ALL = 2;
		public const int GEN_TYPE_ABBREVIATION = 3;
		public const int GEN_TYPE_NUMBER = 4;

		//Sequence is appended after each class in the tree.
		public const int SEQ_TYPE_PERCLASS = 0;
		//Sequence is appended at the end of the item.
		public const int SEQ_TYPE_GLOBAL = 1;

		#endregion

		/// <summary>
		/// Each row lets the first type accept the second; the {-1, -1} row ends the scan in
		/// IsTypeCompatible.
		/// </summary>
		private static int[,] CompatibleTypeTable = new int[,]
			{{ATTRIBUTE_TYPE_DECIMAL, ATTRIBUTE_TYPE_INTEGER}
			 , {ATTRIBUTE_TYPE_FRACTION, ATTRIBUTE_TYPE_INTEGER}
			 , {ATTRIBUTE_TYPE_DECIMAL, ATTRIBUTE_TYPE_FRACTION}
			 , {-1, -1}
			};
		public static bool IsEnabled()
		{
			return GlobalSettingsCache.Get("CNS",
					"Enable", false);
		}

		public static int GetSequenceOption()
		{
			return CNSSettingsCache.Get("CNS",
					"SequenceType", SEQ_TYPE_PERCLASS);
		}

		public static int GetSequencePrecision()
		{
			return CNSSettingsCache.Get("CNS",
					"MinSeqDigits", 0);
		}

		public static String GetSequencePrefix()
		{
			return CNSSettingsCache.Get("CNS",
					"SeqIDPrefix", String.Empty);
		}

		/// <summary>
		/// Read from the cache on each access; when it is empty, BuildDescriptionPrefix uses its
		/// plain space-joined form.
		/// </summary>
		public static String strClassFormat => CNSSettingsCache.Get("CNS",
				"ClassFormatString", String.Empty);

		public static bool CNSUpperCaseID()
		{
			return CNSSettingsCache.Get("CNS",
					"UpperCaseID", true); //Convert all to uppercase
		}

		public static void GetSequentialSuffix(out String strSuffix, long nNextSeqID, int nPrecision)
		{
			// Builds a format such as "{0:D5}", so 42 becomes "00042"; a precision of 0 adds no
			// padding.
			strSuffix = String.Format($"{{0:D{nPrecision}}}", nNextSeqID);
		}

		//Example: "ITEM12345" return suffix 12345
		public static  bool GetSequentialSuffix(out String strSuffix, String ItemNumber, int nPrecision)
		{
			int nLength = ItemNumber.Length;
			int nIndex = nLength - 1;
			// Scans back over trailing digits. With no trailing digit it returns false and an
			// empty suffix; otherwise the digits are reformatted, so precision 7 turns "ITEM12345"
			// into "0012345".
			while ((nIndex >= 0) && Char.IsDigit(ItemNumber[nIndex]))
			{
				--nIndex;
			}
			if (nIndex == (nLength - 1))
			{
				strSuffix = String.Empty;
				return false;
			}

			long nNextSeqID = Convert.ToInt64(ItemNumber.Substring(nIndex + 1));
			GetSequentialSuffix(out strSuffix, nNextSeqID, nPrecision);
			return true;
		}

		public static long GetNextSequence(bool bCommit)
		{
			// Returns the value from before the increment; with bCommit a stored 41 is returned
			// and 42 is written back.
			long nNextSeqID = 
				CNSSettingsCache.Get("CNS", "NextSeqID", 0);
			if (bCommit)
			{
					GlobalSettingsCache.CNS.WriteSetting("CNS",
				      "NextSeqID", (int) (nNextSeqID + 1));
			}
			return nNextSeqID;
		}

		public static bool IsTypeCompatible(int AttributeType, int OtherType)
		{
			// Equal types always match, and a text attribute accepts any type. Otherwise the pair
			// must be in the table, so decimal accepts integer but integer does not accept
			// decimal.
			if (AttributeType == OtherType || AttributeType == ATTRIBUTE_TYPE_TEXT)
			{
				return true;
			}
			bool retval = false;
			for (int i = 0; CompatibleTypeTable[i, 0] >= 0; ++i)
			{
				if (CompatibleTypeTable[i, 0] == AttributeType
					&& CompatibleTypeTable[i, 1] == OtherType)
				{
					retval = true;
					break;
				}
			}
            return retval;
		}

		public static void BuildDescriptionPrefix(String strMajor, String strMinor,
					out String strPrefix)
		{
			strPrefix = String.Empty;

			// Without a format string, "BOLT" and "HEX" give "BOLT HEX " with a trailing space; an
			// empty part is left out along with its space.
			if (String.IsNullOrEmpty(strClassFormat))
			{
				strPrefix = strMajor;
				if (!String.IsNullOrEmpty(strMinor))
				{
					if (!String.IsNullOrEmpty(strPrefix))
					{
						strPrefix = strPrefix + " ";
					}
					strPrefix = strPrefix + strMinor;
				}
				if (!String.IsNullOrEmpty(strPrefix))
				{
					strPrefix = strPrefix + " ";
				}
			}
			else
			{
                if (!String.IsNullOrEmpty(strMajor) || !String.IsNullOrEmpty(strMinor))
                {
                    String sClassFormat = strClassFormat;
                    // With a format such as "%1-%2: " the result is "BOLT-HEX: "; a format with
                    // neither placeholder is used as it stands. When both parts are empty, the
                    // prefix stays empty.
                    if (sClassFormat.Contains("%1") || sClassFormat.Contains("%2"))
                    {
						sClassFormat = sClassFormat.Replace("%1", strMajor);
                        sClassFormat = sClassFormat.Replace("%2", strMinor);
                    }
                    strPrefix = strPrefix + sClassFormat;
                }
			}
		}
	}
}
