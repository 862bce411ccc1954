// Stand-in for the DevExpress WinForms controls (not served by any registry): DevExpress.XtraPrinting (the
// value types that report layouts set) and DevExpress.XtraSplashScreen (a wait form shown as a small
// WinForms window).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraPrinting
{
    /// <summary>
    /// Print layout values and one static wait form. Every show call first closes the form held in
    /// the static field, so at most one wait form is open at a time, and the caption and
    /// description setters change that form.
    /// </summary>
    public enum TextAlignment { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight, TopJustify, MiddleJustify, BottomJustify }
    public enum ImageSizeMode { Normal, StretchImage, AutoSize, CenterImage, ZoomImage, Squeeze, Cover, Tile }

    public struct PaddingInfo
    {
        public PaddingInfo(int left, int right, int top, int bottom) : this(left, right, top, bottom, 100f) { }
        public PaddingInfo(int left, int right, int top, int bottom, float dpi) { Left = left; Right = right; Top = top; Bottom = bottom; Dpi = dpi; }
        public PaddingInfo(int all, float dpi) : this(all, all, all, all, dpi) { }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
        public float Dpi { get; set; }
        public int All { get { return Left == Right && Right == Top && Top == Bottom ? Left : -1; } set { Left = Right = Top = Bottom = value; } }
        public static readonly PaddingInfo Empty = new PaddingInfo();
    }
}

namespace DevExpress.XtraSplashScreen
{
    /// <summary>Shows a wait form ("please wait") while the caller works.</summary>
    public class SplashScreenManager : System.ComponentModel.Component
    {
        static Form waitForm;
        public SplashScreenManager() { }
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut) { ParentForm = parentForm; }
        public Form ParentForm { get; set; }
        public Type ActiveSplashFormTypeInfo { get; set; }
        public static SplashScreenManager Default { get; private set; }
        public static bool IsSplashFormVisible { get { return waitForm != null && waitForm.Visible; } }
        public static void ShowDefaultWaitForm() { ShowDefaultWaitForm("Loading", "Please wait..."); }
        public static void ShowDefaultWaitForm(string description) { ShowDefaultWaitForm("Loading", description); }
        public static void ShowDefaultWaitForm(string caption, string description) { ShowDefaultWaitForm(null, true, true, false, 0, caption, description); }
        /// <summary>
        /// This stub ignores the parent form, the fades, the pending time and the throw flag, and
        /// replaces an open form instead of throwing. It shows the form on the calling thread,
        /// while DevExpress runs its wait form on a separate thread.
        /// </summary>
        public static void ShowDefaultWaitForm(Form parentForm, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened, int pendingTime, string caption, string description)
        {
            CloseDefaultWaitForm();
            var f = new Form { FormBorderStyle = FormBorderStyle.FixedToolWindow, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterScreen, Size = new Size(260, 90), Text = caption ?? string.Empty, TopMost = true, ControlBox = false };
            f.Controls.Add(new Label { Text = description ?? string.Empty, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            waitForm = f;
            f.Show();
            f.Refresh();
        }
        public static void CloseDefaultWaitForm()
        {
            var f = waitForm; waitForm = null;
            if (f != null) { f.Close(); f.Dispose(); }
        }
        public static void ShowForm(Type formType) { ShowForm(null, formType); }
        public static void ShowForm(Form parentForm, Type formType) { ShowForm(parentForm, formType, true, true, false); }
        public static void ShowForm(Form parentForm, Type formType, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened)
        {
            CloseForm(false);
            var f = Activator.CreateInstance(formType) as Form;
            if (f == null) return;
            waitForm = f; f.StartPosition = FormStartPosition.CenterScreen; f.Show(); f.Refresh();
        }
        public static void CloseForm() { CloseForm(false); }
        public static void CloseForm(bool throwExceptionIfAlreadyClosed) { CloseDefaultWaitForm(); }
        public void ShowWaitForm() { ShowDefaultWaitForm(); }
        public void CloseWaitForm() { CloseDefaultWaitForm(); }
        public void SetWaitFormCaption(string caption) { if (waitForm != null) waitForm.Text = caption; }
        public void SetWaitFormDescription(string description) { if (waitForm != null && waitForm.Controls.Count > 0) waitForm.Controls[0].Text = description; }
        /// <summary>
        /// Does nothing here, while DevExpress passes the command to the open splash form's
        /// ProcessCommand.
        /// </summary>
        public void SendCommand(Enum cmd, object arg) { }
    }
    public class SplashScreen : DevExpress.XtraEditors.XtraForm
    {
        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }
}
