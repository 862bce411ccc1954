/*
 * Holds one set of numeric inventory parameters, reads them from JSON files and writes them back,
 * and builds several fixed presets in code. An instance comes from one of four places: the
 * positional constructor, the path constructor that copies a deserialized file into the new
 * object, LoadInventorySettingsFromJSONFile which returns the deserialized object itself, or one
 * of the static preset factories. Both JSON loaders read the same text a second time into
 * InventorySettingsMinimum and keep it in settingsVisible. SaveInventorySettingsToJSONFile
 * serializes an instance, then walks its top-level properties and writes each one to the file,
 * with two limits: only names found in settingsVisible's ExtensionData are written when that data
 * exists, and a location_settings object is written only when TalveMexTools.isFlowranger accepts
 * the instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text.Unicode;
using System.Text.Json;

namespace BriraDex
{
    /// <summary>
    /// The JSON methods below use System.Text.Json, which ignores DataContract and DataMember and
    /// goes by public properties instead, so these attributes do not decide what those methods read
    /// or write.
    /// </summary>
    [DataContract]
    public class InventorySettings
    {
        public const int ZERO_PORTS = 0;
        public const int FOUR_PORTS = 4;
        public const int EIGHT_PORTS = 8;
        /// <summary>
        /// Equals EIGHT_PORTS and matches the eight entries that the initializer, the positional
        /// constructor and every preset here give power_th.
        /// </summary>
        public const int MAX_NUMBER_OF_PORTS = 8;
        public const string ZeroPort = "No Port";
        public const string fourPort = "4 Port";
        public const string eightPort = "8 Port";
        /// <summary>
        /// Properties without an initializer start at zero, or at null for the string, the arrays
        /// and location_settings, until a constructor, a preset or a JSON file sets them.
        /// </summary>
        [DataMember]
        public long retry_count { get; set; }
        [DataMember]
        public int target { get; set; }
        [DataMember]
        public int previous_states { get; set; }
        [DataMember]
        public int hop_rate { get; set; }
        [DataMember]
        public int toggle_target { get; set; }
        [DataMember]
        public long tag_map_time { get; set; }
        [DataMember]
        public string suppressorReaderID { get; set; }
        [DataMember]
        public MultiPlexerState[] multiplexer_states { get; set; }
        [DataMember]
        public LocationSettings location_settings { get; set; }
        /// <summary>
        /// ToString returns this value, so it is the text shown wherever an instance is printed or
        /// listed.
        /// </summary>
        [DataMember]
        public string name { get; set; } = "User";
        /// <summary>
        /// Initializers run for every instance, including the one JsonSerializer creates before it
        /// fills in values, so a key missing from a file leaves its property at the value given
        /// here.
        /// </summary>
        [DataMember]
        public long inventory_period { get; set; } = 10000;
        [DataMember]
        public long start_q { get; set; } = 10;
        [DataMember]
        public long min_q { get; set; } = 7;
        [DataMember]
        public long max_q { get; set; } = 15;
        [DataMember]
        public long threshold_multiplier { get; set; } = 8;
        [DataMember]
        public long power_level { get; set; } = 130;
        [DataMember]
        public int session { get; set; } = 3;
        [DataMember]
        public long profile { get; set; } = 1;
        [DataMember]
        public long switch_states { get; set; } = 33;
        [DataMember]
        public long freq_dwell_time { get; set; } = 450;
        [DataMember]
        public int mode { get; set; } = 4;
        [DataMember]
        public int asset_period { get; set; } = 30;
        [DataMember]
        public int trans_packets { get; set; } = 4;
        [DataMember]
        public int flip_ab { get; set; } = 1;
        /// <summary>
        /// This property has no DataMember attribute, but it is public, so System.Text.Json still
        /// reads and writes it.
        /// </summary>
        public int NumberOfPorts { get; set; } = 8;
        /// <summary>
        /// Eight values: the first four are 325 and the last four are 0, the same as in
        /// GetDefaultSettingsToolChest.
        /// </summary>
        [DataMember]
        public int[] power_th { get; set; } = {
                325, 325, 325, 325, 0, 0, 0, 0,
            };

        //objects for toggle the visibility of the properies
        public InventorySettingsMinimum settingsVisible;

        /// <summary>
        /// Used by the preset factories and by JsonSerializer.Deserialize; every property keeps its
        /// initializer and settingsVisible stays null.
        /// </summary>
        public InventorySettings() { }

        /// <summary>
        /// Copies each argument into the property with the same name, spreads the eight thresholds
        /// into a fresh power_th, and builds a single multiplexer state; name, suppressorReaderID
        /// and location_settings keep their initial values.
        /// </summary>
        public InventorySettings(long inventory_period, long start_q, long min_q, long max_q, long retry_count, long threshold_multiplier, long power_level, int session, int target, long profile, long switch_states, long freq_dwell_time, int mode, int asset_period, int previous_states, int trans_packets,
            int hop_rate, int toggle_target, int flip_ab,
            int power_th_1, int power_th_2, int power_th_3, int power_th_4, int power_th_5, int power_th_6, int power_th_7, int power_th_8,
             long tag_map_time)
        {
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
            // The array always has eight entries here, filled in the same order as the power_th_1
            // to power_th_8 parameters.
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

            
            // The one state mirrors the scalar switch_states and inventory_period; the casts from
            // long to int keep only the low 32 bits, so for example 4294967306 becomes 10.
            multiplexer_states = new MultiPlexerState[1];
            multiplexer_states[0] = new MultiPlexerState();
            multiplexer_states[0].switch_state = (int)this.switch_states;
            multiplexer_states[0].inventory_period = (int)this.inventory_period;
        }

        /// <summary>
        /// loads from json settings file
        /// </summary>
        /// <param name="settings_path">crt path</param>
        /// <param name="filename">settings file</param>
        public InventorySettings(string settings_path, string filename)
        {
            // The file is deserialized into this temporary instance, and its values are copied one
            // by one onto this object below, because a constructor cannot replace the instance
            // being built.
            InventorySettings inventorySettings = new InventorySettings();
            // The object keeps this empty InventorySettingsMinimum; the one deserialized below is
            // attached to the temporary instance.
            settingsVisible = new InventorySettingsMinimum();
            // New Json way of loading
            try
            {
                // The two strings are joined exactly as given, so "cfg/" and "a.json" read
                // "cfg/a.json", while "cfg" would read "cfga.json". Only a missing file is caught
                // below; other I/O errors and malformed JSON escape from the constructor.
                string jsonString = File.ReadAllText(settings_path + filename);
                // Comments in the file are skipped and trailing commas are accepted, so
                // hand-edited settings files still parse.
                var options = new JsonSerializerOptions() { ReadCommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
                // Keys are matched to property names case-sensitively by default, so "Power_Level"
                // is not read into power_level and that property keeps its default.
                inventorySettings = JsonSerializer.Deserialize<InventorySettings>(jsonString, options);
                // The same text is deserialized a second time as InventorySettingsMinimum;
                // LoadInventorySettingsFromJSONFile does the same.
                inventorySettings.settingsVisible = JsonSerializer.Deserialize<InventorySettingsMinimum>(jsonString, options);
                name = inventorySettings.name;
                inventory_period = inventorySettings.inventory_period;
                start_q = inventorySettings.start_q;
                min_q = inventorySettings.min_q;
                max_q = inventorySettings.max_q;
                retry_count = inventorySettings.retry_count;
                threshold_multiplier = inventorySettings.threshold_multiplier;
                power_level = inventorySettings.power_level;
                session = inventorySettings.session;
                target = inventorySettings.target;
                profile = inventorySettings.profile;
                switch_states = inventorySettings.switch_states;
                freq_dwell_time = inventorySettings.freq_dwell_time;
                mode = inventorySettings.mode;
                asset_period = inventorySettings.asset_period;
                previous_states = inventorySettings.previous_states;
                trans_packets = inventorySettings.trans_packets;
                hop_rate = inventorySettings.hop_rate;
                toggle_target = inventorySettings.toggle_target;
                flip_ab = inventorySettings.flip_ab;
               
                tag_map_time = inventorySettings.tag_map_time;
                suppressorReaderID = inventorySettings.suppressorReaderID;
                NumberOfPorts = inventorySettings.NumberOfPorts;
                // power_th then takes the loaded array itself, so its length is whatever the file
                // holds, or the eight-entry default when the file has no power_th key.
                power_th = new int[8];
                power_th = inventorySettings.power_th;

                // In both branches the field ends up holding the loaded reference itself, null
                // when the file has no multiplexer_states.
                if (inventorySettings.multiplexer_states == null)
                {
                    multiplexer_states = inventorySettings.multiplexer_states;
                }
                else
                {
                    multiplexer_states = new MultiPlexerState[inventorySettings.multiplexer_states.Length];
                    multiplexer_states = inventorySettings.multiplexer_states;
                }

                // As with multiplexer_states, location_settings ends up as the loaded object, or
                // null when the file lacks it.
                if (inventorySettings.location_settings == null)
                {
                    location_settings = inventorySettings.location_settings;
                }
                else
                {
                    location_settings = new LocationSettings();
                    location_settings = inventorySettings.location_settings;
                }
            }
            catch (FileNotFoundException ex)
            {
                // Only multiplexer_states is taken from the preset. Every other property keeps its
                // initializer, and those values match the preset's, so the result carries the same
                // values as GetDefaultSettingsToolChest, plus the empty settingsVisible.
                inventorySettings = GetDefaultSettingsToolChest();
                SetMultiplexerStates(inventorySettings.multiplexer_states);
                // This logs through the shared TalvemexLogger logger at Fatal level.
                TalvemexLogger.logger.Fatal("{0}", ex.ToString());
            }
        }

        /// <summary>
        /// Stores the array reference as given, without copying it; the missing-file path in the
        /// constructor calls it.
        /// </summary>
        private void SetMultiplexerStates(MultiPlexerState[] multiplexer_states)
        {
            this.multiplexer_states = multiplexer_states;
        }

        /// <summary>
        /// NLog logger named after this class.
        /// </summary>
        static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Builds the default preset by setting every scalar and power_th explicitly, so its values
        /// stay fixed even if the initializers change, and attaches four multiplexer states.
        /// </summary>
        public static InventorySettings GetDefaultSettingsToolChest()
        {
            InventorySettings rv = new InventorySettings();
            rv.asset_period = 30;
            rv.flip_ab = 1;
            rv.freq_dwell_time = 450;
            rv.hop_rate = 0;
            rv.inventory_period = 10000;
            rv.max_q = 15;
            rv.min_q = 7;
            rv.session = 3;
            rv.start_q = 10;
            rv.mode = 4;
            rv.power_level = 130;
            rv.power_th = new int[]{325,325,325,325,0,0,0,0};
            rv.previous_states = 0;
            rv.profile = 1;
            rv.retry_count = 0;
            rv.threshold_multiplier = 8;
            rv.toggle_target = 0;
            rv.trans_packets = 4;
            rv.switch_states = 33;

            
            // The four states use inventory periods 10000, 1100, 1600 and 4000; the first has a
            // single argument, and each of the others has three.
            rv.multiplexer_states = new MultiPlexerState[4];
            rv.multiplexer_states[0] = new MultiPlexerState();
            rv.multiplexer_states[0].inventory_period = 10000;
            rv.multiplexer_states[0].switch_state = 14;
            rv.multiplexer_states[0].args = new int[] { 130 };

            rv.multiplexer_states[1] = new MultiPlexerState();
            rv.multiplexer_states[1].inventory_period = 1100;
            rv.multiplexer_states[1].switch_state = 14;
            rv.multiplexer_states[1].args = new int[] { 1946290305, 7, 9 };

            rv.multiplexer_states[2] = new MultiPlexerState();
            rv.multiplexer_states[2].inventory_period = 1600;
            rv.multiplexer_states[2].switch_state = 140;
            rv.multiplexer_states[2].args = new int[] { 1627390081, 5, 8 };

            rv.multiplexer_states[3] = new MultiPlexerState();
            rv.multiplexer_states[3].inventory_period = 4000;
            rv.multiplexer_states[3].switch_state = 143;
            rv.multiplexer_states[3].args = new int[] { 1358954625, 3, 5 };

            return rv;
        }

        /// <summary>
        /// Same shape as GetDefaultSettingsToolChest, but with freq_dwell_time 350, power_level
        /// 125, thresholds 245, 275, 275, 245 on the first four slots, and three multiplexer states
        /// instead of four.
        /// </summary>
        public static InventorySettings GetDefaultSettingsToolChestMeldenor()
        {
            InventorySettings rv = new InventorySettings();
            rv.asset_period = 30;
            rv.flip_ab = 1;
            rv.freq_dwell_time = 350;
            rv.hop_rate = 0;
            rv.inventory_period = 10000;
            rv.max_q = 15;
            rv.min_q = 7;
            rv.session = 3;
            rv.start_q = 10;
            rv.mode = 4;
            rv.power_level = 125;
            rv.power_th = new int[]{245,275,275,245,0,0,0,0};
            rv.previous_states = 0;
            rv.profile = 1;
            rv.retry_count = 0;
            rv.threshold_multiplier = 8;
            rv.toggle_target = 0;
            rv.trans_packets = 4;
            rv.switch_states = 33;

            
            // Periods are 1000, 1000 and 1500; the last state repeats the switch_state and
            // arguments of the ToolChest preset's fourth state.
            rv.multiplexer_states = new MultiPlexerState[3];
            rv.multiplexer_states[0] = new MultiPlexerState();
            rv.multiplexer_states[0].inventory_period = 1000;
            rv.multiplexer_states[0].switch_state = 14;
            rv.multiplexer_states[0].args = new int[] { 130 };


            rv.multiplexer_states[1] = new MultiPlexerState();
            rv.multiplexer_states[1].inventory_period = 1000;
            rv.multiplexer_states[1].switch_state = 147;
            rv.multiplexer_states[1].args = new int[] {1627390081,4,8 };

            rv.multiplexer_states[2] = new MultiPlexerState();
            rv.multiplexer_states[2].inventory_period = 1500;
            rv.multiplexer_states[2].switch_state = 143;
            rv.multiplexer_states[2].args = new int[] { 1358954625, 3, 5 };

            return rv;
        }

       /// <summary>
       /// Several scalars are one step away from the initializer defaults, for example asset_period
       /// 29 against 30, min_q 6 against 7, and hop_rate 1 against 0. switch_states is not assigned
       /// here, so it keeps 33.
       /// </summary>
       public static InventorySettings GetDefaultSettingsTestValues()
        {
            InventorySettings rv = new InventorySettings();
            rv.asset_period = 29;
            rv.flip_ab =  0;
            rv.freq_dwell_time = 451;
            rv.hop_rate = 1;
            rv.inventory_period = 10001;
            rv.max_q = 14;
            rv.min_q = 6;
            rv.mode = 4;
            rv.power_level = 129;
            // All eight thresholds are set to 300, unlike the other presets, which leave the upper
            // slots at 0 in most cases.
            rv.power_th = new int[]{300,300,300,300,300,300,300,300,};
            rv.previous_states = 0;
            rv.profile = 1;
            rv.retry_count = 0;
            rv.threshold_multiplier = 8;
            rv.toggle_target = 0;
            rv.trans_packets = 4;
            rv.session = 3;
            rv.start_q = 10;
            

            // The first state uses inventory_period 1 and switch_state 0; the other three reuse
            // argument triples that appear in the ToolChest presets.
            rv.multiplexer_states = new MultiPlexerState[4];
            rv.multiplexer_states[0] = new MultiPlexerState();
            rv.multiplexer_states[0].inventory_period = 1;
            rv.multiplexer_states[0].switch_state = 0;
            rv.multiplexer_states[0].args = new int[] { 130 };

            rv.multiplexer_states[1] = new MultiPlexerState();
            rv.multiplexer_states[1].inventory_period = 1999;
            rv.multiplexer_states[1].switch_state = 143;
            rv.multiplexer_states[1].args = new int[] { 1358954625, 3, 5 };

            rv.multiplexer_states[2] = new MultiPlexerState();
            rv.multiplexer_states[2].inventory_period = 999;
            rv.multiplexer_states[2].switch_state = 14;
            rv.multiplexer_states[2].args = new int[] { 1946290305, 7, 9 };

            rv.multiplexer_states[3] = new MultiPlexerState();
            rv.multiplexer_states[3].inventory_period = 1500;
            rv.multiplexer_states[3].switch_state = 141;
            rv.multiplexer_states[3].args = new int[] { 1627390081, 5, 8 };

            return rv;
        }

        /// <summary>
        /// Differs from the ToolChest preset in min_q 3, freq_dwell_time 500 and thresholds of 150
        /// on only the first two slots, and has a single multiplexer state.
        /// </summary>
        public static InventorySettings GetDefaultSettingsMiniArialValues()
        {
            InventorySettings rv = new InventorySettings();
            rv.asset_period = 30;
            rv.flip_ab = 1;
            rv.freq_dwell_time = 500;
            rv.hop_rate = 0;
            rv.inventory_period = 10000;
            rv.max_q = 15;
            rv.min_q = 3;
            rv.mode = 4;
            rv.power_level = 130;
            rv.power_th = new int[]{150,150,0,0,0,0,0,0};
            rv.previous_states = 0;
            rv.profile = 1;
            rv.retry_count = 0;
            rv.threshold_multiplier = 8;
            rv.toggle_target = 0;
            rv.trans_packets = 4;
            rv.switch_states = 33;
            rv.session = 3;
            rv.start_q = 10;

            
            rv.multiplexer_states = new MultiPlexerState[1];
            rv.multiplexer_states[0] = new MultiPlexerState();
            rv.multiplexer_states[0].inventory_period = 10000;
            rv.multiplexer_states[0].switch_state = 33;
            // The three arguments are all zero, because new int arrays start filled with zeros.
            rv.multiplexer_states[0].args = new int[3];

            return rv;
        }
        

        /// <summary>
        /// Thresholds are 325 on all eight slots. switch_states is not assigned and keeps 33. The
        /// three states have periods 1000, 1200 and 2500.
        /// </summary>
        public static InventorySettings GetDefaultSettingsToolChest1()
        {
            InventorySettings rv = new InventorySettings();
            rv.asset_period = 30;
            rv.flip_ab = 1;
            rv.freq_dwell_time = 450;
            rv.hop_rate = 0;
            rv.inventory_period = 10000;
            rv.max_q = 15;
            rv.min_q = 7;
            rv.session = 3;
            rv.start_q = 10;
            rv.mode = 4;
            rv.power_level = 130;
            rv.power_th = new int[]{325,325,325,325,325,325,325,325};
            rv.previous_states = 0;
            rv.profile = 1;
            rv.retry_count = 0;
            rv.threshold_multiplier = 8;
            rv.toggle_target = 0;
            rv.trans_packets = 4;
            
            rv.multiplexer_states = new MultiPlexerState[3];
            rv.multiplexer_states[0] = new MultiPlexerState();
            rv.multiplexer_states[0].inventory_period = 1000;
            rv.multiplexer_states[0].switch_state = 14;
            rv.multiplexer_states[0].args = new int[] { 130 };

            rv.multiplexer_states[1] = new MultiPlexerState();
            rv.multiplexer_states[1].inventory_period = 1200;
            rv.multiplexer_states[1].switch_state = 140;
            rv.multiplexer_states[1].args = new int[] { 1946290305, 5, 7 };

            rv.multiplexer_states[2] = new MultiPlexerState();
            rv.multiplexer_states[2].inventory_period = 2500;
            rv.multiplexer_states[2].switch_state = 143;
            rv.multiplexer_states[2].args = new int[] { 1627390081, 4, 5 };

            return rv;
        }

        /// <summary>
        /// Returns the display name; a JSON file that sets "name" to null makes this return null.
        /// </summary>
        public override string ToString()
        {
            return name;
        }

        /// <summary>
        /// Unlike the path constructor, this method catches nothing, so a missing file throws
        /// FileNotFoundException to the caller. It returns the deserialized object itself, with
        /// settingsVisible filled from a second pass over the same text.
        /// </summary>
        public static InventorySettings LoadInventorySettingsFromJSONFile(string filename)
        {
            InventorySettings inventorySettings = new InventorySettings();
            string jsonString = File.ReadAllText(filename);
            var options = new JsonSerializerOptions() { ReadCommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
            InventorySettings setting1 = JsonSerializer.Deserialize<InventorySettings>(jsonString, options);
            setting1.settingsVisible = JsonSerializer.Deserialize<InventorySettingsMinimum>(jsonString, options);
            return setting1;
        }

        /// <summary>
        /// Writes the settings as indented JSON by serializing them once, parsing the result, and
        /// copying each top-level property to a Utf8JsonWriter, so some properties can be left out.
        /// </summary>
        public static void SaveInventorySettingsToJSONFile(string filename, InventorySettings inventorySettings)
        {

           // File.Create makes a new file or cuts an existing one to zero length, so the old
           // contents are gone from this point on.
           FileStream fs = File.Create(filename);
           var options = new JsonWriterOptions { Indented = true };
           var writer = new Utf8JsonWriter(fs, options);

           // Serialization uses no options, so names are written exactly as declared, and public
           // fields such as settingsVisible are not included.
           string inventorySettingsString = JsonSerializer.Serialize(inventorySettings);
           var jsonReadOptions = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip };
           // The root element is parsed from the serialized string; its properties come in
           // declaration order.
           JsonElement root = JsonDocument.Parse(inventorySettingsString, jsonReadOptions).RootElement;

            // A null inventorySettings serializes to the JSON null literal, whose kind is not
            // Object, so it takes this early return and nothing is written into the file.
            if (root.ValueKind == JsonValueKind.Object)
           {
               writer.WriteStartObject();
           }
           else
           {
               return;
           }
          // With extension data present, the data acts as a filter: a root property is written
          // only if its name is a key in ExtensionData. For example, with keys "name" and "mode",
          // the output holds just those two properties.
          if (inventorySettings.settingsVisible != null && inventorySettings.settingsVisible.ExtensionData != null)
                {
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                     var ls = inventorySettings.settingsVisible.ExtensionData;
                    foreach (JsonProperty property in root.EnumerateObject())
                    {
                        if (inventorySettings.settingsVisible.ExtensionData.ContainsKey(property.Name))
                        {
                           var jsonValue = property.Value;
                             // Every value kind ends in WriteTo, which copies the property name
                             // and value as they are. The one exception is a location_settings
                             // object that isFlowranger rejects.
                             switch (jsonValue.ValueKind)
                            {
                                case JsonValueKind.Object:
                                   
                                      switch (property.Name)
                                    {
                                        // In both branches, location_settings is written only when
                                        // TalveMexTools.isFlowranger accepts these settings.
                                        case "location_settings":
                                       if (TalveMexTools.isFlowranger(inventorySettings))
                                                {
                                       
                                                    property.WriteTo(writer);
                                                }
                                            break;
                                        default:
                                            property.WriteTo(writer); break;
                                    }
                                    break;
                                
                                case JsonValueKind.Array:
                                    // Each array case writes the property unchanged, so
                                    // multiplexer_states and power_th are written just as any
                                    // other array would be.
                                    switch (property.Name)
                                    {
                                        case "multiplexer_states":
                                            property.WriteTo(writer);
                                            break;
                                        
                                        case "power_th":
                                            property.WriteTo(writer);
                                            break;
                                        default:
                                            property.WriteTo(writer); break;
                                    }
                                    break;

                                default:
                                    property.WriteTo(writer);
                                  
                                    break;

                            }
                        }
                    }

                 }
                else
                {
                    // Without extension data, every property is written, subject to the same
                    // location_settings check as the filtered branch.
                    foreach (JsonProperty property in root.EnumerateObject())
                    {
                        var jsonValue = property.Value;
                        switch (jsonValue.ValueKind)
                        {
                            case JsonValueKind.Object:
                                switch (property.Name)
                                {
                                    
                                    // A null location_settings has value kind Null, not Object, so
                                    // it reaches the outer default case and is written as null
                                    // without the isFlowranger check.
                                    case "location_settings":
                                        if (TalveMexTools.isFlowranger(inventorySettings))
                                        {
                                            property.WriteTo(writer);
                                        }
                                        break;
                                    default:
                                        property.WriteTo(writer); break;
                                }
                               break;
                            case JsonValueKind.Array:
                                switch (property.Name)
                                {
                                    case "multiplexer_states":
                                        property.WriteTo(writer);
                                        break;
                                    case "power_th":
                                        property.WriteTo(writer);
                                       
                                        break;
                                    default:
                                        property.WriteTo(writer); break;
                                }
                                break;

                            default:
                                property.WriteTo(writer);
                               
                                break;
                        }
                    }
                }

            // Closes the root object, then Flush pushes the writer's buffered bytes to the stream;
            // closing the stream without flushing would leave the file empty or cut short.
            writer.WriteEndObject();
            writer.Flush();
            fs.Close();
        }
        
    }
}
