using System.Collections.Generic;
using System.Linq;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using Xunit;

namespace ValviVikCribMasterBOL.Tests
{
    public class ObjectListFactoryTests
    {
        /// <summary>
        /// A screen's lookup of a table known by its type reads the filtered rows in the sort's
        /// order; the caller that knows the type uses it as a list of that type.
        /// </summary>
        [Fact]
        public void LookupListReadsTheFilteredRowsOfTheType()
        {
            TestDatabase.Execute("INSERT INTO EMPLOYEE (ID, Name, EmployeeSiteID) VALUES ('LK1', 'Ann', 'LS'), ('LK2', 'Bob', 'LS'), ('LK3', 'Cy', 'OTHER')");

            var employees = (IList<EMPLOYEE>)ObjectListFactory.GetLookupList(typeof(EMPLOYEE), "EmployeeSiteID = {0}", "ID DESC", "LS");
            Assert.Equal(new[] { "LK2", "LK1" }, employees.Select(e => e.Id).ToArray());

            ObjectList lookup = ObjectListFactory.GetLookupList(typeof(EMPLOYEE), new SQLFilterBuilder("Name = {0}", "Cy"));
            Assert.Equal("LK3", ((EMPLOYEE)lookup[0]).Id);
            Assert.Single(lookup);
            Assert.Equal(1, ObjectListFactory.CountRecordsByType(typeof(EMPLOYEE), new ObjectQueryCriteria(new SQLFilterBuilder("EmployeeSiteID = {0}", "OTHER"))));
        }

        /// <summary>
        /// The API keeps a list to the session's site: all its rows of that site, none of another.
        /// </summary>
        [Fact]
        public void SiteListHoldsTheRowsOfTheSite()
        {
            TestDatabase.Execute("INSERT INTO Crib (Crib, Name, SiteID) VALUES (91, 'In', 'SF'), (92, 'Out', 'SF2'), (93, 'In too', 'SF')");

            var cribs = SiteFilterManager.GetList(typeof(Crib), "SF").Cast<Crib>().Select(c => (int)c.CribMember).OrderBy(c => c);
            Assert.Equal(new[] { 91, 93 }, cribs.ToArray());
        }
    }
}
