/*
 * Exposes each message text of the ATRMessage resources as a static read-only string property. All
 * of the properties share one lazily created ResourceManager bound to the
 * CommonResources.ATRMessage resources embedded in this assembly. Each read looks the text up
 * again by its key, using the current UI culture at the moment of the call. The class keeps no
 * string beyond that lookup, so a change of UI culture shows on the next read of any property.
 */
using System.Resources;

namespace CommonResources
{
    /// <summary>
    /// Message texts of the kiosk and its machines, read through ResourceManager from ATRMessage.resx.
    /// </summary>
    public class ATRMessage
    {
        /// <summary>
        /// Stays null until the first read of ResourceManager; after that the same manager serves
        /// every property for the rest of the process.
        /// </summary>
        static ResourceManager _resourceManager;

        /// <summary>
        /// Public, so other code can fetch entries that have no property here by key, with the same
        /// manager and culture fallback.
        /// </summary>
        public static ResourceManager ResourceManager
        {
            get
            {
                // The base name must be the namespace-qualified name of the embedded resources. If
                // no resource set of that name is found for the culture or the neutral fallback,
                // GetString throws MissingManifestResourceException instead of returning null.
                if (_resourceManager == null)
                    _resourceManager = new ResourceManager("CommonResources.ATRMessage", typeof(ATRMessage).Assembly);
                // Building the manager does not load any resources yet; loading happens on the
                // first GetString call made through it.
                return _resourceManager;
            }
        }

        /// <summary>
        /// Same pattern for every property below. The string literal, not the property name,
        /// selects the entry. GetString compares it case-sensitively and searches the current UI
        /// culture, then its parent cultures, then the neutral resources. It returns null when none
        /// of them holds the key.
        /// </summary>
        public static string ATR_Initializing_please_log_in_once_initialization_is_complete { get { return ResourceManager.GetString("ATR_Initializing_please_log_in_once_initialization_is_complete"); } }

        public static string ATR_did_not_receive_a_response_from_the_AMS_toolbox { get { return ResourceManager.GetString("ATR_did_not_receive_a_response_from_the_AMS_toolbox"); } }

        /// <summary>
        /// Keys that contain digits, like this one, are still plain lookups. Nothing in this class
        /// calls string.Format, so filling in any values is left to the caller.
        /// </summary>
        public static string ATR_has_encountered_a_fatal_exception_and_will_close_0 { get { return ResourceManager.GetString("ATR_has_encountered_a_fatal_exception_and_will_close_0"); } }

        public static string ATR_has_encountered_an_exception { get { return ResourceManager.GetString("ATR_has_encountered_an_exception"); } }

        /// <summary>
        /// Each access repeats the lookup, so a caller that reads the same text many times can keep
        /// the returned string in a local.
        /// </summary>
        public static string ATR_has_upgraded_and_requires_a_restart_Restarting_in_0_seconds { get { return ResourceManager.GetString("ATR_has_upgraded_and_requires_a_restart_Restarting_in_0_seconds"); } }

        /// <summary>
        /// A one-word key is looked up exactly like the long ones and can differ per culture like
        /// any other entry.
        /// </summary>
        public static string Access { get { return ResourceManager.GetString("Access"); } }

        public static string Access_ATR_restricted_Battery_Level_0 { get { return ResourceManager.GetString("Access_ATR_restricted_Battery_Level_0"); } }

        /// <summary>
        /// This key and the door variant below it are separate entries; changing the text of one
        /// leaves the other as it is.
        /// </summary>
        public static string Access_to_bin_denied_due_to_item_restrictions { get { return ResourceManager.GetString("Access_to_bin_denied_due_to_item_restrictions"); } }

        public static string Access_to_door_denied_due_to_item_restrictions { get { return ResourceManager.GetString("Access_to_door_denied_due_to_item_restrictions"); } }

        public static string Accuport_Admin { get { return ResourceManager.GetString("Accuport_Admin"); } }

        public static string Add_New_Employee { get { return ResourceManager.GetString("Add_New_Employee"); } }

        public static string Add_New_Employee_Offline { get { return ResourceManager.GetString("Add_New_Employee_Offline"); } }

        public static string Adjust_Bin_Quantity { get { return ResourceManager.GetString("Adjust_Bin_Quantity"); } }

        public static string Adjust_Mode { get { return ResourceManager.GetString("Adjust_Mode"); } }

        public static string Adjustment_failed { get { return ResourceManager.GetString("Adjustment_failed"); } }

        public static string Adjustment_successful { get { return ResourceManager.GetString("Adjustment_successful"); } }

        public static string Allow_reissue_of_checked_out_Serial_ID_to_another_employee_is_not_enabled_on_main_database { get { return ResourceManager.GetString("Allow_reissue_of_checked_out_Serial_ID_to_another_employee_is_not_enabled_on_main_database"); } }

        public static string Application_restart_required_Press_OK_to_restart { get { return ResourceManager.GetString("Application_restart_required_Press_OK_to_restart"); } }

        public static string Are_you_returning_any_items_unusable { get { return ResourceManager.GetString("Are_you_returning_any_items_unusable"); } }

        public static string Are_you_sure_you_want_to_delete_employee { get { return ResourceManager.GetString("Are_you_sure_you_want_to_delete_employee"); } }

        public static string Are_you_sure_you_want_to_set_all_scales_to_zero { get { return ResourceManager.GetString("Are_you_sure_you_want_to_set_all_scales_to_zero"); } }

        public static string AskToRecalcUnitWeight { get { return ResourceManager.GetString("AskToRecalcUnitWeight"); } }

        /// <summary>
        /// The key is used exactly as spelled here. Changing the literal to any other spelling
        /// without changing the resource entry makes this property return null.
        /// </summary>
        public static string Assigment_Error { get { return ResourceManager.GetString("Assigment_Error"); } }

        public static string Assign_drawers_calibrate_and_test_carousels_for_the_Prostock_machine { get { return ResourceManager.GetString("Assign_drawers_calibrate_and_test_carousels_for_the_Prostock_machine"); } }

        public static string Assigned_to_the_CribBin_of_1_You_can_not_Comingle_Lot_Numbers { get { return ResourceManager.GetString("Assigned_to_the_CribBin_of_1_You_can_not_Comingle_Lot_Numbers"); } }

        public static string Attempting_to_Log_Startup_in_EventLog { get { return ResourceManager.GetString("Attempting_to_Log_Startup_in_EventLog"); } }

        public static string Attempting_to_connect { get { return ResourceManager.GetString("Attempting_to_connect"); } }

        public static string Badge_Number_0_Access_Denied_Please_see_administrator { get { return ResourceManager.GetString("Badge_Number_0_Access_Denied_Please_see_administrator"); } }

        public static string Battery_For_Crib_0_Below_10 { get { return ResourceManager.GetString("Battery_For_Crib_0_Below_10"); } }

        public static string Battery_below_0_ATR_Shutdown_in_1 { get { return ResourceManager.GetString("Battery_below_0_ATR_Shutdown_in_1"); } }

        public static string Battery_below_20_please_recharge_battery_soon { get { return ResourceManager.GetString("Battery_below_20_please_recharge_battery_soon"); } }

        public static string Battery_level_for_Crib_0_is_at_1_2 { get { return ResourceManager.GetString("Battery_level_for_Crib_0_is_at_1_2"); } }

        /// <summary>
        /// The double underscore in this key is part of the literal and must be kept for the entry
        /// to be found.
        /// </summary>
        public static string Bin_0_Bin_Quantity__1 { get { return ResourceManager.GetString("Bin_0_Bin_Quantity__1"); } }

        public static string Bin_0_adjusted_successfully_New_unit_weight_1 { get { return ResourceManager.GetString("Bin_0_adjusted_successfully_New_unit_weight_1"); } }

        public static string Bin_0_has_an_invalid_format_The_expected_CribBin_format_for_this_machine_is_CRIBDOORNUMBERXX { get { return ResourceManager.GetString("Bin_0_has_an_invalid_format_The_expected_CribBin_format_for_this_machine_is_CRIBDOORNUMBERXX"); } }

