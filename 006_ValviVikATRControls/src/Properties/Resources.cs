// Stand-in for the generated image resources of this assembly: the images themselves are not in the
// repository, so each one is a blank 32x32 picture, one per name, made once and kept.
using System.Collections.Generic;
using System.Drawing;

namespace ValviVik.ATR.Controls.Properties
{
    /// <summary>
    /// Each property passes its own name as the key, so each name maps to exactly one cached
    /// bitmap. The dictionary's default comparer is case-sensitive, so "adjust" and "Adjust" would
    /// be separate entries.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// This map is shared by every caller in the process and only ever grows. An entry is never
        /// removed or replaced once it is made.
        /// </summary>
        static readonly Dictionary<string, Bitmap> _images = new Dictionary<string, Bitmap>();

        /// <summary>
        /// This method is the single path by which every property below gets its image. The first
        /// read of a name creates the entry, and every later read returns that same object.
        /// </summary>
        static Bitmap GetImage(string name)
        {
            // Dictionary is not safe for concurrent writes, so the lookup and the insert happen
            // under one lock. Two threads asking for the same name at once therefore get one
            // shared bitmap, not two. Locking on the private readonly map itself is enough,
            // because no other code can take that lock.
            lock (_images)
            {
                Bitmap image;
                // The chained assignment stores the new bitmap and returns the same reference. The
                // caller gets exactly the instance that later callers will receive.
                if (!_images.TryGetValue(name, out image))
                    _images[name] = image = new Bitmap(32, 32);
                // The returned bitmap stays owned by the cache. A caller must not dispose or draw
                // into it, because every later read of that name gets the same object.
                return image;
            }
        }

