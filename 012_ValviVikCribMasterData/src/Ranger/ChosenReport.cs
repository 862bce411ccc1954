using Csla.Validation;
using ValviVik.CribMaster.Data.Util;
using System;
using System.Xml;
using System.IO;
using ValviVik.CribMaster.Util;
using Csla;

namespace ValviVik.CribMaster.Data.Ranger
{
    #region Chosen Report
    /// <summary>
    /// Csla ChosenReport Class for Chosen Report Criteria.
    /// </summary>
    [Serializable]
    public class ChosenReport : TransactionableObject<ChosenReport>
    {
        #region Business Methods
        #region Construction
        /// <summary>
        /// Protected Constructor of ChosenReport Csla Class
        /// </summary>
        protected ChosenReport()
        {
            /* require use of factory methods */
            this.DisableIEditableObject = true;
        }

        /// <summary>
        /// Creation Factory Method for ChosenReport Csla Type
        /// </summary>
        /// <param name="rptFileName">File name of the report.</param>
        /// <param name="rptFriendlyName">User viewable name of the report.</param>
        /// <returns>New object of type ChosenReport.</returns>
        public static ChosenReport Create(string rptFileName, string rptFriendlyName)
        {
            // New reports are marked as children, so they are saved through the owning list and
            // not on their own.
            ChosenReport object_ = new ChosenReport();
            /* set property default values here */
            object_.ReportFriendlyName = rptFriendlyName;
            object_.ReportFilename = rptFileName;
            object_.MarkAsChild();
            return object_;
        }
        
        /// <summary>
        /// Locates the current business object matching the values passed
        /// and returns that object. In V7.3, we should have used Create
        /// as opposed to Get, since "get" means doing some work so that
        /// business rules are not fired. In V7.9, we'll rename the methods
        /// to that accordingly.
        /// </summary>
        /// <param name="rptFileName">Report file name as defined by the input parameter</param>
        /// <param name="rptFriendlyName">Description of the report</param>
        public static ChosenReport Get(string rptFileName, string rptFriendlyName)
        {
            // Marked old so an object rebuilt from stored data is treated as existing rather than
            // new when its list is saved.
            ChosenReport object_ = ChosenReport.Create(rptFileName, rptFriendlyName);
            object_.MarkOld();
            return object_;
        }

        /// <summary>
        /// Returns the chosen report that matches the values in the ActionItem structure.
        /// This method is identical to Get(rptFilename, rptFriendlyName); the idea here is
        /// to have an ActionItem which is externalized in V7.9
        /// </summary>
        /// <param name="ai">Object specifically designed to externalize business objects</param>
        /// <returns>matching chosenreport object</returns>
        public static ChosenReport Get(ActionItem ai)
        {
            // S2 holds the report file name and S1 the friendly name, the reverse of the argument
            // order of Create.
            ChosenReport object_ = ChosenReport.Create(ai.S2, ai.S1);
            object_.MarkOld();
            return object_;
        }

        /// <summary>
        /// Child Update 
        /// </summary>
        protected void Child_Update()
        {
        }

        /// <summary>
        /// Child Insert 
        /// </summary>
        protected void Child_Insert()
        {
        }

        /// <summary>
        /// Child Delete
        /// </summary>
        protected void Child_DeleteSelf()
        {
        }
        #endregion

        #region Data Access
        /// <summary>
        /// Get a ChosenReport based on the XML passed
        /// </summary>
        public static ChosenReport Get(WxXmlDocument xDoc, XmlNode reportChosen)
        {
            // Expects Rpt and Name child elements under the ReportChosen node.
            string fileName = xDoc.GetStringFromNode(reportChosen, "Rpt");
            string friendlyName = xDoc.GetStringFromNode(reportChosen, "Name");
            ChosenReport object_ = ChosenReport.Create(fileName, friendlyName);
            object_.MarkOld();
            return object_;
        }
        #endregion
        #endregion

        #region Property Definitions and Accessors

        /// <summary>
        /// Report Filename Property.
        /// </summary>
        private static readonly PropertyInfo<string> RptFileNameProperty = RegisterProperty<string>(new PropertyInfo<string>("ReportFilename"));

        /// <summary>
        /// Gets or sets Report Filename value.
        /// Represents the name of the crystal report file name
        /// </summary>
        public string ReportFilename
        {
            get
            {
                return GetProperty<string>(RptFileNameProperty);
            }
            set
            {
                SetProperty<string>(RptFileNameProperty, value);
            }
        }

        /// <summary>
        /// Report Friendly Name property definition
        /// </summary>
        private static readonly PropertyInfo<string> RptFriendlyNameProperty = RegisterProperty<string>(new PropertyInfo<string>("ReportFriendlyName"));

        /// <summary>
        /// Gets or sets Report Friendly Name.
        /// Represents the user viewable name of the report.
        /// </summary>
        public string ReportFriendlyName
        {
            get
            {
                return GetProperty<string>(RptFriendlyNameProperty);
            }
            set
            {
                SetProperty<string>(RptFriendlyNameProperty, value);
            }
        }
        #endregion

        #region Validation Rules

        /// <summary>
        /// Add any/all business rules for ChosenReport
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // A chosen report is invalid without a file name.
            ValidationRules.AddRule(
                CommonRules.StringRequired,
                RptFileNameProperty);
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Undoes changes from Undo methods
        /// </summary>
        protected override void UndoChangesComplete()
        {
            base.UndoChangesComplete();
        }
        #endregion
    }
    #endregion
}
