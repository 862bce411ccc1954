/*
 * Gives the RF_MODE_* mode numbers a second set of names: Modes names each mode once, and RFMgr
 * adds the names that the security check and the status display use. Several RFMgr names resolve
 * to one value; RF_ISSUE and RF_USERISSUE are both ISSUE_MODE. Because C# does not allow duplicate
 * case labels, one switch can list only one of those names. The file also fixes the action number
 * of the main menu and the reply strings of the function keys that the handlers compare against.
 */
namespace ValviVik.CribMaster.Mobile
{
    /// <summary>
    /// The values of RFMgr.CurrentMode (RFMgr.RF_MODE_*) under the names the menu and the status
    /// lines use.
    /// </summary>
    public static class Modes
    {
        /// <summary>
        /// Each constant is bound at compile time to its RF_MODE_* value, so a change there changes
        /// these names as well.
        /// </summary>
        public const int ISSUE_MODE = RFMgr.RF_MODE_ISSUE;
        public const int RETURN_MODE = RFMgr.RF_MODE_RETURN;
        public const int RECEIVE_MODE = RFMgr.RF_MODE_RECEIVE;
        public const int COUNT_MODE = RFMgr.RF_MODE_COUNT;
        public const int KIT_MODE = RFMgr.RF_MODE_KIT;
        public const int GETKIT_MODE = RFMgr.RF_MODE_GETKIT;
        public const int CAL_MODE = RFMgr.RF_MODE_CALIBRATE;
        public const int RELOCATE_MODE = RFMgr.RF_MODE_RELOCATE;
        public const int TRANSFER_MODE = RFMgr.RF_MODE_TRANSFER;
        public const int ADJUST_MODE = RFMgr.RF_MODE_ADJUST;
        public const int INSPECT_MODE = RFMgr.RF_MODE_INSPECT;
        public const int NEWSTYLE_RETURN_MODE = RFMgr.RF_MODE_RETURNNEW;
        public const int WORKORDER_MODE = RFMgr.RF_MODE_WO;
        public const int LINKS_MODE = RFMgr.RF_MODE_LINKS;
        public const int SCRAP_MODE = RFMgr.RF_MODE_SCRAP;
        public const int ASSIGN_MODE = RFMgr.RF_MODE_ASSIGN;
        public const int FORCE_ORDER_MODE = RFMgr.RF_MODE_FORCEORDER;
        public const int RFID_MODE = RFMgr.RF_MODE_RFID;
        public const int RETURN_EXPRESS_MODE = RFMgr.RF_MODE_RETURNEX;
        public const int SERVICE_ORDER_MODE = RFMgr.RF_MODE_WOSERVICE;
        public const int REVIEW_CHECKOUTS_MODE = RFMgr.RF_MODE_OUTS;
    }

    public partial class RFMgr
    {
        // CurrentMode values under the names that the security check and the status display use
        public const int RF_ITEMSCAN = RF_MODE_LOGIN;
        /// <summary>
        /// Operation names and "user" permission names for the same mode share one value, so a
        /// check on either one matches the other.
        /// </summary>
        public const int RF_ISSUE = Modes.ISSUE_MODE;
        public const int RF_USERISSUE = Modes.ISSUE_MODE;
        public const int RF_USERRETURN = Modes.RETURN_MODE;
        public const int RF_USERRECEIVE = Modes.RECEIVE_MODE;
        public const int RF_RECEIVE = Modes.RECEIVE_MODE;
        public const int RF_USERCOUNT = Modes.COUNT_MODE;
        public const int RF_USERASSEMBLE = Modes.KIT_MODE;
        public const int RF_KITMOVE = Modes.KIT_MODE;
        public const int RF_USERDISASSEMBLE = Modes.GETKIT_MODE;
        public const int RF_USERCERT = Modes.CAL_MODE;
        public const int RF_CALIBRATE = Modes.CAL_MODE;
        public const int RF_USERXFERITEM = Modes.RELOCATE_MODE;
        public const int RF_RELOCATE = Modes.RELOCATE_MODE;
        public const int RF_USERXFER = Modes.TRANSFER_MODE;
        public const int RF_TRANSFER = Modes.TRANSFER_MODE;
        public const int RF_USERADJUST = Modes.ADJUST_MODE;
        public const int RF_ADJUST = Modes.ADJUST_MODE;
        public const int RF_USERRECEIVEEXISTING = Modes.INSPECT_MODE;
        /// <summary>
        /// Receiving transfers and receiving existing items both run in inspect mode.
        /// </summary>
        public const int RF_TRANSFER_RECEIVE = Modes.INSPECT_MODE;
        public const int RF_USERRETURNEXISTING = Modes.NEWSTYLE_RETURN_MODE;
        public const int RF_LINK = Modes.LINKS_MODE;
        public const int RF_SERIAL_EDIT = Modes.SCRAP_MODE;
        public const int RF_ASSIGN = Modes.ASSIGN_MODE;
        public const int RF_FORCEORDER = Modes.FORCE_ORDER_MODE;
        public const int RF_RFIDTAG = Modes.RFID_MODE;
        public const int RF_SERVICE_REQUEST = Modes.SERVICE_ORDER_MODE;
        public const int RF_CHECKOUT = Modes.REVIEW_CHECKOUTS_MODE;

        // actions: the main menu, issue's first screen (the employee), back to the next bin to count
        public const int RF_MAIN = 6;
        public const int RF_MENUDISPLAY = 6;
        /// <summary>
        /// Issue begins with the employee prompt, so "enter item" resolves to that action.
        /// </summary>
        public const int RF_ISSUEENTERITEM = RF_EMPLOYEE;
        /// <summary>
        /// Leaving a count returns to the prompt for the next crib bin, not to the menu.
        /// </summary>
        public const int RF_COUNTEXIT = RF_COUNTCRIBBIN;

        // the function keys as a reply starts with them, and the line break of a screen
        public const string RF_F1 = "*1";
        public const string RF_F2 = "*2";
        public const string RF_F3 = "*3";
        public const string RF_F4 = "*4";
        /// <summary>
        /// The line break the display strings put between the lines of a screen.
        /// </summary>
        public const string crlf = "\r\n";
    }
}
