/*
 * Keeps a batch log record and a helper assistant object in two-way sync for a property page. When
 * the outer binding source moves to a different BatchLog, UpdateBindingSource hooks
 * PropertyChanged on that log, builds a fresh assistant from it and rebinds both binding sources.
 * Crib bin, item number or serial ID changes on the assistant are written back to the log as a
 * prefixed item qualifier. Qualifier, issued-to, employee and user-field changes on the log are
 * pushed to the assistant. A counter guards qualifier rewrites against re-entry, and error checks
 * that fail on the log are retried on the assistant under mapped property names.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
 
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;

using DevExpress.XtraEditors.Repository;
 
namespace ValviVik.CribMaster.UI.PropertyPage.BatchLogControls
{
    /// <summary>
    ///     Designer supporting user control.
    /// </summary>
    public partial class BatchLogInfoControl : DelayedBindingControl
    {
        #region VARIABLES
        //-----------------------------------------------//
        //-- VARIABLES
        //-----------------------------------------------//
        private BatchLog _current = null;
        /// <summary>
        /// Built from _current by LoadBatchAssistant; replaced whenever a different log becomes
        /// current or the log raises PropertyChanged with an empty name.
        /// </summary>
        private BOL.Managers.BatchAssistant _assistant = null;
        /// <summary>
        /// Re-entry counter for RegenerateQualifier; nonzero only while a qualifier write to the
        /// log is in progress.
        /// </summary>
        private int _lockout = 0;
        #endregion
 
        public BatchLogInfoControl()
            : base()
        {
            InitializeComponent();
        }

        #region OVERRIDES
        //-----------------------------------------------//
        //-- OVERRIDES
        //-----------------------------------------------//
        protected override void PrebindControls()
        {
            // Reason codes come from a cached list; the lookup both displays and stores
            // TransReasonCode.
            batchReasonCodeLookUpEdit.Properties.DataSource = TransReason.ReasonCodeCache.GetList();
            this.userFieldsControl1.CustomErrorEvent += new ValviVik.CribMaster.UI.Controls.UserFieldsControl.CustomErrorEventHandler(userFieldsControl1_CustomErrorEvent);
            // The user-fields control is driven through the SetBindingSource call in
            // UpdateBindingSource instead.
            this.userFieldsControl1.AutoSubscribeCurrentChanged = false;

        }

        /// <summary>
        /// Redirects user-field error lookups to the assistant. A name of "BatchUser" plus exactly
        /// one character, e.g. BatchUser3 (10 = 9 + 1 characters), becomes User3 by dropping the
        /// five-character "Batch" prefix. BatchUser10 has 11 characters and is left unchanged.
        /// </summary>
        void userFieldsControl1_CustomErrorEvent(object sender, Controls.UserFieldsControl.CustomErrorEventArgs args)
        {
            if (args.PropertyName.StartsWith("BatchUser") && args.PropertyName.Length == ("BatchUser".Length + 1))
            {
                args.BusinessObject = _assistant;
                args.PropertyName = args.PropertyName.Substring("Batch".Length);
            }
        }
 
        /// <summary>
        /// Removing both handlers drops the references the log and assistant hold back to this
        /// control through their events.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            UnhookCurrentBatchAssistant();
            UnhookCurrentBatchLog();
        }
 
        /// <summary>
        /// Acts only when the source's current item is a BatchLog; any other current item leaves
        /// the control as it was.
        /// </summary>
        protected override void UpdateBindingSource(BindingSource src)
        {
            //-- use the update event to react to when the binding source source control
            //-- is changed.  We want to check for an initial event and handle any initial
            //-- events accord.
           
            if (src.Current is BatchLog)
            {
                // if this is a different current object than our previous 
                // object notice and recreate the batch assistant.
                if (src.Current != _current)
                {
                    // Commits pending edits on the old assistant before it is replaced.
                    batchAssistantBindingSource.EndEdit();
                    // Order matters: HookBatchLog sets _current, which LoadBatchAssistant reads to
                    // create the new assistant.
                    HookBatchLog((BatchLog)src.Current);                    
                    LoadBatchAssistant();
                    //-- load data resources
                    batchLogBindingSource.DataSource = src.Current;
                }

                // Runs on every call, even when the current log is unchanged, so user fields and
                // log bindings are refreshed each time.
                this.userFieldsControl1.SetBindingSource(src, true);
                batchLogBindingSource.ResetBindings(false);
               
                // Editing is enabled only while the log reports itself as the active record.
                mainLayoutControl.Enabled = _current.IsActiveRecord;
            }
        }
        #endregion

        #region CLASS EVENTS
        //-----------------------------------------------//
        //-- CLASS EVENTS
        //-----------------------------------------------//
        //-- EVENT UNHOOK HELPERS

        /// <summary>
        /// unhooks events for current batch log object.
        /// </summary>
        private void UnhookCurrentBatchLog()
        {
            if (_current != null)
            {
                this._current.PropertyChanged -= this._current_PropertyChanged;
            }
        }

        /// <summary>
        /// hooks events for the batch log object.
        /// </summary>
        private void HookBatchLog(BatchLog current)
        {
            // Detaches from the previous log first so it no longer calls into this control.
            UnhookCurrentBatchLog();
            this._current = current;
            if (_current != null)
            {
                this._current.PropertyChanged += new PropertyChangedEventHandler(this._current_PropertyChanged);
            }
        }

        /// <summary>
        /// unhooks events for current batch assistant object.
        /// </summary>
        private void UnhookCurrentBatchAssistant()
        {
            if (_assistant != null)
            {
                this._assistant.PropertyChanged -= this._assistant_PropertyChanged;
            }
        }

        /// <summary>
        /// hooks events for the batch assistant object.
        /// </summary>
        private void HookBatchAssistant(BOL.Managers.BatchAssistant current)
        {
            // Same pattern as HookBatchLog: the old assistant is detached before the new one is
            // stored.
            UnhookCurrentBatchAssistant();
            _assistant = current;
            if (_assistant != null)
            {
                _assistant.PropertyChanged += new PropertyChangedEventHandler(this._assistant_PropertyChanged);
            }
        }
        /// <summary>
        /// handles events from the batch assistant 
        /// </summary>
        private void _assistant_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Assistant changes are ignored until a log has been hooked.
            if (_current != null)
            {                
                switch (e.PropertyName)
                {
                    case "CribBin":
                    case "ItemNumber":
                    case "SerialID":
                        // Each of these three keys overwrites the whole qualifier, so the
                        // qualifier holds only the last one changed.
                        RegenerateQualifier(e.PropertyName);
                        break;
                }
            }
        }

        /// <summary>
        /// Re-generates the batch item qualifier.
        /// </summary>
        private void RegenerateQualifier(string property)
        {
            // A nested call made while a write is in progress returns without writing. For
            // example, if the assistant, on receiving the qualifier back, raises a change for
            // CribBin, ItemNumber or SerialID, that call is skipped.
            if (_lockout == 0)
            {
                try
                {
                    _lockout++;
                    switch (property)
                    {
                        case "CribBin":
                            // Prefix marks the key type: ItemNumber "A100" gives "/IA100", CribBin
                            // gives "/B…", SerialID gives "/S…".
                            _current.BatchItemQualifier = "/B" + _assistant.CribBin;
                            break;
                        case "ItemNumber":
                            _current.BatchItemQualifier = "/I" + _assistant.ItemNumber;
                            break;
                        case "SerialID":
                            _current.BatchItemQualifier = "/S" + _assistant.SerialID;
                            break;
                    }
                }
                finally
                {
                    // Runs even if a setter throws, so the counter cannot stay raised and block
                    // later rewrites.
                    _lockout--;
                }
            }
        }

        /// <summary>
        /// handle events on the batchlog.
        /// </summary>
        private void _current_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_assistant != null)
            {
                //-- handlers that effect the _assistant
                switch (e.PropertyName)
                {
                    // Also fires after RegenerateQualifier writes the log, passing the new
                    // qualifier back to the assistant.
                    case "BatchItemQualifier": // someone else has changed the _assistant value, we need to parse and put in the according fields.
                        _assistant.BatchItemQualifier = _current.BatchItemQualifier;
                        break;
                    case "BatchIssuedTo":
                        // The log's property names differ from the assistant's here: BatchIssuedTo
                        // maps to IssuedToID and BatchEmployee maps to EmployeeID.
                        _assistant.IssuedToID = _current.BatchIssuedTo;
                        break;
                    case "BatchEmployee":
                        _assistant.EmployeeID = _current.BatchEmployee;
                        break;

                    //-- custom fields.
                    case "BatchUser1":
                        _assistant.User1 = _current.BatchUser1;
                        break;
                    case "BatchUser2":
                        _assistant.User2 = _current.BatchUser2;
                        break;
                    case "BatchUser3":
                        _assistant.User3 = _current.BatchUser3;
                        break;
                    case "BatchUser4":
                        _assistant.User4 = _current.BatchUser4;
                        break;
                    case "BatchUser5":
                        _assistant.User5 = _current.BatchUser5;
                        break;
                    case "BatchUser6":
                        _assistant.User6 = _current.BatchUser6;
                        break;

                    //-- handler to reload the assistant
                    case "":
                        // An empty property name is the PropertyChanged convention for "all
                        // properties changed", so the assistant is rebuilt from the log.
                        LoadBatchAssistant();
                        break;
                }
            }
        }
        #endregion

        #region IMPLEMENTATIONS
        //-----------------------------------------------//
        //-- IMPLEMENTATIONS
        //-----------------------------------------------//
        protected override bool CheckAndSetError(System.Windows.Forms.Control control, Csla.Core.BusinessBase obj, string property)
        {
            // The log is checked first; only when that returns false are these three properties
            // retried on the assistant, under the same mapped names used in
            // _current_PropertyChanged.
            bool retVal = base.CheckAndSetError(control, obj, property);
            // Redirect requests for the batch log to the batch assistant.
            if (!retVal)
            {
                switch (property)
                {
                    case "BatchItemQualifier":
                        retVal = base.CheckAndSetError(control, this._assistant, "BatchItemQualifier");
                        break;
                    case "BatchIssuedTo":
                        retVal = base.CheckAndSetError(control, this._assistant, "IssuedToID");
                        break;
                    case "BatchEmployee":
                        retVal = base.CheckAndSetError(control, this._assistant, "EmployeeID");
                        break;
                }
            }

            return retVal;
        }
        #endregion

        #region GENERIC FUNCTIONS
        //-----------------------------------------------//
        //-- GENERIC FUNCTIONS
        //-----------------------------------------------//
        private void LoadBatchAssistant()
        {
            // Creates a new assistant each time; HookBatchAssistant removes the handler from the
            // previous one.
            HookBatchAssistant(BOL.Managers.BatchAssistant.Create(_current));
            batchAssistantBindingSource.DataSource = _assistant;
            // Gives the user-fields control the assistant as the source of its descriptions.
            userFieldsControl1.SetDescriptionProviderDataSource(_assistant);
        }
        #endregion

        #region GUI functions
        //-----------------------------------------------//
        //-- GUI functions
        //-----------------------------------------------//
        private void batchReasonCodeLookUpEdit_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            if (e.Value is TransReason)
            {
                TransReason item = (TransReason)e.Value;

                // e.g. code "DMG" with description "Damaged" shows "DMG - Damaged". Other values,
                // such as a plain code string, keep the default text.
                e.DisplayText = item.TransReasonCode + " - " + item.TransReasonDescription;
            }
        }
        /// <summary>
        /// Only the Zoom button acts: it opens the INVENTRY property page keyed by the assistant's
        /// item number. The other buttons and a missing assistant do nothing.
        /// </summary>
        private void itemNumberPopupGridEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (_assistant != null)
            {
                if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Zoom)
                {
                    UI.Commands.Dispatcher.ExecuteCommand("PropertyPageByKey", this,
                        new UI.Commands.PropertyPageViewByKeyCommand.CommandArgs(typeof(INVENTRY), _assistant.ItemNumber));
                }
            }
        }
        /// <summary>
        /// Zoom opens the STATION page keyed by the assistant's crib bin.
        /// </summary>
        private void cribBinPopupGridEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (_assistant != null)
            {
                if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Zoom)
                {
                    UI.Commands.Dispatcher.ExecuteCommand("PropertyPageByKey", this,
                        new UI.Commands.PropertyPageViewByKeyCommand.CommandArgs(typeof(STATION), _assistant.CribBin));
                }
            }
        }
        /// <summary>
        /// Zoom opens the EMPLOYEE page keyed by the assistant's IssuedToID, not the log's
        /// BatchIssuedTo.
        /// </summary>
        private void batchIssuedToPopupGridEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (_assistant != null)
            {
                if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Zoom)
                {
                    UI.Commands.Dispatcher.ExecuteCommand("PropertyPageByKey", this,
                        new UI.Commands.PropertyPageViewByKeyCommand.CommandArgs(typeof(EMPLOYEE), _assistant.IssuedToID));
                }
            }
        }
        /// <summary>
        /// Zoom opens the EMPLOYEE page keyed by the assistant's EmployeeID.
        /// </summary>
        private void batchEmployeePopupGridEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (_assistant != null)
            {
                if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Zoom)
                {
                    UI.Commands.Dispatcher.ExecuteCommand("PropertyPageByKey", this,
                        new UI.Commands.PropertyPageViewByKeyCommand.CommandArgs(typeof(EMPLOYEE), _assistant.EmployeeID));
                }
            }
        }
        /// <summary>
        /// Zoom opens the ItemSerial page keyed by the assistant's serial ID.
        /// </summary>
        private void serialIDPopupGridEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (_assistant != null)
            {
                if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Zoom)
                {
                    UI.Commands.Dispatcher.ExecuteCommand("PropertyPageByKey", this,
                        new UI.Commands.PropertyPageViewByKeyCommand.CommandArgs(typeof(ItemSerial), _assistant.SerialID));
                }
            }

        }
        #endregion
    }
}
