using System;
using System.Collections.Generic;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;

namespace ValviVik.CribMaster.Data.DW
{
	/// <summary>
	/// A site as the data warehouse knows it, with the warehouse's own site number.
	/// </summary>
	[Serializable]
	[DatabaseKey("WH")]
	public class SiteProfile : WHRetrieveBase<SiteProfile, ValviVik.CribMaster.Data.SiteProfile>
	{
		private static PropertyInfo<int> SiteNoProperty = RegisterProperty(new PropertyInfo<int>("SiteNo"));

		public int SiteNo
		{
			get { return GetProperty(SiteNoProperty); }
			set { SetProperty(SiteNoProperty, value); }
		}

		/// <summary>
		/// The warehouse's sites by site number; each site is its DEFAULT site row.
		/// </summary>
		public class SiteNoCache : AutoLoadObjectCache<SiteProfile, int>
		{
			internal SiteNoCache()
			{
				AutoLoad = true;
				CacheDuration = 300;
			}

			protected override IList<SiteProfile> GetObjectList()
			{
				return WORMapperBusinessBase<SiteProfile>.GetList("SITEID={0}", string.Empty, ValviVik.CribMaster.Data.SiteProfile.DEFAULTID);
			}

			protected override int GetCacheKey(SiteProfile objectToCache)
			{
				return objectToCache.SiteNo;
			}

			protected override SiteProfile GetObject(int key)
			{
				return WORMapperBusinessBase<SiteProfile>.GetFirst("SITEID={0} AND SITEPROFILE.SITENO={1}", string.Empty, ValviVik.CribMaster.Data.SiteProfile.DEFAULTID, key);
			}
		}

		private static SiteNoCache _siteProfileCache;
		public static SiteNoCache SiteProfileCache
		{
			get
			{
				if (_siteProfileCache == null)
					_siteProfileCache = new SiteNoCache();
				return _siteProfileCache;
			}
		}
	}
}
