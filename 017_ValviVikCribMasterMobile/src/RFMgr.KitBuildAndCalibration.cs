/*
 * Drives the handheld RF terminal screens for kit building and rebuilding, kit picking, gauge
 * calibration and bin or serial checks for relocation. Each static handler takes the manager and a
 * flag. With fOut true it writes a prompt through SetDisplay. With fOut false it reads the scanned
 * or keyed text in RX and picks the next screen with SetCurrentAction. Validators between screens
 * copy what they find into the shared Hot record, which later screens read back for display and
 * saving. Input beginning with "*4" is handled as the F4 cancel key, and "*1" and "*2" as F1 and
 * F2 where a screen offers them.
 */
#pragma warning disable 1591

using System;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.BOL.ATR;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;

using ValviVik.CribMaster.Crystal;
using SerialItemManager = ValviVik.CribMaster.BOL.Managers.SerialItemManager;
namespace ValviVik.CribMaster.Mobile {

public partial class RFMgr
{
    // -----------------------------------------------------
    #region Action Handlers

    private static bool KitStart(RFMgr mgr, bool fOut)
    {
        // With fOut true only the prompt is drawn, and the rebuild flag chooses its wording;
        // neither branch changes the current action.
        if (fOut)
        {
            if (mgr.fRebuild)
                mgr.SetDisplay("_4!Scan Kit CribBin\r\nOr Kit Serial ID\r\nOf Kit to Rebuild\r\nF4=Cancel");
            else
            {
                mgr.SetDisplay("_4!Kit to Build\r\nScan Kit Bin\r\nOr Kit Serial ID\r\nF4=Cancel");
            }
        }
        else
        {
            // F4 leaves to action 6, and any other input re-enters RF_KITSTART; this handler does
            // nothing with the scanned value itself.
            if (mgr.RX.StartsWith("*4")) { mgr.SetCurrentAction(6); }
            else
            { mgr.SetCurrentAction(RF_KITSTART); }
        }
        return true;
    }


    /// <summary>
    /// Looks up the text in RX as a bin and records the bin's item in the KitMove fields of Hot. A
    /// bin holding a serialized item is accepted only when Hot.Serialized is set; otherwise the
    /// flow goes to RF_KITSERIALDENIED. Accepted bins go on to quantity entry.
    /// </summary>
    private bool KitValidComponentBinItemOnly()
    {
        NotKitMove();
        bool fTrack=false;

        // A null result means no bin matched, and only the error prompt below is shown.
        STATION s = STATION.Get(RX);
        if (s != null)
        {
            Hot.KitMoveItemID = s.Item;
            Hot.KitMoveItemName = Trunc(PickDescFromStat(s));
            Hot.KitMoveItemType = s.InventoryItem.ItemType.GetValueOrDefault();

            // fTrack starts true for any found bin and is cleared only when the item's Serialized
            // value is nonzero while Hot.Serialized is false. For example, a serialized item
            // scanned while Hot.Serialized is false ends in RF_KITSERIALDENIED.
            fTrack = true;

            // is it tracking?
            if (s.InventoryItem.Serialized.GetValueOrDefault() != 0)
            {
                // is a serialized kit
                if (!(Hot.Serialized))
                {
                    fTrack = false;
                }
            }

            if (fTrack)
            { SetCurrentAction(RF_KITENTERQUANTITY); }
            else
            //keep it simple but also go back to the enter bin 
            {  SetCurrentAction(RF_KITSERIALDENIED); }
            
        }
        else
        {
            // The current action is left unchanged here.
            SetDisplay("*_4!Invalid Bin\r\nScan Bin\r\nOr Serial ID\r\nF4=Cancel");
        }
        return true;
    }

