/*
 * Declares a parameterless factory that returns a new property page control.
 */
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI
{
    public delegate PropertyPageControl PropertyPageControlCreationHandler();
}
