/*
 * Binds a work order's advanced editors to the WO held by an outer binding source. PrebindControls
 * fills the location and crib lookups, and UpdateBindingSource points wOBindingSource at the WO
 * that is current there. The editors then read and write that WO through their data bindings.
 * Ellipsis buttons open the property page for the reservation or inventory item by its displayed
 * key, and Delete buttons clear the crib or location.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;
using Csla.WORMapper;
using ValviVik.CribMaster.UI.Commands;

namespace ValviVik.CribMaster.UI.PropertyPage.WorkOrderControls
{
	public partial class WorkOrderAdvanced : DelayedBindingControl
	{
		public WorkOrderAdvanced()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Returns null until UpdateBindingSource has bound a WO, because the cast yields null for
		/// any other current item.
		/// </summary>
		public Data.WO CurrentWO { get { return wOBindingSource.Current as Data.WO; } }

		protected override void PrebindControls()
		{
			ColumnEditHelper.InitTableLookupEditor(wOLocationIDLookUpEdit.Properties, typeof(Data.WOLocation), "Location ID", true);
			wOLocationIDLookUpEdit.Properties.PopupFormMinSize = PopupGridEdit.GetDefaultPopupMinSize();

			wOLocationBindingSource.DataSource = Data.WOLocation.GetAll("WOLocationID");
			cribBindingSource.DataSource = Data.Crib.GetAll("Crib");

			reservationNoPopupGridEdit.UseNullForEmptyString = true;
		}

		protected override void UpdateBindingSource(BindingSource src)
		{
			// A current item that is not a WO is ignored, so the previously bound order stays in
			// place.
			if (src.Current is Data.WO)
			{
				wOBindingSource.DataSource = src.Current;
				// The manufacturing details group is editable only for orders of the Manufacturing
				// type.
				this.layoutControlGroup1.Enabled = CurrentWO.IsWOType(WOTypes.Manufacturing);
			}
		}

		private void reservationNoPopupGridEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
			{
				// The reservation page is looked up by the editor's display text, which is bound
				// to ReservationNo.
				Dispatcher.ExecuteCommand("PropertyPageByKey", this, new PropertyPageViewByKeyCommand.CommandArgs(typeof(Data.Reservation), reservationNoPopupGridEdit.DisplayText));
			}
		}

		private void partsCribLookUpEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			if (e.Button.Kind == ButtonPredefines.Delete)
				partsCribLookUpEdit.EditValue = null;
		}

		private void outputItemNumberPopupGridEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
			{
				Dispatcher.ExecuteCommand("PropertyPageByKey", this, new PropertyPageViewByKeyCommand.CommandArgs(typeof(Data.INVENTRY), outputItemNumberPopupGridEdit.DisplayText));
			}
		}
		private void wOLocationIDLookUpEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// The location is cleared on the WO itself rather than on the lookup editor.
			if (e.Button.Kind == ButtonPredefines.Delete)
				CurrentWO.WOLocationID = null;
		}

	}
}
