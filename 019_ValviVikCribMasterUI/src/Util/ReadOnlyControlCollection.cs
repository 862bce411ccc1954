using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValviVik.CribMaster.UI.Mdi;

namespace ValviVik.CribMaster.UI.Util
{
    public class ReadOnlyProperty
    {
        /// <summary>
        /// For ReadOnly UI controls, their ReadOnly property may not be on the control itself, but on an extender (PropertyEditControl), or member object (BinEdit.Properties).
        /// </summary>
        public object Host { get; set; }
        /// <summary>
        /// Describes the property we are setting to make the containing control effectively ReadOnly.
        /// </summary>
        public PropertyInfo PropertyInfo { get; set; }
        /// <summary>
        /// Some properties represent ReadOnly (true => ReadOnly).
        /// Others (like Enabled) represent the negation of ReadOnly (true => !ReadOnly).
        /// </summary>
        public bool LogicIsReversed { get; set; }
        /// <summary>
        /// Reads the live property value, inverted for Enabled; false when no property was found.
        /// </summary>
        internal bool IsReadOnly
        {
            get
            {
                var bReadOnly = false;

                if (PropertyInfo != null)
                {
                    bReadOnly = (bool)(PropertyInfo.GetValue(Host, null));
                    if (LogicIsReversed)
                        bReadOnly = !bReadOnly;
                }

                return bReadOnly;
            }
        }
    }

    /// <summary>
    /// The ReadOnlyControlCollection takes care of controlling the ReadOnly
    /// attribute of all the controls on a page.  
    /// 
    /// ControlSetPanel has an instance of this class; its UpdateFrom properly 
    /// controls ReadOnly of its child controls.  For any form that does not derive from 
    /// ControlSetPanel for its UI, create its own instance, or override the 
    /// methods below to control the ReadOnly attribute of the controls.
    /// </summary>
    public class ReadOnlyControlCollection : Dictionary<Control, ReadOnlyProperty>
    {
        /// <summary>
        /// Rebuilds the map from the controls under parent that decide accepts. IReadOnlyControl
        /// implementers map to null and handle the state themselves.
        /// </summary>
        public void Fill(Control parent, Func<Control, bool> decide)
        {
            {
                Clear();

                List<Control> controls = ControlFactory.FindAllControls(parent).ToList();

                foreach (Control ctl in controls)
                {
                    if (decide(ctl))
                    {
                        ReadOnlyProperty readOnlyPropertyInfo = null;

                        if (ctl is IReadOnlyControl)
                        {
                            this[ctl] = null;
                        }
                        else
                        {
                            // Enabled is a fallback only for SimpleButton; other controls without
                            // a ReadOnly property are skipped.
                            readOnlyPropertyInfo = FindReadOnlyProperty(ctl, ctl.GetType() == typeof(SimpleButton));
                            // Controls that are already read-only are left out, so
                            // SetReadOnly(false) later never makes them editable.
                            if ((readOnlyPropertyInfo != null) && readOnlyPropertyInfo.PropertyInfo != null && readOnlyPropertyInfo.IsReadOnly == false)
                            {
                                this[ctl] = readOnlyPropertyInfo;
                            }
                        }
                    }
                }
            }
        }

        public bool DisableButtonEditButtons { get; set; }
        public Func<RepositoryItemButtonEdit, bool> OnDisableButtonEditButtons { get; set; }

        public void SetReadOnly(bool bReadOnly)
        {
            foreach (var ctl in this.Keys)
                SetReadOnly(ctl, bReadOnly);
        }

        /* 
         * Find parent first to identify the controlo, 
         * and then use one of the methods below to set the 
         * ReadOnly accordingly to the value of bReadOnly
         */

        public void SetReadOnlyProperty(Control source, ReadOnlyProperty value)
        {
            if (ContainsKey(source))
            {
                this[source] = value;
            }
            else
            {
                Add(source, value);
            }
        }

        public void SetEditable(Control ctl, bool bAllow)
        {
            SetReadOnly(ctl, !bAllow);
        }

