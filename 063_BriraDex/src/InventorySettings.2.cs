/*
 * Describes a reader's inventory configuration: the Q range, power, session, thresholds and a list
 * of multiplexer states, each with its own inventory period, switch state and argument array. The
 * fields carry DataMember so they can travel in serialized form, for example as response_data in
 * JSONCommandResponse. Instances come either from the full constructor, which derives a single
 * multiplexer state from switch_states and inventory_period, or from the static factories, each of
 * which builds a fresh object with a fixed preset. Because every factory call allocates new
 * arrays, a caller may change a returned preset without affecting any other.
 */
using System.Runtime.Serialization;

namespace BriraDex
{
    public class InventorySettings
    {
        /// <summary>
        /// The full constructor also copies this into the first multiplexer state, so the two
        /// values agree only for objects built that way.
        /// </summary>
        [DataMember]
        public long inventory_period;
        /// <summary>
        /// Every preset here keeps min_q &lt;= start_q &lt;= max_q (7, 10, 15 for ToolChest), but
        /// neither constructor checks this.
        /// </summary>
        [DataMember]
        public long start_q;
        [DataMember]
        public long min_q;
        [DataMember]
        public long max_q;
        [DataMember]
        public long retry_count;
        [DataMember]
        public long threshold_multiplier;
        [DataMember]
        public long power_level;
        [DataMember]
        public int session;
        [DataMember]
        public int target;
        [DataMember]
        public long profile;
        [DataMember]
        public long switch_states;
        [DataMember]
        public long freq_dwell_time;
        [DataMember]
        public int mode;
        [DataMember]
        public int asset_period;
        [DataMember]
        public int previous_states;
        [DataMember]
        public int trans_packets;
        [DataMember]
        public int hop_rate;
        [DataMember]
        public int toggle_target;
        [DataMember]
        public int flip_ab;
        /// <summary>
        /// The full constructor always fills exactly eight entries, and every preset also uses
        /// eight.
        /// </summary>
        [DataMember]
        public int[] power_th;
        [DataMember]
        public long tag_map_time;
        /// <summary>
        /// The full constructor supplies one entry; the presets allocate between one and four.
        /// </summary>
        [DataMember]
        public MultiPlexerState[] multiplexer_states;

        /// <summary>
        /// Leaves every field at its default of zero or null, so power_th and multiplexer_states
        /// are null until they are set; the factories start from here.
        /// </summary>
        public InventorySettings()
        {
        }

        /// <summary>
        /// Takes the eight thresholds as separate arguments and packs them in order into power_th,
        /// then builds a one-element multiplexer_states from switch_states and inventory_period.
        /// </summary>
        public InventorySettings(long inventory_period, long start_q, long min_q, long max_q, long retry_count, 
                                 long threshold_multiplier, long power_level, int session, int target, long profile, 
                                 long switch_states, long freq_dwell_time, int mode, int asset_period, int previous_states, 
                                 int trans_packets, int hop_rate, int toggle_target, int flip_ab, int power_th_1, int power_th_2, 
                                 int power_th_3, int power_th_4, int power_th_5, int power_th_6, int power_th_7, int power_th_8, 
                                 long tag_map_time)
        {
            // Scalar arguments are copied straight into the fields with no range checks.
            this.inventory_period = inventory_period;
            this.start_q = start_q;
            this.min_q = min_q;
            this.max_q = max_q;
            this.retry_count = retry_count;
            this.threshold_multiplier = threshold_multiplier;
            this.power_level = power_level;
            this.session = session;
            this.target = target;
            this.profile = profile;
            this.switch_states = switch_states;
            this.freq_dwell_time = freq_dwell_time;
            this.mode = mode;
            this.asset_period = asset_period;
            this.previous_states = previous_states;
            this.trans_packets = trans_packets;
            this.hop_rate = hop_rate;
            this.toggle_target = toggle_target;
            this.flip_ab = flip_ab;
            this.power_th = new int[8];
            this.power_th[0] = power_th_1;
            this.power_th[1] = power_th_2;
            this.power_th[2] = power_th_3;
            this.power_th[3] = power_th_4;
            this.power_th[4] = power_th_5;
            this.power_th[5] = power_th_6;
            this.power_th[6] = power_th_7;
            this.power_th[7] = power_th_8;
            this.tag_map_time = tag_map_time;
            
            this.multiplexer_states = new MultiPlexerState[1];
            this.multiplexer_states[0] = new MultiPlexerState();
            // The (int) casts keep only the low 32 bits of the long values; for example,
            // switch_states 33 gives switch_state 33. args is not assigned here.
            this.multiplexer_states[0].switch_state = (int)this.switch_states;
            this.multiplexer_states[0].inventory_period = (int)this.inventory_period;
        }

        /// <summary>
        /// Sets the multiplexer states.
        /// </summary>
        /// <param name="multiplexer_states">Multiplexer states.</param>
        private void SetMultiplexerStates(MultiPlexerState[] multiplexer_states)
        {
            this.multiplexer_states = multiplexer_states;
        }

