using System.Configuration;
using System.Data.SQLite;
using System.IO;
using ValviVik.ATR.Data;
using WeighStationUtilities;
using Xunit;

namespace WeighStationUtilities.Tests
{
    /// <summary>
    /// The weigh station turns a weight change into a quantity with the bin values the helper reads from the
    /// local STATION row: unit weight, the weight at the last transaction, the bin quantity and the default issue
    /// quantity.
    /// </summary>
    public class BinArgsTests
    {
        static BinArgsTests()
        {
            string connectionString = ConfigurationManager.ConnectionStrings["ATR"].ConnectionString;
            string path = Path.GetFullPath(new SQLiteConnectionStringBuilder(connectionString).DataSource);
            if (File.Exists(path))
                File.Delete(path);
            string schema;
            using (Stream stream = typeof(DataManager).Assembly.GetManifestResourceStream("ValviVik.ATR.Data.Schema.sql"))
            using (StreamReader reader = new StreamReader(stream))
                schema = reader.ReadToEnd();
            using (var connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                using (var create = new SQLiteCommand(schema, connection))
                    create.ExecuteNonQuery();
                using (var bins = new SQLiteCommand(
                    "INSERT INTO STATION (CribBin, Item, BinQuantity, OverrideDefaultQty, UnitWeight, LastTransWeight, Crib) VALUES ('1-A-S0101-1', 'BOLT-8', 40, 5, 0.25, 10.5, 1);" +
                    "INSERT INTO STATION (CribBin, Item, BinQuantity, UnitWeight, Crib) VALUES ('1-A-S0101-2', 'NUT-8', 12, 0, 1);" +
                    "INSERT INTO STATION (CribBin, BinQuantity, UnitWeight, Crib) VALUES ('1-A-S0101-3', 3, 0.5, 1);", connection))
                    bins.ExecuteNonQuery();
            }
            Csla.WORMapper.Cfg.RegisterMappingAssembly("ATR", typeof(DataManager).Assembly);
        }

        [Fact]
        public void BinArgsComeFromTheLocalStation()
        {
            var args = new WeighStationHelper.HelperWeighBinArgs("1-A-S0101-1");
            Assert.Equal(0.25, args.SingleItemWeight);
            Assert.Equal(10.5, args.PrevBinWeight);
            Assert.Equal(40, args.CurrentBinQty);
            Assert.Equal(5, args.DefaultQuantity);
        }

        // A bin with no usable unit weight (zero, or no item) reads NaN, so no quantity is made from its weight; a
        // bin never weighed at a transaction counts its whole load as the change; an unknown bin keeps the defaults.
        [Fact]
        public void UnusableUnitWeightReadsNaNAndMissingValuesFallBack()
        {
            var zeroWeight = new WeighStationHelper.HelperWeighBinArgs("1-A-S0101-2");
            Assert.True(double.IsNaN(zeroWeight.SingleItemWeight));
            Assert.Equal(0, zeroWeight.PrevBinWeight);
            Assert.Equal(12, zeroWeight.CurrentBinQty);

            Assert.True(double.IsNaN(new WeighStationHelper.HelperWeighBinArgs("1-A-S0101-3").SingleItemWeight));

            var unknown = new WeighStationHelper.HelperWeighBinArgs("1-A-S0101-4");
            Assert.Equal(0, unknown.SingleItemWeight);
            Assert.Equal(1, unknown.DefaultQuantity);
        }
    }
}
