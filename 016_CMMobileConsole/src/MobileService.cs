using System;
using System.ServiceProcess;
using System.Threading;
using ValviVik.CribMaster.Mobile;
using static ValviVik.CribMaster.Mobile.RFMgr;
using ValviVik.CribMaster.Util;

namespace CMMobileConsole
{
    /// <summary>
    ///     CribMaster Mobile service host
    /// </summary>
    internal class MobileService : ServiceBase
    {
        private MobileMgr _mgr;
        private System.ComponentModel.IContainer components = null;

        public MobileService()
        {
            InitializeComponent();
        }

        // Service settings and management methods

        /// <summary>
        ///     Called by Windows service manager when service is starting
        ///     All we do here ist start a new thread for the mobile device listener
        /// </summary>
        /// <param name="args"></param>
        protected override void OnStart(string[] args)
        {
            // QueueUserWorkItem starts the service on a thread immediately
            ThreadPool.QueueUserWorkItem(x => { MonitorServiceStart(); });
            base.OnStart(args);
        }


        /// <summary>
        ///     Wrapper around OnStart() to make sure the service restarts in case of an error.
        /// </summary>
        private void MonitorServiceStart()
        {
            // The loop ends when Server() returns normally, when MobileMgr.RetryServiceStart is
            // false, or when ContinueListening is cleared during or after a failed attempt.
            var continueListening = true;
            while (continueListening)
            {
                try
                {
                    // Each attempt builds a new manager, so OnStop always clears the flag on the
                    // latest instance.
                    _mgr = new MobileMgr();
                    _mgr.Server();
                }
                catch (Exception ex)
                {
                    StaticLogger<Debug>.LogInfo("Service initialization failed: " + ex);
                    if (!MobileMgr.RetryServiceStart)
                        break;
                    if (_mgr != null)
                        continueListening = _mgr.ContinueListening;
                    if (continueListening)
                    {
                        StaticLogger<Debug>.LogInfo("Retrying service initialization in 30 seconds...");
                        // Thirty one-second sleeps instead of one 30 second sleep, so a stop
                        // request is seen within about a second.
                        for (var ndx = 0; ndx < 30; ndx++)
                        {
                            Thread.Sleep(1000);
                            if (_mgr != null)
                            {
                                continueListening = _mgr.ContinueListening;
                                if (!continueListening)
                                    break;
                            }
                        }
                    }

                    // A failed attempt that is still allowed to retry starts over with a fresh
                    // MobileMgr.
                    continue;
                }

                // Reached only when Server() returned without throwing.
                break;
            }
        }


        /// <summary>
        ///     Called by Windows service manager to stop the service. The mobile listener thread is
        ///     stopped through the ContinueListening flag which is monitored by MobileMgr.
        /// </summary>
        protected override void OnStop()
        {
            // The listener and the retry wait in MonitorServiceStart both watch this flag.
            if (_mgr != null)
                _mgr.ContinueListening = false;
            StaticLogger<Debug>.LogInfo("Service stop requested");
            base.OnStop();
        }


        /// <summary>
        ///     Starts the service in interactive mode. This can be used to start the mobile service
        ///     host without running it as a Windows service.
        ///     Interactive mode can also be used to debug the service from within VS.
        /// </summary>
        public void StartInteractive(string[] args)
        {
            StaticLogger<Debug>.LogInfo("Interactive execution requested");
            OnStart(args);
        }


        /// <summary>
        ///     Stops the mobile service which has been started in interactive mode.
        /// </summary>
        public void StopInteractive()
        {
            OnStop();
        }

        /// <summary>
        ///     Standard Dispose() method
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ServiceName = "MobileService";
        }
    }
}
