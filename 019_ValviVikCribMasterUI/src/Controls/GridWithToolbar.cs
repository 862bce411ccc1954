using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using ValviVik.CribMaster.UI.Commands;

namespace ValviVik.CribMaster.UI.Controls
{
    public class EditCommandEventArgs : EventArgs
    {
        public EditCommandEventArgs(object target)
        {
            Target = target;
        }

        /// <summary>The row the command is for (null for Add).</summary>
        public object Target { get; private set; }

        /// <summary>Set by a handler that did the work, so the default action is skipped.</summary>
        public bool Handled { get; set; }
    }

    public delegate void EditCommandEventHandler(object sender, EditCommandEventArgs args);

    /// <summary>
    /// A property-page tab showing a child list of the current record (a LazyChildrenGridControl)
    /// under a toolbar with Add, Properties and Delete. Each button raises its event first; when no
    /// handler marks it handled, Properties and Delete run the named dispatcher commands on the
    /// focused row and Add appends a new row to the list and opens it.
    /// </summary>
    public class GridWithToolbar : DelayedBindingControl
    {
        private readonly LazyChildrenGridControl _grid;
        private readonly BarManager _barManager;
        private readonly Bar _bar;
        private readonly BarLargeButtonItem _addButton;
        private readonly BarLargeButtonItem _editButton;
        private readonly BarLargeButtonItem _deleteButton;
        private bool _allowAdd = true;
        private bool _allowEdit = true;
        private bool _allowDelete = true;

        public event EditCommandEventHandler OnAddCommand;
        public event EditCommandEventHandler OnEditCommand;
        public event EditCommandEventHandler OnDeleteCommand;

        /// <summary>Raised when the record shown changes, so that a handler can set AllowAdd/AllowEdit/AllowDelete for it.</summary>
        public event EventHandler OnCheckToolbarState;

        public GridWithToolbar()
            : this(null)
        {
        }

        public GridWithToolbar(string listProperty)
        {
            _grid = listProperty == null ? new LazyChildrenGridControl() : new LazyChildrenGridControl(listProperty);
            _grid.Dock = DockStyle.Fill;
            Controls.Add(_grid);

            _barManager = new BarManager();
            BarDockControl dockTop = new BarDockControl { Dock = DockStyle.Top };
            Controls.Add(dockTop);
            _barManager.DockControls.Add(dockTop);
            _bar = new Bar(_barManager, "Tools") { DockStyle = BarDockStyle.Top };
            _bar.OptionsBar.AllowQuickCustomization = false;

            _addButton = AddToolBarLargeButtonItem("Add", Properties.Resources.add_32, false);
            _editButton = AddToolBarLargeButtonItem("Properties", Properties.Resources.edit_info_32, false);
            _deleteButton = AddToolBarLargeButtonItem("Delete", Properties.Resources.delete_32, false);
            _addButton.ItemClick += (s, e) => RunCommand(OnAddCommand, null, null);
            _editButton.ItemClick += (s, e) => RunCommand(OnEditCommand, EditCommand, CurrentRow);
            _deleteButton.ItemClick += (s, e) => RunCommand(OnDeleteCommand, DeleteCommand, CurrentRow);
            _barManager.Form = this;

            EditCommand = "PropertyPage";
            DeleteCommand = "DeleteChildObjectCommand";
            _grid.GridControl.DoubleClick += (s, e) =>
            {
                if (EditOnDoubleClick && _allowEdit && CurrentRow != null)
                {
                    RunCommand(OnEditCommand, EditCommand, CurrentRow);
                }
            };
        }

        public LazyChildrenGridControl LazyChildrenGridControl
        {
            get { return _grid; }
        }

        public WxGrid GridControl
        {
            get { return _grid.GridControl; }
        }

        public BindingSource GridBindingSource
        {
            get { return _grid.GridBindingSource; }
        }

        /// <summary>The record whose child list is shown.</summary>
        public object CurrentObject
        {
            get { return _grid.CurrentObject; }
        }

        public string ListProperty
        {
            get { return _grid.ListProperty; }
            set { _grid.ListProperty = value; }
        }

        /// <summary>Dispatcher command run by Properties (and a double click) on the focused row.</summary>
        public string EditCommand { get; set; }

        /// <summary>Dispatcher command run by Delete on the focused row.</summary>
        public string DeleteCommand { get; set; }

        public bool EditOnDoubleClick { get; set; }

        public bool AllowAdd
        {
            get { return _allowAdd; }
            set { _allowAdd = value; _addButton.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never; }
        }

        public bool AllowEdit
        {
            get { return _allowEdit; }
            set { _allowEdit = value; _editButton.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never; }
        }

        public bool AllowDelete
        {
            get { return _allowDelete; }
            set { _allowDelete = value; _deleteButton.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never; }
        }

        public BarLargeButtonItem DeleteButton
        {
            get { return _deleteButton; }
        }

        /// <summary>
        /// Adds a button to the toolbar (a new group when beginGroup is set) and returns it.
        /// </summary>
        public BarLargeButtonItem AddToolBarLargeButtonItem(string caption, Image image, bool beginGroup)
        {
            BarLargeButtonItem item = new BarLargeButtonItem(_barManager, caption);
            item.LargeGlyph = image;
            _bar.ItemLinks.Add(item, beginGroup);
            return item;
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            if (OnCheckToolbarState != null)
            {
                OnCheckToolbarState(this, EventArgs.Empty);
            }
        }

        private object CurrentRow
        {
            get
            {
                WxGridView view = _grid.GridControl.MainGridView;
                return view.GetRow(view.FocusedRowHandle);
            }
        }

        private void RunCommand(EditCommandEventHandler handler, string commandName, object target)
        {
            EditCommandEventArgs args = new EditCommandEventArgs(target);
            if (handler != null)
            {
                handler(this, args);
                if (args.Handled)
                {
                    return;
                }
            }

            if (commandName == null)
            {
                // Add: a new row of the child list, opened in its property page.
                object added = GridBindingSource.AddNew();
                if (added != null)
                {
                    Dispatcher.ExecuteCommand(EditCommand, this, added);
                }
            }
            else if (target != null && !String.IsNullOrEmpty(commandName))
            {
                Dispatcher.ExecuteCommand(commandName, this, target);
            }
        }
    }
}
