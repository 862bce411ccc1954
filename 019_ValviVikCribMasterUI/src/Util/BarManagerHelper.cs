using System;
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace ValviVik.CribMaster.UI.Util
{
    /// <summary>
    /// Finds the toolbar manager of a control or of the controls around it, and locks the
    /// toolbars against customization by the user.
    /// </summary>
    public static class BarManagerHelper
    {
        /// <summary>
        /// The manager whose toolbars are docked in the control itself; null when it has none.
        /// </summary>
        public static BarManager FindManager(Control control)
        {
            foreach (Control child in control.Controls)
            {
                BarDockControl dock = child as BarDockControl;
                if (dock != null && dock.Manager != null)
                {
                    return dock.Manager;
                }
            }
            return null;
        }

        /// <summary>
        /// The manager of the nearest parent that has one; null when no parent has one.
        /// </summary>
        public static BarManager FindParentBarManager(Control control)
        {
            for (Control parent = control.Parent; parent != null; parent = parent.Parent)
            {
                BarManager manager = FindManager(parent);
                if (manager != null)
                {
                    return manager;
                }
            }
            return null;
        }

        public static void DisableCustomization(BarManager manager)
        {
            manager.AllowCustomization = false;
            manager.AllowQuickCustomization = false;
            manager.AllowShowToolbarsPopup = false;
            manager.AllowMoveBarOnToolbar = false;
        }

        /// <summary>
        /// Locks every toolbar manager in the control and the controls under it.
        /// </summary>
        public static void DisableBarManagerCustomization(Control control)
        {
            BarManager manager = FindManager(control);
            if (manager != null)
            {
                DisableCustomization(manager);
            }
            foreach (Control child in control.Controls)
            {
                DisableBarManagerCustomization(child);
            }
        }

        /// <summary>
        /// Shows tooltips on the toolbars; an item without a hint of its own shows its caption.
        /// </summary>
        public static void SetDefaultTooltips(BarManager manager)
        {
            manager.ShowScreenTipsInToolbars = true;
            foreach (BarItem item in manager.Items)
            {
                if (String.IsNullOrEmpty(item.Hint) && item.SuperTip == null)
                {
                    item.Hint = item.Caption;
                }
            }
        }
    }
}
