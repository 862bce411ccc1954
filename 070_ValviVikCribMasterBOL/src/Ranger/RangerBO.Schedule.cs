using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Ranger
{
    /// <summary>
    /// A report run kept by a report schedule: the RangerBO is stored, serialized, as a binary
    /// image of source type ScheduledReportNew; a schedule reads it back by the image's number.
    /// An image of another source type is an older schedule, whose selections are not read.
    /// </summary>
    public partial class RangerBO : IRangerBO, ISimpleTransaction
    {
        static RangerBO()
        {
            ReportSchedule.RangerBOFactory = FromImage;
        }

        /// <summary>The RangerBO a schedule's image holds; a new one when the schedule has none.</summary>
        public static IRangerBO FromImage(int? binaryImageNo)
        {
            if (!binaryImageNo.HasValue)
            {
                return Create();
            }
            BinaryImage image = BinaryImage.Get(binaryImageNo.Value);
            RangerBO ranger = (image != null && image.IsImageType(BinaryImage.ImageSourceTypes.ScheduledReportNew) && image.ImageData != null)
                ? (RangerBO)Deserialize(image.ImageData)
                : Create();
            ranger.BinaryImageObject = image;
            return ranger;
        }

        /// <summary>The image the run is stored in (null until it is first saved).</summary>
        public BinaryImage BinaryImageObject { get; set; }

        /// <summary>The first chosen report's file; empty when no report is chosen.</summary>
        public string ReportRptName
        {
            get
            {
                ChosenReport first = ReportsChoosen.FirstOrDefault();
                return first == null ? string.Empty : first.ReportFilename;
            }
        }

        /// <summary>Points the chosen reports of file oldPath at newPath (a report renamed).</summary>
        public void ModifyChosenReportPath(string oldPath, string newPath)
        {
            foreach (ChosenReport chosen in ReportsChoosen)
            {
                if (string.Equals(chosen.ReportFilename, oldPath, StringComparison.OrdinalIgnoreCase))
                {
                    chosen.ReportFilename = newPath;
                }
            }
        }

        /// <summary>Writes the run into its image (a new image the first time) in the transaction.</summary>
        public void Update(TransactionContext transaction)
        {
            BinaryImage image = BinaryImageObject ?? BinaryImage.Create();
            image.ImageSourceType = (int)BinaryImage.ImageSourceTypes.ScheduledReportNew;
            image.ImageDescription = "Scheduled report";
            image.ImageData = Serialize(this, false);
            image.ImageSize = image.ImageData.Length;
            image.Update(transaction);
            BinaryImageObject = image;
        }

        /// <summary>A copy of the run (with a copy of its image), for a new schedule.</summary>
        public object Clone()
        {
            return Deserialize(Serialize(this, true));
        }

        private static byte[] Serialize(RangerBO ranger, bool withImage)
        {
            BinaryImage image = ranger.BinaryImageObject;
            if (!withImage)
            {
                ranger.BinaryImageObject = null;
            }
            try
            {
                using (var stream = new MemoryStream())
                {
                    new BinaryFormatter().Serialize(stream, ranger);
                    return stream.ToArray();
                }
            }
            finally
            {
                ranger.BinaryImageObject = image;
            }
        }

        private static object Deserialize(byte[] data)
        {
            using (var stream = new MemoryStream(data))
            {
                return new BinaryFormatter().Deserialize(stream);
            }
        }

        #region ITrackStatus: a run is saved whenever its schedule is
        public bool IsValid { get { return true; } }
        public bool IsSelfValid { get { return true; } }
        public bool IsDirty { get { return true; } }
        public bool IsSelfDirty { get { return true; } }
        public bool IsDeleted { get { return false; } }
        public bool IsNew { get { return BinaryImageObject == null; } }
        #endregion
    }
}
