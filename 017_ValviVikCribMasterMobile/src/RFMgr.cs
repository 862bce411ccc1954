/*
 * Declares the shared state of RFMgr: a large table of integer codes plus the instance fields that
 * a step-by-step terminal workflow keeps between inputs. The RF_MODE_ constants, 0 through 22,
 * number the features reachable from the menu. The other RF_ constants, from 1 up to 798, number
 * individual steps and outcomes inside those features, such as RF_ITEMBAD or RF_RECEIVECOMPLETED.
 * The fields hold the live context of a session: the current mode and action, the device link,
 * license numbers, option flags, scroll positions into fetched record lists, and pending actions.
 * All the codes are plain ints, so the compiler cannot stop a value from one family being compared
 * with or stored in place of another.
 */
using System.Collections.Generic;
using System.IO;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.Data;
using Csla.WORMapper;
using System.Security.Cryptography;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Managers.IssueManager;

namespace ValviVik.CribMaster.Mobile
{
    public partial class RFMgr
    {
        /// <summary>
        /// Issue manager from the BOL managers namespace; it has no initializer, so it is null
        /// until something assigns it, and any call through it must come after that assignment.
        /// </summary>
        private IssueManager TheGrandIssueManager;
        #region Local Variables
        /// <summary>
        /// Reference-type field with no initializer, so it is null until assigned; MemoryStream
        /// implements IDisposable, and its buffer is held until Dispose is called or no reference
        /// remains.
        /// </summary>
        MemoryStream MemFile;
        #endregion

        #region Static Functions
        /// <summary>
        /// Public, writable instance field, so any holder of an RFMgr can change it; it reads 0
        /// until set, and the region label above it does not make it static.
        /// </summary>
        public int GridWidthInPixels;
        #endregion
        /// <summary>
        /// Created empty together with the object, so lookups never meet a null dictionary;
        /// Dictionary compares string keys ordinally and case-sensitively by default, so "a1" and
        /// "A1" are separate entries, Add throws on a key already present, and the indexer
        /// overwrites instead.
        /// </summary>
        private Dictionary<string, COpenTag> _TagMapPerm = new Dictionary<string, COpenTag>();
        /// <summary>
        /// Public read-only list of CHECKOUT records from the Csla.WORMapper list types; it is null
        /// until assigned, and the read-only base means its items are meant to be read, not edited
        /// in place.
        /// </summary>
        public WORMapperReadOnlyListBase<CHECKOUT> pCheck;
        /// <summary>
        /// Position counter that starts at 0, which suits a zero-based index; for a list of 5
        /// records the valid positions would be 0 to 4, so it must be kept below the list's count
        /// before it is used to index anything.
        /// </summary>
        private int CheckScrollIndex = 0;
        /// <summary>
        /// Public list of PODETAIL records built on the business-list base rather than the
        /// read-only one, so unlike pCheck its items can be edited; it is null until assigned.
        /// </summary>
        public WORMapperBusinessListBase<PODETAIL> pPO;
        /// <summary>
        /// Starts at 0 like CheckScrollIndex; kept as a separate counter so moving through
        /// purchase-order detail rows does not disturb the position in the checkout list.
        /// </summary>
        private int POScrollIndex = 0;
        /// <summary>
        /// Created empty with the object and public, so callers can add to it or replace it;
        /// List&lt;T&gt; keeps insertion order and accepts duplicates, so the same RFAction can
        /// appear twice.
        /// </summary>
        public List<RFAction> _listOfActions = new List<RFAction>();
        //to let user know that the item has been received but the PO was closed
        private int ASNITEMEXISTBUTCLOSED = 0;

