/*
 * Lets a user type, load or save a SQL script, split it into batches on lines that hold only GO or
 * a slash, run each batch against the database chosen in a combo box, and browse the outcome.
 * Batches starting with SELECT fill a data table. INSERT, UPDATE and DELETE batches first run
 * without commit to get a row count, which the user must approve before the batch runs again with
 * commit. Any other batch runs as a plain command, and its integer return is shown. Every
 * processed batch, whether it failed or was skipped, yields a result object; these are numbered
 * from zero into _dictSqlResults, which the query grid, the results grid and the custom-view save
 * handler all share.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Csla.WORMapper;

using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraTab;

using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Schema;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Properties;
using Environment = System.Environment;

namespace ValviVik.CribMaster.UI.Controls
{
    public partial class SQLScriptControl : DelayedBindingControl
    {
        /// <summary>
        /// Maps a zero-based batch position to its result. The keys match the query grid's row
        /// handles because displayResults lists the results in key order.
        /// </summary>
        private Dictionary<int, SqlCommandResult> _dictSqlResults = new Dictionary<int, SqlCommandResult>();

        /// <summary>
        /// Save View stays disabled until a run finishes, since saving a view reads the query of
        /// the focused result.
        /// </summary>
        public SQLScriptControl()
        {
            this.InitializeComponent();

            customizeResultsGridContextMenu();

            this.barItemSaveView.Enabled = false;
        }

        /// <summary>
        /// Adds print items to the results view's column menu. Saving a custom view goes to the
        /// shared default handler, and the focused batch's query is stored with the saved view.
        /// </summary>
        private void customizeResultsGridContextMenu()
        {
            WxGridView resultsView = this.gridResults.Views[0] as WxGridView;
            resultsView.ShowGridMenu += new GridMenuEventHandler(this.gridViewResults_ShowGridMenu);

            resultsView.SaveCustomView += new WxGridView.GridEventHandler(GridViewManager.DefaultSaveCustomViewHandler);
            resultsView.SavingCustomView += new WxGridView.SavingCustomViewEventHandler(this.gridViewResults_SavingCustomView);
        }

        /// <summary>
        /// The results replace _dictSqlResults only when at least one batch produced a result. Save
        /// View is enabled afterwards even if nothing ran.
        /// </summary>
        private void executeSqlCommands()
        {
            Queue<string> qSqlCommands = this.GetSqlCommandList();

            if (qSqlCommands.Count > 0)
            {
                Queue<SqlCommandResult> qSqlResults = executeSqlCommands(qSqlCommands);

                if (qSqlResults.Count > 0)
                {
                    _dictSqlResults = placeResultsInDictionary(qSqlResults);

                    displayResults(_dictSqlResults);
                }
            }

            this.barItemSaveView.Enabled = true;
        }

        /// <summary>
        /// Builds batches from the editor lines. For example, the lines "SELECT 1", "GO" and
        /// "UPDATE t SET a=1" give two batches: "SELECT 1 " plus a newline, and "UPDATE t SET a=1 "
        /// plus a newline. Two separator lines in a row queue an empty batch.
        /// </summary>
        private Queue<string> GetSqlCommandList()
        {
            Queue<string> qSqlCommands = new Queue<string>();

            var linesCount = this.memoSql.Lines.GetLength(0);
            string strSqlCommand = string.Empty;

            for (int index = 0; index < linesCount; index++)
            {
                // After trimming, a line counts as a separator only if it is GO in any case or a
                // single slash. The separator line itself is never added to a batch.
                if (this.memoSql.Lines[index].Trim().ToUpperInvariant() == "GO" || this.memoSql.Lines[index].Trim() == "/")
                {
                    qSqlCommands.Enqueue(strSqlCommand);
                    strSqlCommand = string.Empty;
                }
                else
                {
                    // Each line is trimmed and followed by a space and a line break, so a
                    // "-- comment" ends at its own line.
                    strSqlCommand = strSqlCommand + this.memoSql.Lines[index].Trim() + " " + Environment.NewLine;
                }
            }

            // Text after the last separator becomes a final batch, so an empty editor yields an
            // empty queue.
            if (!string.IsNullOrEmpty(strSqlCommand))
            {
                qSqlCommands.Enqueue(strSqlCommand);
            }

            return qSqlCommands;
        }

        /// <summary>
        /// Drains the queue in order and picks a handler from the first word of the trimmed,
        /// upper-cased batch. bExceptionWasThrown marks both real errors and batches the user
        /// skipped, and the grids colour these red.
        /// </summary>
        private Queue<SqlCommandResult> executeSqlCommands(Queue<string> p_qSqlCommands)
        {
            DataTable dtResults = null;
            Queue<SqlCommandResult> sqlCommandResults = new Queue<SqlCommandResult>();
            bool bExceptionWasThrown;
            // The database key is the name of the SchemaCategory value equal to the combo's
            // selected index, so the combo items must follow the enum's order.
            string strDbKey = ((SchemaCategory)this.comboBoxDb.SelectedIndex).ToString();

            while (p_qSqlCommands.Count > 0)
            {
                string strSqlCommand = p_qSqlCommands.Dequeue();
                bExceptionWasThrown = false;

                try
                {
                    // Keyword checks need a trailing space. A batch whose first line is just
                    // "SELECT" still matches, because the line builder added a space before each
                    // line break.
                    string strSqlStatement = strSqlCommand.Trim().ToUpperInvariant();

                    if (strSqlStatement.StartsWith("SELECT "))
                    {
                        dtResults = execSqlSelectCommand(strSqlCommand, strDbKey);
                    }

                    else if (strSqlStatement.StartsWith("INSERT ")
                            || strSqlStatement.StartsWith("UPDATE ")
                            || strSqlStatement.StartsWith("DELETE "))
                    {
                        // check for CRUD command
                        dtResults = execSqlCrudCommand(strSqlCommand, strDbKey, false);

                        // get user approval
                        switch (userApprovesResults(strSqlCommand, dtResults))
                        {
                            // The pressed button's name, upper-cased, is YES, NO or CANCEL. On Yes
                            // the batch runs again with commit, and the returned table replaces
                            // the preview count.
                            case "YES":
                                // execute update and commit transaction
                                dtResults = execSqlCrudCommand(strSqlCommand, strDbKey, true);
                                break;
                            // No stores a termination message and flags the batch so its row shows
                            // red, then moves on to the next batch.
                            case "NO":
                                // skip this command and continue processing
                                dtResults = getTerminatedCommandMessage();
                                bExceptionWasThrown = true;
                                break;
                            // Cancel also empties the queue, so the loop ends after this batch's
                            // result is queued. Later batches get no result row.
                            case "CANCEL":
                                // skip this and all remaining commands and stop processing
                                dtResults = getTerminatedCommandMessage();
                                bExceptionWasThrown = true;
                                p_qSqlCommands.Clear();
                                break;
                        }
                    }
                    else
                    {
                        // misc command - execute w/out modelling returns
                        dtResults = execSqlMiscCommand(strSqlCommand, strDbKey);
                    }
                }
                catch (Exception ex)
                {
                    // The error text becomes a one-column table so the results grid can show it
                    // like any other result.
                    dtResults = storeErrorTextInDataTable(ex.Message);
                    bExceptionWasThrown = true;
                }
                finally
                {
                    // The finally block queues exactly one result for each dequeued batch, even
                    // when it failed, so result positions follow batch order.
                    sqlCommandResults.Enqueue(
                      buildResultsObject(strSqlCommand, dtResults, bExceptionWasThrown));
                }
            }

            return sqlCommandResults;
        }

        /// <summary>
        /// The same one-row message table is used for both No and Cancel.
        /// </summary>
        private DataTable getTerminatedCommandMessage()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("message", typeof(string));
            dt.Rows.Add("command execution terminated by user");

            return dt;
        }

        /// <summary>
        /// Builds the approval prompt from the affected row count (the first cell of the preview
        /// table, or 0 when no table came back), the full batch text and the meaning of each
        /// button. It returns the pressed button's enum name upper-cased.
        /// </summary>
        private string userApprovesResults(string p_strSqlCommand, DataTable p_dtResults)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("This command will modify ");
            if (p_dtResults != null)
                sb.Append(p_dtResults.Rows[0][0].ToString());
            else sb.Append("0");
            sb.Append(" rows:");
            sb.Append(Environment.NewLine); 
            sb.Append(p_strSqlCommand);
            sb.Append(Environment.NewLine); 
            sb.Append(Environment.NewLine); 
            sb.Append("Click [Yes] to execute the command.");
            sb.Append(Environment.NewLine); 
            sb.Append(Environment.NewLine); 
            sb.Append("Click [No] to skip this command.");
            sb.Append(Environment.NewLine); 
            sb.Append(Environment.NewLine); 
            sb.Append("Click [Cancel] to quit executing any more commands.");

            return XtraMessageBox.Show(
                sb.ToString(),
                "Approve/Deny SQL Command",
                MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question).ToString().ToUpperInvariant();
        }

        /// <summary>
        /// Copies results into a list by key from 0 to Count-1, relying on the contiguous keys that
        /// placeResultsInDictionary assigns. It then binds the list to the query grid and switches
        /// to the second tab page.
        /// </summary>
        private void displayResults(Dictionary<int, SqlCommandResult> p_dictSqlResults)
        {
            List<SqlCommandResult> list = new List<SqlCommandResult>();

            for (int index = 0; index < p_dictSqlResults.Count; index++)
            {
                list.Add(p_dictSqlResults[index]);
            }

            this.gridQueries.DataSource = list;

            this.xtraTab.SelectedTabPageIndex = 1;
        }

        /// <summary>
        /// Numbers results in dequeue order and writes each number into the result's Key as well as
        /// using it as the dictionary key. For example, three batches get keys 0, 1 and 2.
        /// </summary>
        private Dictionary<int, SqlCommandResult> placeResultsInDictionary(
          Queue<SqlCommandResult> p_qSqlResults)
        {
            int intCounter = 0;
            Dictionary<int, SqlCommandResult> dict = new Dictionary<int, SqlCommandResult>();

            while (p_qSqlResults.Count > 0)
            {
                SqlCommandResult result = p_qSqlResults.Dequeue();
                result.Key = intCounter;
                dict.Add(intCounter, result);
                intCounter++;
            }

            return dict;
        }

        private DataTable storeErrorTextInDataTable(string p_strExceptionText)
        {
            DataTable dtResults = new DataTable();
            dtResults.Columns.Add("error", typeof(string));
            DataRow r = dtResults.NewRow();
            r["error"] = p_strExceptionText;
            dtResults.Rows.Add(r);
            return dtResults;
        }

        /// <summary>
        /// Runs the batch through the generic SQL command that returns a DataTable, against the
        /// database named by the key.
        /// </summary>
        private DataTable execSqlSelectCommand(string p_strSqlCommand, string p_strDbKey)
        {
            return SQLCommand<DataTable, SQLCommandDataTable>.Execute(
                p_strSqlCommand, p_strDbKey);
        }

        /// <summary>
        /// Called twice for an approved change: first without commit to preview the count, then
        /// with commit to apply it.
        /// </summary>
        private DataTable execSqlCrudCommand(string p_strSqlCommand, string p_strDbKey,
                                             bool p_bCommitTransaction)
        {
            return SqlCrudCommand.Execute(p_strSqlCommand, p_strDbKey, p_bCommitTransaction);
        }

        /// <summary>
        /// Wraps the command's integer result, as text, in a one-row table so every batch shows up
        /// in the results grid the same way.
        /// </summary>
        private DataTable execSqlMiscCommand(string p_strSqlCommand, string p_strDbKey)
        {
            int intResult = SQLCommand<int, SQLCommand>
              .Execute(p_strSqlCommand, p_strDbKey);

            DataTable dtResults = new DataTable();
            dtResults.Columns.Add(
                new DataColumn("returnValue", typeof(string)));
            DataRow r = dtResults.NewRow();
            r["returnValue"] = intResult.ToString();
            dtResults.Rows.Add(r);
            return dtResults;
        }

        private static SqlCommandResult buildResultsObject(string p_strSqlCommand,
                                                           DataTable p_dtResults,
                                                           bool p_bExceptionThrown)
        {
            SqlCommandResult result = new SqlCommandResult();
            result.Query = p_strSqlCommand;
            result.ResultsTable = p_dtResults;
            result.ExceptionWasThrown = p_bExceptionThrown;
            return result;
        }

        /// <summary>
        /// Binds the results grid to the table of the result at the given key. Negative handles and
        /// missing keys are ignored, so binding key 0 after a run that produced nothing does
        /// nothing.
        /// </summary>
        private void bindResultsGrid(int intFocusedRowHandle)
        {
            if (intFocusedRowHandle >= 0 && this._dictSqlResults.ContainsKey(intFocusedRowHandle))
            {
                this.gridResults.DataSource =
                    this._dictSqlResults[intFocusedRowHandle].ResultsTable;

                // Columns are regenerated on every bind because each batch's table has its own
                // schema. The first column then gets a Count summary.
                this.gridResults.MainView.PopulateColumns();

                DevExpress.XtraGrid.Columns.GridColumn colSummary = this.gridViewResults.Columns[0];
                colSummary.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;

                foreach (GridColumn column in this.gridViewResults.Columns)
                {
                    // DateTime columns use the "G" pattern, so both date and time are shown.
                    if (column.ColumnType == typeof(DateTime))
                    {
                        column.DisplayFormat.FormatType = FormatType.DateTime;
                        column.DisplayFormat.FormatString = "G";
                    }
                }

                // Flagged results hold a single text column, which is best-fitted so the message
                // is readable.
                if (this._dictSqlResults[intFocusedRowHandle].ExceptionWasThrown)
                {
                    colSummary.BestFit();
                }
            }
        }

        /// <summary>
        /// Binding is done by the control's own handlers, so the base class's prebind step does
        /// nothing here.
        /// </summary>
        protected override void PrebindControls()
        {
            return;
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            return;
        }

        /// <summary>
        /// Fills the database combo and selects the first entry. If the current invoke arguments
        /// target a sequence of referential integrity rules, the editor is filled with each rule's
        /// purge SQL followed by GO, so each rule becomes its own batch.
        /// </summary>
        private void SQLScriptControl_Load(object sender, EventArgs e)
        {
            this.comboBoxDb.Properties.Items.AddRange(SchemaCategoryList.GetList());
            this.comboBoxDb.SelectedIndex = 0;

            UICommand.InvokeEventArgs args = AutoLocalContext<UICommand.InvokeEventArgs>.GetCurrent();
            if (args != null)
            {
                var rules = args.Target as IEnumerable<Csla.WORMapper.Util.ReferentialIntegrityRule>;
                if (rules != null)
                {
                    // Generate SQL in SQL Box
                    var sqlTextList = new List<string>();
                    foreach (var rule in rules)
                    {
                        // A rule whose purge SQL throws is left out, and the remaining rules are
                        // still written.
                        try
                        {
                            string criteria = rule.GetPurgeSQL();
                            sqlTextList.Add(criteria);
                            sqlTextList.Add("GO");
                        }
                        catch
                        {
                            //Do Nothing
                        };
                    }
                    this.memoSql.Lines = sqlTextList.ToArray();
                }
            }
        }

        /// <summary>
        /// Results are cleared first so a run that produces nothing leaves no stale rows;
        /// afterwards the first batch's table is shown.
        /// </summary>
        private void barItemExecute_ItemClick(object sender, ItemClickEventArgs e)
        {
            this._dictSqlResults.Clear();
            executeSqlCommands();

            this.bindResultsGrid(0);
        }

        /// <summary>
        /// Handles below zero are ignored, so only real data rows rebind the results grid.
        /// </summary>
        private void gridViewQueries_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            int intFocusedRowHandle = e.FocusedRowHandle;
            GridView view = (GridView)sender;
            if (intFocusedRowHandle >= 0)
            {
                this.bindResultsGrid(intFocusedRowHandle);
            }
        }

        /// <summary>
        /// Rows for failed or skipped batches are drawn red; all others are drawn black.
        /// </summary>
        private void gridViewQueries_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.RowHandle >= 0)
            {
                SqlCommandResult rowScriptResult = (sender as GridView).GetRow(e.RowHandle) as SqlCommandResult;
                if (rowScriptResult.ExceptionWasThrown)
                    e.Appearance.ForeColor = System.Drawing.Color.Red;
                else
                    e.Appearance.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Colours every cell of the results grid by the flag of the batch focused in the query
        /// grid, not by anything in the row itself.
        /// </summary>
        private void gridViewResults_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            int intFocusedRowHandle = this.gridViewQueries.FocusedRowHandle;
            SqlCommandResult rowScriptResult = (this.gridViewQueries.GetRow(intFocusedRowHandle) as SqlCommandResult);
            if (rowScriptResult.ExceptionWasThrown)
                e.Appearance.ForeColor = System.Drawing.Color.Red;
            else
                e.Appearance.ForeColor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// Print and Print Preview are added only to column header menus and only when printing is
        /// available. BeginGroup puts a separator before them.
        /// </summary>
        private void gridViewResults_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            if (e.MenuType == GridMenuType.Column)
            {
                GridView view = sender as GridView;
                GridViewColumnMenu columnMenu = e.Menu as GridViewColumnMenu;
                if (view.GridControl.IsPrintingAvailable)
                {
                    DXMenuItem item = new DXMenuItem("Print");
                    item.BeginGroup = true;
                    item.Click += this.menuItemPrint_Click;
                    columnMenu.Items.Add(item);

                    item = new DXMenuItem("Print Preview");
                    item.Click += this.menuItemPrintPreview_Click;
                    columnMenu.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Prints the whole results grid, not just the column whose menu was opened.
        /// </summary>
        private void menuItemPrint_Click(object sender, EventArgs e)
        {
            this.gridResults.Print();
        }

        private void menuItemPrintPreview_Click(object sender, EventArgs e)
        {
            this.gridResults.ShowPrintPreview();
        }

        /// <summary>
        /// The dialog starts in SchemaChangeMgr.SQLPath when that folder exists. The chosen file's
        /// text replaces the editor content, and read errors are shown in a message box.
        /// </summary>
        private void barItemOpenFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            var ofDlg = new OpenFileDialog();
            ofDlg.Title = "Select SQL File";
            ofDlg.Multiselect = false;
            ofDlg.Filter = "SQL Files |*.sql";
            ofDlg.AddExtension = true;
            ofDlg.DefaultExt = ".sql";
            var sqlDeltaFolder = SchemaChangeMgr.SQLPath;
            if (Directory.Exists(sqlDeltaFolder))
            {
                ofDlg.InitialDirectory = sqlDeltaFolder;
            }
            using (ofDlg)
            {
                if (ofDlg.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        string text = File.ReadAllText(ofDlg.FileName);
                        this.memoSql.Text = text;
                    }
                    catch (Exception ex)
                    {
                        WxMessageBox.Show(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Works like the open handler but writes the editor's full text to the chosen file,
        /// overwriting it.
        /// </summary>
        private void barItemSaveFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            var sfDlg = new SaveFileDialog();
            sfDlg.Title = "Save SQL File";
            sfDlg.Filter = "SQL Files |*.sql";
            sfDlg.AddExtension = true;
            sfDlg.DefaultExt = ".sql";
            var sqlDeltaFolder = SchemaChangeMgr.SQLPath;
            if (Directory.Exists(sqlDeltaFolder))
            {
                sfDlg.InitialDirectory = sqlDeltaFolder;
            }
            using (sfDlg)
            {
                if (sfDlg.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        string text = this.memoSql.Text;
                        File.WriteAllText(sfDlg.FileName, text);
                    }
                    catch (Exception ex)
                    {
                        WxMessageBox.Show(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the focused batch's query under SQLQUERY in the view info, so a saved view
        /// records which SQL produced it.
        /// </summary>
        private void gridViewResults_SavingCustomView(object sender, WxGridView.SavingCustomViewArgs e)
        {
            var intFocusedRowHandle = this.gridViewQueries.FocusedRowHandle;
            e.ViewInfo["SQLQUERY"] = _dictSqlResults[intFocusedRowHandle].Query;
        }

        /// <summary>
        /// Calls the same default handler the view uses for its own save event, passing null for
        /// the event arguments.
        /// </summary>
        private void barItemSaveView_ItemClick(object sender, ItemClickEventArgs e)
        {
            GridViewManager.DefaultSaveCustomViewHandler(this.gridViewResults, null);
        }
    }
}
