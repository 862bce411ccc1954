/*
 * Holds the choices of a blanket PO copy and carries it out. The source supplier and blanket
 * number load the source's supplier lines into BlanketPoItems, and the caller adds the ones to
 * copy into SelectedBlanketPoItems. Picking another source number drops both the loaded list and
 * the selection, so lines must be chosen after the source is set. The target supplier, number and
 * expiration date are checked against IsNewBlanketPo. Update then inserts the target blanket PO
 * when it is new, finds its key, and inserts one ALTVENDOR copy per selected line under that
 * target, optionally making each copy its item's primary line.
 */
using System;
using System.Collections.Generic;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// Copies the chosen supplier lines of one blanket PO to another blanket PO (an existing one
    /// or a new one) of the same or another supplier; with IsNewBlanketPrimary the copies become
    /// their items' primary supplier lines.
    /// </summary>
    [Serializable]
    public class CopyBlanketPo : TransactionableObject<CopyBlanketPo>
    {
        private string _fromSupplier;
        private string _fromBlanketPoNumber;
        private string _toSupplier;
        private string _toBlanketPoNumber;
        private DateTime? _toExpirationDate;
        private bool _isNewBlanketPo;
        private bool _isNewBlanketPrimary;
        /// <summary>
        /// Loaded on the first read of BlanketPoItems from the current source supplier and number;
        /// it is reset to null only when FromBlanketPoNumber changes.
        /// </summary>
        private WORMapperReadOnlyListBase<VAltVendorWithBlanketPO> _blanketPoItems;
        /// <summary>
        /// This same instance is returned by SelectedBlanketPoItems, so callers fill it directly;
        /// Update copies exactly the entries in it.
        /// </summary>
        private readonly List<VAltVendorWithBlanketPO> _selectedBlanketPoItems = new List<VAltVendorWithBlanketPO>();

        public CopyBlanketPo()
        {
        }

        public string FromSupplier
        {
            get { return _fromSupplier; }
            // FromSupplierName is derived from this value, so its change is raised as well.
            set { if (_fromSupplier != value) { _fromSupplier = value; PropertyHasChanged("FromSupplier"); OnPropertyChanged("FromSupplierName"); } }
        }

        public string FromSupplierName
        {
            get { return SupplierName(_fromSupplier); }
        }

        public string FromBlanketPoNumber
        {
            get { return _fromBlanketPoNumber; }
            set
            {
                if (_fromBlanketPoNumber != value)
                {
                    _fromBlanketPoNumber = value;
                    // Dropping the cached list makes the next read of BlanketPoItems query the new
                    // source, and the old selection is cleared because its lines belong to the
                    // previous blanket PO.
                    _blanketPoItems = null;
                    _selectedBlanketPoItems.Clear();
                    PropertyHasChanged("FromBlanketPoNumber");
                    // FromExpirationDate and BlanketPoItems both derive from the source number, so
                    // bound views are told to refresh them.
                    OnPropertyChanged("FromExpirationDate");
                    OnPropertyChanged("BlanketPoItems");
                }
            }
        }

        public DateTime? FromExpirationDate
        {
            get { BlanketPO from = FromBlanketPoObject; return from == null ? null : from.ExpirationDate; }
        }

        public string ToSupplier
        {
            get { return _toSupplier; }
            set { if (_toSupplier != value) { _toSupplier = value; PropertyHasChanged("ToSupplier"); OnPropertyChanged("ToSupplierName"); } }
        }

        public string ToSupplierName
        {
            get { return SupplierName(_toSupplier); }
        }

        public string ToBlanketPoNumber
        {
            get { return _toBlanketPoNumber; }
            set
            {
                if (_toBlanketPoNumber != value)
                {
                    _toBlanketPoNumber = value;
                    PropertyHasChanged("ToBlanketPoNumber");
                    // For an existing target the expiration date follows the found blanket PO, or
                    // becomes null when none matches; for a new one the date the user typed is
                    // kept.
                    if (!_isNewBlanketPo)
                    {
                        BlanketPO to = ToBlanketPoObject;
                        ToExpirationDate = to == null ? null : to.ExpirationDate;
                    }
                }
            }
        }

        public DateTime? ToExpirationDate
        {
            get { return _toExpirationDate; }
            set { if (_toExpirationDate != value) { _toExpirationDate = value; PropertyHasChanged("ToExpirationDate"); } }
        }

        /// <summary>The target blanket PO is made by the copy (its number must be new).</summary>
        public bool IsNewBlanketPo
        {
            get { return _isNewBlanketPo; }
            // The ToBlanketPoNumber rule gives the opposite answer when this flag flips, so it is
            // run again here.
            set { if (_isNewBlanketPo != value) { _isNewBlanketPo = value; PropertyHasChanged("IsNewBlanketPo"); ValidationRules.CheckRules("ToBlanketPoNumber"); } }
        }

        public bool IsNewBlanketPrimary
        {
            get { return _isNewBlanketPrimary; }
            set { if (_isNewBlanketPrimary != value) { _isNewBlanketPrimary = value; PropertyHasChanged("IsNewBlanketPrimary"); } }
        }

        public BlanketPO FromBlanketPoObject
        {
            get { return FindBlanketPo(_fromSupplier, _fromBlanketPoNumber); }
        }

        public BlanketPO ToBlanketPoObject
        {
            get { return FindBlanketPo(_toSupplier, _toBlanketPoNumber); }
        }

        /// <summary>The supplier lines of the source blanket PO.</summary>
        public WORMapperReadOnlyListBase<VAltVendorWithBlanketPO> BlanketPoItems
        {
            get
            {
                // Null source values become empty strings so the query always gets both
                // parameters; the lines come sorted by ITEMNUMBER.
                if (_blanketPoItems == null)
                    _blanketPoItems = VAltVendorWithBlanketPO.GetReadOnlyList("VENDORNUMBER = {0} AND BLANKETNUMBER = {1}", "ITEMNUMBER",
                        _fromSupplier ?? string.Empty, _fromBlanketPoNumber ?? string.Empty);
                return _blanketPoItems;
            }
        }

        /// <summary>The lines the user checked; these are copied.</summary>
        public List<VAltVendorWithBlanketPO> SelectedBlanketPoItems
        {
            get { return _selectedBlanketPoItems; }
        }

        private static string SupplierName(string vendorNumber)
        {
            // A null or empty supplier number gives an empty name without a lookup.
            VENDOR vendor = string.IsNullOrEmpty(vendorNumber) ? null : VENDOR.Get(vendorNumber);
            return vendor == null ? string.Empty : vendor.VendorName;
        }

        private static BlanketPO FindBlanketPo(string vendorNumber, string blanketNumber)
        {
            // With either part missing there is nothing to look up, so the result is null as if no
            // blanket PO exists.
            if (string.IsNullOrEmpty(vendorNumber) || string.IsNullOrEmpty(blanketNumber))
                return null;
            return BlanketPO.GetFirst("VENDORNUMBER = {0} AND BLANKETNUMBER = {1}", string.Empty, vendorNumber, blanketNumber);
        }

        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "ToSupplier");
            ValidationRules.AddRule(CommonRules.StringRequired, "ToBlanketPoNumber");
            ValidationRules.AddRule<CopyBlanketPo>(TargetBlanketPo, "ToBlanketPoNumber");
            // Whether the target exists depends on both supplier and number, so a change of
            // ToSupplier re-runs the ToBlanketPoNumber rules.
            ValidationRules.AddDependentProperty("ToSupplier", "ToBlanketPoNumber");
        }

        /// <summary>A new blanket PO must not exist yet; an existing one must exist.</summary>
        private static bool TargetBlanketPo(CopyBlanketPo target, RuleArgs e)
        {
            // Empty values pass here and are reported by the StringRequired rules instead.
            // Example: supplier and number set, IsNewBlanketPo true and a matching row found gives
            // the "already exists" error.
            if (string.IsNullOrEmpty(target.ToSupplier) || string.IsNullOrEmpty(target.ToBlanketPoNumber))
                return true;
            bool exists = target.ToBlanketPoObject != null;
            if (target.IsNewBlanketPo && exists)
            {
                e.Description = string.Format("Blanket PO {0} of supplier {1} already exists.", target.ToBlanketPoNumber, target.ToSupplier);
                return false;
            }
            if (!target.IsNewBlanketPo && !exists)
            {
                e.Description = string.Format("Blanket PO {0} of supplier {1} does not exist.", target.ToBlanketPoNumber, target.ToSupplier);
                return false;
            }
            return true;
        }

        public override bool ForceUpdate
        {
            get { return true; }
        }

        public override void Update(TransactionContext transaction)
        {
            // A new target blanket PO is inserted active, with the target supplier, number and
            // expiration date.
            if (_isNewBlanketPo)
                transaction.ExecuteCommand("INSERT INTO BLANKETPO (BlanketNumber, VendorNumber, ExpirationDate, InactiveBlanketPO) VALUES ({0}, {1}, {2}, 0)",
                    _toBlanketPoNumber, _toSupplier, _toExpirationDate);
            // The highest BlanketPONo is taken as the key of the row just inserted; when
            // ToBlanketPoObject finds the target, its own BlanketPONo replaces that value.
            int toBlanketPoNo = Convert.ToInt32(transaction.ExecuteScalar("SELECT MAX(BlanketPONo) FROM BLANKETPO"));
            BlanketPO existing = ToBlanketPoObject;
            if (existing != null)
                toBlanketPoNo = existing.BlanketPONo;

            foreach (VAltVendorWithBlanketPO line in _selectedBlanketPoItems)
            {
                // Null entries in the selection are skipped.
                if (line == null)
                    continue;
                // INSERT ... SELECT copies the source ALTVENDOR row's columns but puts in the
                // target supplier, the target expiration date as PriceExpiration, and the target
                // BlanketPONo; RecNumber is not in the column list.
                transaction.ExecuteCommand(
                    "INSERT INTO ALTVENDOR (ItemNumber, VendorNumber, Comments, VendorItemNumber, MinOrder, CaseSize, PriceExpiration, Cost, " +
                    "BreakQuantity1, Cost1, BreakQuantity2, Cost2, BreakQuantity3, Cost3, BreakQuantity4, Cost4, BreakQuantity5, Cost5, BreakQuantity6, Cost6, " +
                    "SalesTaxable, AutoPurchase, DistCost, UnitOfMeasure, BlanketPONo, AllowAsSubstitute) " +
                    "SELECT ItemNumber, {0}, Comments, VendorItemNumber, MinOrder, CaseSize, {1}, Cost, " +
                    "BreakQuantity1, Cost1, BreakQuantity2, Cost2, BreakQuantity3, Cost3, BreakQuantity4, Cost4, BreakQuantity5, Cost5, BreakQuantity6, Cost6, " +
                    "SalesTaxable, AutoPurchase, DistCost, UnitOfMeasure, {2}, AllowAsSubstitute FROM ALTVENDOR WHERE RECNUMBER = {3}",
                    _toSupplier, _toExpirationDate, toBlanketPoNo, line.RecNumber);
                if (_isNewBlanketPrimary)
                {
                    // The highest RecNumber read right after the insert is taken as the copy's
                    // record. Example: copying a line of item A gives a new row 340, so
                    // INVENTRY.AltVendorNo for A becomes 340.
                    int recNumber = Convert.ToInt32(transaction.ExecuteScalar("SELECT MAX(RecNumber) FROM ALTVENDOR"));
                    transaction.ExecuteCommand("UPDATE INVENTRY SET AltVendorNo = {0} WHERE ItemNumber = {1}", recNumber, line.ItemNumber);
                }
            }
        }
    }
}