        public static string Bin_0_zeroed_successfully { get { return ResourceManager.GetString("Bin_0_zeroed_successfully"); } }

        public static string Bin_does_not_exist_in_this_crib { get { return ResourceManager.GetString("Bin_does_not_exist_in_this_crib"); } }

        public static string Bin_has_no_item_assignment { get { return ResourceManager.GetString("Bin_has_no_item_assignment"); } }

        public static string Bin_quantity_adjustments_will_be_made_accordingly { get { return ResourceManager.GetString("Bin_quantity_adjustments_will_be_made_accordingly"); } }

        /// <summary>
        /// Looked up as written; no part of the key is expanded or altered before the lookup.
        /// </summary>
        public static string BinwllCountwithDSCRP { get { return ResourceManager.GetString("BinwllCountwithDSCRP"); } }

        public static string Calibration_error { get { return ResourceManager.GetString("Calibration_error"); } }

        public static string Calibration_success { get { return ResourceManager.GetString("Calibration_success"); } }

        public static string Cancel_For_Free_Items { get { return ResourceManager.GetString("Cancel_For_Free_Items"); } }

        public static string Cannot_verify_the_machine_name_for_this_crib_running_in_disconnected_mode { get { return ResourceManager.GetString("Cannot_verify_the_machine_name_for_this_crib_running_in_disconnected_mode"); } }

        public static string Checking_for_Connection { get { return ResourceManager.GetString("Checking_for_Connection"); } }

        public static string Checking_for_application_updates { get { return ResourceManager.GetString("Checking_for_application_updates"); } }

        public static string Checklist_completed_in_0_seconds { get { return ResourceManager.GetString("Checklist_completed_in_0_seconds"); } }

        public static string Choose_value_for_0_ { get { return ResourceManager.GetString("Choose_value_for_0_"); } }

        public static string Clearing_Local_RFID_Cache { get { return ResourceManager.GetString("Clearing_Local_RFID_Cache"); } }

        public static string Clearing_Local_RFID_Harvest_List { get { return ResourceManager.GetString("Clearing_Local_RFID_Harvest_List"); } }

        public static string Click_OK_to_continue { get { return ResourceManager.GetString("Click_OK_to_continue"); } }

        public static string Click_on_the_row_to_select_Site_ID { get { return ResourceManager.GetString("Click_on_the_row_to_select_Site_ID"); } }

        public static string Click_on_the_row_to_select_Supervisor { get { return ResourceManager.GetString("Click_on_the_row_to_select_Supervisor"); } }

        public static string Column_Layouts_Successfully_Reset { get { return ResourceManager.GetString("Column_Layouts_Successfully_Reset"); } }

        public static string Communication_error_Unable_to_communicate_with_ToolCube { get { return ResourceManager.GetString("Communication_error_Unable_to_communicate_with_ToolCube"); } }

        /// <summary>
        /// This entry and the ComPort variant that follows are independent keys, and both stay
        /// available side by side.
        /// </summary>
        public static string Communication_with_the_scale_board_has_timed_out { get { return ResourceManager.GetString("Communication_with_the_scale_board_has_timed_out"); } }

        public static string Communication_with_the_scale_board_has_timed_out_Check_specified_ComPort { get { return ResourceManager.GetString("Communication_with_the_scale_board_has_timed_out_Check_specified_ComPort"); } }

        public static string Configure_the_Accuport { get { return ResourceManager.GetString("Configure_the_Accuport"); } }

        public static string Confirm { get { return ResourceManager.GetString("Confirm"); } }

        public static string Confirm_Close_all_POs { get { return ResourceManager.GetString("Confirm_Close_all_POs"); } }

        public static string Confirm_Employee_to_be_Deleted { get { return ResourceManager.GetString("Confirm_Employee_to_be_Deleted"); } }

        public static string Confirm_Password { get { return ResourceManager.GetString("Confirm_Password"); } }

        public static string Confirm_Password_Change { get { return ResourceManager.GetString("Confirm_Password_Change"); } }

        public static string Confirm_Status_Mismatch { get { return ResourceManager.GetString("Confirm_Status_Mismatch"); } }

        public static string Confirm_single_lot { get { return ResourceManager.GetString("Confirm_single_lot"); } }

        public static string Cost_Centers { get { return ResourceManager.GetString("Cost_Centers"); } }

        public static string CountSuccessful { get { return ResourceManager.GetString("CountSuccessful"); } }

        public static string Count_Mode { get { return ResourceManager.GetString("Count_Mode"); } }

        public static string Craft_Codes { get { return ResourceManager.GetString("Craft_Codes"); } }

        public static string CribBin_0_does_not_exist_in_the_local_DB { get { return ResourceManager.GetString("CribBin_0_does_not_exist_in_the_local_DB"); } }

        /// <summary>
        /// A trailing underscore belongs to the key too, so the literal must keep it.
        /// </summary>
        public static string Crib_0_ { get { return ResourceManager.GetString("Crib_0_"); } }

        public static string Crib_0_does_not_exist_in_your_database { get { return ResourceManager.GetString("Crib_0_does_not_exist_in_your_database"); } }

        public static string Crib_1_0_Options { get { return ResourceManager.GetString("Crib_1_0_Options"); } }

        public static string Crib_Privileges { get { return ResourceManager.GetString("Crib_Privileges"); } }

        public static string Cribbins_with_no_tag_assignment { get { return ResourceManager.GetString("Cribbins_with_no_tag_assignment"); } }

        public static string Current_Offset_0_Offset_if_calibrated_now_1 { get { return ResourceManager.GetString("Current_Offset_0_Offset_if_calibrated_now_1"); } }

        public static string Current_Position_0 { get { return ResourceManager.GetString("Current_Position_0"); } }

        public static string Current_reader_temperature_0_F_1_C { get { return ResourceManager.GetString("Current_reader_temperature_0_F_1_C"); } }

        public static string Current_user_does_not_have_access_to_any_bins_containing_this_item { get { return ResourceManager.GetString("Current_user_does_not_have_access_to_any_bins_containing_this_item"); } }

        public static string Default_0_will_be_used { get { return ResourceManager.GetString("Default_0_will_be_used"); } }

        public static string Delete_Employee { get { return ResourceManager.GetString("Delete_Employee"); } }

        public static string Delivery_Bin_Blocked_at_Start_of_Dispense { get { return ResourceManager.GetString("Delivery_Bin_Blocked_at_Start_of_Dispense"); } }

        public static string Device_reset_success { get { return ResourceManager.GetString("Device_reset_success"); } }

        public static string Diagnostics_folder_nonexist { get { return ResourceManager.GetString("Diagnostics_folder_nonexist"); } }

        public static string Downloading_Application_Updates { get { return ResourceManager.GetString("Downloading_Application_Updates"); } }

        public static string Downloading_Employee_RFIDs { get { return ResourceManager.GetString("Downloading_Employee_RFIDs"); } }

        /// <summary>
        /// GetString throws InvalidOperationException if an entry under this or any key holds a
        /// non-string value, so every entry read here must be a string resource.
        /// </summary>
        public static string DrawerCountFailedWithReason { get { return ResourceManager.GetString("DrawerCountFailedWithReason"); } }

        public static string Drawer_OPEN_Crib_0_restrict_access_1_employee_2 { get { return ResourceManager.GetString("Drawer_OPEN_Crib_0_restrict_access_1_employee_2"); } }

        public static string Drop_Sensor_Blocked_at_Start_of_Dispense { get { return ResourceManager.GetString("Drop_Sensor_Blocked_at_Start_of_Dispense"); } }

        public static string Drop_Sensor_Failure { get { return ResourceManager.GetString("Drop_Sensor_Failure"); } }

        public static string Employee_0_Took_1_From_Empty_Bin_2_ { get { return ResourceManager.GetString("Employee_0_Took_1_From_Empty_Bin_2_"); } }

        public static string Employee_0_does_not_have_the_required_access_code_for_item_1 { get { return ResourceManager.GetString("Employee_0_does_not_have_the_required_access_code_for_item_1"); } }

