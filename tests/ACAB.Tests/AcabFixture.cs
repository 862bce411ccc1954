using System;
using System.IO;
using StandIns.ATRClassic;
using Xunit;

namespace ACAB.Tests
{
    /// <summary>
    /// The ATR Classic stand-in on a free loopback port, and ACAB.ini beside the running program
    /// (here the test host) pointing ACAB at it. Written before anything reads ACAB's settings;
    /// whatever ACAB.ini stood there before comes back at the end.
    /// </summary>
    public sealed class AcabFixture : IDisposable
    {
        public readonly ATRClassicHost Host = new ATRClassicHost(0);
        public readonly string IniPath = INISettingsProvider.SettingsFilename();
        readonly string _before;

        public AcabFixture()
        {
            _before = File.Exists(IniPath) ? File.ReadAllText(IniPath) : null;
            File.WriteAllText(IniPath, IniText);
            // The program reads its settings once, here from the file above.
            var unused = Properties.Settings.Default.ATRPortTalking;
        }

        public string IniText
        {
            get
            {
                return "ATRIPADDRESS=127.0.0.1\r\n" +
                       "ATRPORTTALKING=" + Host.Port + "\r\n" +
                       "HANDSHAKEINTERVAL=1\r\n" +
                       "REFRESHDOMESTICCENSUS=0\r\n" +
                       "REFRESHDOMESTICONUNLOCK=1\r\n" +
                       "// ACAB.Tests\r\n";
            }
        }

        public void Dispose()
        {
            Host.Dispose();
            if (_before == null)
                File.Delete(IniPath);
            else
                File.WriteAllText(IniPath, _before);
        }
    }

    [CollectionDefinition("ACAB")]
    public class AcabCollection : ICollectionFixture<AcabFixture>
    {
    }
}
