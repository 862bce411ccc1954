using System.Collections.Generic;

namespace LannoNix
{
    public class Response
    {
        public enum ResponseType
        {
            // Board OK, No Errors!
            Ok = 0,
            ProblemResolved = 1, // A reported carousel problem has cleared
            AlarmAcknowledgation = 2, // The controller acknowledged an alarm

            // Board transmission errors
            MotorJammed = 3, // Motor Drive Jammed
            MotorDisconnected = 4, // Motor Drive Disconnected
            TransmissionFailure = 5, // Error in transmitted Data

            // Chamber Door
            DoorJammed = 6, // Door could not close or open because something is jammed

            // Carousel
            CarouselRotating = 7, // Carousel is Rotating Already, COmmand Dumped

            // Analysis error statuses
            AnalysisInProgress = 8, // Analysis is in Progress, COmmand Dumped
            AnalysisComplete = 9, // Analysis Complete, Cutter Needs Reset

            // This error occurs if the encoder pulses are D60deg from the expected value
            IndexWheelInconsistent = 10, // Index Wheel is not Consistent
            NoDivider = 11,   // No Divider is Present on the Index Wheel
            TooManyDividers = 12, // Too Many Dividers on the Index Wheel
            DividerTooWide = 13, // Divider Width > SigmaMax
            BacklashTooGreat = 14, // Backlash Step Size is too Great
            BadBoardEEPROMError = 15,  // EEPROM underlying structure File is Missing

            // Synthesized from Motor Rotating Errors
            MotorRotatingRequestDenied = 16, // Motor Rotating currently denies requests
            MotorStoppedDoorOpen = 17, // Door Opened before reaching end of rotation

            // Synthesized from controller's poll results.
            PositioningTimeout = 18, // Positioning Failure; Ex: Rotation Stuck or Position Complete wasn't detected
            OtherPositioningError = 19,  // Captures undocumented Positioning Return Conditions


            /// <summary>
            /// Acknowledge is 255, the largest value a byte can hold, so it survives the round trip
            /// through Data2.
            /// </summary>
            Acknowledge = 255,
            GeneralFailure = 256, // Internal Controller Error Condition
        }

        public Response()
        {
            Type = ResponseType.Ok;
        }

        public Response(List<byte> responseChars)
        {
            // A reply of any other length leaves Code at '\0', Data1 at 0 and Data2 at 0, so its
            // Type reads as Ok. Bytes 0 and 4 of a five-byte reply are not read.
            if (responseChars.Count == 5)
            {
                Code = (char)responseChars[1];
                Data1 = responseChars[2];
                Data2 = responseChars[3];
            }
        }

        public char Code { get; private set; }
        public byte Data1 { get; private set; }
        public byte Data2 { get; private set; }

        public ResponseType Type
        {
            // Type is not stored separately: it reads Data2 as a ResponseType, so any Data2 byte
            // maps to a value even if no member is defined for it.
            get { return (ResponseType)Data2; }
            // Setting Type overwrites Data2, and a value above 255 wraps on the byte cast, so
            // GeneralFailure (256) is stored as 0 and reads back as Ok.
            private set { Data2 = (byte)value; }
        }


        public class ResponseEventArgs : System.EventArgs
        {
            /// <summary>
            /// Set by a handler to record that the reply was handled.
            /// </summary>
            public bool Handled { get; set; }
            public ResponseEventArgs()
            {

            }

        }

        public override string ToString()
        {
            return $"{Code} : {Data1} : {Data2}";
        }
    }
}
