using System;
using System.IO;
using System.Text;
using ValviVik.CribMaster.Data.Util;

using Csla.Core;

namespace ValviVik.CribMaster.Data.Ranger
{
    #region Action Item

    /// <summary>
    /// ActionItem Class for Action Item Criteria.
    /// </summary>
    [Serializable]
    public class ActionItem
    {
        #region Business Methods
        /// <summary>
        /// The idea of this enum is to have each AIAction define which values are being used
        /// rather then define L1 means this, etc.
        /// future backward change requires adding a new AIAction definition to the end of the enum list
        /// </summary>
        public enum AIAction
        {
            NoAction            = 0,
            OpenAPrintJob       = 1,
            SetFormula          = 2,
            OutputToWindow      = 3,
            OutputToPrinter     = 4,
            Start               = 5,
            Close               = 6,
            SetNthSortField     = 7,
            SetSelectionFormula = 8,
            ExportTo            = 9,
            SendFax             = 10,
            SendEMail           = 11,
            SetNthTableLocation = 12,
            SetGroupCondition   = 13,
            SetDates            = 14,
            DoAnExportJob       = 15,
            SendFileEMail       = 16,
            SetFileName         = 17,
            SetNthGroupSortField = 18,
            SetPONumber         = 19,
            SetDatabase         = 20,
            RangerData          = 21,
            RptDlgData          = 22,
            RangerListSelections = 23
        }

        #region Construction

        /// <summary>
        /// Helper function to setup all the common fields
        /// </summary>
        private void CommonConstruct()
        {
            // DateTime.MinValue marks an unset date; WriteStream writes it with status 2.
            D1 = 0f;
            D2 = 0f;
            DT1 = DateTime.MinValue;
            DT2 = DateTime.MinValue;
        }

        /// <summary>
        /// Default ActionItem Constructor
        /// </summary>
        public ActionItem()
        {
            CommonConstruct();
        }
        /// <summary>
        /// Constructor with AIAction, 2 dates and 5 strings
        /// Often used for setting free form formulas
        /// </summary>
        /// <param name="a">AIAction</param>
        /// <param name="dt1">DateTime</param>
        /// <param name="dt2">DateTime</param>
        /// <param name="s1">string (20)</param>
        /// <param name="s2">string (255)</param>
        /// <param name="s3">string (5)</param>
        /// <param name="s4">string (51)</param>
        /// <param name="s5">string (29)</param>
        public ActionItem(AIAction      a,
                            DateTime    dt1,
                            DateTime    dt2,
                            string      s1,
                            string      s2,
                            string      s3,
                            string      s4,
                            string      s5)
        {
            CommonConstruct();
            Action      = a;
            DT1         = dt1;
            DT2         = dt2;
            S1          = s1;
            S2          = s2;
            S3          = s3;
            S4          = s4;
            S5          = s5;
        }

        /// <summary>
        /// Constructor with AIAction, int, and 2 dates
        /// Used for setting values to date ranges/cutoffs
        /// </summary>
        /// <param name="a">AIAction</param>
        /// <param name="l1">integer</param>
        /// <param name="dt1">DateTime</param>
        /// <param name="dt2">DateTime</param>
        public ActionItem(AIAction      a,
                            int         l1,
                            DateTime    dt1,
                            DateTime    dt2)
        {
            CommonConstruct();
            Action      = a;
            L1          = l1;
            DT1         = dt1;
            DT2         = dt2;
        }

        /// <summary>
        /// Constructor with AIAction, int and 2 doubles
        /// </summary>
        /// <param name="a">AIAction</param>
        /// <param name="l1">integer</param>
        /// <param name="d1">double</param>
        /// <param name="d2">double</param>
        public ActionItem(AIAction  a,
                            int     l1,
                            double  d1,
                            double  d2)
        {
            CommonConstruct();
            Action      = a;
            L1          = l1;
            D1          = d1;
            D2          = d2;
        }

        /// <summary>
        /// Constructor with AIAction and 5 strings
        /// Often used for setting free formulas
        /// </summary>
        /// <param name="a">AIACtion</param>
        /// <param name="s1">string (20)</param>
        /// <param name="s2">string (255)</param>
        /// <param name="s3">string (5)</param>
        /// <param name="s4">string (51)</param>
        /// <param name="s5">string (29)</param>
        public ActionItem(AIAction a,
                            string s1,
                            string s2,
                            string s3,
                            string s4,
                            string s5)
        {
            CommonConstruct();
            Action = a;
            S1 = s1;
            S2 = s2;
            S3 = s3;
            S4 = s4;
            S5 = s5;
        }

