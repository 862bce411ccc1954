/*
 * Plain holder of server settings with defaults: listen address and port, ZMQ endpoint URLs,
 * database connection values and a default InventorySettings preset. BriraDex reads listen_address
 * and listen_port in ServerLoop, and zmq_tags_url and zmq_command_url in Start.
 */
namespace BriraDex
{
    public class BriraDexSettings
    {
        public int listen_port = 9998;
        public int listen_dbg_port = 8998;
        /// <summary>
        /// Each BriraDexSettings instance builds its own default inventory settings object.
        /// </summary>
        public InventorySettings DefaultSettings = InventorySettings.GetDefaultSettingsToolChest();
        public string zmq_tags_url = "tcp://0.0.0.0:10920";
        public string zmq_command_url = "tcp://0.0.0.0:10922";
        public string zmq_status_url = "tcp://127.0.0.1:10921";
        public int disable_database = 1;
        public int use_config_file = 1;
        public string db_password;
        public string db_args = "";
        public string db_location;
        public string db_username;
        public string db_name;
        public int db_port;
        public bool save_diags;
        public int db_minidle;
        public int db_maxidle;
        public int db_max_open_prep_statements;
        public int db_max_total;
        public int db_threads;
        public string listen_address = "0.0.0.0";
        public string settings_path = "reader_settings\\";

        private InventorySettings GetDefaultSettingsFromResource(string filename)
        {
            return null;
        }
    }
}
