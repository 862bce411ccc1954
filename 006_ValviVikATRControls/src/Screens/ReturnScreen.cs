using DevExpress.XtraEditors;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// Returns checked-out items; a scanned serial ID that is checked out opens it with that
    /// serial chosen.
    /// </summary>
    public class ReturnScreen : XtraUserControl, IHaveState
    {
        public ReturnScreen()
        {
            Name = "ReturnScreen";
        }

        public string SerialId { get; private set; }

        public void SetSerialId(string serialId)
        {
            SerialId = serialId;
        }

        public UIController.States MyState
        {
            get { return UIController.States.Return; }
        }
    }
}
