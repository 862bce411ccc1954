/*
 * Supplies the auto-size drop-down for diagram bars. It names the AutoSize command, loads its
 * small and large default glyphs from the two image paths, and lists three check items for its
 * menu. The base sub-item constructor calls GetBarItems, so the list is built once per instance,
 * during construction.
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
#region DiagramCommandAutoSizeBarDropDownItem
    public class DiagramCommandAutoSizeBarDropDownItem : DiagramCommandBarSubItem {
        string imagePath = "DevExpress.Diagram.Core.Images.Menu.AutoSize_16x16.png";
        string imagePathLarge = "DevExpress.Diagram.Core.Images.Menu.AutoSize_32x32.png";
        public DiagramCommandAutoSizeBarDropDownItem() {
        }
        protected override System.Drawing.Image LoadDefaultImage() {
            return global::DevExpress.XtraDiagram.Utils.ImageUtils.LoadImage(imagePath, false);
        }
        protected override System.Drawing.Image LoadDefaultLargeImage() {
            return global::DevExpress.XtraDiagram.Utils.ImageUtils.LoadImage(imagePathLarge, false);
        }
        protected override DiagramCommandId CommandId { get { return DiagramCommandId.AutoSize; } }
        /// <summary>
        /// Runs from the base constructor, before this class's own constructor body, so it may use
        /// only field initializers. The array order is the order later handed to AddItems.
        /// </summary>
        protected override BarItem[] GetBarItems() {
            return new BarItem[] {
                new DiagramCommandAutoSize_NoneBarCheckItem() { Name = "bAutoSizeAutoSizeBarCheckItem1" },
                new DiagramCommandAutoSize_AutoSizeBarCheckItem() { Name = "bAutoSizeAutoSizeBarCheckItem2" },
                new DiagramCommandAutoSize_FillBarCheckItem() { Name = "bAutoSizeAutoSizeBarCheckItem3" },
            };
        }
    }
#endregion DiagramCommandAutoSizeBarDropDownItem
}