        /// <summary>
        /// The seven RECEIVE_REVIEW_ values run 1 to 7 and sit in the same number range as RF_LOGIN
        /// through RF_TOBEDONE; RECEIVE_REVIEW_CONFIRM and RF_LOGINNORIGHTS are both 3, so a review
        /// value must never be tested against the step codes or it will match by accident.
        /// </summary>
        public const int RECEIVE_REVIEW_VENDORPONUMBER = 1;
        public const int RECEIVE_REVIEW_PONUMBER = 2;
        public const int RECEIVE_REVIEW_CONFIRM = 3;
        public const int RECEIVE_REVIEW_VENDORID = 4;
        public const int RECEIVE_REVIEW_CRIBBIN = 5;
        public const int RECEIVE_REVIEW_ITEMID = 6;
        public const int RECEIVE_REVIEW_ITEMNAME = 7;
        /// <summary>
        /// A fixed bound of 2; as a const it is compiled into every place that reads it, so
        /// changing it means rebuilding all code that uses it.
        /// </summary>
        public const int MAXSCROLL = 2;
        /*
         // the feature invoked by the operator (Mode is a misnomer)
         */
        public const int RF_MODE_LOGIN = 0;
        /// <summary>
        /// Mode numbers run without a gap from 0 for RF_MODE_LOGIN up to 22, so every mode is a
        /// valid index into an array of 23 entries or a case of one switch.
        /// </summary>
        public const int RF_MODE_ISSUE = 1;
        public const int RF_MODE_RETURN = 2;
        public const int RF_MODE_RECEIVE = 3;
        public const int RF_MODE_COUNT = 4;
        public const int RF_MODE_KIT = 5;
        public const int RF_MODE_GETKIT = 6;
        public const int RF_MODE_CALIBRATE = 7;
        public const int RF_MODE_RELOCATE = 8;
        public const int RF_MODE_TRANSFER = 9;
        public const int RF_MODE_ADJUST = 10;
        public const int RF_MODE_INSPECT = 11;
        public const int RF_MODE_RETURNNEW = 12;
        public const int RF_MODE_WO = 13;
        public const int RF_MODE_LINKS = 14;
        public const int RF_MODE_SCRAP = 15;
        public const int RF_MODE_ASSIGN = 16;
        public const int RF_MODE_FORCEORDER = 17;
        public const int RF_MODE_RFID = 18;
        public const int RF_MODE_RETURNEX = 19;
        public const int RF_MODE_WOSERVICE = 20;
        public const int RF_MODE_OUTS = 21;
        /// <summary>
        /// Highest mode number; a feature added after it would take 23, which is still below
        /// MAXMENUCHOICE.
        /// </summary>
        public const int RF_MODE_GRAND = 22;
        /// <summary>
        /// Menu bound of 32, ten above the highest mode value of 22; it is a separate number from
        /// TotalMenuChoices, which starts at 0 and is set at run time.
        /// </summary>
        public const int MAXMENUCHOICE = 32;
        /// <summary>
        /// Defaults to 0, which equals RF_MODE_LOGIN, so a fresh RFMgr reads as being in the login
        /// mode before anything sets this field.
        /// </summary>
        private int _currentMode;
        /// <summary>
        /// Defaults to 0, a value that no RF_ step constant uses, since the lowest of them,
        /// RF_LOGIN, is 1; a zero here therefore matches no step code.
        /// </summary>
        private int _currentAction;
        /// <summary>
        /// License manager reference, null until assigned; MyLicenseRequired below is a separate
        /// plain int and does not update when this object changes.
        /// </summary>
        private MobileLicenseMgr _theLicense;
        /// <summary>
        /// Three ints declared together, each defaulting to 0 until set.
        /// </summary>
        private int MyVersion, MySequence, MyLicenseRequired;
        /// <summary>
        /// Four strings declared together; as fields they default to null, not to an empty string,
        /// so string calls on them before assignment would throw.
        /// </summary>
        private string ModeText, MyDevice, MyArea, RX;
        /// <summary>
        /// This boolean and the option flags down to HidePassword all start false until set, so
        /// each option is off in a fresh RFMgr.
        /// </summary>
        private bool fSendExtraInfo;
        private bool fSpecialDelimeter;
        private bool fHandleWithCare;
        /// <summary>
        /// String field, null until the first assignment; a null check is needed before comparing
        /// its content.
        /// </summary>
        private string TheLastKeyboardWedge;
        private bool fKeyed;
        private bool fReserve;
        private bool fRFID;
        private bool fRFIDTrigger;
        private bool fSlash;
        private bool fRebuild;
        private bool HidePassword;
        /// <summary>
        /// Counter that starts at 0; as an int it can go negative if decremented below zero, and it
        /// wraps past int.MaxValue in an unchecked context.
        /// </summary>
        private int cItemsReceived;
        /// <summary>
        /// Declared with no access modifier, which in a class makes it private; it starts false.
        /// </summary>
        bool m_bIssueInactiveGauge;
        /// <summary>
        /// Start of the step codes; RF_LOGIN through RF_PASSWORDBAD take 1 to 5, right after which
        /// RF_MODEMENU takes 6.
        /// </summary>
        public const int RF_LOGIN = 1;
        public const int RF_LOGINBAD = 2;
        public const int RF_LOGINNORIGHTS = 3;
        public const int RF_PASSWORD = 4;
        public const int RF_PASSWORDBAD = 5;
        public const int RF_MODEMENU = 6;
        public const int RF_TOBEDONE = 7;
        /// <summary>
        /// RF_EMPLOYEE, RF_EMPLOYEEBAD and RF_EMPLOYEEDENIED are consecutive, 8 to 10;
        /// RF_EMPLOYEEINACTIVE is far off at 724, so the employee outcomes cannot all be found by
        /// adding an offset to RF_EMPLOYEE.
        /// </summary>
        public const int RF_EMPLOYEE = 8;
        public const int RF_EMPLOYEEBAD = 9;
        public const int RF_EMPLOYEEDENIED = 10;
        public const int RF_REVIEW = 11;
        /// <summary>
        /// The six RF_USER codes run 12 to 17, the six FIRST codes 18 to 23 and the six BAD codes
        /// 24 to 29, so the three sets keep the same order six apart: RF_USER3 is 14, 14 + 6 = 20 =
        /// RF_USER3FIRST, and 14 + 12 = 26 = RF_USER3BAD. RF_USERNEXT, at 124, is outside this
        /// pattern.
        /// </summary>
        public const int RF_USER1 = 12;
        public const int RF_USER2 = 13;
        public const int RF_USER3 = 14;
        public const int RF_USER4 = 15;
        public const int RF_USER5 = 16;
        public const int RF_USER6 = 17;
        public const int RF_USER1FIRST = 18;
        public const int RF_USER2FIRST = 19;
        public const int RF_USER3FIRST = 20;
        public const int RF_USER4FIRST = 21;
        public const int RF_USER5FIRST = 22;
        public const int RF_USER6FIRST = 23;
        public const int RF_USER1BAD = 24;
        public const int RF_USER2BAD = 25;
        public const int RF_USER3BAD = 26;
        public const int RF_USER4BAD = 27;
        public const int RF_USER5BAD = 28;
        public const int RF_USER6BAD = 29;
        /// <summary>
        /// Item step codes run 30 to 34, quantity codes 35 and 36; after that the numbering
        /// continues into the checkout group.
        /// </summary>
        public const int RF_ITEM = 30;
        public const int RF_ITEMBAD = 31;
        public const int RF_ITEMRESTRICT = 32;
        public const int RF_ITEMABCDBAD = 33;
        public const int RF_ITEMCOMPLETE = 34;
        public const int RF_QUANTITY = 35;
        public const int RF_QUANTITYBIG = 36;
        /// <summary>
        /// RF_CHECKMENU1 is 37 and the next check code is 40, so 38 and 39 belong to no constant;
        /// likewise no code takes 44 through 51 before RF_CHECKMENU2 at 52.
        /// </summary>
        public const int RF_CHECKMENU1 = 37;
        public const int RF_CHECKBADID = 40;
        public const int RF_CHECKCHOOSE = 41;
        public const int RF_CHECKCHOOSENEXT = 42;
        public const int RF_CHECKFILTER = 43;
        public const int RF_CHECKMENU2 = 52;
        public const int RF_CHECKMENU2BAD = 53;
        public const int RF_CHECKCOMPLETE = 54;
        public const int RF_CHECKMENU3 = 55;
        public const int RF_CHECKSCRAP = 56;
        public const int RF_CHECKREWORK = 57;
        /// <summary>
        /// Count codes here take 58, 59, 60, 62 and 63; 61 is not used by any constant.
        /// </summary>
        public const int RF_COUNTCRIBBIN = 58;
        public const int RF_COUNTCRIBBINOK = 59;
        public const int RF_COUNTQUANTITY = 60;
        public const int RF_COUNTCRIBBINBAD = 62;
        public const int RF_COUNTPROBLEM = 63;
        /// <summary>
        /// Receive codes from RF_RECEIVEMENU1 to RF_RECEIVEALLCOMPLETED fill 64 to 77 without a
        /// gap; later receive codes such as RF_RECEIVENOTCOMPLETED at 80 are interleaved with other
        /// features.
        /// </summary>
        public const int RF_RECEIVEMENU1 = 64;
        public const int RF_RECEIVEBADPO = 65;
        public const int RF_RECEIVEBADITEMID = 66;
        public const int RF_RECEIVEBADVENDORID = 67;
        public const int RF_RECEIVEBADCRIBBIN = 68;
        public const int RF_RECEIVEMENU2 = 69;
        public const int RF_RECEIVENOTREADY = 70;
        public const int RF_RECEIVECOMPLETED = 71;
        public const int RF_RECEIVEBADQUANTITY = 72;
        public const int RF_RECEIVECHOOSE = 73;
        public const int RF_RECEIVECHOOSENEXT = 74;
        public const int RF_RECEIVEFILTER = 75;
        public const int RF_RECEIVEALL = 76;
        public const int RF_RECEIVEALLCOMPLETED = 77;
        /// <summary>
        /// From this value on, codes are numbered in the order features grew rather than by
        /// feature, so an issue code at 78 sits between receive codes; nothing here keeps a
        /// feature's codes in one numeric range.
        /// </summary>
        public const int RF_ISSUEOUTOFRANGE = 78;
        public const int RF_COUNTUNREASONABLE = 79;
        public const int RF_RECEIVENOTCOMPLETED = 80;
        public const int RF_RECEIVEALLNOTCOMPLETED = 81;
        public const int RF_ISSUEFAILED = 82;
        public const int RF_RECEIVECONFIRMSCRAP = 83;
        public const int RF_RECEIVESCRAPCOMPLETED = 84;
        public const int RF_RECEIVESCRAPNOTCOMPLETED = 85;
        public const int RF_RECEIVEQUANTITYTOOBIG = 86;
        public const int RF_ISSUEBADSERIAL = 87;
        public const int RF_ISSUENOTCHECKED = 88;
        public const int RF_ISSUEGETSERIAL = 89;
        public const int RF_ISSUESERIALCONFIRM = 90;
        public const int RF_SERIALSTATUS = 91;
        public const int RF_CHECKNOTOUT = 92;
        public const int RF_CHECKUSAGE = 93;
        public const int RF_ISSUECERTIFY = 94;
        public const int RF_COUNTSERIALIZED = 95;
        public const int RF_COUNTINVALIDSERIAL = 96;
        /// <summary>
        /// RF_COUNTINVALIDSERIAL is 96 and RF_COUNTINWRONGBIN is 98, so no constant takes 97.
        /// </summary>
        public const int RF_COUNTINWRONGBIN = 98;
        public const int RF_COUNTNOTCHECKEDIN = 99;
        public const int RF_COUNTASSIGN = 100;
        public const int RF_COUNTASSIGNCOMPLETE = 101;
        public const int RF_COUNTASSIGNFAILED = 102;
        public const int RF_COUNTCREATESERIAL = 103;
        public const int RF_COUNTCREATECOMPLETE = 104;
        public const int RF_COUNTCREATEFAILED = 105;
        public const int RF_COUNTNOTSERIALIZED = 106;
        /// <summary>
        /// Kit codes start at 108, leaving 107 unused; the kit group is split over several ranges,
        /// 108 to 117, 131 to 133, 413 to 427 and 485 to 492 among them.
        /// </summary>
        public const int RF_KITSTART = 108;
        public const int RF_KITBUILD = 109;
        public const int RF_KITITEMRECORDED = 110;
        public const int RF_KITCONFIRMQUANTITY = 111;
        public const int RF_KITENTERQUANTITY = 112;
        public const int RF_KITQUANTITYBAD = 113;
        public const int RF_KITCONFIRMSERIALADD = 114;
        public const int RF_KITPROBLEM = 115;
        public const int RF_KITSERIALDENIED = 116;
        public const int RF_KITENOUGHALREADY = 117;
        public const int RF_ISSUERECENT = 118;
        public const int RF_ISSUEDUPE = 119;
        public const int RF_ISSUEOVERDUE = 120;
        public const int RF_ISSUEOVERDUEDENIED = 121;
        public const int RF_COUNTVERIFIED = 122;
        public const int RF_COUNTNOTVERIFIED = 123;
        public const int RF_USERNEXT = 124;
        public const int RF_ITEMNOTWATERMARK = 125;
        public const int RF_ISSUEBULKNOACTION = 126;
        public const int RF_ISSUEDBEXCEPTION = 127;
        public const int RF_CHECKFAILED = 128;
        public const int RF_CHECKDBEXCEPTION = 129;
        public const int RF_ISSUECONFIRMEMPTY = 130;
        /// <summary>
        /// RF_KITENTERREBUILDQTY through RF_KITREBUILDNOTALLOWED are 131 to 133;
        /// RF_KITREBUILDQTYBAD1 is 132 while BAD2 and BAD3 are 416 and 417, so the numbered
        /// suffixes are not consecutive values.
        /// </summary>
        public const int RF_KITENTERREBUILDQTY = 131;
        public const int RF_KITREBUILDQTYBAD1 = 132;
        public const int RF_KITREBUILDNOTALLOWED = 133;
        /// <summary>
        /// The value jumps from 133 to 136 here, so 134 and 135 belong to no constant.
        /// </summary>
        public const int RF_CANNOTASSIGNTOWO = 136;
        public const int RF_WOISNOTASSIGNED = 137;
        public const int RF_SCROLLCRIBBINS = 138;
        public const int RF_ASSIGNEMPLOYEETOWO = 139;
        public const int RF_ISSUEDROIDFRACTION = 140;
        public const int RF_NOTASSIGNEDTOWO = 141;
        public const int RF_GETKITSTART = 142;
        public const int RF_GETKITSCANMORE = 143;
        public const int RF_GETKITBADID = 144;
        public const int RF_CHECKDURABLEUSAGE = 145;
        public const int RF_CHECKSCRAPREASON = 146;
        public const int RF_CHECKBADSCRAPREASON = 147;
        public const int RF_RECEIVESCRAPREASON = 148;
        public const int RF_RECEIVEBADREASON = 149;
        public const int RF_KITSCRAPREASON = 150;
        public const int RF_KITBADREASON = 151;
        public const int RF_ISSUELIMITOVERRIDE = 152;
        public const int RF_CALIBRATIONDATE = 153;	// new cal date, if any
        public const int RF_BADCALDATE = 154;
        public const int RF_STATUSNOTCHANGED = 155; // no longer calibrateed, just status change
        public const int RF_CHECKRETURNREASON = 156;
        public const int RF_CHECKBADRETURNREASON = 157;
        public const int RF_ISSUETIMEOVERRIDE = 158;
        public const int RF_ISSUELOTNUMBER = 159;
        public const int RF_ISSUEBADLOTNUMBER = 160;
        public const int RF_RECEIVELOTNUMBER = 161;
        public const int RF_RECEIVEBADLOTNUMBER = 162;
        public const int RF_ISSUEWITHRESERVATIONS = 163;
        public const int RF_GRANDEXCEPTION = 164;
        public const int RF_COUNTUSAGE = 165;
        public const int RF_NOTLICENSED = 166;
        /// <summary>
        /// New for count validation
        /// </summary>
        public const int RF_CHECKWRONGAREA = 167;
        /// <summary>
        /// Calibration codes fill 168 to 178 without a gap, from RF_CALSTART to
        /// RF_CALNOMEASUREPASSFAIL; RF_CALBYWHO at 513 and the note-collection codes at 795 and 796
        /// extend the set elsewhere.
        /// </summary>
        public const int RF_CALSTART = 168;
        public const int RF_CALBADSERIAL = 169;
        public const int RF_CALSERIALNOTGAUGE = 170;
        public const int RF_CALSERIALNOTINVENTORY = 171;
        public const int RF_CALSERIALNOREFERENCE = 172;
        public const int RF_CALSERIALNOMEASURE = 173;
        public const int RF_CALSERIALMANYMEASURE = 174;
        public const int RF_CALSERIALENTERMEASURE = 175;
        public const int RF_CALGOOD = 176;
        public const int RF_CALBAD = 177;
        public const int RF_CALNOMEASUREPASSFAIL = 178;
        /// <summary>
        /// Relocation codes run from 179 to 200 without a gap; the source-side codes come before
        /// the destination-side ones.
        /// </summary>
        public const int RF_LOCATESOURCE = 179;
        public const int RF_LOCATEBADSOURCE = 180;
        public const int RF_LOCATESOURCESERIAL = 181;
        public const int RF_LOCATEQUANTITY = 182;
        public const int RF_LOCATEOUTOFRANGE = 183;
        public const int RF_LOCATEQUANTITYBIG = 184;
        public const int RF_LOCATEDESTINATION = 185;
        public const int RF_LOCATEBADDESTINATION = 186;
        public const int RF_LOCATENOWHERE = 187;
        public const int RF_LOCATEFISHYDESTINATION = 188;
        public const int RF_LOCATECONFIRM = 189;
        public const int RF_LOCATECOMPLETE = 190;
        public const int RF_LOCATEFAILED = 191;
        public const int RF_LOCATEBADSERIAL = 192;
        public const int RF_LOCATESERIALNOTIN = 193;
        public const int RF_LOCATESOURCESCROLL = 194;
        public const int RF_LOCATEDESTSCROLL = 195;
        public const int RF_LOCATEIFNEW = 196;
        public const int RF_LOCATEIFNEWOREXISTING = 197;
        public const int RF_LOCATENOTDONE = 198;
        public const int RF_LOCATEBADCRIB = 199;
        public const int RF_LOCATEENTERNEWBIN = 200;
        /// <summary>
        /// Transfer codes run from 201 to 226 without a gap, and more transfer codes appear later,
        /// from 274 to 280 and scattered above.
        /// </summary>
        public const int RF_TRANSFERDESTINATION = 201;
        public const int RF_TRANSFERNOTDONE = 202;
        public const int RF_TRANSFERSCANID = 203;
        public const int RF_TRANSFERBADCRIBBIN = 204;
        public const int RF_TRANSFERBADCRIB = 205;
        public const int RF_TRANSFERBADID = 206;
        public const int RF_TRANSFERCONFIRM = 207;
        public const int RF_TRANSFERCOMPLETE = 208;
        public const int RF_TRANSFERQUANTITY = 209;
        public const int RF_TRANSFEROUTOFRANGE = 210;
        public const int RF_TRANSFERQUANTITYBIG = 211;
        public const int RF_TRANSFERSERIALID = 212;
        public const int RF_TRANSFERBADSERIALID = 213;
        public const int RF_TRANSFERNOTASSIGNED = 214;
        public const int RF_TRANSFERNOTCHECKEDIN = 215;
        public const int RF_TRANSFERCHANGEBIN = 216;
        public const int RF_TRANSFERBADMATCH = 217;
        public const int RF_TRANSFERNOBIN = 218;
        public const int RF_TRANSFERIFNEWBIN = 219;
        public const int RF_TRANSFERENTERNEWBIN = 220;
        public const int RF_TRANSFERIFNEWOREXISTING = 221;
        public const int RF_TRANSFERCONFIRMNEWBIN = 222;
        public const int RF_TRANSFERSCROLL = 223;
        public const int RF_TRANSFERDESTSCROLL = 224;
        public const int RF_TRANSFERLOTNUMBER = 225;
        public const int RF_TRANSFERBADLOTNUMBER = 226;
        /// <summary>
        /// Codes 227 to 229 concern the crib declared at login and the master crib; 230 and 231
        /// then return to the locate feature.
        /// </summary>
        public const int RF_LOGINDECLARECRIB = 227;
        public const int RF_GETMASTERCRIB = 228;
        public const int RF_BADMASTERCRIB = 229;
        public const int RF_LOCATELOTNUMBER = 230;
        public const int RF_LOCATEBADLOTNUMBER = 231;
        /// <summary>
        /// Adjust codes fill 232 to 244 without a gap, from RF_ADJUSTCRIBBIN to
        /// RF_ADJUSTBADLOTNUMBER.
        /// </summary>
        public const int RF_ADJUSTCRIBBIN = 232;
        public const int RF_ADJUSTADDSUBTRACT = 233;
        public const int RF_ADJUSTNOTPOSSIBLE = 234;
        public const int RF_ADJUSTBADCRIBBIN = 235;
        public const int RF_ADJUSTNOTDONE = 236;
        public const int RF_ADJUSTQUANTITY = 237;
        public const int RF_ADJUSTUSAGE = 238;
        public const int RF_ADJUSTCRIBBINOK = 239;
        public const int RF_ADJUSTPROBLEM = 240;
        public const int RF_ADJUSTBIGQUANTITY = 241;
        public const int RF_ADJUSTSCROLL = 242;
        public const int RF_ADJUSTLOTNUMBER = 243;
        public const int RF_ADJUSTBADLOTNUMBER = 244;
        public const int RF_COUNTSCROLLCRIBBINS = 245;
        public const int RF_ISSUECHECKLIST = 246;
        public const int RF_CHECKOUTCHECKLIST = 247;
        public const int RF_TRANSFERGROUPEMPTY = 248;
        public const int RF_TRANSFERGROUPPARTIAL = 249;
        /// <summary>
        /// Inspect codes begin at 250; codes 254 to 256 inside this stretch carry RECEIVE names, so
        /// reading a number's feature from its range alone would mislead.
        /// </summary>
        public const int RF_INSPECTTRANSFERID = 250;
        public const int RF_INSPECTNOGROUP = 251;
        public const int RF_INSPECTBADID = 252;
        public const int RF_INSPECTNOTPODETAIL = 253;
        public const int RF_RECEIVECONFIRMINSPECT = 254;
        public const int RF_RECEIVETOINSPECT = 255;
        public const int RF_RECEIVETOINSPECTNOT = 256;
        public const int RF_INSPECTALREADYRECD = 257;
        public const int RF_INSPECTPASSFAIL = 258;
        public const int RF_INSPECTPASSQTY = 259;
        public const int RF_INSPECTFAILQTY = 260;
        public const int RF_INSPECTPASSCOMPLETE = 261;
        public const int RF_INSPECTFAILCOMPLETE = 262;
        public const int RF_INSPECTPASSINCOMPLETE = 263;
        public const int RF_INSPECTFAILINCOMPLETE = 264;
        public const int RF_INSPECTBADQUANTITY = 265;
        public const int RF_INSPECTFAILREASON = 266;
        public const int RF_INSPECTBADREASON = 267;
        public const int RF_TRANSFERGROUPDENIED = 268;
        /// <summary>
        /// Inspect and receive codes alternate from here on, such as the seed-serial pair 269 and
        /// 272 and the serial-conflict pair 299 and 300.
        /// </summary>
        public const int RF_RECEIVESEEDSERIAL = 269;
        public const int RF_TRANSFERERROR = 270;
        public const int RF_TRANSFERMUSTINSPECT = 271;
        public const int RF_INSPECTSEEDSERIAL = 272;
        public const int RF_RECEIVECONFIRMOVER = 273;
        public const int RF_TRANSFERREVIEW = 274;
        public const int RF_TRANSFERNOTREVIEWABLE = 275;
        public const int RF_TRANSFERCONFIRMONE = 276;
        public const int RF_TRANSFEREOGROUP = 277;
        public const int RF_TRANSFERDEGROUP = 278;
        public const int RF_TRANSFERNOTDEGROUP = 279;
        public const int RF_TRANSFERASSERTDEGROUP = 280;
        public const int RF_LOCATEDESTDENIED = 281;
        public const int RF_COUNTCRIBBINDENIED = 282;
        public const int RF_CHECKCRIBBINDENIED = 283;
        public const int RF_CHECKCRIBBINBAD = 284;
        public const int RF_RECEIVECRIBBINDENIED = 285;
        public const int RF_LOCATENOCREATEBIN = 286;
        public const int RF_LOCATECRIBDENIED = 287;
        public const int RF_LOCATEDESTUNASSIGNED = 288;
        public const int RF_LOCATENOASSIGN = 289;
        public const int RF_TRANSFERDESTUNASSIGNED = 290;
        public const int RF_TRANSFERNOASSIGN = 291;
        public const int RF_RECEIVEDENIED = 292;
        public const int RF_RECEIVEASKCOMPLETE = 293;
        public const int RF_ISSUELOTEXPIRED = 294;
        public const int RF_ISSUELOTINACTIVE = 295;
        public const int RF_LOCATESOURCEEMPTY = 296;
        public const int RF_TRANSFERQUANTITYDENIED = 297;
        public const int RF_COUNTBADQUANTITY = 298;
        public const int RF_RECEIVESERIALCONFLICT = 299;
        public const int RF_INSPECTSERIALCONFLICT = 300;
        public const int RF_RECEIVEBADSEQ = 301;
        public const int RF_INSPECTTRANSFERIDEX = 302;
        public const int RF_RECEIVEDTOINSPECT = 303;
        public const int RF_RECEIVEDALREADY = 304;
        /// <summary>
        /// The RETNEW codes start at 305; 327 inside their run is RF_CHECKBADSERIALID, a checkout
        /// code, and 328 resumes the RETNEW set.
        /// </summary>
        public const int RF_RETNEWSCANITEM = 305;
        public const int RF_RETNEWCRIBBINBAD = 306;
        public const int RF_RETNEWWRONGCRIB = 307;
        public const int RF_RETNEWNOTEXPENDABLE = 308;
        public const int RF_RETNEWEMPLOYEE = 309;
        public const int RF_RETNEWNOCRIBBIN = 310;
        public const int RF_RETNEWNOSUCHITEM = 311;
        public const int RF_RETNEWSCROLL = 312;
        public const int RF_RETNEWFORCEITEM = 313;
        public const int RF_RETNEWQUANTITY = 314;
        public const int RF_RETNEWBADUDF = 315;
        public const int RF_RETNEWBADQUANTITY = 316;
        public const int RF_RETNEWBADEMPLOYEE = 317;
        public const int RF_RETNEWNEXTITEM = 318;
        public const int RF_RETNEWDBEXCEPTION = 319;
        public const int RF_RETNEWFAILED = 320;
        public const int RF_RETNEWFOD = 321;
        public const int RF_CHECKWARNFOD = 322;
        public const int RF_RETNEWLOTNUMBER = 323;
        public const int RF_RETNEWLOTEXPIRED = 324;
        public const int RF_RETNEWLOTINACTIVE = 325;
        public const int RF_RETNEWBADLOTNUMBER = 326;
        public const int RF_CHECKBADSERIALID = 327;
        public const int RF_RETNEWGETUSERVALUE = 328;
        public const int RF_PASSWORDEXPIRED = 329;
        public const int RF_RECEIVEDESTINATION = 330;
        public const int RF_RECEIVEALTWRONGITEM = 331;
        public const int RF_RECEIVEALTBADBIN = 332;
        public const int RF_RECEIVEDESTSCROLL = 333;
        public const int RF_LOCATECANNOTCREATE = 334;
        public const int RF_RECEIVECANNOTCREATE = 335;
        public const int RF_RECEIVEENTERNEWBIN = 336;
        public const int RF_RECEIVECANNOTASSIGN = 337;
        public const int RF_TRANSFERNEWBINEARLY = 338;
        public const int RF_TRANSFERCHANGESOURCE = 339;
        public const int RF_TRANSFERSOURCESCROLL = 340;
        public const int RF_TRANSFERSOURCENOMATCH = 341;
        public const int RF_CHECKBADHOME = 342;
        public const int RF_CHECKCONFIRMTRANSFER = 343;
        public const int RF_CHECKCHANGESERIALHOME = 344;
        public const int RF_CHECKCHANGECRIBBIN = 345;
        public const int RF_CHECKADDNEWBIN = 346;
        public const int RF_CHECKSCROLL = 347;
        public const int RF_CHECKNEWBINDENIED = 348;
        public const int RF_CHECKCANNOTADD = 349;
        public const int RF_CHECKCANNOTEDIT = 350;
        public const int RF_CHECKWRONGBIN = 351;
        public const int RF_ISSUESERIALNOTHOME = 352;
        public const int RF_TRANSFERPICKHOMECRIB = 353;
        /// <summary>
        /// Work-order codes run from 354 to 387; 388 is RF_RECEIVETOLERANCE and 389 returns to work
        /// orders with RF_WOTRACKCLOSEFAIL.
        /// </summary>
        public const int RF_WOSTART = 354;
        public const int RF_WOTASKSTART = 355;
        public const int RF_WOBADWOID = 356;
        public const int RF_WOTASKS = 357;
        public const int RF_WOBADTASKID = 358;
        public const int RF_WOTASKACTION = 359;
        public const int RF_WOTASKCOMPLETED = 360;
        public const int RF_WOTASKREMOVED = 361;
        public const int RF_WOTASKADDED = 362;
        public const int RF_WOLABORSTART = 363;
        public const int RF_WOBADEMPLOYEE = 364;
        public const int RF_WOSTARTWORK = 365;
        public const int RF_WOSTARTRECORDED = 366;
        public const int RF_WOSTOPWORK = 367;
        public const int RF_WOLABORCONFIRMSTOP = 368;
        public const int RF_WOSTOPRECORDED = 369;
        public const int RF_WOLABOREMPLOYEE = 370;
        public const int RF_WOLABORBADDATA = 371;
        public const int RF_WOLABORPICKTASK = 372;
        public const int RF_WOSCROLLCRAFTS = 373;
        public const int RF_WOLABORCRAFT = 374;
        public const int RF_WOLABORBADCRAFT = 375;
        public const int RF_WOTRACK = 376;
        public const int RF_WOLOCATION = 377;
        public const int RF_WOTRACKCLOSE = 378;
        public const int RF_WOTRACKCLOSENEXT = 379;
        public const int RF_WOCLOSECONFIRMCLOSE = 380;
        public const int RF_WOCLOSEALREADYCLOSED = 381;
        public const int RF_WOCLOSEBADWO = 382;
        public const int RF_WOTRACKSCANWO = 383;
        public const int RF_WOTRACKBADLOCATION = 384;
        public const int RF_WOTRACKBADWO = 385;
        public const int RF_WOTRACKSCANWONEXT = 386;
        public const int RF_WOTRACKALREADYCLOSED = 387;
        public const int RF_RECEIVETOLERANCE = 388;
        public const int RF_WOTRACKCLOSEFAIL = 389;
        public const int RF_INSPECTCUSTFIELD = 390;
        public const int RF_INSPECTFAILEDITCUSTOM = 391;
        public const int RF_INSPECTCUSTNEWVAL = 392;
        public const int RF_INSPECTCUSTNEWVALBAD = 393;
        public const int RF_INSPECTPOIDBAD = 394;
        /// <summary>
        /// These five codes follow a fixed order, SPACE, SPACEOK, FULLOK, SPACEBAD, FULLBAD, which
        /// is repeated for locate source at 400, locate destination at 405, RETNEW at 452 and
        /// transfer at 459; in each block the SPACEBAD code is the first code plus 3, for example
        /// 400 + 3 = 403 = RF_LOCATESPACEBADSOURCE.
        /// </summary>
        public const int RF_COUNTSPACE = 395;
        public const int RF_COUNTSPACEOK = 396;
        public const int RF_COUNTFULLOK = 397;
        public const int RF_COUNTSPACEBAD = 398;
        public const int RF_COUNTFULLBAD = 399;
        public const int RF_LOCATESPACESOURCE = 400;
        public const int RF_LOCATESPACEOKSOURCE = 401;
        public const int RF_LOCATEFULLOKSOURCE = 402;
        public const int RF_LOCATESPACEBADSOURCE = 403;
        public const int RF_LOCATEFULLBADSOURCE = 404;
        public const int RF_LOCATESPACEDEST = 405;
        public const int RF_LOCATESPACEOKDEST = 406;
        public const int RF_LOCATEFULLOKDEST = 407;
        public const int RF_LOCATESPACEBADDEST = 408;
        public const int RF_LOCATEFULLBADDEST = 409;
        public const int RF_LOCATESPACECOMPLETE = 410;
        public const int RF_LOCATEASKHOMECRIB = 411;
        /// <summary>
        /// Value 412 is an issue code set between two kit ranges; the kit codes around it deal with
        /// destinations, pending transfers and sources.
        /// </summary>
        public const int RF_ISSUEKITSHORT = 412;
        public const int RF_KITDESTINATIONSCROLL = 413;
        public const int RF_KITTRANSFERSPENDING = 414;
        public const int RF_KITSOURCESCROLL = 415;

