/*
 * Drives the LPR viewer's WinForms UI against the suite's test database. ViewerDatabase is a
 * collection fixture that creates the database and routes one reader to this host with a stored
 * ReaderName. Each test builds Form1 or an LPRConfigControl on its own STA thread and finds
 * controls by type or by designer name. It then enters values through their data bindings and
 * clicks buttons. Finally it checks the saved database rows, the reader list, the plug-in list or
 * the memo text. LoopbackReader and AbstractTestReader are reader types in this assembly, used for
 * the plug-in list and the query button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CommonResources;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using LPRManagement;
using LPRManagement.LPRReaderGrid;
using ValviVik.ATR.MachineManagement.Hardware;
using Xunit;

namespace LPRViewer.Tests
{
    /// <summary>
    /// A reader plug-in of this test assembly with no friendly name: the viewer lists it by its
    /// type name, and a query answers from the address it is given.
    /// </summary>
    public class LoopbackReader : IRFIDTagReader
    {
        public event Action<IRFIDTagReader, List<ValviVik.ATR.Hardware.RFIDTagInfo>> TagListChanged;
        public event EventHandler<TagReaderEventArgs> ReaderEvent;
        public event EventHandler<DomesticTagRequestEventArgs> DomesticTagRequest;
        public string ReaderName { get; set; }
        public string IpAddress { get; set; }
        public bool ReaderOk { get; set; }
        public bool SinglePassRead { get { return false; } }
        public bool Initialize() { return true; }
        public bool InitializeLPR(Func<DateTime> timeGetter) { return true; }
        public void DisposeLPR() { }
        public void StartHarvesting() { }
        public void StopHarvesting() { }
        public void PurgeTags() { }
        public void SuspendHarvesting() { }
        public void ResumeHarvesting() { }
        public void SetTransmitPower(int someValue) { }
        public int GetTransmitPower() { return 0; }
        /// <summary>
        /// Echoes the address it was given, so the query test can see which address was queried.
        /// </summary>
        public bool GetReaderInfo(out string info) { info = "loopback " + IpAddress; return true; }
        public void Dispose() { }
    }

    /// <summary>Not a plug-in the viewer can offer: it cannot be created.</summary>
    public abstract class AbstractTestReader : LoopbackReader { }

    /// <summary>The suite database with one LPR reader routed to this host.</summary>
    public class ViewerDatabase
    {
        public const string ReaderIp = "127.0.0.1";

        public ViewerDatabase()
        {
            TestDatabase.Create();
            // The routing row's host is LPRManager.HostName, so the viewer shows this reader as
            // belonging to this host.
            TestDatabase.Scalar("INSERT INTO DeviceRouting (DeviceID, HostID, HostPortNumber, DeviceType) VALUES (@p0, @p1, 0, 3)", ReaderIp, LPRManager.HostName);
            // Only ReaderName is stored, so every other setting starts at its default.
            TestDatabase.Scalar("INSERT INTO DeviceSettings (DeviceID, KeyName, String) VALUES (@p0, 'ReaderName', 'Dock')", ReaderIp);
        }
    }

    /// <summary>
    /// Tests share the database rows, so they must not run in parallel.
    /// </summary>
    [CollectionDefinition("viewer", DisableParallelization = true)]
    public class ViewerCollection : ICollectionFixture<ViewerDatabase> { }

    /// <summary>Needs a display (xvfb-run -a).</summary>
    [Collection("viewer")]
    public class LPRViewerTests
    {
        /// <summary>
        /// Taking the fixture makes sure the database exists before any test runs.
        /// </summary>
        public LPRViewerTests(ViewerDatabase database) { }

        /// <summary>Runs the steps on a UI thread of their own and passes on what they throw.</summary>
        static void OnUiThread(Action steps)
        {
            Exception error = null;
            // error is written on the UI thread and read only after Join, which orders the write
            // before the read.
            var ui = new Thread(() => { try { steps(); } catch (Exception ex) { error = ex; } });
            // WinForms controls need a single-threaded apartment.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // A UI thread that hangs fails the test after 60 s instead of blocking the run.
            Assert.True(ui.Join(TimeSpan.FromSeconds(60)));
            // The original exception is kept as the inner exception, so its stack trace is
            // preserved.
            if (error != null)
                throw new Exception("on the UI thread: " + error.Message, error);
        }

        static T Find<T>(Control root, string name) where T : Control
        {
            // Searches all descendants by name; Single throws if the name matches no control or
            // more than one.
            return (T)root.Controls.Find(name, true).Single();
        }

        static IEnumerable<Control> All(Control root)
        {
            // Depth-first, yielding each parent before its children.
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (var d in All(c))
                    yield return d;
            }
        }

        /// <summary>Enters a value and leaves the editor, which commits it to what it is bound to.</summary>
        static void Type(Form form, Control editor, object value)
        {
            ((BaseEdit)editor).EditValue = value;
            // Writing each binding pushes the new EditValue into the bound property straight away.
            foreach (Binding binding in editor.DataBindings)
                binding.WriteValue();
        }

        [Fact]
        public void A_routed_reader_is_edited_and_saved_from_the_reader_list()
        {
            OnUiThread(() =>
            {
                using (var form = new Form1())
                {
                    var tabs = All(form).OfType<TabPane>().Single();
                    // Selecting the first page and pumping messages after Show lets the reader
                    // list load before it is searched.
                    tabs.SelectedPage = (NavigationPageBase)tabs.Pages[0];
                    form.Show();
                    Application.DoEvents();
                    var list = All(form).OfType<ReaderListControl>().Single();
                    var readers = All(list).OfType<ListBox>().Single();
                    // IndexOf gives -1 if the reader is missing, which leaves nothing selected and
                    // makes the asserts below fail.
                    readers.SelectedIndex = readers.Items.Cast<ValviVik.CribMaster.Data.DeviceRouting>().Select(r => r.DeviceID).ToList().IndexOf(ViewerDatabase.ReaderIp);
                    // Pumping messages lets the selection change fill the config control with the
                    // selected reader.
                    Application.DoEvents();

                    var config = All(list).OfType<LPRConfigControl>().Single();
                    var name = Find<TextEdit>(config, "readerNameTextEdit");
                    // "Dock" comes from the fixture's DeviceSettings row.
                    Assert.Equal("Dock", name.EditValue);
                    Type(form, name, "Dock North");
                    var perAntenna = Find<CheckEdit>(config, "recordPerAntennaCheckEdit");
                    Type(form, perAntenna, true);
                    All(list).OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                }
            });
            // These checks run after the UI thread has finished, so the save is complete.
            Assert.Equal("Dock North", TestDatabase.Scalar("SELECT String FROM DeviceSettings WHERE DeviceID = @p0 AND KeyName = 'ReaderName'", ViewerDatabase.ReaderIp));
            // The check box is stored as 1 in the Int column; Scalar returns it as a long, hence
            // 1L.
            Assert.Equal(1L, TestDatabase.Scalar("SELECT Int FROM DeviceSettings WHERE DeviceID = @p0 AND KeyName = 'RecordPerAntenna'", ViewerDatabase.ReaderIp));
            // values left at their default are not stored
            Assert.Equal(2L, TestDatabase.Scalar("SELECT COUNT(*) FROM DeviceSettings WHERE DeviceID = @p0", ViewerDatabase.ReaderIp));
            // the routing row was saved as shown: still an active TCP/IP reader of this host
            Assert.Null(TestDatabase.Scalar("SELECT DeviceInactive FROM DeviceRouting WHERE DeviceID = @p0", ViewerDatabase.ReaderIp));
            Assert.Equal(3L, TestDatabase.Scalar("SELECT DeviceType FROM DeviceRouting WHERE DeviceID = @p0 AND HostID = @p1", ViewerDatabase.ReaderIp, LPRManager.HostName));
        }

        [Fact]
        public void A_new_reader_is_routed_to_this_host_by_the_address_typed()
        {
            List<string> listed = null;
            OnUiThread(() =>
            {
                using (var form = new Form1())
                {
                    var tabs = All(form).OfType<TabPane>().Single();
                    tabs.SelectedPage = (NavigationPageBase)tabs.Pages[0];
                    form.Show();
                    Application.DoEvents();
                    var list = All(form).OfType<ReaderListControl>().Single();
                    // Add reader starts a new routing, and the config control below edits it.
                    All(list).OfType<Button>().Single(b => b.Text == "Add reader").PerformClick();
                    var config = All(list).OfType<LPRConfigControl>().Single();
                    Type(form, Find<TextEdit>(config, "ipAddressTextEdit"), "127.0.0.2");
                    All(list).OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                    // The list is read while the form still exists, before the using block
                    // disposes it.
                    listed = All(list).OfType<ListBox>().Single().Items.Cast<ValviVik.CribMaster.Data.DeviceRouting>().Select(r => r.DeviceID).ToList();
                }
            });
            Assert.Contains("127.0.0.2", listed);
            // The typed address became the DeviceID, and the routing went to this host.
            Assert.Equal(3L, TestDatabase.Scalar("SELECT DeviceType FROM DeviceRouting WHERE DeviceID = '127.0.0.2' AND HostID = @p0", LPRManager.HostName));
            Assert.Equal("127.0.0.2", TestDatabase.Scalar("SELECT String FROM DeviceSettings WHERE DeviceID = '127.0.0.2' AND KeyName = 'IpAddress'"));
        }

        [Fact]
        public void Reader_plugins_are_listed_from_the_DLLs_beside_the_program()
        {
            List<KeyValuePair<string, string>> types = null;
            OnUiThread(() =>
            {
                using (var config = new LPRConfigControl())
                    types = ((IEnumerable<KeyValuePair<string, string>>)Find<LookUpEdit>(config, "readerTypeTextEdit").Properties.DataSource).ToList();
            });
            // by its friendly name, and by type name where it has none
            Assert.Contains(types, t => t.Key == "Motorola XR Series" && t.Value.StartsWith("MotorolaXRSeriesReader.XRReader,"));
            // The test assembly's own reader has no friendly name, so it is listed by its type
            // name.
            Assert.Contains(types, t => t.Key == "LoopbackReader" && t.Value == typeof(LoopbackReader).AssemblyQualifiedName);
            // An abstract type cannot be created, so it is left out.
            Assert.DoesNotContain(types, t => t.Key == "AbstractTestReader");
        }

        [Fact]
        public void Query_reader_answers_with_what_the_reader_says_or_what_is_missing()
        {
            var answers = new List<string>();
            OnUiThread(() =>
            {
                using (var form = new Form())
                {
                    // A plain Form hosts only the config control.
                    var config = new LPRConfigControl { Dock = DockStyle.Fill };
                    form.Controls.Add(config);
                    form.Show();
                    // a routing not saved yet: its settings are the defaults, with no address
                    var routing = ValviVik.CribMaster.Data.DeviceRouting.Create();
                    routing.DeviceID = "127.0.0.3";
                    config.SetCurrent(routing);
                    var query = Find<SimpleButton>(config, "queryReaderButton");
                    var memo = Find<MemoEdit>(config, "memoEdit1");
                    var type = Find<LookUpEdit>(config, "readerTypeTextEdit");
                    var address = Find<TextEdit>(config, "ipAddressTextEdit");

                    // No reader type is set yet, so the first answer is the missing-type message.
                    query.PerformClick();
                    answers.Add(memo.Text);
                    // A type is now set, but the routing still has no address, so the second
                    // answer is the missing-address message.
                    Type(form, type, typeof(LoopbackReader).AssemblyQualifiedName);
                    query.PerformClick();
                    answers.Add(memo.Text);
                    // the address typed for the routing is the one queried
                    Type(form, address, "127.0.0.1");
                    query.PerformClick();
                    answers.Add(memo.Text);
                    // a reader that cannot be reached says why
                    Type(form, type, ((KeyValuePair<string, string>)((IEnumerable<KeyValuePair<string, string>>)type.Properties.DataSource).First(t => t.Key == "Motorola XR Series")).Value);
                    // The address carries a port after the colon, and the failure message must
                    // contain it exactly as typed.
                    Type(form, address, "127.0.0.1:1");
                    query.PerformClick();
                    answers.Add(memo.Text);
                }
            });
            // answers is filled on the UI thread and read here only after that thread has
            // finished.
            Assert.Equal(ATRMessage.No_reader_type_specified, answers[0]);
            Assert.Equal(ATRMessage.No_IP_address_specified_If_you_have_entered_an_IP_address_you_must_press_Save, answers[1]);
            Assert.Equal(ATRMessage.Reader_query_successful + "loopback 127.0.0.1", answers[2]);
            Assert.StartsWith(ATRMessage.Unable_to_contact_reader, answers[3]);
            Assert.Contains("127.0.0.1:1", answers[3]);
        }
    }
}
