/*
 * Holds one vendor price record for an item: a base cost, six quantity-break costs, case size,
 * minimum order and related vendor fields, along with the rule that picks a unit cost for a
 * quantity. Set fills the record either from an IAltVendorData, where null numbers become
 * defaults, or field by field from another PriceStruct. GetCost walks the break quantities in
 * order and returns the cost of the highest tier the quantity reaches.
 */
using System.Data.SqlClient;
using System;
using ValviVik.CribMaster.Util;
using Csla;
using ValviVik.CribMaster.Data;
using Csla.WORMapper;
using System.Security.Principal;

namespace ValviVik.CribMaster.Data.Util
{
    [Serializable()]
    public class PriceStruct : ReadOnlyBase<PriceStruct>

    {
        /// <summary>
        /// DistCost and PriceExpiration keep null when the source has none; the cost fields are
        /// defaulted to 0 by Set(IAltVendorData).
        /// </summary>
        public decimal? DistCost { get; set; }
        public string VendorItemNumber { get; set; }
        public int AutoPurchase { get; set; }
        public int CaseSize { get; set; }
        public int MinOrder { get; set; }
        public int BreakQuantity1 { get; set; }
        public int BreakQuantity2 { get; set; }
        public int BreakQuantity3 { get; set; }
        public int BreakQuantity4 { get; set; }
        public int BreakQuantity5 { get; set; }
        public int BreakQuantity6 { get; set; }
        public decimal? Cost { get; set; }
        public decimal? Cost1 { get; set; }
        public decimal? Cost2 { get; set; }
        public decimal? Cost3 { get; set; }
        public decimal? Cost4 { get; set; }
        public decimal? Cost5 { get; set; }
        public decimal? Cost6 { get; set; }
        public short? SalesTaxable { get; set; }
        public DateTime? PriceExpiration { get; set; }
        public PriceFlags PriceSource { get; set; }

        public PriceStruct()
        {
        }

        public PriceStruct(IAltVendorData In)
        {
            Set(In);
        }

        /// <summary>
        /// Builds a throwaway record; with a null source Set copies nothing, so every break stays 0
        /// and the call returns the unset Cost, which is null.
        /// </summary>
        public static decimal? GetCost(IAltVendorData source, int quantity)
        {
            return new PriceStruct(source).GetCost(quantity);
        }

        /// <summary>
        /// A break of 0 ends the walk, so tiers after an unused break are never reached. Example:
        /// breaks 10 and 50 with the third break at 0; quantity 5 gives Cost, 20 gives Cost1, and
        /// 60 gives Cost2.
        /// </summary>
        public decimal? GetCost(int Quantity)
        {
            if (BreakQuantity1 > 0 && Quantity >= BreakQuantity1)
            {
                if (BreakQuantity2 > 0 && Quantity >= BreakQuantity2)
                {
                    if (BreakQuantity3 > 0 && Quantity >= BreakQuantity3)
                    {
                        if (BreakQuantity4 > 0 && Quantity >= BreakQuantity4)
                        {
                            if (BreakQuantity5 > 0 && Quantity >= BreakQuantity5)
                            {
                                if (BreakQuantity6 > 0 && Quantity >= BreakQuantity6)
                                    return Cost6;
                                else
                                    return Cost5;
                            }
                            else
                                return Cost4;
                        }
                        else
                            return Cost3;
                    }
                    else
                        return Cost2;
                }
                else
                    return Cost1;
            }
            else
                return Cost;
        }

        /// <summary>
        /// A null source leaves every field unchanged. Null costs become 0 rather than staying
        /// null, and a null case size becomes 1.
        /// </summary>
        public void Set(IAltVendorData In)
        {
            if (In != null)
            {
                BreakQuantity1 = In.BreakQuantity1 ?? 0;
                BreakQuantity2 = In.BreakQuantity2 ?? 0;
                BreakQuantity3 = In.BreakQuantity3 ?? 0;
                BreakQuantity4 = In.BreakQuantity4 ?? 0;
                BreakQuantity5 = In.BreakQuantity5 ?? 0;
                BreakQuantity6 = In.BreakQuantity6 ?? 0;
                Cost = In.Cost ?? 0;
                Cost1 = In.Cost1 ?? 0;
                Cost2 = In.Cost2 ?? 0;
                Cost3 = In.Cost3 ?? 0;
                Cost4 = In.Cost4 ?? 0;
                Cost5 = In.Cost5 ?? 0;
                Cost6 = In.Cost6 ?? 0;
                CaseSize = In.CaseSize ?? 1;
                MinOrder = In.MinOrder ?? 0;
                SalesTaxable = In.SalesTaxable ?? 0;
                AutoPurchase = In.AutoPurchase ?? 0;
                VendorItemNumber = In.VendorItemNumber ?? string.Empty;
                DistCost = In.DistCost;
                PriceExpiration = In.PriceExpiration;
                // Always set to fItem when filling from vendor data.
                PriceSource = PriceFlags.fItem;
            }
        }
        /// <summary>
        /// Copies values as they are, nulls included, but PriceSource is set to fItem rather than
        /// taken from In.
        /// </summary>
        public void Set(PriceStruct In)
        {
            if (In != null)
            {
                BreakQuantity1 = In.BreakQuantity1;
                BreakQuantity2 = In.BreakQuantity2;
                BreakQuantity3 = In.BreakQuantity3;
                BreakQuantity4 = In.BreakQuantity4;
                BreakQuantity5 = In.BreakQuantity5;
                BreakQuantity6 = In.BreakQuantity6;
                Cost = In.Cost;
                Cost1 = In.Cost1;
                Cost2 = In.Cost2;
                Cost3 = In.Cost3;
                Cost4 = In.Cost4;
                Cost5 = In.Cost5;
                Cost6 = In.Cost6;
                CaseSize = In.CaseSize;
                MinOrder = In.MinOrder;
                SalesTaxable = In.SalesTaxable;
                AutoPurchase = In.AutoPurchase;
                VendorItemNumber = In.VendorItemNumber;
                DistCost = In.DistCost;
                PriceExpiration = In.PriceExpiration;
                PriceSource = PriceFlags.fItem;
            }
        }
    }
}