        /// <summary>
        /// Kit codes resume at 416 after the kit scroll codes end at 415; RF_KITCOMPONENTBAD
        /// through RF_KITASKHOMECRIB run on to 427 without a gap.
        /// </summary>
        public const int RF_KITREBUILDQTYBAD2 = 416;
        public const int RF_KITREBUILDQTYBAD3 = 417;
        public const int RF_KITCOMPONENTBAD = 418;
        public const int RF_KITADDREMOVE1 = 419;
        public const int RF_KITADDREMOVE2 = 420;
        public const int RF_KITADDREMOVE3 = 421;
        public const int RF_KITCONFIRMSERIALREMOVE = 422;
        public const int RF_KITSERIALREMOVESCROLL = 423;
        public const int RF_KITSERIALFOREIGN = 424;
        public const int RF_KITSERIALSTATUSBAD = 425;
        public const int RF_KITSERIALCERTIFY = 426;
        public const int RF_KITASKHOMECRIB = 427;
        public const int RF_WOWRONGTASKBARCODE = 428;

        /// <summary>
        /// 429 to 432 are work-order codes, followed by checkout status reasons at 433 and 434.
        /// </summary>
        public const int RF_WORKORDERSTATUS = 429;
        public const int RF_WOTASKADDEDEX = 430;
        public const int RF_WOTASKDENIED = 431;
        public const int RF_WOTRACKDENIED = 432;
        public const int RF_CHECKSTATUSREASON = 433;
        public const int RF_CHECKBADSTATUSREASON = 434;
        public const int RF_WOLABORNOCLOSE = 435;
        /// <summary>
        /// The UGLYBIN and BIGBIN codes come in per-feature variants, for receive, transfer,
        /// checkout, locate, RETNEW and assign, and each variant is a separate number, so a check
        /// for one feature's variant does not cover the others.
        /// </summary>
        public const int RF_RECEIVEUGLYBIN = 436;
        public const int RF_TRANSFERUGLYBIN = 437;
        public const int RF_TRANSFERUGLYBIN1 = 438;
        public const int RF_CHECKUGLYBIN = 439;
        public const int RF_LOCATEUGLYBIN = 440;
        public const int RF_WOLABORWRONGCRAFT = 441;
        public const int RF_CHECKITEMBAD = 442;
        public const int RF_RECEIVEBIGBIN = 443;
        public const int RF_CHECKBIGBIN = 444;
        public const int RF_LOCATEBIGBIN = 445;
        public const int RF_TRANSFERBIGBIN = 446;
        public const int RF_TRANSFERBIGBIN1 = 447;
        public const int RF_RETNEWBADCRIB = 448;
        public const int RF_RETNEWCHANGECRIBBIN = 449;
        public const int RF_RETNEWBIGBIN = 450;
        public const int RF_RETNEWUGLYBIN = 451;
        public const int RF_RETNEWSPACE = 452;
        public const int RF_RETNEWSPACEOK = 453;
        public const int RF_RETNEWFULLOK = 454;
        public const int RF_RETNEWSPACEBAD = 455;
        public const int RF_RETNEWFULLBAD = 456;
        public const int RF_RETNEWNEXTITEMDULL = 457;
        public const int RF_TRANSFERCOMPLETESPACE = 458;
        public const int RF_TRANSFERSPACE = 459;
        public const int RF_TRANSFERSPACEOK = 460;
        public const int RF_TRANSFERFULLOK = 461;
        public const int RF_TRANSFERSPACEBAD = 462;
        public const int RF_TRANSFERFULLBAD = 463;
        public const int RF_KITLOT = 464;
        public const int RF_KITBADLOTNUMBER = 465;
        /// <summary>
        /// The NOPRIMARY codes likewise have one value per feature, 466 to 472, with transfer
        /// holding three of them, 468 to 470.
        /// </summary>
        public const int RF_LOCATENOPRIMARY = 466;
        public const int RF_RECEIVENOPRIMARY = 467;
        public const int RF_TRANSFERNOPRIMARY = 468;
        public const int RF_TRANSFERNOPRIMARY1 = 469;
        public const int RF_TRANSFERNOPRIMARYD = 470;
        public const int RF_CHECKNOPRIMARY = 471;
        public const int RF_RETNEWNOPRIMARY = 472;
        public const int RF_RETNEWCANNOTCREATE = 473;
        public const int RF_ISSUEWRONGCRIB = 474;
        public const int RF_INSPECTFAILEDITCUSTOMX = 475;
        public const int RF_ISSUEWARNCERTIFY = 476;
        /// <summary>
        /// The ASN receive codes run 477 to 481 in the order bad, closed, confirm, complete,
        /// failed.
        /// </summary>
        public const int RF_RECEIVEASNBAD = 477;
        public const int RF_RECEIVEASNCLOSED = 478;
        public const int RF_RECEIVEASNCONFIRM = 479;
        public const int RF_RECEIVEASNCOMPLETE = 480;
        public const int RF_RECEIVEASNFAILED = 481;
        public const int RF_ISSUESTOP = 482;
        public const int RF_TRANSFERBINDENIED = 483;
        public const int RF_RECEIVEBINDENIED = 484;
        public const int RF_KITOFFERTRANSFER = 485;
        public const int RF_KITWARNTRANSFERS = 486;
        public const int RF_KITSCHEDULEGOOD = 487;
        public const int RF_KITSCHEDULEBAD = 488;
        public const int RF_KITNOTCOMPLETETFR = 489;
        public const int RF_KITNOTCOMPLETESER = 490;
        public const int RF_KITCOMPLETEOK = 491;
        public const int RF_KITCOMPLETEALREADY = 492;
        public const int RF_ISSUEOOSRECORDED = 493;
        public const int RF_ISSUEOOSFAILED = 494;
        public const int RF_LINKSTART = 495;
        public const int RF_LINKSCROLL = 496;
        public const int RF_LINKUNSUPPORTED = 497;
        public const int RF_WOLABORENTERHOURS = 498;
        public const int RF_WOLABORENTERMINUTES = 499;
        public const int RF_WOLABORRECORDED = 500;
        /// <summary>
        /// Account codes for a locked-out, inactive or disabled login take 501 to 503; they are
        /// kept apart from RF_LOGINBAD and RF_LOGINNORIGHTS at 2 and 3.
        /// </summary>
        public const int RF_LOCKEDOUT = 501;
        public const int RF_LOGININACTIVE = 502;
        public const int RF_LOGINDISABLED = 503;
        /// <summary>
        /// The three NEWCERTDATE codes, 504 to 506, cover issue, checkout and status in that order.
        /// </summary>
        public const int RF_ISSUENEWCERTDATE = 504;
        public const int RF_CHECKOUTNEWCERTDATE = 505;
        public const int RF_STATUSNEWCERTDATE = 506;
        public const int RF_ISSUEODUEITEMDENY = 507;
        public const int RF_ISSUEODUEITEMWARN = 508;
        public const int RF_COUNTREASON = 509;
        public const int RF_COUNTBADREASON = 510;
        public const int RF_ADJUSTREASON = 511;
        public const int RF_ADJUSTBADREASON = 512;
        public const int RF_CALBYWHO = 513;
        public const int RF_WOCOMMENTSNOCLOSE = 514;

