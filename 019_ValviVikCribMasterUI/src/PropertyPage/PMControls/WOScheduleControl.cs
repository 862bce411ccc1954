/*
 * Edits one WODefSchedule record on a property page. Designer-built DevExpress editors are bound
 * through wODefScheduleBindingSource to the schedule's properties. PrebindControls fills the
 * lookup lists for reason codes, priorities, interval types, cribs and active assets. When a UI
 * command opens the page, InitializeFromCommand reads the command target and remembers an asset
 * number and/or template number. UpdateBindingSource copies those numbers into the schedule only
 * if it is new. Glyph buttons open the linked asset, template or work order page through the
 * Dispatcher, and Delete buttons clear their field.
 */
using Csla.WORMapper;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.PropertyPage.PMControls;

public class WOScheduleControl : DelayedBindingControl
{
	/// <summary>
	/// Asset lookup rows, ordered by ASSETID. UpdateBindingSource assigns them to the asset lookup
	/// only while that lookup still has no data source.
	/// </summary>
	private IList _assetList;

	/// <summary>
	/// InitializeFromCommand sets this so it reads the command context only once.
	/// UpdateBindingSource clears it after applying the numbers, so they reach at most one new
	/// schedule.
	/// </summary>
	private bool _bInitializedFromCommand;

	/// <summary>
	/// Null or 0 means no value, and the matching schedule field is then left untouched.
	/// </summary>
	private int? _assetNo;

	private int? _WODefNo;

	private System.ComponentModel.IContainer components;

	private LayoutControl mainLayoutControl;

	private NullableTextEdit nextRunUnitsNullableTextEdit;

	private WxGridLookUpEdit assetNoGridLookUpEdit;

	private LookUpEdit partsCribLookUpEdit;

	private PopupGridEdit woDefPopUpGridEdit;

	private ComboBoxEdit priorityComboBoxEdit;

	private CheckEdit wODefScheduleInactiveCheckEdit;

	private TextEdit wODescriptionTextEdit;

	private ButtonEdit wOIDButtonEdit;

	private TextEdit wONoTextEdit;

	private TextEdit overrideNextRunUnitsTextEdit;

	private TextEdit baseRunUnitsTextEdit;

	private DateEdit overrideNextWODateDateEdit;

	private DateEdit baseDateDateEdit;

	private TextEdit lastRunUnitsTextEdit;

	private DateEdit nextWODateDateEdit;

	private DateEdit lastWODateDateEdit;

	private LabelControl labelControl1;

	private SpinEdit ovrWODueDaysSpinEdit;

	private LookUpEdit reasonCodeLookUpEdit;

	private TextEdit runUnitsIntervalTextEdit;

	private CheckEdit floatScheduleCheckEdit;

	private ComboBoxEdit intervalTypeObjectComboBoxEdit;

	private TextEdit intervalTextEdit;

	private TextEdit assetDescriptionTextEdit;

	private TextEdit wODefDescriptionTextEdit;

	private TextEdit wODefIDTextEdit;

	private TextEdit wODefScheduleNoTextEdit;

	private LayoutControlGroup mainLayoutControlGroup;

	private LayoutControlGroup layoutControlGroup1;

	private LayoutControlItem layoutControlItem1;

	private LayoutControlItem layoutControlItem2;

	private LayoutControlItem layoutControlItem3;

	private LayoutControlItem layoutControlItem5;

	private LayoutControlItem layoutControlItem7;

	private LayoutControlItem layoutControlItem8;

	private LayoutControlItem layoutControlItem9;

	private LayoutControlItem layoutControlItem10;

	private LayoutControlItem layoutControlItem11;

	private LayoutControlItem layoutControlItem12;

	private LayoutControlItem layoutControlItem13;

	private LayoutControlItem layoutControlItem14;

	private LayoutControlItem layoutControlItem15;

	private LayoutControlItem layoutControlItem16;

	private LayoutControlItem layoutControlItem17;

	private LayoutControlItem layoutControlItem18;

	private LayoutControlItem layoutControlItem20;

	private LayoutControlItem layoutControlItem21;

	private LayoutControlItem layoutControlItem22;

	private LayoutControlItem layoutControlItem23;

	private LayoutControlItem layoutControlItem24;

	private LayoutControlItem layoutControlItem25;

	private LayoutControlItem layoutControlItem26;

	private LayoutControlItem layoutControlItem27;

	private LayoutControlItem layoutControlItem6;

	private LayoutControlItem layoutControlItem28;

	private LayoutControlItem layoutControlItem29;

	private EmptySpaceItem emptySpaceItem1;

	private EmptySpaceItem emptySpaceItem2;

	private BindingSource wODefScheduleBindingSource;

	private BindingSource reasonCodeBindingSource;

	private WxGridView assetNoGridLookUpEditView;

	private EmptySpaceItem emptySpaceItem3;

	private EmptySpaceItem emptySpaceItem4;

	public WOScheduleControl()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Loads every lookup source. When the asset list implements IListServer, the grid lookup is
	/// switched to server mode. The call to InitializeFromCommand comes last, so the command
	/// target's numbers are waiting for UpdateBindingSource.
	/// </summary>
	protected override void PrebindControls()
	{
		reasonCodeBindingSource.DataSource = CribMaster.Data.ReasonCode.ReasonCodeCache.GetList();
		priorityComboBoxEdit.Properties.Items.AddRange(CribMaster.Data.NameValueLists.WODefSchedulePriorityList.GetList());
		intervalTypeObjectComboBoxEdit.Properties.Items.AddRange(CribMaster.Data.NameValueLists.IntervalTypeList.GetList());
		((RepositoryItemLookUpEditBase)(object)partsCribLookUpEdit.Properties).DataSource = CribMaster.Data.Crib.GetAllCachedCribs(true);
		ColumnEditHelper.InitTableLookupEditor((RepositoryItemGridLookUpEdit)(object)assetNoGridLookUpEdit.Properties, typeof(CribMaster.Data.Asset), "Asset ID");
		_assetList = CribMaster.BOL.Util.ObjectListFactory.GetLookupList(typeof(CribMaster.Data.Asset), "NOT ASSETINACTIVE={0}", "ASSETID", true);
		if (_assetList is IListServer)
		{
			assetNoGridLookUpEdit.Properties.ServerMode = true;
		}
		InitializeFromCommand();
	}

	/// <summary>
	/// Null when nothing is bound or the bound item is not a schedule, so handlers check it before
	/// use.
	/// </summary>
	private WODefSchedule CurrentSchedule => wODefScheduleBindingSource.Current as WODefSchedule;

	/// <summary>
	/// Returns early unless the source's current item is a WODefSchedule. Otherwise it binds that
	/// single object and attaches the asset list the first time.
	/// </summary>
	protected override void UpdateBindingSource(BindingSource src)
	{
		if (!(src.Current is WODefSchedule))
		{
			return;
		}
		wODefScheduleBindingSource.DataSource = src.Current;
		if (((RepositoryItemLookUpEditBase)(object)assetNoGridLookUpEdit.Properties).DataSource == null)
		{
			((RepositoryItemLookUpEditBase)(object)assetNoGridLookUpEdit.Properties).DataSource = _assetList;
		}
		// The work order glyph is enabled only when the schedule has a work order object.
		if (CurrentSchedule.WOObject == null)
		{
			((RepositoryItemButtonEdit)wOIDButtonEdit.Properties).Buttons[0].Enabled = false;
		}
		else
		{
			((RepositoryItemButtonEdit)wOIDButtonEdit.Properties).Buttons[0].Enabled = true;
		}
		WODefSchedule wODefSchedule = (WODefSchedule)src.Current;
		// Only new records take the remembered numbers, so opening an existing schedule never
		// overwrites its links. Example: opened from an Asset with AssetNo 42, _WODefNo stays
		// null. GetValueOrDefault() then gives 0 for it, so only AssetNo becomes 42.
		if (_bInitializedFromCommand && ((Csla.Core.BusinessBase)wODefSchedule).IsNew)
		{
			_bInitializedFromCommand = false;
			if (_assetNo.GetValueOrDefault() != 0)
			{
				wODefSchedule.AssetNo = _assetNo;
			}
			if (_WODefNo.GetValueOrDefault() != 0)
			{
				wODefSchedule.WODefNo = _WODefNo;
			}
		}
	}

	/// <summary>
	/// Opens the work order's own property page, keyed by WONo.
	/// </summary>
	private void wOIDButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
	{
		if (e.Button.Kind == ButtonPredefines.Glyph && CurrentSchedule != null && CurrentSchedule.WOObject != null)
		{
			Dispatcher.ExecuteCommand("PropertyPageByKey", this, new PropertyPageViewByKeyCommand.CommandArgs(typeof(CribMaster.Data.WO), CurrentSchedule.WONo));
		}
	}

