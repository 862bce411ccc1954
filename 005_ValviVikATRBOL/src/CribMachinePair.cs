using System;
using System.Collections.Generic;
using ValviVik.ATR.MachineManagement;

namespace ValviVik.ATR.BOL
{
    /// <summary>
    /// A crib of this kiosk and the machine type that serves it. The list comes from the settings:
    /// each crib in MyCribs has its own settings, whose HardwareType names the machine class.
    /// </summary>
    public class CribMachinePair
    {
        private int _crib;

        public CribMachinePair(int crib, Type machineType)
        {
            _crib = crib;
            MachineType = machineType;
        }

        /// <summary>Raised when the crib is set to a different number.</summary>
        public event Action<CribMachinePair> CribValueChanged;

        public int Crib
        {
            get { return _crib; }
            set
            {
                if (_crib == value)
                    return;
                _crib = value;
                CribValueChanged?.Invoke(this);
            }
        }

        public Type MachineType { get; set; }

        /// <summary>The machine's [FriendlyName], else its class name.</summary>
        public string Name
        {
            get
            {
                if (MachineType == null)
                    return string.Empty;
                var names = (FriendlyNameAttribute[])MachineType.GetCustomAttributes(typeof(FriendlyNameAttribute), false);
                return names.Length > 0 ? names[0].Name : MachineType.Name;
            }
        }

        /// <summary>Shown in the machine-type list: the machine's name.</summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// One pair per crib of MyCribs whose HardwareType names a type that can be loaded; cribs
        /// that are not numbers or have no (loadable) hardware type are left out.
        /// </summary>
        public static List<CribMachinePair> GetListFromSettings()
        {
            var list = new List<CribMachinePair>();
            if (Properties.Settings.Default.MyCribs == null)
                return list;
            foreach (string c in Properties.Settings.Default.MyCribs)
            {
                int crib;
                if (!int.TryParse(c, out crib))
                    continue;
                var cribSettings = (Properties.Settings)Properties.Settings.Default.GetCribSettings(crib, null);
                string hardwareType = cribSettings.HardwareType;
                if (string.IsNullOrEmpty(hardwareType))
                    continue;
                Type machineType = Type.GetType(hardwareType, false);
                if (machineType != null)
                    list.Add(new CribMachinePair(crib, machineType));
            }
            return list;
        }
    }
}
