/*
 * Holds the application's user-scoped options as typed properties over ApplicationSettingsBase,
 * with one shared Default instance and one more instance per crib, keyed by the crib number.
 * Change and save events link some options to runtime side effects: turning NotifyOnLicenseExpiry
 * off asks for confirmation, changing a sync interval restarts the timed sync on the next save,
 * and changing EnableDebugLogging rewrites the log4net thresholds in ATR.exe.config. Saving or
 * upgrading Default also saves or upgrades every crib named in MyCribs. The remaining members tell
 * callers which options are browsable, their category, the allowed choices, and whether an option
 * is read-only, masked or central-only; the browsable list and category map are built once, from
 * the value EDrawer has at that first use.
 */
using ValviVik.CribMaster.Data.Util;
using ValviVik.ATR.Hardware;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using System.Windows.Forms;
using System.Reflection;
using System.Data;
using System.Collections;
using System.ComponentModel;
using ValviVik.CribMaster.Data;
using ValviVik.ATR.MachineManagement;
using System.IO;
using System.Xml;
using System.Net;

namespace ValviVik.ATR.BOL.Properties {
    
    
    /// <summary>
    /// Each public option reads and writes the ApplicationSettingsBase indexer under its own
    /// property name as a string key. The base class builds its property table from the declared
    /// properties, so each key must match its property name exactly. A renamed option must also be
    /// renamed in the browsable, category, choices, read-only and central-only tables below, or it
    /// drops out of them without any error.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.4.0.0")]
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase, ISettingsHelper, IProvideSettingsChoices {
        /// <summary>
        /// Set by SettingChangingEventHandler when Default sees a change to a name in
        /// requireTimerRestartList. SettingsSavingEventHandler reads it and clears it, so several
        /// interval changes before one Save produce a single sync restart.
        /// </summary>
        private bool _requireTimerRestart;
        /// <summary>
        /// Set when EnableDebugLogging changes on any instance. Only Save on Default reads it,
        /// rewrites the log thresholds and clears it, so a crib instance's flag is never acted on.
        /// </summary>
        private bool _debugLoggingChanged;
        /// <summary>
        /// Lazily built list of the option names IsBrowsable accepts. It is static, so Default and
        /// every crib instance share it, and it is never rebuilt after the first call.
        /// </summary>
        private static List<string> _browsables;
        /// <summary>
        /// Skin choices for SkinStyle, filled only by SetStyles. Until that call, GetChoices
        /// returns null for SkinStyle.
        /// </summary>
        private static List<SettingChoice> _StyleList;
        /// <summary>
        /// Color choices for ItemGhostColor, filled only by SetColorList. Until that call,
        /// GetChoices returns null for ItemGhostColor.
        /// </summary>
        private static List<SettingChoice> _colorList;
        /// <summary>
        /// Language choices shared by DefaultLanguage and AltLang1 to AltLang4. SetLanguages fills
        /// it, starting with an empty-valued "&lt;NONE&gt;" entry.
        /// </summary>
        private static List<SettingChoice> _LanguageList;
        /// <summary>
        /// Per-instance cache of the payment authorizer types found by PaymentAuthorizationChoices.
        /// Once it is set, the assembly scan is not repeated, even if the scan found nothing.
        /// </summary>
        private List<SettingChoice> _authChoices;
        
        /// <summary>
        /// The single object behind Default, built with the parameterless constructor, so it
        /// carries both the change handler and the save handler. Synchronized flags the object for
        /// thread-safe access and returns that same object, which is why the cast back to Settings
        /// holds. Every "this == Default" test in the class compares against this instance.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        /// Shared instance. Save, Upgrade and both event handlers compare against it to decide
        /// whether to cascade to crib instances and run side effects.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// List of crib numbers held as strings. It has no default value, so Save and Upgrade check
        /// for null and an empty list before looping over it. Both loops call Int32.Parse on each
        /// entry, so a non-numeric entry throws FormatException. It is named in _readOnly and
        /// appears in neither browsable list.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("A list of cribs used by this instance of ATR.  The first in the list is conside" +
            "red the Client crib.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection MyCribs {
            get {
                // Reference-type cast, so a missing value comes back as null here. The bool and
                // int getters below unbox instead, and would throw NullReferenceException on a
                // null value.
                return ((global::System.Collections.Specialized.StringCollection)(this["MyCribs"]));
            }
            set {
                this["MyCribs"] = value;
            }
        }
        