	/// <summary>
	/// The invoke arguments are null when no command opened the page. In that case nothing is
	/// remembered, but the flag is still set. A schedule target is first replaced by its base
	/// object. The branches are tested in order, so an Asset is matched before ILinkToAsset. The
	/// last branch is reached only when the base object is itself a schedule, and it copies both
	/// numbers.
	/// </summary>
	private void InitializeFromCommand()
	{
		if (_bInitializedFromCommand)
		{
			return;
		}
		_bInitializedFromCommand = true;
		UICommand.InvokeEventArgs invokeEventArgs = AutoLocalContext<UICommand.InvokeEventArgs>.GetCurrent();
		if (invokeEventArgs != null)
		{
			object target = invokeEventArgs.Target;
			if (target is WODefSchedule)
			{
				target = ((WODefSchedule)target).GetBaseObject();
			}
			if (target is CribMaster.Data.Asset)
			{
				_assetNo = ((CribMaster.Data.Asset)target).AssetNo;
			}
			else if (target is ILinkToAsset)
			{
				_assetNo = ((ILinkToAsset)target).AssetNo;
			}
			else if (target is CribMaster.Data.WODef)
			{
				_WODefNo = ((CribMaster.Data.WODef)target).WODefNo;
			}
			else if (target is WODefSchedule)
			{
				_WODefNo = ((WODefSchedule)target).WODefNo;
				_assetNo = ((WODefSchedule)target).AssetNo;
			}
		}
	}

	/// <summary>
	/// Uses the shared crib formatting so this lookup shows cribs the same way as other crib
	/// editors.
	/// </summary>
	private void partsCribLookUpEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
	{
		FormattingHelper.CribLookUpEdit_CustomDisplayText(sender, e);
	}

	/// <summary>
	/// Pairs with the display handler above, turning typed text back into a crib value through the
	/// same helper.
	/// </summary>
	private void partsCribLookUpEdit_ParseEditValue(object sender, ConvertEditValueEventArgs e)
	{
		FormattingHelper.CribLookUpEdit_ParseEditValue(sender, e);
	}

	/// <summary>
	/// The lookup may yield empty text even though the schedule has an asset. One case is an asset
	/// left out of _assetList by its inactive filter. The schedule's own AssetID is shown instead.
	/// </summary>
	private void assetNoGridLookUpEdit_Properties_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
	{
		if (CurrentSchedule != null && CurrentSchedule.AssetObject != null && string.IsNullOrEmpty(e.DisplayText))
		{
			e.DisplayText = CurrentSchedule.AssetID;
		}
	}

	/// <summary>
	/// Opens the template's property page, keyed by the schedule's WODefNo.
	/// </summary>
	private void woDefPopUpGridEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
	{
		if (e.Button.Kind == ButtonPredefines.Glyph && CurrentSchedule != null && CurrentSchedule.WODefObject != null)
		{
			Dispatcher.ExecuteCommand("PropertyPageByKey", this, new PropertyPageViewByKeyCommand.CommandArgs(typeof(CribMaster.Data.WODef), CurrentSchedule.WODefNo));
		}
	}

	/// <summary>
	/// Glyph opens the asset page only when an asset is linked. Delete needs no schedule. Clearing
	/// EditValue lets the AssetNo binding write null back.
	/// </summary>
	private void assetNoGridLookUpEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
	{
		if (e.Button.Kind == ButtonPredefines.Glyph && CurrentSchedule != null && CurrentSchedule.AssetObject != null)
		{
			Dispatcher.ExecuteCommand("PropertyPageByKey", this, new PropertyPageViewByKeyCommand.CommandArgs(typeof(CribMaster.Data.Asset), CurrentSchedule.AssetNo));
		}
		else if (e.Button.Kind == ButtonPredefines.Delete)
		{
			((BaseEdit)assetNoGridLookUpEdit).EditValue = null;
		}
	}

	/// <summary>
	/// Delete clears the base date. The EditValue binding then writes null to BaseDate.
	/// </summary>
	private void baseDateDateEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
	{
		if (e.Button.Kind == ButtonPredefines.Delete)
		{
			((BaseEdit)baseDateDateEdit).EditValue = null;
		}
	}

	/// <summary>
	/// Delete clears the override date, so OverrideNextWODate is bound back to null.
	/// </summary>
	private void overrideNextWODateDateEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
	{
		if (e.Button.Kind == ButtonPredefines.Delete)
		{
			((BaseEdit)overrideNextWODateDateEdit).EditValue = null;
		}
	}

	/// <summary>
	/// Delete clears the override parts crib through the PartsCrib binding.
	/// </summary>
	private void partsCribLookUpEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
	{
		if (e.Button.Kind == ButtonPredefines.Delete)
		{
			((BaseEdit)partsCribLookUpEdit).EditValue = null;
		}
	}

