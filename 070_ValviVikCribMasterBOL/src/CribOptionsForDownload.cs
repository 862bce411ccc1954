using System;
using System.Collections.Generic;
using System.Linq;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL
{
    /// <summary>One central kiosk option: its key and its int and/or string value.</summary>
    [Serializable]
    public class OptionValueForDownLoad : ValviVik.ATR.Data.ISettingsValue
    {
        internal OptionValueForDownLoad(ATRSettings row)
        {
            Key = row.KeyName;
            Int = row.Int;
            String = row.String;
        }

        public string Key { get; private set; }
        public int? Int { get; private set; }
        public string String { get; private set; }
    }

    /// <summary>The central kiosk options of one crib, one per key.</summary>
    [Serializable]
    public class OptionValueListForDownLoad : List<OptionValueForDownLoad>
    {
    }

    /// <summary>
    /// The kiosk options a crib downloads (ATRSettings): the rows of the crib, and for keys it
    /// has none of, the rows kept for every crib (no crib).
    /// </summary>
    [Serializable]
    public class CribOptionsForDownload
    {
        private CribOptionsForDownload(int crib)
        {
            Crib = crib;
            OptionValueList = new OptionValueListForDownLoad();
            var rows = WORMapperBusinessBase<ATRSettings>.GetList("Crib = {0} OR Crib IS NULL", "KeyName", crib);
            foreach (var byKey in rows.GroupBy(r => r.KeyName, StringComparer.OrdinalIgnoreCase))
                OptionValueList.Add(new OptionValueForDownLoad(byKey.OrderBy(r => r.Crib.HasValue ? 0 : 1).First()));
        }

        public static CribOptionsForDownload Get(int crib)
        {
            return new CribOptionsForDownload(crib);
        }

        public int Crib { get; private set; }

        public OptionValueListForDownLoad OptionValueList { get; private set; }
    }
}
