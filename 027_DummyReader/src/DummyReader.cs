/*
 * Simulates an RFID tag reader that reports a random, user-editable list of fake tags. Initialize
 * opens a monitor form on the UI thread and creates a 750 ms timer. StartHarvesting starts the
 * timer, and each tick refreshes some tags' LastSeen and raises TagListChanged with a copy of the
 * list. AddItems, RemoveItems and ThrowAnError change what later ticks report. Initialize must run
 * before the harvesting methods, since they use the timer it creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ValviVik.ATR.MachineManagement.Hardware;

using ValviVik.ATR.Hardware;
using System.Threading;

namespace DummyReader
{
    public class DummyReader : IRFIDTagReader, IDisposable
    {
        List<RFIDTagInfo> _tags = new List<RFIDTagInfo>();
        bool _continue = true;

        public event Action<IRFIDTagReader, List<RFIDTagInfo>> TagListChanged;

        System.Timers.Timer _timer;
        public bool Initialize()
        {
            ReaderOk = true;
            // Needs at least one open form; Invoke runs the delegate on that form's UI thread and
            // waits until the monitor window is shown.
            System.Windows.Forms.Application.OpenForms[0].Invoke(new Action<DummyReader>(state =>
                {

                    MyDummyReaderMonitor fm = new MyDummyReaderMonitor(state);
                    fm.Show();
                }), this);
            _timer = new System.Timers.Timer(750);
            _timer.Elapsed += _timer_Elapsed;
            return true;
        }

        bool _throwError = false;
        /// <summary>
        /// Each tick first throws once if ThrowAnError was called, then clears the flag so only
        /// that one tick fails.
        /// </summary>
        void _timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (_throwError)
            {
                _throwError = false;
                throw new Exception("This is a test exception.  I'm just doing what I'm told");
            }
            if (TagListChanged != null)
            {
                for (int i = 0; i < _tags.Count; i++)
                {
                    // Each tag gets a fresh LastSeen with probability about two thirds, so some
                    // tags appear to go unseen between ticks.
                    if (r.NextDouble() > .333333333333)
                    {
                        _tags[i].LastSeen = DateTime.Now;
                    }
                }
                // A new list is passed so handlers never hold the live _tags list that AddItems
                // and RemoveItems change.
                TagListChanged(this, new List<RFIDTagInfo>(_tags));
            }
        }
        /// <summary>
        /// Loop with the same behaviour as the timer tick, repeating every 750 ms until _continue
        /// is false.
        /// </summary>
        void Harvest()
        {
            while (_continue)
            {
                if (_throwError)
                {
                    _throwError = false;
                    throw new Exception("This is a test exception.  I'm just doing what I'm told");
                }
                if (TagListChanged != null)
                {
                    for (int i = 0; i < _tags.Count; i++)
                    {
                        if (r.NextDouble() > .333333333333)
                        {
                            _tags[i].LastSeen = DateTime.Now;
                        }
                    }
                    TagListChanged(this, new List<RFIDTagInfo>(_tags));
                }

                System.Threading.Thread.Sleep(750);
            }
        }
        public void StartHarvesting()
        {
            _timer.Start();
        }

        public string IpAddress
        {
            get { return "localHost"; }
            set { }
        }

        void StartHarvestingAsync()
        {
            ThreadPool.QueueUserWorkItem(Harvest);
        }
        public void ThrowAnError()
        {
            _throwError = true;
        }

        void Harvest(object o)
        {
            Harvest();
        }
        public void StopHarvesting()
        {
            // Clearing _continue ends the Harvest loop after its current sleep; the timer is
            // stopped directly.
            _continue = false;
            _timer.Stop();
        }

        public void PurgeTags()
        {
        }

        public void RemoveItems(int num)
        {
            // Removes from the front, oldest first, and stops early once the list is empty, so a
            // num larger than the count is fine.
            for (int i = 0; i < num && _tags.Count > 0; i++)
            {
                _tags.RemoveAt(0);
            }
        }


        public void AddItems(int num)
        {
            for (int i = 0; i < num; i++)
            {
                // Each id is 24 characters taken from the endless hex-character sequence.
                var info = new RFIDTagInfo(new string(RandomHexCharacters().Take(24).ToArray()));
                _tags.Add(info);
            }
        }

        private static System.Random r = new System.Random();
        /// <summary>
        /// Seeded with 0, so the same sequence of tag ids is produced on every run.
        /// </summary>
        public static Random rand = new Random(0);
        static IEnumerable<char> RandomHexCharacters()
        {
            while (true)
            {
                // The upper bound is exclusive, giving 0 to 14; for example 14 formats as "E", a
                // single character.
                var nextRand = rand.Next(0, 15);
                yield return nextRand.ToString("X")[0];

            }
        }

        public void SuspendHarvesting()
        {
            StopHarvesting();
        }

        public void ResumeHarvesting()
        {
            // Resetting _continue lets a later Harvest loop run again after a suspend.
            _continue = true;
            StartHarvesting();
        }

        public void SetTransmitPower(int someValue)
        {

        }

        public int GetTransmitPower()
        {
            return 0;
        }

        public event EventHandler<TagReaderEventArgs> ReaderEvent;

        public bool ReaderOk { get; set; }

        public void InitializeLPR()
        {
            throw new NotImplementedException();
        }

        public bool GetReaderInfo(out string info)
        {
            throw new NotImplementedException();
        }

        public void DisposeLPR()
        {
            throw new NotImplementedException();
        }

        public event EventHandler<DomesticTagRequestEventArgs> DomesticTagRequest;

        public void Dispose()
        {
            _tags.Clear();
            // The timer exists only after Initialize, so Dispose checks for null.
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Dispose();
            }
        }

        public bool InitializeLPR(Func<DateTime> timeGetter)
        {
            throw new NotImplementedException();
        }

        public string ReaderName { get; set; }

        public bool SinglePassRead
        {
            get { return true; }
        }
    }
}
