using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls;
using ValviVik.ATR.Data;

namespace ValviVikATRControls.Tests
{
    /// <summary>
    /// The kiosk's main form (as 004's MainForm: a MainControl the screens switch
    /// in) and a user at it who answers each modal message box with OK, noting its text.
    /// </summary>
    internal sealed class KioskShell : IDisposable
    {
        private class Shell : Form, ISwitchScreens, IActiveScreen
        {
            public MainControl MainControl { get; } = new MainControl();
            public Shell() { Controls.Add(MainControl); MainControl.Dock = DockStyle.Fill; }
            public Control ActiveScreen { get { return MainControl.ActiveScreen; } set { } }
            public Size MainPanelSize { get { return MainControl.MainPanelSize; } }
            public void SwitchScreen(Control newScreen, string itemText) { MainControl.SwitchScreen(newScreen, itemText); }
        }

        private static bool _started;
        private readonly Shell _shell = new Shell();
        private readonly Timer _user = new Timer { Interval = 50 };
        public readonly List<string> Messages = new List<string>();

        public KioskShell()
        {
            TestDatabase.EnsureCreated();
            UIController.Global.MainForm = _shell;
            var context = System.Threading.SynchronizationContext.Current;
            UIController.Global.RequestSynchronizationContext = () => context;
            if (!_started)
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DataManager).TypeHandle);
                // and the suite's mapping registers on its first entity, which the program has read by now
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ValviVik.CribMaster.Data.RetrieveBase<ValviVik.CribMaster.Data.Crib>).TypeHandle);
                ATRLiteManager.Global.Initialize();
                // the kiosk's user fields, as its download stores them from its crib
                Csla.WORMapper.SQLCommandParams.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, SiteID) VALUES ({0}, {1}, {2})", 1, "Kiosk crib", "S1");
                ValviVik.CribMaster.BOL.ContextHelper.CurrentCrib = 1;
                BinaryImage.SaveUserTableInfo();
                _started = true;
            }
            _user.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != _shell && f.Modal).ToList())
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Messages.Add(text != null ? (string)text.GetValue(f) : f.Text);
                    f.DialogResult = DialogResult.OK;
                }
            };
            _user.Start();
        }

        public MainControl Main { get { return _shell.MainControl; } }

        public static void PumpUntil(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!done() && clock.ElapsedMilliseconds < 5000)
                Application.DoEvents();
        }

        /// <summary>
        /// A badge's login ends on a timer tick; it is let run here, not in a later test.
        /// </summary>
        public static void PumpUntilLoggedIn()
        {
            FieldInfo delayed = typeof(UserManager).GetField("_delayedUser", BindingFlags.NonPublic | BindingFlags.Instance);
            PumpUntil(() => delayed.GetValue(UserManager.Global) == null);
        }

        public void Dispose()
        {
            _user.Dispose();
            _shell.Dispose();
        }
    }
}
