/*
 * Bar button for the diagram's FitToWidth command. The constructor sets a small-with-text ribbon
 * style, and the two overrides load 16x16 and 32x32 default glyphs from their paths.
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
#region DiagramCommandFitToWidthBarButtonItem
    public class DiagramCommandFitToWidthBarButtonItem : DiagramCommandBarButtonItem {
        bool allowInit = true;
        string imagePath = "DevExpress.Diagram.Core.Images.Menu.FitToWidth_16x16.png";
        string imagePathLarge = "DevExpress.Diagram.Core.Images.Menu.FitToWidth_32x32.png";
        public DiagramCommandFitToWidthBarButtonItem() {
            if(allowInit) {
                this.RibbonStyle = RibbonItemStyles.SmallWithText;
            }
        }
        protected override System.Drawing.Image LoadDefaultImage() {
            return global::DevExpress.XtraDiagram.Utils.ImageUtils.LoadImage(imagePath, false);
        }
        protected override System.Drawing.Image LoadDefaultLargeImage() {
            return global::DevExpress.XtraDiagram.Utils.ImageUtils.LoadImage(imagePathLarge, false);
        }
        /// <summary>
        /// Ties this button to the FitToWidth command. Unlike the FitToPage button, it declares no
        /// default shortcut.
        /// </summary>
        protected override DiagramCommandId CommandId { get { return DiagramCommandId.FitToWidth; } }
    }
#endregion DiagramCommandFitToWidthBarButtonItem
}
