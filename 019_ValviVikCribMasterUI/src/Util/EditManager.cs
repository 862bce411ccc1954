using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Csla.Core;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;

namespace ValviVik.CribMaster.UI.Util
{
	/// <summary>
	/// Keeps the edits of open screens. A screen (grid, tree or property page) registers the
	/// BindingSource it shows; its tracker puts the current business object into edit, and applies
	/// and saves that edit when the current row moves on (a grid's row before its focus leaves it), when the screen is left
	/// (SaveDataForControl) or when it is unregistered. CancelEdit undoes the edit.
	/// </summary>
	public static class EditManager
	{
		public interface IBindingSourceTracker
		{
			Control Control { get; }
			BindingSource BindingSource { get; }
			/// <summary>The child-list member of the parent object that the list comes from, if any.</summary>
			string DataMember { get; }
			object Current { get; }
			/// <summary>Applies the edit of the current object and saves it when it is a dirty root object (a child of a DataMember list with its parent).</summary>
			bool ApplyEdit();
			void CancelEdit();
			void Refresh(bool force);
		}

		private class BindingSourceTracker : IBindingSourceTracker
		{
			private BusinessBase _current;
			private bool _applying;
			private bool _refused;
			private readonly ColumnView _view;

			public BindingSourceTracker(Control control, BindingSource bindingSource, string dataMember)
			{
				Control = control;
				BindingSource = bindingSource;
				DataMember = dataMember;
				BindingSource.CurrentChanged += BindingSource_CurrentChanged;
				_view = control is GridControl ? ((GridControl)control).MainView as ColumnView : null;
				if (_view != null)
				{
					_view.BeforeLeaveRow += View_BeforeLeaveRow;
					_view.KeyDown += View_KeyDown;
				}
				Track(BindingSource.Current as BusinessBase);
			}

			public Control Control { get; private set; }
			public BindingSource BindingSource { get; private set; }
			public string DataMember { get; private set; }
			public object Current { get { return _current; } }

			public bool Contains(object obj)
			{
				if (obj == null) return false;
				if (ReferenceEquals(_current, obj) || ReferenceEquals(BindingSource.DataSource, obj)) return true;
				IList list = BindingSource.List;
				return list != null && list.Contains(obj);
			}

			private void Track(BusinessBase obj)
			{
				_current = obj;
				if (_current != null && _current.EditLevel == 0)
					_current.BeginEdit();
			}

			private void BindingSource_CurrentChanged(object sender, EventArgs e)
			{
				// the list's rebinding while an edit is applied doesn't apply (and save) it again
				if (_applying || ReferenceEquals(_current, BindingSource.Current)) return;
				// a row its grid cancelled (a new row's Escape) has left the list: its edit is dropped, not saved
				if (_current != null && BindingSource.List != null && !BindingSource.List.Cast<object>().Any(o => ReferenceEquals(o, _current)))
					_current = null;
				ApplyEdit();
				Track(BindingSource.Current as BusinessBase);
			}

			/// <summary>
			/// The grid's row is saved before the focus leaves it: as the real grid does with a refused row, the focus
			/// stays on a row whose save is refused, where it can be corrected or (a new one) cancelled by Escape.
			/// </summary>
			private void View_BeforeLeaveRow(object sender, RowAllowEventArgs e)
			{
				if (_current != null && ReferenceEquals(_view.GetRow(e.RowHandle), _current))
					e.Allow = ApplyEdit();
			}

			/// <summary>Escape (no editor open) on the existing row whose save was refused drops its edit, as Escape drops a refused new row.</summary>
			private void View_KeyDown(object sender, KeyEventArgs e)
			{
				if (e.KeyCode != Keys.Escape || !_refused || _view.ActiveEditor != null || _current == null || _current.IsNew || !ReferenceEquals(_view.GetFocusedRow(), _current)) return;
				_refused = false;
				CancelEdit();
				e.Handled = true;
			}