        /// <summary>
        /// Constructor with AIAction, 6 strings, and 6 integers
        /// Used for setting the group fields
        /// </summary>
        /// <param name="a">AIAction</param>
        /// <param name="l1">Integer</param>
        /// <param name="s1">String (255)</param>
        /// <param name="l2">Integer</param>
        /// <param name="s2">String (255)</param>
        /// <param name="l3">Integer</param>
        /// <param name="s3">String (255)</param>
        /// <param name="l4">Integer</param>
        /// <param name="s4">String (255)</param>
        /// <param name="l5">Integer</param>
        /// <param name="s5">String (255)</param>
        /// <param name="l6">Integer</param>
        /// <param name="s6">String (255)</param>
        public ActionItem(AIAction a,
                            int l1, string s1,
                            int l2, string s2,
                            int l3, string s3,
                            int l4, string s4,
                            int l5, string s5,
                            int l6, string s6)
        {
            CommonConstruct();
            Action  = a;
            L1      = l1;
            S1      = s1;
            L2      = l2;
            S2      = s2;
            L3      = l3;
            S3      = s3;
            L4      = l4;
            S4      = s4;
            L5      = l5;
            S5      = s5;
            L6      = l6;
            S6      = s6;
        }

        /// <summary>
        /// Constructor with AIAction and 1 string
        /// </summary>
        /// <param name="a">AIAction</param>
        /// <param name="s1">String</param>
        public ActionItem(AIAction  a,
                            string      s1)
        {
            CommonConstruct();
            Action      = a;
            S1          = s1;
        }

        /// <summary>
        /// Constructor with AIAction and 2 strings
        /// </summary>
        /// <param name="a">AIAction</param>
        /// <param name="s1">String</param>
        /// <param name="s2">String</param>
        public ActionItem(AIAction  a,
                            string      s1,
                            string      s2)
        {
            CommonConstruct();
            Action      = a;
            S1          = s1;
            S2          = s2;
        }

        /// <summary>
        /// Constructor with AIAction and 3 strings
        /// </summary>
        /// <param name="a">AIAction</param>
        /// <param name="s1">String</param>
        /// <param name="s2">String</param>
        /// <param name="s3">String</param>
        public ActionItem(AIAction a,
                            string s1,
                            string s2,
                            string s3)
        {
            CommonConstruct();
            Action = a;
            S1 = s1;
            S2 = s2;
            S3 = s3;
        }

        /// <summary>
        /// Constructor with AIAction, 2 dates, and 1 string
        /// </summary>
        /// <param name="a">AIAction</param>
        /// <param name="dt1">DateTime</param>
        /// <param name="dt2">DateTime</param>
        /// <param name="s1">String</param>
        public ActionItem(AIAction  a,
                            DateTime    dt1,
                            DateTime    dt2,
                            string      s1)
        {
            CommonConstruct();
            Action      = a;
            DT1         = dt1;
            DT2         = dt2;
            S1          = s1;
        }

        /// <summary>
        /// Constructor with AIAction, 2 dates, and 2 strings
        /// </summary>
        /// <param name="a">AIAction</param>
        /// <param name="dt1">DateTime</param>
        /// <param name="dt2">DateTime</param>
        /// <param name="s1">String</param>
        /// <param name="s2">String</param>
        public ActionItem(AIAction  a,
                            DateTime    dt1,
                            DateTime    dt2,
                            string      s1,
                            string      s2)
        {
            CommonConstruct();
            Action      = a;
            DT1         = dt1;
            DT2         = dt2;
            S1          = s1;
            S2          = s2;
        }

        /// <summary>
        /// Constructor with AIAction and 1 integer
        /// </summary>
        /// <param name="a">AIAction</param>
        /// <param name="l1">Integer</param>
        public ActionItem(AIAction a, int l1)
        {
            CommonConstruct();
            Action = a;
            L1 = l1;
        }

        /// <summary>
        /// Constructor with AIAction integer and 1 string
        /// </summary>
        /// <param name="a">AIAction</param>
        /// <param name="l1">Integer</param>
        /// <param name="s1">String</param>
        public ActionItem(AIAction a, int l1, string s1)
        {
            CommonConstruct();
            Action      = a;
            L1          = l1;
            S1          = s1;
        }

