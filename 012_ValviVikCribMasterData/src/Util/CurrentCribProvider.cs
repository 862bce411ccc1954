/*
 * Keeps the current crib number in the CSLA client context under "CRIB", giving 1 when it is
 * unset, and raises CribChanged when a different value is stored.
 */
using System;
using Csla;

namespace ValviVik.CribMaster.Data.Util
{
    class CurrentCribProvider : ICurrentCribProvider
    {
        public int CurrentCrib
        {
            get
            {
                if (ApplicationContext.ClientContext.Contains("CRIB"))
                    return (int)ApplicationContext.ClientContext["CRIB"];
                else
                    return 1;
            }
            set
            {
                // Only a different value is written, and only then is CribChanged raised, with a
                // null sender.
                if (!value.Equals(ApplicationContext.ClientContext["CRIB"]))
                {
                    ApplicationContext.ClientContext["CRIB"] = value;
                    if (CribChanged != null)
                        CribChanged(null, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CribChanged;
    }
}
