/*
 * Times a job and the tasks inside it, counting add, update, delete, count and error figures and
 * writing each result as a debug log line; it also holds a small enumerable list wrapper. Callers
 * reach one shared PerformanceLogger through PerformanceManager, so all of them share its counters
 * and stopwatches. The expected order is Start, then for each task StartTask, Add or Update, and
 * StopTask, and finally Stop. StopTask folds each task's figures into the job totals that Stop
 * reports.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading.Tasks;

namespace ValviVik.ATR.BOL
{
    public static class Utilities
    {

        /// <summary>
        /// The non-generic base lets lists of different element types be held under one type while
        /// still exposing Unmatched and Matched.
        /// </summary>
        public abstract class MergableList
        {
            public abstract void Unmatched();

            public abstract void Matched(params object[] matchedItems);
        }

        /// <summary>
        /// Generic implementation of MergableList over an enumerable list.
        /// </summary>
        /// <typeparam name="T">Type of the list</typeparam>
        public class MergableList<T> : MergableList, IEnumerable<T>
        {
            /// <summary>
            /// Both GetEnumerator methods return this sequence's own enumerator, so enumerating the
            /// wrapper enumerates the wrapped sequence directly.
            /// </summary>
            protected IEnumerable<T> _theList;
            protected Action<T> _unmatched;

            public MergableList(IEnumerable<T> list, Action<T> unmatched)
            {
                _theList = list;
                _unmatched = unmatched;
            }

            public virtual IEnumerator<T> GetEnumerator()
            {
                return _theList.GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return _theList.GetEnumerator();
            }

            public override void Unmatched()
            {
            }

            public override void Matched(params object[] matchedItems)
            {
            }
        }



        /// <summary>
        /// The nested class's static readonly field creates the single instance that this field
        /// exposes to every caller.
        /// </summary>
        public static PerformanceLogger PerformanceManager = SingletonPerformanceStopWatch._instance;

        class SingletonPerformanceStopWatch
        {
            internal static readonly PerformanceLogger _instance = new PerformanceLogger();
        }
        public class PerformanceLogger
        {

            #region Logging metrics
            /// <summary>
            /// mainStopWatch is created only in Start and taskStopWatch only in StartTask, so Stop
            /// needs Start to have run first and StopTask needs StartTask.
            /// </summary>
            Stopwatch mainStopWatch;
            Stopwatch taskStopWatch;

            string _jobName = string.Empty;
            string _taskName = string.Empty;
            string _headerName = "[PERFORMANCE]";

            /// <summary>
            /// The _total fields hold figures for the whole job and the _task fields hold figures
            /// for the current task; StopTask adds the task figures onto the totals.
            /// </summary>
            int _totalCount;
            public int TotalCount
            {
                get { return _totalCount; }
                set { _totalCount = value; }
            }

            int _totalAdd;
            public int TotalAdd
            {
                get { return _totalAdd; }
                set { _totalAdd = value; }
            }

            int _totalUpdate;
            public int TotalUpdate
            {
                get { return _totalUpdate; }
                set { _totalUpdate = value; }
            }

            int _totalDelete;
            public int TotalDelete
            {
                get { return _totalDelete; }
                set { _totalDelete = value; }
            }


            int _totalError;
            public int TotalError
            {
                get { return _totalError; }
                set { _totalError = value; }
            }

            int _taskCount;
            public int TaskCount
            {
                get { return _taskCount; }
                set { _taskCount = value; }
            }

            int _taskAdd;
            public int TaskAdd
            {
                get { return _taskAdd; }
                set { _taskAdd = value; }
            }

            int _taskUpdate;
            public int TaskUpdate
            {
                get { return _taskUpdate; }
                set { _taskUpdate = value; }
            }

            int _taskDelete;
            public int TaskDelete
            {
                get { return _taskDelete; }
                set { _taskDelete = value; }
            }

            int _taskError;
            public int TaskError
            {
                get { return _taskError; }
                set { _taskError = value; }
            }

            public string JobName
            {
                get { return _jobName; }
                set { _jobName = value; }
            }

            public string TaskName
            {
                get { return _taskName; }
                set { _taskName = value; }
            }

            public string HeaderName
            {
                get { return _headerName; }
                set { _headerName = value; }
            }

            /// <summary>
            /// Left unset, this is Seconds, the enum's zero value, so Stop and StopTask log
            /// TotalSeconds with its fraction.
            /// </summary>
            TimeType _timeFormat;
            public TimeType TimeFormat
            {
                get { return _timeFormat; }
                set { _timeFormat = value; }
            }

            public enum TimeType
            {
                Seconds,
                Milliseconds
            }
            #endregion Logging metrics

            #region Main Methods
            /// <summary>
            /// Update metrics
            /// </summary>
            public void Add(int add, int update, int delete, int count)
            {
                // Adds onto the running task figures: calling Add(2,1,0,3) twice gives TaskAdd 4,
                // TaskUpdate 2 and TaskCount 6.
                _taskAdd += add; _taskUpdate += update; _taskDelete += delete; _taskCount += count;
            }

            public void Update(int add, int update, int delete, int count)
            {
                // Unlike Add, this overwrites the task figures, so earlier calls to Add in the
                // same task are lost.
                _taskAdd = add; _taskUpdate = update; _taskDelete = delete; _taskCount = count;
            }

            public void Start(string jobName)
            {
                // The name is stored before Start() runs so that Start() can log it.
                _jobName = jobName;
                //Start the main stopwatch
                Start();
            }


            /// <summary>
            /// Start time logging
            /// Used for nested tasks:  1 job with multiple tasks
            /// </summary>
            public void Start()
            {
                // With an empty job name the start message is skipped, but the totals are still
                // reset and timing still begins.
                if (!string.IsNullOrEmpty(_jobName))
                {
                    string msg = string.Format("{0} Starting {1}", _headerName, _jobName);
                    ATRLiteManager.Logger.DebugFormat(msg);
                }

                _totalAdd = _totalUpdate = _totalDelete = _totalCount = 0;
                //Kick of the stopwatch
                mainStopWatch = Stopwatch.StartNew();
            }

            /// <summary>
            /// End time logging (total)
            /// </summary>
            public void Stop()
            {
                // If a task is still running, its stopwatch is also stopped here, but its figures
                // only reach the totals through StopTask.
                mainStopWatch.Stop();
                if (taskStopWatch != null)
                    taskStopWatch.Stop();
                // The enum name is printed as the unit, for example "[PERFORMANCE] Import
                // Completed in 2.5 Seconds", or "2500 Milliseconds" when TimeFormat is
                // Milliseconds.
                var sb = new StringBuilder(String.Format("{0} {1} Completed in {2} {3}", _headerName, _jobName,
                    _timeFormat == TimeType.Seconds ? mainStopWatch.Elapsed.TotalSeconds : mainStopWatch.ElapsedMilliseconds, _timeFormat));

                // The figures block is appended only when at least one total is nonzero, so a job
                // with no recorded work logs just its time.
                if (_totalAdd != 0 || _totalUpdate != 0 || _totalDelete != 0 || _totalCount != 0)
                {
                    sb.AppendFormat(" (Add:{0} Update: {1} Delete:{2} Count:{3})", _totalAdd, _totalUpdate, _totalDelete, _totalCount);
                }

                if (_totalError != 0)
                {
                    sb.AppendFormat(" ERRORS:{0}", _totalError);
                }

                ATRLiteManager.Logger.DebugFormat(sb.ToString());
            }

            /// <summary>
            /// Start time logging a new task
            /// </summary>
            public void StartTask(string taskName)
            {
                _taskName = taskName;
                //init task metrics
                if (!string.IsNullOrEmpty(taskName))
                {
                    string msg = string.Format("{0} New Task: {1}", _headerName, _taskName);
                    ATRLiteManager.Logger.DebugFormat(msg);
                }

                // Unlike Start, this reset also clears the error figure, so every task reports
                // only its own errors.
                _taskAdd = _taskUpdate = _taskDelete = _taskCount = _taskError = 0;
                taskStopWatch = Stopwatch.StartNew();
            }

            /// <summary>
            /// End time logging of the current task
            /// </summary>
            public void StopTask()
            {
                taskStopWatch.Stop();
                var sb = new StringBuilder(String.Format("{0} {1} Task Completed in {2} {3}", _headerName, _taskName,
                    _timeFormat == TimeType.Seconds ? taskStopWatch.Elapsed.TotalSeconds : taskStopWatch.ElapsedMilliseconds, _timeFormat));
                // As in Stop, the figures appear only when at least one is nonzero; for the Add
                // example above the line ends " (Add:4 Update: 2 Delete:0 Count:6)".
                if (_taskAdd != 0 || _taskUpdate != 0 || _taskDelete != 0 || _taskCount != 0)
                {
                    sb.AppendFormat(" (Add:{0} Update: {1} Delete:{2} Count:{3})", _taskAdd, _taskUpdate, _taskDelete, _taskCount);
                }

                if (_taskError != 0)
                {
                    sb.AppendFormat(" ERRORS:{0}", _taskError);
                }
                ATRLiteManager.Logger.DebugFormat(sb.ToString());

                // Totals grow only here, so a task that is started but never stopped adds nothing
                // to the job summary.
                _totalAdd += _taskAdd;
                _totalUpdate += _taskUpdate;
                _totalDelete += _taskDelete;
                _totalCount += _taskCount;
                _totalError += _taskError;
            }
            #endregion Main Methods
        }

    }
}