    /// <summary>
    /// Kit component scan screen. On display it builds a heading from the target kit's bin, serial
    /// or item, labelled "Target" or "Build". On input it handles F4, F1 and an empty entry first.
    /// Any other scan is checked by the build or rebuild serial validator and then passed to
    /// KitValidComponentSerial.
    /// </summary>
    private static bool KitBuild(RFMgr mgr, bool fOut)
    {
        if (fOut)
        {
            string txt;
            string x;
            if ((mgr.fRebuild))
            {
                if (string.IsNullOrEmpty(mgr.Hot.SerialId))
                {
                    // The labelled heading must fit a 20-character line. "Target " is seven
                    // characters, so a bin of up to 13 characters keeps the label. A 14-character
                    // bin such as "A-01-02-03-045" gives 21 characters and falls back to the bare
                    // bin.
                    x = string.Format("Target {0}", mgr.Hot.CribBin);
                    if (x.Length > 20)
                    { x = mgr.Hot.CribBin; }

                    txt = string.Format("4!{0}\r\nScan Component\r\nItem or Bin", x);
                }
                else
                {
                    // still building parents down the chain
                    // or ready for kit verification
                    if (mgr.Hot.HasTransfers || mgr.Hot.SerialAssemblyStatus.Equals(mgr.ASS_STATUS_VERIFICATIONREQUIRED, StringComparison.OrdinalIgnoreCase))
                    {
                        x = string.Format("Target {0}", mgr.Hot.SerialId);
                        if (x.Length > 20)
                        { x = mgr.Hot.SerialId; }

                        txt = string.Format("4!{0}\r\nScan Component\r\nItem, Bin or Serial", x);
                    }
                    else
                    {
                        x = string.Format("Target {0}", mgr.Hot.SerialId);
                        if (x.Length > 20)
                        { x = mgr.Hot.SerialId; }

                        txt = string.Format("14!{0}\r\nScan Component\r\nF1=Mark Complete", x);
                    }
                }
            }
            else
           if ((mgr.fCreateKitDefinitionOnly && !(mgr.fRebuild)))
            {
                x = string.Format("Build {0}", mgr.Hot.ItemID);
                if (x.Length > 20)
                { x = mgr.Hot.ItemID; }

                txt = string.Format("4!{0}\r\nScan Component\r\nItem or Bin", x);
            }
            else
            {
                // Plain builds label the heading with the serial when one is set and with the bin
                // otherwise; only the serial version mentions scanning a serial.
                if (string.IsNullOrEmpty(mgr.Hot.SerialId))
                {
                    x = string.Format("Build {0}", mgr.Hot.CribBin);
                    if (x.Length > 20)
                    { x = mgr.Hot.CribBin; }

                    txt = string.Format("4!{0}\r\nScan Component\r\nItem or Bin", x);
                }
                else
                {
                    x = string.Format("Build {0}", mgr.Hot.SerialId);
                    if (x.Length > 20)
                    { x = mgr.Hot.SerialId; }

                    txt = string.Format("4!{0}\r\nScan Component\r\nItem, Bin or Serial", x);
                }
            }
            mgr.SetDisplay(txt);
        }
        else
        {
            // Key checks come first, so "*4" and "*1" never reach the serial validators. An empty
            // entry returns to kit start like cancel, but without calling NotItem.
            if (mgr.RX.StartsWith("*4"))
            { mgr.NotItem(); mgr.SetCurrentAction(RF_KITSTART); }
            else if (mgr.RX.StartsWith("*1"))
            {
                // F1 hands control to KitTestMarkComplete; this branch sets no action of its own.
                mgr.KitTestMarkComplete();
            }
            else if (string.IsNullOrEmpty(mgr.RX))
            { mgr.SetCurrentAction(RF_KITSTART); }
            else
            {
                // Rebuild and build use separate serial validators, and a false result from either
                // goes to RF_KITCOMPONENTBAD.
                mgr.NotKitMove();
                bool ok = false; 
                if ((mgr.fRebuild))
                { ok = mgr.KitValidateSerialNumberRebuild(mgr.RX); }
                else
                { ok = mgr.KitValidateSerialNumberBuild(mgr.RX); }

                if (ok)
                {
                    // After a successful check, RX is replaced with Hot.KitMoveSerialID, so the
                    // component serial call below receives that value rather than the raw scan.
                    mgr.RX = mgr.Hot.KitMoveSerialID;
                    // A component serial is placed only when the target kit itself has a serial ID
                    // in Hot. A kit known only by its bin sends the scan to RF_KITSERIALDENIED.
                    if (!(string.IsNullOrEmpty(mgr.Hot.SerialId)))
                    { 
                        mgr.KitValidComponentSerial(mgr.RX, mgr.KitConvertSerialToBin(mgr.RX)); 
                    }
                    else
                    { mgr.SetCurrentAction(RF_KITSERIALDENIED); }
                }
                else
                { mgr.SetCurrentAction(RF_KITCOMPONENTBAD); }

            }
        }
        return true;
    }


    


