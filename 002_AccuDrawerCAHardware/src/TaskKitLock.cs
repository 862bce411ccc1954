/*
 * Drives a lock with two relays on a CABoard: Lock pulses relay 1 and Unlock pulses relay 0, each
 * for FireRelay milliseconds (500 by default). Both queue the pulse on the thread pool and raise
 * LockStateChanged at once on the caller's thread, so listeners may hear of the new state before
 * the relay fires. No lock state is kept, so every call sends a pulse.
 */
using System;
using System.Diagnostics;
using System.Threading;
using CABoardInterface;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;

namespace AccuDrawerCAHardware
{
    public class TaskKitLock : ILockable, IShowCheckoutItems, IHaveComPort
    {
        public const int LOCKRELAY = 1;
        public const int UNLOCKRELAY = 0;

        /// <summary>
        /// Pulse length in milliseconds, passed to OpenRelay with the relay number.
        /// </summary>
        public int FireRelay { get; set; }

        private CABoard _board;

        #region IHaveComPort Implementation
        public string ComPort { get; set; }
        #endregion IHaveComPort Implementation

        public int UnlockTime { get; set; }

        #region ADBoard

        public CABoard Board
        {
            get
            {
                if (_board == null)
                {
                    var comPort = ComPort;
                    // The board is created on first use, with the light bar flag set to true.
                    _board = CABoard.GetBoard(comPort, true);
                    _board.Log -= _board_Log;
                    _board.Log += _board_Log;
                }
                return _board;
            }
        }

        #endregion
        
        public TaskKitLock()
        {
            UnlockTime = 4000;
            FireRelay = 500;
        }

        #region ILockable Implementation

        public event HardwareEventHandler ReportStatus;
        public event Action<LockState> LockStateChanged;

        #endregion ILockable Implementation

        #region IDisposable Implementation
        public void Dispose()
        {
            // Reading Board here creates a board if none existed yet, then disposes it.
            Board.Dispose();
        }
        #endregion IDisposable Implementation

        #region IMachineHardwareInterface Implementation
        public void Initialize()
        {
            
        }

        public void Lock()
        {
            // The full stack trace is logged to show which caller asked for the lock.
            var s = new StackTrace(true);
            MachineManager.OnLogEvent(this, string.Format("Locking: {0}", s));
            // Board is read on the calling thread and passed as the work item's state; the pool
            // thread casts it back to CABoard.
            ThreadPool.QueueUserWorkItem(state =>
                {
                    (state as CABoard).OpenRelay(LOCKRELAY, FireRelay);
                    MachineManager.OnLogEvent(this, "Locked on thread {0}", Thread.CurrentThread.ManagedThreadId);
                }, Board);
            if (LockStateChanged != null)
            {
                LockStateChanged.Invoke(LockState.Locked);
            }
        }

        public HardwareStatus QueryStatus(string cribBin)
        {
            return HardwareStatus.COMFailure;
        }

        public void Unlock()
        {
            // The full stack trace is logged to show which caller asked for the unlock.
            var s = new StackTrace(true);
            MachineManager.OnLogEvent(this, string.Format("UNLocking: {0}", s));
            // Relay 0 is pulsed for FireRelay milliseconds on a pool thread, so Unlock returns
            // before the pulse is sent.
            ThreadPool.QueueUserWorkItem(state =>
                {
                    (state as CABoard).OpenRelay(UNLOCKRELAY, FireRelay);
                    MachineManager.OnLogEvent(this, "UNLocked on thread {0}", Thread.CurrentThread.ManagedThreadId);
                }, Board);
            if (LockStateChanged != null)
            {
                LockStateChanged.Invoke(LockState.Unlocked);
            }
        }
        #endregion IMachineHardwareInterface Implementation

        void _board_Log(string obj)
        {
            MachineManager.OnLogEvent(this, obj);
        }
    }
}
