/*
 * Controls four coloured lamps on CABoard relays 2 to 5; each Lights value is the relay number it
 * switches. _currentLightStates keeps the last state commanded for each lamp, so a call for a
 * state already held sends nothing. TurnOnLight opens the lamp's relay and TurnOffLight closes it.
 */
using System;
using CABoardInterface;
using System.Collections.Generic;
using System.Linq;
using ValviVik.ATR.Hardware;

namespace AccuDrawerCAHardware
{
    public class LightBar
    {
        #region Light bar color information
        public enum LightState
        {
            Off,
            Green,
            Yellow,
            Red,
            Blue,
            FlashingGreen,
            FlashingYellow,
            FlashingRed,
            FlashingBlue,
        }

        /// <summary>
        /// These values are cast straight to relay numbers in TurnOnLight and TurnOffLight.
        /// </summary>
        public enum Lights
        {
            Blue = 2,
            Green = 3,
            Yellow = 4,
            Red = 5
        }

        public Dictionary<Lights, bool> _currentLightStates;
        #endregion

        private CABoard _board;

        public LightBar(string comPort)
        {
            // Every lamp starts marked on. For example, on a new LightBar,
            // TurnOnLight(Lights.Green) sends nothing, while TurnOffLight(Lights.Green) closes
            // relay 3.
            _currentLightStates = new Dictionary<Lights, bool>();
            _currentLightStates.Add(Lights.Blue, true);
            _currentLightStates.Add(Lights.Green, true);
            _currentLightStates.Add(Lights.Red, true);
            _currentLightStates.Add(Lights.Yellow, true);

            // The board is requested with the light bar flag set to true.
            _board = CABoard.GetBoard(comPort, true);
            _board.Log -= _board_Log;
            _board.Log += _board_Log;
        }
        private void _board_Log(string obj)
        {
            MachineManager.OnLogEvent(this, obj);
        }

        /// <summary>
        /// Returns one SettingChoice per LightState member, with the member name as both value and
        /// display text, e.g. "FlashingRed".
        /// </summary>
        public static List<SettingChoice> LightStateOptionsList()
        {
            var options = new List<SettingChoice>();
            foreach (var state in Enum.GetValues(typeof(LightState)).Cast<LightState>())
            {
                options.Add(new SettingChoice() { Value = state.ToString(), ValueDisplay = state.ToString() });
            }
            return options;
        }

        public void TurnOnLight(Lights light)
        {
            if (_board != null && !_currentLightStates[light])
            {
                _currentLightStates[light] = true;
                _board.OpenRelay((int)light);
            }
        }

        public void TurnOffLight(Lights light)
        {
            if (_board != null && _currentLightStates[light])
            {
                _currentLightStates[light] = false;
                _board.CloseRelay((int)light);
            }
        }

        public void TurnOffAllLights()
        {
            TurnOffLight(Lights.Blue);
            TurnOffLight(Lights.Red);
            TurnOffLight(Lights.Green);
            TurnOffLight(Lights.Yellow);
        }
    }
}
