/*
 * Serves the kiosk screens' captions as static string properties. A single ResourceManager over
 * the CommonResources.Keywords resources embedded in this class's assembly is built on first use
 * and kept in a static field. Every property getter then asks that manager for the string named
 * exactly like the property itself. Nothing is cached per string, so each read goes through
 * GetString with the thread's current UI culture at that moment.
 */
using System.Resources;

namespace CommonResources
{
    /// <summary>
    /// Captions and short words of the kiosk screens, read through ResourceManager from Keywords.resx.
    /// </summary>
    public class Keywords
    {
        /// <summary>
        /// Shared by every property. It stays null until the ResourceManager getter first runs and
        /// is only ever assigned there.
        /// </summary>
        static ResourceManager _resourceManager;

        /// <summary>
        /// Public so callers can look up names that have no property of their own, or pass a
        /// culture of their choice to GetString. The properties below all go through this getter
        /// rather than the field, so whichever of them is read first builds the manager.
        /// </summary>
        public static ResourceManager ResourceManager
        {
            get
            {
                // The base name is the namespace plus the resx file name as embedded. Renaming
                // either of them means changing this string to match.
                if (_resourceManager == null)
                    _resourceManager = new ResourceManager("CommonResources.Keywords", typeof(Keywords).Assembly);
                return _resourceManager;
            }
        }

        /// <summary>
        /// Each property passes its own name as the key, spelled exactly the same. GetString
        /// returns null when the resources have no entry of that name, so a property renamed
        /// without its resx entry yields null rather than an error.
        /// </summary>
        public static string Adda_0_record { get { return ResourceManager.GetString("Adda_0_record"); } }

        public static string AllEmployees { get { return ResourceManager.GetString("AllEmployees"); } }

        public static string Authenticate { get { return ResourceManager.GetString("Authenticate"); } }

        /// <summary>
        /// Back and ButtonBack are separate entries, as are Options and ButtonOptions, and
        /// IssueMode and ButtonIssueMode. Their texts can differ, and each must be translated on
        /// its own.
        /// </summary>
        public static string Back { get { return ResourceManager.GetString("Back"); } }

        public static string Bin { get { return ResourceManager.GetString("Bin"); } }

        public static string ButtonActiveEmployee { get { return ResourceManager.GetString("ButtonActiveEmployee"); } }

        public static string ButtonAdmin { get { return ResourceManager.GetString("ButtonAdmin"); } }

        public static string ButtonAllItemsIn { get { return ResourceManager.GetString("ButtonAllItemsIn"); } }

        public static string ButtonAssignTags { get { return ResourceManager.GetString("ButtonAssignTags"); } }

        public static string ButtonBack { get { return ResourceManager.GetString("ButtonBack"); } }

        public static string ButtonCatalogHome { get { return ResourceManager.GetString("ButtonCatalogHome"); } }

        public static string ButtonCostCenters { get { return ResourceManager.GetString("ButtonCostCenters"); } }

        public static string ButtonFindItem { get { return ResourceManager.GetString("ButtonFindItem"); } }

        public static string ButtonForward { get { return ResourceManager.GetString("ButtonForward"); } }

        public static string ButtonIssueMode { get { return ResourceManager.GetString("ButtonIssueMode"); } }

        public static string ButtonItemsOut { get { return ResourceManager.GetString("ButtonItemsOut"); } }

        public static string ButtonLogout { get { return ResourceManager.GetString("ButtonLogout"); } }

        public static string ButtonNotes { get { return ResourceManager.GetString("ButtonNotes"); } }

        public static string ButtonOptions { get { return ResourceManager.GetString("ButtonOptions"); } }

        public static string ButtonPasswordChange { get { return ResourceManager.GetString("ButtonPasswordChange"); } }

        public static string ButtonRFIDDetails { get { return ResourceManager.GetString("ButtonRFIDDetails"); } }

        public static string ButtonReassignItem { get { return ResourceManager.GetString("ButtonReassignItem"); } }

        public static string ButtonReissueItems { get { return ResourceManager.GetString("ButtonReissueItems"); } }

        public static string ButtonReturn { get { return ResourceManager.GetString("ButtonReturn"); } }

        public static string ButtonReturnItems { get { return ResourceManager.GetString("ButtonReturnItems"); } }

        public static string ButtonTransHistory { get { return ResourceManager.GetString("ButtonTransHistory"); } }

