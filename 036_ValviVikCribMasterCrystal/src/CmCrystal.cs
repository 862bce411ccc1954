/*
 * Runs report requests through four delivery paths: export to files, print, preview and a combined
 * render that mixes them by print-code flags. Each request is routed by the report file's
 * extension: .REX goes to an export manager, .FCH and .SEND to fetch and send managers, and .RPT
 * and .MRT are Crystal and Stimulsoft layouts. .RPT and .MRT run locally when
 * RangerBO.PrintLocally() is true. Otherwise the nested RptFileWithData and StiFileWithData
 * commands produce the report bytes and the caller writes, opens or prints them. Crystal objects
 * come from one factory that is loaded by type name from configuration and cached in a static
 * field. The "Chosen" and "List" entry points loop over single requests and gather the returned
 * file lists.
 */
using System;
using System.IO;
using System.Management;
using System.Configuration;
using System.Collections.Generic;

using ValviVik.Crystal.Interface;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Importing;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;

using ValviVik.CribMaster.Data.Util;
using SQLCommand = Csla.WORMapper.SQLCommand;

namespace ValviVik.CribMaster.Crystal {
	public class CmCrystal {
		/// <summary>
		/// Used only as the type argument for the static logger calls inside RptFileWithData, so
		/// those debug lines are grouped under this class.
		/// </summary>
		private class Debug : Util.StaticLogger<Debug> { };
        /// <summary>
        /// Cached factory type name; an empty value means it has not been resolved yet, and the
        /// first read of CrystalInterfaceFactoryName fills it.
        /// </summary>
        private static string _crystalInterfaceProvider = string.Empty;

		/// <summary>
		/// Cached factory instance, created on first use by CrystalInterfaceFactory and reused for
		/// every report, viewer and control after that.
		/// </summary>
		private static ICmCrystalFactory _crystalFactory;

        private CmCrystal() {
			// No Instances required, all methods or static
		}

		#region Crystal Interface Factory and Provider
		/// <summary>
		/// Resolves the factory type name once: the "CmCrystalFactory" app setting if present,
		/// otherwise the built-in default, then stores it so configuration is read only on the
		/// first call.
		/// </summary>
		private static string CrystalInterfaceFactoryName {
			get {
				if (string.IsNullOrEmpty(_crystalInterfaceProvider)) {
					string theName = System.Configuration.ConfigurationManager.AppSettings.Get("CmCrystalFactory");
					if (string.IsNullOrEmpty(theName)) {
						// Assembly-qualified fallback ("Namespace.Type,Assembly") used when the
						// app setting is missing or empty.
						theName = "ValviVik.Crystal.Crystal2008.CmCrystalFactory,CMCrystal2008";
					}
					_crystalInterfaceProvider = theName;
				}
				return _crystalInterfaceProvider;
			}
		}

		/// <summary>
		/// Builds the factory on first access from the configured type name; later calls return the
		/// same instance.
		/// </summary>
		private static ICmCrystalFactory CrystalInterfaceFactory {
			get {
				if (_crystalFactory == null) {
					string typeName = CrystalInterfaceFactoryName;
					if (!string.IsNullOrEmpty(typeName)) {
						// Type.GetType with throwOnError true throws if the type cannot be found,
						// and the cast throws if the type does not implement ICmCrystalFactory, so
						// a bad setting fails at first use rather than returning null.
						_crystalFactory = (ICmCrystalFactory)Activator.CreateInstance(Type.GetType(typeName, true));
					}
				}
				return _crystalFactory;
			}
		}
		#endregion

		#region Create, CreateViewer, CreateControl
		// Create() - Create Crystal Report from crystalCommand
		public static ICmCrystal Create(RangerBO therangerbo) {
			// The report object comes from the configured factory; the export and print paths wrap
			// it in using so it is disposed after each pass.
			return CrystalInterfaceFactory.CreateReport();
        }

		// Create Viewer - Create a Crystal Viewer
		public static ICmCrystalViewer CreateViewer() {
			// Used by the view paths when the request carries no viewer of its own.
			return CrystalInterfaceFactory.CreateViewer();
        }

		// Create Control - Create a Crystal Control
		public static ICmCrystalControl CreateCrystalControl(string filename) {
            return CrystalInterfaceFactory.CreateControl(filename);
        }
		#endregion

		/// <summary>
		/// Rebuilds an exception chain as plain Exception objects that keep only the messages,
		/// dropping the original types and stack traces, one level per recursion. Example: an error
		/// A with inner B becomes Exception(A.Message, Exception(B.Message)).
		/// </summary>
		private static Exception PlainException(Exception e) {
			if (e.InnerException == null) {
				return new Exception(e.Message);
			}
			return new Exception(e.Message, PlainException(e.InnerException));
		}

		#region ExportReturnInfo class
		/// <summary>
		/// Result of the two data commands: the report bytes, and the file name the caller should
		/// save them under. An empty name means the caller picks one.
		/// </summary>
		[Serializable]
		protected  class ExportReturnInfo {
			private byte[] _fileData;
			public byte[] FileData {
				get { return _fileData; }
				set { _fileData = value; }
			}

			public string FileNameDesired {
				get { return _fileNameDesired; }
				set { _fileNameDesired = value; }
			}
			/// <summary>
			/// Kept as a public field, not only behind the property, because the commands pass it
			/// by ref to ExportForExport, and C# cannot pass a property by ref.
			/// </summary>
			public string _fileNameDesired = string.Empty;
		}
		#endregion

