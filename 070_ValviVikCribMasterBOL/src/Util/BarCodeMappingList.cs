using System;
using Csla.WORMapper;
using ValviVik.CPPNativeProxy;
using DataMapping = ValviVik.CribMaster.Data.BarCodeMapping;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// Loads the scanner barcode mappings (BarCodeMapping rows, in sequence order) into a barcode
    /// parser: the site's own mappings for a site, else the mappings kept for no site.
    /// </summary>
    public static class BarCodeMappingList
    {
        public static void LoadDefaultMappings(BarCodeParsingManager parser)
        {
            LoadDefaultMappings(parser, null);
        }

        public static void LoadDefaultMappings(BarCodeParsingManager parser, string siteID)
        {
            parser.PurgeMappingList();
            var rows = string.IsNullOrEmpty(siteID)
                ? WORMapperBusinessBase<DataMapping>.GetList("SiteID IS NULL OR SiteID = ''", "Sequence")
                : WORMapperBusinessBase<DataMapping>.GetList("SiteID = {0}", "Sequence", siteID);
            foreach (DataMapping row in rows)
            {
                parser.MappingList.Add(new ValviVik.CPPNativeProxy.BarCodeMapping
                {
                    Type = row.MappingType,
                    SourceMask = row.SourceMask,
                    DestinationMask = row.DestinationMask,
                    ScanFilter = row.ScanFilter
                });
            }
        }

        /// <summary>
        /// Loads an already fetched list of mappings (a site's, or the kiosk's stored copy) into
        /// the parser, in the list's order, in place of the parser's mappings.
        /// </summary>
        public static void LoadMappings(this ValviVik.CribMaster.Data.Util.BarCodeMappingList list, BarCodeParsingManager parser)
        {
            parser.PurgeMappingList();
            foreach (DataMapping row in list)
            {
                parser.MappingList.Add(new ValviVik.CPPNativeProxy.BarCodeMapping
                {
                    Type = row.MappingType,
                    SourceMask = row.SourceMask,
                    DestinationMask = row.DestinationMask,
                    ScanFilter = row.ScanFilter
                });
            }
        }
    }
}
