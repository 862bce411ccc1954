/*
 * An on-screen touch keyboard that edits a text value and writes it back to a target control.
 * ShowAsForm builds a borderless, fixed-size dialog, wraps the target in a TouchKeyboardControl
 * and shows it modally. The control's Done event closes and disposes the form, and the control's
 * Result becomes the form's DialogResult. Key buttons, a physical keyboard and scanned barcodes
 * all feed textEdit1, and committing copies its text into the target. The field name, title and UI
 * culture from the latest ShowAsForm call sit in static fields shared by every instance, and
 * disposal unhooks the barcode handlers and restores that culture if a language change altered it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using ValviVik.ATR.BOL;
using ValviVik.CPPNativeProxy;
using ValviVik.CribMaster.BOL.Util;
using Localization = ValviVik.CribMaster.Localization;

namespace ValviVik.ATR.Controls
{
    public partial class TouchKeyboardControl : XtraUserControl
    {
        /// <summary>
        /// Only overwritten when a non-empty name is passed, so a later call without a name reuses
        /// the previous name in the barcode overflow warning.
        /// </summary>
        static string _udfField = string.Empty;
        static string originalTitle;
        static string originalUICulture;

        /// <summary>
        /// Remember the last control that had focus so we can transfer the keyboard values to it when done
        /// </summary>
        readonly Control _controlToEdit;
        /// <summary>
        /// Zero means no limit; a positive value caps textEdit1's length, checked by
        /// MaxLengthReached and by the barcode handler.
        /// </summary>
        readonly int _maxInputLength = 0;


        public TouchKeyboardControl(Control c, int maxInputLength = 0)
        {

            _controlToEdit = c;
            _maxInputLength = maxInputLength;
            InitializeComponent();
            layoutControl1.Text = CommonResources.Keywords.Entertext;

            // set default value
            textEdit1.Text = _controlToEdit.Text;
            // Puts the caret after the existing text so key presses append instead of inserting at
            // position 0.
            textEdit1.Select(textEdit1.Text.Length, 0);
            
            // These are static events, so the subscriptions keep this instance reachable until the
            // Disposed handler removes them.
            BarCodeParsingManager.OnQueryBarCode += BarCodeParsingManager_OnQueryBarCode;
            BarCodeParsingManager.OnBarCode += BarCodeParsingManager_OnBarCode;

            Disposed += TouchKeyboardControl_Disposed;

        }

        /// <summary>
        /// Returns 1 when the scan was taken into the text and committed, 0 when it was ignored or
        /// the user declined the overflow warning; data of length 0 or 1 is ignored.
        /// </summary>
        int BarCodeParsingManager_OnBarCode(object sender, BarCodeEventArgs e)
        {
            if (string.IsNullOrEmpty(e.Data) || e.Data.Length <= 1)
                return 0;

            string barcodeID = null;
            if (BarCodeResolver.HasIdentifier(e.Data))
                BarCodeResolver.GetBarCodeID(e.Data, out barcodeID);
            else
                barcodeID = BarCodeResolver.ExtractBarCode(e.Data);

            // Example: limit 10, text "ABCD" and an 8-character code give 12 > 10, so a warning
            // appears; on OK only the first 6 characters are appended, reaching exactly 10.
            // Math.Max keeps the substring length from going negative if the text is already over
            // the limit.
            if (!_maxInputLength.Equals(0) && textEdit1.Text.Length + barcodeID.Length > _maxInputLength)
            {
                if (ATRLiteManager.Global.OnWarningMessage(string.Format(CommonResources.ATRMessage.User_defined_field_cannot_exceed, _udfField,
                    _maxInputLength), MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    textEdit1.Text += barcodeID.Substring(0, Math.Max(0, _maxInputLength - textEdit1.Text.Length));
                    // A scan commits at once, as if Enter were pressed, which closes the dialog
                    // through Done.
                    enterButton_Click(this, null);
                    return 1;
                }
                else
                {
                    return 0;
                }
            }

            textEdit1.Text += barcodeID;
            enterButton_Click(this, null);
            return 1;
        }

        /// <summary>
        /// Answers 1 to every barcode query while this control is subscribed.
        /// </summary>
        int BarCodeParsingManager_OnQueryBarCode(object sender, BarCodeEventArgs e)
        {
            return 1;
        }

        void TouchKeyboardControl_Disposed(object sender, EventArgs e)
        {
            BarCodeParsingManager.OnQueryBarCode -= BarCodeParsingManager_OnQueryBarCode;
            BarCodeParsingManager.OnBarCode -= BarCodeParsingManager_OnBarCode;

            // Null only when no ShowAsForm call has run yet, since only ShowAsForm assigns it.
            if (originalUICulture != null)
            {
                if (originalUICulture != System.Threading.Thread.CurrentThread.CurrentUICulture.Name)    // restore culture
                {
                    Localization.MultiLanguageHelper.SetUICulture(originalUICulture);
                }
            }
        }

        /// <summary>
        /// Pops up a dialog with touch keyboard
        /// </summary>
        public static string ShowAsForm(string titleText, bool wantAsterisk, int maxLength = 0, string udfFieldName = "")
        {
            // The placeholder receives the text only on commit; on Exit it keeps its initial empty
            // Text, so cancelling and an empty entry both return an empty string.
            var control = new Control();   // create phony control to pass

            ShowAsForm(control, titleText, wantAsterisk, maxLength, udfFieldName);

            return control.Text;
        }


        public static XtraForm ShowAsForm(Control control, string titleText, bool maskText = false,
            int maxInputLength = 0, string udfFieldName = "")
        {
            if (!string.IsNullOrEmpty(udfFieldName))
            {
                _udfField = udfFieldName;
            }

            // setup and show form to view input
            var f = new XtraForm { TopMost = true, ControlBox = true, FormBorderStyle = FormBorderStyle.None };
            var tkc = new TouchKeyboardControl(control, maxInputLength);
            // Stored in static fields before the dialog opens, so ChangeLanguage and the Disposed
            // handler work with this call's values.
            originalTitle = titleText;
            originalUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;

            tkc.Load += (a, b) =>
            {
                // Assign languages to drop down menu
                var popupMenu = new DXPopupMenu();
                popupMenu.Items.Add(new DXMenuItem("EN", tkc.ChangeLanguage));
                popupMenu.Items.Add(new DXMenuItem("FR", tkc.ChangeLanguage));
                popupMenu.Items.Add(new DXMenuItem("DE", tkc.ChangeLanguage));
                popupMenu.Items.Add(new DXMenuItem("DA", tkc.ChangeLanguage));
                popupMenu.Items.Add(new DXMenuItem("TR", tkc.ChangeLanguage));

                tkc.ddbLanguage.DropDownControl = popupMenu;

                // set the UI culture
                var uiCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToUpper();
                // Any other language falls back to EN; for example a Spanish UI gives "ES", which
                // is not listed, so the button shows "EN".
                tkc.ddbLanguage.Text = uiCulture == "FR" || uiCulture == "DE" || uiCulture == "DA" || uiCulture == "TR" ? uiCulture : "EN";

            };

            // With a limit the title is formatted together with the maximum and is not translated;
            // without a limit it is translated alone.
            if (!string.IsNullOrEmpty(titleText) && maxInputLength > 0)
            {
                tkc.layoutControlItem1.Text = string.Format(CommonResources.ATRMessage._0_Maximum_Of_1_Characters, titleText, maxInputLength);
            }
            else if (!string.IsNullOrEmpty(titleText))
            {
                tkc.layoutControlItem1.Text =
                    Localization.MultiLanguageHelper.Translate(titleText);
            }

            if (maskText)
            {
                tkc.textEdit1.Properties.PasswordChar = '*';
            }


            // Closing and disposing the form also disposes tkc, which runs its Disposed handler
            // and unhooks the barcode events.
            tkc.Done += (a, b) =>
            {
                f.Close();
                f.Dispose();
            };

            tkc.Padding = new System.Windows.Forms.Padding(0);
            tkc.Margin = new System.Windows.Forms.Padding(0);
            tkc.ShowLanguageButtons();


            // Equal minimum and maximum sizes fix the dialog at 825 by 450.
            f.MinimumSize = new System.Drawing.Size(825, 450);
            f.MaximumSize = new System.Drawing.Size(825, 450);
            f.Padding = new System.Windows.Forms.Padding(0);
            f.AutoSize = false;
            f.FormBorderStyle = FormBorderStyle.None;

            f.Controls.Add(tkc);
            f.Text = titleText;
            f.StartPosition = FormStartPosition.CenterScreen;
            // Blocks until the form closes; Result keeps its default value if neither a commit nor
            // Exit set it.
            f.ShowDialog(UIController.Global.MainForm);
            f.DialogResult = tkc.Result;

            // When closed through Done the form is already disposed, so callers should only read
            // its DialogResult.
            return f;
        }




        // Cntrl Click
        void LetterButton_Click(object sender, EventArgs e)
        {
            // return if we are at max
            if (MaxLengthReached.Equals(true))
                return;

            // capture the start of the selected text
            var start = textEdit1.SelectionStart;

            // remove selected text
            if (textEdit1.SelectionLength > 0)
                textEdit1.Text = textEdit1.Text.Remove(start, textEdit1.SelectionLength);

            //get the value from the button clicked
            var text = ((SimpleButton)sender).Text;
            // A button captioned "&&" shows a literal ampersand, because a single "&" marks a
            // mnemonic; the text inserted is a single "&".
            if (text == "&&") text = "&";

            //insert value at index
            textEdit1.Text = textEdit1.Text.Insert(start, text);

            //advance cursor
            textEdit1.SelectionStart = start + 1;

            // Shift and SYM act for one key only: unchecking each fires its CheckedChanged
            // handler, which flips the key captions back.
            if (shiftButton.Checked) shiftButton.Checked = !shiftButton.Checked;
            if (symButton.Checked) symButton.Checked = !symButton.Checked;
        }

        /// <summary>
        /// Unlike a letter key, a space leaves the Shift and SYM states as they are.
        /// </summary>
        void spaceButton_Click(object sender, EventArgs e)
        {
            // return if we are at max
            if (MaxLengthReached.Equals(true))
                return;

            // capture the start of the selected text
            var start = textEdit1.SelectionStart;

            // remove selected text
            if (textEdit1.SelectionLength > 0)
                textEdit1.Text = textEdit1.Text.Remove(start, textEdit1.SelectionLength);

            textEdit1.Text = textEdit1.Text.Insert(start, " ");
            textEdit1.SelectionStart = start + 1;
        }

        /// <summary>
        /// True when a limit is set and the length has reached it; limit 5 with "ABCDE" gives true.
        /// Because the check runs before any selection is removed, replacing selected text is also
        /// blocked at the limit.
        /// </summary>
        bool MaxLengthReached => !_maxInputLength.Equals(0) && !(textEdit1.Text.Length < _maxInputLength);


        void backButton_Click(object sender, EventArgs e)
        {
            //save the position in the textbox
            var start = textEdit1.SelectionStart;
            // Any selection is ignored; only the character before the caret is removed.
            if (start == 0) return;

            textEdit1.Text = textEdit1.Text.Remove(start - 1, 1);
            textEdit1.SelectionStart = start - 1;
        }

        void delButton_Click(object sender, EventArgs e)
        {
            var start = textEdit1.SelectionStart;
            // With the caret at the end there is nothing after it to delete.
            if (start >= textEdit1.Text.Length) 
                return;

            textEdit1.Text = textEdit1.Text.Remove(start, 1);
            textEdit1.SelectionStart = start;
        }

        void enterButton_Click(object sender, EventArgs e)
        {
            // The target control is only written on commit, so Exit leaves it unchanged.
            _controlToEdit.Text = textEdit1.Text;
            Result = DialogResult.OK;
            OnDone();
        }

        public event EventHandler Done;
        public DialogResult Result { get; set; }


        //when done, raise the Done event to shut off the form
        void OnDone()
        {
            // Copying to a local first makes the null check and the call act on the same handler
            // list.
            var h = Done;
            //assuming someone is listening, raise the event
            //need to do this because this control will be displayed by another form
            h?.Invoke(this, null);
        }


        // Exit button
        void exitButton_Click(object sender, EventArgs e)
        {
            Result = DialogResult.Cancel;
            OnDone();
        }

        // Clear button
        void clearButton_Click(object sender, EventArgs e)
        {
            // clear the textbox
            textEdit1.Text = "";
        }

        /// <summary>
        /// Starts true; it only affects the captions once ChangeButtonCase runs after a Caps or
        /// Shift toggle.
        /// </summary>
        bool _capsLockOn = true;


        void capsButton_CheckedChanged(object sender, EventArgs e)
        {
            _capsLockOn = capsButton.Checked;
            ChangeButtonCase(this);
        }

        /// <summary>
        /// Walks the control tree recursively and treats SimpleButtons whose caption is one
        /// character or "&amp;&amp;" as keys. Letter keys are shown uppercase when exactly one of
        /// Caps and Shift is on, so Caps plus Shift gives lowercase. Other keys that carry a Tag
        /// swap Text and Tag, so each toggle alternates between their two captions.
        /// </summary>
        void ChangeButtonCase(Control c)
        {
            var sB = c as SimpleButton;

            if (sB != null)
            {
                if (sB.Text.Length == 1 || sB.Text == "&&")
                {
                    // Looking at the Tag as well means a key currently showing its non-letter
                    // alternate is still treated as a letter key.
                    if (char.IsLetter(sB.Text[0]) || sB.Tag != null && char.IsLetter(sB.Tag.ToString()[0]))
                    {
                        if (_capsLockOn && _shiftOn)
                        {
                            sB.Text = sB.Text.ToLower();
                        }
                        else if (_capsLockOn && !_shiftOn)
                        {
                            sB.Text = sB.Text.ToUpper();
                        }
                        else if (!_capsLockOn && _shiftOn)
                        {
                            sB.Text = sB.Text.ToUpper();
                        }
                        else
                        {
                            sB.Text = sB.Text.ToLower();
                        }
                    }
                    else
                    {
                        if (sB.Tag != null)
                        {
                            var sBText = sB.Text;
                            sB.Text = sB.Tag.ToString();
                            sB.Tag = sBText;
                        }

                    }
                    // Returning here skips a key's own children; every other control, including
                    // non-key buttons, is searched recursively.
                    return;
                }
            }

            foreach (Control control in c.Controls)
            {
                ChangeButtonCase(control);
            }

        }

        bool _shiftOn;
        void shiftButton_CheckedChanged(object sender, EventArgs e)
        {
            _shiftOn = shiftButton.Checked;
            ChangeButtonCase(this);
        }


        private void textEdit1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter typed on a physical keyboard commits the text and sets Result to OK.
            if (e.KeyChar == '\r' || e.KeyChar == '\n')
            {
                _controlToEdit.Text = textEdit1.Text;
                Result = DialogResult.OK;
                OnDone();
                return;
            }

            // Marking the key press handled stops the typed character once the limit is reached.
            if (MaxLengthReached.Equals(true))
            {
                e.Handled = true;
                return;
            }
        }

        bool _symOn;
        private void symButton_CheckedChanged(object sender, EventArgs e)
        {
            _symOn = symButton.Checked;
            ChangeSYMKeys(this);
        }

        /// <summary>
        /// Swaps Text and Tag on every tagged key whose caption or Tag starts with a letter, so
        /// letter keys show their alternates; toggling SYM again swaps them back.
        /// </summary>
        void ChangeSYMKeys(Control c)
        {
            var sB = c as SimpleButton;

            if (sB != null)
            {
                if (sB.Text.Length == 1 || sB.Text == "&&")
                {
                    if (sB.Tag != null && (char.IsLetter(sB.Text[0]) || char.IsLetter(sB.Tag.ToString()[0])))
                    {
                        {
                            var sBText = sB.Text;
                            sB.Text = sB.Tag.ToString();
                            sB.Tag = sBText;
                        }

                    }
                    return;
                }
            }

            foreach (Control control in c.Controls)
            {
                ChangeSYMKeys(control);
            }

        }
        void ChangeLanguage(object sender, EventArgs e)
        {
            // Turning SYM off first returns the keys to their base captions before resources are
            // reapplied.
            symButton.Checked = false;

            //get the resx name of control
            var resx = Localization.MultiLanguageHelper.GetResxNameByValue(layoutControlItem1.Text, System.Threading.Thread.CurrentThread.CurrentUICulture);

            var menuItem = sender as DXMenuItem;

            // When neither the original culture nor the chosen caption is one of the listed
            // languages, the original culture is restored. Example: starting in "en-US" and
            // choosing EN restores "en-us", while starting in "fr-FR" and choosing EN switches to
            // "en".
            if (originalUICulture.Substring(0, 2) != "fr" && originalUICulture != "de-DE" && menuItem.Caption != "FR" &&
                menuItem.Caption != "DE" && originalUICulture.Substring(0, 2) != "da" && menuItem.Caption != "DA" &&
                originalUICulture.Substring(0, 2) != "tr" && menuItem.Caption != "TR")
            {
                Localization.MultiLanguageHelper.SetUICulture(originalUICulture.ToLower());  // reset to original
            }
            else
            {
                Localization.MultiLanguageHelper.SetUICulture(menuItem.Caption.ToLower());  // switch to selected language
            }

            var rm = new System.ComponentModel.ComponentResourceManager(typeof(TouchKeyboardControl));
            // Reloading the designer resources resets the captions for the new culture, which is
            // why the label is rebuilt below.
            rm.ApplyResources(this, "$this");
            Localization.MultiLanguageHelper.ApplyResources(rm, Controls);

            var value = Localization.MultiLanguageHelper.GetValue(resx);
            if (string.IsNullOrEmpty(value))
            {
                // With no translation found, the resource key itself becomes the label text.
                value = resx;
            }

            if (!string.IsNullOrEmpty(resx) && _maxInputLength > 0)
            {
                layoutControlItem1.Text = string.Format(CommonResources.ATRMessage._0_Maximum_Of_1_Characters, value, _maxInputLength);
            }
            else if (!string.IsNullOrEmpty(resx))
                layoutControlItem1.Text = value;

            ddbLanguage.Text = menuItem.Caption;

        }

        void ShowLanguageButtons()
        {
            // Shows the language selector, the special keys and the SYM button, and hides the
            // spacer that fills their place.
            layoutLanguageSelection.Visibility =
                                      layoutSpecial1.Visibility =
                                      layoutSpecial2.Visibility =
                                          layoutSpecial3.Visibility =
                                            layoutSpecial4.Visibility = layoutSYMButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            emptySpaceLanguage.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

        }

        void ddbLanguage_Click(object sender, EventArgs e)
        {
            // Clicking the button opens the same language menu as its drop-down arrow.
            ddbLanguage.ShowDropDown();
        }

    }
}
