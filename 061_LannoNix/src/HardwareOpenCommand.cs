/*
 * Drives one dispense from a crib bin: the constructor resolves the bin to a carousel number and
 * slot, or to a locker slot. Execute then rotates the carousel to that slot, unlocks the module
 * door and, if WaitForClose is set, blocks until the door closes again. Execute calls SpinToSlot
 * (carousels only) and then OpenDoor, and both fall back to ExtendedRepositioning when the
 * carousel does not settle on the slot or the door stays shut. The steps report through the shared
 * CurrentState, ErrorMessage, ErrorDetails and CancelExecution, and Execute re-reads the hardware
 * afterwards to settle the final state. A carousel that ends Unsuccessful or with a message is
 * added to the interface's exclusion list, and a good run removes it.
 */
using CommonResources;
using LannoNix.Properties;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;

namespace LannoNix
{
    /// <summary>
    /// Handles opening up a crib bin
    /// </summary>
    public class HardwareOpenCommand
    {
        #region Members
        /// <summary>
        /// Indicator that the command can cancel execution
        /// </summary>
        public bool CancelExecution { get; set; }

        /// <summary>
        /// Indicator to wait for door close
        /// </summary>
        public bool WaitForClose { get; set; }

        /// <summary>
        /// Indicator that the stock involved a new record
        /// </summary>
        public bool IsNewItem { get; set; }
        /// <summary>
        /// Starts empty so the ErrorMessage getter returns an empty string rather than null until a
        /// failure sets it; Execute's final exclusion check depends on this.
        /// </summary>
        private string _errorMessage = string.Empty;

        /// <summary>
        /// Per-crib settings loaded in the constructor; they supply the COM port, slot count,
        /// minimum gap, direction preferences, spin timeout and door delays used by every hardware
        /// call.
        /// </summary>
        private Properties.Settings _settings;
        /// <summary>
        /// When true, OpenDoor skips its door-status polling and reports the door as Open.
        /// </summary>
        private bool doorOpenMessageReceived = false;
        #endregion

        #region Constructor
        /// <summary>
        /// Take a bin and set the Carousel and Slot
        /// Added code to handle Locker hardware
        /// </summary>
        /// <param name="cribBin"></param>
        public HardwareOpenCommand(string cribBin)
        {
            CribBin = cribBin;

            // The crib number parsed from the crib-bin string selects which crib's settings apply.
            int crib = Utilities.CribOf(cribBin);
            _settings = (Properties.Settings)Properties.Settings.Default.GetCribSettings(crib, typeof(ObtabexMachine));

            // The address comes back as segments: the first is the carousel number and the
            // optional second is the slot.
            string[] add = (string[])LannoNixInterface.StaticGetHardwareAddressFromCribBin(cribBin);
            Carousel = Int32.Parse(add[0]);
            // With a one-segment address the && short-circuits, TryParse never runs, and Slot ends
            // up 1.
            int i = 1;
            // A numeric second segment is the slot, e.g. {"3","12"} gives Carousel 3, Slot 12; a
            // non-numeric one marks a locker module.
            if (add.Length > 1 && !Int32.TryParse(add[1], out i))
            {
                Locker = true;
                // The first character is dropped and the rest is read as a 1-based number made
                // 0-based, so "A5" gives Slot 4; Int32.Parse throws if the remainder is not
                // numeric.
                string val = add[1].Substring(1, add[1].Length - 1);
                Slot = Int32.Parse(val) - 1;
            }
            else
                Slot = i;
            // HardwareOpenCommandManager cancels commands still in Waiting when an earlier command
            // on the same carousel ends Unsuccessful.
            CurrentState = CommandState.Waiting;
        }
        #endregion

        #region Methods (public)