    /// <summary>
    /// Turns one or more scans into a kit item number. For a known kit it posts COUNT telegrams for
    /// each component bin with a nonzero quantity, rebuilds the operator's pick list and optionally
    /// prints reports. The outcome is held in nxt and mapped at the end: 1 returns to kit start, 2
    /// asks for another barcode segment and 3 reports a bad ID.
    /// </summary>
    private void GetKitValidKitID()
    {
        // Broken-bar mode appends each new scan to the stored key with a dash, so a stored "K100"
        // and a scan "A" give "K100-A". In any other case the key starts again from the scan
        // alone.
        int nxt = 0; // error

        // this is an interesting problem
        // the bols have compound keys
        // first build a composite key
        if (fGetKitBrokenBar && !string.IsNullOrEmpty(Hot.GetKit))
        { Hot.GetKit = Hot.GetKit + "-" + RX; }
        else
        { Hot.GetKit = RX; }

        // then truncate it?
        if (!string.IsNullOrEmpty(GetKitTruncate))
        {
            // The key is cut at the first match of GetKitTruncate, so with "." the key "K100.2"
            // becomes "K100". A key that lacks the text is kept whole.
            int ep = Hot.GetKit.IndexOf(GetKitTruncate);
            if (ep != -1)
            { Hot.GetKit = Hot.GetKit.Substring(0, ep); }
        }

        // Only an item whose number equals the whole key and whose type is Kit matches.
        INVENTRY inv = INVENTRY.GetFirst("ItemNumber={0} AND ItemType={1}", string.Empty, Hot.GetKit, ItemTypes.Kit);
        if (inv != null)
        {
            // The result of LocateBins replaces bom, and its components' BinQuantities drive both
            // loops below.
            ValviVik.CribMaster.BOL.Managers.KitManager.KitBOM bom = new BOL.Managers.KitManager.KitBOM();
            bom.Init();

            bom = BOL.Managers.KitManager.KitBOM.Get(new CribMaster.BOL.Managers.KitManager.KitBOM.Criteria(Hot.GetKit, string.Empty, 1));
            bom = bom.LocateBins();

            // -------------------------------------
            // issue count trx to them all
            // -------------------------------------
            int k, p;
            // One COUNT telegram goes out per component bin with a nonzero quantity, carrying that
            // quantity as text and the operator's login. For example, a component in two bins
            // holding 3 and 0 sends one telegram with Quantity "3".
            for (k = 0; k < bom.Components.Count; k++)
            {
                for (p = 0; p < bom.Components[k].BinQuantities.Count; p++)
                {
                    if (!(bom.Components[k].BinQuantities[p].BinQuantity == 0))
                    {
                        BOL.ATR.CMAXTelegram CMAX = CMAXTelegram.Create();
                        {
                            CMAX.CribBin = bom.Components[k].BinQuantities[p].CribBin;
                            CMAX.Action = "COUNT";
                            CMAX.Person = Hot.LoginID;
                            CMAX.Quantity = string.Format("{0}",bom.Components[k].BinQuantities[p].BinQuantity);
                            CMAX.Instructions = "GET KIT PART";
                        }
                        BOL.ATR.CMaxManager.Global.DoCMAX(CMAX);
                    }
                }
            }

            // -------------------------------------
            // nail the picklist
            // -------------------------------------
            string loginId = Hot.LoginID == null ? null : Hot.LoginID.Replace("'", "''");
            // Single quotes in the login are doubled so the ID stays inside the quoted SQL
            // literal; O'Neil becomes O''Neil. The delete runs before the inserts, so a new kit
            // replaces this operator's earlier pick list instead of adding to it.
            SQLCommand<int, SQLCommand>.Execute(string.Format("DELETE FROM PICKLIST WHERE CribEmplNumber = '{0}'", loginId));

            // Each component adds one pick row per nonzero bin. When ComputeShortage returns a
            // nonzero value, it adds one more row for that amount.
            for (k = 0; k < bom.Components.Count; k++)
            {
                for (p = 0; p < bom.Components[k].BinQuantities.Count; p++)
                {
                    if (!(bom.Components[k].BinQuantities[p].BinQuantity == 0))
                    {
                        ValviVik.CribMaster.Data.PickList pl = PickList.Create();
                        {
                            pl.CribEmplNumber = Hot.LoginID;
                            pl.CribEmplName = Hot.LoginName;
                            pl.ItemNumber = bom.Components[k].ItemNumber; 
                            pl.ItemName = bom.Components[k].Description1; 
                            pl.CribBin = bom.Components[k].BinQuantities[p].CribBin;
                            pl.Quantity = bom.Components[k].BinQuantities[p].BinQuantity;
                            pl.KitItemNumber = Hot.GetKit;
                        }
                        pl.Save();
                    }
                }

                int need = bom.Components[k].ComputeShortage();
                if (!(need == 0))
                {
                    // The shortage row leaves CribBin unset, which sets it apart from the per-bin
                    // rows.
                    ValviVik.CribMaster.Data.PickList pl = PickList.Create();
                    {
                        pl.CribEmplNumber = Hot.LoginID;
                        pl.CribEmplName = Hot.LoginName;
                        pl.ItemNumber = bom.Components[k].ItemNumber;
                        pl.ItemName = bom.Components[k].Description1; 
                        pl.Quantity = need;
                        pl.KitItemNumber = Hot.GetKit;
                    }
                    pl.Save();
                }

            }
            // -------------------------------------
            // optional print system 
            // -------------------------------------
            if (fGetKitPrintReport)
            { CmCrystal.PrintOneRecordReport("GetKit.rpt", "PickList.CribEmplNumber", Hot.LoginID, ValviVik.Crystal.Interface.PrintCode.Viewer); }

            // Each report prints only when its flag is set. The pick-list report is keyed by login
            // and the setup report by kit number.
            if (fGetKitPrintSetupReport)
            { CmCrystal.PrintOneRecordReport("KitSetup.rpt", "Kit.KitNumber", Hot.GetKit, ValviVik.Crystal.Interface.PrintCode.Viewer); }

            // Only the scan-more outcome skips NotGetKit. That leaves Hot.GetKit in place, so the
            // next broken-bar scan is appended to it.
            nxt = 1;
            NotGetKit();
        }
        else
        {

            // In broken-bar mode, a key that is only the start of some kit item number asks for
            // more, for example "K100" when "K100-A" exists. If no kit starts with the key, the
            // bad-ID screen follows.
            if (fGetKitBrokenBar)
            {
                // see if we have a 
                // match for kit.x -> kit
                INVENTRY inv1 = INVENTRY.GetFirst("ItemNumber LIKE {0} AND ItemType={1}", string.Empty, Hot.GetKit + "%", ItemTypes.Kit);
                if (inv1 == null)
                {
                    NotGetKit();
                    nxt = 3;
                }
                else
                { nxt = 2; }

            }
            else
            {
                NotGetKit();
                nxt = 3;
            }
        }

        // nxt 0 and 1 both return to kit start.
        if (nxt == 0 || nxt == 1)
            SetCurrentAction(RF_GETKITSTART);
        else if (nxt == 2)
            SetCurrentAction(RF_GETKITSCANMORE);
        else if (nxt == 3)
            SetCurrentAction(RF_GETKITBADID);

    }

