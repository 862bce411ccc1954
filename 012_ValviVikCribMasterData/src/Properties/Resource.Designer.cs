// Strongly typed access to Resource.resx (the data layer's messages; the text was written from the key names).
namespace ValviVik.CribMaster.Data.Properties
{
    internal class Resource
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("ValviVik.CribMaster.Data.Properties.Resource", typeof(Resource).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string IDS_0_1_HAVINGSITEID_2_CANNOTBEUSEDWITHRECORD_3_HAVINGSITEID_4 { get { return ResourceManager.GetString("IDS_0_1_HAVINGSITEID_2_CANNOTBEUSEDWITHRECORD_3_HAVINGSITEID_4", Culture); } }
        internal static string IDS_0_1_TRANSFERS { get { return ResourceManager.GetString("IDS_0_1_TRANSFERS", Culture); } }
        internal static string IDS_0_CANNOTBEUSEDWITH_1_VALUE_2 { get { return ResourceManager.GetString("IDS_0_CANNOTBEUSEDWITH_1_VALUE_2", Culture); } }
        internal static string IDS_0_ISINACTIVE { get { return ResourceManager.GetString("IDS_0_ISINACTIVE", Culture); } }
        internal static string IDS_0_MUSTBELESSTHANOREQUALTO_1 { get { return ResourceManager.GetString("IDS_0_MUSTBELESSTHANOREQUALTO_1", Culture); } }
        internal static string IDS_0_MUSTBE_1_ORGREATER { get { return ResourceManager.GetString("IDS_0_MUSTBE_1_ORGREATER", Culture); } }
        internal static string IDS_0_RECORDWITHKEYVALUE_1_DOESNOTEXISTSELECTANEXISTINGVALUE { get { return ResourceManager.GetString("IDS_0_RECORDWITHKEYVALUE_1_DOESNOTEXISTSELECTANEXISTINGVALUE", Culture); } }
        internal static string IDS_ANONZEROVALUEMUSTBEPROVIDEDFORFIELD_0 { get { return ResourceManager.GetString("IDS_ANONZEROVALUEMUSTBEPROVIDEDFORFIELD_0", Culture); } }
        internal static string IDS_AVALUEMUSTBEPROVIDEDFORFIELD_0 { get { return ResourceManager.GetString("IDS_AVALUEMUSTBEPROVIDEDFORFIELD_0", Culture); } }
        internal static string IDS_BINISNOTASSOCIATEDWITHANITEM { get { return ResourceManager.GetString("IDS_BINISNOTASSOCIATEDWITHANITEM", Culture); } }
        internal static string IDS_BINQUANTITYCHANGEFROM_0_TO_1_PENDING { get { return ResourceManager.GetString("IDS_BINQUANTITYCHANGEFROM_0_TO_1_PENDING", Culture); } }
        internal static string IDS_BINSTARTSWITHINVALIDCHARS { get { return ResourceManager.GetString("IDS_BINSTARTSWITHINVALIDCHARS", Culture); } }
        internal static string IDS_BIN_0_CONTAINSQUANTITYNOTASSOCIATEDTOLOTNUMBER { get { return ResourceManager.GetString("IDS_BIN_0_CONTAINSQUANTITYNOTASSOCIATEDTOLOTNUMBER", Culture); } }
        internal static string IDS_BIN_0_HASRESERVEDQUANTITYAQUANTITYOF_1_CANNOTBEISSUEDBETWEEN_2_AND_3 { get { return ResourceManager.GetString("IDS_BIN_0_HASRESERVEDQUANTITYAQUANTITYOF_1_CANNOTBEISSUEDBETWEEN_2_AND_3", Culture); } }
        internal static string IDS_BIN_0_ISINACTIVEUSEITEMNUMBERCANNOTBECHANGED { get { return ResourceManager.GetString("IDS_BIN_0_ISINACTIVEUSEITEMNUMBERCANNOTBECHANGED", Culture); } }
        internal static string IDS_BIN_0_STILLCONTAINS_1_ITEMSITEMNUMBERCANNOTBECHANGED { get { return ResourceManager.GetString("IDS_BIN_0_STILLCONTAINS_1_ITEMSITEMNUMBERCANNOTBECHANGED", Culture); } }
        internal static string IDS_BIN_0_STILLHAS_1_ITEMSONORDERITEMNUMBERCANNOTBECHANGED { get { return ResourceManager.GetString("IDS_BIN_0_STILLHAS_1_ITEMSONORDERITEMNUMBERCANNOTBECHANGED", Culture); } }
        internal static string IDS_CRIBBIN { get { return ResourceManager.GetString("IDS_CRIBBIN", Culture); } }
        internal static string IDS_CRIB_STOP_ORDERING_OPTION_ON { get { return ResourceManager.GetString("IDS_CRIB_STOP_ORDERING_OPTION_ON", Culture); } }
        internal static string IDS_DELETE { get { return ResourceManager.GetString("IDS_DELETE", Culture); } }
        internal static string IDS_DSCRPTRANSACTIONOF_0_PENDINGSERIALIZEDITEMBINQUANTITYWILLNOTBECHANGED { get { return ResourceManager.GetString("IDS_DSCRPTRANSACTIONOF_0_PENDINGSERIALIZEDITEMBINQUANTITYWILLNOTBECHANGED", Culture); } }
        internal static string IDS_EMPLOYEEWITHPERMISSIONSREQUIRED { get { return ResourceManager.GetString("IDS_EMPLOYEEWITHPERMISSIONSREQUIRED", Culture); } }
        internal static string IDS_FICOCOSTACCOUNTINGISNOTENABLEDINTHISDATABASE { get { return ResourceManager.GetString("IDS_FICOCOSTACCOUNTINGISNOTENABLEDINTHISDATABASE", Culture); } }
        internal static string IDS_FICOTRACKINGISNOTSUPPORTEDFORSERIALIZEDITEMS { get { return ResourceManager.GetString("IDS_FICOTRACKINGISNOTSUPPORTEDFORSERIALIZEDITEMS", Culture); } }
        internal static string IDS_FIELD_0_ISNOTCURRENTLYBEINGUSEDANDMUSTBEEMPTY { get { return ResourceManager.GetString("IDS_FIELD_0_ISNOTCURRENTLYBEINGUSEDANDMUSTBEEMPTY", Culture); } }
        internal static string IDS_FIELD_0_ISREQUIREDANDCANNOTBEEMPTY { get { return ResourceManager.GetString("IDS_FIELD_0_ISREQUIREDANDCANNOTBEEMPTY", Culture); } }
        internal static string IDS_FUNCTION_0_NOTALLOWEDUNLESSAVALUEISPRESENTINFIELD_1 { get { return ResourceManager.GetString("IDS_FUNCTION_0_NOTALLOWEDUNLESSAVALUEISPRESENTINFIELD_1", Culture); } }
        internal static string IDS_INTERFACEMUSTBEPROVIDEDFORINLINEQUANTITYCHANGES { get { return ResourceManager.GetString("IDS_INTERFACEMUSTBEPROVIDEDFORINLINEQUANTITYCHANGES", Culture); } }
        internal static string IDS_ITEMALREADYUSEDASREWORKED { get { return ResourceManager.GetString("IDS_ITEMALREADYUSEDASREWORKED", Culture); } }
        internal static string IDS_ITEMISNOTTYPEREWORKABLE { get { return ResourceManager.GetString("IDS_ITEMISNOTTYPEREWORKABLE", Culture); } }
        internal static string IDS_ITEMNUMBERFORBIN_0_HASBEENCHANGEDALLUSAGEHISTORYFORTHISBINWILLBERESET { get { return ResourceManager.GetString("IDS_ITEMNUMBERFORBIN_0_HASBEENCHANGEDALLUSAGEHISTORYFORTHISBINWILLBERESET", Culture); } }
        internal static string IDS_ITEMOBJECTVALUEMUSTMATCHCURRENTBIN { get { return ResourceManager.GetString("IDS_ITEMOBJECTVALUEMUSTMATCHCURRENTBIN", Culture); } }
        internal static string IDS_KEYSRENAMEDTOSINTABLES { get { return ResourceManager.GetString("IDS_KEYSRENAMEDTOSINTABLES", Culture); } }
        internal static string IDS_LABORDOUBLEBOOKING { get { return ResourceManager.GetString("IDS_LABORDOUBLEBOOKING", Culture); } }
        internal static string IDS_MAINTENANCECRIBNOTSET { get { return ResourceManager.GetString("IDS_MAINTENANCECRIBNOTSET", Culture); } }
        internal static string IDS_MAXVALUERULE { get { return ResourceManager.GetString("IDS_MAXVALUERULE", Culture); } }
        internal static string IDS_MSG_ATTRIBUTEREQUIRED { get { return ResourceManager.GetString("IDS_MSG_ATTRIBUTEREQUIRED", Culture); } }
        internal static string IDS_MSG_ATTRINVALIDVALUE { get { return ResourceManager.GetString("IDS_MSG_ATTRINVALIDVALUE", Culture); } }
        internal static string IDS_MSG_BINDOESNOTCONTAINITEM { get { return ResourceManager.GetString("IDS_MSG_BINDOESNOTCONTAINITEM", Culture); } }
        internal static string IDS_MSG_BININUSECANNOTDELETE { get { return ResourceManager.GetString("IDS_MSG_BININUSECANNOTDELETE", Culture); } }
        internal static string IDS_MSG_BINSTILLHASRESERVATIONACTIVE { get { return ResourceManager.GetString("IDS_MSG_BINSTILLHASRESERVATIONACTIVE", Culture); } }
        internal static string IDS_MSG_BINTYPECANNOTBEUSED { get { return ResourceManager.GetString("IDS_MSG_BINTYPECANNOTBEUSED", Culture); } }
        internal static string IDS_MSG_CALIBRATIONRECORDLOCKED { get { return ResourceManager.GetString("IDS_MSG_CALIBRATIONRECORDLOCKED", Culture); } }
        internal static string IDS_MSG_CANNOTBEOWNPARENT { get { return ResourceManager.GetString("IDS_MSG_CANNOTBEOWNPARENT", Culture); } }
        internal static string IDS_MSG_CANNOTCHANGEPRIMARYBINTYPEORITEM { get { return ResourceManager.GetString("IDS_MSG_CANNOTCHANGEPRIMARYBINTYPEORITEM", Culture); } }
        internal static string IDS_MSG_CANNOTDELETESERIALIDWITHCRIBBIN { get { return ResourceManager.GetString("IDS_MSG_CANNOTDELETESERIALIDWITHCRIBBIN", Culture); } }
        internal static string IDS_MSG_CLEARINGTHEREWORKEDITEMNUMBERMEANS { get { return ResourceManager.GetString("IDS_MSG_CLEARINGTHEREWORKEDITEMNUMBERMEANS", Culture); } }
        internal static string IDS_MSG_COPYINGOFCALIBRATIONDATAISONLYPARTIALLYIMPLEMENTED { get { return ResourceManager.GetString("IDS_MSG_COPYINGOFCALIBRATIONDATAISONLYPARTIALLYIMPLEMENTED", Culture); } }
        internal static string IDS_MSG_CRIBREQUIREDFORRELEASE { get { return ResourceManager.GetString("IDS_MSG_CRIBREQUIREDFORRELEASE", Culture); } }
        internal static string IDS_MSG_DUPITEMFOUND { get { return ResourceManager.GetString("IDS_MSG_DUPITEMFOUND", Culture); } }
        internal static string IDS_MSG_DUPITEMFOUNDBLOCK { get { return ResourceManager.GetString("IDS_MSG_DUPITEMFOUNDBLOCK", Culture); } }
        internal static string IDS_MSG_DUPLICATEITEMFORSUPPLIER { get { return ResourceManager.GetString("IDS_MSG_DUPLICATEITEMFORSUPPLIER", Culture); } }
        internal static string IDS_MSG_ENDDATESHOUNDBELESSTHAN1CYCLEFROMCURRENTDATE { get { return ResourceManager.GetString("IDS_MSG_ENDDATESHOUNDBELESSTHAN1CYCLEFROMCURRENTDATE", Culture); } }
        internal static string IDS_MSG_ENDTIMEMUSTBELATERTHANSTARTTIME { get { return ResourceManager.GetString("IDS_MSG_ENDTIMEMUSTBELATERTHANSTARTTIME", Culture); } }
        internal static string IDS_MSG_INCOMPATIBLESITEACCESS { get { return ResourceManager.GetString("IDS_MSG_INCOMPATIBLESITEACCESS", Culture); } }
        internal static string IDS_MSG_INTERVALREQUIRED { get { return ResourceManager.GetString("IDS_MSG_INTERVALREQUIRED", Culture); } }
        internal static string IDS_MSG_INVALIDEMAILADDRESS { get { return ResourceManager.GetString("IDS_MSG_INVALIDEMAILADDRESS", Culture); } }
        internal static string IDS_MSG_INVALIDTIMEZONE { get { return ResourceManager.GetString("IDS_MSG_INVALIDTIMEZONE", Culture); } }
        internal static string IDS_MSG_ITEMTYPEFORITEMCANNOTBECHANGEDTONONSERIALIZEDTYPE { get { return ResourceManager.GetString("IDS_MSG_ITEMTYPEFORITEMCANNOTBECHANGEDTONONSERIALIZEDTYPE", Culture); } }
        internal static string IDS_MSG_ITEMTYPEFORITEM_0_CANNOTBECHANGEDFROM_1_TO_2 { get { return ResourceManager.GetString("IDS_MSG_ITEMTYPEFORITEM_0_CANNOTBECHANGEDFROM_1_TO_2", Culture); } }
        internal static string IDS_MSG_ITEM_0_ISNOTAREWORKABLEITEM { get { return ResourceManager.GetString("IDS_MSG_ITEM_0_ISNOTAREWORKABLEITEM", Culture); } }
        internal static string IDS_MSG_ITEM_0_MUSTBESERIALIZEDTHEREARE_1_SERIALIDWHICHEXISTFORTHISITEM { get { return ResourceManager.GetString("IDS_MSG_ITEM_0_MUSTBESERIALIZEDTHEREARE_1_SERIALIDWHICHEXISTFORTHISITEM", Culture); } }
        internal static string IDS_MSG_KEYVALUEDOESNOTEXIST { get { return ResourceManager.GetString("IDS_MSG_KEYVALUEDOESNOTEXIST", Culture); } }
        internal static string IDS_MSG_NOVALIDSUPPLIERITEMCONTRACT { get { return ResourceManager.GetString("IDS_MSG_NOVALIDSUPPLIERITEMCONTRACT", Culture); } }
        internal static string IDS_MSG_PERMISSIONREQUIRED { get { return ResourceManager.GetString("IDS_MSG_PERMISSIONREQUIRED", Culture); } }
        internal static string IDS_MSG_RECORDINACTIVE { get { return ResourceManager.GetString("IDS_MSG_RECORDINACTIVE", Culture); } }
        internal static string IDS_MSG_RECORDNOTFOUND { get { return ResourceManager.GetString("IDS_MSG_RECORDNOTFOUND", Culture); } }
        internal static string IDS_MSG_RELATEDITEMMUSTBEDIFFERENT { get { return ResourceManager.GetString("IDS_MSG_RELATEDITEMMUSTBEDIFFERENT", Culture); } }
        internal static string IDS_MSG_RESERVATIONEXCEEDSQTY { get { return ResourceManager.GetString("IDS_MSG_RESERVATIONEXCEEDSQTY", Culture); } }
        internal static string IDS_MSG_REWORKITEMMUSTBEDIFFERENT { get { return ResourceManager.GetString("IDS_MSG_REWORKITEMMUSTBEDIFFERENT", Culture); } }
        internal static string IDS_MSG_SITEACCESSREQUIRED { get { return ResourceManager.GetString("IDS_MSG_SITEACCESSREQUIRED", Culture); } }
        internal static string IDS_MSG_SITECHILDDEPTH { get { return ResourceManager.GetString("IDS_MSG_SITECHILDDEPTH", Culture); } }
        internal static string IDS_MSG_SITEPARENTDEPTH { get { return ResourceManager.GetString("IDS_MSG_SITEPARENTDEPTH", Culture); } }
        internal static string IDS_MSG_STARTDATESHOULDBEEARLIERTHANCURRENTDATE { get { return ResourceManager.GetString("IDS_MSG_STARTDATESHOULDBEEARLIERTHANCURRENTDATE", Culture); } }
        internal static string IDS_MSG_STRINGREQUIRED { get { return ResourceManager.GetString("IDS_MSG_STRINGREQUIRED", Culture); } }
        internal static string IDS_MSG_SUPPLIERITEMREQUIREDWHENNOITEM { get { return ResourceManager.GetString("IDS_MSG_SUPPLIERITEMREQUIREDWHENNOITEM", Culture); } }
        internal static string IDS_MSG_SYSTEMRECORD { get { return ResourceManager.GetString("IDS_MSG_SYSTEMRECORD", Culture); } }
        internal static string IDS_MSG_TABLESFIELDSHASINVALIDDATAN { get { return ResourceManager.GetString("IDS_MSG_TABLESFIELDSHASINVALIDDATAN", Culture); } }
        internal static string IDS_MSG_VALUEOUTOFRANGEF { get { return ResourceManager.GetString("IDS_MSG_VALUEOUTOFRANGEF", Culture); } }
        internal static string IDS_MSG_WARNRELATIONSHIPTYPEMISMATCH { get { return ResourceManager.GetString("IDS_MSG_WARNRELATIONSHIPTYPEMISMATCH", Culture); } }
        internal static string IDS_MSG_WOHASOPENLABORRECORDS { get { return ResourceManager.GetString("IDS_MSG_WOHASOPENLABORRECORDS", Culture); } }
        internal static string IDS_MSG_YOUMAYNOTTRACKUSAGEONANITEMCODEDAUTOSCRAP { get { return ResourceManager.GetString("IDS_MSG_YOUMAYNOTTRACKUSAGEONANITEMCODEDAUTOSCRAP", Culture); } }
        internal static string IDS_NONE { get { return ResourceManager.GetString("IDS_NONE", Culture); } }
        internal static string IDS_OVERRIDECRIBCANNOTBESPECIFIEDFOR_0_ASSIGNEDTAG { get { return ResourceManager.GetString("IDS_OVERRIDECRIBCANNOTBESPECIFIEDFOR_0_ASSIGNEDTAG", Culture); } }
        internal static string IDS_PERMISSION_0_REQUIREDFORCRIBBIN_1 { get { return ResourceManager.GetString("IDS_PERMISSION_0_REQUIREDFORCRIBBIN_1", Culture); } }
        internal static string IDS_PLEASEENTERAMETERRUNUNITSINTERVAL { get { return ResourceManager.GetString("IDS_PLEASEENTERAMETERRUNUNITSINTERVAL", Culture); } }
        internal static string IDS_PLEASESPECIFYNEXTDATEWHENUSINGINTERVALONCE { get { return ResourceManager.GetString("IDS_PLEASESPECIFYNEXTDATEWHENUSINGINTERVALONCE", Culture); } }
        internal static string IDS_PLEASESPECIFYREASONCODEWHENUSINGINTERVAL { get { return ResourceManager.GetString("IDS_PLEASESPECIFYREASONCODEWHENUSINGINTERVAL", Culture); } }
        internal static string IDS_PRIMARYBINCOULDNOTBEFOUND { get { return ResourceManager.GetString("IDS_PRIMARYBINCOULDNOTBEFOUND", Culture); } }
        internal static string IDS_PURCHASING { get { return ResourceManager.GetString("IDS_PURCHASING", Culture); } }
        internal static string IDS_QTY_0_MUSTBERETURNEDTOBIN_1_BY_2 { get { return ResourceManager.GetString("IDS_QTY_0_MUSTBERETURNEDTOBIN_1_BY_2", Culture); } }
        internal static string IDS_RECORDOFTYPE_0_WITH_1_KEYVALUE_2_3_ALREADYEXISTSVALUEMUSTBEUNIQUE { get { return ResourceManager.GetString("IDS_RECORDOFTYPE_0_WITH_1_KEYVALUE_2_3_ALREADYEXISTSVALUEMUSTBEUNIQUE", Culture); } }
        internal static string IDS_RENAME { get { return ResourceManager.GetString("IDS_RENAME", Culture); } }
        internal static string IDS_RESERVATIONDDELETED { get { return ResourceManager.GetString("IDS_RESERVATIONDDELETED", Culture); } }
        internal static string IDS_RESTARTAGENTTOIMMEDIATEUPDATE { get { return ResourceManager.GetString("IDS_RESTARTAGENTTOIMMEDIATEUPDATE", Culture); } }
        internal static string IDS_SERIALIDREQUIREDFORSERIALIZEDITEM_0 { get { return ResourceManager.GetString("IDS_SERIALIDREQUIREDFORSERIALIZEDITEM_0", Culture); } }
        internal static string IDS_SERIALID_0_ISALREADYASSIGNEDTORFIDTAG_1 { get { return ResourceManager.GetString("IDS_SERIALID_0_ISALREADYASSIGNEDTORFIDTAG_1", Culture); } }
        internal static string IDS_SERIALID_0_ISRESERVEDANDCANNOTBEISSUEDBETWEEN_1_AND_2 { get { return ResourceManager.GetString("IDS_SERIALID_0_ISRESERVEDANDCANNOTBEISSUEDBETWEEN_1_AND_2", Culture); } }
        internal static string IDS_SERIALID_0_MUSTBERETURNEDBY_1 { get { return ResourceManager.GetString("IDS_SERIALID_0_MUSTBERETURNEDBY_1", Culture); } }
        internal static string IDS_TAG_0_ISALREADYASSIGNEDTOCRIBBIN_1 { get { return ResourceManager.GetString("IDS_TAG_0_ISALREADYASSIGNEDTOCRIBBIN_1", Culture); } }
        internal static string IDS_TAG_0_ISALREADYASSIGNEDTOEMPLOYEE_1 { get { return ResourceManager.GetString("IDS_TAG_0_ISALREADYASSIGNEDTOEMPLOYEE_1", Culture); } }
        internal static string IDS_TAG_0_ISALREADYASSIGNEDTOITEMNUMBER_1 { get { return ResourceManager.GetString("IDS_TAG_0_ISALREADYASSIGNEDTOITEMNUMBER_1", Culture); } }
        internal static string IDS_TAG_0_ISALREADYASSIGNEDTOSERIAL_1 { get { return ResourceManager.GetString("IDS_TAG_0_ISALREADYASSIGNEDTOSERIAL_1", Culture); } }
        internal static string IDS_THEQUANTITYOFISLESSTHANTHE { get { return ResourceManager.GetString("IDS_THEQUANTITYOFISLESSTHANTHE", Culture); } }
        internal static string IDS_THERECOMMENDEDVALUEFOR_0_IS_1_ORGREATER { get { return ResourceManager.GetString("IDS_THERECOMMENDEDVALUEFOR_0_IS_1_ORGREATER", Culture); } }
        internal static string IDS_THERECOMMENDEDVALUEFOR_0_IS_1_ORLESS { get { return ResourceManager.GetString("IDS_THERECOMMENDEDVALUEFOR_0_IS_1_ORLESS", Culture); } }
        internal static string IDS_THISISATEMPORARYBIN { get { return ResourceManager.GetString("IDS_THISISATEMPORARYBIN", Culture); } }
        internal static string IDS_TRANSACTIONCANCELLED { get { return ResourceManager.GetString("IDS_TRANSACTIONCANCELLED", Culture); } }
        internal static string IDS_WARN_PRIMARYCRIBBINPROMOTION { get { return ResourceManager.GetString("IDS_WARN_PRIMARYCRIBBINPROMOTION", Culture); } }
        internal static string IDS_MSG_ASSETREQUIREDONWO { get { return ResourceManager.GetString("IDS_MSG_ASSETREQUIREDONWO", Culture); } }
        internal static string IDS_MSG_CLOSECOMMENTREQUIREDONWO { get { return ResourceManager.GetString("IDS_MSG_CLOSECOMMENTREQUIREDONWO", Culture); } }
        internal static string IDS_MSG_CLOSEDDATEMUSTBEAFTEROPENEDDATE { get { return ResourceManager.GetString("IDS_MSG_CLOSEDDATEMUSTBEAFTEROPENEDDATE", Culture); } }
        internal static string IDS_MSG_LABORREQUIREDTOCLOSEWO { get { return ResourceManager.GetString("IDS_MSG_LABORREQUIREDTOCLOSEWO", Culture); } }
        internal static string IDS_MSG_NOWORKORDERFOUND { get { return ResourceManager.GetString("IDS_MSG_NOWORKORDERFOUND", Culture); } }
        internal static string IDS_MSG_OPENEDDATEMUSTBEBEFORECLOSEDDATE { get { return ResourceManager.GetString("IDS_MSG_OPENEDDATEMUSTBEBEFORECLOSEDDATE", Culture); } }
        internal static string IDS_YOUARENOTAUTHORIZEDTOCHANGEWORKORDERSTATUS { get { return ResourceManager.GetString("IDS_YOUARENOTAUTHORIZEDTOCHANGEWORKORDERSTATUS", Culture); } }
        internal static string IDS_YOUARENOTAUTHORIZEDTOCREATEWOTYPE { get { return ResourceManager.GetString("IDS_YOUARENOTAUTHORIZEDTOCREATEWOTYPE", Culture); } }
    }
}