        /// <summary>
        /// Processes commands
        /// </summary>
        public void Execute()
        {
            // Fetched first because the ping-failure path and the final exclusion step cast its
            // HardwareInterface to LannoNixInterface.
            ObtabexMachine m = GetMachine();

            // A command cancelled before it starts still raises Done, so listeners see it finish.
            if (CancelExecution)
            {
                CurrentState = CommandState.UserCancelled;
                OnDone();
                return;
            }

            // The crib's machine decides exclusion; an excluded bin finishes as ExcludedByError
            // without any hardware call.
            if (IsExcluded())
            {
                CurrentState = CommandState.ExcludedByError;
                OnDone();
                return;
            }

            // Did we lose the carousel completely?
            if (!OutboundCommand.CarouselPing(5, 100, 100, Carousel, _settings.ComPort))
            {
                // Losing the carousel at the ping ends the command at once; Done is raised before
                // the carousel is added to the exclusion list.
                this.ErrorMessage = string.Format("Location {0} Slot {1} is currently unavailable.", Carousel, Slot);
                this.ErrorDetails = "Error communicating with carousel";
                MachineManager.OnLogEvent(this,
                    string.Format("{0}\r\n{1}", this.ErrorMessage, this.ErrorDetails));
                CurrentState = CommandState.Unsuccessful;
                CancelExecution = true;
                OnDone();
                ((LannoNixInterface)m.HardwareInterface).AddToExcluded(Carousel);
                return;
            }

            // Lockers skip SpinToSlot through the short-circuit ||, and OpenDoor runs only after a
            // successful spin. A false result leaves whatever state that step set; UserCancelled
            // from the door-closing prompt skips the recheck below.
            if ((Locker || SpinToSlot(m)) && OpenDoor(IsNewItem))
            {
                CurrentState = CommandState.Open;
            }
            else if (CurrentState != CommandState.UserCancelled)
            {
                // After a failed step the carousel is re-examined, so the final state follows the
                // hardware rather than the step that failed.
                Response.ResponseType result = Response.ResponseType.GeneralFailure;
                if (!OutboundCommand.CarouselOk(5, 100, 100, Carousel, _settings.ComPort, out result))
                {
                    CurrentState = CommandState.Unsuccessful;
                    CancelExecution = true;

                    this.ErrorMessage = string.Format("Location {0} Slot {1} is currently unavailable.", Carousel, Slot);
                    this.ErrorDetails = string.Format("{0}\r\n{1}", this.ErrorMessage, result);
                    MachineManager.OnLogEvent(this,
                        string.Format("{0}\r\n{1}", this.ErrorMessage, result.ToString()));
                }
                else
                {
                    // If the carousel did reach the slot, CancelExecution is cleared and the state
                    // is taken from the door switch. An Unsuccessful set by OpenDoor can therefore
                    // become Open or Closed here.
                    if (OutboundCommand.GetCarouselPosition(Carousel, _settings.ComPort) == Slot)
                    {
                        CancelExecution = false;
                        if (OutboundCommand.QueryCarouselDoorStatus(Carousel, _settings.ComPort) == SwitchState.Open)
                            CurrentState = CommandState.Open;
                        else
                            CurrentState = CommandState.Closed;
                    }
                    else
                    {
                        this.ErrorMessage = string.Format("Location {0} Slot {1} is currently unavailable.", Carousel, Slot);
                        this.ErrorDetails = "Positioning Error";
                        MachineManager.OnLogEvent(this,
                            string.Format("{0}\r\n{1}", this.ErrorMessage, this.ErrorDetails));
                        CurrentState = CommandState.Unsuccessful;
                    }
                }
            }

            // Any state other than Unsuccessful takes the carousel off the exclusion list; the
            // as-cast skips this when the interface is of another type.
            if (CurrentState != CommandState.Unsuccessful)
            {
                LannoNixInterface i = m.HardwareInterface as LannoNixInterface;
                if (i != null)
                    i.RemoveFromExcluded(Carousel);

                // Only an open door with WaitForClose blocks; Open without WaitForClose falls to
                // the last branch and ends Done.
                if (CurrentState == CommandState.Open && WaitForClose)
                {
                    // Polls every 350 ms with no time limit until the switch stops reading Open
                    // (state Done) or CancelExecution becomes true.
                    while (CurrentState == CommandState.Open && !CancelExecution)
                    {
                        System.Threading.Thread.Sleep(350);
                        {
                            try
                            {
                                CurrentState = (OutboundCommand.QueryCarouselDoorStatus(Carousel, _settings.ComPort) == SwitchState.Open)
                                ? CommandState.Open
                                : CommandState.Done;
                            }
                            catch
                            {
                                //communication error - assume the door is open
                                CurrentState = CommandState.Open;
                                // A failed query leaves the state Open and exits the loop, so the
                                // command ends without a confirmed close.
                                break;
                            }
                        }
                    }
                }
                else if (CurrentState == CommandState.Closed)
                {
                    // The carousel sits at the slot but the door reads closed, so the result is
                    // reported as a jam; no ErrorDetails or log entry is written here.
                    ErrorMessage = string.Format("Possible Door Jam on Carousel {0} Slot {1}"
                        , Carousel, Slot);
                    CurrentState = CommandState.Unsuccessful;
                }
                else if (CurrentState != CommandState.UserCancelled)
                {
                    // Covers Open without WaitForClose and any leftover Spinning or Waiting state.
                    // Clearing the message keeps the check below from excluding the carousel for a
                    // failure it recovered from.
                    ErrorMessage = string.Empty;
                    CurrentState = CommandState.Done;
                }
            }

            // A non-empty message excludes the carousel even without Unsuccessful. For example,
            // OpenDoor logs a jam, the recheck finds the door open, and the wait loop then ends
            // Done.
            if (CurrentState == CommandState.Unsuccessful || !string.IsNullOrEmpty(ErrorMessage))
                ((LannoNixInterface)m.HardwareInterface).AddToExcluded(Carousel);

            // Raised once on this path; listeners read the final CurrentState and ErrorMessage
            // from the command.
            OnDone();
        }