    /// <summary>
    /// Shown after a bad kit ID. F4 leaves to action 6, and any other input returns to the kit scan
    /// prompt.
    /// </summary>
    private static bool GetKitBadID(RFMgr mgr, bool fOut)
    {
        if (fOut == true)
        { mgr.SetDisplay("*_4!Not A Kit ID\r\nScan Another Kit ID\r\nF4=Cancel"); }
        else
        {
            if (mgr.RX.StartsWith("*4"))
            { mgr.SetCurrentAction(6); }
            else
            { mgr.SetCurrentAction(RF_GETKITSTART); }
        }
        return true;
    }

    /// <summary>
    /// Shown when the partial key matches the start of a kit number; its input rules are the same
    /// as GetKitBadID.
    /// </summary>
    private static bool GetKitScanMore(RFMgr mgr, bool fOut)
    {
        if (fOut == true)
        { mgr.SetDisplay("@_4!Scan More ID\r\nF4=Cancel"); }
        else
        {
            if (mgr.RX.StartsWith("*4"))
            { mgr.SetCurrentAction(6); }
            else
            { mgr.SetCurrentAction(RF_GETKITSTART); }
        }
        return true;
    }

    /// <summary>
    /// The kit ID prompt. Any input other than F4 re-enters RF_GETKITSTART, and this handler does
    /// nothing with the scanned value itself.
    /// </summary>
    private static bool GetKitStart(RFMgr mgr, bool fOut)
    {
        if (fOut == true)
        { mgr.SetDisplay("_4!Scan Kit ID\r\nF4=Cancel"); }
        else
        {
            if (mgr.RX.StartsWith("*4"))
            { mgr.SetCurrentAction(6); }
            else
            { mgr.SetCurrentAction(RF_GETKITSTART); }
        }
        return true;
    }


    /// <summary>
    /// Classifies a scanned serial for calibration and returns how far it got: 0 no serial record,
    /// 1 no inventory item, 2 not a gauge type, 3 no gauge record, 4 no calibration reference, 5 a
    /// reference with no measurements, 6 exactly one measurement, 7 more than one. Hot fields are
    /// filled stage by stage, so from code 1 on the error screens can show the serial number.
    /// </summary>
    private int CalValidateSerialID(string SerialID)
    {
        int rtn = 0; // nfg

        ItemSerial z = ItemSerial.Get(SerialID);
        if (z != null)
        {
            rtn = 1;

            Hot.SerialCertDate = GeneralGetCertDate(SerialID);
            Hot.ItemID = z.ItemNumber;
            Hot.SerialNumber = z.SerialNumber;
            // When the serial record has no serial number, the scanned ID in Hot.SerialId is shown
            // instead; CalStart sets it before calling here.
            if (string.IsNullOrEmpty(Hot.SerialNumber))
            { Hot.SerialNumber = Hot.SerialId; }

            INVENTRY iv = INVENTRY.Get(Hot.ItemID);
            if (iv != null)
            {
                rtn = 2;
                Hot.ItemName = Trunc(XDesc(PickDescFromInv(iv)));
                Hot.ItemType = iv.ItemType.GetValueOrDefault();
                if (Hot.ItemType == (short)ItemTypes.Gauge)
                {
                    rtn = 3;
                    InventryGauge gd = z.InventryGauge;  // may be null
                    if (gd != null)
                    {
                        rtn = 4;
                        if (gd.CalibrationReferenceID != null)
                        {
                            rtn = 5;
                            Hot.CalibrationReferenceID = gd.CalibrationReferenceID.GetValueOrDefault();

                            // Each measurement overwrites the same Hot fields, so with several the
                            // last one listed remains. That case returns 7, and CalStart does not
                            // open measure entry for it.
                            WORMapperBusinessListBase<GaugeMeasurement> gml = GaugeMeasurement.GetList("CalibrationReferenceID={0}",string.Empty,Hot.CalibrationReferenceID);
                            int val = 0;
                            if (gml.Count > 0)
                            {
                                foreach (GaugeMeasurement gg in gml)
                                {
                                    decimal cMin = gg.MinValue.GetValueOrDefault();
                                    decimal cMax = gg.MaxValue.GetValueOrDefault();
                                    decimal cNom = gg.Standard.GetValueOrDefault();
                                    Hot.CalMin = cMin;
                                    Hot.CalMax = cMax;
                                    Hot.CalGaugeMeasureID = gg.GaugeMeasureID;
                                    // F0 formats with no decimals, so limits 9.6, 10 and 10.4 show
                                    // as "10 < 10 < 10". CalValidateMeasure still compares against
                                    // the full CalMin and CalMax.
                                    Hot.CalibrationSetPoint = string.Format("{0} < {1} < {2}", cMin.ToString("F0"), cNom.ToString("F0"), cMax.ToString("F0"));
                                    val++;
                                }

                                if (val == 1)
                                { rtn = 6; }
                                else
                                { rtn = 7; }
                            }

                        }

                    }
                }
            }
        }
        return rtn;
    }
    /// <summary>
    /// Shown for code 0. The input branch sets RF_CALSTART whatever RX holds.
    /// </summary>
    private static bool CalInvalidSerialID(RFMgr mgr, bool fOut)
    {
        if (fOut)
        {
            string txt = string.Format("*1234!Invalid Serial ID\r\nPress Enter Key");
            mgr.SetDisplay(txt);
        }
        else
        { mgr.SetCurrentAction(RF_CALSTART); }
        return true;
    }

