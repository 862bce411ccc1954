using System;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using ValviVik.ATR.Controls.Screens;
using CommonResources;

namespace ValviVik.ATR.Controls.Wizards
{
    /// <summary>
    /// The set-up screens that add or edit one suite record: its fields in a property grid, Save
    /// to store it, Cancel to leave it; either way back to the set-up screen.
    /// </summary>
    public abstract class RecordWizard : XtraUserControl, IHaveState
    {
        private readonly PropertyGridControl _grid = new PropertyGridControl();
        private readonly SimpleButton _save = new SimpleButton();

        protected RecordWizard(string title)
        {
            Text = title;
            _grid.Dock = DockStyle.Fill;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 44 };
            _save.Text = Keywords.OK;
            var cancel = new SimpleButton { Text = Keywords.Cancel };
            _save.Click += (s, e) => Save();
            cancel.Click += (s, e) => Close();
            buttons.Controls.Add(_save);
            buttons.Controls.Add(cancel);
            Controls.Add(_grid);
            Controls.Add(buttons);
        }

        public UIController.States MyState
        {
            get { return UIController.States.SetupMode; }
        }

        /// <summary>The record being edited.</summary>
        protected Csla.Core.ISavable Record
        {
            get { return _grid.SelectedObject as Csla.Core.ISavable; }
            set { _grid.SelectedObject = value; _save.Enabled = value != null; }
        }

        /// <summary>Stores the record; a record the rules reject stays on screen with the reason.</summary>
        public void Save()
        {
            try
            {
                Record.Save();
                Close();
            }
            catch (Exception ex)
            {
                UIController.Global.UserInteractionRequest(ex.Message, Text, MessageBoxButtons.OK);
            }
        }

        private void Close()
        {
            UIController.Global.SwitchScreens(typeof(ATRSetupModeScreen));
        }

        /// <summary>A new record of a suite table, made as its entity class makes new records.</summary>
        protected static Csla.Core.ISavable NewRecord(Type entityType)
        {
            var create = typeof(WORMapperBusinessBase<>).MakeGenericType(entityType).GetMethod("Create", Type.EmptyTypes);
            return (Csla.Core.ISavable)create.Invoke(null, null);
        }
    }

    /// <summary>Adds a bin.</summary>
    public class AddBinWizard : RecordWizard
    {
        public AddBinWizard() : base("Add Bin")
        {
            Record = NewRecord(typeof(ValviVik.CribMaster.Data.STATION));
        }
    }
}
