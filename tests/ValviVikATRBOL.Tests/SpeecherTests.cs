using System;
using System.Collections.Generic;
using ValviVik.ATR.BOL;
using ValviVik.ATR.BOL.Properties;
using Xunit;

namespace ValviVikATRBOL.Tests
{
    /// <summary>Spoken prompts reach the speech event only when speech is enabled.</summary>
    public class SpeecherTests
    {
        [Fact]
        public void Speak_RaisesSpeechOnlyWhenEnabled()
        {
            var spoken = new List<string>();
            Action<string> handler = spoken.Add;
            Speecher.OnSpeech += handler;
            try
            {
                Settings.Default.EnableSpeech = false;
                Speecher.Speak("first");
                Settings.Default.EnableSpeech = true;
                Speecher.Speak("second");
            }
            finally
            {
                Speecher.OnSpeech -= handler;
            }
            Assert.Equal(new[] { "second" }, spoken);
        }
    }
}
