using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Custom;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Opens the editable list of the code table behind a custom field (its validation table) in
    /// a tab; the tab's tag is the command, so invoking it again selects that tab.
    /// </summary>
    public class CustomFieldTableDataListCommand : UICommand
    {
        private const string CommandPrefix = "CustomFieldTableDataList:";

        public CustomFieldTableDataListCommand(DataDictionary dd)
            : base(CommandPrefix + dd.GetValidationListCriteria().TableName, OnInvoke, null, dd.ColumnLabel, dd.ColumnLabel)
        {
            Criteria = dd.GetValidationListCriteria();
        }

        public CustomTableEditableRootList.Criteria Criteria { get; private set; }

        /// <summary>
        /// The registered command of a custom field code table; null when there is none.
        /// </summary>
        public static CustomFieldTableDataListCommand FindCommand(string tableName)
        {
            UICommand command;
            Dispatcher.CommandTable.TryGetValue(CommandPrefix + tableName, out command);
            return command as CustomFieldTableDataListCommand;
        }

        private static void OnInvoke(object sender, InvokeEventArgs args)
        {
            var command = (CustomFieldTableDataListCommand)args.Command;
            var page = UIController.FindMdiTabPage(command);
            if (page != null)
            {
                UIController.MdiMgr.SelectedPage = page;
                return;
            }

            UIController.AddTabbedControl(() =>
                {
                    var list = Csla.DataPortal.Fetch<CustomTableEditableRootList>(command.Criteria);
                    var result = new GridViewResult();
                    var grid = result.FindControl<WxGrid>();
                    grid.MainGridView.EntityType = typeof(CustomTableData);
                    grid.DataSource = list;
                    grid.MainGridView.PopulateColumns(list);
                    return result;
                }, command.Description, command);
        }
    }
}
