/*
 * Filters a grid view in one of two ways: a text search across the string columns the user checks,
 * or an advanced filter editor. The constructor loads the editor from the view's active criteria
 * and restores the last text search kept by a WxGridView. ApplyFilter builds criteria from
 * whichever tab is selected and assigns them to the view's ActiveFilterCriteria. It then adds the
 * search text to a recent-searches list, which is saved to LocalSettingsCache under
 * "ListSearchStrings" up to ten entries. Switching to the advanced tab copies the text-search
 * criteria into the editor so they can be refined there.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Data.Filtering;
using DevExpress.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.UI.Util
{
    public partial class CustomFilterForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// GetFilterType casts comboBoxEdit1's selected index straight to this enum, so the member
        /// order decides which combo choice selects which search mode.
        /// </summary>
        enum FilterType
        {
            All,
            Any,
            Phrase,
            Date
        };

        public CustomFilterForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gives code in the same assembly access to the embedded advanced filter editor.
        /// </summary>
        internal FilterControl GetFilterControl()
        {
            return filterControl1;
        }

        /// <summary>
        /// Loads the advanced filter editor from the view's current filter and fills the checked
        /// list of fields to search.
        /// </summary>
        public CustomFilterForm(FilterColumnCollection columns, DevExpress.Utils.Menu.IDXMenuManager manager, UserLookAndFeel lookAndFeel, ColumnView view, FilterColumn fColumn) : this()
        {
            filterControl1.SetFilterColumnsCollection(columns, manager);
            filterControl1.SetDefaultColumn(fColumn);
            filterControl1.FilterCriteria = view.ActiveFilterCriteria;
            filterControl1.ShowOperandTypeIcon = view.OptionsFilter.UseNewCustomFilterDialog;
            this._gridView = view;
            // The caller's look and feel is copied only when the grid control does not make its
            // forms use the default look and feel.
            if (view.GridControl != null && !view.GridControl.FormsUseDefaultLookAndFeel)
            {
                filterControl1.LookAndFeel.Assign(lookAndFeel);
            }
            // GetColumnList reads _gridView, so it must run after the field is assigned just
            // above.
            GetColumnList();

            var grd = _gridView as WxGridView;
            if (grd != null)
            {
                // A remembered text search takes priority. With no text search but an active
                // filter, the advanced tab opens so that filter is visible; otherwise the default
                // tab stays selected.
                if (!string.IsNullOrEmpty(grd.LastTextSearchString))
                {
                    mruEdit1.Text = grd.LastTextSearchString;
                }
                else if (!ReferenceEquals(view.ActiveFilterCriteria, null))
                {
                    tabbedControlGroup1.SelectedTabPage = layoutControlGroupAdvanced;
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadSearchList();
            if (tabbedControlGroup1.SelectedTabPage == layoutControlGroupTextSearch)
            {
                // BeginInvoke queues the focus call so it runs after OnLoad returns rather than
                // during form loading.
                BeginInvoke(new Action(() => mruEdit1.Focus()));
            }
        }

        private void LoadSearchList()
        {
            // Reads keys String0 through String{count-1}; a missing or empty entry falls back to
            // an empty string and is skipped.
            var count = LocalSettingsCache.Get("ListSearchStrings", "Count", 0);
            for (var i = 0; i < count; i++)
            {
                var item = LocalSettingsCache.Get("ListSearchStrings", string.Format("String{0}", i), string.Empty);
                if (!string.IsNullOrEmpty(item))
                {
                    mruEdit1.Properties.Items.Add(item);
                }
            }
        }

        private void SaveSearchList()
        {
            var count = mruEdit1.Properties.Items.Count;
            // Only the first ten items are written. The count is stored first so LoadSearchList
            // knows how many keys to read back.
            if (count > 10)
                count = 10;
            LocalSettingsCache.Write("ListSearchStrings", "Count", count);
            for (var i = 0; i < count; i++)
            {
                LocalSettingsCache.Write("ListSearchStrings", string.Format("String{0}", i), mruEdit1.Properties.Items[i].ToString());
            }
        }


        private void AppendSearchList()
        {
            // Skips empty text and text already in the list, so repeating a search adds no
            // duplicate.
            if (!string.IsNullOrEmpty(mruEdit1.Text) && !mruEdit1.Properties.Items.Contains(mruEdit1.Text))
                mruEdit1.Properties.Items.Add(mruEdit1.Text);
        }

        private FilterType GetFilterType()
        {
            // An out-of-range index, such as -1 when nothing is selected, falls back to All.
            if (Enum.IsDefined(typeof(FilterType), comboBoxEdit1.SelectedIndex))
                return (FilterType)comboBoxEdit1.SelectedIndex;
            return FilterType.All;
        }

        void GetColumnList()
        {
            foreach (GridColumn col in _gridView.Columns)
            {
                // Only bound string columns are offered for the Like-based search, and each starts
                // checked.
                if (col.ColumnType == typeof(string) && col.UnboundType == DevExpress.Data.UnboundColumnType.Bound)
                {
                    checkedListBoxControl1.Items.Add(col, true);
                }
            }
        }

        private CriteriaOperator GetCustomCriteria()
        {
            string text = mruEdit1.Text;
            // Trims the text when it is present; null text is passed on as null.
            if (!string.IsNullOrEmpty(text))
            {
                text = text.Trim();
            }
            return GetCustomCriteria(GetFilterType(), text);
        }

        private CriteriaOperator GetCustomCriteria(FilterType type, string searchText)
        {
            if (checkedListBoxControl1.CheckedItems.Count > 0)
            {
                if (!string.IsNullOrEmpty(searchText))
                {
                    // With All or Any, each checked column gets a group of token Like conditions
                    // joined by And or Or, and the column groups are then joined by Or. For
                    // example, "bolt 10" with All over Name and Desc gives (Name like %bolt% and
                    // Name like %10%) or (Desc like %bolt% and Desc like %10%).
                    if ((type == FilterType.All) || (type == FilterType.Any))
                    {
                        // Splitting the untrimmed text gives the same tokens as the trimmed text,
                        // because empty entries are removed.
                        string[] tokens = mruEdit1.Text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        if (tokens.Length > 0)
                        {
                            // The array is sized to the checked count. Because tokens is
                            // non-empty, the helper succeeds for every column, so every slot is
                            // filled.
                            CriteriaOperator[] list = new CriteriaOperator[checkedListBoxControl1.CheckedItems.Count];
                            int index = 0;
                            for (int i = 0; i < checkedListBoxControl1.CheckedItems.Count; i++)
                            {
                                GridColumn c = (GridColumn)checkedListBoxControl1.CheckedItems[i];
                                CriteriaOperator inner;
                                if (GetCustomCriteria(c, tokens, type == FilterType.All ? GroupOperatorType.And : GroupOperatorType.Or, out inner))
                                {
                                    list[index++] = inner;
                                }
                            }
                            return new GroupOperator(GroupOperatorType.Or, list);
                        }
                    }
                    else if (type == FilterType.Phrase)
                    {
                        CriteriaOperator[] list = new CriteriaOperator[checkedListBoxControl1.CheckedItems.Count];
                        for (int i = 0; i < checkedListBoxControl1.CheckedItems.Count; i++)
                        {
                            GridColumn c = (GridColumn)checkedListBoxControl1.CheckedItems[i];

                            // Phrase mode matches the whole trimmed text as one substring in each
                            // checked column, and the column conditions are joined by Or.
                            list[i] = new BinaryOperator(c.FieldName, "%" + searchText + "%", BinaryOperatorType.Like);
                        }
                        return new GroupOperator(GroupOperatorType.Or, list);
                    }
                }
            }
            // Reached when no column is checked, the text is empty, the text has no non-space
            // tokens, or the type is Date.
            return CriteriaOperator.Parse(string.Empty);
        }

        /// <summary>
        /// One token yields a single Like condition, and several tokens yield a group of the given
        /// type. An empty token array returns false with op set to null.
        /// </summary>
        private bool GetCustomCriteria(GridColumn column, string[] tokens, GroupOperatorType type, out CriteriaOperator op)
        {
            var result = false;
            if (tokens.Length > 0)
            {
                if (tokens.Length > 1)
                {
                    CriteriaOperator[] list = new CriteriaOperator[tokens.Length];
                    for (int i = 0; i < tokens.Length; i++)
                    {
                        list[i] = new BinaryOperator(column.FieldName, "%" + tokens[i] + "%", BinaryOperatorType.Like);
                    }
                    op = new GroupOperator(type, list);
                }
                else
                {
                    op = new BinaryOperator(column.FieldName, "%" + tokens[0] + "%", BinaryOperatorType.Like);
                }
                result = true;
            }
            else
                op = null;
            return result;
        }

        private void SetLookAndFeel(UserLookAndFeel lookAndFeel)
        {
            LookAndFeel.Assign(lookAndFeel);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            ApplyFilter();
        }

        private void applyButton_Click(object sender, EventArgs e)
        {
            ApplyFilter();
        }

        private void ApplyFilter()
        {
            ViewFilter filter;
            WxGridView wxGridView = this._gridView as WxGridView;
            // On the text tab, the search string and its criteria are recorded on a WxGridView so
            // the next dialog can restore them.
            if (tabbedControlGroup1.SelectedTabPage == layoutControlGroupTextSearch)
            {
                filter = new ViewFilter(this._gridView, GetCustomCriteria());

                if (wxGridView != null)
                {
                    wxGridView.LastTextSearchString = mruEdit1.Text;
                    wxGridView.LastTextSearchCriteria = filter.Criteria;
                }
            }
            else
            {
                filter = new ViewFilter(this._gridView, this.filterControl1.FilterCriteria);

                // On the advanced tab, the text search is recorded only while the editor's
                // criteria still equal what the text search produces, that is, while the user has
                // not changed them in the editor.
                if (wxGridView != null && object.Equals(this.filterControl1.FilterCriteria, GetCustomCriteria()))
                {
                    wxGridView.LastTextSearchString = mruEdit1.Text;
                    wxGridView.LastTextSearchCriteria = filter.Criteria;
                }
            }

            Cursor c = Cursor.Current;
            try
            {
                // A wait cursor is shown only in server mode. The finally block restores the
                // previous cursor even if assigning the criteria throws.
                if (this._gridView.GridControl.ServerMode)
                {
                    Cursor.Current = Cursors.WaitCursor;
                }
                this._gridView.ActiveFilterCriteria = (CriteriaOperator)filter.Criteria;
            }
            finally
            {
                Cursor.Current = c;
            }

            // Every apply, from either tab, adds the current text to the recent list and saves it.
            AppendSearchList();
            SaveSearchList();
        }

        private void fcMain_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Escape closes the dialog without applying anything.
            if (e.KeyChar == (char)(int)Keys.Escape)
            {
                this.Close();
            }
        }

        private void tabbedControlGroup1_SelectedPageChanged(object sender, DevExpress.XtraLayout.LayoutTabPageChangedEventArgs e)
        {
            // Only a switch to the advanced tab with non-empty search text rebuilds the criteria.
            if ((e.Page == layoutControlGroupAdvanced) && !string.IsNullOrEmpty(mruEdit1.Text))
            {
                CriteriaOperator filter = GetCustomCriteria();
                // Comparing with _prevFilter keeps the editor's contents, including the user's own
                // edits, when the text search would produce the same criteria as last time.
                if (!object.Equals(filter, _prevFilter))
                {
                    _prevFilter = filter;
                    filterControl1.FilterCriteria = _prevFilter;
                }
            }
        }

        private void barItemChooseAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Checks every column, so the next text search covers all listed string columns.
            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in checkedListBoxControl1.Items)
            {
                item.CheckState = CheckState.Checked;
            }
        }

        private void barItemClearAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Unchecks every column, and with none checked the text search builds no criteria.
            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in checkedListBoxControl1.Items)
            {
                item.CheckState = CheckState.Unchecked;
            }
        }
    }
}
