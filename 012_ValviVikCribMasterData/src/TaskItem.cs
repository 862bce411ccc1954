using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// An item a task uses.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class TaskItem : PersistBase<TaskItem>, Wilson.ORMapper.IObjectHelper, IComparable<TaskItem>
    {
        #region fields
        private int _taskItemNo;
        private int? _taskNo;
        private string _itemNumber;
        private int? _taskQuantity;
        private int? _wODefNo;
        private string _actionCode;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        public int TaskItemNo
        {
            get { return _taskItemNo; }
            set
            {
                if (!(_taskItemNo == value))
                {
                    OnPropertyChanging("TaskItemNo", _taskItemNo, "_taskItemNo");
                    _taskItemNo = value;
                    OnPropertyChanged("TaskItemNo");
                }
            }
        }

        public int? TaskNo
        {
            get { return _taskNo; }
            set
            {
                if (!(System.Object.Equals(_taskNo, value)))
                {
                    OnPropertyChanging("TaskNo", _taskNo, "_taskNo");
                    _taskNo = value;
                    OnPropertyChanged("TaskNo");
                }
            }
        }

        public string ItemNumber
        {
            get { return _itemNumber; }
            set
            {
                if (!(_itemNumber == value))
                {
                    OnPropertyChanging("ItemNumber", _itemNumber, "_itemNumber");
                    _itemNumber = value;
                    OnPropertyChanged("ItemNumber");
                }
            }
        }

        public int? TaskQuantity
        {
            get { return _taskQuantity; }
            set
            {
                if (!(System.Object.Equals(_taskQuantity, value)))
                {
                    OnPropertyChanging("TaskQuantity", _taskQuantity, "_taskQuantity");
                    _taskQuantity = value;
                    OnPropertyChanged("TaskQuantity");
                }
            }
        }

        /// <summary>The work order template the task item belongs to (WODef's rule).</summary>
        public int? WODefNo
        {
            get { return _wODefNo; }
            set
            {
                if (!(System.Object.Equals(_wODefNo, value)))
                {
                    OnPropertyChanging("WODefNo", _wODefNo, "_wODefNo");
                    _wODefNo = value;
                    OnPropertyChanged("WODefNo");
                }
            }
        }

        /// <summary>The action code of the task item (ACTIONCODE's rule).</summary>
        public string ActionCode
        {
            get { return _actionCode; }
            set
            {
                if (!(_actionCode == value))
                {
                    OnPropertyChanging("ActionCode", _actionCode, "_actionCode");
                    _actionCode = value;
                    OnPropertyChanged("ActionCode");
                }
            }
        }

        #endregion

        protected TaskItem() { /* require use of factory methods */ }

        /// <summary>
        /// Quantity times the item's price (0 without an item).
        /// </summary>
        public decimal ComputeEstimatedCost()
        {
            INVENTRY item = string.IsNullOrEmpty(ItemNumber) ? null : INVENTRY.Get(ItemNumber);
            if (item == null)
                return 0m;
            return item.Price.GetValueOrDefault() * TaskQuantity.GetValueOrDefault();
        }

        private static readonly DependencyPropertyInfo<Task, int?> TaskObjectProperty =
            (DependencyPropertyInfo<Task, int?>)RegisterProperty(
                new DependencyPropertyInfo<Task, int?>("TaskObject", "TaskNo"));

        /// <summary>The task the item belongs to.</summary>
        [Browsable(false)]
        public Task TaskObject
        {
            get { return GetDependencyProperty(TaskObjectProperty, TaskNo); }
        }

        /// <summary>A new item of the task; added to the task's item list when addToTask is set.</summary>
        public static TaskItem Create(Task task, bool addToTask)
        {
            TaskItem item = Create();
            item.TaskNo = task.TaskNo;
            if (addToTask)
            {
                task.TaskItemList.Add(item);
            }
            return item;
        }

        public override object GetPrimaryKeyValue()
        {
            return _taskItemNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_taskItemNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_taskItemNo": return _taskItemNo;
                    case "_taskNo": return _taskNo;
                    case "_itemNumber": return _itemNumber;
                    case "_taskQuantity": return _taskQuantity;
                    case "_wODefNo": return _wODefNo;
                    case "_actionCode": return _actionCode;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_taskItemNo": _taskItemNo = (int)value; break;
                    case "_taskNo": _taskNo = (int?)value; break;
                    case "_itemNumber": _itemNumber = (string)value; break;
                    case "_taskQuantity": _taskQuantity = (int?)value; break;
                    case "_wODefNo": _wODefNo = (int?)value; break;
                    case "_actionCode": _actionCode = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(TaskItem other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_taskItemNo, other._taskItemNo);
        }
    }
}
