using System;

namespace LPRManagement
{
    /// <summary>
    /// One tag as last seen by one reader (and antenna), with what the LPR engine decided to do
    /// with the sighting.
    /// </summary>
    public class TagSeenInstance
    {
        public enum UpdateAction
        {
            Insert,
            Revise,
            NoAction
        }

        public static readonly TagSeenInstance NullInstance = new TagSeenInstance(string.Empty);

        public TagSeenInstance(string tagNumber)
        {
            TagNumber = tagNumber;
        }

        public TagSeenInstance(TagSeenInstance other)
        {
            TagNumber = other.TagNumber;
            ReaderName = other.ReaderName;
            IpAddress = other.IpAddress;
            AntennaNumber = other.AntennaNumber;
            LastSeen = other.LastSeen;
            FirstSeen = other.FirstSeen;
            LastHistoryNo = other.LastHistoryNo;
            TimesReported = other.TimesReported;
            Action = other.Action;
        }

        public string TagNumber { get; set; }
        public string ReaderName { get; set; }
        public string IpAddress { get; set; }
        public int AntennaNumber { get; set; }
        public DateTime LastSeen { get; set; }
        public DateTime FirstSeen { get; set; }
        public int LastHistoryNo { get; set; }
        public int TimesReported { get; set; }
        public UpdateAction Action { get; set; }

        /// <summary>
        /// The configured name of the antenna that saw the tag when the reader records per
        /// antenna (its number when it has no name); empty otherwise.
        /// </summary>
        public string GetAntennaName()
        {
            Properties.Settings settings;
            if (ReaderName == null || !LPRManager.Global.ReaderSettings.TryGetValue(ReaderName, out settings)
                || !settings.RecordPerAntenna)
                return string.Empty;
            string name = null;
            switch (AntennaNumber)
            {
                case 1: name = settings.Antenna1Name; break;
                case 2: name = settings.Antenna2Name; break;
                case 3: name = settings.Antenna3Name; break;
                case 4: name = settings.Antenna4Name; break;
            }
            return string.IsNullOrEmpty(name) ? AntennaNumber.ToString() : name;
        }

        public override string ToString()
        {
            return string.Format("{0} on {1} antenna {2} ({3})", TagNumber, ReaderName, AntennaNumber, Action);
        }
    }
}
