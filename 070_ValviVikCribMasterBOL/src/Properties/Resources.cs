/*
 * Supplies the business layer's localized message strings through one static ResourceManager,
 * which is built the first time any string is read and kept for the rest of the process. Every
 * string property passes its own name as the key and the shared Culture as the culture to
 * GetString, so all lookups go through the same manager and the same choice of culture. Setting
 * Culture before reading a string changes the language of every later read; leaving it null lets
 * the manager use the calling thread's UI culture.
 */
using System.Globalization;
using System.Resources;

namespace ValviVik.CribMaster.BOL.Properties
{
    /// <summary>
    /// Message texts of the business layer, read through ResourceManager from Resources.resx.
    /// </summary>
    public class Resources
    {
        /// <summary>
        /// Backing field for the manager: null until ResourceManager is first read, then the one
        /// instance that every string property reuses.
        /// </summary>
        static ResourceManager _resourceManager;

        /// <summary>
        /// Every string property reads through this getter rather than through the field, so the
        /// first string asked for is what creates the manager and nothing has to be called
        /// beforehand.
        /// </summary>
        public static ResourceManager ResourceManager
        {
            get
            {
                // The base name must match the full name of the resources embedded in this
                // assembly, namespace included. If the resx or the namespace were renamed without
                // changing this string, the manager would find no neutral resources and GetString
                // would throw MissingManifestResourceException instead of returning a string.
                // Satellite assemblies for other cultures are looked for next to the assembly that
                // typeof(Resources).Assembly gives.
                if (_resourceManager == null)
                    _resourceManager = new ResourceManager("ValviVik.CribMaster.BOL.Properties.Resources", typeof(Resources).Assembly);
                // Later reads return this same instance, so resource sets the manager has already
                // loaded are reused and not read again.
                return _resourceManager;
            }
        }

        /// <summary>
        /// Being static, it is shared by every string property and every thread, so setting it
        /// affects all reads made afterward. When it is null, GetString uses the current thread's
        /// CurrentUICulture. Example of the fallback: with Culture set to fr-CA, a key is looked
        /// for in the fr-CA resources, then in fr, then in the neutral resources of this assembly,
        /// and the first set that holds the key supplies the text.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// Each property reads the resource again on every access and keeps no string of its own,
        /// so a change to Culture takes effect on the next read. The key is the property's own
        /// name, and the lookup is case-sensitive, so renaming a property needs the same change to
        /// its key string and to the resx entry.
        /// </summary>
        public static string IDP_FAILED_OPEN_DATABASE_DATASOURCELOCKED { get { return ResourceManager.GetString("IDP_FAILED_OPEN_DATABASE_DATASOURCELOCKED", Culture); } }

        public static string IDS_ALERTFORS { get { return ResourceManager.GetString("IDS_ALERTFORS", Culture); } }

        public static string IDS_AREYOUSUREYOUWANTTOCANCEL { get { return ResourceManager.GetString("IDS_AREYOUSUREYOUWANTTOCANCEL", Culture); } }

        public static string IDS_ATR { get { return ResourceManager.GetString("IDS_ATR", Culture); } }

        public static string IDS_ATRSTATBLACK { get { return ResourceManager.GetString("IDS_ATRSTATBLACK", Culture); } }

        public static string IDS_ATRSTATGREEN { get { return ResourceManager.GetString("IDS_ATRSTATGREEN", Culture); } }

        public static string IDS_ATRSTATRED { get { return ResourceManager.GetString("IDS_ATRSTATRED", Culture); } }

        public static string IDS_ATRSTATYELLOW { get { return ResourceManager.GetString("IDS_ATRSTATYELLOW", Culture); } }

        public static string IDS_AUTOMATICALLYBESTFIT { get { return ResourceManager.GetString("IDS_AUTOMATICALLYBESTFIT", Culture); } }

        public static string IDS_AUTOPURCHASE { get { return ResourceManager.GetString("IDS_AUTOPURCHASE", Culture); } }

        public static string IDS_AUTOPURCHASECRIBD { get { return ResourceManager.GetString("IDS_AUTOPURCHASECRIBD", Culture); } }

        public static string IDS_AUTOPURCHASESITES { get { return ResourceManager.GetString("IDS_AUTOPURCHASESITES", Culture); } }

        public static string IDS_AUTOSATELITETRANSFERS { get { return ResourceManager.GetString("IDS_AUTOSATELITETRANSFERS", Culture); } }

        public static string IDS_BINDOESNOTCONTAINADDITIONAL { get { return ResourceManager.GetString("IDS_BINDOESNOTCONTAINADDITIONAL", Culture); } }

