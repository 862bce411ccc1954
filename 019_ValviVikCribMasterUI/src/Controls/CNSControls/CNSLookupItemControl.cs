/*
 * Looks up a common item by class and attribute values in a dialog. Keywords narrow the list of
 * top-level (major) classes, and the chosen major class plus the keywords build the SQL filter
 * that reloads the minor class list. Choosing a minor class loads its attribute definitions into
 * an editable grid and its items into the result grid. Search turns the entered attribute values
 * into a filter and reloads the items. OK or Create Like passes the selected item, or a copy of
 * it, to CISelection subscribers and then closes the form.
 */
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using Csla.WORMapper;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Linq;

using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Controls.CNSControls
{
    public partial class CNSLookupItemControl : DevExpress.XtraEditors.XtraForm
    {
        public CNSLookupItemControl()
        {
            InitializeComponent();
        }

        #region FilterChanged Event

        public delegate void FilterChangedEventHandler(object sender, CNSLookupItemControl.FilterChangedEventArgs args);
        public event FilterChangedEventHandler FilterChanged;
        
        public class FilterChangedEventArgs : EventArgs
        {
            public FilterChangedEventArgs(SQLFilterBuilder filter)
            {
                this.Filter = filter;
            }

            public SQLFilterBuilder Filter { get; protected set; }
        }
        #endregion


        /// <summary>
        /// Positions both lookups on a given class. A class with no parent is itself a major class.
        /// Otherwise its parent fills the major lookup and the class fills the minor one. The major
        /// value is set first because the major change handler clears the minor value.
        /// </summary>
        public void SetBindingSources(ClassDef currentClass)
        {

            if (currentClass.ParentClassNo.GetValueOrDefault() == 0)
            {
                majorClass_lookup.EditValue = currentClass.ClassNo;
            }

            if (currentClass.ParentClassNo.GetValueOrDefault() != 0)
            {
                majorClass_lookup.EditValue = currentClass.ParentClassNo;
                minorClass_lookup.EditValue = currentClass.ClassNo;
            }

        }

        /// <summary>
        /// Rebuilds the minor class list from the current major value. With no major selected, 0 is
        /// passed, which lists minor classes under every major.
        /// </summary>
        private void InitMinorClassList()
        {

            SetMinorClassFilter(majorClass_lookup.EditValue == null? 0 : (int)majorClass_lookup.EditValue);
        }


        private void CNSUpdateItemControl_Load(object sender, EventArgs e)
        {

            // Only top-level classes, those with ParentClassNo 0, are offered as major classes.
            majorClass_lookup.Properties.DataSource = ClassDef.GetList("ParentClassNo = 0");
            wxGridView1.EntityType = typeof(AttributeDef);
            wxGridView1.SetColumnEdits();

        }

        private void majorClass_lookup_EditValueChanged(object sender, EventArgs e)
        {
           
            // A new major class invalidates the minor choice, so the minor value is cleared before
            // its list is refiltered.
            minorClass_lookup.EditValue = null;
            
            InitMinorClassList();
        }

        /// <summary>
        /// Requeries the major class list only when the keyword text differs from the text used
        /// last time.
        /// </summary>
        private void beKeywords_Validated(object sender, EventArgs e)
        {
            if (!String.Equals(_prevKeywords, beKeywords.Text))
            {
                string majorFilter;
                BuildMajorClassKeywordFilter(beKeywords.Text, out majorFilter);
                var majors = ClassDef.GetList(majorFilter);
                majorClass_lookup.Properties.DataSource = majors;
                _prevKeywords = beKeywords.Text;

                // A single match is selected automatically. If it is already the selected value,
                // setting it again would not change EditValue. The change handler is therefore
                // called directly so the minor list still picks up the new keywords.
                if (majors.Count == 1)
                {
                    if (object.Equals(majorClass_lookup.EditValue, majors[0].ClassNo))
                    {
                        majorClass_lookup_EditValueChanged(majorClass_lookup, EventArgs.Empty);
                    }
                    else
                    {
                        majorClass_lookup.EditValue = majors[0].ClassNo;
                    }
                }
                else
                {
                    // With zero or several majors, the minor list is rebuilt across all majors,
                    // filtered only by the keywords.
                    this.SetMinorClassFilter(0);
                }
            }
        }

        private void beKeywords_EditValueChanged(object sender, EventArgs e)
        {
        }

        private void beKeywords_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            beKeywords.EditValue = null;
        }

        /// <summary>
        /// Turns free keyword text into a quoted, comma-separated SQL list. The separator is ';' if
        /// one is present, else ',' if present, else a space. For example, "bolt, nut" splits on
        /// ',' into "bolt" and " nut", which are trimmed to 'bolt','nut'. Single quotes are
        /// doubled, so O'Ring becomes 'O''Ring'. An entry that is only spaces survives the split
        /// and becomes ''. Empty or null text gives an empty string.
        /// </summary>
        private void BuildKeywordList(string keywords, out string keywordString)
        {
            var sb = new StringBuilder();
            if (!string.IsNullOrEmpty(keywords))
            {
                string searchChar = keywords.Contains(";") ? ";" : (keywords.Contains(",") ? "," : " ");
                string[] split = keywords.Split(searchChar.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                foreach (string thisWord in split)
                {
                    string word = thisWord.Trim();
                    if (sb.Length > 0)
                    {
                        sb.Append(',');
                    }
                    sb.Append('\'');
                    sb.Append(word.Replace("'", "''"));
                    sb.Append('\'');
                }
            }
            keywordString = sb.ToString();
        }

        /// <summary>
        /// Matches a minor class whose name is one of the keywords, or that has a matching keyword,
        /// or whose parent class has one. With no keywords the filter is empty, so the caller adds
        /// nothing.
        /// </summary>
        private void BuildMinorClassKeywordFilter(string keywords, out string filter)
        {
            string keywordString;
            BuildKeywordList(keywords, out keywordString);
            if (!string.IsNullOrEmpty(keywordString))
            {
                filter = string.Format("((CLASSNAME IN ({0}) OR CLASSNO IN (SELECT CLASSNO FROM CLASSKEYWORD WHERE KEYWORD IN ({1}))) OR(PARENTCLASSNO IN (SELECT CLASSNO FROM CLASSKEYWORD WHERE KEYWORD IN ({2}))))",
                    keywordString, keywordString, keywordString);
            }
            else
            {
                filter = string.Empty;
            }
        }

        /// <summary>
        /// Keeps top-level classes that have a matching keyword themselves, or that are the parent
        /// of a class with a matching keyword. With no keywords it falls back to all top-level
        /// classes.
        /// </summary>
        private void BuildMajorClassKeywordFilter(string keywords, out string filter)
        {
            string keywordString;
            BuildKeywordList(keywords, out keywordString);
            if (!string.IsNullOrEmpty(keywordString))
            {
                filter = string.Format("ParentClassNo = 0 AND ((CLASSNO IN (SELECT CLASSNO FROM CLASSKEYWORD WHERE KEYWORD IN ({0}))) OR (CLASSNO IN (SELECT PARENTCLASSNO FROM CLASSKEYWORD INNER JOIN CLASSDEF ON CLASSKEYWORD.CLASSNO = CLASSDEF.CLASSNO WHERE KEYWORD IN ({1}))))",
                    keywordString, keywordString);
            }
            else
            {
                filter = "PARENTCLASSNO=0";
            }
        }

        /// <summary>
        /// Combines the major class restriction with the keyword filter. For example, major 12 with
        /// keywords "bolt" gives "ParentClassNo=12 AND ((CLASSNAME IN ('bolt') OR ...". Major 0
        /// means any class that has a parent.
        /// </summary>
        private void GetMinorClassFilter(int nMajorClassNo, out string strFilter)
        {
            if (nMajorClassNo != 0)
            {
                strFilter = string.Format("ParentClassNo={0}", nMajorClassNo);
            }
            else
            {
                strFilter = string.Format("ParentClassNo<>0");
            }

            string keywordFilter;
            BuildMinorClassKeywordFilter(beKeywords.Text, out keywordFilter);
            if (!string.IsNullOrEmpty(keywordFilter))
            {
                strFilter = strFilter + " AND " + keywordFilter;
            }
        }

        /// <summary>
        /// Filter string last used to load the minor list. It lets SetMinorClassFilter skip a
        /// requery when nothing changed.
        /// </summary>
        private string _prevMinorClassFilter = string.Empty;
        /// <summary>
        /// Keyword text last applied to the major list, compared on validation.
        /// </summary>
        private string _prevKeywords = string.Empty;

        /// <summary>
        /// Reloads the minor class list, sorted by ClassName, only when the built filter differs
        /// from the previous one. Returns true when the data source was replaced.
        /// </summary>
        private bool SetMinorClassFilter(int nMajorClassNo)
        {
            string strMinorClassFilter;
            bool bSet = false;

            GetMinorClassFilter(nMajorClassNo, out  strMinorClassFilter);

            if (!string.Equals(_prevMinorClassFilter, strMinorClassFilter))
            {
                minorClass_lookup.Properties.DataSource = ClassDef.GetList(strMinorClassFilter, "ClassName");
                _prevMinorClassFilter = strMinorClassFilter;
                bSet = true;
            }
            else
            {
                bSet = false;
            }

            return bSet;
        }

        /// <summary>
        /// Selecting a minor class loads its attribute definitions in AttributeSequence order for
        /// entering search values. It also shows every item of that class. Clearing the selection
        /// empties the attribute grid but leaves the item grid as it was.
        /// </summary>
        private void minorClass_lookup_EditValueChanged(object sender, EventArgs e)
        {
            if (minorClass_lookup.EditValue != null)
            {
                wxGrid1.DataSource = AttributeDef.GetList("ATTRIBUTECLASSNO={0}", "AttributeSequence", minorClass_lookup.EditValue);
                _CIList = CommonItem.GetEditableRootList("CLASSNO = {0}",string.Empty, minorClass_lookup.EditValue);
                CNSGrid.DataSource = (_CIList);
            }
            else
            {
                wxGrid1.DataSource = new List<AttributeDef>();
            }
        }

        /// <summary>
        /// Picks a cell editor per attribute row. Attributes with a value list get a lookup whose
        /// display and stored value are both AVLText, so the cell holds the text itself.
        /// AttributeTypeNo 1 gets the spin editor. Any other row keeps the default editor.
        /// </summary>
        private void wxGridView1_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            AttributeDef attr = wxGridView1.GetRow(e.RowHandle) as AttributeDef;

            if (attr.UseValueList ?? false)
            {
                repositoryItemLookUpEdit1.DataSource = attr.AttributeValueListList;
                repositoryItemLookUpEdit1.Columns.Clear();
                repositoryItemLookUpEdit1.Columns.Add(new LookUpColumnInfo("AVLText", "Value Name"));
                repositoryItemLookUpEdit1.DisplayMember = "AVLText";
                repositoryItemLookUpEdit1.ValueMember = "AVLText";

                e.RepositoryItem = repositoryItemLookUpEdit1;
            }
            else if (attr.AttributeTypeNo == 1)
            {
                e.RepositoryItem = repositoryItemSpinEdit1;
            }
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Does nothing unless a major or minor class is chosen.
        /// </summary>
        private void bSearch_Click(object sender, EventArgs e)
        {
            var wrvExtended = wxGrid1.DataSource as IList<AttributeDef>;

            if (majorClass_lookup.EditValue != null || minorClass_lookup.EditValue != null)
            {
                SQLFilterBuilder _sbStatement;
                if (wrvExtended != null)
                {
                    // Builds the item filter from the values entered in the attribute grid.
                    AttributeDef.SetSearchFilter(wrvExtended, out _sbStatement, "COMMONITEM", true, false);
                }
                else
                {
                    _sbStatement = string.Empty;
                }

                // When no attribute value produced a condition, the search falls back to the
                // class. The minor class is matched exactly; otherwise any class under the chosen
                // major matches.
                if (string.IsNullOrEmpty(_sbStatement.ToString()))
                {
                    if (minorClass_lookup.EditValue != null)
                    {
                        _sbStatement.AppendFormat("CLASSNO = {0}", minorClass_lookup.EditValue);
                    }
                    else if (majorClass_lookup.EditValue != null)
                    {
                        _sbStatement.AppendFormat("CLASSNO IN (SELECT CLASSNO FROM CLASSDEF WHERE PARENTCLASSNO ={0})", majorClass_lookup.EditValue);
                    }
                }

                // Values collected by the builder are passed as parameters alongside the filter
                // text.
                _CIList = CommonItem.GetEditableRootList(_sbStatement.GetFilterString(),string.Empty, _sbStatement.Parameters);
                CNSGrid.DataSource = _CIList;
            }
        }

        /// <summary>
        /// Raises CISelection with a new item created like the selected one. The form closes
        /// whether or not a row was selected.
        /// </summary>
        private void bCreateLike_Click(object sender, EventArgs e)
        {
            var ci = CNSGrid.GetSelectedObject() as CommonItem;
            if (ci != null)
            {
                var newCI = CommonItem.CreateLikeCommonItem(ci, false);
                CISelection(this, new LookupCINoArgs(newCI));
            }
            this.Close();
        }

        #region CINoSelected
        public class LookupCINoArgs : EventArgs
        {
            public LookupCINoArgs(CommonItem CINo)
            {
                this.CINumber = CINo;
            }

            public CommonItem CINumber { get; protected set; }
        }

        public delegate void LookupCINoSelected(object sender, LookupCINoArgs args);
        public event LookupCINoSelected CISelection;

        /// <summary>
        /// Raises CISelection with the selected item, then closes the form even when nothing is
        /// selected.
        /// </summary>
        private void bOk_Click(object sender, EventArgs e)
        {
            var ci = CNSGrid.GetSelectedObject() as CommonItem;
            if (ci != null)
            {
                CISelection(this, new LookupCINoArgs(ci));
            }
            this.Close();
        }
        #endregion

        #region helpers
        /// <summary>
        /// Marks the view's column reset as handled.
        /// </summary>
        void wxGridView1_ResettingColumns(object sender, WxGridView.WxGridViewEventArgs e)
        {
            e.Handled = true;
        }

        private void ApplySearchCriteria(bool bExactMatch)
        {
            if (FilterChanged != null)
            {

                IList<AttributeDef> wrvExtended = wxGrid1.DataSource as IList<AttributeDef>;

                if (majorClass_lookup.EditValue != null || minorClass_lookup.EditValue != null)
                {
                    SQLFilterBuilder _sbStatement;

                    if (wrvExtended != null)
                    {
                        AttributeDef.SetSearchFilter(wrvExtended, out _sbStatement, "COMMONITEM", true, false);
                    }
                    else
                    {
                        _sbStatement = string.Empty;
                    }

                    //// if no keywords were found, then use the common item class
                    if (string.IsNullOrEmpty(_sbStatement.ToString()))
                    {
                        if (minorClass_lookup.EditValue != null)
                        {
                            _sbStatement.AppendFormat("CLASSNO = {0}", minorClass_lookup.EditValue);
                        }
                        else if (majorClass_lookup.EditValue != null)
                        {
                            _sbStatement.AppendFormat("CLASSNO IN (SELECT CLASSNO FROM CLASSDEF WHERE PARENTCLASSNO ={0})", majorClass_lookup.EditValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Item list currently bound to CNSGrid. It is replaced when a minor class is chosen and on
        /// each search.
        /// </summary>
        WORMapperEditableRootList<CommonItem> _CIList;

        #endregion
    }
}
