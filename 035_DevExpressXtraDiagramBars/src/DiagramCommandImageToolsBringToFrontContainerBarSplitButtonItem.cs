/*
 * Split button that groups two ordering commands under the ImageToolsBringToFrontContainer
 * command. Its drop-down holds the bring-forward and bring-to-front buttons. Its caption and
 * super-tip come from the diagram localizer rather than fixed strings. Both glyph paths name the
 * same 32x32 resource, so the small and large default images load from one file.
 */
using System.Drawing;
using DevExpress.Utils.Serializing;
using DevExpress.Diagram.Core;
using DevExpress.XtraDiagram.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraDiagram.Bars.Implementation;
using DevExpress.XtraDiagram.Utils;
using DevExpress.XtraDiagram.Bars.Customization;
using DevExpress.XtraBars.Commands;
using DevExpress.Diagram.Core.Localization;

namespace DevExpress.XtraDiagram.Bars {
    #region DiagramCommandImageToolsBringToFrontContainerBarSplitButtonItem
    public class DiagramCommandImageToolsBringToFrontContainerBarSplitButtonItem : DiagramCommandDropDownButtonItem {
        string imagePath = "DevExpress.Diagram.Core.Images.Menu.BringToFront_32x32.png";
        string imagePathLarge = "DevExpress.Diagram.Core.Images.Menu.BringToFront_32x32.png";
        public DiagramCommandImageToolsBringToFrontContainerBarSplitButtonItem() {
        }
        protected override System.Drawing.Image LoadDefaultImage() {
            return global::DevExpress.XtraDiagram.Utils.ImageUtils.LoadImage(imagePath, false);
        }
        protected override System.Drawing.Image LoadDefaultLargeImage() {
            return global::DevExpress.XtraDiagram.Utils.ImageUtils.LoadImage(imagePathLarge, false);
        }
        protected override DiagramCommandId CommandId { get { return DiagramCommandId.ImageToolsBringToFrontContainer; } }
        /// <summary>
        /// Only these two buttons form the drop-down, bring-forward first. Each child button's name
        /// is set here alongside it.
        /// </summary>
        protected override BarItem[] GetBarItems() {
            return new BarItem[] {
                new DiagramCommandBringForwardBarButtonItem() { Name = "bImageToolsBringForward" },
                new DiagramCommandBringToFrontBarButtonItem() { Name = "bImageToolsBringToFront" },
            };
        }
        /// <summary>
        /// The caption and the super-tip title use the same string id, so they always read the same
        /// in whatever language the localizer returns.
        /// </summary>
        protected override string GetDefaultCaption() {
            return DiagramControlLocalizer.GetString(DiagramControlStringId.ImageToolsBringToFrontContainer);
        }
        protected override string GetDefaultSuperTipTitle() {
            return DiagramControlLocalizer.GetString(DiagramControlStringId.ImageToolsBringToFrontContainer);
        }
        /// <summary>
        /// The description uses its own string id, separate from the title's.
        /// </summary>
        protected override string GetDefaultSuperTipDescription() {
            return DiagramControlLocalizer.GetString(DiagramControlStringId.ImageToolsBringToFrontContainerSuperTipDescription);
        }
    }
    #endregion DiagramCommandImageToolsBringToFrontContainerBarSplitButtonItem
}