			public bool ApplyEdit()
			{
				BusinessBase obj = _current;
				if (obj == null) return true;
				BindingSource.EndEdit();
				// a row its rules refuse is not applied (a root list would save it at once): the errors are shown as Save
				// shows them, and its edit stays open, so Escape can drop it
				_refused = !obj.IsValid && (!obj.IsChild || DataMember != null) && (obj.IsDirty || obj.IsDeleted);
				if (_refused)
				{
					bool applied = EditManager.Save(obj, false) == null;
					if (_view != null) _view.GridControl.Focus(); // the refused row keeps the focus once its message is closed
					return applied;
				}
				// A root list saves its item when the edit is applied and puts the saved copy in its
				// place: the screens take that copy at once, so none saves the old one again.
				object listSaved = null;
				EventHandler<SavedEventArgs> onSaved = (s, e) => ReplaceInScreens(obj, listSaved = e.NewObject);
				obj.Saved += onSaved;
				_applying = true;
				bool saved = true;
				try
				{
					while (obj.EditLevel > 0)
						obj.ApplyEdit();
				}
				catch (Exception ex)
				{
					// a root list refused to save its item (the database refused it): shown as Save shows a refused save, and the row keeps the focus
					ExceptionHelper.ShowFriendlyException(ex, "Save");
					saved = false;
				}
				finally { _applying = false; }
				obj.Saved -= onSaved;
				if (saved && listSaved == null && (!obj.IsChild || DataMember != null) && (obj.IsDirty || obj.IsDeleted))
				{
					saved = EditManager.Save(obj, true) == null;
				}
				// The saved copy (or the same object when nothing was saved) goes back into edit.
				if (ReferenceEquals(BindingSource.Current, _current))
					Track(_current);
				return saved;
			}

			public void CancelEdit()
			{
				BindingSource.CancelEdit();
				BusinessBase obj = _current;
				if (obj == null) return;
				while (obj.EditLevel > 0)
					obj.CancelEdit();
				Track(obj);
			}

			public void Refresh(bool force)
			{
				BusinessBase obj = _current;
				if (obj != null && (force || !obj.IsDirty) && !obj.IsNew && ReferenceEquals(BindingSource.DataSource, obj))
				{
					while (obj.EditLevel > 0)
						obj.CancelEdit();
					BusinessBase fresh = ReloadFromDatabase(obj);
					Replace(obj, fresh);
					Track(fresh);
				}
				else if (Control is WxGrid && (obj == null || force || !obj.IsDirty))
					((WxGrid)Control).MainGridView.ReloadDataSource(WxGridView.ResetType.refresh);
				BindingSource.ResetBindings(false);
			}

			/// <summary>Replaces the object just saved with the copy that Save returned.</summary>
			public void Replace(object oldObject, object newObject)
			{
				// Tracked first, so the CurrentChanged the rebinding raises doesn't save the old copy again.
				if (ReferenceEquals(_current, oldObject))
					_current = newObject as BusinessBase;
				if (ReferenceEquals(BindingSource.DataSource, oldObject))
				{
					BindingSource.DataSource = newObject;
				}
				else
				{
					IList list = BindingSource.List;
					int index = list == null ? -1 : list.IndexOf(oldObject);
					if (index >= 0 && !list.IsReadOnly)
					{
						bool raise = BindingSource.RaiseListChangedEvents;
						BindingSource.RaiseListChangedEvents = false;
						try { list[index] = newObject; }
						finally { BindingSource.RaiseListChangedEvents = raise; }
						BindingSource.ResetItem(index);
					}
				}
			}

			/// <summary>The object left the screen: its edit is no longer applied nor saved here.</summary>
			public void Forget(object obj)
			{
				if (ReferenceEquals(_current, obj)) _current = null;
			}

			public void Detach()
			{
				BindingSource.CurrentChanged -= BindingSource_CurrentChanged;
				if (_view != null)
				{
					_view.BeforeLeaveRow -= View_BeforeLeaveRow;
					_view.KeyDown -= View_KeyDown;
				}
			}
		}

		private static readonly Dictionary<Control, BindingSourceTracker> _trackers = new Dictionary<Control, BindingSourceTracker>();

		#region Registration

		/// <summary>Registers a grid (or any control bound through a BindingSource) by its own binding source.</summary>
		public static void Register(Control control)
		{
			Register(control, FindBindingSource(control), null);
		}

		public static void Register(Control control, BindingSource bindingSource)
		{
			Register(control, bindingSource, null);
		}

		public static void Register(Control control, BindingSource bindingSource, string dataMember)
		{
			if (control == null || bindingSource == null) return;
			if (_trackers.ContainsKey(control))
				Unregister(control, false);
			_trackers.Add(control, new BindingSourceTracker(control, bindingSource, dataMember));
			control.Disposed += Control_Disposed;
		}