        public static string Employee_Added { get { return ResourceManager.GetString("Employee_Added"); } }

        public static string Employee_Deleted { get { return ResourceManager.GetString("Employee_Deleted"); } }

        public static string Employee_can_not_be_Deleted { get { return ResourceManager.GetString("Employee_can_not_be_Deleted"); } }

        public static string Employee_not_found { get { return ResourceManager.GetString("Employee_not_found"); } }

        public static string Enter_0_ { get { return ResourceManager.GetString("Enter_0_"); } }

        public static string Enter_Employee_ID { get { return ResourceManager.GetString("Enter_Employee_ID"); } }

        public static string Enter_Password { get { return ResourceManager.GetString("Enter_Password"); } }

        public static string Enter_Supervisor_ID { get { return ResourceManager.GetString("Enter_Supervisor_ID"); } }

        public static string Enter_Supervisor_Password { get { return ResourceManager.GetString("Enter_Supervisor_Password"); } }

        public static string Enter_Total_Quantity_0Max_1 { get { return ResourceManager.GetString("Enter_Total_Quantity_0Max_1"); } }

        public static string Enter_Value { get { return ResourceManager.GetString("Enter_Value"); } }

        public static string Enter_group_drawer_index { get { return ResourceManager.GetString("Enter_group_drawer_index"); } }

        public static string Enter_quantity_to_receive { get { return ResourceManager.GetString("Enter_quantity_to_receive"); } }

        /// <summary>
        /// Error, Error_Detail and the longer Error_ keys below are distinct entries; no key falls
        /// back to a shorter one that shares its prefix.
        /// </summary>
        public static string Error { get { return ResourceManager.GetString("Error"); } }

        public static string Error_Detail { get { return ResourceManager.GetString("Error_Detail"); } }

        public static string Error_Issuing_Item { get { return ResourceManager.GetString("Error_Issuing_Item"); } }

        public static string Error_communicating_with_ModuLock_Hardware_Check_cableswires_for_connectivity { get { return ResourceManager.GetString("Error_communicating_with_ModuLock_Hardware_Check_cableswires_for_connectivity"); } }

        /// <summary>
        /// The three No_transaction_booked properties differ only in their key suffix. Each returns
        /// its own entry, and a missing suffixed entry yields null instead of the unsuffixed text.
        /// </summary>
        public static string Error_communicating_with_ModuLock_Hardware_No_transaction_booked { get { return ResourceManager.GetString("Error_communicating_with_ModuLock_Hardware_No_transaction_booked"); } }

        public static string Error_communicating_with_ModuLock_Hardware_No_transaction_booked_1 { get { return ResourceManager.GetString("Error_communicating_with_ModuLock_Hardware_No_transaction_booked_1"); } }

        public static string Error_communicating_with_ModuLock_Hardware_No_transaction_booked_2 { get { return ResourceManager.GetString("Error_communicating_with_ModuLock_Hardware_No_transaction_booked_2"); } }

        public static string Error_communicating_with_the_scale_board { get { return ResourceManager.GetString("Error_communicating_with_the_scale_board"); } }

        public static string Error_contacting_0_server { get { return ResourceManager.GetString("Error_contacting_0_server"); } }

        public static string Error_getting_reader_report_0 { get { return ResourceManager.GetString("Error_getting_reader_report_0"); } }

        public static string Error_in_zone_0_calibration_1 { get { return ResourceManager.GetString("Error_in_zone_0_calibration_1"); } }

        public static string Error_initializing_COMPORT { get { return ResourceManager.GetString("Error_initializing_COMPORT"); } }

        public static string Error_issuing_serialized_item { get { return ResourceManager.GetString("Error_issuing_serialized_item"); } }

        public static string Error_saving_one_transfer { get { return ResourceManager.GetString("Error_saving_one_transfer"); } }

        /// <summary>
        /// Error_vending_from_bin, its _1 form and the REDO form are three separate keys, each read
        /// independently.
        /// </summary>
        public static string Error_vending_from_bin { get { return ResourceManager.GetString("Error_vending_from_bin"); } }

        public static string Error_vending_from_bin_1 { get { return ResourceManager.GetString("Error_vending_from_bin_1"); } }

        public static string Error_vending_from_bin_Press_REDO_to_try_again { get { return ResourceManager.GetString("Error_vending_from_bin_Press_REDO_to_try_again"); } }

        public static string Final_Synchronization { get { return ResourceManager.GetString("Final_Synchronization"); } }

        public static string Fingerprint_already_registered { get { return ResourceManager.GetString("Fingerprint_already_registered"); } }

        public static string Foreign_Tag_detected { get { return ResourceManager.GetString("Foreign_Tag_detected"); } }

        public static string Harvesting_0_seconds_1_total_tags { get { return ResourceManager.GetString("Harvesting_0_seconds_1_total_tags"); } }

        public static string Harvesting_transactions { get { return ResourceManager.GetString("Harvesting_transactions"); } }

        public static string Header_Bin_Item_Number { get { return ResourceManager.GetString("Header_Bin_Item_Number"); } }

        public static string Header_Item_Number { get { return ResourceManager.GetString("Header_Item_Number"); } }

        /// <summary>
        /// Upper-case keys are matched case-sensitively, so the literal must keep its exact
        /// capitals to find the entry.
        /// </summary>
        public static string IDS_MSG_0_ISALREADYINUSEASTHELOCALIDFOREMPLOYEE_1 { get { return ResourceManager.GetString("IDS_MSG_0_ISALREADYINUSEASTHELOCALIDFOREMPLOYEE_1"); } }

        public static string IDS_MSG_BADGENUMBER_0_ISALREADYINUSEBYEMPLOYEE_1 { get { return ResourceManager.GetString("IDS_MSG_BADGENUMBER_0_ISALREADYINUSEBYEMPLOYEE_1"); } }

        public static string IDS_MSG_LOCALID_0_ISALREADYINUSEBYEMPLOYEE_1 { get { return ResourceManager.GetString("IDS_MSG_LOCALID_0_ISALREADYINUSEBYEMPLOYEE_1"); } }

        public static string IDS_MSG_VALIDPASSWORDCHANGECONFIRMATIONREQUIRED { get { return ResourceManager.GetString("IDS_MSG_VALIDPASSWORDCHANGECONFIRMATIONREQUIRED"); } }

        public static string Incorrect_Model_Number_0_Model_Number_must_contain_exactly_six_characters { get { return ResourceManager.GetString("Incorrect_Model_Number_0_Model_Number_must_contain_exactly_six_characters"); } }

        /// <summary>
        /// The three Incorrect_Scale_ID properties read three separate entries, told apart only by
        /// their suffix; editing one resource text does not change the others.
        /// </summary>
        public static string Incorrect_Scale_ID_0_Scale_ID_must_contain_exactly_four_characters { get { return ResourceManager.GetString("Incorrect_Scale_ID_0_Scale_ID_must_contain_exactly_four_characters"); } }

        public static string Incorrect_Scale_ID_0_Scale_ID_must_contain_exactly_four_characters_1 { get { return ResourceManager.GetString("Incorrect_Scale_ID_0_Scale_ID_must_contain_exactly_four_characters_1"); } }

        public static string Incorrect_Scale_ID_0_Scale_ID_must_contain_exactly_four_characters_2 { get { return ResourceManager.GetString("Incorrect_Scale_ID_0_Scale_ID_must_contain_exactly_four_characters_2"); } }

        public static string Initializing_RFID_Reader { get { return ResourceManager.GetString("Initializing_RFID_Reader"); } }

        public static string Inspection_Failed_Place_Item_Back_In_The_Bin { get { return ResourceManager.GetString("Inspection_Failed_Place_Item_Back_In_The_Bin"); } }

        public static string Insufficient_bin_Qty_Bin_0_only_contains_1_Do_you_wish_to_continue { get { return ResourceManager.GetString("Insufficient_bin_Qty_Bin_0_only_contains_1_Do_you_wish_to_continue"); } }

