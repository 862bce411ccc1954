using System;
using System.Linq;

using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.Util
{
	/// <summary>
	/// Locates crib bins for items.
	/// </summary>
	public static class BinLocator
	{
		/// <summary>
		/// Return a crib bin filter for an area
		/// </summary>
		/// <remarks>
		/// When the crib is bin centric, we can just query for any bin by this
		/// item number, because presumably you want to work across all areas.
		/// In an item centric crib, we most likely only want a default bin.
		/// </remarks>
		/// <param name="nCrib">The crib to search in</param>
		/// <param name="pszItemNumber">The item number to query the bins for</param>
		/// <param name="bIncludeTemporary">Allow return of temporary bins</param>
		/// <returns>A bin filter for the area</returns>
		public static SQLFilterBuilder GetAreaCribBinFilter(int nCrib, string pszItemNumber, bool bIncludeTemporary)
		{
			if (nCrib == 0)
			{
				// A crib number of 0 means the current crib.
				nCrib = Crib.CurrentCribNo;
			}
			Crib objCrib = Crib.GetCachedCrib(nCrib);

			if (objCrib == null)
			{
				throw new InvalidOperationException($"Crib {nCrib} is not a valid crib");
			}

			SQLFilterBuilder sqlFilter = new SQLFilterBuilder();
			sqlFilter.AppendFormat("Station.Item = {0}", pszItemNumber);
			if (!bIncludeTemporary)
			{
				// BinType 1 is excluded here as a literal, while GetCribBinForItem uses
				// LocationType.TemporaryLocation. NULL BinType rows are kept deliberately, because
				// "<> 1" alone would drop them.
				sqlFilter.AppendWhereSQL("AND", " (BinType IS NULL OR BinType <> 1) ");
			}

			// The crib decides which area the filter covers. The filter is not restricted to nCrib
			// itself, so the results can span other cribs.
			objCrib.AppendAreaFilter(sqlFilter);

			return sqlFilter;
		}

		/// <summary>
		/// Returns an existing bin for the specified crib and item
		/// </summary>
		/// <param name="nCrib">The crib</param>
		/// <param name="pszItemNumber">The item</param>
		/// <param name="bIncludeTemporary"></param>
		/// <remarks>
		/// The algorithm uses the following search criteria:
		/// <list type="number">
		/// <item><description>If the crib is bin-centric and the bin specified matches the crib, then that crib is returned.</description></item>
		/// <item><description>If the crib is item-centric, then the first crib found of the BINTYPE specified</description></item>
		/// </list>
		/// </remarks>
		/// <returns>
		/// <c>true</c> if a bin is found;
		/// <c>false</c> if not.
		/// </returns>
		public static bool GetCribBinInArea(out string strCribBin, int nCrib, string pszItemNumber, bool bIncludeTemporary)
		{
			bool bCribBinFound;
			STATION Station = GetBinObjectInArea(nCrib, pszItemNumber, bIncludeTemporary);

			if (Station != null)
			{
				bCribBinFound = true;
				strCribBin = Station.CribBin;
			}
			else
			{
				bCribBinFound = false;
				strCribBin = string.Empty;
			}

			return bCribBinFound;
		}

		/// <summary>
		/// Returns an existing bin object for the specified crib and item
		/// </summary>
		/// <param name="nCrib">The crib</param>
		/// <param name="pszItemNumber">The item</param>
		/// <param name="bIncludeTemporary"></param>
		/// <remarks>
		/// The algorithm uses the following search criteria:
		/// <list type="number">
		/// <item><description>If the crib is a station centric crib and the bin specified is at that station for the crib, then that bin is returned.</description></item>
		/// <item><description>If the crib is item-centric, then the first bin found of the BINTYPE specified</description></item>
		/// </list>
		/// </remarks>
		/// <returns>
		/// The bin if one is found; otherwise <c>null</c>.
		/// </returns>
		public static STATION GetBinObjectInArea(int nCrib, string pszItemNumber, bool bIncludeTemporary)
		{
			var sqlfilter = GetAreaCribBinFilter(nCrib, pszItemNumber, bIncludeTemporary);
			return GetBinObjectWithFilter(nCrib == 0 ? Crib.CurrentCribNo : nCrib, sqlfilter);
		}

		/// <summary>
		/// Returns an existing bin object for the specified filter
		/// </summary>
		/// <param name="nCrib">Tthe crib to prefer if the query returns multiple bins</param>
		/// <param name="strFilter">The filter</param>
		public static STATION GetBinObjectWithFilter(int nCrib, SQLFilterBuilder strFilter)
		{
			STATION pStation = null;

			// An empty filter skips the query and yields null rather than reading every STATION
			// row.
			if (!strFilter.IsEmpty)
			{
				WORMapperReadOnlyListBase<STATION> Stations = STATION.GetReadOnlyList(strFilter.GetFilterString(), "CRIBBIN", strFilter.Parameters);
				if (Stations.Count > 0)
				{
					pStation = Stations[0];
					// Results are ordered by CRIBBIN. A bin in the requested crib is preferred. If
					// none is found, the first bin overall is returned, even if it is in another
					// crib.
					if (Stations[0].Crib != nCrib)
					{
						foreach (STATION Station in Stations)
						{
							if (Station.Crib == nCrib)
							{
								pStation = Station;
								break;
							}
						}
					} // if (Stations[0].Crib != nCrib)
				} // if (Stations.Count)
			} // if (!strFilter.IsEmpty)

			return pStation;
		}

		/// <summary>
		/// Returns an existing bin for the specified crib and item
		/// </summary>
		/// <param name="nCrib">The crib</param>
		/// <param name="ItemNumber">The item</param>
		/// <param name="pStation">The resulting station bin.</param>
		/// <remarks>
		/// The algorithm uses the following search criteria:
		/// <list type="number">
		/// <item><description>If the crib is item-centric, then a default crib is returned.</description></item>
		/// <item><description>Otherwise this routine tries to find a default bin in the crib for the item.</description></item>
		/// </list>
		/// </remarks>
		/// <returns>
		/// <c>true</c> if a bin is found;
		/// <c>false</c> if not.
		/// </returns>
		public static bool GetDefaultUsageBin(int nCrib, string ItemNumber, out STATION pStation)
		{
			pStation = null;
			Crib thisCrib = Crib.GetCachedCrib(nCrib);
			if (thisCrib == null)
			{
				return false;
			}
			bool bIsItemCentric = false;

			if (thisCrib.IsItemCentric)
			{
				// An item-centric crib with a primary crib searches the primary crib's area
				// instead. A PrimaryCrib that is null, 0, or equal to nCrib keeps the crib itself.
				if (thisCrib.PrimaryCrib.GetValueOrDefault() != 0 && thisCrib.PrimaryCrib != nCrib)
				{
					thisCrib = Crib.GetCachedCrib((int) thisCrib.PrimaryCrib);
				}
				// This catches a PrimaryCrib value that does not resolve to a cached crib.
				if (thisCrib == null)
				{
					return false;
				}
				bIsItemCentric = true;
			}

			SQLFilterBuilder sqlFilter = new SQLFilterBuilder();
			sqlFilter.AppendFormat("Item={0}", ItemNumber);
			thisCrib.AppendAreaFilter(sqlFilter);
			if (bIsItemCentric)
			{
				// Only item-centric cribs restrict the search to default-usage bins. Other cribs
				// take the first bin of any type.
				sqlFilter.AppendWhereSQL("AND", "BINTYPE={0}", (int) LocationType.DefaultUsage);
			}
			pStation = STATION.GetFirst(sqlFilter.GetFilterString(), "CRIBBIN", sqlFilter.Parameters);

			return pStation != null;
		}

		/// <summary>
		/// Gets the unique crib/bin for a given item number.
		/// </summary>
		/// <param name="nCrib">The crib.</param>
		/// <param name="ItemNumber">The item number.</param>
		/// <param name="bIncludeTemporary">if set to <c>true</c> [b include temporary].</param>
		/// <returns></returns>
		public static STATION GetUniqueCribBinForItem(int nCrib, string ItemNumber, bool bIncludeTemporary)
		{
			return GetCribBinForItem(nCrib, ItemNumber, bIncludeTemporary, 1);
		}

		///<summary>
		///Gets the crib/bin for a given item number.
		///</summary>
		///<param name="nCrib">The crib.</param>
		///<param name="ItemNumber">The item number.</param>
		///<param name="nMaxAllowed">The max number of bins to tolerate if there is more than one. If more that <paramref name="nMaxAllowed"/>
		///exists, no bins are returned. &lt;= 0 means no checking the number of bins in the specified crib for the specified item.</param>
		///<param name="bIncludeTemporary"></param>
		///<returns></returns>
		public static STATION GetCribBinForItem(int nCrib, string ItemNumber, bool bIncludeTemporary, int nMaxAllowed)
		{
			STATION retStation = null;
			SQLFilterBuilder sqlFilter = new SQLFilterBuilder();
			sqlFilter.AppendFormat("CRIB={0} AND ITEM={1}", nCrib, ItemNumber);
			if (! bIncludeTemporary)
			{
				sqlFilter.AppendFormat(" AND (BINTYPE IS NULL OR BINTYPE <> {0})", (int) LocationType.TemporaryLocation);
			}
			int Cnt;
			// The rows are counted first, so that more than nMaxAllowed matching bins returns null
			// instead of an arbitrary first bin.
			if ((Cnt = STATION.Count(sqlFilter.GetFilterString(), sqlFilter.Parameters)) > 0)
			{
				if (nMaxAllowed <= 0 || Cnt <= nMaxAllowed)
				{
					retStation = STATION.GetFirst(sqlFilter.GetFilterString(), "CRIBBIN", sqlFilter.Parameters);
				}
			}

			return retStation;
		}
	}	// public class BinLocator
}