        public static string IDS_BINISCRIBITEMCANNOTBEISSUED { get { return ResourceManager.GetString("IDS_BINISCRIBITEMCANNOTBEISSUED", Culture); } }

        public static string IDS_BINNOTFOUNDPLEASE { get { return ResourceManager.GetString("IDS_BINNOTFOUNDPLEASE", Culture); } }

        public static string IDS_BINSSHOULDBEEMPTYPRESSYESTOVERIFYTHAT { get { return ResourceManager.GetString("IDS_BINSSHOULDBEEMPTYPRESSYESTOVERIFYTHAT", Culture); } }

        /// <summary>
        /// The getter passes only the key and the culture, so the text comes back exactly as it is
        /// stored; any values a caller wants placed into it must be put in by that caller.
        /// </summary>
        public static string IDS_BIN_0_ASSIGNEDTOLOT_1_WILLREASSIGNTOLOT_2_ { get { return ResourceManager.GetString("IDS_BIN_0_ASSIGNEDTOLOT_1_WILLREASSIGNTOLOT_2_", Culture); } }

        public static string IDS_BIN_0_CONTAINSLOT_1_ONLYONELOTNUMBERCANBEASSOCIATEDTOABINATTIME { get { return ResourceManager.GetString("IDS_BIN_0_CONTAINSLOT_1_ONLYONELOTNUMBERCANBEASSOCIATEDTOABINATTIME", Culture); } }

        public static string IDS_BIN_0_MUSTBEEMPTYTOASSIGNLOTNUMBER { get { return ResourceManager.GetString("IDS_BIN_0_MUSTBEEMPTYTOASSIGNLOTNUMBER", Culture); } }

        public static string IDS_BLANKETPO { get { return ResourceManager.GetString("IDS_BLANKETPO", Culture); } }

        public static string IDS_CHECKTRANSFERS { get { return ResourceManager.GetString("IDS_CHECKTRANSFERS", Culture); } }

        public static string IDS_CLEARORDERQUANTITYFORALL { get { return ResourceManager.GetString("IDS_CLEARORDERQUANTITYFORALL", Culture); } }

        public static string IDS_CLEARSUGGESTEDQUANTITYFORALL { get { return ResourceManager.GetString("IDS_CLEARSUGGESTEDQUANTITYFORALL", Culture); } }

        public static string IDS_COMPLETEONESTEPTRANSFEROF { get { return ResourceManager.GetString("IDS_COMPLETEONESTEPTRANSFEROF", Culture); } }

        public static string IDS_COMPLETINGTRANSFERS { get { return ResourceManager.GetString("IDS_COMPLETINGTRANSFERS", Culture); } }

        public static string IDS_COMPUTERESERVATIONNEEDS { get { return ResourceManager.GetString("IDS_COMPUTERESERVATIONNEEDS", Culture); } }

        public static string IDS_COMPUTEWONEEDSREPORT { get { return ResourceManager.GetString("IDS_COMPUTEWONEEDSREPORT", Culture); } }

        public static string IDS_CONFIRMCNSDETACH { get { return ResourceManager.GetString("IDS_CONFIRMCNSDETACH", Culture); } }

        public static string IDS_CONFIRMCNSDETACH_OPTIONS { get { return ResourceManager.GetString("IDS_CONFIRMCNSDETACH_OPTIONS", Culture); } }

        public static string IDS_CONFIRMLOOKUPCUSTOMFIELDDELETION { get { return ResourceManager.GetString("IDS_CONFIRMLOOKUPCUSTOMFIELDDELETION", Culture); } }

        public static string IDS_CONFIRMRECORDLISTDELETION { get { return ResourceManager.GetString("IDS_CONFIRMRECORDLISTDELETION", Culture); } }

        public static string IDS_CREATEANEWREWORKEDBINTO { get { return ResourceManager.GetString("IDS_CREATEANEWREWORKEDBINTO", Culture); } }

        public static string IDS_CRIBN { get { return ResourceManager.GetString("IDS_CRIBN", Culture); } }

        public static string IDS_CRITICALQUANTITYBINSATQTYDOFS { get { return ResourceManager.GetString("IDS_CRITICALQUANTITYBINSATQTYDOFS", Culture); } }

        public static string IDS_CUSTOMFIELDSNOTEDITABLE { get { return ResourceManager.GetString("IDS_CUSTOMFIELDSNOTEDITABLE", Culture); } }

        public static string IDS_CYCLECOUNTINGCHECK { get { return ResourceManager.GetString("IDS_CYCLECOUNTINGCHECK", Culture); } }

        public static string IDS_DAILYCHECKRESUMEFROMPREVIOUSATTEMPT { get { return ResourceManager.GetString("IDS_DAILYCHECKRESUMEFROMPREVIOUSATTEMPT", Culture); } }