        /// <summary>
        /// Constructor with AIAction, 2 integers, and 1 string
        /// </summary>
        /// <param name="a">AIAction</param>
        /// <param name="l1">Integer</param>
        /// <param name="s1">String</param>
        /// <param name="l2">Integer</param>
        public ActionItem(AIAction a,
                            int l1,
                            string s1,
                            int l2)
        {
            CommonConstruct();
            Action      = a;
            L1          = l1;
            S1          = s1;
            L2          = l2;
        }

        /// <summary>
        /// Constructor with AIAction integer
        /// AIActions often are used
        /// </summary>
        /// <param name="i">Integer</param>
        public ActionItem(int i)
        {
            CommonConstruct();
            // No range check is made, so an integer outside the enum gives an undefined action
            // value.
            Action      = (AIAction)i;
        }

        /// <summary>
        /// Constructor with AIAction
        /// </summary>
        /// <param name="a">AIAction</param>
        public ActionItem(AIAction a)
        {
            CommonConstruct();
            Action      = a;
        }

        #endregion
        #region Data Access

        #region Read and Write methods for an old ActionItem stream file
        /// <summary>
        /// Reads a string from a stream that is describes the ActionItem format
        /// 
        /// Strings were symonomous with Pascal type strings
        /// where the first byte is the length of the characters following
        /// and strings had a max length of 255
        /// </summary>
        /// <param name="stream">described stream of action items</param>
        public static string ReadAnOldString(Stream stream)
        {
            short stringlength;
            BinaryReader r = new BinaryReader(stream);
            long curpos = stream.Position;
            // Length prefix: one byte for lengths 0 to 254, or the byte 255 followed by a 16-bit
            // length. For example 300 bytes are stored as 255, then 300 as Int16, then the data.
            byte slen = r.ReadByte();
            if (slen == 255)
                stringlength = r.ReadInt16();
            else
                stringlength = slen;
            if (stringlength > 0)
            {
                byte[] buf = new byte[stringlength];
                // The count is in bytes, not characters; a short read at end of stream leaves
                // trailing zero bytes in the buffer.
                r.Read(buf, 0, stringlength);
                // Returns an empty string for a zero length.
                return Encoding.UTF8.GetString(buf);
            }

            return "";
        }
        /// <summary>
        /// Writes a string to a stream that is describes the ActionItem format
        /// 
        /// Strings were symonomous with Pascal type strings
        /// where the first byte is the length of the characters following
        /// and strings had a max length of 255
        /// </summary>
        /// <param name="stream"> character file</param>
        /// <param name="st"> string to write</param>
        public static void WriteAnOldString(Stream stream, string st)
        {
            Encoding c = Encoding.UTF8;
            // A null string is written the same as an empty one, as a single zero length byte.
            byte[] buf = c.GetBytes(st ?? "");
            short slen = (short)buf.Length;
            // The short cast wraps for strings over 32767 bytes, so such strings cannot be read
            // back correctly.
            byte bigslen = (byte)slen;
            BinaryWriter r = new BinaryWriter(stream);
            // A length of exactly 255 must take the long form, since a 255 first byte always means
            // a 16-bit length follows.
            if (slen < 255)
                r.Write(bigslen);
            else
            {
                bigslen = 255;
                r.Write(bigslen);
                r.Write(slen);
            }
            r.Write(buf);
        }

