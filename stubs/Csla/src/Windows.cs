// Stand-in for the CSLA .NET framework (not served by any registry): WinForms helpers - a
// component that re-reads a bound value after it is written to the object, and the
// authorization extender type the designers name.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Csla.Windows
{
    /// <summary>After a control writes a value to its data source, reads it back into the control
    /// (for the binding sources switched on by SetReadValuesOnChange).</summary>
    [ProvideProperty("ReadValuesOnChange", typeof(BindingSource))]
    public class BindingSourceRefresh : Component, IExtenderProvider, ISupportInitialize
    {
        private readonly Dictionary<BindingSource, bool> _sources = new Dictionary<BindingSource, bool>();

        public BindingSourceRefresh() { }

        public BindingSourceRefresh(IContainer container) { container.Add(this); }

        public ContainerControl Host { get; set; }

        public bool CanExtend(object extendee) { return extendee is BindingSource; }

        public bool GetReadValuesOnChange(BindingSource source)
        {
            bool value;
            return _sources.TryGetValue(source, out value) && value;
        }

        public void SetReadValuesOnChange(BindingSource source, bool value)
        {
            _sources[source] = value;
            if (!_initializing) Hook(source, value);
        }

        private bool _initializing;

        public void BeginInit() { _initializing = true; }

        public void EndInit()
        {
            _initializing = false;
            foreach (var pair in _sources) Hook(pair.Key, pair.Value);
        }

        private void Hook(BindingSource source, bool on)
        {
            source.BindingComplete -= Source_BindingComplete;
            if (on) source.BindingComplete += Source_BindingComplete;
        }

        private static void Source_BindingComplete(object sender, BindingCompleteEventArgs e)
        {
            if (e.BindingCompleteState == BindingCompleteState.Success &&
                e.BindingCompleteContext == BindingCompleteContext.DataSourceUpdate)
                e.Binding.ReadValue();
        }
    }

    /// <summary>The read/write authorization extender (named by a toolbox attribute).</summary>
    public class ReadWriteAuthorization : Component
    {
    }
}
