/*
 * Event argument types: VmEventArgs copies the fields of a received DataMessage, and
 * VmErrorEventArgs carries an error number, a description and a source.
 */
using System;

namespace Ralnotro.MatrixTCPIP
{
    public class VmEventArgs : EventArgs
    {
        public MessageID MessageID;
        public int DrawerID;
        public int ColID;
        public int RowID;
        public ErrorID ErrorID;
        public RejectID RejectID;
        public int CommandNum;
        public string MsgInfo;

        public VmEventArgs(DataMessage msg)
        {
            MessageID = msg.CommandID;
            DrawerID = msg.DrawerID;
            ColID = msg.ColID;
            RowID = msg.RowID;
            // MsgInfo is whatever the message type formats, and it is empty for types that do not
            // override PreparationMsgInfo.
            MsgInfo = msg.PreparationMsgInfo;
            // ErrorID and RejectID stay at the enum default unless the message is of the matching
            // subclass.
            if (msg is ErrorMessage)
                ErrorID = ((ErrorMessage)msg).GetErrorID;
            if (msg is RejectMessage)
                RejectID = ((RejectMessage)msg).GetRejectID;
            CommandNum = msg.CommandNumber;
        }

        public override string ToString()
        {
            string s = "Command Number: {0:D2}\nMessage ID: {1:D2}\nDrawer ID: {2:D2}\nColumn ID: {3:D2}\nRow ID: {4:D2}\nError ID: {5:D2}\nRejectID: {6:D2}";
            // Enums are cast to int so that D2 pads them; for example, command number 7 prints as
            // 07.
            return string.Format(s, CommandNum, (int)MessageID, DrawerID, ColID, RowID, (int)ErrorID, (int)RejectID);
        }
    }

    public class VmErrorEventArgs : EventArgs
    {
        public int ErrorID;
        public String Error;
        public String ErrSourceType;
        
        public VmErrorEventArgs(int errorID, String errDescription, String errSource)
        {
            ErrorID = errorID;
            Error = errDescription;
            ErrSourceType = errSource;
        }
        public override string ToString()
        {
            // Produces "source Error id: description", for example "Comm Error 5: timeout".
            return string.Format("{2} Error {0}: {1}", ErrorID, Error, ErrSourceType);
        }
    }
}
