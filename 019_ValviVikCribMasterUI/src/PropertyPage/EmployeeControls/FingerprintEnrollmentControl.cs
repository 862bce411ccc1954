/*
 * Enrolls a fingerprint for an employee. The constructor creates a reader, subscribes to its
 * capture event and starts listening, and each capture runs OnFingerScanCaptured. CleanupForm
 * undoes these steps in reverse.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.Biometrics;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.PropertyPage.EmployeeControls
{
    /// <summary>
    /// Enrolls an employee's finger: listens to the fingerprint reader and stores the template of
    /// the first scan captured as the employee's FingerPrintTemplate. EnrollmentCompleted says
    /// whether a template was stored; CleanupForm stops the reader.
    /// </summary>
    public class FingerprintEnrollmentControl : UserControl
    {
        private readonly EMPLOYEE _employee;
        private readonly FingerPrintReader _reader;
        private readonly Label _status;

        public FingerprintEnrollmentControl(EMPLOYEE employee, object owner)
        {
            _employee = employee;
            Size = new Size(320, 120);
            _status = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "Place the finger on the reader." };
            Controls.Add(_status);

            _reader = new FingerPrintReader();
            _reader.FingerScanCaptured += OnFingerScanCaptured;
            _reader.StartListening();
        }

        public bool EnrollmentCompleted { get; private set; }

        private void OnFingerScanCaptured(byte[] template)
        {
            // Once a template is stored, later scans are ignored. The flag is set only after the
            // update returns, so a failing update leaves enrollment open for the next scan.
            if (EnrollmentCompleted)
                return;
            TransactionContext.ExecuteInTransaction("Base", delegate(TransactionContext tx)
            {
                tx.ExecuteCommand("UPDATE EMPLOYEE SET FingerPrintTemplate = {0} WHERE ID = {1}", template, _employee.ID);
            });
            EnrollmentCompleted = true;
            // The event may arrive off the UI thread, so when InvokeRequired the label change is
            // marshalled with BeginInvoke.
            Action done = () => _status.Text = "The finger is enrolled.";
            if (InvokeRequired)
                BeginInvoke(done);
            else
                done();
        }

        public void CleanupForm()
        {
            // Unsubscribing first means a scan that arrives while the reader is stopping no longer
            // reaches the handler.
            _reader.FingerScanCaptured -= OnFingerScanCaptured;
            _reader.StopListening();
            _reader.Dispose();
        }
    }
}