        public static string IDS_DEFAULTPRINTERFORREPORT { get { return ResourceManager.GetString("IDS_DEFAULTPRINTERFORREPORT", Culture); } }

        public static string IDS_DELETEALLOFTHEUSERDEFINEDDATA { get { return ResourceManager.GetString("IDS_DELETEALLOFTHEUSERDEFINEDDATA", Culture); } }

        public static string IDS_DELETEPOITEM { get { return ResourceManager.GetString("IDS_DELETEPOITEM", Culture); } }

        public static string IDS_DELETESELECTEDTASKFROMTHEWORKORDER { get { return ResourceManager.GetString("IDS_DELETESELECTEDTASKFROMTHEWORKORDER", Culture); } }

        public static string IDS_DOFITEMSCOULDNOTBETRANSFERREDFROMBINSTO { get { return ResourceManager.GetString("IDS_DOFITEMSCOULDNOTBETRANSFERREDFROMBINSTO", Culture); } }

        public static string IDS_DOYOUWANTTOMOVETOAUTH { get { return ResourceManager.GetString("IDS_DOYOUWANTTOMOVETOAUTH", Culture); } }

        public static string IDS_DUNPRINTEDPOSPRINTED { get { return ResourceManager.GetString("IDS_DUNPRINTEDPOSPRINTED", Culture); } }

        /// <summary>
        /// When no resource set searched holds the key, even though the neutral resources
        /// themselves load, GetString returns null. A caller then gets null for that message, not
        /// an exception.
        /// </summary>
        public static string IDS_EMPLOYEESDOESNOTHAVEPERMISSIONFORTHISFUNCTION { get { return ResourceManager.GetString("IDS_EMPLOYEESDOESNOTHAVEPERMISSIONFORTHISFUNCTION", Culture); } }

        public static string IDS_EMPLOYEESHITREDOONLOCATIONS { get { return ResourceManager.GetString("IDS_EMPLOYEESHITREDOONLOCATIONS", Culture); } }

        public static string IDS_EMPLOYEESOPENEDBINANDRECORDEDNOTRANSACTIONS { get { return ResourceManager.GetString("IDS_EMPLOYEESOPENEDBINANDRECORDEDNOTRANSACTIONS", Culture); } }

        public static string IDS_ENABLEAUTOFILTER { get { return ResourceManager.GetString("IDS_ENABLEAUTOFILTER", Culture); } }

        public static string IDS_EXPORT { get { return ResourceManager.GetString("IDS_EXPORT", Culture); } }

        public static string IDS_GROUPTRANSFERSCANNOTBERECEIVEDTRYSCANNINGINDIVIDUALTRANSFERBARCODES { get { return ResourceManager.GetString("IDS_GROUPTRANSFERSCANNOTBERECEIVEDTRYSCANNINGINDIVIDUALTRANSFERBARCODES", Culture); } }

        public static string IDS_IFREPLACEMENTSTOCKISEXPECTED { get { return ResourceManager.GetString("IDS_IFREPLACEMENTSTOCKISEXPECTED", Culture); } }

        public static string IDS_INSUFFICIENTSTOCKINBIN { get { return ResourceManager.GetString("IDS_INSUFFICIENTSTOCKINBIN", Culture); } }

        public static string IDS_INVALIDEMPLOYEEID { get { return ResourceManager.GetString("IDS_INVALIDEMPLOYEEID", Culture); } }

        public static string IDS_ITEMCRIBOUTOFSTOCK { get { return ResourceManager.GetString("IDS_ITEMCRIBOUTOFSTOCK", Culture); } }

        public static string IDS_ITEMISOUTOFSTOCKINALLCRIBS { get { return ResourceManager.GetString("IDS_ITEMISOUTOFSTOCKINALLCRIBS", Culture); } }

        public static string IDS_ITEMISOUTOFSTOCKINCRIB { get { return ResourceManager.GetString("IDS_ITEMISOUTOFSTOCKINCRIB", Culture); } }

        public static string IDS_ITEMSAVAILABLEOFFSITEANDTRANSFERSCREATED { get { return ResourceManager.GetString("IDS_ITEMSAVAILABLEOFFSITEANDTRANSFERSCREATED", Culture); } }

        public static string IDS_ITEMWITHSERIALIDALREADY { get { return ResourceManager.GetString("IDS_ITEMWITHSERIALIDALREADY", Culture); } }

        public static string IDS_KEYSDELETEDFROMTABLES { get { return ResourceManager.GetString("IDS_KEYSDELETEDFROMTABLES", Culture); } }

        public static string IDS_KEYUSAGE { get { return ResourceManager.GetString("IDS_KEYUSAGE", Culture); } }

