/*
 * Runs the data-integrity queries on a background thread and shows their progress lines in a memo
 * and their results in a grid. Starting a run subscribes to Queries.ReportLine, runs
 * Queries.RunQueries through BeginInvoke, and then unsubscribes and re-enables the start button
 * when the call ends. Each reported line is sent to the thread that built the control, through the
 * SynchronizationContext captured then. There it is put at the top of the memo, and the grid's
 * source is replaced with a new copy of Queries.Results. Disposing the control clears Results and
 * detaches the handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.ATR.BOL.DataIntegrity;

namespace ValviVik.ATR.Controls.Screens
{
    public class DataValidationControl : XtraUserControl
    {
        /// <summary>
        /// Holds array copies of Queries.Results, not the live list, so the grid changes only when
        /// DataSource is replaced.
        /// </summary>
        private BindingSource _data;
        private IContainer components;
        private BarManager barManager1;
        private Bar bar1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private MemoEdit memoEdit1;
        private BarLargeButtonItem barLargeButtonItem1;
        private BarLargeButtonItem barLargeButtonItem2;
        private BarLargeButtonItem barLargeButtonItem3;
        private GridControl gridControl1;
        private GridView gridView1;
        private BarLargeButtonItem barLargeButtonItem4;
        private BarLargeButtonItem fixButton;

        public DataValidationControl()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                CribMaster.Localization.MultiLanguageHelper.Translate(this);
                CribMaster.Localization.MultiLanguageHelper.Translate(barManager1);
            }

            _data = new BindingSource(Queries.Results.ToArray(), string.Empty);
            gridControl1.DataSource = _data;

            _data.ListChanged += _data_ListChanged;
            Disposed += DataValidationControl_Disposed;
        }

        private void _data_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            // ListChanged fires when a report hands the grid a new copy of Results; the grid refresh
            // is sent to the UI thread.
            _context.Send(state => ((GridControl)state).RefreshDataSource(), gridControl1);
        }

        private void DataValidationControl_Disposed(object sender, EventArgs e)
        {
            // Results lives outside this control, so clearing it here means a later screen does
            // not show this run's rows.
            Queries.Results.Clear();
            Queries.ReportLine -= Queries_ReportLine;
        }

        private void barLargeButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Stays disabled until the completion callback turns it back on, so two runs cannot
            // overlap or subscribe the handler twice.
            barLargeButtonItem1.Enabled = false;
            memoEdit1.EditValue = string.Empty;
            Queries.ReportLine += Queries_ReportLine;
            Action method = Queries.RunQueries;
            // The callback runs on a pool thread, so the control travels as AsyncState and every
            // UI change goes through _context.Send.
            method.BeginInvoke(r =>
            {
                DataValidationControl control = (DataValidationControl)r.AsyncState;
                try
                {
                    // EndInvoke rethrows any exception from RunQueries; its message is shown in
                    // the memo like a report line.
                    method.EndInvoke(r);
                }
                catch (Exception ex)
                {
                    control.Queries_ReportLine(ex.Message);
                }
                // Removing a handler that is not attached does nothing, so this is harmless after
                // Cancel has already removed it.
                Queries.ReportLine -= control.Queries_ReportLine;

                control._context.Send(state => ((DataValidationControl)state).barLargeButtonItem1.Enabled = true, control);
            }, this);
        }

        /// <summary>
        /// Set by a field initializer, so it holds the context of the thread that constructs the
        /// control.
        /// </summary>
        SynchronizationContext _context = SynchronizationContext.Current;
        private void Queries_ReportLine(string line)
        {
            object[] parametersToSend = new object[] { this, line };
            _context.Send(state =>
            {
                object[] parameters = (object[])state;
                DataValidationControl me = (DataValidationControl)parameters[0];
                string str = (string)parameters[1];
                // Insert at 0 keeps the newest line at the top of the memo.
                me.memoEdit1.Text = me.memoEdit1.Text.Insert(0, string.Format("{0}\r\n", str));
                // The worker waits in Send, so Results is copied here while nothing writes to it.
                me._data.DataSource = Queries.Results.ToArray();
            }, parametersToSend);
        }

        private void barLargeButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            // RunQueries keeps running; the screen just stops getting lines and grid refreshes,
            // and Start comes back only when the run ends.
            Queries.ReportLine -= Queries_ReportLine;
        }

        private void barLargeButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only one of the two view buttons is shown at a time; the grid starts hidden and View
            // Text starts at Never.
            memoEdit1.Visible = false;
            gridControl1.Visible = true;
            barLargeButtonItem3.Visibility = BarItemVisibility.Never;
            barLargeButtonItem4.Visibility = BarItemVisibility.Always;
        }

        private void barLargeButtonItem4_ItemClick(object sender, ItemClickEventArgs e)
        {
            memoEdit1.Visible = true;
            gridControl1.Visible = false;
            barLargeButtonItem4.Visibility = BarItemVisibility.Never;
            barLargeButtonItem3.Visibility = BarItemVisibility.Always;
        }

        private void fixButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Runs on the UI thread, so the screen waits until it returns.
            ValviVik.ATR.BOL.ATRLiteRFID.GlobalManager.FixSerialStatuses();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            barManager1 = new BarManager(components);
            bar1 = new Bar();
            barLargeButtonItem1 = new BarLargeButtonItem();
            barLargeButtonItem2 = new BarLargeButtonItem();
            barLargeButtonItem3 = new BarLargeButtonItem();
            barLargeButtonItem4 = new BarLargeButtonItem();
            fixButton = new BarLargeButtonItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            memoEdit1 = new MemoEdit();
            gridControl1 = new GridControl();
            gridView1 = new GridView();
            ((ISupportInitialize)barManager1).BeginInit();
            ((ISupportInitialize)memoEdit1.Properties).BeginInit();
            ((ISupportInitialize)gridControl1).BeginInit();
            ((ISupportInitialize)gridView1).BeginInit();
            SuspendLayout();
            // 
            // barManager1
            // 
            barManager1.AllowCustomization = false;
            barManager1.AllowMoveBarOnToolbar = false;
            barManager1.AllowQuickCustomization = false;
            barManager1.Bars.AddRange(new Bar[] { bar1 });
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new BarItem[] { barLargeButtonItem1, barLargeButtonItem2, barLargeButtonItem3, barLargeButtonItem4, fixButton });
            barManager1.MaxItemId = 8;
            // 
            // bar1
            // 
            bar1.BarName = "Tools";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = BarDockStyle.Right;
            bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(barLargeButtonItem1),
                new LinkPersistInfo(barLargeButtonItem2),
                new LinkPersistInfo(barLargeButtonItem3),
                new LinkPersistInfo(barLargeButtonItem4),
                new LinkPersistInfo(fixButton)});
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.MultiLine = true;
            bar1.OptionsBar.RotateWhenVertical = false;
            bar1.OptionsBar.UseWholeRow = true;
            bar1.Text = "Tools";
            // 
            // barLargeButtonItem1
            // 
            barLargeButtonItem1.Caption = "Start Validation";
            barLargeButtonItem1.Id = 3;
            barLargeButtonItem1.LargeGlyph = Properties.Resources.ok_32;
            barLargeButtonItem1.Name = "barLargeButtonItem1";
            barLargeButtonItem1.ItemClick += barLargeButtonItem1_ItemClick;
            // 
            // barLargeButtonItem2
            // 
            barLargeButtonItem2.Caption = "Cancel";
            barLargeButtonItem2.Id = 4;
            barLargeButtonItem2.LargeGlyph = Properties.Resources.close_32;
            barLargeButtonItem2.Name = "barLargeButtonItem2";
            barLargeButtonItem2.ItemClick += barLargeButtonItem2_ItemClick;
            // 
            // barLargeButtonItem3
            // 
            barLargeButtonItem3.Caption = "View Results";
            barLargeButtonItem3.Id = 5;
            barLargeButtonItem3.LargeGlyph = Properties.Resources.edit_info_32;
            barLargeButtonItem3.Name = "barLargeButtonItem3";
            barLargeButtonItem3.ItemClick += barLargeButtonItem3_ItemClick;
            // 
            // barLargeButtonItem4
            // 
            barLargeButtonItem4.Caption = "View Text";
            barLargeButtonItem4.Id = 6;
            barLargeButtonItem4.LargeGlyph = Properties.Resources.edit_info_32;
            barLargeButtonItem4.Name = "barLargeButtonItem4";
            barLargeButtonItem4.Visibility = BarItemVisibility.Never;
            barLargeButtonItem4.ItemClick += barLargeButtonItem4_ItemClick;
            // 
            // fixButton
            // 
            fixButton.Caption = "Fix Serial Statuses";
            fixButton.Id = 7;
            fixButton.LargeGlyph = Properties.Resources.adjust;
            fixButton.Name = "fixButton";
            fixButton.ItemClick += fixButton_ItemClick;
            // 
            // memoEdit1
            // 
            memoEdit1.Dock = DockStyle.Fill;
            memoEdit1.Location = new Point(0, 0);
            memoEdit1.MenuManager = barManager1;
            memoEdit1.Name = "memoEdit1";
            memoEdit1.Size = new Size(500, 420);
            memoEdit1.TabIndex = 4;
            // 
            // gridControl1
            // 
            gridControl1.Dock = DockStyle.Fill;
            gridControl1.Location = new Point(0, 0);
            gridControl1.MainView = gridView1;
            gridControl1.MenuManager = barManager1;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new Size(500, 420);
            gridControl1.TabIndex = 5;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
            gridControl1.Visible = false;
            // 
            // gridView1
            // 
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsView.ColumnAutoWidth = false;
            // 
            // DataValidationControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(gridControl1);
            Controls.Add(memoEdit1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "DataValidationControl";
            Size = new Size(600, 420);
            ((ISupportInitialize)barManager1).EndInit();
            ((ISupportInitialize)memoEdit1.Properties).EndInit();
            ((ISupportInitialize)gridControl1).EndInit();
            ((ISupportInitialize)gridView1).EndInit();
            ResumeLayout(false);
        }
    }
}