		#region ExportForExport
		/// <summary>
		/// Exports an opened Crystal report to a file and returns that file's info. It picks one
		/// tracking mode from the report's formulas, in this order: numeric field, string field,
		/// date field, or PreExportSQL alone. The mode narrows the selection and then, after
		/// export, marks the rows as done. fileNameDesired is set by ref when the decorated name
		/// carries an export name. wantTmpFile forces the export into the temp file instead.
		/// </summary>
		private static TransportManager.AddedFileInfo ExportForExport(ICmCrystal cRpt, string decoratedFileName, ref string fileNameDesired, bool wantTmpFile) {
			// Parameterised reports cannot be answered here; the message depends only on whether
			// printing is local.
			if (cRpt.GetNParams() > 0) {
				if (RangerBO.PrintLocally()) {
					throw new Exception(string.Format("Reports requiring parameters must use the Preview window - {0}", cRpt.GetRptName()));
				}
				throw new Exception(string.Format("Reports requiring parameters may not be used with a DataPortal - {0}", cRpt.GetRptName()));
			}

			string dateTimeSettingTableName = null;
			string sqlWhereAddendum = null;
			// Captured once, so the same instant is the upper bound of the date filter and the
			// value saved as the next run's start; rows stamped between the two uses cannot fall
			// into a gap.
			DateTime theWhen = Csla.WORMapper.Util.DateTimeHelper.CurrentTime;
			string ExportTable = string.Empty;
			// Each setting is read from a named report formula; an empty result means that mode is
			// not configured.
			string ExportTrackingField = cRpt.GetFormula("ExportTrackingField");
			string ExportTrackingFieldString = cRpt.GetFormula("ExportTrackingFieldString");
			string pre_SQL = cRpt.GetFormula("PreExportSQL");
			string ExportDateTimeField = cRpt.GetFormula("TrackExportDate"); ;

			// Numeric mode: rows whose tracking field is null are set to 2 (in progress), the
			// report is limited to value 2, and after export the same rows go from 2 to 1.
			if (!string.IsNullOrEmpty(ExportTrackingField)) {
				ExportTable = string.Empty;
				string tablePrefix = string.Empty;
				ExportTrackingField = RangerBO.ParseFormulaField(ExportTrackingField, ref ExportTable, ref ExportTrackingField, ref tablePrefix);
				if (!string.IsNullOrEmpty(ExportTrackingField)) {
					// The parsed table, prefix and field build the update;
					// GetTrackingSelectionCriteria appends further conditions taken from the
					// report to the WHERE clause.
					SQLCommand.Execute(string.Format("Update {0}{1} SET {2} = 2 WHERE {2} IS NULL {3}", ExportTable, tablePrefix, ExportTrackingField, RangerBO.GetTrackingSelectionCriteria(cRpt)));
					// Doubled braces emit literal braces, giving a Crystal field reference such as
					// {Table.Field} = 2.
					sqlWhereAddendum = string.Format("{{{0}.{1}}} = 2", ExportTable, ExportTrackingField);

				}
			} else if (!string.IsNullOrEmpty(ExportTrackingFieldString)) {
				// String mode: with PreExportSQL set, that SQL replaces the 'N' marking and no
				// extra filter is added. Otherwise null rows are set to 'N' and the report is
				// limited to them.
				ExportTable = string.Empty;
				string tablePrefix = string.Empty;
				ExportTrackingFieldString = RangerBO.ParseFormulaField(ExportTrackingFieldString, ref ExportTable, ref ExportTrackingField, ref tablePrefix);
				if (!string.IsNullOrEmpty(ExportTrackingFieldString)) {
					if (!string.IsNullOrEmpty(pre_SQL)) {
						if (Rule.CanExecuteSql()) {
							// Drops the first and last characters of the formula text, e.g. the
							// 5-character value "abc" in quotes becomes abc, and runs the rest
							// only when Rule allows SQL execution.
							SQLCommand.Execute(pre_SQL.Substring(1, pre_SQL.Length - 2));
						}
					} else {
						SQLCommand.Execute(string.Format("Update {0}{1} SET {2} = 'N' WHERE {2} IS NULL {3}", ExportTable, tablePrefix, ExportTrackingFieldString, RangerBO.GetTrackingSelectionCriteria(cRpt)));
						sqlWhereAddendum = string.Format("{{{0}.{1}}} = 'N'", ExportTable, ExportTrackingField);
					}
				}
			} else if (!string.IsNullOrEmpty(ExportDateTimeField)) {
				// Splits a "table.field" formula value and strips quote characters. Example:
				// "Orders.Shipped" in quotes gives table Orders (text after the leading quote) and
				// field Shipped (text before the trailing quote). Without a dot the table name
				// stays null.
				int index = ExportDateTimeField.IndexOf('.');
				if (index > 0) {
					dateTimeSettingTableName = ExportDateTimeField.Substring(0, index);
					int index2 = dateTimeSettingTableName.IndexOf('"');
					if (index2 > -1) {
						dateTimeSettingTableName = dateTimeSettingTableName.Substring(index2 + 1);
					}
					ExportDateTimeField = ExportDateTimeField.Substring(index + 1);
					index2 = ExportDateTimeField.IndexOf('"');
					if (index2 > -1) {
						ExportDateTimeField = ExportDateTimeField.Substring(0, index2);
					}
				}
				// The last run time is stored per table under the "RptDate" global setting and
				// parsed with invariant culture, so it matches the invariant "G" text written back
				// after export.
				DateTime lastSetting = DateTime.Parse(GlobalSettingsCache.Get("RptDate", dateTimeSettingTableName, BasicSettings.GetDefaultSetting("RptDate")), System.Globalization.DateTimeFormatInfo.InvariantInfo);
				// Limits the report to rows after the last run and up to now, using
				// comma-separated year, month, day, hour, minute, second values as the arguments
				// of Crystal's DateTime() function.
				sqlWhereAddendum = string.Format("{0} > DateTime({1}) and {0} <= DateTime({2})", ExportDateTimeField, lastSetting.ToString("yyyy,M,d,H,m,s"), theWhen.ToString("yyyy,M,d,H,m,s"));
			} else if (!string.IsNullOrEmpty(pre_SQL) && Rule.CanExecuteSql()) {
				// With no tracking mode configured, PreExportSQL still runs on its own when
				// allowed.
				SQLCommand.Execute(pre_SQL.Substring(1, pre_SQL.Length - 2));
			}

			// The new condition is ANDed with the report's existing selection, so the report's own
			// filter is kept. Example: existing X and addendum Y give (X) AND (Y).
			if (!string.IsNullOrEmpty(sqlWhereAddendum)) {
				string fix2 = cRpt.GetSelectionFormula();
				if (!string.IsNullOrEmpty(fix2)) {
					sqlWhereAddendum = string.Format("({0}) AND ({1})", fix2, sqlWhereAddendum);
				}
				cRpt.SetSelectionFormula(sqlWhereAddendum);
			}

			// The report's sensitivity decides the temp export folder and is carried on the
			// returned file info.
			int sensitivity = Data.Reports.GetSensitivity(cRpt.GetRptName());

			// The decorated name is parsed into disposition, export file name, export format and
			// extension; all later naming uses those parts.
			TransportManager.ParseEMailAddressArgs pAddArgs = new TransportManager.ParseEMailAddressArgs(decoratedFileName);
			TransportManager.ParseEMailAddress(pAddArgs);

			string fileName = TransportManager.GetTempExportFileName(sensitivity, pAddArgs.ReportDisposition);
			// Swaps the last four characters of the temp name for the desired extension, e.g. a
			// name ending abc.tmp with extension .pdf becomes abc.pdf.
			fileName = string.Concat(fileName.Substring(0, fileName.Length - 4), pAddArgs.DesiredExtension);
			// An export name with a folder is used as given, with its extension changed. A bare
			// name goes into the sensitivity's temp export folder after date tokens are expanded.
			if (!string.IsNullOrEmpty(pAddArgs.ExportFileName)) {
				if (Path.GetDirectoryName(pAddArgs.ExportFileName).Length > 0) {
					fileNameDesired = pAddArgs.ExportFileName;
					if (!string.IsNullOrEmpty(pAddArgs.DesiredExtension)) {
						fileNameDesired = Path.ChangeExtension(fileNameDesired, pAddArgs.DesiredExtension);
					}
				} else {
					fileNameDesired = Path.Combine(TransportManager.GetTempExportPath(sensitivity), Csla.WORMapper.Utility.ExpandDateTimeTokens(pAddArgs.ExportFileName));
				}
				// Any old file at the target is removed first. If that fails, the export falls
				// back to the temp name, so a locked file does not stop the run.
				try {
					System.IO.File.Delete(fileNameDesired);
				} catch (System.Exception) {
					wantTmpFile = true;
				}
			} else {
				wantTmpFile = true;
			}
			// Exactly one file is written, and the return at the end names the same file chosen by
			// this test.
			if (wantTmpFile || string.IsNullOrEmpty(fileNameDesired)) {
				cRpt.Export(pAddArgs.cmExportFormat, fileName);
			} else {
				cRpt.Export(pAddArgs.cmExportFormat, fileNameDesired);
			}

			// PostExportSQL, when present, replaces the built-in completion updates below, even if
			// a tracking field was configured.
			string post_SQL = cRpt.GetFormula("PostExportSQL");
			if (!string.IsNullOrEmpty(post_SQL)) {
				if (Rule.CanExecuteSql()) {
					SQLCommand.Execute(post_SQL.Substring(1, post_SQL.Length - 2));
				}
			} else if (!string.IsNullOrEmpty(ExportTrackingFieldString)) {
				// String mode completion: rows still 'N' are stamped with the current time as
				// yyyy-MM-dd HH:mm:ss, so they no longer match the IS NULL marking on the next
				// run.
				string filteredTblName = string.Empty;
				ExportTrackingFieldString = RangerBO.ParseFormulaField(ExportTrackingField, ref ExportTable, ref ExportTrackingField, ref filteredTblName);
				if (!string.IsNullOrEmpty(ExportTrackingFieldString)) {
					SQLCommand.Execute(string.Format("Update {0} SET {1} = '{2}' WHERE {1} = 'N'", ExportTable, ExportTrackingField, Csla.WORMapper.Util.DateTimeHelper.CurrentTime.ToString("yyyy-MM-dd HH:mm:ss")));
				}
			} else if (!string.IsNullOrEmpty(ExportTrackingField)) {
				string filteredTblName = string.Empty;
				ExportTrackingFieldString = RangerBO.ParseFormulaField(ExportTrackingField, ref ExportTable, ref ExportTrackingField, ref filteredTblName);
				if (!string.IsNullOrEmpty(ExportTrackingFieldString)) {
					// Numeric mode completion: rows marked 2 before the export become 1, so the
					// next run's IS NULL marking skips them.
					SQLCommand.Execute(string.Format("Update {0} SET {1} = 1 WHERE {1} = 2", ExportTable, ExportTrackingField));
				}
			} else if (!string.IsNullOrEmpty(dateTimeSettingTableName)) {
				// Date mode completion: saves the same instant used as the filter's upper bound,
				// so the next run starts from it.
				GlobalSettingsCache.Write("RptDate", dateTimeSettingTableName, theWhen.ToString("G", System.Globalization.DateTimeFormatInfo.InvariantInfo));
			}
			if (wantTmpFile || string.IsNullOrEmpty(fileNameDesired)) {
				return new TransportManager.AddedFileInfo(fileName, sensitivity, true);
			}
			return new TransportManager.AddedFileInfo(fileNameDesired, sensitivity, true);
		}
		#endregion
		
		#region ExportReportRequestLocal
		/// <summary>
		/// Export path used when printing is local. Non-.MRT names go through a Crystal object once
		/// per PO number, or once when there are none. .MRT names load the Stimulsoft report once.
		/// Each pass adds one file to the list.
		/// </summary>
		private static List<TransportManager.AddedFileInfo> ExportReportRequestLocal(CmReportRequest crr) {
            TransportManager.ParseEMailAddressArgs pAddArgs = new TransportManager.ParseEMailAddressArgs(crr.EMailAddress);

			List<TransportManager.AddedFileInfo> TheFiles = new List<TransportManager.AddedFileInfo>();

			if (Path.GetExtension(crr.RptName).ToUpperInvariant() != ".MRT") {
				// Runs once when there are no PO numbers and once per PO otherwise: Count 0 gives
				// i = 0 only, Count 3 gives i = 0, 1, 2.
				for (int i = 0; i == 0 || i < crr.PONumbers.Count; i++) {
					if (crr.PONumbers.Count > 0) {
						crr.RangerBO1.PONumber = crr.PONumbers[i];
					}
					using (ICmCrystal cReport = Create(crr.RangerBO1)) {
						crr.CheckPO();
						crr.RangerBO1.SomeSelectionFormula = crr.SelectionFormula;
						cReport.SetRptName(RangerBO.MakeFullReportName(crr.RptName));
						cReport.Open();
						// Checked after Open, because the parameter count is read from the opened
						// report.
						if (cReport.GetNParams() > 0) {
							throw new Exception(string.Format("Reports requiring parameters must use the Preview window - {0}", string.IsNullOrEmpty(crr.RptFriendlyName) ? crr.RptName : crr.RptFriendlyName));
						}
						crr.RangerBO1.CrystalLogon(cReport);
						crr.Setup(cReport);
						crr.IsForExport = true;
						string nameDes = string.Empty;

						// The print count rises before the export runs, so a later export failure
						// leaves it already counted.
						if (crr.RangerBO1.PONumber > 0) {
							POManager.IncrementPrintCount(crr.RangerBO1.PONumber);
						}

						// Naming order: the e-mail address with date tokens expanded on the first
						// pass, then "PO Seq" plus the PO number (e.g. PO 1234 with .pdf gives "PO
						// Seq 1234.pdf"), then a GUID temp name tagged with its format.
						if (i == 0 && !string.IsNullOrEmpty(crr.EMailAddress)) {
							TransportManager.ParseEMailAddress(pAddArgs);
							crr.OutputFileName = ExportManager.ExpandDateTimeTokens(crr.EMailAddress);
						} else if (crr.PONumbers.Count > i) {
							crr.OutputFileName = string.Format("PO Seq {0}{1}", crr.RangerBO1.PONumber, pAddArgs.DesiredExtension);
						} else if (i > 0 || string.IsNullOrEmpty(crr.OutputFileName)) {
							crr.OutputFileName = TransportManager.GetTempFileNameFromGuid(pAddArgs.DesiredExtension);
							crr.OutputFileName = EmbellishFileName(crr.OutputFileName, crr.ExportFormat);
						}
						// wantTmpFile is false, so an export name from the address is written
						// directly when its old file can be deleted.
						TheFiles.Add(ExportForExport(cReport, crr.OutputFileName, ref nameDes, false));
					}
				}
			} else {
				// Stimulsoft path: a single report is loaded and set up, whatever the PO numbers.
				crr.IsForExport = true;
				Stimulsoft.Report.StiReport theReport = LoadReport(crr.RptName);
				crr.RangerBO1.SetupReport(theReport, crr.RptFriendlyName);
				string nameDes = string.Empty;

				if (!string.IsNullOrEmpty(crr.EMailAddress)) {
					TransportManager.ParseEMailAddress(pAddArgs);
					crr.OutputFileName = ExportManager.ExpandDateTimeTokens(crr.EMailAddress);
				} else if (string.IsNullOrEmpty(crr.OutputFileName)) {
					crr.OutputFileName = TransportManager.GetTempFileNameFromGuid(pAddArgs.DesiredExtension);
					crr.OutputFileName = EmbellishFileName(crr.OutputFileName, crr.ExportFormat);
				}
				// Disposes the loaded report once its one export is done.
				using (theReport) {
					TheFiles.Add(ExportForExport(theReport, crr.OutputFileName, ref nameDes, false));
				}
			}
			return TheFiles;
		}
		#endregion
		
