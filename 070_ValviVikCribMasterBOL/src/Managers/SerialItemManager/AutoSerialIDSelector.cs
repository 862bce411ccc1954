using System;
using System.Collections.Generic;
using System.Linq;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers.SerialItemManager
{
    /// <summary>A serial ID an issue may take on its own.</summary>
    [Serializable]
    public class AutoSerialID
    {
        internal AutoSerialID(ItemSerial serial)
        {
            ItemSerialObject = serial;
        }

        public ItemSerial ItemSerialObject { get; private set; }

        public string SerialId
        {
            get { return ItemSerialObject.SerialID; }
        }
    }

    /// <summary>
    /// The serial IDs checked in to a bin, in the order an issue takes them on its own: with
    /// selection type 1 (Options/AutoSerialIDSelectionType) the one in the bin longest first,
    /// otherwise by serial ID.
    /// </summary>
    [Serializable]
    public class AutoSerialIDSelector : List<AutoSerialID>
    {
        /// <summary>How serial IDs are picked on their own: 0 only when the bin holds one, else by the order of the list.</summary>
        public static int GetSelectionType()
        {
            return GlobalSettingsCache.Get("Options", "AutoSerialIDSelectionType", 0);
        }

        public static AutoSerialIDSelector GetList(string cribBin)
        {
            IEnumerable<ItemSerial> serials = WORMapperBusinessBase<ItemSerial>.GetList("CribBin = {0} AND Status = {1}", "SerialID", cribBin, (int)GaugeStatuses.CheckedIn);
            if (GetSelectionType() == 1)
                serials = serials.OrderBy(s => s.StatusDate ?? DateTime.MaxValue);
            var result = new AutoSerialIDSelector();
            result.AddRange(serials.Select(s => new AutoSerialID(s)));
            return result;
        }
    }
}
