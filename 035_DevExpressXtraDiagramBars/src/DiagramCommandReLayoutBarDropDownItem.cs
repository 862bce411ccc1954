/*
 * Re-layout drop-down for the diagram that arranges its menu in several columns. It lists four
 * layout families, each under a header item: tree layout in four directions, tip-over tree in two,
 * Sugiyama in four, and circular with a single button. As with the other sub-items, the base
 * constructor calls GetBarItems once, and the overrides supply the ReLayout command id and the two
 * default glyphs.
 */
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Serializing;
using DevExpress.Diagram.Core;
using DevExpress.XtraDiagram.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraDiagram.Bars.Implementation;
using DevExpress.XtraDiagram.Utils;
using DevExpress.XtraBars.Commands;

namespace DevExpress.XtraDiagram.Bars {
#region DiagramCommandReLayoutBarDropDownItem
    public class DiagramCommandReLayoutBarDropDownItem : DiagramCommandBarSubItem {
        string imagePath = "DevExpress.Diagram.Core.Images.Menu.ReLayout_16x16.png";
        string imagePathLarge = "DevExpress.Diagram.Core.Images.Menu.ReLayout_32x32.png";
        public DiagramCommandReLayoutBarDropDownItem() {
            // Set in the constructor body, after the base constructor has already stored the items
            // from GetBarItems.
            this.MultiColumn = DefaultBoolean.True;
        }
        protected override System.Drawing.Image LoadDefaultImage() {
            return global::DevExpress.XtraDiagram.Utils.ImageUtils.LoadImage(imagePath, false);
        }
        protected override System.Drawing.Image LoadDefaultLargeImage() {
            return global::DevExpress.XtraDiagram.Utils.ImageUtils.LoadImage(imagePathLarge, false);
        }
        protected override DiagramCommandId CommandId { get { return DiagramCommandId.ReLayout; } }
        /// <summary>
        /// Fifteen entries in all: 4 headers and 11 buttons. Each header sits directly before the
        /// buttons of its family, so the grouping depends entirely on array order. Moving an entry
        /// moves it under a different header.
        /// </summary>
        protected override BarItem[] GetBarItems() {
            return new BarItem[] {
                new DiagramReLayoutTreeBarHeaderItem() { Name = "ReLayoutTree" },
                new DiagramCommandTreeLayout_DownBarButtonItem() { Name = "bReLayoutTreeTopToBottom" },
                new DiagramCommandTreeLayout_UpBarButtonItem() { Name = "bReLayoutTreeBottomToTop" },
                new DiagramCommandTreeLayout_RightBarButtonItem() { Name = "bReLayoutTreeLeftToRight" },
                new DiagramCommandTreeLayout_LeftBarButtonItem() { Name = "bReLayoutTreeRightToLeft" },
                new DiagramReLayoutTipOverTreeHeaderBarHeaderItem() { Name = "ReLayoutTipOverTreeHeader" },
                new DiagramCommandTipOverTreeLayout_LeftToRightBarButtonItem() { Name = "ReLayoutTipOverTreeLeftToRight" },
                new DiagramCommandTipOverTreeLayout_RightToLeftBarButtonItem() { Name = "ReLayoutTipOverTreeRightToLeft" },
                new DiagramReLayoutSugiyamaBarHeaderItem() { Name = "bReLayoutSugiyama" },
                new DiagramCommandSugiyamaLayout_DownBarButtonItem() { Name = "bReLayoutSugiyamaTopToBottom" },
                new DiagramCommandSugiyamaLayout_UpBarButtonItem() { Name = "bReLayoutSugiyamaBottomToTop" },
                new DiagramCommandSugiyamaLayout_RightBarButtonItem() { Name = "bReLayoutSugiyamaLeftToRight" },
                new DiagramCommandSugiyamaLayout_LeftBarButtonItem() { Name = "bReLayoutSugiyamaRightToLeft" },
                new DiagramReLayoutCircularHeaderBarHeaderItem() { Name = "bReLayoutCircularHeader" },
                new DiagramCommandCircularLayoutBarButtonItem() { Name = "bReLayoutCircular" },
            };
        }
    }
#endregion DiagramCommandReLayoutBarDropDownItem
}
