/*
 * Drop-down for the diagram's PageOrientation command. Its menu offers two check items, horizontal
 * and vertical. The base sub-item constructor builds that list once, and the overrides supply the
 * command id and the two default glyphs.
 */
using System.Drawing;
using DevExpress.Utils.Serializing;
using DevExpress.Diagram.Core;
using DevExpress.XtraDiagram.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraDiagram.Bars.Implementation;
using DevExpress.XtraDiagram.Utils;
using DevExpress.XtraBars.Commands;

namespace DevExpress.XtraDiagram.Bars {
#region DiagramCommandPageOrientationBarDropDownItem
    public class DiagramCommandPageOrientationBarDropDownItem : DiagramCommandBarSubItem {
        string imagePath = "DevExpress.Diagram.Core.Images.Menu.PageOrientation_16x16.png";
        string imagePathLarge = "DevExpress.Diagram.Core.Images.Menu.PageOrientation_32x32.png";
        public DiagramCommandPageOrientationBarDropDownItem() {
        }
        protected override System.Drawing.Image LoadDefaultImage() {
            return global::DevExpress.XtraDiagram.Utils.ImageUtils.LoadImage(imagePath, false);
        }
        protected override System.Drawing.Image LoadDefaultLargeImage() {
            return global::DevExpress.XtraDiagram.Utils.ImageUtils.LoadImage(imagePathLarge, false);
        }
        protected override DiagramCommandId CommandId { get { return DiagramCommandId.PageOrientation; } }
        /// <summary>
        /// Runs inside the base constructor. The two entries become the stored Items that
        /// UpdateMenu hands to AddItems, horizontal first.
        /// </summary>
        protected override BarItem[] GetBarItems() {
            return new BarItem[] {
                new DiagramCommandPageOrientation_HorizontalBarCheckItem() { Name = "bPageOrientationPageOrientationBarCheckItem1" },
                new DiagramCommandPageOrientation_VerticalBarCheckItem() { Name = "bPageOrientationPageOrientationBarCheckItem2" },
            };
        }
    }
#endregion DiagramCommandPageOrientationBarDropDownItem
}
