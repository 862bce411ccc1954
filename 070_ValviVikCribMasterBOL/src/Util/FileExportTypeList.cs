using System;
using Csla;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// The export formats an address can name in front ("Pdf:..."), as TransportManager reads
    /// them: the key is the tag, the value the tag with its file extension.
    /// </summary>
    [Serializable]
    public class FileExportTypeList : NameValueListBase<string, string>
    {
        public static FileExportTypeList GetList()
        {
            var list = new FileExportTypeList();
            list.IsReadOnly = false;
            foreach (string tag in new[] { "Pdf", "Rpt", "Xml", "Doc", "Csv", "Txt", "Sti", "Xls", "Htm", "Rtf" })
            {
                var parts = new Managers.TransportManager.ParseEMailAddressArgs(tag + ":x");
                Managers.TransportManager.ParseEMailAddress(parts);
                list.Add(new NameValuePair(tag, string.Format("{0} (*{1})", tag, parts.DesiredExtension.ToLowerInvariant())));
            }
            list.IsReadOnly = true;
            return list;
        }
    }
}
