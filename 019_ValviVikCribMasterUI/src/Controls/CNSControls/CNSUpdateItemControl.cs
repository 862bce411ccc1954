/*
 * Lets the user pick a class and then view and bulk-update the common items that belong to it.
 * Keyword text and the major-class lookup narrow the minor-class list, and all of these filters
 * are built as SQL where-strings. Choosing a minor class loads its attribute definitions into
 * wxGrid1 and its common items into CNSGrid through _CIList. Search rebuilds _CIList from the
 * attribute values entered, and Update saves each visible item flagged IsUpdating. The cached
 * filter strings let the code skip a reload when nothing has changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;


using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Util;
using DevExpress.Utils;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;

using System.Collections;
using Csla.WORMapper;
using Csla.Core;

namespace ValviVik.CribMaster.UI.Controls.CNSControls
{
    public partial class CNSUpdateItemControl : XtraForm
    {
        /// <summary>
        /// Filled on Load with an "All" entry (ClassNo 0) followed by every class without a parent;
        /// used as the major lookup's data source until a keyword search replaces it.
        /// </summary>
        List<MajorClassEntry> MajorClasses;
        /// <summary>
        /// Editable list bound to CNSGrid and used by Update to save items; it stays null until a
        /// minor class is chosen or a search runs, and each reload replaces it.
        /// </summary>
        WORMapperEditableRootList<CommonItem> _CIList = null;

        public CNSUpdateItemControl()
        {
            InitializeComponent();

            MajorClasses = new List<MajorClassEntry>();
        }
        
        /// <summary>
        /// A class whose ParentClassNo is null or 0 counts as a major class. Otherwise the major is
        /// set before the minor, because changing the major clears the minor lookup.
        /// </summary>
        public void SetBindingSources(ClassDef currentClass)
        {
            if( currentClass.ParentClassNo.GetValueOrDefault() == 0 )
            {
                majorClass_lookup.EditValue = currentClass.ClassNo;
            }
            if (currentClass.ParentClassNo.GetValueOrDefault() != 0)
            {
                majorClass_lookup.EditValue = currentClass.ParentClassNo;
                minorClass_lookup.EditValue = currentClass.ClassNo;
            }
        }

        private void InitMinorClassList()
        {
            // A null selection becomes 0, which SetMinorClassFilter treats as "every class that
            // has a parent".
            int nMajorClassNo = (majorClass_lookup.EditValue == null) ? 0 : (int)majorClass_lookup.EditValue;
            SetMinorClassFilter(nMajorClassNo);
        }

        private void CNSUpdateItemControl_Load(object sender, EventArgs e)
        {
            // Initialize MajorClass ComboBox:
            ClassDef[] majors = ClassDef.GetReadOnlyList("ParentClassNo = 0").ToArray();
            // ClassNo 0 stands for "All" here and never matches a real class row.
            MajorClasses.Add(new MajorClassEntry { ClassNo = 0, ClassName = "All" });
            foreach (ClassDef major in majors)
            {
                MajorClasses.Add(new MajorClassEntry(major));
            }

            majorClass_lookup.Properties.DataSource = MajorClasses;

            // The entity type must be set before SetColumnEdits so the grid columns are built for
            // AttributeDef.
            this.wxGridView1.EntityType = typeof(AttributeDef);
            this.wxGridView1.SetColumnEdits();
        }

        /// <summary>
        /// The minor value is cleared first because the old minor may not belong to the new major;
        /// the clear also empties the attribute grid through minorClass_lookup_EditValueChanged.
        /// </summary>
        private void majorClass_lookup_EditValueChanged(object sender, EventArgs e)
        {
            // Init the minor list based on the currently selected MajorClass:
            minorClass_lookup.EditValue = null;
            InitMinorClassList();
        }

        /// <summary>
        /// Last filter and keyword text applied. GetMinorClassFilter never returns an empty string,
        /// so the first SetMinorClassFilter call always loads the list.
        /// </summary>
        string _prevMinorClassFilter = String.Empty;
        string _prevKeywords = string.Empty;

        private void beKeywords_Validated(object sender, EventArgs e)
        {
            // Re-queries only when the text differs from the last validated text, so leaving the
            // box unchanged costs no database call.
            if ( !String.Equals(_prevKeywords, beKeywords.Text)) 
            {
                string filter;
                BuildMajorClassKeywordFilter(beKeywords.Text, out filter);
                var dsItems = ClassDef.GetList(filter);
                // This replaces MajorClasses as the data source, so the "All" entry is no longer
                // offered after a keyword search.
                majorClass_lookup.Properties.DataSource = dsItems;
                _prevKeywords = beKeywords.Text;
                // A single match is selected automatically, which rebuilds the minor list through
                // EditValueChanged. Otherwise the minor list is rebuilt across all majors with the
                // keyword filter.
                if (dsItems.Count == 1)
                {
                    majorClass_lookup.EditValue = dsItems[0].ClassNo;
                }
                else
                {
                    SetMinorClassFilter(0);
                }
            }
        }

        private void beKeywords_EditValueChanged(object sender, EventArgs e)
        {

        }

        private void beKeywords_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only clears the text; the lists are re-queried when the box is next validated.
            beKeywords.EditValue = null;
        }

        /// <summary>
        /// Produces a comma-separated list of SQL string literals, or an empty string for null or
        /// empty input. Only one delimiter is used, chosen in the order semicolon, comma, space.
        /// For example, "valve; ball, 2in" splits on ';' into 'valve','ball, 2in'.
        /// </summary>
        private void BuildKeywordList(string keywords, out string keywordString)
        {
            // Divide up the keywords to search for into a list
            StringBuilder builder = new StringBuilder();

            if (!String.IsNullOrEmpty(keywords))
            {
                // The search text can use semicolons, commas or spaces as delimiters
                string searchDelimitorChars;
                if (keywords.Contains(";"))
                    searchDelimitorChars = ";";
                else if (keywords.Contains(","))
                    searchDelimitorChars = ",";
                else
                    searchDelimitorChars = " "; // by default if no , or ; is contained - we are using space

                string[] keywordlist = keywords.Split(searchDelimitorChars.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                
                foreach (string keyword in keywordlist)
                {
                    // Remove any leading and trailing blanks
                    string trimmedKeyword = keyword.Trim();

                    // Add a seperator if needed
                    if (builder.Length > 0)
                        builder.Append(',');
                    builder.Append('\'');
                    // Doubling embedded quotes keeps each keyword inside its literal, so O'Ring
                    // becomes 'O''Ring'.
                    builder.Append(trimmedKeyword.Replace("'", "''"));
                    builder.Append('\'');
                }
            }

            keywordString = builder.ToString();
        }

        private void BuildMinorClassKeywordFilter(string keywords, out string filter)
        {
            // Divide up the keywords to search for into a list
            string keywordString;
            BuildKeywordList(keywords, out keywordString);

            // For each keyword in the list, see if class list contains that keyword. 
            if( !String.IsNullOrEmpty(keywordString) )
            {
                // Matches a minor class whose name equals a keyword, that has a matching keyword
                // of its own, or whose parent class has one.
                filter = string.Format("((CLASSNAME IN ({0}) OR CLASSNO IN (SELECT CLASSNO FROM CLASSKEYWORD WHERE KEYWORD IN ({1}))) OR(PARENTCLASSNO IN (SELECT CLASSNO FROM CLASSKEYWORD WHERE KEYWORD IN ({2}))))", 
                                    keywordString, keywordString, keywordString);
            }
            else
            {
                filter = string.Empty;
            }
        }

        // Build a filter that can be used to find class matching keywords
        private void BuildMajorClassKeywordFilter(string keywords, out string filter)
        {
            // Divide up the keywords to search for into a list
            string keywordString;
            BuildKeywordList(keywords, out keywordString);

            if (!String.IsNullOrEmpty(keywordString))
            {
                // Matches parentless classes that carry a keyword themselves or have a child class
                // carrying one.
                filter = string.Format("ParentClassNo = 0 AND ((CLASSNO IN (SELECT CLASSNO FROM CLASSKEYWORD WHERE KEYWORD IN ({0}))) OR " +
                                                                            "(CLASSNO IN (SELECT PARENTCLASSNO FROM CLASSKEYWORD INNER JOIN CLASSDEF ON CLASSKEYWORD.CLASSNO = CLASSDEF.CLASSNO WHERE KEYWORD IN ({1}))))" ,
                                        keywordString, keywordString);
            }
            else
            {
                // With no keywords, the result is every major class.
                filter = "PARENTCLASSNO=0";
            }
        }

        private void GetMinorClassFilter(int nMajorClassNo, out string strFilter)
        {   
            // For example, major 12 gives "ParentClassNo=12", while 0 gives "ParentClassNo<>0",
            // which means every minor class. The keyword clause is ANDed on afterwards.
            if (nMajorClassNo != 0)
            {
                strFilter = string.Format("ParentClassNo={0}",nMajorClassNo);
            }
            else
            {
                strFilter = string.Format("ParentClassNo<>0");
            }

            // Add Keyword filtering:
            string keywordFilter;
            BuildMinorClassKeywordFilter(beKeywords.Text, out keywordFilter);
            if(!String.IsNullOrEmpty(keywordFilter)) 
            {
                strFilter += " AND " + keywordFilter;
            }
        }

        /// <summary>
        /// Returns true only when the minor list was actually reloaded. An unchanged major and
        /// unchanged keywords produce the same string and skip the query.
        /// </summary>
        bool SetMinorClassFilter(int nMajorClassNo)
        {
            string strFilter;
            bool isListUpdated = false;
            GetMinorClassFilter(nMajorClassNo, out strFilter);
            if (!String.Equals(_prevMinorClassFilter, strFilter))
            {
                minorClass_lookup.Properties.DataSource = ClassDef.GetList(strFilter, "ClassName");
                _prevMinorClassFilter = strFilter;
                isListUpdated = true;
            }
            else
            {
                isListUpdated = false;
            }
            return isListUpdated;
        }

        private void minorClass_lookup_EditValueChanged(object sender, EventArgs e)
        {
            if (minorClass_lookup.EditValue != null)
            {
                // Attributes are ordered by AttributeSequence. Reloading the items replaces
                // _CIList, so any IsUpdating marks not yet saved are discarded.
                wxGrid1.DataSource = AttributeDef.GetList("ATTRIBUTECLASSNO={0}", "AttributeSequence", minorClass_lookup.EditValue);

                _CIList = CommonItem.GetEditableRootList("CLASSNO = {0}", string.Empty, minorClass_lookup.EditValue);
                CNSGrid.DataSource = _CIList;
            }
            else
            {
                // Clearing the minor empties only the attribute grid; CNSGrid keeps showing the
                // previous items.
                wxGrid1.DataSource = new List<AttributeDef>();
            }
        }


        //These event handlers are specifically for the ComboBox 'From Attribute Value'
        //Selected Row below -> when user clicks to edit the field -> CustomRowCellEditForEditing(e)
        private void wxGridView1_CustomRowCellEditForEditing(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            // Get the underlying object -  the current row object
            AttributeDef attDef = wxGridView1.GetRow(e.RowHandle) as AttributeDef;
            // An attribute that has a value list is edited with a lookup whose display and value
            // are both AVLText, so the text itself is stored. Type 1 gets a spin editor, and any
            // other type keeps the default editor.
            if (attDef.UseValueList == true)
            {
                //Stuff the string names from Attribute Value List into the repItem
                repositoryItemLookUpEdit1.DataSource = attDef.AttributeValueListList;

                //Clear and stuff columns in Repository Lookup Edit
                repositoryItemLookUpEdit1.Columns.Clear();
                repositoryItemLookUpEdit1.Columns.Add(new LookUpColumnInfo("AVLText", "Value Name"));
                repositoryItemLookUpEdit1.DisplayMember = "AVLText";
                repositoryItemLookUpEdit1.ValueMember = "AVLText";

                //Replace the current Repository Editor (FromValue = TextBox) with (FromValue = Lookup ListBox)
                e.RepositoryItem = repositoryItemLookUpEdit1;
            }
            else if (attDef.AttributeTypeNo == 1)
            {
                e.RepositoryItem = repositoryItemSpinEdit1;
            }
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void bSearch_Click(object sender, EventArgs e)
        {
            var attDefList = wxGrid1.DataSource as IList<AttributeDef>;
            // At least one lookup must be set. Criteria come from the values entered in the
            // attribute grid; if those produce nothing, the code falls back to a class condition.
            if ((majorClass_lookup.EditValue != null) || (minorClass_lookup.EditValue != null))
            {
                SQLFilterBuilder criteria;

                if (attDefList != null)
                    AttributeDef.SetSearchFilter(attDefList, out criteria, "COMMONITEM", true, false);
                else
                    criteria = string.Empty;

                if (String.IsNullOrEmpty(criteria.ToString()))
                {
                    if (minorClass_lookup.EditValue != null)
                    {
                        criteria.AppendFormat("CLASSNO = {0}", minorClass_lookup.EditValue);
                    }
                    else if (majorClass_lookup.EditValue != null && (int)majorClass_lookup.EditValue != 0)
                    {
                        criteria.AppendFormat("CLASSNO IN (SELECT CLASSNO FROM CLASSDEF WHERE PARENTCLASSNO ={0})", majorClass_lookup.EditValue);
                    }
                }
                // Replaces the bound list, so any IsUpdating marks not yet saved are discarded.
                _CIList = CommonItem.GetEditableRootList(criteria.GetFilterString(), string.Empty, criteria.Parameters);

                CNSGrid.DataSource = _CIList;
            }
        }

        private void bUpdate_Click(object sender, EventArgs e)
        {
            // Walks visible row handles, so rows hidden by the grid's filter are never saved, even
            // if they are flagged.
            for (int index = 0; index < wxGridView2.RowCount; index++)
            {
                CommonItem commonItem = wxGridView2.GetRow(wxGridView2.GetVisibleRowHandle(index)) as CommonItem;
                if (commonItem != null && commonItem.IsUpdating)
                {
                    try
                    {
                        // Values are turned into fields before validation, and the item is saved
                        // only when ShowWarningsOrErrors returns true. A failure on one item shows
                        // a message and the loop moves on to the next.
                        commonItem.GenerateFieldsFromValues();

                        if (ExceptionHelper.ShowWarningsOrErrors(commonItem))
                        {
                            _CIList.SaveItem(commonItem);
                        }
                    }
                    catch (Exception exc)
                    {
                        WxMessageBox.Show(string.Format("Common Item '{0}' could not be updated.\n{1}", commonItem.CINumber, exc.Message));
                    }
                }
            }
        }

        private void bSelectAll_Click(object sender, EventArgs e)
        {
            if (_CIList != null)
            {
                // Flags every item in the list, including rows the grid currently hides. Update
                // still saves only the visible ones.
                foreach(CommonItem item in _CIList)
                {
                    item.IsUpdating = true;
                }
            }
            // Refreshes the grid so its check boxes show the flags that were changed directly on
            // the objects.
            wxGridView2.RefreshData();
        }

        private void bDeselectAll_Click(object sender, EventArgs e)
        {
            if (_CIList != null)
            {
                foreach (CommonItem item in _CIList)
                {
                    item.IsUpdating = false;
                }
            }
            wxGridView2.RefreshData();
        }

        private void wxGridView1_ResettingColumns(object sender, WxGridView.WxGridViewEventArgs e)
        {
            // Marking the event handled stops the attribute grid from resetting its columns.
            e.Handled = true;
        }

        // Event and Handler for filter changes that need to search based on Attribute list
        public delegate void FilterChangedEventHandler(object sender, FilterChangedEventArgs args);
        public event FilterChangedEventHandler FilterChanged;

        /// <summary>
        /// Carries the built filter to FilterChanged subscribers.
        /// </summary>
        public class FilterChangedEventArgs : EventArgs
        {
            public FilterChangedEventArgs(SQLFilterBuilder filter)
            {
                this.Filter = filter;
            }

            public SQLFilterBuilder Filter { get; protected set; }
        }

        /// <summary>
        /// Builds the same criteria as bSearch_Click but raises FilterChanged instead of loading
        /// items, and does nothing when no handler is attached. In this version, major 0 still
        /// produces a PARENTCLASSNO = 0 condition in the fallback.
        /// </summary>
        private void ApplySearchCriteria(bool bExactMatch)
        {
            if (FilterChanged != null)
            {
                // Validate input:
                var attDefList = wxGrid1.DataSource as IList<AttributeDef>;
                if ((majorClass_lookup.EditValue != null) || (minorClass_lookup.EditValue != null))
                {
                    // Build a search criteria and execute search, populate CommonItem list
                    SQLFilterBuilder criteria;

                    if (attDefList != null)
                        AttributeDef.SetSearchFilter(attDefList, out criteria, "COMMONITEM", true, false);
                    else
                        criteria = string.Empty;

                    if (String.IsNullOrEmpty(criteria.ToString()))
                    {
                        if (minorClass_lookup.EditValue != null)
                        {
                            criteria.AppendFormat("CLASSNO = {0}", minorClass_lookup.EditValue);
                        }
                        else if (majorClass_lookup.EditValue != null)
                        {
                            criteria.AppendFormat("CLASSNO IN (SELECT CLASSNO FROM CLASSDEF WHERE PARENTCLASSNO ={0})", majorClass_lookup.EditValue);
                        }
                    }
                    FilterChanged(this, new FilterChangedEventArgs(criteria));
                }
            }
        }
    }
}
