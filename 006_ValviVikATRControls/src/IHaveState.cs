/*
 * Exposes a control's UIController.States value read-only: callers can read it but not set it.
 */
using ValviVik.CribMaster;
//------------------------------------------------------------------------------
namespace ValviVik.ATR.Controls
{
    public interface IHaveState
    {
        UIController.States MyState { get; }
    }
}
//------------------------------------------------------------------------------