        public static string ButtonWebCatalog { get { return ResourceManager.GetString("ButtonWebCatalog"); } }

        public static string CabinetLocked { get { return ResourceManager.GetString("CabinetLocked"); } }

        public static string CabinetOpened { get { return ResourceManager.GetString("CabinetOpened"); } }

        public static string Cancel { get { return ResourceManager.GetString("Cancel"); } }

        public static string CardView { get { return ResourceManager.GetString("CardView"); } }

        public static string CarouselView { get { return ResourceManager.GetString("CarouselView"); } }

        public static string Connected { get { return ResourceManager.GetString("Connected"); } }

        public static string CribAccess { get { return ResourceManager.GetString("CribAccess"); } }

        public static string Diagnostics { get { return ResourceManager.GetString("Diagnostics"); } }

        public static string EmployeeIDNotFound { get { return ResourceManager.GetString("EmployeeIDNotFound"); } }

        public static string EnterPassword { get { return ResourceManager.GetString("EnterPassword"); } }

        public static string EnterSearchTerms { get { return ResourceManager.GetString("EnterSearchTerms"); } }

        public static string Entertext { get { return ResourceManager.GetString("Entertext"); } }

        public static string Favorites { get { return ResourceManager.GetString("Favorites"); } }

        public static string FilteredBy { get { return ResourceManager.GetString("FilteredBy"); } }

        public static string GridView { get { return ResourceManager.GetString("GridView"); } }

        public static string IssueMode { get { return ResourceManager.GetString("IssueMode"); } }

        public static string Item { get { return ResourceManager.GetString("Item"); } }

        public static string ItemAccess { get { return ResourceManager.GetString("ItemAccess"); } }

        public static string ItemsOut { get { return ResourceManager.GetString("ItemsOut"); } }

        /// <summary>
        /// The key is spelled Keywrds, as shown. The lookup matches names as written, so correcting
        /// the spelling here alone would break it.
        /// </summary>
        public static string Keywrds { get { return ResourceManager.GetString("Keywrds"); } }

        public static string Loading { get { return ResourceManager.GetString("Loading"); } }

        public static string LoginRejected { get { return ResourceManager.GetString("LoginRejected"); } }

        public static string Next { get { return ResourceManager.GetString("Next"); } }

        public static string No_Match_Found { get { return ResourceManager.GetString("No_Match_Found"); } }

        public static string Open { get { return ResourceManager.GetString("Open"); } }

        public static string Options { get { return ResourceManager.GetString("Options"); } }

        public static string PackageQty { get { return ResourceManager.GetString("PackageQty"); } }

        public static string PageDown { get { return ResourceManager.GetString("PageDown"); } }

        public static string PageUp { get { return ResourceManager.GetString("PageUp"); } }

        public static string PleaseScanYourBadge { get { return ResourceManager.GetString("PleaseScanYourBadge"); } }

        public static string QRCodeTooltip { get { return ResourceManager.GetString("QRCodeTooltip"); } }

        public static string Qty { get { return ResourceManager.GetString("Qty"); } }

        public static string RegisterFingerprint { get { return ResourceManager.GetString("RegisterFingerprint"); } }

        public static string RestartRequired { get { return ResourceManager.GetString("RestartRequired"); } }

        /// <summary>
        /// Lookups match case while the manager's IgnoreCase is false, which is its default and is
        /// not changed here. So packages and remaining must keep this lower-case spelling in the
        /// resx.
        /// </summary>
        public static string packages { get { return ResourceManager.GetString("packages"); } }

        public static string remaining { get { return ResourceManager.GetString("remaining"); } }

        public static string Adjust { get { return ResourceManager.GetString("Adjust"); } }

        public static string Assign { get { return ResourceManager.GetString("Assign"); } }

        public static string Count { get { return ResourceManager.GetString("Count"); } }

        public static string OK { get { return ResourceManager.GetString("OK"); } }

        public static string Password { get { return ResourceManager.GetString("Password"); } }

        public static string RFID { get { return ResourceManager.GetString("RFID"); } }

        public static string Receive { get { return ResourceManager.GetString("Receive"); } }

        public static string Setup { get { return ResourceManager.GetString("Setup"); } }

        public static string Stock { get { return ResourceManager.GetString("Stock"); } }

        /// <summary>
        /// A new caption needs both a resx entry and a property here whose string literal matches
        /// that entry's name.
        /// </summary>
        public static string Transfers { get { return ResourceManager.GetString("Transfers"); } }
    }
}
