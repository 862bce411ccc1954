/*
 * Exposes one CustomFieldManager, created when ContextHelper is first used, so every caller shares
 * its per-table field cache.
 */
namespace ValviVik.CribMaster.BOL
{
    public static partial class ContextHelper
    {
        private static readonly CustomFieldManager _customFieldManager = new CustomFieldManager();

        /// <summary>The program's one CustomFieldManager.</summary>
        public static CustomFieldManager CustomFieldManager
        {
            get { return _customFieldManager; }
        }
    }
}
