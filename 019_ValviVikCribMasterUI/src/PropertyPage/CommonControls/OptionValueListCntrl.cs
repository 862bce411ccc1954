/*
 * Shows the option values of the current settings template in a grouped, editable grid. When the
 * base class calls PrebindControls, the extra cell editors, the tooltip hook and the column-reset
 * hook are set up. UpdateBindingSource rebinds the grid only when the template supplies a
 * different option list, and it sets up grouping on the first load. Each cell's editor, look and
 * editability are chosen per row from the option's metadata. The crib-type filter reads the
 * template stored in _current, so it has an effect only after UpdateBindingSource has seen a
 * template that is a Crib.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Options;
using ValviVik.CribMaster.UI.Controls;

using DevExpress.Data;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using ValviVik.CribMaster.UI.Util;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace ValviVik.CribMaster.UI.PropertyPage.CommonControls
{
    /// <summary>
    /// Rows of the grid are OptionValue objects taken from the bound template's OptionValueList;
    /// columns are looked up at runtime by field name (Name, CurrentValue, OptionGroup, Category,
    /// CribType).
    /// </summary>
    public class OptionValueListCntrl : ReadOnlyCapableBindingControl
    {
        #region Private Members

        private RepositoryItemComboBox repositoryItemComboBox;
        /// <summary>
        /// Shared by every row with fixed choices; InitLookupEditor replaces its data source, so it
        /// holds the pairs of the row most recently prepared.
        /// </summary>
        private RepositoryItemLookUpEdit repositoryItemLookUpOptionChoices;
        /// <summary>
        /// Assigned in CustomRowCellEdit only to rows named AltLang1 to AltLang4 or
        /// DefaultLanguage.
        /// </summary>
        private RepositoryItemLookUpEdit repositoryItemLanguageLookupEditor;
        /// <summary>
        /// Shows '*' for each character; in CustomRowCellEdit it overrides whatever editor was
        /// picked earlier when the option's metadata Mask is true.
        /// </summary>
        private RepositoryItemTextEdit maskedTextEdit;
        private GridColumn _groupColumn;
        /// <summary>
        /// A copy of the row appearance with a bold font, merged into cells whose value differs
        /// from the option's default.
        /// </summary>
        private AppearanceObject _boldAppearance;
        /// <summary>
        /// lastInfo, lastColumn and lastRowHandle cache the tooltip of the last hovered cell, so it
        /// is rebuilt only when the pointer moves to another cell.
        /// </summary>
        private ToolTipControlInfo lastInfo;
        private GridColumn lastColumn;

        /// <summary>
        /// Starts at -1 so the first hovered data cell, whose handle is zero or more, never matches
        /// and always builds a tooltip.
        /// </summary>
        int lastRowHandle = -1;

        /// <summary>
        /// The last template seen by UpdateBindingSource; ApplyCribFilter casts it to Crib and does
        /// nothing when that fails.
        /// </summary>
        private ISettingsTemplate _current;
        /// <summary>
        /// The list currently bound; it is compared by reference to decide whether a rebind is
        /// needed.
        /// </summary>
        private OptionValueList _list;
        private BindingSource _listSource = new BindingSource();
        /// <summary>
        /// When true the CribType filter is cleared and ApplyCribFilter applies none.
        /// </summary>
        private bool _isShowAllOptions=false;   

        private System.ComponentModel.IContainer components = null;
        private LayoutControl mainLayoutControl;
        private LayoutControlGroup mainLayoutControlGroup;
        private BindingSource settingsTemplateBindingSource;
        private WxGrid wxGrid1;
        private WxGridView wxGridView1;
        private RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private LayoutControlItem layoutControlItem1;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private GridColumn gridColumn4;
        private RepositoryItemLookUpEdit repositoryItemBooleanEditor;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        #endregion Private Members

        #region Constructor/Destructor

        public OptionValueListCntrl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Constructor/Destructor

        /// <summary>
        /// Builds the editors the designer does not create and hooks the tooltip event; it uses
        /// wxGrid1 and wxGridView1, so it must run after InitializeComponent.
        /// </summary>
        private void InitializeControls()
        {
            // Editor to allow choice of Boolean values for options
            this.repositoryItemComboBox = new RepositoryItemComboBox();
            this.repositoryItemComboBox.Items.Add("True");
            this.repositoryItemComboBox.Items.Add("False");
            this.repositoryItemComboBox.Name = "repositoryItemComboBox";
            this.repositoryItemComboBox.TextEditStyle = TextEditStyles.Standard;
            //http://www.devexpress.com/Support/Center/Question/Details/A3914

            // Editor to allow choice of options from list
            this.repositoryItemLookUpOptionChoices = new RepositoryItemLookUpEdit();
            this.repositoryItemLookUpOptionChoices.Name = "repositoryItemComboBoxOptionChoices";
            this.repositoryItemLookUpOptionChoices.TextEditStyle = TextEditStyles.HideTextEditor;
            this.repositoryItemLookUpOptionChoices.CustomDisplayText += new CustomDisplayTextEventHandler(repositoryItemLookUpOptionChoices_CustomDisplayText);

            // Language editor (only used for language settings, but any other option that has the same option name
            // will provide this selection as well)
            this.repositoryItemLanguageLookupEditor = (RepositoryItemLookUpEdit) ColumnEditHelper.GetLanguageLookupEditor();

            maskedTextEdit = new RepositoryItemTextEdit();
            maskedTextEdit.PasswordChar = '*';

            // Reuses an existing tooltip controller or creates one, so the hook below always has a
            // controller to attach to.
            if (this.wxGrid1.ToolTipController == null)
            {
                this.wxGrid1.ToolTipController = new ToolTipController();
            }
            this.wxGrid1.ToolTipController.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(ToolTipController_GetActiveObjectInfo);

            // The appearance starts as a copy of the row appearance; only its font is then swapped
            // for a bold version of the same face and size.
            _boldAppearance = new AppearanceObject(this.wxGridView1.Appearance.Row);
            _boldAppearance.Font = new Font(_boldAppearance.Font, FontStyle.Bold);
        }

        /// <summary>
        /// Supplies the option's metadata description as the hint for grid data cells, but only
        /// when no other hint info has been set already.
        /// </summary>
        private void ToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.Info == null && e.SelectedControl == this.wxGrid1)
            {
                GridView view = this.wxGrid1.FocusedView as GridView;
                if (view == null) return;

                GridHitInfo info = view.CalcHitInfo(e.ControlMousePosition);
                if (info.InRowCell)
                {
                    // Any hint on screen is hidden while the pointer is over a cell whose column
                    // caption is not Name.
                    if (!info.Column.Caption.Equals("Name"))
                    {
                        this.wxGrid1.ToolTipController.HideHint();
                    }

                    // A new tip is built only for a different row or column; hovering the same
                    // cell hands back the cached lastInfo.
                    if (lastRowHandle != info.RowHandle || lastColumn != info.Column)
                    {
                        this.wxGrid1.ToolTipController.HideHint();

                        lastColumn = info.Column;
                        lastRowHandle = info.RowHandle;

                        OptionValue v = view.GetRow(lastRowHandle) as OptionValue;
                        if (v != null)
                        {
                            String optionDescription = v.MetaData.Description;

                            // The tip is tied to this row handle and column and carries the
                            // option's description as its text.
                            lastInfo = new ToolTipControlInfo(
                                new GridToolTipInfo(view,
                                new CellToolTipInfo(info.RowHandle, info.Column, "Text")), optionDescription);
                        }
                    }

                    e.Info = lastInfo;
                }
            }
        }

        /// <summary>
        /// Called from the base class DataBindingControl before binding to the data controls are done.
        /// </summary>
        protected override void PrebindControls()
        {
            // Skipped in the designer, where the editors and the boolean key/value data are not
            // needed.
            if (!DesignMode)
            {
                InitializeControls();

                // The designer set DisplayMember to Key and ValueMember to Value, so each pair's
                // Key is shown and its Value is stored in the cell.
                this.repositoryItemBooleanEditor.DataSource = OptionInfo.GetBooleanKeyValuePairs();

                // Grouping settings live on the columns, so they are reapplied whenever the view
                // rebuilds its columns.
                this.wxGridView1.ResetColumns += new WxGridView.GridViewEventHandler(wxGridView1_ResetColumns);
            }
        }

        /// <summary>
        /// Rebinds the grid when the current settings template provides a different option value list,
        /// keeping the scroll position and the focused row where possible.
        /// </summary>
        /// <param name="src"></param>
        protected override void UpdateBindingSource(BindingSource src)
        {
            // A Current that is null or not a template leaves the grid and _current untouched.
            ISettingsTemplate template = src.Current as ISettingsTemplate;
            if (template != null)
            {
                _current = template;
                OptionValueList newList = _current.OptionValueList;
                // The check is by reference: the same list instance causes no rebind, so edits
                // made through the grid do not reset the scroll or focus.
                if (newList != null && newList != _list)
                {
                    // Taken before _list is overwritten; only the very first list gets best-fit
                    // and grouping setup here.
                    bool isFirstLoad = _list == null;
                    _list = newList;

                    // Scroll and focus are saved before the data source changes, because rebinding
                    // can reset them.
                    int topRowIndex = this.wxGridView1.TopRowIndex;
                    int focusedRowHandle = this.wxGridView1.FocusedRowHandle;
                    // int.MinValue marks that no row is focused; the top row index then stands in,
                    // for example no focus and top row 12 gives 12 as the handle to refocus.
                    if (focusedRowHandle == int.MinValue && topRowIndex != int.MinValue)
                    {
                        focusedRowHandle = topRowIndex;
                    }

                    // A fresh binding source wraps each new list; EntityType is set before
                    // DataSource so the grid knows the row type while it binds.
                    BindingSource listSource = new BindingSource(_list, null);
                    this.wxGrid1.EntityType = typeof(OptionValue);
                    this.wxGrid1.DataSource = listSource;

                    // On first load the Name column is best-fit across every row, for example all
                    // 120 options rather than the designer's 50, and grouping is then set up
                    // inside one Begin/EndInit batch.
                    if (isFirstLoad)
                    {
                        this.wxGrid1.BeginInit();
                        GridColumn nameColumn = this.wxGridView1.Columns.ColumnByFieldName("Name");
                        this.wxGridView1.BestFitMaxRowCount = newList.Count;
                        nameColumn.BestFit();
                        InitializeColumnGrouping();
                        this.wxGrid1.EndInit();
                    }
                    else
                    {
                        // The scroll is restored only if the rebind reset it to 0 and the saved
                        // index is still in range: with 80 rows, a saved 30 is restored, while a
                        // saved 90 leaves it at 0.
                        if (this.wxGridView1.TopRowIndex == 0 && topRowIndex > 0 && topRowIndex < this.wxGridView1.RowCount)
                        {
                            this.wxGridView1.TopRowIndex = topRowIndex;
                        }
                        // Refocuses only when the saved handle is still valid in the new data.
                        if (this.wxGridView1.FocusedRowHandle != focusedRowHandle && this.wxGridView1.IsValidRowHandle(focusedRowHandle))
                        {
                            this.wxGridView1.FocusedRowHandle = focusedRowHandle;
                        }
                    }

                    // Each new list is filtered again for the current crib type, unless showing
                    // all options is on.
                    ApplyCribFilter();
                }
            }
        }

        /// <summary>
        /// Lets callers reach the inner view directly, for example to change its options or hook
        /// its events.
        /// </summary>
        public WxGridView GridView
        {
            get
            {
                return this.wxGridView1;
            }
        }

        /// <summary>
        /// Enables or disables filter when accesed by the code-behind control
        /// </summary>
        public Boolean IsShowAllOptions
        {
            set
            {
                // Setting false calls ApplyCribFilter, which now sees the flag off and filters by
                // the crib type from _current.
                _isShowAllOptions = value;
                if (_isShowAllOptions)
                {
                    ClearCribFilter();
                }
                else
                {
                    ApplyCribFilter();
                }
            }
            get
            {
                return _isShowAllOptions;
            }
        }
        /// <summary>
        /// Shows only options that are valid for the current crib type
        /// </summary>
        /// <param name="checkedState"></param>
        public void ShowAllOptions(Boolean checkedState)
        {
          // IsShowAllOptions depends on _current. Hence, it should be invoked after ApplyCribFilter has been called at least one.
            IsShowAllOptions= checkedState;
        }

        /// <summary>
        /// clears the filter sets on the CribType column
        /// </summary>
        public void ClearCribFilter()
        {

            // Does nothing when the view has no CribType column; an empty ColumnFilterInfo removes
            // that column's filter.
            if (this.wxGridView1.Columns["CribType"] != null)
            {
                this.wxGridView1.Columns["CribType"].FilterInfo = new ColumnFilterInfo();
            }
        }
        /// <summary>
        /// With showing all options off and _current a Crib, limits rows to that crib's type; when
        /// _current is not a Crib, the filter is left as it is.
        /// </summary>
        public void ApplyCribFilter()
        {
            if (IsShowAllOptions == false)
            {
                Crib type = _current as Crib;

                if (type != null)
                {
                    short? cribType = type.CribType;
                 
                    object nullCribType = DBNull.Value;
                    string filterString = string.Empty;
                    // A crib with a DeviceCrib value sees only options of its exact type;
                    // otherwise options with no CribType are listed too, for example type 3 gives
                    // "[CribType] = '3' OR [CribType] Is Null".
                    if (type.DeviceCrib.HasValue)
                    {
                        filterString = string.Format("[CribType] = '{0}'", cribType);
                    }
                    else
                    {
                        // Otherwise, options with no CribType are also listed next to those of
                        // this type.
                        filterString = string.Format("[CribType] = '{0}' OR [CribType] Is Null", cribType);
                    }

                    //Using a DBNull test for a ColumnFilterInfo column rather then doing a complex string test.
                    this.wxGridView1.Columns["CribType"].FilterInfo = new ColumnFilterInfo(filterString);
                }
            }
            else
            {// We take this branch when filter is on from the popup menu item selection in the code behind.
                // Assigning true runs the setter, which clears the filter, so calling this method
                // while showing all options is on removes any filter.
                IsShowAllOptions = true;
           }
        }
        #region Binding Swap Handlers

        /// <summary>
        /// Specify the editors of displayed cells for editing. Invoked once the cell has entered edit state.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wxGridView1_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            // Picks the in-edit editor from the row's metadata in this order: fixed choices, then
            // an Int32 type, then Boolean, then Font; any other type keeps the column's default
            // editor.
            OptionValue currentRow = this.wxGridView1.GetRow(e.RowHandle) as OptionValue;

            if (string.Equals(e.Column.FieldName, "CurrentValue") && currentRow != null )
            {


                if (currentRow.MetaData.OptionChoices != null)
                {
                    InitLookupEditor(currentRow);
                    e.RepositoryItem = this.repositoryItemLookUpOptionChoices;
                }
                else if (string.Equals( currentRow.MetaData.Type, "System.Int32"))
                {
                    e.RepositoryItem = this.repositoryItemSpinEdit1;
                }
                else if (currentRow.MetaData.Type == typeof(System.Boolean).ToString())
                {
                    e.RepositoryItem = this.repositoryItemBooleanEditor;

                }
                else if (currentRow.MetaData.Type == typeof(System.Drawing.Font).ToString())
                {
                    e.RepositoryItem = this.repositoryItemButtonEdit1;
                }
            }
        }

        /// <summary>
        /// A utility to set the look-up editor's propertes to display value after we press the drop down button.
        /// </summary>
        /// <param name="optionValue"></param>
        private void InitLookupEditor(OptionValue optionValue)
        {
            // Keys are stored in the cell and values are shown; the popup lists only the Value
            // column, fitted to its content.
            this.repositoryItemLookUpOptionChoices.DataSource = optionValue.MetaData.GetKeyValuePairs();
            this.repositoryItemLookUpOptionChoices.ValueMember = "Key";
            this.repositoryItemLookUpOptionChoices.DisplayMember = "Value";
            LookUpColumnInfoCollection lkUpColInfo = repositoryItemLookUpOptionChoices.Columns;
            lkUpColInfo.Clear();
            // Nested Member error arises the last second tests OptionValue.cs class, passing first field name, which was Value, then tests
            // started to blow up, scared me.
            lkUpColInfo.Add(new LookUpColumnInfo("Value", 0));
            this.repositoryItemLookUpOptionChoices.BestFitMode = BestFitMode.BestFitResizePopup;
            this.repositoryItemComboBox.TextEditStyle = TextEditStyles.Standard;
        }
        /// <summary>
        /// Specify the editors of displayed cells before they enter the edit mode.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wxGridView1_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // If this row has option choices, assign the option choice repository item.

            //If value edit type = boolean AND optionvalue.metadata.optionchoices == null
            //  Use combobox with data set bindingsource of KeyValuePairs = {{True,"True"},{False,"False"}}

            OptionValue currentRow = this.wxGridView1.GetRow(e.RowHandle) as OptionValue;

            // Picks the display editor: Boolean without choices first, then fixed choices, then
            // the language option names; a masked option then replaces any of these.
            if (string.Equals(e.Column.FieldName, "CurrentValue") && currentRow != null )
            {
                if (currentRow.MetaData.Type == typeof(System.Boolean).ToString()  && currentRow.MetaData.OptionChoices == null)
                {
                    e.RepositoryItem = this.repositoryItemBooleanEditor;

                }
                else if (currentRow.MetaData.OptionChoices != null)
                {
                    InitLookupEditor(currentRow);
                    e.RepositoryItem = this.repositoryItemLookUpOptionChoices;
                }
                else if (  
                    currentRow.Name.Equals("AltLang1") ||
                    currentRow.Name.Equals("AltLang2") ||
                    currentRow.Name.Equals("AltLang3") ||
                    currentRow.Name.Equals("AltLang4") ||
                    currentRow.Name.Equals("DefaultLanguage"))
                {
                    // This also reloads the shared choices editor with this row's pairs before the
                    // language editor is assigned.
                    InitLookupEditor(currentRow);
                    e.RepositoryItem = this.repositoryItemLanguageLookupEditor;
                }

                if (currentRow.MetaData.Mask == true)
                {
                    e.RepositoryItem = maskedTextEdit;
                }
            }
        }

        /// <summary>
        /// When a stored value matches no choice key, its raw text is shown instead of a blank
        /// cell; a null value keeps the default text.
        /// </summary>
        private void repositoryItemLookUpOptionChoices_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value != null)
            {
                object ob = this.repositoryItemLookUpOptionChoices.GetDataSourceRowByKeyValue(e.Value);
                if (ob == null)
                {
                    e.DisplayText = e.Value.ToString();
                }
            }
        }
        #endregion Binding Swap Handlers

        private void wxGridView1_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Checks the focused row, so editing is cancelled for every cell of an option whose
            // metadata is read-only.
            OptionValue v = wxGridView1.GetRow(wxGridView1.FocusedRowHandle) as OptionValue;
            if (v != null && v.MetaData.ReadOnly)
            {
                e.Cancel = true;
            }
        }

        private void wxGridView1_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
        }

        private void wxGridView1_ColumnFilterChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Read-only options are drawn in the skin's version of the system gray text color;
        /// editable ones are bolded when their current value differs from the metadata default.
        /// </summary>
        private void wxGridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            OptionValue v = this.wxGridView1.GetRow(e.RowHandle) as OptionValue;

            if (v != null)
            {
                if (v.MetaData.ReadOnly)
                {
                    Color disabledColor = GridSkins.GetSkin(wxGridView1).TranslateColor(SystemColors.GrayText);
                    e.Appearance.ForeColor = disabledColor;
                }
                else
                {
                    // The comparison goes through OptionInfo.Equals against the default from
                    // GetDefaultValue.
                    if (OptionInfo.Equals(v.CurrentValue, v.MetaData.GetDefaultValue()) == false)
                    {
                        e.CombineAppearance(_boldAppearance);
                    }
                }
            }
        }

        /// <summary>
        /// Opens a font dialog from the Font editor's button; the cell text is a font string
        /// written by FontConverter.
        /// </summary>
        private void repositoryItemButtonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ButtonEdit edit = sender as ButtonEdit;
            if (edit != null)
            {
                FontDialog dlg = new FontDialog();

                // Check valid data in the text portion of the edit control (should be serialized font info)
                Font font = null;
                FontConverter converter = new FontConverter();
                // When the text parses to a Font, the dialog opens on it; otherwise it opens on
                // its own default font.
                font = converter.ConvertFromString(edit.Text) as Font;
                if (font != null)
                {
                    dlg.Font = font;
                }

                DialogResult result = dlg.ShowDialog();

                // Cancelling leaves the cell value unchanged; OK writes the chosen font back as a
                // converter string.
                if (result == DialogResult.OK)
                {
                    // Now serialize the font into a string...
                    edit.EditValue = converter.ConvertToString(dlg.Font);
                }
            }
        }

        protected override void OnSetReadOnly(bool bReadOnly)
        {
            // Read-only applies to the whole view, on top of the per-option check in
            // ShowingEditor.
            this.wxGridView1.OptionsBehavior.ReadOnly = bReadOnly;
        }

        /// <summary>
        /// Assuming that everythign starts cheked-in, all rows are colplased, we use this method to first expand all then mark it checed
        /// and called from the simple layout control, which shows the popup menu item checked state.
        /// </summary>
        public void ExpandAll()
        {
            // Groups start expanded because AutoExpandAllGroups is set in InitializeComponent.
            this.wxGridView1.ExpandAllGroups();

        }
        /// <summary>
        /// Similar to the expansion
        /// </summary>
        public void CollapseAll()
        {
            this.wxGridView1.CollapseAllGroups();
        }
        #region Grouping Features
        public void wxGridView1_ResetColumns(object sender, EventArgs e)
        {
            // Grouping must be reapplied after the columns are repopulated.
            InitializeColumnGrouping();
        }

        /// <summary>
        /// OptionGroup becomes the outer group level with a custom sort, and Category the inner
        /// level.
        /// </summary>
        private void InitializeColumnGrouping()
        {
            _groupColumn = this.wxGridView1.Columns.ColumnByFieldName("OptionGroup");
            _groupColumn.GroupIndex = 0;
            _groupColumn.SortMode = ColumnSortMode.Custom;
            wxGridView1.CustomColumnSort += new CustomColumnSortEventHandler(wxGridView1_CustomColumnSort);
            this.wxGridView1.Columns.ColumnByFieldName("Category").GroupIndex = 1;
        }

        /// <summary>
        /// Puts the "General" option group first and sorts the other groups case-insensitively, for
        /// example General, Alpha, beta; the match on "General" is case-sensitive, so "general" is
        /// sorted with the others.
        /// </summary>
        void wxGridView1_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            try
            {
                // Other columns get no result here, but Handled is still set to true below.
                if (e.Column.FieldName == "OptionGroup")
                {
                    if ((e.Value1.ToString().Equals("General")) && (e.Value2.ToString().Equals("General")))
                    {
                        e.Result = 0;
                    }
                    else if ((e.Value1.ToString().Equals("General")) && (e.Value2.ToString().Equals("General") == false))
                    {
                        e.Result = -1;
                    }
                    else if ((e.Value1.ToString().Equals("General") == false) && (e.Value2.ToString().Equals("General")))
                    {
                        e.Result = 1;
                    }
                    else
                    {
                        //Result = 0 if strings are equal (case-insensitive)
                        //Result = -1 if strA is less then strB
                        //Result = 1 if strA is greater then strB
                        int result = string.Compare(e.Value1.ToString(), e.Value2.ToString(), StringComparison.OrdinalIgnoreCase);
                        
                        if (result < 0)
                        {
                            e.Result = -1;
                        }
                        else if (result > 0)
                        {
                            e.Result = 1;
                        }
                        else
                        {
                            e.Result = 0;
                        }
                    }
                }
                e.Handled = true;
            }
            catch (Exception)
            {

            }
        }
        #endregion //Grouping Features

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: a single grid fills the layout control, with the spin, boolean and font
        /// editors registered on it; group panel hidden and groups expanded automatically.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainLayoutControl = new LayoutControl();
            this.wxGrid1 = new WxGrid();
            this.wxGridView1 = new WxGridView();
            this.repositoryItemSpinEdit1 = new RepositoryItemSpinEdit();
            this.repositoryItemBooleanEditor = new RepositoryItemLookUpEdit();
            this.mainLayoutControlGroup = new LayoutControlGroup();
            this.layoutControlItem1 = new LayoutControlItem();
            this.settingsTemplateBindingSource = new BindingSource();
            this.gridColumn1 = new GridColumn();
            this.gridColumn2 = new GridColumn();
            this.gridColumn3 = new GridColumn();
            this.gridColumn4 = new GridColumn();
            this.repositoryItemButtonEdit1 = new RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBooleanEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsTemplateBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.wxGrid1);
            this.mainLayoutControl.Dock = DockStyle.Fill;
            this.mainLayoutControl.Location = new Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new Size(440, 417);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // wxGrid1
            // 
            this.wxGrid1.Location = new Point(12, 12);
            this.wxGrid1.MainView = this.wxGridView1;
            this.wxGrid1.MasterDetailMode = false;
            this.wxGrid1.Name = "wxGrid1";
            this.wxGrid1.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemSpinEdit1,
            this.repositoryItemBooleanEditor,
            this.repositoryItemButtonEdit1});
            this.wxGrid1.Size = new Size(416, 393);
            this.wxGrid1.TabIndex = 10;
            this.wxGrid1.ViewCollection.AddRange(new BaseView[] {
            this.wxGridView1});
            this.wxGrid1.ViewName = null;
            // 
            // wxGridView1
            // 
            this.wxGridView1.AutoBestFitColumns = false;
            this.wxGridView1.BestFitMaxRowCount = 50;
            this.wxGridView1.ColumnProfileKey = null;
            this.wxGridView1.GridControl = this.wxGrid1;
            this.wxGridView1.Name = "wxGridView1";
            this.wxGridView1.OptionsBehavior.AutoExpandAllGroups = true;
            this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
            this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DetailExpandButtonMode.Default;
            this.wxGridView1.OptionsHint.ShowCellHints = false;
            this.wxGridView1.OptionsView.ColumnAutoWidth = false;
            this.wxGridView1.OptionsView.ShowGroupPanel = false;
            this.wxGridView1.TableName = null;
            this.wxGridView1.RowCellStyle += new RowCellStyleEventHandler(this.wxGridView1_RowCellStyle);
            this.wxGridView1.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.wxGridView1_CustomRowCellEdit);
            this.wxGridView1.CustomRowCellEditForEditing += new CustomRowCellEditEventHandler(this.wxGridView1_CustomRowCellEditForEditing);
            this.wxGridView1.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.wxGridView1_ShowingEditor);
            this.wxGridView1.ColumnFilterChanged += new System.EventHandler(this.wxGridView1_ColumnFilterChanged);
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // repositoryItemBooleanEditor
            // 
            this.repositoryItemBooleanEditor.AutoHeight = false;
            this.repositoryItemBooleanEditor.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.repositoryItemBooleanEditor.Columns.AddRange(new LookUpColumnInfo[] {
            new LookUpColumnInfo("Key", "Value")});
            this.repositoryItemBooleanEditor.DisplayMember = "Key";
            this.repositoryItemBooleanEditor.DropDownRows = 2;
            this.repositoryItemBooleanEditor.Name = "repositoryItemBooleanEditor";
            this.repositoryItemBooleanEditor.ShowHeader = false;
            this.repositoryItemBooleanEditor.TextEditStyle = TextEditStyles.Standard;
            this.repositoryItemBooleanEditor.ValueMember = "Value";
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlItem1});
            this.mainLayoutControlGroup.Location = new Point(0, 0);
            this.mainLayoutControlGroup.Name = "Root";
            this.mainLayoutControlGroup.Size = new Size(440, 417);
            this.mainLayoutControlGroup.Text = "Root";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.wxGrid1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new Size(420, 397);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // settingsTemplateBindingSource
            // 
            this.settingsTemplateBindingSource.DataSource = typeof(SettingsTemplate);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Group";
            this.gridColumn1.FieldName = "OptionGroup";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Category";
            this.gridColumn2.FieldName = "Category";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 0;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Option Name";
            this.gridColumn3.FieldName = "Name";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 0;
            this.gridColumn3.Width = 144;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Value";
            this.gridColumn4.FieldName = "CurrentValue";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 1;
            this.gridColumn4.Width = 211;
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.ButtonClick += new ButtonPressedEventHandler(this.repositoryItemButtonEdit1_ButtonClick);
            // 
            // OptionValueListCntrl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "OptionValueListCntrl";
            this.Size = new Size(440, 417);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wxGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBooleanEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsTemplateBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
