/*
 * Lists the items related to the item typed at the top in a grid. Each row is tagged with the
 * entity it came from and ends in an editable Quantity column. LoadRows rebuilds columns and rows
 * from one of two views, chosen by IsSummarizedByCrib. It runs on load, when the item box loses
 * focus and whenever the summarize box changes, so each reload discards any quantities typed so
 * far. OK collects the rows with a positive quantity, keyed by their tag. It rejects an empty
 * selection, or under LimitQuantity a total above NeedQty, and only then replaces ValueCache and
 * answers OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// Lists the items related to an item (each bin of them, or summed by crib) and takes a
    /// quantity of each substitute wanted. On OK ValueCache holds each row given a quantity
    /// (a VItemWithRelatedCribBin, or a VCribRelatedItemSummary when IsSummarizedByCrib) with
    /// that quantity. With LimitQuantity the quantities may not add up to more than NeedQty.
    /// </summary>
    public class SubstituteItemsForm : XtraForm
    {
        private readonly TextBox itemTextBox = new TextBox { Dock = DockStyle.Fill };
        private readonly CheckBox summarizeCheckBox = new CheckBox { Text = "Summarize by crib", AutoSize = true, Anchor = AnchorStyles.Left };
        private readonly Label needLabel = new Label { AutoSize = true, Anchor = AnchorStyles.Left };
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly Button okButton = new Button { Text = "OK" };
        private readonly Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        /// <summary>
        /// Name of the editable column, used both when columns are built and when quantities are
        /// read back.
        /// </summary>
        private const string QuantityColumn = "Quantity";

        public SubstituteItemsForm()
        {
            Text = "Substitute Items";
            ClientSize = new Size(720, 400);

            TableLayoutPanel top = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 4, RowCount = 1, Height = 30 };
            top.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            top.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            top.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            top.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            top.Controls.Add(new Label { Text = "Item:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            top.Controls.Add(itemTextBox, 1, 0);
            top.Controls.Add(summarizeCheckBox, 2, 0);
            top.Controls.Add(needLabel, 3, 0);

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);

            Controls.Add(grid);
            Controls.Add(top);
            Controls.Add(buttons);
            CancelButton = cancelButton;

            okButton.Click += okButton_Click;
            itemTextBox.Leave += (s, e) => LoadRows();
            // A caller setting IsSummarizedByCrib to a new value also fires this handler, which
            // loads with the item box still empty. OnLoad loads again after filling in
            // DefaultItemNumber.
            summarizeCheckBox.CheckedChanged += (s, e) => LoadRows();
            // Starts as an empty dictionary, so a cancelled dialog leaves ValueCache empty rather
            // than null.
            ValueCache = new Dictionary<object, int>();
        }

        /// <summary>The item whose related items are listed first.</summary>
        public string DefaultItemNumber { get; set; }

        /// <summary>The quantity the substitutes are to cover.</summary>
        public int NeedQty { get; set; }

        /// <summary>Whether the quantities chosen may add up to no more than NeedQty.</summary>
        public bool LimitQuantity { get; set; }

        /// <summary>Whether the rows are the related items summed by crib rather than their bins.</summary>
        public bool IsSummarizedByCrib
        {
            get { return summarizeCheckBox.Checked; }
            set { summarizeCheckBox.Checked = value; }
        }

        /// <summary>The rows chosen, with the quantity of each.</summary>
        public Dictionary<object, int> ValueCache { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            itemTextBox.Text = DefaultItemNumber;
            // The need label is filled only under LimitQuantity, for example "Need: 10".
            needLabel.Text = LimitQuantity ? string.Format("Need: {0}", NeedQty) : string.Empty;
            LoadRows();
        }

        private void LoadRows()
        {
            // The two modes have different columns (seven or six text columns plus Quantity), so
            // both columns and rows are cleared before rebuilding.
            grid.Columns.Clear();
            grid.Rows.Clear();
            string item = itemTextBox.Text.Trim();
            if (IsSummarizedByCrib)
            {
                AddColumns("Relation Type", "Item", "X-Ref Item", "Crib", "Name", "Bin Qty (Total)", "Description");
                // Both queries filter on ItemNumber equal to the trimmed text. Summary rows are
                // ordered by Precedence then Crib and show SumBinQuantity; bin rows are ordered by
                // Precedence then CribBin.
                foreach (VCribRelatedItemSummary row in WORMapperBusinessBase<VCribRelatedItemSummary>.GetList("ItemNumber = {0}", "Precedence, Crib", item))
                    AddRow(row, row.RelationshipTypeName, row.ItemNumber, row.RelatedItemNumber, row.Crib, row.Name, row.SumBinQuantity, row.Description1);
            }
            else
            {
                AddColumns("Relation Type", "Item", "X-Ref Item", "Crib-Bin", "Bin Qty", "Description");
                foreach (VItemWithRelatedCribBin row in WORMapperBusinessBase<VItemWithRelatedCribBin>.GetList("ItemNumber = {0}", "Precedence, CribBin", item))
                    AddRow(row, row.RelationshipTypeName, row.ItemNumber, row.RelatedItemNumber, row.CribBin, row.BinQuantity, row.Description1);
            }
        }

        private void AddColumns(params string[] headers)
        {
            foreach (string header in headers)
                grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = header, ReadOnly = true });
            // Quantity is the only editable column. Its int ValueType makes the grid parse typed
            // text as a whole number.
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = QuantityColumn, HeaderText = "Quantity", ValueType = typeof(int) });
        }

        private void AddRow(object entity, params object[] values)
        {
            // Each row gets a starting quantity of 0 after its display values, lining up with the
            // Quantity column that AddColumns adds last.
            int index = grid.Rows.Add(values.Concat(new object[] { 0 }).ToArray());
            // The entity stored in Tag becomes the key in ValueCache, so callers get back the row
            // objects themselves rather than grid text.
            grid.Rows[index].Tag = entity;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // EndEdit commits a quantity still being typed in a cell, so pressing OK mid-edit does
            // not miss it.
            grid.EndEdit();
            var selections = new Dictionary<object, int>();
            foreach (DataGridViewRow row in grid.Rows)
            {
                int quantity;
                object value = row.Cells[QuantityColumn].Value;
                // Blank cells, non-numbers and values of 0 or less are skipped. For example, cells
                // of 3, 0 and empty give one selection of 3.
                if (value != null && int.TryParse(value.ToString(), out quantity) && quantity > 0)
                    selections[row.Tag] = quantity;
            }
            if (selections.Count == 0)
            {
                XtraMessageBox.Show("Give a quantity of the substitute items wanted.");
                return;
            }
            // With NeedQty 10, quantities of 6 and 5 add up to 11 and are refused, while 6 and 4
            // pass.
            if (LimitQuantity && selections.Values.Sum() > NeedQty)
            {
                XtraMessageBox.Show(string.Format("The quantities add up to more than the {0} needed.", NeedQty));
                return;
            }
            // ValueCache is replaced only after both checks pass, so a refused OK leaves its
            // previous contents.
            ValueCache = selections;
            DialogResult = DialogResult.OK;
        }
    }
}
