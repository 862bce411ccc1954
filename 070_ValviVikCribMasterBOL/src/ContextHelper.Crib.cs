using System;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL
{
    public static partial class ContextHelper
    {
        /// <summary>
        /// The crib the program works in, kept by the data layer's current-crib provider.
        /// </summary>
        public static int CurrentCrib
        {
            get { return Crib.Provider.CurrentCrib; }
            set { Crib.Provider.CurrentCrib = value; }
        }

        /// <summary>
        /// Raised when the current crib changes.
        /// </summary>
        public static event EventHandler CribChanged
        {
            add { Crib.Provider.CribChanged += value; }
            remove { Crib.Provider.CribChanged -= value; }
        }

        /// <summary>
        /// Starts in the crib given on the command line (-CRIB n); without one the provider's
        /// current crib stands.
        /// </summary>
        public static void InitializeCurrentCrib()
        {
            int crib;
            if (int.TryParse(CommandLineManager.Global.GetSafeArgument("-CRIB", 0, string.Empty), out crib))
                CurrentCrib = crib;
        }
    }
}
