using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Managers.Receiving;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Mobile.Util
{
    /// <summary>
    /// This class decodes Message Windows over a TCP connection and external interface to
    /// be defined outside of this class.
    /// </summary>
    public class CMScanMessageParser
    {
        #region local properties
        private bool _LoggedIn;
        private bool _ShowFunctionKeys;

        #endregion

        #region constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public CMScanMessageParser()
        {
            _LoggedIn = false;
            _ShowFunctionKeys = true;
        }
        #endregion
        #region properties

        /// <summary>
        /// Are we logged in?
        /// </summary>
        public bool LoggedIn
        {
            set { _LoggedIn = value; }
            get { return _LoggedIn; }
        }
        private int _LineLength = 20;
        /// <summary>
        /// Big hack for RF so you can connect to a PALM
        /// </summary>
        public int LineLength
        {
            set { _LineLength = value; }
            get { return _LineLength; }
        }

        /// <summary>
        /// In the detail screen, should we show the function key instructions?
        /// </summary>
        public bool ShowFunctionKeys
        {
            set { _ShowFunctionKeys = value; }
            get { return _ShowFunctionKeys; }
        }

        private string _Selections;
        /// <summary>
        /// Selection List (the "blue part" at the bottom of the screen.  We can use this to get a selection range.)
        /// </summary>
        public string Selections
        {
            get { return _Selections; }
        }

        private string _instructions;
        /// <summary>
        /// Get the instructions, scrunched together.  Not much use after the message is parsed.
        /// </summary>
        public string Instructions
        {
            get { return _instructions; }
            protected set { _instructions = value; }
        }

        private bool _F1Enabled, _F2Enabled, _F3Enabled, _F4Enabled;
        private string _F1, _F2, _F3, _F4;
        private string _I1, _I2, _I3, _I4, _I5, _I6, _I7, _I8;
        private bool _ScanDisabled, _EnterDisabled;

        /// <summary>
        /// Is Button F1 enabled?
        /// </summary>
        public bool F1Enabled
        {
            get { return _F1Enabled; }
        }

        /// <summary>
        /// Is Button F2 enabled?
        /// </summary>
        public bool F2Enabled
        {
            get { return _F2Enabled; }
        }

        /// <summary>
        /// Is Button F3 enabled?
        /// </summary>
        public bool F3Enabled
        {
            get { return _F3Enabled; }
        }

        /// <summary>
        /// Is Button F4 enabled?
        /// </summary>
        public bool F4Enabled
        {
            get { return _F4Enabled; }
        }

        /// <summary>
        /// Get the text associated with Button F1
        /// </summary>
        public string F1
        {
            get { return _F1; }
        }

        /// <summary>
        /// Get the text associated with Button F2
        /// </summary>
        public string F2
        {
            get { return _F2; }
        }

        /// <summary>
        /// Get the text associated with Button F3
        /// </summary>
        public string F3
        {
            get { return _F3; }
        }

        /// <summary>
        /// Get the text associated with Button F4
        /// </summary>
        public string F4
        {
            get { return _F4; }
        }

        /// <summary>
        /// Get the string associated with Instruction/Prompt Line 1
        /// </summary>
        public string I1
        {
            get { return _I1; }
        }

        /// <summary>
        /// Get the string associated with Instruction/Prompt Line 2
        /// </summary>
        public string I2
        {
            get { return _I2; }
        }

        /// <summary>
        /// Get the string associated with Instruction/Prompt Line 3
        /// </summary>
        public string I3
        {
            get { return _I3; }
        }

        /// <summary>
        /// Get the string associated with Instruction/Prompt Line 4
        /// </summary>
        public string I4
        {
            get { return _I4; }
        }

        /// <summary>
        /// Get the string associated with Instruction/Prompt Line 5
        /// </summary>
        public string I5
        {
            get { return _I5; }
        }

        /// <summary>
        /// Get the string associated with Instruction/Prompt Line 6
        /// </summary>
        public string I6
        {
            get { return _I6; }
        }

        /// <summary>
        /// Get the string associated with Instruction/Prompt Line 7
        /// </summary>
        public string I7
        {
            get { return _I7; }
        }

        /// <summary>
        /// Get the string associated with Instruction/Prompt Line 8
        /// </summary>
        public string I8
        {
            get { return _I8; }
        }

        /// <summary>
        /// Is the scan option disabled for that particular screen?
        /// </summary>
        public bool ScanDisabled
        {
            get { return _ScanDisabled; }
        }

        /// <summary>
        /// Is the Enter key disabled for that particular screen?
        /// </summary>
        public bool EnterDisabled
        {
            get { return _EnterDisabled; }
        }

        private bool _usePasswordChar;
        private bool _UseNumericChar;
        private bool _UseMultiline;
        private bool _UseGridView;

        /// <summary>
        /// Determine whether the password character should be used
        /// </summary>
        public bool UsePasswordChar
        {
            get { return _usePasswordChar; }
        }

        /// <summary>
        /// Determine whether the numeric keypad should be used
        /// </summary>
        public bool UseNumericChar
        {
            get { return _UseNumericChar; }
        }

        /// <summary>
        /// Determine whether control should enable multiline text
        /// </summary>
        public bool UseMultiline
        {
            get { return _UseMultiline; }
        }

        /// <summary>
        /// Determine whether control should instantiate as a gridview instead of a listbox
        /// </summary>
        public bool UseGridView
        {
            get { return _UseGridView; }
        }

        private bool _UseImage { get; set; }

        /// <summary>
        /// Determine whether control should instantiate as an image
        /// </summary>
        public bool UseImage
        {
            get { return _UseImage; }
        }

        /// <summary>
        /// Selected sound for player
        /// </summary>
        public enum SoundType
        {
            /// <summary> No sound </summary>
            none,
            /// <summary> Good sound </summary>
            good,
            /// <summary> Notify </summary>
            notify,
            /// <summary> Bad </summary>
            bad
        }

        private SoundType _sound;

        /// <summary>
        /// What sound were we asked to play?
        /// </summary>
        public SoundType Sound
        {
            get { return _sound; }
        }

        #endregion

        #region public functions

        /// <summary>
        /// Parse out the data from the message.
        /// </summary>
        /// <param name="TheMsg"></param>
        public void ParseMessage(string TheMsg)
        {
            // The sound is reset on every parse so a sound from the previous screen is never
            // replayed; only a marker character before the '!' sets it again.
            _sound = SoundType.none;

            string Msg = TheMsg;
            string Buttons;

            // Everything after the first tab becomes Selections and is cut from the message before
            // any other parsing; for example "12!SCAN BIN\tA\r\nB" leaves "12!SCAN BIN" and gives
            // Selections "A\r\nB".
            int HardSelect = Msg.IndexOf('\t');
            if (HardSelect > -1)
            {
                _Selections = Msg.Mid(HardSelect + 1);
                Msg = TheMsg.Mid(0, HardSelect);
            }
            else
            {
                _Selections = String.Empty;
            }

            // Without a '!' only Selections and the sound change; prompt lines, key labels and
            // flags keep their values from the previous message.
            int BangLoc = Msg.IndexOf('!');
            if (BangLoc > -1)
            {
                Instructions = Msg.Mid(BangLoc + 1);

                // Key offsets are found in this upper-cased copy so "f1=" matches as well as
                // "F1=". ToUpperInvariant keeps the length, so the offsets still fit the original
                // text that is restored below.
                Instructions = Instructions.ToUpperInvariant();
                if (Msg[0] == '=')
                {
                    Buttons = Msg.Mid(0, BangLoc);
                    DeclareLoginInfo();
                }
                else
                {
                    /* just a regular "Instruction" Message */
                    Buttons = Msg.Mid(0, BangLoc);
                }

                // These names are shifted by one from the keys: F1 is the first carriage return,
                // F2 to F5 are the positions of "F1=" to "F4=", and each is -1 when absent.
                int F1 = Instructions.IndexOf('\r');
                int F2 = Instructions.IndexOf("F1=");
                int F3 = Instructions.IndexOf("F2=");
                int F4 = Instructions.IndexOf("F3=");
                int F5 = Instructions.IndexOf("F4=");
                int Mode = Instructions.IndexOf("MODE=");


                // The password flag depends only on the prompt text, not on a marker character.
                if (Instructions.IndexOf("PASSWORD") > -1)
                {
                    _usePasswordChar = true;
                }
                else
                {
                    _usePasswordChar = false;
                }
                // The original casing is restored, so labels and prompt lines are shown exactly as
                // the server sent them.
                Instructions = Msg.Mid(BangLoc + 1);

                ClearMenu();
                // Each label runs from its own key to the next key found, or else to MODE=, or
                // else to the first carriage return. The end is capped at the end of that key's
                // line.
                SetOneMenu(Instructions, out _F1, F2, (F3 > -1) ? F3 : ((F4 > -1) ? F4 : ((F5 > -1) ? F5 : ((Mode > -1) ? Mode : F1))));
                SetOneMenu(Instructions, out _F2, F3, (F4 > -1) ? F4 : ((F5 > -1) ? F5 : ((Mode > -1) ? Mode : F1)));
                SetOneMenu(Instructions, out _F3, F4, (F5 > -1) ? F5 : ((Mode > -1) ? Mode : F1));
                SetOneMenu(Instructions, out _F4, F5, (Mode > -1) ? Mode : F1);


                int InstLen = Instructions.Length;
                ClearInstructions();

                // The text is cut into fixed-width slices of LineLength, up to 8 lines. With
                // LineLength 20, a 45-character text gives I1 (0-19), I2 (20-39) and a 5-character
                // I3; later lines stay empty.
                _I1 = Instructions.Mid(0, LineLength).Trim();
                if (InstLen > LineLength)
                {
                    _I2 = Instructions.Mid(LineLength, LineLength).Trim();
                }

                if (InstLen > LineLength * 2)
                {
                    _I3 = Instructions.Mid(LineLength * 2, LineLength).Trim();
                }

                if (InstLen > LineLength * 3)
                {
                    _I4 = Instructions.Mid(LineLength * 3, LineLength).Trim();
                }

                if (InstLen > LineLength * 4)
                {
                    _I5 = Instructions.Mid(LineLength * 4, LineLength).Trim();
                }

                if (InstLen > LineLength * 5)
                {
                    _I6 = Instructions.Mid(LineLength * 5, LineLength).Trim();
                }

                if (InstLen > LineLength * 6)
                {
                    _I7 = Instructions.Mid(LineLength * 6, LineLength).Trim();
                }

                if (InstLen > LineLength * 7)
                {
                    _I8 = Instructions.Mid(LineLength * 7, LineLength).Trim();
                }

                // When key help is hidden, every line that holds an "Fn=" key is blanked, even if
                // other text shares that line.
                if (!_ShowFunctionKeys)
                {
                    // doesn't make sense to show the function keyword instructions
                    // when we know since the setting is persisted the first time
                    // the user logs in
                    ClearLineNumberWithOffset(F2);
                    ClearLineNumberWithOffset(F3);
                    ClearLineNumberWithOffset(F4);
                    ClearLineNumberWithOffset(F5);
                }

                // The MODE= line is always blanked, whatever ShowFunctionKeys says.
                ClearLineNumberWithOffset(Mode);

                // Must run after the blanking so that the removed lines are closed up before lines
                // 5 to 8 are moved into Selections.
                FloatEmUp();

                // Lines 5 to 8 are put in front of any tabbed Selections in the order I5, I6, I7,
                // I8. Only I1 to I4 stay as prompt lines, and only those are searched by
                // ContainsPrompt. I5 to I8 keep their text as well.
                if (!string.IsNullOrEmpty(_I8))
                {
                    _Selections = _I8 + "\r\n" + _Selections;
                }

                if (!string.IsNullOrEmpty(_I7))
                {
                    _Selections = _I7 + "\r\n" + _Selections;
                }

                if (!string.IsNullOrEmpty(_I6))
                {
                    _Selections = _I6 + "\r\n" + _Selections;
                }

                if (!string.IsNullOrEmpty(_I5))
                {
                    _Selections = _I5 + "\r\n" + _Selections;
                }
                // All flags are reset before the marker characters are read, so only markers in
                // this message count.
                _F1Enabled = false;
                _F2Enabled = false;
                _F3Enabled = false;
                _F4Enabled = false;

                _ScanDisabled = false;
                _EnterDisabled = false;

                _UseNumericChar = false;
                _UseMultiline = false;
                _UseGridView = false;
                _UseImage = false;

                // Buttons is the text before the '!'. Each marker character sets one flag and
                // unknown characters are ignored. If several sound markers appear, the last one
                // wins.
                foreach (char C in Buttons)
                {
                    switch (C)
                    {
                        case ('1'):
                            _F1Enabled = true;
                            break;
                        case ('2'):
                            _F2Enabled = true;
                            break;
                        case ('3'):
                            _F3Enabled = true;
                            break;
                        case ('4'):
                            _F4Enabled = true;
                            // if func key instructions are disabled, 
                            // and we're logged in, set for "cancel"
                            if (F5 == -1 && _LoggedIn)
                                _F4 = "CANCEL";
                            break;
                        case ('*'):
                            _sound = SoundType.bad;
                            break;
                        case ('^'):
                            _sound = SoundType.good;
                            break;
                        case ('$'):
                            _ScanDisabled = true;
                            break;
                        case ('E'):
                            _EnterDisabled = true;
                            break;
                        case ('M'):
                            _UseMultiline = true;
                            break;
                        case ('G'):
                            _UseGridView = true;
                            break;
                        case ('I'):
                            _UseImage = true;
                            break;
                        case ('@'):
                            _sound = SoundType.notify;
                            break;
                        case ('#'):
                            _UseNumericChar = true;
                            break;
                    }
                }
            }
        }
        #endregion

        #region private functions
        /// <summary>
        /// This shifts lines up until no empty line sits above a non-empty one. Null and empty both
        /// count as empty, the non-empty lines keep their order, and the vacated lines at the
        /// bottom become empty.
        /// </summary>
        private void FloatEmUp()
        {
            while (string.IsNullOrEmpty(_I1) && (
                !string.IsNullOrEmpty(_I2) ||
                !string.IsNullOrEmpty(_I3) ||
                !string.IsNullOrEmpty(_I4) ||
                !string.IsNullOrEmpty(_I5) ||
                !string.IsNullOrEmpty(_I6) ||
                !string.IsNullOrEmpty(_I7) ||
                !string.IsNullOrEmpty(_I8)))
            {
                _I1 = _I2;
                _I2 = _I3;
                _I3 = _I4;
                _I4 = _I5;
                _I5 = _I6;
                _I6 = _I7;
                _I7 = _I8;
                _I8 = String.Empty;
            }

            while (string.IsNullOrEmpty(_I2) && (
                !string.IsNullOrEmpty(_I3) ||
                !string.IsNullOrEmpty(_I4) ||
                !string.IsNullOrEmpty(_I5) ||
                !string.IsNullOrEmpty(_I6) ||
                !string.IsNullOrEmpty(_I7) ||
                !string.IsNullOrEmpty(_I8)))
            {
                _I2 = _I3;
                _I3 = _I4;
                _I4 = _I5;
                _I5 = _I6;
                _I6 = _I7;
                _I7 = _I8;
                _I8 = String.Empty;
            }

            while (string.IsNullOrEmpty(_I3) && (
                !string.IsNullOrEmpty(_I4) ||
                !string.IsNullOrEmpty(_I5) ||
                !string.IsNullOrEmpty(_I6) ||
                !string.IsNullOrEmpty(_I7) ||
                !string.IsNullOrEmpty(_I8)))
            {
                _I3 = _I4;
                _I4 = _I5;
                _I5 = _I6;
                _I6 = _I7;
                _I7 = _I8;
                _I8 = String.Empty;
            }

            while (string.IsNullOrEmpty(_I4) && (
                !string.IsNullOrEmpty(_I5) ||
                !string.IsNullOrEmpty(_I6) ||
                !string.IsNullOrEmpty(_I7) ||
                !string.IsNullOrEmpty(_I8)))
            {
                _I4 = _I5;
                _I5 = _I6;
                _I6 = _I7;
                _I7 = _I8;
                _I8 = String.Empty;
            }

            while (string.IsNullOrEmpty(_I5) && (
                !string.IsNullOrEmpty(_I6) ||
                !string.IsNullOrEmpty(_I7) ||
                !string.IsNullOrEmpty(_I8)))
            {
                _I5 = _I6;
                _I6 = _I7;
                _I7 = _I8;
                _I8 = String.Empty;
            }

            while (string.IsNullOrEmpty(_I6) && (
                !string.IsNullOrEmpty(_I7) ||
                !string.IsNullOrEmpty(_I8)))
            {
                _I6 = _I7;
                _I7 = _I8;
                _I8 = String.Empty;
            }

            while (string.IsNullOrEmpty(_I7) && (
                !string.IsNullOrEmpty(_I8)))
            {
                _I7 = _I8;
                _I8 = String.Empty;
            }
        }

        private void ClearLineNumberWithOffset(int Offset)
        {
            if (Offset > -1)
            {
                // This maps a character offset to a 1-based line number; with LineLength 20,
                // offset 45 gives 45/20+1 = 3, so I3. Offsets beyond line 8 match no case and
                // clear nothing.
                switch ((Offset / LineLength) + 1)
                {
                    case (1):
                        _I1 = string.Empty;
                        break;
                    case (2):
                        _I2 = string.Empty;
                        break;
                    case (3):
                        _I3 = string.Empty;
                        break;
                    case (4):
                        _I4 = string.Empty;
                        break;
                    case (5):
                        _I5 = string.Empty;
                        break;
                    case (6):
                        _I6 = string.Empty;
                        break;
                    case (7):
                        _I7 = string.Empty;
                        break;
                    case (8):
                        _I8 = string.Empty;
                        break;
                }
            }
        }

        private void ClearInstructions()
        {
            _I1 = string.Empty;
            _I2 = string.Empty;
            _I3 = string.Empty;
            _I4 = string.Empty;
            _I5 = string.Empty;
            _I6 = string.Empty;
            _I7 = string.Empty;
            _I8 = string.Empty;
        }

        private void SetOneMenu(string Instructions, out string But, int MyLoc, int NextLoc)
        {
            // The label stays empty when its key is not in the text.
            But = string.Empty;

            if (MyLoc > -1)
            {
                // This is the end offset of the LineLength-wide line that holds the key; with
                // LineLength 20, a key at 43 gives 40+20 = 60.
                int ThisLine = (MyLoc / LineLength) * LineLength + LineLength;
                if (NextLoc > ThisLine)
                {
                    NextLoc = ThisLine;
                }

                // The three characters of "Fn=" are skipped and trailing blanks are trimmed. For
                // example, "F1=OK" at 40 with the next key at 45 gives "OK".
                string BtTmp = Instructions.Mid(MyLoc + 3, NextLoc - MyLoc - 3);
                BtTmp = BtTmp.TrimEnd();
                But = BtTmp;
            }
        }

        private void ClearMenu()
        {
            _F1 = string.Empty;
            _F2 = string.Empty;
            _F3 = string.Empty;
            _F4 = string.Empty;
        }

        private void DeclareLoginInfo()
        {
        }

        #endregion

        #region static functions

        /// <summary>
        /// Method that converts a text string into a well formed scan message
        /// </summary>
        /// <param name="strText">capital S horizontal string that was generated from barcode scan</param>
        /// <param name="IsScanned">whether the scanner turned out to be capital S or lower case k</param>
        /// <returns></returns>
        public static string GetMessage(string strText, bool IsScanned)
        {
            // The message is 'S' for scanned or 'K' for keyed input, then the text, then CRLF; a
            // scan of "123" gives "S123\r\n".
            System.Text.StringBuilder builder = new StringBuilder();

            if (IsScanned)
                builder.Append('S');
            else
                builder.Append('K');

            builder.Append(strText);
            builder.Append('\r');
            builder.Append('\n');

            return builder.ToString();
        }

        /// <summary>
        /// Find the lookup based on the parser prompt
        /// </summary>
        /// <returns></returns>
        public LookupInfo GetLookupInfo()
        {
            // This returns the first lookup whose prompt appears in lines 1 to 4, or null when
            // none matches.
            return LookupHelper.FindLookup(this);
        }

        #endregion

        /// <summary>
        /// This is a case-sensitive substring test on I1 to I4 only, so prompts moved into
        /// Selections are never matched.
        /// </summary>
        internal bool ContainsPrompt(string p)
        {
            if (!string.IsNullOrEmpty(this.I1) && this.I1.Contains(p)) return true;
            if (!string.IsNullOrEmpty(this.I2) && this.I2.Contains(p)) return true;
            if (!string.IsNullOrEmpty(this.I3) && this.I3.Contains(p)) return true;
            if (!string.IsNullOrEmpty(this.I4) && this.I4.Contains(p)) return true;

            return false;
        }

        /// <summary>
        /// Write the parsed response as XML
        /// </summary>
        /// <returns></returns>
        public string ExtractXML()
        {
            // XML Document Generator
            StringWriter stringWriter = new StringWriter();

            // Elements are written in this order under Response, with the four key labels and
            // their enabled flags nested in Buttons.
            WxXmlDocument WxXmlDoc = new WxXmlDocument();
            WxXmlDoc.MyStringWriter = stringWriter;

            // START
            WxXmlDoc.XmlPush("Response");
            WxXmlDoc.XmlWrite("ScanDisabled"    , this.ScanDisabled);
            WxXmlDoc.XmlWrite("LoggedIn"        , this.LoggedIn);
            WxXmlDoc.XmlWrite("UsePasswordChar" , this.UsePasswordChar);
            WxXmlDoc.XmlWrite("UseNumericChar"  , this.UseNumericChar);
            WxXmlDoc.XmlWrite("UseMultiline"    , this.UseMultiline);
            WxXmlDoc.XmlWrite("Sound"           , this.Sound.ToString());

            // WRITE BUTTONS
            WxXmlDoc.XmlPush("Buttons");
            WxXmlDoc.XmlWrite("F1"          , this.F1);
            WxXmlDoc.XmlWrite("F1Enabled"   , this.F1Enabled);
            WxXmlDoc.XmlWrite("F2"          , this.F2);
            WxXmlDoc.XmlWrite("F2Enabled"   , this.F2Enabled);
            WxXmlDoc.XmlWrite("F3"          , this.F3);
            WxXmlDoc.XmlWrite("F3Enabled"   , this.F3Enabled);
            WxXmlDoc.XmlWrite("F4"          , this.F4);
            WxXmlDoc.XmlWrite("F4Enabled"   , this.F4Enabled);
            WxXmlDoc.XmlPop();

            WxXmlDoc.XmlWrite("Instructions"     , this.Instructions);
            WxXmlDoc.XmlWrite("AdditionalDetail" , this.Selections);
            // END
            WxXmlDoc.XmlPop("Response");

            // StringWriter.ToString still returns the written text after Close, so the result is
            // read afterwards.
            WxXmlDoc.MyStringWriter.Close();

            return stringWriter.ToString();
        }
    }

    /// <summary> LookupInfo </summary>
    public class LookupInfo
    {
        /// <summary> Ctor </summary>
        /// <param name="promptText"></param>
        /// <param name="objectType"></param>
        /// <param name="columns"></param>
        /// <param name="dataProvider"></param>
        public LookupInfo(string promptText, Type objectType, string columns, Func<object> dataProvider)
        {
            this.PromptText = promptText;
            this.ColumnString = columns;
            this.ObjectType = objectType;

            this.DataProvider = dataProvider;
        }

        /// <summary> Ctor </summary>
        /// <param name="promptText"></param>
        /// <param name="objectType"></param>
        /// <param name="columns"></param>
        /// <param name="filter"></param>
        public LookupInfo(string promptText, Type objectType, string columns, string filter)
        {
            this.PromptText = promptText;
            this.ColumnString = columns;
            this.ObjectType = objectType;

            this.Filter = filter;
        }

        /// <summary> Prompt </summary>
        public string PromptText { get; protected set; }
        /// <summary> Object type </summary>
        public Type ObjectType { get; protected set; }
        /// <summary> filter </summary>
        public string Filter { get; protected set; }
        private Func<object> DataProvider { get; set; }
        private string ColumnString { get; set; }

        /// <summary> Columns for the table </summary>
        public IEnumerable<string> Columns
        {
            get
            {
                // The columns are split on commas with no trimming, so "Id,Name" gives "Id" and
                // "Name" but "Id, Name" keeps the leading space.
                string[] arr = this.ColumnString.Split(',');
                foreach (string column in arr)
                    yield return column;
            }
        }

        /// <summary> Get the data for the lookup </summary>
        /// <returns></returns>
        public object GetDataSource()
        {
            // A data provider takes precedence, so Filter is used only for entries built with the
            // filter constructor.
            if (this.DataProvider != null)
                return this.DataProvider.Invoke();


            return ObjectListFactory.GetLookupList(this.ObjectType, this.Filter);
        }

    }

    /// <summary> Helper class </summary>
    public class LookupHelper
    {
        /// <summary>
        /// Order matters because FindLookup takes the first entry whose prompt is found.
        /// </summary>
        static LookupInfo[] StaticLookupList = new LookupInfo[]
        {
            new LookupInfo("ENTER EMPLOYEE ID", typeof(EMPLOYEE), "Id,Name", "EMPLOYEEINACTIVE IS NULL OR EMPLOYEEINACTIVE=0"),
            new LookupInfo("SCAN BIN/SERIAL", typeof(STATION), "CribBin,Item,Description1,BinQuantity", GetBinList),
            new LookupInfo("INVALID BIN", typeof(STATION), "CribBin,Item,Description1,BinQuantity", GetBinList),
            new LookupInfo("SCAN CRIBBIN / ITEM", typeof(STATION), "CribBin,Item,Description1,BinQuantity", GetBinList),
            new LookupInfo("SCAN NEXT BIN / ITEM", typeof(STATION), "CribBin,Item,Description1,BinQuantity", GetBinList),
            new LookupInfo("SCAN OR KEY ASSET", typeof(Asset), "AssetID,AssetDescription,AssetLocation", "AssetInactive IS NULL OR AssetInactive=0"),
            new LookupInfo("DETAIL SEQUENCE NO", typeof(PODETAIL), "Item,VendorPO,ItemDescription,Quantity", GetPODetailList)
        };

        static object GetBinList()
        {
            // The bin list is filtered by the current area each time it is asked for, not when the
            // table is built.
            return ObjectListFactory.GetLookupList(typeof(STATION), Crib.GetCurrentAreaFilter());
        }

        static object GetPODetailList()
        {
            ReceiveSelector selector = ReceiveSelector.Create();
            return ObjectListFactory.GetLookupList(typeof(PODETAIL), selector.GetReceiveFilter());
        }

        static object GetCheckOutList()
        {
            SQLFilterBuilder filter = new SQLFilterBuilder();
            string userId = Convert.ToString(EMPLOYEE.GetCurrentUserId()) ?? string.Empty;
            filter = string.Format("EMPLOYEE = '{0}'", userId.Replace("'", "''"));
            return ObjectListFactory.GetLookupList(typeof(CHECKOUT), filter.GetFilterString());
        }


        /// <summary> lookup list </summary>
        public static List<LookupInfo> LookupList
        {
            get
            {
                // The list is filled on first use; a list set to empty from outside is also
                // refilled with the built-in entries on the next read.
                if (_lookupList == null || _lookupList.Count == 0)
                    InitLookupList();

                return _lookupList;
            }
            set
            {
                _lookupList = value;
            }
        }

        static List<LookupInfo> _lookupList;

        static void InitLookupList()
        {
            if (_lookupList == null)
                _lookupList = new List<LookupInfo>();

            // This appends to the list, so any entries already present stay ahead of the built-in
            // ones and win in FindLookup.
            _lookupList.AddRange(StaticLookupList);

        }

        ///<summary> Find the lookup </summary>
        ///<param name="parser"></param>
        ///<returns></returns>
        public static LookupInfo FindLookup(CMScanMessageParser parser)
        {
            return LookupList.FirstOrDefault(x => parser.ContainsPrompt(x.PromptText));
        }



    }
}