    private static bool CalSerialNotGauge(RFMgr mgr, bool fOut)
    {
        if (fOut)
        {
            // Fit limits the serial to 20 characters and the -20 alignment pads shorter ones, so
            // the serial fills its own display line.
            string txt = string.Format("*1234!Serial ID\r\n{0,-20}\r\nNot Gauge Type\r\nPress Enter Key", mgr.Fit(mgr.Hot.SerialNumber, 20));
            mgr.SetDisplay(txt);
        }
        else
        { mgr.SetCurrentAction(RF_CALSTART); }
        return true;
    }

    /// <summary>
    /// Shown for code 1, where the serial's item number has no inventory record; any input returns
    /// to the serial prompt.
    /// </summary>
    private static bool CalSerialNotInventory(RFMgr mgr, bool fOut)
    {
        if (fOut)
        {
            string txt = string.Format("*1234!Serial ID\r\n{0,-20}\r\nNot In Inventory\r\nPress Enter Key", mgr.Fit(mgr.Hot.SerialNumber, 20));
            mgr.SetDisplay(txt);
        }
        else
        { mgr.SetCurrentAction(RF_CALSTART); }
        return true;
    }

    /// <summary>
    /// Shown for codes 3 and 4, meaning no gauge record or no calibration reference.
    /// </summary>
    private static bool CalSerialNoReference(RFMgr mgr, bool fOut)
    {
        if (fOut)
        {
            string txt = string.Format("*1234!Serial ID\r\n{0,-20}\r\nNo Reference\r\nPress Enter Key", mgr.Fit(mgr.Hot.SerialNumber, 20));
            mgr.SetDisplay(txt);
        }
        else
        { mgr.SetCurrentAction(RF_CALSTART); }
        return true;
    }

    /// <summary>
    /// Error screen for a serial without measurements; any input returns to the serial prompt.
    /// </summary>
    private static bool CalSerialNoMeasure(RFMgr mgr, bool fOut)
    {
        if (fOut)
        {
            string txt = string.Format("*1234!Serial ID\r\n{0,-20}\r\nNo Measurement\r\nPress Enter Key", mgr.Fit(mgr.Hot.SerialNumber, 20));
            mgr.SetDisplay(txt);
        }
        else
        { mgr.SetCurrentAction(RF_CALSTART); }
        return true;
    }

    /// <summary>
    /// Shown for code 7, when the reference lists more than one measurement.
    /// </summary>
    private static bool CalSerialManyMeasure(RFMgr mgr, bool fOut)
    {
        if (fOut)
        {
            string txt = string.Format("*1234!Serial ID\r\n{0,-20}\r\nMany Measurements\r\nPress Enter Key", mgr.Fit(mgr.Hot.SerialNumber, 20));
            mgr.SetDisplay(txt);
        }
        else
        { mgr.SetCurrentAction(RF_CALSTART); }
        return true;
    }

    /// <summary>
    /// Both limits are inclusive and are set by CalValidateSerialID. With CalMin 10 and CalMax 12,
    /// a value of 12 passes and 12.01 fails.
    /// </summary>
    private bool CalValidateMeasure(decimal Measure)
    {
        // test for range only, assume all serials are INCH for now
        bool result = false;
        if (Measure >= Hot.CalMin && Measure <= Hot.CalMax)
        { result = true; }

        return result;
    }