		#region ExportForExport
		/// <summary>
		/// Stimulsoft version of the export: no tracking SQL or parameter check, the same choice
		/// between temp and desired name, and a render before each write.
		/// </summary>
		private static TransportManager.AddedFileInfo ExportForExport(Stimulsoft.Report.StiReport cRpt, string decoratedFileName, ref string fileNameDesired, bool wantTmpFile) {
			int sensitivity = Data.Reports.GetSensitivity(cRpt.ReportFile);
			TransportManager.ParseEMailAddressArgs pAddArgs = new TransportManager.ParseEMailAddressArgs(decoratedFileName);
			TransportManager.ParseEMailAddress(pAddArgs);
			string fileName = TransportManager.GetTempExportFileName(sensitivity, pAddArgs.ReportDisposition);
			fileName = fileName.Substring(0, fileName.Length - 4) + pAddArgs.DesiredExtension;
			if (!string.IsNullOrEmpty(pAddArgs.ExportFileName)) {
				if (Path.GetDirectoryName(pAddArgs.ExportFileName).Length > 0) {
					fileNameDesired = pAddArgs.ExportFileName;
					if (!string.IsNullOrEmpty(pAddArgs.DesiredExtension)) {
						fileNameDesired = Path.ChangeExtension(fileNameDesired, pAddArgs.DesiredExtension);
					}
				} else {
					fileNameDesired = Path.Combine(TransportManager.GetTempExportPath(sensitivity), Csla.WORMapper.Utility.ExpandDateTimeTokens(pAddArgs.ExportFileName));
				}
				try {
					System.IO.File.Delete(fileNameDesired);
				} catch (System.Exception) {
					wantTmpFile = true;
				}
			} else {
				wantTmpFile = true;
			}
			if (wantTmpFile || string.IsNullOrEmpty(fileNameDesired)) {
				// Render runs before export, so the exported document holds the report's current
				// data.
				cRpt.Render();
				cRpt.ExportDocument(GetStiFormat(pAddArgs.cmExportFormat), fileName);
			} else {
				cRpt.Render();
				// The report's own format is saved with SaveDocument instead of going through a
				// mapped export format.
				if(pAddArgs.cmExportFormat == CmExportFormat.crEFTCMReport)
				{
					cRpt.SaveDocument(fileNameDesired);
				} else {
					cRpt.ExportDocument(GetStiFormat(pAddArgs.cmExportFormat), fileNameDesired);
				}
			}
			if (wantTmpFile || string.IsNullOrEmpty(fileNameDesired)) {
				return new TransportManager.AddedFileInfo(fileName, sensitivity, true);
			}
			return new TransportManager.AddedFileInfo(fileNameDesired, sensitivity, true);
		}
		#endregion
		
		#region GetStiFormat
		/// <summary>
		/// Maps the Crystal-style export format to Stimulsoft's; the Excel variants share one
		/// target, and any format not listed, including PDF, falls back to Pdf.
		/// </summary>
		private static Stimulsoft.Report.StiExportFormat GetStiFormat(ValviVik.Crystal.Interface.CmExportFormat format)
		{
			switch (format)
			{
				case CmExportFormat.crEFTPlainTextLineString: return Stimulsoft.Report.StiExportFormat.Text;
				case CmExportFormat.crEFTCSV: return Stimulsoft.Report.StiExportFormat.Csv;
				case CmExportFormat.crEFTExcel50: return Stimulsoft.Report.StiExportFormat.Excel;
				case CmExportFormat.crEFTExcel50Tabular: return Stimulsoft.Report.StiExportFormat.Excel;
				case CmExportFormat.crEFTExcel70: return Stimulsoft.Report.StiExportFormat.Excel;
				case CmExportFormat.crEFTExcel70Tabular: return Stimulsoft.Report.StiExportFormat.Excel;
				case CmExportFormat.crEFTExcel80: return Stimulsoft.Report.StiExportFormat.Excel;
				case CmExportFormat.crEFTExcel80Tabular: return Stimulsoft.Report.StiExportFormat.Excel;
				case CmExportFormat.crEFTHTML40: return Stimulsoft.Report.StiExportFormat.Html;
				case CmExportFormat.crEFTHTML32: return Stimulsoft.Report.StiExportFormat.Html;
				case CmExportFormat.crEFTRTF: return Stimulsoft.Report.StiExportFormat.Rtf;
				case CmExportFormat.crEFTRecord: return Stimulsoft.Report.StiExportFormat.Data;
				case CmExportFormat.crEFTTabSeparatedText: return Stimulsoft.Report.StiExportFormat.Data;
				case CmExportFormat.crEFTWord: return Stimulsoft.Report.StiExportFormat.Word2007;
				case CmExportFormat.crEFTXML: return Stimulsoft.Report.StiExportFormat.Xml;
				default: return Stimulsoft.Report.StiExportFormat.Pdf;
			}
		}
		#endregion

		/// <summary>
		/// Tags a file name with a format prefix and matching extension; formats not listed come
		/// back unchanged. Example: abc.tmp with crEFTPDF becomes Pdf:abc.Pdf.
		/// </summary>
		public static string EmbellishFileName(string nameIn, ValviVik.Crystal.Interface.CmExportFormat format) {
			string fileName = nameIn;
			if (format == ValviVik.Crystal.Interface.CmExportFormat.crEFTRPT) {
				fileName = "Rpt:" + nameIn;
				fileName = System.IO.Path.ChangeExtension(fileName, ".Rpt");
			} else if (format == ValviVik.Crystal.Interface.CmExportFormat.crEFTPDF) {
				fileName = "Pdf:" + nameIn;
				fileName = System.IO.Path.ChangeExtension(fileName, ".Pdf");
			} else if (format == ValviVik.Crystal.Interface.CmExportFormat.crEFTXML) {
				fileName = "Xml:" + nameIn;
				fileName = System.IO.Path.ChangeExtension(fileName, ".Xml");
			} else if (format == ValviVik.Crystal.Interface.CmExportFormat.crEFTWord) {
				fileName = "Doc:" + nameIn;
				fileName = System.IO.Path.ChangeExtension(fileName, ".Doc");
			} else if (format == ValviVik.Crystal.Interface.CmExportFormat.crEFTCSV) {
				fileName = "Csv:" + nameIn;
				fileName = System.IO.Path.ChangeExtension(fileName, ".Csv");
			} else if (format == ValviVik.Crystal.Interface.CmExportFormat.crEFTPlainText) {
				fileName = "Txt:" + nameIn;
				fileName = System.IO.Path.ChangeExtension(fileName, ".Txt");
			} else if (format == ValviVik.Crystal.Interface.CmExportFormat.crEFTCMReport) {
				fileName = "Sti:" + nameIn;
				fileName = System.IO.Path.ChangeExtension(fileName, ".mrt");
			}
			return fileName;
		}