        /// <summary>
        /// Gets the default settings for ToolChest.
        /// </summary>
        /// <returns>The default settings to tool chest.</returns>
        public static InventorySettings GetDefaultSettingsToolChest()
        {
            InventorySettings result = new InventorySettings();
            result.asset_period = 30;
            result.flip_ab = 1;
            result.freq_dwell_time = 450L;
            result.hop_rate = 0;
            result.inventory_period = 10000L;
            result.max_q = 15L;
            result.min_q = 7L;
            result.session = 3;
            result.start_q = 10L;
            result.mode = 4;
            result.power_level = 130L;
            result.power_th = new int[] { 325, 325, 325, 325, 0, 0, 0, 0 };
            result.previous_states = 0;
            result.profile = 1L;
            result.retry_count = 0L;
            result.threshold_multiplier = 8L;
            result.toggle_target = 0;
            result.trans_packets = 4;
            result.switch_states = 33L;
            result.multiplexer_states = new MultiPlexerState[4];
            result.multiplexer_states[0] = new MultiPlexerState();
            result.multiplexer_states[0].inventory_period = 10000;
            result.multiplexer_states[0].switch_state = 14;
            // The first state's args holds a single value while the later states hold three, so
            // the length of args varies from state to state.
            result.multiplexer_states[0].args = new int[] { 130 };
            result.multiplexer_states[1] = new MultiPlexerState();
            result.multiplexer_states[1].inventory_period = 1100;
            result.multiplexer_states[1].switch_state = 14;
            result.multiplexer_states[1].args = new int[] { (int)0x74020881, 7, 9 };
            result.multiplexer_states[2] = new MultiPlexerState();
            result.multiplexer_states[2].inventory_period = 1600;
            result.multiplexer_states[2].switch_state = 140;
            result.multiplexer_states[2].args = new int[] { (int)0x61000081, 5, 8 };
            result.multiplexer_states[3] = new MultiPlexerState();
            result.multiplexer_states[3].inventory_period = 4000;
            result.multiplexer_states[3].switch_state = 143;
            result.multiplexer_states[3].args = new int[] { (int)0x51000081, 3, 5 };
            return result;
        }

        /// <summary>
        /// A variant of the ToolChest preset: three multiplexer states, freq_dwell_time 350 instead
        /// of 450, mode 3, power_level 125, and uneven thresholds 245, 275, 275, 245 on the first
        /// four entries.
        /// </summary>
        public static InventorySettings GetDefaultSettingsToolChestLista()
        {
            InventorySettings result = new InventorySettings();
            result.asset_period = 30;
            result.flip_ab = 1;
            result.freq_dwell_time = 350L;
            result.hop_rate = 0;
            result.inventory_period = 10000L;
            result.max_q = 15L;
            result.min_q = 7L;
            result.session = 3;
            result.start_q = 10L;
            result.mode = 3;
            result.power_level = 125L;
            result.power_th = new int[] { 245, 275, 275, 245, 0, 0, 0, 0 };
            result.previous_states = 0;
            result.profile = 1L;
            result.retry_count = 0L;
            result.threshold_multiplier = 8L;
            result.toggle_target = 0;
            result.trans_packets = 4;
            result.switch_states = 33L;
            result.multiplexer_states = new MultiPlexerState[3];
            result.multiplexer_states[0] = new MultiPlexerState();
            result.multiplexer_states[0].inventory_period = 1000;
            result.multiplexer_states[0].switch_state = 14;
            result.multiplexer_states[0].args = new int[] { 130 };
            result.multiplexer_states[1] = new MultiPlexerState();
            result.multiplexer_states[1].inventory_period = 1000;
            result.multiplexer_states[1].switch_state = 147;
            result.multiplexer_states[1].args = new int[] { (int)0x61000081, 4, 8 };
            result.multiplexer_states[2] = new MultiPlexerState();
            result.multiplexer_states[2].inventory_period = 1500;
            result.multiplexer_states[2].switch_state = 143;
            result.multiplexer_states[2].args = new int[] { (int)0x51000081, 3, 5 };
            return result;
        }

