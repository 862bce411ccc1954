/*
 * Places a grid host in the left panel of a split container and a property page for the focused
 * row in the right panel. The constructor wires the host's show and hide events, lays out the
 * panels through CreatePage, and creates a splitter-position saver keyed by the entity type's
 * name. The first show request creates the page through ControlFactory when the grid has rows,
 * then toggles the right panel. For server-mode data sources, the grid's focused row and the inner
 * BindingSource position are kept in step in both directions. Bar code events are forwarded to the
 * host while the control has a handle.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CPPNativeProxy;
using ValviVik.CribMaster.UI.Forms;

namespace ValviVik.CribMaster.UI.Controls
{
    public class GridWithProperties : XtraUserControl
    {
        #region members

        private ValviVik.CribMaster.UI.Util.SplitterPositionSaver _splitterSaver;
        private PropertyPageControl propertyPageControl1;
        private WxGrid wxGrid1;
        private WxGridHost _gridHost;
        private System.Type _entityType;
        private IContainer components;
        private SplitContainerControl splitContainerControl1;

        #endregion

        #region constructor
        /// <summary>
        /// Leaves the host unset, so members that go through _gridHost need the constructor that
        /// takes one.
        /// </summary>
        public GridWithProperties()
        {
            // ++`must not use design time constructors that have parameters with no special attributes
            InitializeComponent();
        }

        /// <summary>
        /// The host must be assigned before CreatePage, which reads Grid through _gridHost. Without
        /// an entity type no splitter saver exists, and TogglePropertiesDisplay uses it when
        /// expanding.
        /// </summary>
        public GridWithProperties(WxGridHost gridHost)
            : this()
        {
            _entityType = gridHost.EntityType;
            _gridHost = gridHost;
            _gridHost.Parent = this;

            #region subscribe to events
            _gridHost.ShowProperties += barButtonItem1_ItemClick;
            _gridHost.HideProperties += _gridHost_HideProperties;
            #endregion

            CreatePage();
            
EditManager.Register(_gridHost.Grid);

            if (_entityType != null)
            {
                _splitterSaver = new ValviVik.CribMaster.UI.Util.SplitterPositionSaver(splitContainerControl1, "SPLITTER_" + _entityType.Name);
            }

        }

        /// <summary>
        /// Subscriptions are paired with removals in OnHandleDestroyed, so the handlers stay
        /// attached only while the handle exists.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            BarCodeParsingManager.OnQueryBarCode += BarCodeParsingManager_OnQueryBarCode;
            BarCodeParsingManager.OnBarCode += BarCodeParsingManager_OnBarCode;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            BarCodeParsingManager.OnQueryBarCode -= BarCodeParsingManager_OnQueryBarCode;
            BarCodeParsingManager.OnBarCode -= BarCodeParsingManager_OnBarCode;

            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Returns the host's integer result unchanged.
        /// </summary>
        private int BarCodeParsingManager_OnBarCode(object sender, BarCodeEventArgs e)
        {
            return _gridHost.BarCodeParsingManager_OnBarCode(sender, e);
        }

        private int BarCodeParsingManager_OnQueryBarCode(object sender, BarCodeEventArgs e)
        {
            return _gridHost.BarCodeParsingManager_OnQueryBarCode(sender, e);
        }

        /// <summary>
        /// Acts only when both panels show; TogglePropertiesDisplay(true) then collapses the view
        /// to the grid panel.
        /// </summary>
        private void _gridHost_HideProperties(object sender, EventArgs e)
        {
            if (splitContainerControl1.PanelVisibility == SplitPanelVisibility.Both)
			{
                TogglePropertiesDisplay(true);
            }

        }

        /// <summary>
        /// The host is added once. For server mode, the row count comes from an IList or
        /// IServerBindingSource, and any other source type counts as 0 and is treated as empty.
        /// Otherwise DataSource is taken to be a BindingSource. A page is added only if it exists,
        /// the data is non-empty, and it is not already present.
        /// </summary>
        private void CreatePage()
        {
            if (!splitContainerControl1.Panel1.Controls.Contains(_gridHost))
            {
                splitContainerControl1.Panel1.Controls.Add(_gridHost);
                _gridHost.Dock = DockStyle.Fill;
            }

            // don't add an empty property page
            bool bEmpty = false;
            if (Grid.ServerMode)
            {
                int nCount = 0;
                if (Grid.DataSource is IList)
                {
                    nCount = ((IList)Grid.DataSource).Count;
                }
                else if (Grid.DataSource is IServerBindingSource)
                {
                    nCount = ((IServerBindingSource)Grid.DataSource).Count;
                }

                bEmpty = (nCount == 0);
            }
            else
            {
                //varying grids are sometimes created connected to an empty datasource.
                bEmpty = ((BindingSource)Grid.DataSource).List.Count == 0;
            }

            // Server-mode pages bind to the inner BindingSource, with focus and position synced by
            // two handlers. Other pages bind to the grid's BindingSource and navigate through the
            // grid.
            if (PropertyPage != null && !bEmpty && !splitContainerControl1.Panel2.Controls.Contains((Control)PropertyPage))
            {
                if (Grid.DataSource is IServerBindingSource)
                {
                    IServerBindingSource dummy = (IServerBindingSource)Grid.DataSource;

                    Grid.MainGridView.FocusedRowChanged += MainGridView_FocusedRowChanged;

                    // The property pages bind directly to the child bindingsource of the grid's DataSource.
                    // the rowchanged event below will write back to the grid's property page's bindingsource so the formatting engine will update.
                    ControlFactory.SetBindingSource(PropertyPage, dummy.BindingSource);

                    dummy.BindingSource.PositionChanged += BindingSource_PositionChanged;

                    // track start position
                    SetBindingSourcePosition(Grid.MainGridView, Grid.MainGridView.FocusedRowHandle);
                }
                else
                {
                    ControlFactory.SetBindingSource(PropertyPage, Grid.BindingSource);

                    PropertyPage.SetControlNavigator(Grid);
                }

                splitContainerControl1.Panel2.Controls.Add((Control)PropertyPage);
                PropertyPage.Dock = DockStyle.Fill;
            }

            // Always ends collapsed, so the toggle that follows CreatePage in the show handler is
            // what reveals the page.
            splitContainerControl1.PanelVisibility = SplitPanelVisibility.Panel1;
        }

        #endregion

        #region access

        /// <summary>
        /// The page is renamed "PropertyPage" whenever a non-null value is assigned.
        /// </summary>
        public PropertyPageControl PropertyPage
        {
            get { return propertyPageControl1; }
            set
            {
                propertyPageControl1 = value;
                if (propertyPageControl1 != null)
                {
                    propertyPageControl1.Name = "PropertyPage";
                }
            }
        }

        /// <summary>
        /// Gets and sets the grid through the host, renaming any grid assigned to "Grid".
        /// </summary>
        public WxGrid Grid
        {
            get { return _gridHost.Grid; }
            set
            {
                _gridHost.Grid = value;
                _gridHost.Grid.Name = "Grid";
            }
        }

        public WxGridHost Host
        {
            get
            {
                return _gridHost;
            }
            set
            {
                _gridHost = value;
            }
        }

        #endregion

        #region Event Handling

        #region server mode event handling

        /// <summary>
        /// int.MinValue is the DevExpress invalid row handle, so focus is moved only when the grid
        /// has a real focused row that differs from the position.
        /// </summary>
        private void BindingSource_PositionChanged(object sender, EventArgs e)
        {
            BindingSource bs = (BindingSource)sender;

            if (bs.Position != Grid.MainGridView.FocusedRowHandle && Grid.MainGridView.FocusedRowHandle != int.MinValue)
            {
                Grid.MainGridView.FocusedRowHandle = bs.Position;
            }
        }

        /// <summary>
        /// Setting Position to its current value raises no event, so this pair of handlers does not
        /// loop.
        /// </summary>
        private void MainGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            SetBindingSourcePosition((WxGridView)sender, e.FocusedRowHandle);
        }

        #endregion

        #region everything else
        /// <summary>
        /// Skipped for the invalid row handle. Disconnected grids use the GridControl's DataSource
        /// as the BindingSource.
        /// </summary>
        private void SetBindingSourcePosition(WxGridView view, int nPosition)
        {
            if (nPosition != int.MinValue)
            {
                BindingSource bs;

                if (view.DataSource is IServerBindingSource)
                {
                    // server mode
                    bs = ((IServerBindingSource)view.DataSource).BindingSource;
                }
                else
                {
                    // disconnected
                    bs = (BindingSource)view.GridControl.DataSource;
                }

                bs.Position = nPosition;
            }
        }

        /// <summary>
        /// The first request creates the page only when there are rows. If the factory returns no
        /// PropertyPageControl, the panel is not toggled and only the button state is synced. The
        /// wait cursor is restored in finally even if creation throws.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, EventArgs e)
        {
            bool bExpand = true;

            // create the property page
            if (PropertyPage == null && Grid.DataSource is IServerBindingSource)
            {
                if (((IServerBindingSource)Grid.DataSource).Count > 0)
                {
                    PropertyPage = ControlFactory.CreatePropertyControl(_entityType) as PropertyPageControl;
                    if (PropertyPage != null)
                    {
                        CreatePage();
                    }
                    else
                    {
                        bExpand = false;
                    }
                }
            }
            else if (PropertyPage == null && Grid.BindingSource.List.Count > 0)
            {
				Cursor old = Cursor.Current;

				try
				{
					Cursor.Current = Cursors.WaitCursor;

					PropertyPage = ControlFactory.CreatePropertyControl(_entityType) as PropertyPageControl;

					if( PropertyPage != null )
					{
						CreatePage();
					}
					else
					{
						bExpand = false;
					}
				}
				finally
				{
					Cursor.Current = old;
				}
            }

            TogglePropertiesDisplay(bExpand);
        }

        /// <summary>
        /// When asked to toggle, it flips between grid only and both panels, restoring the saved
        /// splitter position before showing both. The host's button mirrors the result, and the
        /// selected page control gets focus when the panel is visible.
        /// </summary>
        private void TogglePropertiesDisplay(bool togglePanelVisibility)
        {
            if (togglePanelVisibility)
            {
                if (splitContainerControl1.PanelVisibility == SplitPanelVisibility.Both)
                {
                    splitContainerControl1.PanelVisibility = SplitPanelVisibility.Panel1;
                }
                else
                {
                    _splitterSaver.RestoreSplitterPosition();
                    splitContainerControl1.PanelVisibility = SplitPanelVisibility.Both;
                }
            }

            if (Host.CurrentPropertiesButton != null)
            {
                Host.CurrentPropertiesButton.Down = (splitContainerControl1.PanelVisibility == SplitPanelVisibility.Both);
            }

            if (splitContainerControl1.PanelVisibility == SplitPanelVisibility.Both && PropertyPage != null)
            {
                Control c = PropertyPage.GetSelectedPageControl();
                if (c != null)
                {
                    c.Focus();
                }
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// Disposes the designer container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SplitterPosition 516 is the designer's starting value; the splitter saver restores a
        /// stored position when the panel is shown.
        /// </summary>
        private void InitializeComponent()
        {
            splitContainerControl1 = new SplitContainerControl();
            ((ISupportInitialize)splitContainerControl1).BeginInit();
            splitContainerControl1.SuspendLayout();
            SuspendLayout();
            //
            // splitContainerControl1
            //
            splitContainerControl1.Dock = DockStyle.Fill;
            splitContainerControl1.Location = new Point(0, 0);
            splitContainerControl1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            splitContainerControl1.Name = "splitContainerControl1";
            splitContainerControl1.Panel1.Text = "Panel1";
            splitContainerControl1.Panel2.Text = "Panel2";
            splitContainerControl1.Size = new Size(727, 595);
            splitContainerControl1.SplitterPosition = 516;
            splitContainerControl1.TabIndex = 0;
            splitContainerControl1.Text = "splitContainerControl1";
            //
            // GridWithProperties
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(splitContainerControl1);
            Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            Name = "GridWithProperties";
            Size = new Size(727, 595);
            ((ISupportInitialize)splitContainerControl1).EndInit();
            splitContainerControl1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
