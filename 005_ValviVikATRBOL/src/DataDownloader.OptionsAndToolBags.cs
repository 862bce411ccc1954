/*
 * Copies central database data into this station and applies centrally stored options to it. Each
 * fetch method builds a WHERE clause limited to the cribs listed in Settings.Default.MyCribs and
 * returns a read-only or editable list of checkouts, tool bags, keywords, lot numbers, RFID tags
 * or serials. Each Get method runs one or more merger objects under its own lock field from the
 * partial class, so two merges of the same area cannot run at once. GetOptions writes global and
 * site values into Settings.Default and LocalSettings, saves them, and only then lets
 * GetCribLevelOptions apply per-crib values, reload ATRLiteOptions and resolve display labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Configuration;
using ValviVik.ATR.Data;
using ValviVik.ATR.BOL.Properties;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Options;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CPPNativeProxy;
using ValviVik.CribMaster.BOL;
using CHECKOUT = ValviVik.CribMaster.Data.CHECKOUT;
using Crib = ValviVik.CribMaster.Data.Crib;
using ToolBag = ValviVik.CribMaster.Data.ToolBag;
using ToolBagDetail = ValviVik.CribMaster.Data.ToolBagDetail;
using LinkedKeyword = ValviVik.CribMaster.Data.LinkedKeyword;
using SchemaCategory = ValviVik.CribMaster.Data.SchemaCategory;

namespace ValviVik.ATR.BOL
{
    /// <summary>
    /// This class manages all the DataDownloader mergers.
    /// </summary>
    public partial class DataDownloader
    {
        /// <summary>
        /// Builds a list of crib IDs from MyCribs, skipping entries that are not integers. For
        /// example, {"1","x","3"} gives "1,3". The query returns checkouts whose bin lies in one of
        /// those cribs and whose item has a nonzero ITEMTYPE, ordered by ID.
        /// </summary>
        public static WORMapperReadOnlyListBase<CHECKOUT> FetchCHECKOUT()
        {
            //check if mycribs are specified
            var mycribs = Settings.Default.MyCribs;
            int numCribs = 0;
            StringBuilder cribs = new StringBuilder();
            foreach (string c in mycribs)
            {
                int cribId;
                if (!int.TryParse(c, out cribId)) continue;
                cribs.AppendFormat("{0},", cribId);
                numCribs++;
            }
            // This return must come before Remove. With nothing appended the builder is empty, and
            // Remove(-1, 1) would throw ArgumentOutOfRangeException. Callers get null rather than
            // an empty list.
            if (numCribs == 0) return null;    //shoudln't be here at all
            // Drops the trailing comma left by the "{0}," format.
            cribs.Remove(cribs.Length - 1, 1);

            StringBuilder whereClause = new StringBuilder();
            // The crib list holds only re-formatted integers, so only digits and commas reach the
            // IN clause.
            whereClause.Append(string.Format("EXISTS (SELECT * FROM STATION WHERE STATION.CRIBBIN = CHECKOUT.CRIBBIN AND STATION.CRIB IN ({0}))", cribs.ToString()));
            whereClause.Append(" AND EXISTS (SELECT * FROM INVENTRY WHERE INVENTRY.ITEMNUMBER = CHECKOUT.ITEM AND INVENTRY.ITEMTYPE <> 0)");
            return WORMapperBusinessBase<CHECKOUT>.GetReadOnlyList(whereClause.ToString(), "ID");
        }

        /// <summary>
        /// Runs the merge only when the merger reports Mergable. The lock keeps concurrent callers
        /// from merging checkouts at the same time.
        /// </summary>
        public static void GetCHECKOUT() { lock (_CHECKOUTLocker) { CHECKOUTMerger C = new CHECKOUTMerger(); if (C.Mergable) C.DoMerge(); } }

        /// <summary>
        /// The order of steps matters. Global and site values are saved first, GetCribLevelOptions
        /// then overlays per-crib values, and ATRLiteOptions reloads afterwards. Label lookups, the
        /// unusable-crib flag and sync intervals follow.
        /// </summary>
        public static void GetOptions()
        {
            #region Local Crib Options

            //Encryption Option
            int encryptionOption = GlobalSettingsCache.Get("Database", "OptionType", 0);
            LocalSettings.Set("EncryptionOption", encryptionOption);
            //The following will factor in the above LocalSettingItem
            ATRPasswordManager.SetManagerEncryption((ValviVik.CPPNativeProxy.PasswordManagerBase.EncryptionOption)encryptionOption);

            // FOD Crib Option (IPS Only Crib)
            var cribMember = Crib.Get(ATRLiteManager.Global.ClientCrib);
            if (cribMember != null)
            {
                // FODCrib is true only when CribFODOption equals 4, and a null option counts as 0,
                // so it is false. When the crib is not found, FODCrib keeps its previous value.
                Settings.Default.FODCrib = ((cribMember.CribFODOption.GetValueOrDefault(0) == 4));
            }

            //Camera Option
            GetCameras();

            // Adative Sync idle
            Settings.Default.AdaptiveSync = GlobalSettingsCache.Get("ATR", "IdleThreshold", 60);

            //Reason Code Option
            Settings.Default.ReturnReasonCodeRequired = GlobalSettingsCache.Get("Options", "ReasonCode_RETN", false);
            Settings.Default.RetUnusableReasonRequired = GlobalSettingsCache.Get("Options", "ReasonCode_RETNUNUSABLE", false);
            Settings.Default.RetScrapReasonRequired = GlobalSettingsCache.Get("Options", "ReasonCode_SCRPR", false);
            Settings.Default.RetSerialStatusUnusableFlag = GlobalSettingsCache.Get("Options", "PromptForStatusRC11", false);

            // When the client crib is not found, MySiteId keeps its previous value.
            if (cribMember != null)
                Settings.Default.MySiteId = cribMember.SiteID;
            var myParentSite = GetMySiteId();

            // The current value is OR'd in, so once SiteFiltering is true a later download with
            // the global flag off leaves it true.
            Settings.Default.SiteFiltering = GlobalSettingsCache.EnableSiteFiltering || Settings.Default.SiteFiltering;
            // An empty site ID skips the lookup and takes the no-profile branch below.
            var siteProfile = string.IsNullOrEmpty(myParentSite) ? null : SiteProfile.Get(myParentSite);
            if (siteProfile != null)
            {
                Settings.Default.SiteDeactivated = siteProfile.SiteInactive.GetValueOrDefault(false);
                // MyParentSite is the profile's ParentSiteID when that is set, else the site's own
                // ID. For example, site "S2" with parent "S1" gives "S1", and "S2" without a
                // parent gives "S2".
                Settings.Default.MyParentSite = siteProfile == null ? myParentSite : (!string.IsNullOrEmpty(siteProfile.ParentSiteID) ? siteProfile.ParentSiteID : myParentSite);
            }
            else
            {
                // Without a site profile the station is treated as active and has no parent site.
                Settings.Default.SiteDeactivated = false;
                Settings.Default.MyParentSite = string.Empty;
            }

            // Red flag limits are enabled only when both the global option and the local
            // RedFlagLimitSetting are true.
            Settings.Default.EnableRedFlagLimits = GlobalSettingsCache.Get("Options", "EnableRedFlagLimits", false) && Settings.Default.RedFlagLimitSetting;

            Settings.Default.DefaultEmailAddress = WORMapperBusinessBase<EMPLOYEE>.GetField<string>("EmployeeEmailAddress", Settings.Default.DefaultEmployee);

            Settings.Default.AllowIssueInactiveGauge = ItemSerial.AllowIssueInactiveGauge();

            Settings.Default.UseExtendedItemAccessCodes = GlobalSettingsCache.Get("Options", "UseExtendedItemAccessCodes", false);

            // Persists the values above before the per-crib pass, which saves through
            // ATRLiteOptions on its own.
            Settings.Default.Save();

            GetCribLevelOptions();

            ATRLiteOptions.Global.Reload();

            #endregion

            GetAltLangCustomFields();
            GetAltBinDescCustomFields();
            GetUnusableCribOption(cribMember);
            ATRLiteManager.Global.LoadSyncIntervals();
        }
        /// <summary>
        /// Sets UnusableToolMachine to 1 only when the crib's UDFUnusableCrib custom field equals
        /// "YES", ignoring case, and to 0 otherwise. A missing crib or field list leaves the
        /// setting unchanged. More than one field with that name makes SingleOrDefault throw.
        /// </summary>
        private static void GetUnusableCribOption(Crib cribMember)
        {
            if (cribMember == null || cribMember.FieldList == null)
                return;

            var unusableFlag =
                cribMember.FieldList.Where(customField => customField.Name.Equals("UDFUnusableCrib")).Select(customField => customField.Value).
                    SingleOrDefault();

            if (unusableFlag != null && unusableFlag.Equals("YES", StringComparison.OrdinalIgnoreCase))
                LocalSettings.Set("UnusableToolMachine", 1);
            else
                LocalSettings.Set("UnusableToolMachine", 0);
        }

        /// <summary>
        /// Runs only when AltBinDesc is set. The label becomes the STATION data-dictionary
        /// ColumnLabel for that column, or the column name itself when no label is found. When
        /// AltBinDesc is empty the stored label is not touched.
        /// </summary>
        private static void GetAltBinDescCustomFields()
        {
            // Get Column labels if data dicationary entries are found.
            if (!string.IsNullOrEmpty(Settings.Default.AltBinDesc))
            {
                CustomFieldManager CFM = ContextHelper.CustomFieldManager;
                // Initializes the shared manager on first use with the Crib schema category before
                // any field list is read.
                if (!CFM.IsInitialized)
                    CFM.Initialize(SchemaCategory.Crib);
                var entry = CFM.GetFieldList("STATION").Where(d => string.Equals(d.ColumnName, Settings.Default.AltBinDesc)).FirstOrDefault();
                if (entry != null && !string.IsNullOrEmpty(entry.ColumnLabel))
                {
                    LocalSettings.Set("AltBinDescLabel", entry.ColumnLabel);
                }
                else
                {
                    LocalSettings.Set("AltBinDescLabel", Settings.Default.AltBinDesc);
                }
            }
        }

        /// <summary>
        /// Resolves display labels for the alternate description field and up to four
        /// alternate-language fields from the INVENTRY data dictionary, which is fetched once and
        /// reused. Each configured slot gets the dictionary ColumnLabel or falls back to a field
        /// name. An empty slot leaves its stored label unchanged.
        /// </summary>
        private static void GetAltLangCustomFields()
        {
            // Get Column labels if data dicationary entries are found.
            CustomFieldManager CFM = ContextHelper.CustomFieldManager;

            if (!CFM.IsInitialized)
                CFM.Initialize(SchemaCategory.Crib);
            List<DataDictionary> uddList = CFM.GetFieldList("INVENTRY");
            if (!string.IsNullOrEmpty(Settings.Default.AltDescField))
            {
                DataDictionary entry = CustomFieldManager.GetFieldEntry(uddList, Settings.Default.AltDescField);
                if (entry != null && !string.IsNullOrEmpty(entry.ColumnLabel))
                {
                    LocalSettings.Set("AltDescLabel", entry.ColumnLabel);
                }
                else
                {
                    LocalSettings.Set("AltDescLabel", Settings.Default.AltDescField);
                }
            }

            if (!string.IsNullOrEmpty(Settings.Default.AltLang1))
            {
                // The language value is first mapped to a field name, and that mapped name, not
                // the language value, is both the lookup key and the fallback label.
                string fieldName = Settings.AltLangUDFFieldName(Settings.Default.AltLang1);
                DataDictionary entry = CustomFieldManager.GetFieldEntry(uddList, fieldName);
                if (entry != null && !string.IsNullOrEmpty(entry.ColumnLabel))
                {
                    LocalSettings.Set("AltLang1Label", entry.ColumnLabel);
                }
                else
                {
                    LocalSettings.Set("AltLang1Label", fieldName);
                }
            }

            if (!string.IsNullOrEmpty(Settings.Default.AltLang2))
            {
                string fieldName = Settings.AltLangUDFFieldName(Settings.Default.AltLang2);
                DataDictionary entry = CustomFieldManager.GetFieldEntry(uddList, fieldName);
                if (entry != null && !string.IsNullOrEmpty(entry.ColumnLabel))
                {
                    LocalSettings.Set("AltLang2Label", entry.ColumnLabel);
                }
                else
                {
                    LocalSettings.Set("AltLang2Label", fieldName);
                }
            }

            if (!string.IsNullOrEmpty(Settings.Default.AltLang3))
            {
                string fieldName = Settings.AltLangUDFFieldName(Settings.Default.AltLang3);
                DataDictionary entry = CustomFieldManager.GetFieldEntry(uddList, fieldName);
                if (entry != null && !string.IsNullOrEmpty(entry.ColumnLabel))
                {
                    LocalSettings.Set("AltLang3Label", entry.ColumnLabel);
                }
                else
                {
                    LocalSettings.Set("AltLang3Label", fieldName);
                }
            }

            if (!string.IsNullOrEmpty(Settings.Default.AltLang4))
            {
                string fieldName = Settings.AltLangUDFFieldName(Settings.Default.AltLang4);
                DataDictionary entry = CustomFieldManager.GetFieldEntry(uddList, fieldName);
                if (entry != null && !string.IsNullOrEmpty(entry.ColumnLabel))
                {
                    LocalSettings.Set("AltLang4Label", entry.ColumnLabel);
                }
                else
                {
                    LocalSettings.Set("AltLang4Label", fieldName);
                }
            }
        }

        /// <summary>
        /// Applies centrally stored per-crib option values to every monitored settings object and
        /// logs each value that changes. It saves once at the end and logs the elapsed time.
        /// </summary>
        private static void GetCribLevelOptions()
        {
            var downloadStart = DateTime.Now;
            var monitoredSettings = ATRLiteOptions.Global.GetMonitoredSettings();

            // cache crib ID values so as to not keep hitting Settings for them
            var cribsInLane = new List<int>(Settings.Default.MyCribs.Cast<string>().Select(c => int.Parse(c)));

            // Downloaded options are pivoted, so we need to get them for each crib
            var optionsByCrib = new Dictionary<int, OptionValueListForDownLoad>();
            foreach (var crib in cribsInLane)
            {
                // Options are fetched once per crib before the loop, so each settings object only
                // reads from the dictionary.
                var cribOptions = CribOptionsForDownload.Get(crib);
                optionsByCrib.Add(crib, cribOptions.OptionValueList);
            }

            // Process all ATR Setting from the list of standard configuration settings
            foreach (ApplicationSettingsBase settings in monitoredSettings)
            {
                // Detaching the handler keeps the assignments below from raising
                // settings_PropertyChanged. The finally block reattaches it even when continue or
                // an exception leaves the try.
                settings.PropertyChanged -= ATRLiteOptions.Global.settings_PropertyChanged;

                try
                {
                    bool accessible;
                    var option_crib = ATRLiteOptions.GetCrib(settings, out accessible);

                    // The indexer throws KeyNotFoundException if GetCrib returns a crib that is
                    // not in MyCribs.
                    var optionValuesToTest = optionsByCrib[option_crib];

                    int? companionType = null;
                    if (settings is ISettingsHelper)
                    {
                        // Settings objects that do not implement ISettingsHelper are skipped
                        // entirely. Of those that do, only ATR.BOL Settings is skipped when the
                        // crib is not accessible.
                        if (settings is ATR.BOL.Properties.Settings && !accessible)    // only unified tool settings considered for all cribs
                            continue;

                        companionType = ((ISettingsHelper)settings).GetCribType(); // optional

                        // Drill down through all possible settings within the application settings
                        foreach (SettingsProperty property in settings.Properties)
                        {
                            // A property is processed when it is browsable or centrally visible
                            // and also not read-only.
                            if (((ISettingsHelper)settings).IsBrowsable(property.Name)
                               || ((ISettingsHelper)settings).IsVisibleCentrally(property.Name))
                            {
                                if (!((ISettingsHelper)settings).IsReadOnly(property.Name))
                                {
                                    // Extract the settings from the ATRLite Options settings
                                    string optionKeyName = ATRLiteOptions.GetKeyName(property.Name, companionType);
                                    var optionNVP = optionValuesToTest.FirstOrDefault(o => string.Equals(o.Key, optionKeyName));

                                    // Ensures that no NULL values are assigned
                                    object textToSet;
                                    // A missing central value resets the property to its default
                                    // rather than keeping the local value.
                                    if (optionNVP != null)
                                    {
                                        textToSet = ATRSettingsProvider.ConvertToReturnCorrectPropertyType(optionNVP, property.PropertyType);
                                    }
                                    else
                                    {
                                        textToSet = ATRSettingsProvider.GetDefaultValue(property);
                                    }

                                    // Only values that differ are logged and assigned, so
                                    // unchanged options cause no writes.
                                    if (!ATRSettingsProvider.IsSameValue(property.PropertyType, settings[property.Name], textToSet))
                                    {
                                        ATRLiteManager.Logger.InfoFormat("Applying central option: {0} Crib: {1} Type: {2} Value: {3}",
                                            property.Name, option_crib, companionType, textToSet);
                                        settings[property.Name] = textToSet;
                                    }
                                }
                            }
                        }
                    } // end if ISettingsHelper
                }
                finally
                {
                    settings.PropertyChanged += ATRLiteOptions.Global.settings_PropertyChanged;
                }
            }

            ATRLiteOptions.Global.Save();

            var downloadDuration = DateTime.Now - downloadStart;
            ATRLiteManager.Logger.InfoFormat("Option download synchronization completed in {0:0.####} seconds",
                downloadDuration.TotalSeconds);
        }
        #region ToolBag
        /// <summary>
        /// Returns shared tool bags (EmployeeID null) whose SiteID is null, the parent site, or in
        /// the site group, and that contain at least one item stocked in one of my cribs. An
        /// optional ToolBagNo narrows the result further.
        /// </summary>
        public static WORMapperReadOnlyListBase<ToolBag> FetchToolBag(int? ToolBagNo)
        {
            SQLFilterBuilder builder = new SQLFilterBuilder();
            if (ToolBagNo.HasValue)
                builder.AppendFormat("ToolBagNo={0}", ToolBagNo);

            StringBuilder cribs = new StringBuilder();
            for (int index = 0; index < Settings.Default.MyCribs.Count; index++)
                cribs.Append("{" + index.ToString() + "},");

            cribs.Remove(cribs.Length - 1, 1);

            // After string.Format, {{0}} becomes {0}, a slot filled from MyParentSite, while the
            // InSiteGroupFilter text is inserted literally.
            builder.AppendWhereSQL("AND", string.Format("EmployeeID is null AND (SiteID is null OR SiteID={{0}} OR SiteID {0})", InSiteGroupFilter()), Settings.Default.MyParentSite);
            builder.AppendWhereSQL("AND", string.Format("EXISTS (SELECT * FROM TOOLBAGDETAIL TBD INNER JOIN STATION ON STATION.ITEM=TBD.ITEMNUMBER WHERE TBD.ToolBagNo=TOOLBAG.ToolBagNo AND STATION.Crib IN ({0}))", cribs.ToString()), Settings.Default.MyCribs.Cast<string>().ToArray());
            return WORMapperBusinessBase<ToolBag>.GetReadOnlyList(builder.ToString(), "ToolBagNo", null);
        }

        /// <summary>
        /// Applies the same shared-bag, site and crib rules from the detail side. It keeps details
        /// whose bag passes the site test and whose own item is stocked in my cribs, ordered by
        /// ToolBagDetailNo.
        /// </summary>
        public static WORMapperReadOnlyListBase<ToolBagDetail> FetchToolBagDetail()
        {
            StringBuilder cribs = new StringBuilder();
            for (int index = 0; index < Settings.Default.MyCribs.Count; index++)
                cribs.Append("{" + index.ToString() + "},");

            cribs.Remove(cribs.Length - 1, 1);
            SQLFilterBuilder builder = new SQLFilterBuilder();
            builder.AppendWhereSQL("AND", string.Format("EXISTS (SELECT * FROM TOOLBAG WHERE TOOLBAG.ToolBagNo=TOOLBAGDETAIL.ToolBagNo AND EmployeeID is null AND (SiteID is null OR SiteID={{0}} OR SiteID {0}))", InSiteGroupFilter()), Settings.Default.MyParentSite);
            builder.AppendWhereSQL("AND", string.Format("EXISTS (SELECT * FROM STATION WHERE STATION.ITEM=TOOLBAGDETAIL.ITEMNUMBER AND STATION.Crib IN ({0}))", cribs.ToString()), Settings.Default.MyCribs.Cast<string>().ToArray());
            return WORMapperBusinessBase<ToolBagDetail>.GetReadOnlyList(builder.ToString(), "ToolBagDetailNo", null);
        }

        public static void GetToolBag()
        {
            lock (_ToolBagLocker)
            {
                // Bags are merged before their details, and both run under the same lock.
                ToolBagMerger TBM = new ToolBagMerger(null);
                if (TBM.Mergable) TBM.DoMerge();

                ToolBagDetailMerger TBDM = new ToolBagDetailMerger();
                if (TBDM.Mergable) TBDM.DoMerge();
            }
        }
        #endregion

        /// <summary>
        /// this creates a comma delimited string of Crib IDs in scope
        /// </summary>
        private static string CribsDelimited
        {
            get
            {
                // a comma delimited list of the IDs of cribs in scope
                StringBuilder cribs = new StringBuilder();
                // Recomputed on every read. Non-integer entries are skipped, so {"4","7"} gives
                // "4,7".
                foreach (string c in Settings.Default.MyCribs)
                {
                    int cribId;
                    if (int.TryParse(c, out cribId)) cribs.AppendFormat("{0},", cribId);
                }
                cribs.Remove(cribs.Length - 1, 1);
                return cribs.ToString();
            }
        }
        #region Keyword (Global)
        /// <summary>
        /// Returns keywords with OBJECTTYPE 0 that are linked to at least one item stocked in one
        /// of my cribs.
        /// </summary>
        public static WORMapperReadOnlyListBase<CribMaster.Data.Keyword> FetchKeywords()
        {
            return WORMapperBusinessBase<CribMaster.Data.Keyword>.GetReadOnlyList(string.Format("OBJECTTYPE=0 AND EXISTS(SELECT KEYWORDNO FROM LINKEDKEYWORD WHERE LINKEDKEYWORD.KEYWORDNO = KEYWORD.KEYWORDNO AND EXISTS(SELECT ITEM FROM STATION WHERE STATION.ITEM = LINKEDKEYWORD.KEYNAME AND STATION.CRIB IN({0})))", CribsDelimited), "KeywordNo");
        }
        public static WORMapperReadOnlyListBase<LinkedKeyword> FetchLinkedKeywords()
        {
            // Returns links whose KEYNAME is an item stocked in one of my cribs, matching the
            // keyword filter above.
            return WORMapperBusinessBase<LinkedKeyword>.GetReadOnlyList(string.Format("EXISTS(SELECT ITEM FROM STATION WHERE STATION.ITEM = LINKEDKEYWORD.KEYNAME AND STATION.CRIB IN({0}))", CribsDelimited), "LinkedKeywordNo");
        }

        /// <summary>
        /// Merges keywords, then their links, then creates the global KeywordCache if needed and
        /// reloads it. Reloading last lets the cache see both merges.
        /// </summary>
        public static void GetKeywords()
        {
            lock (_KeywordLocker)
            {
                KeywordMerger KWM = new KeywordMerger();
                if (KWM.Mergable) KWM.DoMerge();

                LinkedKeywordMerger LKWM = new LinkedKeywordMerger();
                if (LKWM.Mergable) LKWM.DoMerge();

                if (ATR.Data.Keyword.GlobalCache == null)
                    ATR.Data.Keyword.GlobalCache = new KeywordCache();
                ATR.Data.Keyword.GlobalCache.LoadCache(true);
            }
        }
        #endregion

        #region LotNumber
        /// <summary>
        /// Returns lots that have an expiration date, for items stocked in one of my cribs at a
        /// station with a lot number, ordered by LotNo. An optional LotNumberNo narrows the result
        /// further.
        /// </summary>
        public static WORMapperReadOnlyListBase<LotNumber> FetchLotNumber(int? LotNumberNo)
        {
            SQLFilterBuilder builder = new SQLFilterBuilder();
            if (LotNumberNo.HasValue)
                builder.AppendFormat("LotNumberNo={0}", LotNumberNo);

            StringBuilder cribs = new StringBuilder();
            for (int index = 0; index < Settings.Default.MyCribs.Count; index++)
                cribs.Append("{" + index.ToString() + "},");
            cribs.Remove(cribs.Length - 1, 1);
            builder.AppendWhereSQL("AND", "LotExpirationDate is not null");
            builder.AppendWhereSQL("AND", string.Format("EXISTS (SELECT * FROM LotNumber LN INNER JOIN STATION ON STATION.ITEM=LN.LOTITEMNUMBER WHERE LN.LOTITEMNUMBER=LOTNUMBER.LOTITEMNUMBER AND STATION.STATIONLOTNO IS NOT NULL AND STATION.Crib IN ({0}))", cribs.ToString()), Settings.Default.MyCribs.Cast<string>().ToArray());
            return WORMapperBusinessBase<LotNumber>.GetReadOnlyList(builder.ToString(), "LotNo", null);
        }
        public static void GetLotNumbers()
        {
            lock (_LotNumberLocker)
            {
                LotNumberMerger LNM = new LotNumberMerger(null);
                if (LNM.Mergable) LNM.DoMerge();
            }
        }
        #endregion

        #region ItemSerial
        /// <summary>
        /// Merges item serials under _itemSerialLocker, only when the merger reports Mergable.
        /// </summary>
        public static void GetItemSerial()
        {
            lock (_itemSerialLocker)
            {
                SQLItemSerialMerger ISM = new SQLItemSerialMerger();
                if (ISM.Mergable) ISM.DoMerge();
            }
        }
        #endregion

        #region Transaction Reason
        /// <summary>
        /// Merges transaction reasons under _transReasonLocker, only when the merger reports
        /// Mergable.
        /// </summary>
        public static void GetTransReason()
        {
            lock (_transReasonLocker)
            {
                SQLTransReasonMerger TRM = new SQLTransReasonMerger();
                if (TRM.Mergable) TRM.DoMerge();
            }
        }
        #endregion

        #region Serial Status Reason
        public static void GetSerialStatusReasons()
        {
            lock (_serialStatusReasonLocker)
            {
                SQLTransReasonMerger TRM = new SQLTransReasonMerger();
                if (TRM.Mergable) TRM.DoMerge();
            }
        }
        #endregion

        /// <summary>
        /// Selects RFID tags that are in myCrib, have it as home crib, or are in an open transfer
        /// to it, and that name a bin, item or serial. Their serial status is null or in the listed
        /// set, and their bin is null or holds a non-serialized item or a serial. myCrib fills all
        /// three placeholders.
        /// </summary>
        public static WORMapperReadOnlyListBase<VRFIDSTATUS> GetDomesticTags(int myCrib)
        {
            var tags = WORMapperBusinessBase<VRFIDSTATUS>.GetReadOnlyList(
                @"(VRFIDSTATUS.Crib={0} OR VRFIDSTATUS.HomeCrib = {1} OR EXISTS(SELECT * FROM TRANSFERS WHERE TRANSFERSTATUS = 1 AND TRANSFERS.SERIALID IS NOT NULL AND TRANSFERS.SERIALID = VRFIDSTATUS.SERIALID AND TRANSFERS.CRIBTO = {2})) 
                    AND (VRFIDSTATUS.CRIBBIN IS NOT NULL OR VRFIDSTATUS.ITEMNUMBER IS NOT NULL OR VRFIDSTATUS.SERIALID IS NOT NULL)                    
                    AND (SERIALSTATUS IS NULL OR SERIALSTATUS IN (1,2,6,11,12))
                    AND (CRIBBIN IS NULL OR EXISTS(SELECT * FROM STATION WHERE VRFIDSTATUS.CRIBBIN = STATION.CRIBBIN AND EXISTS (SELECT * FROM INVENTRY WHERE INVENTRY.ITEMNUMBER = STATION.ITEM AND (INVENTRY.SERIALIZED IS NULL OR INVENTRY.SERIALIZED <> 1)))              
                    OR EXISTS(SELECT * FROM ITEMSERIAL WHERE ITEMSERIAL.CRIBBIN = VRFiDSTATUS.CRIBBIN))", "RFID",
                new object[] { myCrib,
                myCrib,
                myCrib });

            foreach (IHandleDomesticTags domHandler in MachineManager.GlobalManager.GetDomesticTagHandlers())
            {
                // Each handler is flushed before being refilled, so it ends up holding exactly
                // this result's RFID values.
                domHandler.FlushDomestic();
                foreach(string tag in tags.Select(o => o.RFID))
                {
                    domHandler.AddToDomestic(tag);
                }
            }

            return tags;
        }

        /// <summary>
        /// Checks the site and global BroadCast Message and sets ATRLiteManager.Global.BroadcastMessage accordingly
        /// Sets ATRLiteManager.Global.BroadcastMessage to string.empty if none found.
        /// </summary>
        public static void CheckBroadCastMessage()
        {
            // Uses the site's override message unless there is no site profile, the override is
            // empty, or ForceGlobalBroadcastMsg is set. A null result becomes empty. CR and LF
            // each become a space, so "A\r\nB" becomes "A  B".
            var globalString = GlobalSettingsCache.Get("Options", "BroadcastMsg", string.Empty);
            var siteProfile = SiteProfile.Get(GetMySiteId());
            globalString = (siteProfile == null || string.IsNullOrEmpty(siteProfile.SiteOvrBroadcastMsg)
                || GlobalSettingsCache.Get("Options", "ForceGlobalBroadcastMsg", false)) ? globalString : siteProfile.SiteOvrBroadcastMsg;
            if (globalString == null)
                globalString = string.Empty;
            ATRLiteManager.Global.BroadcastMessage = globalString.Replace('\r', ' ').Replace('\n', ' ');
        }

        /// <summary>
        /// Builds the crib list the same way as FetchCHECKOUT and returns null when it is empty.
        /// Matches serials whose home crib or bin's crib is in that list.
        /// </summary>
        public static IEditableRootList<ItemSerial> SerialSearch(string searchTerm)
        {
            //check if mycribs are specified
            var mycribs = Settings.Default.MyCribs;
            int numCribs = 0;
            StringBuilder cribs = new StringBuilder();
            foreach (string c in mycribs)
            {
                int cribId;
                if (!int.TryParse(c, out cribId)) continue;
                cribs.AppendFormat("{0},", cribId);
                numCribs++;
            }

            if (numCribs == 0) return null;    //shoudln't be here at all
            cribs.Remove(cribs.Length - 1, 1);

            // {0} places the crib list twice, and {{0}} remains a parameter slot for the search
            // pattern. Wrapping the term in LikeCharacter on both sides makes it a contains-match,
            // so "12" matches any SERIALID containing 12.
            return WORMapperBusinessBase<ItemSerial>.GetEditableRootList(string.Format("(HOMECRIB IN ({0}) OR EXISTS(SELECT * FROM STATION WHERE STATION.CRIBBIN = ITEMSERIAL.CRIBBIN AND STATION.CRIB IN ({0}))) AND SERIALID LIKE {{0}}", cribs), "SERIALID", (DatabaseHelper.LikeCharacter + searchTerm + DatabaseHelper.LikeCharacter));
        }

    }
}
