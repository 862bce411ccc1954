using ValviVik.CribMaster.BOL.Managers.SerialItemManager;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The selection of gauges for one calibration action (send to calibration, send a kit's
    /// overdue gauges, return from calibration).
    /// </summary>
    public class GaugeCalSelectionControl : DelayedBindingControl
    {
        public GaugeCalSelectionControl(SerialItemManager.GaugeItemActionType actionType)
        {
            ActionType = actionType;
        }

        public SerialItemManager.GaugeItemActionType ActionType { get; private set; }
    }
}
