using System;
using System.Linq;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The Assemble Kit screen, opened by the Dispatcher as a tabbed page on a kit assembly item
    /// (its number, the item or one of its bins): shows the kit's bins and its components with
    /// what the kit's crib holds of each, and Assemble builds the kits through
    /// KitManager.AssembleKit (components out of their bins, kits into the kit's bin).
    /// </summary>
    public class AssembleKitControl : DelayedBindingControl
    {
        private readonly Label _kitLabel = new Label { AutoSize = true, Anchor = AnchorStyles.Left };
        private readonly ComboBoxEdit _binComboBoxEdit = new ComboBoxEdit { Width = 150 };
        private readonly SpinEdit _quantitySpinEdit = new SpinEdit { Width = 80 };
        private readonly Button _assembleButton = new Button { Text = "Assemble", AutoSize = true };
        private readonly Label _resultLabel = new Label { AutoSize = true, Anchor = AnchorStyles.Left };
        private readonly ListView _components = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        public AssembleKitControl()
        {
            _components.Columns.Add("Item", 150);
            _components.Columns.Add("Description", 250);
            _components.Columns.Add("Quantity per kit", 100);
            _components.Columns.Add("In crib", 80);
            _binComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            _binComboBoxEdit.SelectedIndexChanged += (sender, e) => LoadComponents();
            _quantitySpinEdit.Properties.IsFloatValue = false;
            _quantitySpinEdit.Properties.MinValue = 1;
            _quantitySpinEdit.Properties.MaxValue = 100000;
            _quantitySpinEdit.Value = 1;
            _assembleButton.Click += (sender, e) => Assemble();

            var top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34, WrapContents = false };
            top.Controls.Add(_kitLabel);
            top.Controls.Add(new Label { Text = "Kit bin:", AutoSize = true, Anchor = AnchorStyles.Left });
            top.Controls.Add(_binComboBoxEdit);
            top.Controls.Add(new Label { Text = "Quantity:", AutoSize = true, Anchor = AnchorStyles.Left });
            top.Controls.Add(_quantitySpinEdit);
            top.Controls.Add(_assembleButton);
            top.Controls.Add(_resultLabel);
            Controls.Add(_components);
            Controls.Add(top);
        }

        /// <summary>The kit assembly item the page builds.</summary>
        public string KitNumber { get; set; }

        /// <summary>The bin that takes the kits built.</summary>
        public string CribBin
        {
            get { return _binComboBoxEdit.EditValue as string; }
        }

        protected override void PrebindControls()
        {
            // The command's target names the kit: its item number, the item or one of its bins.
            string cribBin = null;
            UICommand.InvokeEventArgs args = AutoLocalContext<UICommand.InvokeEventArgs>.GetCurrent();
            object target = args == null ? null : args.Target;
            if (target is string)
                KitNumber = (string)target;
            else if (target is INVENTRY)
                KitNumber = ((INVENTRY)target).ItemNumber;
            else if (target is STATION)
            {
                KitNumber = ((STATION)target).Item;
                cribBin = ((STATION)target).CribBin;
            }
            LoadKit(cribBin);
        }

        private void LoadKit(string cribBin)
        {
            INVENTRY item = string.IsNullOrEmpty(KitNumber) ? null : WORMapperBusinessBase<INVENTRY>.Get(KitNumber);
            _kitLabel.Text = item == null ? "No kit chosen" : string.Format("Kit {0} {1}", item.ItemNumber, item.Description1);
            _binComboBoxEdit.Properties.Items.Clear();
            if (item != null)
            {
                foreach (STATION bin in WORMapperBusinessBase<STATION>.GetList("Item = {0}", "CribBin", item.ItemNumber))
                    _binComboBoxEdit.Properties.Items.Add(bin.CribBin);
            }
            if (!string.IsNullOrEmpty(cribBin) && _binComboBoxEdit.Properties.Items.Contains(cribBin))
                _binComboBoxEdit.EditValue = cribBin;
            else if (_binComboBoxEdit.Properties.Items.Count > 0)
                _binComboBoxEdit.EditValue = _binComboBoxEdit.Properties.Items[0];
            _assembleButton.Enabled = _binComboBoxEdit.Properties.Items.Count > 0;
            LoadComponents();
        }

        private void LoadComponents()
        {
            _components.Items.Clear();
            if (string.IsNullOrEmpty(KitNumber))
                return;
            STATION kitBin = string.IsNullOrEmpty(CribBin) ? null : STATION.Get(CribBin);
            foreach (KitManager.KitEssence component in KitManager.KitBOM.Get(new KitManager.KitBOM.Criteria(KitNumber, CribBin, 1)).Components)
            {
                string inCrib = string.Empty;
                if (kitBin != null)
                    inCrib = WORMapperBusinessBase<STATION>.GetList("Item = {0} AND Crib = {1} AND CribBin <> {2}", "CribBin", component.ItemNumber, STATION.CribOf(kitBin.CribBin), kitBin.CribBin)
                        .Sum(b => b.BinQuantity.GetValueOrDefault()).ToString();
                _components.Items.Add(new ListViewItem(new[] { component.ItemNumber, component.Description1, component.Quantity.ToString(), inCrib }));
            }
        }

        private void Assemble()
        {
            int quantity = Convert.ToInt32(_quantitySpinEdit.Value);
            try
            {
                KitManager.AssembleKit(CribBin, quantity);
            }
            catch (Exception ex)
            {
                WxMessageBox.Show(ex.Message);
                return;
            }
            STATION kitBin = STATION.Get(CribBin);
            _resultLabel.Text = string.Format("Assembled {0} kit(s) into bin {1}; the bin holds {2}.", quantity, CribBin, kitBin == null ? 0 : kitBin.BinQuantity.GetValueOrDefault());
            LoadComponents();
        }
    }
}
