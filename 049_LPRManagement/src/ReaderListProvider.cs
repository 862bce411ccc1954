/*
 * Supplies the application settings property "ReaderIps" from a ReaderIps.txt file in the
 * application base directory, one entry per line, read once when the provider is constructed;
 * writes through this provider are discarded.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;

namespace LPRManagement
{
    public class ReaderListProvider : SettingsProvider
    {
        static readonly string SettingsFileName = "ReaderIps.txt";
        List<string> _ips = new List<string>();
        public ReaderListProvider()
            : base()
        {
            // The file is read only when exactly one match exists; otherwise the list stays empty.
            string[] files = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, SettingsFileName);
            if (files != null && files.Length == 1)
            {
                ReadFile(files[0]);
            }
        }

        void ReadFile(string path)
        {
            // Every line is taken as-is, including blank ones.
            _ips.AddRange(File.ReadAllLines(path));
        }

        #region SettingsProvider Members

        public override string ApplicationName
        {
            get
            {
                // The name is fixed; assignments are ignored.
                return "Last Point Read Service";
            }
            set
            {
            }
        }

        /// <summary>
        /// Answers with the ReaderIps property only, whatever properties were requested.
        /// </summary>
        public override System.Configuration.SettingsPropertyValueCollection GetPropertyValues(System.Configuration.SettingsContext context, System.Configuration.SettingsPropertyCollection collection)
        {

            SettingsPropertyValueCollection ret = new SettingsPropertyValueCollection();
            SettingsPropertyValue val = new SettingsPropertyValue(collection["ReaderIps"]);
            System.Collections.Specialized.StringCollection ips = new System.Collections.Specialized.StringCollection();
            foreach (string ip in _ips)
            {
                ips.Add(ip);
            }
            val.PropertyValue = ips;
            ret.Add(val);
            return ret;
        }

        /// <summary>
        /// Writes are ignored, so saving settings persists nothing through this provider.
        /// </summary>
        public override void SetPropertyValues(System.Configuration.SettingsContext context, System.Configuration.SettingsPropertyValueCollection collection)
        {
        }
        #endregion
    }
}
