using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using ValviVik.CribMaster.UI;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// Holder class for the result of a distributed sql command
    /// </summary>
    class SqlCommandResult
    {
        /// <summary>
        /// False until ExceptionWasThrown is set.
        /// </summary>
        private bool _bExceptionWasThrown = false;
        /// <summary>
        /// Null until ResultsTable is set; the getter hands back the same table reference.
        /// </summary>
        private DataTable _dtResults;
        /// <summary>
        /// Get and set the Index of the query command
        /// </summary>
        public int Key
        {
            get { return this._intKey; }
            set { this._intKey = value; }
        }
        /// <summary>
        /// Get and set the Query
        /// </summary>
        public string Query
        {
            get { return this._strQuery; }
            set { this._strQuery = value; }
        }

        /// <summary>
        /// Get and set whether an exception was thrown for this result
        /// </summary>
        public bool ExceptionWasThrown
        {
            get { return _bExceptionWasThrown; }
            set { _bExceptionWasThrown = value; }
        }

        /// <summary>
        /// The ResultDataTable for the sql command
        /// </summary>
        public DataTable ResultsTable
        {
            get { return _dtResults; }
            set { _dtResults = value; }
        }

        /// <summary>
        /// Stays -1 until Key is assigned, so a result that was never given a batch position reads
        /// as -1.
        /// </summary>
        private int _intKey = -1;
        /// <summary>
        /// Starts empty rather than null, so Query can be read before it is set.
        /// </summary>
        private string _strQuery = string.Empty;
    }
}
