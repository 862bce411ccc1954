/*
 * Adds source type, file name, employee ID, description and a nullable creation date to the raw
 * image bytes.
 */
using System;

namespace ValviVik.CribMaster.Util
{
    public interface IImageDetail : IImageData
    {
        int? ImageSourceType { get; set; }
        string FileName { get; set; }
        string EmployeeID { get; set; }
        string ImageDescription { get; set; }
        DateTime? DateCreated { get; set; }        
    }
}
