using Csla.WORMapper;
using Wilson.ORMapper;

namespace ValviVik.CribMaster.BOL
{
    public static partial class ContextHelper
    {
        /// <summary>
        /// The common item numbering database (key CNS) is configured.
        /// </summary>
        public static bool IsCNSEnabled
        {
            get { return !Cfg.IsEmptyDatabaseConfiguration("CNS"); }
        }

        /// <summary>
        /// The kind of the main database (key Base).
        /// </summary>
        public static Provider DatabaseType
        {
            get { return Cfg.GetObjectSpace("Base").Context.Provider.Provider; }
        }
    }
}