        /// <summary>
        /// Assembly-qualified type name that GetMachineType passes to Type.GetType when called for
        /// a crib instance. The default is empty. IsReadOnly reports it as read-only, and it is in
        /// neither browsable list.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("An assembly-qualified type, deriving from ValviVik.ATR.MachineManagement.IMachine" +
            ".")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string HardwareType {
            get {
                return ((string)(this["HardwareType"]));
            }
            set {
                this["HardwareType"] = value;
            }
        }
        
        /// <summary>
        /// Integer, default 60, browsable in both the eDrawer list and the full list and filed
        /// under Administrative Functions in the full category map. It is named in
        /// requireTimerRestartList, so changing it on Default makes the next Save call
        /// BeginTimedSync.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("The amount of time, in seconds, between transaction data uploads. Default = 60")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int UploadInterval {
            get {
                return ((int)(this["UploadInterval"]));
            }
            set {
                this["UploadInterval"] = value;
            }
        }
        
        /// <summary>
        /// Integer, default 30. Browsable only in the full list, and it has no category entry, so
        /// GetCategory returns an empty string for it. Changing it does not trigger a sync restart.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("The amount of time, in seconds, at which ATR pings the web service. Default = 30" +
            "")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int Ping {
            get {
                return ((int)(this["Ping"]));
            }
            set {
                this["Ping"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. GetSkipIssue reads this value from a crib instance, not from
        /// Default. Browsable in the full list, with no category.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, both Issue and Return Transactions are allowed at this Crib. If TRUE, this" +
            " Crib is a \"Return To Crib\" where only returns are permitted.  Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SkipIssue {
            get {
                return ((bool)(this["SkipIssue"]));
            }
            set {
                this["SkipIssue"] = value;
            }
        }

        /// <summary>
        /// String with no default-value attribute, marked with the WebServiceUrl special-setting
        /// kind. Browsable in both lists and filed under Administrative Functions in the full
        /// category map only.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("Enter a Web Service URL that will distribute software upgrades to this machine.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSetting(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string WebServiceUrl {
            get {
                return ((string)(this["WebServiceUrl"]));
            }
            set {
                this["WebServiceUrl"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Full list only, under Administrative Functions.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, Count Mode is accessible for permitted users to cycle count. If FALSE, Coun" +
            "t Mode is not accessible. Default = TRUE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AllowCount {
            get {
                return ((bool)(this["AllowCount"]));
            }
            set {
                this["AllowCount"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Full list only, under Administrative Functions.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, Receive Mode is accessible for permitted users to receive product from pur" +
            "chase orders. If FALSE, Receive Mode is not accessible.  Default = TRUE ")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AllowReceive {
            get {
                return ((bool)(this["AllowReceive"]));
            }
            set {
                this["AllowReceive"] = value;
            }
        }
        
        /// <summary>
        /// Font rebuilt by the settings serializer from the default text. It is in neither
        /// browsable list, although the eDrawer category map files it under Formatting. The eDrawer
        /// branch of BrowsableProperties replaces it with a 23.25-point font on Default and saves.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("The font name and size for text within all grids and lists.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 15.75pt, style=Italic")]
        public global::System.Drawing.Font ListFont {
            get {
                return ((global::System.Drawing.Font)(this["ListFont"]));
            }
            set {
                this["ListFont"] = value;
            }
        }
        
        /// <summary>
        /// Integer, default 20, browsable in both lists and filed under Formatting in both category
        /// maps. The raw value may be zero, negative or very large; SafeTimeout returns the clamped
        /// form that code needing a bounded value reads.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("The amount of time, in seconds, of inactivity that passes before ATR returns to th" +
            "e Login Screen. Setting to 0 will result in the longest Timout possible. Default " +
            "= 20")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public int Timeout {
            get {
                return ((int)(this["Timeout"]));
            }
            set {
                this["Timeout"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Browsable in both lists and filed under Formatting in both
        /// category maps.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription(" If FALSE, and the UsePassword Option is TRUE, a badge scan alone is not sufficie" +
            "nt for Employee authentication with passwords. Otherwise, a badge scan alone is s" +
            "ufficient for Employee authentication.  Default = TRUE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BadgeGoodAsPIN {
            get {
                return ((bool)(this["BadgeGoodAsPIN"]));
            }
            set {
                this["BadgeGoodAsPIN"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Browsable in both lists and filed under Formatting in both
        /// category maps, alongside ShowLoginTextInput.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, the Employee List will display on the Login Screen. If FALSE, the Login S" +
            "creen displays \"Please Scan Your Badge\" and users must authenticate using a bar" +
            "code scan, proximity scan, or magnetic swipe. Default = TRUE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowLoginList {
            get {
                return ((bool)(this["ShowLoginList"]));
            }
            set {
                this["ShowLoginList"] = value;
            }
        }
        
        /// <summary>
        /// Integer, default 1. Neither browsable nor categorised, so the options lists never offer
        /// it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("Crib-specific option; gives the hardware address of the crib/machine")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int StationAddress {
            get {
                return ((int)(this["StationAddress"]));
            }
            set {
                this["StationAddress"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, any password in the database is required for login. If FALSE, passwords are" +
            " not required to login. Default = TRUE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UsePassword {
            get {
                return ((bool)(this["UsePassword"]));
            }
            set {
                this["UsePassword"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, the ATR window is always hogging the screen from other applications on tha" +
            "t computer. If FALSE, the user can navigate between ATR and other applications. D" +
            "efault = TRUE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool HogScreen {
            get {
                return ((bool)(this["HogScreen"]));
            }
            set {
                this["HogScreen"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Neither browsable nor categorised.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("Crib-specific setting relevant only to Toolboxes. Reverse drawer-numbering.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Flip {
            get {
                return ((bool)(this["Flip"]));
            }
            set {
                this["Flip"] = value;
            }
        }
        
        /// <summary>
        /// Integer, default 0. Neither browsable nor categorised.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("Crib-specific option only relevant to Toolboxes; maximum number of drawers in the ma" +
            "chine.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MaxRows {
            get {
                return ((int)(this["MaxRows"]));
            }
            set {
                this["MaxRows"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False, full list, under Formatting. IsSiteFiltered ORs this value with
        /// the global cache flag while connected, so False here does not by itself turn filtering
        /// off.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, all relevant data will be downloaded. If TRUE, only Employee and User1-6 d" +
            "ata associated with this Crib\'s SiteID will be displayed. Setting to TRUE is requi" +
            "red for the Advantage Program. Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SiteFiltering {
            get {
                return ((bool)(this["SiteFiltering"]));
            }
            set {
                this["SiteFiltering"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Administrative Functions.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, users can alter column layouts within grids and they will save for all oth" +
            "er users. If TRUE, only permitted users can alter column layouts within grids, an" +
            "d they will save for all users. Permission is granted if the user has access to " +
            "the ATR Options Page. Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RestrictColumnLayout {
            get {
                return ((bool)(this["RestrictColumnLayout"]));
            }
            set {
                this["RestrictColumnLayout"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Passive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, RFID return transactions are booked to the user who originally checked ou" +
            "t the item. If TRUE, the user that returns the item has the original issue transa" +
            "ction reassigned to them. Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RfidReturnEmployeeTrumpsTag {
            get {
                return ((bool)(this["RfidReturnEmployeeTrumpsTag"]));
            }
            set {
                this["RfidReturnEmployeeTrumpsTag"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False, full list, under Passive Vending Machines.
        /// SilentModeShowSummary, SilentModeAllowDetails and SilentModeMessage share its category.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, Passive Vending Machines will display the RFID tag count down on the Scan" +
            "ning Screen and then display the Transaction Summary Screen. If TRUE, Passive Ven" +
            "ding Machines will not display the RFID tag count down on the Scanning Screen or " +
            "the Transaction Summary Screen. Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SilentMode {
            get {
                return ((bool)(this["SilentMode"]));
            }
            set {
                this["SilentMode"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("Enter a URL to enable the Web Catalog Button. When the Web Catalog button is pressed" +
            ", the URL will be accessible within ATR.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CatalogUrl {
            get {
                return ((string)(this["CatalogUrl"]));
            }
            set {
                this["CatalogUrl"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True, with no description attribute. Neither browsable nor categorised.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ReceivePartialDefaultQuantity {
            get {
                return ((bool)(this["ReceivePartialDefaultQuantity"]));
            }
            set {
                this["ReceivePartialDefaultQuantity"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Browsable in the full list, but has no category entry, so
        /// GetCategory returns an empty string.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CribBinLotNoProcess {
            get {
                return ((bool)(this["CribBinLotNoProcess"]));
            }
            set {
                this["CribBinLotNoProcess"] = value;
            }
        }
        
        /// <summary>
        /// Font rebuilt from the default text. It is in neither browsable list, but the eDrawer
        /// category map files it under Formatting. The eDrawer branch of BrowsableProperties
        /// overwrites it with a 17.25-point font on Default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("The font name and size for text throughout the application, but not within the gri" +
            "ds.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 14.25pt")]
        public global::System.Drawing.Font ApplicationFont {
            get {
                return ((global::System.Drawing.Font)(this["ApplicationFont"]));
            }
            set {
                this["ApplicationFont"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Browsable in both lists and filed under Administrative Functions
        /// in both category maps.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, Return Mode is accessible for permitted users to return issued items back" +
            " to the vending machine. If FALSE, Return Mode is not accessible. Default = TRUE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AllowReturns {
            get {
                return ((bool)(this["AllowReturns"]));
            }
            set {
                this["AllowReturns"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False, full list, under Cost Centers Screen. The eDrawer branch of
        /// BrowsableProperties forces it to False on Default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, the Cost Centers Screen displays first if UDFs are required, otherwise o" +
            "nly by pressing the Cost Centers Button. If TRUE, the Cost Centers Screen always" +
            " displays prior to the Issue Mode Screen. Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CostCentersFirst {
            get {
                return ((bool)(this["CostCentersFirst"]));
            }
            set {
                this["CostCentersFirst"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty. Browsable in both lists and filed under Administrative Functions
        /// in both category maps.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("Enter a valid Employee ID, which is used If ATR is unable to identify the user for " +
            "a transaction. If the Employee ID is invalid, these transactions will fail to upl" +
            "oad to the main database. ")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DefaultEmployee {
            get {
                return ((string)(this["DefaultEmployee"]));
            }
            set {
                this["DefaultEmployee"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Full list only, under Passive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, this cabinet will disregard RFID tags that are not assigned to either a Cri" +
            "bBin within this Crib, a Serial ID that is assigned to a CribBin within this Crib" +
            ", or to a Serial ID with this Home Crib. If FALSE, all visible RFID tags will be" +
            " considered in this cabinet. Default = TRUE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool RFIDReportMyTagsOnly {
            get {
                return ((bool)(this["RFIDReportMyTagsOnly"]));
            }
            set {
                this["RFIDReportMyTagsOnly"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True... default False. Browsable in both lists and filed under Passive
        /// Vending Machines in both maps. PassiveOpenOnAuthentication ANDs it with a
        /// passive-machine check.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, the user must press the Open Button to enter the crib. If TRUE, the crib" +
            " is unlocked immediately after authentication.  Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OpenOnAuthentication {
            get {
                return ((bool)(this["OpenOnAuthentication"]));
            }
            set {
                this["OpenOnAuthentication"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, the Issue Mode Screen displays a bin list. If TRUE, the Issue Mode Screen" +
            " displays an item list, which incorporates quantity from all bins with that item" +
            " in this crib. Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ListByItem {
            get {
                return ((bool)(this["ListByItem"]));
            }
            set {
                this["ListByItem"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Cost Centers Screen.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, users are able to modify their default UDFs on the Cost Centers Screen. " +
            "If TRUE, users are unable to change their default UDFs to other values. Default =" +
            " FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LockDefaultUDFs {
            get {
                return ((bool)(this["LockDefaultUDFs"]));
            }
            set {
                this["LockDefaultUDFs"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False, full list, under Formatting. The eDrawer branch of
        /// BrowsableProperties forces it to False on Default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, users can login and perform functions in Disconnected Mode. If TRUE, user" +
            "s cannot login when in Disconnected Mode. Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool StopLoginOnDisconnect {
            get {
                return ((bool)(this["StopLoginOnDisconnect"]));
            }
            set {
                this["StopLoginOnDisconnect"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Full list only, under Administrative Functions.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, users can change their passwords. If FALSE, users cannot change their passw" +
            "ords.  Default = TRUE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AllowChangePin {
            get {
                return ((bool)(this["AllowChangePin"]));
            }
            set {
                this["AllowChangePin"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Browsable only in the full list, yet filed under Administrative
        /// Functions in both category maps. The eDrawer branch forces it to True on Default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, Setup Mode is accessible for permitted users to do basic setup functions." +
            " If FALSE, Setup Mode is not accessible. Default = TRUE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AllowSetupMode {
            get {
                return ((bool)(this["AllowSetupMode"]));
            }
            set {
                this["AllowSetupMode"] = value;
            }
        }
        
        /// <summary>
        /// First of six parallel Boolean flags, HideUser1 to HideUser6, all default False. All six
        /// are in the full list and under Cost Centers Screen.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, User 1 displays on the Cost Centers Screen. If TRUE, User 1 is hidden on" +
            " the Cost Centers Screen. Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HideUser1 {
            get {
                return ((bool)(this["HideUser1"]));
            }
            set {
                this["HideUser1"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Same treatment as HideUser1: full list, Cost Centers Screen.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, User 2 displays on the Cost Centers Screen. If TRUE, User 2 is hidden on" +
            " the Cost Centers Screen. Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HideUser2 {
            get {
                return ((bool)(this["HideUser2"]));
            }
            set {
                this["HideUser2"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Same treatment as HideUser1: full list, Cost Centers Screen.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, User 3 displays on the Cost Centers Screen. If TRUE, User 3 is hidden on" +
            " the Cost Centers Screen. Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HideUser3 {
            get {
                return ((bool)(this["HideUser3"]));
            }
            set {
                this["HideUser3"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Same treatment as HideUser1: full list, Cost Centers Screen.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, User 4 displays on the Cost Centers Screen. If TRUE, User 4 is hidden on" +
            " the Cost Centers Screen. Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HideUser4 {
            get {
                return ((bool)(this["HideUser4"]));
            }
            set {
                this["HideUser4"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Same treatment as HideUser1: full list, Cost Centers Screen.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, User 5 displays on the Cost Centers Screen. If TRUE, User 5 is hidden on" +
            " the Cost Centers Screen. Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HideUser5 {
            get {
                return ((bool)(this["HideUser5"]));
            }
            set {
                this["HideUser5"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Last of the six HideUser flags: full list, Cost Centers Screen.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, User 6 displays on the Cost Centers Screen. If TRUE, User 6 is hidden on" +
            " the Cost Centers Screen. Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HideUser6 {
            get {
                return ((bool)(this["HideUser6"]));
            }
            set {
                this["HideUser6"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Full list only, under Passive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, the RFID Items Out Button is enabled on RFID Cabinets. Pressing this button" +
            " will display the Items Out Screen, which is a listing of items issued from this " +
            "cabinet that have not been returned. If FALSE, the RFID Items Out Button is hidde" +
            "n. Default = TRUE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowRFIDItemsOut {
            get {
                return ((bool)(this["ShowRFIDItemsOut"]));
            }
            set {
                this["ShowRFIDItemsOut"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Full list only, under Passive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, the RFID Details Button is enabled on RFID Cabinets when no one is authent" +
            "icated. Pressing this button will display a listing of RFID tags in this cabinet " +
            "and details on each. If FALSE, the RFID Details Button is hidden. Default = TRUE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowRFIDDetails {
            get {
                return ((bool)(this["ShowRFIDDetails"]));
            }
            set {
                this["ShowRFIDDetails"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Browsable in both lists and filed under Formatting in both
        /// category maps.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, and the ShowLoginList Option is FALSE, the Login Screen will display \"Ple" +
            "ase Scan Your Badge\". If TRUE, and the ShowLoginList Option is FALSE, the user c" +
            "an login by entering their Employee ID and Password. If ShowLoginList is TRUE, th" +
            "is option is inapplicable. Default = FALSE.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowLoginTextInput {
            get {
                return ((bool)(this["ShowLoginTextInput"]));
            }
            set {
                this["ShowLoginTextInput"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, the user is logged out after pressing the Logout Button, or the Timeout O" +
            "ption expires, whichever is first. If TRUE, the user is logged out upon issuing a" +
            "n item(s). Default =  FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LogoutOnIssue {
            get {
                return ((bool)(this["LogoutOnIssue"]));
            }
            set {
                this["LogoutOnIssue"] = value;
            }
        }
        
        /// <summary>
        /// Integer, default 3600, browsable in both lists and filed under Administrative Functions
        /// in both maps. It is named in requireTimerRestartList, so a change on Default restarts
        /// the timed sync at the next Save.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("The amount of time, in seconds, between data downloads. Default = 3600")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3600")]
        public int DownloadInterval {
            get {
                return ((int)(this["DownloadInterval"]));
            }
            set {
                this["DownloadInterval"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Transaction History Screen.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, the Transaction History Screen will display after pressing the Transacti" +
            "on History Button (if the AllowTransHistory Option is TRUE). If TRUE, the Transac" +
            "tion History Screen will display first after logging in.  Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TransHistoryFirst {
            get {
                return ((bool)(this["TransHistoryFirst"]));
            }
            set {
                this["TransHistoryFirst"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Full list only, under Administrative Functions.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, the Transaction History Screen is accessible for users to view their transa" +
            "ction history. If FALSE, the Transaction History Screen is not accessible. Default" +
            " = TRUE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AllowTransHistory {
            get {
                return ((bool)(this["AllowTransHistory"]));
            }
            set {
                this["AllowTransHistory"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Transaction History Screen.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, the Transaction History Screen displays transactions by date. If TRUE, the" +
            " Transaction History Screen groups transactions by Item Group. Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool GroupTransByItemClass {
            get {
                return ((bool)(this["GroupTransByItemClass"]));
            }
            set {
                this["GroupTransByItemClass"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty. Full list only, under Transaction History Screen.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("Enter a message to display every time a user leaves the Transaction History Screen" +
            ". At the end of the message, the user will be prompted with Yes and No Buttons. Y" +
            "es will display the next screen; No will log the user out.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TransactionMessage {
            get {
                return ((string)(this["TransactionMessage"]));
            }
            set {
                this["TransactionMessage"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, the Issue Button text displays \"Issue\". If TRUE, the Issue Button text di" +
            "splays \"Open\".  Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IssueButtonSaysOpen {
            get {
                return ((bool)(this["IssueButtonSaysOpen"]));
            }
            set {
                this["IssueButtonSaysOpen"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Browsable in both lists and filed under Interactive Vending
        /// Machines in both category maps.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, the Enter Item Quantities Screen will populate the quantity for the bin or" +
            " item selected from the Issue Mode Screen. If FALSE, the Enter Item Quantities Sc" +
            "reen will have 0 quantities for all bins or items in the list, regardless of the " +
            "bin or item selected to arrive at that screen. Default = TRUE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TakeScreenSeedQuantity {
            get {
                return ((bool)(this["TakeScreenSeedQuantity"]));
            }
            set {
                this["TakeScreenSeedQuantity"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Interactive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, scanning a bin or item barcode will highlight the bin or item in the gri" +
            "d, then the user must explicitly press the Issue Button.. If TRUE, scanning a bin" +
            " or item barcode will immediately issue the item without confirmation. Default =" +
            " FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RapidScanNoConfirm {
            get {
                return ((bool)(this["RapidScanNoConfirm"]));
            }
            set {
                this["RapidScanNoConfirm"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. The full category map files it under Formatting, but neither
        /// browsable list names it, so IsBrowsable returns false for it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, movement within a grid is done with the scroll bar or Page Up and Page D" +
            "own Buttons. If TRUE, movement can also be done by scrolling through the grid wit" +
            "h a finger, using a gentle swiping motion. Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DragScroll {
            get {
                return ((bool)(this["DragScroll"]));
            }
            set {
                this["DragScroll"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Passive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, this option is inapplicable and follows the SilentMode Option designatio" +
            "n. If TRUE, and the SilentMode Option is TRUE, the Transaction Summary Screen wil" +
            "l display in Silent Mode without pressing the Show Details Button.  Default = FAL" +
            "SE.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SilentModeShowSummary {
            get {
                return ((bool)(this["SilentModeShowSummary"]));
            }
            set {
                this["SilentModeShowSummary"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True, full list, under Administrative Functions. Changing it to false
        /// on Default raises a Yes/No warning in SettingChangingEventHandler, and answering No
        /// cancels the change.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, license notifications will display on ATR after each unsuccessful license" +
            " check. If FALSE, no notification will display regarding licenses, however, ATR w" +
            "ill remain silently disconnected from the database. In either case, no transactio" +
            "ns will be uploaded until the license is corrected. Default = TRUE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NotifyOnLicenseExpiry {
            get {
                return ((bool)(this["NotifyOnLicenseExpiry"]));
            }
            set {
                this["NotifyOnLicenseExpiry"] = value;
            }
        }
        
        /// <summary>
        /// Integer, default 2000. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("The amount of time, in milliseconds, before the application\'s pings will time out." +
            " If the ping does not return in this amount of time, the application will go into" +
            " disconnected mode. Default = 2000")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000")]
        public int PingTimeout {
            get {
                return ((int)(this["PingTimeout"]));
            }
            set {
                this["PingTimeout"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, the application will query the database on pings. If FALSE, the applicati" +
            "on will only query the data portal on pings. Default = TRUE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PingReachesDb {
            get {
                return ((bool)(this["PingReachesDb"]));
            }
            set {
                this["PingReachesDb"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Full list only, under Administrative Functions.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, the Select PO and Reset PO Buttons on the Receive Screen are visible. If F" +
            "ALSE, the Select PO and Reset PO Buttons on the Receive Screen are hidden. Default" +
            " = TRUE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ReceiveByPO {
            get {
                return ((bool)(this["ReceiveByPO"]));
            }
            set {
                this["ReceiveByPO"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Passive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, issuing expendable items from RFID cabinets maintains the RFID associati" +
            "on. If TRUE, issuing expendable items from RFID cabinets unassigns the RFID tag se" +
            "en. Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RFIDUnassignExpendableOnISSUE {
            get {
                return ((bool)(this["RFIDUnassignExpendableOnISSUE"]));
            }
            set {
                this["RFIDUnassignExpendableOnISSUE"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Interactive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, items are issued from the selected bin or item. If TRUE, items are issue" +
            "d from rework bins before new bins. Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool VendReworkedFirst {
            get {
                return ((bool)(this["VendReworkedFirst"]));
            }
            set {
                this["VendReworkedFirst"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, after authenticating the user will see the Favorites Button on the Issue " +
            "Mode screen, which will display their top 10 issued items that are available in th" +
            "is crib. If FALSE, no Favorites Button will display. Default = TRUE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AllowFavorites {
            get {
                return ((bool)(this["AllowFavorites"]));
            }
            set {
                this["AllowFavorites"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, the Item Info Button will display any valid links. Valid links are 125KB o" +
            "r smaller and one of the following file types: BMP, DOC, GIF, HTML, JPG, PDF, PNG" +
            ", RTF or XLS. If FALSE, the Item Info Button will not display. Default = TRUE.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AllowItemInfo {
            get {
                return ((bool)(this["AllowItemInfo"]));
            }
            set {
                this["AllowItemInfo"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Formatting, next to the other view
        /// options.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, Grid View is the default view for the Issue Screen. If TRUE, Card View is" +
            " the default view for the Issue Screen. If the AllowCardView option is FALSE, thi" +
            "s option is inapplicable. Default = FALSE.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CardViewDefault {
            get {
                return ((bool)(this["CardViewDefault"]));
            }
            set {
                this["CardViewDefault"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, Grid View is the default view for the Issue Screen. If TRUE, Carousel Vie" +
            "w is the default view for the Issue Screen. If the AllowCarouselView option is FAL" +
            "SE or the CardViewDefault option is TRUE, this option is inapplicable. Default = F" +
            "ALSE.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CarouselViewDefault {
            get {
                return ((bool)(this["CarouselViewDefault"]));
            }
            set {
                this["CarouselViewDefault"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, Card View is not available to display. If TRUE, Card View is accessible a" +
            "nd will display the first available image link on each card.  Default = FALSE.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AllowCardView {
            get {
                return ((bool)(this["AllowCardView"]));
            }
            set {
                this["AllowCardView"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, Carousel View is not available to display. If TRUE, Carousel View is acce" +
            "ssible and will display the first available image link on each card. Default = FA" +
            "LSE.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AllowCarouselView {
            get {
                return ((bool)(this["AllowCarouselView"]));
            }
            set {
                this["AllowCarouselView"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, Grid View is available to display. If FALSE, Grid View is not available to" +
            " display. If the AllowCardView, AllowCarouseView and AllowGridView options are all" +
            " FALSE, AllowGridView will display as if TRUE. Default = TRUE.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AllowGridView {
            get {
                return ((bool)(this["AllowGridView"]));
            }
            set {
                this["AllowGridView"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, the Issue Mode Screen will display. If TRUE, the Issue Mode – Favorites S" +
            "creen will display with the user’s filtered list. If the AllowFavorites option is" +
            " FALSE, this option is inapplicable. Default = FALSE.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FavoritesFirst {
            get {
                return ((bool)(this["FavoritesFirst"]));
            }
            set {
                this["FavoritesFirst"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, no event log message will be written when ATR is closed. If TRUE, an even" +
            "t log message (ATR Closed, Crib [Crib], Escape Key Pressed) is written when ATR i" +
            "s closed (when the Escape Key is pressed or after an automatic or forced restart)" +
            ". Default = FALSE.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LogShutdown {
            get {
                return ((bool)(this["LogShutdown"]));
            }
            set {
                this["LogShutdown"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, an event log message (ATR Started, Crib [Crib], Last Reports [DateTime] El" +
            "apsed Down Time [TimeSpan]) will be written when ATR initializes in Connected Mod" +
            "e. If FALSE, no event log message will be written when ATR initializes in Connect" +
            "ed Mode. Default = TRUE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool LogStartup {
            get {
                return ((bool)(this["LogStartup"]));
            }
            set {
                this["LogStartup"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Passive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, no event log messages will be written when an Employee logs into ATR on" +
            " a passive device. If TRUE, event log messages (Crib [Crib] enter employee [Emplo" +
            "yee Name] - No Transaction; Crib [Crib] Employee Enter [Employee Name]) will be " +
            "written for passive devices when Employees enter the crib, or when they exit with" +
            " no transaction. Default = FALSE.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RFIDLogEmployees {
            get {
                return ((bool)(this["RFIDLogEmployees"]));
            }
            set {
                this["RFIDLogEmployees"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Passive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, no event log message is written when an Employee unlocks a passive device" +
            ". If TRUE, an event log message (Crib [Crib] Employee Unlock [Employee Name]) is w" +
            "ritten when an Employee unlocks a passive device. Default = FALSE.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RFIDLogUnlock {
            get {
                return ((bool)(this["RFIDLogUnlock"]));
            }
            set {
                this["RFIDLogUnlock"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False, full list, under Passive Vending Machines. The eDrawer branch of
        /// BrowsableProperties sets it to false on Default before saving.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, the system does not check the main database for a trigger for access int" +
            "o the cabinet.  If TRUE, the system does check the main database for a trigger to" +
            " access the cabinet.  Default=FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LetTriggerCheckAccess {
            get {
                return ((bool)(this["LetTriggerCheckAccess"]));
            }
            set {
                this["LetTriggerCheckAccess"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty. Full list only, under Interactive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If blank, no event log message will be written. If text is entered, that text is w" +
            "ritten to the event log with the action \"Stockout\" anytime a user single-clicks " +
            "a line on the Issue Mode Screen of an interactive device that has less than the d" +
            "efault issue quantity available. ")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string StoreStockoutsInEventLog {
            get {
                return ((string)(this["StoreStockoutsInEventLog"]));
            }
            set {
                this["StoreStockoutsInEventLog"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Interactive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, no record will be posted to the Events Table on stockouts. If TRUE, ATR " +
            "will write to the Events Table when the Employee single clicks on a line item on" +
            " the Issue Mode Screen that has less quantity than the default issue quantity. De" +
            "fault = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RecordStockouts {
            get {
                return ((bool)(this["RecordStockouts"]));
            }
            set {
                this["RecordStockouts"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Passive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, the Open Button will display on the Transaction Summary Screen and the Is" +
            "sue Mode Screen after the initial unlock. If TRUE, the Open Button will not displ" +
            "ay on the Transaction Summary Screen and the Issue Mode Screen after the initial " +
            "unlock.  Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DisableOpenAfterIssue {
            get {
                return ((bool)(this["DisableOpenAfterIssue"]));
            }
            set {
                this["DisableOpenAfterIssue"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, item restrictions are only honored for specific bins on Interactive Machi" +
            "nes. If TRUE, and the Employee lacks access to at least one item in an RFID Devic" +
            "e or behind one MultiStore door, then the employee is denied access to the entire" +
            " RFID Crib or MultiStore door, respectively. Default = FALSE.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnforceDoorRestrictions {
            get {
                return ((bool)(this["EnforceDoorRestrictions"]));
            }
            set {
                this["EnforceDoorRestrictions"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty. Browsable only in the full list, but filed under Formatting in
        /// both category maps. The CardLine choices offer the literal value "AltDescField" as a
        /// card field.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If blank, no Alternate Description Column will display. If a valid INVENTRY (Item" +
            ") Custom Field Name is entered, it will display on the Issue Mode, Return Mode, T" +
            "ransaction Summary and Transaction History Screens. Default = Blank. ")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AltDescField {
            get {
                return ((string)(this["AltDescField"]));
            }
            set {
                this["AltDescField"] = value;
            }
        }
        
        /// <summary>
        /// Integer, default 0. Browsable in both lists and filed under Interactive Vending Machines
        /// in both maps.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If 0, the Enter Quantities Screen will not timeout. If a value is entered, in secon" +
            "ds, the Enter Quantities Screen will timeout in this many seconds. Default = 0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TakeScreenTimeout {
            get {
                return ((int)(this["TakeScreenTimeout"]));
            }
            set {
                this["TakeScreenTimeout"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Browsable in both lists and filed under Interactive Vending
        /// Machines in both maps, next to TakeScreenTimeout.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, the Enter Quantities Screen will not book transactions when this screen t" +
            "imes out. If TRUE, the Enter Quantities Screen will book transactions when this s" +
            "creen times out. If the TakeScreenTimeout option is 0, this option is inapplicabl" +
            "e. Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TakeScreenBookOnTimeout {
            get {
                return ((bool)(this["TakeScreenBookOnTimeout"]));
            }
            set {
                this["TakeScreenBookOnTimeout"] = value;
            }
        }
        
        /// <summary>
        /// Integer, default 50. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("The maximum number of transactions per batch that will be uploaded to the main dat" +
            "abase at Logout or on the Upload Interval.  Default = 50.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int BatchUpload {
            get {
                return ((int)(this["BatchUpload"]));
            }
            set {
                this["BatchUpload"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Passive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, items on the Items Out Screen with a zero plant quantity will display th" +
            "e Last Employee for that RFID tag. If TRUE, items on the Items Out Screen with a z" +
            "ero plant quantity will not display an Employee for that item. Default = FALSE. ")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ItemsOutHideZPQName {
            get {
                return ((bool)(this["ItemsOutHideZPQName"]));
            }
            set {
                this["ItemsOutHideZPQName"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Passive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, the Items Out Screen will default to My Items Out when a user is authent" +
            "icated. If TRUE, the Items Out Screen will default to My Items Out and All Cribs " +
            "when a user is authenticated. Default = FALSE. ")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ItemsOutAllCribsDefault {
            get {
                return ((bool)(this["ItemsOutAllCribsDefault"]));
            }
            set {
                this["ItemsOutAllCribsDefault"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If blank, no Notes Button will appear. If text is entered, a Notes Button will appe" +
            "ar once a user is authenticated and when pressed the notes instructions will appe" +
            "ar and the user can enter a note. This note will be posted to the event log with " +
            "the Crib, Note and Employee ID. Default = blank. ")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NotesInstructions {
            get {
                return ((string)(this["NotesInstructions"]));
            }
            set {
                this["NotesInstructions"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False, with no description attribute. Neither browsable nor
        /// categorised.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RFIDUpdateLastSeenHistory {
            get {
                return ((bool)(this["RFIDUpdateLastSeenHistory"]));
            }
            set {
                this["RFIDUpdateLastSeenHistory"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Passive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If False, Return Transactions display on the Transaction Summary Screen and are boo" +
            "ked to the main database.  If True, no Return Transactions are displayed or booked" +
            " to the main database.  Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SuppressReturns {
            get {
                return ((bool)(this["SuppressReturns"]));
            }
            set {
                this["SuppressReturns"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, the grid is disabled and entries cannot be selected.  If FALSE, the grid i" +
            "s enabled and entries can be selected.  Default = FALSE.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DisableCostCenterGrid {
            get {
                return ((bool)(this["DisableCostCenterGrid"]));
            }
            set {
                this["DisableCostCenterGrid"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, the Please Scan Your Badge Screen will display either in red or green in co" +
            "ordination with the Items Out Icon. If FALSE, the Please Scan Your Badge Screen wi" +
            "ll not be color coded.  Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HighVisibility {
            get {
                return ((bool)(this["HighVisibility"]));
            }
            set {
                this["HighVisibility"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, a tooltip will display for any non-expendable tool to remind the user to " +
            "return it before the checkout time limit. If FALSE, no tooltip is available. Defa" +
            "ult = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CheckoutTimeLimitReminder {
            get {
                return ((bool)(this["CheckoutTimeLimitReminder"]));
            }
            set {
                this["CheckoutTimeLimitReminder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True, with no description attribute. Neither browsable nor categorised.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EnableSpeech {
            get {
                return ((bool)(this["EnableSpeech"]));
            }
            set {
                this["EnableSpeech"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Administrative Functions.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If False, the ReIssue button will not appear on the screen.  If True the ReIssue but" +
            "ton will appear on the screen.  Default = False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AllowReissues {
            get {
                return ((bool)(this["AllowReissues"]));
            }
            set {
                this["AllowReissues"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Neither browsable nor categorised.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ATRTransSecurity {
            get {
                return ((bool)(this["ATRTransSecurity"]));
            }
            set {
                this["ATRTransSecurity"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Neither browsable nor categorised.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CribSecurity {
            get {
                return ((bool)(this["CribSecurity"]));
            }
            set {
                this["CribSecurity"] = value;
            }
        }
        
        /// <summary>
        /// String, browsable in the full list and filed under Formatting in both maps. GetChoices
        /// offers _StyleList for it, which stays null until SetStyles runs. The eDrawer branch of
        /// BrowsableProperties sets "Sharp" on Default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("To change the ATR skin select from the drop down menu.  Default = London Liquid Sky" +
            "")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("London Liquid Sky")]
        public string SkinStyle {
            get {
                return ((string)(this["SkinStyle"]));
            }
            set {
                this["SkinStyle"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If True, all checkout records for authenticated employee will show in the list.  If" +
            " False, only this cribs checkout records for authenticated employee will show in" +
            " the list.  Default = True ")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ReissueAllCribsDefault {
            get {
                return ((bool)(this["ReissueAllCribsDefault"]));
            }
            set {
                this["ReissueAllCribsDefault"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If False, only employees from the current site will show in the list.  If True, th" +
            "en all employees from the group site id will show in the list.  Default = False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowAllSites {
            get {
                return ((bool)(this["ShowAllSites"]));
            }
            set {
                this["ShowAllSites"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If False a door will not open when a Serialized tool is returned unusable to an int" +
            "eractive vending machine.  If True, a door will open if a Serialized tool is retu" +
            "rned unusable.  Default = False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ScrapReturnOpensBin {
            get {
                return ((bool)(this["ScrapReturnOpensBin"]));
            }
            set {
                this["ScrapReturnOpensBin"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Browsable in the full list, with no category entry;
        /// LimitItemsForWorkOrder is listed next to it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, the Scanning of a work order will not register on the ATR.  If TRUE, the" +
            " scanning of a work order will display the user assigned to the work order.  NOTE" +
            ": A labor record is required for this function to work correctly.  Default = FALSE" +
            "")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AllowWorkOrders {
            get {
                return ((bool)(this["AllowWorkOrders"]));
            }
            set {
                this["AllowWorkOrders"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, the item list when scanning a work order will show all items in the vendin" +
            "g unit.  If TRUE, the item list will be limited to only items on the work order.  " +
            "Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LimitItemsForWorkOrder {
            get {
                return ((bool)(this["LimitItemsForWorkOrder"]));
            }
            set {
                this["LimitItemsForWorkOrder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, the user must scan the scan-code number for the amounts to fill out the r" +
            "eceive screen.  If TRUE the user must scan the packing list number for the amount" +
            "s to fill out on the receive screen.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReceiveByASNPackingListNumber {
            get {
                return ((bool)(this["ReceiveByASNPackingListNumber"]));
            }
            set {
                this["ReceiveByASNPackingListNumber"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Passive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("Tooltip - If FALSE, the print button will not be visible on the Items Out Screen. " +
            " If TRUE, the print button will be visible on the Items Out Screen.  Default=FALS" +
            "E ")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PrintItemsOut {
            get {
                return ((bool)(this["PrintItemsOut"]));
            }
            set {
                this["PrintItemsOut"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Passive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, no login credentials are required to print.  If TRUE, login credentials a" +
            "re required to print.  Default = FALSE ")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PrintItemsOutRequiresCredentials {
            get {
                return ((bool)(this["PrintItemsOutRequiresCredentials"]));
            }
            set {
                this["PrintItemsOutRequiresCredentials"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If FALSE, employees with the Default Site ID will display in the login list. If TR" +
            "UE, employees with the Default Site ID will not display in the login list.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HideEmployeeSiteDefault {
            get {
                return ((bool)(this["HideEmployeeSiteDefault"]));
            }
            set {
                this["HideEmployeeSiteDefault"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PrintIssueReceipt {
            get {
                return ((bool)(this["PrintIssueReceipt"]));
            }
            set {
                this["PrintIssueReceipt"] = value;
            }
        }
        
        /// <summary>
        /// First of four alternate-language strings, default empty. GetChoices serves _LanguageList
        /// to each of them by an upper-cased "ALTLANG" prefix test, so a value is a culture name
        /// such as "fr-FR", or empty for "&lt;NONE&gt;". Browsable in the full list, and filed
        /// under Languages in both category maps.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("Select the alternate languages supported at this ATR machine. ")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AltLang1 {
            get {
                return ((string)(this["AltLang1"]));
            }
            set {
                this["AltLang1"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty. Same choices, list and category as AltLang1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("Select the alternate languages supported at this ATR machine. ")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AltLang2 {
            get {
                return ((string)(this["AltLang2"]));
            }
            set {
                this["AltLang2"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty. Same choices, list and category as AltLang1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("Select the alternate languages supported at this ATR machine. ")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AltLang3 {
            get {
                return ((string)(this["AltLang3"]));
            }
            set {
                this["AltLang3"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty. Same choices, list and category as AltLang1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("Select the alternate languages supported at this ATR machine. ")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AltLang4 {
            get {
                return ((string)(this["AltLang4"]));
            }
            set {
                this["AltLang4"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty. GetChoices offers _LanguageList for it by a case-insensitive name
        /// match. Full list, under Languages in both maps.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("Select the default language used at this ATR machine.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DefaultLanguage {
            get {
                return ((string)(this["DefaultLanguage"]));
            }
            set {
                this["DefaultLanguage"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True, with no description attribute. Neither browsable nor categorised.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AllowLimitOverride {
            get {
                return ((bool)(this["AllowLimitOverride"]));
            }
            set {
                this["AllowLimitOverride"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Camera.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("Set this option to True to enable the camera.  Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CaptureImages {
            get {
                return ((bool)(this["CaptureImages"]));
            }
            set {
                this["CaptureImages"] = value;
            }
        }
        
        /// <summary>
        /// Integer, default 500. Full list only, under Camera.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("The amount of time in milliseconds between shots from the camera.  Default = 500")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("500")]
        public int ImageCaptureInterval {
            get {
                return ((int)(this["ImageCaptureInterval"]));
            }
            set {
                this["ImageCaptureInterval"] = value;
            }
        }
        
        /// <summary>
        /// Integer, default 1000. Full list only, under Camera.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("Imagestoragelimit - The maximum number of images that will be stored in the local " +
            "database.  Default = 1000")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int ImageStorageLimit {
            get {
                return ((int)(this["ImageStorageLimit"]));
            }
            set {
                this["ImageStorageLimit"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Neither browsable nor categorised.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FODCrib {
            get {
                return ((bool)(this["FODCrib"]));
            }
            set {
                this["FODCrib"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False, full list, under Administrative Functions. The eDrawer branch of
        /// BrowsableProperties forces it to True on Default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AllowOfflineReturn {
            get {
                return ((bool)(this["AllowOfflineReturn"]));
            }
            set {
                this["AllowOfflineReturn"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False, filed under Administrative Functions in the full map. The
        /// eDrawer branch forces it to True on Default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AllowOfflineEmployeeUpdate {
            get {
                return ((bool)(this["AllowOfflineEmployeeUpdate"]));
            }
            set {
                this["AllowOfflineEmployeeUpdate"] = value;
            }
        }
        
        /// <summary>
        /// Integer, default 60. Neither browsable nor categorised.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int AdaptiveSync {
            get {
                return ((int)(this["AdaptiveSync"]));
            }
            set {
                this["AdaptiveSync"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, ATR will book transactions even if there appears to be a hardware failure." +
            " If FALSE, ATR will not book transactions if there appears to be a hardware failu" +
            "re. Default = TRUE. ")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BookOnHardwareFailure {
            get {
                return ((bool)(this["BookOnHardwareFailure"]));
            }
            set {
                this["BookOnHardwareFailure"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, authentication is required to return items. If FALSE, the return button ap" +
            "pears without authentication, and anyone can return any item checked out of this " +
            "crib. Default = TRUE.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool RequireLoginForReturn {
            get {
                return ((bool)(this["RequireLoginForReturn"]));
            }
            set {
                this["RequireLoginForReturn"] = value;
            }
        }
        
        /// <summary>
        /// Integer, default 0. Neither browsable nor categorised.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ChangeTrackingVersion {
            get {
                return ((int)(this["ChangeTrackingVersion"]));
            }
            set {
                this["ChangeTrackingVersion"] = value;
            }
        }
        
        /// <summary>
        /// Integer, default 1440, under Administrative Functions. It is in requireTimerRestartList.
        /// It joins the full browsable list only if Default.ChangeTracking was true when that list
        /// was first built.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1440")]
        public int FullSyncInterval {
            get {
                return ((int)(this["FullSyncInterval"]));
            }
            set {
                this["FullSyncInterval"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False, neither browsable nor categorised. It is named in
        /// requireTimerRestartList. Its value at the first BrowsableProperties call decides whether
        /// FullSyncInterval is browsable for the rest of the run.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ChangeTracking {
            get {
                return ((bool)(this["ChangeTracking"]));
            }
            set {
                this["ChangeTracking"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Administrative Functions.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SyncOnlyMode {
            get {
                return ((bool)(this["SyncOnlyMode"]));
            }
            set {
                this["SyncOnlyMode"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False, full list, under Log File Options. A change sets
        /// _debugLoggingChanged, and the next Save on Default writes DEBUG or INFO into the log4net
        /// thresholds. ReadLogFileOptions reads the file, not this value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableDebugLogging {
            get {
                return ((bool)(this["EnableDebugLogging"]));
            }
            set {
                this["EnableDebugLogging"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Full list only, under Passive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AllowForeignButton {
            get {
                return ((bool)(this["AllowForeignButton"]));
            }
            set {
                this["AllowForeignButton"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Neither browsable nor categorised.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableRedFlagLimits {
            get {
                return ((bool)(this["EnableRedFlagLimits"]));
            }
            set {
                this["EnableRedFlagLimits"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HideBadgeNumber {
            get {
                return ((bool)(this["HideBadgeNumber"]));
            }
            set {
                this["HideBadgeNumber"] = value;
            }
        }
        
        /// <summary>
        /// Integer, default 500. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("500")]
        public int BarCodeDelay {
            get {
                return ((int)(this["BarCodeDelay"]));
            }
            set {
                this["BarCodeDelay"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UnknownBadgeCreatesEmployee {
            get {
                return ((bool)(this["UnknownBadgeCreatesEmployee"]));
            }
            set {
                this["UnknownBadgeCreatesEmployee"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True, browsable in the full list, with no category. GetChoices matches
        /// this exact, case-sensitive name and returns two Boolean-valued choices: true, and false
        /// labelled "Disable".
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool RedFlagLimitSetting {
            get {
                return ((bool)(this["RedFlagLimitSetting"]));
            }
            set {
                this["RedFlagLimitSetting"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Neither browsable nor categorised.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReturnReasonCodeRequired {
            get {
                return ((bool)(this["ReturnReasonCodeRequired"]));
            }
            set {
                this["ReturnReasonCodeRequired"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Neither browsable nor categorised.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RetUnusableReasonRequired {
            get {
                return ((bool)(this["RetUnusableReasonRequired"]));
            }
            set {
                this["RetUnusableReasonRequired"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Interactive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TakeScreenShoppingList {
            get {
                return ((bool)(this["TakeScreenShoppingList"]));
            }
            set {
                this["TakeScreenShoppingList"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Administrative Functions.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AllowMultiReturns {
            get {
                return ((bool)(this["AllowMultiReturns"]));
            }
            set {
                this["AllowMultiReturns"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Neither browsable nor categorised.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RetScrapReasonRequired {
            get {
                return ((bool)(this["RetScrapReasonRequired"]));
            }
            set {
                this["RetScrapReasonRequired"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowLastLogin {
            get {
                return ((bool)(this["ShowLastLogin"]));
            }
            set {
                this["ShowLastLogin"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Neither browsable nor categorised.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowOpenButtonOnReturn {
            get {
                return ((bool)(this["ShowOpenButtonOnReturn"]));
            }
            set {
                this["ShowOpenButtonOnReturn"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Neither browsable nor categorised.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AllowReturnToLost {
            get {
                return ((bool)(this["AllowReturnToLost"]));
            }
            set {
                this["AllowReturnToLost"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Interactive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LogEmployeeEvent {
            get {
                return ((bool)(this["LogEmployeeEvent"]));
            }
            set {
                this["LogEmployeeEvent"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Interactive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowNonRFIDItemsOut {
            get {
                return ((bool)(this["ShowNonRFIDItemsOut"]));
            }
            set {
                this["ShowNonRFIDItemsOut"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Neither browsable nor categorised.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowLostItems {
            get {
                return ((bool)(this["ShowLostItems"]));
            }
            set {
                this["ShowLostItems"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Interactive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TakeScreenConfirmOverIssue {
            get {
                return ((bool)(this["TakeScreenConfirmOverIssue"]));
            }
            set {
                this["TakeScreenConfirmOverIssue"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowLastNote {
            get {
                return ((bool)(this["ShowLastNote"]));
            }
            set {
                this["ShowLastNote"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowLastCount {
            get {
                return ((bool)(this["ShowLastCount"]));
            }
            set {
                this["ShowLastCount"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LightBarOnBadgeScreen {
            get {
                return ((bool)(this["LightBarOnBadgeScreen"]));
            }
            set {
                this["LightBarOnBadgeScreen"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowCabinetStatus {
            get {
                return ((bool)(this["ShowCabinetStatus"]));
            }
            set {
                this["ShowCabinetStatus"] = value;
            }
        }
        
        /// <summary>
        /// Color name as a string, default "LightGray", full list, under Formatting. GetChoices
        /// offers _colorList for it, which stays null until SetColorList runs.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightGray")]
        public string ItemGhostColor {
            get {
                return ((string)(this["ItemGhostColor"]));
            }
            set {
                this["ItemGhostColor"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BatchEventLogUpload {
            get {
                return ((bool)(this["BatchEventLogUpload"]));
            }
            set {
                this["BatchEventLogUpload"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AllowFlushAndSync {
            get {
                return ((bool)(this["AllowFlushAndSync"]));
            }
            set {
                this["AllowFlushAndSync"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, shows \'Group by Group\' button on the Issue Screen, allowing grouping by ite" +
            "m group. Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowGroupIssueButton {
            get {
                return ((bool)(this["ShowGroupIssueButton"]));
            }
            set {
                this["ShowGroupIssueButton"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Neither browsable nor categorised.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RetSerialStatusUnusableFlag {
            get {
                return ((bool)(this["RetSerialStatusUnusableFlag"]));
            }
            set {
                this["RetSerialStatusUnusableFlag"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Full list only, under Passive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AllowEmployeeRFIDAssignment {
            get {
                return ((bool)(this["AllowEmployeeRFIDAssignment"]));
            }
            set {
                this["AllowEmployeeRFIDAssignment"] = value;
            }
        }
        
        /// <summary>
        /// First of eleven per-status visibility codes, each using the values in _itemsOutChoices:
        /// 1 Show, 0 Show Ghosted, -1 Don't Show. GetItemsOutOption returns this one for
        /// GaugeStatuses.CheckedIn. The default is -1, so checked-in items are hidden. All eleven
        /// are in the full list, under Items Out.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int CheckedInVisibility {
            get {
                return ((int)(this["CheckedInVisibility"]));
            }
            set {
                this["CheckedInVisibility"] = value;
            }
        }
        
        /// <summary>
        /// Visibility code for GaugeStatuses.Inactive, default -1 (Don't Show). Same choices and
        /// category as CheckedInVisibility.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int InactiveVisibility {
            get {
                return ((int)(this["InactiveVisibility"]));
            }
            set {
                this["InactiveVisibility"] = value;
            }
        }
        
        /// <summary>
        /// Visibility code for GaugeStatuses.OutOfService, default -1 (Don't Show).
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int OutOfServiceVisibility {
            get {
                return ((int)(this["OutOfServiceVisibility"]));
            }
            set {
                this["OutOfServiceVisibility"] = value;
            }
        }
        
        /// <summary>
        /// Visibility code for GaugeStatuses.Scrapped, default -1 (Don't Show).
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int ScrappedVisibility {
            get {
                return ((int)(this["ScrappedVisibility"]));
            }
            set {
                this["ScrappedVisibility"] = value;
            }
        }
        
        /// <summary>
        /// Visibility code returned for GaugeStatuses.Assembled, default -1 (Don't Show). The
        /// property name says assembly; the status it maps from is Assembled.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int InAssemblyVisibility {
            get {
                return ((int)(this["InAssemblyVisibility"]));
            }
            set {
                this["InAssemblyVisibility"] = value;
            }
        }
        
        /// <summary>
        /// Visibility code for GaugeStatuses.InCalibration. Its default is 0 (Show Ghosted), one of
        /// only two visibility codes not defaulting to -1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int InCalibrationVisibility {
            get {
                return ((int)(this["InCalibrationVisibility"]));
            }
            set {
                this["InCalibrationVisibility"] = value;
            }
        }
        
        /// <summary>
        /// Visibility code for GaugeStatuses.Lost, default -1 (Don't Show).
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int LostVisibility {
            get {
                return ((int)(this["LostVisibility"]));
            }
            set {
                this["LostVisibility"] = value;
            }
        }
        
        /// <summary>
        /// Visibility code for GaugeStatuses.OffSite, default -1 (Don't Show).
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int OffsiteVisibility {
            get {
                return ((int)(this["OffsiteVisibility"]));
            }
            set {
                this["OffsiteVisibility"] = value;
            }
        }
        
        /// <summary>
        /// Visibility code for GaugeStatuses.InRepair. Its default is 0 (Show Ghosted), like
        /// InCalibrationVisibility.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int InRepairVisibility {
            get {
                return ((int)(this["InRepairVisibility"]));
            }
            set {
                this["InRepairVisibility"] = value;
            }
        }
        
        /// <summary>
        /// Visibility code for GaugeStatuses.Unusable, default -1 (Don't Show).
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int UnusableVisibility {
            get {
                return ((int)(this["UnusableVisibility"]));
            }
            set {
                this["UnusableVisibility"] = value;
            }
        }
        
        /// <summary>
        /// Visibility code for GaugeStatuses.AssemblyCheckout, default -1 (Don't Show).
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int AssemblyCheckOutVisibility {
            get {
                return ((int)(this["AssemblyCheckOutVisibility"]));
            }
            set {
                this["AssemblyCheckOutVisibility"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowCountIndicator {
            get {
                return ((bool)(this["ShowCountIndicator"]));
            }
            set {
                this["ShowCountIndicator"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Interactive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ForceTakeScreenQtyDialog {
            get {
                return ((bool)(this["ForceTakeScreenQtyDialog"]));
            }
            set {
                this["ForceTakeScreenQtyDialog"] = value;
            }
        }
        
        /// <summary>
        /// String, default "DEFAULT". Neither browsable nor categorised.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DEFAULT")]
        public string MyParentSite {
            get {
                return ((string)(this["MyParentSite"]));
            }
            set {
                this["MyParentSite"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list, and the first entry under Payment Kiosk Options.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PaymentKiosk {
            get {
                return ((bool)(this["PaymentKiosk"]));
            }
            set {
                this["PaymentKiosk"] = value;
            }
        }
        
        /// <summary>
        /// Held as text, default "50", not as a number, so any value the options editor accepts is
        /// stored unchecked. Full list, under Payment Kiosk Options.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public string MaxCCBatchSpend {
            get {
                return ((string)(this["MaxCCBatchSpend"]));
            }
            set {
                this["MaxCCBatchSpend"] = value;
            }
        }
        
        /// <summary>
        /// Text rate, default "0.0", paired with Tax1Type. Browsable in the full list, under
        /// Payment Kiosk Options. Its siblings TaxRate2 and TaxRate3 are stored the same way.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.0")]
        public string TaxRate1 {
            get {
                return ((string)(this["TaxRate1"]));
            }
            set {
                this["TaxRate1"] = value;
            }
        }
        
        /// <summary>
        /// Text rate, default "0.0", paired with Tax2Type. Full list, under Payment Kiosk Options.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.0")]
        public string TaxRate2 {
            get {
                return ((string)(this["TaxRate2"]));
            }
            set {
                this["TaxRate2"] = value;
            }
        }
        
        /// <summary>
        /// Text rate, default "0.0", paired with Tax3Type. Full list, under Payment Kiosk Options.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.0")]
        public string TaxRate3 {
            get {
                return ((string)(this["TaxRate3"]));
            }
            set {
                this["TaxRate3"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty, describing the rate in TaxRate1. Full list, under Payment Kiosk
        /// Options.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Tax1Type {
            get {
                return ((string)(this["Tax1Type"]));
            }
            set {
                this["Tax1Type"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty, describing TaxRate2. Full list, under Payment Kiosk Options.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Tax2Type {
            get {
                return ((string)(this["Tax2Type"]));
            }
            set {
                this["Tax2Type"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty, describing TaxRate3. Full list, under Payment Kiosk Options.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Tax3Type {
            get {
                return ((string)(this["Tax3Type"]));
            }
            set {
                this["Tax3Type"] = value;
            }
        }
        
        /// <summary>
        /// String, default "$". Full list, under Payment Kiosk Options, separate from the Currency
        /// code below.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("$")]
        public string CurrencySymbol {
            get {
                return ((string)(this["CurrencySymbol"]));
            }
            set {
                this["CurrencySymbol"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty, filed under Payment Kiosk Options but in neither browsable list.
        /// It is one of the nine names in _cmOnlyOptions, so IsVisibleCentrally returns true for
        /// it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PaymentUrl {
            get {
                return ((string)(this["PaymentUrl"]));
            }
            set {
                this["PaymentUrl"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty. Central-only through _cmOnlyOptions and not browsable, under
        /// Payment Kiosk Options.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PaymentUrlLogin {
            get {
                return ((string)(this["PaymentUrlLogin"]));
            }
            set {
                this["PaymentUrlLogin"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty. Central-only and not browsable. It is the only name for which
        /// IsMasked returns true, by an exact, case-sensitive comparison.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PaymentUrlPassword {
            get {
                return ((string)(this["PaymentUrlPassword"]));
            }
            set {
                this["PaymentUrlPassword"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty. Central-only through _cmOnlyOptions and not browsable, under
        /// Payment Kiosk Options.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PaymentUrlDomain {
            get {
                return ((string)(this["PaymentUrlDomain"]));
            }
            set {
                this["PaymentUrlDomain"] = value;
            }
        }
        
        /// <summary>
        /// Assembly-qualified type name chosen from PaymentAuthorizationChoices, which scans the
        /// application folder for non-abstract IPaymentAuthorizer types. Central-only and not
        /// browsable, under Payment Kiosk Options.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PaymentAuthorization {
            get {
                return ((string)(this["PaymentAuthorization"]));
            }
            set {
                this["PaymentAuthorization"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty. Central-only through _cmOnlyOptions and not browsable, under
        /// Payment Kiosk Options.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TokenizerClientId {
            get {
                return ((string)(this["TokenizerClientId"]));
            }
            set {
                this["TokenizerClientId"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty. Central-only through _cmOnlyOptions and not browsable, under
        /// Payment Kiosk Options.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TokenizerUrl {
            get {
                return ((string)(this["TokenizerUrl"]));
            }
            set {
                this["TokenizerUrl"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty. Central-only through _cmOnlyOptions and not browsable, under
        /// Payment Kiosk Options.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ZipCode {
            get {
                return ((string)(this["ZipCode"]));
            }
            set {
                this["ZipCode"] = value;
            }
        }
        
        /// <summary>
        /// Serial port name, default empty. It is browsable in the full list, yet IsReadOnly
        /// reports it as read-only. GetChoices fetches the port list from
        /// MachineManagement.Utilities each time it is asked.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CardReaderComport {
            get {
                return ((string)(this["CardReaderComport"]));
            }
            set {
                this["CardReaderComport"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty. The last central-only name in _cmOnlyOptions; not browsable.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MerchantId {
            get {
                return ((string)(this["MerchantId"]));
            }
            set {
                this["MerchantId"] = value;
            }
        }
        
        /// <summary>
        /// Currency code, default "USD". GetChoices offers exactly USD and CAD for it, building a
        /// new array on each call. Full list, under Payment Kiosk Options.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("USD")]
        public string Currency {
            get {
                return ((string)(this["Currency"]));
            }
            set {
                this["Currency"] = value;
            }
        }

        /// <summary>
        /// String, default empty. Neither browsable nor categorised.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DefaultEmailAddress {
            get {
                return ((string)(this["DefaultEmailAddress"]));
            }
            set {
                this["DefaultEmailAddress"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AllowLogoutWhileOpen {
            get {
                return ((bool)(this["AllowLogoutWhileOpen"]));
            }
            set {
                this["AllowLogoutWhileOpen"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Passive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LocalItemsOutOnly {
            get {
                return ((bool)(this["LocalItemsOutOnly"]));
            }
            set {
                this["LocalItemsOutOnly"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty. Neither browsable nor categorised.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MySiteId {
            get {
                return ((string)(this["MySiteId"]));
            }
            set {
                this["MySiteId"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Neither browsable nor categorised.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SiteDeactivated {
            get {
                return ((bool)(this["SiteDeactivated"]));
            }
            set {
                this["SiteDeactivated"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AllowAdjustTempBins {
            get {
                return ((bool)(this["AllowAdjustTempBins"]));
            }
            set {
                this["AllowAdjustTempBins"] = value;
            }
        }
        
        /// <summary>
        /// Printer name, default empty, under RFID Printing. It is browsable but reported
        /// read-only. GetChoices offers "&lt;NONE&gt;" followed by each installed printer, through
        /// PrinterChoices.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RFIDPrinter {
            get {
                return ((string)(this["RFIDPrinter"]));
            }
            set {
                this["RFIDPrinter"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Full list only, under Passive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SilentModeAllowDetails {
            get {
                return ((bool)(this["SilentModeAllowDetails"]));
            }
            set {
                this["SilentModeAllowDetails"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty. Full list only, under RFID Printing.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DefaultRfidPrintReport {
            get {
                return ((string)(this["DefaultRfidPrintReport"]));
            }
            set {
                this["DefaultRfidPrintReport"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReceiveScreenImages {
            get {
                return ((bool)(this["ReceiveScreenImages"]));
            }
            set {
                this["ReceiveScreenImages"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty. Full list only, under Passive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If text is supplied, ATR will place this text in a yes/no dialog and require confir" +
            "mation before unlocking the door/drawer of a passive issue device.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UnlockPrompt {
            get {
                return ((string)(this["UnlockPrompt"]));
            }
            set {
                this["UnlockPrompt"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Formatting, next to RemoveRestrictedItems.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("When True, items or bins that are unavailable to the current user will be removed f" +
            "rom the Issue screen.  When False (Default), the items will continue to display a" +
            "s ghosted.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HideRestrictedItems {
            get {
                return ((bool)(this["HideRestrictedItems"]));
            }
            set {
                this["HideRestrictedItems"] = value;
            }
        }
        
        /// <summary>
        /// Integer, default 0, full list, under Card View Fields. GetChoices offers the integer
        /// values 0, 2, 4, 8 and 12, where 0 is labelled as leaving the count to the application.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("Allows users to determine the number of cards that displays on the issue screen whe" +
            "n in card view. Default = 0 (Typically 6 with 800x600 screen resolution). Max is " +
            "limited by physical screen size, etc.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int NumberOfCards {
            get {
                return ((int)(this["NumberOfCards"]));
            }
            set {
                this["NumberOfCards"] = value;
            }
        }
        
        /// <summary>
        /// Integer, default 10. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int NumberOfFavorites {
            get {
                return ((int)(this["NumberOfFavorites"]));
            }
            set {
                this["NumberOfFavorites"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty, full list, under Formatting. The CardLine choices offer the
        /// literal value "AltBinDesc" as a card field.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AltBinDesc {
            get {
                return ((string)(this["AltBinDesc"]));
            }
            set {
                this["AltBinDesc"] = value;
            }
        }
        
        /// <summary>
        /// Integer, default 0. Full list only, under RFID Printing, with PrinterYOffset.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int PrinterXOffset {
            get {
                return ((int)(this["PrinterXOffset"]));
            }
            set {
                this["PrinterXOffset"] = value;
            }
        }
        
        /// <summary>
        /// Integer, default 0. Full list only, under RFID Printing.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int PrinterYOffset {
            get {
                return ((int)(this["PrinterYOffset"]));
            }
            set {
                this["PrinterYOffset"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Passive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WarnOnForeignTagReturn {
            get {
                return ((bool)(this["WarnOnForeignTagReturn"]));
            }
            set {
                this["WarnOnForeignTagReturn"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Administrative Functions.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AllowToolbags {
            get {
                return ((bool)(this["AllowToolbags"]));
            }
            set {
                this["AllowToolbags"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableSearchByKeyword {
            get {
                return ((bool)(this["EnableSearchByKeyword"]));
            }
            set {
                this["EnableSearchByKeyword"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Interactive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShoppingCartIssue {
            get {
                return ((bool)(this["ShoppingCartIssue"]));
            }
            set {
                this["ShoppingCartIssue"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DisableSuggestedToolbag {
            get {
                return ((bool)(this["DisableSuggestedToolbag"]));
            }
            set {
                this["DisableSuggestedToolbag"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False, neither browsable nor categorised. The CardLine choices
        /// separately offer a "BinComments" field value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowBinComments {
            get {
                return ((bool)(this["ShowBinComments"]));
            }
            set {
                this["ShowBinComments"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("When True, a pop up message will display confirming the current lot number being i" +
            "ssued and the expiration date of that lot.  Default = False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IssueLotConfirmation {
            get {
                return ((bool)(this["IssueLotConfirmation"]));
            }
            set {
                this["IssueLotConfirmation"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Browsable in the full list, with no category entry;
        /// ForceKitInspectionOnIssue is listed next to it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ForceKitInspection {
            get {
                return ((bool)(this["ForceKitInspection"]));
            }
            set {
                this["ForceKitInspection"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableItemCrossReferenceLookup {
            get {
                return ((bool)(this["EnableItemCrossReferenceLookup"]));
            }
            set {
                this["EnableItemCrossReferenceLookup"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("When set to True, the time it took to complete the checklist will be recorded in " +
            " the transaction details. Default = False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RecordChecklistDuration {
            get {
                return ((bool)(this["RecordChecklistDuration"]));
            }
            set {
                this["RecordChecklistDuration"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ChecklistAfterOpen {
            get {
                return ((bool)(this["ChecklistAfterOpen"]));
            }
            set {
                this["ChecklistAfterOpen"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If False a door will not open when an item is returned in repair to an interactive" +
            " vending machine.  If True, a door will open if an item is returned in repair.  D" +
            "efault = False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool InRepairReturnOpensBin {
            get {
                return ((bool)(this["InRepairReturnOpensBin"]));
            }
            set {
                this["InRepairReturnOpensBin"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Neither browsable nor categorised.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AllowIssueInactiveGauge {
            get {
                return ((bool)(this["AllowIssueInactiveGauge"]));
            }
            set {
                this["AllowIssueInactiveGauge"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default True. Full list only, under Administrative Functions.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DownloadLinkedFiles {
            get {
                return ((bool)(this["DownloadLinkedFiles"]));
            }
            set {
                this["DownloadLinkedFiles"] = value;
            }
        }
        
        /// <summary>
        /// Card field token, default "Item". It is one of the five CardLine settings that
        /// GetChoices serves with the same fifteen-entry list, chosen by a substring test for
        /// "CardLine". Full list, under Card View Fields.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Item")]
        public string CardLine1Field1 {
            get {
                return ((string)(this["CardLine1Field1"]));
            }
            set {
                this["CardLine1Field1"] = value;
            }
        }
        
        /// <summary>
        /// Card field token, default "Qty". It shares the CardLine choice list and the Card View
        /// Fields category.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Qty")]
        public string CardLine1Field2 {
            get {
                return ((string)(this["CardLine1Field2"]));
            }
            set {
                this["CardLine1Field2"] = value;
            }
        }
        
        /// <summary>
        /// Card field token, default "Description1". It shares the CardLine choice list and the
        /// Card View Fields category.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Description1")]
        public string CardLine2 {
            get {
                return ((string)(this["CardLine2"]));
            }
            set {
                this["CardLine2"] = value;
            }
        }
        
        /// <summary>
        /// Integer, default 75. GetChoices offers 0 (hide the image), 25, 50 and 75. Full list,
        /// under Card View Fields.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("75")]
        public int CardImageSize {
            get {
                return ((int)(this["CardImageSize"]));
            }
            set {
                this["CardImageSize"] = value;
            }
        }
        
        /// <summary>
        /// Card field token, default "Comments". It shares the CardLine choice list and the Card
        /// View Fields category.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Comments")]
        public string CardLine3 {
            get {
                return ((string)(this["CardLine3"]));
            }
            set {
                this["CardLine3"] = value;
            }
        }
        
        /// <summary>
        /// Card field token, default "Description2". It shares the CardLine choice list and the
        /// Card View Fields category.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Description2")]
        public string CardLine4 {
            get {
                return ((string)(this["CardLine4"]));
            }
            set {
                this["CardLine4"] = value;
            }
        }
        
        /// <summary>
        /// String, default "None". GetChoices builds its two choices from the
        /// ThirdPartyAuthorize.ThirdParty enum names None and CEPA, so a stored value must equal
        /// one of those names. Full list, under Third Party Authorization.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string ThirdPartyAuthorization {
            get {
                return ((string)(this["ThirdPartyAuthorization"]));
            }
            set {
                this["ThirdPartyAuthorization"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty. Full list only, under Third Party Authorization.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ThirdPartyUrl {
            get {
                return ((string)(this["ThirdPartyUrl"]));
            }
            set {
                this["ThirdPartyUrl"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty. Full list only, under Third Party Authorization.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ThirdPartyToken {
            get {
                return ((string)(this["ThirdPartyToken"]));
            }
            set {
                this["ThirdPartyToken"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ForceKitInspectionOnIssue {
            get {
                return ((bool)(this["ForceKitInspectionOnIssue"]));
            }
            set {
                this["ForceKitInspectionOnIssue"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ItemsOutHomeScreen {
            get {
                return ((bool)(this["ItemsOutHomeScreen"]));
            }
            set {
                this["ItemsOutHomeScreen"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Administrative Functions.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, Stock Mode is accessible for permitted users to stock product. If FALSE, S" +
            "tock Mode is not accessible.  Default = FALSE ")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AllowStock {
            get {
                return ((bool)(this["AllowStock"]));
            }
            set {
                this["AllowStock"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Administrative Functions.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AdminScreenOnLogin {
            get {
                return ((bool)(this["AdminScreenOnLogin"]));
            }
            set {
                this["AdminScreenOnLogin"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Passive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableToolScan {
            get {
                return ((bool)(this["EnableToolScan"]));
            }
            set {
                this["EnableToolScan"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Neither browsable nor categorised.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseExtendedItemAccessCodes {
            get {
                return ((bool)(this["UseExtendedItemAccessCodes"]));
            }
            set {
                this["UseExtendedItemAccessCodes"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Browsable in the full list, with no category entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FastVend {
            get {
                return ((bool)(this["FastVend"]));
            }
            set {
                this["FastVend"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty, full list, under Remote Vending. IsRemoteVendingEnabled treats an
        /// empty value as disabling remote vending.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("Location where broker that enables communication between ATR and Mobile is installed" +
            ".")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MqttBrokerUrl {
            get {
                return ((string)(this["MqttBrokerUrl"]));
            }
            set {
                this["MqttBrokerUrl"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty, full list, under Remote Vending. IsRemoteVendingEnabled also
        /// needs it to be non-empty.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("Key required for ATR to receive messages from Mobile.  Please see administrator to ch" +
            "ange this value.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MqttBrokerKey {
            get {
                return ((string)(this["MqttBrokerKey"]));
            }
            set {
                this["MqttBrokerKey"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty, full list, under Remote Vending. IsRemoteVendingEnabled also
        /// needs it to be non-empty.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("Enables communication between ATR and Mobile.  Should be same API URL that is used f" +
            "or Mobile in the environment.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CMMobileApiUrl {
            get {
                return ((string)(this["CMMobileApiUrl"]));
            }
            set {
                this["CMMobileApiUrl"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False, full list, under Remote Vending. Setting it to True alone is not
        /// enough: IsRemoteVendingEnabled also needs the three remote-vending strings above to be
        /// set.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If TRUE, allows remote vending from ATR using CM Mobile NG app. Installation of MQTT" +
            " broker and additional configuration of environment is required for this feature." +
            " Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RemoteVending {
            get {
                return ((bool)(this["RemoteVending"]));
            }
            set {
                this["RemoteVending"] = value;
            }
        }
        
        /// <summary>
        /// Integer code, default 0, full list, under Passive Vending Machines. GetChoices matches
        /// its name case-insensitively and offers 0 (disallow), 1 (no confirmation) and 2 (require
        /// confirmation).
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int AllowTransDispute {
            get {
                return ((int)(this["AllowTransDispute"]));
            }
            set {
                this["AllowTransDispute"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Administrative Functions.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("If True, the Close all POs button is available during the Receive Mode for users to" +
            " select to close all POs at once, rather than one at a time. If False, POs must b" +
            "e closed one at a time. Default = FALSE")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AllowCloseAllPOs {
            get {
                return ((bool)(this["AllowCloseAllPOs"]));
            }
            set {
                this["AllowCloseAllPOs"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty. Full list, and the only entry under Third Party Vending
        /// Controller.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string VendingPLCAddress {
            get {
                return ((string)(this["VendingPLCAddress"]));
            }
            set {
                this["VendingPLCAddress"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty. Full list only, under Passive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("Message to display when Cabinet is opened")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CabinetOpenText {
            get {
                return ((string)(this["CabinetOpenText"]));
            }
            set {
                this["CabinetOpenText"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty. Full list only, under Passive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("Message to display when Cabinet is unlocked")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CabinetUnlockText {
            get {
                return ((string)(this["CabinetUnlockText"]));
            }
            set {
                this["CabinetUnlockText"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty. Full list only, under Administrative Functions.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("Folder name containing layouts in /ATR/layouts path of webservice")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ScreenLayoutFolder {
            get {
                return ((string)(this["ScreenLayoutFolder"]));
            }
            set {
                this["ScreenLayoutFolder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Passive Vending Machines.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("When True, a yes/no prompt is shown on login if the user has any tools checked out." +
            " If Yes is indicated the user can select tools that are unusable prior to opening" +
            " the machine. (Default=False)")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SelectUnusablesOnLogin {
            get {
                return ((bool)(this["SelectUnusablesOnLogin"]));
            }
            set {
                this["SelectUnusablesOnLogin"] = value;
            }
        }
        
        /// <summary>
        /// String, default empty. Full list only, under Passive Vending Machines, with the other
        /// silent-mode options.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("Message to display when SilentModeShowSummary is False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SilentModeMessage {
            get {
                return ((string)(this["SilentModeMessage"]));
            }
            set {
                this["SilentModeMessage"] = value;
            }
        }
        
        /// <summary>
        /// Color name as a string, default "Transparent", under Card View Fields. Of the four
        /// choices GetChoices offers, the one labelled "Green" stores "LimeGreen", so the stored
        /// value need not match the label shown.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Transparent")]
        public string SelectedBorderColor {
            get {
                return ((string)(this["SelectedBorderColor"]));
            }
            set {
                this["SelectedBorderColor"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Formatting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RemoveRestrictedItems {
            get {
                return ((bool)(this["RemoveRestrictedItems"]));
            }
            set {
                this["RemoveRestrictedItems"] = value;
            }
        }
        
        /// <summary>
        /// Boolean, default False. Full list only, under Administrative Functions.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReturnsResetItemLimits {
            get {
                return ((bool)(this["ReturnsResetItemLimits"]));
            }
            set {
                this["ReturnsResetItemLimits"] = value;
            }
        }
        
        /// <summary>
        /// String, default "None". GetChoices offers None, Prompt and PromptAndEmail. Full list,
        /// and the only entry under Complete Transfers Screen.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsDescription("Action to take when all indicated transfers are not completed (Default: None)")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string AlertOnFailedTransfers {
            get {
                return ((string)(this["AlertOnFailedTransfers"]));
            }
            set {
                this["AlertOnFailedTransfers"] = value;
            }
        }

        /// <summary>
        /// Per-instance lock that GetCribSettings takes around its check-then-add on the crib
        /// dictionary.
        /// </summary>
        private object _syncObject = new object();

        /// <summary>
        /// Parameterless constructor, used for Default. It hooks both the change and the save
        /// handlers.
        /// </summary>
        public Settings() {
            this.SettingChanging += new SettingChangingEventHandler(SettingChangingEventHandler);
            this.SettingsSaving += new SettingsSavingEventHandler(SettingsSavingEventHandler);
        }
        /// <summary>
        /// Per-crib constructor. The crib number becomes the base settings key, so each crib's
        /// values are stored apart from Default's. Only the change handler is hooked, so saving a
        /// crib instance on its own never runs SettingsSavingEventHandler.
        /// </summary>
        public Settings(string crib) : base (crib) {
            this.SettingChanging += new SettingChangingEventHandler(SettingChangingEventHandler);
        }

        /// <summary>
        /// Runs before any option value changes. For Default it may cancel a change to
        /// NotifyOnLicenseExpiry, and it sets the flags that Save and SettingsSavingEventHandler
        /// act on later.
        /// </summary>
        private void SettingChangingEventHandler(object sender, SettingChangingEventArgs e) {
            if (this == Default) {
                // The cast of NewValue to bool assumes the incoming value is a Boolean, which
                // holds for NotifyOnLicenseExpiry's setter. Setting the option to true never
                // prompts.
                if (!String.IsNullOrEmpty(e.SettingName)
                    && e.SettingName.Equals("NotifyOnLicenseExpiry", StringComparison.CurrentCultureIgnoreCase)
                    && (bool)e.NewValue == false) {
                    string warning = CommonResources.ATRMessage.You_are_changing_the_NotifyOnLicenseExpiry_option_to_false_Are_you_sure;
                    // Only an explicit No cancels the change. Any other result, including Yes,
                    // lets the new value through.
                    if (ATRLiteManager.Global.OnWarningMessage(warning, MessageBoxButtons.YesNo) == DialogResult.No) {
                        e.Cancel = true;
                    }
                }
            }
            // Unlike the other checks, this one runs on every instance. On a crib instance the
            // flag it sets is never read.
            if (e.SettingName.Equals("EnableDebugLogging", StringComparison.CurrentCultureIgnoreCase)) {
                this._debugLoggingChanged = true;
            }
            if (this == Default) {
                // Case-insensitive match against requireTimerRestartList. For example, a change to
                // "downloadinterval" or "ChangeTracking" sets the flag, while a change to "Ping"
                // does not.
                if (!String.IsNullOrEmpty(e.SettingName) && requireTimerRestartList.Any(q => e.SettingName.Equals(q.ToString(), StringComparison.CurrentCultureIgnoreCase))) {
                    this._requireTimerRestart = true;
                }
            }
        }

        /// <summary>
        /// True only when the option is on and MachineManager reports a passive issue machine. If
        /// the option is off, the machine check is skipped because &amp;&amp; short-circuits.
        /// </summary>
        public bool PassiveOpenOnAuthentication { get { return this.OpenOnAuthentication && MachineManager.GlobalManager.HavePassiveIssueMachine(); } }

        /// <summary>
        /// Hooked only on Default, and runs while Save is in progress. If an interval changed since
        /// the last save, BeginTimedSync restarts the sync timers, and the flag is cleared so the
        /// next save does not restart them again.
        /// </summary>
        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e) {
            if (_requireTimerRestart) {
                ATRLiteManager.Global.BeginTimedSync();
                _requireTimerRestart = false;
            }
        }
        /// <summary>
        /// Options whose change requires restarting the timed sync. They are compared
        /// case-insensitively in SettingChangingEventHandler.
        /// </summary>
        private static List<string> requireTimerRestartList = new List<string>() {  "ChangeTracking",
                                                                                    "DownloadInterval",
                                                                                    "UploadInterval",
                                                                                    "FullSyncInterval"};

        /// <summary>
        /// Upgrades this instance first. When called on Default, it then upgrades
        /// VelneTor.SyncSettings.Default and each crib named in MyCribs, creating crib instances on
        /// demand. Each MyCribs entry must parse as an integer.
        /// </summary>
        public override void Upgrade() {
            base.Upgrade();
            if (this == Default) {
                VelneTor.SyncSettings.Default.Upgrade();
                if (this.MyCribs != null && this.MyCribs.Count > 0) {
                    foreach (String item in this.MyCribs) {
                        Int32 crib = Int32.Parse(item);
                        // GetCribSettings returns the cached instance for the crib, or creates and
                        // caches one, so the crib being upgraded is the same object later calls
                        // receive.
                        Settings s = (Settings)GetCribSettings(crib, null);
                        s.Upgrade();
                    }
                }
            }
        }
 
        /// <summary>
        /// Precondition: the crib must already be in _cribSettings, through GetCribSettings or a
        /// Save or Upgrade of Default. The Dictionary indexer throws KeyNotFoundException for a
        /// crib number never added. The null branch returns true, meaning skip issue.
        /// </summary>
        public static bool GetSkipIssue(Int32 crib) {
            Settings cribsetting = _cribSettings[crib];
            return cribsetting == null ? true : cribsetting.SkipIssue;
        }

        /// <summary>
        /// Parses the crib text and defers to the integer overload, so "7" reads crib 7.
        /// Non-numeric text throws FormatException.
        /// </summary>
        public static bool GetSkipIssue(string crib) {
            return GetSkipIssue(Int32.Parse(crib));
        }

        /// <summary>
        /// Resolves the crib's HardwareType string with Type.GetType. It has the same precondition
        /// as GetSkipIssue: the crib must already be in the dictionary.
        /// </summary>
        public static Type GetMachineType(Int32 crib) {
            Settings cribsetting = _cribSettings[crib];
            if (cribsetting != null) {
                return Type.GetType(cribsetting.HardwareType);
            }
            return null;
        }

        public static Type GetMachineType(string crib) {
            return GetMachineType(Int32.Parse(crib));
        }

        /// <summary>
        /// Always returns Default; the machineType argument is not used.
        /// </summary>
        public System.Configuration.ApplicationSettingsBase GetDefaultSettings(Type machineType) {
            return Settings.Default;
        }

        /// <summary>
        /// Returns the one cached Settings instance for a crib, creating it under _syncObject on
        /// first request, so repeated calls for crib 3 return the same object. The machineType
        /// argument is not used.
        /// </summary>
        public ApplicationSettingsBase GetCribSettings(int crib, Type machineType) {
            lock (this._syncObject) {
                if (!_cribSettings.ContainsKey(crib)) {
                    Settings settings = new Settings(crib.ToString());
                    _cribSettings.Add(crib, settings);
                }
            }
            // Read after the lock is released. The entry is present by then, because this call
            // either found it or added it.
            return _cribSettings[crib];
        }
        /// <summary>
        /// Static map from crib number to that crib's settings instance, shared by every instance.
        /// Only GetCribSettings adds to it, and nothing removes entries.
        /// </summary>
        private static Dictionary<Int32, Settings> _cribSettings = new Dictionary<Int32, Settings>();

        #region suppressors
        /// <summary>
        /// Pass-through override of the base property table, kept only so that the suppression
        /// attribute can be attached.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "Generated")]
        public override global::System.Configuration.SettingsPropertyCollection Properties {
            get {
                return base.Properties;
            }
        }
        /// <summary>
        /// Pass-through override of the base value table, kept only so that the suppression
        /// attribute can be attached.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "Generated")]
        public override global::System.Configuration.SettingsPropertyValueCollection PropertyValues {
            get {
                return base.PropertyValues;
            }
        }
        /// <summary>
        /// Writes this instance's values. When called on Default, it then saves each crib listed in
        /// MyCribs and, if EnableDebugLogging changed, rewrites the log thresholds. Saving a crib
        /// instance directly does none of that.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "Generated")]
        public override void Save() {
            // The base save comes first, so SettingsSavingEventHandler and any timed-sync restart
            // run before the crib saves and the log-file rewrite.
            base.Save();
            if (this == Default) {
                if (this.MyCribs != null && this.MyCribs.Count > 0) {
                    foreach (var item in this.MyCribs) {
                        Int32 crib = Int32.Parse(item);
                        var s = (Settings)GetCribSettings(crib, null);
                        s.Save();
                    }
                }
                // Uses the value just saved, so the log file matches the stored
                // EnableDebugLogging. Clearing the flag afterwards stops later saves from
                // rewriting the file again.
                if (this._debugLoggingChanged) {
                    SetLogFileOptions(this.EnableDebugLogging);
                    this._debugLoggingChanged = false;
                }
            }
        }
        #endregion // suppressors

        /// <summary>
        /// Ordinal, case-sensitive lookup: "timeout" is not browsable even though "Timeout" is. The
        /// first call decides the list for the whole run.
        /// </summary>
        public bool IsBrowsable(string propertyName) {
            return BrowsableProperties() != null && BrowsableProperties().Contains(propertyName);
        }

        /// <summary>
        /// Builds the browsable-name list once. Default.EDrawer at the moment of the first call
        /// chooses between the short eDrawer list and the full list. The eDrawer branch also writes
        /// fixed values onto Default and saves it, so the first call there has side effects on
        /// stored settings and on every crib in MyCribs.
        /// </summary>
        private static List<string> BrowsableProperties() {
            if (_browsables == null) {
                _browsables = new List<String>();
                if (Default.EDrawer) {
                    _browsables.Add("AllowReturns");
                    _browsables.Add("BadgeGoodAsPIN");
                    _browsables.Add("DefaultEmployee");
                    _browsables.Add("DownloadInterval");
                    _browsables.Add("OpenOnAuthentication");
                    _browsables.Add("ShowLoginList");  
                    _browsables.Add("ShowLoginTextInput");
                    _browsables.Add("TakeScreenSeedQuantity");
                    _browsables.Add("Timeout");
                    _browsables.Add("UploadInterval");
                    _browsables.Add("WebServiceUrl");
                    _browsables.Add("TakeScreenTimeout");
                    _browsables.Add("TakeScreenBookOnTimeout");

                    // From here down, this branch overwrites stored Default values every time the
                    // list is built in an eDrawer run, replacing whatever was saved before.
                    Default.LetTriggerCheckAccess = false;
                    
                    //Defaults for eDrawer
                    Default.SkinStyle = "Sharp";
                    Default.StopLoginOnDisconnect = false;
                    Default.AllowSetupMode = true;
                    Default.AllowOfflineReturn = true;
                    Default.AllowOfflineEmployeeUpdate = true;
                    Default.CostCentersFirst = false;
                    Default.ApplicationFont = new System.Drawing.Font("Microsoft Sans Serif", 17.25F);
                    Default.ListFont = new System.Drawing.Font("Microsoft Sans Serif", 23.25F);
                    // This Save goes through the override above, so it also saves every crib in
                    // MyCribs and may restart the timed sync.
                    Default.Save();
                }
                else {
                    // The full list. Each name must match a property name exactly, because
                    // IsBrowsable compares case-sensitively.
                    _browsables.Add("AllowChangePin");
                    _browsables.Add("AllowCount");
                    _browsables.Add("AllowReceive");
                    _browsables.Add("AllowStock");
                    _browsables.Add("AllowReturns");
                    _browsables.Add("ReturnsResetItemLimits");
                    _browsables.Add("AllowSetupMode");
                    _browsables.Add("AllowTransHistory");
                    _browsables.Add("BadgeGoodAsPIN");
                    _browsables.Add("CatalogUrl");
                    _browsables.Add("CostCentersFirst");
                    _browsables.Add("DefaultEmployee");
                    _browsables.Add("DownloadInterval");
                    _browsables.Add("GroupTransByItemClass");
                    _browsables.Add("HideUser1");
                    _browsables.Add("HideUser2");
                    _browsables.Add("HideUser3");
                    _browsables.Add("HideUser4");
                    _browsables.Add("HideUser5");
                    _browsables.Add("HideUser6");
                    _browsables.Add("HogScreen");
                    _browsables.Add("IssueButtonSaysOpen");
                    _browsables.Add("ListByItem");
                    _browsables.Add("LockDefaultUDFs");
                    _browsables.Add("LogoutOnIssue");
                    _browsables.Add("NotifyOnLicenseExpiry");
                    _browsables.Add("OpenOnAuthentication");
                    _browsables.Add("Ping");
                    _browsables.Add("PingReachesDb");
                    _browsables.Add("PingTimeout");
                    _browsables.Add("RapidScanNoConfirm");
                    _browsables.Add("ReceiveByPO");
                    _browsables.Add("RestrictColumnLayout");
                    _browsables.Add("RFIDReportMyTagsOnly");
                    _browsables.Add("RfidReturnEmployeeTrumpsTag");
                    _browsables.Add("RFIDUnassignExpendableOnISSUE");
                    _browsables.Add("ShowLoginList");  
                    _browsables.Add("ShowLoginTextInput");
                    _browsables.Add("ShowRFIDDetails");
                    _browsables.Add("ShowRFIDItemsOut");
                    _browsables.Add("SilentMode");
                    _browsables.Add("SilentModeShowSummary");
                    _browsables.Add("SilentModeMessage");
                    _browsables.Add("SiteFiltering");
                    _browsables.Add("SkipIssue");
                    _browsables.Add("StopLoginOnDisconnect");
                    _browsables.Add("TakeScreenSeedQuantity");
                    _browsables.Add("Timeout");
                    _browsables.Add("TransactionMessage");
                    _browsables.Add("TransHistoryFirst");
                    _browsables.Add("UploadInterval");
                    _browsables.Add("UsePassword");
                    _browsables.Add("VendReworkedFirst");
                    _browsables.Add("WebServiceUrl");
                    _browsables.Add("AllowFavorites");
                    _browsables.Add("AllowItemInfo");
                    _browsables.Add("CardViewDefault");
                    _browsables.Add("CarouselViewDefault");
                    _browsables.Add("AllowCardView");
                    _browsables.Add("AllowCarouselView");
                    _browsables.Add("AllowGridView");
                    _browsables.Add("FavoritesFirst");
                    _browsables.Add("LogShutdown");
                    _browsables.Add("LogStartup");
                    _browsables.Add("RFIDLogEmployees");
                    _browsables.Add("RFIDLogUnlock");
                    _browsables.Add("LetTriggerCheckAccess");
                    _browsables.Add("StoreStockoutsInEventLog");
                    _browsables.Add("RecordStockouts");
                    _browsables.Add("DisableOpenAfterIssue");
                    _browsables.Add("EnforceDoorRestrictions");
                    _browsables.Add("AltDescField");
                    _browsables.Add("CribBinLotNoProcess");
                    _browsables.Add("AllowWorkOrders");
                    _browsables.Add("LimitItemsForWorkOrder");
                    _browsables.Add("TakeScreenTimeout");
                    _browsables.Add("TakeScreenBookOnTimeout");
                    _browsables.Add("BatchUpload");
                    _browsables.Add("ItemsOutHideZPQName");
                    _browsables.Add("ItemsOutAllCribsDefault");
                    _browsables.Add("NotesInstructions");
                    _browsables.Add("SuppressReturns");
                    _browsables.Add("DisableCostCenterGrid");
                    _browsables.Add("HighVisibility");
                    _browsables.Add("CheckoutTimeLimitReminder");
                    _browsables.Add("AllowReissues");
                    _browsables.Add("SkinStyle");
                    _browsables.Add("ReissueAllCribsDefault");
                    _browsables.Add("ShowAllSites");
                    _browsables.Add("ReceiveByASNPackingListNumber");
                    _browsables.Add("ScrapReturnOpensBin");
                    _browsables.Add("PrintItemsOut");
                    _browsables.Add("PrintItemsOutRequiresCredentials");
                    _browsables.Add("HideEmployeeSiteDefault");
                    _browsables.Add("DefaultLanguage");
                    _browsables.Add("AltLang1");
                    _browsables.Add("AltLang2");
                    _browsables.Add("AltLang3");
                    _browsables.Add("AltLang4");
                    _browsables.Add("PrintIssueReceipt");
                    _browsables.Add("CaptureImages");
                    _browsables.Add("ImageCaptureInterval");
                    _browsables.Add("ImageStorageLimit");
                    if (Default.EDrawer) {
                        _browsables.Add("AllowOfflineEmployeeUpdate");
                    }
                    _browsables.Add("AllowOfflineReturn");
                    _browsables.Add("BookOnHardwareFailure");
                    _browsables.Add("RequireLoginForReturn");
                    // Read once, at build time. Turning ChangeTracking on later in the same run
                    // does not make FullSyncInterval browsable.
                    if (Default.ChangeTracking) {
                        _browsables.Add("FullSyncInterval");
                    }
                    _browsables.Add("SyncOnlyMode");
                    _browsables.Add("EnableDebugLogging");
                    _browsables.Add("AllowForeignButton");
                    _browsables.Add("HideBadgeNumber");
                    _browsables.Add("BarCodeDelay");
                    _browsables.Add("UnknownBadgeCreatesEmployee");
                    _browsables.Add("RedFlagLimitSetting");
                    _browsables.Add("TakeScreenShoppingList");
                    _browsables.Add("AllowMultiReturns");
                    _browsables.Add("TakeScreenConfirmOverIssue");
                    _browsables.Add("ShowLastLogin");
                    _browsables.Add("ShowLastCount");
                    _browsables.Add("ShowLastNote");
                    _browsables.Add("LightBarOnBadgeScreen");
                    _browsables.Add("ShowCabinetStatus");
                    _browsables.Add("ItemGhostColor");
                    _browsables.Add("AllowFlushAndSync");
                    _browsables.Add("LogEmployeeEvent");
                    _browsables.Add("BatchEventLogUpload");
                    _browsables.Add("ShowGroupIssueButton");
                    _browsables.Add("AllowEmployeeRFIDAssignment");
                    _browsables.Add("CheckedInVisibility");
                    _browsables.Add("InactiveVisibility");
                    _browsables.Add("OutOfServiceVisibility");
                    _browsables.Add("ScrappedVisibility");
                    _browsables.Add("InAssemblyVisibility");
                    _browsables.Add("InCalibrationVisibility");
                    _browsables.Add("LostVisibility");
                    _browsables.Add("OffsiteVisibility");
                    _browsables.Add("InRepairVisibility");
                    _browsables.Add("UnusableVisibility");
                    _browsables.Add("AssemblyCheckOutVisibility");
                    _browsables.Add("ShowCountIndicator");
                    _browsables.Add("ForceTakeScreenQtyDialog");
                    _browsables.Add("AllowLogoutWhileOpen");
                    _browsables.Add("PaymentKiosk");
                    _browsables.Add("CCBINRestriction");
                    _browsables.Add("BatchCCTransUploadInterval");
                    _browsables.Add("MaxCCBatchSpend");
                    _browsables.Add("TaxRate1");
                    _browsables.Add("Tax1Type");
                    _browsables.Add("TaxRate2");
                    _browsables.Add("Tax2Type");
                    _browsables.Add("TaxRate3");
                    _browsables.Add("Tax3Type");
                    _browsables.Add("CurrencySymbol");
                    _browsables.Add("Currency");
                    _browsables.Add("CardReaderComport");
                    _browsables.Add("LocalItemsOutOnly");
                    _browsables.Add("SilentModeAllowDetails");
                    _browsables.Add("AllowAdjustTempBins");
                    _browsables.Add("RFIDPrinter");
                    _browsables.Add("DefaultRfidPrintReport");
                    _browsables.Add("ReceiveScreenImages");
                    _browsables.Add("UnlockPrompt");
                    _browsables.Add("HideRestrictedItems");
                    _browsables.Add("RemoveRestrictedItems");
                    _browsables.Add("NumberOfCards");
                    _browsables.Add("NumberOfFavorites");
                    _browsables.Add("AltBinDesc");
                    _browsables.Add("PrinterXOffset");
                    _browsables.Add("PrinterYOffset");
                    _browsables.Add("WarnOnForeignTagReturn");
                    _browsables.Add("AllowToolbags");
                    _browsables.Add("EnableSearchByKeyword");
                    _browsables.Add("ShoppingCartIssue");
                    _browsables.Add("DisableSuggestedToolbag");
                    _browsables.Add("IssueLotConfirmation");
                    _browsables.Add("ForceKitInspection");
                    _browsables.Add("ForceKitInspectionOnIssue");
                    _browsables.Add("EnableItemCrossReferenceLookup");
                    _browsables.Add("RecordChecklistDuration");
                    _browsables.Add("ChecklistAfterOpen");
                    _browsables.Add("ShowNonRFIDItemsOut");
                    _browsables.Add("InRepairReturnOpensBin");
                    _browsables.Add("DownloadLinkedFiles");
                    _browsables.Add("CardLine1Field1");
                    _browsables.Add("CardLine1Field2");
                    _browsables.Add("CardLine2");
                    _browsables.Add("CardLine3");
                    _browsables.Add("CardLine4");
                    _browsables.Add("CardImageSize");
                    _browsables.Add("SelectedBorderColor");
                    _browsables.Add("ThirdPartyAuthorization");
                    _browsables.Add("ThirdPartyUrl");
                    _browsables.Add("ThirdPartyToken");
                    _browsables.Add("ItemsOutHomeScreen");
                    _browsables.Add("EnableToolScan");
                    _browsables.Add("AdminScreenOnLogin");
                    _browsables.Add("FastVend");
                    _browsables.Add("RemoteVending");
                    _browsables.Add("MqttBrokerUrl");
                    _browsables.Add("MqttBrokerKey");
                    _browsables.Add("CMMobileApiUrl");
                    _browsables.Add("AllowTransDispute");
                    _browsables.Add("AllowCloseAllPOs");
                    _browsables.Add("VendingPLCAddress");
                    _browsables.Add("CabinetOpenText");
                    _browsables.Add("CabinetUnlockText");
                    _browsables.Add("ScreenLayoutFolder");
                    _browsables.Add("SelectUnusablesOnLogin");
                    _browsables.Add("AlertOnFailedTransfers");
                }
            }
            // After the first call this is the same cached list; nothing below rebuilds or clears
            // it.
            return _browsables;
        }

        #region Browsable Items Shown by Category

        /// <summary>
        /// Plain in-memory flag, not a stored setting: it does not go through the indexer, so it
        /// starts as false each run and is never saved. It must be set on Default before the first
        /// use of IsBrowsable, GetCategory or GetAllCategories, because both lists are cached from
        /// its value at that time.
        /// </summary>
        public bool EDrawer { get; set; }

        /// <summary>
        /// Static lazy cache of option name to category name, built by GetPropertyCategories and
        /// never cleared.
        /// </summary>
        private static Dictionary<string, string> _propertyCategories = null;

        /// <summary>
        /// Maps an item status to the visibility code of its matching option: 1 Show, 0 Show
        /// Ghosted, -1 Don't Show. For example, InRepair with its default returns 0.
        /// </summary>
        internal int GetItemsOutOption(GaugeStatuses status) {
            switch (status) {
                case GaugeStatuses.CheckedIn:
                    return CheckedInVisibility;
                case GaugeStatuses.Assembled:
                    return InAssemblyVisibility;
                case GaugeStatuses.AssemblyCheckout:
                    return AssemblyCheckOutVisibility;
                case GaugeStatuses.Inactive:
                    return InactiveVisibility;
                case GaugeStatuses.InCalibration:
                    return InCalibrationVisibility;
                case GaugeStatuses.InRepair:
                    return InRepairVisibility;
                case GaugeStatuses.Lost:
                    return LostVisibility;
                case GaugeStatuses.OffSite:
                    return OffsiteVisibility;
                case GaugeStatuses.OutOfService:
                    return OutOfServiceVisibility;
                case GaugeStatuses.Scrapped:
                    return ScrappedVisibility;
                case GaugeStatuses.Unusable:
                    return UnusableVisibility;
                default:
                    // Any status without its own option, including values added to GaugeStatuses
                    // later, falls back to 1, which is shown normally.
                    return 1; //display
            }
        }
                                                                                                              
        /// <summary>
        /// Distinct category names from whichever map the first build chose. A new list is returned
        /// each call, so callers may change it freely.
        /// </summary>
        public IEnumerable<string> GetAllCategories() {
            return new List<string>(GetPropertyCategories().Select(o => o.Value).Distinct());
        }

        /// <summary>
        /// Returns the category for an option, or an empty string for names missing from the map,
        /// such as Ping or StationAddress. The lookup is ordinal and case-sensitive.
        /// </summary>
        public string GetCategory(string propertyName) {
            if (!GetPropertyCategories().ContainsKey(propertyName)) {
                return string.Empty;
            }
            return GetPropertyCategories()[propertyName];
        }

        /// <summary>
        /// The nine payment options that IsVisibleCentrally reports. None of them is in either
        /// browsable list.
        /// </summary>
        readonly static string[] _cmOnlyOptions = new string[] {
            "PaymentUrl"
            ,"PaymentUrlLogin"
            ,"PaymentUrlPassword"
            ,"PaymentUrlDomain"
            ,"PaymentAuthorization"
            ,"TokenizerUrl"
            ,"TokenizerClientId"
            ,"ZipCode"
            ,"MerchantId"
        };

        /// <summary>
        /// Exact, case-sensitive membership test against _cmOnlyOptions. For example, "PaymentUrl"
        /// gives true and "paymenturl" gives false.
        /// </summary>
        public bool IsVisibleCentrally(string propertyName) {
            return _cmOnlyOptions.Contains(propertyName);
        }

        /// <summary>
        /// Builds the option-to-category map once, choosing the eDrawer or the full set from
        /// Default.EDrawer. Dictionary.Add throws ArgumentException on a duplicate key, so each
        /// option name may appear only once per branch. Some names here have no matching property,
        /// and GetCategory simply returns them.
        /// </summary>
        private static Dictionary<string, string> GetPropertyCategories() {
            if (_propertyCategories == null) {
                _propertyCategories = new Dictionary<String, String>();
                if (Default.EDrawer) {
                    _propertyCategories.Add("AllowReturns", "Administrative Functions");
                    _propertyCategories.Add("AllowSetupMode", "Administrative Functions");
                    _propertyCategories.Add("ApplicationFont", "Formatting");
                    _propertyCategories.Add("BadgeGoodAsPIN", "Formatting");
                    _propertyCategories.Add("DownloadInterval", "Administrative Functions");
                    _propertyCategories.Add("ListFont", "Formatting");
                    _propertyCategories.Add("OpenOnAuthentication", "Passive Vending Machines");
                    _propertyCategories.Add("ShowLoginList", "Formatting");
                    _propertyCategories.Add("ShowLoginTextInput", "Formatting");
                    _propertyCategories.Add("TakeScreenSeedQuantity", "Interactive Vending Machines");
                    _propertyCategories.Add("Timeout", "Formatting");
                    _propertyCategories.Add("DefaultEmployee", "Administrative Functions");
                    _propertyCategories.Add("TakeScreenTimeout", "Interactive Vending Machines");
                    _propertyCategories.Add("TakeScreenBookOnTimeout", "Interactive Vending Machines");
                    _propertyCategories.Add("AltDescField", "Formatting");
                    _propertyCategories.Add("SkinStyle", "Formatting");
                    _propertyCategories.Add("DefaultLanguage", "Languages");
                    _propertyCategories.Add("AltLang1", "Languages");
                    _propertyCategories.Add("AltLang2", "Languages");
                    _propertyCategories.Add("AltLang3", "Languages");
                    _propertyCategories.Add("AltLang4", "Languages");
                }
                else { //Full ATR
                    _propertyCategories = new Dictionary<String, String>();
                    _propertyCategories.Add("AllowChangePin", "Administrative Functions");
                    _propertyCategories.Add("AllowCount", "Administrative Functions");
                    _propertyCategories.Add("AllowReceive", "Administrative Functions");
                    _propertyCategories.Add("AllowStock", "Administrative Functions");
                    _propertyCategories.Add("AllowReturns", "Administrative Functions");
                    _propertyCategories.Add("ReturnsResetItemLimits", "Administrative Functions");
                    _propertyCategories.Add("AllowSetupMode", "Administrative Functions");
                    _propertyCategories.Add("AllowTransHistory", "Administrative Functions");
                    _propertyCategories.Add("AllowReissues", "Administrative Functions");
                    _propertyCategories.Add("AllowToolbags", "Administrative Functions");
                    _propertyCategories.Add("BadgeGoodAsPIN", "Formatting");
                    _propertyCategories.Add("CostCentersFirst", "Cost Centers Screen");
                    _propertyCategories.Add("DownloadInterval", "Administrative Functions");
                    _propertyCategories.Add("DragScroll", "Formatting");
                    _propertyCategories.Add("GroupTransByItemClass", "Transaction History Screen");
                    _propertyCategories.Add("HideUser1", "Cost Centers Screen");
                    _propertyCategories.Add("HideUser2", "Cost Centers Screen");
                    _propertyCategories.Add("HideUser3", "Cost Centers Screen");
                    _propertyCategories.Add("HideUser4", "Cost Centers Screen");
                    _propertyCategories.Add("HideUser5", "Cost Centers Screen");
                    _propertyCategories.Add("HideUser6", "Cost Centers Screen");
                    _propertyCategories.Add("HogScreen", "Formatting");
                    _propertyCategories.Add("IssueButtonSaysOpen", "Formatting");
                    _propertyCategories.Add("ListByItem", "Formatting");
                    _propertyCategories.Add("LockDefaultUDFs", "Cost Centers Screen");
                    _propertyCategories.Add("LogoutOnIssue", "Formatting");
                    _propertyCategories.Add("NotifyOnLicenseExpiry", "Administrative Functions");
                    _propertyCategories.Add("OpenOnAuthentication", "Passive Vending Machines");
                    _propertyCategories.Add("RapidScanNoConfirm", "Interactive Vending Machines");
                    _propertyCategories.Add("ReceiveByPO", "Administrative Functions");
                    _propertyCategories.Add("RestrictColumnLayout", "Administrative Functions");
                    _propertyCategories.Add("RFIDReportMyTagsOnly", "Passive Vending Machines");
                    _propertyCategories.Add("RfidReturnEmployeeTrumpsTag", "Passive Vending Machines");
                    _propertyCategories.Add("RFIDUnassignExpendableOnISSUE", "Passive Vending Machines");
                    _propertyCategories.Add("ShowLoginList", "Formatting");
                    _propertyCategories.Add("ShowLoginTextInput", "Formatting");
                    _propertyCategories.Add("ShowRFIDDetails", "Passive Vending Machines");
                    _propertyCategories.Add("ShowRFIDItemsOut", "Passive Vending Machines");
                    _propertyCategories.Add("SilentMode", "Passive Vending Machines");
                    _propertyCategories.Add("SilentModeShowSummary", "Passive Vending Machines");
                    _propertyCategories.Add("SilentModeAllowDetails", "Passive Vending Machines");
                    _propertyCategories.Add("SilentModeMessage", "Passive Vending Machines");
                    _propertyCategories.Add("SiteFiltering", "Formatting");
                    _propertyCategories.Add("StopLoginOnDisconnect", "Formatting");
                    _propertyCategories.Add("TakeScreenSeedQuantity", "Interactive Vending Machines");
                    _propertyCategories.Add("Timeout", "Formatting");
                    _propertyCategories.Add("TransactionMessage", "Transaction History Screen");
                    _propertyCategories.Add("TransHistoryFirst", "Transaction History Screen");
                    _propertyCategories.Add("UploadInterval", "Administrative Functions");
                    _propertyCategories.Add("UsePassword", "Formatting");
                    _propertyCategories.Add("VendReworkedFirst", "Interactive Vending Machines");
                    _propertyCategories.Add("WebServiceUrl", "Administrative Functions");
                    _propertyCategories.Add("AllowFavorites", "Formatting");
                    _propertyCategories.Add("DefaultEmployee", "Administrative Functions");
                    _propertyCategories.Add("AllowCardView", "Formatting");
                    _propertyCategories.Add("AllowGridView", "Formatting");
                    _propertyCategories.Add("AllowCarouselView", "Formatting");
                    _propertyCategories.Add("AllowItemInfo", "Formatting");
                    _propertyCategories.Add("CardViewDefault", "Formatting");
                    _propertyCategories.Add("CarouselViewDefault", "Formatting");
                    _propertyCategories.Add("FavoritesFirst", "Formatting");
                    _propertyCategories.Add("NotesInstructions", "Formatting");
                    _propertyCategories.Add("RFIDLogEmployees", "Passive Vending Machines");
                    _propertyCategories.Add("RFIDLogUnlock", "Passive Vending Machines");
                    _propertyCategories.Add("LetTriggerCheckAccess", "Passive Vending Machines");
                    _propertyCategories.Add("StoreStockoutsInEventLog", "Interactive Vending Machines");
                    _propertyCategories.Add("RecordStockouts", "Interactive Vending Machines");
                    _propertyCategories.Add("DisableOpenAfterIssue", "Passive Vending Machines");
                    _propertyCategories.Add("TakeScreenTimeout", "Interactive Vending Machines");
                    _propertyCategories.Add("TakeScreenBookOnTimeout", "Interactive Vending Machines");
                    _propertyCategories.Add("ItemsOutHideZPQName", "Passive Vending Machines");
                    _propertyCategories.Add("AltDescField", "Formatting");
                    _propertyCategories.Add("ItemsOutAllCribsDefault", "Passive Vending Machines");
                    _propertyCategories.Add("SuppressReturns", "Passive Vending Machines");
                    _propertyCategories.Add("DisableCostCenterGrid", "Formatting");
                    _propertyCategories.Add("HighVisibility", "Formatting");
                    _propertyCategories.Add("SkinStyle", "Formatting");
                    _propertyCategories.Add("ReissueAllCribsDefault", "Formatting");
                    _propertyCategories.Add("ShowAllSites", "Formatting");
                    _propertyCategories.Add("PrintItemsOut", "Passive Vending Machines");
                    _propertyCategories.Add("PrintItemsOutRequiresCredentials", "Passive Vending Machines");
                    _propertyCategories.Add("DefaultLanguage", "Languages");
                    _propertyCategories.Add("AltLang1", "Languages");
                    _propertyCategories.Add("AltLang2", "Languages");
                    _propertyCategories.Add("AltLang3", "Languages");
                    _propertyCategories.Add("AltLang4", "Languages");
                    _propertyCategories.Add("CaptureImages", "Camera");
                    _propertyCategories.Add("ImageCaptureInterval", "Camera");
                    _propertyCategories.Add("ImageStorageLimit", "Camera");
                    _propertyCategories.Add("AllowOfflineEmployeeUpdate", "Administrative Functions");
                    _propertyCategories.Add("AllowOfflineReturn", "Administrative Functions");
                    _propertyCategories.Add("FullSyncInterval", "Administrative Functions");
                    _propertyCategories.Add("SyncOnlyMode", "Administrative Functions");
                    _propertyCategories.Add("EnableDebugLogging", "Log File Options");
                    _propertyCategories.Add("AllowForeignButton", "Passive Vending Machines");
                    _propertyCategories.Add("TakeScreenShoppingList", "Interactive Vending Machines");
                    _propertyCategories.Add("AllowMultiReturns", "Administrative Functions");
                    _propertyCategories.Add("TakeScreenConfirmOverIssue", "Interactive Vending Machines");
                    _propertyCategories.Add("ShowLastLogin", "Formatting");
                    _propertyCategories.Add("ShowLastCount", "Formatting");
                    _propertyCategories.Add("ShowLastNote", "Formatting");
                    _propertyCategories.Add("ShowCabinetStatus", "Formatting");
                    _propertyCategories.Add("ItemGhostColor", "Formatting");
                    _propertyCategories.Add("LogEmployeeEvent", "Interactive Vending Machines");
                    _propertyCategories.Add("ShowGroupIssueButton", "Formatting");
                    _propertyCategories.Add("AllowEmployeeRFIDAssignment", "Passive Vending Machines");
                    _propertyCategories.Add("CheckedInVisibility", "Items Out");
                    _propertyCategories.Add("InactiveVisibility", "Items Out");
                    _propertyCategories.Add("OutOfServiceVisibility", "Items Out");
                    _propertyCategories.Add("ScrappedVisibility", "Items Out");
                    _propertyCategories.Add("InAssemblyVisibility", "Items Out");
                    _propertyCategories.Add("InCalibrationVisibility", "Items Out");
                    _propertyCategories.Add("LostVisibility", "Items Out");
                    _propertyCategories.Add("OffsiteVisibility", "Items Out");
                    _propertyCategories.Add("InRepairVisibility", "Items Out");
                    _propertyCategories.Add("UnusableVisibility", "Items Out");
                    _propertyCategories.Add("AssemblyCheckOutVisibility", "Items Out");
                    _propertyCategories.Add("ShowCountIndicator", "Formatting");
                    _propertyCategories.Add("ForceTakeScreenQtyDialog", "Interactive Vending Machines");
                    _propertyCategories.Add("PaymentKiosk", "Payment Kiosk Options");
                    _propertyCategories.Add("CCBINRestriction", "Payment Kiosk Options");
                    _propertyCategories.Add("BatchCCTransUploadInterval", "Payment Kiosk Options");
                    _propertyCategories.Add("MaxCCBatchSpend", "Payment Kiosk Options");
                    _propertyCategories.Add("TaxRate1", "Payment Kiosk Options");
                    _propertyCategories.Add("Tax1Type", "Payment Kiosk Options");
                    _propertyCategories.Add("TaxRate2", "Payment Kiosk Options");
                    _propertyCategories.Add("Tax2Type", "Payment Kiosk Options");
                    _propertyCategories.Add("TaxRate3", "Payment Kiosk Options");
                    _propertyCategories.Add("Tax3Type", "Payment Kiosk Options");
                    _propertyCategories.Add("CurrencySymbol", "Payment Kiosk Options");
                    _propertyCategories.Add("PaymentUrl", "Payment Kiosk Options");
                    _propertyCategories.Add("PaymentUrlLogin", "Payment Kiosk Options");
                    _propertyCategories.Add("PaymentUrlPassword", "Payment Kiosk Options");
                    _propertyCategories.Add("PaymentUrlDomain", "Payment Kiosk Options");
                    _propertyCategories.Add("PaymentAuthorization", "Payment Kiosk Options");
                    _propertyCategories.Add("TokenizerClientId", "Payment Kiosk Options");
                    _propertyCategories.Add("TokenizerUrl", "Payment Kiosk Options");
                    _propertyCategories.Add("ZipCode", "Payment Kiosk Options");
                    _propertyCategories.Add("CardReaderComport", "Payment Kiosk Options");
                    _propertyCategories.Add("MerchantId", "Payment Kiosk Options");
                    _propertyCategories.Add("Currency", "Payment Kiosk Options");
                    _propertyCategories.Add("LocalItemsOutOnly", "Passive Vending Machines");
                    _propertyCategories.Add("ReceiveScreenImages", "Formatting");
                    _propertyCategories.Add("UnlockPrompt", "Passive Vending Machines");
                    _propertyCategories.Add("RFIDPrinter", "RFID Printing");
                    _propertyCategories.Add("DefaultRfidPrintReport", "RFID Printing");
                    _propertyCategories.Add("HideRestrictedItems", "Formatting");
                    _propertyCategories.Add("RemoveRestrictedItems", "Formatting");
                    _propertyCategories.Add("NumberOfCards", "Card View Fields");
                    _propertyCategories.Add("NumberOfFavorites", "Formatting");
                    _propertyCategories.Add("AltBinDesc", "Formatting");
                    _propertyCategories.Add("PrinterXOffset", "RFID Printing");
                    _propertyCategories.Add("PrinterYOffset", "RFID Printing");
                    _propertyCategories.Add("WarnOnForeignTagReturn", "Passive Vending Machines");
                    _propertyCategories.Add("EnableSearchByKeyword", "Formatting");
                    _propertyCategories.Add("DisableSuggestedToolbag", "Formatting");
                    _propertyCategories.Add("ShoppingCartIssue", "Interactive Vending Machines");
                    _propertyCategories.Add("EnableItemCrossReferenceLookup", "Formatting");
                    _propertyCategories.Add("ShowNonRFIDItemsOut", "Interactive Vending Machines");
                    _propertyCategories.Add("DownloadLinkedFiles", "Administrative Functions");
                    _propertyCategories.Add("CardLine1Field1", "Card View Fields");
                    _propertyCategories.Add("CardLine1Field2", "Card View Fields");
                    _propertyCategories.Add("CardLine2", "Card View Fields");
                    _propertyCategories.Add("CardLine3", "Card View Fields");
                    _propertyCategories.Add("CardLine4", "Card View Fields");
                    _propertyCategories.Add("CardImageSize", "Card View Fields");
                    _propertyCategories.Add("SelectedBorderColor", "Card View Fields");
                    _propertyCategories.Add("ThirdPartyAuthorization", "Third Party Authorization");
                    _propertyCategories.Add("ThirdPartyUrl", "Third Party Authorization");
                    _propertyCategories.Add("ThirdPartyToken", "Third Party Authorization");
                    _propertyCategories.Add("EnableToolScan", "Passive Vending Machines");
                    _propertyCategories.Add("AdminScreenOnLogin", "Administrative Functions");
                    _propertyCategories.Add("RemoteVending", "Remote Vending");
                    _propertyCategories.Add("MqttBrokerUrl", "Remote Vending");
                    _propertyCategories.Add("MqttBrokerKey", "Remote Vending");
                    _propertyCategories.Add("CMMobileApiUrl", "Remote Vending");
                    _propertyCategories.Add("AllowTransDispute", "Passive Vending Machines");
                    _propertyCategories.Add("AllowCloseAllPOs", "Administrative Functions");
                    _propertyCategories.Add("VendingPLCAddress", "Third Party Vending Controller");
                    _propertyCategories.Add("CabinetOpenText", "Passive Vending Machines");
                    _propertyCategories.Add("CabinetUnlockText", "Passive Vending Machines");
                    _propertyCategories.Add("ScreenLayoutFolder", "Administrative Functions");
                    _propertyCategories.Add("SelectUnusablesOnLogin", "Passive Vending Machines");
                    _propertyCategories.Add("AlertOnFailedTransfers", "Complete Transfers Screen");
                }
            }
            return _propertyCategories;
        }
        #endregion

        /// <summary>
        /// True only when RemoteVending is on and CMMobileApiUrl, MqttBrokerUrl and MqttBrokerKey
        /// are all non-empty. It always reads Default, never a crib instance.
        /// </summary>
        public static bool IsRemoteVendingEnabled() {
            return Default.RemoteVending && !string.IsNullOrEmpty(Default.CMMobileApiUrl) && !String.IsNullOrEmpty(Default.MqttBrokerUrl) && !String.IsNullOrEmpty(Default.MqttBrokerKey);
        }

        /// <summary>
        /// Turns a culture name into a field name by upper-casing it and replacing hyphens with
        /// underscores. For example, "fr-ca" becomes "UDFLNGFR_CA". A null argument throws
        /// NullReferenceException.
        /// </summary>
        internal static string AltLangUDFFieldName(string settingsLang) {
            return string.Format("UDFLNG{0}", settingsLang.ToUpper().Replace('-', '_'));
        }

        /// <summary>
        /// Replaces the skin choices, using each name as both the value and the label. The caller's
        /// list is sorted in place, so its order changes as a side effect.
        /// </summary>
        public static void SetStyles(List<string> SkinList) {
            _StyleList = new List<SettingChoice>();
            SkinList.Sort();
            foreach (string item in SkinList) {
                SettingChoice c = new SettingChoice();
                c.Value = item;
                c.ValueDisplay = item;
                _StyleList.Add(c);
            }
        }

        /// <summary>
        /// Replaces the color choices in the same way as SetStyles, including the in-place sort of
        /// the caller's list.
        /// </summary>
        public static void SetColorList(List<string> ColorList) {
            _colorList = new List<SettingChoice>();
            ColorList.Sort();
            foreach (string item in ColorList) {
                SettingChoice c = new SettingChoice();
                c.Value = item;
                c.ValueDisplay = item;
                _colorList.Add(c);
            }
        }

        /// <summary>
        /// When connected, filtering applies if this instance's SiteFiltering or the global cache
        /// flag is set. If reading the cache throws, the connection is marked lost and only the
        /// local value is used. Offline, the local value is used directly. For example, a connected
        /// run with local False and global True returns true.
        /// </summary>
        public bool IsSiteFiltered() {
            bool siteFiltering;
            if (ATRLiteManager.Connected) {
                try {
                    siteFiltering = (this.SiteFiltering || GlobalSettingsCache.EnableSiteFiltering);
                }
                catch (Exception ex) {
                    // The exception goes to SetDisconnected, so one failed read moves the whole
                    // application into disconnected mode and is not rethrown.
                    ATRLiteManager.SetDisconnected(ex);
                    siteFiltering = this.SiteFiltering;
                }
            }
            else {
                siteFiltering = this.SiteFiltering;
            }
            return siteFiltering;
        }

        /// <summary>
        /// Replaces the language choices. A "&lt;NONE&gt;" entry with an empty value always comes
        /// first, then each culture in the given order, not sorted. The value is the culture name,
        /// such as "de-DE", and the label is its display name.
        /// </summary>
        public static void SetLanguages(List<System.Globalization.CultureInfo> LanguageList) {
            _LanguageList = new List<SettingChoice>();
            _LanguageList.Add(new SettingChoice() { ValueDisplay = "<NONE>", Value = String.Empty });
            foreach (System.Globalization.CultureInfo culture in LanguageList) {
                SettingChoice c = new SettingChoice();
                c.Value = culture.Name;
                c.ValueDisplay = culture.DisplayName;
                _LanguageList.Add(c);
            }
        }

        /// <summary>
        /// Picks the choice set by option name; any name not handled here gets null. Matching rules
        /// differ by branch: the first three ignore case, several use Equals, which is
        /// case-sensitive, and later ones use Contains, which also matches longer names. Keep
        /// option names distinct enough that a substring test does not pick the wrong branch.
        /// </summary>
        public IEnumerable<ValviVik.ATR.Hardware.SettingChoice> GetChoices(string propertyName) {
            if (propertyName.Equals("SKINSTYLE", StringComparison.CurrentCultureIgnoreCase)) {
                return _StyleList;
            }
            if (propertyName.Equals("ITEMGHOSTCOLOR", StringComparison.CurrentCultureIgnoreCase)) {
                return _colorList;
            }
            // An upper-case "ALTLANG" prefix test, so AltLang1 to AltLang4 and any other name
            // starting that way get the language list.
            if (propertyName.Equals("DEFAULTLANGUAGE", StringComparison.CurrentCultureIgnoreCase) || propertyName.ToUpper().StartsWith("ALTLANG", StringComparison.CurrentCultureIgnoreCase)) {
                return _LanguageList;
            }
            // Case-sensitive: "redflaglimitsetting" falls through to null.
            if (propertyName.Equals("RedFlagLimitSetting")) {
                return this.RedFlagLimitChoices;
            }
            else if (propertyName.Equals("CheckedInVisibility")
                   || propertyName.Equals("InactiveVisibility")
                   || propertyName.Equals("OutOfServiceVisibility")
                   || propertyName.Equals("ScrappedVisibility")
                   || propertyName.Equals("InAssemblyVisibility")
                   || propertyName.Equals("InCalibrationVisibility")
                   || propertyName.Equals("LostVisibility")
                   || propertyName.Equals("OffsiteVisibility")
                   || propertyName.Equals("InRepairVisibility")
                   || propertyName.Equals("UnusableVisibility")
                   || propertyName.Equals("AssemblyCheckOutVisibility")) {
                // All eleven visibility options share the same static choice array.
                return this.ItemsOutVisibilityChoices;
            }
            else if (propertyName.Equals("PaymentAuthorization")) {
                return this.PaymentAuthorizationChoices;
            }
            else if (propertyName.Equals("CardReaderComport")) {
                // Queries the available serial ports on every call, so ports added later show up
                // the next time.
                return MachineManagement.Utilities.GetAvailableComPorts();
            }
            else if (propertyName.Equals("Currency")) {
                // Each call returns a fresh array, so callers can change it without affecting
                // later calls.
                return new ValviVik.ATR.Hardware.SettingChoice[] {
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = "USD", ValueDisplay = "USD" }
                    , new ValviVik.ATR.Hardware.SettingChoice() { ValueDisplay = "CAD", Value = "CAD" }
                };
            }
            else if (propertyName.Equals("RFIDPrinter")) {
                // Returns a deferred sequence; the installed printers are read only when the
                // caller enumerates it.
                return this.PrinterChoices();
            }
            else if (propertyName.Equals("NumberOfCards", StringComparison.CurrentCultureIgnoreCase)) {
                // Values are boxed integers, matching the int type of NumberOfCards.
                return new ValviVik.ATR.Hardware.SettingChoice[] {
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = 0, ValueDisplay = "0 (Let ATR Decide)" },                    
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = 2, ValueDisplay = "2" },
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = 4, ValueDisplay = "4" },
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = 8, ValueDisplay = "8" },
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = 12, ValueDisplay = "12" }
                };
            }
            else if (propertyName.Contains("CardLine")) {
                // Shared by every option whose name contains "CardLine". Values are field tokens;
                // only AltDescField and AltBinDesc have labels that differ from their values.
                return new ValviVik.ATR.Hardware.SettingChoice[] {
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = "None", ValueDisplay = "None" },
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = "Item", ValueDisplay = "Item" },
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = "Bin", ValueDisplay = "Bin" },
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = "Qty", ValueDisplay = "Qty" },
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = "Description1", ValueDisplay = "Description1" },
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = "Description2", ValueDisplay = "Description2" },
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = "Comments", ValueDisplay = "Comments" },
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = "BinComments", ValueDisplay = "BinComments" },
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = "AltDescField", ValueDisplay = "AltDescription" },
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = "AltBinDesc", ValueDisplay = "AltBinDescription" },
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = "ItemGroup", ValueDisplay = "ItemGroup" },
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = "MfrNumber", ValueDisplay = "MfrNumber" },
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = "Manufacturer", ValueDisplay = "Manufacturer" },
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = "Item/Bin", ValueDisplay = "Item/Bin (max.NumOfCards=4)" },
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = "Bin/Item", ValueDisplay = "Bin/Item (max.NumOfCards=4)" }
                };
            }
            else if (propertyName.Contains("CardImageSize")) {
                // Integer values, matching CardImageSize's int type; 75 is the stored default.
                return new ValviVik.ATR.Hardware.SettingChoice[] {
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = 0, ValueDisplay = "Hide image" },
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = 25, ValueDisplay = "25% of card" },
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = 50, ValueDisplay = "50% of card" },                   
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = 75, ValueDisplay = "75% of card (Default)" }
                };
            }
            else if (propertyName.Contains("SelectedBorderColor")) {
                // Values are color names; the "Green" label stores "LimeGreen".
                return new ValviVik.ATR.Hardware.SettingChoice[] {
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = "Transparent", ValueDisplay = "Transparent" },
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = "Blue", ValueDisplay = "Blue" },
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = "LimeGreen", ValueDisplay = "Green" },
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = "Red", ValueDisplay = "Red" }
                };
            }
            else if (propertyName.Contains("ThirdPartyAuthorization")) {
                // Values come from the enum names, so renaming an enum member changes which stored
                // strings match a choice.
                return new ValviVik.ATR.Hardware.SettingChoice[] {
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = ThirdPartyAuthorize.ThirdParty.None.ToString(), ValueDisplay = ThirdPartyAuthorize.ThirdParty.None.ToString() },
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = ThirdPartyAuthorize.ThirdParty.CEPA.ToString(), ValueDisplay = ThirdPartyAuthorize.ThirdParty.CEPA.ToString() }
                };
            }
            else if (propertyName.Equals("AllowTransDispute", StringComparison.InvariantCultureIgnoreCase)) {
                // Compared with invariant culture, ignoring case, so "allowtransdispute" also
                // matches.
                return new ValviVik.ATR.Hardware.SettingChoice[] {
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = 0, ValueDisplay = "Disallow Dispute" },
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = 1, ValueDisplay = "No Confirmation" },
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = 2, ValueDisplay = "Require Confirmation" }
                };
            }
            else if (propertyName.Contains("AlertOnFailedTransfers")) {
                // Values are the strings stored in AlertOnFailedTransfers; "None" is the default.
                return new ValviVik.ATR.Hardware.SettingChoice[] {
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = "None", ValueDisplay = "None (Default)" },
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = "Prompt", ValueDisplay = "Show Prompt" },
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = "PromptAndEmail", ValueDisplay = "Prompt and Email" }
                };
            }
            // Reached for any option without a fixed choice set, which callers treat as free
            // entry.
            return null;
        }

        /// <summary>
        /// Iterator: yields an empty-valued "&lt;NONE&gt;" entry first, then one entry per
        /// installed printer name. It runs again each time the sequence is enumerated.
        /// </summary>
        private IEnumerable<ValviVik.ATR.Hardware.SettingChoice> PrinterChoices() {
            yield return new ValviVik.ATR.Hardware.SettingChoice() { Value = string.Empty, ValueDisplay = "<NONE>" };
            foreach (string item in System.Drawing.Printing.PrinterSettings.InstalledPrinters) {
                yield return new ValviVik.ATR.Hardware.SettingChoice() { Value = item, ValueDisplay = item };
            }
        }

        /// <summary>
        /// Scans every DLL in the application folder once per instance and lists each concrete type
        /// implementing an interface named IPaymentAuthorizer. The label is the type's
        /// FriendlyNameAttribute name, or the type name, and the value is the assembly-qualified
        /// name. The result is cached in _authChoices.
        /// </summary>
        private List<ValviVik.ATR.Hardware.SettingChoice> PaymentAuthorizationChoices {
            get {
                if (this._authChoices == null) {
                    var newList = new List<ValviVik.ATR.Hardware.SettingChoice>();
                    // Only the top-level application folder is searched, not its subfolders.
                    string[] dLLs = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll");
                    // Optional filter from ATRLiteOptions. When it is null, every DLL is tried;
                    // otherwise a DLL for which it returns true is skipped.
                    Func<string, bool> skipFunc = ATRLiteOptions.Skip;
                    foreach (string dll in dLLs) {
                        if (skipFunc == null || !skipFunc(dll)) {
                            Assembly assembly;
                            try {
                                // A file that fails to load, such as a native DLL, is skipped
                                // silently.
                                assembly = Assembly.LoadFile(dll);
                            }
                            catch {
                                continue;
                            }
                            Type[] types = null;
                            try {
                                // GetTypes can throw when some types in the assembly fail to load,
                                // and then the whole assembly is skipped.
                                types = assembly.GetTypes();
                            }
                            catch { continue; }
                            foreach (Type type in types) {
                                // Matched by interface name, case-sensitively. Interfaces and
                                // abstract classes are excluded because IsAbstract is true for
                                // both.
                                if (type.GetInterface("IPaymentAuthorizer", false) != null && !type.IsAbstract) {
                                    string friendlyName = null;
                                    // The first FriendlyNameAttribute found supplies the label;
                                    // inherited attributes are not consulted.
                                    foreach (var attr in type.GetCustomAttributes(typeof(MachineManagement.FriendlyNameAttribute), false)) {
                                        var validAttr = attr as MachineManagement.FriendlyNameAttribute;
                                        if (validAttr != null) {
                                            friendlyName = validAttr.Name;
                                            break;
                                        }
                                    }
                                    var newChoice = new ValviVik.ATR.Hardware.SettingChoice();
                                    // Falls back to the plain type name when the attribute is
                                    // missing or its name is empty.
                                    newChoice.ValueDisplay = string.IsNullOrEmpty(friendlyName) ? type.Name : friendlyName;
                                    // The assembly-qualified name is what PaymentAuthorization
                                    // stores.
                                    newChoice.Value = type.AssemblyQualifiedName;
                                    newList.Add(newChoice);
                                }
                            }
                        }
                    }
                    // The cache is set even when no type was found, so a later call does not
                    // rescan the folder.
                    this._authChoices = newList;
                }
                return this._authChoices;
            }
        }

        /// <summary>
        /// Builds a new two-entry list on each access, with Boolean values to match
        /// RedFlagLimitSetting's bool type.
        /// </summary>
        private List<ValviVik.ATR.Hardware.SettingChoice> RedFlagLimitChoices {
            get {
                return new List<ValviVik.ATR.Hardware.SettingChoice>(new ValviVik.ATR.Hardware.SettingChoice[] {
                    new ValviVik.ATR.Hardware.SettingChoice() {ValueDisplay = "Use CM Setting", Value = true},
                    new ValviVik.ATR.Hardware.SettingChoice() { Value = false, ValueDisplay = "Disable" }
                });
            }
        }

        /// <summary>
        /// Shared static choice array for the visibility options. Its integer values, 1, 0 and -1,
        /// are the codes GetItemsOutOption returns.
        /// </summary>
        private static readonly ValviVik.ATR.Hardware.SettingChoice[] _itemsOutChoices = new ValviVik.ATR.Hardware.SettingChoice[] {
                    new ValviVik.ATR.Hardware.SettingChoice() { ValueDisplay = "Show", Value = 1 },
                    new ValviVik.ATR.Hardware.SettingChoice() { ValueDisplay = "Show Ghosted", Value = 0 },
                    new ValviVik.ATR.Hardware.SettingChoice() { ValueDisplay = "Don't Show", Value = -1 }
        };
        /// <summary>
        /// Returns the shared array itself, so a caller that changed an entry would change it for
        /// every later caller.
        /// </summary>
        private IEnumerable<ValviVik.ATR.Hardware.SettingChoice> ItemsOutVisibilityChoices {
            get {
                return _itemsOutChoices;
            }
        }

        /// <summary>
        /// Opens ATR.exe.config in the folder of the executing assembly. It sets the first
        /// attribute of every "threshold" child of each log4net appender to DEBUG or INFO, then
        /// saves the file. Any failure is logged through MachineManager.OnLogEvent and not
        /// rethrown.
        /// </summary>
        private static void SetLogFileOptions(bool debugEnabled) {
            // The folder comes from this assembly's location, so the config file must sit beside
            // it.
            string dir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string fileName = "ATR.exe.config";

            if (!string.IsNullOrEmpty(dir)) {
                try {
                    var doc = new XmlDocument();
                    doc.Load(Path.Combine(dir, fileName));
                    if (doc != null) {
                        var appenders = doc.SelectNodes("//log4net/appender");
                        if (appenders != null || appenders.Count == 0) {
                            foreach (var node in appenders) {
                                foreach (XmlNode child in ((XmlNode)node).ChildNodes) {
                                    if (child.Name == "threshold") {
                                        // Assumes the threshold's value is its first attribute.
                                        // For example, debugEnabled true writes "DEBUG" into every
                                        // appender's threshold.
                                        child.Attributes[0].Value = debugEnabled ? "DEBUG" : "INFO";
                                    }
                                }
                            }
                            // Saved once, after all appenders are updated, so a failure partway
                            // through leaves the file unchanged.
                            doc.Save(System.IO.Path.Combine(dir, fileName));
                        }
                        else
                            throw new InvalidOperationException(String.Format("No log4net appenders could be found! Value \"{0}\" could not be set", debugEnabled ? "DEBUG" : "INFO"));
                    }
                }
                catch (System.Exception ex) {
                    // Load, save and attribute errors all end up here. The settings save that
                    // called this method still counts as done.
                    MachineManager.OnLogEvent(null, String.Format("Unable to save ATR10 settings file \"{0}\" --> {1}", fileName, ex.Message));
                }
            }
        }

        /// <summary>
        /// Reads the same config file and reports whether the first threshold found under any
        /// log4net appender equals "DEBUG", compared case-sensitively. Only that first threshold
        /// counts. It returns false when no threshold exists or the file cannot be read.
        /// </summary>
        public static bool ReadLogFileOptions() {
            string dir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string fileName = "ATR.exe.config";

            if (!string.IsNullOrEmpty(dir)) {
                try {
                    var doc = new XmlDocument();
                    doc.Load(Path.Combine(dir, fileName));
                    if (doc != null) {
                        var appenders = doc.SelectNodes("//log4net/appender");
                        if (appenders != null || appenders.Count == 0) {
                            foreach (var node in appenders) {
                                foreach (XmlNode child in ((XmlNode)node).ChildNodes) {
                                    if (child.Name == "threshold") {
                                        // Returns at the first threshold either way, so later
                                        // appenders are never examined. For example, with
                                        // thresholds "INFO" then "DEBUG" the result is false.
                                        if (child.Attributes[0].Value == "DEBUG")
                                            return true;
                                        else
                                            return false;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (System.Exception ex) {
                    MachineManager.OnLogEvent(null, String.Format("Unable to read ATR10 settings file \"{0}\" --> {1}", fileName, ex.Message));
                }
            }
            // Also reached when the directory is empty or no appender has a threshold child.
            return false;
        }
        
        /// <summary>
        /// Options an editor may show but must not change.
        /// </summary>
        static string[] _readOnly = new string[] { "MyCribs", "HardwareType", "CardReaderComport", "RFIDPrinter" };

        /// <summary>
        /// Case-insensitive match against _readOnly. For example, "rfidprinter" counts as
        /// read-only.
        /// </summary>
        public bool IsReadOnly(string propertyName) {
            return _readOnly.Any(r => string.Equals(r, propertyName, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Always null; this settings class supplies no crib type.
        /// </summary>
        public int? GetCribType() {
            return null;
        }

        /// <summary>
        /// Exact, case-sensitive match, so only "PaymentUrlPassword" is masked.
        /// </summary>
        public bool IsMasked(string propertyName) {
            return String.Equals(propertyName, "PaymentUrlPassword");
        }

        /// <summary>
        /// Timeout clamped to a usable range. Values of zero or less, or above int.MaxValue / 1000
        /// (2147483), become 2147483, so the result times 1000 still fits in an int. For example,
        /// Timeout 20 returns 20, and Timeout 0 or -5 returns 2147483.
        /// </summary>
        public int SafeTimeout {
            get { 
                if (this.Timeout <= 0 || this.Timeout > (int.MaxValue/1000)) {
                    return int.MaxValue / 1000;
                }
                return Timeout;
            }
            // Stores the value unclamped into Timeout; the clamping applies only when reading.
            set {
                this.Timeout = value;
            }
        }
    }
}
