/*
 * Holds one file's name, relative path, checksum, timestamp and Guid as plain get/set properties
 * with no logic. The fields parallel the per-file columns that ApplicationSync writes into its
 * version table.
 */
using System;

namespace ProjectSync
{
    public class FileSyncInfo
    {
        private string _FileName;
        private string _RelativePath;
        private string _CheckSum;
        private DateTime _DateTime;
        private Guid _UUID;

        public string FileName {
            get { return _FileName; }
            set { _FileName = value; }
        }

        public string RelativePath {
            get { return _RelativePath; }
            set { _RelativePath = value; }
        }

        public string CheckSum {
            get { return _CheckSum; }
            set { _CheckSum = value; }
        }

        public DateTime DateTime {
            get { return _DateTime; }
            set { _DateTime = value; }
        }

        public Guid UUID {
            get { return _UUID; }
            set { _UUID = value; }
        }

    }
}
