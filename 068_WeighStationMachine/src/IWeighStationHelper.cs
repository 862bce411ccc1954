/*
 * Declares the operations a weigh station helper offers on crib bins, extending IReceive, plus a
 * set of scale sizes.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using ValviVik.ATR.Hardware.Hardware;
using ValviVik.ATR.MachineManagement;

namespace WeighStationMachine
{
  public interface IWeighStationHelper : IReceive
  {
    void Initialize();
    WeighBinArgs GetBinArgs( string cribBin );

    ValviVik.ATR.Hardware.Hardware.IWeighStation Machine { get; set; }
    bool Adjust( string cribBin, int newQuantity );
    /// <summary>
    /// Besides the int result, reports problems through the errorMessage out parameter.
    /// </summary>
    int CompleteTransfer( string cribBin, int quantity, int tolerancePercent, bool satelliteOnly,
      bool initiatedOnly, out string errorMessage );
  }

  public enum ScaleSize
  {
    Small, Medium, Large, XtraLarge, GRAM
  }
}
