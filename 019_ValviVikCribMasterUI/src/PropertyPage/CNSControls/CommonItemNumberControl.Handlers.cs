/*
 * Adds a case-insensitive class-name search over the class tree, plus the handlers for the
 * expand/collapse and attribute-reordering toolbar buttons. A search click first calls FindNext,
 * which walks the tree in order from just after the focused node. If that finds nothing it calls
 * FindFirst, which walks from the top, so repeated clicks cycle through the matches and wrap
 * around. The attribute move handlers change sequences in the shared _attributeList, save the rows
 * that became dirty, and then re-sort the attribute grid. The move buttons are enabled only while
 * the attribute grid has focus.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;

using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.UI.Controls.CNSControls;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.UI.PropertyPage.CNSControls
{
    partial class CommonItemNumberControl
    {
        #region TreeListSearcher

        /// <summary>
        /// Tree operation that focuses the first node, in iteration order, whose first-column
        /// display text contains SearchText, ignoring case. When StartNode is set, every node up to
        /// and including it is skipped, so any match must lie after it.
        /// </summary>
        public class TreeListSearcher : TreeListOperation
        {
            public bool Found { get; internal set; }
            public string SearchText { get; set; }
            public TreeListNode StartNode { get; set; }
            protected bool StartNodeSeen {get; set;}

            public TreeListSearcher(string searchText)
            {
                SearchText = searchText;
                Found = false;
                StartNodeSeen = false;
            }

            /// <summary>
            /// Together with NeedsVisitChildren, this makes the iterator go on through the whole
            /// tree and into the children of every node, until CanContinueIteration stops it.
            /// </summary>
            public override bool NeedsFullIteration
            {
                get
                {
                    return true;
                }
            }

            public override void Execute(TreeListNode node)
            {
                // Columns[0] is the first column added to the tree, the class name column; the
                // search compares the shown text, not the bound value.
                var text = node.GetDisplayText(node.TreeList.Columns[0]);

                // No node can match until StartNode has been passed. The start node itself only
                // sets the flag, so FindNext never finds the current node again. Example: nodes A,
                // B and C all match and B is focused; A is skipped, B sets the flag, and C is
                // focused.
                if(StartNode == null || StartNodeSeen)
                {
                    if (text.IndexOf(SearchText, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        node.TreeList.FocusedNode = node;
                        Found = true;
                    }
                }
                else if(node == StartNode)
                {
                    StartNodeSeen = true;
                }
            }

            public override bool NeedsVisitChildren(TreeListNode node)
            {
                return true;
            }

            /// <summary>
            /// Stops the walk at the first match.
            /// </summary>
            public override bool CanContinueIteration(TreeListNode node)
            {
                return !Found;
            }
        }

        #endregion

        public bool FindFirst(string text)
        {
            var searcher = new TreeListSearcher(text);
            this.treeList1.NodesIterator.DoOperation(searcher);
            return searcher.Found;
        }

        public bool FindNext(string text)
        {
            // With no focused node, StartNode is null and this behaves like FindFirst.
            var searcher = new TreeListSearcher(text) { StartNode = this.treeList1.FocusedNode };
            this.treeList1.NodesIterator.DoOperation(searcher);
            return searcher.Found;
        }

        private void repositoryItemButtonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if(e.Button.Kind == ButtonPredefines.Glyph && sender is ButtonEdit)
            {
                var text = ((ButtonEdit)sender).Text;

                // Empty text does nothing. When no match follows the focused node, the search
                // starts again from the top, which may land on the same node if it is the only
                // match.
                if (!string.IsNullOrEmpty(text) && !FindNext(text))
                    FindFirst(text);
            }
        }

        #region CommandButtonHandlers

        private void barLargeButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Collapse All Method
            this.treeList1.CollapseAll();
        }

        private void barLargeButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Expand All Method
            this.treeList1.ExpandAll();
        }

        private void barMoveAttributeUp_ItemClick(object sender, ItemClickEventArgs e)
        {
            var dest = this.attributeDefBindingSource.Current as AttributeDef;
            if (dest == null)
                return;

            try
            {
                // The grid is taken off the EditManager while sequences are rewritten and saved.
                // It is registered again in finally, even if the move or a save throws.
                EditManager.Unregister(wxGrid1);
                ResequenceHelper<AttributeDef>.MoveUp(_attributeList, dest, 1);
                this.SaveModifiedAttributes();
            }
            finally
            {
                // Rows are re-sorted by AttributeSequence so the grid order matches the new
                // sequence values.
                SortGridBySequence();
                EditManager.Register(wxGrid1);
            }
        }

        /// <summary>
        /// Saves, one at a time by index, every attribute whose IsDirty is set, such as the rows
        /// whose sequence a move changed; clean rows are left alone. The cast needs _attributeList
        /// to be the editable root list that SetCurrentClass loads.
        /// </summary>
        private void SaveModifiedAttributes()
        {
            IEditableRootList<AttributeDef> attributes = (IEditableRootList<AttributeDef>)_attributeList;
            for (int i = 0; i < attributes.Count; i++)
                if(attributes[i].IsDirty)
                    attributes.SaveItem(i);
        }

        private void barMoveAttributeDown_ItemClick(object sender, ItemClickEventArgs e)
        {
            var dest = this.attributeDefBindingSource.Current as AttributeDef;
            if (dest == null)
                return;

            try
            {
                EditManager.Unregister(wxGrid1);
                ResequenceHelper<AttributeDef>.MoveDown(_attributeList, dest, 1);
                this.SaveModifiedAttributes();
            }
            finally
            {
                SortGridBySequence();
                EditManager.Register(wxGrid1);
            }
        }

        private void SortGridBySequence()
        {
            wxGridView1.SortByField("AttributeSequence", DevExpress.Data.ColumnSortOrder.Ascending);
        }

        #endregion

        /// <summary>
        /// Leaving the attribute grid disables the move buttons; wxGrid1_Enter turns them back on.
        /// </summary>
        private void wxGrid1_Leave(object sender, EventArgs e)
        {
            SetAttributeButtons(false);
        }

        private void SetAttributeButtons(bool bEnable)
        {
            this.barMoveAttributeDown.Enabled =
            this.barMoveAttributeUp.Enabled = bEnable;
        }
    }
}
