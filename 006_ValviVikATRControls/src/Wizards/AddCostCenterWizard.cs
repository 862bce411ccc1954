using ValviVik.CribMaster.Data.Util;

namespace ValviVik.ATR.Controls.Wizards
{
    /// <summary>Adds a record to one of the user-defined tables (cost centres and the like).</summary>
    public class AddCostCenterWizard : RecordWizard
    {
        public AddCostCenterWizard(UserTableInfo table) : base(table.Name)
        {
            Record = NewRecord(table.EntityType);
        }
    }
}