    /// <summary>
    /// Records one certification for the gauge in Hot.SerialId. The gauge's inactive days and usage
    /// are copied into the certificate before being reset. The certificate is saved first so its Id
    /// can link the measurement detail. Gauge dates are recalculated, and the label printed, only
    /// when both the gauge and serial records exist. The method always returns true.
    /// </summary>
    private bool CalAddCertification(bool fSkipMeasure)
    {
        bool fret = true;
        ValviVik.CribMaster.Data.GaugeCertify gc = GaugeCertify.Create();
        gc.DateRecorded = DateTimeHelper.Now;
        gc.SerialID = Hot.SerialId;
        gc.CertifiedBy = Hot.LoginName;
        gc.CertifyDate = DateTimeHelper.Now;
        gc.CertifyReason = (short)GaugeCertify.CertifyReasons.Scheduled;
        gc.OpeningStatus = (short)GaugeStatuses.InStock;
        gc.EndingStatus = (short)Hot.CalStatus;
        gc.CalibrationReferenceID = Hot.CalibrationReferenceID;
        gc.GeneralNotes = Hot.CalGeneralNotes;

        Gauge g = Gauge.Get(Hot.SerialId);

        // destroys previous value locked this query
        // so we have to repool that
        // but it no harm to touch Gauge as well
        if (g != null)
        {
            // The previous values are read before they are zeroed; reversing the order would store
            // 0 in the certificate.
            gc.PreviousInactiveDays = g.InactiveDays;
            gc.PreviousUsage = g.UsageSinceLastCertify;
            g.InactiveDays = 0;
            g.UsageSinceLastCertify = 0;
            g.SpecialCertifyDate = null;
            g = g.Save();
        }

        // The result of Save is kept, and its Id links the detail row below.
        gc = gc.Save();
        int cert = gc.Id;

        // this skip would be for passfail
        if (!fSkipMeasure)
        {
            // post measurement
            GaugeCertifyDetail d = GaugeCertifyDetail.Create();
            // Pass/fail certifications pass fSkipMeasure true and get no detail row. Measured ones
            // store Hot.CalMeasure against the single measurement chosen in CalValidateSerialID.
            d.GaugeCertifyID = cert;
            d.GaugeMeasureID = Hot.CalGaugeMeasureID;
            d.PostMeasurement = Hot.CalMeasure;
            d.Save();
        }

        ItemSerial i = ItemSerial.Get(Hot.SerialId);

        if (g != null && i != null)
        {
            // certify code will be applied to both
            SerialItemManager.SerialItemManager.RecalcGaugeDates(g, i);

            if (!string.IsNullOrEmpty(CalLabelReport))
            {
                // The label report is printed only when a report name is configured.
                CmCrystal.PrintOneRecordReport(CalLabelReport, "Gauge.SerialID", Hot.SerialId, ValviVik.Crystal.Interface.PrintCode.Viewer);
            }
        }
        return fret;
    }

    /// <summary>
    /// Measurement entry: shows the serial and its set-point range, then parses the typed value.
    /// When the value is in range it marks the gauge fit and either collects notes or records the
    /// certification at once.
    /// </summary>
    private static bool CalSerialEnterMeasure(RFMgr mgr, bool fOut)
    {
        if (fOut)
        {
            string txt = string.Format("@#4!{0,-20}\r\n{1,-20}\r\nEnter Data F4=Cancel", mgr.Fit(mgr.Hot.SerialNumber, 20), mgr.Fit(mgr.Hot.CalibrationSetPoint, 20));
            mgr.SetDisplay(txt);
        }
        else
        {
            if (mgr.RX.StartsWith("*4"))
            { mgr.SetCurrentAction(RF_CALSTART); }
            else
            {
                // The parsed value is kept in Hot.CalMeasure because CalAddCertification writes it
                // into the detail row.
                mgr.Hot.CalMeasure = decimal.Parse(mgr.RX);
                if (mgr.CalValidateMeasure(mgr.Hot.CalMeasure))
                {
                    // CalStatus becomes the certificate's EndingStatus. An out-of-range value
                    // records nothing and goes to RF_CALBAD.
                    mgr.Hot.CalStatus = 1; // fit
                    if (mgr.fCalCollectNotes)
                    {
                        mgr.SetCurrentAction(RF_CALCOLLECTNOTES);
                    }
                    else
                    {
                        mgr.CalAddCertification(false);
                        mgr.SetCurrentAction(RF_CALGOOD);
                    }
                }
                else
                { mgr.SetCurrentAction(RF_CALBAD); }
            }
        }
        return true;
    }

