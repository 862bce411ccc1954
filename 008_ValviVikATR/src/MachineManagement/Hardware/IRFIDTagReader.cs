using System;
using System.Collections.Generic;
using ValviVik.ATR.Hardware;

namespace ValviVik.ATR.MachineManagement.Hardware
{
    /// <summary>
    /// An RFID reader plug-in. Machines and the LPR service harvest tags through it; the reader
    /// reports the full list of tags it currently sees through TagListChanged.
    /// </summary>
    public interface IRFIDTagReader : IDisposable
    {
        event Action<IRFIDTagReader, List<RFIDTagInfo>> TagListChanged;

        /// <summary>
        /// Communication, recovery and harvest start/stop events of the reader.
        /// </summary>
        event EventHandler<TagReaderEventArgs> ReaderEvent;

        /// <summary>
        /// Raised when the reader needs the domestic tag list of its machine.
        /// </summary>
        event EventHandler<DomesticTagRequestEventArgs> DomesticTagRequest;

        bool Initialize();

        /// <summary>
        /// Prepares the reader for Last Point Read use; timeGetter gives the time stamped on sightings.
        /// </summary>
        bool InitializeLPR(Func<DateTime> timeGetter);

        void DisposeLPR();

        void StartHarvesting();

        void StopHarvesting();

        void PurgeTags();

        void SuspendHarvesting();

        void ResumeHarvesting();

        void SetTransmitPower(int someValue);

        int GetTransmitPower();

        bool GetReaderInfo(out string info);

        string ReaderName { get; set; }

        string IpAddress { get; set; }

        bool ReaderOk { get; set; }

        /// <summary>
        /// True when one pass of the reader gives the complete tag list.
        /// </summary>
        bool SinglePassRead { get; }
    }

    /// <summary>
    /// Carries a reader's communication, recovery or harvest event.
    /// </summary>
    public class TagReaderEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Raised by a reader that asks for its machine's domestic tag list.
    /// </summary>
    public class DomesticTagRequestEventArgs : EventArgs
    {
    }
}