		#region ExportReportRequest/Locally/EcList
		/// <summary>
		/// Exports one request and returns the files written. .REX, .FCH and .SEND are tested
		/// first, then local mode, which catches every remaining extension. Only after those does
		/// the server path split .RPT and .MRT. .FCH and .SEND add no files, and an unknown
		/// extension in server mode returns an empty list.
		/// </summary>
		public static List<TransportManager.AddedFileInfo> ExportReportRequest(CmReportRequest crr) {
			List<TransportManager.AddedFileInfo> TheFiles = new List<TransportManager.AddedFileInfo>();

			string ext = Path.GetExtension(crr.RptName).ToUpperInvariant();
			// One export-manager run per PO (or one run with none); every file it reports as
			// written is added, not marked as temporary.
			if (ext == ".REX") {
				for (int i = 0; i == 0 || i < crr.PONumbers.Count; i++) {
					if (crr.PONumbers.Count > 0) {
						crr.RangerBO1.PONumber = crr.PONumbers[i];
					}
					ExportManager em = new ExportManager(crr);
					crr.RangerBO1.SetUpReport(em);
					em.ReadRexFile(RangerBO.MakeFullReportName(crr.RptName));
					em.Export();
					int sensitivity = Data.Reports.GetSensitivity(crr.RptName);
					foreach (string filename in em.FilesWritten) {
						TheFiles.Add(new TransportManager.AddedFileInfo(filename, sensitivity, false));
					}
				}
			} else if (ext == ".FCH") {
				FetchManager.Fetch(RangerBO.MakeFullReportName(crr.RptName));
			} else if (ext == ".SEND") {
				SendManager.Send(RangerBO.MakeFullReportName(crr.RptName));
			} else if (RangerBO.PrintLocally()) {
				// This check comes before the .RPT/.MRT tests, so local mode handles both formats
				// through ExportReportRequestLocal.
				TheFiles.AddRange(ExportReportRequestLocal(crr));
			} else if (ext == ".RPT") { // (!RANGERBO.Options.PrintLocally)
				for (int i = 0; i == 0 || i < crr.PONumbers.Count; i++) {
					if (crr.PONumbers.Count > 0) {
						crr.RangerBO1.PONumber = crr.PONumbers[i];
					}
					crr.CheckPO();
					string fileNameDesired = string.Empty;
					crr.IsForExport = true;
					if (crr.PONumbers.Count > 0) {
						POManager.IncrementPrintCount(crr.PONumbers[i]);
					}
					// The data command returns the bytes and an optional file name. Without a
					// name, a temp export name is used; with one, its date tokens are expanded.
					ExportReturnInfo eri = CmCrystal.RptFileWithData.Execute(crr);
					if (string.IsNullOrEmpty(eri.FileNameDesired)) {
						fileNameDesired = TransportManager.GetTempExportFileName(crr.RptName, TransportScheme.Email);
} else {
						fileNameDesired = ExportManager.ExpandDateTimeTokens(eri.FileNameDesired);
					}
					// The target is deleted and then recreated, so earlier contents never survive.
					System.IO.File.Delete(fileNameDesired);
					using (System.IO.FileStream fs = System.IO.File.Create(fileNameDesired, 4096, FileOptions.None)) {
						fs.Write(eri.FileData, 0, eri.FileData.Length);
						fs.Close();
					}
					TheFiles.Add(new TransportManager.AddedFileInfo(fileNameDesired, Data.Reports.GetSensitivity(crr.RptName), true));
				}
			} else if (ext == ".MRT") { // (!RANGERBO.Options.PrintLocally)
				// Stimulsoft export runs once, with no PO loop or print-count update.
				string fileNameDesired = string.Empty;
				crr.IsForExport = true;
				ExportReturnInfo eri = StiFileWithData.Execute(crr);
				if (string.IsNullOrEmpty(eri.FileNameDesired)) {
					fileNameDesired = TransportManager.GetTempExportFileName(crr.RptName, TransportScheme.Email);
				} else {
					fileNameDesired = ExportManager.ExpandDateTimeTokens(eri.FileNameDesired);
				}
				System.IO.File.Delete(fileNameDesired);
				using (System.IO.FileStream fs = System.IO.File.Create(fileNameDesired, 4096, FileOptions.None)) {
					fs.Write(eri.FileData, 0, eri.FileData.Length);
					fs.Close();
				}
				TheFiles.Add(new TransportManager.AddedFileInfo(fileNameDesired, Data.Reports.GetSensitivity(crr.RptName), true));
			}
			return TheFiles;
		}
		
		/// <summary>
		/// Walks the request's single sub-requests from GetFirstCrrSingle through GetNextCrrSingle
		/// and merges their files in that order.
		/// </summary>
		public static List<TransportManager.AddedFileInfo> ExportReportsChosen(CmReportRequest crr) {
			List<TransportManager.AddedFileInfo> TheFiles = new List<TransportManager.AddedFileInfo>();
			for (CmReportRequest cR = crr.GetFirstCrrSingle(); cR != null; cR = cR.GetNextCrrSingle()) {
				TheFiles.AddRange(ExportReportRequest(cR));
			}
			return TheFiles;
		}
		#endregion
		
		#region PrintReportRequest/Locally/PrintList
		#region AllowServerPrint
		/// <summary>
		/// Tri-state cache: null until first read, then fixed for the life of the process.
		/// </summary>
		private static bool? _allowServerPrint = null;
		/// <summary>
		/// True unless the "AllowServerPrint" setting is "false" in any letter case; missing or
		/// other values allow printing.
		/// </summary>
		private static bool AllowServerPrint {
			get {
				if (_allowServerPrint == null) {
					if (string.Equals(ConfigurationManager.AppSettings.Get("AllowServerPrint"), "false", StringComparison.OrdinalIgnoreCase)) {
						_allowServerPrint = false;
					} else {
						_allowServerPrint = true;
					}
				}
				return _allowServerPrint.Value;
			}
		}
		#endregion
		
		#region PrintReportRequestLocal
		/// <summary>
		/// Prints a Crystal report locally once per PO, or once with no POs, and refuses on named
		/// server hosts or when server printing is off.
		/// </summary>
		private static void PrintReportRequestLocal(CmReportRequest crr) {
			// The refusal is logged as a warning and the method returns without an exception, so
			// callers cannot tell it from a normal print.
			if (System.Net.Dns.GetHostName().StartsWith("AppSrv", StringComparison.CurrentCultureIgnoreCase) || !AllowServerPrint) {
				//THIS PREVENTS THE CMOL SERVERS FROM PRINTING - WE DON'T WANT TO PRINT FROM THE SERVERS
				EventLog.LogAnEvent("Print Request refused for CMOL/CMAgent servers", EventLogTypes.Warning, "Print Refused", string.IsNullOrEmpty(crr.AgentDescription) ? crr.RptFriendlyName : crr.AgentDescription);
				return;
			}
			for (int i = 0; i == 0 || i < crr.PONumbers.Count; i++) {
				if (crr.PONumbers.Count > 0) {
					crr.RangerBO1.PONumber = crr.PONumbers[i];
				}
				using (ICmCrystal cReport = Create(crr.RangerBO1)) {
					crr.CheckPO();
					crr.RangerBO1.SomeSelectionFormula = crr.SelectionFormula;
					cReport.SetRptName(RangerBO.MakeFullReportName(crr.RptName));
					cReport.Open();
					if (cReport.GetNParams() > 0) {
						throw new Exception(string.Format("Reports requiring parameters must use the Preview window - {0}", string.IsNullOrEmpty(crr.RptFriendlyName) ? crr.RptName : crr.RptFriendlyName));
					}
					crr.RangerBO1.CrystalLogon(cReport);
					crr.Setup(cReport);
					if (!string.IsNullOrEmpty(crr.Printer)) {
						crr.RangerBO1.Printer = crr.Printer;
					}
					crr.RangerBO1.SetUpPrinter(cReport);
					try {
						cReport.PrintToPrinter(1, false, 0, 0);
					} catch (System.Exception e) {
						throw new Exception("Trouble printing to printer - check default print", e);
					}
				}
			}
			// Counts rise only after every pass has printed, so an exception part-way leaves all
			// the POs uncounted.
			foreach (int ponum in crr.PONumbers) {
				POManager.IncrementPrintCount(ponum);
			}
		}
		#endregion
		
		/// <summary>
		/// Resolves Auto to Preview or Print from the local "PrintPreview" option (false when
		/// unset) and writes the choice back into the request. Preview is handed to
		/// ViewReportRequest. Any other code dispatches on extension: .REX, .FCH, .SEND, then .RPT
		/// (local or server) and .MRT.
		/// </summary>
		public static void PrintReportRequest(CmReportRequest crr) {
			#region handle auto preview
			if (crr.ThePrintCode == PrintCode.Auto) {
				if (ValviVik.CribMaster.Data.Util.LocalSettingsCache.Get("Options", "PrintPreview", false)) {
					crr.ThePrintCode = PrintCode.Preview;
				} else {
					crr.ThePrintCode = PrintCode.Print;
				}
			}
			#endregion

			if (crr.ThePrintCode == PrintCode.Preview) {
				ViewReportRequest(crr);
				return;
			}
			string ext = Path.GetExtension(crr.RptName).ToUpperInvariant();
			if (ext == ".REX") {
				ExportManager em = new ExportManager(crr);
				crr.RangerBO1.SetUpReport(em);
				em.ReadRexFile(RangerBO.MakeFullReportName(crr.RptName));
				em.Export();
			} else if (ext == ".FCH") {
				// The usage count is updated before the fetch runs.
				crr.RangerBO1.UpdateReportUsageCount(crr.RptFriendlyName);
				FetchManager.Fetch(RangerBO.MakeFullReportName(crr.RptName));
			} else if (ext == ".SEND") {
				crr.RangerBO1.UpdateReportUsageCount(crr.RptFriendlyName);
				SendManager.Send(RangerBO.MakeFullReportName(crr.RptName));
			} else if (ext == ".RPT" && RangerBO.PrintLocally()) {
				PrintReportRequestLocal(crr);
			} else if (ext == ".RPT") {
				// Same host-name and setting gate as the local path, with the same silent return.
				if (System.Net.Dns.GetHostName().StartsWith("AppSrv", StringComparison.CurrentCultureIgnoreCase) || !AllowServerPrint) {
					//THIS PREVENTS THE CMOL SERVERS FROM PRINTING - WE DON'T WANT TO PRINT FROM THE SERVERS
					EventLog.LogAnEvent("Print Request refused for CMOL/CMAgent servers", EventLogTypes.Warning, "Print Refused", string.IsNullOrEmpty(crr.AgentDescription) ? crr.RptFriendlyName : crr.AgentDescription);
					return;
				}
				for (int i = 0; i == 0 || i < crr.PONumbers.Count; i++) {
					if (crr.PONumbers.Count > 0) {
						crr.RangerBO1.PONumber = crr.PONumbers[i];
					}
					using (ICmCrystal cReport = Create(crr.RangerBO1)) {
						crr.CheckPO();
						// Uses the output name on the RangerBO when set, otherwise a temp export
						// name, as the place to drop the server-produced report bytes.
						string fileNameDesired = crr.RangerBO1.OutputFileName;
						if (string.IsNullOrEmpty(crr.RangerBO1.OutputFileName)) {
							fileNameDesired = TransportManager.GetTempExportFileName(0, TransportScheme.Email);
						} 
						using (System.IO.FileStream fs = System.IO.File.Create(fileNameDesired, 4096, FileOptions.None)) {
							// The data command runs while the file is open for writing, and its
							// bytes become the whole file.
							ExportReturnInfo eri = RptFileWithData.Execute(crr);
							fs.Write(eri.FileData, 0, eri.FileData.Length);
							fs.Close();
						}
						// The local Crystal object opens the file of returned bytes rather than
						// the report template, so it prints the server's result.
						cReport.SetRptName(fileNameDesired);
						cReport.Open();
						cReport.RFIDReport = crr.RangerBO1.RFIDLabel;
						if (cReport.GetNParams() > 0) {
							if (RangerBO.PrintLocally()) {
								throw new Exception(string.Format("Reports requiring parameters must use the Preview window - {0}", string.IsNullOrEmpty(crr.RptFriendlyName) ? crr.RptName : crr.RptFriendlyName));
							} else {
								throw new Exception(string.Format("Reports requiring parameters may not be used with a DataPortal - {0}", string.IsNullOrEmpty(crr.RptFriendlyName) ? crr.RptName : crr.RptFriendlyName));
							}
						}
						// The file is deleted once Open has run, before printer setup and
						// printing.
						File.Delete(fileNameDesired);
						if (!string.IsNullOrEmpty(crr.Printer)) {
							crr.RangerBO1.Printer = crr.Printer;
						}
						crr.RangerBO1.SetupPrinterWithOriginalFilename(cReport, crr.RptName);
						try {
							cReport.PrintToPrinter(1, false, 0, 0);
						} catch (System.Exception e) {
							throw new Exception("Trouble printing to printer - check default printer", e);
						}
					}
				}
				foreach (int ponum in crr.PONumbers) {
					POManager.IncrementPrintCount(ponum);
				}
			} else if(ext == ".MRT"){
				// IsForExport false makes StiFileWithData return a rendered document, not an
				// exported file.
				crr.IsForExport = false;
				ExportReturnInfo eri = StiFileWithData.Execute(crr);
				var report = new Stimulsoft.Report.StiReport();
				report.LoadDocument(eri.FileData);
				// A printer is named only when it differs from the resource text for the report's
				// default printer; otherwise the report keeps its own setting.
				if(crr.RangerBO1.Printer != ValviVik.CribMaster.BOL.Properties.Resources.IDS_DEFAULTPRINTERFORREPORT)
				{
					report.PrinterSettings = new Stimulsoft.Report.Print.StiPrinterSettings() { PrinterName = crr.RangerBO1.Printer };
				}
				report.Print(true);

				// Counts rise once per PO after the single print.
				foreach (int ponum in crr.PONumbers) 
				{
					POManager.IncrementPrintCount(ponum);
				}
			}
		}

