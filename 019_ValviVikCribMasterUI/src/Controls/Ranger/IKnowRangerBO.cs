using ValviVik.CribMaster.BOL.Ranger;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// A report control that is handed the report's business object by the page hosting it.
    /// </summary>
    public interface IKnowRangerBO
    {
        void SetRangerBO(RangerBO bo);
    }
}
