/*
 * Logs a message and raises OnSpeech with it only when the speech setting is enabled; with no
 * subscribers it only logs.
 */
namespace ValviVik.ATR.BOL
{
	using System;

    public static class Speecher
	{
        public static event Action<string> OnSpeech;

		public static void Speak(string msg)
		{
            if (Properties.Settings.Default.EnableSpeech)
            {
                ATRLiteManager.Logger.InfoFormat("Speaking: {0}", msg);
                if (OnSpeech != null)
                    OnSpeech(msg);
            }
		}
	}
}
