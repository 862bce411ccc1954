using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Forms
{
	/// <summary>
	/// Lists the reservations that can be filled (approved or partly filled), or, once
	/// InitialItemNumber is set, only those with a line for that item, and lets the user pick one.
	/// </summary>
	public class ReservationSelectForm : XtraForm
	{
		private WxGrid wxGrid1;
		private WxGridView wxGridView1;
		private SimpleButton bOk;
		private SimpleButton bCancel;
		private string _initialItemNumber;

		public ReservationSelectForm()
		{
			this.Text = "Select Reservation";
			this.Size = new System.Drawing.Size(640, 400);

			this.wxGrid1 = new WxGrid();
			this.wxGridView1 = new WxGridView();
			this.wxGrid1.Dock = DockStyle.Fill;
			this.wxGrid1.MainView = this.wxGridView1;
			this.wxGridView1.GridControl = this.wxGrid1;
			this.wxGridView1.OptionsView.ShowGroupPanel = false;
			this.wxGridView1.DoubleClick += (s, e) => { if (GetSelectedReservation() != null) this.DialogResult = DialogResult.OK; };

			this.bOk = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
			this.bCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
			Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
			buttons.Controls.Add(this.bOk);
			buttons.Controls.Add(this.bCancel);

			this.Controls.Add(this.wxGrid1);
			this.Controls.Add(buttons);
			this.AcceptButton = this.bOk;
			this.CancelButton = this.bCancel;
			// Shown modeless as a notification, the buttons close it themselves.
			this.bOk.Click += (s, e) => { if (!this.Modal) this.Close(); };
			this.bCancel.Click += (s, e) => { if (!this.Modal) this.Close(); };
		}

		/// <summary>
		/// The item the list is narrowed to; setting it reloads the list.
		/// </summary>
		public string InitialItemNumber
		{
			get { return _initialItemNumber; }
			set
			{
				_initialItemNumber = value;
				if (IsHandleCreated)
					LoadReservations();
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			LoadReservations();
		}

		private void LoadReservations()
		{
			string where = "ReservationStatus IN ({0}, {1})";
			object[] args;
			if (string.IsNullOrEmpty(_initialItemNumber))
			{
				args = new object[] { (byte)ReservationStatus.Statuses.Approved, (byte)ReservationStatus.Statuses.Partial };
			}
			else
			{
				where += " AND EXISTS (SELECT * FROM ReservationDetail WHERE ReservationDetail.ReservationNo = Reservation.ReservationNo AND ReservationDetail.ReservationItemNumber = {2})";
				args = new object[] { (byte)ReservationStatus.Statuses.Approved, (byte)ReservationStatus.Statuses.Partial, _initialItemNumber };
			}
			this.wxGrid1.EntityType = typeof(Reservation);
			this.wxGrid1.DataSource = Reservation.GetList(where, "DateRequired", args);
		}

		/// <summary>
		/// The focused reservation, or null when none is.
		/// </summary>
		public Reservation GetSelectedReservation()
		{
			return this.wxGridView1.GetRow(this.wxGridView1.FocusedRowHandle) as Reservation;
		}
	}
}
