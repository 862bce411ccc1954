/*
 * Declares an internal class whose only member is an empty constructor.
 */
namespace ValviVik.CribMaster.Data.Util.Resources
{
    internal class ResourcesProxy
    {
        public ResourcesProxy()
        {

        }
    }
}
