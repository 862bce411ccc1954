/*
 * Switches a light through relay 1 of a CABoard. InitializeLight creates an instance for a crib
 * and loads that crib's settings. Initialize must run before ControlLight or Board, because both
 * read _settings. The board is built on first use from the settings' DoorLockPort and LightBar
 * values.
 */
using CABoardInterface;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;

namespace AccuDrawerCAHardware
{
    public class CALightControl
    {
        private Properties.Settings _settings;

        private CABoard _board;

        public static CALightControl InitializeLight(int crib)
        {
            var light = new CALightControl() { Crib = crib };
            light.Initialize();
            return light;
        }
        
        public int Crib { get; set; }

        public void Initialize()
        {
            _settings = Properties.Settings.Default.GetCribSettings(Crib, GetType()) as Properties.Settings;
        }

        public void Dispose()
        {
        }

        public object ControlLight(LightState state)
        {
            // LightOn closes relay 1, and any other state opens it; the result is always null.
            if (state == LightState.LightOn)
            {
                Board.CloseRelay(1);
            }
            else
            {
                Board.OpenRelay(1);
            }
            return null;
        }

        /// <summary>
        /// Gets value indicating theboard object on this interface.
        /// </summary>
        public CABoard Board
        {
            get
            {
                // If RFIDCABox is false in the crib settings, no board is created and Board
                // returns null.
                if (_board == null && _settings.RFIDCABox && _settings.RFIDCABox)
                {
                    var comPort = _settings.DoorLockPort;
                    _board = CABoard.GetBoard(comPort, _settings.LightBar);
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
    }
}
