/*
 * Recomputes a layout tabbed group's tab border, forcing a vertical header orientation to
 * horizontal through a private field via reflection, then sizing, populating and relaying out the
 * tab inside one BeginUpdate/EndUpdate pair.
 */
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.ViewInfo;
using DevExpress.XtraLayout.Tab;

using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using System.Reflection;

namespace ValviVik.CribMaster.UI.Controls
{
    public class WxTabbedGroupViewInfo : TabbedGroupViewInfo
    {
        public WxTabbedGroupViewInfo( TabbedGroup owner, Locations textLocation) : base(owner, textLocation) 
        {
        }

        protected override void UpdateBorderInfo(ObjectInfoArgs borderInfo){
            TabObjectInfo objInfo = borderInfo as TabObjectInfo;
            objInfo.Tab.ViewInfo.BeginUpdate();
            FieldInfo fi = objInfo.Tab.GetType().GetField("headerOrientation", BindingFlags.Instance | BindingFlags.NonPublic);
            // Only the Vertical value is replaced; any other orientation is left as read.
            if ((TabOrientation)fi.GetValue(objInfo.Tab) == TabOrientation.Vertical)
            {
                fi.SetValue(objInfo.Tab, TabOrientation.Horizontal, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.SetField, null, System.Threading.Thread.CurrentThread.CurrentUICulture);
            }
            // The border object and the tab get the same bounds, computed from the group's
            // control-relative rectangle.
            objInfo.Bounds = CalculateObjectBounds(BoundsRelativeToControl);
            objInfo.Tab.Bounds = CalculateObjectBounds(BoundsRelativeToControl);
            objInfo.Tab.Populate();
            objInfo.Tab.LayoutChanged();
            objInfo.Tab.ViewInfo.EndUpdate();
            // Comes after EndUpdate, once population and relayout have run.
            objInfo.Tab.ViewInfo.CheckFirstPageIndex();
        }
    }
}
