using System;
using Csla;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Mobile
{
    /// <summary>
    /// Supply some context to the CribMaster runtime. The MobileMgr uses the Csla ThreadPool.
    /// We need a way to store this? and wasn't clear from the user modifying passwords
    /// this will help identofy who the user is and what crib is being used.
    /// </summary>
    public class RFMgrCribProvider : ICurrentCribProvider
    {
        #region Implementation of ICurrentCribProvider

        public event EventHandler CribChanged;

        public int CurrentCrib
        {
            get
            {
                // Defaults to crib 1 when this context has not set a crib.
                if (ApplicationContext.LocalContext.Contains("CRIB"))
                {
                    return (int)ApplicationContext.LocalContext["CRIB"];
                }
                return (int)1;
            }
            set
            {
                // Handlers are raised only when the value actually changes, and the sender is null
                // rather than this provider.
                if (!value.Equals(ApplicationContext.LocalContext["CRIB"]))
                {
                    ApplicationContext.LocalContext["CRIB"] = value;
                    if (CribChanged != null)
                    {
                        CribChanged(null, EventArgs.Empty);
                    }
                }
            }
        }

        #endregion
    }
}
