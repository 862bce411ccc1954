/*
 * Shows a calibration reference as three read-only text fields. Each field binds its EditValue to
 * one property through a private BindingSource. UpdateBindingSource points that source at the
 * current object of the source it is given, so the fields show that one record.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace ValviVik.CribMaster.UI.Controls
{
	/// <summary>
	/// Read-only view of a gauge certification's calibration reference: its id, revision and
	/// creation date, bound to the CalibrationReference the caller hands in.
	/// </summary>
	public class CalibrationReferenceControl : DelayedBindingControl
	{
		private LayoutControl layoutControl;
		private TextEdit idTextEdit;
		private TextEdit revisionTextEdit;
		private TextEdit creationDateTextEdit;
		private BindingSource calibrationReferenceBindingSource;

		public CalibrationReferenceControl()
		{
			this.calibrationReferenceBindingSource = new BindingSource();
			this.layoutControl = new LayoutControl();
			this.layoutControl.Dock = DockStyle.Fill;
			this.layoutControl.Name = "layoutControl";
			this.idTextEdit = AddField("Calibration Reference:", "CalibrationReferenceID");
			this.revisionTextEdit = AddField("Revision:", "Revision");
			this.creationDateTextEdit = AddField("Created:", "CreationDate");
			this.Controls.Add(this.layoutControl);
		}

		private TextEdit AddField(string caption, string member)
		{
			TextEdit edit = new TextEdit();
			edit.Properties.ReadOnly = true;
			// The true argument turns formatting on, so values such as CreationDate are shown as
			// formatted text.
			edit.DataBindings.Add(new Binding("EditValue", this.calibrationReferenceBindingSource, member, true));
			this.layoutControl.Root.AddItem(caption, edit);
			return edit;
		}

		protected override void UpdateBindingSource(BindingSource src)
		{
			// Only the single current object is bound, not the caller's list, so moving to another
			// row in that list takes another call here.
			this.calibrationReferenceBindingSource.DataSource = src.Current;
		}
	}
}