		public static void PrintReportsChosen(CmReportRequest crr) {
			for (CmReportRequest cR = crr.GetFirstCrrSingle(); cR != null; cR = cR.GetNextCrrSingle()) {
				PrintReportRequest(cR);
			}
		}
		#endregion
		
		#region ViewReportRequestLocally/List
		/// <summary>
		/// Opens and shows a Crystal report per PO, or once with no POs, in the request's viewer or
		/// a new one when the request has none.
		/// </summary>
		private static void ViewReportRequestLocal(CmReportRequest crr) {
			for (int i = 0; i == 0 || i < crr.PONumbers.Count; i++) {
				if (crr.PONumbers.Count > 0) {
					crr.RangerBO1.PONumber = crr.PONumbers[i];
				}
				ICmCrystal cReport = Create(crr.RangerBO1);
				cReport.SetRptFriendlyName(crr.RptFriendlyName);
				crr.CheckPO();
				crr.RangerBO1.SomeSelectionFormula = crr.SelectionFormula;
				cReport.SetRptName(RangerBO.MakeFullReportName(crr.RptName));
				cReport.Open();
				// MyViewer is cast to the viewer interface; GetCmReportRequest sets it from a
				// control.
				ICmCrystalViewer cViewer = (ICmCrystalViewer)crr.MyViewer;
				if (cViewer == null) {
					cViewer = CreateViewer();
				}
				cViewer.SetReportSource(cReport);
				crr.RangerBO1.CrystalLogon(cReport);
				crr.Setup(cReport);
				crr.RangerBO1.SetUpPrinter(cReport);
				cViewer.Show(cReport);
			}
		}
		
		/// <summary>
		/// Shows a request on screen. The CmAgent role is refused, and .REX output files are opened
		/// through the shell. Local mode uses ViewReportRequestLocal, .MRT shows a rendered
		/// Stimulsoft document, and any other extension goes through the server data path.
		/// </summary>
		public static void ViewReportRequest(CmReportRequest crr) {
			if (ContextHelper.ApplicationRole == ContextHelper.ApplicationRoleType.CmAgent) {
				throw new Exception("Cannot use report viewer from CmAgent");
			}
			if (crr.PONumbers.Count > 0) {
				// With PO numbers, only the text before the first '+' is kept as the report name,
				// e.g. "PO.Rpt+x" becomes "PO.Rpt".
				var parameters = crr.RptName.Split('+');
				crr.RptName = parameters[0];
			}
			string ext = Path.GetExtension(crr.RptName).ToUpperInvariant();
			if (ext == ".REX") {
				ExportManager em = new ExportManager(crr);
				crr.RangerBO1.SetUpReport(em);
				em.ReadRexFile(RangerBO.MakeFullReportName(crr.RptName));
				em.Export();
				foreach (string filename in em.FilesWritten) {
					// Each written file is opened in the named editor through the shell helper,
					// which does not raise launch errors.
					Shell.Execute("Notepad.Exe", "open", filename);
				}
			} else if (ext == ".FCH") {
				FetchManager.Fetch(RangerBO.MakeFullReportName(crr.RptName));
			} else if (RangerBO.PrintLocally()) {
				ViewReportRequestLocal(crr);
			} else if (ext == ".MRT"){
				// The rendered document from the data command is loaded and shown; no per-PO loop
				// runs here.
				crr.IsForExport = false;
				Stimulsoft.Report.StiReport report = GetStimulsoftFromExportReturnInfo(StiFileWithData.Execute(crr));
				report.Show();
			}else { // (!RangerBO.Options.PrintLocally)
				// Server path: for each PO, the report bytes are written to a file, opened
				// locally, the file is deleted, and the result is shown.
				for (int i = 0; i == 0 || i < crr.PONumbers.Count; i++) {
					if (crr.PONumbers.Count > 0) {
						crr.RangerBO1.PONumber = crr.PONumbers[i];
					}
					ICmCrystal cReport = Create(crr.RangerBO1);
					cReport.SetRptFriendlyName(crr.RptFriendlyName);
					crr.CheckPO();
					string fileNameDesired = crr.RangerBO1.OutputFileName;
					if (string.IsNullOrEmpty(crr.RangerBO1.OutputFileName)) {
						fileNameDesired = TransportManager.GetTempExportFileName(0, TransportScheme.Email);
					}
					using (System.IO.FileStream fs = System.IO.File.Create(fileNameDesired, 4096, FileOptions.None)) {
						ExportReturnInfo eri = RptFileWithData.Execute(crr);
						fs.Write(eri.FileData, 0, eri.FileData.Length);
						fs.Close();
					}
					cReport.SetRptName(fileNameDesired);
					cReport.Open();
					File.Delete(fileNameDesired);
					ICmCrystalViewer cViewer = (ICmCrystalViewer)crr.MyViewer;
					if (cViewer == null) {
						cViewer = CreateViewer();
					}
					cViewer.SetReportSource(cReport);
					if (!string.IsNullOrEmpty(crr.Printer)) {
						crr.RangerBO1.Printer = crr.Printer;
					}
					crr.RangerBO1.SetUpPrinter(cReport);
					cViewer.Show(cReport);
				}
			}
		}
		
		public static void ViewReportsChosen(CmReportRequest crr) {
			for (CmReportRequest cR = crr.GetFirstCrrSingle(); cR != null; cR = cR.GetNextCrrSingle()) {
				ViewReportRequest(cR);
			}
		}
		#endregion
		