    /// <summary>
    /// Out-of-range screen; nothing was saved, and any input returns to the serial prompt.
    /// </summary>
    private static bool CalBad(RFMgr mgr, bool fOut)
    {
        if (fOut)
        {
            string txt = string.Format("*1234!Measure Out of Range\r\nData Not Recorded\r\nPress Enter Key");
            mgr.SetDisplay(txt);
        }
        else
        { mgr.SetCurrentAction(RF_CALSTART); }
        return true;
    }

    /// <summary>
    /// Success screen reached from each path that records a certification; any input returns to the
    /// serial prompt.
    /// </summary>
    private static bool CalGood(RFMgr mgr, bool fOut)
    {
        if (fOut)
        {
                string txt = string.Format("^1234!Calibration Recorded\r\nScan Next Serial\r\nOr Press Enter Key");
                mgr.SetDisplay(txt);
        }
        else
        { mgr.SetCurrentAction(RF_CALSTART); }
        return true;
    }


    /// <summary>
    /// Notes step for a measured calibration. After the notes it saves the certification with its
    /// measurement detail.
    /// </summary>
    private static bool CalCollectNotes(RFMgr mgr, bool fOut)
    {
        if (fOut)
        {
            string txt = string.Format("@4!{0,-20}\r\nENTER NOTES\r\nF4=Cancel", mgr.Hot.SerialNumber);
            mgr.SetDisplay(txt);
        }
        else
        {
            if (mgr.RX.StartsWith("*4"))
            { mgr.SetCurrentAction(RF_CALSTART); }
            else
            {
                // When LikeSerialID accepts the input, its first two characters are dropped and
                // the rest is stored as "Tested with ...", so "ABC123" becomes "Tested with C123".
                // Other text is stored as typed.
                if (mgr.LikeSerialID(mgr.RX))
                {
                    string txt = mgr.RX.Substring(2);
                    mgr.Hot.CalGeneralNotes = string.Format("Tested with {0}", txt);
                }
                else
                {
                    mgr.Hot.CalGeneralNotes = mgr.RX;
                }

                mgr.CalAddCertification(false);
                mgr.SetCurrentAction(RF_CALGOOD);
            }
        }
        return true;
    }
    /// <summary>
    /// Same notes step for the pass/fail path. It differs from CalCollectNotes only in saving with
    /// fSkipMeasure true, so no detail row is written.
    /// </summary>
    private static bool CalCollectNotesPass(RFMgr mgr, bool fOut)
    {
        if (fOut)
        {
            string txt = string.Format("@4!{0,-20}\r\nENTER NOTES\r\nF4=Cancel", mgr.Hot.SerialNumber);
            mgr.SetDisplay(txt);
        }
        else
        {
            if (mgr.RX.StartsWith("*4"))
            { mgr.SetCurrentAction(RF_CALSTART); }
            else
            {
                if (mgr.LikeSerialID(mgr.RX))
                {
                    string txt = mgr.RX.Substring(2);
                    mgr.Hot.CalGeneralNotes = string.Format("Tested with {0}", txt);
                }
                else
                {
                    mgr.Hot.CalGeneralNotes = mgr.RX;
                }

                mgr.CalAddCertification(true);
                mgr.SetCurrentAction(RF_CALGOOD);
            }
        }
        return true;
    }

    /// <summary>
    /// Used when a gauge's reference has no measurements. F1 passes and F2 fails, and both record a
    /// certification without a measurement.
    /// </summary>
    private static bool CalNoMeasurePassFail(RFMgr mgr, bool fOut)
    {
        if (fOut)
        {
            string txt = string.Format("@_124!Serial ID\r\n{0,-20}\r\nF1=PASS   F2=FAIL\r\nF4=CANCEL", mgr.Hot.SerialNumber);
            mgr.SetDisplay(txt);
        }
        else
        {
            // Keys other than F1, F2 and F4 leave the current action unchanged.
            if (mgr.RX.StartsWith("*1"))
            {
                mgr.Hot.CalStatus = 1;
                if (mgr.fCalCollectNotes)
                {
                    mgr.SetCurrentAction(RF_CALCOLLECTNOTESPASS);
                }
                else
                {
                    mgr.CalAddCertification(true);
                    mgr.SetCurrentAction(RF_CALGOOD);
                }
            }
            else if (mgr.RX.StartsWith("*2"))
            {
                // A fail is recorded at once with status 0 and skips the notes step, even when
                // fCalCollectNotes is set.
                mgr.Hot.CalStatus = 0;
                mgr.CalAddCertification(true);
                mgr.SetCurrentAction(RF_CALGOOD);
            }
            else if (mgr.RX.StartsWith("*4"))
            {
                mgr.SetCurrentAction(RF_CALSTART);
            }
        }
        return true;
    }

    // -----------------------------------------------------
    // formerly gauge.cs

