/*
 * Locks the key field's editor for items that are already saved and leaves it editable for new
 * ones, when the Advanced RequireRenameConfirmation setting is on; the check runs after each base
 * binding-source update.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using DevExpress.XtraEditors.Repository;
using Csla.Core;

namespace ValviVik.CribMaster.UI.Controls
{
    public class PropertyPageWithProtectedKeyControl : ReadOnlyCapableBindingControl
    {
        #region Member Variables
        private bool _isProtectedKey;
        #endregion

        #region Constructors
        protected PropertyPageWithProtectedKeyControl()
        {
            // Read once per instance, so a later change to the setting does not reach an existing
            // page unless IsProtectedKey is set.
            _isProtectedKey   = ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Get("Advanced", "RequireRenameConfirmation", false);
        }
        #endregion

        #region Override Methods
        protected override void DoUpdateBindingSource(BindingSource src)
        {
            base.DoUpdateBindingSource(src);

            if (_isProtectedKey)
                this.ProtectKeyField(src);
        }

        private void ProtectKeyField(BindingSource src)
        {
            ITrackStatus currentItem = src.Current as ITrackStatus;
            // A missing current item, a non-ITrackStatus item, an unset KeyField or a read-only
            // page skips protection, which lets ProtectKeyFieldCore cast and dereference without
            // checks.
            if (currentItem != null && 
                this.KeyField != null &&
                !this.IsReadOnly)
            {
                this.ProtectKeyFieldCore(src);
            }
        }

        protected virtual void ProtectKeyFieldCore(BindingSource src)
        {
            ITrackStatus currentItem = (ITrackStatus)src.Current;
            // Example: a new item gives ReadOnly false; a saved item gives true.
            this.KeyField.ReadOnly = !currentItem.IsNew;
        }
        #endregion

        #region Properties
        public RepositoryItem KeyField { get; protected set; }
        public bool IsProtectedKey { get { return _isProtectedKey; } protected set { _isProtectedKey = value; } }

        #endregion
    }
}
