// Drives the Prostock plug-in (061) as GlobalManager holds it, against the carousel bus stand-in on the pty whose
// other end is ./OBTABEX: crib 3, issue bin 3-128-10 (rotate carousel 128 to slot 10, open its door).
// The plug-in's Initialize needs 033's helper and its STATION rows, so the crib's port is opened here the way
// LannoNixInterface.Initialize opens it.
using ValviVik.ATR.Hardware;
var settings = (LannoNix.Properties.Settings)LannoNix.Properties.Settings.Default.GetCribSettings(3, typeof(LannoNix.ObtabexMachine));
settings.ComPort = "OBTABEX";
settings.SpinTimeout = 5;
var machine = new LannoNix.ObtabexMachine();
MachineManager.GlobalManager.AddMachine(machine, 3);
LannoNix.OutboundCommand.InitializePort(settings.ComPort, settings.CommandTimeout, 3);
print("issue " + MachineManager.GlobalManager.Issue("3-128-10", 1, 1));
