using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.ATR
{
    /// <summary>
    /// A count a kiosk makes of whole bins and of serial IDs, by one employee. Saving stamps each
    /// counted bin or serial as counted now and writes a COUNT transaction; a serial counted
    /// with ForceReturn that is still checked out is returned first. Each count succeeds or
    /// fails on its own (CountSuccess, ErrorMessage).
    /// </summary>
    [Serializable]
    public class ATRCountTransactionSet : TransactionableObject<ATRCountTransactionSet>
    {
        private string _employeeID;
        private readonly List<ATRCountTransaction> _list = new List<ATRCountTransaction>();

        private ATRCountTransactionSet()
        {
        }

        public string EmployeeID
        {
            get { return _employeeID; }
            set { if (_employeeID != value) { _employeeID = value; PropertyHasChanged("EmployeeID"); } }
        }

        public List<ATRCountTransaction> ATRCountTransactionList { get { return _list; } }

        public override bool IsDirty { get { return base.IsDirty || _list.Count > 0; } }

        public override void Update(TransactionContext transaction)
        {
            DateTime now = DateTimeHelper.CurrentTime;
            foreach (ATRCountTransaction count in _list)
            {
                try
                {
                    STATION bin = STATION.Get(count.CribBin);
                    if (bin == null)
                        throw new InvalidOperationException(string.Format("No bin {0}.", count.CribBin));
                    var entry = new CribStock.Entry { EmployeeID = _employeeID, SerialID = string.IsNullOrEmpty(count.SerialID) ? null : count.SerialID, TransDate = now };
                    if (!string.IsNullOrEmpty(count.SerialID))
                    {
                        if (count.ForceReturn)
                        {
                            CHECKOUT checkout = WORMapperBusinessBase<CHECKOUT>.GetList("SerialID = {0}", "DateIssued", count.SerialID).FirstOrDefault();
                            if (checkout != null)
                                CribStock.Return(transaction, checkout, checkout.Quantity ?? 1, true, GaugeStatuses.CheckedIn, entry);
                        }
                        transaction.ExecuteCommand("UPDATE ItemSerial SET DateLastCount = {0} WHERE SerialID = {1}", now, count.SerialID);
                    }
                    else
                    {
                        transaction.ExecuteCommand("UPDATE STATION SET DateLastCount = {0} WHERE CribBin = {1}", now, count.CribBin);
                    }
                    CribStock.Record(transaction, bin, CribStock.CountType, bin.BinQuantity ?? 0, entry);
                    count.CountSuccess = true;
                }
                catch (Exception ex)
                {
                    count.CountSuccess = false;
                    count.ErrorMessage = ex.Message;
                }
            }
        }
    }

    /// <summary>One count: a whole bin, or one serial ID in its bin.</summary>
    [Serializable]
    public class ATRCountTransaction
    {
        private ATRCountTransaction()
        {
        }

        public static ATRCountTransaction Create(string cribBin)
        {
            return new ATRCountTransaction { CribBin = cribBin };
        }

        public static ATRCountTransaction Create(ItemSerial serial)
        {
            return new ATRCountTransaction { CribBin = serial.CribBin, SerialID = serial.SerialID };
        }

        public string CribBin { get; private set; }
        public string SerialID { get; private set; }

        /// <summary>Return the serial first if it is still checked out.</summary>
        public bool ForceReturn { get; set; }

        public bool CountSuccess { get; internal set; }
        public string ErrorMessage { get; internal set; }
    }

    /// <summary>
    /// Compares counted bins with their stock: the cycle-count records whose count differs from
    /// the bin's quantity.
    /// </summary>
    public static class BinCountValidator
    {
        public static List<ItemInventory> ValidateBinCounts(IEnumerable<ItemInventory> counts)
        {
            var result = new List<ItemInventory>();
            foreach (ItemInventory count in counts)
            {
                if (!count.BinCount.HasValue) continue;
                STATION bin = STATION.Get(count.CribBin);
                if (bin != null && (bin.BinQuantity ?? 0) != count.BinCount.Value)
                    result.Add(count);
            }
            return result;
        }
    }
}