        public static string Internal_VMC_Failure { get { return ResourceManager.GetString("Internal_VMC_Failure"); } }

        public static string Invalid_0_scanned_Would_you_like_to_review_cost_centers { get { return ResourceManager.GetString("Invalid_0_scanned_Would_you_like_to_review_cost_centers"); } }

        public static string Invalid_CribBin_Format_0 { get { return ResourceManager.GetString("Invalid_CribBin_Format_0"); } }

        public static string Invalid_bin_identifier_0_Bin_id_should_be_in_the_format_CribLocker { get { return ResourceManager.GetString("Invalid_bin_identifier_0_Bin_id_should_be_in_the_format_CribLocker"); } }

        public static string Invalid_item_number_for_selected_line_item { get { return ResourceManager.GetString("Invalid_item_number_for_selected_line_item"); } }

        public static string Issue_Qty_for_Bin_0_1_remaining { get { return ResourceManager.GetString("Issue_Qty_for_Bin_0_1_remaining"); } }

        public static string Issue_disabled_for_the_selected_bin { get { return ResourceManager.GetString("Issue_disabled_for_the_selected_bin"); } }

        public static string Issue_operations_have_been_disabled_for_bin { get { return ResourceManager.GetString("Issue_operations_have_been_disabled_for_bin"); } }

        public static string Item_0_does_not_exist_in_the_local_DB { get { return ResourceManager.GetString("Item_0_does_not_exist_in_the_local_DB"); } }

        public static string Item_0_has_an_1_minutes_left_to_reach_its_issue_delay_time { get { return ResourceManager.GetString("Item_0_has_an_1_minutes_left_to_reach_its_issue_delay_time"); } }

        public static string Item_0_is_associated_to_Lot_1_which_expires_2 { get { return ResourceManager.GetString("Item_0_is_associated_to_Lot_1_which_expires_2"); } }

        public static string Item_not_available_in_this_crib { get { return ResourceManager.GetString("Item_not_available_in_this_crib"); } }

        public static string Items_InOut { get { return ResourceManager.GetString("Items_InOut"); } }

        public static string Items_In_and_Out { get { return ResourceManager.GetString("Items_In_and_Out"); } }

        public static string Items_Out_ { get { return ResourceManager.GetString("Items_Out_"); } }

        /// <summary>
        /// Single-word and camel-case keys here and below follow the same rule: the literal must
        /// match the resource name character for character.
        /// </summary>
        public static string LOGGEDIN { get { return ResourceManager.GetString("LOGGEDIN"); } }

        public static string LastCountString { get { return ResourceManager.GetString("LastCountString"); } }

        public static string LastLoginString { get { return ResourceManager.GetString("LastLoginString"); } }

        public static string LastNoteString { get { return ResourceManager.GetString("LastNoteString"); } }

        public static string Login_Rejected_Unable_to_process_User16_information { get { return ResourceManager.GetString("Login_Rejected_Unable_to_process_User16_information"); } }

        public static string Login_rejected { get { return ResourceManager.GetString("Login_rejected"); } }

        public static string Low_Battery_Notification { get { return ResourceManager.GetString("Low_Battery_Notification"); } }

        public static string Low_Battery_Override { get { return ResourceManager.GetString("Low_Battery_Override"); } }

        public static string Mark_PO_Complete { get { return ResourceManager.GetString("Mark_PO_Complete"); } }

        public static string Merging_Domestic_Tag_List_to_Local_Table { get { return ResourceManager.GetString("Merging_Domestic_Tag_List_to_Local_Table"); } }

        public static string Merging_Employees_0_ { get { return ResourceManager.GetString("Merging_Employees_0_"); } }

        public static string Motor_Home_Switch_Failure { get { return ResourceManager.GetString("Motor_Home_Switch_Failure"); } }

        public static string Motor_Jammed { get { return ResourceManager.GetString("Motor_Jammed"); } }

        public static string Motor_Missing { get { return ResourceManager.GetString("Motor_Missing"); } }

        public static string Name_and_ID { get { return ResourceManager.GetString("Name_and_ID"); } }

        public static string Next_ { get { return ResourceManager.GetString("Next_"); } }

        /// <summary>
        /// The text returned is whatever the resources hold for the current UI culture; a culture
        /// without this entry falls back to the neutral text.
        /// </summary>
        public static string No_Door_Switch_configured_on_port_0 { get { return ResourceManager.GetString("No_Door_Switch_configured_on_port_0"); } }

        public static string No_Drop_Detected { get { return ResourceManager.GetString("No_Drop_Detected"); } }

        public static string No_IP_address_specified_If_you_have_entered_an_IP_address_you_must_press_Save { get { return ResourceManager.GetString("No_IP_address_specified_If_you_have_entered_an_IP_address_you_must_press_Save"); } }

        public static string No_Item_Selected { get { return ResourceManager.GetString("No_Item_Selected"); } }

        public static string No_Sites_Specified { get { return ResourceManager.GetString("No_Sites_Specified"); } }

        public static string No_bin_selected { get { return ResourceManager.GetString("No_bin_selected"); } }

        public static string No_client_machine_configured { get { return ResourceManager.GetString("No_client_machine_configured"); } }

        public static string No_exception_information_provided { get { return ResourceManager.GetString("No_exception_information_provided"); } }

        public static string No_item_in_bin { get { return ResourceManager.GetString("No_item_in_bin"); } }

        public static string No_item_in_selected_bin { get { return ResourceManager.GetString("No_item_in_selected_bin"); } }

        public static string No_line_item_selected { get { return ResourceManager.GetString("No_line_item_selected"); } }

        public static string No_ping_response_from_0 { get { return ResourceManager.GetString("No_ping_response_from_0"); } }

        public static string No_reader_type_specified { get { return ResourceManager.GetString("No_reader_type_specified"); } }

        public static string No_response_from_AMS_Toolbox { get { return ResourceManager.GetString("No_response_from_AMS_Toolbox"); } }

        public static string No_serial_ids_available { get { return ResourceManager.GetString("No_serial_ids_available"); } }

        public static string Nonprimary_Crib_Privileges { get { return ResourceManager.GetString("Nonprimary_Crib_Privileges"); } }

        public static string Not_Enough_Quantity_Available { get { return ResourceManager.GetString("Not_Enough_Quantity_Available"); } }

        public static string Not_enough_quantity_in_selected_bin { get { return ResourceManager.GetString("Not_enough_quantity_in_selected_bin"); } }

        public static string Obtaining_Initial_Tag_Harvest_0_seconds { get { return ResourceManager.GetString("Obtaining_Initial_Tag_Harvest_0_seconds"); } }

        public static string One_time_warning_Speech_is_disabled_on_this_device { get { return ResourceManager.GetString("One_time_warning_Speech_is_disabled_on_this_device"); } }

        public static string Only_one_search_term_is_allowed { get { return ResourceManager.GetString("Only_one_search_term_is_allowed"); } }

        public static string Open_Drawer { get { return ResourceManager.GetString("Open_Drawer"); } }

        public static string Open_Drawer_Battery_Restricted_Access { get { return ResourceManager.GetString("Open_Drawer_Battery_Restricted_Access"); } }

        public static string Open_drawer_0_on_Crib_1_Do_not_press_OK_until_you_have_opened_the_drawer { get { return ResourceManager.GetString("Open_drawer_0_on_Crib_1_Do_not_press_OK_until_you_have_opened_the_drawer"); } }

        public static string Please_Close_Drawer_To_Continue { get { return ResourceManager.GetString("Please_Close_Drawer_To_Continue"); } }

        public static string Please_Wait { get { return ResourceManager.GetString("Please_Wait"); } }

        public static string Please_close_the_carousel_door_Carousel__0 { get { return ResourceManager.GetString("Please_close_the_carousel_door_Carousel__0"); } }

        public static string Please_contact_site_admin { get { return ResourceManager.GetString("Please_contact_site_admin"); } }

        public static string Please_ensure_all_scales_are_empty_then_press_OK_to_zero_all_scales { get { return ResourceManager.GetString("Please_ensure_all_scales_are_empty_then_press_OK_to_zero_all_scales"); } }

