/*
 * Left-aligned check item for the diagram's SnapToGrid command, with its check box drawn before
 * the text.
 */
using DevExpress.Utils.Serializing;
using DevExpress.Diagram.Core;
using DevExpress.XtraBars;
using DevExpress.XtraDiagram.Utils;
using DevExpress.XtraBars.Commands;

namespace DevExpress.XtraDiagram.Bars {
#region DiagramCommandSnapToGridBarCheckItem
    public class DiagramCommandSnapToGridBarCheckItem : DiagramCommandBarCheckItem {
        public DiagramCommandSnapToGridBarCheckItem() {
            this.Alignment = BarItemLinkAlignment.Left;
            this.CheckBoxVisibility = CheckBoxVisibility.BeforeText;
        }
        protected override DiagramCommandId CommandId { get { return DiagramCommandId.SnapToGrid; } }
        /// <summary>
        /// Empty override that does not call the base, so none of the base glyph update runs for
        /// this item.
        /// </summary>
        protected override void UpdateItemGlyphs() {
        }
    }
#endregion DiagramCommandSnapToGridBarCheckItem
}
