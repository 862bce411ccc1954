namespace ValviVik.CribMaster.Util
{
    /// <summary>
    /// Interface for objects that carry raw image data.
    /// </summary>
    public interface IImageData
    {
        /// <summary>
        /// Raw image bytes. This interface fixes no format or size.
        /// </summary>
        byte[] ImageData { get; set; }
    }
}
