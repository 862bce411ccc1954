using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.ATR.Controls
{
    /// <summary>
    /// One user-defined field of a transaction (cost centre, work order, ...): a button with the
    /// field's description that makes it current, and the value entered for it.
    /// </summary>
    public class UserXEntryControl : XtraUserControl
    {
        private readonly SimpleButton _button = new SimpleButton();
        private readonly TextEdit _text = new TextEdit();

        public event Action<UserXEntryControl> ButtonPressed;
        public event Action<UserXEntryControl> TextEntered;

        public UserXEntryControl()
        {
            _button.Dock = DockStyle.Top;
            _button.Height = 32;
            _text.Dock = DockStyle.Fill;
            _text.Properties.ReadOnly = true;
            Controls.Add(_text);
            Controls.Add(_button);
            _button.Click += (s, e) => { if (ButtonPressed != null) ButtonPressed(this); };
            _text.Click += (s, e) => { if (ButtonPressed != null) ButtonPressed(this); };
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UserTableInfo UserTableInfo { get; set; }

        [Bindable(true)]
        public string DescriptionText
        {
            get { return _button.Text; }
            set { _button.Text = value; }
        }

        [Bindable(true)]
        [Browsable(true)]
        public override string Text
        {
            get { return _text.Text; }
            set
            {
                if (_text.Text == value) return;
                _text.Text = value;
                OnTextChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// The current entry is the one whose values the grid shows and the scans fill.
        /// </summary>
        public bool IsCurrent
        {
            get { return _isCurrent; }
            set
            {
                _isCurrent = value;
                _button.Appearance.Font = new Font(_button.Font, value ? FontStyle.Bold : FontStyle.Regular);
            }
        }
        private bool _isCurrent;

        /// <summary>
        /// The value is acceptable when the controller accepts the current value of this field.
        /// </summary>
        public bool IsValid
        {
            get { return UserTableInfo == null || UIController.Global.UserTableValueOk(UserTableInfo); }
        }

        /// <summary>
        /// Asks for the value on the touch keyboard; an entered value replaces the text.
        /// </summary>
        public void GetKeyboardText()
        {
            string name = UserTableInfo != null ? UserTableInfo.Name : DescriptionText;
            string value = TouchKeyboardControl.ShowAsForm(name, false, 0, name);
            if (string.IsNullOrEmpty(value)) return;
            Text = value;
            foreach (Binding b in DataBindings)
                if (b.PropertyName == "Text") b.WriteValue();
            if (TextEntered != null) TextEntered(this);
        }
    }
}
