using System;
using System.Security.Permissions;
using System.Windows.Forms;
using Microsoft.Win32.SafeHandles;
using ValviVik.CPPNativeProxy;

namespace ValviVik.CPPNativeProxy
{
    /// <summary>
    /// Each value is a single bit matching the bits KeyStoneEx reads from BEHAV_FLAGS: bit 0 for PM
    /// and bit 1 for Limited.
    /// </summary>
    [Serializable]
    public enum StoneFlags
    {
		None = 0x00,         /* no flags set */
	    PM = 0x01,           /* PM application */
	    Limited = 0x02,      /* CribFiller... limited bin count */
    }
}