        /// <summary>
        /// This key and its _1 form are two entries with a shared prefix, and each property reads
        /// only its own.
        /// </summary>
        public static string Please_place_Qty_0_of_items_1_into_each_bin { get { return ResourceManager.GetString("Please_place_Qty_0_of_items_1_into_each_bin"); } }

        public static string Please_place_Qty_0_of_items_1_into_each_bin_1 { get { return ResourceManager.GetString("Please_place_Qty_0_of_items_1_into_each_bin_1"); } }

        public static string Please_select_a_bin { get { return ResourceManager.GetString("Please_select_a_bin"); } }

        public static string Possible_Jam_encountered_in_ToolCube_vending_process { get { return ResourceManager.GetString("Possible_Jam_encountered_in_ToolCube_vending_process"); } }

        public static string Preparing_0_pending_transactions_for_upload { get { return ResourceManager.GetString("Preparing_0_pending_transactions_for_upload"); } }

        public static string Press_Details_button_for_more_information { get { return ResourceManager.GetString("Press_Details_button_for_more_information"); } }

        public static string Press_OK_to_continue_press_Cancel_to_cancel_assigment { get { return ResourceManager.GetString("Press_OK_to_continue_press_Cancel_to_cancel_assigment"); } }

        public static string Primary_Crib_Privileges { get { return ResourceManager.GetString("Primary_Crib_Privileges"); } }

        public static string Problem_opening_port { get { return ResourceManager.GetString("Problem_opening_port"); } }

        public static string Problem_reading_from_port { get { return ResourceManager.GetString("Problem_reading_from_port"); } }

        public static string Problem_sending_packet_to_AMS_Toolbox { get { return ResourceManager.GetString("Problem_sending_packet_to_AMS_Toolbox"); } }

        public static string Problem_unlocking_door { get { return ResourceManager.GetString("Problem_unlocking_door"); } }

        public static string Problem_writing_to_port { get { return ResourceManager.GetString("Problem_writing_to_port"); } }

        public static string Prostock_Configuration { get { return ResourceManager.GetString("Prostock_Configuration"); } }

        public static string Reader_connection_timed_out { get { return ResourceManager.GetString("Reader_connection_timed_out"); } }

        public static string Reader_query_successful { get { return ResourceManager.GetString("Reader_query_successful"); } }

        public static string Receive_line_item_changing_PO_Number_0_CribBin_1_AltCribBin_2_Old_Qty_3_New_Qty_4 { get { return ResourceManager.GetString("Receive_line_item_changing_PO_Number_0_CribBin_1_AltCribBin_2_Old_Qty_3_New_Qty_4"); } }

        public static string Receive_line_item_changing_Transfer_Number_0_CribBinTo_1_Old_Qty_2_New_Qty_3 { get { return ResourceManager.GetString("Receive_line_item_changing_Transfer_Number_0_CribBinTo_1_Old_Qty_2_New_Qty_3"); } }

        public static string Reconciling_Foreign_Tags_in_Local_RFID_Table { get { return ResourceManager.GetString("Reconciling_Foreign_Tags_in_Local_RFID_Table"); } }

        public static string Reconciling_Harvested_Tags_with_Local_RFID_Table { get { return ResourceManager.GetString("Reconciling_Harvested_Tags_with_Local_RFID_Table"); } }

        public static string Refreshing_crib_options { get { return ResourceManager.GetString("Refreshing_crib_options"); } }

        public static string Register_Fingerprint { get { return ResourceManager.GetString("Register_Fingerprint"); } }

        public static string Resetting_all_columns_will_delete_any_changes_you_have_made_to_column_layouts_and_revert_all_columns_to_the_default_layout { get { return ResourceManager.GetString("Resetting_all_columns_will_delete_any_changes_you_have_made_to_column_layouts_and_revert_all_columns_to_the_default_layout"); } }

        /// <summary>
        /// The Retrieving_ properties in this run are independent lookups and carry no order of use
        /// among themselves.
        /// </summary>
        public static string Retrieving_Bin_List { get { return ResourceManager.GetString("Retrieving_Bin_List"); } }

        public static string Retrieving_Check_out_records { get { return ResourceManager.GetString("Retrieving_Check_out_records"); } }

        public static string Retrieving_Employee_List { get { return ResourceManager.GetString("Retrieving_Employee_List"); } }

        public static string Retrieving_Item_List { get { return ResourceManager.GetString("Retrieving_Item_List"); } }

        public static string Retrieving_Keywords { get { return ResourceManager.GetString("Retrieving_Keywords"); } }

        public static string Retrieving_Linked_Files { get { return ResourceManager.GetString("Retrieving_Linked_Files"); } }

        public static string Retrieving_Lot_Numbers { get { return ResourceManager.GetString("Retrieving_Lot_Numbers"); } }

        public static string Retrieving_Options { get { return ResourceManager.GetString("Retrieving_Options"); } }

        public static string Retrieving_SerialId { get { return ResourceManager.GetString("Retrieving_SerialId"); } }

        public static string Retrieving_Toolbags { get { return ResourceManager.GetString("Retrieving_Toolbags"); } }

        public static string Retrieving_User_Table_Information { get { return ResourceManager.GetString("Retrieving_User_Table_Information"); } }

        public static string Retry_stocking_drawer_0 { get { return ResourceManager.GetString("Retry_stocking_drawer_0"); } }

        public static string Save_Successful { get { return ResourceManager.GetString("Save_Successful"); } }

        /// <summary>
        /// This key and the __RETRYING form below are distinct; the second literal contains a
        /// double underscore that must be kept.
        /// </summary>
        public static string Scale_0_1_error_2 { get { return ResourceManager.GetString("Scale_0_1_error_2"); } }

        public static string Scale_0_1_error_2__RETRYING { get { return ResourceManager.GetString("Scale_0_1_error_2__RETRYING"); } }

        public static string Scale_bin_ID_0_Make_sure_all_items_are_removed_but_leave_the_container_on_the_scale_Press_OK_to_proceed { get { return ResourceManager.GetString("Scale_bin_ID_0_Make_sure_all_items_are_removed_but_leave_the_container_on_the_scale_Press_OK_to_proceed"); } }

        public static string Scanning_Cabinet { get { return ResourceManager.GetString("Scanning_Cabinet"); } }

        public static string Search_items_for { get { return ResourceManager.GetString("Search_items_for"); } }

        public static string Select_Employee { get { return ResourceManager.GetString("Select_Employee"); } }

        public static string Select_employee_and_click_Next { get { return ResourceManager.GetString("Select_employee_and_click_Next"); } }

        public static string Selected_bin_does_not_specify_an_item { get { return ResourceManager.GetString("Selected_bin_does_not_specify_an_item"); } }

        public static string Selected_item_unavailable { get { return ResourceManager.GetString("Selected_item_unavailable"); } }

        public static string SerialSearch_Search_serial_items_for_ { get { return ResourceManager.GetString("SerialSearch_Search_serial_items_for_"); } }

        public static string SerialStatusInfo { get { return ResourceManager.GetString("SerialStatusInfo"); } }

        public static string SerialStatusInfoExtra { get { return ResourceManager.GetString("SerialStatusInfoExtra"); } }

        public static string Serial_ID_0_is_expired_and_cannot_be_issued { get { return ResourceManager.GetString("Serial_ID_0_is_expired_and_cannot_be_issued"); } }

        public static string Serial_ID_0_is_past_due_for_Certification_and_cannot_be_issued { get { return ResourceManager.GetString("Serial_ID_0_is_past_due_for_Certification_and_cannot_be_issued"); } }

        public static string Serial_Port_Timeout_Error_Check_cableswires_for_connectivitiy { get { return ResourceManager.GetString("Serial_Port_Timeout_Error_Check_cableswires_for_connectivitiy"); } }

        public static string Set_Scale_to_Zero { get { return ResourceManager.GetString("Set_Scale_to_Zero"); } }

        public static string Site_profile_deactivated { get { return ResourceManager.GetString("Site_profile_deactivated"); } }

