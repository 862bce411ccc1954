using System;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using Xunit;

namespace ValviVikCribMasterBOL.Tests
{
    public class BinaryImageDictionaryTests
    {
        [Serializable]
        private class Profile : BinaryImageDictionary
        {
        }

        /// <summary>
        /// A user's profile and a shared named structure are stored and read back by type,
        /// employee and name; saving again replaces the record; what was never stored reads as
        /// empty and a missing key as null.
        /// </summary>
        [Fact]
        public void ValuesReadBackByTypeEmployeeAndName()
        {
            TestDatabase.EnsureCreated();
            var profile = new Profile();
            profile["SKIN"] = "Dark";
            profile.Save(BinaryImage.ImageSourceTypes.UserProfile, "BD1", null);
            profile["SKIN"] = "Light";
            profile.Save(BinaryImage.ImageSourceTypes.UserProfile, "BD1", null);

            var shared = new BinaryImageDictionary();
            shared["CAMERAS"] = new[] { 1, 2 };
            shared.Save(BinaryImage.ImageSourceTypes.NamedStructs, null, "CAMERAS");

            Profile read = BinaryImageDictionary.Get<Profile>(BinaryImage.ImageSourceTypes.UserProfile, "BD1");
            Assert.Equal("Light", read["SKIN"]);
            Assert.Null(read["TOOLBARITEMS"]);
            Assert.Equal(1, WORMapperBusinessBase<BinaryImage>.Count("ImageSourceType = {0} AND EmployeeID = {1}", (int)BinaryImage.ImageSourceTypes.UserProfile, "BD1"));

            Assert.Equal(new[] { 1, 2 }, (int[])BinaryImageDictionary.Get(BinaryImage.ImageSourceTypes.NamedStructs, null, "CAMERAS")["CAMERAS"]);
            Assert.Equal(0, BinaryImageDictionary.Get(BinaryImage.ImageSourceTypes.NamedStructs, "BD1", "CAMERAS").Count);
            Assert.False(BinaryImageDictionary.Get<Profile>(BinaryImage.ImageSourceTypes.UserProfile, "BD2").Contains("SKIN"));
        }
    }
}