    private static bool CalStart(RFMgr mgr, bool fOut)
    {
        // NotItem runs when the prompt is drawn, before a new serial is scanned.
        if (fOut)
        {
            mgr.NotItem();
            string txt = string.Format("4!SCAN SERIAL ID\r\nF4=Cancel");
            mgr.SetDisplay(txt);
        }
        else
        {
            // F4 leaves calibration to action 6.
            if (mgr.RX.StartsWith("*4")) { mgr.SetCurrentAction(6); }
            else
            {
                // The serial is stored before validation because CalValidateSerialID falls back to
                // it, and the later screens and CalAddCertification read it.
                mgr.Hot.SerialId = mgr.RX;

                int z = mgr.CalValidateSerialID(mgr.Hot.SerialId);

                // Maps validation codes to screens: code 5 goes to pass/fail and 6 to measure
                // entry. Any other value, which CalValidateSerialID does not return, goes back to
                // the serial prompt.
                if (z == 0)
                { mgr.SetCurrentAction(RF_CALBADSERIAL); }
                else if (z == 1)
                { mgr.SetCurrentAction(RF_CALSERIALNOTINVENTORY); }
                else if (z == 2)
                { mgr.SetCurrentAction(RF_CALSERIALNOTGAUGE); }
                else if (z == 3 || z == 4)
                { mgr.SetCurrentAction(RF_CALSERIALNOREFERENCE); }
                else if (z == 5)
                { mgr.SetCurrentAction(RF_CALNOMEASUREPASSFAIL); }
                else if (z == 7)
                { mgr.SetCurrentAction(RF_CALSERIALMANYMEASURE); }
                else if (z == 6)
                { mgr.SetCurrentAction(RF_CALSERIALENTERMEASURE); }
                else
                { mgr.SetCurrentAction(RF_CALSTART); }
            }
        }
        return true;
    }

    #endregion

    // -----------------------------------------------------
    #region Keyed Views

    private bool LocateQuickValidateDestinationCribBin(string CribBin)
    {
        // Accepts a destination bin only when the station exists and has an inventory item. It
        // stores the bin, its item and its item type in Hot, which
        // LocateQuickValidateSourceSerialID compares against.
        bool ret = false;
        STATION lc = STATION.Get(CribBin);
        if (lc != null)
        {
            if (lc.InventoryItem != null)
            {
                ret = true;
                Hot.RelocateDestinationCribBin = lc.CribBin;
                Hot.ItemID = lc.Item;
                Hot.ItemType = lc.ItemType.GetValueOrDefault();
            }
        }
        return ret;
    }

    private bool LocateQuickValidateSourceSerialID(string SerialID)
    {
        // Accepts a serial only when its bin and item number match, ignoring case, the destination
        // bin and item stored by LocateQuickValidateDestinationCribBin, so that method must run
        // first. Serial records with an empty item number or bin fail.
        bool ret = false;
        ItemSerial z = ItemSerial.Get(SerialID);
        if (z != null)
        {
            if (!string.IsNullOrEmpty(z.ItemNumber))
            {
                if (!string.IsNullOrEmpty(z.CribBin))
                {
                    if (z.CribBin.Equals(Hot.RelocateDestinationCribBin, StringComparison.OrdinalIgnoreCase))
                    {
                        if (z.ItemNumber.Equals(Hot.ItemID, StringComparison.OrdinalIgnoreCase))
                        {
                            ret = true;
                            Hot.SerialId = SerialID;
                            Hot.CribBin = z.CribBin;
                        }
                    }
                }
            }
        }
        return ret;
    }

    private bool LocateValidateSourceCribBin(string CribBin)
    {
        // Gates the source bin on SecurityOK, then requires a station with an item and an
        // inventory record. Only then does it copy the bin's count type, space, item and quantity
        // details into Hot.
        bool ret = false;

        if (SecurityOK(CribBin))
        {
            STATION a = STATION.Get(CribBin);
            if (a != null)
            {
                if (!(string.IsNullOrEmpty(a.Item)))
                {
                    if (a.InventoryItem != null)
                    {
                        Hot.CribBin = a.CribBin;
                        Hot.CribBinCountType = a.CountType.GetValueOrDefault();
                        Hot.CribBinSpaceID = a.CribSpaceId.GetValueOrDefault();
                        Hot.CribBinStorageSpace = a.StorageSpace.GetValueOrDefault();
                        Hot.ItemID = a.Item;
                        Hot.ItemType = a.ItemType.GetValueOrDefault();
                        Hot.ItemName = Trunc(XDesc(PickDescFromStat(a)));
                        Hot.ItemTrackLot = a.InventoryItem.TrackLotNumber;
                        Hot.ItemQuantity = 0;
                        Hot.ItemQuantity = a.BinQuantity.GetValueOrDefault();

                        Hot.Serialized = a.IsSerialized;
                        // A serialized bin reports a quantity of 1 whatever BinQuantity holds.
                        if (Hot.Serialized)
                        {
                            Hot.ItemQuantity = 1;
                        }

                        ret = true;
                    }
                }
            }
        }
        return ret;
    }

    #endregion
}
}

#pragma warning restore 1591 