		public static void Unregister(Control control)
		{
			Unregister(control, true);
		}

		/// <summary>Stops tracking the control; with save the pending edit is applied and saved first.</summary>
		public static void Unregister(Control control, bool save)
		{
			BindingSourceTracker tracker;
			if (control == null || !_trackers.TryGetValue(control, out tracker)) return;
			if (save)
				tracker.ApplyEdit();
			tracker.Detach();
			_trackers.Remove(control);
			control.Disposed -= Control_Disposed;
		}

		public static bool IsRegistered(Control control)
		{
			return control != null && _trackers.ContainsKey(control);
		}

		public static IBindingSourceTracker GetTracker(Control control)
		{
			BindingSourceTracker tracker;
			return control != null && _trackers.TryGetValue(control, out tracker) ? tracker : null;
		}

		private static void Control_Disposed(object sender, EventArgs e)
		{
			Unregister((Control)sender, false);
		}

		private static BindingSource FindBindingSource(Control control)
		{
			if (control == null) return null;
			var grid = control as GridControl;
			if (grid != null && grid.DataSource is BindingSource)
				return (BindingSource)grid.DataSource;
			foreach (string name in new[] { "BindingSource", "DataSource" })
			{
				PropertyInfo p = control.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
				if (p != null && p.GetIndexParameters().Length == 0)
				{
					var bs = p.GetValue(control, null) as BindingSource;
					if (bs != null) return bs;
				}
			}
			return null;
		}

		#endregion

		#region Objects

		/// <summary>The tracker of an open screen that holds obj, or null.</summary>
		public static IBindingSourceTracker GetCurrentObjectTrackerReference(object obj)
		{
			return GetCurrentObjectTrackerReference(obj, false);
		}

		/// <summary>
		/// The tracker of an open screen whose current object is obj; with anyItem, also one whose
		/// list holds obj. Null when no screen shows it.
		/// </summary>
		public static IBindingSourceTracker GetCurrentObjectTrackerReference(object obj, bool anyItem)
		{
			if (obj == null) return null;
			foreach (BindingSourceTracker tracker in _trackers.Values.ToList())
			{
				if (ReferenceEquals(tracker.Current, obj) || (anyItem && tracker.Contains(obj)))
					return tracker;
			}
			return null;
		}

		/// <summary>The object was deleted elsewhere: screens that show it drop it without saving.</summary>
		public static void NotifyObjectRemoved(object obj)
		{
			foreach (BindingSourceTracker tracker in _trackers.Values.ToList())
			{
				if (!tracker.Contains(obj)) continue;
				var bb = obj as BusinessBase;
				if (bb != null)
					while (bb.EditLevel > 0) bb.CancelEdit();
				if (ReferenceEquals(tracker.BindingSource.DataSource, obj))
				{
					Unregister(tracker.Control, false);
				}
				else
				{
					tracker.Forget(obj);
					bool raise = tracker.BindingSource.RaiseListChangedEvents;
					tracker.BindingSource.RaiseListChangedEvents = false;
					try { tracker.BindingSource.Remove(obj); }
					finally { tracker.BindingSource.RaiseListChangedEvents = raise; }
					tracker.BindingSource.ResetBindings(false);
				}
			}
		}

		/// <summary>The object was changed elsewhere: screens that show it are redrawn with its values.</summary>
		public static void RefreshObjectTracker(BusinessBase obj)
		{
			foreach (BindingSourceTracker tracker in _trackers.Values.ToList())
			{
				if (!tracker.Contains(obj)) continue;
				IList list = tracker.BindingSource.List;
				int index = list == null ? -1 : list.IndexOf(obj);
				if (index >= 0) tracker.BindingSource.ResetItem(index);
				else tracker.BindingSource.ResetBindings(false);
			}
		}

		/// <summary>Undoes the edits of obj, through the screen that tracks it when there is one.</summary>
		public static void CancelEdit(BusinessBase obj)
		{
			if (obj == null) return;
			var tracker = GetCurrentObjectTrackerReference(obj) as BindingSourceTracker;
			if (tracker != null)
			{
				tracker.CancelEdit();
				return;
			}
			while (obj.EditLevel > 0)
				obj.CancelEdit();
		}

		public static string Save(BusinessBase obj)
		{
			return Save(obj, true);
		}

