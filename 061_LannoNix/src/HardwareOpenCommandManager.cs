using System;
using System.Collections.Generic;
using System.Linq;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;
using System.Threading;
using System.Windows.Forms;

namespace LannoNix
{
    /// <summary>
    /// Rudimentary support for dispensing multiple stock items via dispense manager
    /// </summary>
    public class HardwareOpenCommandManager
    {
        #region Protected
        /// <summary>
        /// A dictionary of active command-completed indicators
        /// </summary>
        protected Dictionary<HardwareOpenCommand, bool> _commandIsDone = new Dictionary<HardwareOpenCommand, bool>();
        /// <summary>
        /// Runs when a command has signalled that it is complete
        /// </summary>
        /// <param name="obj"></param>
        protected virtual void command_Done(HardwareOpenCommand obj)
        {
            lock (commandDoneLocker)
            {
                // Only commands registered by QueueBins are tracked; completion of others is still
                // forwarded.
                if (_commandIsDone.ContainsKey(obj))
                    _commandIsDone[obj] = true;
            }

            currentCommand_Done(obj);
        }
        #endregion

        #region EventHandlers

        /// <summary>
        /// Fires when a unit has been executed successfully (does NOT indicate that the door is open)
        /// </summary>
        public event Action<HardwareOpenCommand> Success;

        /// <summary>
        /// Processes a queue of items to be released from crib bins
        /// </summary>
        /// <param name="addresses"></param>
        public void QueueBins(IEnumerable<string> addresses, string comPort, bool listOfCribBins)
        {
            //Carousels whose remaining commands are cancelled
            _carouselsToCancel = new List<int>();

            //Queue of commands per key (carousel supported), key = carousel, values = commands
            Dictionary<int, Queue<HardwareOpenCommand>> queues = new Dictionary<int, Queue<HardwareOpenCommand>>();

            // Tracking is reset on each call, so overlapping QueueBins calls would replace each
            // other's state.
            _commandIsDone = new Dictionary<HardwareOpenCommand, bool>();

            int crib;
            OutboundCommand.GetCribFromComPort(comPort, out crib);

            foreach (string bin in addresses)
            {
                // Crib-bin strings carry an extra leading crib segment. After reversal, index 0 is
                // the slot and index 1 the carousel, so this parse only filters out bad entries.
                int numSegments = (listOfCribBins) ? 3 : 2;
                string[] ary = bin.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                if (ary.Length == numSegments)
                {
                    ary = ary.Reverse().ToArray<string>();
                    int carousel, slot = 0;
                    if (Int32.TryParse(ary[1], out carousel) && Int32.TryParse(ary[0], out slot))
                    {
                        string cribBinAddress = (listOfCribBins) ? bin //If they are already CribBins, just use that string
                            : MachineManager.GlobalManager.CribBinProvider(crib).Where(b => b.EndsWith(string.Format("{1}-{0}", bin, crib))).FirstOrDefault(); //If they are Hardware addresses, then we need to try to look them up
                        // A hardware address with no matching crib bin is turned into one by
                        // prefixing the crib number.
                        if (string.IsNullOrEmpty(cribBinAddress)) //If no CribBin was found, just go ahead with the given address
                            cribBinAddress = string.Format("{1}-{0}", bin, crib); ;

                        HardwareOpenCommand cmd = new HardwareOpenCommand(cribBinAddress);
                        cmd.WaitForClose = true;

                        lock (commandDoneLocker)
                        {
                            _commandIsDone[cmd] = false;
                        }

                        cmd.Done += new Action<HardwareOpenCommand>(command_Done);
                        if (!queues.ContainsKey(cmd.Carousel))
                            queues.Add(cmd.Carousel, new Queue<HardwareOpenCommand>());
                        queues[cmd.Carousel].Enqueue(cmd);
                    }
                }
            }

            // Carousels are started in ascending order, one every 500 ms.
            IOrderedEnumerable<KeyValuePair<int, Queue<HardwareOpenCommand>>> items = queues.OrderBy(pair => pair.Key);
            //Start the processing
            ProcessQueue(items);
        }

        /// <summary>
        /// Processes the queued commands on a per/carousel basis
        /// </summary>
        /// <param name="list"></param>
        protected virtual void ProcessQueue(IEnumerable<KeyValuePair<int, Queue<HardwareOpenCommand>>> list)
        {
            //Track all threads
            _processThreads.Clear();

            //Loop
            foreach (KeyValuePair<int, Queue<HardwareOpenCommand>> pair in list)
            {
                //Give the threads a little time to get going
                Thread.Sleep(500);

                //Each carousel gets its own thread
                Thread t = new Thread(ProcessQueueAsync);
                t.IsBackground = true;
                t.Priority = ThreadPriority.Highest;
                _processThreads.Add(t);
                t.Start(new object[] { pair.Key, pair.Value });
            }
            // Blocks until every carousel thread has ended while still pumping UI messages, so the
            // form stays responsive during the dispense.
            while (_processThreads.Any(t => t.IsAlive))
            {
                Thread.Sleep(200);
                Application.DoEvents();
            }
        }

        private bool AllCommandsDone()
        {
            bool b = false;

            lock (commandDoneLocker)
            {
                // Counts a command as finished when it is marked done or has been cancelled.
                b = !_commandIsDone.Any(pair => !pair.Value && !pair.Key.CancelExecution);
            }

            return b;
        }

