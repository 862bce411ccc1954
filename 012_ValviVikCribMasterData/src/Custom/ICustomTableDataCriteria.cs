/*
 * Contract for objects that can produce a CustomTableData.Criteria for reads.
 */
namespace ValviVik.CribMaster.Data.Custom
{
    public interface ICustomTableDataCriteria
    {
        CustomTableData.Criteria GetCustomCriteria();
    }
}
