/*
 * Extends WinForms controls with a DisableAutoReadOnly property and turns data-bound controls
 * read-only when editing is not allowed. When the designer asks whether a control can be extended,
 * the control's read-only property is looked up and recorded. Controls given a DisableAutoReadOnly
 * value are tracked in a dictionary. ResetControlAuthorization walks that dictionary and, for each
 * control not opted out, checks each binding's current business object. A control becomes writable
 * only if the user may edit that object and the bound property is writable. The control's ReadOnly
 * property or Enabled state is then set to match. Edit permission is cached for the most recently
 * checked object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;
using System.Drawing;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.UI.Util;
using Csla.Security;
using Csla;

namespace ValviVik.CribMaster.UI
{
    /// <summary>
    /// Enforces authorization rules on child controls.
    /// </summary>
    [System.ComponentModel.DesignerCategory("")]
    [ProvideProperty("DisableAutoReadOnly", typeof(Control))]
    [ToolboxItem(true), ToolboxBitmap(typeof(Csla.Windows.ReadWriteAuthorization), "Csla.Windows.ReadWriteAuthorization")]
    public class ReadOnlyExtenderControl : Component, IExtenderProvider
    {
        /// <summary>
        /// Returns the live dictionary, not a copy, so changes made by callers alter what
        /// ResetControlAuthorization processes.
        /// </summary>
        public Dictionary<Control, bool> GetSources()
        {
            return _sources;
        }

        /// <summary>
        /// A one-entry cache compared by reference. Repeated checks on the same object skip the
        /// security call, but alternating between two objects queries each time.
        /// </summary>
        private object _lastObject;
        private bool _editable;

        private bool HasEditPermission(object o)
        {
            if (o != _lastObject)
            {

                _editable = SecurityMgrProxy.HasObjectPermission(o, Csla.WORMapper.Util.PermissionType.Edit);
                _lastObject = o;
            }

            return _editable;
        }

        /// <summary>
        /// Maps each control to its DisableAutoReadOnly value, where true means skip. The
        /// collection below holds the read-only property found for each control.
        /// </summary>
        private Dictionary<Control, bool> _sources = new Dictionary<Control, bool>();
        private ReadOnlyControlCollection _controls = new ReadOnlyControlCollection();

        public ReadOnlyExtenderControl(IContainer container)
        {
            // Registers with the container so the component is disposed along with it.
            container.Add(this);
        }

        #region IExtenderProvider Members

        /// <summary>
        /// Not a pure query: a true answer also records the control's read-only property for later
        /// use by ApplyReadOnly.
        /// </summary>
        public bool CanExtend(object extendee)
        {
            return InitializeReadOnlyProperty(extendee);
        }

        private bool InitializeReadOnlyProperty(object extendee)
        {
            ReadOnlyProperty property = ReadOnlyControlCollection.FindReadOnlyProperty(extendee);
            if (extendee is Control && property != null)
            {
                _controls.SetReadOnlyProperty((Control)extendee, property);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Controls never assigned a value report false, but they are still never processed by
        /// ResetControlAuthorization, which only iterates the dictionary.
        /// </summary>
        public bool GetDisableAutoReadOnly(Control source)
        {
            bool returnValue;
            if (_sources.TryGetValue(source, out returnValue))
                return returnValue;
            return false;
        }

        public void SetDisableAutoReadOnly(Control source, bool value)
        {
            if (_sources.ContainsKey(source))
                _sources[source] = value;
            else
                _sources.Add(source, value);

            // Re-registering on false ensures that ApplyReadOnly can find the property for this
            // control.
            if (!value)
                InitializeReadOnlyProperty(source);
        }

        public void ResetControlAuthorization()
        {

            // Only controls set with false are processed. Controls set to true keep whatever state
            // they already have.
            foreach (KeyValuePair<Control, bool> pair in _sources)
            {
                if (!pair.Value)
                    ApplyReadOnlyRules(pair.Key);

            }

        }

        private void ApplyReadOnlyRules(Control control)
        {
            foreach (Binding binding in control.DataBindings)
            {
                // Only bindings to a BindingSource whose Current item implements
                // IAuthorizeReadWrite are changed. For example, with edit permission on a property
                // that has no setter, the result is false and the control becomes read-only.
                if (binding.DataSource is BindingSource)
                {
                    var bindingSource = binding.DataSource as BindingSource;

                    if (bindingSource != null)
					{
						IAuthorizeReadWrite businessObject = bindingSource.Current as IAuthorizeReadWrite;
						if (businessObject != null)
						{
							string bindingField = binding.BindingMemberInfo.BindingField;
							ApplyReadOnly(control,
										  binding,
										  HasEditPermission(businessObject) && !IsPropertyReadOnly(businessObject, bindingField));
						}
					}
                }
            }
        }

        /// <summary>
        /// When reading is allowed, the control is enabled and the blanking handler removed. It
        /// re-reads the source only if it had been disabled.
        /// </summary>
        private void ApplyReadRules(Control ctl, Binding binding, bool canRead)
        {
            if (canRead)
            {
                bool syncForRead = ctl.Enabled;
                ctl.Enabled = true;
                binding.Format -= ReturnEmpty;
                if (!syncForRead)
                    binding.ReadValue();
            }
            else
            {
                // a control cannot implicitly sync its value to a read-only property
                ctl.Enabled = false;
                // Replaces every formatted value with an empty one until the other branch detaches
                // the handler.
                binding.Format += ReturnEmpty;

                // attempt to clear the value
                PropertyInfo propertyInfo =
                  ctl.GetType().GetProperty(binding.PropertyName,
                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy);
                if (propertyInfo != null)
                    propertyInfo.SetValue(ctl, GetEmptyValue(Utilities.GetPropertyType(propertyInfo.PropertyType)), null);
            }
        }

        /// <summary>
        /// A property is read-only if it has no setter or its first ReadOnlyAttribute says so. A
        /// property that cannot be found counts as writable.
        /// </summary>
        private bool IsPropertyReadOnly(object o, string propertyName)
        {
            bool readOnly = false;
            // Determine if the property is marked as read-only
            PropertyInfo info = ReadOnlyControlCollection.GetProperty(o, propertyName);
            if (info != null)
                readOnly = !info.CanWrite;
            if (info != null && !readOnly)
            {
                object[] custom = info.GetCustomAttributes(typeof(ReadOnlyAttribute), true);
                if (custom.Length > 0)
                    if (((ReadOnlyAttribute)custom[0]).IsReadOnly)
                        readOnly = true;

            }
            return readOnly;
        }

        private void ApplyReadOnly(Control ctl, Binding binding, bool canWrite)
        {
            // Labels are skipped, and so are controls with no recorded property entry.
            if (ctl is Label || ctl is DevExpress.XtraEditors.LabelControl) return;

            ReadOnlyProperty property = null;

            if (_controls.TryGetValue(ctl, out property))
            {
                PropertyInfo info = property.PropertyInfo;
                if (info != null && info.Name.Equals("ReadOnly"))
                {
                    // Holds whether the host was writable. The bound value is re-read only on a
                    // change from read-only to writable.
                    bool original = !(bool)info.GetValue(property.Host, null);
                    // The value is set on property.Host, which can be an object other than the
                    // control itself.
                    info.SetValue(property.Host, !canWrite, null);
                    if (!original && canWrite)
                        binding.ReadValue();
                }
                else
                {
                    // Controls whose recorded property is not named ReadOnly are switched through
                    // Enabled instead.
                    bool original = ctl.Enabled;
                    ctl.Enabled = (canWrite);
                    if (!original && canWrite)
                        binding.ReadValue();

                }
            }
        }

        private void ApplyWriteRules(Control ctl, Binding binding, bool canWrite)
        {
            if (ctl is Label) return;

            // The ReadOnly property is looked up by reflection on every call instead of using the
            // recorded entry. Only the plain Label type is skipped here.
            PropertyInfo info =
                ctl.GetType().GetProperty("ReadOnly",
                  BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy);
            if (info != null)
            {
                bool original = !(bool)info.GetValue(ctl, null);
                info.SetValue(ctl, !canWrite, null);
                if (!original && canWrite)
                    binding.ReadValue();
            }
            else
            {
                // if no read-only property exists then 
                // use the Enabled property
                bool original = ctl.Enabled;
                ctl.Enabled = (canWrite);
                if (!original && canWrite)
                    binding.ReadValue();
            }
        }

        private void ReturnEmpty(object sender, ConvertEventArgs e)
        {
            e.Value = GetEmptyValue(e.DesiredType);
        }

        private object GetEmptyValue(Type desiredType)
        {
            // Value types get their default, such as 0 for int or false for bool. Other types get
            // null.
            object returnValue = null;

            // use default values by way of Activator
            // to populate simple types
            if (desiredType.IsValueType)
                returnValue = Activator.CreateInstance(desiredType);

            return returnValue;
        }



        #endregion
    }
}
