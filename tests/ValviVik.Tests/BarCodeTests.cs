using System;
using System.Collections.Generic;
using ValviVik.CPPNativeProxy;
using Xunit;

// Mono's test host crashes now and then when these classes run side by side; they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ValviVik.Tests
{
    // Rules of the barcode manager that the applications rely on once a code is captured:
    // code-type prefixes, RFID tag shape, mapping suspension, and dispatch to the keyboard
    // handlers, where one failing handler does not stop the others.
    [Collection("BarCodeParsingManager statics")]
    public class BarCodeTests
    {
        private class Parser : BarCodeParsingManager
        {
            public static void SetCode(string code) { _szCode = code.ToCharArray(); }
            public bool SendDefault(string code) { return SendBarCodeAsKeyboardMsg(IntPtr.Zero, code); }
            public void Playing() { SetState(BarCodeState.Playback); }
        }

        [Fact]
        public void CodeTypePrefixesMatchAfterLeadingSlashes()
        {
            using (new Parser())
            {
                Parser.SetCode("//EMP00123");
                string dei = "x", data = "x";
                Assert.True(BarCodeParsingManager.IsBarCodeTypeEx("ITM;EMP", ref dei, ref data));
                Assert.Equal("EMP", dei);
                Assert.Equal("00123", data);
                Assert.False(BarCodeParsingManager.IsBarCodeType("ITM;WO"));

                string none = string.Empty, kept = string.Empty;
                Assert.True(BarCodeParsingManager.IsBarCodeTypeEx("EMP0", ref none, ref kept));
                Assert.Equal(string.Empty, none);

                Parser.SetCode(string.Empty);
                Assert.True(BarCodeParsingManager.IsBarCodeType("ANY"));
            }
        }

        [Fact]
        public void RfidTagsAreASlashAnd24UpperHexDigits()
        {
            Assert.True(BarCodeParsingManager.IsRFIDTag("/" + new string('A', 23) + "9"));
            Assert.False(BarCodeParsingManager.IsRFIDTag("/" + new string('a', 24)));
            Assert.False(BarCodeParsingManager.IsRFIDTag(new string('A', 25)));
            Assert.False(BarCodeParsingManager.IsRFIDTag("/" + new string('A', 23)));
            Assert.Equal("ABC/1", BarCodeParsingManager.RemoveSlashes("///ABC/1"));
        }

        [Fact]
        public void MappingSuspensionNestsAndNeverGoesBelowZero()
        {
            BarCodeParsingManager.SuspendBarCodeMapping(false);
            Assert.Equal(0, BarCodeParsingManager.IsMappingSuspended());
            BarCodeParsingManager.SuspendBarCodeMapping(true);
            BarCodeParsingManager.SuspendBarCodeMapping(true);
            BarCodeParsingManager.SuspendBarCodeMapping(false);
            Assert.Equal(1, BarCodeParsingManager.IsMappingSuspended());
            BarCodeParsingManager.SuspendBarCodeMapping(false);
            BarCodeParsingManager.SuspendBarCodeMapping(false);
            Assert.Equal(0, BarCodeParsingManager.IsMappingSuspended());
        }

        [Fact]
        public void UnclaimedCodeGoesToDefaultHandlersUntilOneTakesIt()
        {
            var seen = new List<string>();
            BarCodeEventHandler failing = (s, e) => { seen.Add("fail"); throw new InvalidOperationException(); };
            BarCodeEventHandler declining = (s, e) => { seen.Add("no:" + e.Data + ":" + e.Scanned); return 0; };
            BarCodeEventHandler taking = (s, e) => { seen.Add("yes"); return 1; };
            BarCodeEventHandler late = (s, e) => { seen.Add("late"); return 1; };
            BarCodeParsingManager.OnSendAsKeyboardDefault += failing;
            BarCodeParsingManager.OnSendAsKeyboardDefault += declining;
            BarCodeParsingManager.OnSendAsKeyboardDefault += taking;
            BarCodeParsingManager.OnSendAsKeyboardDefault += late;
            try
            {
                using (var parser = new Parser())
                {
                    Assert.Same(parser, BarCodeParsingManager.GlobalParser);
                    Assert.False(parser.SendDefault("ITM42"));
                    Assert.Equal(new[] { "fail", "no:ITM42:True", "yes" }, seen);

                    seen.Clear();
                    parser.Playing();
                    parser.SendDefault("ITM43");
                    Assert.Contains("no:ITM43:False", seen);
                }
                Assert.Null(BarCodeParsingManager.GlobalParser);
            }
            finally
            {
                BarCodeParsingManager.OnSendAsKeyboardDefault -= failing;
                BarCodeParsingManager.OnSendAsKeyboardDefault -= declining;
                BarCodeParsingManager.OnSendAsKeyboardDefault -= taking;
                BarCodeParsingManager.OnSendAsKeyboardDefault -= late;
            }
        }
    }
}