        /// <summary>
        /// Add synchronicity for multiple commands
        /// </summary>
        /// <param name="arg"></param>
        private void ProcessQueueAsync(object arg)
        {
            object[] ary = (object[])arg;
            int carousel = (int)ary[0];
            Queue<HardwareOpenCommand> queue = (Queue<HardwareOpenCommand>)ary[1];

            //Check to see if we should be processing a single carousel
            while (queue.Count > 0 && !_carouselsToCancel.Contains(carousel))
                ProcessQueue(carousel, queue);
        }

        private void ProcessQueue(int carousel, Queue<HardwareOpenCommand> queue)
        {
            // Waits until the previous command on this carousel has signalled completion. The new
            // event starts signalled so the next wait is not stuck if Done never sets it.
            AutoResetEvent previous;
            lock (_carouselStates)
            {
                _carouselStates.TryGetValue(carousel, out previous);
            }
            if (previous != null)
                previous.WaitOne();

            lock (_carouselStates)
            {
                _carouselStates[carousel] = new AutoResetEvent(true);
            }

            HardwareOpenCommand command = queue.Dequeue();
            command.RequestUserFeedback += new Func<string, bool>(currentCommand_RequestUserFeedback);
            Exception ex = null;

            command.DoorStateChanged += new Action<HardwareOpenCommand, SwitchState>(currentCommand_DoorStateChanged);
            try
            {
                command.Execute();
            }
            catch (Exception e)
            {
                ex = e;
                command.CurrentState = CommandState.Unsuccessful;
                command.CancelExecution = true;
                if (string.IsNullOrEmpty(command.ErrorMessage))
                    command.ErrorMessage = e.Message;

                //cancel whatever is still queued for this carousel
                while (queue.Count > 0)
                {
                    HardwareOpenCommand queued = queue.Dequeue();
                    queued.CancelExecution = true;
                    queued.CurrentState = CommandState.UserCancelled;
                    queued.RequestUserFeedback -= new Func<string, bool>(currentCommand_RequestUserFeedback);
                    queued.Done -= new Action<HardwareOpenCommand>(command_Done);
                    command_Done(queued);
                }
            }
            finally
            {
                command.DoorStateChanged -= new Action<HardwareOpenCommand, SwitchState>(currentCommand_DoorStateChanged);
                command.RequestUserFeedback -= new Func<string, bool>(currentCommand_RequestUserFeedback);
                command.Done -= new Action<HardwareOpenCommand>(command_Done);
            }

            // Errors are reported once per command, after cleanup, with the original exception
            // when there was one.
            if(!string.IsNullOrEmpty(command.ErrorMessage))
                MachineManager.GlobalManager.OnMachineError(command.ErrorMessage, command.ErrorDetails, ex);
        }

        private void currentCommand_DoorStateChanged(HardwareOpenCommand arg1, SwitchState arg2)
        {
            // Only door openings of live commands count as success.
            if (arg2 == SwitchState.Open && !arg1.CancelExecution)
            {
                if (Success != null)
                    Success(arg1);
            }
        }

        /// <summary>
        /// Stub that mainly serves as a hook for individual HS providing quick audio or visual indication of success
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        protected virtual bool currentCommand_RequestUserFeedback(string arg)
        {
            return true;
        }

        protected object commandDoneLocker = new object();
        private List<int> _carouselsToCancel = new List<int>();
        private Dictionary<int, AutoResetEvent> _carouselStates = new Dictionary<int, AutoResetEvent>();
        private List<Thread> _processThreads = new List<Thread>();
        private void currentCommand_Done(HardwareOpenCommand obj)
        {
            // Success is raised for every completion, failed ones included, as its summary notes
            // it does not mean the door opened.
            if (Success != null)
                Success(obj);

            if (obj.CurrentState == CommandState.Unsuccessful)
            {
                // Marking the carousel stops its thread at the next loop check; only commands
                // still Waiting are cancelled here.
                _carouselsToCancel.Add(obj.Carousel);

                List<HardwareOpenCommand> commandsToCancel = new List<HardwareOpenCommand>();

                lock (commandDoneLocker)
                {
                    foreach (KeyValuePair<HardwareOpenCommand, bool> pair in _commandIsDone)
                    {
                        HardwareOpenCommand key = pair.Key;
                        if (key.Carousel == obj.Carousel && key.CurrentState == CommandState.Waiting)
                        {
                            commandsToCancel.Add(key);
                            key.CancelExecution = true;
                        }
                    }
                }

                //these commands are still waiting on the carousel, so cancel them
                foreach (HardwareOpenCommand c in commandsToCancel)
                {
                    c.CurrentState = CommandState.UserCancelled;
                    if (Success != null)
                        Success(c);

                    lock (commandDoneLocker)
                    {
                        _commandIsDone[c] = true;
                    }

                    c.Done -= new Action<HardwareOpenCommand>(command_Done);
                }

                // Dropping the event means the next command for this carousel does not wait on it.
                lock (_carouselStates)
                {
                    _carouselStates.Remove(obj.Carousel);
                }
            }
            else
            {
                // Releases the next command on this carousel; this assumes ProcessQueue has
                // already created the event.
                lock (_carouselStates)
                {
                    _carouselStates[obj.Carousel].Set();
                }
            }

            obj.RequestUserFeedback -= new Func<string, bool>(currentCommand_RequestUserFeedback);
            obj.Done -= new Action<HardwareOpenCommand>(command_Done);
        }
        #endregion
    }
}