        /// <summary>
        /// Scrap codes fill 515 to 526 without a gap; the transfer and status reason pairs, 522
        /// with 523 and 524 with 525, each place the BAD code one above the prompt.
        /// </summary>
        public const int RF_SCRAPSTART = 515;
        public const int RF_SCRAPCONFIRM = 516;
        public const int RF_SCRAPBADSERIAL = 517;
        public const int RF_SCRAPNEXT = 518;
        public const int RF_SCRAPNOGAUGE = 519;
        public const int RF_SCRAPPEDALREADY = 520;
        public const int RF_SCRAPNOGO = 521;
        public const int RF_SCRAPREASONTRANS = 522;
        public const int RF_SCRAPBADREASONTRANS = 523;
        public const int RF_SCRAPREASONSTAT = 524;
        public const int RF_SCRAPBADREASONSTAT = 525;
        public const int RF_SCRAPFAILED = 526;

        /// <summary>
        /// Assign codes run from 527 to 554; 555 to 559 are checkout and cribbin codes, and assign
        /// resumes at 560.
        /// </summary>
        public const int RF_ASSIGNSTART = 527;
        public const int RF_ASSIGNDESTBIN = 528;
        public const int RF_ASSIGNSERIALIDCONFIRM = 529;
        public const int RF_ASSIGNCRIBBINCONFIRM = 530;
        public const int RF_ASSIGNINVALIDSERIAL = 531;
        public const int RF_ASSIGNALREADYASSIGNED = 532;
        public const int RF_ASSIGNINVALIDCRIBBIN = 533;
        public const int RF_ASSIGNBADSOURCE = 534;
        public const int RF_ASSIGNDESTITEM = 535;
        public const int RF_ASSIGNBADDESTCRIBBIN = 536;
        public const int RF_ASSIGNBADDESTITEM = 537;
        public const int RF_ASSIGNNOCRIBBINASSIGN = 538;
        public const int RF_ASSIGNDESTDENIED = 539;
        public const int RF_ASSIGNNOWHERE = 540;
        public const int RF_ASSIGNFISHYDESTINATION = 541;
        public const int RF_ASSIGNNOPRIMARY = 542;
        public const int RF_ASSIGNENTERNEWBIN = 543;
        public const int RF_ASSIGNNEXT = 544;
        public const int RF_ASSIGNFAILED = 545;
        public const int RF_ASSIGNCANNOTCREATE = 546;
        public const int RF_ASSIGNDESTSCROLL = 547;
        public const int RF_ASSIGNIFNEW = 548;
        public const int RF_ASSIGNIFNEWOREXISTING = 549;
        public const int RF_ASSIGNNOCREATEBIN = 550;
        public const int RF_ASSIGNUGLYBIN = 551;
        public const int RF_ASSIGNBIGBIN = 552;
        public const int RF_ASSIGNBADCRIB = 553;
        public const int RF_ASSIGNBADDESTCRIBBINITEM = 554;
        public const int RF_CHECKCONFIRMALTRETURN = 555;
        public const int RF_CHECKCANNOTCREATE = 556;
        public const int RF_CHECKFAILEDBINCREATION = 557;
        public const int RF_CHECKCRIBSPACENOTINAREA = 558;
        public const int RF_INVALIDCRIBBINPREFIX = 559;

