using System;
using System.Collections.Generic;
using ValviVik.ATR.Hardware;

namespace ValviVik.ATR.MachineManagement.Hardware
{
    /// <summary>
    /// Marks hardware whose machine shows the items checked out of it.
    /// </summary>
    public interface IShowCheckoutItems
    {
    }

    /// <summary>
    /// A door or drawer lock.
    /// </summary>
    public interface ILockable : IMachineHardwareInterface
    {
        void Lock();

        void Unlock();

        /// <summary>
        /// Milliseconds the lock stays open after Unlock.
        /// </summary>
        int UnlockTime { get; set; }

        event Action<LockState> LockStateChanged;
    }

    /// <summary>
    /// A door switch: reports each change and answers whether the door is open.
    /// </summary>
    public interface IDoorSwitch : IMachineHardwareInterface
    {
        event Action<SwitchState> DoorSwitch;

        bool IsDoorOpen();
    }

    /// <summary>
    /// Hardware with doors or drawers that open one at a time or all together.
    /// </summary>
    public interface IOpenable
    {
        bool Open(string bin);

        bool OpenAll();

        int NumberOfOpenables { get; }
    }

    public interface IAlarm : IMachineHardwareInterface
    {
        /// <summary>
        /// Sounds the alarm for duration milliseconds.
        /// </summary>
        void PulseAlarm(int duration);
    }

    /// <summary>
    /// A light bar that shows the state of an RFID cabinet.
    /// </summary>
    public interface ILightBar
    {
        void AllItemsIn();

        void UnusableReturned(bool lightsOn);

        void ItemsOut();

        void ItemsOutAndOutOfCalibration();

        void ConnectivityChanged(bool connected);

        void ForeignTags(bool detected);

        bool UsingLights { get; }
    }

    /// <summary>
    /// Marks a machine whose items are taken after the issue is booked.
    /// </summary>
    public interface ITakeAfterIssue
    {
    }

    /// <summary>
    /// A tag that an RFID machine added to its list; a handler may throw the tag away.
    /// </summary>
    public class TagEventArgs : EventArgs
    {
        public TagEventArgs(RFIDTagInfo newTag, bool whoops)
        {
            NewTag = newTag;
            Whoops = whoops;
        }

        public RFIDTagInfo NewTag { get; private set; }

        /// <summary>
        /// True when the tag came back in right after it was taken out.
        /// </summary>
        public bool Whoops { get; private set; }

        public bool ThrowAwayTag { get; set; }
    }

    /// <summary>
    /// The tags that a rescan found gone.
    /// </summary>
    public class RescanEventArgs : EventArgs
    {
        public RescanEventArgs(List<RFIDTagInfo> inactiveTags)
        {
            InactiveTags = inactiveTags;
        }

        public List<RFIDTagInfo> InactiveTags { get; private set; }
    }

    /// <summary>
    /// Data to write into a tag's user memory.
    /// </summary>
    public class TagData
    {
        /// <summary>
        /// Separates the fields (serial, part number) written into user memory.
        /// </summary>
        public const char EncodingSeparator = '|';

        /// <summary>
        /// The tag to write; empty means the first tag the reader finds.
        /// </summary>
        public string EPC { get; set; }

        /// <summary>
        /// User memory words to write.
        /// </summary>
        public ushort[] UserData { get; set; }

        /// <summary>
        /// Access spec the reader uses for this write.
        /// </summary>
        public uint SpecId { get; set; }

        /// <summary>
        /// Write attempts left.
        /// </summary>
        public int Tries { get; set; }

        /// <summary>
        /// Text of user memory words: two characters a word, high byte first.
        /// </summary>
        public static string DecodeData(ushort[] data)
        {
            var chars = new char[data.Length * 2];
            for (int i = 0; i < data.Length; i++)
            {
                chars[2 * i] = (char)(data[i] >> 8);
                chars[2 * i + 1] = (char)(data[i] & 0xFF);
            }
            return new string(chars);
        }
    }

    /// <summary>
    /// The outcome of writing one TagData.
    /// </summary>
    public class TagWriteResultArgs : EventArgs
    {
        public TagData Data { get; set; }

        public bool WriteSuccess { get; set; }

        public string Message { get; set; }
    }

    public class HardwareEventArgs : EventArgs
    {
    }

    public class ActiveReaderAlarmEventArgs : EventArgs
    {
    }

    public class ActiveTagStatusChangeEventArgs : EventArgs
    {
    }

    /// <summary>
    /// What a tag's read count (RFIDTagInfo.Reply) says when it has not been reported yet.
    /// </summary>
    public enum ReplyState
    {
        NotReported
    }

    /// <summary>
    /// The reports an RFID cabinet sends to the ATR host.
    /// </summary>
    public enum ATRReportType
    {
        RFIDStart,
        RFIDMiddle,
        RFIDDoorClosed,
        RFIDEndReportDialog,
        RFIDStartOut,
        RFIDEndOut,
        RFIDStartIn,
        RFIDEndIn,
        RFIDNoTransaction,
        RFIDDoorOpened,
        RFIDHandShake,
        RFIDTakeInv,
        RFIDInit,
        RFIDRecall,
        RFIDDomestic,
        RFIDCabinetOpen,
        RFIDCabinetClosed,
        RFIDJump,
        Rescan
    }
}

namespace ValviVik.ATR.MachineManagement.Hardware.Legacy
{
    /// <summary>
    /// Older name of a weigh station's door switch.
    /// </summary>
    public interface ISwitch
    {
    }

    /// <summary>
    /// Older name of a weigh station's lock.
    /// </summary>
    public interface ILockMechanism
    {
    }
}