        /// <summary>
        /// Sets most scalars one step away from the ToolChest preset (asset_period 29,
        /// freq_dwell_time 451, inventory_period 10001, max_q 14, min_q 6, power_level 129,
        /// hop_rate 1, flip_ab 0), so a value read back can be told apart from those defaults. All
        /// eight thresholds are 300.
        /// </summary>
        public static InventorySettings GetDefaultSettingsTestValues()
        {
            InventorySettings result = new InventorySettings();
            result.asset_period = 29;
            result.flip_ab = 0;
            result.freq_dwell_time = 451L;
            result.hop_rate = 1;
            result.inventory_period = 10001L;
            result.max_q = 14L;
            result.min_q = 6L;
            result.mode = 3;
            result.power_level = 129L;
            result.power_th = new int[] {300, 300, 300, 300, 300, 300, 300, 300};
            result.previous_states = 0;
            result.profile = 1L;
            result.retry_count = 0L;
            result.threshold_multiplier = 8L;
            result.toggle_target = 0;
            result.trans_packets = 4;
            result.session = 3;
            result.start_q = 10L;
            result.multiplexer_states = new MultiPlexerState[4];
            result.multiplexer_states[0] = new MultiPlexerState();
            // The first state uses inventory_period 1 and switch_state 0, and the states are not
            // in ascending period order (1, 1999, 999, 1500).
            result.multiplexer_states[0].inventory_period = 1;
            result.multiplexer_states[0].switch_state = 0;
            result.multiplexer_states[0].args = new int[] { 130 };
            result.multiplexer_states[1] = new MultiPlexerState();
            result.multiplexer_states[1].inventory_period = 1999;
            result.multiplexer_states[1].switch_state = 143;
            result.multiplexer_states[1].args = new int[] { (int)0x51000081, 3, 5 };
            result.multiplexer_states[2] = new MultiPlexerState();
            result.multiplexer_states[2].inventory_period = 999;
            result.multiplexer_states[2].switch_state = 14;
            result.multiplexer_states[2].args = new int[] { (int)0x74020881, 7, 9 };
            result.multiplexer_states[3] = new MultiPlexerState();
            result.multiplexer_states[3].inventory_period = 1500;
            result.multiplexer_states[3].switch_state = 141;
            result.multiplexer_states[3].args = new int[] { (int)0x61000081, 5, 8 };
            return result;
        }

        /// <summary>
        /// Has a single multiplexer state whose switch_state and inventory_period match the
        /// top-level switch_states 33 and inventory_period 10000, with three zero args. min_q is
        /// lowered to 3 and all eight thresholds are 150.
        /// </summary>
        public static InventorySettings GetDefaultSettingsMiniArialValues()
        {
            InventorySettings result = new InventorySettings();
            result.asset_period = 30;
            result.flip_ab = 1;
            result.freq_dwell_time = 500L;
            result.hop_rate = 0;
            result.inventory_period = 10000L;
            result.max_q = 15L;
            result.min_q = 3L;
            result.mode = 3;
            result.power_level = 130L;
            result.power_th = new int[] { 150, 150, 150, 150, 150, 150, 150, 150 };
            result.previous_states = 0;
            result.profile = 1L;
            result.retry_count = 0L;
            result.threshold_multiplier = 8L;
            result.toggle_target = 0;
            result.trans_packets = 4;
            result.switch_states = 33L;
            result.session = 3;
            result.start_q = 10L;
            result.multiplexer_states = new MultiPlexerState[1];
            result.multiplexer_states[0] = new MultiPlexerState();
            result.multiplexer_states[0].inventory_period = 10000;
            result.multiplexer_states[0].switch_state = 33;
            result.multiplexer_states[0].args = new int[] { 0, 0, 0 };
            return result;
        }

        /// <summary>
        /// The scalars match ToolChest except for mode 3 and all eight power_th entries at 325; its
        /// states use inventory periods 1000, 1200 and 2500.
        /// </summary>
        public static InventorySettings GetDefaultSettingsToolChest1()
        {
            InventorySettings result = new InventorySettings();
            result.asset_period = 30;
            result.flip_ab = 1;
            result.freq_dwell_time = 450L;
            result.hop_rate = 0;
            result.inventory_period = 10000L;
            result.max_q = 15L;
            result.min_q = 7L;
            result.session = 3;
            result.start_q = 10L;
            result.mode = 3;
            result.power_level = 130L;
            result.power_th = new int[] { 325, 325, 325, 325, 325, 325, 325, 325 };
            result.previous_states = 0;
            result.profile = 1L;
            result.retry_count = 0L;
            result.threshold_multiplier = 8L;
            result.toggle_target = 0;
            result.trans_packets = 4;
            result.multiplexer_states = new MultiPlexerState[4];
            result.multiplexer_states[0] = new MultiPlexerState();
            result.multiplexer_states[0].inventory_period = 1000;
            result.multiplexer_states[0].switch_state = 14;
            result.multiplexer_states[0].args = new int[] { 130 };
            result.multiplexer_states[1] = new MultiPlexerState();
            result.multiplexer_states[1].inventory_period = 1200;
            result.multiplexer_states[1].switch_state = 140;
            result.multiplexer_states[1].args = new int[] { (int)0x74020881, 5, 7 };
            result.multiplexer_states[2] = new MultiPlexerState();
            result.multiplexer_states[2].inventory_period = 2500;
            result.multiplexer_states[2].switch_state = 143;
            result.multiplexer_states[2].args = new int[] { (int)0x61000081, 4, 5 };
            return result;
        }
    }
}
