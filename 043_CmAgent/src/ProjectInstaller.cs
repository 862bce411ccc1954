/*
 * Installer component that installation tools discover through RunInstaller(true). It registers
 * the executable as a service running under the LocalSystem account.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace CmAgent
{
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private IContainer components;
        private ServiceProcessInstaller cmAgentProcessInstaller1;
        private ServiceInstaller cmAgentInstaller1;

        public ProjectInstaller()
        {
            InitializeComponent();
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
            this.cmAgentProcessInstaller1 = new ServiceProcessInstaller();
            this.cmAgentInstaller1 = new ServiceInstaller();
            this.cmAgentProcessInstaller1.Account = ServiceAccount.LocalSystem;
            this.cmAgentProcessInstaller1.Password = null;
            this.cmAgentProcessInstaller1.Username = null;
            this.cmAgentInstaller1.Description = "CribMaster Agent";
            this.cmAgentInstaller1.DisplayName = "CribMaster Agent";
            this.cmAgentInstaller1.ServiceName = "CmAgentClass";
            this.Installers.AddRange(new Installer[] { this.cmAgentProcessInstaller1, this.cmAgentInstaller1 });
        }
    }
}
