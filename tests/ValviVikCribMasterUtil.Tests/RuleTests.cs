/*
 * Tests for the merge engine, command-line parser, reflective method caller, default display
 * columns and the status pipe host, each given small in-memory inputs and checked against exact
 * expected outputs. The merge tests subclass the engine with Recorder, whose overrides log every
 * callback as a prefixed string, so the log shows the order in which the engine walks both lists.
 * The pipe test finds a free loopback port by opening and closing a listener, then talks to the
 * host over a TCP channel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Util.Communication;
using ValviVik.CribMaster.Util.Communication.PipeService;
using Xunit;

namespace ValviVikCribMasterUtil.Tests
{
    // The rules the other parts' jobs rest on: list merging (data download, grid columns), the
    // command line (service install), reflection calls, default grid columns, the status pipe.
    public class RuleTests
    {
        /// <summary>
        /// Logs each merge callback as "=" plus both items for a match, "&lt;" plus the item for a
        /// left-only item and "&gt;" plus the item for a right-only one, then returns what the base
        /// returns, except that a match can be made to advance only the left list.
        /// </summary>
        private class Recorder : SimpleMergeEngine<int, string>
        {
            public readonly List<string> Log = new List<string>();
            /// <summary>
            /// Set after creation and before DoMerge; when true, a match returns AdvanceLeft, so
            /// the same right item stays current for the next left item.
            /// </summary>
            public bool LeftOnlyOnMatch;

            protected override AdvanceFlag MatchedItem(int leftItem, string rightItem)
            {
                Log.Add("=" + leftItem + rightItem);
                // The base call is kept so the engine's own match handling still runs alongside
                // the log.
                base.MatchedItem(leftItem, rightItem);
                return LeftOnlyOnMatch ? AdvanceFlag.AdvanceLeft : AdvanceFlag.AdvanceBoth;
            }

            protected override AdvanceFlag UnmatchedLeftItem(int leftItem)
            {
                Log.Add("<" + leftItem);
                return base.UnmatchedLeftItem(leftItem);
            }

            protected override AdvanceFlag UnmatchedRightItem(string rightItem)
            {
                Log.Add(">" + rightItem);
                return base.UnmatchedRightItem(rightItem);
            }
        }

        [Fact]
        public void MergeWalksSortedListsInStep()
        {
            var matched = new List<string>();
            // Trace: 1 < 2 logs "<1"; 3 > 2 logs ">2"; 3 and 5 match; 8 < 9 logs "<8"; the left
            // list then ends, so 9 is logged as ">9". The comparer parses the right string so the
            // two item types can be ordered.
            var m = SimpleMergeEngine<int, string>.CreateMergeEngine<Recorder>(
                new[] { 1, 3, 5, 8 }, new[] { "2", "3", "5", "9" },
                (l, r) => l.CompareTo(int.Parse(r)), (l, r) => matched.Add(r));
            m.DoMerge();

            Assert.Equal(new[] { "<1", ">2", "=33", "=55", "<8", ">9" }, m.Log);
            Assert.Equal(new[] { "3", "5" }, matched);
        }

        [Fact]
        public void MergeAdvancingLeftOnlyMatchesOneRightItemToSeveralLeftItems()
        {
            // With left-only advance, right "2" stays current across all three left 2s. Left 4 is
            // then greater than "2", so "2" is logged as unmatched even though it matched, then
            // "3" is logged, and 4 is left over once the right list ends.
            var m = SimpleMergeEngine<int, string>.CreateMergeEngine<Recorder>(
                new[] { 2, 2, 2, 4 }, new[] { "2", "3" }, (l, r) => l.CompareTo(int.Parse(r)));
            m.LeftOnlyOnMatch = true;
            m.DoMerge();

            Assert.Equal(new[] { "=22", "=22", "=22", ">2", ">3", "<4" }, m.Log);
        }

        [Fact]
        public void MergeOfEmptyOrMissingListsReportsTheOtherSide()
        {
            // A null left list acts as empty: the comparer, which would call every pair equal,
            // plays no part, and "7" comes out as right-only.
            var m = SimpleMergeEngine<int, string>.CreateMergeEngine<Recorder>(null, new[] { "7" }, (l, r) => 0);
            m.DoMerge();
            Assert.Equal(new[] { ">7" }, m.Log);
        }

        [Fact]
        public void CommandLineSwitchesAndTheirArguments()
        {
            // Switch names match without regard to case, so "-install" is found as "-INSTALL" and
            // "-SERVICE" as "-service"; the values after a switch, up to the next switch, are its
            // arguments, indexed from 0.
            var cl = new CommandLineParser(new[] { "-install", "-SERVICE", "My Service", "-PORT", "711", "x" });

            Assert.True(cl.HasSwitch("-INSTALL"));
            Assert.False(cl.HasSwitch("-REMOVE"));
            Assert.Equal("My Service", cl.GetSafeArgument("-service", 0, "default"));
            Assert.Equal("x", cl.GetSafeArgument("-PORT", 1, "none"));
            // An index past the last argument and a switch that was never given both yield the
            // supplied default instead of throwing.
            Assert.Equal("none", cl.GetSafeArgument("-PORT", 2, "none"));
            Assert.Equal("none", cl.GetSafeArgument("-INI", 0, "none"));
            Assert.Equal(0, cl.GetArgumentCount("-INSTALL"));
            // GetCommandLine rebuilds the line in its original order with the named switches and
            // their arguments dropped, and puts quotes around an argument that contains a space.
            Assert.Equal("-PORT 711 x", cl.GetCommandLine("-INSTALL", "-SERVICE"));
            Assert.Equal("-SERVICE \"My Service\" -PORT 711 x", cl.GetCommandLine(new[] { "-INSTALL" }));
        }

        /// <summary>
        /// Get is a static declared on this generic base, not on Employee, and MarkOld is protected
        /// here, so MethodCaller has to look through the inherited type to find either.
        /// </summary>
        public class EntityBase<T> where T : EntityBase<T>, new()
        {
            public static T Get(int key) { return new T { Key = key }; }
            public int Key { get; set; }
            protected void MarkOld() { Old = true; }
            public bool Old;
        }

        public class Employee : EntityBase<Employee> { }

        [Fact]
        public void MethodCallerFindsInheritedStaticsAndNonPublicInstanceMethods()
        {
            // Only BindingFlags.Static is passed, yet the static Get declared on
            // EntityBase<Employee> is found through Employee and invoked with 42.
            var e = (Employee)MethodCaller.CallMethodIfImplemented(typeof(Employee), "Get", BindingFlags.Static, 42);
            Assert.Equal(42, e.Key);

            // MarkOld is protected and inherited, so a call with no flags still reaches non-public
            // inherited instance methods.
            MethodCaller.CallMethodIfImplemented(e, "MarkOld");
            Assert.True(e.Old);

            // CallMethodIfImplemented returns null for a name that does not exist and for an
            // argument of the wrong type, while CallMethod throws MissingMethodException for an
            // unknown name.
            Assert.Null(MethodCaller.CallMethodIfImplemented(typeof(Employee), "Create", BindingFlags.Static));
            Assert.Null(MethodCaller.CallMethodIfImplemented(e, "Get", "wrong type"));
            Assert.Throws<MissingMethodException>(() => MethodCaller.CallMethod(typeof(Employee), "GetFirst", BindingFlags.Static, "1=0"));
        }

        public class Row
        {
            [DisplayColumn("Qty", 3)] public int Qty { get; set; }
            [DisplayColumn("No.", -1)] public int No { get; set; }
            public string Hidden { get; set; }
            [DisplayColumn("Item Number", 1)] public string Item { get; set; }
            [DisplayColumn("Description")] public string Description { get; set; }
        }

        [Fact]
        public void DefaultColumnsComeInVisibilityOrder()
        {
            // Only properties carrying the attribute are listed, so Hidden is dropped. They are
            // sorted by the number: -1 first, then Description with no number, then 1, then 3, so
            // an unnumbered column falls between -1 and 1.
            var list = DisplayColumnAttribute.GetDefaultColumnAttributes(TypeDescriptor.GetProperties(typeof(Row)));

            Assert.Equal(new[] { "No", "Description", "Item", "Qty" }, list.Select(k => k.Key.Name));
            Assert.Equal(new[] { "No.", "Description", "Item Number", "Qty" }, list.Select(k => k.Value.Caption));
        }

        [Fact]
        public void StatusPipeAnswersWithTheSourceWhileOn()
        {
            // Port 0 lets the system pick a free port, which is read and then released so the host
            // can bind it.
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using (var host = new MessageHost("StatusPipe", port))
            {
                // ServiceOn takes a delegate supplying the lines the pipe hands out; PipeOut on
                // the client returns exactly those lines.
                host.ServiceOn(() => new List<string> { "radio 1: LOGIN" });
                var factory = new ChannelFactory<IPipeService>(new NetTcpBinding(SecurityMode.None), new EndpointAddress(host.Address));
                try
                {
                    IPipeService client = factory.CreateChannel();
                    Assert.Equal(new[] { "radio 1: LOGIN" }, client.PipeOut());
                }
                finally
                {
                    // Abort tears down the factory and its channel without a graceful close,
                    // whether or not the call succeeded.
                    factory.Abort();
                }
                // The service is switched off before the host is disposed.
                host.ServiceOff();
            }
        }
    }
}
