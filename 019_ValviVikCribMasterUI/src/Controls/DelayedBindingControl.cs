/*
 * A DevExpress base user control that holds off pushing data into its child editors until it has a
 * window handle and its binding source's current item is a new object. Data comes in through
 * Create, SetControlData or SetBindingSource. Once the handle exists and the source or its data
 * differs, DoUpdateBindingSource records the current item and calls the overridable
 * UpdateBindingSource, then raises OnUpdateBindingSourceComplete. A control given no source can
 * attach to an ancestor's source when its handle is created. Binding results are shown as editor
 * errors using CSLA broken rules, and visibility is decided by event handlers and then by
 * permission attributes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Csla.Core;
using Csla.Validation;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using ValviVik.CribMaster.UI.Util;
using Csla.WORMapper.Internals;
using DevExpress.XtraEditors.DXErrorProvider;
using static ValviVik.CribMaster.BOL.WxUser.SecurityManager;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    public class DelayedBindingControl : XtraUserControl, IWxBindingSource, IVisibilityRule, ISavableLayout
    {
        /// <summary>
        /// Read in OnHandleCreated: when true and no source has been set, the control attaches to
        /// an ancestor's binding source.
        /// </summary>
        private bool _bAutoSubscribe = true;
        /// <summary>
        /// Set in OnHandleCreated and cleared in OnHandleDestroyed; without bForce,
        /// SetBindingSource only pushes data while this is true, so a source set earlier is applied
        /// when the handle appears.
        /// </summary>
        private bool _bHandleCreated = false;
        private BindingSource _bindingSource;
        /// <summary>
        /// DoUpdateBindingSource stores src.Current here and skips the update while Current is
        /// still the same reference; SetBindingSource compares src.DataSource against it.
        /// </summary>
        private object _lastDataSource;
        private IContainer components;
        private DXErrorProvider dxErrorProvider1;

        protected internal object LastDataSource
        {
            get { return _lastDataSource; }
            set { _lastDataSource = value; }
        }

        public delegate void VisibilyRuleEventHandler(object sender, VisibilityRuleEventArgs e);

        /// <summary>
        /// A handler sets Visible to false to hide the control, or sets StopProcessing to return
        /// its answer without the permission-attribute checks.
        /// </summary>
        public class VisibilityRuleEventArgs : EventArgs
        {
            public VisibilityRuleEventArgs(object dataObject)
            {
                DataObject = dataObject;
                Visible = true;
                StopProcessing = false;
            }

            public object DataObject { get; protected set; }
            public bool Visible { get; set; }
            public bool StopProcessing { get; set; }
        }

        /// <summary>
        /// Public delegate field invoked with EventArgs.Empty after each UpdateBindingSource call
        /// that DoUpdateBindingSource makes.
        /// </summary>
        public EventHandler OnUpdateBindingSourceComplete;
        /// <summary>
        /// Filled by reflection the first time PermissionAttributes is read, then reused.
        /// </summary>
        private object[] _permissionAttributes = null;

        public DelayedBindingControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null dataSource leaves the control unbound, so OnHandleCreated may later attach it to
        /// an ancestor's source instead.
        /// </summary>
        public static T Create<T>(object dataSource) where T : DelayedBindingControl,  new ()
        {
            T c = new T();
            if (dataSource != null)
            {
                c.SetControlData(dataSource);
            }

            return c;
        }

        /// <summary>
        /// Each call wraps the data in a new BindingSource, so the reference always differs from
        /// the stored one and SetBindingSource treats it as a change.
        /// </summary>
        public void SetControlData(object dataSource)
        {
            BindingSource source = new BindingSource();
            source.DataSource = dataSource;
            SetBindingSource(source);
        }

        /// <summary>
        /// PrebindControls runs before any data is pushed, and the Enter handler re-checks the
        /// source so a current item that changed while the control was not focused is applied when
        /// the user enters it.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            _bHandleCreated = true;
            PrebindControls();

            Enter += DelayedBindingControl_Enter;

            if (BindingSource != null)
            {
                DoUpdateBindingSource(BindingSource);
            }
            else if (_bAutoSubscribe)
            {
                //if not already bound then try to subscribe to the parent's current changed event
                BindingSource bs = GetTopLevelBindingSource();
                // The source found is the outermost ancestor's, not the nearest, because
                // GetTopLevelBindingSource keeps walking to the top.
                if (bs != null)
                {
                    ControlFactory.SubscribeCurrentChangedEvent(this, bs);
                }
            }

            // Top and bottom padding of 1 is set on the layout items of nested LayoutControls;
            // nested DelayedBindingControls are skipped and pad themselves when their own handles
            // are created.
            if (AutoReduceLayoutPadding)
            {
                SetVerticalLayoutPadding(1, 1);
            }

            // Outside the designer, the bar manager is looked up on this control and then on its
            // parents, and customization is turned off on the one found.
            if (!DesignMode)
            {
                var manager = ValviVik.CribMaster.UI.Util.BarManagerHelper.FindManager(this);
                if (manager == null)
                {
                    manager = ValviVik.CribMaster.UI.Util.BarManagerHelper.FindParentBarManager(this);
                }

                if (manager != null)
                {
                    ValviVik.CribMaster.UI.Util.BarManagerHelper.DisableCustomization(manager);
                }
            }
        }

        /// <summary>
        /// Subclasses tear down their bindings before the handle flag is cleared.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            UnbindControls();
            _bHandleCreated = false;
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Validation hooks are attached at load, after the designer-created bindings exist.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetValidation(this);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutoSubscribeCurrentChanged
        {
            get { return _bAutoSubscribe; }
            set { _bAutoSubscribe = value; }
        }

        public virtual void SetVerticalLayoutPadding(int top, int bottom)
        {
            SetVerticalLayoutPadding((Control)this, top, bottom);
        }

        /// <summary>
        /// Recurses into nested groups, and only items that host a control are changed; their left
        /// and right padding is kept.
        /// </summary>
        public static void SetVerticalLayoutPadding(LayoutControlGroup group, int top, int bottom)
        {
            foreach (var item in group.Items)
            {
                LayoutControlItem lci = item as LayoutControlItem;
                if (lci != null)
                {
                    if (lci.Control != null)
                    {
                        lci.Padding = new DevExpress.XtraLayout.Utils.Padding(lci.Padding.Left, lci.Padding.Right, top, bottom);
                    }
                }
                else
                {
                    LayoutControlGroup lcg = item as LayoutControlGroup;
                    if (lcg != null)
                    {
                        SetVerticalLayoutPadding(lcg, top, bottom);
                    }
                }
            }
        }

        /// <summary>
        /// Every item in the control's Items collection gets the new top and bottom padding,
        /// including items that host no control.
        /// </summary>
        public static void SetVerticalLayoutPadding(LayoutControl group, int top, int bottom)
        {
            foreach (BaseLayoutItem item in group.Items)
            {
                item.Padding = new DevExpress.XtraLayout.Utils.Padding(item.Padding.Left, item.Padding.Right, top, bottom);
            }
        }

        /// <summary>
        /// For a LayoutControl, skin indents are turned off so the explicit padding is used, and
        /// the items are changed inside BeginUpdate/EndUpdate so the layout is recalculated once.
        /// The recursion stops at nested DelayedBindingControls.
        /// </summary>
        public static void SetVerticalLayoutPadding(Control c, int top, int bottom)
        {
            if (c is LayoutControl)
            {
                LayoutControl lc = (LayoutControl) c;
                lc.BeginUpdate();
                lc.OptionsView.UseSkinIndents = false;
                SetVerticalLayoutPadding(lc, top, bottom);
                lc.EndUpdate();
                lc.AllowCustomizationMenu = false;

            }

            foreach (Control child in c.Controls)
            {
                if (!(child is DelayedBindingControl))
                {
                    SetVerticalLayoutPadding(child, top, bottom);
                }
                
            }
        }

        /// <summary>
        /// When the binding throws, an error is shown only for controls that implement
        /// ICustomErrorProvider. On any other outcome, the first broken rule for the bound field of
        /// the current BusinessBase is shown. If there is none, the control's error is cleared.
        /// </summary>
        protected virtual void DelayedBindingControl_BindingComplete(object sender, BindingCompleteEventArgs e)
        {
            if (e.BindingCompleteState == BindingCompleteState.Exception)
            {
                ICustomErrorProvider cep = e.Binding.Control as ICustomErrorProvider;

                if (cep != null)
                {
                    SetError(e.Binding.Control, e.ErrorText, ErrorType.Critical);
                }
            } 
            else
            {
                string property = e.Binding.BindingMemberInfo.BindingField;

                if (e.Binding.DataSource is BindingSource && ((BindingSource)e.Binding.DataSource).Current is Csla.Core.BusinessBase)
                {
                    var obj = ((BindingSource) e.Binding.DataSource).Current as BusinessBase;
                    if (CheckAndSetError(e.Binding.Control, obj, property))
                    {
                        return;
                    }
                }

                SetError(e.Binding.Control, "", ErrorType.None);
            }


        }

        /// <summary>
        /// Returns true only when a broken rule is found for the property, so the caller skips
        /// clearing the error. A null object or an empty rule collection gives false.
        /// </summary>
        protected virtual bool CheckAndSetError(Control control, BusinessBase obj, string property)
        {
            bool bHasError = false;

            if (obj != null && obj.BrokenRulesCollection.Count > 0)
            {
                BrokenRule br = DXDataErrorInfo.GetFirstBrokenRule(obj.BrokenRulesCollection, property);

                if (br != null)
                {
                    SetError(control, br.Description, ConvertErrorSeverity(br.Severity));

                    bHasError = true;
                }
            }

            return bHasError;
        }

        /// <summary>
        /// Any severity other than the three listed maps to ErrorType.None.
        /// </summary>
        public static ErrorType ConvertErrorSeverity(RuleSeverity severity)
        {
            switch (severity)
            {
                case RuleSeverity.Error:
                    return ErrorType.Critical;

                case RuleSeverity.Warning:
                    return ErrorType.Warning;

                case RuleSeverity.Information:
                    return ErrorType.Information;

                default:
                    return ErrorType.None;
            }
        }

        /// <summary>
        /// Only the first binding of each control is hooked, starting with this control itself.
        /// Nested DelayedBindingControls are not entered because they hook their own bindings in
        /// their OnLoad.
        /// </summary>
        protected void SetValidation(Control c)
        {
            if (c.DataBindings.Count > 0)
            {
                c.DataBindings[0].BindingComplete += DelayedBindingControl_BindingComplete;
            }

            foreach (Control child in c.Controls)
            {
                if (!(child is DelayedBindingControl))
                {
                    SetValidation(child);
                }
            }
        }

        public virtual void SetBindingSource(BindingSource src)
        {
            SetBindingSource(src, false);
        }

        /// <summary>
        /// Example: the same BindingSource whose DataSource was switched from one list to another
        /// still counts as changed. bForce clears the stored item so DoUpdateBindingSource does not
        /// skip an unchanged Current. In the designer the source is only stored.
        /// </summary>
        public void SetBindingSource(BindingSource src, bool bForce)
        {
            bool bChanged = (src != _bindingSource) ||
                ((src != null) && (src.DataSource != _lastDataSource));

            _bindingSource = src;

            if (!DesignMode)
            {
                if ((_bHandleCreated && bChanged) || bForce)
                {
                    if (bForce)
                    {
                        _lastDataSource = null;
                    }

                    DoUpdateBindingSource(src);
                }
            }
        }

        /// <summary>
        /// Every ancestor up to the root is visited and bs is overwritten at each match. Example:
        /// if A contains B, B contains this control, and both A and B have sources, A's source is
        /// returned. Null means no ancestor has one.
        /// </summary>
        public BindingSource GetTopLevelBindingSource()
        {
            BindingSource bs = null;

            Control c = this;

            while (c != null)
            {
                c = (Control) c.Parent;

                DelayedBindingControl ctrl = c as DelayedBindingControl;

                if (ctrl != null && ctrl.BindingSource != null)
                {
                    bs = ctrl.BindingSource;
                }
            }

            return bs;
        }

        /// <summary>
        /// Controls with their own provider handle the error themselves; all others go through the
        /// DXErrorProvider. On a clear, a BaseEdit that still shows text is flagged modified and
        /// validated again so its own error text is recalculated.
        /// </summary>
        protected virtual void SetError(Control control, string errorText, ErrorType errorType)
        {
            ICustomErrorProvider cep = control as ICustomErrorProvider;
            if (cep != null)
            {
                cep.SetError(control, errorText, errorType);
            }
            else
            {
                ErrorProvider.SetError(control, errorText, errorType);

                if (errorType == ErrorType.None)
                {
                    //changing the current item in CSLA does not clear the errors 
                    if ((control is BaseEdit) && (!String.IsNullOrEmpty(((BaseEdit) control).ErrorText)))
                    {
                        ((BaseEdit) control).IsModified = true;
                        ((BaseEdit) control).DoValidate();
                    }
                }
            }
        }

        protected DXErrorProvider ErrorProvider
        {
            get
            {
                return dxErrorProvider1;
            }
            set
            {
                dxErrorProvider1 = value;
            }
        }

        /// <summary>
        /// Nothing happens for a null source or a null Current item. It also does nothing when
        /// Current is the reference already pushed, so repeated Enter events on the same row cost
        /// nothing.
        /// </summary>
        protected virtual void DoUpdateBindingSource(BindingSource src)
        {
            //only update if necessary,
            if (src != null && src.Current != null && src.Current != _lastDataSource)
            {
                // Recorded before UpdateBindingSource runs, so a call that re-enters during the
                // update with the same Current item is skipped.
                _lastDataSource = src.Current;

                if (src != null)
                {
                    UpdateBindingSource(src);

                    if (OnUpdateBindingSourceComplete != null)
                    {
                        OnUpdateBindingSourceComplete(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Override point where subclasses bind their editors to src; the base does nothing.
        /// </summary>
        protected virtual void UpdateBindingSource(BindingSource src)
        {
            ;
        }


        public BindingSource BindingSource
        {
            get { return _bindingSource; }
            protected set { _bindingSource = value; }
        }

        /// <summary>
        /// Override point called from OnHandleCreated before any data is pushed.
        /// </summary>
        protected virtual void PrebindControls()
        {
            ;
        }

        /// <summary>
        /// Override point called from OnHandleDestroyed while the handle flag is still set.
        /// </summary>
        protected virtual void UnbindControls()
        {
            ;
        }

        /// <summary>
        /// Clearing the stored item makes the next update run even for an unchanged Current item;
        /// it is still a no-op with no source or a null Current.
        /// </summary>
        public virtual void ForceUpdateBindingSource()
        {
            _lastDataSource = null;
            DoUpdateBindingSource(BindingSource);
        }

        /// <summary>
        /// Unlike padding and validation, this walks into nested DelayedBindingControls too, and
        /// refreshes only those whose handles already exist.
        /// </summary>
        public static void RefreshBindingSource(Control c)
        {
            if (c is DelayedBindingControl)
            {
                DelayedBindingControl bc = (DelayedBindingControl) c;
                if (c.IsHandleCreated)
                {
                    bc.ForceUpdateBindingSource();
                }
            }

            foreach (Control cc in c.Controls)
            {
                RefreshBindingSource(cc);
            }
        }

        public void RefreshBindingSource()
        {
            RefreshBindingSource((Control)this);
        }

        /// <summary>
        /// Entering the control re-applies the source's current item if it changed since the last
        /// push.
        /// </summary>
        private void DelayedBindingControl_Enter(object sender, EventArgs e)
        {
            if (BindingSource != null)
            {
                DoUpdateBindingSource(BindingSource);
            }
        }


        /// <summary>
        /// Determines IL level authorization for the Control
        /// </summary>
        protected object[] PermissionAttributes
        {
            // Only attributes declared for the concrete runtime type are read (inherit is false),
            // once per instance.
            get
            {
                if (_permissionAttributes == null)
                {
                    _permissionAttributes = GetType().GetCustomAttributes(typeof(ControlPermissionAttribute), false);
                }
                return _permissionAttributes;
            }
        }

        #region IVisibilityRule Members

        /// <summary>
        /// Handlers run first, and a false Visible or StopProcessing returns at once. Each
        /// ControlPermissionAttribute then hides the control for a new BusinessBase unless
        /// AllowIfNew is set. For any other object the user's access to the permissions is checked,
        /// scoped to the crib when the object is an ICribContext. The first denial stops the loop.
        /// With no handlers and no attributes, the result is true.
        /// </summary>
        public virtual bool VisibilityRule(object currentDataObject)
        {
            bool visible = true;

            if (GetVisibilityRule != null)
            {
                //fire event
                VisibilityRuleEventArgs e = new VisibilityRuleEventArgs(currentDataObject);
                GetVisibilityRule(this, e);

                visible = e.Visible;

                if (e.StopProcessing || !visible)
                {
                    return visible;
                }
            }

            object[] attrs = PermissionAttributes;
            if ((attrs != null) && (attrs.Length > 0))
            {
                foreach (ControlPermissionAttribute cpa in attrs)
                {
                    if ((!cpa.AllowIfNew) && (currentDataObject is BusinessBase) && (((BusinessBase) currentDataObject).IsNew))
                    {
                        visible = false;
                        break;
                    }

                    if (currentDataObject is ICribContext)
                    {
                        int crib = ((ICribContext) currentDataObject).GetCrib();
                        visible = Global.CurrentUserHasAccessTo(cpa.Permissions, crib);
                    }
                    else
                    {
                        visible = Global.CurrentUserHasAccessTo(cpa.Permissions);
                    }
                    
                    if (!visible)
                    {
                        break;
                    }
                }
            }

            return visible;
        }

        public virtual int VisibilityIndex { get; set; }

        public event VisibilyRuleEventHandler GetVisibilityRule;

        #endregion

        #region IWxBindingSource Members

        // this property is not persisted, and must be set in the Init code of each inherited Control
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsReadOnly { get; set; }

        /// <summary>
        /// While this is null, LayoutToStream returns null and RestoreLayoutFromStream does
        /// nothing.
        /// </summary>
        public virtual LayoutControl MainLayoutControl { get; set; }

        /// <summary>
        /// The bytes are whatever the LayoutControl writes, and are meant to be passed back to
        /// RestoreLayoutFromStream.
        /// </summary>
        public virtual byte[] LayoutToStream()
        {
            if (MainLayoutControl == null)
            {
                return null;
            }

            byte[] bytes;
            using (MemoryStream ms = new MemoryStream())
            {
                MainLayoutControl.SaveLayoutToStream(ms);
                bytes = ms.ToArray();
            }

            return bytes;
        }

        /// <summary>
        /// Example: an object whose ToString is "A1" and whose PrimaryDescription is "Drill" shows
        /// "A1 - Drill". Other objects leave the editor unchanged.
        /// </summary>
        public static void ShowDescription(TextEdit editor, object current)
        {
            if (current is IPrimaryDescription)
            {
                string s = current.ToString() + " - " + ((IPrimaryDescription)current).PrimaryDescription;

                editor.EditValue = s;
            }
        }

        /// <summary>
        /// layout must not be null, since the MemoryStream constructor rejects a null buffer.
        /// </summary>
        public virtual void RestoreLayoutFromStream(byte[] layout)
        {
            if (MainLayoutControl == null)
            {
                return;
            }

            using (MemoryStream ms = new MemoryStream(layout))
            {
                MainLayoutControl.RestoreLayoutFromStream(ms);
            }
        }

        #endregion

        #region ISavableLayout Members

        private bool _autoReduceLayoutPadding = true;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutoReduceLayoutPadding
        {
            get { return _autoReduceLayoutPadding; }
            set { _autoReduceLayoutPadding = value; }
        }

        /// <summary>
        /// Key built by ConstructLayoutIndex, which subclasses override.
        /// </summary>
        public virtual string LayoutIndex
        {
            get { return ConstructLayoutIndex(); }
        }

        #endregion

        protected virtual string ConstructLayoutIndex()
        {
            return "";
        }

        /// <summary>
        /// The components container owns the error provider, so it is disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The error provider's ContainerControl is this control, so SetError can place icons on
        /// child editors.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            dxErrorProvider1 = new DXErrorProvider(components);
            ((ISupportInitialize)dxErrorProvider1).BeginInit();
            SuspendLayout();
            dxErrorProvider1.ContainerControl = this;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "DelayedBindingControl";
            Size = new Size(694, 550);
            ((ISupportInitialize)dxErrorProvider1).EndInit();
            ResumeLayout(false);
        }
    }

    /// <summary>
    /// Adds no members; it restricts the base to WORMapper business types, and the designer
    /// attribute lets it host child controls at design time.
    /// </summary>
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(System.ComponentModel.Design.IDesigner))]
    public class TypedDelayedBindingControl<T> : DelayedBindingControl where T : Csla.WORMapper.WORMapperBusinessBase<T>
    {
    }
}
