using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls.Screens;

namespace ValviVik.ATR.Controls.Wizards
{
    /// <summary>
    /// The set-up wizards that add or edit one suite record, as EditItemWizard does: a page for
    /// each of the record's edit controls, all bound to one binding source; Finish on the last
    /// page checks the record's rules, saves it and goes back to the set-up screen; Cancel goes
    /// back without saving.
    /// </summary>
    public abstract class RecordWizard : XtraUserControl, IHaveState
    {
        protected readonly WizardControl wizardControl = new WizardControl { Dock = DockStyle.Fill, UseCancelButton = false };

        protected RecordWizard(string title)
        {
            Text = title;
            Name = GetType().Name;
            UIController.Global.UseTimeout = false;
            wizardControl.CancelClick += (s, e) => UIController.Global.SwitchScreens(typeof(ATRSetupModeScreen));
            wizardControl.FinishClick += wizardControl_FinishClick;
            Controls.Add(wizardControl);
        }

        public UIController.States MyState
        {
            get { return UIController.States.SetupMode; }
        }

        /// <summary>The binding source every page edits; its current object is the record saved.</summary>
        protected BindingSource Binding { get; set; }

        /// <summary>A new record of a suite table, bound as the one record the wizard edits.</summary>
        protected static BindingSource NewRecord(Type entityType)
        {
            var create = typeof(Csla.WORMapper.WORMapperBusinessBase<>).MakeGenericType(entityType).GetMethod("Create", Type.EmptyTypes);
            return new BindingSource { DataSource = create.Invoke(null, null) };
        }

        protected WizardPage AddPage(string title, string description, Control content)
        {
            var page = new WizardPage { Text = title, DescriptionText = description };
            content.Dock = DockStyle.Fill;
            page.Controls.Add(content);
            wizardControl.Controls.Add(page);
            wizardControl.Pages.Add(page);
            wizardControl.UpdateButtonsState();
            return page;
        }

        private void wizardControl_FinishClick(object sender, CancelEventArgs e)
        {
            // A record the rules reject, or that will not save, stays on screen with the reason.
            e.Cancel = true;
            Binding.EndEdit();
            var record = Binding.Current as Csla.Core.BusinessBase;
            if (record == null || !ATRLiteManager.Global.OnWarningOrError(record))
                return;
            try
            {
                ((Csla.Core.ISavable)record).Save();
            }
            catch (Exception ex)
            {
                UIController.Global.UserInteractionRequest(ex.Message, Text, MessageBoxButtons.OK);
                return;
            }
            e.Cancel = false;
            UIController.Global.SwitchScreens(typeof(ATRSetupModeScreen));
        }
    }
}