        /// <summary>
        /// Determines if the command is applicable
        /// </summary>
        /// <returns></returns>
        private bool IsExcluded()
        {
            // Execute runs this check before any hardware call.
            return GetMachine().Exclude(CribBin);
        }

        /// <summary>
        /// Looked up by crib number on every call, so Execute and IsExcluded both see
        /// MachineManager's current machine list.
        /// </summary>
        private ObtabexMachine GetMachine()
        {
            int crib = Utilities.CribOf(CribBin);

            // Returns null when no machine is registered for the crib, and also when that machine
            // is not a ObtabexMachine.
            return MachineManager.GlobalManager.Machines.Where(mm => mm.Crib == crib).FirstOrDefault() as ObtabexMachine;
        }


        /// <summary>
        /// Rotates the carousel to the proper slot
        /// </summary>
        /// <returns></returns>
        private bool SpinToSlot(ObtabexMachine m)
        {
            // A DEBUG port reports success with no motion or door checks, leaving CurrentState
            // unchanged.
            if (_settings.ComPort.Equals("DEBUG", StringComparison.CurrentCultureIgnoreCase))
                return true;

            // Allows up to ten door-closing prompts; an OnMachineError call that returns false
            // ends the command as UserCancelled.
            int maxRetries = 10;
            try
            {
                // Rotation only proceeds once the door switch stops reading Open. The query runs
                // before the retry count is checked, and an exception from the query or the prompt
                // is caught below as a communication error.
                while (OutboundCommand.QueryCarouselDoorStatus(Carousel, _settings.ComPort) == SwitchState.Open && maxRetries > 0)
                {
                    if (!MachineManager.GlobalManager.OnMachineError(string.Format(ATRMessage.Please_close_the_carousel_door_Carousel__0, Carousel), new Exception("Carousel Door Open"))) { CurrentState = CommandState.UserCancelled; return false; };
                    maxRetries--;
                }
            }
            catch
            {
                this.ErrorMessage = string.Format("Location {0} Slot {1} is currently unavailable.", Carousel, Slot);
                this.ErrorDetails = string.Format("Error communicating with carousel {0}", Carousel);
                MachineManager.OnLogEvent(this,
                    string.Format("{0}\r\n{1}", this.ErrorMessage, this.ErrorDetails));
                CurrentState = CommandState.Unsuccessful;
                return false;
            }

            // Using up all ten prompts counts as a cancellation and also sets CancelExecution.
            if (maxRetries <= 0)
            {
                CurrentState = CommandState.UserCancelled;
                CancelExecution = true;
                return false;
            }

            if (!Locker)
            {
                Response.ResponseType result = Response.ResponseType.GeneralFailure;

                // Auto-close is tried only when the interface reports this carousel's door can
                // close itself; a failure is logged and the spin still goes ahead.
                if (((LannoNixInterface)m.HardwareInterface).IsCarouselDoorClosable(Carousel))
                {
                    try
                    {
                        OutboundCommand.CloseCarouselDoor(Carousel, _settings.ComPort);
                    }
                    catch
                    {
                        MachineManager.OnLogEvent(this,
                            string.Format("Unable to auto-close carousel door - carousel # {0}", Carousel));
                    }
                }

                int t;
                int d;
                int dir = 0, ovrrd = 0;
                int pos = OutboundCommand.GetCarouselPosition(Carousel, _settings.ComPort);
                // Already at the slot with open-in-place disallowed: a 200 ms counter-clockwise
                // run moves the carousel off the slot so the positioning below approaches it
                // again.
                if (pos == Slot && !_settings.ProStockAllowOpenInPlace)
                {
                    //nudge the carousel off the slot so it can be approached again
                    OutboundCommand.StartIndefiniteCarouselRotation(Carousel, LannoNixInterface.SpinDirection.CounterClockwise, _settings.ComPort);
                    System.Threading.Thread.Sleep(200);
                    OutboundCommand.StopIndefiniteCarouselRotation(Carousel, _settings.ComPort);
                    pos = OutboundCommand.GetCarouselPosition(Carousel, _settings.ComPort);
                }
                // maxSlot sets the wrap-around distance; a distance below minGap forces the
                // direction and sets ovrrd.
                int maxSlot = _settings.ProStockMaxSlot;
                int minGap = _settings.ProStockMinimumGap;
                if (Slot == pos)
                {
                    dir = 0;
                }
                else if (Slot > pos)
                {
                    // t is the distance from pos up to Slot and d the distance the other way
                    // through the wrap. With maxSlot 100 and minGap 5, pos 10 and Slot 80 give t
                    // 70 and d 30; neither is under 5, and 70 > 50 (integer maxSlot/2), so dir 1
                    // (clockwise).
                    t = Slot - pos;
                    d = maxSlot - Slot;
                    d = d + pos;

                    // With pos 10 and Slot 12, t is 2 < 5, so dir is forced to 1 and ovrrd is set,
                    // which stops the Tend settings below from changing it.
                    if (t < minGap)
                    {
                        dir = 1;
                        ovrrd = 1;
                    }
                    else if (d < minGap)
                    {
                        dir = -1;
                        ovrrd = 1;
                    }
                    else if (t > maxSlot / 2)
                        dir = 1;
                    else
                        dir = -1;
                }
                else
                {
                    // Mirror case for Slot below pos, with the signs reversed. pos 95 and Slot 2
                    // with maxSlot 100 give t 93 and d 7; neither is under 5, and 93 > 50, so dir
                    // -1 (counter-clockwise).
                    t = pos - Slot;
                    d = maxSlot - pos;
                    d = d + Slot;

                    if (t < minGap)
                    {
                        dir = -1;
                        ovrrd = 1;
                    }
                    else if (d < minGap)
                    {
                        dir = 1;
                        ovrrd = 1;
                    }
                    else if (t > maxSlot / 2)
                        dir = -1;
                    else
                        dir = 1;
                }

                // Direction overrides apply unless open-in-place is allowed and the carousel
                // already sits at the slot; in that case dir stays 0 and nothing moves.
                if (!_settings.ProStockAllowOpenInPlace || dir != 0)
                {
                    // A dir of 0 here means the carousel is still at the slot with open-in-place
                    // disallowed, so it is made clockwise and the carousel always moves.
                    if (dir == 0)
                        dir = 1;

                    // Tend settings replace only unforced directions, and counter-clockwise wins
                    // if both are set because it is applied second. The Always flags replace even
                    // forced directions, with AlwaysCounterclockwise applied last.
                    if (_settings.ProStockTendClockwise && ovrrd == 0)
                        dir = 1;
                    if (_settings.ProStockTendCounterClockwise && ovrrd == 0)
                        dir = -1;
                    if (_settings.AlwaysClockwise)
                        dir = 1;

                    if (_settings.AlwaysCounterclockwise)
                        dir = -1;
                }

                if (dir != 0)
                {
                    LannoNixInterface.SpinDirection s = (dir == -1) ? LannoNixInterface.SpinDirection.CounterClockwise : LannoNixInterface.SpinDirection.Clockwise;
                    // Any response other than GeneralFailure counts as the move having started.
                    result = OutboundCommand.PositionCarousel(Carousel, Slot, s, _settings.ComPort);

                    if (result != Response.ResponseType.GeneralFailure)
                    {
                        result = OutboundCommand.GetCarouselStatus(Carousel, _settings.ComPort);
                        // Polls are 350 ms apart, so SpinTimeout × 2.86 polls last about
                        // SpinTimeout seconds (2.86 × 350 ms ≈ 1 s). For example, SpinTimeout 30
                        // gives 85 polls, about 29.75 s.
                        int timeout = (int)(_settings.SpinTimeout * 2.86);
                        // Keeps polling while the carousel reports rotating or
                        // OtherPositioningError; a failed status read is swallowed and the
                        // previous result is tested again.
                        while ((result == Response.ResponseType.CarouselRotating || result == Response.ResponseType.OtherPositioningError) && timeout > 0)
                        {
                            try
                            {
                                result = OutboundCommand.GetCarouselStatus(Carousel, _settings.ComPort);
                            }
                            catch
                            {
                            }
                            CurrentState = CommandState.Spinning;
                            System.Threading.Thread.Sleep(350);
                            timeout--;
                        }
                        // Running out of polls is a failure, but unlike the GeneralFailure branch
                        // it does not set CancelExecution.
                        if (timeout <= 0)
                        {
                            CurrentState = CommandState.Unsuccessful;
                            this.ErrorMessage = string.Format("Location {0} Slot {1} is currently unavailable.", Carousel, Slot);
                            this.ErrorDetails = "Positioning Timeout";
                            MachineManager.OnLogEvent(this,
                                string.Format("{0}\r\n{1}", this.ErrorMessage, this.ErrorDetails));

                            return false;
                        }
                        else if (OutboundCommand.GetCarouselPosition(Carousel, _settings.ComPort) == Slot &&
                            OutboundCommand.CarouselOk(10, 100, 100, Carousel, _settings.ComPort, out result))
                        {
                            // Closed means in position with the door shut, which is the state
                            // OpenDoor starts from.
                            CurrentState = CommandState.Closed;
                            return true;
                        }
                        else
                        {
                            // Stopped off the slot or not OK: after a 1 s pause,
                            // ExtendedRepositioning's result becomes this method's result.
                            CurrentState = CommandState.Waiting;
                            System.Threading.Thread.Sleep(1000);
                            return ExtendedRepositioning();
                        }
                    }
                    else
                    {
                        // A GeneralFailure from the positioning command is treated as lost
                        // communication and also sets CancelExecution.
                        this.ErrorMessage = string.Format("Location {0} Slot {1} is currently unavailable.", Carousel, Slot);
                        this.ErrorDetails = string.Format("Error communicating with carousel {0}", Carousel);
                        MachineManager.OnLogEvent(this,
                            string.Format("{0}\r\n{1}", this.ErrorMessage, this.ErrorDetails));
                        CurrentState = CommandState.Unsuccessful;
                        CancelExecution = true;
                        return false;
                    }
                }
                else
                {
                    // Open-in-place at the current slot: success with no rotation.
                    CurrentState = CommandState.Closed;
                    return true;
                }
            }
            else
            {
                CurrentState = CommandState.Closed;
                return true;
            }
        }

