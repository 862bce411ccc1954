using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Csla.WORMapper.Util;
using DevExpress.Data.Filtering;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Filtering;
using FilterControl = DevExpress.XtraEditors.FilterControl;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
	/// <summary>
	/// Asked before a large table is loaded into a grid: tells how many rows the table holds and
	/// takes a filter over the type's columns. OK closes the hosting form with DialogResult.OK and
	/// Criteria holds the filter; Cancel closes it with Cancel.
	/// </summary>
	public class FilterPrompt : XtraUserControl
	{
		private readonly FilterControl _filterControl = new FilterControl();
		private readonly LabelControl _message = new LabelControl();
		private readonly SimpleButton _okButton = new SimpleButton();
		private readonly SimpleButton _cancelButton = new SimpleButton();

		public FilterPrompt(Type entityType, int recordCount)
		{
			var columns = new FilterColumnCollection();
			// The type's browsable properties that are columns of its table.
			foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(entityType, new Attribute[] { BrowsableAttribute.Yes }))
			{
				DataColumnInfo info = Csla.WORMapper.DatabaseHelper.GetColumnInfo(entityType, pd.Name);
				if (info != null)
					columns.Add(new CMFilterColumn(info, entityType));
			}

			_message.Dock = DockStyle.Top;
			_message.Height = 40;
			_message.Text = string.Format("The table holds {0} records. Enter a filter to choose the records to load.", recordCount);

			_filterControl.Dock = DockStyle.Fill;
			_filterControl.SetFilterColumnsCollection(columns);

			var buttons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
			_okButton.Text = "OK";
			_okButton.DialogResult = DialogResult.OK;
			_okButton.Location = new Point(8, 6);
			_cancelButton.Text = "Cancel";
			_cancelButton.DialogResult = DialogResult.Cancel;
			_cancelButton.Location = new Point(96, 6);
			buttons.Controls.Add(_okButton);
			buttons.Controls.Add(_cancelButton);

			Controls.Add(_filterControl);
			Controls.Add(_message);
			Controls.Add(buttons);
			Size = new Size(480, 320);
		}

		public IDXMenuManager MenuManager
		{
			get { return _menuManager; }
			set
			{
				_menuManager = value;
				_filterControl.SetFilterColumnsCollection(_filterControl.FilterColumns, value);
			}
		}
		private IDXMenuManager _menuManager;

		/// <summary>The filter entered (null when none).</summary>
		public CriteriaOperator Criteria
		{
			get { return _filterControl.FilterCriteria; }
		}
	}
}