		#region RenderReportRequest/List
		/// <summary>
		/// Carries out every action named by the request's print-code flags, in a fixed order:
		/// preview, print, fetch, send, export, e-mail. It returns the exported files. On a
		/// non-server role, a server-only code returns null instead, so callers must handle a null
		/// list.
		/// </summary>
		public static List<TransportManager.AddedFileInfo> RenderReportRequest(CmReportRequest crr) {
			List<TransportManager.AddedFileInfo> TheExportFiles = new List<TransportManager.AddedFileInfo>();
			TransportManager tm = null;

			// Server roles are the agent, the agent service and the single-threaded web role;
			// preview is never done on them.
			bool isServer = ContextHelper.ApplicationRole == ContextHelper.ApplicationRoleType.CmAgent || ContextHelper.ApplicationRole == ContextHelper.ApplicationRoleType.AgentService || ContextHelper.ApplicationRole == ContextHelper.ApplicationRoleType.SingleThreadedForWeb;
			// Machine-interface codes count as "print" here only to pick the default report name
			// and to keep them out of the ordinary print branch.
			bool wantsPrint = ((crr.ThePrintCode & (PrintCode.MachineInterface | PrintCode.ServerMachineInterface)) != 0);
			bool hasPO = crr.PONumbers.Count > 0;
			// Report-name defaults: a custom format file always wins, then "EDI.Rex" for machine
			// interface, then "PO.Rpt" when POs are present and no name was given.
			if (!string.IsNullOrEmpty(crr.CustomFormatFile)) {
				crr.RptName = crr.CustomFormatFile;
			} else if (wantsPrint && string.IsNullOrEmpty(crr.RptName)) {
				crr.RptName = "EDI.Rex";
			} else if (hasPO && string.IsNullOrEmpty(crr.RptName)) {
				crr.RptName = "PO.Rpt";
			}
			string ext = string.Empty;
			if (!string.IsNullOrEmpty(crr.RptName)) {
				ext = Path.GetExtension(crr.RptName).ToUpperInvariant();
			}
			bool wantsRex = ext == ".REX";
			bool wantsFch = ext == ".FCH";
			// .RPT and .MRT share one flag; ExportReportRequest splits them later.
			bool wantsRpt = ext == ".RPT" || ext == ".MRT";
			bool wantsSend = ext == ".SEND";
			// Any server-prefixed code marks the request as server-only.
			bool wantsServerOnly = ((crr.ThePrintCode & (PrintCode.ServerPrint | PrintCode.ServerExport | PrintCode.ServerEMail | PrintCode.ServerMachineInterface)) != 0);
			bool wantPreview = ((crr.ThePrintCode & PrintCode.Preview) == PrintCode.Preview) && !isServer;
			// Example: Print alone gives true; Print with MachineInterface gives false, so
			// machine-interface output goes only through the e-mail/export branch.
			bool wantsPrintAndNotMachine = ((crr.ThePrintCode & (PrintCode.Print | PrintCode.ServerPrint)) != 0) && !wantsPrint;
			// Machine-interface codes also turn e-mail on, so their output reaches the transport.
			bool wantEMail = ((crr.ThePrintCode & (PrintCode.EMail | PrintCode.MachineInterface | PrintCode.ServerEMail | PrintCode.ServerMachineInterface)) != 0);
			// Export happens for every .REX name and for every e-mail request, whatever the report
			// type.
			bool wantExport = wantsRex | wantEMail;

			if (!isServer) {
				if (wantsServerOnly) {
					return null;
				}
			}
			// Preview, print, fetch and send each run independently; a code with several flags
			// triggers each of them in turn.
			if (wantPreview) {
				ViewReportRequest(crr);
			}
			if (wantsPrintAndNotMachine) {
				if (wantsRpt) {
					PrintReportRequest(crr);
				}
				// PO print events are logged on servers whether or not the report was a .RPT.
				if (hasPO && isServer) {
					EventLog.LogAnEvent("Agent Print PO {0}", EventLogTypes.Event, "Agent Print PO", crr.PONumbers[0].ToString(), crr.PONumbers[0]);
				}
			}
			if (wantsFch) {
				int fetchCount = FetchManager.Fetch(RangerBO.MakeFullReportName(crr.RptName));
				if (isServer && fetchCount > 0) {
					EventLog.LogAnEvent("Agent Fetched {0} File(s)", EventLogTypes.Event, "Agent Fetch", fetchCount.ToString(), fetchCount);
				}
			}
			if (wantsSend) {
				int sendCount = SendManager.Send(RangerBO.MakeFullReportName(crr.RptName));
				if (isServer && sendCount > 0) {
					EventLog.LogAnEvent("Agent Sent {0} File(s)", EventLogTypes.Event, "Agent Send", sendCount.ToString(), sendCount);
				}
			}
			// The address decides the transport: a file disposition keeps export but drops e-mail,
			// and an HTTP disposition drops e-mail and keeps export only for .REX. Example: an
			// HTTP address with a .Rpt report produces nothing and returns an empty list.
			if (wantEMail) {
				tm = TransportManager.Create(TransportScheme.Email);
				tm.ParseRawAddress(crr.EMailAddress);
				if (tm.ParseEMailAddressParts.ReportDisposition == TransportScheme.File) {
					wantEMail = false;
				} else if (tm.ParseEMailAddressParts.ReportDisposition == TransportScheme.Http) {
					wantEMail = false;
					if (!wantsRex) {
						wantExport = false;
					}
				}
				if (isServer && tm.ParseEMailAddressParts.ReportDisposition == TransportScheme.Email) {
					// On servers, the global "DisableServerEMail" setting stops sending but not
					// exporting.
					if (ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Get("Advanced", "DisableServerEMail", false)) {
						wantEMail = false;
					}
				}
			}
			// Export needs a report name; a request with e-mail flags and no name sends a message
			// with no attachments.
			if (wantExport && !string.IsNullOrEmpty(crr.RptName)) {
				if (wantsRex) {
					ExportManager em = new ExportManager(crr);
					// The request's selection formula is used only when the RangerBO has none of
					// its own.
					if (string.IsNullOrEmpty(crr.RangerBO1.SomeSelectionFormula) && !string.IsNullOrEmpty(crr.SelectionFormula)) {
						crr.RangerBO1.SomeSelectionFormula = crr.SelectionFormula;
					}
					crr.RangerBO1.SetUpReport(em);
					// A file disposition with a file name overrides the export manager's output
					// name.
					if (tm != null && tm.Scheme == TransportScheme.File && !string.IsNullOrEmpty(tm.FileFilename)) {
						em.OverrideFileName = tm.FileFilename;
					}
					em.ReadRexFile(RangerBO.MakeFullReportName(crr.RptName));
					em.Export();
					int sensitivity = Data.Reports.GetSensitivity(crr.RptName);
					foreach (string filename in em.FilesWritten) {
						TheExportFiles.Add(new TransportManager.AddedFileInfo(filename, sensitivity, false));
					}
				} else if (wantsRpt) { //.RPT or .MRT
					TheExportFiles.AddRange(ExportReportRequest(crr));
				}
			}
			if (wantEMail) {
				tm.EMailMessage = crr.Message;
				if (string.IsNullOrEmpty(tm.EMailSubject)) {
					tm.EMailSubject = crr.Subject;
				}

				// A value of 0 (the default) means no size limit.
				int maxAttachmentSize = ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Get("Advanced", "MaxAttachmentSize", 0);

				foreach (TransportManager.AddedFileInfo attachment in TheExportFiles) {
					//We check the file size here not in EmailManager:
					//we don't want to pack up files that are oversized anyway.
					if (tm.Scheme == TransportScheme.Email && maxAttachmentSize > 0) {
						// Oversized attachments are logged and skipped from the e-mail but stay in
						// the returned list.
						FileInfo fileInfo = new FileInfo(attachment.FileName);
						if (fileInfo.Length > maxAttachmentSize) {
							EventLog.LogAnEvent("EMail Attachment {0} too large {1}", EventLogTypes.Event, "EMail Attachment", Path.GetFileName(attachment.FileName), attachment.FileName, fileInfo.Length);
							continue;
						}
					}
					tm.AddFile(attachment);
				}
				// Server logging picks one message by case: a PO send, a plain message with no
				// files, one file, or several files with the first one named.
				tm.Send();
				if (hasPO && isServer) {
					EventLog.LogAnEvent("Agent Sent PO {0}", EventLogTypes.Event, "Agent Send PO", crr.PONumbers[0].ToString(), crr.PONumbers[0]);
				} else if (isServer) {
					if (TheExportFiles.Count == 0) {
						EventLog.LogAnEvent("Agent Sent Message", EventLogTypes.Event, "Agent Send EMail", crr.EMailAddress);
					} else 
					if (TheExportFiles.Count == 1) {
						EventLog.LogAnEvent("Agent Sent File - {0}", EventLogTypes.Event, "Agent Send File", crr.EMailAddress, TheExportFiles[0].FileName);
					} else {
						EventLog.LogAnEvent("Agent Sent {0} Files Starting With - {1}", EventLogTypes.Event, "Agent Send File", crr.EMailAddress, TheExportFiles.Count, TheExportFiles[0].FileName);
					}
				}
			}

			// Logged only on servers when files were exported and not e-mailed.
			if (isServer & wantExport && !wantEMail && TheExportFiles.Count > 0) {
				EventLog.LogAnEvent("Agent Exported {0}", EventLogTypes.Event, "Agent Export", Path.GetFileName(TheExportFiles[0].FileName), TheExportFiles[0].FileName);
			}

			return TheExportFiles;
		}

		/// <summary>
		/// With no RangerBO or no chosen reports the request renders as itself, and that result may
		/// be null. Otherwise each single sub-request renders, and null results are skipped.
		/// </summary>
		public static List<TransportManager.AddedFileInfo> RenderReportsChosen(CmReportRequest crr) {
			if (crr.RangerBO1 == null || crr.RangerBO1.ReportsChoosen.Count == 0) {
				return RenderReportRequest(crr);
			}
			List<TransportManager.AddedFileInfo> TheFiles = new List<TransportManager.AddedFileInfo>();
			if (crr.RangerBO1 != null) {
				for (CmReportRequest cR = crr.GetFirstCrrSingle(); cR != null; cR = cR.GetNextCrrSingle()) {
					List<TransportManager.AddedFileInfo> renderedFiles = RenderReportRequest(cR);
					if (renderedFiles != null) {
						TheFiles.AddRange(renderedFiles);
					}
				}
			}
			return TheFiles;
		}

		#endregion

		#region CmCrystalList 

		/// <summary>
		/// Runs each list entry through the single-request path, not the "Chosen" expansion.
		/// </summary>
		public static void PrintList(CmCrystalList cmCrystalList) {
			foreach (CmReportRequest cReportRequest in cmCrystalList) {
				PrintReportRequest(cReportRequest);
			}
		}
		/// <summary>
		/// Unlike PrintList and ViewList, expands each entry through ExportReportsChosen.
		/// </summary>
		public static List<TransportManager.AddedFileInfo> ExportList(CmCrystalList cmCrystalList) {
			List<TransportManager.AddedFileInfo> TheFiles = new List<TransportManager.AddedFileInfo>();
			foreach (CmReportRequest cReportRequest in cmCrystalList) {
				TheFiles.AddRange(ExportReportsChosen(cReportRequest));
			}
			return TheFiles;
		}
		public static void ViewList(CmCrystalList cmCrystalList) {
			foreach (CmReportRequest cReportRequest in cmCrystalList) {
				ViewReportRequest(cReportRequest);
			}
		}
		/// <summary>
		/// Null results from server-only requests on a client are skipped, so the merged list is
		/// never null.
		/// </summary>
		public static List<TransportManager.AddedFileInfo> RenderList(CmCrystalList cmCrystalList) {
			List<TransportManager.AddedFileInfo> TheFiles = new List<TransportManager.AddedFileInfo>();
			foreach (CmReportRequest cReportRequest in cmCrystalList) {
				List<TransportManager.AddedFileInfo> renderedFiles = RenderReportsChosen(cReportRequest);
				if (renderedFiles != null) {
					TheFiles.AddRange(renderedFiles);
				}
			}
			return TheFiles;
		}

		public static void AutoDeliverList(CmCrystalList cmCrystalList) {
			foreach (CmReportRequest cReportRequest in cmCrystalList) {
			}
		}
		#endregion

		#region PrintOneRecordReport
		/// <summary>
		/// Builds a request from the file, selection, print code and printer, then follows
		/// PrintReportRequest's routing.
		/// </summary>
		public static void PrintOneRecordReport(string reportFile, string aSelectionFormula, ValviVik.Crystal.Interface.PrintCode printCode, string printer) {
			PrintReportRequest(new CmReportRequest(reportFile, aSelectionFormula, printCode, printer));
		}

		public static void PrintOneRecordReport(string reportFile, string aSelectionFormula, ValviVik.Crystal.Interface.PrintCode printCode) {
			// Empty printer text means no printer override in PrintReportRequest's print paths.
			PrintOneRecordReport(reportFile, aSelectionFormula, printCode, "");
		}