        /// <summary>
        /// Opens the door on a stock module
        /// </summary>
        /// <param name="isNextItem"></param>
        /// <returns></returns>
        private bool OpenDoor(bool isNextItem)
        {
            // A DEBUG port succeeds without unlocking or reading the door.
            if (_settings.ComPort.Equals("DEBUG", StringComparison.CurrentCultureIgnoreCase))
                return true;

            // The configured delays bracket the unlock; a locker passes its slot number, while a
            // carousel passes 0.
            System.Threading.Thread.Sleep(_settings.SleepBeforeOpen);
            OutboundCommand.UnlockModuleDoor(Carousel, (Locker) ? Slot : 0, _settings.ComPort);
            System.Threading.Thread.Sleep(_settings.SleepAfterOpen);

            SwitchState ss = SwitchState.Closed;
            // Up to five reads 100 ms apart wait for the switch to open. ss keeps the last
            // successful reading, and commError reflects only the most recent read.
            int retries = 5;
            bool commError = false;

            while (ss == SwitchState.Closed && !doorOpenMessageReceived && retries > 0)
            {
                try
                {
                    ss = (Locker) ?
                        OutboundCommand.QueryLockerDoorStatus(Carousel, Slot, _settings.ComPort)
                        : OutboundCommand.QueryCarouselDoorStatus(Carousel, _settings.ComPort);
                    commError = false;
                }
                catch
                {
                    commError = true;
                }
                System.Threading.Thread.Sleep(100);
                retries--;
            }

            // Outcomes are checked in order: doorOpenMessageReceived, then a failed last read,
            // then a switch still closed; otherwise the door is open.
            if (doorOpenMessageReceived)
            {
                CurrentState = CommandState.Open;
                return true;
            }
            else if (commError)
            {
                this.ErrorMessage = string.Format("Location {0} Slot {1} is currently unavailable.", Carousel, Slot);
                this.ErrorDetails = string.Format("Error communicating with carousel {0}", Carousel);
                MachineManager.OnLogEvent(this,
                    string.Format("{0}\r\n{1}", this.ErrorMessage, this.ErrorDetails));

                CurrentState = CommandState.Unsuccessful;
                return false;
            }
            else if (ss == SwitchState.Closed)
            {
                //possible misaligned carousel/component jam
                if (ExtendedRepositioning())
                {
                    // After a successful reposition the door is unlocked and read exactly once
                    // more, with no polling; for a locker, ExtendedRepositioning has already tried
                    // the unlock itself.
                    System.Threading.Thread.Sleep(_settings.SleepBeforeOpen);
                    OutboundCommand.UnlockModuleDoor(Carousel, (Locker) ? Slot : 0, _settings.ComPort);
                    System.Threading.Thread.Sleep(_settings.SleepAfterOpen);

                    try
                    {
                        ss = (Locker) ?
                            OutboundCommand.QueryLockerDoorStatus(Carousel, Slot, _settings.ComPort)
                            : OutboundCommand.QueryCarouselDoorStatus(Carousel, _settings.ComPort);
                    }
                    catch
                    {
                        this.ErrorMessage = string.Format("Location {0} Slot {1} is currently unavailable.", Carousel, Slot);
                        this.ErrorDetails = string.Format("Error communicating with carousel {0}", Carousel);
                        MachineManager.OnLogEvent(this,
                            string.Format("{0}\r\n{1}", this.ErrorMessage, this.ErrorDetails));
                        CurrentState = CommandState.Unsuccessful;
                        return false;
                    }

                    // That single read decides the result, and a closed switch is logged as a
                    // possible jam.
                    CurrentState = (ss == SwitchState.Open) ? CommandState.Open : CommandState.Unsuccessful;
                    if (CurrentState == CommandState.Unsuccessful)
                    {
                        this.ErrorMessage = string.Format("Location {0} Slot {1} is currently unavailable.", Carousel, Slot);
                        this.ErrorDetails = string.Format("Possible Door Jam on Carousel {0}", Carousel);
                        MachineManager.OnLogEvent(this,
                            string.Format("{0}\r\n{1}", this.ErrorMessage, this.ErrorDetails));
                    }
                    return ss == SwitchState.Open;
                }
                else
                {
                    // Every repositioning attempt failed, so CancelExecution stops the command.
                    CurrentState = CommandState.Unsuccessful;
                    CancelExecution = true;
                    return false;
                }
            }
            else
            {
                // The switch read open during polling.
                CurrentState = CommandState.Open;
                return true;
            }
        }

