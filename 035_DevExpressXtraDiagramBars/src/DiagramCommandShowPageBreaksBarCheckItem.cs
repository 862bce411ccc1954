/*
 * Check item for the diagram's ShowPageBreaks command. It is left-aligned, draws its check box
 * before the text, and shows small with text in a ribbon.
 */
using DevExpress.Utils.Serializing;
using DevExpress.Diagram.Core;
using DevExpress.XtraBars;
using DevExpress.XtraDiagram.Utils;
using DevExpress.XtraBars.Commands;

namespace DevExpress.XtraDiagram.Bars {
#region DiagramCommandShowPageBreaksBarCheckItem
    public class DiagramCommandShowPageBreaksBarCheckItem : DiagramCommandBarCheckItem {
        bool allowInit = true;
        public DiagramCommandShowPageBreaksBarCheckItem() {
            BeforeCtorInit();
            if (allowInit) {
                this.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            }
        }
        /// <summary>
        /// Runs at the start of the constructor, before the ribbon style is set, and applies the
        /// same alignment and check-box placement as the grid and ruler items.
        /// </summary>
        void BeforeCtorInit() {
            this.Alignment = BarItemLinkAlignment.Left;
            this.CheckBoxVisibility = CheckBoxVisibility.BeforeText;
        }
        protected override DiagramCommandId CommandId { get { return DiagramCommandId.ShowPageBreaks; } }
    }
#endregion DiagramCommandShowPageBreaksBarCheckItem
}
