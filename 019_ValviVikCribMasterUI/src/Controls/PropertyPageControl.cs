/*
 * A tabbed editor control that hosts child controls on layout tab pages and edits the business
 * object currently selected by the BindingSource attached to its data navigator.
 * UpdateBindingSource wires a source into dataNavigator1; navigator clicks then go through
 * dataNavigator1_ButtonClick, or through controlNavigator1_ButtonClick when a navigatable control
 * is set, into save, cancel, delete, save-and-new and navigation checks. Saves and cancels go
 * through EditManager and then rebind the selected page. Tab switches and source changes reapply
 * visibility rules and permissions, with _lastEnabled remembering the object whose add permission
 * still lets the user save it. Form closing prompts about broken rules or unsaved changes, and the
 * barcode, print and refresh hooks are wired on Load.
 */
using System;
using System.CodeDom;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.Crystal.Interface;
using ValviVik.CribMaster.Crystal;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.UI.Properties;
using ValviVik.CPPNativeProxy;
using Csla.Core;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using Csla.Validation;
using Csla.Reflection;
using DevExpress.XtraLayout.Utils;
using STATION = ValviVik.CribMaster.Data.STATION;
using TRANS = ValviVik.CribMaster.Data.TRANS;
using ExceptionHelper = ValviVik.CribMaster.UI.Util.ExceptionHelper;
using System.Globalization;

namespace ValviVik.CribMaster.UI.Controls
{
	public partial class PropertyPageControl : DelayedBindingControl, ITabbedControl
	{
		/// <summary>
		/// Handler signatures for the events this control raises; each one carries one of the
		/// nested argument classes below.
		/// </summary>
		public delegate void AddingNewEventHandler(object sender, AddingNewEventArgs args);
		public delegate void AfterCancelEditEventHandler(object sender, AfterCancelEditEventArgs args);
        public delegate void ApplyPermissionEventHandler(object sender, ApplyPermissionArgs args);
		public delegate void BeforeCancelEditEventHandler(object sender, BeforeCancelEditEventArgs args);
		public delegate void OnSaveEventHandler(object sender, SaveEventArgs args);

		/// <summary>
		/// Raised by CancelEdit before EditManager undoes the current object; setting Handled to
		/// true skips the undo and the page refresh, but AfterCancelEdit still fires.
		/// </summary>
		public class BeforeCancelEditEventArgs : EventArgs
		{
			public BeforeCancelEditEventArgs(object dataObject)
			{
				DataObject = dataObject;
			}

			public object DataObject { get; protected set; }
			public bool Handled { get; set; }
		}
		/// <summary>
		/// Raised at the end of CancelEdit whenever the object was dirty, whether or not a
		/// BeforeCancelEdit handler took over.
		/// </summary>
		public class AfterCancelEditEventArgs : EventArgs
		{
			public AfterCancelEditEventArgs(object dataObject)
			{
				DataObject = dataObject;
			}

			public object DataObject { get; protected set; }
		}

		/// <summary>
		/// Raised by SaveCurrentObject just before EditManager.Save, and only when the current
		/// object is valid.
		/// </summary>
		public class SaveEventArgs : EventArgs
		{
			public SaveEventArgs(object dataObject)
			{
				CurrentObject = dataObject;
			}

			public object CurrentObject { get; protected set; }
		}

		/// <summary>
		/// Passed to AddingNew by CreateNewObject; a handler sets the inherited NewObject to supply
		/// the object for Save and New, otherwise a static Create method on the object's type is
		/// used.
		/// </summary>
		public class AddingNewEventArgs : System.ComponentModel.AddingNewEventArgs
		{
			public AddingNewEventArgs(Object dataObject)
			{
				CurrentObject = dataObject;
			}
			public object CurrentObject { get; protected set; }
		}

        /// <summary>
        /// Raised by ApplyPermissions with Enabled holding the computed permission; a handler may
        /// change Enabled to override it, or set Cancel to leave the page's state untouched.
        /// </summary>
        public class ApplyPermissionArgs : CancelEventArgs
        {
            public ApplyPermissionArgs(object o, bool bEnable)
            {
                CurrentObject = o;
                Enabled = bEnable;
            }

            public object CurrentObject { get; protected set; }
            public bool Enabled { get; set; }
        }

		/// <summary>
		/// InitializeComponent does not assign this, so Dispose skips it while it is null.
		/// </summary>
		IContainer components = null;

		#region ITabbedControl Members
		/// <summary>
		/// Holds every page added by AddControlTabPage; created in the constructor on the layout
		/// root and exposed as TabbedControl.
		/// </summary>
		private TabbedControlGroup _tabbedControl;
		#endregion

		public PropertyPageControl()
		{
			InitializeComponent();

           // The tab group must exist before any AddControlTabPage call, so it is created right
           // after the designer components.
           _tabbedControl = layoutControl1.Root.AddTabbedGroup();
			_tabbedControl.Name = "Tabbed Control";
			TabbedControl.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
            _visibilityControls = new Dictionary<LayoutControlGroup, IVisibilityRule>();
			
			// Runtime-only wiring: tab switches refresh and re-permission the page, and Load hooks
			// the owning form and the barcode events.
			if (! DesignMode)
			{
				_tabbedControl.SelectedPageChanged += _tabbedControl_SelectedPageChanged;
				Load += PropertyPageControl_Load;
			}
		}

		private void PropertyPageControl_Load(object sender, EventArgs e)
		{
			if (!DesignMode)
			{

				// The form is looked up at Load because the control only has a parent once it has
				// been placed.
				Form foundForm = ControlFactory.FindParentControl<Form>(this);
				if (foundForm != null)
				{
					foundForm.FormClosing += f_FormClosing;
				}
			}
			// Print stays hidden when neither a report name nor a print handler exists, since
			// printButton_Click would then do nothing; both must be set before Load for this check
			// to see them.
			if (String.IsNullOrEmpty(SingleRecordReportName) && OnPrintOneRecord == null) 
			{
				layoutControlItemPrint.Visibility = LayoutVisibility.Never;
			}

            // The manager's events are forwarded only when a handler was attached to this control
            // before Load; OnHandleDestroyed detaches them again.
            if (OnQueryBarCode != null)
            {
                BarCodeParsingManager.OnQueryBarCode += BarCodeParsingManager_OnQueryBarCode;
            }

            if (OnBarCode != null)
            {
                BarCodeParsingManager.OnBarCode += BarCodeParsingManager_OnBarCode;
            }
		}

		#region Barcode Hook
		/// <summary>
		/// Stops the barcode manager from calling into this control once its handle is gone, and
		/// drops the Saved handler on _lastEnabled.
		/// </summary>
		protected override void OnHandleDestroyed(EventArgs e)
		{
			BarCodeParsingManager.OnQueryBarCode -= BarCodeParsingManager_OnQueryBarCode;
			BarCodeParsingManager.OnBarCode -= BarCodeParsingManager_OnBarCode;
			base.OnHandleDestroyed(e);
			if (_lastEnabled != null)
			{
				HookLastEnabled(null);
			}
		}

		/// <summary>
		/// Forwards the manager's event to this control's own subscribers and returns their result.
		/// </summary>
		private int BarCodeParsingManager_OnBarCode(object sender, BarCodeEventArgs e)
		{
			return OnBarCode(sender, e);
		}

		private int BarCodeParsingManager_OnQueryBarCode(object sender, BarCodeEventArgs e)
		{
			return OnQueryBarCode(sender, e);
		}
		#endregion

		#region Events
		/// <summary>
		/// F5 anywhere inside the control discards edits and reloads; returning true keeps the key
		/// from reaching child controls.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.F5)
			{
				RefreshData();
				return true;
			}
			else
			{
				return base.ProcessCmdKey(ref msg, keyData);
			}
		}

