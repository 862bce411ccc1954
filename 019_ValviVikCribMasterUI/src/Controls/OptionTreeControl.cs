using System;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// Tree of the stored settings (GlobalSettings) of one option category: a node for each
    /// section, under it a node for each setting with its value. The CNS category shows the CNS
    /// section, the other categories the other sections. An edited value is written at once
    /// through GlobalSettingsCache. GetCustomRepositoryItem lets the host pick a setting's editor.
    /// </summary>
    public class OptionTreeControl : UserControl
    {
        /// <summary>One setting of the tree: section, key and, when known, its label resource.</summary>
        public class OptionNodeData
        {
            public string Section { get; internal set; }
            public string KeyName { get; internal set; }
            public string LabelResourceID { get; internal set; }
            internal bool IsNumber { get; set; }
        }

        /// <summary>A setting node, as handed to GetCustomRepositoryItem.</summary>
        public class OptionNode
        {
            public OptionNode(TreeListNode node, OptionNodeData nodeData)
            {
                Node = node;
                NodeData = nodeData;
            }

            public TreeListNode Node { get; private set; }
            public OptionNodeData NodeData { get; private set; }
        }

        private const string CNSSection = "CNS";

        private readonly TreeList treeList;
        private readonly TreeListColumn nameColumn;
        private readonly TreeListColumn valueColumn;
        private OptionManager.CategoryType _categoryType;

        public event EventHandler<GetObjectEventArgs<RepositoryItem, OptionNode>> GetCustomRepositoryItem;

        public OptionTreeControl()
        {
            treeList = new TreeList();
            treeList.Dock = DockStyle.Fill;
            nameColumn = treeList.Columns.AddVisible("Name");
            nameColumn.Caption = "Option";
            nameColumn.OptionsColumn.AllowEdit = false;
            valueColumn = treeList.Columns.AddVisible("Value");
            valueColumn.Caption = "Value";
            treeList.CustomNodeCellEdit += treeList_CustomNodeCellEdit;
            treeList.CellValueChanged += treeList_CellValueChanged;
            Controls.Add(treeList);
        }

        public OptionManager.CategoryType CategoryType
        {
            get { return _categoryType; }
            set
            {
                _categoryType = value;
                LoadOptions();
            }
        }

        private GlobalSettingsCache Cache
        {
            get { return _categoryType == OptionManager.CategoryType.CNS ? GlobalSettingsCache.CNS : GlobalSettingsCache.Base; }
        }

        private void LoadOptions()
        {
            treeList.BeginUnboundLoad();
            treeList.Nodes.Clear();
            bool cns = _categoryType == OptionManager.CategoryType.CNS;
            foreach (GlobalSettings setting in WORMapperBusinessBase<GlobalSettings>.GetAll())
            {
                // The row key is section and key joined by the first underscore.
                string keyName = setting.KeyName ?? string.Empty;
                int split = keyName.IndexOf('_');
                string section = split < 0 ? string.Empty : keyName.Substring(0, split);
                string key = split < 0 ? keyName : keyName.Substring(split + 1);
                if (string.Equals(section, CNSSection, StringComparison.OrdinalIgnoreCase) != cns)
                    continue;

                TreeListNode sectionNode = treeList.FindNodeByFieldValue("Name", section);
                if (sectionNode == null || sectionNode.ParentNode != null)
                    sectionNode = treeList.AppendNode(new object[] { section, null }, null);

                object value = setting.Int.HasValue ? (object)setting.Int.Value : setting.Text;
                TreeListNode node = treeList.AppendNode(new object[] { key, value }, sectionNode);
                node.Tag = new OptionNode(node, new OptionNodeData { Section = section, KeyName = key, IsNumber = setting.Int.HasValue });
            }
            treeList.EndUnboundLoad();
        }

        private void treeList_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            OptionNode option = e.Node.Tag as OptionNode;
            if (option == null || e.Column != valueColumn || GetCustomRepositoryItem == null)
                return;

            var args = new GetObjectEventArgs<RepositoryItem, OptionNode>(option);
            GetCustomRepositoryItem(this, args);
            if (args.Handled)
                e.RepositoryItem = args.RequestedObject;
        }

        private void treeList_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            OptionNode option = e.Node.Tag as OptionNode;
            if (option == null || e.Column != valueColumn)
                return;

            // A setting kept as a number stays a number; any other is kept as text.
            int number;
            if (option.NodeData.IsNumber && e.Value != null && int.TryParse(e.Value.ToString(), out number))
                Cache.WriteSetting(option.NodeData.Section, option.NodeData.KeyName, number);
            else
                Cache.WriteSetting(option.NodeData.Section, option.NodeData.KeyName, e.Value == null ? null : e.Value.ToString());
        }
    }
}
