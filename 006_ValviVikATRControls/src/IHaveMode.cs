/*
 * Lets a control expose a read-write UIController.Mode, so callers can read or set it.
 */
using ValviVik.CribMaster;
//------------------------------------------------------------------------------
namespace ValviVik.ATR.Controls
{
    public interface IHaveMode
    {
        UIController.Mode MyMode { get; set; }
    }
}
//------------------------------------------------------------------------------
