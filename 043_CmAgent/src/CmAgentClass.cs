/*
 * Wraps a lazily created Agent in a Windows service whose start, stop, pause and continue events
 * start or stop the agent's timer. Pause and continue stop and restart that timer without tearing
 * the service down. StartInteractive and StopInteractive let a console host drive the same start
 * and stop path without the service control manager.
 */
using System.ServiceProcess;
using System.Timers;

namespace CmAgent
{
    public class CmAgentClass : ServiceBase
    {
        private ValviVik.CmAgentImpl.Agent agent;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Created on first read with a false constructor argument, so all handlers share one
        /// instance unless a caller assigns another first; assigning null makes the next read build
        /// a new one.
        /// </summary>
        public ValviVik.CmAgentImpl.Agent Agent
        {
            get
            {
                if (agent == null)
                {
                    agent = new ValviVik.CmAgentImpl.Agent(false);
                }
                return agent;
            }
            set
            {
                agent = value;
            }
        }

        public CmAgentClass()
            : base()
        {
            this.InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            // Set before StartTime so the agent already sees the service role when it begins
            // running.
            ValviVik.CribMaster.BOL.ContextHelper.ApplicationRole = ValviVik.CribMaster.BOL.ContextHelper.ApplicationRoleType.AgentService;
            this.Agent.StartTime();
        }

        protected override void OnStop()
        {
            this.Agent.StopTime();
        }

        protected override void OnPause()
        {
            this.Agent.StopTime();
            base.OnPause();
        }

        protected override void OnContinue()
        {
            this.Agent.StartTime();
            base.OnContinue();
        }

        public void StartInteractive(string[] args)
        {
            this.OnStart(args);
        }

        public void StopInteractive()
        {
            this.OnStop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.CanPauseAndContinue = true;
            this.ServiceName = "CmAgent";
        }
    }
}
