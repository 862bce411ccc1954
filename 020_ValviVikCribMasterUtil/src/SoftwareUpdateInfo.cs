/*
 * Holds the details of one software update as a serializable set of properties: identity, version,
 * release date, server file name, size, download address, and lists of text for description,
 * features, enhancements, bug fixes, dependencies and replaced updates. Each property reads and
 * writes its backing field directly, with no validation.
 */
using System;
using System.Collections.Generic;

namespace ValviVik.CribMaster.Util
{
    [Serializable]
    public class SoftwareUpdateInfo
    {
        /// <summary>
        /// UpdateID and Name start as empty strings, while Version, ServerFileName and DownloadURL
        /// start as null until set, so readers must allow for null on those.
        /// </summary>
        private string _updateID = string.Empty;
        public string UpdateID
        {
            get { return _updateID; }
            set { _updateID = value; }
        }

        private string _name = string.Empty;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _version;
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        /// <summary>
        /// Until it is assigned, ReleaseDate holds default(DateTime), which is DateTime.MinValue.
        /// </summary>
        private DateTime _releaseDate;
        public DateTime ReleaseDate
        {
            get { return _releaseDate; }
            set { _releaseDate = value; }
        }

        private string _serverFileName;
        public string ServerFileName
        {
            get { return _serverFileName; }
            set { _serverFileName = value; }
        }

        /// <summary>
        /// FileSize is an int, so it can hold values up to int.MaxValue (2,147,483,647); this class
        /// does not set the unit.
        /// </summary>
        private int _fileSize;
        public int FileSize
        {
            get { return _fileSize; }
            set { _fileSize = value; }
        }

        private Uri _downloadURL;
        public Uri DownloadURL
        {
            get { return _downloadURL; }
            set { _downloadURL = value; }
        }

        /// <summary>
        /// Each list starts empty, so its getter returns a non-null list unless a caller assigns
        /// null. The getter hands out the stored list itself, so callers that add to it change this
        /// object.
        /// </summary>
        private List<string> _description = new List<string>();
        public List<string> Description
        {
            get { return _description; }
            set { _description = value; }
        }

        private List<string> _features = new List<string>();
        public List<string> Features
        {
            get { return _features; }
            set { _features = value; }
        }

        private List<string> _enhancements = new List<string>();
        public List<string> Enhancements
        {
            get { return _enhancements; }
            set { _enhancements = value; }
        }

        private List<string> _bugFixes  = new List<string>();
        public List<string> BugFixes
        {
            get { return _bugFixes; }
            set { _bugFixes = value; }
        }

        private List<string> _dependsOn = new List<string>();
        /// <summary>
        /// Contains a list of ids and versions of updates that must be installed before
        /// this one can be installed.
        /// </summary>
        public List<string> DependsOn
        {
            get { return _dependsOn; }
            set { _dependsOn = value; }
        }

        private List<string> _replaces = new List<string>();
        /// <summary>
        /// Contains a list of ids and versions of updates that can be replaced by this one alone.
        /// </summary>
        public List<string> Replaces
        {
            get { return _replaces; }
            set { _replaces = value; }
        }
    }
}
