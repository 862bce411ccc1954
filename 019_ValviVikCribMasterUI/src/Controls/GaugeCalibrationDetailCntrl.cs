/*
 * Shows and edits a single GaugeCertify calibration record through gaugeCertifyBindingSource:
 * header fields, status lookups, master gauge pickers, a calibration reference sub-control, a
 * measurements grid and custom fields. PrebindControls fills the lookup lists and wires the popup
 * filters. UpdateBindingSource then rebinds everything to the incoming record, shows or hides
 * tabs, and makes the editors read-only when the record reports itself locked. Editing a
 * measurement cell recomputes the opening and ending statuses and refreshes the bindings. When
 * status prompting is enabled, the record's Saved event is watched; after a save, disposing the
 * control unhooks it and shows a MultiChoiceForm.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Csla.Core;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.Util;

#endregion //Using Directives

namespace ValviVik.CribMaster.UI.Controls
{
	/// <summary>
	/// Detail page that plugs into DelayedBindingControl's binding cycle by overriding
	/// PrebindControls and UpdateBindingSource.
	/// </summary>
	public class GaugeCalibrationDetailCntrl : DelayedBindingControl
	{
		/// <summary>
		/// Set only by EnableStatusChangePromptOnSave(true) and never cleared here; while set,
		/// every record bound in UpdateBindingSource gets its Saved event hooked.
		/// </summary>
		private bool _enableStatusPrompt = false;

		/// <summary>
		/// Holds the object reported by the first Saved event; while it is null, each such event
		/// also subscribes the Disposed handler.
		/// </summary>
		private GaugeCertify _promptTarget = null;
		/// <summary>
		/// The single record whose Saved event is currently subscribed; HookGaugeCertify replaces
		/// it and UnhookGaugeCertify clears it.
		/// </summary>
		private GaugeCertify _hooked = null;
		private ReadOnlyControlCollection _controls = null;
		/// <summary>
		/// Also stops the master gauge popups' Delete buttons from clearing their values.
		/// </summary>
		private bool _bLocked = false; //specifies if the calibration record has been processed

		public GaugeCalibrationDetailCntrl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Passing false does nothing: it neither clears the flag nor unhooks. Passing true also
		/// hooks the record that is already bound, so a record bound before this call is still
		/// watched.
		/// </summary>
		public void EnableStatusChangePromptOnSave(bool bEnable)
		{
			if (bEnable == true)
			{
				_enableStatusPrompt = true;

				//if we don't already have something hooked, hook it
				if (_hooked == null)
				{
					GaugeCertify gc = gaugeCertifyBindingSource.Current as GaugeCertify;
					if (gc != null)
					{
						HookGaugeCertify(gc);
					}
				}
			}
		}

		/// <summary>
		/// Runs on disposal only after a save was observed: it drops the Saved subscription, then
		/// shows a modal MultiChoiceForm.
		/// </summary>
		private void GaugeCalibrationDetailCntrl_Disposed(object sender, EventArgs e)
		{
			UnhookGaugeCertify();

			//now prompt the user
			MultiChoiceForm mcf = new MultiChoiceForm();
			mcf.ShowDialog();
		}

		/// <summary>
		/// Unhooking first keeps at most one record subscribed, so rebinding to another record
		/// moves the subscription rather than adding a second one.
		/// </summary>
		private void HookGaugeCertify(GaugeCertify gc)
		{
			UnhookGaugeCertify();

			_hooked = gc;
			_hooked.Saved += _hooked_Saved;
		}

		/// <summary>
		/// Reads the saved result from e.NewObject; a non-GaugeCertify result is ignored.
		/// </summary>
		private void _hooked_Saved(object sender, Csla.Core.SavedEventArgs e)
		{
			GaugeCertify gc = e.NewObject as GaugeCertify;
			if (gc != null)
			{
				if (_promptTarget == null)
				{
					this.Disposed += GaugeCalibrationDetailCntrl_Disposed;
				}

				if (_promptTarget == null || _promptTarget == gc)
				{
					_promptTarget = gc;
				}
			}
		}

		private void UnhookGaugeCertify()
		{
			if (_hooked != null)
			{
				_hooked.Saved -= _hooked_Saved;
				_hooked = null;
			}
		}

		/// <summary>
		/// Built on first access from every control under this one, because the predicate accepts
		/// all of them. It is not rebuilt, so controls added later stay out of it.
		/// </summary>
		private ReadOnlyControlCollection ROControls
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


		/// <summary>
		/// Enum key/value pairs with short keys match the lookups' ValueMember "Key" and the
		/// nullable short status properties they bind to.
		/// </summary>
		protected override void PrebindControls()
		{
			this.certifyReasonLookUpEdit.Properties.DataSource =
				EnumHelper.GetEnumKeyValuePairs<short, GaugeCertify.CertifyReasons>();

			this.openingStatusLookUpEdit.Properties.DataSource =
				EnumHelper.GetEnumKeyValuePairs<short, GaugeCertify.CertifyStatus>();

			this.endingStatusLookUpEdit.Properties.DataSource =
				EnumHelper.GetEnumKeyValuePairs<short, GaugeCertify.CertifyStatus>();
			
			//make sure to add the filter event handlers
			this.masterGaugePopupGridEdit.PopupGrid.GetDataEvent += popupGrid_GetDataEvent;
			// Both master gauge popups share a single data handler, so they offer the same
			// candidate list.
			this.altMasterGaugePopupGridEdit.PopupGrid.GetDataEvent += popupGrid_GetDataEvent;

            //remove the custom fields tabpage if we have no fields to show
            if (!ContextHelper.CustomFieldManager.HasCustomFields(typeof(GaugeCertify)))
            {
                // Nothing in this control makes the tab visible again; UpdateBindingSource reads
                // this visibility to decide whether the whole tab group is needed.
                this.layoutControlGroup4.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
		}

        /// <summary>
        /// Disables the first custom navigator button of the enclosing PropertyPageControl; if the
        /// control is hosted elsewhere, this does nothing.
        /// </summary>
        private void DisableAddButton()
        {
            var parent = ControlFactory.FindParent<PropertyPageControl>(this);
            if (parent != null)
            {
                parent.DataNavigator.Buttons.CustomButtons[0].Enabled = false;
            }
        }

		/// <summary>
		/// Binds only the current object, not the whole list. When Current is not a GaugeCertify,
		/// only the DataSource is assigned and all the steps below are skipped.
		/// </summary>
		protected override void UpdateBindingSource(BindingSource src)
		{
			gaugeCertifyBindingSource.DataSource = src.Current;

			GaugeCertify gc = src.Current as GaugeCertify;
			if (gc != null)
			{
				//hook any save event
				if (this._enableStatusPrompt == true)
				{
					HookGaugeCertify(gc);
				}

				//Populate the Calibration Reference fields
				CalibrationReference calref = gc.CalReference;
				if (calref == null)
				{
					// A null reference object keeps the sub-control bound instead of leaving it
					// without data.
					calref = CalibrationReference.GetNullReference();
				}

				BindingSource src2 = new BindingSource(calref, "");
				calibrationReferenceControl1.SetBindingSource(src2);

				//populate the grid
				this.gaugeCertifyWxGrid.DataSource = gc.GaugeCertifyDetailList;
				// An empty detail list hides the Measurements tab; any rows show it again.
				if (gc.GaugeCertifyDetailList.Count == 0)
				{
					this.layoutControlGroup3.Visibility = LayoutVisibility.Never;
				}
				else
				{
					this.layoutControlGroup3.Visibility = LayoutVisibility.Always;
				}

				//make sure the MSG controls take up most of the empty space if neither the custom fields
				//or measurements tabs are visible
				if (this.layoutControlGroup4.Visibility == LayoutVisibility.Never &&
					this.layoutControlGroup3.Visibility == LayoutVisibility.Never)
				{
					// With both tabs hidden, the tab group goes away and the notes box loses its
					// designer height cap of 100, because an empty Size means no maximum.
					this.tabbedControlGroup1.Visibility = LayoutVisibility.Never;
					this.generalNotesMemoEdit.MaximumSize = new Size();
				}
				else
				{
					this.tabbedControlGroup1.Visibility = LayoutVisibility.Always;
				}

				//check if locked
				CheckLockedCertification(gc);
                // Runs after every bind of a GaugeCertify, whether or not it is locked.
                DisableAddButton();
			}
		}


		/// <summary>
		/// Unlocking happens only if _controls was already built, which means a locked record was
		/// shown earlier. For example, locked A followed by unlocked B: A builds the list and sets
		/// it read-only, then B finds it and restores editing. With no earlier locked record, the
		/// designer's ReadOnly settings stay untouched.
		/// </summary>
		private void CheckLockedCertification(GaugeCertify gaugeCertify)
		{
			if (gaugeCertify.IsLocked())
			{
				_bLocked = true;

				//set all fields in the detail control to read only
				ROControls.SetReadOnly(true);

				//set the measurements grid to be non editable
				wxGridView1.OptionsBehavior.Editable = false;


			}
            else
            {
                if (_controls != null)
                {
                    _bLocked = false;
                    ROControls.SetReadOnly(false);
                    wxGridView1.OptionsBehavior.Editable = true;
                }
            }
		}

		/// <summary>
		/// reEvaluateStatusProperties()
		/// This function re-evaluates the ending status this object based on the
		/// information of the child objects in the system.  This should be called
		/// when deleting one of the checklist items, or adding a new checklist item.
		/// This is needed because we cached the status at the time the calibration
		/// dialog was created, and we need to be able to handle situations where
		/// the user deletes the last non-conform even for a calibrate/adjust dialog
		/// which should make the status conform at the end.
		/// </summary>
		protected void reEvaluateStatusProperties()
		{
			//recompute the rules for this object
			reCheckOpeningStatus();
			// Opening status is recomputed before the ending statuses; both are written straight
			// into the bound record before the refresh.
			reCheckEndingStatuses();
			refreshStatusProperties();
		}

		protected void reCheckEndingStatuses()
		{
			GaugeCertify cert = gaugeCertifyBindingSource.Current as GaugeCertify;
			if (cert != null)
			{
				// The status enum returned by the record is cast to short? to fit the bound
				// property.
				cert.EndingStatus = (short?)cert.GetPostCalibrationStatus();
			}
		}

		protected void reCheckOpeningStatus()
		{
			GaugeCertify cert = gaugeCertifyBindingSource.Current as GaugeCertify;
			if (cert != null)
			{
				cert.OpeningStatus = (short?)cert.GetPreCalibrationStatus();
			}
		}

		/// <summary>
		/// refreshStatusProperties()
		/// Force the object data to mark itself as dirty and be refreshed.
		/// </summary>
		protected void refreshStatusProperties()
		{
			(gaugeCertifyBindingSource.Current as GaugeCertify).RecheckRules();
			// Passing false refreshes values without a schema change, so the status lookups show
			// the recomputed codes. Current must be a GaugeCertify here, unlike in the two methods
			// above.
			gaugeCertifyBindingSource.ResetBindings(false);
		}

		private void popupGrid_GetDataEvent(object sender, GetDataEventArgs args)
		{            
            // A fresh ItemSerial lookup list is built on each request, filtered by the given
            // expression.
            args.DataSource = ObjectListFactory.GetLookupList(typeof(ItemSerial), "INVENTRY.ITEMTYPE=3");
		}

		private void popupGrid_DeleteButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// Only the Delete button is handled; other buttons keep their default behaviour, and a
			// locked record blocks the clear.
			if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete && !_bLocked)
			{
				((DevExpress.XtraEditors.BaseEdit)sender).EditValue = String.Empty;
			}
		}

		private void GaugeCalibrationDetailCntrl_Load(object sender, EventArgs e)
		{
			GaugeCertify gc = gaugeCertifyBindingSource.Current as GaugeCertify;
			
			// Fills only a missing opening status and only on an unlocked record; the ending
			// status is left as stored.
			if (gc != null && !gc.IsLocked())
			{
				if (gc.OpeningStatus == null)
				{
					reCheckOpeningStatus();
				}	
			}
		}

		private void wxGridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			// Every cell edit triggers a full status recomputation and binding refresh.
			reEvaluateStatusProperties();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
		private DevExpress.XtraEditors.TextEdit reviewedByTextEdit;
		/// <summary>
		/// Holds the single current record; every field binding in InitializeComponent goes through
		/// it.
		/// </summary>
		private System.Windows.Forms.BindingSource gaugeCertifyBindingSource;
		private DevExpress.XtraEditors.TextEdit certifiedByTextEdit;
		private DevExpress.XtraEditors.DateEdit certifyDateDateEdit;
		private DevExpress.XtraEditors.DateEdit dateRecordedDateEdit;
		private DevExpress.XtraEditors.TextEdit serialIDTextEdit;
		private DevExpress.XtraEditors.TextEdit itemDescriptionTextEdit;
		private DevExpress.XtraEditors.TextEdit itemNumberTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
		private DevExpress.XtraEditors.TextEdit previousUsageTextEdit;
		private DevExpress.XtraEditors.LookUpEdit endingStatusLookUpEdit;
		private DevExpress.XtraEditors.LookUpEdit openingStatusLookUpEdit;
		private DevExpress.XtraEditors.LookUpEdit certifyReasonLookUpEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
		private DevExpress.XtraEditors.MemoEdit generalNotesMemoEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private CalibrationReferenceControl calibrationReferenceControl1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
		private DevExpress.XtraEditors.TextEdit masterGaugeDescriptionTextEdit;
		private DevExpress.XtraEditors.TextEdit altMasterGaugeDescriptionTextEdit;
		private PopupGridEdit altMasterGaugePopupGridEdit;
		private PopupGridEdit masterGaugePopupGridEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
		private WxGrid gaugeCertifyWxGrid;
		private WxGridView wxGridView1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		/// <summary>
		/// Assigned to the grid by the designer, but UpdateBindingSource replaces the grid's
		/// DataSource with the record's detail list.
		/// </summary>
		private System.Windows.Forms.BindingSource gaugeCertifyDetailBindingSource;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraLayout.SplitterItem splitterItem1;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
		private CustomFieldsPanel customFieldsPanel1;
		private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;

		/// <summary>
		/// Besides layout, this wires the Load handler, the grid's CellValueChanged and both
		/// popups' ButtonClick; the Disposed handler is added at runtime instead.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.customFieldsPanel1 = new CustomFieldsPanel();
			this.gaugeCertifyWxGrid = new WxGrid();
			this.gaugeCertifyDetailBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.wxGridView1 = new WxGridView();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.masterGaugeDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.gaugeCertifyBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.altMasterGaugeDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.altMasterGaugePopupGridEdit = new PopupGridEdit();
			this.masterGaugePopupGridEdit = new PopupGridEdit();
			this.calibrationReferenceControl1 = new CalibrationReferenceControl();
			this.generalNotesMemoEdit = new DevExpress.XtraEditors.MemoEdit();
			this.previousUsageTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.endingStatusLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.openingStatusLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.certifyReasonLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.reviewedByTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.certifiedByTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.certifyDateDateEdit = new DevExpress.XtraEditors.DateEdit();
			this.dateRecordedDateEdit = new DevExpress.XtraEditors.DateEdit();
			this.serialIDTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.itemDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.itemNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
			this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
			this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
			this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
			this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
			this.mainLayoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gaugeCertifyWxGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gaugeCertifyDetailBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.masterGaugeDescriptionTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gaugeCertifyBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.altMasterGaugeDescriptionTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.altMasterGaugePopupGridEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.altMasterGaugePopupGridEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.masterGaugePopupGridEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.masterGaugePopupGridEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.generalNotesMemoEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.previousUsageTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.endingStatusLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.openingStatusLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.certifyReasonLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.reviewedByTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.certifiedByTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.certifyDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.certifyDateDateEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateRecordedDateEdit.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateRecordedDateEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.serialIDTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemDescriptionTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemNumberTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
			this.SuspendLayout();
			// 
			// mainLayoutControl
			// 
			this.mainLayoutControl.Controls.Add(this.customFieldsPanel1);
			this.mainLayoutControl.Controls.Add(this.gaugeCertifyWxGrid);
			this.mainLayoutControl.Controls.Add(this.masterGaugeDescriptionTextEdit);
			this.mainLayoutControl.Controls.Add(this.altMasterGaugeDescriptionTextEdit);
			this.mainLayoutControl.Controls.Add(this.altMasterGaugePopupGridEdit);
			this.mainLayoutControl.Controls.Add(this.masterGaugePopupGridEdit);
			this.mainLayoutControl.Controls.Add(this.calibrationReferenceControl1);
			this.mainLayoutControl.Controls.Add(this.generalNotesMemoEdit);
			this.mainLayoutControl.Controls.Add(this.previousUsageTextEdit);
			this.mainLayoutControl.Controls.Add(this.endingStatusLookUpEdit);
			this.mainLayoutControl.Controls.Add(this.openingStatusLookUpEdit);
			this.mainLayoutControl.Controls.Add(this.certifyReasonLookUpEdit);
			this.mainLayoutControl.Controls.Add(this.reviewedByTextEdit);
			this.mainLayoutControl.Controls.Add(this.certifiedByTextEdit);
			this.mainLayoutControl.Controls.Add(this.certifyDateDateEdit);
			this.mainLayoutControl.Controls.Add(this.dateRecordedDateEdit);
			this.mainLayoutControl.Controls.Add(this.serialIDTextEdit);
			this.mainLayoutControl.Controls.Add(this.itemDescriptionTextEdit);
			this.mainLayoutControl.Controls.Add(this.itemNumberTextEdit);
			this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
			this.mainLayoutControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.mainLayoutControl.Name = "mainLayoutControl";
			this.mainLayoutControl.Root = this.mainLayoutControlGroup;
			this.mainLayoutControl.Size = new System.Drawing.Size(674, 638);
			this.mainLayoutControl.TabIndex = 0;
			this.mainLayoutControl.Text = "layoutControl1";
			// 
			// customFieldsPanel1
			// 
			this.customFieldsPanel1.AutoUpdateDatasource = true;
			this.customFieldsPanel1.DataSource = null;
			this.customFieldsPanel1.Location = new System.Drawing.Point(24, 516);
			this.customFieldsPanel1.MainLayoutControl = null;
			this.customFieldsPanel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.customFieldsPanel1.Name = "customFieldsPanel1";
			this.customFieldsPanel1.ShowCaption = false;
			this.customFieldsPanel1.Size = new System.Drawing.Size(626, 98);
			this.customFieldsPanel1.TabIndex = 28;
			this.customFieldsPanel1.TableName = null;
			this.customFieldsPanel1.VisibilityIndex = 0;
			// 
			// gaugeCertifyWxGrid
			// 
			this.gaugeCertifyWxGrid.DataSource = this.gaugeCertifyDetailBindingSource;
			this.gaugeCertifyWxGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gaugeCertifyWxGrid.Location = new System.Drawing.Point(24, 516);
			this.gaugeCertifyWxGrid.MainView = this.wxGridView1;
			this.gaugeCertifyWxGrid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gaugeCertifyWxGrid.MasterDetailMode = false;
			this.gaugeCertifyWxGrid.Name = "gaugeCertifyWxGrid";
			this.gaugeCertifyWxGrid.Size = new System.Drawing.Size(626, 98);
			this.gaugeCertifyWxGrid.TabIndex = 27;
			this.gaugeCertifyWxGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.wxGridView1,
			this.gridView1});
			this.gaugeCertifyWxGrid.ViewName = "GAUGECERTIFYDETAIL";
			// 
			// gaugeCertifyDetailBindingSource
			// 
			this.gaugeCertifyDetailBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.GaugeCertifyDetail);
			// 
			// wxGridView1
			// 
			this.wxGridView1.BestFitMaxRowCount = 50;
			this.wxGridView1.ColumnProfileKey = null;
			this.wxGridView1.GridControl = this.gaugeCertifyWxGrid;
			this.wxGridView1.Name = "wxGridView1";
			this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
			this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.AlwaysEnabled;
			this.wxGridView1.OptionsHint.ShowCellHints = false;
			this.wxGridView1.OptionsView.ColumnAutoWidth = false;
			this.wxGridView1.OptionsView.ShowGroupPanel = false;
			this.wxGridView1.TableName = "GaugeCertifyDetail";
			this.wxGridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.wxGridView1_CellValueChanged);
			// 
			// gridView1
			// 
			this.gridView1.GridControl = this.gaugeCertifyWxGrid;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.AlwaysEnabled;
			// 
			// masterGaugeDescriptionTextEdit
			// 
			this.masterGaugeDescriptionTextEdit.CausesValidation = false;
			this.masterGaugeDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gaugeCertifyBindingSource, "MasterGaugeDescription", true));
			this.masterGaugeDescriptionTextEdit.Location = new System.Drawing.Point(213, 280);
			this.masterGaugeDescriptionTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.masterGaugeDescriptionTextEdit.Name = "masterGaugeDescriptionTextEdit";
			this.masterGaugeDescriptionTextEdit.Properties.ReadOnly = true;
			this.masterGaugeDescriptionTextEdit.Size = new System.Drawing.Size(179, 22);
			this.masterGaugeDescriptionTextEdit.StyleController = this.mainLayoutControl;
			this.masterGaugeDescriptionTextEdit.TabIndex = 26;
			// 
			// gaugeCertifyBindingSource
			// 
			this.gaugeCertifyBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.GaugeCertify);
			// 
			// altMasterGaugeDescriptionTextEdit
			// 
			this.altMasterGaugeDescriptionTextEdit.CausesValidation = false;
			this.altMasterGaugeDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gaugeCertifyBindingSource, "AltMasterGaugeDescription", true));
			this.altMasterGaugeDescriptionTextEdit.Location = new System.Drawing.Point(213, 309);
			this.altMasterGaugeDescriptionTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.altMasterGaugeDescriptionTextEdit.Name = "altMasterGaugeDescriptionTextEdit";
			this.altMasterGaugeDescriptionTextEdit.Properties.ReadOnly = true;
			this.altMasterGaugeDescriptionTextEdit.Size = new System.Drawing.Size(179, 22);
			this.altMasterGaugeDescriptionTextEdit.StyleController = this.mainLayoutControl;
			this.altMasterGaugeDescriptionTextEdit.TabIndex = 25;
			// 
			// altMasterGaugePopupGridEdit
			// 
			this.altMasterGaugePopupGridEdit.AutoMinPopupSize = true;
			this.altMasterGaugePopupGridEdit.AutoUpdateOnPopupClosed = false;
			this.altMasterGaugePopupGridEdit.ColumnNames = null;
			this.altMasterGaugePopupGridEdit.ColumnProfileKey = "-POPUPGRIDEDIT";
			this.altMasterGaugePopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.gaugeCertifyBindingSource, "AltMasterGaugeID", true));
			this.altMasterGaugePopupGridEdit.DataSource = this.gaugeCertifyBindingSource;
			this.altMasterGaugePopupGridEdit.DisplayMember = "";
			this.altMasterGaugePopupGridEdit.DisplayText = "";
			this.altMasterGaugePopupGridEdit.EditValue = null;
			this.altMasterGaugePopupGridEdit.Filter = null;
			this.altMasterGaugePopupGridEdit.Location = new System.Drawing.Point(49, 309);
			this.altMasterGaugePopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.altMasterGaugePopupGridEdit.Name = "altMasterGaugePopupGridEdit";
			this.altMasterGaugePopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.altMasterGaugePopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.altMasterGaugePopupGridEdit.Properties.CloseOnLostFocus = false;
			this.altMasterGaugePopupGridEdit.Properties.CloseOnOuterMouseClick = false;
			this.altMasterGaugePopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
			this.altMasterGaugePopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.altMasterGaugePopupGridEdit.Size = new System.Drawing.Size(160, 25);
			this.altMasterGaugePopupGridEdit.StyleController = null;
			this.altMasterGaugePopupGridEdit.TabIndex = 24;
			this.altMasterGaugePopupGridEdit.TableName = "";
			this.altMasterGaugePopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.altMasterGaugePopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.popupGrid_DeleteButtonClick);
			// 
			// masterGaugePopupGridEdit
			// 
			this.masterGaugePopupGridEdit.AutoMinPopupSize = true;
			this.masterGaugePopupGridEdit.AutoUpdateOnPopupClosed = false;
			this.masterGaugePopupGridEdit.ColumnNames = null;
			this.masterGaugePopupGridEdit.ColumnProfileKey = "ITEMSERIAL-POPUPGRIDEDIT";
			this.masterGaugePopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.gaugeCertifyBindingSource, "MasterGaugeID", true));
			this.masterGaugePopupGridEdit.DataSource = this.gaugeCertifyBindingSource;
			this.masterGaugePopupGridEdit.DisplayMember = "";
			this.masterGaugePopupGridEdit.DisplayText = "";
			this.masterGaugePopupGridEdit.EditValue = null;
			this.masterGaugePopupGridEdit.Filter = null;
			this.masterGaugePopupGridEdit.Location = new System.Drawing.Point(49, 280);
			this.masterGaugePopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.masterGaugePopupGridEdit.Name = "masterGaugePopupGridEdit";
			this.masterGaugePopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.masterGaugePopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.masterGaugePopupGridEdit.Properties.CloseOnLostFocus = false;
			this.masterGaugePopupGridEdit.Properties.CloseOnOuterMouseClick = false;
			this.masterGaugePopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
			this.masterGaugePopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.masterGaugePopupGridEdit.Size = new System.Drawing.Size(160, 25);
			this.masterGaugePopupGridEdit.StyleController = null;
			this.masterGaugePopupGridEdit.TabIndex = 23;
			this.masterGaugePopupGridEdit.TableName = "";
			this.masterGaugePopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.masterGaugePopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.popupGrid_DeleteButtonClick);
			// 
			// calibrationReferenceControl1
			// 
			this.calibrationReferenceControl1.Location = new System.Drawing.Point(408, 31);
			this.calibrationReferenceControl1.MainLayoutControl = null;
			this.calibrationReferenceControl1.Margin = new System.Windows.Forms.Padding(5);
			this.calibrationReferenceControl1.Name = "calibrationReferenceControl1";
			this.calibrationReferenceControl1.Size = new System.Drawing.Size(254, 315);
			this.calibrationReferenceControl1.TabIndex = 22;
			this.calibrationReferenceControl1.VisibilityIndex = 0;
			// 
			// generalNotesMemoEdit
			// 
			this.generalNotesMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gaugeCertifyBindingSource, "GeneralNotes", true));
			this.generalNotesMemoEdit.EditValue = "";
			this.generalNotesMemoEdit.Location = new System.Drawing.Point(24, 384);
			this.generalNotesMemoEdit.Margin = new System.Windows.Forms.Padding(2);
			this.generalNotesMemoEdit.MaximumSize = new System.Drawing.Size(0, 100);
			this.generalNotesMemoEdit.Name = "generalNotesMemoEdit";
			this.generalNotesMemoEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.generalNotesMemoEdit.Size = new System.Drawing.Size(626, 73);
			this.generalNotesMemoEdit.StyleController = this.mainLayoutControl;
			this.generalNotesMemoEdit.TabIndex = 16;
			// 
			// previousUsageTextEdit
			// 
			this.previousUsageTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gaugeCertifyBindingSource, "PreviousUsage", true));
			this.previousUsageTextEdit.Location = new System.Drawing.Point(212, 220);
			this.previousUsageTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.previousUsageTextEdit.Name = "previousUsageTextEdit";
			this.previousUsageTextEdit.Properties.ReadOnly = true;
			this.previousUsageTextEdit.Size = new System.Drawing.Size(66, 22);
			this.previousUsageTextEdit.StyleController = this.mainLayoutControl;
			this.previousUsageTextEdit.TabIndex = 15;
			// 
			// endingStatusLookUpEdit
			// 
			this.endingStatusLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gaugeCertifyBindingSource, "EndingStatus", true));
			this.endingStatusLookUpEdit.Location = new System.Drawing.Point(212, 194);
			this.endingStatusLookUpEdit.Margin = new System.Windows.Forms.Padding(2);
			this.endingStatusLookUpEdit.Name = "endingStatusLookUpEdit";
			this.endingStatusLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.endingStatusLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value")});
			this.endingStatusLookUpEdit.Properties.DisplayMember = "Value";
			this.endingStatusLookUpEdit.Properties.NullText = "";
			this.endingStatusLookUpEdit.Properties.ShowHeader = false;
			this.endingStatusLookUpEdit.Properties.ValueMember = "Key";
			this.endingStatusLookUpEdit.Size = new System.Drawing.Size(66, 22);
			this.endingStatusLookUpEdit.StyleController = this.mainLayoutControl;
			this.endingStatusLookUpEdit.TabIndex = 14;
			// 
			// openingStatusLookUpEdit
			// 
			this.openingStatusLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gaugeCertifyBindingSource, "OpeningStatus", true));
			this.openingStatusLookUpEdit.Location = new System.Drawing.Point(212, 168);
			this.openingStatusLookUpEdit.Margin = new System.Windows.Forms.Padding(2);
			this.openingStatusLookUpEdit.Name = "openingStatusLookUpEdit";
			this.openingStatusLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.openingStatusLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value")});
			this.openingStatusLookUpEdit.Properties.DisplayMember = "Value";
			this.openingStatusLookUpEdit.Properties.NullText = "";
			this.openingStatusLookUpEdit.Properties.ShowHeader = false;
			this.openingStatusLookUpEdit.Properties.ValueMember = "Key";
			this.openingStatusLookUpEdit.Size = new System.Drawing.Size(66, 22);
			this.openingStatusLookUpEdit.StyleController = this.mainLayoutControl;
			this.openingStatusLookUpEdit.TabIndex = 13;
			// 
			// certifyReasonLookUpEdit
			// 
			this.certifyReasonLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gaugeCertifyBindingSource, "CertifyReason", true));
			this.certifyReasonLookUpEdit.Location = new System.Drawing.Point(212, 142);
			this.certifyReasonLookUpEdit.Margin = new System.Windows.Forms.Padding(2);
			this.certifyReasonLookUpEdit.Name = "certifyReasonLookUpEdit";
			this.certifyReasonLookUpEdit.Properties.Appearance.Options.UseTextOptions = true;
			this.certifyReasonLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.certifyReasonLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Key", "", 20, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default),
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value")});
			this.certifyReasonLookUpEdit.Properties.DisplayMember = "Value";
			this.certifyReasonLookUpEdit.Properties.NullText = "";
			this.certifyReasonLookUpEdit.Properties.ShowHeader = false;
			this.certifyReasonLookUpEdit.Properties.ValueMember = "Key";
			this.certifyReasonLookUpEdit.Size = new System.Drawing.Size(66, 22);
			this.certifyReasonLookUpEdit.StyleController = this.mainLayoutControl;
			this.certifyReasonLookUpEdit.TabIndex = 12;
			// 
			// reviewedByTextEdit
			// 
			this.reviewedByTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gaugeCertifyBindingSource, "ReviewedBy", true));
			this.reviewedByTextEdit.Location = new System.Drawing.Point(212, 116);
			this.reviewedByTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.reviewedByTextEdit.Name = "reviewedByTextEdit";
			this.reviewedByTextEdit.Size = new System.Drawing.Size(192, 22);
			this.reviewedByTextEdit.StyleController = this.mainLayoutControl;
			this.reviewedByTextEdit.TabIndex = 11;
			// 
			// certifiedByTextEdit
			// 
			this.certifiedByTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gaugeCertifyBindingSource, "CertifiedBy", true));
			this.certifiedByTextEdit.Location = new System.Drawing.Point(212, 90);
			this.certifiedByTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.certifiedByTextEdit.Name = "certifiedByTextEdit";
			this.certifiedByTextEdit.Size = new System.Drawing.Size(192, 22);
			this.certifiedByTextEdit.StyleController = this.mainLayoutControl;
			this.certifiedByTextEdit.TabIndex = 10;
			// 
			// certifyDateDateEdit
			// 
			this.certifyDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gaugeCertifyBindingSource, "CertifyDate", true));
			this.certifyDateDateEdit.EditValue = null;
			this.certifyDateDateEdit.Location = new System.Drawing.Point(339, 64);
			this.certifyDateDateEdit.Margin = new System.Windows.Forms.Padding(2);
			this.certifyDateDateEdit.Name = "certifyDateDateEdit";
			this.certifyDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.certifyDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.certifyDateDateEdit.Size = new System.Drawing.Size(65, 22);
			this.certifyDateDateEdit.StyleController = this.mainLayoutControl;
			this.certifyDateDateEdit.TabIndex = 9;
			// 
			// dateRecordedDateEdit
			// 
			this.dateRecordedDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gaugeCertifyBindingSource, "DateRecorded", true));
			this.dateRecordedDateEdit.EditValue = null;
			this.dateRecordedDateEdit.Location = new System.Drawing.Point(212, 64);
			this.dateRecordedDateEdit.Margin = new System.Windows.Forms.Padding(2);
			this.dateRecordedDateEdit.Name = "dateRecordedDateEdit";
			this.dateRecordedDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateRecordedDateEdit.Properties.ReadOnly = true;
			this.dateRecordedDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.dateRecordedDateEdit.Size = new System.Drawing.Size(70, 22);
			this.dateRecordedDateEdit.StyleController = this.mainLayoutControl;
			this.dateRecordedDateEdit.TabIndex = 8;
			// 
			// serialIDTextEdit
			// 
			this.serialIDTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gaugeCertifyBindingSource, "SerialID", true));
			this.serialIDTextEdit.Location = new System.Drawing.Point(212, 38);
			this.serialIDTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.serialIDTextEdit.Name = "serialIDTextEdit";
			this.serialIDTextEdit.Properties.ReadOnly = true;
			this.serialIDTextEdit.Size = new System.Drawing.Size(192, 22);
			this.serialIDTextEdit.StyleController = this.mainLayoutControl;
			this.serialIDTextEdit.TabIndex = 7;
			// 
			// itemDescriptionTextEdit
			// 
			this.itemDescriptionTextEdit.CausesValidation = false;
			this.itemDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gaugeCertifyBindingSource, "ItemDescription", true));
			this.itemDescriptionTextEdit.Location = new System.Drawing.Point(287, 12);
			this.itemDescriptionTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.itemDescriptionTextEdit.Name = "itemDescriptionTextEdit";
			this.itemDescriptionTextEdit.Properties.ReadOnly = true;
			this.itemDescriptionTextEdit.Size = new System.Drawing.Size(117, 22);
			this.itemDescriptionTextEdit.StyleController = this.mainLayoutControl;
			this.itemDescriptionTextEdit.TabIndex = 6;
			// 
			// itemNumberTextEdit
			// 
			this.itemNumberTextEdit.CausesValidation = false;
			this.itemNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.gaugeCertifyBindingSource, "ItemNumber", true));
			this.itemNumberTextEdit.Location = new System.Drawing.Point(212, 12);
			this.itemNumberTextEdit.Margin = new System.Windows.Forms.Padding(2);
			this.itemNumberTextEdit.Name = "itemNumberTextEdit";
			this.itemNumberTextEdit.Properties.ReadOnly = true;
			this.itemNumberTextEdit.Size = new System.Drawing.Size(71, 22);
			this.itemNumberTextEdit.StyleController = this.mainLayoutControl;
			this.itemNumberTextEdit.TabIndex = 5;
			// 
			// mainLayoutControlGroup
			// 
			this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
			this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlItem2,
			this.layoutControlItem4,
			this.layoutControlItem5,
			this.layoutControlItem7,
			this.layoutControlItem8,
			this.layoutControlItem9,
			this.layoutControlItem3,
			this.layoutControlItem6,
			this.layoutControlGroup1,
			this.layoutControlItem18,
			this.emptySpaceItem1,
			this.layoutControlItem10,
			this.layoutControlItem11,
			this.layoutControlItem12,
			this.splitterItem1,
			this.layoutControlGroup2,
			this.tabbedControlGroup1});
			this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
			this.mainLayoutControlGroup.Name = "Root";
			this.mainLayoutControlGroup.Size = new System.Drawing.Size(674, 638);
			this.mainLayoutControlGroup.Text = "Root";
			this.mainLayoutControlGroup.TextVisible = false;
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.itemNumberTextEdit;
			this.layoutControlItem2.CustomizationFormText = "Item Number";
			this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(275, 26);
			this.layoutControlItem2.Text = "Item Number";
			this.layoutControlItem2.TextSize = new System.Drawing.Size(196, 16);
			// 
			// layoutControlItem4
			// 
			this.layoutControlItem4.Control = this.serialIDTextEdit;
			this.layoutControlItem4.CustomizationFormText = "Serial ID";
			this.layoutControlItem4.Location = new System.Drawing.Point(0, 26);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new System.Drawing.Size(396, 26);
			this.layoutControlItem4.Text = "Serial ID";
			this.layoutControlItem4.TextSize = new System.Drawing.Size(196, 16);
			// 
			// layoutControlItem5
			// 
			this.layoutControlItem5.Control = this.dateRecordedDateEdit;
			this.layoutControlItem5.CustomizationFormText = "Date Recorded";
			this.layoutControlItem5.Location = new System.Drawing.Point(0, 52);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new System.Drawing.Size(274, 26);
			this.layoutControlItem5.Text = "Date Recorded";
			this.layoutControlItem5.TextSize = new System.Drawing.Size(196, 16);
			// 
			// layoutControlItem7
			// 
			this.layoutControlItem7.Control = this.certifiedByTextEdit;
			this.layoutControlItem7.CustomizationFormText = "Calibrated By";
			this.layoutControlItem7.Location = new System.Drawing.Point(0, 78);
			this.layoutControlItem7.Name = "layoutControlItem7";
			this.layoutControlItem7.Size = new System.Drawing.Size(396, 26);
			this.layoutControlItem7.Text = "Calibrated By";
			this.layoutControlItem7.TextSize = new System.Drawing.Size(196, 16);
			// 
			// layoutControlItem8
			// 
			this.layoutControlItem8.Control = this.reviewedByTextEdit;
			this.layoutControlItem8.CustomizationFormText = "Reviewed By";
			this.layoutControlItem8.Location = new System.Drawing.Point(0, 104);
			this.layoutControlItem8.Name = "layoutControlItem8";
			this.layoutControlItem8.Size = new System.Drawing.Size(396, 26);
			this.layoutControlItem8.Text = "Reviewed By";
			this.layoutControlItem8.TextSize = new System.Drawing.Size(196, 16);
			// 
			// layoutControlItem9
			// 
			this.layoutControlItem9.Control = this.certifyReasonLookUpEdit;
			this.layoutControlItem9.CustomizationFormText = "Reason for calibration";
			this.layoutControlItem9.Location = new System.Drawing.Point(0, 130);
			this.layoutControlItem9.Name = "layoutControlItem9";
			this.layoutControlItem9.Size = new System.Drawing.Size(270, 26);
			this.layoutControlItem9.Text = "Reason for calibration";
			this.layoutControlItem9.TextSize = new System.Drawing.Size(196, 16);
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.Control = this.itemDescriptionTextEdit;
			this.layoutControlItem3.CustomizationFormText = "Item Description:";
			this.layoutControlItem3.Location = new System.Drawing.Point(275, 0);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Size = new System.Drawing.Size(121, 26);
			this.layoutControlItem3.Text = "Item Description:";
			this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem3.TextToControlDistance = 0;
			this.layoutControlItem3.TextVisible = false;
			// 
			// layoutControlItem6
			// 
			this.layoutControlItem6.Control = this.certifyDateDateEdit;
			this.layoutControlItem6.CustomizationFormText = "Cal Date";
			this.layoutControlItem6.Location = new System.Drawing.Point(274, 52);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Size = new System.Drawing.Size(122, 26);
			this.layoutControlItem6.Text = "Cal Date";
			this.layoutControlItem6.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.layoutControlItem6.TextSize = new System.Drawing.Size(48, 16);
			this.layoutControlItem6.TextToControlDistance = 5;
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.CustomizationFormText = "Master Gauge IDs (if applicable)";
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlItem1,
			this.layoutControlItem14,
			this.layoutControlItem19,
			this.layoutControlItem17});
			this.layoutControlGroup1.Location = new System.Drawing.Point(0, 234);
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
			this.layoutControlGroup1.Size = new System.Drawing.Size(396, 104);
			this.layoutControlGroup1.Text = "Master Gauge IDs (if applicable)";
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.masterGaugePopupGridEdit;
			this.layoutControlItem1.CustomizationFormText = "1st";
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(189, 29);
			this.layoutControlItem1.Text = "1st";
			this.layoutControlItem1.TextSize = new System.Drawing.Size(21, 16);
			// 
			// layoutControlItem14
			// 
			this.layoutControlItem14.Control = this.altMasterGaugePopupGridEdit;
			this.layoutControlItem14.CustomizationFormText = "2nd";
			this.layoutControlItem14.Location = new System.Drawing.Point(0, 29);
			this.layoutControlItem14.Name = "layoutControlItem14";
			this.layoutControlItem14.Size = new System.Drawing.Size(189, 29);
			this.layoutControlItem14.Text = "2nd";
			this.layoutControlItem14.TextSize = new System.Drawing.Size(21, 16);
			// 
			// layoutControlItem19
			// 
			this.layoutControlItem19.Control = this.masterGaugeDescriptionTextEdit;
			this.layoutControlItem19.CustomizationFormText = "Master Gauge Description:";
			this.layoutControlItem19.Location = new System.Drawing.Point(189, 0);
			this.layoutControlItem19.Name = "layoutControlItem19";
			this.layoutControlItem19.Size = new System.Drawing.Size(183, 29);
			this.layoutControlItem19.Text = "Master Gauge Description:";
			this.layoutControlItem19.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem19.TextToControlDistance = 0;
			this.layoutControlItem19.TextVisible = false;
			// 
			// layoutControlItem17
			// 
			this.layoutControlItem17.Control = this.altMasterGaugeDescriptionTextEdit;
			this.layoutControlItem17.CustomizationFormText = "Alt Master Gauge Description:";
			this.layoutControlItem17.Location = new System.Drawing.Point(189, 29);
			this.layoutControlItem17.Name = "layoutControlItem17";
			this.layoutControlItem17.Size = new System.Drawing.Size(183, 29);
			this.layoutControlItem17.Text = "Alt Master Gauge Description:";
			this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem17.TextToControlDistance = 0;
			this.layoutControlItem17.TextVisible = false;
			// 
			// layoutControlItem18
			// 
			this.layoutControlItem18.Control = this.calibrationReferenceControl1;
			this.layoutControlItem18.CustomizationFormText = "Calibration Reference";
			this.layoutControlItem18.Location = new System.Drawing.Point(396, 0);
			this.layoutControlItem18.Name = "layoutControlItem18";
			this.layoutControlItem18.Size = new System.Drawing.Size(258, 338);
			this.layoutControlItem18.Text = "Calibration Reference";
			this.layoutControlItem18.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItem18.TextSize = new System.Drawing.Size(196, 16);
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
			this.emptySpaceItem1.Location = new System.Drawing.Point(270, 130);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(126, 104);
			this.emptySpaceItem1.Text = "emptySpaceItem1";
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem10
			// 
			this.layoutControlItem10.Control = this.openingStatusLookUpEdit;
			this.layoutControlItem10.CustomizationFormText = "Pre-calibration certification status";
			this.layoutControlItem10.Location = new System.Drawing.Point(0, 156);
			this.layoutControlItem10.Name = "layoutControlItem10";
			this.layoutControlItem10.Size = new System.Drawing.Size(270, 26);
			this.layoutControlItem10.Text = "Pre-calibration certification status";
			this.layoutControlItem10.TextSize = new System.Drawing.Size(196, 16);
			// 
			// layoutControlItem11
			// 
			this.layoutControlItem11.Control = this.endingStatusLookUpEdit;
			this.layoutControlItem11.CustomizationFormText = "Post-calibration certification status";
			this.layoutControlItem11.Location = new System.Drawing.Point(0, 182);
			this.layoutControlItem11.Name = "layoutControlItem11";
			this.layoutControlItem11.Size = new System.Drawing.Size(270, 26);
			this.layoutControlItem11.Text = "Post-calibration certification status";
			this.layoutControlItem11.TextSize = new System.Drawing.Size(196, 16);
			// 
			// layoutControlItem12
			// 
			this.layoutControlItem12.Control = this.previousUsageTextEdit;
			this.layoutControlItem12.CustomizationFormText = "Usage since last certification";
			this.layoutControlItem12.Location = new System.Drawing.Point(0, 208);
			this.layoutControlItem12.Name = "layoutControlItem12";
			this.layoutControlItem12.Size = new System.Drawing.Size(270, 26);
			this.layoutControlItem12.Text = "Usage since last certification";
			this.layoutControlItem12.TextSize = new System.Drawing.Size(196, 16);
			// 
			// splitterItem1
			// 
			this.splitterItem1.AllowHotTrack = true;
			this.splitterItem1.CustomizationFormText = "splitterItem1";
			this.splitterItem1.Location = new System.Drawing.Point(0, 461);
			this.splitterItem1.Name = "splitterItem1";
			this.splitterItem1.Size = new System.Drawing.Size(654, 6);
			// 
			// layoutControlGroup2
			// 
			this.layoutControlGroup2.CustomizationFormText = "Certification notes/comments";
			this.layoutControlGroup2.ExpandButtonVisible = true;
			this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlItem13});
			this.layoutControlGroup2.Location = new System.Drawing.Point(0, 338);
			this.layoutControlGroup2.Name = "layoutControlGroup2";
			this.layoutControlGroup2.Size = new System.Drawing.Size(654, 123);
			this.layoutControlGroup2.Text = "Certification notes/comments";
			// 
			// layoutControlItem13
			// 
			this.layoutControlItem13.Control = this.generalNotesMemoEdit;
			this.layoutControlItem13.CustomizationFormText = "Certification notes/comments";
			this.layoutControlItem13.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem13.Name = "layoutControlItem13";
			this.layoutControlItem13.Size = new System.Drawing.Size(630, 77);
			this.layoutControlItem13.Text = "Certification notes/comments";
			this.layoutControlItem13.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem13.TextToControlDistance = 0;
			this.layoutControlItem13.TextVisible = false;
			// 
			// tabbedControlGroup1
			// 
			this.tabbedControlGroup1.CustomizationFormText = "tabbedControlGroup1";
			this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 467);
			this.tabbedControlGroup1.Name = "tabbedControlGroup1";
			this.tabbedControlGroup1.SelectedTabPage = this.layoutControlGroup3;
			this.tabbedControlGroup1.SelectedTabPageIndex = 0;
			this.tabbedControlGroup1.Size = new System.Drawing.Size(654, 151);
			this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlGroup3,
			this.layoutControlGroup4});
			this.tabbedControlGroup1.Text = "tabbedControlGroup1";
			// 
			// layoutControlGroup3
			// 
			this.layoutControlGroup3.CustomizationFormText = "Measurements";
			this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlItem16});
			this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup3.Name = "layoutControlGroup3";
			this.layoutControlGroup3.Size = new System.Drawing.Size(630, 102);
			this.layoutControlGroup3.Text = "Measurements";
			// 
			// layoutControlItem16
			// 
			this.layoutControlItem16.Control = this.gaugeCertifyWxGrid;
			this.layoutControlItem16.CustomizationFormText = "layoutControlItem16";
			this.layoutControlItem16.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem16.MinSize = new System.Drawing.Size(215, 30);
			this.layoutControlItem16.Name = "layoutControlItem16";
			this.layoutControlItem16.Size = new System.Drawing.Size(630, 102);
			this.layoutControlItem16.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem16.Text = "layoutControlItem16";
			this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem16.TextToControlDistance = 0;
			this.layoutControlItem16.TextVisible = false;
			// 
			// layoutControlGroup4
			// 
			this.layoutControlGroup4.CustomizationFormText = "Custom Fields";
			this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlItem15});
			this.layoutControlGroup4.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup4.Name = "layoutControlGroup4";
			this.layoutControlGroup4.Size = new System.Drawing.Size(630, 102);
			this.layoutControlGroup4.Text = "Custom Fields";
			// 
			// layoutControlItem15
			// 
			this.layoutControlItem15.Control = this.customFieldsPanel1;
			this.layoutControlItem15.CustomizationFormText = "layoutControlItem15";
			this.layoutControlItem15.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem15.Name = "layoutControlItem15";
			this.layoutControlItem15.Size = new System.Drawing.Size(630, 102);
			this.layoutControlItem15.Text = "layoutControlItem15";
			this.layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem15.TextToControlDistance = 0;
			this.layoutControlItem15.TextVisible = false;
			// 
			// GaugeCalibrationDetailCntrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mainLayoutControl);
			this.Margin = new System.Windows.Forms.Padding(5);
			this.Name = "GaugeCalibrationDetailCntrl";
			this.Size = new System.Drawing.Size(674, 638);
			this.Load += new System.EventHandler(this.GaugeCalibrationDetailCntrl_Load);
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
			this.mainLayoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gaugeCertifyWxGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gaugeCertifyDetailBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.masterGaugeDescriptionTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gaugeCertifyBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.altMasterGaugeDescriptionTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.altMasterGaugePopupGridEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.altMasterGaugePopupGridEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.masterGaugePopupGridEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.masterGaugePopupGridEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.generalNotesMemoEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.previousUsageTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.endingStatusLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.openingStatusLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.certifyReasonLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reviewedByTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.certifiedByTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.certifyDateDateEdit.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.certifyDateDateEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateRecordedDateEdit.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateRecordedDateEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.serialIDTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemDescriptionTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemNumberTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
