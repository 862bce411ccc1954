/*
 * Page-size drop-down for the diagram. Its menu lists ten check items for standard paper sizes,
 * then a fit-to-drawing button and a button for the page-parameters command. The base sub-item
 * constructor calls GetBarItems once and stores the array, and the same array is added again
 * whenever the menu is updated. The overrides supply the PageSize command id and the default
 * glyphs.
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
#region DiagramCommandPageSizeBarDropDownItem
    public class DiagramCommandPageSizeBarDropDownItem : DiagramCommandBarSubItem {
        string imagePath = "DevExpress.Diagram.Core.Images.Menu.PageSize_16x16.png";
        string imagePathLarge = "DevExpress.Diagram.Core.Images.Menu.PageSize_32x32.png";
        public DiagramCommandPageSizeBarDropDownItem() {
        }
        protected override System.Drawing.Image LoadDefaultImage() {
            return global::DevExpress.XtraDiagram.Utils.ImageUtils.LoadImage(imagePath, false);
        }
        protected override System.Drawing.Image LoadDefaultLargeImage() {
            return global::DevExpress.XtraDiagram.Utils.ImageUtils.LoadImage(imagePathLarge, false);
        }
        protected override DiagramCommandId CommandId { get { return DiagramCommandId.PageSize; } }
        /// <summary>
        /// The check items carry name suffixes 1 to 10 in list order, Letter through B5. The last
        /// two entries are plain buttons, not check items, and they stay after the sizes because
        /// array order is the order AddItems receives.
        /// </summary>
        protected override BarItem[] GetBarItems() {
            return new BarItem[] {
                new DiagramCommandPageSize_LetterBarCheckItem() { Name = "bPageSizePageSizeBarCheckItem1" },
                new DiagramCommandPageSize_TabloidBarCheckItem() { Name = "bPageSizePageSizeBarCheckItem2" },
                new DiagramCommandPageSize_LegalBarCheckItem() { Name = "bPageSizePageSizeBarCheckItem3" },
                new DiagramCommandPageSize_StatementBarCheckItem() { Name = "bPageSizePageSizeBarCheckItem4" },
                new DiagramCommandPageSize_ExecutiveBarCheckItem() { Name = "bPageSizePageSizeBarCheckItem5" },
                new DiagramCommandPageSize_A3BarCheckItem() { Name = "bPageSizePageSizeBarCheckItem6" },
                new DiagramCommandPageSize_A4BarCheckItem() { Name = "bPageSizePageSizeBarCheckItem7" },
                new DiagramCommandPageSize_A5BarCheckItem() { Name = "bPageSizePageSizeBarCheckItem8" },
                new DiagramCommandPageSize_B4BarCheckItem() { Name = "bPageSizePageSizeBarCheckItem9" },
                new DiagramCommandPageSize_B5BarCheckItem() { Name = "bPageSizePageSizeBarCheckItem10" },
                new DiagramCommandFitToDrawingBarButtonItem() { Name = "bFitToDrawing" },
                new DiagramCommandSetPageParameters_PageSizeBarButtonItem() { Name = "bMorePageSize" },
            };
        }
    }
#endregion DiagramCommandPageSizeBarDropDownItem
}
