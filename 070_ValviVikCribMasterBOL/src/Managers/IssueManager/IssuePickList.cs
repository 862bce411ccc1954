using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Csla.Core;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.Managers.IssueManager
{
    /// <summary>
    /// The lines picked for an issue, each a bin of the issue's manager. It is valid when every
    /// line is; OnAddBin tells who listens of each line added. The list tells its changes
    /// (ListChanged), so a grid bound to it shows each line added or removed.
    /// </summary>
    [Serializable]
    public class IssuePickList : BindingList<IssueBin>, ITrackStatus
    {
        public class AddBinEventArgs : EventArgs
        {
            public AddBinEventArgs(IssueBin newObject)
            {
                NewObject = newObject;
            }

            public IssueBin NewObject { get; private set; }
        }

        public delegate void AddBinEventHandler(object sender, AddBinEventArgs args);

        [field: NonSerialized]
        public event AddBinEventHandler OnAddBin;

        /// <summary>The issue the lines belong to.</summary>
        public IssueManager Manager { get; set; }

        /// <summary>A new line for the bin, one of its item's issue step (one of a serialized bin).</summary>
        public IssueBin AddBin(STATION station)
        {
            return AddBin(station, false);
        }

        /// <summary>A new line for the bin; forWOTask marks a line picked for a work order task.</summary>
        public IssueBin AddBin(STATION station, bool forWOTask)
        {
            IssueBin bin = IssueBin.Create();
            bin.Manager = Manager;
            bin.Initialize(station, 1, IssueBinFlags.Added);
            if (!station.IsSerialized)
                bin.Quantity = bin.DefaultQty;
            Add(bin);
            if (OnAddBin != null)
                OnAddBin(this, new AddBinEventArgs(bin));
            return bin;
        }

        public IssueBin Find(Predicate<IssueBin> match)
        {
            return this.FirstOrDefault(b => match(b));
        }

        public IssueBin FindSerialId(string serialId)
        {
            return this.FirstOrDefault(b => !string.IsNullOrEmpty(b.SerialID) && string.Equals(b.SerialID, serialId, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>A line of the serialized item; withSerialId says whether it must already have a serial ID.</summary>
        public IssueBin FindSerializedItem(string itemNumber, bool withSerialId)
        {
            return this.FirstOrDefault(b => b.IsFlagSet(IssueBinFlags.IsSerialized) && string.Equals(b.ItemNumber, itemNumber, StringComparison.OrdinalIgnoreCase)
                && string.IsNullOrEmpty(b.SerialID) != withSerialId);
        }

        public IssueBin FindCribBin(string cribBin)
        {
            return this.FirstOrDefault(b => string.Equals(b.CribBin, cribBin, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The first line of the item at or after start; index is where it stands (-1: none).</summary>
        public IssueBin FindItem(string itemNumber, int start, out int index)
        {
            for (index = Math.Max(0, start); index < Count; index++)
                if (string.Equals(this[index].ItemNumber, itemNumber, StringComparison.OrdinalIgnoreCase))
                    return this[index];
            index = -1;
            return null;
        }

        /// <summary>What all lines take from the bin.</summary>
        public int GetTotalCribBinIssueQty(string cribBin)
        {
            return this.Where(b => string.Equals(b.CribBin, cribBin, StringComparison.OrdinalIgnoreCase)).Sum(b => b.Quantity);
        }

        public bool AllItemsCommitted
        {
            get { return this.All(b => b.IsCommitted); }
        }

        /// <summary>Checks the rules of every line again (after the employee changed).</summary>
        public void Recheck()
        {
            foreach (IssueBin bin in this)
            {
                bin.Manager = Manager;
                bin.RecheckRules();
            }
        }

        /// <summary>After the line's posting: its bin is read again, the stock having changed.</summary>
        public void PostTransactionRefresh(int index)
        {
            IssueBin bin = this[index];
            if (bin.CurrentStation != null)
                STATION.Refresh(bin.CurrentStation);
        }

        public bool IsValid { get { return this.All(b => b.IsValid); } }
        public bool IsSelfValid { get { return IsValid; } }
        public bool IsDirty { get { return this.Any(b => b.IsDirty); } }
        public bool IsSelfDirty { get { return IsDirty; } }
        public bool IsDeleted { get { return false; } }
        public bool IsNew { get { return true; } }
    }
}
