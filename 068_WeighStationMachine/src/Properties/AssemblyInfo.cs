using System.Runtime.CompilerServices;

// 050's weigh-station helper reads the interface's internal last weight and port.
[assembly: InternalsVisibleTo("WeighStationUtilities")]
