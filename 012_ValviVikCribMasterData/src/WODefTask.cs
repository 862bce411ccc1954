/*
 * Links a work-order definition to one task and gives that link a sequence position. Display
 * getters read through GetTask, which lazily builds a single-object cache of the related Task and
 * yields empty strings or nulls when there is none. Public setters raise change events with the
 * backing field's name, and the IObjectHelper indexer reads and writes those same fields by that
 * name without events. Validation requires both foreign keys and rejects an inactive task only
 * when the row is new or its task number changed.
 */
namespace ValviVik.CribMaster.Data
{
    using System;
    using System.ComponentModel;

    using Csla;
    using Csla.Validation;
    using Csla.WORMapper.Util;
    using Wilson.ORMapper;

    using ValviVik.CribMaster.Util;

    /// <summary>
    /// WODefTask business object class.
    /// </summary>
    [Serializable()]
    [DefaultSort("TaskSequence")]
    [DataObject(true)]
    public class WODefTask : PersistBase<WODefTask>, ISequence, IObjectHelper, IComparable<WODefTask>
    {
        #region Business Methods

        /// <summary>
        /// Built on the first GetTask call with a nonzero number and excluded from undo snapshots.
        /// </summary>
        [NotUndoable]
        private SingleObjectCache<Task> _Task;

        /// <summary>
        /// Gets the RelatedTask.
        /// </summary>
        /// <returns>Returns the RelatedTask object.</returns>
        public Task GetTask()
        {
            // A TaskNo of zero returns null without creating the cache.
            if (this.TaskNo == 0)
            {
                return null;
            }

            if (this._Task == null)
            {
                this._Task = new SingleObjectCache<Task>();
            }

            // The cache looks the Task up by the current TaskNo.
            return this._Task.GetObject(this.TaskNo);
        }

        #endregion

        #region Display Properties

        /// <summary>
        /// Gets the TaskObject
        /// </summary>
        [Browsable(false)]
        public Task TaskObject => this.GetTask();