        public static string IDS_LICENSEDSITESEXCEEDED { get { return ResourceManager.GetString("IDS_LICENSEDSITESEXCEEDED", Culture); } }

        public static string IDS_LOOKFORTRANSFERS { get { return ResourceManager.GetString("IDS_LOOKFORTRANSFERS", Culture); } }

        /// <summary>
        /// There is no setter. The text can change only through the resources themselves, or by
        /// switching Culture to one whose satellite resources hold different text.
        /// </summary>
        public static string IDS_LOT_0_INACTIVEWILLACTIVATELOT { get { return ResourceManager.GetString("IDS_LOT_0_INACTIVEWILLACTIVATELOT", Culture); } }

        public static string IDS_MAKENEWLOT_0_THEDEFAULTLOTFORBIN_1_ { get { return ResourceManager.GetString("IDS_MAKENEWLOT_0_THEDEFAULTLOTFORBIN_1_", Culture); } }

        public static string IDS_MOBILESERVICESLICENSEEXCEEDED { get { return ResourceManager.GetString("IDS_MOBILESERVICESLICENSEEXCEEDED", Culture); } }

        public static string IDS_MOBILESERVICESLICENSEEXPIRED { get { return ResourceManager.GetString("IDS_MOBILESERVICESLICENSEEXPIRED", Culture); } }

        public static string IDS_MOBILESERVICESLICENSEUNAVAILABLE { get { return ResourceManager.GetString("IDS_MOBILESERVICESLICENSEUNAVAILABLE", Culture); } }

        public static string IDS_MONTHLYCHECK { get { return ResourceManager.GetString("IDS_MONTHLYCHECK", Culture); } }

        public static string IDS_MONTHLYPROCESSINGCOMPLETE { get { return ResourceManager.GetString("IDS_MONTHLYPROCESSINGCOMPLETE", Culture); } }

        /// <summary>
        /// With Culture left null, two threads whose UI cultures differ can get this same message
        /// in different languages, because each read uses the UI culture of the thread that makes
        /// it.
        /// </summary>
        public static string IDS_MSG_ACCESSRESTRICTIONS { get { return ResourceManager.GetString("IDS_MSG_ACCESSRESTRICTIONS", Culture); } }

        public static string IDS_MSG_ASSIGNEDCRIBDOESNOTEXIST { get { return ResourceManager.GetString("IDS_MSG_ASSIGNEDCRIBDOESNOTEXIST", Culture); } }

        public static string IDS_MSG_CHECKOUTSERIALIDSTATUS { get { return ResourceManager.GetString("IDS_MSG_CHECKOUTSERIALIDSTATUS", Culture); } }

        public static string IDS_MSG_CONFIRMBINITEMASSIGNMENT { get { return ResourceManager.GetString("IDS_MSG_CONFIRMBINITEMASSIGNMENT", Culture); } }

        public static string IDS_MSG_CONFIRMCANCELRESERVATION { get { return ResourceManager.GetString("IDS_MSG_CONFIRMCANCELRESERVATION", Culture); } }

        public static string IDS_MSG_CONFIRMSAVECHANGES { get { return ResourceManager.GetString("IDS_MSG_CONFIRMSAVECHANGES", Culture); } }

        public static string IDS_MSG_CONFIRMSERIALIDREISSUE { get { return ResourceManager.GetString("IDS_MSG_CONFIRMSERIALIDREISSUE", Culture); } }

        public static string IDS_MSG_EMPLOYEEHASNOITEMSCHECKEDOUT { get { return ResourceManager.GetString("IDS_MSG_EMPLOYEEHASNOITEMSCHECKEDOUT", Culture); } }

        public static string IDS_MSG_INVALIDALTCRIBBIN { get { return ResourceManager.GetString("IDS_MSG_INVALIDALTCRIBBIN", Culture); } }

        public static string IDS_MSG_INVALIDSERIALID { get { return ResourceManager.GetString("IDS_MSG_INVALIDSERIALID", Culture); } }

        public static string IDS_MSG_ISSUEASASSEMBLY { get { return ResourceManager.GetString("IDS_MSG_ISSUEASASSEMBLY", Culture); } }

        public static string IDS_MSG_ITEMUPCNOTFOUND { get { return ResourceManager.GetString("IDS_MSG_ITEMUPCNOTFOUND", Culture); } }

        public static string IDS_MSG_KITPROCESSINGCANCELLED { get { return ResourceManager.GetString("IDS_MSG_KITPROCESSINGCANCELLED", Culture); } }

        public static string IDS_MSG_LOTEXPIRED { get { return ResourceManager.GetString("IDS_MSG_LOTEXPIRED", Culture); } }

