/*
 * Ribbon button for the diagram's InsertImage command, styled Large, with 16x16 and 32x32 default
 * glyphs loaded by path.
 */
using System.Drawing;
using DevExpress.Utils.Serializing;
using DevExpress.Diagram.Core;
using DevExpress.XtraDiagram.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraDiagram.Utils;
using DevExpress.XtraBars.Commands;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraDiagram.Bars {
#region DiagramCommandInsertImageBarButtonItem
    public class DiagramCommandInsertImageBarButtonItem : DiagramCommandBarButtonItem {
        bool allowInit = true;
        string imagePath = "DevExpress.Diagram.Core.Images.Menu.InsertImage_16x16.png";
        string imagePathLarge = "DevExpress.Diagram.Core.Images.Menu.InsertImage_32x32.png";
        public DiagramCommandInsertImageBarButtonItem() {
            if (allowInit) {
                // Large replaces the small-with-text style that the fit buttons use, so in a
                // ribbon this button shows its large glyph.
                this.RibbonStyle = RibbonItemStyles.Large;
            }
        }
        protected override System.Drawing.Image LoadDefaultImage() {
            return global::DevExpress.XtraDiagram.Utils.ImageUtils.LoadImage(imagePath, false);
        }
        protected override System.Drawing.Image LoadDefaultLargeImage() {
            return global::DevExpress.XtraDiagram.Utils.ImageUtils.LoadImage(imagePathLarge, false);
        }
        protected override DiagramCommandId CommandId { get { return DiagramCommandId.InsertImage; } }
    }
#endregion DiagramCommandInsertImageBarButtonItem
}
