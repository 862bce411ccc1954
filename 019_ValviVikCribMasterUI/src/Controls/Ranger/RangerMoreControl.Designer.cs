using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Ranger;
using System.Linq;
using ValviVik.CribMaster.BOL.Ranger;
using DevExpress.XtraEditors;

namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    partial class RangerMoreControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private System.Windows.Forms.BindingSource rangerBOBindingSource;
        private DevExpress.XtraEditors.CheckEdit checkEditAscending1;
        private DevExpress.XtraEditors.LookUpEdit LookUpEditSequence1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditSequence2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.CheckEdit checkEditAscending2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditSequence3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraEditors.CheckEdit checkEditAscending4;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditSequence4;
        private DevExpress.XtraEditors.CheckEdit checkEditAscending3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraEditors.MemoEdit memoEditCrystalFree;
        private DevExpress.XtraEditors.TextEdit textEditFreeFormLabel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private System.Windows.Forms.BindingSource additionalCriteriaBindingSource;
        private System.Windows.Forms.BindingSource rangerMoreControlBindingSource;
        private System.Windows.Forms.BindingSource selDataCanSelectBindingSource;
        private WxGrid wxGrid1;
        private WxGridView wxGridView1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraGrid.Columns.GridColumn colLabelName1;
        private DevExpress.XtraGrid.Columns.GridColumn colFrom1;
        private DevExpress.XtraGrid.Columns.GridColumn colTo1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

        /// <summary>
        /// Required columns of the eCM database for a datasource
        /// </summary>
        public SelDataClass SelDataCanSelect
        {
            get { return _selDataCanSelect; }
            set { _selDataCanSelect = value; }
        }

        //Private Data Members
        private SelDataClass _selData = new SelDataClass();
        private SelDataClass _selDataCanSequence = new SelDataClass();
        private SelDataClass _selDataCanSelect = new SelDataClass();
        private PopupGrid _pop = new PopupGrid();
        
        public RangerMoreControl()
        {
            InitializeComponent();
        }

        protected override void PrebindControls()
        {
            rangerMoreControlBindingSource.DataSource = this;

            _pop.Attach(repositoryItemPopupContainerEdit1);
            PopupGridEdit.SetDefaultPopupMinSize(this, repositoryItemPopupContainerEdit1);
        }

        protected override void UpdateBindingSource( System.Windows.Forms.BindingSource src )
        {
        }

        /// <summary>
        /// Sets the RangerBO and selection data
        /// </summary>
        public void SetRangerBO(RangerBO therangerbo)
        {
            _rangerBO1 = therangerbo;
            RangerBaseControl aParent = RangerButtonsControl.FindRangerBaseControl( this );
            if (aParent != null)
            {
                //get the selection info from the RangerRunControl
                _selData = aParent.SelData;
                _selDataCanSelect = aParent.SelDataCanSelect;
                _selDataCanSequence = aParent.SelDataCanSequence;
            }

            //sequence drop downs
            if (_selDataCanSequence.Count > 15)
            {
                LookUpEditSequence1.Properties.DropDownRows = 15;
                lookUpEditSequence2.Properties.DropDownRows = 15;
                lookUpEditSequence3.Properties.DropDownRows = 15;
                lookUpEditSequence4.Properties.DropDownRows = 15;
            }
            else
            {
                LookUpEditSequence1.Properties.DropDownRows = _selDataCanSequence.Count;
                lookUpEditSequence2.Properties.DropDownRows = _selDataCanSequence.Count;
                lookUpEditSequence3.Properties.DropDownRows = _selDataCanSequence.Count;
                lookUpEditSequence4.Properties.DropDownRows = _selDataCanSequence.Count;
            }

            additionalCriteriaBindingSource.DataSource = _rangerBO1.AdditionalCriteria;
            rangerBOBindingSource.DataSource = therangerbo;
            selDataCanSelectBindingSource.DataSource = SelDataCanSelect;
        }

        public void EnableSequenceControl()
        {
            LookUpEditSequence1.Enabled = !_rangerBO1.NoSort;
            lookUpEditSequence2.Enabled = !_rangerBO1.NoSort;
            lookUpEditSequence3.Enabled = !_rangerBO1.NoSort;
            lookUpEditSequence4.Enabled = !_rangerBO1.NoSort;
        }

        /// <summary>
        /// End the editing on all child controls
        /// </summary>
        public void EndEdit()
        {
            wxGridView1.CloseEditor();
            additionalCriteriaBindingSource.EndEdit();
            rangerBOBindingSource.EndEdit();
            rangerMoreControlBindingSource.EndEdit();
            selDataCanSelectBindingSource.EndEdit();
        }

        private void LookUpEditSequence1_EditValueChanged(object sender, System.EventArgs e)
        {
            //only reset sequence if control actually has focus
            //this is to keep from triggering the resetsequence stuff when we set ranger template
            if (userIsInSequence1Field)
            {
                LookUpEdit control = (LookUpEdit) sender;
                if (control.ItemIndex >= 0)
                {
                    //find the selection data for from the labelname
                    RangerSelectionData theseldata = new RangerSelectionData();
                    foreach (RangerSelectionData rsd in _selData)
                    {
                        if (rsd.LabelName == control.Text)
                            theseldata = rsd;
                    }
                    
                    if (!DesignMode)
                    {
                        _rangerBO1.ResetSequence(_selData, theseldata);
                    }
                }
            }
        }

        private void wxGridView1_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void wxGridView1_CustomRowCellEditForEditing(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            if (!DesignMode && rangerBOBindingSource.Current != null)
            {
                //determine if we need a mru lookup table or a regular textbox editor
                if (e.Column.Name != "colLabelName1")
                {
                    RangerSelectionData theSelData = null;
                    foreach (RangerSelectionData rsd in SelDataCanSelect)
                    {
                        if ((additionalCriteriaBindingSource.Current != null) && 
                            rsd.LabelName == ((RangerReportCriteria)additionalCriteriaBindingSource.Current).LabelName)
                        {
                            theSelData = rsd;
                            break;
                        }
                    }

                    if (theSelData == null || string.IsNullOrEmpty(theSelData.LuTable))
                    {
                        ((DevExpress.XtraGrid.Views.Base.ColumnView)sender).FocusedColumn.ColumnEdit = repositoryItemTextEdit1;
                    }
                    else
                    {
                        //only use the popup edit if the SelectionData has a tablename in it
                        ((DevExpress.XtraGrid.Views.Base.ColumnView) sender).FocusedColumn.ColumnEdit = repositoryItemPopupContainerEdit1;

                        if (!string.IsNullOrEmpty(theSelData.LuTable))
                        {
                            _pop.TableName = theSelData.LuTable;
                            _pop.ColumnNames = theSelData.LuColumns.Split(',');
                            _pop.DisplayMember = theSelData.LuColumn;

                            //the datamember is for the _from or _to as opposed to what we enter as column names in the actual data grid
                            // we want to eliminat any artifact such as 'Member' from our resulting filter
                            string filter = theSelData.LuColumn + " IS NOT NULL";
                            string removetheword = @"Member";
                            if (theSelData.LuColumn.Length > removetheword.Length)
                            {
                                int loc = theSelData.LuColumn.LastIndexOf(removetheword,System.StringComparison.CurrentCultureIgnoreCase);
                                if (loc > 0)
                                {
                                    //chop it off
                                    filter = theSelData.LuColumn.Substring(0, loc) + " IS NOT NULL";
                                }
                            }
                            _pop.Filter = filter;
                            
                            _pop.ResetColumns();
                            _pop.ForceReload();
                        }
                    }
                }
            }
        }

        private void repositoryItemLookUpEdit1_EditValueChanged(object sender, System.EventArgs e)
        {
            LookUpEdit control = (LookUpEdit) sender;
            if (control.ItemIndex >= 0)
            {
                foreach (RangerSelectionData rsd in _selData)
                {
                    if (rsd.LabelName == control.Text)
                        break;
                }
                
                if (!DesignMode)
                {
                    // The additional criteria binding source may have no current item, so only update it when there is one.
                    var additionaCriteria = (RangerReportCriteria)additionalCriteriaBindingSource.Current;
                    if (additionaCriteria != null)
                    {
                        additionaCriteria.LabelName = control.Text;
                        //reset the FROM, TO
                        additionaCriteria.From = string.Empty;
                        additionaCriteria.To = string.Empty;
                    }
                }
            }
        }

        private void additionalCriteriaBindingSource_AddingNew(object sender, System.ComponentModel.AddingNewEventArgs e)
        {
            //create a unique object for our grid
            e.NewObject = RangerReportCriteria.Create();
        }

        private void LookUpEditSequence1_Enter(object sender, System.EventArgs e)
        {
            userIsInSequence1Field = true;
        }

        private void LookUpEditSequence1_Leave(object sender, System.EventArgs e)
        {
            userIsInSequence1Field = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            wxGrid1 = new WxGrid();
            additionalCriteriaBindingSource = new System.Windows.Forms.BindingSource(components);
            wxGridView1 = new WxGridView();
            colLabelName1 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            selDataCanSelectBindingSource = new System.Windows.Forms.BindingSource(components);
            rangerMoreControlBindingSource = new System.Windows.Forms.BindingSource(components);
            colFrom1 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemPopupContainerEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            colTo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            memoEditCrystalFree = new DevExpress.XtraEditors.MemoEdit();
            rangerBOBindingSource = new System.Windows.Forms.BindingSource(components);
            textEditFreeFormLabel = new DevExpress.XtraEditors.TextEdit();
            lookUpEditSequence4 = new DevExpress.XtraEditors.LookUpEdit();
            checkEditAscending3 = new DevExpress.XtraEditors.CheckEdit();
            lookUpEditSequence3 = new DevExpress.XtraEditors.LookUpEdit();
            checkEditAscending2 = new DevExpress.XtraEditors.CheckEdit();
            checkEditAscending4 = new DevExpress.XtraEditors.CheckEdit();
            lookUpEditSequence2 = new DevExpress.XtraEditors.LookUpEdit();
            checkEditAscending1 = new DevExpress.XtraEditors.CheckEdit();
            LookUpEditSequence1 = new DevExpress.XtraEditors.LookUpEdit();
            mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(mainLayoutControl)).BeginInit();
            mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(wxGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(additionalCriteriaBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(wxGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(selDataCanSelectBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rangerMoreControlBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemPopupContainerEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(memoEditCrystalFree.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rangerBOBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditFreeFormLabel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditSequence4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditAscending3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditSequence3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditAscending2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditAscending4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditSequence2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditAscending1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(LookUpEditSequence1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem9)).BeginInit();
            SuspendLayout();
            // 
            // mainLayoutControl
            // 
            mainLayoutControl.Controls.Add(wxGrid1);
            mainLayoutControl.Controls.Add(memoEditCrystalFree);
            mainLayoutControl.Controls.Add(textEditFreeFormLabel);
            mainLayoutControl.Controls.Add(lookUpEditSequence4);
            mainLayoutControl.Controls.Add(checkEditAscending3);
            mainLayoutControl.Controls.Add(lookUpEditSequence3);
            mainLayoutControl.Controls.Add(checkEditAscending2);
            mainLayoutControl.Controls.Add(checkEditAscending4);
            mainLayoutControl.Controls.Add(lookUpEditSequence2);
            mainLayoutControl.Controls.Add(checkEditAscending1);
            mainLayoutControl.Controls.Add(LookUpEditSequence1);
            mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            mainLayoutControl.Name = "mainLayoutControl";
            mainLayoutControl.Root = mainLayoutControlGroup;
            mainLayoutControl.Size = new System.Drawing.Size(881, 588);
            mainLayoutControl.TabIndex = 0;
            mainLayoutControl.Text = "layoutControl1";
            // 
            // wxGrid1
            // 
            wxGrid1.DataSource = additionalCriteriaBindingSource;
            wxGrid1.Location = new System.Drawing.Point(12, 152);
            wxGrid1.MainView = wxGridView1;
            wxGrid1.MasterDetailMode = false;
            wxGrid1.Name = "wxGrid1";
            wxGrid1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            repositoryItemLookUpEdit1,
            repositoryItemPopupContainerEdit1,
            repositoryItemTextEdit1});
            wxGrid1.Size = new System.Drawing.Size(857, 152);
            wxGrid1.TabIndex = 20;
            wxGrid1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            wxGridView1});
            wxGrid1.ViewName = "RANGERBO";
            // 
            // additionalCriteriaBindingSource
            // 
            additionalCriteriaBindingSource.AllowNew = true;
            additionalCriteriaBindingSource.DataMember = "AdditionalCriteria";
            additionalCriteriaBindingSource.DataSource = typeof(ValviVik.CribMaster.BOL.Ranger.RangerBO);
            additionalCriteriaBindingSource.AddingNew += new System.ComponentModel.AddingNewEventHandler(additionalCriteriaBindingSource_AddingNew);
            // 
            // wxGridView1
            // 
            wxGridView1.BestFitMaxRowCount = 50;
            wxGridView1.ColumnProfileKey = null;
            wxGridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            colLabelName1,
            colFrom1,
            colTo1});
            wxGridView1.GridControl = wxGrid1;
            wxGridView1.Name = "wxGridView1";
            wxGridView1.OptionsDetail.EnableMasterViewMode = false;
            wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
            wxGridView1.OptionsView.ColumnAutoWidth = false;
            wxGridView1.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            wxGridView1.OptionsView.ShowGroupPanel = false;
            wxGridView1.TableName = "RangerBO";
            wxGridView1.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(wxGridView1_CustomRowCellEditForEditing);
            wxGridView1.ShowingEditor += new System.ComponentModel.CancelEventHandler(wxGridView1_ShowingEditor);
            // 
            // colLabelName1
            // 
            colLabelName1.Caption = "Label Name";
            colLabelName1.ColumnEdit = repositoryItemLookUpEdit1;
            colLabelName1.FieldName = "LabelName";
            colLabelName1.MinWidth = 150;
            colLabelName1.Name = "colLabelName1";
            colLabelName1.Visible = true;
            colLabelName1.VisibleIndex = 0;
            colLabelName1.Width = 150;
            // 
            // repositoryItemLookUpEdit1
            // 
            repositoryItemLookUpEdit1.AutoHeight = false;
            repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            repositoryItemLookUpEdit1.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("LabelName", "Field Name", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending)});
            repositoryItemLookUpEdit1.DataSource = selDataCanSelectBindingSource;
            repositoryItemLookUpEdit1.DisplayMember = "LabelName";
            repositoryItemLookUpEdit1.DropDownRows = 15;
            repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            repositoryItemLookUpEdit1.NullText = "Choose Field to Filter";
            repositoryItemLookUpEdit1.ValueMember = "LabelName";
            repositoryItemLookUpEdit1.EditValueChanged += new System.EventHandler(repositoryItemLookUpEdit1_EditValueChanged);
            // 
            // selDataCanSelectBindingSource
            // 
            selDataCanSelectBindingSource.DataMember = "SelDataCanSelect";
            selDataCanSelectBindingSource.DataSource = rangerMoreControlBindingSource;
            // 
            // rangerMoreControlBindingSource
            // 
            rangerMoreControlBindingSource.DataSource = typeof(RangerMoreControl);
            // 
            // colFrom1
            // 
            colFrom1.Caption = "From";
            colFrom1.ColumnEdit = repositoryItemPopupContainerEdit1;
            colFrom1.FieldName = "From";
            colFrom1.MinWidth = 150;
            colFrom1.Name = "colFrom1";
            colFrom1.Visible = true;
            colFrom1.VisibleIndex = 1;
            colFrom1.Width = 150;
            // 
            // repositoryItemPopupContainerEdit1
            // 
            repositoryItemPopupContainerEdit1.AutoHeight = false;
            repositoryItemPopupContainerEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            repositoryItemPopupContainerEdit1.Name = "repositoryItemPopupContainerEdit1";
            repositoryItemPopupContainerEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            repositoryItemPopupContainerEdit1.ValidateOnEnterKey = true;
            // 
            // colTo1
            // 
            colTo1.Caption = "To";
            colTo1.ColumnEdit = repositoryItemPopupContainerEdit1;
            colTo1.FieldName = "To";
            colTo1.MinWidth = 150;
            colTo1.Name = "colTo1";
            colTo1.Visible = true;
            colTo1.VisibleIndex = 2;
            colTo1.Width = 150;
            // 
            // repositoryItemTextEdit1
            // 
            repositoryItemTextEdit1.AutoHeight = false;
            repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // memoEditCrystalFree
            // 
            memoEditCrystalFree.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", rangerBOBindingSource, "FreeFormCrystal", true));
            memoEditCrystalFree.Location = new System.Drawing.Point(12, 348);
            memoEditCrystalFree.Name = "memoEditCrystalFree";
            memoEditCrystalFree.Size = new System.Drawing.Size(857, 228);
            memoEditCrystalFree.StyleController = mainLayoutControl;
            memoEditCrystalFree.TabIndex = 18;
            // 
            // rangerBOBindingSource
            // 
            rangerBOBindingSource.DataSource = typeof(ValviVik.CribMaster.BOL.Ranger.RangerBO);
            // 
            // textEditFreeFormLabel
            // 
            textEditFreeFormLabel.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", rangerBOBindingSource, "FreeFormLabel", true));
            textEditFreeFormLabel.Location = new System.Drawing.Point(102, 308);
            textEditFreeFormLabel.Name = "textEditFreeFormLabel";
            textEditFreeFormLabel.Size = new System.Drawing.Size(767, 20);
            textEditFreeFormLabel.StyleController = mainLayoutControl;
            textEditFreeFormLabel.TabIndex = 17;
            // 
            // lookUpEditSequence4
            // 
            lookUpEditSequence4.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", rangerBOBindingSource, "Sequence4", true));
            lookUpEditSequence4.Location = new System.Drawing.Point(102, 84);
            lookUpEditSequence4.Name = "lookUpEditSequence4";
            lookUpEditSequence4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            lookUpEditSequence4.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("LabelName", "Sequence", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending)});
            lookUpEditSequence4.Properties.DataSource = selDataCanSelectBindingSource;
            lookUpEditSequence4.Properties.DisplayMember = "LabelName";
            lookUpEditSequence4.Properties.NullText = "";
            lookUpEditSequence4.Properties.ValueMember = "DataName";
            lookUpEditSequence4.Size = new System.Drawing.Size(139, 20);
            lookUpEditSequence4.StyleController = mainLayoutControl;
            lookUpEditSequence4.TabIndex = 15;
            // 
            // checkEditAscending3
            // 
            checkEditAscending3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", rangerBOBindingSource, "Ascending3", true));
            checkEditAscending3.Location = new System.Drawing.Point(245, 58);
            checkEditAscending3.Name = "checkEditAscending3";
            checkEditAscending3.Properties.Caption = "Ascending3";
            checkEditAscending3.Size = new System.Drawing.Size(83, 19);
            checkEditAscending3.StyleController = mainLayoutControl;
            checkEditAscending3.TabIndex = 14;
            // 
            // lookUpEditSequence3
            // 
            lookUpEditSequence3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", rangerBOBindingSource, "Sequence3", true));
            lookUpEditSequence3.Location = new System.Drawing.Point(102, 60);
            lookUpEditSequence3.Name = "lookUpEditSequence3";
            lookUpEditSequence3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            lookUpEditSequence3.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("LabelName", "Sequence", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending)});
            lookUpEditSequence3.Properties.DataSource = selDataCanSelectBindingSource;
            lookUpEditSequence3.Properties.DisplayMember = "LabelName";
            lookUpEditSequence3.Properties.NullText = "";
            lookUpEditSequence3.Properties.ValueMember = "DataName";
            lookUpEditSequence3.Size = new System.Drawing.Size(139, 20);
            lookUpEditSequence3.StyleController = mainLayoutControl;
            lookUpEditSequence3.TabIndex = 13;
            // 
            // checkEditAscending2
            // 
            checkEditAscending2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", rangerBOBindingSource, "Ascending2", true));
            checkEditAscending2.Location = new System.Drawing.Point(245, 35);
            checkEditAscending2.Name = "checkEditAscending2";
            checkEditAscending2.Properties.Caption = "Ascending2";
            checkEditAscending2.Size = new System.Drawing.Size(83, 19);
            checkEditAscending2.StyleController = mainLayoutControl;
            checkEditAscending2.TabIndex = 12;
            // 
            // checkEditAscending4
            // 
            checkEditAscending4.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", rangerBOBindingSource, "Ascending4", true));
            checkEditAscending4.Location = new System.Drawing.Point(245, 81);
            checkEditAscending4.Name = "checkEditAscending4";
            checkEditAscending4.Properties.Caption = "Ascending4";
            checkEditAscending4.Size = new System.Drawing.Size(83, 19);
            checkEditAscending4.StyleController = mainLayoutControl;
            checkEditAscending4.TabIndex = 16;
            // 
            // lookUpEditSequence2
            // 
            lookUpEditSequence2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", rangerBOBindingSource, "Sequence2", true));
            lookUpEditSequence2.Location = new System.Drawing.Point(102, 36);
            lookUpEditSequence2.Name = "lookUpEditSequence2";
            lookUpEditSequence2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            lookUpEditSequence2.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("LabelName", "Sequence", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending)});
            lookUpEditSequence2.Properties.DataSource = selDataCanSelectBindingSource;
            lookUpEditSequence2.Properties.DisplayMember = "LabelName";
            lookUpEditSequence2.Properties.NullText = "";
            lookUpEditSequence2.Properties.ValueMember = "DataName";
            lookUpEditSequence2.Size = new System.Drawing.Size(139, 20);
            lookUpEditSequence2.StyleController = mainLayoutControl;
            lookUpEditSequence2.TabIndex = 11;
            // 
            // checkEditAscending1
            // 
            checkEditAscending1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", rangerBOBindingSource, "Ascending1", true));
            checkEditAscending1.Location = new System.Drawing.Point(245, 12);
            checkEditAscending1.Name = "checkEditAscending1";
            checkEditAscending1.Properties.Caption = "Ascending1";
            checkEditAscending1.Size = new System.Drawing.Size(83, 19);
            checkEditAscending1.StyleController = mainLayoutControl;
            checkEditAscending1.TabIndex = 10;
            // 
            // LookUpEditSequence1
            // 
            LookUpEditSequence1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", rangerBOBindingSource, "Sequence1", true));
            LookUpEditSequence1.Location = new System.Drawing.Point(102, 12);
            LookUpEditSequence1.Name = "LookUpEditSequence1";
            LookUpEditSequence1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            LookUpEditSequence1.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("LabelName", "Sequence", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending)});
            LookUpEditSequence1.Properties.DataSource = selDataCanSelectBindingSource;
            LookUpEditSequence1.Properties.DisplayMember = "LabelName";
            LookUpEditSequence1.Properties.NullText = "";
            LookUpEditSequence1.Properties.ValueMember = "DataName";
            LookUpEditSequence1.Size = new System.Drawing.Size(139, 20);
            LookUpEditSequence1.StyleController = mainLayoutControl;
            LookUpEditSequence1.TabIndex = 5;
            LookUpEditSequence1.EditValueChanged += new System.EventHandler(LookUpEditSequence1_EditValueChanged);
            LookUpEditSequence1.Enter += new System.EventHandler(LookUpEditSequence1_Enter);
            LookUpEditSequence1.Leave += new System.EventHandler(LookUpEditSequence1_Leave);
            // 
            // mainLayoutControlGroup
            // 
            mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            layoutControlItem2,
            layoutControlItem1,
            layoutControlItem3,
            layoutControlItem4,
            layoutControlItem5,
            layoutControlItem6,
            layoutControlItem7,
            layoutControlItem8,
            layoutControlItem10,
            emptySpaceItem1,
            layoutControlItem12,
            layoutControlItem9});
            mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            mainLayoutControlGroup.Size = new System.Drawing.Size(881, 588);
            mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = LookUpEditSequence1;
            layoutControlItem2.CustomizationFormText = "Sequence1:";
            layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(233, 24);
            layoutControlItem2.Text = "Sequence1";
            layoutControlItem2.TextSize = new System.Drawing.Size(86, 13);
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = checkEditAscending1;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new System.Drawing.Point(233, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(87, 23);
            layoutControlItem1.Text = "layoutControlItem1";
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextToControlDistance = 0;
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = lookUpEditSequence2;
            layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            layoutControlItem3.Location = new System.Drawing.Point(0, 24);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(233, 24);
            layoutControlItem3.Text = "Sequence2";
            layoutControlItem3.TextSize = new System.Drawing.Size(86, 13);
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = checkEditAscending2;
            layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            layoutControlItem4.Location = new System.Drawing.Point(233, 23);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new System.Drawing.Size(87, 23);
            layoutControlItem4.Text = "layoutControlItem4";
            layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem4.TextToControlDistance = 0;
            layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = lookUpEditSequence3;
            layoutControlItem5.CustomizationFormText = "Sequence 3";
            layoutControlItem5.Location = new System.Drawing.Point(0, 48);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new System.Drawing.Size(233, 24);
            layoutControlItem5.Text = "Sequence3";
            layoutControlItem5.TextSize = new System.Drawing.Size(86, 13);
            // 
            // layoutControlItem6
            // 
            layoutControlItem6.Control = checkEditAscending3;
            layoutControlItem6.CustomizationFormText = "layoutControlItemEnablePM";
            layoutControlItem6.Location = new System.Drawing.Point(233, 46);
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.Size = new System.Drawing.Size(87, 23);
            layoutControlItem6.Text = "layoutControlItemEnablePM";
            layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem6.TextToControlDistance = 0;
            layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            layoutControlItem7.Control = lookUpEditSequence4;
            layoutControlItem7.CustomizationFormText = "Sequence4";
            layoutControlItem7.Location = new System.Drawing.Point(0, 72);
            layoutControlItem7.Name = "layoutControlItem7";
            layoutControlItem7.Size = new System.Drawing.Size(233, 52);
            layoutControlItem7.Text = "Sequence4";
            layoutControlItem7.TextSize = new System.Drawing.Size(86, 13);
            // 
            // layoutControlItem8
            // 
            layoutControlItem8.Control = checkEditAscending4;
            layoutControlItem8.CustomizationFormText = "layoutControlItem8";
            layoutControlItem8.Location = new System.Drawing.Point(233, 69);
            layoutControlItem8.Name = "layoutControlItem8";
            layoutControlItem8.Size = new System.Drawing.Size(87, 55);
            layoutControlItem8.Text = "layoutControlItem8";
            layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem8.TextToControlDistance = 0;
            layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            layoutControlItem10.Control = memoEditCrystalFree;
            layoutControlItem10.CustomizationFormText = "Crystal Free Form";
            layoutControlItem10.Location = new System.Drawing.Point(0, 320);
            layoutControlItem10.MinSize = new System.Drawing.Size(97, 45);
            layoutControlItem10.Name = "layoutControlItem10";
            layoutControlItem10.Size = new System.Drawing.Size(861, 248);
            layoutControlItem10.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem10.Text = "Crystal Free Form";
            layoutControlItem10.TextLocation = DevExpress.Utils.Locations.Top;
            layoutControlItem10.TextSize = new System.Drawing.Size(86, 13);
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            emptySpaceItem1.Location = new System.Drawing.Point(320, 0);
            emptySpaceItem1.MaxSize = new System.Drawing.Size(0, 124);
            emptySpaceItem1.MinSize = new System.Drawing.Size(10, 124);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(541, 124);
            emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem1.Text = "emptySpaceItem1";
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem12
            // 
            layoutControlItem12.Control = wxGrid1;
            layoutControlItem12.CustomizationFormText = "Additional Selection Criteria Using WxView";
            layoutControlItem12.Location = new System.Drawing.Point(0, 124);
            layoutControlItem12.MaxSize = new System.Drawing.Size(0, 172);
            layoutControlItem12.MinSize = new System.Drawing.Size(111, 172);
            layoutControlItem12.Name = "layoutControlItem12";
            layoutControlItem12.Size = new System.Drawing.Size(861, 172);
            layoutControlItem12.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem12.Text = "Additional Criteria";
            layoutControlItem12.TextLocation = DevExpress.Utils.Locations.Top;
            layoutControlItem12.TextSize = new System.Drawing.Size(86, 13);
            // 
            // layoutControlItem9
            // 
            layoutControlItem9.Control = textEditFreeFormLabel;
            layoutControlItem9.CustomizationFormText = "Free Form Label";
            layoutControlItem9.Location = new System.Drawing.Point(0, 296);
            layoutControlItem9.Name = "layoutControlItem9";
            layoutControlItem9.Size = new System.Drawing.Size(861, 24);
            layoutControlItem9.Text = "Free Form Label";
            layoutControlItem9.TextSize = new System.Drawing.Size(86, 13);
            // 
            // RangerMoreControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(mainLayoutControl);
            Name = "RangerMoreControl";
            Size = new System.Drawing.Size(881, 588);
            ((System.ComponentModel.ISupportInitialize)(mainLayoutControl)).EndInit();
            mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(wxGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(additionalCriteriaBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(wxGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(selDataCanSelectBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rangerMoreControlBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemPopupContainerEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(memoEditCrystalFree.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rangerBOBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textEditFreeFormLabel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditSequence4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditAscending3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditSequence3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditAscending2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditAscending4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lookUpEditSequence2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditAscending1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(LookUpEditSequence1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem9)).EndInit();
            ResumeLayout(false);
        }

        #endregion

    }
}