		/// <summary>
		/// Shows the errors, or asks about the warnings, of obj. Returns null when the object may be
		/// saved (no errors, warnings accepted), else the first broken rule's text. With save, a
		/// savable object is then saved and the saved copy replaces it in the screens that show it.
		/// </summary>
		public static string Save(BusinessBase obj, bool save)
		{
			if (obj == null) return null;
			string message;
			if (!ExceptionHelper.ShowWarningsOrErrors(obj))
			{
				if (!ExceptionHelper.GetFirstBrokenRule(obj, out message) || string.IsNullOrEmpty(message))
					ExceptionHelper.GetFirstBrokenRule(obj, Csla.Validation.RuleSeverity.Warning, out message);
				return string.IsNullOrEmpty(message) ? obj.GetType().Name : message;
			}
			// A child is saved with its parent where its own page shows the parent's child list
			// (ChildListPropertyPageByKey); that page then shows the saved parent's list.
			BindingSourceTracker listPage = obj.IsChild ? _trackers.Values.FirstOrDefault(t => t.DataMember != null && t.Contains(obj)) : null;
			if (!save || (obj.IsChild && listPage == null) || !(obj.IsDirty || obj.IsDeleted))
				return null;

			// As in ApplyEdit: a root list saves its item when the edit is applied; the screens take its
			// saved copy and the old one is not saved again.
			object listSaved = null;
			EventHandler<SavedEventArgs> onSaved = (s, e) => ReplaceInScreens(obj, listSaved = e.NewObject);
			obj.Saved += onSaved;
			while (obj.EditLevel > 0)
				obj.ApplyEdit();
			obj.Saved -= onSaved;
			if (listSaved != null)
				return null;
			object root = obj, saved;
			while (listPage != null && root is Csla.WORMapper.IChild && ((Csla.WORMapper.IChild)root).GetParent() != null)
				root = ((Csla.WORMapper.IChild)root).GetParent();
			try
			{
				saved = ((ISavable)root).Save();
			}
			catch (Exception ex)
			{
				ExceptionHelper.ShowFriendlyException(ex, "Save");
				return ex.Message;
			}
			if (listPage != null)
			{
				int position = listPage.BindingSource.Position;
				listPage.Forget(obj);
				listPage.Replace(listPage.BindingSource.DataSource, ValviVik.CribMaster.Util.ReflectHelper.GetPropertyValue(saved, listPage.DataMember));
				listPage.BindingSource.Position = position;
			}
			else if (!ReferenceEquals(saved, obj))
				ReplaceInScreens(obj, saved);
			return null;
		}

		/// <summary>The saved copy replaces obj in the screens that show it.</summary>
		private static void ReplaceInScreens(object obj, object saved)
		{
			foreach (BindingSourceTracker tracker in _trackers.Values.ToList())
				if (tracker.Contains(obj))
					tracker.Replace(obj, saved);
		}

		#endregion

		#region Screens

		/// <summary>Applies and saves the pending edits of every screen inside control.</summary>
		public static void SaveDataForControl(Control control)
		{
			foreach (BindingSourceTracker tracker in TrackersIn(control))
				tracker.ApplyEdit();
		}

		/// <summary>
		/// Reloads the single records shown inside control from the database (unless they hold
		/// unsaved edits; force reloads them anyway) and redraws the bound screens.
		/// </summary>
		public static void RefreshDataForControl(Control control, bool force)
		{
			foreach (BindingSourceTracker tracker in TrackersIn(control))
				tracker.Refresh(force);
		}

		private static List<BindingSourceTracker> TrackersIn(Control control)
		{
			var found = new List<BindingSourceTracker>();
			if (control == null) return found;
			foreach (KeyValuePair<Control, BindingSourceTracker> pair in _trackers.ToList())
			{
				for (Control c = pair.Key; c != null; c = c.Parent)
				{
					if (c == control)
					{
						found.Add(pair.Value);
						break;
					}
				}
			}
			return found;
		}

		private static BusinessBase ReloadFromDatabase(BusinessBase obj)
		{
			// The data layer's Refresh() reads the row again as a new copy, whose related lists (a PO's
			// lines) are read anew; the screen's controls bind it as a record they have not shown.
			MethodInfo refresh = obj.GetType().GetMethod("Refresh", BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
			return (refresh == null ? null : refresh.Invoke(obj, null) as BusinessBase) ?? obj;
		}

		#endregion
	}
}
