using System;
using System.Windows.Forms;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The examine-item screen. While an order's item is examined, the order's screen offers its
    /// supplier through a SupplierChangeProxy in the local context (AutoLocalContext), which the
    /// ExamineItem command hands to the item page's Suppliers tab (ItemSuppliersControl).
    /// </summary>
    public class ExamineItemControl : UserControl
    {
        /// <summary>
        /// Lets the examine-item screen read and change the supplier of the order it was opened
        /// from (Id names the order to the callbacks).
        /// </summary>
        public class SupplierChangeProxy
        {
            public SupplierChangeProxy(object id)
            {
                Id = id;
            }

            public object Id { get; private set; }

            public Func<object, VAltVendorWithBlanketPO, bool> CanSetSupplier { get; set; }

            public Func<object, int> GetSupplier { get; set; }

            public Action<object, VAltVendorWithBlanketPO> SetSupplier { get; set; }
        }
    }
}
