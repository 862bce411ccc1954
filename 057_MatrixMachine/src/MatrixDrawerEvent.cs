namespace MatrixMachine
{
    /// <summary>
    /// A drawer event from the FlipTop controller as MatrixMachineInterface.DrawerEvent hands it on; EventDetails
    /// carries the reject reason of a Rejected event.
    /// </summary>
    public class MatrixDrawerEvent
    {
        public MatrixMachineInterface.DrawerEventType EventType { get; set; }

        public string EventDetails { get; set; }
    }
}
