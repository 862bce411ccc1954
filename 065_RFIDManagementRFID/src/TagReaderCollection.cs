/*
 * Combines several RFID readers behind one IRFIDTagReader: lifecycle calls go out to each
 * registered reader in turn, and each reader's tag-list and direction events are raised again as
 * this object's own. Two lock-guarded structures are shared between the event handlers and a
 * background health check: the reader list and a table of when each reader's IP was last heard
 * from. InitializeLPR is meant to run after readers are added. It drops readers that fail, keeps
 * the time source, and starts a 30-second timer. On each tick, readers that have gone quiet are
 * queried and restarted if they do not answer.
 */
using CommonResources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;
using ValviVik.ATR;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;

namespace RFIDManagement.RFID
{
    [FriendlyName("Multiple reader mode")]
    public class TagReaderCollection : IRFIDTagReader
    {
        /// <summary>
        /// How often should we re-Initialize a reader if it is not producing tags?
        /// </summary>
        static TimeSpan _minimumCheckTime = TimeSpan.FromSeconds(30);

        #region fields 
        /// <summary>
        /// Guarded by _readderSyncObject; added to only by AddReader, and shrunk by InitializeLPR,
        /// Dispose and DisposeLPR.
        /// </summary>
        List<IRFIDTagReader> _readers = new List<IRFIDTagReader>(); 
        Func<DateTime> _timeGetter;
        object _checkinLock = new object();
        /// <summary>
        /// Keyed by reader IpAddress and written on every tag event and every successful check-in.
        /// A reader has no entry until one of those happens, so CheckInWithReaders never looks at
        /// it before then.
        /// </summary>
        Dictionary<string, DateTime> _readerCheckinTimes = new Dictionary<string, DateTime>();

        #endregion

        public TagReaderCollection()
        {
            ReaderName = "Reader Collection";
        }

        public event Action<IRFIDTagReader, List<RFIDTagInfo>> TagListChanged;

        public event Action<RFIDTagDirection> TagDirectionEvent;

        public IEnumerable<IRFIDTagReader> Readers
        {
            get { return _readers; }
        }

        /// <summary>
        /// Runs from the timer; finds readers that have gone quiet, asks each for its info and
        /// restarts any that do not answer.
        /// </summary>
        private void CheckInWithReaders()
        {
            List<IRFIDTagReader> notAnswered;

            lock (_checkinLock)
            {
                notAnswered = new List<IRFIDTagReader>(_readerCheckinTimes
                    .SelectMany(o => GetReaders(), (o, p) => new { o, p })
                    .Where(e => 
                        {
                            var difference = DateTime.Now.Subtract(e.o.Value);
                            return difference > _minimumCheckTime;
                        })
                    .Where(e => e.o.Key.Equals(e.p.IpAddress))
                    .Select(e=>e.p));
            }

            foreach (var reader in notAnswered)
            {
              try
              {
                string info = String.Empty;
                // No info means a full restart: stop, release and re-initialize with the stored
                // time source. If re-initializing fails, the timestamp stays old, so the reader is
                // tried again on the next tick.
                if (!reader.GetReaderInfo(out info))
                {
                    reader.StopHarvesting();
                    reader.DisposeLPR();
                    if (reader.InitializeLPR(_timeGetter))
                    {
                        lock (_checkinLock)
                        {
                            _readerCheckinTimes[reader.IpAddress] = DateTime.Now;
                        }
                        // Harvesting starts on the thread pool so a slow reader does not hold up
                        // the timer thread or the rest of the loop.
                        ThreadPool.QueueUserWorkItem(ReaderStartHarvesting, reader);
                    }
                }
                else
                {
                    lock (_checkinLock)
                    {
                        _readerCheckinTimes[reader.IpAddress] = DateTime.Now;
                    }
                }
              }
              catch (Exception ex)
              {
                  // Caught per reader so one failure does not stop the others from being checked.
                  MachineManager.OnLogEvent(this, "Unable to check in with RFID reader at IP {0}\r\n{1}", reader.IpAddress, ex);
              }
            }
        }

