using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.UI.Controls;
using Xunit;
using static ValviVikCribMasterUI.Tests.LayoutTests;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>A popup grid's drop-down opens at the size its editor asks and closes by Escape, its button and its tab.</summary>
    public class PopupTests
    {
        static PopupContainerEdit EmployeeBox(DevExpress.XtraTabbedMdi.XtraTabbedMdiManager tabs)
        {
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('E621', 'Ann 62'), ('E622', 'Bob 62')");
            var control = IssueReturnTests.Descendants(Open(tabs, "IssueItems")).OfType<IssueItemControl>().Single();
            return ((PopupGridEdit)Field(control, "employeePopupGridEdit")).EditControl;
        }

        /// <summary>(a) Issue Items' Employee drop-down is the third of the screen by its half that PopupGridEdit asks, not its grid's designed 200x100.</summary>
        [Fact]
        public void IssueItems_EmployeeDropDownOpensAtTheEditorsMinimumSize()
        {
            OnMain(tabs =>
            {
                var box = EmployeeBox(tabs);
                box.ShowPopup();
                Assert.True(box.IsPopupOpen);
                Assert.Equal(PopupGridEdit.GetDefaultPopupMinSize(), box.Properties.PopupControl.Size);
                box.CancelPopupValue();
            });
        }

        /// <summary>(b) Escape closes Issue Items' Employee drop-down, its ... button opens and closes it, and closing the tab takes it away.</summary>
        [Fact]
        public void IssueItems_EmployeeDropDownClosesByEscapeItsButtonAndItsTab()
        {
            OnMain(tabs =>
            {
                var box = EmployeeBox(tabs);
                var button = IssueReturnTests.Descendants(box).OfType<Button>().Single(b => b.Tag == box.Properties.Buttons[0]);
                FromLoop(
                    () => { Click(button); },
                    () => { Assert.True(box.IsPopupOpen); Press(box.MaskBox, Keys.Escape); },
                    () => { Assert.False(box.IsPopupOpen); Click(button); },
                    () => { Assert.True(box.IsPopupOpen); Click(button); },
                    () => { Assert.False(box.IsPopupOpen); Click(button); },
                    () => { Assert.True(box.IsPopupOpen); tabs.SelectedPage.MdiChild.Close(); },
                    () => Assert.False(box.IsPopupOpen));
            });
        }
    }
}
