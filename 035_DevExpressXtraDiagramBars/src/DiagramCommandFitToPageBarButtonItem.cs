/*
 * Bar button for the diagram's FitToPage command. It shows small with text in a ribbon, loads
 * 16x16 and 32x32 default glyphs by path, and declares Ctrl+Shift+W as its default shortcut.
 */
using System.Drawing;
using DevExpress.Utils.Serializing;
using DevExpress.Diagram.Core;
using DevExpress.XtraDiagram.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraDiagram.Utils;
using DevExpress.XtraBars.Commands;
using DevExpress.XtraBars.Ribbon;
using System.Windows.Forms;

namespace DevExpress.XtraDiagram.Bars {
    #region DiagramCommandFitToPageBarButtonItem
    public class DiagramCommandFitToPageBarButtonItem : DiagramCommandBarButtonItem {
        bool allowInit = true;
        string imagePath = "DevExpress.Diagram.Core.Images.Menu.FitToPage_16x16.png";
        string imagePathLarge = "DevExpress.Diagram.Core.Images.Menu.FitToPage_32x32.png";
        public DiagramCommandFitToPageBarButtonItem() {
            // allowInit is set by its field initializer before this body runs, so the ribbon style
            // is applied on construction.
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
        protected override DiagramCommandId CommandId { get { return DiagramCommandId.FitToPage; } }
        protected override Keys GetDefaultShortcutKeys() {
            // The Keys flags are OR-ed together: the W key plus the Shift and Control modifiers.
            return Keys.W | Keys.Shift | Keys.Control;
        }
        /// <summary>
        /// Overrides the base flag to true, opting this button in to shortcut assignment. The
        /// FitToWidth and InsertImage buttons keep the base value.
        /// </summary>
        protected override bool ShouldAssignItemShortcut { get { return true; } }
    }
    #endregion DiagramCommandFitToPageBarButtonItem
}
