/*
 * Panes drop-down for the diagram, with check items for the shapes panel and the properties panel.
 * It is styled large in the ribbon and draws its menu with large images and text. Both glyph paths
 * name the 32x32 resource.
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
#region DiagramCommandPanesBarDropDownItem
    public class DiagramCommandPanesBarDropDownItem : DiagramCommandBarSubItem {
        bool allowInit = true;
        string imagePath = "DevExpress.Diagram.Core.Images.Menu.Panes_32x32.png";
        string imagePathLarge = "DevExpress.Diagram.Core.Images.Menu.Panes_32x32.png";
        public DiagramCommandPanesBarDropDownItem() {
            if (allowInit) {
                // RibbonStyle sets how the item itself shows in a ribbon. MenuDrawMode sets how
                // its opened menu is drawn, here with large images plus text.
                this.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
                this.MenuDrawMode = DevExpress.XtraBars.MenuDrawMode.LargeImagesText;
            }
        }
        protected override System.Drawing.Image LoadDefaultImage() {
            return global::DevExpress.XtraDiagram.Utils.ImageUtils.LoadImage(imagePath, false);
        }
        protected override System.Drawing.Image LoadDefaultLargeImage() {
            return global::DevExpress.XtraDiagram.Utils.ImageUtils.LoadImage(imagePathLarge, false);
        }
        protected override DiagramCommandId CommandId { get { return DiagramCommandId.Panes; } }
        protected override BarItem[] GetBarItems() {
            // The shapes panel comes first. The base class stores this array once, at
            // construction.
            return new BarItem[] {
                new DiagramCommandShapesPanelBarCheckItem() { Name = "bShapesPanel" },
                new DiagramCommandPropertiesPanelBarCheckItem() { Name = "bPropertiesPanel" },
            };
        }
    }
#endregion DiagramCommandPanesBarDropDownItem
}