        /// <summary>
        /// For some as of yet unexpalained reason, the database BBS that was used to record
        /// actions has the first letter of a database file name in upper case; all other files
        /// are lower case.  This routine forces the first letter of the database filename
        /// in uppercase.  It is only used when writing out the ActionItem action item file.
        /// </summary>
        public static string UppercaseTablename(string ccIn)
        {
            string ccBuf = ccIn;
            string retval;
            int indexer;
            // Only the part before the first dot is upper-cased; for example "parts.db" becomes
            // "PARTS.db". A name without a dot is returned unchanged.
            indexer = ccBuf.IndexOf(".");
            if (indexer > -1)
                retval = ccBuf.Substring(0,indexer).ToUpperInvariant()+ccIn.Substring(indexer , ccIn.Length - indexer);
            else
                return ccBuf;
            return retval;
              
        }
        /// <summary>
        /// Reads an ActionItem object from a stream into this ActionItem.
        /// </summary>
        /// <param name="stream">Stream</param>
        public void ReadStream(Stream stream)
        {
            // Field order must match WriteStream exactly: action, six integers, six strings, two
            // doubles, then status and OLE date for each of the two dates.
            BinaryReader r = new BinaryReader(stream);
            Action = (AIAction)(r.ReadInt32());
            L1 = r.ReadInt32();
            L2 = r.ReadInt32();
            L3 = r.ReadInt32();
            L4 = r.ReadInt32();
            L5 = r.ReadInt32();
            L6 = r.ReadInt32();
            S1 = ReadAnOldString(stream);
            S2 = ReadAnOldString(stream);
            S3 = ReadAnOldString(stream);
            S4 = ReadAnOldString(stream);
            S5 = ReadAnOldString(stream);
            S6 = ReadAnOldString(stream);
            D1 = r.ReadDouble();
            D2 = r.ReadDouble();
            DT1Status = r.ReadInt32();
            // The date value is always read, even when its status says the date is unset, to keep
            // the stream aligned.
            double timeval = r.ReadDouble();
            // Only status 0 marks a valid date; any other status gives DateTime.MinValue.
            if (DT1Status == 0)
                DT1 = DateTime.FromOADate(timeval);
            else
                DT1 = DateTime.MinValue;
            DT2Status = r.ReadInt32();
            timeval = r.ReadDouble();
            if (DT2Status == 0)
                DT2 = DateTime.FromOADate(timeval);
            else
                DT2 = DateTime.MinValue;

        }

        /// <summary>
        /// Writes an ActionItem to a character stream
        /// </summary>
        /// <param name="stream">stream to write to</param>
        public void WriteStream(Stream stream)
        {
            BinaryWriter w = new BinaryWriter(stream);
            // The action is written as a 32-bit integer, so enum values are part of the stored
            // format.
            w.Write((int)(Action));
            w.Write(L1);
            w.Write(L2);
            w.Write(L3);
            w.Write(L4);
            w.Write(L5);
            w.Write(L6);
            WriteAnOldString(stream, S1);
            WriteAnOldString(stream, S2);
            WriteAnOldString(stream, S3);
            WriteAnOldString(stream, S4);
            WriteAnOldString(stream, S5);
            WriteAnOldString(stream, S6);
            w.Write(D1);
            w.Write(D2);
            // The status is computed here from the date, overwriting any status already set on the
            // item.
            if (DT1 == DateTime.MinValue)
                DT1Status = 2;
            else
                DT1Status = 0;
            w.Write(DT1Status);
            // The date is written even when unset so every record has the same layout; the status
            // tells the reader to ignore it.
            w.Write(DT1.ToOADate());
            if (DT2 == DateTime.MinValue)
                DT2Status = 2;
            else
                DT2Status = 0;
            w.Write(DT2Status);
            w.Write(DT2.ToOADate());
        }
        #endregion
        #endregion
        #endregion

        #region Property Definitions and Accessors

        /// <summary>
        /// Action Property.
        /// </summary>
        private AIAction _action;
        /// <summary>
        /// Gets or sets Action value.
        /// The primary action to perform
        /// </summary>
        public AIAction Action
        {
            get
            {
                return _action;
            }
            set
            {
                _action = value;
            }
        }

        /// <summary>
        /// Integer Value 1 property.
        /// </summary>
        int _l1;
        /// <summary>
        /// Gets or sets Integer Value 1 value.
        /// </summary>
        public int L1
        {
            get
            {
                return _l1;
            }
            set
            {
                _l1 = value;
            }
        }

        /// <summary>
        /// Integer Value 2 property.
        /// </summary>
        int _l2;
        /// <summary>
        /// Gets or sets Integer Value 2 value.
        /// </summary>
        public int L2
        {

            get
            {
                return _l2;
            }
            set
            {
                _l2 = value;
            }
        }

        /// <summary>
        /// Integer value 3 Property
        /// </summary>
        int _l3;
        /// <summary>
        /// Gets or sets Integer Value 3 value.
        /// </summary>
        public int L3
        {
            get
            {
                return _l3;
            }
            set
            {
                _l3 = value;
            }
        }

        /// <summary>
        /// Integer value 4 Property
        /// </summary>
        int _l4;
        /// <summary>
        /// Gets or sets Integer Value 4 value.
        /// </summary>
        public int L4
        {
            get
            {
                return _l4;
            }
            set
            {
                _l4 = value;
            }
        }