        /// <summary>
        /// Retries up to three times and stops at the first success, with a 1 s pause after every
        /// attempt, including the last. A carousel backs off 20 slots clockwise and then approaches
        /// Slot counter-clockwise; a locker repeats the unlock and checks its door. Status queries
        /// here are not wrapped in try, so a communication exception propagates to the caller.
        /// </summary>
        private bool ExtendedRepositioning()
        {
            bool success = false;
            for (int i = 3; !success && i > 0; i--)
            {
                if (!Locker)
                {
                    // The intermediate slot wraps through ProStockMaxSlot: Slot 12 with maxSlot
                    // 100 gives -8 and then 92, and Slot 20 gives 0 and then 100.
                    int tempSlot = Slot - 20;
                    if (tempSlot <= 0)
                        tempSlot = _settings.ProStockMaxSlot + tempSlot;
                    // A GeneralFailure here leaves success false and moves on to the next attempt
                    // without setting a state or message.
                    Response.ResponseType result = OutboundCommand.PositionCarousel(Carousel, tempSlot, LannoNixInterface.SpinDirection.Clockwise, _settings.ComPort);
                    if (result != Response.ResponseType.GeneralFailure)
                    {
                        result = OutboundCommand.GetCarouselStatus(Carousel, _settings.ComPort);
                        System.Threading.Thread.Sleep(350);
                        // Same poll budget as SpinToSlot, about SpinTimeout seconds at 350 ms per
                        // poll.
                        int timeout = (int)(_settings.SpinTimeout * 2.86);

                        while ((result == Response.ResponseType.CarouselRotating || result == Response.ResponseType.OtherPositioningError) && timeout > 0)
                        {
                            CurrentState = CommandState.Spinning;
                            System.Threading.Thread.Sleep(350);
                            result = OutboundCommand.GetCarouselStatus(Carousel, _settings.ComPort);
                            timeout--;
                        }
                        // A timeout on the first leg is logged and marked Unsuccessful, but the
                        // loop still makes any remaining attempts, which can overwrite that state.
                        if (timeout <= 0)
                        {
                            CurrentState = CommandState.Unsuccessful;
                            success = false;
                            this.ErrorMessage = string.Format("Location {0} Slot {1} is currently unavailable.", Carousel, Slot);
                            this.ErrorDetails = "Positioning Timeout";
                            MachineManager.OnLogEvent(this,
                                string.Format("{0}\r\n{1}", this.ErrorMessage, this.ErrorDetails));
                        }
                        else if (result == Response.ResponseType.ProblemResolved || result == Response.ResponseType.Acknowledge)
                        {
                            result = OutboundCommand.PositionCarousel(Carousel, Slot, LannoNixInterface.SpinDirection.CounterClockwise, _settings.ComPort);
                            System.Threading.Thread.Sleep(350);
                            timeout = (int)(_settings.SpinTimeout * 2.86);
                            // The status is re-read in the condition before each wait. Success
                            // needs a settled ProblemResolved or Acknowledge status and the
                            // carousel reporting Slot.
                            while (((result = OutboundCommand.GetCarouselStatus(Carousel, _settings.ComPort)) == Response.ResponseType.CarouselRotating
                                || result == Response.ResponseType.OtherPositioningError)
                                && timeout > 0)
                            {
                                CurrentState = CommandState.Spinning;
                                System.Threading.Thread.Sleep(350);
                                timeout--;
                            }
                            if ((result == Response.ResponseType.ProblemResolved || result == Response.ResponseType.Acknowledge)
                                && OutboundCommand.GetCarouselPosition(Carousel, _settings.ComPort) == Slot)
                            {
                                CurrentState = CommandState.Closed;
                                success = true;
                            }
                            else
                            {
                                CurrentState = CommandState.Waiting;
                                success = false;
                            }
                        }
                        else
                        {
                            // Any other settled status after the first move counts as a failed
                            // attempt.
                            CurrentState = CommandState.Waiting;
                            success = false;
                        }
                    }
                }
                else
                {
                    // Locker retry: same delays and unlock as OpenDoor; success means the locker
                    // door switch reads Open.
                    System.Threading.Thread.Sleep(_settings.SleepBeforeOpen);
                    OutboundCommand.UnlockModuleDoor(Carousel, (Locker) ? Slot : 0, _settings.ComPort);
                    System.Threading.Thread.Sleep(_settings.SleepAfterOpen);
                    success = OutboundCommand.QueryLockerDoorStatus(Carousel, Slot, _settings.ComPort)
                        == SwitchState.Open;
                }
                System.Threading.Thread.Sleep(1000);
            }
            return success;
        }

