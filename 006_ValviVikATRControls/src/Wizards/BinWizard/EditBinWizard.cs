using System;
using System.Windows.Forms;
using Csla.WORMapper;

namespace ValviVik.ATR.Controls.Wizards.BinWizard
{
    /// <summary>
    /// Edits a bin: the bin is chosen from the list, then its fields are edited and saved.
    /// </summary>
    public class EditBinWizard : RecordWizard
    {
        public EditBinWizard() : base("Edit Bin")
        {
            var chooser = new BinChooserControl { Dock = DockStyle.Left, Width = 320 };
            chooser.StationBindingSource.CurrentChanged += (s, e) =>
            {
                var bin = chooser.StationBindingSource.Current as ValviVik.CribMaster.Data.STATION;
                Record = bin == null ? null : WORMapperBusinessBase<ValviVik.CribMaster.Data.STATION>.Get(bin.CribBin);
            };
            Controls.Add(chooser);
        }
    }
}