        /// <summary>
        /// The Speak_ keys are ordinary string entries, read through the same manager and culture
        /// fallback as all the others.
        /// </summary>
        public static string Speak_0_OUT { get { return ResourceManager.GetString("Speak_0_OUT"); } }

        public static string Speak_Enter { get { return ResourceManager.GetString("Speak_Enter"); } }

        public static string Speak_Going_back_in { get { return ResourceManager.GetString("Speak_Going_back_in"); } }

        public static string Speak_Goodbye { get { return ResourceManager.GetString("Speak_Goodbye"); } }

        public static string Speak_Please_Identify_Yourself { get { return ResourceManager.GetString("Speak_Please_Identify_Yourself"); } }

        public static string Speed_Fault_The_drawer_was_opened_too_quickly { get { return ResourceManager.GetString("Speed_Fault_The_drawer_was_opened_too_quickly"); } }

        public static string Start_Calibration { get { return ResourceManager.GetString("Start_Calibration"); } }

        public static string Stop_Calibration { get { return ResourceManager.GetString("Stop_Calibration"); } }

        public static string Supervisor_Override_Required_for_Issue { get { return ResourceManager.GetString("Supervisor_Override_Required_for_Issue"); } }

        public static string Syncing_Application_Settings { get { return ResourceManager.GetString("Syncing_Application_Settings"); } }

        public static string Syncing_Barcode_Mappings { get { return ResourceManager.GetString("Syncing_Barcode_Mappings"); } }

        public static string Syncing_RFID_List { get { return ResourceManager.GetString("Syncing_RFID_List"); } }

        public static string Tag_0_assigned_to_1_2_in_Crib_3 { get { return ResourceManager.GetString("Tag_0_assigned_to_1_2_in_Crib_3"); } }

        public static string Tag_0_does_not_exist_in_the_database { get { return ResourceManager.GetString("Tag_0_does_not_exist_in_the_database"); } }

        public static string Tag_0_is_assigned_to_1_2_Are_you_sure_you_want_to_UNASSIGN_the_tag { get { return ResourceManager.GetString("Tag_0_is_assigned_to_1_2_Are_you_sure_you_want_to_UNASSIGN_the_tag"); } }

        public static string Tag_reader_error_No_transactions_created_Please_contact_an_administrator { get { return ResourceManager.GetString("Tag_reader_error_No_transactions_created_Please_contact_an_administrator"); } }

        public static string Tag_reader_error_Unable_to_open_cabinet_Please_contact_an_administrator { get { return ResourceManager.GetString("Tag_reader_error_Unable_to_open_cabinet_Please_contact_an_administrator"); } }

        public static string Tag_status_will_be_changed { get { return ResourceManager.GetString("Tag_status_will_be_changed"); } }

        public static string The_Specified_Lot_Number_0_Does_Not_Match_the_Current_Lot_Number { get { return ResourceManager.GetString("The_Specified_Lot_Number_0_Does_Not_Match_the_Current_Lot_Number"); } }

        public static string The_application_will_need_to_be_restarted_before_changes_in_settings_take_effect { get { return ResourceManager.GetString("The_application_will_need_to_be_restarted_before_changes_in_settings_take_effect"); } }

        public static string The_current_user_does_not_have_access_to_the_scanned_door { get { return ResourceManager.GetString("The_current_user_does_not_have_access_to_the_scanned_door"); } }

        public static string The_drawer_is_not_completely_closed_Please_push_it_in_completely { get { return ResourceManager.GetString("The_drawer_is_not_completely_closed_Please_push_it_in_completely"); } }

        public static string The_issue_quantity_is_greater_than_the_bin_quantity { get { return ResourceManager.GetString("The_issue_quantity_is_greater_than_the_bin_quantity"); } }

        public static string The_process_can_not_store_all_of_this_item_because_there_are_too_few_storage_positions { get { return ResourceManager.GetString("The_process_can_not_store_all_of_this_item_because_there_are_too_few_storage_positions"); } }

        public static string The_quantity_of_0_is_less_than_the_purchase_order_quantity_of_1_for_item_number_2_Do_you_want_to_mark_the_item_COMPLETE { get { return ResourceManager.GetString("The_quantity_of_0_is_less_than_the_purchase_order_quantity_of_1_for_item_number_2_Do_you_want_to_mark_the_item_COMPLETE"); } }

        public static string The_selected_bin_does_not_have_enough_quantity_for_issue { get { return ResourceManager.GetString("The_selected_bin_does_not_have_enough_quantity_for_issue"); } }

        public static string The_selected_item_does_not_have_enough_quantity_for_issue { get { return ResourceManager.GetString("The_selected_item_does_not_have_enough_quantity_for_issue"); } }

        public static string The_selected_item_has_no_associated_bin_record { get { return ResourceManager.GetString("The_selected_item_has_no_associated_bin_record"); } }

        public static string This_is_a_returnable_item_that_needs_to_be_returned_within_0_days { get { return ResourceManager.GetString("This_is_a_returnable_item_that_needs_to_be_returned_within_0_days"); } }

        public static string This_machine_is_disconnected_from_the_network_Please_contact_an_Administrator { get { return ResourceManager.GetString("This_machine_is_disconnected_from_the_network_Please_contact_an_Administrator"); } }

        public static string This_machine_is_not_approved_to_run_on_the_remote_data_portal { get { return ResourceManager.GetString("This_machine_is_not_approved_to_run_on_the_remote_data_portal"); } }

        public static string This_machine_will_continue_to_run_in_disconnected_mode_until_registered { get { return ResourceManager.GetString("This_machine_will_continue_to_run_in_disconnected_mode_until_registered"); } }

        public static string This_portal_only_allows_one_user_entry_at_a_time { get { return ResourceManager.GetString("This_portal_only_allows_one_user_entry_at_a_time"); } }

        public static string Total_tags_0 { get { return ResourceManager.GetString("Total_tags_0"); } }

        public static string Total_tags_not_assigned_to_this_cabinet_0 { get { return ResourceManager.GetString("Total_tags_not_assigned_to_this_cabinet_0"); } }

        public static string Total_tags_with_no_assigned_cribbin_0 { get { return ResourceManager.GetString("Total_tags_with_no_assigned_cribbin_0"); } }

        public static string Unable_to_Log_in_to_reader { get { return ResourceManager.GetString("Unable_to_Log_in_to_reader"); } }

        public static string Unable_to_Save_Reader_Configuration { get { return ResourceManager.GetString("Unable_to_Save_Reader_Configuration"); } }

        /// <summary>
        /// The Unable_to_ properties from here on each map to one entry apiece; none of them shares
        /// a key with another property.
        /// </summary>
        public static string Unable_to_adjust_bin_0_Please_try_again { get { return ResourceManager.GetString("Unable_to_adjust_bin_0_Please_try_again"); } }

        public static string Unable_to_adjust_bin_quantity { get { return ResourceManager.GetString("Unable_to_adjust_bin_quantity"); } }

        public static string Unable_to_adjust_quantity_0_ { get { return ResourceManager.GetString("Unable_to_adjust_quantity_0_"); } }

        public static string Unable_to_adjust_serialized_items { get { return ResourceManager.GetString("Unable_to_adjust_serialized_items"); } }

        public static string Unable_to_assign_tags { get { return ResourceManager.GetString("Unable_to_assign_tags"); } }

        public static string Unable_to_authenticate_employee { get { return ResourceManager.GetString("Unable_to_authenticate_employee"); } }

        public static string Unable_to_begin_passive_issue_on_crib_0 { get { return ResourceManager.GetString("Unable_to_begin_passive_issue_on_crib_0"); } }

        public static string Unable_to_change_Scale_ID { get { return ResourceManager.GetString("Unable_to_change_Scale_ID"); } }

        public static string Unable_to_change_serial_status { get { return ResourceManager.GetString("Unable_to_change_serial_status"); } }

        public static string Unable_to_check_Item_Limits_0_ { get { return ResourceManager.GetString("Unable_to_check_Item_Limits_0_"); } }

