using ValviVik.CribMaster.BOL.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// A report page: what it allows (scheduling, the More page, the warehouse source) and the
    /// commit of its pending edits into the report's business object.
    /// </summary>
    public interface IRptControl
    {
        bool CanSchedule();

        bool UsesMoreDialog();

        bool AllowsWarehouse();

        void EndEdit();

        void SetRangerBO(RangerBO therangerbo);
    }
}
