/*
 * Declares what a screen host offers: one current screen control that callers can read or replace,
 * and the read-only size of its main panel.
 */
using System.Windows.Forms;
using System.Drawing;
//------------------------------------------------------------------------------
namespace ValviVik.ATR.Controls
{
    public interface IActiveScreen
    {
        //------------------------------------------------------------------------------
        Control ActiveScreen { get; set; }
        //------------------------------------------------------------------------------
        Size MainPanelSize { get; }
        //------------------------------------------------------------------------------
    }
}
//------------------------------------------------------------------------------
