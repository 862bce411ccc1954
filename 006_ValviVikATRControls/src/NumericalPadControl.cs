/*
 * A touch keypad user control for entering a whole-number quantity. Digit buttons append to the
 * text box and Back/Clear edit it, and each change re-checks whether Back, Clear and Enter should
 * be enabled. Enter needs text that parses as an int, is no more than MaxQuantity and passes the
 * IsEnterEnabled predicate. Enter sets the parent form's DialogResult to OK and raises
 * TextEntered; Exit sets Cancel and closes the form. Barcode scans arrive through static
 * BarCodeParsingManager events: a "Q" scan replaces the text, and "-" scans reading ENTER or EXIT
 * act like those buttons.
 */
using DevExpress.XtraEditors;
using System;
using ValviVik.CPPNativeProxy;
using ValviVik.CribMaster.BOL.Util;

namespace ValviVik.ATR.Controls
{
    public partial class NumericalPadControl : DevExpress.XtraEditors.XtraUserControl, IHandleBarcodes
    {
        /// <summary>
        /// True after SetText until the next digit press, or until textEdit raises
        /// EditValueChanging with the SetText handler attached; while it is true, a digit replaces
        /// the whole text instead of appending.
        /// </summary>
        private bool _textJustSet;
        /// <summary>
        /// An extra condition for Enter, checked only after the text is already a valid quantity;
        /// it starts as always true and is replaced through SetIsEnterEnabled.
        /// </summary>
        private Func<bool> IsEnterEnabled;

        public NumericalPadControl()
        {
            InitializeComponent();

            // With int.MaxValue, any text that int.TryParse accepts also passes the upper-bound
            // check.
            MaxQuantity = int.MaxValue;
            // These are static events, so the handlers are removed in OnHandleDestroyed; otherwise
            // the manager would keep this control reachable and it would keep reacting to scans.
            BarCodeParsingManager.OnQueryBarCode += BarCodeParsingManager_OnQueryBarCode;
            BarCodeParsingManager.OnBarCode += BarCodeParsingManager_OnBarCode;
            IsEnterEnabled = () => true;
        }

        int BarCodeParsingManager_OnBarCode(object sender, BarCodeEventArgs e)
        {
            string barCode;
            var id = BarCodeResolver.GetBarCodeID(e.Data, out barCode);
            HandleBarcode(id, barCode);
            return 1;
        }

        int BarCodeParsingManager_OnQueryBarCode(object sender, BarCodeEventArgs e)
        {
            string barCode;
            var id = BarCodeResolver.GetBarCodeID(e.Data, out barCode);
            // Answers 1 when QueryBarcode accepts the id and code pair, 0 otherwise.
            if (!QueryBarcode(id, barCode))
            {
                return 0;
            }
            return 1;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            BarCodeParsingManager.OnQueryBarCode -= BarCodeParsingManager_OnQueryBarCode;
            BarCodeParsingManager.OnBarCode -= BarCodeParsingManager_OnBarCode;
            base.OnHandleDestroyed(e);
        }
        public int MaxQuantity { get; set; }

        public void SetText(string text)
        {
            // The flag is set after the assignment, so a change event raised by this assignment
            // cannot clear it. Removing the handler before adding it keeps exactly one
            // subscription, however often SetText is called.
            textEdit.EditValue = text;
            _textJustSet = true;
            textEdit.EditValueChanging -= textEdit_EditValueChanging;
            textEdit.EditValueChanging += textEdit_EditValueChanging;
        }

        internal void SetIsEnterEnabled(Func<bool> enterEnabled)
        {
            IsEnterEnabled = enterEnabled;
        }

        /// <summary>
        /// This applies only the predicate; callers that use it directly skip the empty, parse and
        /// MaxQuantity checks.
        /// </summary>
        public void CheckEnterEnabled()
        {
            enterButton.Enabled = IsEnterEnabled();
        }

        private void textEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (_textJustSet)
            {
                _textJustSet = false;
            }
        }

        public void SelectAllText()
        {
            textEdit.SelectAll();
        }

