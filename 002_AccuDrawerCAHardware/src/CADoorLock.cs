/*
 * Drives a door lock either through relay 0 of a CABoard, when RFIDCABox is true, or through
 * MagneticLock on ComPort otherwise. The public Lock and Unlock queue their work on the thread
 * pool and return at once. The object overloads do the switching and track the state in
 * _currentDoorState, so a repeated call in the same state does nothing. An unlock holds its pool
 * thread for UnlockTime plus 10 ms, then relocks and raises LockStateChanged, unless a later
 * unlock has taken over in the meantime. The board is created on first use, and its log messages
 * are forwarded to MachineManager.
 */
using System;
using System.Diagnostics;
using System.Threading;
using CABoardInterface;
using CommonResources;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;

namespace AccuDrawerCAHardware
{
    public class CADoorLock : ILockable, IShowCheckoutItems, IHaveComPort
    {
        public static readonly int MaxDoorTime = 7000;

        private LockState _currentDoorState;

        private CABoard _board;
        private int _unlockThread = -1;
       
        /// <summary>
        /// These defaults select the CABoard relay path and a 4000 ms unlock, so an unlocked door
        /// relocks about 4010 ms later.
        /// </summary>
        public CADoorLock()
        {
            RFIDCABox = true;
            UnlockTime = 4000;
        }

        #region ILockable Implementation

        public event Action<LockState> LockStateChanged;

        #endregion ILockable Implementation

        public event HardwareEventHandler ReportStatus;

        #region IDisposable Implementation
        /// <summary>
        /// Lock() only queues the work, so the door is locked on a pool thread after Dispose has
        /// already returned.
        /// </summary>
        public void Dispose()
        {
            Lock();
        }

        #endregion IDisposable Implementation

        public Properties.Settings Settings { get; internal set; }
        #region IMachineHardwareInterface Implementation
        public void Initialize()
        {
        }

        public void Lock()
        {
            ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
                    Lock(o);
                }
                catch (Exception e)
                {
                    // Nothing on a pool thread can handle it.
                    MachineManager.OnLogEvent(this, "Problem locking door", e);
                }
            });
        }

        /// <summary>
        /// Unlike Unlock(object), this does not raise LockStateChanged; the relock path in Unlock
        /// raises it afterwards.
        /// </summary>
        public void Lock(object o)
        {
            if (_currentDoorState != LockState.Locked)
            {
                // The stack trace, with file details, is logged so the log shows which caller
                // asked for the lock.
                var s = new StackTrace(true);
                MachineManager.OnLogEvent(this, string.Format("Locking: {0}", s));
                if (RFIDCABox)
                {
                    Board.CloseRelay(0);
                }
                else
                {
                    MagneticLock.Lock(ComPort, "PENCOM");
                }
                MachineManager.OnLogEvent(this, "Locked on thread {0}", Thread.CurrentThread.ManagedThreadId);
                _currentDoorState = LockState.Locked;
            }
        }

        public bool RFIDCABox { get; set; }

        private void OnLockStateChanged()
        {
            if (LockStateChanged != null)
            {
                LockStateChanged.Invoke(_currentDoorState);
            }
        }

        /// <summary>
        /// Returns COMFailure for every bin, whatever the state of the hardware.
        /// </summary>
        public HardwareStatus QueryStatus(string cribBin)
        {
            return HardwareStatus.COMFailure;
        }

        public void Unlock()
        {
            ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
                    Unlock(o);
                }
                catch (Exception)
                {
                    // Already logged in Unlock(object); nothing on a pool thread can handle it.
                }
            });
        }

        public void Unlock(object o)
        {
            if (_currentDoorState != LockState.Unlocked)
            {
                try
                {
                    // The state is set before the hardware call, so a second Unlock arriving
                    // during the hold period finds Unlocked and returns without touching the
                    // relay.
                    _currentDoorState = LockState.Unlocked;
                    if (RFIDCABox)
                    {
                        Board.OpenRelay(0);
                    }
                    else
                    {
                        MagneticLock.Unlock(ComPort, "PENCOM");
                    }
                    MachineManager.OnLogEvent(this, "Unlocked on thread {0} at {1}", Thread.CurrentThread.ManagedThreadId,
                        new StackTrace());
                    OnLockStateChanged();
                }
                catch (Exception e)
                {
                    MachineManager.OnLogEvent(this, "Problem unlocking door", e);
                    // The wrapped exception surfaces only after the finally block has slept and
                    // relocked, and that block still runs when the hardware call failed.
                    throw new Exception(ATRMessage.Problem_unlocking_door, e);
                }
                finally
                {
                    // Marks this thread as the owner of the pending relock. Example: unlock A at 0
                    // s, Lock at 1 s, unlock B at 2 s. B overwrites the marker, so A wakes at
                    // about 4 s, sees the mismatch and leaves the door alone, and B relocks at
                    // about 6 s.
                    _unlockThread = Thread.CurrentThread.GetHashCode();
                    Thread.Sleep(UnlockTime + 10);
                    if (Thread.CurrentThread.GetHashCode() == _unlockThread)
                    {
                        Lock(null);
                        OnLockStateChanged();
                    }
                }
            }
        }

        #endregion IMachineHardwareInterface Implementation

        #region IHaveComPort Implementation
        public string ComPort { get; set; }

        #endregion IHaveComPort Implementation

        #region ADBoard

        public CABoard Board
        {
            get
            {
                // With RFIDCABox false, no board is created and null is returned; the MagneticLock
                // paths never use it.
                if (_board == null && RFIDCABox)
                {
                    var comPort = ComPort;
                    // When no Settings has been assigned, the LightBar flag comes from the default
                    // settings.
                    _board = CABoard.GetBoard(comPort, Settings == null ? Properties.Settings.Default.LightBar: Settings.LightBar);
                    // Removing the handler before adding it keeps it attached to the board at most
                    // once.
                    _board.Log -= _board_Log;
                    _board.Log += _board_Log;
                }
                return _board;
            }
        }

        private void _board_Log(string obj)
        {
            MachineManager.OnLogEvent(this, obj);
        }

        #endregion

        public int UnlockTime { get; set; }
    }
}