		/// <summary>
		/// Barcode events relayed from BarCodeParsingManager; subscribe before Load, because Load
		/// checks them only once.
		/// </summary>
		public event BarCodeEventHandler OnQueryBarCode;
		public event BarCodeEventHandler OnBarCode;

        /// <summary>
        /// Raised after RefreshData has reloaded the MDI page.
        /// </summary>
        public event EventHandler OnRefreshed;

		/// <summary>
		/// Refreshes data by cancelling changes and reloading from database.
		/// This control must be inside an MDI Child
		/// </summary>
		public void RefreshData()
		{
			// Cancelling first puts a dirty object back to its unedited state before the page
			// reloads.
			CancelEdit();
			UIController.RefreshCurrentMDIPage(true);
			if (OnRefreshed != null)
				OnRefreshed(this, EventArgs.Empty);
			
		}
		#endregion

	    /// <summary>
	    /// Lets a hosted child ask its owner to refresh; OnChildControlRefresh only raises the
	    /// event and does no reload itself.
	    /// </summary>
	    public event EventHandler ChildRequestedRefresh;
		public void OnChildControlRefresh()
		{
			if (ChildRequestedRefresh != null)
				ChildRequestedRefresh(this, new EventArgs());
		}
		//this will auto save unsaved edits, it will also check for broken rules. This control must be inside an MDI
		void f_FormClosing(object sender, FormClosingEventArgs e)
		{
			// If the object is invalid and is not an untouched new one, its broken rules are shown
			// and Cancel keeps the form open; OK on a single-object screen unregisters it from
			// EditManager without saving. Shutdown, application exit and Task Manager closes skip
			// this prompt.
			var curObj = GetCurrentObject();
			if (curObj != null)
			{
				if (e.CloseReason != CloseReason.WindowsShutDown
					&& e.CloseReason != CloseReason.ApplicationExitCall
                    && e.CloseReason != CloseReason.TaskManagerClosing
                    && ! curObj.IsValid)
				{
					// A new object with EditLevel 0 has not been edited, so its broken rules do
					// not block closing.
					if (!curObj.IsNew || ((IUndoableObject) curObj).EditLevel > 0)
					{
						// must be form closing, check to see if the objext is valid
						if (ExceptionHelper.ShowBrokenObjectErrors(curObj as Csla.WORMapper.IBusinessObject, MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.Cancel)
						{
							e.Cancel = true;
						}
						else
						{
							// Only single-object screens, whose DataSource is not an IEnumerable,
							// that sit inside a form are unregistered here.
							if (!((dataNavigator1.DataSource as BindingSource).DataSource is IEnumerable)
								  && ControlFactory.FindParentControl<Form>(this) != null)
							{
								EditManager.Unregister(this, false);
							}
							e.Cancel = false;
						}
					}
				}

				// Only these business types get the unsaved-changes prompt below; other types
				// close without it.
				List<Type> autosaveScreens = new List<Type>()
				{
					typeof (STATION),
					typeof (Crib),
					typeof (EMPLOYEE),
					typeof (INVENTRY),
					typeof (ItemSerial)
				};

				// Asks only when the user closes, the object is dirty and of an autosave type, the
				// ConfirmBeforeAutoSaving option is on (default false), and the parent is not a
				// SplitGroupPanel.
				if (e.CloseReason == CloseReason.UserClosing
					&& curObj.IsDirty
					&& GlobalSettingsCache.Get("Options", "ConfirmBeforeAutoSaving", false)
					&& Parent.GetType() != typeof (SplitGroupPanel)
					&& autosaveScreens.Contains(curObj.GetType()))
				{
					DialogResult result = WxMessageBox.Show("You have unsaved changes, do you want to save them?",
										   MessageBoxButtons.YesNoCancel,
										   MessageBoxIcon.Hand);
					// Yes takes no further action in this handler; No clicks the navigator's
					// CancelEdit, so the edits are undone through CancelEdit before the form
					// closes.
					switch (result)
					{
						case DialogResult.Cancel:
							e.Cancel = true;
							break;
						case DialogResult.Yes:
							break;
						case DialogResult.No:
							dataNavigator1.Buttons.DoClick(dataNavigator1.Buttons.CancelEdit);
							break;

					}
					
				}
			}
		}

        private void _tabbedControl_SelectedPageChanged(object sender, LayoutTabPageChangedEventArgs e)
        {
            // Refreshing needs a window handle; permissions are applied to the new page either
            // way.
            if (IsHandleCreated)
            {
                RefreshCurrentPage();
            }
            ApplyPermissions(e.Page);
        }
		
        /// <summary>
        /// Initial size when none is set; the designer code sets 645 by 549.
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                return new Size(860, 676);
            }
        }

		#region CurrentObject Handling
		/// <summary>
		/// Returns the BindingSource's current item when it is a BusinessBase, else null, which
		/// includes the case where no BindingSource is attached yet.
		/// </summary>
		internal BusinessBase GetCurrentObject()
		{
			BindingSource bs = dataNavigator1.DataSource as BindingSource;
			if (bs != null)
			{
				return bs.Current as BusinessBase;
			}

			return null;
		}

		/// <summary>
		/// Saves object and handles object exceptions
		/// </summary>
		/// <param name="bShowWarnings">true to display a prompt to continue if there are warnings on a Red X save, false if save is to be silent</param>
		/// <param name="buttons"></param>
		/// <returns>true if new or updated object was manually saved, false if there was nothing saved//</returns>
		public bool SaveCurrentObjectWithErrorDisplay(MessageBoxButtons buttons, bool bShowWarnings, out DialogResult result)
		{
			return SaveCurrentObjectWithErrorDisplay(buttons, bShowWarnings, out result, true);
		}

		/// <summary>
		/// With no current object, or a clean one, this does nothing and returns false with result
		/// OK. For a valid object with a warning rule, bShowWarnings asks OK/Cancel and any answer
		/// but OK aborts. An invalid object only shows its broken rules with the given buttons; the
		/// user's choice comes back in result and the method returns false.
		/// </summary>
		public bool SaveCurrentObjectWithErrorDisplay(MessageBoxButtons buttons, bool bShowWarnings, out DialogResult result, bool bRefreshPage)
		{
			//must be a single object
			BindingSource src = dataNavigator1.DataSource as BindingSource;
			BusinessBase current = GetCurrentObject();
			result = DialogResult.OK;
			bool bResult = false;
			if (current != null && current.IsDirty)
			{
				if (current.IsValid)
				{
					string message;
					if (bShowWarnings && ExceptionHelper.GetFirstBrokenRule(current, RuleSeverity.Warning, out message))
					{
						result = WxMessageBox.Show(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
						if (result != DialogResult.OK)
						{
							return false;
						}
					}
					// SaveCurrentObject checks IsValid again, raises OnSave and saves through
					// EditManager.
					SaveCurrentObject(bRefreshPage);
					bResult = true;
				}
				else
				{
					result = ExceptionHelper.ShowBrokenObjectErrors(current as Csla.WORMapper.IBusinessObject, buttons, MessageBoxIcon.Hand);
				}
			}
			
			return bResult;
		}

		public bool SaveCurrentObjectWithErrorDisplay()
		{
			return SaveCurrentObjectWithErrorDisplay(true);
		}

		/// <summary>
		/// Shows errors with only an OK button, always prompts on warnings and discards the dialog
		/// result.
		/// </summary>
		public bool SaveCurrentObjectWithErrorDisplay( bool bRefreshPage)
		{
			DialogResult result;
			return SaveCurrentObjectWithErrorDisplay (MessageBoxButtons.OK, true, out result, bRefreshPage);
		}

		/// <summary>
		/// Saves without any prompting, so callers that want warnings or errors shown use
		/// SaveCurrentObjectWithErrorDisplay instead. Returns false when there is no current object
		/// or it is invalid.
		/// </summary>
		public bool SaveCurrentObject(bool bRefreshPage)
		{
			//must be a single object
			BindingSource src = dataNavigator1.DataSource as BindingSource;
			BusinessBase current = GetCurrentObject();
			if (current != null && current.IsValid)
			{
				if (OnSave != null)
				{
					OnSave(this, new SaveEventArgs(current));
				}
				// The current object is read again after OnSave, so it reflects anything a handler
				// changed in the BindingSource.
				EditManager.Save(GetCurrentObject());
				if (bRefreshPage)
				{
                    // UpdateBindingSource reapplies visibility, permissions and buttons for the
                    // saved object; for example, the print button becomes enabled once the object
                    // is no longer new. The page then rebinds.
                    UpdateBindingSource(src);
					RefreshCurrentPage();
				}

				return true;
			}

			return false;
		}

        /// <summary>
        /// A new current item in a list is saved through the enclosing PropertyPageControl before
        /// it is returned, and null comes back when that save is refused. The item is read from the
        /// source again after saving, so whatever the source now holds is returned. Without an
        /// enclosing control, the unsaved new object is returned as is.
        /// </summary>
        public static BusinessBase SaveIfNewAndGetCurrentListObject(Control ctl, BindingSource source)
		{
			BusinessBase current = source.Current as BusinessBase;
			if (current != null)
			{
				if (current.IsNew)
				{
					PropertyPageControl ppc = ControlFactory.FindParentControl<PropertyPageControl>(ctl);
					if (ppc != null)
					{
						if (!ppc.SaveCurrentObject(true))
						{
							return null;
						}
					}
				}
				return source.Current as BusinessBase;
			}

			return current;
		}

		/// <summary>
		/// Selects, on the first PropertyPageControl under parent, the tab whose hosted control has
		/// exactly controlType; returns false when either is missing.
		/// </summary>
		public static bool SelectPageWithControlType(Control parent, Type controlType)
		{
			bool selected = false;
			PropertyPageControl ppc = ControlFactory.FindControl<PropertyPageControl>(parent);
			if (ppc != null)
			{
				Control ctl = ppc.Find(controlType);
				if (ctl != null)
				{
					ppc.SelectPageWithControl(ctl);
					selected = true;
				}
			}
			return selected;
		}
		#endregion

        #region navigation

		public event BeforeCancelEditEventHandler BeforeCancelEdit;
		public event AfterCancelEditEventHandler AfterCancelEdit;
		public event OnSaveEventHandler OnSave;
		public event AddingNewEventHandler AddingNew;

		/// <summary>
		/// With no navigatable control set, the control navigator acts as the data navigator.
		/// Otherwise its custom buttons are mapped by Tag onto clicks of the matching
		/// dataNavigator1 buttons, so the same save, undo, delete and add logic runs.
		/// </summary>
		private void controlNavigator1_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
		{
			if (controlNavigator1.NavigatableControl == null)
			{
				dataNavigator1_ButtonClick(sender, e);
			}
			else
			{
				controlNavigator1.Focus();
				switch (e.Button.ButtonType)
				{
					case NavigatorButtonType.Custom:
						if (object.Equals(e.Button.Tag, "Undo"))
						{
							dataNavigator1.Buttons.DoClick(dataNavigator1.Buttons.CancelEdit);
						}
						else if (object.Equals(e.Button.Tag, "ApplyChanges"))
						{
							dataNavigator1.Buttons.DoClick(dataNavigator1.Buttons.EndEdit);
						}
						else if (object.Equals(e.Button.Tag, "Delete"))
						{
							dataNavigator1.Buttons.DoClick(dataNavigator1.Buttons.Remove);
						}
						else if (object.Equals(e.Button.Tag, "Add"))
						{
							dataNavigator1.Buttons.DoClick(dataNavigator1.Buttons.Append);
						}
						else
						{
							dataNavigator1_ButtonClick(sender, e);
						}
						break;
					case NavigatorButtonType.First:
					case NavigatorButtonType.Prev:
					case NavigatorButtonType.PrevPage:
					case NavigatorButtonType.NextPage:
					case NavigatorButtonType.Next:
					case NavigatorButtonType.Last:
						//handle navigation button actions
						//pre-navigation operations
						BusinessBase curObj = GetCurrentObject();
						if (curObj != null)
						{
							if (!curObj.IsValid)
							{
								ExceptionHelper.ShowBrokenObjectErrors(curObj as Csla.WORMapper.IBusinessObject, MessageBoxButtons.OK, MessageBoxIcon.Hand);
								e.Handled = true;
							}
						}
					  break;

					default:
						dataNavigator1_ButtonClick(sender, e);
						break;
				}
			}
		}

		/// <summary>
		/// Main handler for data navigator buttons; it does nothing when there is no current
		/// object.
		/// </summary>
		private void dataNavigator1_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
		{
			BindingSource src = dataNavigator1.DataSource as BindingSource;
			BusinessBase current = GetCurrentObject();
			if (current == null)
				return;

			switch (e.Button.ButtonType)
			{

				case NavigatorButtonType.First:
				case NavigatorButtonType.Prev:
				case NavigatorButtonType.PrevPage:
				case NavigatorButtonType.NextPage:
				case NavigatorButtonType.Next:
				case NavigatorButtonType.Last:

					//handle navigation button actions
					//pre-navigation operations
					if (!current.IsValid)
					{
						ExceptionHelper.ShowBrokenObjectErrors(current as Csla.WORMapper.IBusinessObject, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						e.Handled = true;
					}

					break;
				case NavigatorButtonType.CancelEdit:
					CancelEdit();
					e.Handled = true;
					break;
				case NavigatorButtonType.Remove:
					string strCommand;
					// Transactions are cancelled rather than deleted, a source that is both a list
					// and an IChild uses the child delete, and anything else deletes the record.
					if (current is TRANS)
						strCommand = "CancelTransactionCommand";
					else if (!(src.DataSource is IEnumerable) || !(src.DataSource is IChild))
						strCommand = "DeleteObjectRecord";
					else
						strCommand = "DeleteChildObjectCommand";
					BusinessBase deleting = current;
					// A new object on a single-object screen is not sent to any command, while
					// list deletions always are. _lastEnabled sits in the local context under
					// OVERRIDEDELETE while the command runs.
					if (src.DataSource is IEnumerable || !deleting.IsNew)
					{
						using (new AutoLocalContext<object>(_lastEnabled, "OVERRIDEDELETE"))
						{
							Dispatcher.ExecuteCommand(strCommand, sender, deleting);
						}
						e.Handled = true;
					}
					// On a single-object screen the edit is unregistered and cancelled and the
					// form closes, since nothing is left to show.
					if (!(src.DataSource is IEnumerable))
					{
						Form foundForm = ControlFactory.FindParentControl<Form>(this);
						if(foundForm != null)
						{
							EditManager.Unregister(this, false);
							deleting.CancelEdit();
							foundForm.Close();
						}
					}
					break;
				case NavigatorButtonType.EndEdit:
					// SaveClicked is set only for the duration of this save and is cleared
					// afterwards whatever the outcome.
					GetCurrentObject().SaveClicked = true;
					if (SaveCurrentObjectWithErrorDisplay())
					{
						//update the tab page caption in case the key was modified
						if (!(src.DataSource is IEnumerable))
						{
							SetParentText();
						}
						SetLabelText(GetCurrentObject());
					}
					GetCurrentObject().SaveClicked = false;
					break;
				case NavigatorButtonType.Custom:
				case NavigatorButtonType.Append:
					//Save and New
					if (!GetCurrentObject().IsDirty || SaveCurrentObjectWithErrorDisplay(false))
					{
						if (object.Equals(e.Button.Tag, "SaveAndNew"))
						{
							// Save and New on a single-object screen swaps the BindingSource's
							// DataSource for a fresh object, unregistering from EditManager before
							// the swap and registering again after it. If CreateNewObject returns
							// null, the old object stays bound.
							if (!(src.DataSource is IEnumerable))
							{
								EditManager.Unregister(this);
								var newObject = CreateNewObject(current);
								if (newObject != null)
								{
									src.DataSource = newObject;
								}
								EditManager.Register(this, src);
								RefreshCurrentPage();
								SetParentText();
								SetLabelText(GetCurrentObject());
								e.Handled = true;
							}
						}
						//for list screens
						else if (e.Button.ButtonType == NavigatorButtonType.Append)
						{
							//this is a list behind a grid
							if (src.DataSource is DevExpress.Data.IListServer)
							{
								Dispatcher.ExecuteCommand("NewObject:" + current.GetType().Name, this);
								e.Handled = true;
							}
						}
					}
					break;
			}
		}

		/// <summary>
		/// Undoes the current object's edits when it is dirty; a clean or missing object is left
		/// alone and no events fire.
		/// </summary>
		private void CancelEdit()
		{
			BusinessBase current = GetCurrentObject();
			if (current != null
				&& current.IsDirty)
			{
				BindingSource src = dataNavigator1.DataSource as BindingSource;
				bool handled = false;
				if (BeforeCancelEdit != null)
				{
					BeforeCancelEditEventArgs beforeArgs = new BeforeCancelEditEventArgs(current);
					BeforeCancelEdit(this, beforeArgs);
					if (beforeArgs.Handled)
					{
						handled = true;
					}
				}

				if(!handled)
				{
					try
					{
						// Bound controls are not notified during the undo; the finally block turns
						// notifications back on even if the undo throws, and the refresh
						// afterwards updates them once.
						src.RaiseListChangedEvents = false;
						EditManager.CancelEdit(current);
					}
					finally
					{
						src.RaiseListChangedEvents = true;
					}
					UpdateBindingSource(src);
					RefreshCurrentPage();
					SetLabelText(GetCurrentObject());
				}

				if (AfterCancelEdit != null)
				{
					AfterCancelEdit(this, new AfterCancelEditEventArgs(current));
				}
			}
		}

		#endregion

		#region Text prefix and Helper methods

		public event CustomDisplayTextEventHandler CustomParentText;

		/// <summary>
		/// Sets the owning form's caption from the current object, when there is a form.
		/// </summary>
		private void SetParentText()
		{
			Form parentForm = ControlFactory.FindParentControl<Form>(this);
			if (parentForm != null)
			{
				parentForm.Text = GetParentText(GetCurrentObject());
			}
		}

		/// <summary>
		/// A CustomParentText handler's text is used only when it is non-empty; otherwise the
		/// formatting helper builds the caption.
		/// </summary>
		public string GetParentText(object current)
		{
			if (CustomParentText != null)
			{
				CustomDisplayTextEventArgs e = new CustomDisplayTextEventArgs(current, String.Empty);
				CustomParentText(this, e);
				if(!String.IsNullOrEmpty(e.DisplayText))
				{
					return e.DisplayText;
				}
			}
			return FormattingHelper.GetPropertyPageTabText(current);
		}

		/// <summary>
		/// An AddingNew handler may supply the object. Without a handler, or if it leaves NewObject
		/// null, a static Create method on the current object's type is called if the type has one.
		/// The result may be null.
		/// </summary>
		protected virtual object CreateNewObject(BusinessBase current)
		{
			object new_obj = null;

			if (AddingNew != null)
			{
				AddingNewEventArgs e = new AddingNewEventArgs(current);
				AddingNew(this, e);
				new_obj = e.NewObject;
			}

			if (new_obj == null)
			{
				new_obj = ValviVik.CribMaster.Util.MethodCaller.CallMethodIfImplemented(current.GetType(), "Create", BindingFlags.Static);
			}
			return new_obj;
		}

		/// <summary>
		/// Returns the control in the first item of the selected tab, where AddControlTabPage
		/// places it; returns null when the tab is empty or that item is not a LayoutControlItem.
		/// </summary>
		public Control GetSelectedPageControl()
		{
			Control ctl = null;
			LayoutGroup lg = TabbedControl.SelectedTabPage;
			if (lg.Count > 0 && lg[0] is LayoutControlItem)
			{
				ctl = ((LayoutControlItem) lg[0]).Control;
			}
			return ctl;
		}

		/// <summary>
		/// Compares each tab's first control with c by reference and selects the first match.
		/// </summary>
		public bool SelectPageWithControl(Control c)
		{
			bool bFound = false;
			foreach (LayoutGroup lg in _tabbedControl.TabPages)
			{
				if (lg.Count > 0 && lg[0] is LayoutControlItem && ((LayoutControlItem)lg[0]).Control == c)
				{
					_tabbedControl.SelectedTabPage = lg;
					bFound = true;
					break;
				}
			}

			return bFound;
		}

		/// <summary>
		/// Checks only the first item of each tab page, which is the one AddControlTabPage adds,
		/// and returns the first control that passes predicate.
		/// </summary>
		public Control Find(Func<Control, bool> predicate)
		{
			Control ctl = null;
			foreach (LayoutGroup lg in _tabbedControl.TabPages)
			{
				if (lg.Count > 0 && lg[0] is LayoutControlItem)
				{
					ctl = ((LayoutControlItem)lg[0]).Control;
					if (ctl != null && predicate(ctl))
					{
						return ctl;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Matches the exact runtime type only; derived types do not match.
		/// </summary>
		public Control Find(Type type)
		{
			return Find(x => x.GetType() == type);
		}


		/// <summary>
		/// Rebinds only the selected page; other tabs are refreshed when they become selected,
		/// through SelectedPageChanged.
		/// </summary>
		public void RefreshCurrentPage()
		{
			Control ctl = GetSelectedPageControl();
			if (ctl is DelayedBindingControl)
				((DelayedBindingControl)ctl).LastDataSource = null;
			RefreshBindingSource(ctl);
		}

		/// <summary>
		/// Uses the control's current Text as the tab caption.
		/// </summary>
		public void AddControlTabPage(Control c)
		{
			AddControlTabPage(c, c.Text);
		}

		public void AddControlTabPage(Control c, string headerText)
		{
			AddControlTabPage(c, headerText, false);
		}

		/// <summary>
		/// Each page holds one LayoutControlItem wrapping c, the layout that
		/// GetSelectedPageControl, Find and EnableTabPage rely on. The tab caption follows later
		/// changes to c.Text. Without setFocus the first tab is reselected after every addition, so
		/// page 0 stays showing while pages are added.
		/// </summary>
		public void AddControlTabPage(Control c, string headerText, bool setFocus)
		{
			layoutControl1.BeginUpdate();
			var group = _tabbedControl.AddTabPage();

			group.BeginInit();
			group.Name = c.Name + " Tab";
			c.Text = headerText;
			group.Text = headerText;
			group.Padding = new DevExpress.XtraLayout.Utils.Padding(1);
			c.TextChanged += delegate(object sender, EventArgs e)
			{group.Text = ((Control)sender).Text;};

			var layoutControlItem = group.AddItem();
			layoutControlItem.BeginInit();
			layoutControlItem.Name = headerText;
			layoutControlItem.Control = c;
			layoutControlItem.TextVisible = false;
			layoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(1);
			group.DefaultLayoutType = LayoutType.Horizontal;

			layoutControlItem.EndInit();
			group.EndInit();

			if (!setFocus)
			{
				TabbedControl.SelectedTabPageIndex = 0;
			}
			else
			{
				TabbedControl.SelectedTabPage = group;
			}
			layoutControl1.EndUpdate();

            // An IVisibilityRule control's index is the number of rule pages registered before it,
            // so the third such page gets index 2; ApplyVisibilityRules uses that index to put the
            // tab back when it shows again.
            if (c is IVisibilityRule && !_visibilityControls.ContainsKey(group))
            {
                ((IVisibilityRule) c).VisibilityIndex = _visibilityControls.Count;
                _visibilityControls.Add(group, c as IVisibilityRule);
            }

            ControlHelper.ReduceCheckEditArea(c);
		}

		/// <summary>
		/// Creates the control with its parameterless constructor; a type that is not a Control is
		/// ignored.
		/// </summary>
		public void AddControlTabPage(Type controlType, string headerText)
		{
			Control c = Activator.CreateInstance(controlType) as Control;
			if (c != null)
			{
				AddControlTabPage(c, headerText);
			}
		}
		
		/// <summary>
		/// Removes the tab pages one at a time from the front until none are left.
		/// </summary>
		public void ClearTabPages()
		{
			while(_tabbedControl.TabPages.Count > 0)
			{
				_tabbedControl.TabPages.RemoveAt(0);
			}
		}
		#endregion

		/// <summary>
		/// When src differs from the navigator's source it is attached, and the CurrentChanged
		/// handler moves from the old source to the new one. Visibility rules and buttons are
		/// reapplied on every call. Permissions are applied later through BeginInvoke, which needs
		/// a window handle.
		/// </summary>
		protected override void UpdateBindingSource(BindingSource src)
		{
			if (src != null && dataNavigator1.DataSource != src)
			{
				if (dataNavigator1.DataSource != null && dataNavigator1.DataSource is BindingSource)
				{
					((BindingSource)dataNavigator1.DataSource).CurrentChanged -= src_CurrentChanged;
				}
				dataNavigator1.DataSource = src;
				src.CurrentChanged += src_CurrentChanged;
				SetTag();
			}
            ApplyVisibilityRules();
            BeginInvoke((Action) (() => ApplyPermissions()));

            if (src != null)
            {
                // A list source shows the record navigation buttons, while a single object shows
                // Save and New instead. Print is enabled only for a business object that is not
                // new.
                ShowButtons(src.DataSource is IEnumerable);

                Csla.WORMapper.IBusinessObject b = src.Current as Csla.WORMapper.IBusinessObject;
                if (b != null && !b.IsNew)
                    printButton.Enabled = true;
                else
                    printButton.Enabled = false;
            }
		}

		/// <summary>
		/// Sets dataNavigator1's buttons for list or single-object use, then copies that state onto
		/// controlNavigator1. controlNavigator1 has five custom buttons, with the tags Add,
		/// SaveAndNew, Delete, ApplyChanges and Undo; dataNavigator1 has one, SaveAndNew.
		/// </summary>
		private void ShowButtons(bool bIsList)
		{
			dataNavigator1.Buttons.First.Visible = bIsList;
			dataNavigator1.Buttons.Next.Visible = bIsList;
			dataNavigator1.Buttons.NextPage.Visible = bIsList;
			dataNavigator1.Buttons.Prev.Visible = bIsList;
			dataNavigator1.Buttons.PrevPage.Visible = bIsList;
			dataNavigator1.Buttons.Last.Visible = bIsList;
			dataNavigator1.Buttons.Append.Visible = bIsList;

			var current = GetCurrentObject();
			if (!bIsList)
			{
				dataNavigator1.TextLocation = NavigatorButtonsTextLocation.None;
				dataNavigator1.Buttons.CustomButtons[0].Visible = true; //SaveAndNew
				if (current != null)
				{
					dataNavigator1.Buttons.CustomButtons[0].Enabled = SecurityMgrProxy.HasObjectPermission(current.GetType(), PermissionType.Add); //SaveAndNew
				}
			}
			else
			{
				dataNavigator1.TextLocation = NavigatorButtonsTextLocation.Center;
				dataNavigator1.Buttons.CustomButtons[0].Visible = false; //SaveAndNew
			}
			// Add and Delete follow the user's permissions on the object's type.
			if (current != null)
			{
			    dataNavigator1.Buttons.Append.Enabled = SecurityMgrProxy.HasObjectPermission(current.GetType(), PermissionType.Add);
                dataNavigator1.Buttons.Remove.Enabled = CanDeleteObject(current);
			}
			dataNavigator1.Size = dataNavigator1.CalcBestSize();

			//buttons on the control navigators
            //hide most of the navigation since PPC associated with list handles navigation.
			controlNavigator1.Buttons.First.Visible = bIsList;
			controlNavigator1.Buttons.Next.Visible = bIsList;
			controlNavigator1.Buttons.NextPage.Visible = bIsList;
			controlNavigator1.Buttons.Prev.Visible = bIsList;
			controlNavigator1.Buttons.PrevPage.Visible = bIsList;
			controlNavigator1.Buttons.Last.Visible = bIsList;

			controlNavigator1.Buttons.Append.Enabled = dataNavigator1.Buttons.Append.Enabled;
			controlNavigator1.Buttons.Remove.Enabled = dataNavigator1.Buttons.Remove.Enabled;
			//SaveAndNew button
			controlNavigator1.Buttons.CustomButtons[0].Visible = dataNavigator1.Buttons.Append.Visible;
			//Save button
			controlNavigator1.Buttons.CustomButtons[1].Visible = dataNavigator1.Buttons.CustomButtons[0].Visible;
			//Delete button
			controlNavigator1.Buttons.CustomButtons[2].Enabled = dataNavigator1.Buttons.Remove.Enabled;
			//Apply Button
			controlNavigator1.Buttons.CustomButtons[3].Enabled = dataNavigator1.Buttons.EndEdit.Enabled;
			//Undo Button
			controlNavigator1.Buttons.CustomButtons[4].Enabled = dataNavigator1.Buttons.CancelEdit.Enabled;
			//move the text to the center of the navigator just like the other DevX data navigators
             controlNavigator1.TextLocation = dataNavigator1.TextLocation;
		}

        /// <summary>
        /// Delete is allowed with delete permission, for a new object, or for the object held in
        /// _lastEnabled.
        /// </summary>
        private bool CanDeleteObject(BusinessBase current)
        {
            return (SecurityMgrProxy.HasObjectPermission(current.GetType(), PermissionType.Delete) ||
                    current.IsNew || current.Equals(_lastEnabled));
            
        }
		#region Label and Tag (Region) For Child Controls
		/// <summary>
		/// Keeps the tag, label and delete button in step with the record the source moves to.
		/// </summary>
		void src_CurrentChanged(object sender, EventArgs e)
		{
			SetTag();
		}

		/// <summary>
		/// Needs a BindingSource on the navigator. Stores the current item's text in Tag, updates
		/// the label and the top display as prefix - tag (e.g. Cribs - 12), and checks delete
		/// permission again.
		/// </summary>
		public void SetTag()
		{
			var tmp = ((BindingSource) dataNavigator1.DataSource).Current;
			if (tmp != null)
			{
				Tag = tmp.ToString();
				SetLabelText(tmp);
				
				if (_topDisplay != null)
				{
					_topDisplay.Text = String.Format("{0} - {1}", _prefix, Tag);
				}

				dataNavigator1.Buttons.Remove.Enabled = CanDeleteObject(tmp as BusinessBase);
			}
		}

		public event CustomDisplayTextEventHandler CustomLabelText;

		/// <summary>
		/// A CustomLabelText handler replaces the text entirely, even with null. Otherwise the tab
		/// text is followed by the primary description when there is one, so Item with description
		/// Hammer gives Item : Hammer.
		/// </summary>
		internal void SetLabelText(object current)
		{
			string msg;
			string pd = current is IPrimaryDescription ? ((IPrimaryDescription) current).PrimaryDescription : null;
			
			if(CustomLabelText != null)
			{
				CustomDisplayTextEventArgs e = new CustomDisplayTextEventArgs(current, pd);
				CustomLabelText(this, e);
				msg = e.DisplayText;
			}
			else if (!String.IsNullOrEmpty(pd))
			{
				msg = String.Format("{0} : {1}", FormattingHelper.GetPropertyPageTabText(current), pd);
			}
			else
			{
				msg = String.Format("{0}", FormattingHelper.GetPropertyPageTabText(current));
			}
			labelControl1.Text = msg;

		}

		/// <summary>
		/// Remembers the control that shows the prefix with the current record; the prefix is taken
		/// from its text at this call only.
		/// </summary>
		public void SetTopParent(Control parent)
		{
			_topDisplay = parent;
			if (parent.Text != null)
			{
				_prefix = parent.Text;
			}
			SetTag();
		}

		#region Permissions

		/// <summary>
		/// Changes which object's Saved event is watched; passing the same object does nothing, and
		/// passing null just detaches.
		/// </summary>
		void HookLastEnabled(ISavable last)
		{
			if (!ReferenceEquals(last, _lastEnabled))
			{
				if (_lastEnabled != null)
				{
					_lastEnabled.Saved -= _lastEnabled_Saved;
				}
				_lastEnabled = last;
				if (last != null)
				{
					_lastEnabled.Saved += _lastEnabled_Saved;
				}
			}
		}

		/// <summary>
		/// A Csla save yields a new instance, so the watch moves to e.NewObject and the saved
		/// record stays equal to _lastEnabled.
		/// </summary>
		void _lastEnabled_Saved(object sender, SavedEventArgs e)
		{
			HookLastEnabled(e.NewObject as ISavable);
		}

		/// <summary>
		/// A new object, or the one held in _lastEnabled, is checked for Add permission and
		/// anything else for Save. If permitted, such an object becomes _lastEnabled; otherwise
		/// _lastEnabled is released. An ApplyingPermissionEvent handler may then override or cancel
		/// before the page is changed.
		/// </summary>
		private void ApplyPermissions(LayoutGroup page)
		{
			if (page != null)
			{
				BusinessBase current = GetCurrentObject();

				if (current != null)
				{
                    //allow the user the permissions of the last save operation.
					bool bPermission = SecurityMgrProxy.HasObjectPermission(current,
					                                                        (current.IsNew || Equals(current, _lastEnabled)
					                                                         	? PermissionType.Add
					                                                         	: PermissionType.Save));
					if (bPermission && (current.IsNew || current.Equals(_lastEnabled)))
					{
						HookLastEnabled(current as ISavable);
					}
					else if (_lastEnabled != null)
					{
						if( ! bPermission || ! Equals(current, _lastEnabled))
						{
							HookLastEnabled(null);
						}
					}

                    if (ApplyingPermissionEvent != null)
                    {
                        ApplyPermissionArgs args = new ApplyPermissionArgs(current, bPermission);
                        ApplyingPermissionEvent(this, args);
                        if (args.Cancel)
                        {
                            return;
                        }
                        bPermission = args.Enabled;
                    }
					EnableTabPage(page, bPermission);
				}
			}
		}

		/// <summary>
		/// Works on the page's first item only: controls that support read-only mode stay enabled
		/// but read-only, and others are disabled.
		/// </summary>
		static void EnableTabPage(LayoutGroup page, bool bEnabled)
		{
			//in case the LayoutGroup came from CustomizationForm
			var lci = page.Items[0] as LayoutControlItem;
			if (lci != null)
			{
				IReadOnlyControl ctl = lci.Control as IReadOnlyControl;
				if (ctl != null)
				{
					ctl.SetReadOnly(!bEnabled);
				}
				else
				{
					lci.Control.Enabled = bEnabled;
				}
			}
		}

		/// <summary>
		/// UpdateBindingSource calls this through BeginInvoke, so it runs after the current binding
		/// work on the UI thread.
		/// </summary>
		private void ApplyPermissions()
		{
			ApplyPermissions(_tabbedControl.SelectedTabPage);
		}

		public event ApplyPermissionEventHandler ApplyingPermissionEvent;
		#endregion

		#endregion

		/// <summary>
		/// Set by SetTopParent and read by SetTag.
		/// </summary>
		private Control _topDisplay;
		private string _prefix = "";

		/// <summary>
		/// The object that may still be saved and deleted under Add rights; its Saved event is
		/// hooked while it is held.
		/// </summary>
		private ISavable _lastEnabled;
        /// <summary>
        /// Tab pages whose hosted control decides, per object, whether the page shows; filled by
        /// AddControlTabPage.
        /// </summary>
        private Dictionary<LayoutControlGroup, IVisibilityRule> _visibilityControls;

        /// <summary>
        /// Hides or restores each rule page for the current object, between BeginUpdate and
        /// EndUpdate. A restored page goes back at its VisibilityIndex, capped at the page count,
        /// so index 4 with three visible tabs inserts at 3. Afterwards the earlier tab is
        /// reselected if it is still visible, otherwise the first tab. Nothing changes without a
        /// current object.
        /// </summary>
        private void ApplyVisibilityRules()
        {
            layoutControl1.BeginUpdate();
            try
            {
                var src = dataNavigator1.DataSource as BindingSource;
                var selected = _tabbedControl.SelectedTabPage;
                if (src != null && src.Current != null)
                {
                    var o = src.Current;

                    foreach (KeyValuePair<LayoutControlGroup, IVisibilityRule> pair in _visibilityControls)
                    {
                        bool visible = pair.Value.VisibilityRule(o);
                        if (visible && pair.Key.IsHidden)
                        {
                            pair.Key.RestoreFromCustomization();
                            //6/10/2014 FS# 19764--changed to try to stay in proper order
                            int insertIndex = (pair.Value.VisibilityIndex <= _tabbedControl.TabPages.Count) ? 
                                pair.Value.VisibilityIndex : _tabbedControl.TabPages.Count;
                            
                            _tabbedControl.InsertTabPage(insertIndex, pair.Key);
                        }
                        else if (!visible)
                        {
                            pair.Key.HideToCustomization();
                        }
                    }
                    if (selected != null && !selected.IsHidden)
                    {
                        if (selected != _tabbedControl.SelectedTabPage)
                            _tabbedControl.SelectedTabPage = selected;
                    }
                    else
                    {
                        _tabbedControl.SelectedTabPageIndex = 0;
                    }
                }
            }
            finally
            {
                layoutControl1.EndUpdate();
            }
        }

        /// <summary>
        /// Exposes the inner navigator so hosts can attach sources or adjust buttons.
        /// </summary>
        public DataNavigator DataNavigator
		{
        	get { return dataNavigator1; }
		}
		
		/// <summary>
		/// The data navigator is hidden and controlNavigator1 drives c, while its custom buttons
		/// still act on dataNavigator1.
		/// </summary>
		public void SetControlNavigator(INavigatableControl c)
		{
			controlNavigator1.NavigatableControl = c;
			dataNavigatorLayout.Visibility = LayoutVisibility.Never;
			controlNavigatorLayout.Visibility = LayoutVisibility.Always;

		}

		/// <summary>
		/// Moves the data navigator item to the customization list, which takes it out of the
		/// layout.
		/// </summary>
		public void HideDataNavigator()
		{
			dataNavigatorLayout.HideToCustomization();
		}
		public void ShowDataNavigator()
		{
		}

		public TabbedControlGroup TabbedControl
		{
        	get { return _tabbedControl; }
		}

		/// <summary>
		/// Sets which side the headers are on; the reflection below then sets the tab painter's
		/// non-public headerOrientation field to Vertical for every location.
		/// </summary>
		public void SetTabHeaderLocation(TabHeaderLocation location)
		{
			switch (location)
			{
				case TabHeaderLocation.Top:
					_tabbedControl.TextLocation = DevExpress.Utils.Locations.Top;
					break;
				case TabHeaderLocation.Left:
					_tabbedControl.TextLocation = DevExpress.Utils.Locations.Left;
					break;
				case TabHeaderLocation.Right:
					_tabbedControl.TextLocation = DevExpress.Utils.Locations.Right;
					break;
				case TabHeaderLocation.Bottom:
					_tabbedControl.TextLocation = DevExpress.Utils.Locations.Bottom;
					break;
			}
			//hack to get the tab headers going in the right direction for left/right
			_tabbedControl.ViewInfo.BorderInfo.Tab.GetType().GetField("headerOrientation", BindingFlags.NonPublic | BindingFlags.Instance)
				.SetValue(_tabbedControl.ViewInfo.BorderInfo.Tab, DevExpress.XtraTab.TabOrientation.Vertical,
				          BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.SetField, null,
				          CultureInfo.CurrentUICulture);
		}

		public event DoProcessingEventHandler OnPrintOneRecord;

        public string SingleRecordReportName { get; set; }

		/// <summary>
		/// Only objects with a primary key print. A dirty object is saved first, and a refused save
		/// stops printing. An OnPrintOneRecord handler that sets Handled takes over; otherwise the
		/// named report is printed.
		/// </summary>
		private void printButton_Click(object sender, EventArgs e)
		{
			IPrimaryKey primary = GetCurrentObject() as IPrimaryKey;
			if (primary != null)
			{
				if (!GetCurrentObject().IsDirty || SaveCurrentObjectWithErrorDisplay())
				{
					if (OnPrintOneRecord != null)
					{
						DoProcessingEventArgs args = new DoProcessingEventArgs(primary);
						OnPrintOneRecord(this, args);
						if (args.Handled)
						{
							//someone else is handling the print.
							return;
						}
					}

					if (!String.IsNullOrEmpty(SingleRecordReportName))
					{
                        //Now we're requiring both the object type and the primary key value in our key string. This is because the primary keys
                        //for certain tables are no longer unique (stored procedures are the initial example). So by specifying the object type
                        //along with the primary key value we should be able to uniquely identify the object, and more importantly, the report that
                        //needs to be printed as well.
						string strKey = (primary.GetType().Name + "." + primary.GetPrimaryKey()).ToUpperInvariant();
						// A string key is passed as text and any other key goes through
						// Convert.ToInt32, which throws for values outside the int range.
						object oVal = primary.GetPrimaryKeyValue();
						if (oVal is string)
							CmCrystal.PrintOneRecordReport(SingleRecordReportName, strKey, (string)oVal, PrintCode.SetFocus | PrintCode.Prompt);
						else
							CmCrystal.PrintOneRecordReport(SingleRecordReportName, strKey, Convert.ToInt32(oVal), PrintCode.SetFocus | PrintCode.Prompt);
					}
				}
			}
		}

		private void refreshButton_Click(object sender, EventArgs e)
		{
			RefreshData();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			layoutControl1 = new LayoutControl();
			controlNavigator1 = new ControlNavigator();
			refreshButton = new SimpleButton();
			labelControl1 = new LabelControl();
			dataNavigator1 = new DataNavigator();
			printButton = new SimpleButton();
			layoutControlGroup1 = new LayoutControlGroup();
			dataNavigatorLayout = new LayoutControlItem();
			layoutControlItem1 = new LayoutControlItem();
			emptySpaceItem1 = new EmptySpaceItem();
			layoutControlItemPrint = new LayoutControlItem();
			layoutControlItem2 = new LayoutControlItem();
			controlNavigatorLayout = new LayoutControlItem();
			((ISupportInitialize) (layoutControl1)).BeginInit();
			layoutControl1.SuspendLayout();
			((ISupportInitialize) (layoutControlGroup1)).BeginInit();
			((ISupportInitialize) (dataNavigatorLayout)).BeginInit();
			((ISupportInitialize) (layoutControlItem1)).BeginInit();
			((ISupportInitialize) (emptySpaceItem1)).BeginInit();
			((ISupportInitialize) (layoutControlItemPrint)).BeginInit();
			((ISupportInitialize) (layoutControlItem2)).BeginInit();
			((ISupportInitialize) (controlNavigatorLayout)).BeginInit();
			SuspendLayout();
			// 
			// layoutControl1
			// 
			layoutControl1.Controls.Add(controlNavigator1);
			layoutControl1.Controls.Add(refreshButton);
			layoutControl1.Controls.Add(labelControl1);
			layoutControl1.Controls.Add(dataNavigator1);
			layoutControl1.Controls.Add(printButton);
			layoutControl1.Dock = DockStyle.Fill;
			layoutControl1.Location = new Point(0, 0);
			layoutControl1.Name = "layoutControl1";
			layoutControl1.Root = layoutControlGroup1;
			layoutControl1.Size = new Size(645, 549);
			layoutControl1.TabIndex = 0;
			layoutControl1.Text = "layoutControl1";
			// 
			// controlNavigator1
			// 
			controlNavigator1.Buttons.Append.Hint = "Add a Record";
			controlNavigator1.Buttons.Append.Visible = false;
			controlNavigator1.Buttons.CancelEdit.Hint = "Reset/Undo";
			controlNavigator1.Buttons.CancelEdit.ImageIndex = 11;
			controlNavigator1.Buttons.CancelEdit.Visible = false;
			controlNavigator1.Buttons.Edit.Visible = false;
			controlNavigator1.Buttons.EndEdit.Visible = false;
			controlNavigator1.Buttons.First.Hint = "Go to First Record";
			controlNavigator1.Buttons.Last.Hint = "Go to Last Record";
			controlNavigator1.Buttons.Next.Hint = "Go to Next Record";
			controlNavigator1.Buttons.NextPage.Hint = "Next Page";
			controlNavigator1.Buttons.Prev.Hint = "Go to Previous Record";
			controlNavigator1.Buttons.PrevPage.Hint = "Previous Page";
			controlNavigator1.Buttons.Remove.Hint = "Delete Record";
			controlNavigator1.Buttons.Remove.Visible = false;
			controlNavigator1.CustomButtons.AddRange(new[]
				{
					new NavigatorCustomButton(6, 6, true, true, "Add a Record", "Add"),
					new NavigatorCustomButton(7, 6, true, true, "Save and New", "SaveAndNew"),
					new NavigatorCustomButton(8, 7, true, true, "Delete Record", "Delete"),
					new NavigatorCustomButton(9, 9, true, true, "Apply Changes", "ApplyChanges"),
					new NavigatorCustomButton(10, 11, true, true, "Reset/Undo", "Undo"),
				});
			controlNavigator1.Location = new Point(205, 12);
			controlNavigator1.Name = "controlNavigator1";
			controlNavigator1.ShowToolTips = true;
			controlNavigator1.Size = new Size(259, 19);
			controlNavigator1.StyleController = layoutControl1;
			controlNavigator1.TabIndex = 5;
			controlNavigator1.Text = "controlNavigator1";
			controlNavigator1.TextLocation = NavigatorButtonsTextLocation.Center;
			controlNavigator1.Visible = false;
			controlNavigator1.ButtonClick += controlNavigator1_ButtonClick;
			// 
			// refreshButton
			// 
			refreshButton.AutoWidthInLayoutControl = true;
			refreshButton.Image = Resources.refresh_16;
			refreshButton.Location = new Point(565, 12);
			refreshButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			refreshButton.Name = "refreshButton";
			refreshButton.Size = new Size(68, 22);
			refreshButton.StyleController = layoutControl1;
			refreshButton.TabIndex = 7;
			refreshButton.Text = "Refresh";
			refreshButton.Click += refreshButton_Click;
			// 
			// labelControl1
			// 
			labelControl1.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			labelControl1.Appearance.Options.UseFont = true;
			labelControl1.Appearance.Options.UseTextOptions = true;
			labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			labelControl1.AutoSizeMode = LabelAutoSizeMode.Vertical;
			labelControl1.Location = new Point(12, 38);
			labelControl1.Name = "labelControl1";
			labelControl1.Size = new Size(621, 13);
			labelControl1.StyleController = layoutControl1;
			labelControl1.TabIndex = 5;
			labelControl1.Text = "{0}";
			// 
			// dataNavigator1
			// 
			dataNavigator1.Buttons.Append.Hint = "Add a Record";
			dataNavigator1.Buttons.CancelEdit.Hint = "Reset/Undo";
			dataNavigator1.Buttons.CancelEdit.ImageIndex = 11;
			dataNavigator1.Buttons.EndEdit.Hint = "Apply Changes";
			dataNavigator1.Buttons.First.Hint = "Go to First Record";
			dataNavigator1.Buttons.Last.Hint = "Go to Last Record";
			dataNavigator1.Buttons.Next.Hint = "Go to Next Record";
			dataNavigator1.Buttons.NextPage.Hint = "Next Page";
			dataNavigator1.Buttons.Prev.Hint = "Go to Previous Record";
			dataNavigator1.Buttons.PrevPage.Hint = "Previous Page";
			dataNavigator1.Buttons.Remove.Hint = "Delete Record";
			dataNavigator1.CustomButtons.AddRange(new[] {new NavigatorCustomButton(6, 6, true, true, "Save and New", "SaveAndNew")});
			dataNavigator1.Location = new Point(12, 12);
			dataNavigator1.Margin = new System.Windows.Forms.Padding(4);
			dataNavigator1.Name = "dataNavigator1";
			dataNavigator1.ShowToolTips = true;
			dataNavigator1.Size = new Size(189, 19);
			dataNavigator1.StyleController = layoutControl1;
			dataNavigator1.TabIndex = 4;
			dataNavigator1.Text = "dataNavigator1";
			dataNavigator1.ButtonClick += dataNavigator1_ButtonClick;
			// 
			// printButton
			// 
			printButton.AutoWidthInLayoutControl = true;
			printButton.Image = Resources.template_16;
			printButton.Location = new Point(509, 12);
			printButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			printButton.Name = "printButton";
			printButton.Size = new Size(52, 22);
			printButton.StyleController = layoutControl1;
			printButton.TabIndex = 6;
			printButton.Text = "Print";
			printButton.Click += printButton_Click;
			// 
			// layoutControlGroup1
			// 
			layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
			layoutControlGroup1.Items.AddRange(new BaseLayoutItem[]
				{dataNavigatorLayout, layoutControlItem1, emptySpaceItem1, layoutControlItemPrint, layoutControlItem2, controlNavigatorLayout});
			layoutControlGroup1.Location = new Point(0, 0);
			layoutControlGroup1.Name = "layoutControlGroup1";
			layoutControlGroup1.Size = new Size(645, 549);
			layoutControlGroup1.Text = "layoutControlGroup1";
			layoutControlGroup1.TextVisible = false;
			// 
			// dataNavigatorLayout
			// 
			dataNavigatorLayout.AllowHide = false;
			dataNavigatorLayout.Control = dataNavigator1;
			dataNavigatorLayout.CustomizationFormText = "Data Navigator";
			dataNavigatorLayout.Location = new Point(0, 0);
			dataNavigatorLayout.Name = "dataNavigatorLayout";
			dataNavigatorLayout.Size = new Size(193, 26);
			dataNavigatorLayout.Text = "Data Navigator";
			dataNavigatorLayout.TextSize = new Size(0, 0);
			dataNavigatorLayout.TextToControlDistance = 0;
			dataNavigatorLayout.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			layoutControlItem1.Control = labelControl1;
			layoutControlItem1.CustomizationFormText = "layoutControlItem1";
			layoutControlItem1.Location = new Point(0, 26);
			layoutControlItem1.Name = "layoutControlItem1";
			layoutControlItem1.Size = new Size(625, 503);
			layoutControlItem1.Text = "layoutControlItem1";
			layoutControlItem1.TextSize = new Size(0, 0);
			layoutControlItem1.TextToControlDistance = 0;
			layoutControlItem1.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
			emptySpaceItem1.Location = new Point(456, 0);
			emptySpaceItem1.Name = "emptySpaceItem1";
			emptySpaceItem1.Size = new Size(41, 26);
			emptySpaceItem1.Text = "emptySpaceItem1";
			emptySpaceItem1.TextSize = new Size(0, 0);
			// 
			// layoutControlItemPrint
			// 
			layoutControlItemPrint.Control = printButton;
			layoutControlItemPrint.CustomizationFormText = "layoutControlItem2";
			layoutControlItemPrint.Location = new Point(497, 0);
			layoutControlItemPrint.Name = "layoutControlItemPrint";
			layoutControlItemPrint.Size = new Size(56, 26);
			layoutControlItemPrint.Text = "layoutControlItemPrint";
			layoutControlItemPrint.TextSize = new Size(0, 0);
			layoutControlItemPrint.TextToControlDistance = 0;
			layoutControlItemPrint.TextVisible = false;
			// 
			// layoutControlItem2
			// 
			layoutControlItem2.Control = refreshButton;
			layoutControlItem2.CustomizationFormText = "layoutControlItem2";
			layoutControlItem2.Location = new Point(553, 0);
			layoutControlItem2.Name = "layoutControlItem2";
			layoutControlItem2.Size = new Size(72, 26);
			layoutControlItem2.Text = "layoutControlItem2";
			layoutControlItem2.TextSize = new Size(0, 0);
			layoutControlItem2.TextToControlDistance = 0;
			layoutControlItem2.TextVisible = false;
			// 
			// controlNavigatorLayout
			// 
			controlNavigatorLayout.Control = controlNavigator1;
			controlNavigatorLayout.CustomizationFormText = "layoutControlItem3";
			controlNavigatorLayout.Location = new Point(193, 0);
			controlNavigatorLayout.Name = "controlNavigatorLayout";
			controlNavigatorLayout.Size = new Size(263, 26);
			controlNavigatorLayout.Text = "controlNavigatorLayout";
			controlNavigatorLayout.TextSize = new Size(0, 0);
			controlNavigatorLayout.TextToControlDistance = 0;
			controlNavigatorLayout.TextVisible = false;
			controlNavigatorLayout.Visibility = LayoutVisibility.Never;
			// 
			// PropertyPageControl
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(layoutControl1);
			Margin = new System.Windows.Forms.Padding(2);
			Name = "PropertyPageControl";
			Size = new Size(645, 549);
			((ISupportInitialize) (layoutControl1)).EndInit();
			layoutControl1.ResumeLayout(false);
			((ISupportInitialize) (layoutControlGroup1)).EndInit();
			((ISupportInitialize) (dataNavigatorLayout)).EndInit();
			((ISupportInitialize) (layoutControlItem1)).EndInit();
			((ISupportInitialize) (emptySpaceItem1)).EndInit();
			((ISupportInitialize) (layoutControlItemPrint)).EndInit();
			((ISupportInitialize) (layoutControlItem2)).EndInit();
			((ISupportInitialize) (controlNavigatorLayout)).EndInit();
			ResumeLayout(false);
		}
		#endregion

		private LayoutControl layoutControl1;
		private LayoutControlGroup layoutControlGroup1;
		/// <summary>
		/// Holds the BindingSource that GetCurrentObject and most other members read through.
		/// </summary>
		private DataNavigator dataNavigator1;
		private LayoutControlItem dataNavigatorLayout;
		private LabelControl labelControl1;
		private LayoutControlItem layoutControlItem1;
		private SimpleButton printButton;
		private EmptySpaceItem emptySpaceItem1;
		private LayoutControlItem layoutControlItemPrint;

		private SimpleButton refreshButton;
		private LayoutControlItem layoutControlItem2;
		/// <summary>
		/// Starts hidden; SetControlNavigator shows its layout item in place of the data
		/// navigator's.
		/// </summary>
		private ControlNavigator controlNavigator1;
		private LayoutControlItem controlNavigatorLayout;
	}
}
