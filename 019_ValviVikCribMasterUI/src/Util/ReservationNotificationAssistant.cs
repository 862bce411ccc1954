/*
 * Watches for transactions with a positive signed quantity and pops up a reservation selection
 * form when the affected item has reservations that can now be filled, as long as the
 * NotifyFillableReservations option is on. Against a remote data portal it listens for completed
 * updates of a few types, waits three seconds after the last one, then queries the current user's
 * recent transactions. Locally it queues each transaction raised by TRANS.OnTransUpdate and drains
 * the queue on a thread-pool worker. Both paths marshal the form and any error onto the main
 * form's thread, and the single shared instance is reached through Global.
 */
using Csla.WORMapper;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Managers.IssueManager;
using ValviVik.CribMaster.BOL.Managers.Receiving;

using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.Mdi;

using System.Timers;
using Csla;
using Csla.WORMapper.Util;
using Timer = System.Timers.Timer;

namespace ValviVik.CribMaster.UI.Util
{
    public class ReservationNotificationAssistant
    {
        /// <summary>
        /// Re-reads the option whenever reservation options change, so notifications start or stop
        /// without a restart.
        /// </summary>
        public ReservationNotificationAssistant()
        {
            ValviVik.CribMaster.BOL.Managers.ReservationManager.ReservationOptionsChanged += delegate(object s, EventArgs args)
            {
                Initialize();
            };
        }
        #region singleton pattern

        /// <summary>
        /// The nested class's static field creates the single instance once, during that class's
        /// type initialization.
        /// </summary>
        sealed class SingletonReservationNotificationAssistant
        {
            public static ReservationNotificationAssistant _singleton = new ReservationNotificationAssistant();
        }

        public static ReservationNotificationAssistant Global
        {
            get
            {
                return SingletonReservationNotificationAssistant._singleton;
            }
        }
        #endregion

        public void Initialize()
        {
            // Defaults to off when the setting is absent.
            var bListen = LocalSettingsCache.Get("Options", "NotifyFillableReservations", false);
            Initialize(bListen);
        }

        private void Initialize(bool bListen)
        {
            if (bListen)
            {
                StartListening();
            }
            else
            {
                // Turning the option off only unsubscribes if listening is active; turning it on
                // always restarts.
                if (_bListening)
                {
                    StopListening();
                }
            }
        }

        private object _syncLock = new object();
        private bool _bListening;
        private Queue<TRANS> _transQueue;


        /// <summary>
        /// Unsubscribes first, so calling this twice never attaches the handlers twice. Remote
        /// portals observe data portal updates; otherwise the TRANS update event is used.
        /// </summary>
        public void StartListening()
        {
            if (_bListening)
                StopListening();

            if (Cfg.IsRemotePortal)
            {
                // On the remote path, only transactions after this moment are reported.
                this._prevCheckPoint = DateTimeHelper.Now;
                DataPortal.DataPortalInvokeComplete += new Action<DataPortalEventArgs>(DataPortal_DataPortalInvokeComplete);
            }
            else
            {
                TRANS.OnTransUpdate += new TRANS.TransactionEventHandler(OnTransactionEvent);
            }
            _bListening = true;
        }

        private void StopListening()
        {
            // Both handlers are removed whichever path was used; removing one that was never
            // attached does nothing.
            DataPortal.DataPortalInvokeComplete -= new Action<DataPortalEventArgs>(DataPortal_DataPortalInvokeComplete);
            TRANS.OnTransUpdate -= new TRANS.TransactionEventHandler(OnTransactionEvent);
            _bListening = false;
        }

        /// <summary>
        /// Exact business types whose updates trigger a check; subclasses do not match, because the
        /// comparison uses type equality.
        /// </summary>
        static Type[] _typeList = new Type[] { 
            typeof(ReceiveSelector),
            typeof(BinQuantityChanger)
            , typeof(STATION)
            , typeof(ReturnManager)
            , typeof(TransferManager)};

        private void DataPortal_DataPortalInvokeComplete(DataPortalEventArgs obj)
        {
            if (obj.Operation == DataPortalOperations.Update && _typeList.FirstOrDefault(x => x == obj.ObjectType) != null)
            {
                StartTimer();
            }
        }

        /// <summary>
        /// Debounces updates: each qualifying update restarts a one-shot 3000 ms timer, so a burst
        /// of updates leads to a single check three seconds after the last one.
        /// </summary>
        private void StartTimer()
        {
            if (_timer == null)
            {
                _timer = new Timer(3000) { AutoReset = false };
                _timer.Elapsed += new ElapsedEventHandler(_timer_Elapsed);
            }
            else
            {
                if (_timer.Enabled)
                    _timer.Stop();
            }
            _timer.Start();
        }

