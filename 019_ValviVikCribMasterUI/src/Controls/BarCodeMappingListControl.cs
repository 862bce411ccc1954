using System;
using System.Drawing;
using System.Windows.Forms;
using Csla;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Util;
using ResequenceHelper = ValviVik.CribMaster.Util.ResequenceHelper<ValviVik.CribMaster.Data.BarCodeMapping>;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The bar code mapping list, opened by the Dispatcher as a tabbed page: the scanner bar code
    /// mappings kept for no site (those a program without a site loads), in sequence order, edited
    /// and added in the grid, moved up and down (ResequenceHelper, as a site's mapping tab does),
    /// and saved with Save.
    /// </summary>
    public class BarCodeMappingListControl : DelayedBindingControl
    {
        private readonly WxGrid mappingGridControl = new WxGrid { Dock = DockStyle.Fill };
        private readonly SimpleButton moveUpButton = new SimpleButton { Text = "Move Up" };
        private readonly SimpleButton moveDownButton = new SimpleButton { Text = "Move Down" };
        private readonly SimpleButton saveButton = new SimpleButton { Text = "Save" };
        private readonly LabelControl statusLabelControl = new LabelControl { Padding = new Padding(8, 6, 0, 0) };
        private BarCodeMappingList _list;

        public BarCodeMappingListControl()
        {
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
            moveUpButton.Click += (s, e) => Move(true);
            moveDownButton.Click += (s, e) => Move(false);
            saveButton.Click += (s, e) => SaveMappings();
            buttons.Controls.AddRange(new Control[] { moveUpButton, moveDownButton, saveButton, statusLabelControl });
            Controls.Add(mappingGridControl);
            Controls.Add(buttons);
            Size = new Size(640, 420);
        }

        protected override void PrebindControls()
        {
            LoadMappings();
        }

        private void LoadMappings()
        {
            _list = DataPortal.Fetch<BarCodeMappingList>(new WORMapperBusinessListBase<BarCodeMapping>.Criteria("SiteID IS NULL OR SiteID = ''", "Sequence"));
            mappingGridControl.EntityType = typeof(BarCodeMapping);
            mappingGridControl.BindingSource = new BindingSource { DataSource = _list };
            mappingGridControl.DataSource = mappingGridControl.BindingSource;
            if (mappingGridControl.MainGridView.Columns.Count == 0)
                GridViewManager.SetColumns(mappingGridControl.MainGridView);
            mappingGridControl.MainGridView.EnableGridEditing(true, typeof(BarCodeMapping));
            mappingGridControl.MainGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
        }

        private void Move(bool up)
        {
            var item = mappingGridControl.MainGridView.GetFocusedRow() as BarCodeMapping;
            if (item == null)
                return;
            if (up)
                ResequenceHelper.MoveUp(_list, item, 1);
            else
                ResequenceHelper.MoveDown(_list, item, 1);
            mappingGridControl.MainGridView.RefreshData();
        }

        private void SaveMappings()
        {
            try
            {
                mappingGridControl.MainGridView.CloseEditor();
                mappingGridControl.MainGridView.UpdateCurrentRow();
                _list.Save();
                LoadMappings();
                statusLabelControl.Text = "Saved";
            }
            catch (Exception x)
            {
                ExceptionHelper.ShowFriendlyException(x, "Bar Code Mapping");
            }
        }
    }
}
