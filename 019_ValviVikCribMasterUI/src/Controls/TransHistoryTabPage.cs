/*
 * Shows TRANS records on a tab page. The grid is created only the first time the page is about to
 * be selected in a parent XtraTabControl. After that, the grid is bound again when a GetFilter
 * subscriber returns a different filter or when a refresh is forced.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraTab;
using ValviVik.CribMaster.BOL.Util;
using DevExpress.XtraGrid;

namespace ValviVik.CribMaster.UI.Controls
{
	public class TransHistoryTabPage : XtraTabPage
	{
		public class TabPageEventArgs : EventArgs
		{
			string _filter;
			public string Filter
			{
				get { return _filter; }
				set { _filter = value; }
			}
		}

		public delegate void TabPageEventHandler(object sender, TabPageEventArgs e);
		public event TabPageEventHandler GetFilter;

		private WxGrid _grid = null;
		private string _filter;
		private Type _type;

		public TransHistoryTabPage()
		{
			// The entity type is resolved once and reused for the grid and for each rebinding.
			_type = WxSystem.DataHelper.GetEntityType("TRANS");
			if (!this.DesignMode)
			{
				this.ParentChanged += new EventHandler(TransHistoryTabPage_ParentChanged);
			}

			this.Text = "Transactions";
		}

		private void TransHistoryTabPage_ParentChanged(object sender, EventArgs e)
		{
			if (!this.DesignMode && this.Parent is XtraTabControl)
			{
				((XtraTabControl)this.Parent).SelectedPageChanging += new TabPageChangingEventHandler(TransHistoryTabPage_SelectedPageChanging);
			}
		}

		private void TransHistoryTabPage_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
		{
			// The parent raises this for every page change, so work is done only when this page is
			// the one being selected.
			if (e.Page == this)
			{
				bool bNeedRefresh = false;
				if (_grid == null)
				{
					_grid = GridViewManager.CreateGrid(_type);
					this.Controls.Add(_grid);
					// The first selection always binds, even if the filter has not changed.
					bNeedRefresh = true;
				}
				Refresh(bNeedRefresh);
			}
		}
		
		public void Refresh(bool bForceRefresh)
		{
			// Before the page is first selected there is no grid, and Refresh does nothing.
			if (_grid != null)
			{
				bool bFilterChanged = false;

				// The subscriber receives the current filter and may replace it. The grid is bound
				// again only when the filter differs or bForceRefresh is true, so reselecting the
				// page with the same filter keeps the existing rows.
				if (GetFilter != null)
				{
					TabPageEventArgs args = new TabPageEventArgs();
					args.Filter = _filter;
					GetFilter(this, args);
					if (args.Filter != _filter)
					{
						bFilterChanged = true;
						_filter = args.Filter;
					}
				}

				if (bFilterChanged || bForceRefresh)
				{
					ControlFactory.CreateGridBindingSource("TRANS", _grid, _type, _filter);
				}
			}
		}
	}
}
