using System;


namespace Ralnotro.MatrixTCPIP
{
    /// <summary>
    /// Callbacks raised by the communication layer for message, acknowledgement and error events.
    /// </summary>
    public interface ICommHandler
    {
        void OnMessageError(DataMessage msg);
        void OnMessageReceived(DataMessage msg);
        void OnMessageSent(DataMessage msg);
        void OnAckReceived(ACKMessage ack);
        void OnAckSent(ACKMessage ack);
        void OnError(Exception ex);
        /// <summary>
        /// Three parameterless notifications for an incoming frame with a bad format, a bad server
        /// connection, or a bad checksum.
        /// </summary>
        void OnWrongFormat();
        void OnWrongConnectionServer();
        void OnWrongChecksum();
        /// <summary>
        /// errID holds an ErrorID or RejectID value cast to int; the parameter name "decription" is
        /// part of the contract as written.
        /// </summary>
        void OnDllError(int errID, string decription, string sourceType);

    }
    /// <summary>
    /// Message ID
    /// </summary>
    public enum MessageID : int
    {
        /// <summary>
        /// הודעה פנימית
        /// </summary>
        None = 0,
        /// <summary>
        /// בקשה לפתיחת זיג פייג
        /// </summary>
        OpenBin = 0x05,
        /// <summary>
        /// בקשה לפתיחת כל הזיג פייגים
        /// </summary>
        OpenAllBins = 0x6,
        /// <summary>
        /// בקשה לפתיחת מגרת מכשיר בודד
        /// </summary>
        OpenSingleDrawer = 0x0A,
        /// <summary>
        /// בקשה לאיפוס של בקר מרכזי
        /// </summary>
        Reset = 0x1E,
        /// <summary>
        /// בקשה לקבלת סטטוס של בקר מרכזי
        /// </summary>
        StatusRequest = 0x2D,
        /// <summary>
        /// בקשה לניקוי חוצץ הודעת סטטוס
        /// </summary>
        ClearBuffer = 0x2E,
        /// <summary>
        /// בקשה לקבלת מספר גרסה
        /// </summary>
        CtrlVersionRequest = 0x2F,
        /// <summary>
        /// בקשה לפתיחת זיג-פייגים מוכנים
        /// </summary>
        PreOpenGridBins = 0x3a,
        /// <summary>
        /// בקשה לפתיחת תאים מהתצוגה
        /// </summary>
        OpenGridCompartments = 0x3b,
        /// <summary>
        /// בקשה לקבלת סטטוס של מגרות
        /// </summary>
        DrawersStatusRequest = 0x49,
        /// <summary>
        /// הודעה להתחלת תהליך פתיחת ז-פ וסגירה
        /// </summary>
        Ready = 0x3C,
        /// <summary>
        /// הודעה על פתיחת מגרה בודדת
        /// </summary>
        DrawerOpen = 0x3D,
        /// <summary>
        /// הודעה על סגירת מגרה בודדת
        /// </summary>
        DrawerClosed = 0x3E,
        /// <summary>
        /// מגרה נשארה סגורה
        /// </summary>
        DrawerRemainedClosed = 0x41,
        /// <summary>
        /// מגרה/תא/שורה שנפתחו כבר
        /// </summary>
        Reject = 0x46,
        /// <summary>
        /// הודעה על שגיאה
        /// </summary>
        Error = 0x47,
        /// <summary>
        /// דגלים סטטיים
        /// </summary>
        Status = 0x50,
        /// <summary>
        /// מספר גירסה
        /// </summary>
        CtrlVersion = 0x51,
        /// <summary>
        /// ז.פ. לא נפתח
        /// </summary>
        BinNotOpen = 0x55,
        /// <summary>
        /// ז.פ. לא מאושר
        /// </summary>
        BinNotActivated = 0x58,
        /// <summary>
        /// דגלים סטטיים של מגרות
        /// </summary>
        DrawersStatusMessage = 0x59
    }
    /// <summary>
    /// מספר "סיבה" עבור הודעות סירוב
    /// </summary>
    public enum RejectID : int
    {
        /// <summary>
        /// RejectID values 0 to 8 match ErrorID 0 to 8 one for one, so a reject reason can be cast
        /// to ErrorID without changing its number.
        /// </summary>
        No_Reject = 0,
        /// <summary>
        /// פקודה לא ידועה - הודעה התקבלה קצרה מ-5 בתים
        /// </summary>
        Unknown_Command = 1,
        /// <summary>
        /// מקט מגרה שנשלח אל CPU
        /// </summary>
        Wrong_Drawer_Id = 2,
        /// <summary>
        /// מגרה שנדרשה לא מחוברת
        /// </summary>
        Drawer_not_pressent = 3,
        /// <summary>
        /// מגרה שנדרשה פתוחה/לא מוכנה/תפסת - לא אישרה "סגירה"
        /// </summary>
        Drawer_is_not_close_one_or_more = 4,
        /// <summary>
        /// מגרה שנדרשה עדיין פתוחה מפקודת פתיחה קודמת
        /// </summary>
        Drawer_requested_Not_Closed = 5,
        /// <summary>
        /// כרטיס מקשר למגרות לא מגיב
        /// </summary>
        No_communication_with_distributor_card = 6,
        /// <summary>
        /// פתיחת תא לא חוקי במגרה
        /// </summary>
        Wrong_Compartment_Id = 7,
        /// <summary>
        /// פתיחת שורה לא חוקית במגרה
        /// </summary>
        Wrong_Row_Id = 8
    }
    /// <summary>
    /// מספר "סיבה" עבור הודעות שגיאה
    /// </summary>
    public enum ErrorID : int
    {
        /// <summary>
        /// This overlaps RejectID on 0 to 8. ErrorID has two "none" values, No_Reject = 0 and
        /// No_error = 200, and checks for no error must take both into account.
        /// </summary>
        No_Reject = 0,
        /// <summary>
        /// פקודה לא ידועה - הודעה התקבלה קצרה מ-5 בתים
        /// </summary>
        Unknown_Command = 1,
        /// <summary>
        /// מקט מגרה שנשלח אל CPU
        /// </summary>
        Wrong_Drawer_Id = 2,
        /// <summary>
        /// מגרה שנדרשה לא מחוברת
        /// </summary>
        Drawer_not_pressent = 3,
        /// <summary>
        /// מגרה שנדרשה פתוחה/לא מוכנה/תפסת - לא אישרה "סגירה"
        /// </summary>
        Drawer_is_not_close = 4,
        /// <summary>
        /// מגרה שנדרשה עדיין פתוחה מפקודת פתיחה קודמת
        /// </summary>
        Drawer_requested_Not_Closed = 5,
        /// <summary>
        /// כרטיס מקשר למגרות לא מגיב
        /// </summary>
        No_communication_with_distributor_card = 6,
        /// <summary>
        /// פתיחת תא לא חוקי במגרה
        /// </summary>
        Wrong_Compartment_Id = 7,
        /// <summary>
        /// פתיחת שורה לא חוקית במגרה
        /// </summary>
        Wrong_Row_Id=  8,
        /// <summary>
        /// Codes from 200 to 207 are controller hardware fault reasons. They stay apart from the 0
        /// to 8 reject reasons, so the two groups do not collide.
        /// </summary>
        No_error = 200,
        /// <summary>
        /// שגיאת קצר בנעילת תאים
        /// </summary>
        Compartment_Solenoid_Short_Circuit = 201,
        /// <summary>
        /// שגיאת קצר בנעילת ז.פ.
        /// </summary>
        Locker_Solenoid_Short_Circuit = 202,
        /// <summary>
        /// שגיאת תקשורת Watchdog בין מעבד מרכזי ובקרי מגרות
        /// </summary>
        Watchdog_Timeout_Occurred_cpu = 203, 
        /// <summary>
        /// שגיאת תקשורת Watchdog בין מעבד מרכזי ובקרי מגרות
        /// </summary>
        Watchdog_Timeout_Occurred_distributur = 204,
        /// <summary>
        /// מגרה לא סגורה בזמן הפעלת ז-פ
        /// </summary>
        Drawer_Is_Not_Closed_After_Power_Up = 205,
        /// <summary>
        /// התקשורת עם בקרי מגרות לא הסתיימה בזמן
        /// </summary>
        Communication_to_Distribution_failed = 206,
        /// <summary>
        /// התקשורת עם ממיר I2C (עבור בקר תאוקד) נכשלה
        /// </summary>
        I2C_communication_failled = 207,
        /// <summary>
        /// The 300 range holds communication-level failures on the host side, such as no link, bad
        /// format, or a missing acknowledgement.
        /// </summary>
        None_communication_with_Matrix = 300,
        Wrong_Command_Format = 301,
        None_acknowledge_on_message = 302,
        /// <summary>
        /// ניסיון לפתוח מגירה בכח - ללא הוצאת טרט
        /// </summary>
        Attempt_to_open_drawer_aggressively = 1500,
        /// <summary>
        /// נפתח תא שלא ידנית
        /// </summary>
        Compartment_Was_Opened_Unpredictably = 1501

    }
    /// <summary>
    /// Log Data
    /// </summary>
    public enum LogDataType : int
    {
        /// <summary>
        /// The values rise with severity, so a comparison such as "&gt;= Error" picks out both
        /// errors and exceptions.
        /// </summary>
        Info = 0,
        Warning = 1,
        Error = 2,
        Exception = 3
    }
}