        /// <summary>
        /// Integer value 5 Property
        /// </summary>
        int _l5;
        /// <summary>
        /// Gets or sets Integer Value 5 value.
        /// </summary>
        public int L5
        {
            get
            {
                return _l5;
            }
            set
            {
                _l5 = value;
            }
        }

        /// <summary>
        /// Integer value 6 Property
        /// </summary>
        int _l6;
        /// <summary>
        /// Gets or sets Integer Value 6 value.
        /// </summary>
        public int L6
        {
            get
            {
                return _l6;
            }
            set
            {
                _l6 = value;
            }
        }

        /// <summary>
        /// String Value 1 Property
        /// </summary>
        string _s1;
        /// <summary>
        /// Gets or sets String Value 1 value.
        /// </summary>
        public String S1
        {
            get
            {
                return _s1;
            }
            set
            {
                _s1 = value;
            }
        }

        /// <summary>
        /// String Value 2 Property
        /// </summary>
        string _s2;
        /// <summary>
        /// Gets or sets String Value 2 value.
        /// </summary>
        public String S2
        {
            get
            {
                return _s2;
            }
            set
            {
                _s2 = value;
            }
        }

        /// <summary>
        /// String Value 3 Property
        /// </summary>
        string _s3;
        /// <summary>
        /// Gets or sets String Value 3 value.
        /// </summary>
        public String S3
        {
            get
            {
                return _s3;
            }
            set
            {
                _s3 = value;
            }
        }

        /// <summary>
        /// String Value 4 Property
        /// </summary>
        string _s4;
        /// <summary>
        /// Gets or sets String Value 4 value.
        /// </summary>
        public String S4
        {
            get
            {
                return _s4;
            }
            set
            {
                _s4 = value;
            }
        }

        /// <summary>
        /// String Value 5 property
        /// </summary>
        string _s5;
        /// <summary>
        /// Gets or sets String Value 5 value.
        /// </summary>
        public String S5
        {
            get
            {
                return _s5;
            }
            set
            {
                _s5 = value;
            }
        }

        /// <summary>
        /// string value 6 Property
        /// </summary>
        string _s6;
        /// <summary>
        /// Gets or sets String Value 6 value.
        /// </summary>
        public String S6
        {
            get
            {
                return _s6;
            }
            set
            {
                _s6 = value;
            }
        }

        /// <summary>
        /// Double value 1 Property.
        /// </summary>
        private double _d1;
        /// <summary>
        /// Gets or sets Double Value 1 value.
        /// </summary>
        public double D1
        {
            get
            {
                return _d1;
            }
            set
            {
                _d1 = value;
            }
        }

        /// <summary>
        /// double value 2 Property.
        /// </summary>
        private double _d2;
        /// <summary>
        /// Gets or sets Double Value 2 value.
        /// </summary>
        public double D2
        {
            get
            {
                return _d2;
            }
            set
            {
                _d2 = value;
            }
        }

        /// <summary>
        /// DateTime value 1 Status
        /// </summary>
        int _dT1Status;
        /// <summary>
        /// Gets DateTime Value 1: Status value.
        /// indicates whether the date time is good or bad
        /// dt1bad=2, dt1good=0
        /// </summary>
        public int DT1Status
        {
            get
            {
                return _dT1Status;
            }
            set
            {
                _dT1Status = value;
            }
        }

        /// <summary>
        /// DateTime value 1: Value Property.
        /// </summary>
        DateTime _dT1;
        /// <summary>
        /// Gets and sets DateTime Value 1: Value value.
        /// DateTime value 1
        /// </summary>
        public DateTime DT1
        {
            get
            {
                return _dT1;
            }
            set
            {
                _dT1 = value;
            }
        }

        /// <summary>
        /// DateTime value 2 Status property
        /// </summary>
        int _dT2Status;
        /// <summary>
        /// Gets DateTime Value 2: Status value.
        /// Indicates whether the DateTime is good or bad
        /// dt2bad=2, dt2good=0
        /// </summary>
        public int DT2Status
        {
            get
            {
                return _dT2Status;
            }
            set
            {
                _dT2Status = value;
            }
        }

        /// <summary>
        /// DateTime Value 2: Value property.
        /// </summary>
        DateTime _dT2;
        /// <summary>
        /// Gets and sets DateTime Value 2: Value value.
        /// </summary>
        public DateTime DT2
        {
            get
            {
                return _dT2;
            }
            set
            {
                _dT2 = value;
            }
        }

        #endregion

    }
    #endregion

}
