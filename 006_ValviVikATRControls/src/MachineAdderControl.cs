using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.ATR.BOL;
using ValviVik.ATR.MachineManagement;
using CommonResources;

namespace ValviVik.ATR.Controls
{
    /// <summary>
    /// The machines of this kiosk, one for each crib: add a machine (a plug-in type with a friendly
    /// name, found beside the program) with its crib, remove one, and Save them into the settings
    /// (MyCribs and each crib's HardwareType).
    /// </summary>
    public class MachineAdderControl : XtraUserControl
    {
        public class CribMachineEventArgs : EventArgs
        {
            public CribMachineEventArgs(CribMachinePair cribMachine)
            {
                CribMachine = cribMachine;
            }

            public CribMachinePair CribMachine { get; private set; }
        }

        private readonly ListBoxControl _list = new ListBoxControl();
        private readonly ComboBoxEdit _types = new ComboBoxEdit();
        private readonly SpinEdit _crib = new SpinEdit();

        public event EventHandler<CribMachineEventArgs> MachineAdded;
        public event EventHandler<CribMachineEventArgs> MachineSubtracted;

        public MachineAdderControl()
        {
            _list.Dock = DockStyle.Fill;
            _list.DisplayMember = "Name";
            var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40 };
            _types.Width = 140;
            _crib.Properties.MinValue = 1;
            _crib.Properties.MaxValue = 9999;
            _crib.Properties.IsFloatValue = false;
            var add = new SimpleButton { Text = "+" };
            var remove = new SimpleButton { Text = "-" };
            add.Click += (s, e) => AddSelected();
            remove.Click += (s, e) => RemoveSelected();
            panel.Controls.AddRange(new Control[] { _types, _crib, add, remove });
            Controls.Add(_list);
            Controls.Add(panel);
            Load += (s, e) => LoadMachines();
        }

        public ListBoxControl ListBox
        {
            get { return _list; }
        }

        private void LoadMachines()
        {
            _types.Properties.Items.Clear();
            foreach (Type t in FindMachineTypes())
                _types.Properties.Items.Add(new CribMachinePair(0, t));
            foreach (CribMachinePair pair in CribMachinePair.GetListFromSettings())
                Add(pair);
        }

        /// <summary>
        /// The machine plug-ins beside the program: public types that implement IMachine and
        /// carry a friendly name.
        /// </summary>
        public static List<Type> FindMachineTypes()
        {
            var result = new List<Type>();
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
            {
                try
                {
                    foreach (Type t in Assembly.LoadFrom(file).GetExportedTypes())
                        if (typeof(IMachine).IsAssignableFrom(t) && !t.IsAbstract && t.IsDefined(typeof(FriendlyNameAttribute), false))
                            result.Add(t);
                }
                catch (Exception)
                {
                    // not a loadable plug-in assembly
                }
            }
            return result;
        }

        private void AddSelected()
        {
            var chosen = _types.SelectedItem as CribMachinePair;
            if (chosen == null) return;
            Add(new CribMachinePair(Convert.ToInt32(_crib.Value), chosen.MachineType));
        }

        private void Add(CribMachinePair pair)
        {
            _list.Items.Add(pair);
            if (MachineAdded != null) MachineAdded(this, new CribMachineEventArgs(pair));
        }

        private void RemoveSelected()
        {
            var pair = _list.SelectedItem as CribMachinePair;
            if (pair == null) return;
            _list.Items.Remove(pair);
            if (MachineSubtracted != null) MachineSubtracted(this, new CribMachineEventArgs(pair));
        }

        /// <summary>
        /// Writes the listed machines into the settings: the cribs in MyCribs, and for each crib
        /// its machine type.
        /// </summary>
        public void Save()
        {
            var cribs = new StringCollection();
            foreach (CribMachinePair pair in _list.Items)
            {
                cribs.Add(pair.Crib.ToString());
                var cribSettings = (ValviVik.ATR.BOL.Properties.Settings)ValviVik.ATR.BOL.Properties.Settings.Default.GetCribSettings(pair.Crib, null);
                // the crib's settings are kept in the kiosk's store, as the other settings are
                ATRLiteOptions.Global.AssignProvider(cribSettings);
                cribSettings.HardwareType = pair.MachineType.AssemblyQualifiedName;
                cribSettings.Save();
            }
            ValviVik.ATR.BOL.Properties.Settings.Default.MyCribs = cribs;
        }
    }
}
