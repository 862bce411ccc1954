using System.Collections.Generic;
using ValviVik.CribMaster.Util.Communication.PipeService;
using ValviVik.CribMaster.Util.Communication;

namespace ValviVik.CribMaster.Mobile
{
    /// <summary>
    /// Encapsulate communication via named pipe with Mobile Manager.
    /// </summary>
    /// <remarks>
    /// The sole purpose of this class is to serve up Radio IDs and their current
    /// screen value. It really has no ability to update the screen to the client.
    /// It is designed to let the main server know its own internal state.
    /// </remarks>
    internal class LogPipeServer
    {
        /// <summary>
        /// Created lazily by Start and set back to null by Abort, so Start may be called again
        /// after Abort.
        /// </summary>
        private MessageHost _host;

        #region Construction
        /// <summary>
        /// Convenience constructor sets a default named pipe port.
        /// </summary>
        /// <param name="mgr">Mobile Manager which retains the list of
        /// clients which have their "RawSocket" buffers which we need.</param>
        /// <param name="pipeName">Name of the pipe to use on this host</param>
        public LogPipeServer(MobileMgr mgr, string pipeName)
            : this(mgr, pipeName, 8000)
        {
        }

        /// <summary>
        /// Constructor for messenger to the Mobile Data Server service
        /// </summary>
        /// <param name="mgr">Mobile Manager which retains the list of
        /// clients which have their "RawSocket" buffers which we need.</param>
        /// <param name="pipeName">Name of the pipe to use on this host</param>
        /// <param name="nPort">Nominal port number to use</param>
        public LogPipeServer(MobileMgr mgr, string pipeName, int nPort)
        {
            // The manager is kept rather than a copy of its client list so each status request
            // reads the clients connected at that moment.
            Mgr = mgr;
            PipeName = pipeName;
            PortNumber = nPort;
        }
        #endregion

        /// <summary>
        /// Property retains the owning Mobile Manager that holds a 
        /// list of clients we will need to communicate with.
        /// </summary>
        private MobileMgr Mgr { get; set; }

        /// <summary>
        /// Indicates the name of the pipe which will be advertised
        /// to external communicators. This is keyed on a registry 
        /// value in the process which uses this class.
        /// </summary>
        public string PipeName { get; protected set; }

        /// <summary>
        /// Indicates the logical port number for the named pipe.
        /// This is keyed on a registry value in the process which
        /// uses this class.
        /// </summary>
        public int PortNumber { get; protected set; }

        /// <summary>
        /// Indicates that the host of this class has requested that we
        /// are no longer operational. When using TraceLogger, this is
        /// particularly true because the "Debug" window will allow the
        /// end-user to close this window and at which point, the host
        /// will need to "clean-up". 
        /// </summary>
        /// <remarks>This property alone does not set in motion the
        /// actions needed to stop the pipe proxy.</remarks>
        public bool AbortRequested { get; protected set; }

        /// <summary>
        /// This method provides the external callers the "LastPrompt"
        /// of each connected radio. This is passed back 
        /// authorative information of states of the radios to adjust
        /// the client's own internal notion of this Radio-ID state.
        /// </summary>
        /// <returns>Simple list of strings containing the last prompt of each client</returns>
        public List<string> GetRadioStates()
        {
            // declare return value
            var lResult = new List<string>();

            // collect the last prompt of each client
            foreach (var client in Mgr.ClientList)
            {
                // One entry per connected client in list order; the radio ID is not included, so
                // callers must rely on position.
                lResult.Add(client.RFMgr.LastPrompt);
            }

            return lResult;
        }

        /// <summary>
        /// Initial creation of our msg host which offers the stateless
        /// service of returning the Radio-ID's and LastPrompt values.
        /// </summary>
        public void Start()
        {
            // Reusing an existing host keeps repeated Start calls from opening a second pipe with
            // the same name.
            if (_host == null)
            {
                _host = new MessageHost(PipeName, PortNumber);
            }

            // install the delegate the pipe server uses to request our status info
            _host.ServiceOn(GetRadioStates);
        }

        /// <summary>
        /// Stop service by turning off the pipe pump and releasing
        /// our message host.
        /// </summary>
        public void Abort()
        {
            // Each step is guarded and swallows its own exception so a failing ServiceOff still
            // lets Dispose run and the field still gets cleared.
            if (_host != null)
                try
                {
                    _host.ServiceOff();
                }
                catch
                {
                    // quietly consume exception 
                }
            if (_host != null)
                try
                {
                    _host.Dispose();
                }
                catch
                {
                    // quietly consume exception 
                }
            // Cleared unconditionally so a later Start builds a fresh host even if Dispose threw.
            _host = null;
        }
    }
}
