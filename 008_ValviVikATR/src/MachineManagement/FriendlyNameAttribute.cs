using System;

namespace ValviVik.ATR.MachineManagement
{
    /// <summary>
    /// The name under which a machine or reader plug-in is offered in the settings.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class FriendlyNameAttribute : Attribute
    {
        public FriendlyNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