        public static string IDS_MSG_MATCHFAILEDNEW { get { return ResourceManager.GetString("IDS_MSG_MATCHFAILEDNEW", Culture); } }

        public static string IDS_MSG_MATCHFAILEDOLD { get { return ResourceManager.GetString("IDS_MSG_MATCHFAILEDOLD", Culture); } }

        public static string IDS_MSG_MAXIMUMPASSWORDLENGTH { get { return ResourceManager.GetString("IDS_MSG_MAXIMUMPASSWORDLENGTH", Culture); } }

        public static string IDS_MSG_MINIMUMPASSWORDLENGTH { get { return ResourceManager.GetString("IDS_MSG_MINIMUMPASSWORDLENGTH", Culture); } }

        public static string IDS_MSG_NEWCALIBRATIONDATEIS { get { return ResourceManager.GetString("IDS_MSG_NEWCALIBRATIONDATEIS", Culture); } }

        public static string IDS_MSG_NEWCALIBRATIONDATEISBLANK { get { return ResourceManager.GetString("IDS_MSG_NEWCALIBRATIONDATEISBLANK", Culture); } }

        public static string IDS_MSG_NEWEXCESSCOMPONENT { get { return ResourceManager.GetString("IDS_MSG_NEWEXCESSCOMPONENT", Culture); } }

        public static string IDS_MSG_NEWPASSWORDMUSTBEDIFFERENT { get { return ResourceManager.GetString("IDS_MSG_NEWPASSWORDMUSTBEDIFFERENT", Culture); } }

        public static string IDS_MSG_NOISSUEPERMISSIONFORBIN { get { return ResourceManager.GetString("IDS_MSG_NOISSUEPERMISSIONFORBIN", Culture); } }

        public static string IDS_MSG_NOTININSPECTION { get { return ResourceManager.GetString("IDS_MSG_NOTININSPECTION", Culture); } }

        public static string IDS_MSG_RECORDNOTFOUND { get { return ResourceManager.GetString("IDS_MSG_RECORDNOTFOUND", Culture); } }

        public static string IDS_MSG_REMOVEORDER { get { return ResourceManager.GetString("IDS_MSG_REMOVEORDER", Culture); } }

        public static string IDS_MSG_REVIEWKITCOMPCUSTOMFIELDS { get { return ResourceManager.GetString("IDS_MSG_REVIEWKITCOMPCUSTOMFIELDS", Culture); } }

        public static string IDS_MSG_REVIEWSERIALIDCUSTOMFIELDS { get { return ResourceManager.GetString("IDS_MSG_REVIEWSERIALIDCUSTOMFIELDS", Culture); } }

        public static string IDS_MSG_TABLESFIELDSHASINVALIDDATAN { get { return ResourceManager.GetString("IDS_MSG_TABLESFIELDSHASINVALIDDATAN", Culture); } }

        public static string IDS_MSG_TRANSCOUNTLIMITERROR { get { return ResourceManager.GetString("IDS_MSG_TRANSCOUNTLIMITERROR", Culture); } }

        public static string IDS_MSG_TRANSCOUNTLIMITWARN { get { return ResourceManager.GetString("IDS_MSG_TRANSCOUNTLIMITWARN", Culture); } }

        public static string IDS_MSG_TRANSFERCOMPLETED { get { return ResourceManager.GetString("IDS_MSG_TRANSFERCOMPLETED", Culture); } }

        public static string IDS_MSG_TRANSFERDELETED { get { return ResourceManager.GetString("IDS_MSG_TRANSFERDELETED", Culture); } }

        public static string IDS_MSG_TRANSFERSCHEDULED { get { return ResourceManager.GetString("IDS_MSG_TRANSFERSCHEDULED", Culture); } }

        public static string IDS_MSG_TRANSFERSERIALIDCANNOTBECHANGED { get { return ResourceManager.GetString("IDS_MSG_TRANSFERSERIALIDCANNOTBECHANGED", Culture); } }

        public static string IDS_MSG_TRANSPERMISSIONREQUIRED { get { return ResourceManager.GetString("IDS_MSG_TRANSPERMISSIONREQUIRED", Culture); } }

        public static string IDS_MSG_TRIALEXPIRED { get { return ResourceManager.GetString("IDS_MSG_TRIALEXPIRED", Culture); } }

        public static string IDS_MSG_UNKNOWN { get { return ResourceManager.GetString("IDS_MSG_UNKNOWN", Culture); } }

        public static string IDS_MSG_USEITEMFORTHISPO { get { return ResourceManager.GetString("IDS_MSG_USEITEMFORTHISPO", Culture); } }

        /// <summary>
        /// Adding a message takes two matching parts: an entry in the resx and a property here
        /// whose key string is written exactly as that entry is named.
        /// </summary>
        public static string IDS_MSG_VERIFYBINCOUNT { get { return ResourceManager.GetString("IDS_MSG_VERIFYBINCOUNT", Culture); } }

