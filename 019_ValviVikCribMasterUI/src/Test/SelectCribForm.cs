using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Test
{
	/// <summary>
	/// Picks the crib the RFID tester fills with test data, and whether that data is serialized;
	/// OK answers DialogResult.OK with Crib (0 while none is chosen) and Serialized.
	/// </summary>
	public class SelectCribForm : XtraForm
	{
		private readonly ListBox cribListBox = new ListBox { Dock = DockStyle.Fill };
		private readonly CheckBox serializedCheckBox = new CheckBox { Text = "Serialized items", Dock = DockStyle.Bottom };
		private readonly Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
		private readonly Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

		public SelectCribForm()
		{
			Text = "Select Crib";
			ClientSize = new Size(320, 300);

			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
			buttons.Controls.Add(cancelButton);
			buttons.Controls.Add(okButton);

			Controls.Add(cribListBox);
			Controls.Add(serializedCheckBox);
			Controls.Add(buttons);
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		/// <summary>The crib chosen; 0 while none is.</summary>
		public int Crib
		{
			get
			{
				Data.Crib crib = cribListBox.SelectedItem as Data.Crib;
				return crib == null ? 0 : crib.CribMember;
			}
		}

		/// <summary>Whether the crib gets serialized test data.</summary>
		public bool Serialized
		{
			get { return serializedCheckBox.Checked; }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			cribListBox.DataSource = Csla.WORMapper.WORMapperBusinessBase<Data.Crib>.GetReadOnlyList(string.Empty, "Crib").ToList();
		}
	}
}
