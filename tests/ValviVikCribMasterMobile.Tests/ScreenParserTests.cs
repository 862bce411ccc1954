using ValviVik.CribMaster.Mobile.Util;
using Xunit;

namespace ValviVikCribMasterMobile.Tests
{
    /// <summary>
    /// The handheld side of the screen protocol: a screen as the server's action table writes it
    /// ("markers!text", keys as "Fn=label", a tab before hard selections) is split into prompt
    /// lines, key labels, flags and sound, and written out as the Response XML.
    /// </summary>
    public class ScreenParserTests
    {
        [Fact]
        public void ServerScreenBecomesPromptKeysFlagsAndXml()
        {
            // Lines of LineLength characters, the keys on the last one, the screen ended by CR LF.
            var parser = new CMScanMessageParser();
            parser.ParseMessage("*_E14!LOT-7               UNKNOWN LOT NUMBER  F1=CREATE F4=CANCEL \r\n");

            Assert.Equal("CREATE", parser.F1);
            Assert.Equal("CANCEL", parser.F4);
            Assert.Equal("LOT-7", parser.I1);
            Assert.Equal("UNKNOWN LOT NUMBER", parser.I2);
            Assert.Equal("F1=CREATE F4=CANCEL", parser.I3);
            Assert.True(parser.F1Enabled);
            Assert.False(parser.F2Enabled);
            Assert.True(parser.F4Enabled);
            Assert.True(parser.EnterDisabled);
            Assert.False(parser.ScanDisabled);
            Assert.Equal(CMScanMessageParser.SoundType.bad, parser.Sound);

            string xml = parser.ExtractXML();
            Assert.StartsWith("<Response>", xml);
            Assert.Contains("<F1>CREATE</F1>", xml);
            Assert.Contains("<F1Enabled>true</F1Enabled>", xml);
            Assert.Contains("<Sound>bad</Sound>", xml);
            Assert.Contains("<Instructions>", xml);
            Assert.EndsWith("</Response>", xml);
        }

        /// <summary>
        /// Logged in, an enabled F4 that the screen gives no label is the cancel key; a password
        /// prompt hides the typed text, '#' asks for digits, '$' disables the scanner;
        /// text after a tab and the lines past the fourth become selections, and a message
        /// without '!' leaves the screen as it was.
        /// </summary>
        [Fact]
        public void FlagsSelectionsAndMessagesWithoutScreen()
        {
            var parser = new CMScanMessageParser { LoggedIn = true };
            parser.ParseMessage("4#$!Enter Password\tONE\r\nTWO");
            Assert.Equal("CANCEL", parser.F4);
            Assert.True(parser.UsePasswordChar);
            Assert.True(parser.UseNumericChar);
            Assert.True(parser.ScanDisabled);
            Assert.Equal("ONE\r\nTWO", parser.Selections);

            parser.ParseMessage("no screen here");
            Assert.True(parser.UsePasswordChar);
            Assert.Equal(string.Empty, parser.Selections);

            parser.LineLength = 5;
            parser.ParseMessage("!AAAAABBBBBCCCCCDDDDDEEEEEFFFFF");
            Assert.Equal("AAAAA", parser.I1);
            Assert.Equal("DDDDD", parser.I4);
            Assert.Equal("EEEEE\r\nFFFFF\r\n", parser.Selections);
        }
    }
}