	/// <summary>
	/// components owns both binding sources, so disposing it releases them with the control.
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
	/// Builds the layout and binds each editor's EditValue to the schedule property named in its
	/// Binding. woDefPopUpGridEdit instead binds DisplayText to WODefNo. The last/next dates and
	/// run units, work order fields and descriptions are read-only. It also wires every button and
	/// display-text handler used above.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		mainLayoutControl = new LayoutControl();
		nextRunUnitsNullableTextEdit = new ValviVik.CribMaster.UI.Controls.NullableTextEdit();
		wODefScheduleBindingSource = new System.Windows.Forms.BindingSource(components);
		assetNoGridLookUpEdit = new ValviVik.CribMaster.UI.Controls.WxGridLookUpEdit();
		assetNoGridLookUpEditView = new WxGridView();
		partsCribLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
		woDefPopUpGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
		priorityComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
		wODefScheduleInactiveCheckEdit = new DevExpress.XtraEditors.CheckEdit();
		wODescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
		wOIDButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
		wONoTextEdit = new DevExpress.XtraEditors.TextEdit();
		overrideNextRunUnitsTextEdit = new DevExpress.XtraEditors.TextEdit();
		baseRunUnitsTextEdit = new DevExpress.XtraEditors.TextEdit();
		overrideNextWODateDateEdit = new DevExpress.XtraEditors.DateEdit();
		baseDateDateEdit = new DevExpress.XtraEditors.DateEdit();
		lastRunUnitsTextEdit = new DevExpress.XtraEditors.TextEdit();
		nextWODateDateEdit = new DevExpress.XtraEditors.DateEdit();
		lastWODateDateEdit = new DevExpress.XtraEditors.DateEdit();
		labelControl1 = new DevExpress.XtraEditors.LabelControl();
		ovrWODueDaysSpinEdit = new DevExpress.XtraEditors.SpinEdit();
		reasonCodeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
		reasonCodeBindingSource = new System.Windows.Forms.BindingSource(components);
		runUnitsIntervalTextEdit = new DevExpress.XtraEditors.TextEdit();
		floatScheduleCheckEdit = new DevExpress.XtraEditors.CheckEdit();
		intervalTypeObjectComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
		intervalTextEdit = new DevExpress.XtraEditors.TextEdit();
		assetDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
		wODefDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
		wODefIDTextEdit = new DevExpress.XtraEditors.TextEdit();
		wODefScheduleNoTextEdit = new DevExpress.XtraEditors.TextEdit();
		mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
		layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
		layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
		layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
		layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
		layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
		layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
		layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
		emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
		layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
		layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
		layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
		layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
		emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
		layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
		layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
		layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
		layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
		layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
		layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
		layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
		layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
		layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
		layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
		layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
		layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
		emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
		layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
		layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
		layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
		layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
		layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
		emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
		((System.ComponentModel.ISupportInitialize)mainLayoutControl).BeginInit();
		((System.Windows.Forms.Control)(object)mainLayoutControl).SuspendLayout();
		((System.ComponentModel.ISupportInitialize)nextRunUnitsNullableTextEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)wODefScheduleBindingSource).BeginInit();
		((System.ComponentModel.ISupportInitialize)assetNoGridLookUpEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)assetNoGridLookUpEditView).BeginInit();
		((System.ComponentModel.ISupportInitialize)partsCribLookUpEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)woDefPopUpGridEdit).BeginInit();
		((System.ComponentModel.ISupportInitialize)woDefPopUpGridEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)priorityComboBoxEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)wODefScheduleInactiveCheckEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)wODescriptionTextEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)wOIDButtonEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)wONoTextEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)overrideNextRunUnitsTextEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)baseRunUnitsTextEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)overrideNextWODateDateEdit.Properties.VistaTimeProperties).BeginInit();
		((System.ComponentModel.ISupportInitialize)overrideNextWODateDateEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)baseDateDateEdit.Properties.VistaTimeProperties).BeginInit();
		((System.ComponentModel.ISupportInitialize)baseDateDateEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)lastRunUnitsTextEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)nextWODateDateEdit.Properties.VistaTimeProperties).BeginInit();
		((System.ComponentModel.ISupportInitialize)nextWODateDateEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)lastWODateDateEdit.Properties.VistaTimeProperties).BeginInit();
		((System.ComponentModel.ISupportInitialize)lastWODateDateEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)ovrWODueDaysSpinEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)reasonCodeLookUpEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)reasonCodeBindingSource).BeginInit();
		((System.ComponentModel.ISupportInitialize)runUnitsIntervalTextEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)floatScheduleCheckEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)intervalTypeObjectComboBoxEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)intervalTextEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)assetDescriptionTextEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)wODefDescriptionTextEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)wODefIDTextEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)wODefScheduleNoTextEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)mainLayoutControlGroup).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem8).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem11).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem14).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem7).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem5).BeginInit();
		((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem10).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem9).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem12).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
		((System.ComponentModel.ISupportInitialize)emptySpaceItem2).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem26).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem16).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem20).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem17).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem21).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem18).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem22).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem24).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem25).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem13).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem23).BeginInit();
		((System.ComponentModel.ISupportInitialize)emptySpaceItem4).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem27).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem15).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem6).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem28).BeginInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem29).BeginInit();
		((System.ComponentModel.ISupportInitialize)emptySpaceItem3).BeginInit();
		((System.Windows.Forms.Control)(object)this).SuspendLayout();
		((System.Windows.Forms.Control)(object)mainLayoutControl).Controls.Add((System.Windows.Forms.Control)(object)nextRunUnitsNullableTextEdit);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Controls.Add((System.Windows.Forms.Control)(object)assetNoGridLookUpEdit);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Controls.Add((System.Windows.Forms.Control)(object)partsCribLookUpEdit);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Controls.Add((System.Windows.Forms.Control)(object)woDefPopUpGridEdit);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Controls.Add((System.Windows.Forms.Control)(object)priorityComboBoxEdit);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Controls.Add((System.Windows.Forms.Control)(object)wODefScheduleInactiveCheckEdit);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Controls.Add((System.Windows.Forms.Control)(object)wODescriptionTextEdit);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Controls.Add((System.Windows.Forms.Control)(object)wOIDButtonEdit);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Controls.Add((System.Windows.Forms.Control)(object)wONoTextEdit);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Controls.Add((System.Windows.Forms.Control)(object)overrideNextRunUnitsTextEdit);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Controls.Add((System.Windows.Forms.Control)(object)baseRunUnitsTextEdit);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Controls.Add((System.Windows.Forms.Control)(object)overrideNextWODateDateEdit);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Controls.Add((System.Windows.Forms.Control)(object)baseDateDateEdit);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Controls.Add((System.Windows.Forms.Control)(object)lastRunUnitsTextEdit);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Controls.Add((System.Windows.Forms.Control)(object)nextWODateDateEdit);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Controls.Add((System.Windows.Forms.Control)(object)lastWODateDateEdit);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Controls.Add((System.Windows.Forms.Control)(object)labelControl1);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Controls.Add((System.Windows.Forms.Control)(object)ovrWODueDaysSpinEdit);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Controls.Add((System.Windows.Forms.Control)(object)reasonCodeLookUpEdit);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Controls.Add((System.Windows.Forms.Control)(object)runUnitsIntervalTextEdit);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Controls.Add((System.Windows.Forms.Control)(object)floatScheduleCheckEdit);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Controls.Add((System.Windows.Forms.Control)(object)intervalTypeObjectComboBoxEdit);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Controls.Add((System.Windows.Forms.Control)(object)intervalTextEdit);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Controls.Add((System.Windows.Forms.Control)(object)assetDescriptionTextEdit);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Controls.Add((System.Windows.Forms.Control)(object)wODefDescriptionTextEdit);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Controls.Add((System.Windows.Forms.Control)(object)wODefIDTextEdit);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Controls.Add((System.Windows.Forms.Control)(object)wODefScheduleNoTextEdit);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Dock = System.Windows.Forms.DockStyle.Fill;
		((System.Windows.Forms.Control)(object)mainLayoutControl).Location = new System.Drawing.Point(0, 0);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Margin = new System.Windows.Forms.Padding(4);
		((System.Windows.Forms.Control)(object)mainLayoutControl).Name = "mainLayoutControl";
		mainLayoutControl.Root = mainLayoutControlGroup;
		((System.Windows.Forms.Control)(object)mainLayoutControl).Size = new System.Drawing.Size(802, 622);
		((System.Windows.Forms.Control)(object)mainLayoutControl).TabIndex = 0;
		((System.Windows.Forms.Control)(object)mainLayoutControl).Text = "layoutControl1";
		((System.Windows.Forms.Control)(object)nextRunUnitsNullableTextEdit).DataBindings.Add(new System.Windows.Forms.Binding("EditValue", wODefScheduleBindingSource, "NextRunUnits", true));
		((System.Windows.Forms.Control)(object)nextRunUnitsNullableTextEdit).Location = new System.Drawing.Point(169, 334);
		((System.Windows.Forms.Control)(object)nextRunUnitsNullableTextEdit).Name = "nextRunUnitsNullableTextEdit";
		((DevExpress.XtraEditors.Repository.RepositoryItem)(object)nextRunUnitsNullableTextEdit.Properties).ReadOnly = true;
		((System.Windows.Forms.Control)(object)nextRunUnitsNullableTextEdit).Size = new System.Drawing.Size(221, 22);
		((BaseControl)(object)nextRunUnitsNullableTextEdit).StyleController = mainLayoutControl;
		((System.Windows.Forms.Control)(object)nextRunUnitsNullableTextEdit).TabIndex = 36;
		wODefScheduleBindingSource.DataSource = typeof(CribMaster.Data.WODefSchedule);
		((System.Windows.Forms.Control)(object)assetNoGridLookUpEdit).DataBindings.Add(new System.Windows.Forms.Binding("EditValue", wODefScheduleBindingSource, "AssetNo", true));
		((BaseEdit)assetNoGridLookUpEdit).EditValue = "";
		((System.Windows.Forms.Control)(object)assetNoGridLookUpEdit).Location = new System.Drawing.Point(157, 67);
		((System.Windows.Forms.Control)(object)assetNoGridLookUpEdit).Name = "assetNoGridLookUpEdit";
		((RepositoryItemTextEdit)(object)assetNoGridLookUpEdit.Properties).AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
		((RepositoryItemButtonEdit)(object)assetNoGridLookUpEdit.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[3]
		{
			new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo),
			new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Glyph),
			new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Delete)
		});
		((RepositoryItemLookUpEditBase)(object)assetNoGridLookUpEdit.Properties).DisplayMember = "AssetID";
		((RepositoryItem)(object)assetNoGridLookUpEdit.Properties).NullText = "";
		((RepositoryItemButtonEdit)(object)assetNoGridLookUpEdit.Properties).TextEditStyle = TextEditStyles.Standard;
		((RepositoryItemLookUpEditBase)(object)assetNoGridLookUpEdit.Properties).ValueMember = "AssetNo";
		((RepositoryItemGridLookUpEditBase)(object)assetNoGridLookUpEdit.Properties).View = (DevExpress.XtraGrid.Views.Grid.GridView)(object)assetNoGridLookUpEditView;
		((RepositoryItem)(object)assetNoGridLookUpEdit.Properties).CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(assetNoGridLookUpEdit_Properties_CustomDisplayText);
		((System.Windows.Forms.Control)(object)assetNoGridLookUpEdit).Size = new System.Drawing.Size(194, 22);
		((BaseControl)(object)assetNoGridLookUpEdit).StyleController = mainLayoutControl;
		((System.Windows.Forms.Control)(object)assetNoGridLookUpEdit).TabIndex = 35;
		((ButtonEdit)assetNoGridLookUpEdit).ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(assetNoGridLookUpEdit_ButtonClick);
		assetNoGridLookUpEditView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
		((DevExpress.XtraGrid.Views.Base.BaseView)(object)assetNoGridLookUpEditView).Name = "assetNoGridLookUpEditView";
		assetNoGridLookUpEditView.OptionsSelection.EnableAppearanceFocusedCell = false;
		assetNoGridLookUpEditView.OptionsView.ShowGroupPanel = false;
		((System.Windows.Forms.Control)(object)partsCribLookUpEdit).DataBindings.Add(new System.Windows.Forms.Binding("EditValue", wODefScheduleBindingSource, "PartsCrib", true));
		((System.Windows.Forms.Control)(object)partsCribLookUpEdit).Location = new System.Drawing.Point(157, 171);
		((System.Windows.Forms.Control)(object)partsCribLookUpEdit).Name = "partsCribLookUpEdit";
		((RepositoryItemTextEdit)(object)partsCribLookUpEdit.Properties).AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
		((RepositoryItemButtonEdit)(object)partsCribLookUpEdit.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[2]
		{
			new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo),
			new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Delete)
		});
		partsCribLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[2]
		{
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CribMember", "Crib", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending),
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", 50, "Name")
		});
		((RepositoryItemLookUpEditBase)(object)partsCribLookUpEdit.Properties).DisplayMember = "CribMember";
		((RepositoryItem)(object)partsCribLookUpEdit.Properties).NullText = "";
		((RepositoryItemButtonEdit)(object)partsCribLookUpEdit.Properties).TextEditStyle = TextEditStyles.Standard;
		((RepositoryItemLookUpEditBase)(object)partsCribLookUpEdit.Properties).ValueMember = "CribMember";
		((System.Windows.Forms.Control)(object)partsCribLookUpEdit).Size = new System.Drawing.Size(359, 22);
		((BaseControl)(object)partsCribLookUpEdit).StyleController = mainLayoutControl;
		((System.Windows.Forms.Control)(object)partsCribLookUpEdit).TabIndex = 34;
		((ButtonEdit)partsCribLookUpEdit).ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(partsCribLookUpEdit_ButtonClick);
		((BaseEdit)partsCribLookUpEdit).CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(partsCribLookUpEdit_CustomDisplayText);
		((BaseEdit)partsCribLookUpEdit).ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(partsCribLookUpEdit_ParseEditValue);
		woDefPopUpGridEdit.AutoMinPopupSize = true;
		woDefPopUpGridEdit.AutoUpdateOnPopupClosed = false;
		woDefPopUpGridEdit.ColumnNames = null;
		woDefPopUpGridEdit.ColumnProfileKey = "WODEF-POPUPGRIDEDIT";
		((System.Windows.Forms.Control)(object)woDefPopUpGridEdit).DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", wODefScheduleBindingSource, "WODefNo", true));
		woDefPopUpGridEdit.DataSource = null;
		woDefPopUpGridEdit.DisplayMember = "WODefNo";
		woDefPopUpGridEdit.DisplayText = null;
		woDefPopUpGridEdit.EditValue = null;
		woDefPopUpGridEdit.Filter = null;
		((System.Windows.Forms.Control)(object)woDefPopUpGridEdit).Location = new System.Drawing.Point(248, 38);
		((System.Windows.Forms.Control)(object)woDefPopUpGridEdit).Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
		((System.Windows.Forms.Control)(object)woDefPopUpGridEdit).Name = "woDefPopUpGridEdit";
		((RepositoryItemTextEdit)(object)woDefPopUpGridEdit.Properties).AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
		((RepositoryItemButtonEdit)(object)woDefPopUpGridEdit.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[2]
		{
			new DevExpress.XtraEditors.Controls.EditorButton(),
			new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Glyph)
		});
		woDefPopUpGridEdit.Properties.CloseOnLostFocus = false;
		woDefPopUpGridEdit.Properties.CloseOnOuterMouseClick = false;
		((RepositoryItemPopupBase)(object)woDefPopUpGridEdit.Properties).ShowDropDown = ShowDropDown.DoubleClick;
		((RepositoryItemButtonEdit)(object)woDefPopUpGridEdit.Properties).TextEditStyle = TextEditStyles.Standard;
		((System.Windows.Forms.Control)(object)woDefPopUpGridEdit).Size = new System.Drawing.Size(151, 25);
		woDefPopUpGridEdit.StyleController = null;
		((System.Windows.Forms.Control)(object)woDefPopUpGridEdit).TabIndex = 33;
		woDefPopUpGridEdit.TableName = "WODEF";
		woDefPopUpGridEdit.TextEditStyle = TextEditStyles.Standard;
		woDefPopUpGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(woDefPopUpGridEdit_ButtonClick);
		((System.Windows.Forms.Control)(object)priorityComboBoxEdit).DataBindings.Add(new System.Windows.Forms.Binding("EditValue", wODefScheduleBindingSource, "PriorityObject", true));
		((System.Windows.Forms.Control)(object)priorityComboBoxEdit).Location = new System.Drawing.Point(665, 119);
		((System.Windows.Forms.Control)(object)priorityComboBoxEdit).Margin = new System.Windows.Forms.Padding(4);
		((System.Windows.Forms.Control)(object)priorityComboBoxEdit).Name = "priorityComboBoxEdit";
		((RepositoryItemButtonEdit)(object)priorityComboBoxEdit.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
		{
			new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo)
		});
		((System.Windows.Forms.Control)(object)priorityComboBoxEdit).Size = new System.Drawing.Size(125, 22);
		((BaseControl)(object)priorityComboBoxEdit).StyleController = mainLayoutControl;
		((System.Windows.Forms.Control)(object)priorityComboBoxEdit).TabIndex = 31;
		((System.Windows.Forms.Control)(object)wODefScheduleInactiveCheckEdit).DataBindings.Add(new System.Windows.Forms.Binding("EditValue", wODefScheduleBindingSource, "WODefScheduleInactive", true));
		((System.Windows.Forms.Control)(object)wODefScheduleInactiveCheckEdit).Location = new System.Drawing.Point(12, 197);
		((System.Windows.Forms.Control)(object)wODefScheduleInactiveCheckEdit).Margin = new System.Windows.Forms.Padding(4);
		((System.Windows.Forms.Control)(object)wODefScheduleInactiveCheckEdit).Name = "wODefScheduleInactiveCheckEdit";
		((RepositoryItemCheckEdit)(object)wODefScheduleInactiveCheckEdit.Properties).Caption = "Remove from active schedule list";
		((System.Windows.Forms.Control)(object)wODefScheduleInactiveCheckEdit).Size = new System.Drawing.Size(778, 21);
		((BaseControl)(object)wODefScheduleInactiveCheckEdit).StyleController = mainLayoutControl;
		((System.Windows.Forms.Control)(object)wODefScheduleInactiveCheckEdit).TabIndex = 30;
		((System.Windows.Forms.Control)(object)wODescriptionTextEdit).DataBindings.Add(new System.Windows.Forms.Binding("EditValue", wODefScheduleBindingSource, "WODescription", true));
		((System.Windows.Forms.Control)(object)wODescriptionTextEdit).Location = new System.Drawing.Point(432, 360);
		((System.Windows.Forms.Control)(object)wODescriptionTextEdit).Margin = new System.Windows.Forms.Padding(4);
		((System.Windows.Forms.Control)(object)wODescriptionTextEdit).Name = "wODescriptionTextEdit";
		((DevExpress.XtraEditors.Repository.RepositoryItem)(object)wODescriptionTextEdit.Properties).ReadOnly = true;
		((System.Windows.Forms.Control)(object)wODescriptionTextEdit).Size = new System.Drawing.Size(346, 22);
		((BaseControl)(object)wODescriptionTextEdit).StyleController = mainLayoutControl;
		((System.Windows.Forms.Control)(object)wODescriptionTextEdit).TabIndex = 29;
		((System.Windows.Forms.Control)(object)wOIDButtonEdit).DataBindings.Add(new System.Windows.Forms.Binding("EditValue", wODefScheduleBindingSource, "WOID", true));
		((System.Windows.Forms.Control)(object)wOIDButtonEdit).Location = new System.Drawing.Point(284, 360);
		((System.Windows.Forms.Control)(object)wOIDButtonEdit).Margin = new System.Windows.Forms.Padding(4);
		((System.Windows.Forms.Control)(object)wOIDButtonEdit).Name = "wOIDButtonEdit";
		((RepositoryItemButtonEdit)(object)wOIDButtonEdit.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
		{
			new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Glyph)
		});
		((DevExpress.XtraEditors.Repository.RepositoryItem)(object)wOIDButtonEdit.Properties).ReadOnly = true;
		((System.Windows.Forms.Control)(object)wOIDButtonEdit).Size = new System.Drawing.Size(144, 22);
		((BaseControl)(object)wOIDButtonEdit).StyleController = mainLayoutControl;
		((System.Windows.Forms.Control)(object)wOIDButtonEdit).TabIndex = 28;
		((ButtonEdit)wOIDButtonEdit).ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(wOIDButtonEdit_ButtonClick);
		((System.Windows.Forms.Control)(object)wONoTextEdit).DataBindings.Add(new System.Windows.Forms.Binding("EditValue", wODefScheduleBindingSource, "WONo", true));
		((System.Windows.Forms.Control)(object)wONoTextEdit).Location = new System.Drawing.Point(169, 360);
		((System.Windows.Forms.Control)(object)wONoTextEdit).Margin = new System.Windows.Forms.Padding(4);
		((System.Windows.Forms.Control)(object)wONoTextEdit).Name = "wONoTextEdit";
		((DevExpress.XtraEditors.Repository.RepositoryItem)(object)wONoTextEdit.Properties).ReadOnly = true;
		((System.Windows.Forms.Control)(object)wONoTextEdit).Size = new System.Drawing.Size(111, 22);
		((BaseControl)(object)wONoTextEdit).StyleController = mainLayoutControl;
		((System.Windows.Forms.Control)(object)wONoTextEdit).TabIndex = 27;
		((System.Windows.Forms.Control)(object)overrideNextRunUnitsTextEdit).DataBindings.Add(new System.Windows.Forms.Binding("EditValue", wODefScheduleBindingSource, "OverrideNextRunUnits", true));
		((System.Windows.Forms.Control)(object)overrideNextRunUnitsTextEdit).Location = new System.Drawing.Point(539, 334);
		((System.Windows.Forms.Control)(object)overrideNextRunUnitsTextEdit).Margin = new System.Windows.Forms.Padding(4);
		((System.Windows.Forms.Control)(object)overrideNextRunUnitsTextEdit).Name = "overrideNextRunUnitsTextEdit";
		((System.Windows.Forms.Control)(object)overrideNextRunUnitsTextEdit).Size = new System.Drawing.Size(239, 22);
		((BaseControl)(object)overrideNextRunUnitsTextEdit).StyleController = mainLayoutControl;
		((System.Windows.Forms.Control)(object)overrideNextRunUnitsTextEdit).TabIndex = 26;
		((System.Windows.Forms.Control)(object)baseRunUnitsTextEdit).DataBindings.Add(new System.Windows.Forms.Binding("EditValue", wODefScheduleBindingSource, "BaseRunUnits", true));
		((System.Windows.Forms.Control)(object)baseRunUnitsTextEdit).Location = new System.Drawing.Point(539, 308);
		((System.Windows.Forms.Control)(object)baseRunUnitsTextEdit).Margin = new System.Windows.Forms.Padding(4);
		((System.Windows.Forms.Control)(object)baseRunUnitsTextEdit).Name = "baseRunUnitsTextEdit";
		((System.Windows.Forms.Control)(object)baseRunUnitsTextEdit).Size = new System.Drawing.Size(239, 22);
		((BaseControl)(object)baseRunUnitsTextEdit).StyleController = mainLayoutControl;
		((System.Windows.Forms.Control)(object)baseRunUnitsTextEdit).TabIndex = 25;
		((System.Windows.Forms.Control)(object)overrideNextWODateDateEdit).DataBindings.Add(new System.Windows.Forms.Binding("EditValue", wODefScheduleBindingSource, "OverrideNextWODate", true));
		((BaseEdit)overrideNextWODateDateEdit).EditValue = null;
		((System.Windows.Forms.Control)(object)overrideNextWODateDateEdit).Location = new System.Drawing.Point(539, 282);
		((System.Windows.Forms.Control)(object)overrideNextWODateDateEdit).Margin = new System.Windows.Forms.Padding(4);
		((System.Windows.Forms.Control)(object)overrideNextWODateDateEdit).Name = "overrideNextWODateDateEdit";
		((RepositoryItemButtonEdit)(object)overrideNextWODateDateEdit.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[2]
		{
			new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo),
			new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Delete)
		});
		((RepositoryItemButtonEdit)(object)overrideNextWODateDateEdit.Properties.VistaTimeProperties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
		{
			new DevExpress.XtraEditors.Controls.EditorButton()
		});
		((System.Windows.Forms.Control)(object)overrideNextWODateDateEdit).Size = new System.Drawing.Size(239, 22);
		((BaseControl)(object)overrideNextWODateDateEdit).StyleController = mainLayoutControl;
		((System.Windows.Forms.Control)(object)overrideNextWODateDateEdit).TabIndex = 24;
		((ButtonEdit)overrideNextWODateDateEdit).ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(overrideNextWODateDateEdit_ButtonClick);
		((System.Windows.Forms.Control)(object)baseDateDateEdit).DataBindings.Add(new System.Windows.Forms.Binding("EditValue", wODefScheduleBindingSource, "BaseDate", true));
		((BaseEdit)baseDateDateEdit).EditValue = null;
		((System.Windows.Forms.Control)(object)baseDateDateEdit).Location = new System.Drawing.Point(539, 256);
		((System.Windows.Forms.Control)(object)baseDateDateEdit).Margin = new System.Windows.Forms.Padding(4);
		((System.Windows.Forms.Control)(object)baseDateDateEdit).Name = "baseDateDateEdit";
		((RepositoryItemButtonEdit)(object)baseDateDateEdit.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[2]
		{
			new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo),
			new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Delete)
		});
		((RepositoryItemButtonEdit)(object)baseDateDateEdit.Properties.VistaTimeProperties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
		{
			new DevExpress.XtraEditors.Controls.EditorButton()
		});
		((System.Windows.Forms.Control)(object)baseDateDateEdit).Size = new System.Drawing.Size(239, 22);
		((BaseControl)(object)baseDateDateEdit).StyleController = mainLayoutControl;
		((System.Windows.Forms.Control)(object)baseDateDateEdit).TabIndex = 23;
		((ButtonEdit)baseDateDateEdit).ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(baseDateDateEdit_ButtonClick);
		((System.Windows.Forms.Control)(object)lastRunUnitsTextEdit).DataBindings.Add(new System.Windows.Forms.Binding("EditValue", wODefScheduleBindingSource, "LastRunUnits", true));
		((System.Windows.Forms.Control)(object)lastRunUnitsTextEdit).Location = new System.Drawing.Point(169, 308);
		((System.Windows.Forms.Control)(object)lastRunUnitsTextEdit).Margin = new System.Windows.Forms.Padding(4);
		((System.Windows.Forms.Control)(object)lastRunUnitsTextEdit).Name = "lastRunUnitsTextEdit";
		((DevExpress.XtraEditors.Repository.RepositoryItem)(object)lastRunUnitsTextEdit.Properties).ReadOnly = true;
		((System.Windows.Forms.Control)(object)lastRunUnitsTextEdit).Size = new System.Drawing.Size(221, 22);
		((BaseControl)(object)lastRunUnitsTextEdit).StyleController = mainLayoutControl;
		((System.Windows.Forms.Control)(object)lastRunUnitsTextEdit).TabIndex = 21;
		((System.Windows.Forms.Control)(object)nextWODateDateEdit).DataBindings.Add(new System.Windows.Forms.Binding("EditValue", wODefScheduleBindingSource, "NextWODate", true));
		((BaseEdit)nextWODateDateEdit).EditValue = null;
		((System.Windows.Forms.Control)(object)nextWODateDateEdit).Location = new System.Drawing.Point(169, 282);
		((System.Windows.Forms.Control)(object)nextWODateDateEdit).Margin = new System.Windows.Forms.Padding(4);
		((System.Windows.Forms.Control)(object)nextWODateDateEdit).Name = "nextWODateDateEdit";
		((RepositoryItemButtonEdit)(object)nextWODateDateEdit.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
		{
			new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo)
		});
		((DevExpress.XtraEditors.Repository.RepositoryItem)(object)nextWODateDateEdit.Properties).ReadOnly = true;
		((RepositoryItemButtonEdit)(object)nextWODateDateEdit.Properties.VistaTimeProperties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
		{
			new DevExpress.XtraEditors.Controls.EditorButton()
		});
		((System.Windows.Forms.Control)(object)nextWODateDateEdit).Size = new System.Drawing.Size(221, 22);
		((BaseControl)(object)nextWODateDateEdit).StyleController = mainLayoutControl;
		((System.Windows.Forms.Control)(object)nextWODateDateEdit).TabIndex = 20;
		((System.Windows.Forms.Control)(object)lastWODateDateEdit).DataBindings.Add(new System.Windows.Forms.Binding("EditValue", wODefScheduleBindingSource, "LastWODate", true));
		((BaseEdit)lastWODateDateEdit).EditValue = null;
		((System.Windows.Forms.Control)(object)lastWODateDateEdit).Location = new System.Drawing.Point(169, 256);
		((System.Windows.Forms.Control)(object)lastWODateDateEdit).Margin = new System.Windows.Forms.Padding(4);
		((System.Windows.Forms.Control)(object)lastWODateDateEdit).Name = "lastWODateDateEdit";
		((RepositoryItemButtonEdit)(object)lastWODateDateEdit.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
		{
			new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo)
		});
		((DevExpress.XtraEditors.Repository.RepositoryItem)(object)lastWODateDateEdit.Properties).ReadOnly = true;
		((RepositoryItemButtonEdit)(object)lastWODateDateEdit.Properties.VistaTimeProperties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
		{
			new DevExpress.XtraEditors.Controls.EditorButton()
		});
		((System.Windows.Forms.Control)(object)lastWODateDateEdit).Size = new System.Drawing.Size(221, 22);
		((BaseControl)(object)lastWODateDateEdit).StyleController = mainLayoutControl;
		((System.Windows.Forms.Control)(object)lastWODateDateEdit).TabIndex = 19;
		((System.Windows.Forms.Control)(object)labelControl1).Location = new System.Drawing.Point(248, 145);
		((System.Windows.Forms.Control)(object)labelControl1).Margin = new System.Windows.Forms.Padding(4);
		((System.Windows.Forms.Control)(object)labelControl1).Name = "labelControl1";
		((System.Windows.Forms.Control)(object)labelControl1).Size = new System.Drawing.Size(196, 16);
		labelControl1.StyleController = mainLayoutControl;
		((System.Windows.Forms.Control)(object)labelControl1).TabIndex = 18;
		((System.Windows.Forms.Control)(object)labelControl1).Text = "(Blank = system default of 7 days)";
		((System.Windows.Forms.Control)(object)ovrWODueDaysSpinEdit).DataBindings.Add(new System.Windows.Forms.Binding("EditValue", wODefScheduleBindingSource, "OvrWODueDays", true));
		((BaseEdit)ovrWODueDaysSpinEdit).EditValue = 0m;
		((System.Windows.Forms.Control)(object)ovrWODueDaysSpinEdit).Location = new System.Drawing.Point(157, 145);
		((System.Windows.Forms.Control)(object)ovrWODueDaysSpinEdit).Margin = new System.Windows.Forms.Padding(4);
		((System.Windows.Forms.Control)(object)ovrWODueDaysSpinEdit).Name = "ovrWODueDaysSpinEdit";
		((RepositoryItemSpinEdit)(object)ovrWODueDaysSpinEdit.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
		{
			new DevExpress.XtraEditors.Controls.EditorButton()
		});
		((System.Windows.Forms.Control)(object)ovrWODueDaysSpinEdit).Size = new System.Drawing.Size(87, 22);
		((BaseControl)(object)ovrWODueDaysSpinEdit).StyleController = mainLayoutControl;
		((System.Windows.Forms.Control)(object)ovrWODueDaysSpinEdit).TabIndex = 17;
		((System.Windows.Forms.Control)(object)reasonCodeLookUpEdit).DataBindings.Add(new System.Windows.Forms.Binding("EditValue", wODefScheduleBindingSource, "ReasonCode", true));
		((System.Windows.Forms.Control)(object)reasonCodeLookUpEdit).Location = new System.Drawing.Point(393, 119);
		((System.Windows.Forms.Control)(object)reasonCodeLookUpEdit).Margin = new System.Windows.Forms.Padding(4);
		((System.Windows.Forms.Control)(object)reasonCodeLookUpEdit).Name = "reasonCodeLookUpEdit";
		((RepositoryItemButtonEdit)(object)reasonCodeLookUpEdit.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
		{
			new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo)
		});
		reasonCodeLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[2]
		{
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ReasonCodeMember", "Code"),
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ReasonCodeDescription", 50, "Description")
		});
		((RepositoryItemLookUpEditBase)(object)reasonCodeLookUpEdit.Properties).DataSource = reasonCodeBindingSource;
		((RepositoryItemLookUpEditBase)(object)reasonCodeLookUpEdit.Properties).DisplayMember = "ReasonCodeMember";
		((RepositoryItem)(object)reasonCodeLookUpEdit.Properties).NullText = "";
		((RepositoryItemLookUpEditBase)(object)reasonCodeLookUpEdit.Properties).ValueMember = "ReasonCodeMember";
		((System.Windows.Forms.Control)(object)reasonCodeLookUpEdit).Size = new System.Drawing.Size(123, 22);
		((BaseControl)(object)reasonCodeLookUpEdit).StyleController = mainLayoutControl;
		((System.Windows.Forms.Control)(object)reasonCodeLookUpEdit).TabIndex = 15;
		reasonCodeBindingSource.DataSource = typeof(CribMaster.Data.ReasonCode);
		((System.Windows.Forms.Control)(object)runUnitsIntervalTextEdit).DataBindings.Add(new System.Windows.Forms.Binding("EditValue", wODefScheduleBindingSource, "RunUnitsInterval", true));
		((System.Windows.Forms.Control)(object)runUnitsIntervalTextEdit).Location = new System.Drawing.Point(157, 119);
		((System.Windows.Forms.Control)(object)runUnitsIntervalTextEdit).Margin = new System.Windows.Forms.Padding(4);
		((System.Windows.Forms.Control)(object)runUnitsIntervalTextEdit).Name = "runUnitsIntervalTextEdit";
		((System.Windows.Forms.Control)(object)runUnitsIntervalTextEdit).Size = new System.Drawing.Size(87, 22);
		((BaseControl)(object)runUnitsIntervalTextEdit).StyleController = mainLayoutControl;
		((System.Windows.Forms.Control)(object)runUnitsIntervalTextEdit).TabIndex = 14;
		((System.Windows.Forms.Control)(object)floatScheduleCheckEdit).DataBindings.Add(new System.Windows.Forms.Binding("EditValue", wODefScheduleBindingSource, "FloatSchedule", true));
		((System.Windows.Forms.Control)(object)floatScheduleCheckEdit).Location = new System.Drawing.Point(402, 93);
		((System.Windows.Forms.Control)(object)floatScheduleCheckEdit).Margin = new System.Windows.Forms.Padding(4);
		((System.Windows.Forms.Control)(object)floatScheduleCheckEdit).Name = "floatScheduleCheckEdit";
		((RepositoryItemCheckEdit)(object)floatScheduleCheckEdit.Properties).Caption = "Float schedule based on last completion";
		((System.Windows.Forms.Control)(object)floatScheduleCheckEdit).Size = new System.Drawing.Size(388, 21);
		((BaseControl)(object)floatScheduleCheckEdit).StyleController = mainLayoutControl;
		((System.Windows.Forms.Control)(object)floatScheduleCheckEdit).TabIndex = 13;
		((System.Windows.Forms.Control)(object)intervalTypeObjectComboBoxEdit).DataBindings.Add(new System.Windows.Forms.Binding("EditValue", wODefScheduleBindingSource, "IntervalTypeObject", true));
		((System.Windows.Forms.Control)(object)intervalTypeObjectComboBoxEdit).Location = new System.Drawing.Point(248, 93);
		((System.Windows.Forms.Control)(object)intervalTypeObjectComboBoxEdit).Margin = new System.Windows.Forms.Padding(4);
		((System.Windows.Forms.Control)(object)intervalTypeObjectComboBoxEdit).Name = "intervalTypeObjectComboBoxEdit";
		((RepositoryItemButtonEdit)(object)intervalTypeObjectComboBoxEdit.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
		{
			new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Combo)
		});
		((System.Windows.Forms.Control)(object)intervalTypeObjectComboBoxEdit).Size = new System.Drawing.Size(150, 22);
		((BaseControl)(object)intervalTypeObjectComboBoxEdit).StyleController = mainLayoutControl;
		((System.Windows.Forms.Control)(object)intervalTypeObjectComboBoxEdit).TabIndex = 12;
		((System.Windows.Forms.Control)(object)intervalTextEdit).DataBindings.Add(new System.Windows.Forms.Binding("EditValue", wODefScheduleBindingSource, "Interval", true));
		((System.Windows.Forms.Control)(object)intervalTextEdit).Location = new System.Drawing.Point(157, 93);
		((System.Windows.Forms.Control)(object)intervalTextEdit).Margin = new System.Windows.Forms.Padding(4);
		((System.Windows.Forms.Control)(object)intervalTextEdit).Name = "intervalTextEdit";
		((System.Windows.Forms.Control)(object)intervalTextEdit).Size = new System.Drawing.Size(87, 22);
		((BaseControl)(object)intervalTextEdit).StyleController = mainLayoutControl;
		((System.Windows.Forms.Control)(object)intervalTextEdit).TabIndex = 11;
		((System.Windows.Forms.Control)(object)assetDescriptionTextEdit).DataBindings.Add(new System.Windows.Forms.Binding("EditValue", wODefScheduleBindingSource, "AssetDescription", true));
		((System.Windows.Forms.Control)(object)assetDescriptionTextEdit).Location = new System.Drawing.Point(355, 67);
		((System.Windows.Forms.Control)(object)assetDescriptionTextEdit).Margin = new System.Windows.Forms.Padding(4);
		((System.Windows.Forms.Control)(object)assetDescriptionTextEdit).Name = "assetDescriptionTextEdit";
		((DevExpress.XtraEditors.Repository.RepositoryItem)(object)assetDescriptionTextEdit.Properties).ReadOnly = true;
		((System.Windows.Forms.Control)(object)assetDescriptionTextEdit).Size = new System.Drawing.Size(435, 22);
		((BaseControl)(object)assetDescriptionTextEdit).StyleController = mainLayoutControl;
		((System.Windows.Forms.Control)(object)assetDescriptionTextEdit).TabIndex = 10;
		((System.Windows.Forms.Control)(object)wODefDescriptionTextEdit).DataBindings.Add(new System.Windows.Forms.Binding("EditValue", wODefScheduleBindingSource, "WODefDescription", true));
		((System.Windows.Forms.Control)(object)wODefDescriptionTextEdit).Location = new System.Drawing.Point(403, 38);
		((System.Windows.Forms.Control)(object)wODefDescriptionTextEdit).Margin = new System.Windows.Forms.Padding(4);
		((System.Windows.Forms.Control)(object)wODefDescriptionTextEdit).Name = "wODefDescriptionTextEdit";
		((DevExpress.XtraEditors.Repository.RepositoryItem)(object)wODefDescriptionTextEdit.Properties).ReadOnly = true;
		((System.Windows.Forms.Control)(object)wODefDescriptionTextEdit).Size = new System.Drawing.Size(387, 22);
		((BaseControl)(object)wODefDescriptionTextEdit).StyleController = mainLayoutControl;
		((System.Windows.Forms.Control)(object)wODefDescriptionTextEdit).TabIndex = 8;
		((System.Windows.Forms.Control)(object)wODefIDTextEdit).DataBindings.Add(new System.Windows.Forms.Binding("EditValue", wODefScheduleBindingSource, "WODefID", true));
		((System.Windows.Forms.Control)(object)wODefIDTextEdit).Location = new System.Drawing.Point(157, 38);
		((System.Windows.Forms.Control)(object)wODefIDTextEdit).Margin = new System.Windows.Forms.Padding(4);
		((System.Windows.Forms.Control)(object)wODefIDTextEdit).Name = "wODefIDTextEdit";
		((System.Windows.Forms.Control)(object)wODefIDTextEdit).Size = new System.Drawing.Size(87, 22);
		((BaseControl)(object)wODefIDTextEdit).StyleController = mainLayoutControl;
		((System.Windows.Forms.Control)(object)wODefIDTextEdit).TabIndex = 6;
		((System.Windows.Forms.Control)(object)wODefScheduleNoTextEdit).DataBindings.Add(new System.Windows.Forms.Binding("EditValue", wODefScheduleBindingSource, "WODefScheduleNo", true));
		((System.Windows.Forms.Control)(object)wODefScheduleNoTextEdit).Location = new System.Drawing.Point(157, 12);
		((System.Windows.Forms.Control)(object)wODefScheduleNoTextEdit).Margin = new System.Windows.Forms.Padding(4);
		((System.Windows.Forms.Control)(object)wODefScheduleNoTextEdit).Name = "wODefScheduleNoTextEdit";
		((DevExpress.XtraEditors.Repository.RepositoryItem)(object)wODefScheduleNoTextEdit.Properties).ReadOnly = true;
		((System.Windows.Forms.Control)(object)wODefScheduleNoTextEdit).Size = new System.Drawing.Size(87, 22);
		((BaseControl)(object)wODefScheduleNoTextEdit).StyleController = mainLayoutControl;
		((System.Windows.Forms.Control)(object)wODefScheduleNoTextEdit).TabIndex = 5;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)mainLayoutControlGroup).CustomizationFormText = "layoutControlGroup1";
		((DevExpress.XtraLayout.Utils.BaseItemCollection)(object)mainLayoutControlGroup.Items).AddRange(new DevExpress.XtraLayout.BaseLayoutItem[20]
		{
			layoutControlItem2,
			layoutControlItem3,
			layoutControlItem8,
			layoutControlItem11,
			layoutControlItem14,
			layoutControlItem7,
			layoutControlItem5,
			emptySpaceItem1,
			layoutControlItem10,
			layoutControlItem9,
			layoutControlItem12,
			layoutControlItem1,
			emptySpaceItem2,
			layoutControlGroup1,
			layoutControlItem27,
			layoutControlItem15,
			layoutControlItem6,
			layoutControlItem28,
			layoutControlItem29,
			emptySpaceItem3
		});
		((DevExpress.XtraLayout.BaseLayoutItem)(object)mainLayoutControlGroup).Location = new System.Drawing.Point(0, 0);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)mainLayoutControlGroup).Name = "mainLayoutControlGroup";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)mainLayoutControlGroup).Size = new System.Drawing.Size(802, 622);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)mainLayoutControlGroup).Text = "mainLayoutControlGroup";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)mainLayoutControlGroup).TextVisible = false;
		layoutControlItem2.Control = wODefScheduleNoTextEdit;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem2).CustomizationFormText = "WODef Schedule No:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem2).Location = new System.Drawing.Point(0, 0);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem2).Name = "layoutControlItem2";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem2).Size = new System.Drawing.Size(236, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem2).Text = "No.";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem2).TextSize = new System.Drawing.Size(141, 16);
		layoutControlItem3.Control = wODefIDTextEdit;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem3).CustomizationFormText = "WODef ID:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem3).Location = new System.Drawing.Point(0, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem3).Name = "layoutControlItem3";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem3).Size = new System.Drawing.Size(236, 29);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem3).Text = "Template ID/No";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem3).TextSize = new System.Drawing.Size(141, 16);
		layoutControlItem8.Control = intervalTextEdit;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem8).CustomizationFormText = "Interval:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem8).Location = new System.Drawing.Point(0, 81);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem8).Name = "layoutControlItem8";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem8).Size = new System.Drawing.Size(236, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem8).Text = "Time Interval:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem8).TextSize = new System.Drawing.Size(141, 16);
		layoutControlItem11.Control = runUnitsIntervalTextEdit;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem11).CustomizationFormText = "Run Units Interval:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem11).Location = new System.Drawing.Point(0, 107);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem11).Name = "layoutControlItem11";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem11).Size = new System.Drawing.Size(236, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem11).Text = "Run Units Interval:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem11).TextSize = new System.Drawing.Size(141, 16);
		layoutControlItem14.Control = ovrWODueDaysSpinEdit;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem14).CustomizationFormText = "Ovr WODue Days:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem14).Location = new System.Drawing.Point(0, 133);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem14).Name = "layoutControlItem14";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem14).Size = new System.Drawing.Size(236, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem14).Text = "Days before due";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem14).TextSize = new System.Drawing.Size(141, 16);
		layoutControlItem7.Control = assetDescriptionTextEdit;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem7).CustomizationFormText = "Asset Description:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem7).Location = new System.Drawing.Point(343, 55);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem7).Name = "layoutControlItem7";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem7).Size = new System.Drawing.Size(439, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem7).Text = "Asset Description:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem7).TextSize = new System.Drawing.Size(0, 0);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem7).TextToControlDistance = 0;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem7).TextVisible = false;
		layoutControlItem5.Control = wODefDescriptionTextEdit;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem5).CustomizationFormText = "WODef Description:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem5).Location = new System.Drawing.Point(391, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem5).Name = "layoutControlItem5";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem5).Size = new System.Drawing.Size(391, 29);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem5).Text = "WODef Description:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem5).TextSize = new System.Drawing.Size(0, 0);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem5).TextToControlDistance = 0;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem5).TextVisible = false;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)emptySpaceItem1).CustomizationFormText = "emptySpaceItem1";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)emptySpaceItem1).Location = new System.Drawing.Point(236, 0);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)emptySpaceItem1).Name = "emptySpaceItem1";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)emptySpaceItem1).Size = new System.Drawing.Size(546, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)emptySpaceItem1).Text = "emptySpaceItem1";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)emptySpaceItem1).TextSize = new System.Drawing.Size(0, 0);
		layoutControlItem10.Control = floatScheduleCheckEdit;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem10).CustomizationFormText = "Float Schedule:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem10).Location = new System.Drawing.Point(390, 81);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem10).Name = "layoutControlItem10";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem10).Size = new System.Drawing.Size(392, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem10).Text = "Float Schedule:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem10).TextSize = new System.Drawing.Size(0, 0);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem10).TextToControlDistance = 0;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem10).TextVisible = false;
		layoutControlItem9.Control = intervalTypeObjectComboBoxEdit;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem9).CustomizationFormText = "Interval Type Object:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem9).Location = new System.Drawing.Point(236, 81);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem9).Name = "layoutControlItem9";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem9).Size = new System.Drawing.Size(154, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem9).Text = "Interval Type Object:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem9).TextSize = new System.Drawing.Size(0, 0);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem9).TextToControlDistance = 0;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem9).TextVisible = false;
		layoutControlItem12.Control = reasonCodeLookUpEdit;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem12).CustomizationFormText = "Reason Code:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem12).Location = new System.Drawing.Point(236, 107);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem12).Name = "layoutControlItem12";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem12).Size = new System.Drawing.Size(272, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem12).Text = "Reason Code:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem12).TextSize = new System.Drawing.Size(141, 16);
		layoutControlItem1.Control = labelControl1;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem1).CustomizationFormText = "layoutControlItem1";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem1).Location = new System.Drawing.Point(236, 133);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem1).Name = "layoutControlItem1";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem1).Size = new System.Drawing.Size(200, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem1).Text = "layoutControlItem1";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem1).TextSize = new System.Drawing.Size(0, 0);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem1).TextToControlDistance = 0;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem1).TextVisible = false;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)emptySpaceItem2).CustomizationFormText = "emptySpaceItem2";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)emptySpaceItem2).Location = new System.Drawing.Point(436, 133);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)emptySpaceItem2).Name = "emptySpaceItem2";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)emptySpaceItem2).Size = new System.Drawing.Size(346, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)emptySpaceItem2).Text = "emptySpaceItem2";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)emptySpaceItem2).TextSize = new System.Drawing.Size(0, 0);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlGroup1).CustomizationFormText = "Schedule Calculation";
		((DevExpress.XtraLayout.Utils.BaseItemCollection)(object)layoutControlGroup1.Items).AddRange(new DevExpress.XtraLayout.BaseLayoutItem[12]
		{
			layoutControlItem26,
			layoutControlItem16,
			layoutControlItem20,
			layoutControlItem17,
			layoutControlItem21,
			layoutControlItem18,
			layoutControlItem22,
			layoutControlItem24,
			layoutControlItem25,
			layoutControlItem13,
			layoutControlItem23,
			emptySpaceItem4
		});
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlGroup1).Location = new System.Drawing.Point(0, 210);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlGroup1).Name = "layoutControlGroup1";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlGroup1).Size = new System.Drawing.Size(782, 392);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlGroup1).Text = "Schedule Calculation";
		layoutControlItem26.Control = wODescriptionTextEdit;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem26).CustomizationFormText = "WODescription:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem26).Location = new System.Drawing.Point(408, 104);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem26).Name = "layoutControlItem26";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem26).Size = new System.Drawing.Size(350, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem26).Text = "WODescription:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem26).TextSize = new System.Drawing.Size(0, 0);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem26).TextToControlDistance = 0;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem26).TextVisible = false;
		layoutControlItem16.Control = lastWODateDateEdit;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem16).CustomizationFormText = "Last WODate:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem16).Location = new System.Drawing.Point(0, 0);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem16).Name = "layoutControlItem16";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem16).Size = new System.Drawing.Size(370, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem16).Text = "Last Date:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem16).TextSize = new System.Drawing.Size(141, 16);
		layoutControlItem20.Control = baseDateDateEdit;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem20).CustomizationFormText = "Base Date:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem20).Location = new System.Drawing.Point(370, 0);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem20).Name = "layoutControlItem20";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem20).Size = new System.Drawing.Size(388, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem20).Text = "Base Date:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem20).TextSize = new System.Drawing.Size(141, 16);
		layoutControlItem17.Control = nextWODateDateEdit;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem17).CustomizationFormText = "Next WODate:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem17).Location = new System.Drawing.Point(0, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem17).Name = "layoutControlItem17";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem17).Size = new System.Drawing.Size(370, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem17).Text = "Next Date:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem17).TextSize = new System.Drawing.Size(141, 16);
		layoutControlItem21.Control = overrideNextWODateDateEdit;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem21).CustomizationFormText = "Override Next WODate:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem21).Location = new System.Drawing.Point(370, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem21).Name = "layoutControlItem21";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem21).Size = new System.Drawing.Size(388, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem21).Text = "Override Next Date:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem21).TextSize = new System.Drawing.Size(141, 16);
		layoutControlItem18.Control = lastRunUnitsTextEdit;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem18).CustomizationFormText = "Last Run Units:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem18).Location = new System.Drawing.Point(0, 52);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem18).Name = "layoutControlItem18";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem18).Size = new System.Drawing.Size(370, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem18).Text = "Last Run Units:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem18).TextSize = new System.Drawing.Size(141, 16);
		layoutControlItem22.Control = baseRunUnitsTextEdit;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem22).CustomizationFormText = "Base Run Units:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem22).Location = new System.Drawing.Point(370, 52);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem22).Name = "layoutControlItem22";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem22).Size = new System.Drawing.Size(388, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem22).Text = "Base Run Units:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem22).TextSize = new System.Drawing.Size(141, 16);
		layoutControlItem24.Control = wONoTextEdit;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem24).CustomizationFormText = "WONo:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem24).Location = new System.Drawing.Point(0, 104);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem24).Name = "layoutControlItem24";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem24).Size = new System.Drawing.Size(260, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem24).Text = "Current W.O.:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem24).TextSize = new System.Drawing.Size(141, 16);
		layoutControlItem25.Control = wOIDButtonEdit;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem25).CustomizationFormText = "WOID:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem25).Location = new System.Drawing.Point(260, 104);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem25).Name = "layoutControlItem25";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem25).Size = new System.Drawing.Size(148, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem25).Text = "WOID:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem25).TextSize = new System.Drawing.Size(0, 0);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem25).TextToControlDistance = 0;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem25).TextVisible = false;
		layoutControlItem13.Control = nextRunUnitsNullableTextEdit;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem13).CustomizationFormText = "Next Run Units:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem13).Location = new System.Drawing.Point(0, 78);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem13).Name = "layoutControlItem13";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem13).Size = new System.Drawing.Size(370, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem13).Text = "Next Run Units:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem13).TextSize = new System.Drawing.Size(141, 16);
		layoutControlItem23.Control = overrideNextRunUnitsTextEdit;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem23).CustomizationFormText = "Override Next Run Units:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem23).Location = new System.Drawing.Point(370, 78);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem23).Name = "layoutControlItem23";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem23).Size = new System.Drawing.Size(388, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem23).Text = "Override Next Run Units:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem23).TextSize = new System.Drawing.Size(141, 16);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)emptySpaceItem4).CustomizationFormText = "emptySpaceItem4";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)emptySpaceItem4).Location = new System.Drawing.Point(0, 130);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)emptySpaceItem4).Name = "emptySpaceItem4";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)emptySpaceItem4).Size = new System.Drawing.Size(758, 216);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)emptySpaceItem4).Text = "emptySpaceItem4";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)emptySpaceItem4).TextSize = new System.Drawing.Size(0, 0);
		layoutControlItem27.Control = wODefScheduleInactiveCheckEdit;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem27).CustomizationFormText = "WODef Schedule Inactive:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem27).Location = new System.Drawing.Point(0, 185);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem27).Name = "layoutControlItem27";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem27).Size = new System.Drawing.Size(782, 25);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem27).Text = "WODef Schedule Inactive:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem27).TextSize = new System.Drawing.Size(0, 0);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem27).TextToControlDistance = 0;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem27).TextVisible = false;
		layoutControlItem15.Control = priorityComboBoxEdit;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem15).CustomizationFormText = "Priority:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem15).Location = new System.Drawing.Point(508, 107);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem15).Name = "layoutControlItem15";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem15).Size = new System.Drawing.Size(274, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem15).Text = "Priority:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem15).TextSize = new System.Drawing.Size(141, 16);
		layoutControlItem6.Control = woDefPopUpGridEdit;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem6).CustomizationFormText = "layoutControlItemEnablePM";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem6).Location = new System.Drawing.Point(236, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem6).Name = "layoutControlItem6";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem6).Size = new System.Drawing.Size(155, 29);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem6).Text = "layoutControlItemEnablePM";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem6).TextSize = new System.Drawing.Size(0, 0);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem6).TextToControlDistance = 0;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem6).TextVisible = false;
		layoutControlItem28.Control = partsCribLookUpEdit;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem28).CustomizationFormText = "Override Parts Crib:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem28).Location = new System.Drawing.Point(0, 159);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem28).Name = "layoutControlItem28";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem28).Size = new System.Drawing.Size(508, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem28).Text = "Override Parts Crib:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem28).TextSize = new System.Drawing.Size(141, 16);
		layoutControlItem29.Control = assetNoGridLookUpEdit;
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem29).CustomizationFormText = "Asset ID:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem29).Location = new System.Drawing.Point(0, 55);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem29).Name = "layoutControlItem29";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem29).Size = new System.Drawing.Size(343, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem29).Text = "Asset ID:";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)layoutControlItem29).TextSize = new System.Drawing.Size(141, 16);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)emptySpaceItem3).CustomizationFormText = "emptySpaceItem3";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)emptySpaceItem3).Location = new System.Drawing.Point(508, 159);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)emptySpaceItem3).Name = "emptySpaceItem3";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)emptySpaceItem3).Size = new System.Drawing.Size(274, 26);
		((DevExpress.XtraLayout.BaseLayoutItem)(object)emptySpaceItem3).Text = "emptySpaceItem3";
		((DevExpress.XtraLayout.BaseLayoutItem)(object)emptySpaceItem3).TextSize = new System.Drawing.Size(0, 0);
		((System.Windows.Forms.ContainerControl)(object)this).AutoScaleDimensions = new System.Drawing.SizeF(7f, 16f);
		((System.Windows.Forms.ContainerControl)(object)this).AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		((System.Windows.Forms.Control)(object)this).Controls.Add((System.Windows.Forms.Control)(object)mainLayoutControl);
		((System.Windows.Forms.Control)(object)this).Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
		((System.Windows.Forms.Control)(object)this).Name = "WOScheduleControl";
		((System.Windows.Forms.Control)(object)this).Size = new System.Drawing.Size(802, 622);
		((System.ComponentModel.ISupportInitialize)mainLayoutControl).EndInit();
		((System.Windows.Forms.Control)(object)mainLayoutControl).ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)nextRunUnitsNullableTextEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)wODefScheduleBindingSource).EndInit();
		((System.ComponentModel.ISupportInitialize)assetNoGridLookUpEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)assetNoGridLookUpEditView).EndInit();
		((System.ComponentModel.ISupportInitialize)partsCribLookUpEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)woDefPopUpGridEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)woDefPopUpGridEdit).EndInit();
		((System.ComponentModel.ISupportInitialize)priorityComboBoxEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)wODefScheduleInactiveCheckEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)wODescriptionTextEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)wOIDButtonEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)wONoTextEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)overrideNextRunUnitsTextEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)baseRunUnitsTextEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)overrideNextWODateDateEdit.Properties.VistaTimeProperties).EndInit();
		((System.ComponentModel.ISupportInitialize)overrideNextWODateDateEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)baseDateDateEdit.Properties.VistaTimeProperties).EndInit();
		((System.ComponentModel.ISupportInitialize)baseDateDateEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)lastRunUnitsTextEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)nextWODateDateEdit.Properties.VistaTimeProperties).EndInit();
		((System.ComponentModel.ISupportInitialize)nextWODateDateEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)lastWODateDateEdit.Properties.VistaTimeProperties).EndInit();
		((System.ComponentModel.ISupportInitialize)lastWODateDateEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)ovrWODueDaysSpinEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)reasonCodeLookUpEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)reasonCodeBindingSource).EndInit();
		((System.ComponentModel.ISupportInitialize)runUnitsIntervalTextEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)floatScheduleCheckEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)intervalTypeObjectComboBoxEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)intervalTextEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)assetDescriptionTextEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)wODefDescriptionTextEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)wODefIDTextEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)wODefScheduleNoTextEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)mainLayoutControlGroup).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem8).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem11).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem14).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem7).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem5).EndInit();
		((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem10).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem9).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem12).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
		((System.ComponentModel.ISupportInitialize)emptySpaceItem2).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem26).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem16).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem20).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem17).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem21).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem18).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem22).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem24).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem25).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem13).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem23).EndInit();
		((System.ComponentModel.ISupportInitialize)emptySpaceItem4).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem27).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem15).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem6).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem28).EndInit();
		((System.ComponentModel.ISupportInitialize)layoutControlItem29).EndInit();
		((System.ComponentModel.ISupportInitialize)emptySpaceItem3).EndInit();
		((System.Windows.Forms.Control)(object)this).ResumeLayout(false);
	}
}
