using System;
using System.Xml;
using Csla;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data.Ranger
{

    /// <summary>
	/// CM170 Ranger Save Selections project.
	/// List of chosen reports.
	/// </summary>
    [Serializable]
    public class ChosenReportsList : BusinessListBase<ChosenReportsList, ChosenReport>
    {
        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="ChosenReportsList"/> collection.
        /// </summary>
        /// <returns>A reference to the created <see cref="ChosenReportsList"/> collection.</returns>
        public static ChosenReportsList Create()
        {
            return DataPortal.Create<ChosenReportsList>();
        }

        /// <summary>
        /// Creates a new <see cref="ChosenReportsList"/> collection locally.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {

        }
        #endregion

        #region Data Access

        /// <summary>
        /// Set this list of objects to the objects described by the XML
        /// </summary>
        /// <param name="xDoc">Document describing the selections for each field of the report</param>
        /// <param name="reportsChosen">Node of node containing the reports</param>
        public void LoadFromXML(WxXmlDocument xDoc, XmlNode reportsChosen)
        {
            if (reportsChosen != null)
            {
                foreach (XmlNode node in reportsChosen.SelectNodes("ReportChosen"))
                {
                    // Empty ReportChosen elements are ignored, so no invalid reports without a
                    // file name are added from them.
                    if (node.HasChildNodes)
                    {
                        this.Add(ChosenReport.Get(xDoc, node));
                    }
                }
            }
        }

        

        #endregion
    }
}
