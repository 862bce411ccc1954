/*
 * Shows a borderless splash form that fades in and, when asked, fades out. Off Mono it runs on its
 * own STA background thread, and under Mono it runs on the caller's thread. ShowSplashScreen
 * creates the one static instance and, off Mono, blocks on an AutoResetEvent until OnShown signals
 * it. CloseSplashScreen posts a fade-out or close to the form's thread with BeginInvoke and clears
 * the static references. One timer drives both fades by adding a per-tick step, and FadeOut
 * negates that step. In terminal-server sessions nothing fades.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValviVik.CribMaster.UI.Properties;

namespace ValviVik.CribMaster.UI
{
    public class Splash : Form
    {
        private static readonly int FadeTime = 1000;
        private static int FadeIncrement = 50;
        private static Splash SplashScreen = null;
        private static System.Threading.Thread SplashThread = null;
        private static readonly System.Threading.AutoResetEvent SplashShown = new System.Threading.AutoResetEvent(false);
        private static Form _parent = null;
        private Timer _timer;
        private double _opacityDec;

        private Splash()
        {
            InitializeComponent();
            // With the cross-thread check off, CloseSplashScreen(true) can call Close from the
            // caller's thread.
            CheckForIllegalCrossThreadCalls = false;

            Opacity = 0;
            _timer = new Timer();
            _timer.Tick += _timer_Tick;
            _timer.Interval = FadeIncrement;
            // A 50 ms tick and a 1000 ms fade give a step of 0.05, so each fade takes about 20
            // ticks.
            _opacityDec = (double)FadeIncrement / FadeTime;
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            Opacity += _opacityDec;
            // Fading in stops at full opacity; once FadeOut has made the step negative, reaching
            // zero ends the splash instead.
            if (Opacity >= 1)
            {
                _timer.Stop();
            }
            else if (Opacity <= 0)
            {
                _timer.Stop();
                // On a form shown with ShowDialog, setting DialogResult closes it and lets
                // ShowDialog return.
                DialogResult = DialogResult.Cancel;
                // Shown modeless (under Mono) it is disposed: a form disabled by another's modal
                // box, as the start's licence notice, ignores Close.
                if (!Modal)
                    Dispose();
            }
        }

        /// <summary> Another overload of ShowSplashScreen which takes the parent form.
        /// </summary>
        public static void ShowSplashScreen(Form parent)
        {
            _parent = parent;
            ShowSplashScreen();
        }

        public static void ShowSplashScreen()
        {
            if (SplashScreen != null)
                return;

            // Mono's X11 driver handles a window's events on whichever UI thread reads them, so a
            // second one races the main form's paint state and kills the program: there the
            // splash shows on the caller's thread.
            if (Type.GetType("Mono.Runtime") != null)
            {
                SplashScreen = new Splash();
                SplashScreen.Show();
                return;
            }

            // A background thread does not keep the process alive, and WinForms needs an STA
            // thread.
            SplashThread = new System.Threading.Thread(ShowForm);
            SplashThread.IsBackground = true;
            SplashThread.SetApartmentState(System.Threading.ApartmentState.STA);
            SplashThread.Start();
            // Returns once the splash thread has set SplashScreen and shown it, so a Close made
            // right after finds it.
            SplashShown.WaitOne();
        }

        private static void ShowForm()
        {
            Application.DoEvents();
            using (SplashScreen)
            {
                SplashScreen = new Splash();
                // ShowDialog runs this thread's message loop until the fade-out or Close ends the
                // dialog.
                SplashScreen.ShowDialog();
                SplashScreen = null;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // In a terminal-server session the splash appears at full opacity without a fade.
            if (!SystemInformation.TerminalServerSession)
                _timer.Start();
            else
                Opacity = 1;
            // This releases the WaitOne in ShowSplashScreen; under Mono nothing waits, so the
            // event stays set.
            SplashShown.Set();
            Application.DoEvents();
        }

        public static void CloseSplashScreen(bool skipFade)
        {
            if (!skipFade)
            {
                CloseSplashScreen();
            }
            else
            {
                if (SplashScreen != null)
                    SplashScreen.Close();
            }
            // Clearing both statics lets a later ShowSplashScreen create a fresh splash.
            SplashThread = null;
            SplashScreen = null;
        }

        public static void CloseSplashScreen()
        {
            if (SplashScreen == null)
                return;

            // The local copy is kept because the statics are cleared below while the posted
            // delegate still needs the form.
            var ctl = SplashScreen;
            if (!SystemInformation.TerminalServerSession)
            {
                // on the splash's own thread, where the fade's timer then ticks and closes it
                ctl.BeginInvoke(new Action(ctl.FadeOut));
            }
            else
            {
                ctl.BeginInvoke(new Action(() => ctl.Close()));
            }

            SplashThread = null;
            SplashScreen = null;
        }

        private void FadeOut()
        {
            // Making the positive fade-in step negative turns the same tick handler into a
            // fade-out.
            _opacityDec = -_opacityDec;
            _timer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private Label label1;
        private Label label2;

        private void InitializeComponent()
        {
            label1 = new Label();
            label2 = new Label();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.BackColor = Color.Transparent;
            label1.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new Point(483, 203);
            label1.Name = "label1";
            label1.Size = new Size(88, 17);
            label1.TabIndex = 0;
            label1.Text = "Version 11.0";
            label1.UseWaitCursor = true;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.BackColor = Color.Transparent;
            label2.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label2.Location = new Point(343, 230);
            label2.Name = "label2";
            label2.Size = new Size(232, 25);
            label2.TabIndex = 1;
            label2.Text = "Build " + Application.ProductVersion;
            label2.TextAlign = ContentAlignment.MiddleRight;
            label2.UseWaitCursor = true;
            // 
            // Splash
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            BackgroundImage = (Image)Resources.CM_ClientSplashScreen;
            BackgroundImageLayout = ImageLayout.Center;
            ClientSize = new Size(650, 270);
            ControlBox = false;
            Controls.Add(label2);
            Controls.Add(label1);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.None;
            MaximumSize = new Size(650, 270);
            MinimumSize = new Size(650, 270);
            Name = "Splash";
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterScreen;
            TransparencyKey = Color.Maroon;
            UseWaitCursor = true;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