        public static string IDS_MVREQUIRESLICENSE { get { return ResourceManager.GetString("IDS_MVREQUIRESLICENSE", Culture); } }

        public static string IDS_NOBINFOUNDFORITEMCANNOTRESERVE { get { return ResourceManager.GetString("IDS_NOBINFOUNDFORITEMCANNOTRESERVE", Culture); } }

        public static string IDS_NOBINFOUNDFORITEMS { get { return ResourceManager.GetString("IDS_NOBINFOUNDFORITEMS", Culture); } }

        public static string IDS_NONE { get { return ResourceManager.GetString("IDS_NONE", Culture); } }

        public static string IDS_NOSATURDAYAUTOPURCHASE { get { return ResourceManager.GetString("IDS_NOSATURDAYAUTOPURCHASE", Culture); } }

        public static string IDS_NOSUNDAYAUTOPURCHASE { get { return ResourceManager.GetString("IDS_NOSUNDAYAUTOPURCHASE", Culture); } }

        public static string IDS_OPTIONS_BACKUP { get { return ResourceManager.GetString("IDS_OPTIONS_BACKUP", Culture); } }

        public static string IDS_OUTOFSTOCK { get { return ResourceManager.GetString("IDS_OUTOFSTOCK", Culture); } }

        public static string IDS_PLEASECONFIRMTHECANCLTRANSACTIONFOR { get { return ResourceManager.GetString("IDS_PLEASECONFIRMTHECANCLTRANSACTIONFOR", Culture); } }

        public static string IDS_PLEASECONFIRMTHEOLDPASSWORDIFNECESSARYANDVERIFYTHENEWPASSWORD { get { return ResourceManager.GetString("IDS_PLEASECONFIRMTHEOLDPASSWORDIFNECESSARYANDVERIFYTHENEWPASSWORD", Culture); } }

        public static string IDS_POAPPROVED { get { return ResourceManager.GetString("IDS_POAPPROVED", Culture); } }

        public static string IDS_POREJECTED { get { return ResourceManager.GetString("IDS_POREJECTED", Culture); } }

        public static string IDS_PORETURNS { get { return ResourceManager.GetString("IDS_PORETURNS", Culture); } }

        public static string IDS_PRESSYESTOREMOVERESERVATION { get { return ResourceManager.GetString("IDS_PRESSYESTOREMOVERESERVATION", Culture); } }

        public static string IDS_PRESSYESTOREMOVERESERVATIONMULTI { get { return ResourceManager.GetString("IDS_PRESSYESTOREMOVERESERVATIONMULTI", Culture); } }

        public static string IDS_PRICEFORAJITEMSHASEXPIRED { get { return ResourceManager.GetString("IDS_PRICEFORAJITEMSHASEXPIRED", Culture); } }

        public static string IDS_PRINT { get { return ResourceManager.GetString("IDS_PRINT", Culture); } }

        public static string IDS_PRINTOPENREPLENISHMENTREPORT { get { return ResourceManager.GetString("IDS_PRINTOPENREPLENISHMENTREPORT", Culture); } }

        public static string IDS_PRINTPREVIEW { get { return ResourceManager.GetString("IDS_PRINTPREVIEW", Culture); } }

        public static string IDS_PRINTRFIDFORALLRXS { get { return ResourceManager.GetString("IDS_PRINTRFIDFORALLRXS", Culture); } }

        public static string IDS_PRINTRFIDTAGFORCRIBBIN { get { return ResourceManager.GetString("IDS_PRINTRFIDTAGFORCRIBBIN", Culture); } }

        public static string IDS_PRINTRFIDTAGFORITEM { get { return ResourceManager.GetString("IDS_PRINTRFIDTAGFORITEM", Culture); } }

        public static string IDS_PROCESS { get { return ResourceManager.GetString("IDS_PROCESS", Culture); } }

        public static string IDS_PROPERTIES { get { return ResourceManager.GetString("IDS_PROPERTIES", Culture); } }

        public static string IDS_PURCHASEORDER { get { return ResourceManager.GetString("IDS_PURCHASEORDER", Culture); } }

        public static string IDS_READY { get { return ResourceManager.GetString("IDS_READY", Culture); } }

        public static string IDS_REASONCODEREQUIRED { get { return ResourceManager.GetString("IDS_REASONCODEREQUIRED", Culture); } }

        public static string IDS_RECALCALLBINSSTARTED { get { return ResourceManager.GetString("IDS_RECALCALLBINSSTARTED", Culture); } }

