using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using ValviVik.CribMaster.Util;
using Xunit;

namespace ValviVikCribMasterUtil.Tests
{
    // The reflection, serialisation, string, list, network and connection-string helpers as
    // the other parts call them.
    public class SystemHelperTests
    {
        [Serializable]
        public class Part
        {
            public string PartNumber { get; set; }
            public int Qty { get; set; }
        }

        public class Seq : ISequence
        {
            public string Name;
            public int Sequence { get; set; }
        }

        [Fact]
        public void ReflectHelperReadsAndWritesPropertiesByNameIgnoringCase()
        {
            var part = new Part { PartNumber = "A-1", Qty = 3 };

            Assert.Equal("A-1", ReflectHelper.GetPropertyValue(part, "PARTNUMBER"));
            ReflectHelper.SetPropertyValue(part, "qty", 7);
            Assert.Equal(7, part.Qty);
            Assert.Throws<ArgumentException>(() => ReflectHelper.GetPropertyValue(part, "Missing"));
            Assert.Throws<ArgumentException>(() => ReflectHelper.SetPropertyValue(part, "Missing", 1));
        }

        [Fact]
        public void TypeHelperClonesDeepAndRecognisesGenericBases()
        {
            var part = new Part { PartNumber = "B-2", Qty = 1 };
            var copy = TypeHelper.Clone<Part>(part);
            Assert.NotSame(part, copy);
            Assert.Equal("B-2", copy.PartNumber);

            Assert.True(TypeHelper.IsSubclassOfRawGeneric(typeof(List<>), typeof(PartList)));
            Assert.False(TypeHelper.IsSubclassOfRawGeneric(typeof(Dictionary<,>), typeof(PartList)));
        }

        public class PartList : List<Part> { }

        [Fact]
        public void StringUtilitySpacesCaptionsAndFindsFirstOtherChar()
        {
            Assert.Equal("Part Number", StringUtility.InsertSpacesBeforeCapitals("PartNumber"));
            Assert.Equal("Part no", StringUtility.InsertSpacesBeforeCapitals("PART NO"));
            Assert.Equal(2, StringUtility.IndexOfFirstNotIn("007", "0"));
            Assert.Equal(-1, StringUtility.IndexOfFirstNotIn("000", "0"));
        }

        [Fact]
        public void ResequenceHelperSwapsNeighboursAndKeepsEnds()
        {
            var a = new Seq { Name = "a", Sequence = 5 };
            var b = new Seq { Name = "b", Sequence = 9 };
            var c = new Seq { Name = "c", Sequence = 12 };
            var list = new List<Seq> { c, a, b };

            ResequenceHelper<Seq>.MoveUp(list, b, 1);
            Assert.Equal("bac", string.Concat(ResequenceHelper<Seq>.GetSortedList(list).Select(s => s.Name)));

            ResequenceHelper<Seq>.MoveDown(list, c, 1);
            Assert.Equal(3, c.Sequence);
            ResequenceHelper<Seq>.MoveUp(list, b, 1);
            Assert.Equal(1, b.Sequence);
        }

        [Fact]
        public void ResequenceHelperMovesDownAnElementWithAHighSequence()
        {
            var a = new Seq { Name = "a", Sequence = 10 };
            var b = new Seq { Name = "b", Sequence = 20 };
            var list = new List<Seq> { a, b, new Seq { Name = "c", Sequence = 30 } };

            ResequenceHelper<Seq>.MoveDown(list, a, 1);
            Assert.Equal("bac", string.Concat(ResequenceHelper<Seq>.GetSortedList(list).Select(s => s.Name)));
        }

        [Fact]
        public void ConnectSocketReachesALoopbackListener()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                using (Socket socket = Network.ConnectSocket("127.0.0.1", port))
                {
                    Assert.NotNull(socket);
                    Assert.True(socket.Connected);
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void ConnectionDescriptorTakesApartAndRebuildsAConnection()
        {
            var settings = new ConnectionStringSettings("CentralStore",
                "Data Source=dbhost;Initial Catalog=Crib;User ID=sa;Password=pw", "System.Data.SqlClient");
            var d = ConnectionDescriptor.CreateFromConnectionStringSettings(settings);

            Assert.Equal(ConnectionDescriptor.DescriptorTypeEnum.SqlServer, d.DescriptorType);
            Assert.Equal("SQL Server", d.DescriptorTypeName);
            Assert.Equal("dbhost", d.ServerName);
            Assert.Equal("Crib", d.DatabaseName);
            Assert.Equal("sa", d.UserName);
            Assert.False(d.UseIntegratedSecurity);

            d.DatabaseName = "Crib2";
            d.UseIntegratedSecurity = true;
            d.Password = null;
            var collection = new ConnectionStringSettingsCollection { settings };
            d.Save(collection);
            var saved = collection["CentralStore"];
            var rebuilt = ConnectionDescriptor.CreateFromConnectionStringSettings(saved);
            Assert.Equal("System.Data.SqlClient", saved.ProviderName);
            Assert.Equal("Crib2", rebuilt.DatabaseName);
            Assert.True(rebuilt.UseIntegratedSecurity);
            Assert.Equal(string.Empty, rebuilt.Password);
        }

        [Fact]
        public void ConnectionDescriptorKindsFromProviderAndProxy()
        {
            Assert.Equal(ConnectionDescriptor.DescriptorTypeEnum.Empty,
                ConnectionDescriptor.CreateFromConnectionStringSettings(null).DescriptorType);
            var other = ConnectionDescriptor.CreateFromConnectionStringSettings(
                new ConnectionStringSettings("Base", "Data Source=/tmp/crib.db", "System.Data.SQLite"));
            Assert.Equal(ConnectionDescriptor.DescriptorTypeEnum.Other, other.DescriptorType);
            Assert.Equal("Data Source=/tmp/crib.db", other.GeneratedConnectionString);

            var wcf = new ConnectionDescriptor { DescriptorType = ConnectionDescriptor.GetDescriptorTypeFromProxy("Csla.DataPortalClient.WcfProxy, Csla") };
            Assert.True(wcf.IsRemoteDataPortal);
            wcf.DatabaseName = "http://127.0.0.1/portal/";
            Assert.Equal("http://127.0.0.1/portal/", wcf.DatabaseName);
            Assert.Equal(ConnectionDescriptor.DescriptorTypeEnum.WCF,
                ConnectionDescriptor.GetDescriptorTypeFromProxy(wcf.GetRemoteDataPortalProxy()));
            Assert.Equal("System.Data.SqlClient", ConnectionDescriptor.GetProviderName("SQL Server"));
        }

        [Fact]
        public void DecompressFileUnpacksGzipUpdates()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string gz = Path.Combine(dir, "update.gz");
                using (var f = File.Create(gz))
                using (var z = new GZipStream(f, CompressionMode.Compress))
                {
                    byte[] data = Encoding.ASCII.GetBytes("new version");
                    z.Write(data, 0, data.Length);
                }
                string output = Path.Combine(dir, "update.xml");
                FileCompression.DecompressFile(gz, output);
                Assert.Equal("new version", File.ReadAllText(output));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
