/*
 * Reads every public static string property of Resources by reflection and fails if any returns
 * null, then checks two messages for the shape their callers need: one filled through
 * string.Format, one split on its literal backslash-n separators.
 */
using System.Linq;
using System.Reflection;
using ValviVik.CribMaster.BOL.Properties;
using Xunit;

namespace ValviVikCribMasterBOL.Tests
{
    public class ResourcesTests
    {
        /// <summary>
        /// Every message comes from the embedded resources, and a formatted one takes the
        /// arguments its callers pass.
        /// </summary>
        [Fact]
        public void MessagesLoadAndFormatWithTheirCallersArguments()
        {
            // GetValue(null) works because the properties are static; only string-typed ones are
            // checked.
            var missing = typeof(Resources).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(string) && p.GetValue(null) == null)
                .Select(p => p.Name).ToList();
            Assert.Empty(missing);

            Assert.Equal("Employee JD needs the permission \"Crib/Bin:Edit Crib/Bin\" (3).",
                string.Format(Resources.IDS_MSG_TRANSPERMISSIONREQUIRED, "JD", "Crib/Bin:Edit Crib/Bin", 3));
            // The split is on the two characters backslash and n, not on a newline, so three parts
            // means the stored text holds exactly two such separators.
            Assert.Equal(3, Resources.IDS_UPDATEBLANKETITEMEXPIRATIONDATES.Split(new[] { "\\n" }, System.StringSplitOptions.None).Length);
        }
    }
}