        public static string IDS_RECORDOUTOFSTOCKFORBINS { get { return ResourceManager.GetString("IDS_RECORDOUTOFSTOCKFORBINS", Culture); } }

        public static string IDS_RECORDOUTOFSTOCKFORBINSDATABASEINDICATEDBIN { get { return ResourceManager.GetString("IDS_RECORDOUTOFSTOCKFORBINSDATABASEINDICATEDBIN", Culture); } }

        public static string IDS_REFRESH { get { return ResourceManager.GetString("IDS_REFRESH", Culture); } }

        public static string IDS_REGISTEREDBY_0_ON_1_ { get { return ResourceManager.GetString("IDS_REGISTEREDBY_0_ON_1_", Culture); } }

        public static string IDS_REQUESTFORQUOTE { get { return ResourceManager.GetString("IDS_REQUESTFORQUOTE", Culture); } }

        public static string IDS_REQUISITION { get { return ResourceManager.GetString("IDS_REQUISITION", Culture); } }

        public static string IDS_RESETCOLUMNS { get { return ResourceManager.GetString("IDS_RESETCOLUMNS", Culture); } }

        public static string IDS_RETURN { get { return ResourceManager.GetString("IDS_RETURN", Culture); } }

        public static string IDS_REWORKBINALREADYEXISTS { get { return ResourceManager.GetString("IDS_REWORKBINALREADYEXISTS", Culture); } }

        public static string IDS_REWORKNEW { get { return ResourceManager.GetString("IDS_REWORKNEW", Culture); } }

        public static string IDS_REWORKORDER { get { return ResourceManager.GetString("IDS_REWORKORDER", Culture); } }

        public static string IDS_REWORKREWORKED { get { return ResourceManager.GetString("IDS_REWORKREWORKED", Culture); } }

        public static string IDS_RFIDLABELSFORRXITEMS { get { return ResourceManager.GetString("IDS_RFIDLABELSFORRXITEMS", Culture); } }

        public static string IDS_RFIDLABELSFOR_0_1 { get { return ResourceManager.GetString("IDS_RFIDLABELSFOR_0_1", Culture); } }

        public static string IDS_SAFETYERRORTRANSACTIONRECORDEDTHEPRODUCTWASNOTRECEIVED { get { return ResourceManager.GetString("IDS_SAFETYERRORTRANSACTIONRECORDEDTHEPRODUCTWASNOTRECEIVED", Culture); } }

        public static string IDS_SAVECHANGESACANCLTRANSACTIONWILLRECORDTHERETURNEDQUANTITYDISCARD { get { return ResourceManager.GetString("IDS_SAVECHANGESACANCLTRANSACTIONWILLRECORDTHERETURNEDQUANTITYDISCARD", Culture); } }

        public static string IDS_SAVECURRENTSORT { get { return ResourceManager.GetString("IDS_SAVECURRENTSORT", Culture); } }

        public static string IDS_SAVECUSTOMIZEDVIEW { get { return ResourceManager.GetString("IDS_SAVECUSTOMIZEDVIEW", Culture); } }

        public static string IDS_SCHEDULETRANSFEROF { get { return ResourceManager.GetString("IDS_SCHEDULETRANSFEROF", Culture); } }

        public static string IDS_SELECTEXPIRATIONDATEUPDATEOPTION { get { return ResourceManager.GetString("IDS_SELECTEXPIRATIONDATEUPDATEOPTION", Culture); } }

        public static string IDS_SELECTSERIALIDTOTRANSFER { get { return ResourceManager.GetString("IDS_SELECTSERIALIDTOTRANSFER", Culture); } }

        public static string IDS_SERIALIDSDOESNOTHAVEABINASSIGNMENT { get { return ResourceManager.GetString("IDS_SERIALIDSDOESNOTHAVEABINASSIGNMENT", Culture); } }

        public static string IDS_SETTINGQUANTITYFORITEMDOFD { get { return ResourceManager.GetString("IDS_SETTINGQUANTITYFORITEMDOFD", Culture); } }

        public static string IDS_SHOWSUMMARYFOOTER { get { return ResourceManager.GetString("IDS_SHOWSUMMARYFOOTER", Culture); } }

        public static string IDS_SPACENOTINCURRENTAREA { get { return ResourceManager.GetString("IDS_SPACENOTINCURRENTAREA", Culture); } }

        public static string IDS_STIDESIGNER_WS_NOT_SUPPORTED { get { return ResourceManager.GetString("IDS_STIDESIGNER_WS_NOT_SUPPORTED", Culture); } }

        public static string IDS_THELICENSETORECEIVEUPDATEDCRIBMASTERPROGRAMSEXPIREDON { get { return ResourceManager.GetString("IDS_THELICENSETORECEIVEUPDATEDCRIBMASTERPROGRAMSEXPIREDON", Culture); } }

