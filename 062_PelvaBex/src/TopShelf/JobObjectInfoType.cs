/*
 * Job object information class codes; each member has an explicit value, so declaration order does
 * not matter.
 */
namespace TopShelf
{
    public enum JobObjectInfoType : int
    {
        AssociateCompletionPortInformation = 7,
        BasicLimitInformation = 2,
        BasicUIRestrictions = 4,
        EndOfJobTimeInformation = 6,
        ExtendedLimitInformation = 9,
        SecurityLimitInformation = 5,
        GroupInformation = 11
    }
}