        /// <summary>
        /// Failures are only logged; failing readers stay in the list and the result is true in
        /// every case.
        /// </summary>
        public bool Initialize()
        {
            foreach (var reader in GetReaders())
            {
                try
                {
                    if (!reader.Initialize())
                        MachineManager.OnLogEvent(this, "Unable to initializae RFID reader at IP {0}", reader.IpAddress);
                }
                catch (Exception ex)
                {
                    MachineManager.OnLogEvent(this, "Unable to initializae RFID reader at IP {0}\r\n{1}",reader.IpAddress,ex);
                }
            }
            return true;
        }
        #region IRFIDTagReader Members
        private void reader_TagListChanged(IRFIDTagReader reader, List<RFIDTagInfo> obj)
        {

            lock (_checkinLock)
            {
                // The timestamp is refreshed before forwarding, which is what keeps an active
                // reader out of the check-in restart path.
                _readerCheckinTimes[reader.IpAddress] = DateTime.Now;
            }
            if (TagListChanged != null)
                TagListChanged(reader, obj);
        }

        /// <summary>
        /// Each reader starts on its own pool work item, so this returns before harvesting begins,
        /// and errors are reported from ReaderStartHarvesting, not thrown here.
        /// </summary>
        public void StartHarvesting()
        {
            foreach (var reader in GetReaders())
            {
                ThreadPool.QueueUserWorkItem(ReaderStartHarvesting, reader);
            }
        }

        object _readderSyncObject = new object();
        /// <summary>
        /// The lock is held for the whole enumeration and released when the foreach ends or is
        /// disposed, so callers run reader methods while holding it and AddReader on another thread
        /// waits.
        /// </summary>
        IEnumerable<IRFIDTagReader> GetReaders()
        {
            lock (_readderSyncObject)
            {
                foreach (var r in _readers)
                {
                    yield return r;
                }
            }
        }
        private void ReaderStartHarvesting(object o)
        {
            // Takes object to fit the thread-pool callback; anything that is not a reader is
            // ignored.
            var reader = o as IRFIDTagReader;
            if (reader != null)
            {
                try
                {
                    reader.StartHarvesting();
                }
                catch (Exception ex)
                {
                    MachineManager.GlobalManager.OnMachineError(String.Format(ATRMessage.Unable_to_start_harvesting_on_reader_0, reader.IpAddress), ex);
                }
            }
        }

        public void StopHarvesting()
        {
            foreach (var reader in GetReaders())
            {

                try
                {
                    reader.StopHarvesting();
                }
                catch (Exception ex)
                {
                    MachineManager.GlobalManager.OnMachineError(String.Format(ATRMessage.Unable_to_stop_harvesting_on_reader_0, reader.IpAddress),ex);
                }
            }
        }

        public void PurgeTags()
        {
            // Unlike start and stop, there is no try/catch here, so a throwing reader ends the
            // loop for the readers after it; the same holds for suspend and resume.
            foreach (var reader in GetReaders())
            {
                reader.PurgeTags();
            }
        }

        public void SuspendHarvesting()
        {
            foreach (var reader in GetReaders())
            {
                reader.SuspendHarvesting();
            }
        }

        public void ResumeHarvesting()
        {
            foreach (var reader in GetReaders())
            {
                reader.ResumeHarvesting();
            }
        }

        /// <summary>
        /// Subscribes to tag events for every reader, and to direction events only when the reader
        /// implements IReportTagDirection.
        /// </summary>
        public void AddReader(IRFIDTagReader reader)
        {
            lock (_readderSyncObject)
            {
                _readers.Add(reader);
                reader.TagListChanged += new Action<IRFIDTagReader, List<RFIDTagInfo>>(reader_TagListChanged);
                if (reader is IReportTagDirection)
                {
                    (reader as IReportTagDirection).TagDirectionEvent+=new Action<RFIDTagDirection>(DirectionReader_TagDirectionEvent);
                }
            }
        }