        /// <summary>
        /// The key is compared as a whole string, so a name that only shares a prefix with this one
        /// does not find this entry, however long the name is.
        /// </summary>
        public static string IDS_THENUMBEROFRECORDSINTHELIST_0_EXCEEDSTHEALLOWEDPRINTABLEMAXIMUMOF_1 { get { return ResourceManager.GetString("IDS_THENUMBEROFRECORDSINTHELIST_0_EXCEEDSTHEALLOWEDPRINTABLEMAXIMUMOF_1", Culture); } }

        public static string IDS_THEREWORKITEMHASNOTBEENCREATED { get { return ResourceManager.GetString("IDS_THEREWORKITEMHASNOTBEENCREATED", Culture); } }

        public static string IDS_THISGAUGEDOESNOTUSEUSAGE { get { return ResourceManager.GetString("IDS_THISGAUGEDOESNOTUSEUSAGE", Culture); } }

        public static string IDS_THISWILLREMOVECUSTOMFIELD { get { return ResourceManager.GetString("IDS_THISWILLREMOVECUSTOMFIELD", Culture); } }

        public static string IDS_TITLE_REVIEWKITCUSTOMFIELDS { get { return ResourceManager.GetString("IDS_TITLE_REVIEWKITCUSTOMFIELDS", Culture); } }

        public static string IDS_TITLE_REVIEWSERIALIDCUSTOMFIELDS { get { return ResourceManager.GetString("IDS_TITLE_REVIEWSERIALIDCUSTOMFIELDS", Culture); } }

        public static string IDS_TITLE_SCRAPITEMS { get { return ResourceManager.GetString("IDS_TITLE_SCRAPITEMS", Culture); } }

        public static string IDS_TITLE_SCRAPITEMSFROMPENDINGREWORK { get { return ResourceManager.GetString("IDS_TITLE_SCRAPITEMSFROMPENDINGREWORK", Culture); } }

        public static string IDS_TITLE_SELECTUNASSIGNEDBIN { get { return ResourceManager.GetString("IDS_TITLE_SELECTUNASSIGNEDBIN", Culture); } }

        public static string IDS_TRANSFERSCREATED { get { return ResourceManager.GetString("IDS_TRANSFERSCREATED", Culture); } }

        public static string IDS_UNSAVEDCHANGEDTOCRIBACCESS { get { return ResourceManager.GetString("IDS_UNSAVEDCHANGEDTOCRIBACCESS", Culture); } }

        public static string IDS_UPDATEBLANKETITEMEXPIRATIONDATES { get { return ResourceManager.GetString("IDS_UPDATEBLANKETITEMEXPIRATIONDATES", Culture); } }

        public static string IDS_VERIFYEXISTINGSYSTEMTRANSFERS { get { return ResourceManager.GetString("IDS_VERIFYEXISTINGSYSTEMTRANSFERS", Culture); } }

        public static string IDS_WARNDUTOLARGENUMOFRECORDSNOUNDO { get { return ResourceManager.GetString("IDS_WARNDUTOLARGENUMOFRECORDSNOUNDO", Culture); } }

        public static string IDS_WARNINGTHISBINMAYALREADYBEAREWORKBIN { get { return ResourceManager.GetString("IDS_WARNINGTHISBINMAYALREADYBEAREWORKBIN", Culture); } }

        public static string IDS_WEEKLYCHECK { get { return ResourceManager.GetString("IDS_WEEKLYCHECK", Culture); } }

        public static string IDS_WEEKLYPROCESSINGCOMPLETE { get { return ResourceManager.GetString("IDS_WEEKLYPROCESSINGCOMPLETE", Culture); } }

        public static string IDS_YEARLYCHECK { get { return ResourceManager.GetString("IDS_YEARLYCHECK", Culture); } }

        public static string IDS_YEARLYPROCESSINGCOMPLETE { get { return ResourceManager.GetString("IDS_YEARLYPROCESSINGCOMPLETE", Culture); } }

        /// <summary>
        /// These last properties are read the same way as the others. The order of the properties
        /// has no effect on lookup, which goes only by the key string.
        /// </summary>
        public static string IDS_MSG_INVALIDEMPLOYEEIDORPASSWORD { get { return ResourceManager.GetString("IDS_MSG_INVALIDEMPLOYEEIDORPASSWORD", Culture); } }

        public static string IDS_MSG_PASSWORDEXPIRED { get { return ResourceManager.GetString("IDS_MSG_PASSWORDEXPIRED", Culture); } }

        public static string IDS_MSG_LOGINDISABLED { get { return ResourceManager.GetString("IDS_MSG_LOGINDISABLED", Culture); } }
    }
}
