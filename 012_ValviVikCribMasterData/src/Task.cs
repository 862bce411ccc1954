using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A maintenance task: the work, craft and items a work order step needs.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class Task : PersistBase<Task>, Wilson.ORMapper.IObjectHelper, IComparable<Task>
    {
        #region fields
        private int _taskNo;
        private string _taskID;
        private string _taskDescription;
        private string _taskComment;
        private bool _taskInactive;
        private string _taskCraftCode;
        private decimal? _taskEstimatedDuration;
        private decimal? _taskEstimatedCost;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        [DisplayColumn("Task No.", -1)]
        public int TaskNo
        {
            get { return _taskNo; }
            set
            {
                if (!(_taskNo == value))
                {
                    OnPropertyChanging("TaskNo", _taskNo, "_taskNo");
                    _taskNo = value;
                    OnPropertyChanged("TaskNo");
                }
            }
        }

        [DisplayColumn("Task ID", 0)]
        public string TaskID
        {
            get { return _taskID; }
            set
            {
                if (!(_taskID == value))
                {
                    OnPropertyChanging("TaskID", _taskID, "_taskID");
                    _taskID = value;
                    OnPropertyChanged("TaskID");
                }
            }
        }

        [DisplayColumn("Description", 1)]
        public string TaskDescription
        {
            get { return _taskDescription; }
            set
            {
                if (!(_taskDescription == value))
                {
                    OnPropertyChanging("TaskDescription", _taskDescription, "_taskDescription");
                    _taskDescription = value;
                    OnPropertyChanged("TaskDescription");
                }
            }
        }

        [DisplayColumn("Comment", 5)]
        public string TaskComment
        {
            get { return _taskComment; }
            set
            {
                if (!(_taskComment == value))
                {
                    OnPropertyChanging("TaskComment", _taskComment, "_taskComment");
                    _taskComment = value;
                    OnPropertyChanged("TaskComment");
                }
            }
        }

        [DisplayColumn("Inactive", -1)]
        public bool TaskInactive
        {
            get { return _taskInactive; }
            set
            {
                if (!(_taskInactive == value))
                {
                    OnPropertyChanging("TaskInactive", _taskInactive, "_taskInactive");
                    _taskInactive = value;
                    OnPropertyChanged("TaskInactive");
                }
            }
        }

        [DisplayColumn("Craft Code", 2)]
        public string TaskCraftCode
        {
            get { return _taskCraftCode; }
            set
            {
                if (!(_taskCraftCode == value))
                {
                    OnPropertyChanging("TaskCraftCode", _taskCraftCode, "_taskCraftCode");
                    _taskCraftCode = value;
                    OnPropertyChanged("TaskCraftCode");
                }
            }
        }

        [DisplayColumn("Estimated Duration", 3)]
        public decimal? TaskEstimatedDuration
        {
            get { return _taskEstimatedDuration; }
            set
            {
                if (!(System.Object.Equals(_taskEstimatedDuration, value)))
                {
                    OnPropertyChanging("TaskEstimatedDuration", _taskEstimatedDuration, "_taskEstimatedDuration");
                    _taskEstimatedDuration = value;
                    OnPropertyChanged("TaskEstimatedDuration");
                }
            }
        }

        [DisplayColumn("Estimated Cost", 4)]
        public decimal? TaskEstimatedCost
        {
            get { return _taskEstimatedCost; }
            set
            {
                if (!(System.Object.Equals(_taskEstimatedCost, value)))
                {
                    OnPropertyChanging("TaskEstimatedCost", _taskEstimatedCost, "_taskEstimatedCost");
                    _taskEstimatedCost = value;
                    OnPropertyChanged("TaskEstimatedCost");
                }
            }
        }

        #endregion

        protected Task() { /* require use of factory methods */ }

        /// <summary>
        /// The craft the task needs.
        /// </summary>
        public string CraftCode
        {
            get { return TaskCraftCode; }
        }

        private static Csla.PropertyInfo<WORMapperBusinessListBase<TaskItem>> TaskItemListProperty =
            RegisterProperty<WORMapperBusinessListBase<TaskItem>>(new Csla.PropertyInfo<WORMapperBusinessListBase<TaskItem>>("TaskItemList"));

        /// <summary>
        /// The items the task uses.
        /// </summary>
        public WORMapperBusinessListBase<TaskItem> TaskItemList
        {
            get { return GetRelatedChildList<TaskItem>(TaskItemListProperty, "TaskNo"); }
        }

        private static Csla.PropertyInfo<WORMapperBusinessListBase<LinkedFiles>> LinkedFilesListProperty =
            RegisterProperty<WORMapperBusinessListBase<LinkedFiles>>(new Csla.PropertyInfo<WORMapperBusinessListBase<LinkedFiles>>("LinkedFilesList"));

        /// <summary>
        /// The task's linked files (the task page's Links tab).
        /// </summary>
        public WORMapperBusinessListBase<LinkedFiles> LinkedFilesList
        {
            get { return GetRelatedChildList<LinkedFiles>(LinkedFilesListProperty); }
        }

        /// <summary>
        /// The LinkedFiles.TableType of a task's linked files; it must agree with the TableType=18
        /// of the integrity rule.
        /// </summary>
        public int LinkedTableType
        {
            get { return 18; }
        }

        /// <summary>
        /// The task's items (TaskItemList) are the TaskItem rows holding its TaskNo; its linked
        /// files (LinkedFilesList) the LinkedFiles rows of table type 18 keyed by it.
        /// </summary>
        protected override void AddReferentialIntegrityRules()
        {
            IMPLEMENT_RELATEDTABLEEX("TaskItem", "TaskNo", Csla.WORMapper.Util.IntegrityRule.Delete | Csla.WORMapper.Util.IntegrityRule.Cascade);
            IMPLEMENT_RELATEDTABLEEX("LinkedFiles", "KeyName\nTableType=18", Csla.WORMapper.Util.IntegrityRule.Delete | Csla.WORMapper.Util.IntegrityRule.Cascade | Csla.WORMapper.Util.IntegrityRule.StringKey);
        }

        public override object GetPrimaryKeyValue()
        {
            return _taskNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_taskNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_taskNo": return _taskNo;
                    case "_taskID": return _taskID;
                    case "_taskDescription": return _taskDescription;
                    case "_taskComment": return _taskComment;
                    case "_taskInactive": return _taskInactive;
                    case "_taskCraftCode": return _taskCraftCode;
                    case "_taskEstimatedDuration": return _taskEstimatedDuration;
                    case "_taskEstimatedCost": return _taskEstimatedCost;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_taskNo": _taskNo = (int)value; break;
                    case "_taskID": _taskID = (string)value; break;
                    case "_taskDescription": _taskDescription = (string)value; break;
                    case "_taskComment": _taskComment = (string)value; break;
                    case "_taskInactive": _taskInactive = (bool)value; break;
                    case "_taskCraftCode": _taskCraftCode = (string)value; break;
                    case "_taskEstimatedDuration": _taskEstimatedDuration = (decimal?)value; break;
                    case "_taskEstimatedCost": _taskEstimatedCost = (decimal?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(Task other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_taskNo, other._taskNo);
        }
    }
}
