/*
 * Builds, sends and reads the framed serial packets for the AMS toolbox. BuildPacket wraps each
 * command as STX, CR-terminated lines, a final LF, ETX and a two-byte CRC. Send then opens the
 * port and writes the packet. It waits for an ACK or NAK byte, reads the reply up to ETX, and
 * answers with its own ACK or NAK before closing. Replies become AMSResponse objects, or null when
 * nothing was read. Failures inside Send are reported through
 * MachineManager.GlobalManager.OnMachineError and are not thrown to callers.
 */
using CommonResources;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO.Ports;
using System.Text;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.CribMaster.Data;
using Utilities = ValviVik.ATR.MachineManagement.Utilities;

namespace AMSVendingMachine
{
    internal static class AMSPacket
    {
        /// <summary>
        /// Standard ASCII control bytes. STX and ETX frame a packet, while ACK and NAK accept or
        /// reject a frame in either direction.
        /// </summary>
        public const byte STX = 0x02;
        public const byte ETX = 0x03;
        public const byte ACK = 0x06;
        public const byte NAK = 0x15;

        /// <summary>
        /// Bitwise CRC-16 with the reflected polynomial 0xA001 and a zero start value. Each byte is
        /// taken least-significant bit first, and empty input returns 0.
        /// </summary>
        public static ushort Crc16Calc(byte[] input)
        {
            int i = 0;
            int k = 0;
            byte f = 0;
            uint crc = 0;

            for (i = 0; i < input.Length; i++)
            {
                f = input[i];
                for (k = 0; k < 8; k++)
                {
                    // When the low CRC bit differs from the next data bit, the shifted CRC is
                    // folded with the polynomial; otherwise it is only shifted.
                    if (((crc & 0x0001) ^ (f & 0x01)) > 0)
                    {
                        crc >>= 1;
                        crc ^= 0xA001;
                    }
                    else
                    {
                        crc >>= 1;
                    }
                    f >>= 1;
                }
            }
            return (ushort)crc;
        }

        #region Construction / Packages

        [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object)", Justification = "-")]

        [SuppressMessage("Microsoft.Performance", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Text.StringBuilder.Append",
            Justification = "-")]
        private static byte[] BuildPacket(List<string> messageLines)
        {
            MachineManager.OnLogEvent(null, $"Building Packet:");
            StringBuilder sb = new StringBuilder();
            foreach (string line in messageLines)
            {
                MachineManager.OnLogEvent(null, line);
                // Every line ends in CR, and one LF follows the last line, so HOME_MOTOR*15 is
                // sent as HOME_MOTOR*15 then CR LF.
                sb.AppendFormat("{0}\r", line);
            }
            sb.Append('\n');
            string message = sb.ToString();

            // This encoding replaces characters outside ASCII with '?'.
            byte[] messageBytes = Encoding.ASCII.GetBytes(message);

            List<byte> packetBytes = new List<byte>();
            // STX first
            packetBytes.Add(STX);
            // Then the message
            packetBytes.AddRange(messageBytes);
            // Then ETX
            packetBytes.Add(ETX);

            // Then the CRC
            var crc16 = Crc16Calc(packetBytes.ToArray());
            // The CRC covers STX through ETX. It is split into low and high bytes and appended
            // high byte first, so a CRC of 0x1234 ends the packet with 0x12, 0x34.
            byte[] crc = new byte[] { (byte)(crc16 & 0x00FF), (byte)((crc16 & 0xFF00) >> 8) };
            packetBytes.Add(crc[1]);
            packetBytes.Add(crc[0]);

            return packetBytes.ToArray();
        }

        [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object)", Justification = "-")]
        private static byte[] BuildReadVMCStatusPacket()
        {
            // A status read takes no arguments and is sent with the 500 ms default from the
            // two-argument Send.
            return BuildPacket(new List<string> { "READ_VMC_STATUS" });
        }

        [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object)", Justification = "-")]
        public static AMSResponse HomeMotor(AMSHardwareInterface sender, int motor)
        {
            // Homing allows a 5 second reply timeout.
            byte[] buffer = BuildPacket(new List<string> { $"HOME_MOTOR*{motor}" });
            return Send(sender, buffer, 5000);
        }

