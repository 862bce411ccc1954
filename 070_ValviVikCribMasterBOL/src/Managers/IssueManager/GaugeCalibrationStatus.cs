using System;

namespace ValviVik.CribMaster.BOL.Managers.IssueManager
{
    /// <summary>A gauge an issue took, with the calibration date it has after the issue.</summary>
    [Serializable]
    public class GaugeCalibrationStatus
    {
        public GaugeCalibrationStatus(string serialID, DateTime? nextCertifyDate)
        {
            SerialID = serialID;
            NextCertifyDate = nextCertifyDate;
        }

        public string SerialID { get; private set; }
        public DateTime? NextCertifyDate { get; private set; }
    }
}
