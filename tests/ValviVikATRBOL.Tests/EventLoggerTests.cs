using ValviVik.ATR.BOL;
using ValviVik.ATR.BOL.Properties;
using ValviVik.CribMaster.Data;
using Xunit;

namespace ValviVikATRBOL.Tests
{
    /// <summary>While the kiosk is disconnected, event-log entries are written locally.</summary>
    public class EventLoggerTests
    {
        [Fact]
        public void Log_Disconnected_WritesTheFormattedEventLocally()
        {
            LocalDb.Delete();
            bool updated;
            ATRSchemaManager.CheckSchema(out updated);
            Settings.Default.DefaultEmployee = "KIOSK";

            Assert.False(ATRLiteManager.Connected);
            Assert.True(EventLogger.Log("Door {0} opened", EventLogTypes.Information, "DOOR", "3", 5));

            Assert.Equal(1, LocalDb.Count("SELECT COUNT(*) FROM EventLog WHERE EventLogMessage='Door 5 opened' AND EventLogAction='DOOR' AND EventLogKey='3' AND EventLogUserID='KIOSK'"));
        }
    }
}
