/*
 * Declares a single operation for switching the displayed screen to a given control, with an
 * accompanying text string; each implementer decides how that text is used.
 */
using System.Windows.Forms;
//------------------------------------------------------------------------------
namespace ValviVik.ATR.Controls
{
    public interface ISwitchScreens
    {
        #region Methods
        //------------------------------------------------------------------------------
        void SwitchScreen( Control newScreen, string itemText );
        //------------------------------------------------------------------------------
        #endregion
    }
}
//------------------------------------------------------------------------------
