/*
 * Shows a navigation tree whose fixed nodes come from the ExplorerNodes.xml resource and whose
 * "Views" branch is filled with saved custom views read as BinaryImage records. Every node this
 * class adds carries an ExplorerNode in its Tag, and the FindNode overloads, click handling,
 * styling and popup menu all read that object. A left click first offers view nodes to
 * ExplorerEvent subscribers and otherwise runs a Dispatcher command, while cell styling asks the
 * Dispatcher whether that same command is enabled. Custom views are kept in _viewList, which the
 * edit, delete and import actions save and then rebuild through LoadCustomViews. Views are
 * exported and imported as files with BinaryFormatter, and imports pass through CustomViewBinder.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.Util;

using Csla.WORMapper;

namespace ValviVik.CribMaster.UI
{
	public partial class Explorer : DevExpress.XtraEditors.XtraUserControl
	{
		#region [  data members  ]

		#region [  static  ]

		#endregion [  static  ]

		#region [  local  ]
		
		/// <summary>
		/// Focused node to restore when the popup menu closes; popupMenu1_CloseUp clears it after
		/// one restore.
		/// </summary>
		private TreeListNode _prevFocused = null;
		/// <summary>
		/// Custom views the edit and delete actions save: the current user's own views plus the
		/// public ones that BuildViewNodes appends. LoadCustomViews replaces it on every reload.
		/// </summary>
		private WORMapperBusinessListBase<BinaryImage> _viewList = null;
		
		#endregion [  local  ]
		#endregion [  data members  ]

		#region [  c'tor  ]

		/// <summary>
		/// Builds the static tree before wiring the mouse and style handlers, so the handlers only
		/// ever see nodes that already have their ExplorerNode tags.
		/// </summary>
		public Explorer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Replaces any nodes with the tree from the resource; the root XML element becomes the
			// single top-level node.
			LoadData("ExplorerNodes.xml");
			treeList1.ExpandAll();

			treeList1.MouseClick += treeList1_Click;
			treeList1.NodeCellStyle += treeList1_NodeCellStyle;
		}

		/// <summary>
		/// Greys out nodes by striking through their font when their command is not enabled for
		/// this control. It picks the command the same way treeList1_Click does, so the style
		/// matches what a click would do. ApplyPermissions forces this to run again by repainting.
		/// </summary>
		void treeList1_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
		{
			TreeListNode node = e.Node;
			if (node != null && node.Tag is ExplorerNode)
			{
				bool bEnabled = false;
				try
				{
					ExplorerNode nd = (node.Tag as ExplorerNode);
					// A view whose name is a registered command is checked by that name; any other
					// node, including folders and custom views, is checked through the generic
					// "ExplorerNodeCommand" with the node as argument.
					if (!String.IsNullOrEmpty(nd.ViewName) && Dispatcher.CommandTable.ContainsKey(nd.ViewName))
					{
						bEnabled = Dispatcher.IsEnabled(nd.ViewName, this);
					}
					else
					{
						bEnabled = Dispatcher.IsEnabled("ExplorerNodeCommand", this, nd);
					}
				}
				catch (Exception)
				{
					// Any failure in the permission check counts as disabled, so the node is
					// struck through instead of the paint failing.
					bEnabled = false;
				}

				if (!bEnabled)
				{
					e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Strikeout);
				}
			}
		}

		#region [  event handlers  ]

		/// <summary>
		/// Acts on the focused node, not a hit-tested one, so it relies on the tree having moved
		/// focus to the clicked row before MouseClick fires.
		/// </summary>
		private void treeList1_Click(object sender, MouseEventArgs e)
		{
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                TreeList treeView = sender as TreeList;
                if (treeView != null)
                {
                    bool bHandled = false;
                    TreeListNode node = treeView.FocusedNode;
                    if (node != null && node.Tag is ExplorerNode)
                    {
                        ExplorerNode enode = (node.Tag as ExplorerNode);

                        // Only view nodes are offered to subscribers; folder nodes go straight to
                        // the Dispatcher. A subscriber that sets Handled stops the command from
                        // running.
                        if (ExplorerEvent != null)
                        {
                            if (enode.IsView == true)
                            {
                                ExplorerEventArgs args = new ExplorerEventArgs(node, enode);
                                ExplorerEvent(this, args);
                                bHandled = args.Handled;
                            }
                        }
                        if (!bHandled)
                        {
                            // Same command choice as treeList1_NodeCellStyle: a registered view
                            // name runs its own command, and anything else runs
                            // "ExplorerNodeCommand" with the ExplorerNode.
                            if (!String.IsNullOrEmpty(enode.ViewName) && Dispatcher.CommandTable.ContainsKey(enode.ViewName))
                            {
                                Dispatcher.ExecuteCommand(enode.ViewName, this);
                            }
                            else
                            {
                                Dispatcher.ExecuteCommand("ExplorerNodeCommand", this, enode);
                            }
                        }
                    }
                }
            }
		}

        /// <summary>
        /// Opens the SaveCustomView dialog on the view's BinaryImage. It then saves the whole
        /// _viewList, which contains that object because BuildViewNodes also adds public views to
        /// it, and rebuilds the Views branch for the current user.
        /// </summary>
        private void barButtonEditView_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            TreeListNode node = treeList1.FocusedNode;
            if (node != null)
            {
                ExplorerNode enode = (node.Tag as ExplorerNode);
                if (enode.IsCustomView)
                {
                    using (SaveCustomView sv = new SaveCustomView(enode.CustomViewData))
                    {
                        sv.ShowDialog(this);

                    }
                    _viewList.Save();
                    LoadCustomViews(WxSystem.UserManager.CurrentUser.ID);
                }
            }
        }

		#endregion [  event handlers  ]

		#endregion [  c'tor  ]

		#region [  class: ExplorerNode  ]

		/// <summary>
		/// Payload of one tree node. A node is a view exactly when it owns a DatabaseView. It is a
		/// custom view when that view's Tag holds a BinaryImage, and a plain folder when it has no
		/// DatabaseView.
		/// </summary>
		public class ExplorerNode
		{
			public ExplorerNode(string name)
			{
				Name = name;
			}

            /// <summary>
            /// Passing true creates the DatabaseView with the node name as caption; the
            /// one-argument constructor leaves the node a folder.
            /// </summary>
            public ExplorerNode(string name, bool bIsView)
            {
                Name = name;
                if (bIsView)
                {
                    _databaseView = new DatabaseView();
                    _databaseView.Caption = Name;
                }
            }

            public DatabaseView View
            {
                get
                {
                    return _databaseView;
                }
            }

            public bool IsView
            {
                get
                {
                    return (_databaseView != null);
                }
            }

            public bool IsCustomView
            {
                get
                {
                    return IsView && _databaseView.Tag is BinaryImage;
                }
            }

            /// <summary>
            /// A custom view with no EmployeeID is shared by all users; popupMenu1_BeforePopup uses
            /// this to limit deletion.
            /// </summary>
            public bool IsPublicCustomView
            {
                get
                {
                    bool bPublic = false;
                    if (IsCustomView)
                    {
                        bPublic = CustomViewData.EmployeeID == null;
                    }
                    return bPublic;
                }
            }

            /// <summary>
            /// Reads and writes through _databaseView, so it is only usable on nodes built as
            /// views.
            /// </summary>
            public BinaryImage CustomViewData
            {
                get
                {
                    return _databaseView.Tag as BinaryImage;
                }
                set
                {
                    _databaseView.Tag = value;
                }
            }

            public string Name { get; set; }
            public int SelectImage { get; set; }
            public int StateImage { get; set; }
            /// <summary>
            /// Returns an empty string for folders, but the setter needs a view node, which is why
            /// LoadTreeNodes only sets it after checking IsView.
            /// </summary>
            public string ViewName
            {
                get
                {
                    return (_databaseView != null) ? _databaseView.ViewName : String.Empty;
                }
                set
                {
                    _databaseView.ViewName = value;
                }
            }
            public object Tag { get; set; }

            #region [  overrides  ]

            /// <summary>
            /// FindNode(nodes, Name) compares against this text, so node lookup by name is a lookup
            /// by Name.
            /// </summary>
            public override string ToString()
            {
                return Name;
            }

            #endregion [  overrides  ]

            #region [  datamembers  ]

            private DatabaseView _databaseView = null;

            #endregion [  datamembers  ]

            #region [  properties  ]

            /// <summary>
            /// Key for the node's window: the BinaryImage for a custom view, the view name for a
            /// plain view, and null for a folder. NodeCaptionMatchesName matches only the string
            /// case.
            /// </summary>
            public object MDIChildTag
            {
                get
                {
                    return IsCustomView ? (object)CustomViewData : View != null ? (object)View.ViewName : null;
                }
            }

            #endregion [  properties  ]
        }

		#endregion [  class: ExplorerNode  ]

		#region [  methods  ]

		/// <summary>
		/// Repaints the tree so treeList1_NodeCellStyle re-checks each node's enabled state after
		/// permissions change.
		/// </summary>
		public void ApplyPermissions()
		{
			treeList1.Invalidate();
		}

		private void LoadData(string nodesFile)
		{
			System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();

			using (System.IO.Stream stream = ResourceHelper.GetResourceStream(nodesFile, false))
			{
				xmldoc.Load(stream);
				treeList1.ClearNodes();
				LoadTreeNodes(-1, xmldoc.DocumentElement);
			}
		}

		/// <summary>
		/// Adds one XML element and, recursively, its child "node" elements under the tree node
		/// idParent, with -1 for the root. The "name" attribute is required. An optional "image"
		/// child sets all three image indices, and TryParse leaves 0 when the text is not a number.
		/// A non-empty "tag" child makes the node a view with that ViewName. For example, a node
		/// element named Items with image 3 and tag ItemView becomes a view node called Items,
		/// using image 3 for every state.
		/// </summary>
		public void LoadTreeNodes(int idParent, System.Xml.XmlNode e)
		{
            int nImageIndex = 0;
            int nSelectImageIndex;
            int nStateImageindex;
            string value = null;
            System.Xml.XmlNode node;
            if ((node = e.SelectSingleNode("image")) != null)
            {
                int.TryParse(node.InnerText, out nImageIndex);
            }
            if ((node = e.SelectSingleNode("tag")) != null)
            {
                value = node.InnerText;
            }

			ExplorerNode treeNode = new ExplorerNode(e.Attributes["name"].Value, !String.IsNullOrEmpty(value));
			treeNode.SelectImage = treeNode.StateImage = nImageIndex;

            nSelectImageIndex = nImageIndex;
            nStateImageindex = nImageIndex;
            if (treeNode.IsView)
            {
                treeNode.ViewName = value;
            }

            TreeListNode treeListNode = treeList1.AppendNode(new object[] { treeNode }, idParent, nImageIndex, nSelectImageIndex, nStateImageindex);
			treeListNode.Tag = treeNode;
			// Children are attached under the id the tree just assigned, not under the caller's
			// idParent.
			idParent = treeListNode.Id;
			foreach (System.Xml.XmlNode node1 in e)
				if (node1.Name == "node")
					LoadTreeNodes(idParent, node1);
		}

		/// <summary>
		/// Removes a node found by name, children first, inside BeginUpdate/EndUpdate so the tree
		/// repaints once; the finally block ends the update even if removal throws.
		/// </summary>
		public void RemoveNode(string nodeName)
		{
			TreeListNode node = this.FindNode(nodeName);
			if (node != null)
			{
				try
				{
					treeList1.BeginUpdate();
					while (node.FirstNode != null)
						treeList1.Nodes.Remove(node.FirstNode);
					treeList1.DeleteNode(node);
				}
				finally
				{
					treeList1.EndUpdate();
				}
			}
		}

		public void SetNodeVisible(string nodeName, bool bVisible)
		{
			TreeListNode node = this.FindNode(nodeName);
			if (node != null)
			{
				try
				{
					treeList1.BeginUpdate();
					node.Visible = bVisible;
				}
				finally
				{
					treeList1.EndUpdate();
				}
			}
		}

        /// <summary>
        /// Empties the "Views" branch but keeps the "Views" node itself, so LoadCustomViews can
        /// find it again.
        /// </summary>
        public void ClearCustomViews()
        {
            TreeListNode node = FindNode("Views");
            if (node != null)
            {
                try
                {
                    treeList1.BeginUpdate();
                    while(node.FirstNode != null)
                    {
                        treeList1.Nodes.Remove(node.FirstNode);
                    }
                }
                finally
                {
                    treeList1.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Rebuilds the Views branch from the database. It loads the user's own custom views into
        /// _viewList and then the public ones, each sorted by ImageDescription. If there is no
        /// "Views" node, nothing is queried and _viewList keeps its earlier contents.
        /// </summary>
        public void LoadCustomViews(string UserID)
        {
            ClearCustomViews();

            TreeListNode node = FindNode("Views");
            if (node != null)
            {
                SQLFilterBuilder filter = BinaryImageHelper<BinaryImage>.GetBaseFilter(BinaryImage.ImageSourceTypes.CustomView, UserID);
                _viewList = WORMapperBusinessBase<BinaryImage>.GetList(filter.GetFilterString(), "ImageDescription", filter.Parameters);
                if (_viewList != null)
                {
                    BuildViewNodes(node, _viewList, false);
                }

                filter = BinaryImageHelper<BinaryImage>.GetPublicFilter(BinaryImage.ImageSourceTypes.CustomView);
                var publicViews = WORMapperBusinessBase<BinaryImage>.GetList(filter.GetFilterString(), "ImageDescription", filter.Parameters);
                if (publicViews != null)
                {
                    BuildViewNodes(node, publicViews, true);
                }
            }

        }

        /// <summary>
        /// Adds one view node per BinaryImage, using image 1, under folders made from its FileName.
        /// When addMainList is true, images not yet in _viewList are appended, so later saves of
        /// _viewList also cover public views.
        /// </summary>
        private void BuildViewNodes(TreeListNode node, WORMapperBusinessListBase<BinaryImage> biList, bool addMainList)
        {
            foreach (BinaryImage bi in biList)
            {
                string NodeName;
                int parentID = BuildNodeDirectory(bi, node, out NodeName);

                ExplorerNode en = new ExplorerNode(NodeName, true);
                en.View.Tag = bi;
                TreeListNode tn = treeList1.AppendNode(new object[] { en }, parentID, 1, 1, 1);
                tn.Tag = en;

                if(addMainList && !_viewList.Contains(bi))
                {
                    _viewList.Add(bi);
                }
            }
        }

        /// <summary>
        /// Build any needed directory nodes and return the node id of where to append this view
        /// </summary>
        /// <param name="bi"></param>
        /// <param name="node"></param>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        private int BuildNodeDirectory(BinaryImage bi, TreeListNode node, out string nodeName)
        {
            nodeName = String.IsNullOrEmpty(bi.ImageDescription) ? bi.FileName : bi.ImageDescription;
            int parentID = node.Id;
            if (bi.FileName.Contains("\\"))
            {
                var parts = bi.FileName.Split('\\');
                for(int i =0,n = parts.Length - 1; i < n;i++)
                {
                    var part = parts[i];
                    // The lookup searches the whole subtree under node, case-insensitively by
                    // Name, so an existing node with this name anywhere below Views is reused as
                    // the parent.
                    var directoryNode = FindNode(node.Nodes, part);
                    if (directoryNode == null)
                    {
                        ExplorerNode en = new ExplorerNode(parts[i]);
                        directoryNode = treeList1.AppendNode(new object[] { en }, parentID, 0, 0, 0);
                        directoryNode.Tag = en;                        
                    }
                    parentID = directoryNode.Id;
                }
                if (String.IsNullOrEmpty(bi.ImageDescription))
                {
                    nodeName = parts[parts.Length-1];
                }
            }
            return parentID;
        }

		/// <summary>
		/// Same lookup as SetNodeVisible, but without batching the repaint.
		/// </summary>
		public void ShowNode(string Name, bool bVisible)
		{
			TreeListNode nodeToUpdate = FindNode(treeList1.Nodes, Name);
			if (nodeToUpdate != null)
			{
				nodeToUpdate.Visible = bVisible;
			}
		}

        /// <summary>
        /// Show the node using the decider func
        /// </summary>
        /// <param name="decide">A func that determines which node to show</param>
        /// <param name="bVisible"></param>
        public void ShowNodeEx(Func<TreeListNode,bool> decide, bool bVisible)
        {
            TreeListNode nodeToUpdate = FindNode(treeList1.Nodes, decide);
            if (nodeToUpdate != null)
            {
                nodeToUpdate.Visible = bVisible;
            }
        }

		/// <summary>
		/// Find a node by it's name
		/// </summary>
		/// <param name="Name"></param>
		/// <returns></returns>
		public TreeListNode FindNode(string Name)
		{
			return FindNode(treeList1.Nodes, Name);
		}		

		/// <summary>
		/// Find a node by it's name
		/// </summary>
		/// <param name="nodes"></param>
		/// <param name="Name"></param>
		/// <returns></returns>
        public TreeListNode FindNode(TreeListNodes nodes, string Name)
        {
            // Case-insensitive match on the tag's ToString, which for an ExplorerNode is its Name.
            // It needs every node in the searched set to have a Tag.
            return FindNode(nodes, node => { return String.Compare(node.Tag.ToString(), Name, StringComparison.OrdinalIgnoreCase) == 0; });
        }

        /// <summary>
        /// String equality against MDIChildTag, so it matches plain views by view name and is false
        /// for folders and custom views.
        /// </summary>
        public static bool NodeCaptionMatchesName(TreeListNode node, string Name)
        {
            return Name.Equals(((ExplorerNode)node.Data).MDIChildTag);
        }

        /// <summary>
        /// Depth-first, pre-order search that tests each parent before its children and returns the
        /// first match, or null when nothing matches.
        /// </summary>
        public TreeListNode FindNode(TreeListNodes nodes, Func<TreeListNode, bool> decide)
        {
            foreach (TreeListNode node in nodes)
            {
                if (decide(node))
                    return node;
                else if (node.HasChildren)
                {
                    TreeListNode innerNode = FindNode(node.Nodes, decide);
                    if (innerNode != null)
                        return innerNode;
                }
            }
            return null;
        }

		#endregion [  methods  ]

		#region [  casting and conversion  ]
		#endregion [  casting and conversion  ]


		#region [  properties  ]

		public TreeList TreeView
		{
			get { return treeList1; }
		}

		#endregion [  properties  ]

		#region [  interface  ]
        /// <summary>
        /// List of event handlers who may or may not want
        /// to handle the event.
        /// </summary>
		public event ExplorerEventHandler ExplorerEvent;

        /// <summary>
        /// Removes the view's BinaryImage from _viewList, saves the list and rebuilds the branch.
        /// The popup only enables this item for custom views the user may delete.
        /// </summary>
        private void barButtonDeleteCustomView_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            TreeListNode node = treeList1.FocusedNode;
            if (node != null)
            {
                ExplorerNode enode = (node.Tag as ExplorerNode);
                if (enode.IsCustomView)
                {
                    _viewList.Remove(enode.CustomViewData);
                    _viewList.Save();
                    LoadCustomViews(WxSystem.UserManager.CurrentUser.ID);
                }
            }
        }

        #endregion [  interface  ]

        #region [  explorer event  ]



        /// <summary>
        /// Passed to ExplorerEvent subscribers on a view-node click. Handled starts false, and a
        /// subscriber sets it to true to keep the default Dispatcher command from running.
        /// </summary>
        public class ExplorerEventArgs : EventArgs
        {
            public readonly TreeListNode Node;
            private ExplorerNode _data = null;
            private bool _bHandled = false;

            public bool Handled
            {
                get { return _bHandled; }
                set { _bHandled = value; }
            }

            public ExplorerNode Data
            {
                get { return _data; }
            }

            internal ExplorerEventArgs(TreeListNode eventNode, ExplorerNode data)
            {
                this.Node = eventNode;
                this._data = data;
                this._bHandled = false;
            }
        }

        public delegate void ExplorerEventHandler(object sender, ExplorerEventArgs e);

        #endregion [  explorer event  ]

        #region [  TreeList Events  ]

        /// <summary>
        /// Shows the context menu only for a plain right-click on a cell while the tree is idle.
        /// The node under the cursor is focused first, because every menu action works on
        /// FocusedNode.
        /// </summary>
        private void treeList1_MouseUp(object sender, MouseEventArgs e)
        {
            TreeList treeList = sender as TreeList;
            if (e.Button == MouseButtons.Right
                && ModifierKeys == Keys.None
                && treeList.State == TreeListState.Regular)
            {

                Point p = treeList.PointToClient(Control.MousePosition); 
                TreeListHitInfo info = treeList.CalcHitInfo(p);
                if (info.HitInfoType == HitInfoType.Cell)
                {
                    treeList.FocusedNode = info.Node;
                    this.popupMenu1.ShowPopup(Control.MousePosition);
                }
            }
        }
        #endregion [  TreeList Events  ]
        private void popupMenu1_CloseUp(object sender, EventArgs e)
        {
            if (_prevFocused != null)
            {
                treeList1.FocusedNode = _prevFocused;
                _prevFocused = null;
            }
        }

        /// <summary>
        /// Cancels the menu when no node is focused, otherwise sets the items for the focused node.
        /// Delete is enabled for custom views the user owns, or for any custom view when the user
        /// has the protected-options right. Export is shown for every custom view. Edit is shown
        /// only with that right.
        /// </summary>
        private void popupMenu1_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TreeListNode node = treeList1.FocusedNode;
            if (node != null)
            {
                bool bHasPermission = SecurityManager.Global.CurrentUserHasAccessTo("Database Utilities:Protected Options");
                
                ExplorerNode enode = (node.Tag as ExplorerNode);
                barButtonDeleteCustomView.Enabled = enode.IsCustomView && (bHasPermission || !enode.IsPublicCustomView);
                barButtonExportCustomView.Visibility = enode.IsCustomView ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
                barButtonEditView.Visibility = enode.IsCustomView && bHasPermission ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Writes the view's BinaryImage to the chosen file with BinaryFormatter, serialising to
        /// memory first and then writing the bytes. FileMode.Create overwrites an existing file.
        /// </summary>
        private void barButtonExportCustomView_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            TreeListNode node = treeList1.FocusedNode;
            if (node != null)
            {
                ExplorerNode enode = (node.Tag as ExplorerNode);
                if (enode.IsCustomView)
                {
                    SaveFileDialog s = new SaveFileDialog();
                    s.Title = "Export View";
                    s.Filter = "Custom View |*.view";
                    s.AddExtension = true;
                    s.DefaultExt = ".view";
                    using(s)
                    {
                        if (s.ShowDialog() == DialogResult.OK)
                        {
                            using (var stream = new System.IO.MemoryStream())
                            {
                                BinaryFormatter formatter = new BinaryFormatter();
                                try
                                {
                                    formatter.Serialize(stream, enode.CustomViewData);
                                    var bytes = stream.ToArray();
                                    using (System.IO.FileStream f = new System.IO.FileStream(s.FileName, System.IO.FileMode.Create))
                                    {
                                        f.Write(bytes, 0, bytes.Length);
                                        f.Close();
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decides which types the import's BinaryFormatter may create. A type name that cannot be
        /// resolved is rejected, as are delegates, the delegate serialization holder, and anything
        /// in the System.Security, System.Reflection or System.Runtime namespaces. Any type outside
        /// the known assemblies is rejected too. Each rejection throws a SerializationException
        /// naming the type.
        /// </summary>
        private sealed class CustomViewBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type t = Type.GetType(typeName + ", " + assemblyName, false);
                if (t == null || typeof(Delegate).IsAssignableFrom(t) || t.FullName == "System.DelegateSerializationHolder"
                    || !IsKnownAssembly(t.Assembly)
                    || (t.Namespace != null && (t.Namespace.StartsWith("System.Security") || t.Namespace.StartsWith("System.Reflection") || t.Namespace.StartsWith("System.Runtime"))))
                {
                    throw new System.Runtime.Serialization.SerializationException("Unexpected type in view file: " + typeName);
                }
                return t;
            }

            /// <summary>
            /// Allows the assembly that defines object, the one that defines Uri, and each assembly
            /// found by walking BinaryImage's base types up to object.
            /// </summary>
            private static bool IsKnownAssembly(System.Reflection.Assembly a)
            {
                if (a == typeof(object).Assembly || a == typeof(Uri).Assembly)
                    return true;
                for (Type b = typeof(BinaryImage); b != null; b = b.BaseType)
                {
                    if (b.Assembly == a)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Reads the whole file, deserialises it through CustomViewBinder, and copies its fields
        /// into a newly created BinaryImage. The copy gets the current user's EmployeeID, so an
        /// imported view becomes a personal view rather than a public one. It is then saved, and
        /// the Views branch is reloaded.
        /// </summary>
        private void barButtonImportCustomView_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            TreeListNode node = treeList1.FocusedNode;
            if (node != null)
            {
                OpenFileDialog s = new System.Windows.Forms.OpenFileDialog();
                s.Title = "Import View";
                s.Multiselect = false;
                s.Filter = "Custom View |*.view";
                s.AddExtension = true;
                s.DefaultExt = ".view";
                using (s)
                {
                    if (s.ShowDialog() == DialogResult.OK)
                    {
                        BinaryImage bi = null;
                        using (var stream = new System.IO.MemoryStream(System.IO.File.ReadAllBytes(s.FileName)))
                        {
                            BinaryFormatter formatter = new BinaryFormatter();
                            formatter.Binder = new CustomViewBinder();
                            try
                            {
                                bi = formatter.Deserialize(stream) as BinaryImage;
                            }
                            catch (Exception)
                            {
                                throw;
                            }
                        }
                        var newBI = WORMapperBusinessBase<BinaryImage>.Create();
                        newBI.ImageData = bi.ImageData;
                        newBI.EmployeeID = WxSystem.UserManager.CurrentUser.ID;
                        newBI.ImageSourceType = bi.ImageSourceType;
                        newBI.FileName = bi.FileName;
                        newBI.ImageDescription = bi.ImageDescription;
                        newBI.ImageSize = bi.ImageSize;
                        newBI.ImageDataCRC = bi.ImageDataCRC;
                        newBI.RetentionType = bi.RetentionType;
                        newBI.Save();
                        LoadCustomViews(WxSystem.UserManager.CurrentUser.ID);
                    }
                }
            }
        }
    }
}