        /// <summary>
        /// Controls not yet in the map are looked up with the Enabled fallback and added; the
        /// lookup throws if neither property exists.
        /// </summary>
        public void SetReadOnly(Control ctl, bool bReadOnly)
        {
            if (!TryGetValue(ctl, out ReadOnlyProperty roProperty))
            {
                roProperty = FindReadOnlyProperty(ctl);
                if (roProperty.PropertyInfo != null)
                {
                    SetReadOnlyProperty(ctl, roProperty);
                }
                else
                {
                    throw new ArgumentException("Control does not implement ReadOnly or Enable");
                }
            }

            // A null entry marks an IReadOnlyControl registered by Fill.
            if (roProperty == null)
            {
                ((IReadOnlyControl)ctl).SetReadOnly(bReadOnly);
            }
            else
            {
                roProperty.PropertyInfo.SetValue(roProperty.Host,
                    roProperty.LogicIsReversed ? !bReadOnly : bReadOnly, null);

                if (DisableButtonEditButtons)
                {
                    // Button-edit buttons are disabled when read-only and re-enabled otherwise.
                    if (roProperty.Host is RepositoryItemButtonEdit)
                        SetButtonsReadOnly((RepositoryItemButtonEdit)roProperty.Host, bReadOnly);
                    else if (ctl is TextBoxMaskBox)
                    {
                        TextBoxMaskBox tb = (TextBoxMaskBox)ctl;
                        if (tb.OwnerEdit is ButtonEdit)
                        {
                            SetButtonsReadOnly(((ButtonEdit)tb.OwnerEdit).Properties, bReadOnly);
                        }
                    }
                }
            }
        }

        private void SetButtonsReadOnly(RepositoryItemButtonEdit repositoryItemButtonEdit, bool bReadOnly)
        {
            if (bReadOnly)
            {
                DisableButtons(repositoryItemButtonEdit);
                return;
            }

            foreach (EditorButton button in repositoryItemButtonEdit.Buttons)
                button.Enabled = true;
        }

        private void DisableButtons(RepositoryItemButtonEdit repositoryItemButtonEdit)
        {
            // The callback can return true to handle the buttons itself and skip the default.
            if (OnDisableButtonEditButtons != null && OnDisableButtonEditButtons(repositoryItemButtonEdit))
                return;

            foreach (EditorButton button in repositoryItemButtonEdit.Buttons)
            {
                // Combo dropdown buttons stay enabled.
                if (button.Kind!=ButtonPredefines.Combo)
                    button.Enabled = false;
            }
        }

        /*
         * Locate a appropriate ReadOnly property for 
         * the given extendee.
         * 
         * Falls back to 'Enabled' when no ReadOnly property exists.
         */
        public static ReadOnlyProperty FindReadOnlyProperty(Object extendee)
        {
            return FindReadOnlyProperty(extendee, true);
        }

        /*
         * Locate a appropriate ReadOnly property for 
         * the given extendee.
         * 
         * Unless bAllowEnabled is set, 'Enabled' is not used, 
         * and the returned PropertyInfo stays null when no 
         * ReadOnly property exists.
         */
        public static ReadOnlyProperty FindReadOnlyProperty(Object extendee, bool bAllowEnabled)
        {
            // Host starts as the control and switches to its Properties object only when that
            // object has ReadOnly.
            ReadOnlyProperty roProperty = new ReadOnlyProperty {Host = extendee};

            PropertyInfo propertyInfo = GetProperty(extendee, "ReadOnly");
            if (propertyInfo == null)
            {
                // A Properties property typed as RepositoryItem is tried first; otherwise any
                // Properties property is used, and its value must then have ReadOnly.
                propertyInfo = GetProperty(extendee, "Properties", typeof(RepositoryItem));

                if (propertyInfo == null)
                {
                    propertyInfo = GetProperty(extendee, "Properties");
                }

                // 'Properties' on GridView would return an Enumerator
                if (propertyInfo != null)
                {
                    object o = propertyInfo.GetValue(extendee, null);
                    if (o != null)
                    {
                        propertyInfo = GetProperty(o, "ReadOnly");
                        if (propertyInfo != null)
                            roProperty.Host = o;
                    }
                }
            }

            if ((propertyInfo == null) && bAllowEnabled)
                propertyInfo = GetProperty(extendee, "Enabled");

            if (propertyInfo != null)
            {
                roProperty.PropertyInfo = propertyInfo;
                // Enabled means the opposite of ReadOnly, so the value is inverted on both read
                // and write.
                roProperty.LogicIsReversed = "Enabled".Equals(propertyInfo.Name);
            }

            return roProperty;
        }

        public static bool IsPropertyImplemented(object obj, string propertyName)
        {
            return null != GetProperty(obj, propertyName);
        }

        private static PropertyInfo GetProperty(object obj, string propertyName, Type returnType)
        {
            try
            {
                // GetProperty with a return type matches only that exact type.
                return obj.GetType().GetProperty(propertyName, returnType);
            }
            catch (Exception)
            { // windsor proxies can't be accessed
                return null;
            }
        }

        public static PropertyInfo GetProperty(object obj, string propertyName)
        {
            try
            {
                PropertyInfo pi = obj.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
                if (pi == null)
                {
                    //... need this to pick up the ReadOnly property on the DXDetailControlEx class.
                    //... #9406, Error when switching Cribs and when refreshing (F5) the desktop. Issue with both DXMasterDetailEx and DXDetailControlEx.
                    pi = obj.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy);
                }
                return pi;
            }
            catch (Exception)
            { // windsor proxies can't be accessed
                return null;
            }
        }
    }

}