		public static void PrintOneRecordReport(string reportFile, string aSelectionFormula) {
			PrintOneRecordReport(reportFile, aSelectionFormula, PrintCode.Print, "");
		}

		public static void PrintOneRecordReport(string reportFile, string TableDotField, string value, PrintCode printCode) {
			// Builds a string match with doubled braces giving literal braces, e.g. ("Tools.ID",
			// "A7") gives {Tools.ID}='A7'.
			PrintOneRecordReport(reportFile, string.Format("{{{0}}}='{1}'", TableDotField, value), printCode);
		}
		public static void PrintOneRecordReport(string reportFile, string TableDotField, string Value) {
			PrintOneRecordReport(reportFile, string.Format("{{{0}}}='{1}'", TableDotField, Value));
		}
		public static void PrintOneRecordReport(string reportFile, string TableDotField, int value, PrintCode printCode) {
			// Integer values are left unquoted, e.g. ("Tools.ID", 42) gives {Tools.ID}=42.
			PrintOneRecordReport(reportFile, string.Format("{{{0}}}={1}", TableDotField, value), printCode);
		}
		public static void PrintOneRecordReport(string reportFile, string TableDotField, int Value) {
			PrintOneRecordReport(reportFile, string.Format("{{{0}}}={1}", TableDotField, Value));
		}
		#endregion

		#region Print A Report Requests
		public static void PrintAReport(string reportFile, ValviVik.Crystal.Interface.PrintCode printCode, string aSelectionFormula, string eMailAddress, string rangeLabel, string aFormula, string aValue, string bFormula, string bValue, string cFormula, string cValue) {
			// Each overload builds a request from the arguments it has and hands it to
			// PrintReportRequest.
			PrintReportRequest(new CmReportRequest(reportFile, printCode, aSelectionFormula, eMailAddress, rangeLabel, aFormula, aValue, bFormula, bValue, cFormula, cValue));
		}
		public static void PrintAReport(string reportFile, ValviVik.Crystal.Interface.PrintCode printCode, string aSelectionFormula, string eMailAddress, string rangeLabel, string aFormula, string aValue, string bFormula, string bValue) {
			PrintReportRequest(new CmReportRequest(reportFile, printCode, aSelectionFormula, eMailAddress, rangeLabel, aFormula, aValue, bFormula, bValue));
		}
		public static void PrintAReport(string reportFile, ValviVik.Crystal.Interface.PrintCode printCode, string aSelectionFormula, string eMailAddress, string rangeLabel, string aFormula, string aValue) {
			PrintReportRequest(new CmReportRequest(reportFile, printCode, aSelectionFormula, eMailAddress, rangeLabel, aFormula, aValue));
		}
		public static void PrintAReport(string reportFile, ValviVik.Crystal.Interface.PrintCode printCode, string aSelectionFormula, string eMailAddress, string rangeLabel) {
			PrintReportRequest(new CmReportRequest(reportFile, printCode, aSelectionFormula, eMailAddress, rangeLabel));
		}
		public static void PrintAReport(string reportFile, ValviVik.Crystal.Interface.PrintCode printCode, string aSelectionFormula, string eMailAddress) {
			PrintReportRequest(new CmReportRequest(reportFile, printCode, aSelectionFormula, eMailAddress));
		}
		public static void PrintAReport(string reportFile, ValviVik.Crystal.Interface.PrintCode printCode, string aSelectionFormula) {
			PrintReportRequest(new CmReportRequest(reportFile, printCode, aSelectionFormula));
		}
		public static void PrintAReport(string reportFile, ValviVik.Crystal.Interface.PrintCode printCode) {
			PrintReportRequest(new CmReportRequest(reportFile, printCode));
		}
		#endregion

		#region PrintAReportIfExists Requests
		/// <summary>
		/// Prints only when FullReportNameExists returns true; the original report name, not the
		/// found one, is passed on.
		/// </summary>
		public static void PrintAReportIfExists(string reportFile, ValviVik.Crystal.Interface.PrintCode printCode, string aSelectionFormula, string eMailAddress, string rangeLabel) {
			string foundFullReportName = null;
			if (RangerBO.FullReportNameExists(ref foundFullReportName, reportFile)) {
				PrintAReport(reportFile, printCode, aSelectionFormula, eMailAddress, rangeLabel);
			}
		}

		public static void PrintAReportIfExists(string reportFile, ValviVik.Crystal.Interface.PrintCode printCode, string aSelectionFormula) {
			string foundFullReportName = null;
			if (RangerBO.FullReportNameExists(ref foundFullReportName, reportFile)) {
				PrintAReport(reportFile, printCode, aSelectionFormula);
			}
		}
		#endregion
		#region Get..
		public static CmReportRequest GetCmReportRequest(ICmCrystalControl ic) {
			// The report string is read before RemoveFluff runs, and the control becomes the
			// viewer the view paths will use.
			CmReportRequest cmReportRequest = new CmReportRequest(ic.GetReportString());
			cmReportRequest.MyViewer = ic;
			ic.RemoveFluff();
			return cmReportRequest;
		}
		#endregion

		#region ZPL
		/// <summary>
		/// Retrieves the ZPL commend from the specified report.
		/// </summary>
		/// <param name="crr">The crr.</param>
		/// <returns></returns>
		public static string GetReportZPL(CmReportRequest crr)
		{
			// Returns printer command text for a label report: .RPT uses the Crystal object's ZPL
			// command, .MRT prints to a file and reads it back, and other extensions return null.
			string ext = Path.GetExtension(crr.RptName).ToUpperInvariant();
			if (ext == ".RPT") 
			{
				ICmCrystal cReport = Create(crr.RangerBO1);
				// Set before the data command runs, so the request it carries has the RFID flag.
				crr.RangerBO1.RFIDLabel = true;
				ExportReturnInfo eri = RptFileWithData.Execute(crr);

                var formatString = "CM-RFID-{0}.zpl";
                var guid = Guid.NewGuid();
                string fileName = string.Format(formatString, guid.ToString());
                // A GUID in the name keeps concurrent calls from sharing a temp file.
                string fileFullPath = Path.Combine(Path.GetTempPath(), fileName);
                
                using (System.IO.FileStream fs = System.IO.File.Create(fileFullPath, 4096, FileOptions.None)) {
					fs.Write(eri.FileData, 0, eri.FileData.Length);
					fs.Close();
				}
                
				cReport.SetRptName(fileFullPath);
				cReport.RFIDReport = true;
				// Only the printer name is passed; the other two settings are null.
				cReport.SetPrinter(null, crr.Printer, null);
				// Deleted before GetZPLCommand is called, after the name and settings are applied.
				File.Delete(fileFullPath);

				return cReport.GetZPLCommand();
			}else if(ext == ".MRT")
			{
				Stimulsoft.Report.StiReport report = GetStimulsoftFromExportReturnInfo(StiFileWithData.Execute(crr));
                var formatString = "CM-RFID-{0}.zpl";
                var guid = Guid.NewGuid();
                string fileName = string.Format(formatString, guid.ToString());
                string fileFullPath = Path.Combine(Path.GetTempPath(), fileName);

                // Printing to a file with the caller's printer driver captures the printer
                // language output in the temp file instead of sending it to the device.
                var printerSettings = new System.Drawing.Printing.PrinterSettings(){  
					PrinterName = crr.Printer,
					PrintToFile = true,
					PrintFileName = fileFullPath,
				};
				report.Print(false, printerSettings);
				var returnString = string.Empty;
			
				Exception throwException = null;
                // Start a stopwatch to set a timeout for the ZPL to get rendered and the file refreshed
				// Occassionaly the file would be captured but it would be empty 
                System.Diagnostics.Stopwatch timer = new System.Diagnostics.Stopwatch();
                timer.Start();
                // Polls for up to 5000 ms until the file has content; each read error is kept
                // rather than thrown, so only the last one survives.
                try {

                    // Repeat reading the file until contents are retrieved or timeout has reached
					while(string.IsNullOrEmpty(returnString) && timer.ElapsedMilliseconds < 5000)
					{
							try 
							{
								returnString = System.IO.File.ReadAllText(fileFullPath);
							}catch(Exception exFileRead)
							{
								// No need to throw this temporary exceptions
								throwException = exFileRead;                            
							}
						}
                    // Remove the zpl file when done
                    File.Delete(fileFullPath);
                } catch (Exception exFileRead) {
                    throwException = exFileRead;
                }
                

				// Empty content after the wait throws, with the last read error (if any) as the
				// inner exception.
				if(string.IsNullOrEmpty(returnString))
				{
						throw new System.ApplicationException(string.Format("Could not read ZPL file {0}", fileFullPath), throwException);
				}
				return returnString;
            }else{
				return null;
			}
		}
		/// <summary>
		/// Verifies if the specified printer supports ZPL language.
		/// </summary>
		/// <param name="printername">The printername.</param>
		/// <returns>True if ZPL is supported.</returns>
		public static bool PrinterSupportsZPL(string printername)
		{
			// Looks up the printer's driver through WMI and returns true when any returned driver
			// name contains one of two label-printer substrings, in any case; no match or no
			// record gives false.
			bool returnValue = false;

			//expand "default printer" to get actual " for printing" name
			if(printername == "(default printer for report)")
			{
				// The default-printer text is replaced by the system default printer's name.
				System.Drawing.Printing.PrinterSettings settings = new System.Drawing.Printing.PrinterSettings();
				printername = settings.PrinterName;
			}

			// Escapes backslashes and quotes for the WQL string literal, e.g. \\srv\p becomes
			// \\\\srv\\p.
			printername = printername.Replace("\\", "\\\\");
			printername = printername.Replace("'", "\\'");
			System.Management.ManagementObjectSearcher st = new System.Management.ManagementObjectSearcher(string.Format("SELECT DriverName from Win32_Printer where Name = '{0}'", printername));
			
			//this should only return one record
			foreach (var item in st.Get())
			{
                string propvalue = item.GetPropertyValue("DriverName") as string;
				if(propvalue.IndexOf("Zebra", StringComparison.CurrentCultureIgnoreCase) >-1 
					|| propvalue.IndexOf("ZDesigner", StringComparison.CurrentCultureIgnoreCase) >-1 )
				{
					//do a quick check if printer is zebra
					//if this check returns true then return value will be true
					returnValue = true;
				}
				 
			}

			return returnValue;
		}
		#endregion

