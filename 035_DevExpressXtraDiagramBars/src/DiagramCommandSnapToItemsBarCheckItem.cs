/*
 * Left-aligned check item for the diagram's SnapToItems command, with its check box placed before
 * the text.
 */
using DevExpress.Utils.Serializing;
using DevExpress.Diagram.Core;
using DevExpress.XtraBars;
using DevExpress.XtraDiagram.Utils;
using DevExpress.XtraBars.Commands;

namespace DevExpress.XtraDiagram.Bars {
#region DiagramCommandSnapToItemsBarCheckItem
    public class DiagramCommandSnapToItemsBarCheckItem : DiagramCommandBarCheckItem {
        public DiagramCommandSnapToItemsBarCheckItem() {
            this.Alignment = BarItemLinkAlignment.Left;
            this.CheckBoxVisibility = CheckBoxVisibility.BeforeText;
        }
        protected override DiagramCommandId CommandId { get { return DiagramCommandId.SnapToItems; } }
        /// <summary>
        /// Empty override with no base call, so the inherited glyph update is skipped for this
        /// item.
        /// </summary>
        protected override void UpdateItemGlyphs() {
        }
    }
#endregion DiagramCommandSnapToItemsBarCheckItem
}