        public const int RF_ASSIGNCRIBBINITEMFIRST = 560;
        public const int RF_ASSIGNCRIBBINITEMFAILED = 561;
        public const int RF_ASSIGNALTDESTITEM = 562;
        public const int RF_ASSIGNCRIBBINQTY = 563;
        public const int RF_ASSIGNBADQTY = 564;
        public const int RF_ASSIGNREASON = 565;
        public const int RF_ASSIGNBADREASON = 566;
        public const int RF_ASSIGNPROBLEM = 567;
        public const int RF_ASSIGNCRIBBINOK = 568;

        /// <summary>
        /// Codes for assigning serial IDs fill 569 to 575, ending with the failure code.
        /// </summary>
        public const int RF_ASSIGNSERIALIDS = 569;
        public const int RF_ASSIGNSERIALIDSCONFIRM = 570;
        public const int RF_ASSIGNSERIALIDSINVALIDSERIAL = 571;
        public const int RF_ASSIGNSERIALIDSALREADYASSIGNED = 572;
        public const int RF_ASSIGNSERIALIDSBADSOURCE = 573;
        public const int RF_ASSIGNSERIALIDSDESTDENIED = 574;
        public const int RF_ASSIGNSERIALIDSFAILED = 575;
        public const int RF_CHECKSCRAPREASONSTAT = 576;
        public const int RF_CHECKSCRAPBADREASONSTAT = 577;
        /// <summary>
        /// RFID codes begin at 578 and are split over several ranges: 578 to 610, 617 to 621, 736
        /// to 741, 765 to 770 and 778 to 783.
        /// </summary>
        public const int RF_RFIDMENU = 578;
        public const int RF_RFIDTESTSTART = 579;
        public const int RF_RFIDTESTSTOP = 580;
        public const int RF_RFIDASSIGNSTART = 581;
        public const int RF_RFIDASSIGNREADSERIAL = 582;
        public const int RF_RFIDASSIGNREADITEM = 583;
        public const int RF_RFIDASSIGNBADSERIAL = 584;
        public const int RF_RFIDASSIGNBADITEM = 585;
        public const int RF_RFIDASSIGNBADID = 586;
        public const int RF_RFIDASSIGNEDALREADY = 587;
        public const int RF_RFIDASSIGNTAGUSED = 588;
        public const int RF_RFIDASSIGNCONFIRMSERIAL = 589;
        public const int RF_RFIDASSIGNCONFIRMITEM = 590;
        public const int RF_RFIDASSIGNCONFIRMEMPL = 591;
        public const int RF_RFIDASSIGNNOTAGS = 592;
        public const int RF_RFIDASSIGNTOOMANYTAGS = 593;
        public const int RF_RFIDASSIGNFAILED = 594;
        public const int RF_RFIDASSIGNDOSERIAL = 595;
        public const int RF_RFIDFINDSTART = 596;
        public const int RF_RFIDFINDREADSERIAL = 597;
        public const int RF_RFIDFINDNOTAG = 598;
        public const int RF_RFIDFINDBADSERIAL = 599;
        public const int RF_RFIDFINDBADID = 600;
        public const int RF_RFIDMENU1 = 601;
        public const int RF_RFIDCOUNTSTART = 602;
        public const int RF_RFIDCOUNTNEWAPPEND = 603;
        public const int RF_RFIDCOUNTNEWSESSION = 604;
        public const int RF_RFIDCOUNTREADTAGS = 605;
        public const int RF_RFIDCOUNTREADING = 606;
        public const int RF_RFIDCOUNTDONE = 607;
        public const int RF_RFIDCOUNTSTORED = 608;
        public const int RF_RFIDCOUNTBADCRIB = 609;
        public const int RF_RFIDCOUNTVAGUECRIB = 610;