        /// <summary>
        /// Example: after SetText("5"), pressing 3 gives "3" and pressing 3 again gives "33"; with
        /// MaxQuantity 10, 33 &gt; 10, so Enter is disabled.
        /// </summary>
        private void NumericalButtonPress(object sender, EventArgs e)
        {
            var button = sender as SimpleButton;
            if (button != null)
            {
                if (_textJustSet)
                {
                    textEdit.Text = button.Text;
                    _textJustSet = false;
                }
                else
                {
                    textEdit.Text += button.Text;
                }

                if (string.IsNullOrEmpty(textEdit.Text))
                {
                    backButton.Enabled = false;
                    clearButton.Enabled = false;
                    enterButton.Enabled = false;
                }
                else
                {
                    backButton.Enabled = true;
                    clearButton.Enabled = true;

                    int num = -1;
                    // TryParse also fails on overflow, so input that is too long for an int, such
                    // as eleven nines, disables Enter.
                    if (!int.TryParse(textEdit.Text, out num) || num > MaxQuantity)
                    {
                        enterButton.Enabled = false;
                    }
                    else
                    {
                        CheckEnterEnabled();
                    }
                }

            }
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textEdit.Text))
            {
                return;
            }

            // Drops the last character, so "123" becomes "12".
            var text = textEdit.Text.Substring(0, textEdit.Text.Length - 1);
            textEdit.Text = text;
        }

        private void clearButton_Click(object sender, EventArgs e)
        {
            textEdit.Text = "";
        }

        private void enterButton_Click(object sender, EventArgs e)
        {
            ClickEnter();
        }

        private void ClickEnter()
        {
            // DialogResult is set before TextEntered runs, so handlers already see OK on the
            // parent form.
            ParentForm.DialogResult = System.Windows.Forms.DialogResult.OK;
            OnTextEntered();
        }

        private void OnTextEntered()
        {
            var text = textEdit.Text;
            if (TextEntered != null)
            {
                TextEntered(text);
            }
        }

        public event Action<string> TextEntered;

        private void textEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textEdit.Text))
            {
                backButton.Enabled = false;
                clearButton.Enabled = false;
                enterButton.Enabled = false;
            }
            else
            {
                backButton.Enabled = true;
                clearButton.Enabled = true;

                int num = -1;
                if (!int.TryParse(textEdit.Text, out num) || num > MaxQuantity)
                {
                    enterButton.Enabled = false;
                }
                else
                {
                    CheckEnterEnabled();
                }
            }
        }

        public void ResetEnterKeyText()
        {
            enterButton.ResetText();
        }

        public void SetEnterKeyText(string text)
        {
            enterButton.Text = text;
        }

        private void exitButton_Click(object sender, EventArgs e)
        {
            ClickExit();
        }

        private void ClickExit()
        {
            ParentForm.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            ParentForm.Close();
        }

        /// <summary>
        /// Accepts id "Q" in any case, or an id of exactly "-" with the code ENTER or EXIT in any
        /// case; everything else is rejected.
        /// </summary>
        public bool QueryBarcode(string id, string barCode)
        {
            if (id.Equals("Q", StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }
            else if (id.Equals("-") &&
               (string.Equals(barCode, "ENTER", StringComparison.CurrentCultureIgnoreCase) || string.Equals(barCode, "EXIT", StringComparison.CurrentCultureIgnoreCase))
              )
            {
                return true;
            }

            return false;
        }

        public void HandleBarcode(string id, string barCode)
        {
            if (id.Equals("Q", StringComparison.CurrentCultureIgnoreCase))
            {
                // Going through SetText means the next digit press replaces the scanned value
                // instead of appending to it.
                SetText(barCode);
            }
            else if (id.Equals("-"))
            {
                if (string.Equals(barCode, "ENTER", StringComparison.CurrentCultureIgnoreCase))
                {
                    // A scan acts only when the matching button is enabled, so it obeys the same
                    // checks as a tap.
                    if (enterButton.Enabled)
                    {
                        ClickEnter();
                    }
                }
                else if (string.Equals(barCode, "EXIT", StringComparison.CurrentCultureIgnoreCase))
                {
                    if (exitButton.Enabled)
                    {
                        ClickExit();
                    }
                }
            }
        }
    }
}
