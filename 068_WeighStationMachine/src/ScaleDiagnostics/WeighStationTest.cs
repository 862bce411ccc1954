/*
 * Wraps a door lock, a serial door switch and a serial port to the scale controller, so other
 * assemblies get plain string, bool or double results. Each scale operation builds a fresh
 * ScaleCommand over the shared wsController port, so a port change made through
 * ChangeControllerCOM applies from the next call on. Door switch events arrive from wsSwitch and
 * are re-raised as strings through DoorSwitch. Crib-dependent calls find their crib by matching
 * the controller's port name against the machines held by the global MachineManager. Most methods
 * catch exceptions and turn them into a message, false or 0.0.
 */
using AccuDrawerCAHardware;
using System;
using System.IO.Ports;
using System.Linq;
using ValviVik.ATR.Hardware;
using static ValviVik.ATR.Hardware.MachineManager;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;

namespace WeighStationMachine.ScaleDiagnostics
{
    /// <summary>
    /// A façade that exposes the scale controller interface to other assemblies
    /// </summary>
    public class WeighStationTest
    {
        // exposed properties to other assemblies
        public bool CanSwitchToCOM(string newcom, out string error)
        {
            // Each check below overwrites error, so a port matching several devices reports the
            // last match (controller over switch over lock). The comparisons use ordinal,
            // case-sensitive string equality, so "com3" does not match "COM3" here, unlike
            // GetCrib.
            error = string.Empty;
            if (newcom == wsLock.ComPort)
            {
                error = string.Format("{0} is in use by the Door Lock!", newcom);
            }

            if (newcom == wsSwitch.ComPort)
            {
                error = string.Format("{0} is in use by the Door Switch!", newcom);
            }

            if (newcom == wsController.PortName)
            {
                error = string.Format("{0} is in use by the Scale Controller!", newcom);
            }

            if (string.IsNullOrEmpty(error))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The old lock is disposed before being replaced, and the new lock is given only its port.
        /// </summary>
        public void ChangeLockCOM(string newcom)
        {
            if (wsLock != null)
            {
                wsLock.Dispose();
            }

            wsLock = new CADoorLock() { ComPort = newcom };
        }

        public void ChangeSwitchCOM(string newcom)
        {
            if (wsSwitch != null)
            {
                // The handler is detached before disposal so the old switch can no longer raise
                // DoorSwitch.
                wsSwitch.DoorSwitch -= wsSwitch_DoorSwitch;
                wsSwitch.Dispose();
            }

            wsSwitch = new SerialPortDoorSwitch() { ComPort = newcom };
            // Initialize runs before the handler is attached to the new switch.
            wsSwitch.Initialize();
            wsSwitch.DoorSwitch += wsSwitch_DoorSwitch;
        }

        public void ChangeControllerCOM(string newcom)
        {
            if (wsController != null || wsController.IsOpen)
            {
                wsController.Close();
            }

            // SerialPort rejects a PortName change while open; the port is not reopened here.
            wsController.PortName = newcom;
        }

        public void ChangeControllerCOM(SerialPort controller)
        {
            // The caller's port object replaces the current one, so the NewLine and timeouts set
            // in the constructor do not carry over to it.
            wsController = controller;
        }
        // exposed fields for other assemblies
        public delegate void DoorSwitchChanged(string switchState);

        private CADoorLock wsLock { get; set; }

        private SerialPortDoorSwitch wsSwitch { get; set; }

        private SerialPort wsController { get; set; }

        // constructor
        public WeighStationTest()
        {
            wsLock = new CADoorLock();
            // The lock and switch start without a port, and this switch is not initialized, unlike
            // in ChangeSwitchCOM.
            wsSwitch = new SerialPortDoorSwitch();
            wsController = new SerialPort();
            // ReadLine and WriteLine on the controller port use this single character, with code
            // 243, as their line terminator.
            wsController.NewLine = new string((char)243, 1);
            // With 500 ms timeouts, a silent controller causes a TimeoutException, which most
            // wrappers below catch.
            wsController.WriteTimeout = 500;
            wsController.ReadTimeout = 500;
            wsSwitch.DoorSwitch += new Action<ValviVik.ATR.MachineManagement.Hardware.SwitchState>(wsSwitch_DoorSwitch);
        }

        public bool ResetModelNumber(string id, int channel, out string model)
        {
            var command = new ScaleCommand(wsController);
            model = command.RequestModelNumber(id, channel);
            // The model that was read is written back unchanged. Because of short-circuiting,
            // SetModelNumber is never sent when the read returns empty. True needs both responses
            // to be non-empty, and exceptions reach the caller.
            return !string.IsNullOrEmpty(model) && !string.IsNullOrEmpty(command.SetModelNumber(id, channel, model));
        }

        // exposed events to other assemblies
        public event DoorSwitchChanged DoorSwitch;

        // called by our local instance of the scale controller interface
        // this formats the event to pass back to a more restricted interface (String.)
        private void wsSwitch_DoorSwitch(SwitchState obj)
        {
            // Without this null check, raising the event with no subscribers would throw
            // NullReferenceException.
            if (DoorSwitch != null)
                DoorSwitch(String.Format("Door {0}", obj));
        }

        public string GetWeight(string ID, int channel)
        {
            var command = new ScaleCommand(wsController);

            ScaleCommand.WeightStatus status;
            string unit;
            // The raw reading comes back with its status and unit, and ConvertWeight then adjusts
            // it using this machine's crib. The result has the form "weight:status:unit", and
            // nothing here catches exceptions.
            var weight = command.RequestDiagnosticWeight(ID, channel, out status, out unit);

            var crib = this.GetCrib();

            var newWeight = ScaleCommand.ConvertWeight(
                ID,
                channel,
                false,
                crib,
                weight);
            return string.Format("{0}:{1}:{2}", newWeight, status.ToString(), unit.ToString());
        }

        // Finds the crib of the machine attached to the COM port we're using
        private int GetCrib()
        {
            // The query keeps only machines whose interface is a WeighStationMachineInterface with
            // a non-empty port, then compares ports after uppercasing, so "com4" matches "COM4".
            // If no machine matches, FirstOrDefault yields 0.
            int crib = ValviVik.ATR.Hardware.MachineManager.GlobalManager.Machines
                .Where(m => m.HardwareInterface is WeighStationMachineInterface)
                .Select(m => new { m = m, com = ((WeighStationMachineInterface)m.HardwareInterface).ComPort  })
                .Where(d => !string.IsNullOrEmpty(d.com))
                .Where(d => string.Equals(d.com.ToUpper(), this.wsController.PortName.ToUpper()))
                .Select(d => d.m.Crib)
                .FirstOrDefault();

            return crib;
        }

        public string UnlockDoor()
        {
            try
            {
                // Only null counts as an unset port, so an empty string still reaches Unlock.
                if (wsLock.ComPort != null)
                {
                    wsLock.Unlock(new Object());
                    return "Door locked";
                }
                else
                {
                    return "COM Port for lock not set!";
                }
            }
            catch (Exception ex)
            {
                return string.Format("Unlock failed with exception: {0}", ex.Message);
            }
        }

        public string GetDoorSwitchStatus()
        {
            try
            {
                bool lockState = false;
                // A true result from IsDoorOpen maps to "Open" and false maps to "Closed". An
                // exception becomes an "Error:" message.
                lockState = wsSwitch.IsDoorOpen();
                if (lockState)
                {
                    return "Open";
                }
                else
                {
                    return "Closed";
                }
            }
            catch (Exception ex)
            {
                return string.Format("Error: {0}", ex.Message);
            }
        }

        public string GetVersionNumber(string ID)
        {
            try
            {
                var command = new ScaleCommand(wsController);
                // The revision text is returned exactly as the controller reported it.
                string revision = command.RequestRevision(ID);
                return revision;
            }
            catch (Exception ex)
            {
                return string.Format("Error: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Get Model Number from this scale ID
        /// </summary>
        /// <param name="ID">Scale ID</param>
        /// <returns>Model or Error message</returns>
        public string GetModelNumber(string ID)
        {
            try
            {
                var command = new ScaleCommand(wsController);

                return command.RequestModelNumber(ID);
            }
            catch (Exception ex)
            {
                // On failure the caller gets the bare exception message, which cannot be told
                // apart from a model string.
                return ex.Message;
            }
        }

        public string ChangeScaleID(string oldID, string newID)
        {
            try
            {
                var command = new ScaleCommand(wsController);

                bool hasCheckSum = false;
                // The checksum flag is discarded, and the text from ChangeScaleId is returned
                // unchanged.
                string scaleID = command.ChangeScaleId(oldID, newID, out hasCheckSum);

                return scaleID;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public string ResetScale(string id)
        {
            try
            {
                var command = new ScaleCommand(wsController);

                // The controller's response is returned as is. Any exception becomes its message.
                string response = command.ResetScale(id);
                return response;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public string ZeroScale(string id, int channel)
        {
            try
            {
                var crib = this.GetCrib();

                var command = new ScaleCommand(wsController);
                // Zeroing addresses a bin derived from id, channel and crib rather than the id and
                // channel directly. A crib of 0 from GetCrib is passed through.
                var bin = WeighStation.GetCribBin(id, channel, crib);
                var zeroed = command.ZeroScale(bin);
                if (zeroed)
                {
                    return "Scale Zeroed succesfully!";
                }
                else
                {
                    return "Could not zero scale!";
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public string GetScaleModel(string id)
        {
            try
            {
                var command = new ScaleCommand(wsController);
                string model = command.RequestModelNumber(id);
                return model;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public bool StartCalibration(string id, int channel)
        {
            try
            {
                var command = new ScaleCommand(wsController);
                // Start, dead-load and load sampling are each one command. Any exception becomes
                // false, so the caller cannot tell a refusal from a communication failure.
                var startedCal = command.StartCalibration(id, channel);

                return startedCal;
            }
            catch
            {
                return false;
            }
        }
        
        public bool SampleDeadLoad(string id, int channel)
        {
            try
            {
                var command = new ScaleCommand(wsController);
                // A dead-load sample is taken for the given scale and channel. Its result is
                // returned directly.
                var sampledDL = command.SampleDeadload(id, channel);
                return sampledDL;
            }
            catch
            {
                return false;
            }
        }

        public bool SampleLoad(string id, int channel)
        {
            try
            {
                var command = new ScaleCommand(wsController);
                // A load sample is taken for the given scale and channel. Its result is returned
                // directly.
                var sampledLoad = command.SampleLoad(id, channel);
                return sampledLoad;
            }
            catch
            {
                return false;
            }
        }

        public double GetCalibrationWeight(string id, int channel)
        {
            try
            {
                var command = new ScaleCommand(wsController);
                var calWeight = command.RequestCalibrationWT(id, channel);
                return calWeight;
            }
            catch
            {
                // After an exception, 0.0 is returned, which looks the same as a real zero
                // calibration weight.
                return 0.0;
            }
        }

        public bool RequestCounts(string id, int channel, out double counts)
        {
            var command = new ScaleCommand(wsController);
            // There is no try block here, so failures surface only as exceptions. The return value
            // does not depend on the reading.
            counts = command.RequestCounts(id, channel);
            return true;
        }

        public string SetCalibrationWeight(string id, int channel, double newWeight)
        {
            try
            {
                var command = new ScaleCommand(wsController);
                var weight = command.SetCalibrationWT(id, channel, newWeight);
                // Any value above -1 counts as success. For example, 0 succeeds and -1 fails.
                if (weight > -1)
                {
                    return string.Format("Set calibration weight {0} was successful!", newWeight);
                }
                else
                {
                    return "Set calibration weight failed.";
                }
            }
            catch (Exception ex)
            {
                // The exception message goes into the returned text.
                return string.Format("Set Calibration Weight failed with exception: {0})", ex.Message);
            }
        }
        
    }
}
