/*
 * Passes each logged entry to a control through AddMessage. When the control reports its
 * destruction, the sink disables itself and detaches that handler. The constructor does not enable
 * it.
 */
using System;
using Ralnotro.MatrixTCPIP;

namespace Ralnotro.MatrixTMS
{

public class ControlLogOutput : LogOutput
{
    private ILogControlHandle control;

    public ControlLogOutput(ILogControlHandle control)
    {
        this.control = control;
        control.AddDestroyHandler(control_HandleDestroyed);
    }

    private void control_HandleDestroyed(object sender, EventArgs e)
    {
        Enabled = false;
        control.RemoveDestroyHandler(control_HandleDestroyed);
    }

    protected override void OnMessageLogged(LogData data)
    {
        control.AddMessage(data);
    }
}

}
