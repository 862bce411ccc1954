/*
 * Shows a bin station's usage history, either its own or, for summary bin types with the checkbox
 * ticked, a summary loaded through SumStationHistory.Get. UpdateBindingSource takes the current
 * station, shows the summary option only for summary bins, and calls RefreshData to rebind both
 * binding sources. _bCanEdit is set only in VisibilityRule, and until then SetReadOnly keeps every
 * control read-only. Summary data is always read-only, and _summaryReadOnly ensures the switch is
 * applied only when the mode changes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using static ValviVik.CribMaster.BOL.WxUser.SecurityManager;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;
using Csla.WORMapper.Util;
using SecurityManager = ValviVik.CribMaster.BOL.WxUser.SecurityManager;

namespace ValviVik.CribMaster.UI.PropertyPage.BinControls
{
	public partial class BinUsageInfoControl : ReadOnlyCapableBindingControl
	{
		private bool _bCanEdit = false;
		private STATION _current = null;
		private STATION _previous = null;
		private SumStationHistory _summary = null;
		private LayoutControlItem[] _items = null;

		public BinUsageInfoControl()
		{
			InitializeComponent();
		}

		public override bool VisibilityRule(object currentDataObject)
		{
			var bAccess = false;
			if (currentDataObject is STATION)
			{
				var station = (STATION)currentDataObject;
				// The edit right is stored in _bCanEdit; the view-only right is checked only when
				// edit is denied.
				bAccess = (_bCanEdit = SecurityManager.Global.CurrentUserHasAccessTo("Crib/Bin:Edit Usage Information", station))
					|| SecurityManager.Global.CurrentUserHasAccessTo("Crib/Bin:Usage Information", station);
			}
			return bAccess;
		}

		protected override void UpdateBindingSource(BindingSource src)
		{
			if (src.Current is STATION)
			{
				_current = (STATION)src.Current;
				// The summary option is offered only for primary or secondary summary bins.
				layoutControlItem1.Visibility = CanShowSummaryData()
					? LayoutVisibility.Always
					: LayoutVisibility.Never;
				RefreshData();
			}
		}

		private bool _summaryReadOnly;
		private void RefreshData()
		{
			if (ShowSummaryData())
			{
				_current.GetStationHistoryFilter(true);
				// The summary is fetched only for a new station or when none is cached, so
				// toggling the checkbox reuses it.
				if (_current != _previous || _summary == null)
				{
					ControlHelper.ExecuteWithCursor(Cursors.WaitCursor, () =>
					{
						_summary = SumStationHistory.Get(_current);
					});
					_previous = _current;
				}
				stationHistoryBindingSource.DataSource = _summary;
				sTATIONBindingSource.DataSource = _summary;
				SetSummaryReadOnly();
			}
			else
			{
				// Restores editability before rebinding to the station's own history.
				SetSummaryReadOnly();
				stationHistoryBindingSource.DataSource = _current.StationHistory;
				sTATIONBindingSource.DataSource = _current;
			}
		}
		private bool ShowSummaryData()
		{
			return checkEditShowSummary.Checked && CanShowSummaryData();
		}
		private bool CanShowSummaryData()
		{
			return _current.IsBinType(STATION.BinTypes.PrimarySummary) || _current.IsBinType(STATION.BinTypes.SecondarySummary);
		}

		protected override void PrebindControls()
		{
			_items = new[]
			{
				layoutControlItemPrev1
				,layoutControlItemPrev2
				,layoutControlItemPrev3
				,layoutControlItemPrev4
				,layoutControlItemPrev5
				,layoutControlItemPrev6
				,layoutControlItemPrev7
				,layoutControlItemPrev8
				,layoutControlItemPrev9
				,layoutControlItemPrev10
				,layoutControlItemPrev11
				,layoutControlItemPrev12
				,layoutControlItemPrev13
				,layoutControlItemPrev14
				,layoutControlItemPrev15
				,layoutControlItemPrev16
				,layoutControlItemPrev17
				,layoutControlItemPrev18
				,layoutControlItemPrev19
				,layoutControlItemPrev20
				,layoutControlItemPrev21
				,layoutControlItemPrev22
				,layoutControlItemPrev23
				,layoutControlItemPrev24
			};
			// Labels the 24 columns backwards from the month before today, so item 1 is last month
			// and item 24 is two years back, formatted as short month name and two-digit year.
			var date = DateTimeHelper.Now;
			for (var i = 0; i < 24; i++)
			{
				date = date.AddMonths(-1);
				_items[i].Text = date.ToString("MMM yy");
			}
			AllowToggle = true;
		}

		private void checkEditShowSummary_CheckedChanged(object sender, EventArgs e)
		{
			RefreshData();
		}

		protected override void OnSetReadOnly(bool bReadOnly)
		{
			if (bReadOnly)
			{
				// Even in read-only mode the checkbox stays usable, so the user can still switch
				// views.
				checkEditShowSummary.Properties.ReadOnly = false;
			}
		}

		public override void SetReadOnly(bool bReadOnly)
		{
			if (bReadOnly || !_bCanEdit)
			{
				base.SetReadOnly(true);
			}
			else
			{
				base.SetReadOnly(false);
				// Clearing the flag makes SetSummaryReadOnly lock the controls again if the
				// summary is showing.
				_summaryReadOnly = false;
				SetSummaryReadOnly();
			}
		}

		private void SetSummaryReadOnly()
		{
			if (ShowSummaryData())
			{
				if (!_summaryReadOnly)
				{
					SetControlsReadOnly(true);
					OnSetReadOnly(true);
					_summaryReadOnly = true;
				}
			}
			else
			{
				if (_summaryReadOnly)
				{
					// Leaving summary view returns to the state set by the overall read-only flag
					// and the edit right.
					SetControlsReadOnly(IsReadOnly || !_bCanEdit);
					OnSetReadOnly(true);
					_summaryReadOnly = false;
				}
			}
		}
	}
}