        void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                CheckPendingTransactions();
            }
            catch (Exception ex)
            {
                this.ShowExceptionAsync(ex);
            }
        }

        DateTime _prevCheckPoint; //when we can't simply refer to a list we have been caching.

        /// <summary>
        /// Lists the current user's transactions of the listed types in the current crib area since
        /// the last checkpoint, then moves the checkpoint to now. It reports only the first
        /// transaction whose signed quantity is positive and whose item has fillable reservations.
        /// Nothing happens without a current crib or when the option is off.
        /// </summary>
        private void CheckPendingTransactions()
        {
            if (Crib.CurrentCrib != null)
            {
                if (LocalSettingsCache.Get("Options", "NotifyFillableReservations", false))
                {
                    var selector = TransactionableObject<ReservationSelector>.Create(); // Must be invoked upon user interface thread
                    var filterBuilder = new SQLFilterBuilder();

                    filterBuilder.AppendFormat("EMPLOYEE = {0} AND TRANSDATE > {1} AND TRANS.TYPEDESCRIPTION IN ('ADJUS', 'CANCL', 'RECVE', 'TRIN', 'TRIX', 'RETNW', 'RETN')", EMPLOYEE.GetCurrentUserId(), _prevCheckPoint);

                    Crib.CurrentCrib.AppendAreaFilter(filterBuilder);

                    // CR #: 7386 - added "TRANS.TYPEDESCRIPTION IN ('ADJUS', 'CANCL', 'RECVE', 'TRIN', 'TRIX')" TO FILTER ONLY THE MODIFY TRANSACTION RESERVATIONS MADE IN THE CURRENT CRIB.

                    var list = TRANS.GetReadOnlyList(filterBuilder.GetFilterString(), "TRANSDATE", filterBuilder.Parameters); 
                    // The checkpoint moves forward even when nothing is shown, so each transaction
                    // is considered at most once.
                    _prevCheckPoint = DateTimeHelper.Now;

                    foreach (var trans in list)
                    {
                        int nSign = ReservationManager.GetTransFactor(trans).nSign;
                        // Quantity times the transaction's sign must be positive: e.g. sign -1
                        // with quantity -2 gives 2 and qualifies, while a null quantity counts as
                        // 0 and never does.
                        if ((nSign * (trans.Quantity ?? 0)) > 0)
                        {
                            if (selector.GetFillableReservationCount(trans.Item) > 0)
                            {
                                ShowReservationNotificationAnsyc(trans.Item);
                                break;
                            }
                        }
                    }
                }
            }
        }

        private TRANS GetNextTrans()
        {
            lock (_syncLock)
            {
                return _transQueue.Count == 0 ? null : _transQueue.Dequeue();
            }
        }

        private void ClearTransQueue()
        {
            lock (_syncLock)
            {
                _transQueue.Clear();
            }
        }

        private void OnTransactionEvent(object sender, TRANS.TransactionEventArgs args)
        {
            CaptureTransaction(args.Transaction);
        }

        /// <summary>
        /// Applies the same positive signed quantity rule as the remote path before queueing.
        /// </summary>
        private void CaptureTransaction(TRANS tRANS)
        {
            int nSign = ReservationManager.GetTransFactor(tRANS).nSign;
            if ((nSign * (tRANS.Quantity ?? 0)) > 0)
            {
                QueueTransaction(tRANS);
            }
        }

        private void QueueTransaction(TRANS tRANS)
        {
            lock (_syncLock)
            {
                if (_transQueue == null)
                {
                    _transQueue = new Queue<TRANS>();
                }
                _transQueue.Enqueue(tRANS);
                // A worker is scheduled only when the queue goes from empty to one item; a worker
                // that is already draining picks up later items in its loop.
                if (_transQueue.Count == 1)
                {
                    ThreadPool.QueueUserWorkItem((_) => this.CheckTransactionQueue());
                }
            }
        }


        /// <summary>
        /// This is executed in a background thread, so the TransactionableObject class is used.
        /// Note that while this is used to attempt to protect the database connection, 
        /// it is never guaranteed that it will succeed in doing so.
        /// </summary>
        private void CheckTransactionQueue()
        {
            try
            {
                TRANS tRANS;
                var selector = TransactionableObject<ReservationSelector>.Create();
                // Dequeues until the queue is empty or an item with fillable reservations is
                // found; the first hit clears the rest of the queue, so one popup covers the
                // batch.
                while ((tRANS = GetNextTrans()) != null)
                {
                    if (selector.GetFillableReservationCount(tRANS.Item) > 0)
                    {
                        ClearTransQueue();
                        ShowReservationNotificationAnsyc(tRANS.Item);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An error drops all pending transactions before it is reported.
                ClearTransQueue();
                ShowExceptionAsync(ex);
            }
        }

        private void ShowExceptionAsync(System.Exception e)
        {
            // Worker and timer threads post to the main form; on the UI thread the error is shown
            // directly.
            if (UIController.MainForm.InvokeRequired)
            {
                UIController.MainForm.BeginInvoke(new Action<Exception>(ShowException), e);
            }
            else
            {
                ShowException(e);
            }
        }

        /// <summary>
        /// Holds 1 while an error dialog is open.
        /// </summary>
        int _busy = 0;
        private void ShowException(Exception e)
        {
            // CompareExchange sets _busy to 1 only if it was 0 and returns the old value, so a
            // second error that arrives while a dialog is open is skipped.
            if (1 == Interlocked.CompareExchange(ref _busy, 1, 0))
                return;

            try
            {
                ExceptionHelper.ShowFriendlyException(e, "Reservation Notification Error");
            }
            finally
            {
                _busy = 0;
            }
        }

        // the reservation select form is not optimally recyclable.
        private void ShowReservationNotificationAnsyc(string p)
        {
            if (UIController.MainForm.InvokeRequired)
            {
                UIController.MainForm.BeginInvoke(new Action<string>(ShowReservationNotification), p);
            }
            else
            {
                ShowReservationNotification(p);
            }
        }

        /// <summary>
        /// Reuses one form until it is disposed and updates its item number. The form is shown
        /// modelessly, owned by the main form, only if it is not already visible.
        /// </summary>
        private void ShowReservationNotification(string p)
        {
            if (_form == null || _form.IsDisposed)
            {
                _form = new ReservationSelectForm()
                    {
                        StartPosition = FormStartPosition.CenterParent
                    };
            }
            _form.InitialItemNumber = p;
            if (_form.Visible == false)
                _form.Show(UIController.MainForm);
        }

        #region data members

        private Timer _timer;
        private ReservationSelectForm _form;
        #endregion
    }
}