        public static string Unable_to_check_access_to_cabine_Machine_disconnected { get { return ResourceManager.GetString("Unable_to_check_access_to_cabine_Machine_disconnected"); } }

        public static string Unable_to_check_item_access_code_No_item_supplied { get { return ResourceManager.GetString("Unable_to_check_item_access_code_No_item_supplied"); } }

        public static string Unable_to_complete_Weigh_Station_issue { get { return ResourceManager.GetString("Unable_to_complete_Weigh_Station_issue"); } }

        public static string Unable_to_contact_reader { get { return ResourceManager.GetString("Unable_to_contact_reader"); } }

        public static string Unable_to_disable_polling { get { return ResourceManager.GetString("Unable_to_disable_polling"); } }

        public static string Unable_to_enable_polling { get { return ResourceManager.GetString("Unable_to_enable_polling"); } }

        public static string Unable_to_fetch_bin_from_CribMaster_database { get { return ResourceManager.GetString("Unable_to_fetch_bin_from_CribMaster_database"); } }

        public static string Unable_to_get_reader_configuration { get { return ResourceManager.GetString("Unable_to_get_reader_configuration"); } }

        /// <summary>
        /// Like every property, this returns null instead of throwing when the resources are
        /// present but lack this key.
        /// </summary>
        public static string Unable_to_get_weight_from_scale_0_1_STATUS_2 { get { return ResourceManager.GetString("Unable_to_get_weight_from_scale_0_1_STATUS_2"); } }

        public static string Unable_to_initialize_RFID_Reader { get { return ResourceManager.GetString("Unable_to_initialize_RFID_Reader"); } }

        public static string Unable_to_initialize_RFID_Reader_No_transactions_will_be_created { get { return ResourceManager.GetString("Unable_to_initialize_RFID_Reader_No_transactions_will_be_created"); } }

        public static string Unable_to_issue_from_bin_No_item_specified { get { return ResourceManager.GetString("Unable_to_issue_from_bin_No_item_specified"); } }

        public static string Unable_to_issue_item_no_quantity_available_in_selected_bin { get { return ResourceManager.GetString("Unable_to_issue_item_no_quantity_available_in_selected_bin"); } }

        public static string Unable_to_issue_serialized_items_while_disconnected { get { return ResourceManager.GetString("Unable_to_issue_serialized_items_while_disconnected"); } }

        public static string Unable_to_log_in_while_disconnected_from_network { get { return ResourceManager.GetString("Unable_to_log_in_while_disconnected_from_network"); } }

        public static string Unable_to_logout { get { return ResourceManager.GetString("Unable_to_logout"); } }

        public static string Unable_to_open_a_connection_to_the_RFID_reader { get { return ResourceManager.GetString("Unable_to_open_a_connection_to_the_RFID_reader"); } }

        public static string Unable_to_open_door_switch_port_Further_door_switch_errors_will_be_ignored { get { return ResourceManager.GetString("Unable_to_open_door_switch_port_Further_door_switch_errors_will_be_ignored"); } }

        public static string Unable_to_parse_bin_format { get { return ResourceManager.GetString("Unable_to_parse_bin_format"); } }

        public static string Unable_to_parse_motor_number_from_crib_bin_0 { get { return ResourceManager.GetString("Unable_to_parse_motor_number_from_crib_bin_0"); } }

        public static string Unable_to_parse_scale_id_and_channel_number_from_cribbin_0 { get { return ResourceManager.GetString("Unable_to_parse_scale_id_and_channel_number_from_cribbin_0"); } }

        public static string Unable_to_receive_multiple_lots { get { return ResourceManager.GetString("Unable_to_receive_multiple_lots"); } }

        public static string Unable_to_receive_serialized_items { get { return ResourceManager.GetString("Unable_to_receive_serialized_items"); } }

        public static string Unable_to_reset_device { get { return ResourceManager.GetString("Unable_to_reset_device"); } }

        public static string Unable_to_retrieve_PO_Detail_for_line_item { get { return ResourceManager.GetString("Unable_to_retrieve_PO_Detail_for_line_item"); } }

        public static string Unable_to_return_item_No_checkout_records_exist_for_0 { get { return ResourceManager.GetString("Unable_to_return_item_No_checkout_records_exist_for_0"); } }

        public static string Unable_to_return_item_No_checkout_records_exist_for_Serial_ID_0 { get { return ResourceManager.GetString("Unable_to_return_item_No_checkout_records_exist_for_Serial_ID_0"); } }

        public static string Unable_to_save_notes_in_disconnected_mode_Please_try_again_when_machine_reconnects { get { return ResourceManager.GetString("Unable_to_save_notes_in_disconnected_mode_Please_try_again_when_machine_reconnects"); } }

        public static string Unable_to_save_transaction { get { return ResourceManager.GetString("Unable_to_save_transaction"); } }

        /// <summary>
        /// The order in which digits appear in a key name has no effect on the lookup; the key is
        /// matched as one whole string.
        /// </summary>
        public static string Unable_to_send_command_1_Com_Port_0_not_configured { get { return ResourceManager.GetString("Unable_to_send_command_1_Com_Port_0_not_configured"); } }

        public static string Unable_to_set_Exception_notification { get { return ResourceManager.GetString("Unable_to_set_Exception_notification"); } }

        public static string Unable_to_set_New_Tag_notification { get { return ResourceManager.GetString("Unable_to_set_New_Tag_notification"); } }

        public static string Unable_to_set_Scale_ID { get { return ResourceManager.GetString("Unable_to_set_Scale_ID"); } }

        public static string Unable_to_set_Tag_Not_Visible_notification { get { return ResourceManager.GetString("Unable_to_set_Tag_Not_Visible_notification"); } }

        public static string Unable_to_set_Threshold_notification { get { return ResourceManager.GetString("Unable_to_set_Threshold_notification"); } }

        public static string Unable_to_set_Visibility_Changed_notification { get { return ResourceManager.GetString("Unable_to_set_Visibility_Changed_notification"); } }

        public static string Unable_to_set_host_link { get { return ResourceManager.GetString("Unable_to_set_host_link"); } }

        public static string Unable_to_set_reader_time { get { return ResourceManager.GetString("Unable_to_set_reader_time"); } }

        /// <summary>
        /// This key and the longer too-small form below it are separate entries; the shorter one is
        /// not a prefix match for the longer.
        /// </summary>
        public static string Unable_to_set_unit_weight_on_cribbin_0 { get { return ResourceManager.GetString("Unable_to_set_unit_weight_on_cribbin_0"); } }

        public static string Unable_to_set_unit_weight_on_cribbin_0_Unit_weight_of_1_is_too_small_Please_try_again { get { return ResourceManager.GetString("Unable_to_set_unit_weight_on_cribbin_0_Unit_weight_of_1_is_too_small_Please_try_again"); } }

        public static string Unable_to_start_harvesting_on_reader_0 { get { return ResourceManager.GetString("Unable_to_start_harvesting_on_reader_0"); } }

        public static string Unable_to_stop_harvesting_on_reader_0 { get { return ResourceManager.GetString("Unable_to_stop_harvesting_on_reader_0"); } }

        public static string Unable_to_transfer_a_serialized_item_without_a_serial_id { get { return ResourceManager.GetString("Unable_to_transfer_a_serialized_item_without_a_serial_id"); } }

        public static string Unable_to_vend_from_ToolCube { get { return ResourceManager.GetString("Unable_to_vend_from_ToolCube"); } }

        public static string Unable_to_vend_from_ToolCube_Either_a_drawer_is_open_andor_there_is_a_hardware_issue { get { return ResourceManager.GetString("Unable_to_vend_from_ToolCube_Either_a_drawer_is_open_andor_there_is_a_hardware_issue"); } }

        public static string Unable_to_zero_bin_0_Please_try_again { get { return ResourceManager.GetString("Unable_to_zero_bin_0_Please_try_again"); } }

        /// <summary>
        /// Read on every access like the rest; nothing here caches it, even though it is a short
        /// common word.
        /// </summary>
        public static string Unknown { get { return ResourceManager.GetString("Unknown"); } }