        /// <summary>
        /// Issue reservation codes run 611 to 616, with RF_ISSUERESNO after the RFID codes at 622.
        /// </summary>
        public const int RF_ISSUERESERVETOOBIG = 611;
        public const int RF_ISSUERESERVEBADSTATUS = 612;
        public const int RF_ISSUERESERVENOTEXIST = 613;
        public const int RF_ISSUERESERVENOEMPLOYEE = 614;
        public const int RF_ISSUERESERVENOGO = 615;
        public const int RF_ISSUERESERVEZERO = 616;
        public const int RF_RFIDASSIGNBADCRIBBIN = 617;
        public const int RF_RFIDASSIGNDISCARDTAG = 618;
        public const int RF_RFIDASSIGNREADCRIBBIN = 619;
        public const int RF_RFIDASSIGNCONFIRMCRIBBIN = 620;
        public const int RF_RFIDASSIGNTOOMANYTAGSX = 621;
        public const int RF_ISSUERESNO = 622;

        /// <summary>
        /// The value jumps from 622 to 700, so 623 to 699 are taken by no constant; the count
        /// reissue codes then run 700 to 709.
        /// </summary>
        public const int RF_COUNTREISSUE = 700;
        public const int RF_COUNTALREADYOWNED = 701;
        public const int RF_COUNTINACTIVEEMPLOYEE = 702;
        public const int RF_COUNTINVALIDEMPLOYEE = 703;
        public const int RF_COUNTNOREISSUEOPTION = 704;
        public const int RF_COUNTREISSUEDENIED = 705;
        public const int RF_COUNTREISSUENOTOUT = 706;
        public const int RF_COUNTREISSUECOMPLETE = 707;
        public const int RF_COUNTREISSUEDBEXCEPTION = 708;
        public const int RF_COUNTREISSUEFAILED = 709;
        public const int RF_ISSUEMAYBEREISSUED = 710;
        public const int RF_ISSUEALREADYOWNED = 711;
        public const int RF_CHECKTOCAL = 712;
        public const int RF_CHECKSTATUSREASONINCAL = 713;
        public const int RF_CHECKBADSTATUSREASONINCAL = 714;
        public const int RF_TRANSFERDELETE = 715;
        public const int RF_TRANSFERDELETEDONE = 716;
        public const int RF_TRANSFERDELETEFAIL = 717;
        /// <summary>
        /// Force-order codes take 718 to 722, placing the quantity prompt between the accepted and
        /// failure codes.
        /// </summary>
        public const int RF_FORCEORDERSTART = 718;
        public const int RF_FORCEORDERACCEPTED = 719;
        public const int RF_FORCEORDERQTY = 720;
        public const int RF_FORCEORDERFAIL = 721;
        public const int RF_FORCEORDERBADQTY = 722;
        public const int RF_COUNTTOLERANCEBAD = 723;
        public const int RF_EMPLOYEEINACTIVE = 724;
        public const int RF_RECEIVESOMEINSPECT = 725;
        public const int RF_RECEIVEINSPECTALL = 726;
        public const int RF_RECEIVEALLINSPECTCOMPLETED = 727;
        public const int RF_RECEIVEALLINSPECTNOTCOMPLETED = 728;
        public const int RF_LOCATEQUIKDEST = 729;
        public const int RF_LOCATEQUIKMORE = 730;
        public const int RF_LOCATEQUIKCOMPLETE = 731;
        public const int RF_LOCATEQUIKBAD = 732;
        public const int RF_LOCATEQUICKFAILED = 733;
        public const int RF_RECEIVESERIALIDSKIPPED = 734;
        public const int RF_RECEIVETOINSPECTSERIALIDSKIPPED = 735;
        public const int RF_RFIDASSIGNGETLOTNUMBER = 736;
        public const int RF_RFIDASSIGNLOTEXPIRED = 737;
        public const int RF_RFIDASSIGNLOTINACTIVE = 738;
        public const int RF_RFIDASSIGNBADLOTNUMBER = 739;
        public const int RF_RFIDASSIGNCONFIRMCRIBBINS = 740;
        public const int RF_RFIDASSIGNREADCRIBBINS = 741;


