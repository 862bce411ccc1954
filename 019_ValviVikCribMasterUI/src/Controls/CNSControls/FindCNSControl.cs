/*
 * Lets the user narrow common items by class and by attribute values. Load fills the major class
 * list and sets the grid's entity type. Choosing a major clears the minor and reloads the minor
 * list, and choosing a minor loads that class's attribute definitions into the grid. Search
 * commits the grid edit, turns the values into a SQLFilterBuilder and raises FilterChanged, so
 * this window never queries items itself. SetBindingSources preselects a class through the same
 * change handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Controls.CNSControls
{
    /// <summary>
    /// Finder window of the common item page: the user picks a major and minor class and fills in
    /// attribute values; Search hands the resulting filter to FilterChanged subscribers, which
    /// load the matching items themselves.
    /// </summary>
    public class FindCNSControl : XtraForm
    {
        private LayoutControl mainLayoutControl;
        private LookUpEdit majorClass_lookup;
        private LookUpEdit minorClass_lookup;
        private WxGrid wxGrid1;
        private WxGridView wxGridView1;
        private SimpleButton bSearch;
        private SimpleButton bClose;

        public FindCNSControl()
        {
            this.Text = "Find Common Items";
            this.Size = new System.Drawing.Size(440, 420);

            this.mainLayoutControl = new LayoutControl { Dock = DockStyle.Fill };
            this.majorClass_lookup = CreateClassLookup("Major Class");
            this.minorClass_lookup = CreateClassLookup("Minor Class");
            this.wxGrid1 = new WxGrid();
            this.wxGridView1 = new WxGridView();
            this.wxGrid1.MainView = this.wxGridView1;
            this.wxGridView1.GridControl = this.wxGrid1;
            this.wxGridView1.OptionsView.ShowGroupPanel = false;
            this.bSearch = new SimpleButton { Text = "Search" };
            this.bClose = new SimpleButton { Text = "Close" };

            this.mainLayoutControl.Root.AddItem("Major Class", this.majorClass_lookup);
            this.mainLayoutControl.Root.AddItem("Minor Class", this.minorClass_lookup);
            this.mainLayoutControl.Root.AddItem("Attributes", this.wxGrid1);
            this.mainLayoutControl.Root.AddItem(string.Empty, this.bSearch);
            this.mainLayoutControl.Root.AddItem(string.Empty, this.bClose);
            this.Controls.Add(this.mainLayoutControl);

            this.majorClass_lookup.EditValueChanged += majorClass_lookup_EditValueChanged;
            this.minorClass_lookup.EditValueChanged += minorClass_lookup_EditValueChanged;
            this.bSearch.Click += (s, e) => ApplySearchCriteria();
            this.bClose.Click += (s, e) => this.Close();
            this.Load += FindCNSControl_Load;
        }

        /// <summary>
        /// Both lookups show ClassName and return ClassNo as their EditValue; an empty NullText
        /// leaves the box blank while nothing is chosen.
        /// </summary>
        private static LookUpEdit CreateClassLookup(string caption)
        {
            LookUpEdit lookup = new LookUpEdit();
            lookup.Properties.Columns.Add(new LookUpColumnInfo("ClassName", caption));
            lookup.Properties.DisplayMember = "ClassName";
            lookup.Properties.ValueMember = "ClassNo";
            lookup.Properties.NullText = "";
            return lookup;
        }

        #region FilterChanged Event

        public delegate void FilterChangedEventHandler(object sender, FilterChangedEventArgs args);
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
        /// Selects the given class: a major class fills the major lookup only; a minor class sets
        /// its major first (which clears the minor) and then itself.
        /// </summary>
        public void SetBindingSources(ClassDef currentClass)
        {
            // A null class leaves the current selection untouched.
            if (currentClass == null)
                return;
            // A class whose ParentClassNo is 0 or null counts as a major class, matching the
            // "ParentClassNo = 0" list that Load puts in the major lookup.
            if (currentClass.ParentClassNo.GetValueOrDefault() == 0)
            {
                majorClass_lookup.EditValue = currentClass.ClassNo;
            }
            else
            {
                // The major must come first, because its change handler clears the minor and
                // reloads the minor list. For example, minor 12 under major 3: the major becomes
                // 3, the list reloads for 3, and only then does the minor become 12.
                majorClass_lookup.EditValue = currentClass.ParentClassNo;
                minorClass_lookup.EditValue = currentClass.ClassNo;
            }
        }

        private void FindCNSControl_Load(object sender, EventArgs e)
        {
            // The lookup has no data source until the form loads.
            majorClass_lookup.Properties.DataSource = ClassDef.GetList("ParentClassNo = 0");
            wxGridView1.EntityType = typeof(AttributeDef);
        }

        private void majorClass_lookup_EditValueChanged(object sender, EventArgs e)
        {
            // Clearing the minor fires its own handler, which empties the attribute grid.
            minorClass_lookup.EditValue = null;
            // With no major chosen, the minor list offers every minor class, sorted by name.
            if (majorClass_lookup.EditValue == null)
                minorClass_lookup.Properties.DataSource = ClassDef.GetList("ParentClassNo<>0", "ClassName");
            else
                minorClass_lookup.Properties.DataSource = ClassDef.GetList("ParentClassNo={0}", "ClassName", majorClass_lookup.EditValue);
        }

        private void minorClass_lookup_EditValueChanged(object sender, EventArgs e)
        {
            // An empty list rather than null keeps the grid bound to AttributeDef rows, just with
            // none to show.
            if (minorClass_lookup.EditValue != null)
                wxGrid1.DataSource = AttributeDef.GetList("ATTRIBUTECLASSNO={0}", "AttributeSequence", minorClass_lookup.EditValue);
            else
                wxGrid1.DataSource = new List<AttributeDef>();
        }

        /// <summary>
        /// Builds the filter from the attribute values, falling back to the minor class, else to
        /// every minor class of the major, and hands it to FilterChanged. Nothing happens without
        /// a subscriber or a chosen class.
        /// </summary>
        private void ApplySearchCriteria()
        {
            // Commits a cell that is still being edited, so its value takes part in the filter.
            wxGridView1.CloseEditor();
            // Without a subscriber, or with neither class chosen, nothing is built or raised.
            if (FilterChanged != null && (majorClass_lookup.EditValue != null || minorClass_lookup.EditValue != null))
            {
                var attDefList = wxGrid1.DataSource as IList<AttributeDef>;
                SQLFilterBuilder criteria;

                // The grid holds an AttributeDef list only after a minor class has loaded one;
                // otherwise the filter starts empty.
                if (attDefList != null)
                    AttributeDef.SetSearchFilter(attDefList, out criteria, "COMMONITEM", true, false);
                else
                    criteria = string.Empty;

                // When the attribute values gave no condition, the class narrows the search. Minor
                // class 12 gives "CLASSNO = 12"; major 3 alone gives the items whose class has
                // parent 3.
                if (String.IsNullOrEmpty(criteria.ToString()))
                {
                    if (minorClass_lookup.EditValue != null)
                        criteria.AppendFormat("CLASSNO = {0}", minorClass_lookup.EditValue);
                    else
                        criteria.AppendFormat("CLASSNO IN (SELECT CLASSNO FROM CLASSDEF WHERE PARENTCLASSNO ={0})", majorClass_lookup.EditValue);
                }
                FilterChanged(this, new FilterChangedEventArgs(criteria));
            }
        }
    }
}
