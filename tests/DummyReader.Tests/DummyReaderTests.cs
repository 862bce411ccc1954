using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DummyReader;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;
using Xunit;

namespace DummyReader.Tests
{
    // The kiosk loads the simulated reader by its type name, the reader opens its monitor
    // beside the kiosk's main window, and tags added, removed or broken from the monitor show in
    // the tag lists the reader reports every 750 ms. Needs a display (xvfb-run -a).
    public class DummyReaderTests
    {
        static Form StartMainWindow()
        {
            Form main = null;
            var shown = new ManualResetEventSlim();
            var ui = new Thread(() =>
            {
                main = new Form { Text = "kiosk" };
                main.Shown += (s, e) => shown.Set();
                Application.Run(main);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(shown.Wait(10000));
            return main;
        }

        static void Click(Form main, MyDummyReaderMonitor monitor, string text)
        {
            main.Invoke(new Action(() => monitor.Controls.OfType<Button>().Single(b => b.Text == text).PerformClick()));
        }

        [Fact]
        public void MonitorAddsRemovesAndBreaksTheReportedTags()
        {
            Form main = StartMainWindow();
            var reader = MachineManager.GlobalManager.InstantiateRfidReader("DummyReader.DummyReader, DummyReader");
            Assert.IsType<DummyReader>(reader);
            var lists = new BlockingCollection<List<string>>();
            reader.TagListChanged += (r, tags) => lists.Add(tags.Select(t => t.TagNumber).ToList());
            try
            {
                Assert.True(reader.Initialize());
                Assert.True(reader.ReaderOk);
                MyDummyReaderMonitor monitor = null;
                main.Invoke(new Action(() => monitor = Application.OpenForms.OfType<MyDummyReaderMonitor>().Single()));

                Click(main, monitor, "Reset Randomizer");
                for (int i = 0; i < 3; i++)
                    Click(main, monitor, "Add 10 items");
                reader.StartHarvesting();
                List<string> tags;
                Assert.True(lists.TryTake(out tags, 3000));
                Assert.Equal(3, tags.Count);
                Assert.All(tags, t => Assert.Matches("^[0-9A-F]{24}$", t));

                Click(main, monitor, "Remove 10 items");
                List<string> after;
                do Assert.True(lists.TryTake(out after, 3000)); while (after.Count == 3);
                Assert.Equal(tags.Skip(1), after);

                // One tick fails with the test exception; the next ones report again.
                Click(main, monitor, "Introduce Error");
                while (lists.TryTake(out after)) { }
                var t0 = DateTime.Now;
                Assert.True(lists.TryTake(out after, 3000));
                Assert.True(DateTime.Now - t0 > TimeSpan.FromMilliseconds(900));

                Click(main, monitor, "Fail");
                while (lists.TryTake(out after, 900)) { }
                Assert.False(lists.TryTake(out after, 1000));

                // The same seed gives the same tag numbers again.
                Click(main, monitor, "Reset Randomizer");
                Click(main, monitor, "Add 10 items");
                reader.ResumeHarvesting();
                Assert.True(lists.TryTake(out after, 3000));
                Assert.Equal(tags[0], after.Last());
            }
            finally
            {
                reader.Dispose();
                main.Invoke(new Action(() => Application.ExitThread()));
            }
        }
    }
}