        /// <summary>
        /// RETURNEX codes fill 742 to 763 without a gap, starting right after the RFID cribbin
        /// codes end at 741.
        /// </summary>
        public const int RF_RETURNEXSTART = 742;
        public const int RF_RETURNEXITEM = 743;
        public const int RF_RETURNEXEMPLOYEE = 744;
        public const int RF_RETURNEXNEXT = 745;
        public const int RF_RETURNEXEXCEPTION = 746;
        public const int RF_RETURNEXFAILED = 747;
        public const int RF_RETURNEXNOCHECKOUTREC = 748;
        public const int RF_RETURNEXNOTCHECKOUTSTAT = 749;
        public const int RF_RETURNEXNOSERIAL = 750;
        public const int RF_RETURNEXNOCRIBBIN = 751;
        public const int RF_RETURNEXWRONGCRIB = 752;
        public const int RF_RETURNEXSERIALID = 753;
        public const int RF_RETURNEXNOTIMPLEMENTED = 754;
        public const int RF_RETURNEXQUANTITY = 755;
        public const int RF_RETURNEXBADQUANTITY = 756;
        public const int RF_RETURNEXNOEMPLOYEE = 757;
        public const int RF_RETURNEXSERIALNOTASSIGNED = 758;
        public const int RF_RETURNEXSERIALNOTMYCRIB = 759;
        public const int RF_RETURNEXINVALIDID = 760;
        public const int RF_RETURNEXNOITEM = 761;
        public const int RF_RETURNEXNOBINSEXIST = 762;
        public const int RF_RETURNEXTOOMANYBINS = 763;
        public const int RF_ISSUECONFIRMQUANTITY = 764;
        public const int RF_RFIDCOUNTONEBIN = 765;
        public const int RF_RFIDCOUNTNOTCRIBBIN = 766;
        public const int RF_RFIDCOUNTONEBINDONE = 767;
        public const int RF_RFIDCOUNTBADQUANTITY = 768;
        public const int RF_RFIDCOUNTPROBLEM = 769;
        public const int RF_RFIDCOUNTUNASSIGNED = 770;


