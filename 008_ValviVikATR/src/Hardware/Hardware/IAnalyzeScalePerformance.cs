namespace ValviVik.ATR.Hardware.Hardware
{
    using System;

    /// <summary>
    /// Implemented by hardware that has strengths and weaknesses that may be problematic over time
    /// </summary>
    public interface IAnalyzeScalePerformance
    {
        /// <summary>
        /// Reports how one cribbin's scale performs for the given unit weight; the result is text,
        /// not a number.
        /// </summary>
        string GetScalePerformance (string cribbin, Double UnitWeight);

        /// <summary>
        /// Sets the re-set point per each scale to the current weigth - clears tare weights.
        /// Only affects the weight idications afterwards.
        /// Support is optional as is hte return values.
        /// </summary>
        String ZeroAllScales ();
   }
}