        private void DirectionReader_TagDirectionEvent(RFIDTagDirection obj)
        {
            if (TagDirectionEvent != null)
                TagDirectionEvent(obj);
        }

        public IEnumerable<string> GetIpAddresses()
        {
           // Lazy: the reader lock is taken only when the caller enumerates the result.
           return GetReaders().Select(o => o.IpAddress);
        }

        public void Dispose()
        {
            foreach (var reader in GetReaders())
            {
                reader.Dispose();
            }
            lock (_readderSyncObject)
            {
                _readers.Clear();
            }
        }

        public string ReaderName { get; set; }

        public string IpAddress 
        {
            // Fixed text for the whole group; the setter ignores any value.
            get { return "Multiple Readers"; }
            set { }
        }

        public void SetTransmitPower(int someValue)
        {
            throw new NotSupportedException();
        }

        public int GetTransmitPower()
        {
            throw new NotSupportedException();
        }

        public bool InitializeLPR(Func<DateTime>timeGetter)
        {
            // Stored so CheckInWithReaders can re-initialize readers with the same time source.
            _timeGetter = timeGetter;
            var badRdrs = new List<IRFIDTagReader>();
            foreach (var reader in GetReaders())
            {
                try
                {
                    if (!reader.InitializeLPR(timeGetter))
                    {
                        MachineManager.OnLogEvent(this, "Unable to initializae RFID reader at IP {0}...REMOVING FROM READER LIST", reader.IpAddress);
                        badRdrs.Add(reader);
                    }
                }
                catch (Exception)
                {
                    MachineManager.OnLogEvent(this, "Unable to initializae RFID reader at IP {0}...REMOVING FROM READER LIST", reader.IpAddress);
                    badRdrs.Add(reader);
                }
            }
            // Removal waits until after the loop because changing _readers while GetReaders is
            // still enumerating it would break the iteration. Errors from DisposeLPR are
            // discarded.
            foreach (var item in badRdrs)
            {
                try
                {
                    lock (_readderSyncObject) { _readers.Remove(item); }
                    item.DisposeLPR();
                }
                catch { }
            }

            // Fires every 30000 ms on a pool thread, matching _minimumCheckTime, to drive
            // CheckInWithReaders.
            var t = new System.Timers.Timer(30000);
            t.Elapsed += t_Elapsed;
            t.Start();
            return true;
        }

        void t_Elapsed(object sender, ElapsedEventArgs e)
        {
            CheckInWithReaders();
        }

        /// <summary>
        /// Adds one line per reader that answers. For example, with two readers where only one
        /// answers, info has one line and the result is true; with none answering it is empty and
        /// false.
        /// </summary>
        public bool GetReaderInfo(out string info)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var reader in GetReaders())
            {
                try
                {
                    string str = string.Empty;
                    if (reader.GetReaderInfo(out str))
                        sb.AppendLine(String.Format("Reader {0} at {2} : {1}",reader.ReaderName,str,reader.IpAddress));
                }
                catch (Exception)
                {
                    MachineManager.OnLogEvent(this, "Unable to get info from RFID reader at IP {0}", reader.IpAddress);
                }
            }
            info = sb.ToString();
            MachineManager.OnLogEvent(this, info);
            return String.IsNullOrEmpty(info) ? false : true;
        }

        /// <summary>
        /// Clears the list as well, so later StartHarvesting or GetReaderInfo calls do nothing
        /// until readers are added again.
        /// </summary>
        public void DisposeLPR()
        {
            foreach (var reader in GetReaders())
            {
                reader.DisposeLPR();
            }
            lock (_readderSyncObject)
            {
                _readers.Clear();
            }
        }

        public bool ReaderOk
        {
            get;set;
        }
        public bool SinglePassRead
        {
            get { return false; }
        }

        public event EventHandler<TagReaderEventArgs> ReaderEvent;

        public event EventHandler<DomesticTagRequestEventArgs> DomesticTagRequest;

        #endregion
    }
}
