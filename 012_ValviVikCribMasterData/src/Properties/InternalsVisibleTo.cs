using System.Runtime.CompilerServices;

// The handheld server fills in the records it creates (serial status, transfer, certification
// fields whose setters are internal).
[assembly: InternalsVisibleTo("ValviVikCribMasterMobile")]
// The business layer recomputes gauge dates (Gauge.NextCertifyDate).
[assembly: InternalsVisibleTo("CMBOL")]
// The agent refreshes bin quantities and dates in its delayed bin update (ProcessAgentJob.UpdateBinRecord).
[assembly: InternalsVisibleTo("ValviVikCmAgentImpl")]
