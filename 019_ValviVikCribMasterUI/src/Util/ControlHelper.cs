using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ValviVik.CribMaster.UI.Util
{
	/// <summary>Small helpers for the screens: wait cursor, focus, bindings and protected fields.</summary>
	public static class ControlHelper
	{
		private const string ProtectedText = "*****";

		private static readonly HashSet<BaseEdit> _protected = new HashSet<BaseEdit>();

		/// <summary>Runs action under the cursor and restores the previous cursor afterwards.</summary>
		public static void ExecuteWithCursor(Cursor cursor, Action action)
		{
			Cursor previous = Cursor.Current;
			Cursor.Current = cursor;
			try
			{
				action();
			}
			finally
			{
				Cursor.Current = previous;
			}
		}

		/// <summary>The innermost focused control of the active form, or null.</summary>
		public static Control GetFocusedControl()
		{
			// Mono with no window manager knows no active form: the form that holds the focus is it
			Control control = Form.ActiveForm ?? Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.ContainsFocus);
			if (control == null) return null;
			while (true)
			{
				var form = control as Form;
				Control next = form != null && form.ActiveMdiChild != null ? form.ActiveMdiChild : null;
				if (next == null)
				{
					var container = control as ContainerControl;
					next = container != null ? container.ActiveControl : null;
				}
				if (next == null || next == control)
					return control.Focused || control.ContainsFocus ? control : null;
				control = next;
			}
		}

		/// <summary>Writes the control's current value into its bound data at once.</summary>
		public static void ForceBindingUpdate(Control control)
		{
			if (control == null) return;
			var edit = control as BaseEdit;
			if (edit != null)
				edit.DoValidate();
			foreach (Binding binding in control.DataBindings)
			{
				// Mono writes an empty editor as DBNull whatever the bound type; .NET writes null where the type takes it
				if (binding.DataSourceNullValue == DBNull.Value)
					binding.DataSourceNullValue = null;
				binding.WriteValue();
			}
		}

		/// <summary>Writes the value of the focused editor into its bound data (before a save or a scan).</summary>
		public static void ForceFocusedControlBindingUpdate()
		{
			// The focus can sit in the inner box of an editor: the bound control is the nearest one up.
			for (Control c = GetFocusedControl(); c != null; c = c.Parent)
			{
				if (c.DataBindings.Count > 0)
				{
					ForceBindingUpdate(c);
					return;
				}
			}
		}

		/// <summary>Repaints the bar that shows item now, so a status text appears before a long operation.</summary>
		public static void ForceBarRepaint(BarItem item)
		{
			Control host = item != null && item.Manager != null ? item.Manager.Form : null;
			if (host != null)
				host.Refresh();
		}

		/// <summary>Makes every check editor in control only as wide as its box and caption, so a click beside it does not toggle it.</summary>
		public static void ReduceCheckEditArea(Control control)
		{
			if (control == null) return;
			foreach (Control child in control.Controls)
			{
				var check = child as CheckEdit;
				if (check != null)
					check.AutoSizeInLayoutControl = true;
				else
					ReduceCheckEditArea(child);
			}
		}

		public static void ProtectEditField(Control control, bool protect)
		{
			ProtectEditField(control, protect, false);
		}

		/// <summary>
		/// A protected field (the user may not see it, e.g. costs) is read-only and shows no value.
		/// An unprotected one shows its value again and is read-only only when readOnly is set.
		/// </summary>
		public static void ProtectEditField(Control control, bool protect, bool readOnly)
		{
			var edit = control as BaseEdit;
			if (edit == null)
			{
				if (control != null) control.Enabled = !protect && !readOnly;
				return;
			}
			if (protect)
			{
				if (_protected.Add(edit))
				{
					edit.Properties.CustomDisplayText += HideDisplayText;
					edit.Disposed += ProtectedEdit_Disposed;
				}
				edit.Properties.ReadOnly = true;
			}
			else
			{
				if (_protected.Remove(edit))
				{
					edit.Properties.CustomDisplayText -= HideDisplayText;
					edit.Disposed -= ProtectedEdit_Disposed;
				}
				edit.Properties.ReadOnly = readOnly;
			}
			edit.RefreshEditValue();
		}

		private static void HideDisplayText(object sender, CustomDisplayTextEventArgs e)
		{
			e.DisplayText = ProtectedText;
		}

		private static void ProtectedEdit_Disposed(object sender, EventArgs e)
		{
			_protected.Remove((BaseEdit)sender);
		}
	}
}
