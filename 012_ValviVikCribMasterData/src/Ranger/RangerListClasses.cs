/*
 * Holds helper types for report ranges and processing requests. OnePrintJobNeeded records one of
 * three print jobs, chosen by constructor. PickListList replaces the current employee's pick lists
 * on save. ProcessingNeeded reads and writes a fixed binary record. RangerReportCriteria holds one
 * validated label with From/To range bounds, loaded from XML or an ActionItem.
 */
using System;
using System.ComponentModel;

using Csla;
using Csla.Data;
using Csla.Validation;

using ValviVik.CribMaster.Util;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Xml;
using System.IO;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.Ranger
{
    public class OnePrintJobNeeded
    {
        /// <summary>
        /// Every member is private, so the values are set only through the constructors.
        /// </summary>
        private PrintJobType ThePrintJobType { get; set; }
        private string ReportFile { get; set; }
        private string TheSQL { get; set; }
        private int PrintCode { get; set; }
        private string Title { get; set; }
        private string FaxNumber { get; set; }
        private string EMailAddress { get; set; }
        private string RangeLabel { get; set; }
        private int PONo { get; set; }
        private string PassedPrinter { get; set; }

        public OnePrintJobNeeded() { }

        /// <summary>
        /// Report-print job: stores the report file, selection text, fax, e-mail and range label,
        /// and leaves Title, PONo and PassedPrinter unset.
        /// </summary>
        internal OnePrintJobNeeded(string reportFile, int printCode, string Selection, string faxNumber, string eMailAddress, string rangeLabel)
        {
            ThePrintJobType = PrintJobType.PJT_PrintAReport;
            ReportFile = reportFile;
            PrintCode = (int)printCode;
            TheSQL = Selection;
            FaxNumber = faxNumber;
            EMailAddress = eMailAddress;
            RangeLabel = rangeLabel;
        }

        /// <summary>
        /// Single-report job: stores the report file, SQL text and title.
        /// </summary>
        internal OnePrintJobNeeded(string reportFile, string szSql, int printCode, string title)
        {
            ThePrintJobType = PrintJobType.PJT_PrintOneReport;
            ReportFile = reportFile;
            TheSQL = szSql;
            PrintCode = (int)printCode;
            Title = title;
        }

        /// <summary>
        /// Purchase-order job: stores the order number, override fax and e-mail, and printer, with
        /// no report file or SQL.
        /// </summary>
        internal OnePrintJobNeeded(int poNo, int printCode, string overrideFaxNumber, string overrideEMailAddress, string passedPrinter)
        {
            ThePrintJobType = PrintJobType.PJT_PrintOnePO;
            PONo = poNo;
            PrintCode = printCode;
            FaxNumber = overrideFaxNumber;
            EMailAddress = overrideEMailAddress;
            PassedPrinter = passedPrinter;
        }

        private void Release() { }
    }

    [Serializable]
    public class PickListList : WORMapperBusinessListBase<PickList>, IBatchId
    {
        /// <summary>
        /// Set in OnSave and read in SaveObject; it is excluded from serialization and from undo
        /// snapshots, so it holds no value after either.
        /// </summary>
        [NonSerialized]
        [NotUndoable]
        EMPLOYEE emp;

        protected PickListList()
        {
        }

        public static PickListList Create()
        {
            return new PickListList();
        }

        private Nullable<int> _BatchId = null;

        public Nullable<int> BatchId
        {
            get { return _BatchId; }
            set { _BatchId = value; }
        }

        /// <summary>
        /// Loads the current user's EMPLOYEE record and deletes all of that employee's PickList
        /// rows inside the same transaction before the items are written.
        /// </summary>
        protected override void OnSave(TransactionContext transaction)
        {
            emp = WORMapperBusinessBase<EMPLOYEE>.Get(EMPLOYEE.GetCurrentUserId());
            WORMapperBusinessBase<PickList>.Delete(transaction, "CribEmplNumber = {0}", emp.Id);
        }

        /// <summary>
        /// Reads emp, which only OnSave sets, so OnSave must have run on this instance first. Each
        /// item is stamped with the employee's id and name, then saved with this list passed as the
        /// IBatchId.
        /// </summary>
        protected override void SaveObject(TransactionContext transaction, PickList businessObject)
        {
            businessObject.CribEmplNumber = emp.Id;
            businessObject.CribEmplName = emp.Name;
            TRANS.UpdateAndSetBatchId(transaction, businessObject, this);
        }
    }

    [Serializable]
    public class ProcessingNeeded
    {
        private byte _code1;

        public byte Code1
        {
            get { return _code1; }
            set { _code1 = value; }
        }
        private byte _code2;

        public byte Code2
        {
            get { return _code2; }
            set { _code2 = value; }
        }
        private short _processNeeded;

        public short ProcessNeeded
        {
            get { return _processNeeded; }
            set { _processNeeded = value; }
        }
        private int _sParam;

        public int SParam
        {
            get { return _sParam; }
            set { _sParam = value; }
        }
        private int _lParam;

        public int LParam
        {
            get { return _lParam; }
            set { _lParam = value; }
        }
        private double _dParam = 0;

        public double DParam
        {
            get { return _dParam; }
            set { _dParam = value; }
        }
        /// <summary>
        /// Fixed buffer of 36 bytes that ReadStream fills and WriteStream writes at a set length.
        /// </summary>
        private byte[] _strParam = new byte[36];

        public byte[] StrParam
        {
            get { return _strParam; }
            set { _strParam = value; }
        }
        private DateTime _tParam;

        public DateTime TParam
        {
            get { return _tParam; }
            set { _tParam = value; }
        }
        private byte[] _strBuffer = new byte[28];

        public byte[] StrBuffer
        {
            get { return _strBuffer; }
            set { _strBuffer = value; }
        }

        /// <summary>
        /// Code1 and Code2 start at fixed byte values, which ReadStream overwrites with the first
        /// two bytes of a record.
        /// </summary>
        public ProcessingNeeded()
        {
            Code1 = 155;
            Code2 = 218;
            DParam = 0;
        }
        /// <summary>
        /// Reads one record of 96 bytes: 1+1+2+4+4+8 bytes for the numeric fields, 36 for StrParam,
        /// a 4-byte flag plus an 8-byte OLE date, then 28 for StrBuffer.
        /// </summary>
        public void ReadStream(Stream stream)
        {
            BinaryReader rdRecord = new BinaryReader(stream);

            Code1 = rdRecord.ReadByte();
            Code2 = rdRecord.ReadByte();
            ProcessNeeded = rdRecord.ReadInt16();
            SParam = rdRecord.ReadInt32();
            LParam = rdRecord.ReadInt32();
            DParam = rdRecord.ReadDouble();
            rdRecord.Read(StrParam, 0, 36);

            Int32 nTempDate = rdRecord.ReadInt32();
            double d = rdRecord.ReadDouble();
            // A flag of 0 means the OLE date is used; any other flag gives DateTime.MinValue and
            // the stored double is ignored.
            if (nTempDate == 0)
            {
                TParam = DateTime.FromOADate(d);
            }
            else
            {
                TParam = DateTime.MinValue;
            }

            rdRecord.Read(StrBuffer, 0, 28);
        }
        /// <summary>
        /// Writes the fields in the same order and sizes ReadStream reads. StrParam and StrBuffer
        /// must hold at least 36 and 28 bytes.
        /// </summary>
        public void WriteStream(Stream stream)
        {
            BinaryWriter wrRecord = new BinaryWriter(stream);
            wrRecord.Write(Code1);
            wrRecord.Write(Code2);
            wrRecord.Write(ProcessNeeded);
            wrRecord.Write(SParam);
            wrRecord.Write(LParam);
            wrRecord.Write(DParam);
            wrRecord.Write(StrParam, 0, 36);
            // MinValue is written as flag 2, which ReadStream reads back as MinValue; any other
            // date is written as flag 0 plus its OLE value.
            if (TParam == DateTime.MinValue)
                wrRecord.Write((Int32)2);
            else
                wrRecord.Write((Int32)0);
            wrRecord.Write(TParam.ToOADate());
            wrRecord.Write(StrBuffer, 0, 28);
        }
    }

    [Serializable]
    public class RangerReportCriteria : BusinessBase<RangerReportCriteria>
    {
        #region Attributes


        private static PropertyInfo<string> LabelNameProperty = RegisterProperty<string>(new PropertyInfo<string>("LabelName"));
        public string LabelName
        {
            get { return GetProperty<string>(LabelNameProperty); }
            // An empty LabelName is stored as null, and a null label also resets From and To to
            // empty strings.
            set
            {
                if (value == string.Empty)
                    value = null;
                if (value == null)
                {
                    From = string.Empty;
                    To = string.Empty;
                }
                SetProperty<string>(LabelNameProperty, value);
            }
        }

        private static PropertyInfo<string> FromProperty = RegisterProperty<string>(new PropertyInfo<string>("From"));
        public string From
        {
            get { return GetProperty<string>(FromProperty); }
            set { SetProperty<string>(FromProperty, value); }
        }

        private static PropertyInfo<string> ToProperty = RegisterProperty<string>(new PropertyInfo<string>("To"));
        public string To
        {
            get { return GetProperty<string>(ToProperty); }
            set { SetProperty<string>(ToProperty, value); }
        }

        public override BrokenRulesCollection BrokenRulesCollection
        {
            get
            {
                return base.BrokenRulesCollection;
            }
        }

        #endregion

        #region Factory Methods & Constructors

        /// <summary>
        /// A per-instance Guid serves as the object's identity, so two criteria with equal fields
        /// still differ.
        /// </summary>
        private Guid _guid = Guid.NewGuid();

        public RangerReportCriteria()
        {
            DisableIEditableObject = true;
            ValidationRules.CheckRules();
        }

        #region XML Save Methods

        public static RangerReportCriteria Get(WxXmlDocument xDoc, XmlNode reportCriteria)
        {
            RangerReportCriteria ac = RangerReportCriteria.Create();

            // LabelName is set before From and To because a null label clears both; setting it
            // last would erase the loaded bounds.
            ac.LabelName = xDoc.GetStringFromNode(reportCriteria, "LabelName");
            ac.From = xDoc.GetStringFromNode(reportCriteria, "From");
            ac.To = xDoc.GetStringFromNode(reportCriteria, "To");

            ac.MarkOld();

            return ac;
        }

        #endregion

        protected override object GetIdValue()
        {
            return _guid;
        }

        public object IdValue
        {
            get { return _guid; }
        }

        protected override void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }
    
        protected override void Child_Create()
        {
            ValidationRules.CheckRules();
        }
        protected void Child_Update()
        {
        }
        protected void Child_Insert()
        {
        }
        protected void Child_DeleteSelf()
        {
        }

        public static RangerReportCriteria Create()
        {
            return DataPortal.Create<RangerReportCriteria>();
        }

        public static RangerReportCriteria CreateFromActionItem(ActionItem AI)
        {
            RangerReportCriteria ac = RangerReportCriteria.Create();
            
            // Same order as Get: S1 is the label, and S2 and S3 become From and To after the label
            // is set.
            ac.LabelName = AI.S1;
            ac.From = AI.S2;
            ac.To = AI.S3;

            ac.MarkOld();

            return ac;
        }

        #endregion

        #region Business Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            // The LabelName rule runs first. When it fails it nulls both bounds and stops further
            // rules for that property.
            ValidationRules.AddRule<RangerReportCriteria>(LabelNameCheck, "LabelName");
            ValidationRules.AddRule<RangerReportCriteria>(FromToCheck, "From");
            ValidationRules.AddRule<RangerReportCriteria>(FromToCheck, "To");
            // The dependency is two-way, so editing either bound re-runs the rules for the other.
            ValidationRules.AddDependentProperty("From", "To", true);
        }

        private static bool LabelNameCheck(RangerReportCriteria target, RuleArgs e)
        {
            if (string.IsNullOrEmpty(target.LabelName))
            {
                target.From = null;
                target.To = null;
                e.Description = "Choose the field name for the additional criteria";
                e.StopProcessing = true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fails only when both bounds are null or empty; a single bound, such as From "A" with no
        /// To, passes.
        /// </summary>
        private static bool FromToCheck(RangerReportCriteria target, RuleArgs e)
        {
            if (string.IsNullOrEmpty(target.From) && string.IsNullOrEmpty(target.To))
            {
                e.Description = "A criteria must contain at least a FROM or TO component to be saved";
                return false;
            }
            return true;
        }
        #endregion
    }
}