        /// <summary>
        /// RF_VALIDATIONEXCEPTION is 771 and the work-order service codes run 772 to 776.
        /// </summary>
        public const int RF_VALIDATIONEXCEPTION = 771;
        public const int RF_WOSERVICESTART = 772;
        public const int RF_WOINVALIDASSET = 773;
        public const int RF_WOSERVICETEXT = 774;
        public const int RF_WOSERVICEFAILED = 775;
        public const int RF_WOSERVICEACCEPTED = 776;
        public const int RF_OUTSSTART = 777;
        public const int RF_RFIDMENU2 = 778;
        public const int RF_RFIDFODSTART = 779;
        public const int RF_RFIDFODSETUP = 780;
        public const int RF_RFIDFODSEARCH = 781;
        public const int RF_RFIDFODBADCRIB = 782;
        public const int RF_RFIDFODPARTIAL = 783;
        public const int RF_WOWORKSTARTEDALEADY = 784;
        public const int RF_WOWORKNOTSTARTEDYET = 785;
        public const int RF_KITXQUANTITYBAD = 786;
        public const int RF_KITNOCHANGE = 787;
        /// <summary>
        /// The lot-date prompts for day, month and year take 788 to 790 and their BAD counterparts
        /// take 791 to 793, so each is three above its prompt: 789 + 3 = 792 =
        /// RF_RECEIVEBADEXPIREMONTH. RF_RECEIVEBADEXPIREDATE at 794 covers the whole date.
        /// </summary>
        public const int RF_RECEIVELOTDAY = 788;
        public const int RF_RECEIVELOTMONTH = 789;
        public const int RF_RECEIVELOTYEAR = 790;
        public const int RF_RECEIVEBADEXPIREDAY = 791;
        public const int RF_RECEIVEBADEXPIREMONTH = 792;
        public const int RF_RECEIVEBADEXPIREYEAR = 793;
        public const int RF_RECEIVEBADEXPIREDATE = 794;
        public const int RF_CALCOLLECTNOTES = 795;
        public const int RF_CALCOLLECTNOTESPASS = 796;
        public const int RF_COUNTLOTNUMBER = 797;
        public const int RF_COUNTBADLOTNUMBER = 798;
        /// <summary>
        /// This flag and the next both start false; as fields they keep their value between steps
        /// until reset.
        /// </summary>
        private bool fRFIDOneBinCounted;
        private bool fRFIDUpdatedSerialLastCount;
        /// <summary>
        /// Device link held as an interface, so any class implementing IMobileClient can be stored
        /// here; it is null until assigned.
        /// </summary>
        private IMobileClient _device;
        /// <summary>
        /// These two fields take their types' default until assigned: null if the type is a class,
        /// a value with all fields zeroed if it is a struct.
        /// </summary>
        private HotStruct _hot;
        private PermStruct _perm;
        /// <summary>
        /// Explicitly null rather than an empty list, so code reading it must tell "not built yet"
        /// (null) apart from "built and empty".
        /// </summary>
        private List<int> _receivePODetailList = null;
        /// <summary>
        /// Ambig and ReviewIndex start at 0, which matches none of the RECEIVE_REVIEW_ values,
        /// since those begin at 1.
        /// </summary>
        private int MenuLevel, Ambig, ReviewIndex;  // Menu level:  6=top of the world, 7=someplace not much fun
        /// <summary>
        /// Two booleans declared together, both false until set.
        /// </summary>
        bool IssueBulkMode, fBulkOrder;
        /// <summary>
        /// Starts at 0 until set; it is distinct from the MAXMENUCHOICE constant of 32.
        /// </summary>
        private int TotalMenuChoices;
    }
}
