using System;
using System.Collections.Generic;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.Managers.SerialItemManager
{
    /// <summary>
    /// The serial IDs chosen for a move of a serialized item out of a bin: up to TargetQuantity
    /// of them, of ItemNumber, checked in to CribBin.
    /// </summary>
    [Serializable]
    public class SerialIDSelector
    {
        private readonly List<ItemSerial> _selected = new List<ItemSerial>();

        public int TargetQuantity { get; set; }
        public string ItemNumber { get; set; }
        public string CribBin { get; set; }

        /// <summary>The serial IDs chosen so far.</summary>
        public List<ItemSerial> SelectedSerialIDList
        {
            get { return _selected; }
        }
    }
}