		#region "STIMULSOFT specific functions

		/// <summary>
		/// Loads rendered document bytes, not a report template, so the result can be shown or
		/// printed without rendering again.
		/// </summary>
		private static Stimulsoft.Report.StiReport GetStimulsoftFromExportReturnInfo(ExportReturnInfo eri)
		{
			var report = new Stimulsoft.Report.StiReport();
			report.LoadDocument(eri.FileData);
			return report;
		}

		#region STI LoadReport
		/// <summary>
		/// Fetches the template bytes through a command, loads them, and applies the data
		/// connection before returning.
		/// </summary>
		internal static Stimulsoft.Report.StiReport LoadReport(string reportName)
		{
			Stimulsoft.Report.StiReport theReport = new Stimulsoft.Report.StiReport();
			byte[] reportData = Csla.WORMapper.CommandWithArg<byte[], ValviVik.CribMaster.BOL.Managers.ReportDesigner.CMReport.GetStiReportCommand, string>.Execute(reportName);

			theReport.Load(reportData);
			ValviVik.CribMaster.BOL.Managers.ReportDesigner.CMReport.SetupStimulsoftConnection(theReport);

			return theReport;
		}
		#endregion

		public static void PreviewStimulsoftReport(CmReportRequest crr)
		{
			// Loads and sets up the template, then shows it; rendering happens in Show.
			var report = LoadReport(crr.RptName);
			crr.RangerBO1.SetupReport(report, crr.RptFriendlyName);
			report.Show();
		}
		#endregion

		#region STIShellClass

		/// <summary>
		/// Launches files through the operating system shell.
		/// </summary>
		public static class Shell
		{
			// Opens the specified file using the default application
			public static void Execute(string fileName, string command, string parameter)
			{
				// A null or empty verb becomes "open".
				if(string.IsNullOrEmpty(command))
				{
					command = "open";
				}
			
				System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(fileName);
				psi.UseShellExecute = true;
				psi.Verb = command;
				psi.Arguments = parameter;
				psi.ErrorDialog = true;

				// Start failures are swallowed here; with ErrorDialog set, the shell can still
				// report the error to the user in a dialog.
				try 
				{
					System.Diagnostics.Process.Start(psi);
				}
				catch(System.Exception) {}
			}
		}

		#endregion

        #region STIFileWithData Class
        /// <summary>
        /// Produces Stimulsoft report bytes for a request. Callers use Execute(crr) and read the
        /// ExportReturnInfo left in _result. The request's IsForExport flag picks a rendered
        /// document or an exported file.
        /// </summary>
        [Serializable]
		class StiFileWithData : Csla.WORMapper.CommandWithArg<ExportReturnInfo, StiFileWithData, CmReportRequest>
		{
        /// <summary>
        /// Handles the reading of the STI file.
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentException"></exception>
        protected override void DataPortal_Execute()
			{
				// A null request throws ArgumentNullException; a request without a RangerBO throws
				// ArgumentException.
				if (_arg == null) {
					throw new ArgumentNullException();
				}
				if (_arg.RangerBO1 == null) {
					throw new ArgumentException();
				}
				_result = new ExportReturnInfo();

				var report = CmCrystal.LoadReport(_arg.RptName);
                
				_arg.RangerBO1.SetupReport(report, _arg.RptFriendlyName);
				// Non-export requests get the rendered document bytes, which callers reload with
				// LoadDocument.
				if(!_arg.IsForExport)
                {
                    report.Render();
					_result.FileData = report.SaveDocumentToByteArray();
					return;
				}

				// wantTmpFile true makes the export land in the temp file, while the desired name
				// still comes back by ref in _fileNameDesired for the caller to use.
				TransportManager.AddedFileInfo afi = ExportForExport(report, _arg.OutputFileName, ref _result._fileNameDesired, true);

				// Without a desired name, the temp file's bare name is returned instead, so the
				// caller always gets a name.
				if (string.IsNullOrEmpty(_result.FileNameDesired)) {
					_result.FileNameDesired = Path.GetFileName(afi.FileName);
				}

				if (!string.IsNullOrEmpty(afi.FileName)) {
					// The whole file is read into a buffer sized to its length, and the finally
					// block deletes the temp file whether or not the read succeeds.
					using (System.IO.FileStream fs = new System.IO.FileStream(afi.FileName, System.IO.FileMode.Open)) {
						_result.FileData = new byte[fs.Length];
						try 
						{
							System.IO.StreamReader reader = new System.IO.StreamReader(fs);
							fs.Read(_result.FileData, 0, (int)fs.Length);
						} 
						catch (System.Runtime.Serialization.SerializationException) 
						{
							throw;
						} 
						finally 
						{
							fs.Close();
							File.Delete(afi.FileName);
                        }
					}
				}
			}
		}
		#endregion

		#region ExportFileWithData Class
		/// <summary>
		/// Crystal version of the data command: opens the report, rejects parameters, logs on,
		/// applies the request, and exports to a file. It then returns that file's bytes and
		/// deletes the file.
		/// </summary>
		[Serializable]
		class RptFileWithData : Csla.WORMapper.CommandWithArg<ExportReturnInfo, RptFileWithData, CmReportRequest>
		{
			protected override void DataPortal_Execute()
			{
				Util.StaticLogger<Debug>.LogDebug("RptFileWithData: DataPortal_Execute()");
				if (_arg == null) {
					throw new ArgumentNullException();
				}
				if (_arg.RangerBO1 == null) {
					throw new ArgumentException();
				}
				// CheckPO runs before the report object is created, so PO problems throw before
				// any report is opened.
				_arg.CheckPO();
				// A null from the factory is turned into an explicit error here rather than
				// failing on the first call.
				using (ICmCrystal cReport = Create(_arg.RangerBO1)) {
					if (cReport == null) {
						throw new InvalidOperationException("No crystal interface created");
					}
					Util.StaticLogger<Debug>.LogDebug("RptFileWithData: iCmCrystal created");
					string fileNameDesired = string.Empty;
					try {
						Util.StaticLogger<Debug>.LogDebug("RptFileWithData: iCmCrystal (before SelectionFormula)");
						_arg.RangerBO1.SomeSelectionFormula = _arg.SelectionFormula;
						Util.StaticLogger<Debug>.LogDebug("RptFileWithData: iCmCrystal (before MakeFullReportName)");
						string reportName = RangerBO.MakeFullReportName(_arg.RptName);
						Util.StaticLogger<Debug>.LogDebug("RptFileWithData: iCmCrystal (before SetRptName with name: {0})", reportName);
						cReport.SetRptName(reportName);
						Util.StaticLogger<Debug>.LogDebug("RptFileWithData: iCmCrystal (before open)");
						cReport.Open();
						Util.StaticLogger<Debug>.LogDebug("RptFileWithData: iCmCrystal open");
						if (cReport.GetNParams() > 0) {
							if (RangerBO.PrintLocally()) {
								throw new Exception(string.Format("Reports requiring parameters must use the Preview window - {0}", string.IsNullOrEmpty(_arg.RptFriendlyName) ? _arg.RptName : _arg.RptFriendlyName));
							}
							throw new Exception(string.Format("Reports requiring parameters may not be used with a DataPortal - {0}", string.IsNullOrEmpty(_arg.RptFriendlyName) ? _arg.RptName : _arg.RptFriendlyName));
						}
						_arg.RangerBO1.CrystalLogon(cReport);
						Util.StaticLogger<Debug>.LogDebug("RptFileWithData: iCmCrystal logon complete");
						_arg.Setup(cReport);
						_result = new ExportReturnInfo();
						// The export branch goes through tracking, selection and naming in
						// ExportForExport; the other branch exports in the request's format to a
						// fresh temp file.
						if (_arg.IsForExport) {
							Util.StaticLogger<Debug>.LogDebug("RptFileWithData: before export");
							TransportManager.AddedFileInfo afi = ExportForExport(cReport, _arg.OutputFileName, ref _result._fileNameDesired, true);
							Util.StaticLogger<Debug>.LogDebug("RptFileWithData: after export");
							fileNameDesired = afi.FileName;
							if (string.IsNullOrEmpty(_result.FileNameDesired)) {
								_result.FileNameDesired = Path.GetFileName(afi.FileName);
							}
						} else {
							Util.StaticLogger<Debug>.LogDebug("RptFileWithData: before export (2)");
							fileNameDesired = Path.GetTempFileName();
							cReport.Export(_arg.ExportFormat, fileNameDesired);
							Util.StaticLogger<Debug>.LogDebug("RptFileWithData: after export (2)");
						}
					} catch (System.Exception e) {
						// The error is logged with its full detail, then rethrown as a chain of
						// plain exceptions that carry only the messages.
						Util.StaticLogger<Debug>.LogErrorException(e.Message, e);
						throw PlainException(e);
					}
					// Both branches must yield a file to read; an empty name stops the run here.
					if (string.IsNullOrEmpty(fileNameDesired)) {
						throw new InvalidOperationException("Temporary file name for report was not generated");
					}
					// The file is read in full into the result buffer and then deleted in finally,
					// so no temp file is left after a read error.
					using (System.IO.FileStream fs = new System.IO.FileStream(fileNameDesired, System.IO.FileMode.Open)) {
						_result.FileData = new byte[fs.Length];
						try {
							Util.StaticLogger<Debug>.LogDebug("RptFileWithData: before stream read");
							System.IO.StreamReader reader = new System.IO.StreamReader(fs);
							fs.Read(_result.FileData, 0, (int)fs.Length);
							Util.StaticLogger<Debug>.LogDebug("RptFileWithData: after stream read");
						} catch (System.Runtime.Serialization.SerializationException) {
							throw;
						} finally {
							fs.Close();
							File.Delete(fileNameDesired);
						}
					}
				}
			}
		}
        #endregion
    }
}
