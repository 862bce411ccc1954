/*
 * Produces one purchase order as a Crystal report or EDI export and hands the resulting files to a
 * local transport. The single method checks the print code, builds the sales tax rate string,
 * loads the PO and its vendor, and bumps the print count. It then runs the EDI export and/or fills
 * the report with site and title values. Finally it either prints directly or exports the report
 * to disk or email, queueing files on the same transport that is sent at the end.
 */
using System;
using ValviVik.Crystal.Interface;

using ValviVik.CribMaster.BOL.Ranger;


using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.Crystal;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using System.IO;
using System.Globalization;

using ValviVik.CribMaster.BOL.Importing;
using ValviVik.CribMaster.BOL.Managers;





namespace ValviVik.CribMaster.UI
{
  public class RangerUI
  {
    public RangerUI()
    {
    }


   

    /// <summary>
    /// PassedPrinter is applied to the report's printer; OverrideEMailAddress replaces the PO's own
    /// address only for Email and only when non-empty.
    /// </summary>
    public static void PrintOnePO(int PONo, PrintCode printCode, string OverrideEMailAddress, string PassedPrinter)
    {
      // Divisor that turns a stored percentage into a fraction.
      int PercentBase = 100;
      
      // Any other print code skips everything and sends nothing.
      if (printCode == PrintCode.Export ||
        printCode == PrintCode.Preview ||
        printCode == PrintCode.Print ||
        printCode == PrintCode.Email ||
        printCode == PrintCode.OnlyOne)
      {
        // One transport collects every file from both the export and the report, so a single Send
        // delivers them together.
        var cmTransport = ValviVik.CribMaster.BOL.Managers.TransportManager.Create(TransportScheme.Local);
        
        // The setting holds a percentage and is parsed with the invariant culture. For example,
        // "7.5" becomes 0.075, and "{0:G}" then formats it in full as "0.075".
        string sSalesTaxRate = GlobalSettingsCache.Get("Options", "SalesTax", "0");
        double real_tax = Convert.ToDouble(sSalesTaxRate, CultureInfo.InvariantCulture);
        real_tax = real_tax/100;
        sSalesTaxRate= String.Format("{0:G}", real_tax);

        PO rpPO = PO.Get(PONo);

        if (rpPO != null)
        {
          // A PO with no site id falls back to the "DEFAULT" site profile, which supplies the
          // company name, phone and fax formulas.
          SiteProfile siteProfile = SiteProfile.Get(String.IsNullOrEmpty(rpPO.SiteID) ? "DEFAULT" : rpPO.SiteID);
          if (rpPO.SalesTaxPercent != null)
          {
            // A tax percent stored on the PO takes precedence over the global setting and is
            // scaled the same way.
            sSalesTaxRate = String.Format("{0:G}",rpPO.SalesTaxPercent/PercentBase);
          }
          VENDOR rpVENDOR = VENDOR.Get(rpPO.Vendor);
          // Without a vendor record nothing is counted, exported or printed.
          if (rpVENDOR != null)
          {
            // OnlyOne is left out, so it never increments the print count.
            if (printCode == PrintCode.Export ||
                printCode == PrintCode.Preview ||
                printCode == PrintCode.Print ||
                printCode == PrintCode.Email)
            {
              //Increment PrintCount
              POManager.IncrementPrintCount(rpPO.PONumber);
            }

            // Tested as a flag bit rather than by equality.
            if ((printCode & PrintCode.Export) != 0)
            {
              //This should always be the first transmission thing, even if there are others in the list
              ExportManager poExportManager = new ExportManager();
              poExportManager.ReadRexFile(RangerBO.MakeFullReportName("EDIPO.Rex"));
              // Limits the export definition to rows of this PO.
              poExportManager.AdditionalFilter = "PONumber = " + PONo.ToString();
              poExportManager.TheVars[0] = PONo;
              poExportManager.Export();
              foreach (var subFile in poExportManager.FilesWritten)
              {
                // Each written export file is queued with the sensitivity of the PO report.
                cmTransport.AddFile(subFile, Reports.GetSensitivity("PO.Rpt"), false);
              }
            }

            if (printCode == PrintCode.Preview || printCode == PrintCode.Print || printCode == PrintCode.Email)
            {

              string sTitle;

              // The first matching branch wins: status checks come before type checks, so a
              // returns PO still in requisition status gets the requisition title.
              if (rpPO.IsPOStatus(POStatuses.Requisition))
                sTitle = ValviVik.CribMaster.BOL.Properties.Resources.IDS_REQUISITION;
              else if (rpPO.IsPOStatus(POStatuses.RequisitionForQuote))
                sTitle = ValviVik.CribMaster.BOL.Properties.Resources.IDS_REQUESTFORQUOTE;
              else if (rpPO.IsPOStatus(POStatuses.Approved))
                sTitle = ValviVik.CribMaster.BOL.Properties.Resources.IDS_POAPPROVED;
              else if (rpPO.IsPOStatus(POStatuses.Rejected))
                sTitle = ValviVik.CribMaster.BOL.Properties.Resources.IDS_POREJECTED;
              else if (rpPO.IsPOType(PoType.Types.ReworkOrder))
                sTitle = ValviVik.CribMaster.BOL.Properties.Resources.IDS_REWORKORDER;
              else if (rpPO.IsPOType(PoType.Types.Returns))
                sTitle = ValviVik.CribMaster.BOL.Properties.Resources.IDS_PORETURNS;
              else 
                sTitle = ValviVik.CribMaster.BOL.Properties.Resources.IDS_PURCHASEORDER;

              string sRant = "Po.Rpt";

              
              // A returns PO uses PoReturn.Rpt only when that custom report exists under the data
              // path; otherwise it falls back to Po.Rpt.
              if (rpPO.IsPOType(PoType.Types.Returns))
              {
                sRant = GlobalSettingsCache.DataPath + "\\Custom\\PoReturn.Rpt";
                if (File.Exists(sRant))
                  sRant = "PoReturn.Rpt";
                else
                  sRant = "Po.Rpt";
              }


              var rangerBo = RangerBO.Create();
              rangerBo.Printer = PassedPrinter;
              // The using block disposes the report even when one of the early returns below is
              // taken.
              using (ICmCrystal crystal = CmCrystal.Create(rangerBo))
              {
                // The name must be set before Open, and logon and setup follow Open, before any
                // formulas are applied.
                crystal.SetRptName(RangerBO.MakeFullReportName(sRant));
                crystal.Open();

                rangerBo.CrystalLogon(crystal);
                rangerBo.SetUpReport(crystal);
                crystal.SetSelectionFormula("{PO.PONumber} = " + PONo);
                crystal.SetStringFormula ("CompanyName", siteProfile.SiteCompanyName);
                crystal.SetStringFormula ("PhoneNumber", siteProfile.SitePhone);
                crystal.SetStringFormula ("FaxNumber", siteProfile.SiteFaxPhone);
                crystal.SetStringFormula ("SalesTaxRate", sSalesTaxRate);
                crystal.SetStringFormula ("Title", sTitle);


                if (printCode == PrintCode.OnlyOne)
                {
                  return;
                }

                if (printCode == PrintCode.Print)
                {
                  // Prints one copy and leaves the method, so the transport's Send below is not
                  // reached.
                  crystal.PrintToPrinter(1, false, 0, 0);
                  return;
                }
                else
                {
                  string wrote = string.Empty;
                  if (printCode == PrintCode.Email)
                  {
                    // Recipients are parsed into the transport before the export so they travel
                    // with the report file.
                    cmTransport.ParseRawAddress(String.IsNullOrEmpty(OverrideEMailAddress) ? rpPO.EMailAddress : OverrideEMailAddress);
                  }

                  // wrote receives the path of the file written to disk, and the returned scheme
                  // decides whether the caller must queue it.
                  TransportScheme theScheme = rangerBo.ExportToDiskFile(crystal, cmTransport , ref wrote, PONo);

                  if (theScheme == TransportScheme.Local || theScheme == TransportScheme.Unknown)
                  {
                    // Only a Local or Unknown scheme with a non-empty path adds the file here;
                    // other schemes are not queued by this method.
                    if (!string.IsNullOrEmpty(wrote))
                    {
                      cmTransport.AddFile(wrote, 0, true);
                    }
                  }

                }
              }
              // Runs after the report is disposed and delivers everything queued above.
              cmTransport.Send();
            }
          }
        }
      }
      return;
    }
  }
}
