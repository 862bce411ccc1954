using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.WxUser;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// A named command of the desktop client: what runs when it is invoked, when it is enabled and
    /// which permissions, licences and log-in it needs. Commands are registered with the Dispatcher
    /// and started from menus, ribbons and context menus by name.
    /// </summary>
    public class UICommand
    {
        public class InvokeEventArgs : EventArgs
        {
            public InvokeEventArgs(UICommand command, object target)
            {
                Command = command;
                Target = target;
            }

            public UICommand Command { get; private set; }

            public object Target { get; private set; }
        }

        public class EnableEventArgs : EventArgs
        {
            public EnableEventArgs(UICommand command, object target)
            {
                Command = command;
                Target = target;
                Enabled = true;
            }

            public UICommand Command { get; private set; }

            public object Target { get; private set; }

            public bool Enabled { get; set; }
        }

        public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

        public delegate void EnableEventHandler(object sender, EnableEventArgs e);

        public UICommand(string commandName, InvokeEventHandler invokeHandler)
            : this(commandName, invokeHandler, null)
        {
        }

        public UICommand(string commandName, InvokeEventHandler invokeHandler, EnableEventHandler enabledHandler)
            : this(commandName, invokeHandler, enabledHandler, commandName, null)
        {
        }

        public UICommand(string commandName, InvokeEventHandler invokeHandler, EnableEventHandler enabledHandler,
            string description, string toolTip)
        {
            CommandName = commandName;
            InvokeHandler = invokeHandler;
            EnabledHandler = enabledHandler;
            Description = description;
            ToolTip = toolTip;
            RequiresLicense = true;
            RequiresLoggedInUser = true;
            AutoSaveActivePage = true;
        }

        public string CommandName { get; set; }

        public string Description { get; set; }

        public string ToolTip { get; set; }

        /// <summary>
        /// Comma-separated permission names the current user must hold; empty means none.
        /// </summary>
        public string Permissions { get; set; }

        public bool RequiresLicense { get; set; }

        public bool RequiresLoggedInUser { get; set; }

        public bool RequiresPM { get; set; }

        public bool RequiresEnterprise { get; set; }

        public bool AutoSaveActivePage { get; set; }

        public InvokeEventHandler InvokeHandler { get; set; }

        /// <summary>
        /// Decides the enabled state; without one the state, licence and permission checks decide.
        /// </summary>
        public EnableEventHandler EnabledHandler { get; set; }

        /// <summary>
        /// Runs before the command; setting Cancel stops it.
        /// </summary>
        public CancelEventHandler OnCommandInvoke { get; set; }

        /// <summary>
        /// Runs the command. The invoke arguments are the current local context while it runs, so
        /// the controls it opens can read the target.
        /// </summary>
        public virtual void Invoke(object sender, object target)
        {
            if (OnCommandInvoke != null)
            {
                CancelEventArgs cancel = new CancelEventArgs();
                OnCommandInvoke(sender, cancel);
                if (cancel.Cancel)
                {
                    return;
                }
            }

            if (InvokeHandler != null)
            {
                InvokeEventArgs args = new InvokeEventArgs(this, target);
                using (new AutoLocalContext<InvokeEventArgs>(args))
                {
                    InvokeHandler(sender, args);
                }
            }
        }

        public virtual bool IsEnabled(object sender, object target)
        {
            // The PM and enterprise licences gate the command whatever its own enable handler says.
            if (RequiresPM && !ContextHelper.IsPMLicensed || RequiresEnterprise && !ContextHelper.IsEnterprise)
            {
                return false;
            }

            if (EnabledHandler == null)
            {
                return CheckStateAndPermissions(sender, target);
            }

            EnableEventArgs e = new EnableEventArgs(this, target);
            EnabledHandler(sender, e);
            return e.Enabled;
        }

        /// <summary>
        /// The default enabled rule: log-in, PM and enterprise licences as the command requires,
        /// then its permissions.
        /// </summary>
        public bool CheckStateAndPermissions(object sender, object target)
        {
            if (RequiresLoggedInUser && SecurityManager.Global.CurrentEmployee == null)
            {
                return false;
            }

            if (RequiresPM && !ContextHelper.IsPMLicensed)
            {
                return false;
            }

            if (RequiresEnterprise && !ContextHelper.IsEnterprise)
            {
                return false;
            }

            return CheckPermissions(Permissions, sender, target);
        }

        public static bool CheckPermissions(string permissions, object sender, object target)
        {
            if (String.IsNullOrEmpty(permissions))
            {
                return true;
            }

            return SecurityManager.Global.UserHasPermissions(permissions, target);
        }

        public static void DefaultOnEnable(object sender, EnableEventArgs e)
        {
            e.Enabled = e.Command.CheckStateAndPermissions(sender, e.Target);
        }
    }
}
