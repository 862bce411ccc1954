using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.BinControls
{
	/// <summary>
	/// The scheduled (pending) price changes of the current bin, shown in the override issue price
	/// popup of the bin page: the rows of the STATION's PendingPriceList.
	/// </summary>
	public class ScheduledPriceChangeControl : DelayedBindingControl
	{
		private WxGrid wxGrid1;
		private WxGridView wxGridView1;

		public ScheduledPriceChangeControl()
		{
			this.wxGrid1 = new WxGrid();
			this.wxGridView1 = new WxGridView();
			this.wxGrid1.Dock = DockStyle.Fill;
			this.wxGrid1.MainView = this.wxGridView1;
			this.wxGrid1.Name = "wxGrid1";
			this.wxGridView1.GridControl = this.wxGrid1;
			this.wxGridView1.Name = "wxGridView1";
			this.wxGridView1.OptionsView.ShowGroupPanel = false;
			this.Controls.Add(this.wxGrid1);
		}

		protected override void UpdateBindingSource(BindingSource src)
		{
			STATION station = src.Current as STATION;
			if (station != null)
			{
				this.wxGrid1.EntityType = typeof(PendingPrice);
				this.wxGrid1.DataSource = station.PendingPriceList;
			}
		}

		/// <summary>
		/// Commits the cell being edited and the focused row to the pending price list.
		/// </summary>
		public void EndEdit()
		{
			this.wxGridView1.CloseEditor();
			this.wxGridView1.UpdateCurrentRow();
		}
	}
}
