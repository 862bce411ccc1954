using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.UI.Controls.DWControls;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The purchase needs with offsite surplus list, opened by the Dispatcher as a tabbed page:
    /// the pending orders with surplus at other sites and those sites' bins (OffsiteNeedsList),
    /// and beside them, shown with the list's properties button, the property page of the row in
    /// focus in the grid that has the focus.
    /// </summary>
    public class OffsiteNeedsWithProperties : DelayedBindingControl
    {
        private readonly OffsiteNeedsList offsiteNeedsList1 = new OffsiteNeedsList { Dock = DockStyle.Fill, Name = "offsiteNeedsList1" };
        private readonly SplitContainerControl splitContainerControl1 = new SplitContainerControl { Dock = DockStyle.Fill };
        private PropertyPageControl _propertyPage;
        private WxGrid _pageGrid;

        public OffsiteNeedsWithProperties()
        {
            splitContainerControl1.Panel1.Controls.Add(offsiteNeedsList1);
            splitContainerControl1.PanelVisibility = SplitPanelVisibility.Panel1;
            Controls.Add(splitContainerControl1);
            offsiteNeedsList1.PropertiesButtonClicked += (sender, e) => ToggleProperties();
            offsiteNeedsList1.GridFocused += (sender, e) =>
            {
                if (splitContainerControl1.PanelVisibility == SplitPanelVisibility.Both)
                    ShowPage();
            };
        }

        private void ToggleProperties()
        {
            if (splitContainerControl1.PanelVisibility == SplitPanelVisibility.Both)
            {
                splitContainerControl1.PanelVisibility = SplitPanelVisibility.Panel1;
            }
            else if (ShowPage())
            {
                splitContainerControl1.PanelVisibility = SplitPanelVisibility.Both;
            }
            offsiteNeedsList1.PropertiesButton.Down = splitContainerControl1.PanelVisibility == SplitPanelVisibility.Both;
        }

        /// <summary>Puts the page of the focused grid's rows, bound to that grid, in the right panel.</summary>
        private bool ShowPage()
        {
            WxGrid grid = offsiteNeedsList1.FocusedGrid;
            if (grid == null || grid.BindingSource == null)
                return false;
            if (grid == _pageGrid && _propertyPage != null)
                return true;
            PropertyPageControl page = ControlFactory.CreatePropertyControl(grid.EntityType) as PropertyPageControl;
            if (page == null)
                return false;
            if (_propertyPage != null)
            {
                splitContainerControl1.Panel2.Controls.Remove(_propertyPage);
                _propertyPage.Dispose();
            }
            _propertyPage = page;
            _pageGrid = grid;
            ControlFactory.SetBindingSource(page, grid.BindingSource);
            page.SetControlNavigator(grid);
            page.Dock = DockStyle.Fill;
            splitContainerControl1.Panel2.Controls.Add(page);
            return true;
        }
    }
}
