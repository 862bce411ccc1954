using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Csla.WORMapper;

namespace ValviVik.ATR.BOL
{
    /// <summary>What the server reports about a folder of screen layouts.</summary>
    [Serializable]
    public class RemoteScreenLayoutResult
    {
        public bool LayoutsAvailable { get; set; }

        /// <summary>File name to hash (RemoteScreenLayouts.HashFile) of every layout in the folder.</summary>
        public Dictionary<string, string> LayoutFiles { get; set; } = new Dictionary<string, string>();

        /// <summary>The folder's path under the program update URL, ending in '/'.</summary>
        public string URLPath { get; set; }

        public string Details { get; set; }
    }

    /// <summary>
    /// Runs on the server side of the data portal: lists the layout files of the named folder,
    /// which lies under the server program's folder (the one the program updates are served from).
    /// </summary>
    [Serializable]
    public class RemoteScreenLayouts : CommandWithArg<RemoteScreenLayoutResult, RemoteScreenLayouts, string>
    {
        public RemoteScreenLayouts() { }

        protected override void DataPortal_Execute()
        {
            _result = new RemoteScreenLayoutResult { URLPath = _arg.Trim('/', '\\') + "/" };
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _arg.Trim('/', '\\'));
            if (!Directory.Exists(folder))
            {
                _result.Details = "Layout folder '" + _arg + "' does not exist on the server.";
                return;
            }
            foreach (string file in Directory.GetFiles(folder))
                _result.LayoutFiles[Path.GetFileName(file)] = HashFile(file);
            _result.LayoutsAvailable = _result.LayoutFiles.Count > 0;
            if (!_result.LayoutsAvailable)
                _result.Details = "Layout folder '" + _arg + "' is empty.";
        }

        /// <summary>Hex MD5 of the file's bytes; the kiosk compares it with its own copy's.</summary>
        public static string HashFile(string path)
        {
            using (var md5 = MD5.Create())
            using (var stream = File.OpenRead(path))
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", string.Empty);
        }
    }
}
