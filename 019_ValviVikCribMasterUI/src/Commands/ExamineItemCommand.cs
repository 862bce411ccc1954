using System;
using System.Windows.Forms;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.PropertyPage.InventoryControls;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Opens the property page of the item that a menu names (the item record or its number). An
    /// order's screen that examines its line's item puts a SupplierChangeProxy in the local context:
    /// the page then opens on the item's suppliers, which show the order's supplier and can set
    /// another on the order.
    /// </summary>
    public class ExamineItemCommand : UICommand
    {
        public ExamineItemCommand()
            : base("ExamineItem", OnInvoke)
        {
            Description = "Examine Item";
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            // The target is the item record or its item number.
            var item = e.Target as INVENTRY;
            object key = (item != null) ? item.ItemNumber : e.Target;
            if (key != null)
            {
                var args = new PropertyPageViewByKeyCommand.CommandArgs(typeof(INVENTRY), key);
                var order = AutoLocalContext<ExamineItemControl.SupplierChangeProxy>.GetCurrent();
                if (order != null)
                {
                    args.FormCreated += (s, created) =>
                    {
                        var suppliers = ControlFactory.FindControl<ItemSuppliersControl>(created.EventObject);
                        if (suppliers != null)
                        {
                            suppliers.SupplierChange = order;
                            PropertyPageControl.SelectPageWithControlType(created.EventObject, typeof(ItemSuppliersControl));
                        }
                    };
                }
                Dispatcher.ExecuteCommand("PropertyPageByKey", sender, args);
            }
        }
    }
}
