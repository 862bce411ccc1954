/*
 * Loads the barcode mappings for one site and numbers newly added mappings in sequence after the
 * existing ones.
 */
using System;
using System.ComponentModel;
using System.Linq;

using Csla;
using Csla.Data;

using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data.Util
{
    [Serializable]
    public class BarCodeMappingList : Csla.WORMapper.WORMapperBusinessListBase<BarCodeMapping>
    {
        public static BarCodeMappingList GetList(string SiteID)
        {
            // The site id is passed as the parameter for the {0} placeholder in the filter.
            Csla.WORMapper.WORMapperBusinessListBase<BarCodeMapping>.Criteria aCriteria =
                new Csla.WORMapper.WORMapperBusinessListBase<BarCodeMapping>.Criteria("SITEID={0}", String.Empty);
            aCriteria.Parameters = new object[] { SiteID };
            return Csla.DataPortal.Fetch<BarCodeMappingList>(aCriteria);
        }

        protected override void OnAddingNew(AddingNewEventArgs e)
        {
            BarCodeMapping aBarCodeMapping = Csla.WORMapper.WORMapperBusinessBase<BarCodeMapping>.CreateChild();
            // A new mapping gets one more than the highest existing Sequence, so 1, 2 and 5 give 6
            // and an empty list gives 1.
            int maxSequence = this.Count > 0 ? this.Max(x => x.Sequence) : 0;
            aBarCodeMapping.Sequence = (maxSequence + 1);
            e.NewObject = aBarCodeMapping;
        }

        public BarCodeMappingList()
        {
        }

    }
}
