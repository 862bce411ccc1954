/*
 * Holds the per-instance state of a Crystal Reports document wrapper that the other parts of this
 * partial class read and write: an open flag, a report name, printer and file settings, two
 * label-related settings, and one DataDefModel connection-info object.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;

using ValviVik.Crystal.Interface;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportAppServer.Controllers;
using CrystalDecisions.ReportAppServer.DataDefModel;

using FieldDefinition=CrystalDecisions.CrystalReports.Engine.FieldDefinition;

using Table=CrystalDecisions.CrystalReports.Engine.Table;

using CrConnectionInfoKindEnum = CrystalDecisions.ReportAppServer.DataDefModel.CrConnectionInfoKindEnum;
using Rsort=ValviVik.Crystal.Interface.RSort;
using CrSortDirectionEnum=CrystalDecisions.ReportAppServer.DataDefModel.CrSortDirectionEnum;

using Common=CrystalDecisions.Shared;

using CrDateConditionEnum=CrystalDecisions.ReportAppServer.DataDefModel.CrDateConditionEnum;

namespace ValviVik.Crystal.Crystal2008 {
    public partial class CmCrystalReport : ReportDocument, ICmCrystal
    {
        #region Instance Variables
        /// <summary>
        /// Defaults to false, so a new instance counts as not open until other code sets it.
        /// </summary>
        private bool _bOpen;
        private string _rptName;
        #endregion Instance Variables

        public string ThePrinter { get; set; }
        public string RptFriendlyName { get; set; }
        public bool RFIDReport { get; set; }
        public string RptFileName { get; set; }
        public string ZPLCommand { get; set; }

        /// <summary>
        /// Created with each instance, so it is non-null from construction onward.
        /// </summary>
        private CrystalDecisions.ReportAppServer.DataDefModel.ConnectionInfo connectionInfo = new ConnectionInfo();
    }
}
