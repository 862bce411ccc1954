using System;
using System.Linq;
using System.Windows.Forms;
using CMRestBase;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Forms;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    public class MonitoringTests
    {
        /// <summary>
        /// API Sessions: the Dispatcher's list reads the stored REST sessions (binary images of the
        /// session type only) back into session rows; deleting one asks the user and then goes
        /// through the Dispatcher's record delete, whose licence check refuses, so the session stays.
        /// </summary>
        [Fact]
        public void APISessions_ListsStoredSessionsAndDeleteMeetsTheLicenceCheck()
        {
            TestDatabase.EnsureCreated();
            var session = new CMApiSession("J64DEV", ContextHelper.ApplicationRoleType.RoleNotSet, DeviceRouting.DeviceTypes.Mobile) { AppId = "J64APP", Crib = 64 };
            BinaryImage image = BinaryImage.Create();
            image.EmployeeID = "J64EMP";
            image.FileName = "J64DEV";
            image.DateCreated = DateTime.Now;
            image.ImageSourceType = (int)BinaryImage.ImageSourceTypes.ApiSession;
            BinaryImageHelper<BinaryImage>.SerializeBinary(image, session);
            int imageNo = image.Save().BinaryImageNo;
            TestDatabase.Execute("INSERT INTO BinaryImage (ImageSourceType, FileName) VALUES (3, 'J64DEV')"); // a picture, not a session

            var command = (IDataGenerator)Dispatcher.CommandTable["APISessions"];
            var rows = command.DataGenerator().Cast<CMApiSessionDetail>().Where(d => d.DeviceId == "J64DEV").ToList();
            var row = Assert.Single(rows);
            Assert.Equal("J64APP", row.AppId);
            Assert.Equal(64, row.Crib);
            Assert.Equal(imageNo, row.BinaryImageNo);

            Application.DoEvents(); // no window message left from an earlier test ends the dialogs below
            var asked = new System.Collections.Generic.List<string>();
            InventoryMaintenanceTests.AnswerDialogs(() => Dispatcher.CommandTable["DeleteApiSession"].Invoke(null, row), form =>
            {
                asked.Add(form.GetType().Name);
                form.DialogResult = form is LicenseNotificationForm ? DialogResult.Cancel : DialogResult.Yes;
                return true;
            });
            Assert.Equal(2, asked.Count);
            Assert.Equal(typeof(LicenseNotificationForm).Name, asked[1]);
            Assert.Equal(1L, TestDatabase.Scalar("SELECT COUNT(*) FROM BinaryImage WHERE BinaryImageNo = @p0", imageNo));
        }
    }
}