        [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object)", Justification = "-")]
        private static byte[] BuildVendNowPacket(string cribBin)
        {
            // Passing true applies the grouped-bin offset, which reads AMSMachine._currentBinQty,
            // so that value must already hold the bin quantity for this vend. A result of -1, as
            // for a locker bin or an unparsable name, throws instead of sending.
            int productSelectionNumber = cribBin.GetProductSelectionNumber(true);
            if (productSelectionNumber != -1)
            {
                MachineManager.OnLogEvent(null, "About to vend from crib-bin {0}, motor # {1}", cribBin, productSelectionNumber);
                return BuildPacket(new List<string> { $"VEND_NOW*{productSelectionNumber}" });
            }
            else
                throw new Exception(string.Format(ATRMessage.Unable_to_parse_motor_number_from_crib_bin_0, cribBin));
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static bool SendConfiguration(AMSHardwareInterface sender, IEnumerable<string> cribBins)
        {
            bool ok = true;
            // Each configure line goes out as its own packet with a 1 second timeout. A missing
            // reply stops the download and returns false. A reply other than 200 marks failure,
            // but the remaining lines are still sent.
            foreach (string message in BuildConfigureLines(cribBins))
            {
                byte[] buffer = BuildPacket(new List<string> { message });
                var resp = Send(sender, buffer, 1000);
                if (resp == null)
                {
                    ok = false;
                    NullResponseError();
                    return false;
                }
                else
                {
                    if (resp.ResponseCode != 200)  // 200 Success!
                        ok = false;
                }
            }

            // The closing CFGVO line is sent after all bin lines, whatever their results; a
            // missing reply here also makes the result false.
            string message2 = "CONFIGURE*CFGVO********0"; // 0 is for no display
            byte[] buffer2 = BuildPacket(new List<string> { message2 });
            var resp2 = Send(sender, buffer2, 1000);
            if (resp2 != null)
            {
                MachineManager.OnLogEvent(sender, "AMS Sensor packet response for {1}: {0}", resp2.ResponseCode, message2);

                MachineManager.OnLogEvent(sender, "Configuration sent for AMS toolbox on crib {0}", sender.Crib);
            }
            else
            {
                ok = false;
                NullResponseError();
            }
            return ok;
        }

        internal static void NullResponseError()
        {
            // Reports the missing reply as a machine error, passing a NullReferenceException
            // without throwing it.
            MachineManager.GlobalManager.OnMachineError(ATRMessage.No_response_from_AMS_Toolbox, ATRMessage.ATR_did_not_receive_a_response_from_the_AMS_toolbox, new NullReferenceException("No response from AMS Toolbox"));
        }

        // These are the messages to configure the drop sensor support group
        // correctly based on the .ini file delivering the crib-bins as a list.
        // All motors are 1/2 or wide support group.  Two motors per support group.  
        // All of the support groups are wide, except when grouped bins may remove 
        // the need for the support group (Some part of the russian doll dance is leftover)...
        private static IEnumerable<string> BuildConfigureLines(IEnumerable<string> cribBins)
        {
            // Nothing runs until the caller enumerates the result, and then all lines are
            // collected before the first is yielded.
            List<string> messageLines = new List<string>();
            foreach (string cribBin in cribBins)
            {
                // Ungrouped motor numbers are used here, and bins that give -1, such as locker
                // bins, produce no line.
                int motorNoGroup = cribBin.GetProductSelectionNumber(false);
                if (motorNoGroup != -1)
                {
                    var configureLines = new StringBuilder("CFGPI*");
                    configureLines = configureLines.AppendFormat("{0}****0*", motorNoGroup);

                    string mirrorImage = string.Empty;

                    int motorNoWidth;
                    // A bin counts as double wide when the next motor number does not end in 0 and
                    // belongs to no listed bin. For C-3-4 the motor is 33. If 34 is absent, this
                    // adds CFGPI*33****0*24*255 and the mirror CFGPI*34****0*23*255, so each motor
                    // of the pair names the other's number minus ten.
                    if (cribBin.IsDoubleWide(new List<string>(cribBins)))
                    {
                        motorNoWidth = motorNoGroup + 1;
                        mirrorImage = new StringBuilder("CFGPI*").AppendFormat("{0}****0*{1}*255", motorNoWidth, motorNoGroup - 10).ToString();
                        motorNoWidth -= 10;
                    }
                    else
                        motorNoWidth = 255;

                    // A single-width bin gets 255 in the partner field, as in
                    // CFGPI*33****0*255*255.
                    configureLines = configureLines.AppendFormat("{0}*255", motorNoWidth);
                    messageLines.Add(configureLines.ToString());

                    if (!string.IsNullOrEmpty(mirrorImage))
                        messageLines.Add(mirrorImage);
                }
            }

            foreach (string line in messageLines)
            {
                yield return $"CONFIGURE*{line}";
            }
        }

        #endregion

        #region Send Commands

        public static AMSResponse ReadVMCStatus(AMSHardwareInterface sender)
        {
            byte[] buffer = BuildReadVMCStatusPacket();
            return Send(sender, buffer);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Any message queuing exception should be thrown in Blue Box footprint.")]
        // This handles vending one from a crib-bin.  The hardware has determined how to do the group bin dance 
        // so we don't worry about it here...
        public static bool VendNow(AMSHardwareInterface sender, string cribBin)
        {
            // In debug mode no port exists, so the vend reports success without any traffic.
            if (sender.DebugMode)
                return true;

            int crib = Utilities.CribOf(cribBin);
            // BookOnNoDrop is read for the crib encoded in the crib-bin, and it decides whether a
            // vend with no detected drop still counts as success.
            bool logNoDrop = ((AMSVendingMachine.Properties.Settings)(Properties.Settings.Default.GetCribSettings(crib, typeof(AMSMachine)))).BookOnNoDrop;

            byte[] buffer = BuildVendNowPacket(cribBin);

            // Vends allow a 10 second reply timeout, the longest used here.
            var resp = Send(sender, buffer, 10000);
            bool sesOK = false;
            bool noDropDetected = false;

            if (resp != null)
            {
                // Only a 201 reply with at least one element is examined. Any other reply, or a
                // status that does not parse, returns false without raising an error.
                if (resp.ResponseCode == 201 && resp.LineElements.Count > 0)
                {
                    // We have an event list
                    int status = -1;
                    if (int.TryParse(resp.LineElements[0], out status))
                    {
                        if (status == 0)
                        {
                            // No event - Postive
                            MachineManager.OnLogEvent(sender, "Successful vend");
                            sesOK = true;
                        }
                        else
                        {
                            string message = string.Empty;
                            switch (status)
                            {
                                // Status 2 is the only failure that can still succeed. That
                                // happens when BookOnNoDrop is true, and the vend is then flagged
                                // for the event log below.
                                case 2:
                                    // Drop Sensor - drop was not detected
                                    sesOK = logNoDrop;
                                    noDropDetected = true;
                                    message = ATRMessage.No_Drop_Detected;
                                    break;
                                case 3:
                                    message = ATRMessage.Drop_Sensor_Failure;
                                    break;
                                case 4:
                                    message = ATRMessage.Delivery_Bin_Blocked_at_Start_of_Dispense;
                                    break;
                                case 5:
                                    message = ATRMessage.Drop_Sensor_Blocked_at_Start_of_Dispense;
                                    break;
                                case 6:
                                    message = ATRMessage.Motor_Jammed;
                                    break;
                                case 7:
                                    message = ATRMessage.Motor_Missing;
                                    break;
                                case 8:
                                    message = ATRMessage.Motor_Home_Switch_Failure;
                                    break;
                                case 11:
                                    message = ATRMessage.Internal_VMC_Failure;
                                    break;
                                default:
                                    message = ATRMessage.Error;
                                    break;
                            }
                            // A booked no-drop vend is only logged; every other nonzero status
                            // raises a machine error and returns false.
                            if (!string.IsNullOrEmpty(message))
                            {
                                if (sesOK)
                                    MachineManager.OnLogEvent(sender, "Error: {0}", message);
                                else
                                    MachineManager.GlobalManager.OnMachineError(message, new Exception(message));
                            }
                        }
                    }
                    else
                        sesOK = false;
                }
            }
            else
            {
                sesOK = false;
                NullResponseError();
            }

            // The informational event entry is written only for a booked vend whose drop was not
            // seen. It names the current employee and the crib-bin.
            if (sesOK && logNoDrop && noDropDetected)
                EventLogger.Log($"Product Drop was not detected for Employee {ATRLiteManager.Global.CurrentEmployee} and CribBin {cribBin}", EventLogTypes.Informational, ValviVik.CribMaster.BOL.Properties.Resources.IDS_ATR, "");

            return sesOK;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static AMSResponse Send(AMSHardwareInterface sender, byte[] buffer, int readTimeout)
        {
            string line = string.Empty;
            // The timeout is set on the shared port before each exchange, because commands wait
            // for different lengths of time.
            sender.Port.ReadTimeout = readTimeout;

            try
            {
                SerialPort com = sender.Port;

                // The port is opened on demand and closed after each exchange, so every call runs
                // open, write, read and close.
                if (!com.IsOpen)
                {
                    try
                    {
                        com.Open();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ATRMessage.Problem_opening_port, ex);
                    }
                }

                try
                {
                    com.Write(buffer, 0, buffer.Length);
                }
                catch (Exception ex)
                {
                    throw new Exception(ATRMessage.Problem_writing_to_port, ex);
                }

                byte value = 0;

                try
                {
                    // The first byte back answers our packet. ACK means a reply follows, NAK means
                    // our CRC was rejected, and any other byte ends the exchange with no reply
                    // read.
                    value = (byte)com.ReadByte();
                }
                catch (Exception ex)
                {
                    throw new Exception(ATRMessage.Problem_reading_from_port, ex);
                }

                if (value == ACK)
                {
                    // try/catch, if we get a timeout stream then NAK and abort...
                    com.NewLine = new string((char)ETX, 1);

                    bool ok = false;
                    // ReadTry, which defaults to 500, bounds how many read timeouts are tolerated.
                    // The two bytes after ETX are the CRC; they are consumed but not checked.
                    var tries = ((AMSVendingMachine.Properties.Settings)(Properties.Settings.Default.GetCribSettings(sender.Crib, typeof(AMSMachine)))).ReadTry;
                    while (!ok && tries > 0)
                    {
                        try
                        {
                            line = com.ReadLine();
                            com.ReadByte(); // CRC
                            com.ReadByte(); // CRC
                            ok = true;
                        }
                        catch (TimeoutException ex)
                        {
                            MachineManager.OnLogEvent(sender, "Timeout exception: {0}", ex);

                            // attempt again
                            ok = false;
                        }
                        tries--;
                    }

                    // The toolbox gets ACK when a full reply was read, and NAK otherwise.
                    if (ok)
                        com.Write(new byte[] { ACK }, 0, 1);
                    else
                        com.Write(new byte[] { NAK }, 0, 1);
                }
                else if (value == NAK)
                {
                    // Ugh, we outta here
                    throw new Exception("Incorrect CRC");
                }
                com.Close();
            }
            catch (Exception ex)
            {
                // Every failure in the exchange, including a NAK, is reported here and not
                // rethrown. Null is returned unless a reply line had already been read.
                MachineManager.GlobalManager.OnMachineError(
                    ATRMessage.Problem_sending_packet_to_AMS_Toolbox,
                    ex.Message, ex);
            }

            if (!string.IsNullOrEmpty(line))
                return new AMSResponse(line);
            else
                return null;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static AMSResponse Send(AMSHardwareInterface sender, byte[] buffer)
        {
            // Uses a 500 ms reply timeout.
            return Send(sender, buffer, 500);
        }

        #endregion
    }
}
