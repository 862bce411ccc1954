// Stand-in for the DevExpress WinForms controls (not served by any registry): DevExpress.Data.
// The server-mode list contract (IListServer) that 026 implements, its descriptors, and the data enums
// that grids, columns and summaries name.
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Data.Filtering;

namespace DevExpress.Data
{
    /// <summary>
    /// Data-layer enums, event arguments and the server-mode list contract that grids and summaries
    /// exchange; the argument classes only carry the values given to their constructors or setters.
    /// </summary>
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public enum CustomSummaryProcess { Start, Calculate, Finalize }
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs() : this(System.ComponentModel.CollectionChangeAction.Refresh, int.MinValue) { }
        public SelectionChangedEventArgs(System.ComponentModel.CollectionChangeAction action, int controllerRow) { Action = action; ControllerRow = controllerRow; }
        public System.ComponentModel.CollectionChangeAction Action { get; private set; }
        public int ControllerRow { get; private set; }
    }
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
    public class CustomSummaryEventArgs : EventArgs
    {
        public CustomSummaryEventArgs() { }
        public CustomSummaryEventArgs(int rowHandle, object fieldValue, object summaryValue, int groupRowHandle, CustomSummaryProcess process, object item, int groupLevel)
        { RowHandle = rowHandle; FieldValue = fieldValue; TotalValue = summaryValue; GroupRowHandle = groupRowHandle; SummaryProcess = process; Item = item; GroupLevel = groupLevel; }
        public int RowHandle { get; protected set; }
        public object FieldValue { get; protected set; }
        public object TotalValue { get; set; }
        public bool TotalValueReady { get; set; }
        public int GroupRowHandle { get; protected set; }
        public CustomSummaryProcess SummaryProcess { get; protected set; }
        public object Item { get; protected set; }
        public int GroupLevel { get; protected set; }
        public bool IsGroupSummary { get { return GroupRowHandle != 0 && GroupLevel >= 0 && SummaryProcess != CustomSummaryProcess.Start && Item != null && !IsTotalSummary; } }
        public bool IsTotalSummary { get { return GroupLevel < 0; } }
        /// <summary>
        /// In this stub this always gives null, while DevExpress gives the named field's value in
        /// the row being summed.
        /// </summary>
        public object GetValue(string fieldName) { return null; }
        /// <summary>
        /// In this stub this always gives null, while DevExpress gives the requested summary value
        /// of the given group row.
        /// </summary>
        public object GetGroupSummary(int groupRowHandle, object summaryItem) { return null; }
    }
    public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);
    public class CustomSummaryExistEventArgs : EventArgs
    {
        public CustomSummaryExistEventArgs(int groupRowHandle, int groupLevel, object item) { GroupRowHandle = groupRowHandle; GroupLevel = groupLevel; Item = item; }
        public int GroupRowHandle { get; private set; }
        public int GroupLevel { get; private set; }
        public object Item { get; private set; }
        public bool Exists { get; set; } = true;
        public bool IsGroupSummary { get { return GroupLevel >= 0; } }
        public bool IsTotalSummary { get { return GroupLevel < 0; } }
    }
    public delegate void CustomSummaryExistEventHandler(object sender, CustomSummaryExistEventArgs e);

    public class ServerModeOrderDescriptor
    {
        public ServerModeOrderDescriptor(CriteriaOperator sortExpression, bool isDesc) { SortExpression = sortExpression; IsDesc = isDesc; }
        public CriteriaOperator SortExpression { get; private set; }
        public bool IsDesc { get; private set; }
    }

    public class ServerModeSummaryDescriptor
    {
        public ServerModeSummaryDescriptor(CriteriaOperator summaryExpression, Aggregate summaryType) { SummaryExpression = summaryExpression; SummaryType = summaryType; }
        public CriteriaOperator SummaryExpression { get; private set; }
        public Aggregate SummaryType { get; private set; }
    }

    public class ListSourceGroupInfo
    {
        public object GroupValue { get; set; }
        public int Level { get; set; }
        public int ChildDataRowCount { get; set; }
        public virtual List<object> Summary { get; set; }
    }

    public class ServerModeExceptionThrownEventArgs : EventArgs
    {
        public ServerModeExceptionThrownEventArgs(Exception exception) { Exception = exception; }
        public Exception Exception { get; private set; }
    }
    public class ServerModeInconsistencyDetectedEventArgs : EventArgs
    {
        public ServerModeInconsistencyDetectedEventArgs(string message) { Message = message; }
        public string Message { get; private set; }
        public bool Handled { get; set; }
    }

    /// <summary>A list that does its own filtering, sorting, grouping and summaries (server mode).</summary>
    public interface IListServer : IList
    {
        void Apply(CriteriaOperator filterCriteria, ICollection<ServerModeOrderDescriptor> sortInfo, int groupCount, ICollection<ServerModeSummaryDescriptor> summaryInfo, ICollection<ServerModeSummaryDescriptor> totalSummaryInfo);
        int FindIncremental(CriteriaOperator expression, string value, int startIndex, bool searchUp, bool ignoreStartRow, bool allowLoop);
        List<ListSourceGroupInfo> GetGroupInfo(ListSourceGroupInfo parentGroup);
        int GetRowIndexByKey(object key);
        object GetRowKey(int index);
        object[] GetUniqueColumnValues(CriteriaOperator expression, int maxCount, CriteriaOperator filter, bool includeFilteredOut);
        event EventHandler<ServerModeExceptionThrownEventArgs> ExceptionThrown;
        IList GetAllFilteredAndSortedRows();
        event EventHandler<ServerModeInconsistencyDetectedEventArgs> InconsistencyDetected;
        int LocateByValue(CriteriaOperator expression, object value, int startIndex, bool searchUp);
        int LocateByExpression(CriteriaOperator expression, int startIndex, bool searchUp);
        void Refresh();
        List<object> GetTotalSummary();
    }
}
