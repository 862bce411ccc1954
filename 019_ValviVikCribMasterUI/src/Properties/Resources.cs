using System.Drawing;
using System.Globalization;
using System.Resources;

namespace ValviVik.CribMaster.UI.Properties
{
    /// <summary>
    /// Toolbar and button images of the client, read through ResourceManager from the embedded
    /// resources. This build ships no image files, so every image reads as null and the
    /// buttons show their captions only.
    /// </summary>
    public class Resources
    {
        static ResourceManager _resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                    _resourceManager = new ResourceManager("ValviVik.CribMaster.UI.Properties.Resources", typeof(Resources).Assembly);
                return _resourceManager;
            }
        }

        public static CultureInfo Culture { get; set; }

        static Bitmap GetImage(string name)
        {
            try
            {
                return (Bitmap)ResourceManager.GetObject(name, Culture);
            }
            catch (MissingManifestResourceException)
            {
                return null;
            }
        }

        public static Bitmap cashbox_help_32 { get { return GetImage("cashbox_help_32"); } }

        public static Bitmap CM_ClientSplashScreen { get { return GetImage("CM_ClientSplashScreen"); } }

        public static Bitmap Gauge_32 { get { return GetImage("Gauge_32"); } }

        public static Bitmap group_back_24 { get { return GetImage("group_back_24"); } }

        public static Bitmap group_data_ok_24 { get { return GetImage("group_data_ok_24"); } }

        public static Bitmap ImageNotAccessible { get { return GetImage("ImageNotAccessible"); } }

        public static Bitmap invoice_zoom_24 { get { return GetImage("invoice_zoom_24"); } }

        public static Bitmap Issue_Items_32 { get { return GetImage("Issue_Items_32"); } }

        public static Bitmap list_down_24 { get { return GetImage("list_down_24"); } }

        public static Bitmap list_up_24 { get { return GetImage("list_up_24"); } }

        public static Bitmap Print_approved_PO_32 { get { return GetImage("Print_approved_PO_32"); } }

        public static Bitmap rfid_details_32 { get { return GetImage("rfid_details_32"); } }

        public static Bitmap Unreceive_16 { get { return GetImage("Unreceive_16"); } }

        public static Bitmap add_16 { get { return GetImage("add_16"); } }

        public static Bitmap add_32 { get { return GetImage("add_32"); } }

        public static Bitmap aiff_add_16 { get { return GetImage("aiff_add_16"); } }

        public static Bitmap aiff_back_16 { get { return GetImage("aiff_back_16"); } }

        public static Bitmap all_po_32 { get { return GetImage("all_po_32"); } }

        public static Bitmap atribute_ok_32 { get { return GetImage("atribute_ok_32"); } }

        public static Bitmap bag_32 { get { return GetImage("bag_32"); } }

        public static Bitmap bag_32_clone { get { return GetImage("bag_32_clone"); } }

        public static Bitmap barcode_32 { get { return GetImage("barcode_32"); } }

        public static Bitmap bin_to_rework_32 { get { return GetImage("bin_to_rework_32"); } }

        public static Bitmap binoculars_32 { get { return GetImage("binoculars_32"); } }

        public static Bitmap boolean_field_back_32 { get { return GetImage("boolean_field_back_32"); } }

        public static Bitmap boolean_field_next_32 { get { return GetImage("boolean_field_next_32"); } }

        public static Bitmap boolean_field_zoom_32 { get { return GetImage("boolean_field_zoom_32"); } }

        public static Bitmap brcase_down_32 { get { return GetImage("brcase_down_32"); } }

        public static Bitmap brcase_ok_32 { get { return GetImage("brcase_ok_32"); } }

        public static Bitmap brcase_zoom_16 { get { return GetImage("brcase_zoom_16"); } }

        public static Bitmap brcase_zoom_32 { get { return GetImage("brcase_zoom_32"); } }

        public static Bitmap cabinet_32_adjust { get { return GetImage("cabinet_32_adjust"); } }

        public static Bitmap cabinet_32_allBins { get { return GetImage("cabinet_32_allBins"); } }

        public static Bitmap cabinet_add_32 { get { return GetImage("cabinet_add_32"); } }

        public static Bitmap cabinet_back_32 { get { return GetImage("cabinet_back_32"); } }

        public static Bitmap cabinet_clock_32 { get { return GetImage("cabinet_clock_32"); } }

        public static Bitmap cabinet_clock_32_refresh { get { return GetImage("cabinet_clock_32_refresh"); } }

        public static Bitmap cabinet_down_32 { get { return GetImage("cabinet_down_32"); } }

        public static Bitmap cabinet_fav_32 { get { return GetImage("cabinet_fav_32"); } }

        public static Bitmap cabinet_level_32 { get { return GetImage("cabinet_level_32"); } }

        public static Bitmap cabinet_next_32 { get { return GetImage("cabinet_next_32"); } }

        public static Bitmap cabinet_ok_32 { get { return GetImage("cabinet_ok_32"); } }

        public static Bitmap cabinet_write_24 { get { return GetImage("cabinet_write_24"); } }

        public static Bitmap cabinet_zoom_32 { get { return GetImage("cabinet_zoom_32"); } }

        public static Bitmap calc_ok_16 { get { return GetImage("calc_ok_16"); } }

        public static Bitmap cancel_16 { get { return GetImage("cancel_16"); } }

        public static Bitmap change_supplier_32 { get { return GetImage("change_supplier_32"); } }

        public static Bitmap check_16 { get { return GetImage("check_16"); } }

        public static Bitmap check_32 { get { return GetImage("check_32"); } }

        public static Bitmap clients_zoom_32 { get { return GetImage("clients_zoom_32"); } }

        public static Bitmap clock_322 { get { return GetImage("clock_322"); } }

        public static Bitmap clock_ok_32 { get { return GetImage("clock_ok_32"); } }

        public static Bitmap close_16 { get { return GetImage("close_16"); } }

        public static Bitmap close_32 { get { return GetImage("close_32"); } }

        public static Bitmap complete_transfers_32 { get { return GetImage("complete_transfers_32"); } }

        public static Bitmap database_ok_32 { get { return GetImage("database_ok_32"); } }

        public static Bitmap date_time_32 { get { return GetImage("date_time_32"); } }

        public static Bitmap delete_32 { get { return GetImage("delete_32"); } }

        public static Bitmap diskette_32 { get { return GetImage("diskette_32"); } }

        public static Bitmap edit_PO_16 { get { return GetImage("edit_PO_16"); } }

        public static Bitmap edit_info_16 { get { return GetImage("edit_info_16"); } }

        public static Bitmap edit_info_32 { get { return GetImage("edit_info_32"); } }

        public static Bitmap folder_add_16 { get { return GetImage("folder_add_16"); } }

        public static Bitmap folder_add_32 { get { return GetImage("folder_add_32"); } }

        public static Bitmap folder_open_24 { get { return GetImage("folder_open_24"); } }

        public static Bitmap folder_open_32 { get { return GetImage("folder_open_32"); } }

        public static Bitmap folder_up_24 { get { return GetImage("folder_up_24"); } }

        public static Bitmap forceps_zoom_32 { get { return GetImage("forceps_zoom_32"); } }

        public static Bitmap group_data_add_32 { get { return GetImage("group_data_add_32"); } }

        public static Bitmap group_data_cancel_32 { get { return GetImage("group_data_cancel_32"); } }

        public static Bitmap group_data_close_32 { get { return GetImage("group_data_close_32"); } }

        public static Bitmap group_data_ok_16 { get { return GetImage("group_data_ok_16"); } }

        public static Bitmap group_data_ok_32 { get { return GetImage("group_data_ok_32"); } }

        public static Bitmap group_data_remove_16 { get { return GetImage("group_data_remove_16"); } }

        public static Bitmap group_data_remove_24 { get { return GetImage("group_data_remove_24"); } }

        public static Bitmap group_data_write_24 { get { return GetImage("group_data_write_24"); } }

        public static Bitmap group_data_write_32 { get { return GetImage("group_data_write_32"); } }

        public static Bitmap help_32 { get { return GetImage("help_32"); } }

        public static Bitmap insert_row_zoom_16 { get { return GetImage("insert_row_zoom_16"); } }

        public static Bitmap invoice_add_32 { get { return GetImage("invoice_add_32"); } }

        public static Bitmap invoice_zoom_32 { get { return GetImage("invoice_zoom_32"); } }

        public static Bitmap list_down_16 { get { return GetImage("list_down_16"); } }

        public static Bitmap list_down_32 { get { return GetImage("list_down_32"); } }

        public static Bitmap list_up_16 { get { return GetImage("list_up_16"); } }

        public static Bitmap list_up_32 { get { return GetImage("list_up_32"); } }

        public static Bitmap location_clock_32 { get { return GetImage("location_clock_32"); } }

        public static Bitmap location_zoom_32 { get { return GetImage("location_zoom_32"); } }

        public static Bitmap lock_32 { get { return GetImage("lock_32"); } }

        public static Bitmap machine_operator_add_32 { get { return GetImage("machine_operator_add_32"); } }

        public static Bitmap machine_operator_clock_32 { get { return GetImage("machine_operator_clock_32"); } }

        public static Bitmap machine_operator_down_32 { get { return GetImage("machine_operator_down_32"); } }

        public static Bitmap machine_operator_ok_32 { get { return GetImage("machine_operator_ok_32"); } }

        public static Bitmap new_PO_16 { get { return GetImage("new_PO_16"); } }

        public static Bitmap our_team_zoom_32 { get { return GetImage("our_team_zoom_32"); } }

        public static Bitmap payment_add_32 { get { return GetImage("payment_add_32"); } }

        public static Bitmap payment_close_32 { get { return GetImage("payment_close_32"); } }

        public static Bitmap payment_info_32 { get { return GetImage("payment_info_32"); } }

        public static Bitmap payment_ok_32 { get { return GetImage("payment_ok_32"); } }

        public static Bitmap preview_32 { get { return GetImage("preview_32"); } }

        public static Bitmap preview_322 { get { return GetImage("preview_322"); } }

        public static Bitmap printer_321 { get { return GetImage("printer_321"); } }

        public static Bitmap recycle_ok_32 { get { return GetImage("recycle_ok_32"); } }

        public static Bitmap refresh_16 { get { return GetImage("refresh_16"); } }

        public static Bitmap refresh_32 { get { return GetImage("refresh_32"); } }

        public static Bitmap reload_32 { get { return GetImage("reload_32"); } }

        public static Bitmap return_items_32 { get { return GetImage("return_items_32"); } }

        public static Bitmap send_to_calibrate_16 { get { return GetImage("send_to_calibrate_16"); } }

        public static Bitmap shoppingcart_add_32 { get { return GetImage("shoppingcart_add_32"); } }

        public static Bitmap sign_dollar_add_32 { get { return GetImage("sign_dollar_add_32"); } }

        public static Bitmap sign_dollar_close_16 { get { return GetImage("sign_dollar_close_16"); } }

        public static Bitmap sign_dollar_close_32 { get { return GetImage("sign_dollar_close_32"); } }

        public static Bitmap sign_dollar_config_32 { get { return GetImage("sign_dollar_config_32"); } }

        public static Bitmap sign_dollar_fav_32 { get { return GetImage("sign_dollar_fav_32"); } }

        public static Bitmap sign_dollar_info_32 { get { return GetImage("sign_dollar_info_32"); } }

        public static Bitmap sign_dollar_next_32 { get { return GetImage("sign_dollar_next_32"); } }

        public static Bitmap sign_dollar_ok_16 { get { return GetImage("sign_dollar_ok_16"); } }

        public static Bitmap sign_dollar_ok_32 { get { return GetImage("sign_dollar_ok_32"); } }

        public static Bitmap sign_dollar_zoom_32 { get { return GetImage("sign_dollar_zoom_32"); } }

        public static Bitmap sign_dollar_zoom_OK_32 { get { return GetImage("sign_dollar_zoom_OK_32"); } }

        public static Bitmap split_16 { get { return GetImage("split_16"); } }

        public static Bitmap table_close_32 { get { return GetImage("table_close_32"); } }

        public static Bitmap table_write_32 { get { return GetImage("table_write_32"); } }

        public static Bitmap table_zoom_32 { get { return GetImage("table_zoom_32"); } }

        public static Bitmap template_16 { get { return GetImage("template_16"); } }

        public static Bitmap time_back_32 { get { return GetImage("time_back_32"); } }

        public static Bitmap time_zoom_inactive_24 { get { return GetImage("time_zoom_inactive_24"); } }

        public static Bitmap time_zoom_inactive_32 { get { return GetImage("time_zoom_inactive_32"); } }

        public static Bitmap tool_reload_32 { get { return GetImage("tool_reload_32"); } }

        public static Bitmap toolbag_add_32 { get { return GetImage("toolbag_add_32"); } }

        public static Bitmap tools_add_32 { get { return GetImage("tools_add_32"); } }

        public static Bitmap tools_close_32 { get { return GetImage("tools_close_32"); } }

        public static Bitmap tools_conf_32 { get { return GetImage("tools_conf_32"); } }

        public static Bitmap tools_down_16 { get { return GetImage("tools_down_16"); } }

        public static Bitmap tools_down_32 { get { return GetImage("tools_down_32"); } }

        public static Bitmap tools_favorites_32 { get { return GetImage("tools_favorites_32"); } }

        public static Bitmap tools_next_32 { get { return GetImage("tools_next_32"); } }

        public static Bitmap tools_ok_16 { get { return GetImage("tools_ok_16"); } }

        public static Bitmap tools_ok_32 { get { return GetImage("tools_ok_32"); } }

        public static Bitmap tools_time_32 { get { return GetImage("tools_time_32"); } }

        public static Bitmap tools_zoom_32 { get { return GetImage("tools_zoom_32"); } }

        public static Bitmap trash_close_32 { get { return GetImage("trash_close_32"); } }

        public static Bitmap truck_back_32 { get { return GetImage("truck_back_32"); } }

        public static Bitmap truck_zoom_32 { get { return GetImage("truck_zoom_32"); } }

        public static Bitmap upload_time_32 { get { return GetImage("upload_time_32"); } }

        public static Bitmap user_down_32 { get { return GetImage("user_down_32"); } }

        public static Bitmap web_advertising_zoom_32 { get { return GetImage("web_advertising_zoom_32"); } }

        public static Bitmap web_mail_32 { get { return GetImage("web_mail_32"); } }

        public static Bitmap zoom_back_32 { get { return GetImage("zoom_back_32"); } }

        public static Bitmap zoom_cancel_32 { get { return GetImage("zoom_cancel_32"); } }

        public static Bitmap zoom_ok_24 { get { return GetImage("zoom_ok_24"); } }
    }
}