        public static string Unknown_error_in_object_type_0_value_1 { get { return ResourceManager.GetString("Unknown_error_in_object_type_0_value_1"); } }

        public static string Unspecified_error_in_vending_process_Please_check_communication_ports_cables_and_drawer_hardware { get { return ResourceManager.GetString("Unspecified_error_in_vending_process_Please_check_communication_ports_cables_and_drawer_hardware"); } }

        public static string Uploading_Accuport_Transactions { get { return ResourceManager.GetString("Uploading_Accuport_Transactions"); } }

        public static string Uploading_Employee_Changes { get { return ResourceManager.GetString("Uploading_Employee_Changes"); } }

        public static string Uploading_Employee_Login_History { get { return ResourceManager.GetString("Uploading_Employee_Login_History"); } }

        public static string Uploading_Event_Log { get { return ResourceManager.GetString("Uploading_Event_Log"); } }

        public static string Uploading_KIOSK_Transactions { get { return ResourceManager.GetString("Uploading_KIOSK_Transactions"); } }

        public static string Uploading_Pending_Transactions { get { return ResourceManager.GetString("Uploading_Pending_Transactions"); } }

        public static string Uploading_Tag_Status_Changes { get { return ResourceManager.GetString("Uploading_Tag_Status_Changes"); } }

        public static string Uploading_images { get { return ResourceManager.GetString("Uploading_images"); } }

        public static string Uploading_transaction_set { get { return ResourceManager.GetString("Uploading_transaction_set"); } }

        public static string Uploading_transaction_set_0_total_transactions { get { return ResourceManager.GetString("Uploading_transaction_set_0_total_transactions"); } }

        public static string User_defined_field_cannot_exceed { get { return ResourceManager.GetString("User_defined_field_cannot_exceed"); } }

        public static string Verification_Requested { get { return ResourceManager.GetString("Verification_Requested"); } }

        public static string Verify_information { get { return ResourceManager.GetString("Verify_information"); } }

        public static string View_log_file_for_complete_exception_information_and_stack_trace { get { return ResourceManager.GetString("View_log_file_for_complete_exception_information_and_stack_trace"); } }

        public static string Warning { get { return ResourceManager.GetString("Warning"); } }

        public static string WeightValidationAdjustmentConfirmation { get { return ResourceManager.GetString("WeightValidationAdjustmentConfirmation"); } }

        public static string Would_you_like_to_calculate_Unit_Weight { get { return ResourceManager.GetString("Would_you_like_to_calculate_Unit_Weight"); } }

        public static string Would_you_like_to_vend_from_the_next_available_location { get { return ResourceManager.GetString("Would_you_like_to_vend_from_the_next_available_location"); } }

        public static string Would_you_like_to_zero_scale_0 { get { return ResourceManager.GetString("Would_you_like_to_zero_scale_0"); } }

        public static string You_are_changing_the_NotifyOnLicenseExpiry_option_to_false_Are_you_sure { get { return ResourceManager.GetString("You_are_changing_the_NotifyOnLicenseExpiry_option_to_false_Are_you_sure"); } }

        public static string You_must_add_at_least_one_crib_machine_to_continue_Press_Ok_to_return_to_options_Cancel_to_exit_application { get { return ResourceManager.GetString("You_must_add_at_least_one_crib_machine_to_continue_Press_Ok_to_return_to_options_Cancel_to_exit_application"); } }

        public static string You_must_be_connected_to_Reissue_Items { get { return ResourceManager.GetString("You_must_be_connected_to_Reissue_Items"); } }

        public static string You_must_set_a_Default_Employee_before_continuing { get { return ResourceManager.GetString("You_must_set_a_Default_Employee_before_continuing"); } }

        public static string Your_password_is_expired_Change_your_password_in_CribMaster { get { return ResourceManager.GetString("Your_password_is_expired_Change_your_password_in_CribMaster"); } }

        public static string Your_password_is_expired_Please_change_your_password { get { return ResourceManager.GetString("Your_password_is_expired_Please_change_your_password"); } }

        public static string Zone_0_calibrated_End_of_calibration { get { return ResourceManager.GetString("Zone_0_calibrated_End_of_calibration"); } }

        /// <summary>
        /// Keys starting with an underscore are valid identifiers and resource names alike; the
        /// literal repeats the leading underscore.
        /// </summary>
        public static string _0_1_is_not_assigned_to_a_tag_Press_Ok_to_continue { get { return ResourceManager.GetString("_0_1_is_not_assigned_to_a_tag_Press_Ok_to_continue"); } }

        public static string _0_Do_you_want_to_continue { get { return ResourceManager.GetString("_0_Do_you_want_to_continue"); } }

        public static string _0_Items_Out_ { get { return ResourceManager.GetString("_0_Items_Out_"); } }

        public static string _0_Maximum_Of_1_Characters { get { return ResourceManager.GetString("_0_Maximum_Of_1_Characters"); } }

        public static string _0_Transaction_will_not_be_booked { get { return ResourceManager.GetString("_0_Transaction_will_not_be_booked"); } }

        /// <summary>
        /// The _0_X_1_into_2 and _0_X_1_out_of_2 entries are separate keys, each read by its own
        /// property.
        /// </summary>
        public static string _0_X_1_into_2 { get { return ResourceManager.GetString("_0_X_1_into_2"); } }

        public static string _0_X_1_out_of_2 { get { return ResourceManager.GetString("_0_X_1_out_of_2"); } }

        public static string _0_items_IN_1_items_OUT { get { return ResourceManager.GetString("_0_items_IN_1_items_OUT"); } }

        public static string _0_tags_IN_1_tags_OUT { get { return ResourceManager.GetString("_0_tags_IN_1_tags_OUT"); } }

        public static string _0_tags_assigned { get { return ResourceManager.GetString("_0_tags_assigned"); } }

        public static string _0_transfers_failed_to_close { get { return ResourceManager.GetString("_0_transfers_failed_to_close"); } }

        /// <summary>
        /// The leading underscore in this key is part of the resource name, not a naming prefix,
        /// and must stay in the literal.
        /// </summary>
        public static string _Back { get { return ResourceManager.GetString("_Back"); } }

        public static string or_click_Details_for_more_information { get { return ResourceManager.GetString("or_click_Details_for_more_information"); } }

        /// <summary>
        /// From here the properties no longer follow alphabetical order. Lookup goes by key alone,
        /// so a property's position in the class has no effect.
        /// </summary>
        public static string Adjust_bin_quantities { get { return ResourceManager.GetString("Adjust_bin_quantities"); } }

        public static string Assign_RFID_tags { get { return ResourceManager.GetString("Assign_RFID_tags"); } }

        public static string Complete_transfers_from_other_cribs { get { return ResourceManager.GetString("Complete_transfers_from_other_cribs"); } }

        public static string Count_bin_quantities { get { return ResourceManager.GetString("Count_bin_quantities"); } }

        public static string Kiosk_options { get { return ResourceManager.GetString("Kiosk_options"); } }

        public static string Kit_Inspection { get { return ResourceManager.GetString("Kit_Inspection"); } }

        /// <summary>
        /// Capitalised and lower-case words in these later keys must match the resource entries
        /// exactly, as everywhere else.
        /// </summary>
        public static string Machine_diagnostics { get { return ResourceManager.GetString("Machine_diagnostics"); } }

        public static string Maintain_bins_items_employees_and_suppliers { get { return ResourceManager.GetString("Maintain_bins_items_employees_and_suppliers"); } }

        public static string RFID_administration { get { return ResourceManager.GetString("RFID_administration"); } }

        public static string Receive_items_into_bins { get { return ResourceManager.GetString("Receive_items_into_bins"); } }

        public static string Restock_bins { get { return ResourceManager.GetString("Restock_bins"); } }

        /// <summary>
        /// The last property goes through the same shared manager and culture lookup as the first.
        /// </summary>
        public static string Select_Serial_ID { get { return ResourceManager.GetString("Select_Serial_ID"); } }
    }
}
