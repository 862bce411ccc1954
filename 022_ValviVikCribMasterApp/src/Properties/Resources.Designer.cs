using System.Drawing;
using System.Globalization;
using System.Resources;

namespace ValviVik.CribMaster.App.Properties {
    /// <summary>
    /// The ribbon's images, read through ResourceManager from the embedded resources. This
    /// build ships no image files, so every image reads as null and the buttons show their
    /// captions only.
    /// </summary>
    public partial class Resources {
        static ResourceManager _resourceManager;

        public static ResourceManager ResourceManager {
            get {
                if (_resourceManager == null)
                    _resourceManager = new ResourceManager("ValviVik.CribMaster.App.Properties.Resources", typeof(Resources).Assembly);
                return _resourceManager;
            }
        }

        public static CultureInfo Culture { get; set; }

        static Bitmap GetImage(string name) {
            try {
                return (Bitmap)ResourceManager.GetObject(name, Culture);
            }
            catch (MissingManifestResourceException) {
                return null;
            }
        }

        public static Bitmap Bin_with_tool_16 { get { return GetImage("Bin_with_tool_16"); } }
        public static Bitmap Bin_with_tool_32 { get { return GetImage("Bin_with_tool_32"); } }
        public static Bitmap CM_Icon_44x42 { get { return GetImage("CM_Icon_44x42"); } }
        public static Bitmap Gauge_32 { get { return GetImage("Gauge_32"); } }
        public static Bitmap Import_batch_16 { get { return GetImage("Import_batch_16"); } }
        public static Bitmap Issue_Items_16 { get { return GetImage("Issue_Items_16"); } }
        public static Bitmap Issue_Items_32 { get { return GetImage("Issue_Items_32"); } }
        public static Bitmap Item_Access_16 { get { return GetImage("Item_Access_16"); } }
        public static Bitmap Item_Access_32 { get { return GetImage("Item_Access_32"); } }
        public static Bitmap Item_status_Codes_16 { get { return GetImage("Item_status_Codes_16"); } }
        public static Bitmap Security_access_16 { get { return GetImage("Security_access_16"); } }
        public static Bitmap abacus_clock_16 { get { return GetImage("abacus_clock_16"); } }
        public static Bitmap abacus_clock_32 { get { return GetImage("abacus_clock_32"); } }
        public static Bitmap action_codes_16 { get { return GetImage("action_codes_16"); } }
        public static Bitmap add_16 { get { return GetImage("add_16"); } }
        public static Bitmap asset_16 { get { return GetImage("asset_16"); } }
        public static Bitmap asset_32 { get { return GetImage("asset_32"); } }
        public static Bitmap assets_report_16 { get { return GetImage("assets_report_16"); } }
        public static Bitmap assets_report_32 { get { return GetImage("assets_report_32"); } }
        public static Bitmap bidirectional_arrow_16 { get { return GetImage("bidirectional_arrow_16"); } }
        public static Bitmap bidirectional_arrow_32 { get { return GetImage("bidirectional_arrow_32"); } }
        public static Bitmap bin_label_16 { get { return GetImage("bin_label_16"); } }
        public static Bitmap bin_recalculate_16 { get { return GetImage("bin_recalculate_16"); } }
        public static Bitmap bin_to_rework_16 { get { return GetImage("bin_to_rework_16"); } }
        public static Bitmap black_folder_config_24 { get { return GetImage("black_folder_config_24"); } }
        public static Bitmap blacklist_config_24 { get { return GetImage("blacklist_config_24"); } }
        public static Bitmap book_32 { get { return GetImage("book_32"); } }
        public static Bitmap brcase_16 { get { return GetImage("brcase_16"); } }
        public static Bitmap cabinet_next_16 { get { return GetImage("cabinet_next_16"); } }
        public static Bitmap cabinet_next_32 { get { return GetImage("cabinet_next_32"); } }
        public static Bitmap calculator_16 { get { return GetImage("calculator_16"); } }
        public static Bitmap cancelrecalc_16 { get { return GetImage("cancelrecalc_16"); } }
        public static Bitmap cashbox_16 { get { return GetImage("cashbox_16"); } }
        public static Bitmap cashbox_32 { get { return GetImage("cashbox_32"); } }
        public static Bitmap cashbox_help_16 { get { return GetImage("cashbox_help_16"); } }
        public static Bitmap cashbox_help_32 { get { return GetImage("cashbox_help_32"); } }
        public static Bitmap cashbox_zoom_16 { get { return GetImage("cashbox_zoom_16"); } }
        public static Bitmap check_24 { get { return GetImage("check_24"); } }
        public static Bitmap check_back_16 { get { return GetImage("check_back_16"); } }
        public static Bitmap check_zoom_16 { get { return GetImage("check_zoom_16"); } }
        public static Bitmap complete_transfers_16 { get { return GetImage("complete_transfers_16"); } }
        public static Bitmap complete_transfers_32 { get { return GetImage("complete_transfers_32"); } }
        public static Bitmap conciliation_16 { get { return GetImage("conciliation_16"); } }
        public static Bitmap conf_write_16 { get { return GetImage("conf_write_16"); } }
        public static Bitmap contract_zoom_16 { get { return GetImage("contract_zoom_16"); } }
        public static Bitmap create_from_schedule16 { get { return GetImage("create_from_schedule16"); } }
        public static Bitmap create_from_schedule32 { get { return GetImage("create_from_schedule32"); } }
        public static Bitmap database_16 { get { return GetImage("database_16"); } }
        public static Bitmap database_write_16 { get { return GetImage("database_write_16"); } }
        public static Bitmap date_add_16 { get { return GetImage("date_add_16"); } }
        public static Bitmap date_field_16 { get { return GetImage("date_field_16"); } }
        public static Bitmap date_write_16 { get { return GetImage("date_write_16"); } }
        public static Bitmap date_write_32 { get { return GetImage("date_write_32"); } }
        public static Bitmap date_zoom_16 { get { return GetImage("date_zoom_16"); } }
        public static Bitmap doc_back_16 { get { return GetImage("doc_back_16"); } }
        public static Bitmap doc_back_32 { get { return GetImage("doc_back_32"); } }
        public static Bitmap employee_card_16 { get { return GetImage("employee_card_16"); } }
        public static Bitmap find_item_16 { get { return GetImage("find_item_16"); } }
        public static Bitmap gauge_16 { get { return GetImage("gauge_16"); } }
        public static Bitmap graphic_design_16 { get { return GetImage("graphic_design_16"); } }
        public static Bitmap graphic_report_16 { get { return GetImage("graphic_report_16"); } }
        public static Bitmap graphic_report_32 { get { return GetImage("graphic_report_32"); } }
        public static Bitmap hammernwrench_16 { get { return GetImage("hammernwrench_16"); } }
        public static Bitmap hammernwrench_32 { get { return GetImage("hammernwrench_32"); } }
        public static Bitmap help_32 { get { return GetImage("help_32"); } }
        public static Bitmap home_32 { get { return GetImage("home_32"); } }
        public static Bitmap import_16 { get { return GetImage("import_16"); } }
        public static Bitmap industry_16 { get { return GetImage("industry_16"); } }
        public static Bitmap info_32 { get { return GetImage("info_32"); } }
        public static Bitmap items_checked_out_16 { get { return GetImage("items_checked_out_16"); } }
        public static Bitmap items_checked_out_32 { get { return GetImage("items_checked_out_32"); } }
        public static Bitmap items_in_rework_16 { get { return GetImage("items_in_rework_16"); } }
        public static Bitmap items_in_rework_32 { get { return GetImage("items_in_rework_32"); } }
        public static Bitmap labor_16 { get { return GetImage("labor_16"); } }
        public static Bitmap labor_zoom_16 { get { return GetImage("labor_zoom_16"); } }
        public static Bitmap labor_zoom_32 { get { return GetImage("labor_zoom_32"); } }
        public static Bitmap lot_number_report_16 { get { return GetImage("lot_number_report_16"); } }
        public static Bitmap lot_number_report_32 { get { return GetImage("lot_number_report_32"); } }
        public static Bitmap machine_16 { get { return GetImage("machine_16"); } }
        public static Bitmap machine_operator_16 { get { return GetImage("machine_operator_16"); } }
        public static Bitmap machine_operator_add_16 { get { return GetImage("machine_operator_add_16"); } }
        public static Bitmap machine_operator_add_32 { get { return GetImage("machine_operator_add_32"); } }
        public static Bitmap machine_operator_refresh_16 { get { return GetImage("machine_operator_refresh_16"); } }
        public static Bitmap machine_operator_refresh_32 { get { return GetImage("machine_operator_refresh_32"); } }
        public static Bitmap mobile_net_16 { get { return GetImage("mobile_net_16"); } }
        public static Bitmap mobile_net_32 { get { return GetImage("mobile_net_32"); } }
        public static Bitmap niche_16 { get { return GetImage("niche_16"); } }
        public static Bitmap notes_add_32 { get { return GetImage("notes_add_32"); } }
        public static Bitmap notes_write_32 { get { return GetImage("notes_write_32"); } }
        public static Bitmap notes_zoom_16 { get { return GetImage("notes_zoom_16"); } }
        public static Bitmap notes_zoom_32 { get { return GetImage("notes_zoom_32"); } }
        public static Bitmap offer_bulet_1_down_32 { get { return GetImage("offer_bulet_1_down_32"); } }
        public static Bitmap our_team_16 { get { return GetImage("our_team_16"); } }
        public static Bitmap our_team_32 { get { return GetImage("our_team_32"); } }
        public static Bitmap payment_write_32 { get { return GetImage("payment_write_32"); } }
        public static Bitmap pending_order_report_16 { get { return GetImage("pending_order_report_16"); } }
        public static Bitmap pending_order_report_32 { get { return GetImage("pending_order_report_32"); } }
        public static Bitmap pending_rework_back_16 { get { return GetImage("pending_rework_back_16"); } }
        public static Bitmap picker_16 { get { return GetImage("picker_16"); } }
        public static Bitmap picker_32 { get { return GetImage("picker_32"); } }
        public static Bitmap plane_16 { get { return GetImage("plane_16"); } }
        public static Bitmap po_detail_16 { get { return GetImage("po_detail_16"); } }
        public static Bitmap po_detail_32 { get { return GetImage("po_detail_32"); } }
        public static Bitmap print_po_orders16 { get { return GetImage("print_po_orders16"); } }
        public static Bitmap print_po_orders32 { get { return GetImage("print_po_orders32"); } }
        public static Bitmap print_transfers_16 { get { return GetImage("print_transfers_16"); } }
        public static Bitmap print_transfers_32 { get { return GetImage("print_transfers_32"); } }
        public static Bitmap pull_16 { get { return GetImage("pull_16"); } }
        public static Bitmap push_32 { get { return GetImage("push_32"); } }
        public static Bitmap recalculate_gauge_dates_16 { get { return GetImage("recalculate_gauge_dates_16"); } }
        public static Bitmap report_add_16 { get { return GetImage("report_add_16"); } }
        public static Bitmap report_add_32 { get { return GetImage("report_add_32"); } }
        public static Bitmap report_clock_16 { get { return GetImage("report_clock_16"); } }
        public static Bitmap report_clock_32 { get { return GetImage("report_clock_32"); } }
        public static Bitmap report_help_16 { get { return GetImage("report_help_16"); } }
        public static Bitmap report_number_32 { get { return GetImage("report_number_32"); } }
        public static Bitmap report_ok_16 { get { return GetImage("report_ok_16"); } }
        public static Bitmap report_write_16 { get { return GetImage("report_write_16"); } }
        public static Bitmap report_write_32 { get { return GetImage("report_write_32"); } }
        public static Bitmap report_zoom_16 { get { return GetImage("report_zoom_16"); } }
        public static Bitmap report_zoom_32 { get { return GetImage("report_zoom_32"); } }
        public static Bitmap reservations_16 { get { return GetImage("reservations_16"); } }
        public static Bitmap reservations_32 { get { return GetImage("reservations_32"); } }
        public static Bitmap restock_transfers_16 { get { return GetImage("restock_transfers_16"); } }
        public static Bitmap restock_transfers_32 { get { return GetImage("restock_transfers_32"); } }
        public static Bitmap return_from_calibrate_16 { get { return GetImage("return_from_calibrate_16"); } }
        public static Bitmap return_items_16 { get { return GetImage("return_items_16"); } }
        public static Bitmap return_items_32 { get { return GetImage("return_items_32"); } }
        public static Bitmap rework_to_supplier_16 { get { return GetImage("rework_to_supplier_16"); } }
        public static Bitmap safety_glasses_16 { get { return GetImage("safety_glasses_16"); } }
        public static Bitmap satelite_antenne_16 { get { return GetImage("satelite_antenne_16"); } }
        public static Bitmap satelite_antenne_32 { get { return GetImage("satelite_antenne_32"); } }
        public static Bitmap security_access_32 { get { return GetImage("security_access_32"); } }
        public static Bitmap security_config_16 { get { return GetImage("security_config_16"); } }
        public static Bitmap send_to_calibrate_16 { get { return GetImage("send_to_calibrate_16"); } }
        public static Bitmap serial_number_16 { get { return GetImage("serial_number_16"); } }
        public static Bitmap sign_dollar_clock_16 { get { return GetImage("sign_dollar_clock_16"); } }
        public static Bitmap sign_dollar_next_16 { get { return GetImage("sign_dollar_next_16"); } }
        public static Bitmap sign_dollar_next_32 { get { return GetImage("sign_dollar_next_32"); } }
        public static Bitmap sign_dollar_ok_16 { get { return GetImage("sign_dollar_ok_16"); } }
        public static Bitmap sign_dollar_ok_32 { get { return GetImage("sign_dollar_ok_32"); } }
        public static Bitmap sign_dollar_write_16 { get { return GetImage("sign_dollar_write_16"); } }
        public static Bitmap sign_dollar_zoom_16 { get { return GetImage("sign_dollar_zoom_16"); } }
        public static Bitmap sign_dollar_zoom_32 { get { return GetImage("sign_dollar_zoom_32"); } }
        public static Bitmap synchronize_intersite_16 { get { return GetImage("synchronize_intersite_16"); } }
        public static Bitmap template_add_16 { get { return GetImage("template_add_16"); } }
        public static Bitmap template_write_16 { get { return GetImage("template_write_16"); } }
        public static Bitmap template_write_32 { get { return GetImage("template_write_32"); } }
        public static Bitmap template_zoom_16 { get { return GetImage("template_zoom_16"); } }
        public static Bitmap tools_info_16 { get { return GetImage("tools_info_16"); } }
        public static Bitmap truck_16 { get { return GetImage("truck_16"); } }
        public static Bitmap truck_32 { get { return GetImage("truck_32"); } }
        public static Bitmap truck_back_32 { get { return GetImage("truck_back_32"); } }
        public static Bitmap truck_zoom_32 { get { return GetImage("truck_zoom_32"); } }
        public static Bitmap urgent_mail_16 { get { return GetImage("urgent_mail_16"); } }
        public static Bitmap user_id_add_16 { get { return GetImage("user_id_add_16"); } }
        public static Bitmap user_id_close_16 { get { return GetImage("user_id_close_16"); } }
        public static Bitmap voice_16 { get { return GetImage("voice_16"); } }
        public static Bitmap voice_32 { get { return GetImage("voice_32"); } }
        public static Bitmap webmaster_16 { get { return GetImage("webmaster_16"); } }
    }
}
