using System.Runtime.CompilerServices;

// The kiosk's business layer sets members that this data layer keeps internal (bin quantities and
// receipt dates, serial status, employee passwords, login history).
[assembly: InternalsVisibleTo("ValviVikATRBOL")]
