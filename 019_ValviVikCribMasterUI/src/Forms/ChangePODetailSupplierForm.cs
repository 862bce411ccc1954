/*
 * Moves a PO line to another supplier line. The caller sets ChangePODetailSupplierObject, and
 * OnLoad fills the lookup with that object's supplier choices. OK then writes the choice into the
 * object, checks its rules and saves it.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// Asks for the supplier line a PO line moves to (the other supplier lines of its item) and,
    /// with OK, saves the move; the saved ChangePODetailSupplierObject tells where the line went.
    /// </summary>
    public class ChangePODetailSupplierForm : XtraForm
    {
        private readonly LookUpEdit _supplierLookUp;

        public ChangePODetailSupplierForm()
        {
            Text = "Change Supplier";
            ClientSize = new System.Drawing.Size(420, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;

            var label = new LabelControl { Text = "New supplier:", Location = new System.Drawing.Point(12, 18) };
            _supplierLookUp = new LookUpEdit { Location = new System.Drawing.Point(100, 14), Size = new System.Drawing.Size(305, 20) };
            // The lookup shows each choice's VendorNumber and keeps its RecNumber as the edit
            // value.
            _supplierLookUp.Properties.DisplayMember = "VendorNumber";
            _supplierLookUp.Properties.ValueMember = "RecNumber";
            var ok = new SimpleButton { Text = "OK", Location = new System.Drawing.Point(249, 70), Size = new System.Drawing.Size(75, 23) };
            var cancel = new SimpleButton { Text = "Cancel", Location = new System.Drawing.Point(330, 70), Size = new System.Drawing.Size(75, 23), DialogResult = DialogResult.Cancel };
            ok.Click += ok_Click;
            Controls.Add(label);
            Controls.Add(_supplierLookUp);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public ChangePODetailSupplier ChangePODetailSupplierObject { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // With no object set, the lookup stays empty.
            if (ChangePODetailSupplierObject != null)
                _supplierLookUp.Properties.DataSource = ChangePODetailSupplierObject.GetSupplierChoices();
        }

        private void ok_Click(object sender, EventArgs e)
        {
            // The edit value gives null when nothing is chosen or when it is not an int, and
            // AltVendorNo is then left to the object's rules.
            ChangePODetailSupplierObject.AltVendorNo = _supplierLookUp.EditValue as int?;
            // When the rules fail, the form stays open, so the user can pick again or cancel.
            if (ExceptionHelper.ShowWarningsOrErrors(ChangePODetailSupplierObject))
            {
                // Save returns the saved object, which replaces the property so the caller reads
                // the result from it.
                ChangePODetailSupplierObject = ChangePODetailSupplierObject.Save();
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