        /// <summary>
        /// Gets the TaskID
        /// </summary>
        public string TaskID
        {
            get
            {
                // Every display getter calls GetTask once to test and once to read. With no task
                // the text properties give an empty string and the numeric ones give null.
                if (this.TaskObject != null)
                {
                    return this.TaskObject.TaskID;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the TaskDescription property.
        /// </summary>
        [DisplayColumn("Description", 1)]
        public string TaskDescription
        {
            get
            {
                if (this.TaskObject != null)
                {
                    return this.TaskObject.TaskDescription;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the TaskCraftCode property.
        /// </summary>
        [DisplayColumn("Craft", 2)]
        public string TaskCraftCode
        {
            get
            {
                if (this.TaskObject != null)
                {
                    return this.TaskObject.CraftCode;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the TaskEstimatedDuration property.
        /// </summary>
        [DisplayColumn("Time (est)", 3)]
        public decimal? TaskEstimatedDuration
        {
            get
            {
                if (this.TaskObject != null)
                {
                    return this.TaskObject.TaskEstimatedDuration;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the TaskEstimatedCost property.
        /// </summary>
        [DisplayColumn("Cost (est)", 4)]
        public decimal? TaskEstimatedCost
        {
            get
            {
                if (this.TaskObject != null)
                {
                    return this.TaskObject.TaskEstimatedCost;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the Comment property.
        /// </summary>
        [DisplayColumn("Comment", 5)]
        public string Comment
        {
            get
            {
                if (this.TaskObject != null)
                {
                    return this.TaskObject.TaskComment;
                }

                return string.Empty;
            }
        }

        #endregion

        /// <summary>
        /// This is used to set the sequence when created on a new parent.
        /// </summary>
        /// <param name="parent">The new parent.</param>
        public override void OnNewParent(Csla.Core.IParent parent)
        {
            // Only an unset sequence is filled, so a loaded or explicitly set value is kept. For a
            // parent whose WODefTaskList.Count is 3, the sequence becomes 4.
            if (this.TaskSequence == null)
            {
                // If the base object is not a WODef, the sequence stays null.
                WODef workOrderDefinition = this.GetBaseObject() as WODef;
                if (workOrderDefinition != null)
                {
                    this.TaskSequence = (short)(workOrderDefinition.WODefTaskList.Count + 1);
                }
            }
        }

        #region Validation Rules

        /// <summary>
        /// Add business validation rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            // Both keys are nullable ints, so the nullable-aware required rule is used for them.
            this.ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<int>, "WODefNo");

            this.ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<int>, "TaskNo");

            // Attached to TaskNo, the same property as the required check, so it runs with that
            // check whenever TaskNo is validated.
            this.ValidationRules.AddRule<WODefTask>(BlockInactiveTask, "TaskNo");

        }

        /// <summary>
        /// A validation rule to make sure a new task is active.
        /// </summary>
        /// <param name="target">The target objected passed in from the rule.</param>
        /// <param name="e">The rule args with the description</param>
        /// <returns>True or False weather the item should be allowed to move forward on not.</returns>
        protected static bool  BlockInactiveTask(WODefTask target, RuleArgs e)
        {
            bool valid = true;
            // A missing or zero number, or a number with no Task found, passes here and is left to
            // the required rule.
            if (target.TaskNo.GetValueOrDefault(0) != 0 && target.TaskObject != null)
            {
                // A saved row whose task later became inactive still passes, unless its TaskNo is
                // changed. Dirtiness is checked by field name, which matches the name the TaskNo
                // setter reports.
                if (target.IsNew || target.IsDirtyField("_taskNo"))
                {
                    if (target.TaskObject.TaskInactive)
                    {
                        // The message is filled with the task's TaskID, not its number.
                        e.Description = string.Format(Properties.Resource.IDS_0_ISINACTIVE, target.TaskObject.TaskID);
                        valid = false;
                    }
                }
            }

            return valid;
        }
            #endregion

        #region ISequence Members

        /// <summary>
        /// Explicit ISequence view of TaskSequence. A null sequence reads as 0, and a written int
        /// is narrowed to short, which keeps only the low 16 bits in an unchecked context.
        /// </summary>
        int ISequence.Sequence
        {
            get
            {
                return this.TaskSequence.GetValueOrDefault();
            }
            set
            {
                this.TaskSequence = (short)value;
            }
        }
        #endregion

        #region Primary Key

        /// <summary>
        /// Read-only database key. Only code in the same assembly can set it.
        /// </summary>
        [ReadOnly(true), DataObjectField(true, true)]
        [DisplayColumn("No.", 8)]
        public int WODefTaskNo
        {
            get { return this._wODefTaskNo; }
            internal set
            {
                if (this._wODefTaskNo != value)
                {
                    // The old value and the backing-field name go to the base class before the
                    // field changes, and the same name is used by GetPrimaryKeyMember and the
                    // indexer.
                    this.OnPropertyChanging("WODefTaskNo", this._wODefTaskNo, "_wODefTaskNo");
                    this._wODefTaskNo = value;
                    this.OnPropertyChanged("WODefTaskNo");
                }
            }
        }

        #endregion

        public int? WODefNo
        {
            get { return this._wODefNo; }
            set
            {
                // Assigning an equal value raises no events and leaves the object unchanged.
                if (this._wODefNo != value)
                {
                    this.OnPropertyChanging("WODefNo", this._wODefNo, "_wODefNo");
                    this._wODefNo = value;
                    this.OnPropertyChanged("WODefNo");
                }
            }
        }

        [DisplayColumn("Task ID", 0)]
        public int? TaskNo
        {
            get { return this._taskNo; }
            set
            {
                if (this._taskNo != value)
                {
                    this.OnPropertyChanging("TaskNo", this._taskNo, "_taskNo");
                    this._taskNo = value;
                    this.OnPropertyChanged("TaskNo");
                }
            }
        }

        [DisplayColumn("Seq", 7)]
        public short? TaskSequence
        {
            get { return this._taskSequence; }
            set
            {
                if (this._taskSequence != value)
                {
                    this.OnPropertyChanging("TaskSequence", this._taskSequence, "_taskSequence");
                    this._taskSequence = value;
                    this.OnPropertyChanged("TaskSequence");
                }
            }
        }

        #region Constructors
        /// <summary>
        /// Keeps outside code from creating an instance without going through a constructor that
        /// takes startTracking.
        /// </summary>
        protected WODefTask() { /* Prevent direct creation */ }

        private int _wODefTaskNo;

        private int? _wODefNo;

        private int? _taskNo;

        private short? _taskSequence;

        /// <summary>
        /// startTracking is passed straight to PersistBase.
        /// </summary>
        public WODefTask(bool startTracking) : base(startTracking) { }

        #endregion

        #region implements IPersistable

        /// <summary>
        /// Returns the raw field, so a new unsaved object reports its default of 0.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return this._wODefTaskNo;
        }

        /// <summary>
        /// Must match the indexer's case label for the key field.
        /// </summary>
        protected override string GetPrimaryKeyMember()
        {
            return "_wODefTaskNo";
        }

        /// <summary>
        /// Field-level access by backing-field name, used alongside GetPrimaryKeyMember and
        /// IsDirtyField names. It covers exactly the four persisted fields.
        /// </summary>
        object IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_wODefTaskNo": return this._wODefTaskNo;
                    case "_wODefNo": return this._wODefNo;
                    case "_taskNo": return this._taskNo;
                    case "_taskSequence": return this._taskSequence;
                    // Any other name throws rather than returning null.
                    default: throw new Exception(string.Format(
                        "Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // While loading, a null value is ignored and the field keeps its current value.
                // Outside loading, a null for _wODefTaskNo fails when unboxed to int.
                if ((value == null) && this.IsLoading) { return; }
                switch (memberName)
                {
                    case "_wODefTaskNo":
                        // Writes here bypass the property setters, so no change events fire and
                        // nothing is marked changed.
                        this._wODefTaskNo = (int) value;
                        break;
                    case "_wODefNo":
                        this._wODefNo = (int?) value;
                        break;
                    case "_taskNo":
                        this._taskNo = (int?) value;
                        break;
                    case "_taskSequence":
                        this._taskSequence = (short?) value;
                        break;
                    default: throw new Exception(string.Format(
                        "Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }
        #endregion

        public int CompareTo(WODefTask other)
        {
            // Orders by primary key, not by TaskSequence; for example, key 5 compared with key 9
            // gives -1. A null other throws.
            return _wODefTaskNo == (other)._wODefTaskNo ? 0 : _wODefTaskNo > (other)._wODefTaskNo ? 1 : -1;
        }
    }
}