        public event Func<string, bool> RequestUserFeedback;
        /// <summary>
        /// Raised through OnDone; HardwareOpenCommandManager subscribes to mark the command
        /// complete. It then either cancels the carousel's Waiting commands after an Unsuccessful
        /// result or releases the carousel for its next command.
        /// </summary>
        public event Action<HardwareOpenCommand> Done;
        #endregion

        #region Methods (event hanlders)

        /// <summary>
        /// Fires when the door state changes
        /// </summary>
        public event Action<HardwareOpenCommand, SwitchState> DoorStateChanged;
        /// <summary>
        /// Passes this command and the new switch state; HardwareOpenCommandManager raises Success
        /// when the state is Open on a command whose CancelExecution is false.
        /// </summary>
        private void OnDoorStateChanged(SwitchState state)
        {
            if (DoorStateChanged != null)
                DoorStateChanged(this, state);
        }

        /// <summary>
        /// Fires when any part of the command has been completed
        /// </summary>
        protected virtual void OnDone()
        {
            // The null check skips raising when nothing is subscribed; handlers run on the thread
            // that called Execute.
            if (Done != null)
                Done(this);
        }
        #endregion

        #region Properties (public)

        /// <summary>
        /// An indicator that a locker module is addressed
        /// </summary>
        public bool Locker { get; private set; }


        /// <summary> 
        /// The current command state
        /// </summary>
        public CommandState CurrentState { get; set; }

        /// <summary>
        /// The CribBin that is associated with this command
        /// </summary>
        public string CribBin { get; private set; }

        /// <summary>
        /// A non-empty message reads back with "\r\nATR will attempt to recalibrate the carousel"
        /// appended, while empty or null is returned unchanged. ErrorDetails built from
        /// ErrorMessage carries that suffix too, and reading the property then assigning it back
        /// would add the suffix twice.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                if (string.IsNullOrEmpty(_errorMessage))
                    return _errorMessage;

                return string.Format("{0}\r\nATR will attempt to recalibrate the carousel", _errorMessage);
            }
            set
            {
                _errorMessage = value;
            }
        }

        /// <summary>
        /// Second part of the error text; it is logged with the message and is passed with it to
        /// MachineManager.OnMachineError by HardwareOpenCommandManager.
        /// </summary>
        public string ErrorDetails { get; set; }

        /// <summary>
        /// The Carousel  that is associated with this command
        /// </summary>
        public int Carousel { get; internal set; }

        /// <summary>
        /// The Slot that is associated with this command
        /// </summary>
        public int Slot { get; internal set; }
        #endregion
    }
}