        /// <summary>
        /// These properties are plain lazy getters that hold no state of their own. Adding an image
        /// means adding one line that passes its exact property name as the key string.
        /// </summary>
        public static Bitmap Battery_00 { get { return GetImage("Battery_00"); } }
        public static Bitmap Battery_100 { get { return GetImage("Battery_100"); } }
        public static Bitmap Battery_20 { get { return GetImage("Battery_20"); } }
        public static Bitmap Battery_40 { get { return GetImage("Battery_40"); } }
        public static Bitmap Battery_60 { get { return GetImage("Battery_60"); } }
        public static Bitmap Battery_80 { get { return GetImage("Battery_80"); } }
        public static Bitmap Bin_with_tool_32 { get { return GetImage("Bin_with_tool_32"); } }
        /// <summary>
        /// Whatever size a name mentions, the bitmap returned is the 32x32 one that GetImage makes.
        /// </summary>
        public static Bitmap CribMaster_ATR_Logo_White_318x60 { get { return GetImage("CribMaster_ATR_Logo_White_318x60"); } }
        public static Bitmap Fingerprint { get { return GetImage("Fingerprint"); } }
        public static Bitmap Issue_Items_32 { get { return GetImage("Issue_Items_32"); } }
        public static Bitmap Log_in_32 { get { return GetImage("Log_in_32"); } }
        public static Bitmap Lost { get { return GetImage("Lost"); } }
        public static Bitmap QRCode_disabled { get { return GetImage("QRCode_disabled"); } }
        public static Bitmap Search_32 { get { return GetImage("Search_32"); } }
        public static Bitmap adjust { get { return GetImage("adjust"); } }
        public static Bitmap adjust_PO { get { return GetImage("adjust_PO"); } }
        public static Bitmap admin_32 { get { return GetImage("admin_32"); } }
        public static Bitmap assign_32 { get { return GetImage("assign_32"); } }
        public static Bitmap back_32 { get { return GetImage("back_32"); } }
        public static Bitmap cabinet_32_adjust { get { return GetImage("cabinet_32_adjust"); } }
        public static Bitmap catalog_32 { get { return GetImage("catalog_32"); } }
        public static Bitmap change_pin_password { get { return GetImage("change_pin_password"); } }
        public static Bitmap clear_search_32 { get { return GetImage("clear_search_32"); } }
        public static Bitmap close_32 { get { return GetImage("close_32"); } }
        public static Bitmap closeall_POs { get { return GetImage("closeall_POs"); } }
        public static Bitmap cm_logo { get { return GetImage("cm_logo"); } }
        public static Bitmap complete_transfers_32 { get { return GetImage("complete_transfers_32"); } }
        public static Bitmap connected_32 { get { return GetImage("connected_32"); } }
        public static Bitmap count_32 { get { return GetImage("count_32"); } }
        public static Bitmap counted_32 { get { return GetImage("counted_32"); } }
        public static Bitmap disconnected_32 { get { return GetImage("disconnected_32"); } }
        public static Bitmap door_32 { get { return GetImage("door_32"); } }
        public static Bitmap edit_info_32 { get { return GetImage("edit_info_32"); } }
        public static Bitmap group_by_item_32 { get { return GetImage("group_by_item_32"); } }
        public static Bitmap group_data_32 { get { return GetImage("group_data_32"); } }
        public static Bitmap home_32 { get { return GetImage("home_32"); } }
        public static Bitmap home_all_motors2_32 { get { return GetImage("home_all_motors2_32"); } }
        public static Bitmap home_all_motors_32 { get { return GetImage("home_all_motors_32"); } }
        public static Bitmap items_in { get { return GetImage("items_in"); } }
        public static Bitmap items_out { get { return GetImage("items_out"); } }
        public static Bitmap machine_operator_Logout { get { return GetImage("machine_operator_Logout"); } }
        public static Bitmap new_Bin_with_tool_32 { get { return GetImage("new_Bin_with_tool_32"); } }
        public static Bitmap next_32 { get { return GetImage("next_32"); } }
        public static Bitmap ok_32 { get { return GetImage("ok_32"); } }
        public static Bitmap options_32 { get { return GetImage("options_32"); } }
        public static Bitmap printer_322 { get { return GetImage("printer_322"); } }
        public static Bitmap re_assign_32 { get { return GetImage("re_assign_32"); } }
        public static Bitmap receive_32 { get { return GetImage("receive_32"); } }
        public static Bitmap report_zoom_32 { get { return GetImage("report_zoom_32"); } }
        public static Bitmap reset_32 { get { return GetImage("reset_32"); } }
        public static Bitmap reset_PO_32 { get { return GetImage("reset_PO_32"); } }
        public static Bitmap reset_item_32 { get { return GetImage("reset_item_32"); } }
        public static Bitmap return_items_32 { get { return GetImage("return_items_32"); } }
        public static Bitmap review_cost_center_32 { get { return GetImage("review_cost_center_32"); } }
        public static Bitmap rfid_admin_321 { get { return GetImage("rfid_admin_321"); } }
        public static Bitmap rfid_details_32 { get { return GetImage("rfid_details_32"); } }
        /// <summary>
        /// rfid_details_32 and rfiddetails32 use different keys, so they return two distinct
        /// bitmaps.
        /// </summary>
        public static Bitmap rfiddetails32 { get { return GetImage("rfiddetails32"); } }
        public static Bitmap select_PO_32 { get { return GetImage("select_PO_32"); } }
        public static Bitmap select_item_32 { get { return GetImage("select_item_32"); } }
        public static Bitmap serial_staus_32 { get { return GetImage("serial_staus_32"); } }
        public static Bitmap tools_add_32 { get { return GetImage("tools_add_32"); } }
        public static Bitmap tools_close_32 { get { return GetImage("tools_close_32"); } }
        public static Bitmap tools_next_32 { get { return GetImage("tools_next_32"); } }
        public static Bitmap truck_add_32 { get { return GetImage("truck_add_32"); } }
        public static Bitmap udown_arrow { get { return GetImage("udown_arrow"); } }
        public static Bitmap up_arrow_32 { get { return GetImage("up_arrow_32"); } }
        public static Bitmap zoom_32 { get { return GetImage("zoom_32"); } }
    }
}
