using System;
using System.Linq;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// Lots of an item: creates a lot, and finds the lot to assume when an item has exactly one
    /// active lot that has not expired (the current lot, read by GetCurrentLotNo/Number).
    /// </summary>
    [Serializable]
    public class LotNumberManager : TransactionableObject<LotNumberManager>
    {
        private LotNumber _current;

        private LotNumberManager()
        {
        }

        /// <summary>Creates the lot of the item; its key (LotNo).</summary>
        public int CreateLotNumber(string itemNumber, string lotNumber)
        {
            LotNumber lot = LotNumber.Create();
            lot.LotItemNumber = itemNumber;
            lot.LotNumberMember = lotNumber;
            lot = lot.Save();
            _current = lot;
            return lot.LotNo;
        }

        /// <summary>The key of the item's only active, unexpired lot; 0 when there is none or more than one.</summary>
        public int GetSingletonLotNo(string itemNumber)
        {
            DateTime today = DateTimeHelper.CurrentDate;
            var lots = LotNumber.GetList("LotItemNumber = {0} AND (LOTINACTIVE IS NULL OR LOTINACTIVE = 0)", "LotNo", itemNumber)
                .Where(l => l.LotExpirationDate == null || l.LotExpirationDate.Value.Date >= today).ToList();
            _current = lots.Count == 1 ? lots[0] : null;
            return _current == null ? 0 : _current.LotNo;
        }

        public int GetCurrentLotNo()
        {
            return _current == null ? 0 : _current.LotNo;
        }

        public string GetCurrentLotNumber()
        {
            return _current == null ? string.Empty : _current.LotNumberMember;
        }
    }
}
