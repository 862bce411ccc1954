using ValviVik.CribMaster.BOL.Util;
using Xunit;

namespace ValviVikCribMasterBOL.Tests
{
    public class BarCodeResolverTests
    {
        /// <summary>
        /// Scans split into the identifier the screens switch on and the data they look up.
        /// </summary>
        [Theory]
        [InlineData("/E1234", "E", "1234")]
        [InlineData("//S00A7", "S", "00A7")]
        [InlineData("/$TG55", "$TG", "55")]
        [InlineData("/$T55", "$T", "55")]
        [InlineData("/$SABC", "$S", "ABC")]
        [InlineData("/$1T9", "$1T", "9")]
        [InlineData("/k77", "K", "77")]
        public void IdentifiedScanSplitsIntoIdentifierAndData(string scan, string id, string data)
        {
            string value;
            Assert.Equal(id, BarCodeResolver.GetBarCodeID(scan, out value));
            Assert.Equal(data, value);
            Assert.True(BarCodeResolver.HasIdentifier(scan));
            Assert.Equal(data, BarCodeResolver.ExtractBarCode(scan));
        }

        /// <summary>
        /// A scan without an identifier is all data: the keyboard and text fields take it as it is.
        /// </summary>
        [Fact]
        public void ScanWithoutIdentifierIsAllData()
        {
            string value;
            Assert.Equal(string.Empty, BarCodeResolver.GetBarCodeID("0123456789", out value));
            Assert.Equal("0123456789", value);
            Assert.False(BarCodeResolver.HasIdentifier("0123456789"));
            Assert.False(BarCodeResolver.HasIdentifier("/"));
            Assert.Equal("0123456789", BarCodeResolver.ExtractBarCode("0123456789"));
        }
    }
}
