/*
 * Base class for diagram bar items that open a sub-menu. The constructor turns off glyph skinning
 * and stores whatever GetBarItems returns. IComplexBarItem.UpdateMenu later passes that same
 * stored array to AddItems. Subclasses supply the command id and the child items.
 */
using System.ComponentModel;
using DevExpress.Utils.Serializing;
using DevExpress.Diagram.Core;
using DevExpress.XtraDiagram.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraDiagram.Utils;
using DevExpress.XtraBars.Commands;
using DevExpress.Utils;

namespace DevExpress.XtraDiagram.Bars {
    #region DiagramCommandBarSubItem
    public abstract class DiagramCommandBarSubItem : ControlCommandBarSubItem<DiagramControl, DiagramCommandId>, IBarSubItem, IComplexBarItem {
        /// <summary>
        /// Shared zero-length array, so a subclass that adds no children gets an empty Items array
        /// rather than null.
        /// </summary>
        static BarItem[] emptyBarItemCollection = new BarItem[0];
        public DiagramCommandBarSubItem() {
            AllowGlyphSkinning = DefaultBoolean.False;
            // This is a virtual call from the constructor: an override runs after the subclass
            // field initializers but before the subclass constructor body.
            Items = GetBarItems();
        }
        protected override void UpdateItemGlyphs() {
            base.UpdateItemGlyphs();
            // With the default GetImageUri this assigns null. The check skips the assignment while
            // the item belongs to neither a bar manager nor a ribbon.
            if(Manager != null || Ribbon != null) ImageUri = GetImageUri();
        }
        protected virtual DxImageUri GetImageUri() { return null; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DiagramControl Diagram { get { return Control; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected BarItem[] Items { get; private set; }
        BarItem[] IComplexBarItem.Items { get { return Items; } }
        void IComplexBarItem.UpdateMenu() {
            AddItems(Items);
        }
        protected virtual BarItem[] GetBarItems() { return emptyBarItemCollection; }
    }
    #endregion DiagramCommandBarSubItem
}
