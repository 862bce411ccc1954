/*
 * Runs in one of two modes, chosen by the constructor used. Given a WxGridView, OK saves that
 * view's layout as a new custom view through GridViewManager.SaveCustomView. Given a BinaryImage,
 * the form pre-fills its name, description and public flag, and OK writes the edits back onto that
 * object without saving it. Exactly one of _view and _customView is set, and Ok_Click tests _view
 * for null to pick the path. Both paths refuse an empty trimmed name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI
{
	/// <summary>
	/// Names a custom grid view: a new one (the layout of a grid view, saved through
	/// GridViewManager.SaveCustomView on OK) or an existing saved view (its name, description and
	/// public flag are changed on OK; the caller saves the list it belongs to).
	/// </summary>
	public class SaveCustomView : XtraForm
	{
		private readonly WxGridView _view;
		private readonly BinaryImage _customView;
		private readonly TextEdit _nameEdit = new TextEdit();
		private readonly TextEdit _descriptionEdit = new TextEdit();
		private readonly CheckEdit _publicCheck = new CheckEdit();

		public SaveCustomView(WxGridView view)
		{
			_view = view;
			Build();
		}

		public SaveCustomView(BinaryImage customView)
		{
			_customView = customView;
			Build();
			ViewName = customView.FileName;
			ViewDescription = customView.ImageDescription;
			// A view with no EmployeeID counts as public. Ok_Click keeps this rule by clearing
			// EmployeeID when Public is checked and setting the current user's ID otherwise.
			_publicCheck.Checked = customView.EmployeeID == null;
		}

		public string ViewName
		{
			// Trimmed, so a name made only of spaces counts as empty in Ok_Click; for example "
			// Mine " is returned as "Mine".
			get { return (_nameEdit.Text ?? string.Empty).Trim(); }
			set { _nameEdit.Text = value; }
		}

		public string ViewDescription
		{
			get { return (_descriptionEdit.Text ?? string.Empty).Trim(); }
			set { _descriptionEdit.Text = value; }
		}

		private void Build()
		{
			Text = "Save Custom View";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			ClientSize = new Size(360, 150);

			var nameLabel = new LabelControl { Text = "Name:", Location = new Point(12, 15) };
			var descriptionLabel = new LabelControl { Text = "Description:", Location = new Point(12, 45) };
			_nameEdit.Location = new Point(100, 12);
			_nameEdit.Width = 245;
			_descriptionEdit.Location = new Point(100, 42);
			_descriptionEdit.Width = 245;
			_publicCheck.Text = "Public (all users)";
			_publicCheck.Location = new Point(100, 72);
			_publicCheck.Width = 200;

			var ok = new SimpleButton { Text = "OK", Location = new Point(190, 110) };
			var cancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(275, 110) };
			ok.Click += Ok_Click;
			AcceptButton = ok;
			CancelButton = cancel;

			Controls.AddRange(new Control[] { nameLabel, _nameEdit, descriptionLabel, _descriptionEdit, _publicCheck, ok, cancel });
		}

		private void Ok_Click(object sender, EventArgs e)
		{
			if (ViewName.Length == 0)
			{
				WxMessageBox.Show("Enter a name for the view.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (_view != null)
			{
				GridViewManager.SaveCustomView(_view, ViewName, ViewDescription, true, _publicCheck.Checked);
			}
			else
			{
				// In this path the name is stored upper-cased, so "Mine" becomes "MINE". The
				// new-view path passes the trimmed name as typed.
				_customView.FileName = ViewName.ToUpperInvariant();
				_customView.ImageDescription = ViewDescription;
				_customView.EmployeeID = _publicCheck.Checked ? null : WxSystem.UserManager.CurrentUser.ID;
			}
			// The OK button has no DialogResult of its own. It is set here only after the name
			// check passes, which closes the modal form.
			DialogResult = DialogResult.OK;
		}
	}
}
