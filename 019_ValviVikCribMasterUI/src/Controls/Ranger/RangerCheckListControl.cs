/*
 * A WinForms user control that shows a name/value list in a check-mark grid and keeps the checked
 * rows in step with a named checks list held by a RangerBO. The business object comes either from
 * the binding source or from SetRangerBO, and the checks list inside it is found by CheckSaverName
 * and cached. PrebindControls fills the grid, restores the saved checks, then places and renames
 * the Mark, Key and Value columns according to ColumnNames. Grid selection events add entries to
 * or remove them from the checks list, and a column reset applies the saved checks again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraGrid.Columns;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Ranger;
using static ValviVik.CribMaster.UI.Util.GridCheckMarksSelection;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.UI.Controls.Ranger {
    public partial class RangerCheckListControl : DelayedBindingControl, IKnowRangerBO {
        private RangerBO _rangerBO1;
        /// <summary>
        /// Cached checks saver, filled on first use by CheckSaver and set back to null by
        /// SetRangerBO so the next read looks it up again on the new business object.
        /// </summary>
        private ChecksSaver _myCheckSaver = null;

        #region Public Properties
        public string CheckSaverName { get; set; }
        public string NameValueListName { get; set; }
        public string DisplayColumn1Caption { get; set; }
        public string DisplayColumn2Caption { get; set; }
        public enumKVUse KVUse { get; set; }
        public string DbColumnNameFull { get; set; }
        public string LabelName { get; set; }
        public enumListKeyType ListKeyType { get; set; }
        public string[] ColumnNames {
            get { return this.checkGridControl1.ColumnNames; }
            set { this.checkGridControl1.ColumnNames = value; }
        }
        /// <summary>
        /// Looks the saver up only while the cache is empty and a RangerBO is known; if the lookup
        /// finds nothing, the cache stays null and the lookup runs again on the next read.
        /// </summary>
        private ChecksSaver CheckSaver {
            get {
                if ((_myCheckSaver == null) && (_rangerBO1 != null)) {
                    _myCheckSaver = _rangerBO1.SelectionList.FindCheckSaver(CheckSaverName);
                }
                return _myCheckSaver;
            }
        }
        /// <summary>
        /// Null while no saver can be found, so every caller checks for null before using the list.
        /// </summary>
        public ChecksList MyChecksList {
            get {
                if (CheckSaver == null)
                    return null;
                return CheckSaver.Checks;
            }
        }
        #endregion Public Properties

        public RangerCheckListControl() {
            InitializeComponent();
        }

        /// <summary>
        /// With no NameValueListName the data source and checks are left alone, but the column
        /// layout below is still applied.
        /// </summary>
        protected override void PrebindControls() {
            if (NameValueListName != null) {
                checkGridControl1.DataSource = ObjectListFactory.GetNameValueList(NameValueListName);
                if (_rangerBO1 != null) {
                    ChecksSaver cs = _rangerBO1.GetChecksList(CheckSaverName);
                    if (cs != null)
                        SetChecksFromChecksInCheckSaverList(cs);
                }
            }
            // The columns are taken out of the view, adjusted and added back together; columns
            // whose caption is not Mark, Key or Value keep their own VisibleIndex.
            var originalColumns = checkGridControl1.GridControl.MainGridView.ExtractColumns();
            checkGridControl1.GridControl.MainGridView.Columns.Clear();
            for (int i = 0; i < originalColumns.Count; i++) {
                if (originalColumns[i].Caption == "Mark") {
                    originalColumns[i].VisibleIndex = 0;
                }
                else {
                    if (originalColumns[i].Caption == "Value") {
                        // Example: with ColumnNames {"Key","Value"}, Mark goes to position 0, Key
                        // to 1 with DisplayColumn1Caption and Value to 2 with
                        // DisplayColumn2Caption; with {"Value"} alone, Value goes to 1 and Key is
                        // hidden with index -1.
                        if (checkGridControl1.ColumnNames[0].Length > 0 && checkGridControl1.ColumnNames[0] == "Value") {
                            originalColumns[i].VisibleIndex = 1;
                            originalColumns[i].Caption = DisplayColumn1Caption;
                        }
                        else {
                            if (checkGridControl1.ColumnNames.Length > 1 && checkGridControl1.ColumnNames[1].Length > 0 && checkGridControl1.ColumnNames[1] == "Value") {
                                originalColumns[i].VisibleIndex = 2;
                                originalColumns[i].Caption = DisplayColumn2Caption;
                            }
                            else {
                                originalColumns[i].VisibleIndex = -1;
                            }
                        }
                    }
                    else {
                        if (originalColumns[i].Caption == "Key") {
                            if (checkGridControl1.ColumnNames[0].Length > 0 && checkGridControl1.ColumnNames[0] == "Key") {
                                originalColumns[i].VisibleIndex = 1;
                                originalColumns[i].Caption = DisplayColumn1Caption;
                            }
                            else {
                                if (checkGridControl1.ColumnNames.Length > 1 && checkGridControl1.ColumnNames[1].Length > 0 && checkGridControl1.ColumnNames[1] == "Key") {
                                    originalColumns[i].VisibleIndex = 2;
                                    originalColumns[i].Caption = DisplayColumn2Caption;
                                }
                                else {
                                    originalColumns[i].VisibleIndex = -1;
                                }
                            }
                        }
                    }
                }
            }
            checkGridControl1.GridControl.MainGridView.Columns.AddRange(originalColumns.ToArray());
            checkGridControl1.GridControl.MainGridView.BestFitColumns();
            // After each column reset the saved checks are put back on the grid by
            // MainGridView_ResetColumns.
            checkGridControl1.GridControl.MainGridView.ResetColumns += MainGridView_ResetColumns;
        }

        /// <summary>
        /// Clears the grid's check marks first, so the grid ends up showing exactly the saved keys
        /// that match a row.
        /// </summary>
        private void SetChecksFromChecksInCheckSaverList(ChecksSaver cs) {
            checkGridControl1.CheckHelper.ClearSelection(false);
            for (int i = 0; i < cs.Checks.Count; i++) {
                SetChecks(cs.Checks[i].Key);
            }
        }

        /// <summary>
        /// Compares the string form of each row's Key property with the sought key; only the first
        /// matching row is checked, and a key with no matching row is skipped.
        /// </summary>
        private void SetChecks(object lookingForString) {
            for (int i = 0; i < checkGridControl1.GridControl.MainGridView.RowCount; i++) {
                if (String.Equals(
                    ReflectHelper.GetPropertyValue(checkGridControl1.GridControl.MainGridView.GetRow(i), "Key").ToString(),
                    lookingForString.ToString())) {
                    checkGridControl1.CheckHelper.SelectRow(i, true);
                    return;
                }
            }
        }

        /// <summary>
        /// The business object is taken only when the current item is a RangerBO; any other item
        /// leaves the previous one in place.
        /// </summary>
        protected override void UpdateBindingSource(BindingSource src) {
            if (src != null) {
                if (src.Current is RangerBO) {
                    _rangerBO1 = (RangerBO)src.Current;
                }
            }
        }
        /// <summary>
        /// Makes sure the business object holds a checks list under CheckSaverName, building it
        /// from this control's properties if needed. The cache is then cleared so that CheckSaver
        /// looks the list up on this object, and the grid is made to show its checks.
        /// </summary>
        public void SetRangerBO(RangerBO therangerbo) {
            _rangerBO1 = therangerbo;
            if (_rangerBO1.GetChecksList(CheckSaverName) == null)
                _rangerBO1.AddChecksList(ChecksSaver.Create(CheckSaverName, DbColumnNameFull, LabelName, ListKeyType, KVUse));
            _myCheckSaver = null;
            SetChecksFromChecksInCheckSaverList(this.CheckSaver);
        }

        /// <summary>
        /// Duplicate key/value pairs are not added twice.
        /// </summary>
        public void AddCheck(String key, String value) {
            if ((MyChecksList != null) && (!MyChecksList.CheckInList(key, value))) {
                MyChecksList.Add(key, value);
            }
        }

        /// <summary>
        /// A pair that is not in the list is ignored.
        /// </summary>
        public void RemoveCheck(String key, String value) {
            if ((MyChecksList != null) && (MyChecksList.CheckInList(key, value))) {
                MyChecksList.Remove(key, value);
            }
        }

        private void checkGridControl1_SelectionChanged(object sender, CheckEventArgs e) {
            string aKey = String.Empty;
            string aValue = String.Empty;
            // A select-all event carries an ArrayList of rows rather than one row, so key and
            // value are read only for a single row and stay empty otherwise.
            if ((e.Target != null) && (!(e.Target is ArrayList))) {
                ChecksList.ExtractKeyAndValue(e.Target, out aKey, out aValue);                
            }
           
            switch (e.Type) {
                case SelectionType.DeselectAll:
                    // MyChecksList is null until a saver is known, and these branches then do
                    // nothing.
                    if (MyChecksList != null)
                        MyChecksList.Clear();
                    break;
                case SelectionType.SelectAll:
                    // Every row in the list is added at once; a target that is not an IList adds
                    // nothing.
                    IList aResults = e.Target as IList;
                    if ((aResults != null) && (MyChecksList != null)) {
                        MyChecksList.AddAll(aResults);
                    }
                    break;
                case SelectionType.Deselect:
                    RemoveCheck(aKey, aValue);
                    break;
                case SelectionType.Select:
                    AddCheck(aKey, aValue);
                    break;
            }           
        }

        private void MainGridView_ResetColumns(object sender, EventArgs e) {
            // Needs _rangerBO1 to be set by the time the grid resets its columns.
            ChecksSaver cs = _rangerBO1.GetChecksList(CheckSaverName);
            if (cs != null)
                SetChecksFromChecksInCheckSaverList(cs);            
        }
    }
}
