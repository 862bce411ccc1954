using System.Windows.Forms;
using ValviVik.ATR.Controls;
using Xunit;

namespace ValviVikATRControls.Tests
{
    /// <summary>
    /// Quantities are entered on the numeric pad, by touch or by scanning "Q" quantity
    /// and ENTER/EXIT command barcodes; Enter takes no quantity above the pad's maximum.
    /// </summary>
    public class QuantityPadTests
    {
        [Fact]
        public void ScannedQuantitiesAndCommandsDriveThePadWithinItsMaximum()
        {
            using (var form = new Form())
            {
                var pad = new NumericalPadControl { MaxQuantity = 10 };
                form.Controls.Add(pad);
                string entered = null;
                pad.TextEntered += t => entered = t;

                // only quantity scans and the two command codes are claimed
                Assert.True(pad.QueryBarcode("Q", "5"));
                Assert.True(pad.QueryBarcode("-", "enter"));
                Assert.True(pad.QueryBarcode("-", "EXIT"));
                Assert.False(pad.QueryBarcode("-", "CLEAR"));
                Assert.False(pad.QueryBarcode("B", "1-A1"));

                // a quantity above the maximum cannot be entered
                pad.HandleBarcode("Q", "12");
                pad.HandleBarcode("-", "ENTER");
                Assert.Null(entered);
                Assert.Equal(DialogResult.None, form.DialogResult);

                // one within it is entered and accepts the dialog
                pad.HandleBarcode("Q", "7");
                pad.HandleBarcode("-", "ENTER");
                Assert.Equal("7", entered);
                Assert.Equal(DialogResult.OK, form.DialogResult);

                // EXIT cancels
                pad.HandleBarcode("-", "EXIT");
                Assert.Equal(DialogResult.Cancel, form.DialogResult);
            }
        }
    }
}
