/*
 * Hosts an editor for one device routing record and its matching LPR reader settings, fills a
 * reader-type list by scanning DLLs in the application's base directory, and lets the user query a
 * reader at its IP address. The constructor installs the reader settings provider, builds the
 * reader-type list and binds a blank DeviceRouting. SetCurrent saves the outgoing settings,
 * rebinds to a new routing and loads settings keyed by its DeviceID. A DeviceID edit is copied
 * into the settings' IpAddress. Settings are saved again when the control is disposed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using LPRManagement;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using DevExpress.XtraEditors.Controls;
using ValviVik.CribMaster.Localization;
using ValviVik.CribMaster.Data;
using CommonResources;

namespace LPRViewer
{
	public partial class LPRConfigControl : DevExpress.XtraEditors.XtraUserControl
	{
		LPRManagement.Properties.Settings _currentSettings;

		public LPRConfigControl()
		{
			InitializeComponent();

			// In the designer none of this runs; at run time any exception is caught and ignored,
			// so the steps after the one that threw are not done.
			if(!this.DesignMode)
			{
				try
				{
					GeneralOptions.ReaderSettingsProvider
						= new ReaderSpecificSettingsProvider(
							new CribMasterLPRProvider());
			
					// Copying the lazy enumeration into a list makes the DLL scan run once, here;
					// each entry maps a display name to an assembly-qualified type name.
					this.readerTypeTextEdit.Properties.DataSource
						= new List<KeyValuePair<string, string>>(
							GetAvailableReaderTypes());

					// The PropertyChanged subscription for the bound routing is made only in
					// SetCurrent.
					this.deviceRoutingBindingSource.DataSource
						= DeviceRouting.Create();
					
					this.Disposed 
						+= new EventHandler(LPRConfigControl_Disposed);

					MultiLanguageHelper.Translate(this);
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Yields one pair per non-abstract type implementing IRFIDTagReader, matched by interface
		/// name, case-sensitively. DLLs are dropped when their path hits the skip list, when
		/// LoadFile throws, or when GetTypes throws. The display name is the first
		/// FriendlyNameAttribute's Name, or the short type name when that is null or empty.
		/// </summary>
		IEnumerable<KeyValuePair<string, string>> GetAvailableReaderTypes()
		{
			string[] files = System.IO.Directory.GetFiles(
				AppDomain.CurrentDomain.BaseDirectory, "*.dll");

		    foreach (string f in files)
			{
                // Skip assemblies that are known not to hold readers.
                //
                if (Skip(f)) continue;

				Assembly assembly;
				try { assembly = Assembly.LoadFile(f); }
				catch (Exception) { continue; }

				Type[] types = null;
				try 
				{ 
					types = assembly.GetTypes(); 
				}
				catch
				{
					continue;
				}

				foreach (Type t in types)
				{
					if (t.GetInterface("IRFIDTagReader", false) != null
						&& !t.IsAbstract)
					{
                        string friendlyName = null;

                        foreach (object o in t.GetCustomAttributes(
                            typeof(FriendlyNameAttribute), false))
                        {
                            FriendlyNameAttribute fna 
                                = o as FriendlyNameAttribute;

                            if (fna != null)
                            {
                                friendlyName = fna.Name;
                                break;
                            }
                        }
                        
                        if (string.IsNullOrEmpty(friendlyName))
                        {
						    yield return 
							    new KeyValuePair<string, string>(
								    t.Name, t.AssemblyQualifiedName);
                        }
                        else
                        {
						    yield return 
                                new KeyValuePair<string, string>(
                                    friendlyName, t.AssemblyQualifiedName);
                        }
					}
				}
            }
        }

        /// <summary>
        /// Case-sensitive substring test on the full path, so directory names count too: with a
        /// base directory under a folder named "Update", every DLL is skipped.
        /// </summary>
        public static bool Skip(string assemblyPathName)
        {
            foreach (string s in GetSkippedAssemblyList())
            {
                if (assemblyPathName.Contains(s)) return true;
            }

            return false;
        }

        /// <summary>
        /// Built on first call and then shared through the static field.
        /// </summary>
        public static List<string> GetSkippedAssemblyList()
        {
            if (_skipList == null)
            {
                _skipList = new List<string>();
                _skipList.Add("ATRLiteBOL");
                _skipList.Add("Cassia");
                _skipList.Add("CMBOL");
                _skipList.Add("CMDATA");
                _skipList.Add("CMDiagnostics");
                _skipList.Add("CMUtil");
                _skipList.Add("CPPNativeProxy");
                _skipList.Add("Csla");
                _skipList.Add("log4net");
                _skipList.Add("Microsoft");
                _skipList.Add("ORMapper");
                _skipList.Add("DevExpress");
                _skipList.Add("Update");
                _skipList.Add("RFIDManagement");
                _skipList.Add("CMCrystal");
                _skipList.Add("CMUserInterface");
            }

            return _skipList;
        }
        static List<string> _skipList = null;

		/// <summary>
		/// Detaches the change handler first, then commits and saves any pending settings.
		/// </summary>
		void LPRConfigControl_Disposed(object sender, EventArgs e)
		{
			DeviceRouting dr = 
				this.deviceRoutingBindingSource.DataSource
				as DeviceRouting;

			if (dr != null)
			{
				dr.PropertyChanged 
					-= new System.ComponentModel.PropertyChangedEventHandler(
						dr_PropertyChanged);
			}

			this.SaveCurrentSettings();
		}

		/// <summary>
		/// Saving must happen before the binding source switches, because SaveCurrentSettings reads
		/// whatever item it currently holds.
		/// </summary>
		public void SetCurrent(DeviceRouting src)
		{
			this.memoEdit1.Text = string.Empty;

			SaveCurrentSettings();
			
			DeviceRouting dr =
				this.deviceRoutingBindingSource.DataSource
				as DeviceRouting;

			if (dr != null)
			{
				dr.PropertyChanged 
					-= new System.ComponentModel.PropertyChangedEventHandler(
						dr_PropertyChanged);
			}

			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			
			// A null source is swapped for a new blank routing, so the form is never left unbound.
			DeviceRouting use = (src == null) ? DeviceRouting.Create() : src;

			this.deviceRoutingBindingSource.DataSource = use;

			if (use != null)
			{
				use.PropertyChanged 
					+= new System.ComponentModel.PropertyChangedEventHandler(
						dr_PropertyChanged);

                string deviceId = use.DeviceID;

                // An empty DeviceID gets default settings; otherwise the settings stored for that
                // device are loaded.
                if (string.IsNullOrEmpty(deviceId))
                {
                    _currentSettings 
                        = new LPRManagement.Properties.Settings();
                }
                else
                {
                    _currentSettings 
                        = LPRManagement.Properties.Settings.GetReaderSettings(deviceId);
                }

                // With no settings object, binding to the type keeps the editors' columns but
                // gives them no item.
                settingsBindingSource.DataSource
                    = _currentSettings != null 
                    ? (object)_currentSettings 
                    : typeof(LPRManagement.Properties.Settings);
			}

			// The per-antenna group is enabled only when settings exist and RecordPerAntenna is
			// set.
			this.layoutControlGroup4.Enabled  
				= _currentSettings != null 
				&& _currentSettings.RecordPerAntenna;
			
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		void dr_PropertyChanged(object sender, 
			System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Case-insensitive match, so "deviceid" also triggers the copy into IpAddress.
			if (e.PropertyName.Equals("DeviceID", 
				StringComparison.CurrentCultureIgnoreCase))
			{
				DeviceRouting d = sender as DeviceRouting;
				if (d != null && _currentSettings != null)
				{
					_currentSettings.IpAddress = d.DeviceID;
				}
			}
		}

		/// <summary>
		/// EndEdit pushes pending editor values into both bound objects; if the settings source has
		/// no current item, _currentSettings becomes null and nothing is saved.
		/// </summary>
		public void SaveCurrentSettings()
		{
			this.deviceRoutingBindingSource.EndEdit();
			this.settingsBindingSource.EndEdit();
			
			_currentSettings = 
				settingsBindingSource.Current
				as LPRManagement.Properties.Settings;

			if (_currentSettings != null)
			{
				_currentSettings.Save();
			}
		}

		void recordPerAntennaCheckEdit_CheckedChanged(
			object sender, EventArgs e)
		{
			this.layoutControlGroup4.Enabled
				= this.recordPerAntennaCheckEdit.Checked;
		}

		/// <summary>
		/// Commits edits first so the query uses the values on screen rather than the last saved
		/// ones.
		/// </summary>
		void queryReaderButton_Click(object sender, EventArgs e)
		{
			this.deviceRoutingBindingSource.EndEdit();
			this.settingsBindingSource.EndEdit();

			LPRManagement.Properties.Settings s =
				settingsBindingSource.Current
				as LPRManagement.Properties.Settings;

			string reply = string.Empty;

			if (s != null && string.IsNullOrEmpty(s.ReaderType) == false)
			{
				Type t = null;
				// Resolves the stored assembly-qualified name; on failure the exception message is
				// shown as the reply.
				try { t = Type.GetType(s.ReaderType, true); }
				catch (Exception ex) { reply = ex.Message; }
				string ip = s.IpAddress;

				if (t != null)
				{
					// The reader type needs a parameterless constructor; if it does not implement
					// IRFIDTagReader, the reply stays empty.
					IRFIDTagReader reader =
						Activator.CreateInstance(t)
						as IRFIDTagReader;

					if (reader != null)
					{
						if (string.IsNullOrEmpty(ip) == false)
						{
							reader.IpAddress = ip;

							// GetReaderInfo supplies the detail text that follows the success or
							// failure prefix.
							if (reader.GetReaderInfo(out reply) == false)
							{
								reply = ATRMessage.Unable_to_contact_reader
									+ reply;
							}
							else
							{
								reply = ATRMessage.Reader_query_successful
									+ reply;
							}
						}
						else
						{
							reply = ATRMessage
								.No_IP_address_specified_If_you_have_entered_an_IP_address_you_must_press_Save;
						}
					}
				}
			}
			else
			{
				reply = ATRMessage.No_reader_type_specified;
			}

			this.memoEdit1.Text = reply;
		}

		/// <summary>
		/// The direction names, threshold and direction string editors are enabled only while
		/// tag-direction calculation is checked.
		/// </summary>
		private void calculateTagDirectionCheckEdit_CheckedChanged(object sender, EventArgs e)
		{
			bool enable = this.calculateTagDirectionCheckEdit.Checked;

			this.direction1NameTextEdit.Enabled = enable;
			this.direction2NameTextEdit.Enabled = enable;
			this.tagDirectionThresholdSpinEdit.Enabled = enable;
			this.tagDirectionStringTextEdit.Enabled = enable;
		}
	}
}
