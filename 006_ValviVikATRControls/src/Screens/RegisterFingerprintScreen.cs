/*
 * Fingerprint enrolment screen: when the control loads, it checks for an attached reader and
 * reports failure at once if there is none; otherwise it creates a reader and waits for its
 * capture event. Each captured template is loaded onto the employee record, saved and reported as
 * success, so a later capture overwrites the earlier one and raises the event again.
 */
using System;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Biometrics;
using Csla.WORMapper;
using CommonResources;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// Enrols an employee's fingerprint: the reader's captured template is stored on the
    /// employee's suite record and EnrollmentCompleted(true) follows; with no reader the screen
    /// reports EnrollmentCompleted(false).
    /// </summary>
    public class RegisterFingerprintScreen : XtraUserControl, IHaveState
    {
        private readonly string _employeeId;
        private FingerPrintReader _reader;

        public event Action<bool> EnrollmentCompleted;

        public RegisterFingerprintScreen(string employeeId)
        {
            Name = "RegisterFingerprintScreen";
            _employeeId = employeeId;
            Controls.Add(new LabelControl { Text = ATRMessage.Register_Fingerprint, Dock = System.Windows.Forms.DockStyle.Top });
            // Starting on Load rather than in the constructor lets the caller subscribe to
            // EnrollmentCompleted first; a failure raised inside the constructor would reach no
            // handler.
            Load += (s, e) => StartReader();
            Disposed += (s, e) => { if (_reader != null) { _reader.StopListening(); _reader.Dispose(); } };
        }

        public UIController.States MyState
        {
            get { return UIController.States.RegisterFingerprint; }
        }

        private void StartReader()
        {
            if (!FingerPrintReader.ReaderAttached())
            {
                OnEnrollmentCompleted(false);
                return;
            }
            _reader = new FingerPrintReader();
            _reader.FingerScanCaptured += Captured;
        }

        private void Captured(byte[] template)
        {
            // If loading or saving throws, EnrollmentCompleted is not raised.
            var emp = WORMapperBusinessBase<ValviVik.CribMaster.Data.EMPLOYEE>.Get(_employeeId);
            emp.FingerPrintTemplate = template;
            emp.Save();
            OnEnrollmentCompleted(true);
        }

        private void OnEnrollmentCompleted(bool enrolled)
        {
            if (EnrollmentCompleted != null) EnrollmentCompleted(enrolled);
        }
    }
}
