using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// Picks the lot of an item: one of its active lots, or a new lot number typed in, which OK
    /// creates (IsNewLotNumber then answers true and NewLotNumber is the lot made). With
    /// AllowQuantityChange the quantity of the new lot can be given too.
    /// </summary>
    public class SelectLotNumberForm : XtraForm
    {
        private readonly string _itemNumber;
        private readonly ListBox lotListBox = new ListBox { Dock = DockStyle.Fill, DisplayMember = "LotNumberMember" };
        private readonly TextBox newLotTextBox = new TextBox { Dock = DockStyle.Fill };
        private readonly NumericUpDown quantityUpDown = new NumericUpDown { Dock = DockStyle.Fill, Maximum = int.MaxValue, Visible = false };
        private readonly Button okButton = new Button { Text = "OK" };
        private readonly Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public SelectLotNumberForm(string itemNumber)
        {
            _itemNumber = itemNumber;
            Text = string.Format("Select Lot Number - {0}", itemNumber);
            ClientSize = new Size(360, 320);

            TableLayoutPanel entry = new TableLayoutPanel { Dock = DockStyle.Bottom, ColumnCount = 2, RowCount = 2, Height = 56 };
            entry.Controls.Add(new Label { Text = "New lot number:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            entry.Controls.Add(newLotTextBox, 1, 0);
            entry.Controls.Add(new Label { Text = "Quantity:", AutoSize = true, Anchor = AnchorStyles.Left, Visible = false, Name = "quantityLabel" }, 0, 1);
            entry.Controls.Add(quantityUpDown, 1, 1);

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);

            Controls.Add(lotListBox);
            Controls.Add(entry);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;

            okButton.Click += okButton_Click;
            lotListBox.DoubleClick += okButton_Click;
        }

        /// <summary>Whether the quantity of a new lot may be given.</summary>
        public bool AllowQuantityChange
        {
            get { return quantityUpDown.Visible; }
            set
            {
                quantityUpDown.Visible = value;
                Control label = Controls.Find("quantityLabel", true).FirstOrDefault();
                if (label != null) label.Visible = value;
            }
        }

        /// <summary>The lot chosen (LotNumber.LotNo); null while none is. Set before showing, it is the lot first selected.</summary>
        public int? LotNo { get; set; }

        /// <summary>The lot number (text) of the lot chosen.</summary>
        public string LotNumber { get; private set; }

        /// <summary>Whether the lot chosen was created here.</summary>
        public bool IsNewLotNumber { get; set; }

        /// <summary>The lot created here, if one was.</summary>
        public Data.LotNumber NewLotNumber { get; private set; }

        /// <summary>The quantity given for the new lot.</summary>
        public int Quantity
        {
            get { return (int)quantityUpDown.Value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var lots = Data.LotNumber.GetList("LotItemNumber = {0} AND (LOTINACTIVE IS NULL OR LOTINACTIVE = 0)", "LotNumber", _itemNumber).ToList();
            lotListBox.DataSource = lots;
            Data.LotNumber current = lots.FirstOrDefault(l => l.LotNo == LotNo.GetValueOrDefault());
            if (current != null)
                lotListBox.SelectedItem = current;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            string newLot = newLotTextBox.Text.Trim();
            if (newLot.Length > 0)
            {
                Data.LotNumber existing = Data.LotNumber.GetList("LotItemNumber = {0} AND LotNumber = {1}", "LotNo", _itemNumber, newLot).FirstOrDefault();
                if (existing != null)
                {
                    LotNo = existing.LotNo;
                    LotNumber = existing.LotNumberMember;
                    IsNewLotNumber = false;
                }
                else
                {
                    LotNumberManager manager = LotNumberManager.Create();
                    LotNo = manager.CreateLotNumber(_itemNumber, newLot);
                    NewLotNumber = Csla.WORMapper.WORMapperBusinessBase<Data.LotNumber>.Get(LotNo.Value);
                    LotNumber = newLot;
                    IsNewLotNumber = true;
                }
            }
            else
            {
                Data.LotNumber selected = lotListBox.SelectedItem as Data.LotNumber;
                if (selected == null)
                {
                    XtraMessageBox.Show("Select a lot or type a new lot number.");
                    return;
                }
                LotNo = selected.LotNo;
                LotNumber = selected.LotNumberMember;
                IsNewLotNumber = false;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
