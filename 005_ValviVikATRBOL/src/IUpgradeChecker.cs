/*
 * Lets callers ask whether an update is required and then perform the application update.
 */
namespace ValviVik.ATR.BOL
{
    public interface IUpgradeChecker
    {
        bool UpdateRequired();

        void UpdateApplication();
    }
}
