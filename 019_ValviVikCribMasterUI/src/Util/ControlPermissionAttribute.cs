using System;

namespace ValviVik.CribMaster.UI.Util
{
    /// <summary>
    /// The permissions a property-page tab needs before it is shown; a new record hides the tab
    /// unless AllowIfNew is set.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class ControlPermissionAttribute : Attribute
    {
        public ControlPermissionAttribute(string permissions)
        {
            Permissions = permissions;
        }

        public string Permissions { get; private set; }

        public bool AllowIfNew { get; set; }
    }
}
