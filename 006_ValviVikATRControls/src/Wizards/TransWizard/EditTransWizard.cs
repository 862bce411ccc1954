/*
 * Runs a WinForms wizard in which the user picks a station, picks one of that station's
 * transactions, edits it and saves it. OnHandleCreated builds the station chooser, the transaction
 * chooser and two TransactionProperties panels, loads all inventory items, and decides whether the
 * extra user-field page is shown. Both panels are bound to the transaction chooser's binding
 * source, so edits on either page change the same TRANS. NextClick drives navigation: leaving the
 * station page loads that station's transactions newest first, and leaving the last edit page
 * saves the station and switches screens. When the quantity-change rule is broken, the user may be
 * sent to Adjust mode. The ghost handler allows only ISSUE transactions for items of type 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;
using Csla;
using Csla.Core;
using Csla.Validation;
using Csla.WORMapper;

namespace ValviVik.ATR.Controls.Wizards.TransWizard
{
    using ValviVik.ATR.BOL;
    using ValviVik.CribMaster.UI.PropertyPage.BinControls;
    using ValviVik.CribMaster.UI.PropertyPage.TransactionControls;

    using ATR.Data;
    using STATION = ValviVik.CribMaster.Data.STATION;

    public class EditTransWizard : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Captions matched against each layout item's CustomizationFormText on the main edit page.
        /// The first entry is also the one item that SetupUserProperties leaves visible, so the two
        /// pages split the same panel layout between them.
        /// </summary>
        private static string[] _removeThese = new string[] { "layoutControlItem1", "Usage:", "Cost:", "Current Price:", "layoutControlItem4", "Total Cost:", "Consignment", "Serial ID:", "emptySpaceItem1", "Comment" };
        /// <summary>
        /// Rule name that NextClick looks for, compared case-insensitively, among the current
        /// transaction's broken rules to tell that the quantity was changed.
        /// </summary>
        private static readonly string QtyChangeBrokenRule = "rule://FieldModificationRequiresXTRANS/Quantity";

        /// <summary>
        /// Inventory items keyed by ItemNumber, filled once in OnHandleCreated. A later item with
        /// the same number overwrites an earlier one.
        /// </summary>
        private Dictionary<string, Inventry> _items;
        private TransChooserControl _transChooser;
        private BinChooserControl _binChooser;
        /// <summary>
        /// This panel and the next one are bound to the same transaction binding source, so both
        /// pages show and edit the current TRANS.
        /// </summary>
        private TransactionProperties _transProperties;
        private TransactionProperties _userProperties;
        /// <summary>
        /// True when any user table info is used in the TransactionManagement context. It decides
        /// whether transUserEditWizardPage is reached and on which page Next is relabelled
        /// "Finish".
        /// </summary>
        private bool _showUser;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage binChooserWizardPage;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private DevExpress.XtraWizard.WizardPage transChooserWizardPage;
        private DevExpress.XtraWizard.WizardPage transEditWizardPage;
        private DevExpress.XtraWizard.WizardPage transUserEditWizardPage;

        public EditTransWizard()
        {
            InitializeComponent();
            // Turns off the global UIController timeout flag when the wizard is built.
            UIController.Global.UseTimeout = false;
        }

        /// <param name="eventArgs">Provides data for the <see cref="E:System.Windows.Forms.Control.HandleCreated" /> event.</param>
        protected override void OnHandleCreated(EventArgs eventArgs)
        {
            base.OnHandleCreated(eventArgs);
            // The child controls are created here rather than in the constructor, so the fields
            // that the handlers rely on stay null until the handle exists. FetchStations is passed
            // in as the loader for the station list.
            _binChooser = new BinChooserControl(FetchStations)
            {
                Dock = DockStyle.Fill
            };
            _binChooser.StationBindingSource.CurrentChanged += StationBindingSource_CurrentChanged;
            binChooserWizardPage.Controls.Add(_binChooser);

            _transChooser = new TransChooserControl() { Dock = DockStyle.Fill };
            _transChooser.TransBindingSource.CurrentChanged += TransBindingSource_CurrentChanged;
            _transChooser.GhostHandler += _transChooser_GhostHandler;
            _transChooser.TransactionCancelled += _transChooser_TransactionCancelled;
            transChooserWizardPage.Controls.Add(_transChooser);

            // Both property panels must exist before any binding-source event calls
            // SetBindingSource on them.
            SetUpTransProperties();
            SetupUserProperties();
            // Starts on the station page, skipping the welcome page.
            wizardControl1.SelectedPage = binChooserWizardPage;


            UserTableInfoList utTable = BinaryImage.GetUserTableInfo();
            this._showUser =
                utTable.Any(
                    u => u.IsUsed(UserTableInfo.context.TransactionManagement));

            // Used by the ghost handler to look up each transaction's item type.
            _items = new Dictionary<string, Inventry>();
            foreach (Inventry item in WORMapperBusinessBase<Inventry>.GetAll())
            {
                _items[item.ItemNumber] = item;
            }
        }

        #region Implementation

        #region Event Handlers
        /// <summary>
        /// Handle the cancellation of a transaction by refetching the stations so the changes
        ///  are reflected in the pick by station list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _transChooser_TransactionCancelled(
            object sender,
            TransChooserControl.TransCancelledEventArgs e)
        {
            // Does nothing unless the station list is a WORMapperEditableRootList of STATION.
            WORMapperEditableRootList<STATION> stations = _binChooser.StationBindingSource.List as WORMapperEditableRootList<STATION>;
            STATION selected = _binChooser.StationBindingSource.Current as STATION;
            if (null != stations)
            {
                int currentIndex = stations.IndexOf(selected);
                // Replaces the selected station in the list with its refreshed copy at the same
                // index. The chooser and both panels are then rebound to the refreshed
                // transactions, newest first.
                selected = stations[currentIndex] = selected.Refresh();
                this._transChooser.TransBindingSource.DataSource = selected.TransactionList.OrderByDescending(tt => tt.Transdate);
                _transProperties.SetBindingSource(_transChooser.TransBindingSource, true);
                _userProperties.SetBindingSource(_transChooser.TransBindingSource, true);
            }
        }

        private static WORMapperEditableRootList<STATION> FetchStations()
        {
            // Combines the downloader's station filter with a condition that at least one TRANS
            // row has the same CRIBBIN, and sorts by CRIBBIN, so only stations that have
            // transactions are offered.
            return WORMapperBusinessBase<STATION>.GetEditableRootList(BOL.DataDownloader.GetStationFilter() + " AND EXISTS(SELECT * FROM TRANS WHERE TRANS.CRIBBIN = STATION.CRIBBIN)", "CRIBBIN");
        }

        #region Transaction Chooser
        // Restricts a transaction from being selected if it's not for an expended item.
        void _transChooser_GhostHandler(object sender, TransChooserControl.TransChooserGhostEventArgs e)
        {
            // Checks run in this order: no selection, no item, or an item not in _items; then an
            // item whose ItemType is not 0; then a TypeDescription that is not exactly "ISSUE"
            // (ordinal, case-sensitive). The first check that fails ghosts the row with its
            // message. For example, a RETURN for a type-0 item passes the first two checks and
            // gets "Only ISSUE transactions can be edited."
            if (null == e.Selected || string.IsNullOrEmpty(e.Selected.Item) || !_items.ContainsKey(e.Selected.Item))
            {
                e.Ghost = true;
                e.GhostMessage = e.Selected == null ? "No Transaction Selected" :
                    (string.IsNullOrEmpty(e.Selected.Item) || !_items.ContainsKey(e.Selected.Item)) ? "No item associated with transaction" :
                    string.Empty;
                return;
            }
            if (_items[e.Selected.Item].ItemType != 0)
            {
                e.Ghost = true;
                e.GhostMessage = "Only transactions for expendable items can be edited";
                return;
            }
            if (!string.Equals(e.Selected.TypeDescription, "ISSUE"))
            {
                e.Ghost = true;
                e.GhostMessage = "Only ISSUE transactions can be edited.";
                return;
            }
        }
        #endregion

        private void StationBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            // Next is enabled only while a station is current.
            binChooserWizardPage.AllowNext = _binChooser.StationBindingSource.Current != null;
        }

        private void TransBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            TRANS t = _transChooser.TransBindingSource.Current as TRANS;
            if (null != t)
            {
                // Removing the handler before adding it keeps a transaction that is selected again
                // from being subscribed twice.
                t.PropertyChanged -= t_PropertyChanged;
                t.PropertyChanged += t_PropertyChanged;
            }
            // Next is enabled only for a current transaction whose number the chooser allows.
            transChooserWizardPage.AllowNext = null != t && _transChooser.AllowNext(t.Transnumber);

            _transProperties.SetBindingSource(_transChooser.TransBindingSource);
            _userProperties.SetBindingSource(_transChooser.TransBindingSource);
        }

        private void t_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            TRANS t = sender as TRANS;
            // Fires on any change to Quantity while the transaction has broken rules. The warning
            // shows the text of every broken rule, not only the quantity rule.
            if ((null != t)
                && (string.Equals(e.PropertyName, "Quantity", StringComparison.InvariantCultureIgnoreCase))
                && (0 < t.BrokenRulesCollection.Count))
            {
                UIController.Global.UserInteractionRequest(t.BrokenRulesCollection.ToString(), "Warning", MessageBoxButtons.OK);
            }
        }
        #endregion

        #region Dialog UI Setup
        internal void SetUpTransProperties()
        {
            _transProperties = new TransactionProperties();
            _transProperties.Dock = DockStyle.Fill;
            UiUtilities.HookTextEditClicks(_transProperties, false);

            // The layout is searched by name through all child controls. If it is not found, the
            // panel is added with every item still visible.
            var foundControls = _transProperties.Controls.Find("mainLayoutControl", true);
            if (foundControls.Length > 0)
            {
                var layoutControl = foundControls.First() as DevExpress.XtraLayout.LayoutControl;

                // The matches are copied into a list first, so the layout tree is not changed
                // while the query over it is still being read.
                foreach (var item in new List<DevExpress.XtraLayout.BaseLayoutItem>(UiUtilities.FlattenLayoutGroup(layoutControl.Root, true).Where(i => _removeThese.Contains(i.CustomizationFormText))))
                {
                    item.HideToCustomization();
                }
                UiUtilities.HideRightButtonPredefine(layoutControl, false);
            }

            transEditWizardPage.Controls.Add(_transProperties);
        }

        internal void SetupUserProperties()
        {
            var userLayoutName = "layoutControlItem1";
            _userProperties = new TransactionProperties();
            _userProperties.Dock = DockStyle.Fill;
            UiUtilities.HookTextEditClicks(_userProperties, true);

            var foundControls = _userProperties.Controls.Find("mainLayoutControl", true);
            if (foundControls.Length > 0)
            {
                var layoutControl = foundControls.First() as DevExpress.XtraLayout.LayoutControl;

                // The reverse of the main page: every item except layoutControlItem1 is hidden.
                foreach (var item in new List<DevExpress.XtraLayout.BaseLayoutItem>(UiUtilities.FlattenLayoutGroup(layoutControl.Root, true).Where(i => !string.Equals(userLayoutName, i.CustomizationFormText))))
                {
                    item.HideToCustomization();
                }

                UiUtilities.HideRightButtonPredefine(layoutControl, false);
            }

            transUserEditWizardPage.Controls.Add(_userProperties);
        }

        #endregion

        #region Wizard Event Handlers
        /// <summary>
        /// Handles taking you to the next screen in the wizard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wizardControl1_NextClick(object sender, DevExpress.XtraWizard.WizardCommandButtonClickEventArgs e)
        {
            // Worked out before branching on the page, from the current transaction's broken
            // rules. Stays false when no transaction is current.
            var qtyModified = false;
            TRANS t = _transChooser.TransBindingSource.Current as TRANS;

            if (null != t)
            {
                qtyModified =
                    t.BrokenRulesCollection.Any(
                        r => string.Equals(r.RuleName, QtyChangeBrokenRule, StringComparison.InvariantCultureIgnoreCase));
            }

            // Leaving the station page loads its transactions and jumps to the transaction
            // chooser. Handled is set even when no station is current, so the default move never
            // happens from this page.
            if (Equals(e.Page, binChooserWizardPage))
            {
                STATION s = _binChooser.StationBindingSource.Current as STATION;
                if (null != s)
                {
                    _transChooser.TransBindingSource.DataSource = s.TransactionList.OrderByDescending(tt => tt.Transdate);
                    _transProperties.SetBindingSource(_transChooser.TransBindingSource);
                    _userProperties.SetBindingSource(_transChooser.TransBindingSource);
                    wizardControl1.SelectedPage = transChooserWizardPage;
                }
                e.Handled = true;

                // Without the user page, the transaction edit page is the last step, so Next is
                // relabelled here.
                if (!this._showUser)
                {
                    this.wizardControl1.NextText = "Finish";
                }
            }
            else if (Equals(e.Page, transUserEditWizardPage))
            {
                // The user page is always the last step, so finishing it saves and leaves.
                this.CheckEditBin(qtyModified);

                e.Handled = true;
            }
            else if (Equals(e.Page, transEditWizardPage))
            {
                // Without the user page, the edit page finishes the wizard. With it, navigation is
                // left unhandled, so the default order moves on to transUserEditWizardPage, which
                // is relabelled as the finishing step.
                if (!this._showUser)
                {
                    CheckEditBin(qtyModified);
                    e.Handled = true;
                }
                else
                {
                    this.wizardControl1.NextText = "Finish";
                }
            }
        }

        /// <summary>
        /// Check if brokenrules or not and goes to adjust or setup
        /// </summary>
        /// <param name="brokenRules">quantity flag</param>
        private void CheckEditBin(bool brokenRules)
        {
            // If the save is declined or fails, the wizard stays on its current page, because the
            // callers have already set Handled.
            if (this.Save())
            {
                bool promptUser = false;
                STATION s = _binChooser.StationBindingSource.Current as STATION;
                if (brokenRules)
                {
                    // The Adjust prompt needs a broken quantity rule, a selected station and
                    // adjust permission. Short-circuiting means the question is asked only after
                    // those checks pass.
                    promptUser = s != null && PermissionChecker.CheckPermissions(UIController.adjustPermissions) && this.AskEditStationRecord();
                }

                if (promptUser)
                {
                    // Opens the adjust screen on the current station's CribBin.
                    UIController.Global.SwitchScreens(typeof(AdjustCountScreen), UIController.States.Adjust, s != null ? s.CribBin : string.Empty);
                }
                else
                {
                    UIController.Global.SwitchScreens(typeof(ValviVik.ATR.Controls.Screens.ATRSetupModeScreen));
                }
            }
        }

        /// <summary>
        /// Save changes by calling the business object's save method
        /// </summary>
        private bool Save()
        {
            bool saved = false;

            WORMapperEditableRootList<STATION> stations = _binChooser.StationBindingSource.List as WORMapperEditableRootList<STATION>;
            // Choosing Cancel returns false with nothing saved.
            if (UIController.Global.UserInteractionRequest("Press OK to save changes\r\nOr Cancel to continue editing.", "Saving...", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                try
                {
                    // Saves only the current station through the list's SaveItem.
                    stations.SaveItem(_binChooser.StationBindingSource.Current as STATION);
                    saved = true;
                }
                catch (Exception ex)
                {
                    // Any exception is reported with its innermost message, and false is returned
                    // so the wizard stays open.
                    ATRLiteManager.Global.OnErrorMessage("Error saving transaction", ExceptionHelper.GetInnermostMessage(ex), true, ex);
                }
            }

            return saved;
        }

        /// <summary>
        /// Returns whether or not the user has selected to edit the station record.
        /// </summary>
        /// <returns></returns>
        private bool AskEditStationRecord()
        {
            return UIController.Global.UserInteractionRequest("The transaction quantity has changed.\r\nWould you like to go to Adjust Mode to change the bin quantity?", "Trans Qty Changed", MessageBoxButtons.YesNo) == DialogResult.Yes;
        }

        /// <summary>
        /// Handle the cancel click and return to setup screen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wizardControl1_CancelClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling at any point returns to the setup screen without saving.
            UIController.Global.SwitchScreens(typeof(ValviVik.ATR.Controls.Screens.ATRSetupModeScreen));
        }

        /// <summary>
        /// Handles taking you to the previous screen of the wizard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wizardControl1_PrevClick(object sender, DevExpress.XtraWizard.WizardCommandButtonClickEventArgs e)
        {
            // Going back from the station page is suppressed, so the welcome page cannot be
            // reached again.
            if (Equals(e.Page, binChooserWizardPage))
            {
                e.Handled = true;
            }
            else if (Equals(e.Page, transEditWizardPage) || Equals(e.Page, transUserEditWizardPage))
            {
                // Restores the Next label that NextClick may have changed to "Finish".
                wizardControl1.NextText = "Next >";
            }
        }
        #endregion

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Disposes the designer-managed components before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Pages are ordered welcome, station, transaction chooser, transaction edit, user edit,
        /// completion. Unhandled Next and Back clicks follow this order. The station and
        /// transaction chooser pages start with Next disabled until their CurrentChanged handlers
        /// enable it.
        /// </summary>
        private void InitializeComponent()
        {
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.binChooserWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.transChooserWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.transEditWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.transUserEditWizardPage = new DevExpress.XtraWizard.WizardPage();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.binChooserWizardPage);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Controls.Add(this.transChooserWizardPage);
            this.wizardControl1.Controls.Add(this.transEditWizardPage);
            this.wizardControl1.Controls.Add(this.transUserEditWizardPage);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.binChooserWizardPage,
            this.transChooserWizardPage,
            this.transEditWizardPage,
            this.transUserEditWizardPage,
            this.completionWizardPage1});
            this.wizardControl1.UseAcceptButton = false;
            this.wizardControl1.UseCancelButton = false;
            this.wizardControl1.CancelClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl1_NextClick);
            this.wizardControl1.PrevClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl1_PrevClick);
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(386, 345);
            // 
            // binChooserWizardPage
            // 
            this.binChooserWizardPage.AllowBack = false;
            this.binChooserWizardPage.AllowNext = false;
            this.binChooserWizardPage.DescriptionText = "Choose the bin for the transaction you would like to edit";
            this.binChooserWizardPage.Name = "binChooserWizardPage";
            this.binChooserWizardPage.Size = new System.Drawing.Size(571, 333);
            this.binChooserWizardPage.Text = "Choose a Bin";
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.Size = new System.Drawing.Size(386, 345);
            // 
            // transChooserWizardPage
            // 
            this.transChooserWizardPage.AllowNext = false;
            this.transChooserWizardPage.DescriptionText = "Choose the transaction you would like to edit . Press 'Cancel' to cancel a selected transaction.";
            this.transChooserWizardPage.Name = "transChooserWizardPage";
            this.transChooserWizardPage.Size = new System.Drawing.Size(571, 333);
            this.transChooserWizardPage.Text = "Choose Transaction";
            // 
            // transEditWizardPage
            // 
            this.transEditWizardPage.DescriptionText = "";
            this.transEditWizardPage.Name = "transEditWizardPage";
            this.transEditWizardPage.Size = new System.Drawing.Size(571, 333);
            this.transEditWizardPage.Text = "Edit Transaction Info";
            // 
            // transUserEditWizardPage
            // 
            this.transUserEditWizardPage.DescriptionText = "";
            this.transUserEditWizardPage.Name = "transUserEditWizardPage";
            this.transUserEditWizardPage.Size = new System.Drawing.Size(571, 333);
            this.transUserEditWizardPage.Text = "Edit Transaction Cost Centers";
            // 
            // EditTransWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wizardControl1);
            this.Name = "EditTransWizard";
            this.Size = new System.Drawing.Size(603, 478);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
