using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// A property-page tab whose editors are all switched between read-only and editable
    /// together; subclasses add their own rules in OnSetReadOnly.
    /// </summary>
    public class ReadOnlyCapableBindingControl : DelayedBindingControl, IReadOnlyControl
    {
        private ReadOnlyControlCollection _controls;

        protected ReadOnlyControlCollection ROControls
        {
            get
            {
                if (_controls == null)
                {
                    _controls = new ReadOnlyControlCollection();
                    _controls.Fill(this, (ctl) => true);
                }
                return _controls;
            }
        }

        public virtual void SetReadOnly(bool bReadOnly)
        {
            IsReadOnly = bReadOnly;
            ROControls.SetReadOnly(bReadOnly);
            OnSetReadOnly(bReadOnly);
        }

        protected virtual void OnSetReadOnly(bool bReadOnly)
        {
        }

        /// <summary>
        /// Set by pages that switch their editors read-only by their own rules as well.
        /// </summary>
        protected bool AllowToggle { get; set; }

        /// <summary>
        /// Switches the editors only, leaving IsReadOnly and OnSetReadOnly to the caller.
        /// </summary>
        protected void SetControlsReadOnly(bool bReadOnly)
        {
            ROControls.SetReadOnly(bReadOnly);
        }
    }
}
