using DevExpress.XtraEditors;

namespace ValviVik.ATR.Controls
{
    /// <summary>
    /// The employee's tool bags; opened with a scanned tool-bag barcode it shows that bag.
    /// </summary>
    public class ToolbagScreen : XtraUserControl, IHaveState
    {
        private readonly UIController.States _state;

        public ToolbagScreen() : this(UIController.States.Toolbags, null)
        {
        }

        public ToolbagScreen(UIController.States state, string barCode)
        {
            Name = "ToolbagScreen";
            _state = state;
            BarCode = barCode;
        }

        public string BarCode { get; private set; }

        public UIController.States MyState
        {
            get { return _state; }
        }
    }
}
