/*
 * Lets the user edit the database connection settings kept in the executable's configuration file,
 * or in a chosen alternative file, and writes them back. Load opens the configuration, builds the
 * Base connection descriptor and binds the editors to it through
 * connectionDescriptorBindingSource. Picking another schema category rebinds the editors to that
 * category's descriptor, which is created on first use and then kept. OK either writes data-portal
 * app settings, when Base is a remote provider, or saves the connection string of each descriptor
 * touched. It then applies connection-string encryption, stores recent server and database
 * entries, and closes or throws a restart exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;

using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

using Csla.WORMapper;
using Csla.Data;
using System.ServiceModel.Configuration;
using System.Linq;
using System.IO;

namespace ValviVik.CribMaster.UI
{
    public partial class FormDataSource : XtraForm
    {
        /// <summary>
        /// Last value that Enum.GetValues returns for SchemaCategory; it sizes the descriptor array
        /// and ends the save loop in okButton_Click.
        /// </summary>
        private static SchemaCategory MaxCategory = Enum.GetValues(typeof(SchemaCategory)).Cast<SchemaCategory>().Last<SchemaCategory>();
        /// <summary>
        /// Configuration opened in FormDataSource_Load; it stays null until then, and
        /// comboBoxSchemaCategory_SelectedIndexChanged checks for that.
        /// </summary>
        private Configuration m_config;

        /// <summary>
        /// Base category descriptor; Load also stores the same object in the Base slot of
        /// _connectionDescriptors.
        /// </summary>
        private ConnectionDescriptor _connectionDescriptor;
        /// <summary>
        /// One slot per category, indexed by the category's integer value; if MaxCategory were 3
        /// there would be four slots. A slot stays null until Load or a category selection fills
        /// it.
        /// </summary>
        private ConnectionDescriptor[] _connectionDescriptors = new ConnectionDescriptor[(int)MaxCategory + 1];

        public FormDataSource()
        {
            InitializeComponent();
            comboBoxSchemaCategory.Properties.Items.AddRange((ICollection)EnumNameValueListBase<SchemaCategory, int, SchemaCategoryList>.GetList());
            // Selecting index 0 here fires SelectedIndexChanged before Load has set m_config, so
            // no descriptor is created yet.
            comboBoxSchemaCategory.SelectedIndex = 0;
        }

        /// <summary>
        /// Reads the Base descriptor, which Load assigns, so it has a value only after the form has
        /// loaded.
        /// </summary>
        public string ConnectionString
        {
            get { return _connectionDescriptor.ConnectionString; }
        }

        /// <summary>
        /// When set, that file is edited instead of the executable's configuration, and OK closes
        /// the form instead of throwing ApplicationRestartRequiredException.
        /// </summary>
        public string AlternativeConfigurationFile { get; set; }

        /// <summary>
        /// Fills the data-source list for the chosen provider; items are appended to what the list
        /// already holds.
        /// </summary>
        private void comboBoxProvider_SelectionChangeCommitted(object sender, EventArgs e)
        {
            DbProviderFactory DBFactory = DbProviderFactories.GetFactory(ConnectionDescriptor.GetProviderName(comboBoxProvider.SelectedItem as string));
            // The factory returns null when its provider has no data-source enumerator; only the
            // ODBC text then falls back to the DSN list.
            DbDataSourceEnumerator instances = DBFactory.CreateDataSourceEnumerator();
            if (instances != null)
            {
                DataTable dataSources = instances.GetDataSources();
                // The DataTable is added through IListSource.GetList, so its rows are added as
                // list items.
                comboBoxSources.Properties.Items.AddRange(((IListSource)dataSources).GetList());
            }
            else
            {
                if (comboBoxProvider.SelectedItem.ToString() == "ODBC")
                {
                    LoadODBCDataSources();
                }
            }
        }

        private void LoadODBCDataSources()
        {
            // Adds every DSN the ODBC enumerator reports, whatever its type flag.
            List<OdbcDSN> odbcDsns = OdbcEnumerator.GetOdbcDataSources(OdbcDSN.DSNTypeFlag.Any);
            comboBoxSources.Properties.Items.AddRange(odbcDsns);
        }

        /// <summary>
        /// Order matters: edits are committed, settings written and saved, then encryption applied
        /// to the saved file, then MRU lists stored, then the form closes or the restart exception
        /// leaves this handler.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Pushes pending editor values into the descriptor currently bound, which may belong
            // to a category other than Base.
            connectionDescriptorBindingSource.EndEdit();

            #region Save connection data

            // Only the Base descriptor decides between remote and direct access. In remote
            // mode the other categories are not written.
            ConnectionDescriptor descriptor = _connectionDescriptors[(int)SchemaCategory.Base];
            // Remote case: the proxy setting is updated in place or added, so exactly one
            // CslaDataPortalProxy entry exists.
            if (descriptor.IsRemoteDataPortal)
            {
                //add setting for proxy connection
                if (m_config.AppSettings.Settings["CslaDataPortalProxy"] == null)
                {
                    m_config.AppSettings.Settings.Add("CslaDataPortalProxy", descriptor.GetRemoteDataPortalProxy());
                }
                else
                {
                    m_config.AppSettings.Settings["CslaDataPortalProxy"].Value = descriptor.GetRemoteDataPortalProxy();
                }

                Uri portalUrl;
                if (Uri.TryCreate(descriptor.DatabaseName, UriKind.Absolute, out portalUrl) && portalUrl.Segments != null)
                {
                    string lastSegment = portalUrl.Segments[portalUrl.Segments.Length - 1];
                    if (!lastSegment.EndsWith("/") && !lastSegment.Contains("."))
                        descriptor.DatabaseName += "/";
                }

                //create CslaDataPortalUrl setting
                m_config.AppSettings.Settings.Remove("CslaDataPortalUrl");
                // Removing the key first leaves the setting holding only the new URL.
                m_config.AppSettings.Settings.Add("CslaDataPortalUrl", descriptor.DatabaseName);

                Uri address;
                if (Uri.TryCreate(descriptor.DatabaseName, UriKind.Absolute, out address))
                {
                    //insert endpoint into configuration, because it must be present inside configuration
                    //for remote data access to work
                    if (descriptor.DescriptorType == ConnectionDescriptor.DescriptorTypeEnum.WCF)
                    {
                        // The endpoint is written only for WCF providers and only when the
                        // configuration has a system.serviceModel group.
                        var serviceModelSection = ServiceModelSectionGroup.GetSectionGroup(m_config);
                        if (serviceModelSection != null)
                        {
                            var endpoints = serviceModelSection.Client.Endpoints;
                            ChannelEndpointElement channelEndpoint = null;
                            // Looks up an existing client endpoint by the exact, case-sensitive
                            // name WcfDataPortal.
                            foreach (ChannelEndpointElement item in endpoints)
                            {
                                if (String.Compare(item.Name, "WcfDataPortal") == 0)
                                {
                                    channelEndpoint = item;
                                    break;
                                }
                            }

                            if (channelEndpoint == null)
                            {
                                // A new endpoint gets a fixed contract, binding and binding
                                // configuration name; an existing one keeps its own and only its
                                // address is replaced below.
                                channelEndpoint = new ChannelEndpointElement();
                                channelEndpoint.Contract = "Csla.Server.Hosts.IWcfPortal";
                                channelEndpoint.Name = "WcfDataPortal";
                                channelEndpoint.Binding = "wsHttpBinding";
                                channelEndpoint.BindingConfiguration = "CMHttpBinding";
                                endpoints.Add(channelEndpoint);
                            }

                            channelEndpoint.Address = address;
                        }
                    }
                }
                else
                {
                    // An invalid URL is only reported; the settings written above are still saved.
                    WxMessageBox.Show("Address {0} is not valid service address", MessageBoxButtons.OK, descriptor.DatabaseName);
                }

                // Saves the full configuration; the Modified save further down runs as well.
                m_config.Save();
            }
            else
            {
                //remove setting for proxy connection
                m_config.AppSettings.Settings.Remove("CslaDataPortalProxy");

                // Same object as the Base slot, which Load assigned from
                // _connectionDescriptor.
                _connectionDescriptor.ConnectionName = SchemaCategory.Base.ToString();
                // Writes the Base connection string under the name Base into the connection
                // strings collection.
                _connectionDescriptor.Save(m_config.ConnectionStrings.ConnectionStrings);
            }

            //in case of remote data access, there are no other schemas - nothing to save
            if (!descriptor.IsRemoteDataPortal)
            {
                //configure other databases
                for (SchemaCategory category = SchemaCategory.CNS; category <= MaxCategory; category++)
                {
                    // Only categories the user selected in the category list have descriptors, so
                    // the other categories' entries in the file are left as they were.
                    if (_connectionDescriptors[(int)category] != null)
                    {
                        _connectionDescriptors[(int)category].ConnectionName = category.ToString();
                        _connectionDescriptors[(int)category].Save(m_config.ConnectionStrings.ConnectionStrings);
                    }
                }

                // Removing and re-adding means the key exists only while the box is checked; it is
                // never written as false.
                m_config.AppSettings.Settings.Remove("UseOracleODP");
                if (checkEditOracleODP.Checked)
                {
                    m_config.AppSettings.Settings.Add("UseOracleODP", "true");
                }
            }

            m_config.Save(ConfigurationSaveMode.Modified);

            #endregion Save connection data

            // A web.config or .exe.config alternative file is encrypted in place; in every other
            // case the executable's own configuration is encrypted or decrypted, even when another
            // alternative file was edited.
            if (isWebConfigFile(AlternativeConfigurationFile) 
                || isExeConfigFile(AlternativeConfigurationFile))
                encryptWebConfigConnectionStrings();
            else if (checkEncrypted.Checked)
                ConnectionDescriptor.SetConfigEncryption(Application.ExecutablePath, true);
            else
                ConnectionDescriptor.SetConfigEncryption(Application.ExecutablePath, false);

            SaveMRUList();

            // When the dialog is shown modally, OK's DialogResult also closes it; only the
            // no-alternative case below throws instead.
            if (!String.IsNullOrEmpty(AlternativeConfigurationFile))
            {
                //don't prompt to restart - it will always be used after starting new process
                Close();
            }

            //restart application, because new configuration file will be read on start from selection menu NOT elsewhere
            if (String.IsNullOrEmpty(AlternativeConfigurationFile))
                throw new ApplicationRestartRequiredException("Data source changed");
        }

        /// <summary>
        /// Encrypts or decrypts the connection strings of the alternative configuration file
        /// </summary>
        private void encryptWebConfigConnectionStrings()
        {
            // Opens the alternative file separately from m_config, so it reads what okButton_Click
            // has just saved.
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = AlternativeConfigurationFile }, ConfigurationUserLevel.None);

            // get the connectionStrings section
            ConfigurationSection section = config.Sections["connectionStrings"];

            // DataProtectionConfigurationProvider protects the section with Windows DPAPI;
            // unchecking removes the protection.
            if (checkEncrypted.Checked)
                section.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
            else
                section.SectionInformation.UnprotectSection();

            // ForceSave writes the section even when the configuration system sees no change, so
            // the protection state reaches the file.
            section.SectionInformation.ForceSave = true;
            config.Save(ConfigurationSaveMode.Modified);
        }

        private void FormDataSource_Load(object sender, EventArgs e)
        {
            #region Load configuration file

            // Makes ConfigurationManager reread connectionStrings from disk, dropping values it
            // cached earlier.
            ConfigurationManager.RefreshSection("connectionStrings");

            //open configuration
            if (string.IsNullOrEmpty(AlternativeConfigurationFile))
            {
                //load exe config
                m_config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
            }
            else
            {
                //create blank config file if it doesn't exist
                if (!File.Exists(AlternativeConfigurationFile))
                    File.Create(AlternativeConfigurationFile).Dispose();

                // web.config or .exe.config names are opened as the configuration file itself; any
                // other path is treated as an executable, whose .config file beside it is opened.
                if (isWebConfigFile(AlternativeConfigurationFile)
                    || isExeConfigFile(AlternativeConfigurationFile))
                {
                    ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                    map.ExeConfigFilename = AlternativeConfigurationFile;
                    m_config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                }
                else
                    m_config = ConfigurationManager.OpenExeConfiguration(AlternativeConfigurationFile);
            }

            // The Base descriptor is built from the connection string named Base, which may be
            // absent from the file.
            _connectionDescriptor = ConnectionDescriptor.CreateFromConnectionStringSettings(m_config.ConnectionStrings.ConnectionStrings[SchemaCategory.Base.ToString()]);
            _connectionDescriptors[(int)SchemaCategory.Base] = _connectionDescriptor;

            // A CslaDataPortalProxy setting marks the configuration as remote: the provider type
            // comes from the proxy and the portal URL is shown in the database field.
            if (m_config.AppSettings.Settings["CslaDataPortalProxy"] != null)
            {
                var proxySetting = m_config.AppSettings.Settings["CslaDataPortalProxy"];
                _connectionDescriptor.DescriptorType = ConnectionDescriptor.GetDescriptorTypeFromProxy(proxySetting.Value);
                // Setting the combo fires SelectedIndexChanged, which shows the rows for that
                // provider.
                comboBoxProvider.SelectedItem = _connectionDescriptor.DescriptorTypeName;
                proxySetting = m_config.AppSettings.Settings["CslaDataPortalUrl"];
                if (proxySetting != null)
                    _connectionDescriptor.DatabaseName = proxySetting.Value;
            }
            else
            {
                //load central store connection information - should exist
                ConnectionStringSettings databaseConnection = m_config.ConnectionStrings.ConnectionStrings[SchemaCategory.Base.ToString()];
                // Direct case: the descriptor gets the same Base entry again as its
                // ConnectionStringSettings.
                if (databaseConnection != null)
                    _connectionDescriptor.ConnectionStringSettings = databaseConnection;
            }

            LoadODBCDataSources();
            // Binding happens only after the descriptor is filled, so the editors show the loaded
            // values.
            connectionDescriptorBindingSource.DataSource = _connectionDescriptor;

            // The encryption state is always read from the executable's configuration, even when
            // an alternative file is open.
            checkEncrypted.Checked = ConnectionDescriptor.IsConfigurationEncrypted(Application.ExecutablePath);
            if (m_config.AppSettings.Settings["UseOracleODP"] != null)
            {
                var odpSetting = m_config.AppSettings.Settings["UseOracleODP"];
                // Only the exact lowercase text true checks the box; True or 1 leave it unchecked.
                checkEditOracleODP.Checked = odpSetting.Value == "true";
            }

            LoadMRUList();

            #endregion Load configuration file
        }

        /// <summary>
        /// Case-insensitive suffix test: App.exe.config and APP.EXE.CONFIG both match; null or
        /// empty gives false.
        /// </summary>
        private bool isExeConfigFile(string p_strConfigFileName)
        {
            return !String.IsNullOrEmpty(p_strConfigFileName)
                && p_strConfigFileName.ToUpperInvariant().EndsWith(".EXE.CONFIG");
        }

        /// <summary>
        /// Case-insensitive suffix test with no folder check, so both C:\site\Web.config and
        /// myweb.config match.
        /// </summary>
        private bool isWebConfigFile(string p_strConfigFileName)
        {
            return !String.IsNullOrEmpty(p_strConfigFileName)
                && p_strConfigFileName.ToUpperInvariant().EndsWith("WEB.CONFIG");
        }

        private void comboBoxProvider_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowLayoutForCurrentProvider();
        }

        private void checkIntegratedSecurity_CheckedChanged(object sender, EventArgs e)
        {
            // Integrated security needs no user name or password, so both editors are disabled
            // while it is checked.
            textEditUserName.Enabled = !checkIntegratedSecurity.Checked;
            textPassword.Enabled = !checkIntegratedSecurity.Checked;
        }

        private void ShowLayoutForCurrentProvider()
        {
            // Switches on the visible combo text; (none) and any unknown text fall to default,
            // which hides every optional row.
            switch (comboBoxProvider.Text)
            {
                case "ODBC":
                    layoutControlDataSources.Visibility = LayoutVisibility.Always;
                    layoutControlServer.Visibility = LayoutVisibility.Never;
                    layoutControlDatabase.Visibility = LayoutVisibility.Never;
                    layoutControlGroupAuthorization.Visibility = LayoutVisibility.Never;
                    break;
                case ".NET Remoting":
                case "WCF Service":
                case "Web Service":
                    layoutControlDataSources.Visibility = LayoutVisibility.Never;
                    layoutControlServer.Visibility = LayoutVisibility.Never;
                    layoutControlDatabase.Visibility = LayoutVisibility.Always;
                    // Remote providers reuse the database row for the service address, for example
                    // WCF Service URL.
                    layoutControlDatabase.Text = comboBoxProvider.Text + " URL";
                    layoutControlGroupAuthorization.Visibility = LayoutVisibility.Never;
                    break;
                case "Access":
                    layoutControlDataSources.Visibility = LayoutVisibility.Never;
                    layoutControlServer.Visibility = LayoutVisibility.Never;
                    layoutControlDatabase.Visibility = LayoutVisibility.Always;
                    layoutControlDatabase.Text = "Path to .MDB file";
                    layoutControlGroupAuthorization.Visibility = LayoutVisibility.Never;
                    break;
                case "SQL Server":
                    layoutControlDataSources.Visibility = LayoutVisibility.Never;
                    layoutControlServer.Visibility = LayoutVisibility.Always;
                    layoutControlDatabase.Visibility = LayoutVisibility.Always;
                    layoutControlDatabase.Text = "Database Name";
                    layoutControlGroupAuthorization.Visibility = LayoutVisibility.Always;
                    break;
                case "Oracle":
                    layoutControlDataSources.Visibility = LayoutVisibility.Never;
                    layoutControlServer.Visibility = LayoutVisibility.Always;
                    layoutControlDatabase.Visibility = LayoutVisibility.Never;
                    layoutControlGroupAuthorization.Visibility = LayoutVisibility.Always;
                    break;
                case "Ole Db":
                    layoutControlDataSources.Visibility = LayoutVisibility.Never;
                    layoutControlServer.Visibility = LayoutVisibility.Never;
                    layoutControlDatabase.Visibility = LayoutVisibility.Never;
                    layoutControlGroupAuthorization.Visibility = LayoutVisibility.Never;
                    break;
                default:
                    layoutControlDataSources.Visibility = LayoutVisibility.Never;
                    layoutControlServer.Visibility = LayoutVisibility.Never;
                    layoutControlDatabase.Visibility = LayoutVisibility.Never;
                    layoutControlGroupAuthorization.Visibility = LayoutVisibility.Never;
                    break;
            }

            // The ODP checkbox row is shown only for Oracle, whatever the switch chose.
            layoutControlOracleODP.Visibility = comboBoxProvider.Text == "Oracle" ? LayoutVisibility.Always : LayoutVisibility.Never;
        }

        /// <summary>
        /// Treats the combo position as the category's integer value, so list order must match the
        /// enum values.
        /// </summary>
        private void comboBoxSchemaCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = comboBoxSchemaCategory.SelectedIndex;
            // The m_config check skips the selection the constructor makes before Load has run.
            if (selectedIndex >= 0 && m_config != null)
            {
                // A descriptor is created once per category and reused, so edits survive switching
                // back and forth.
                if (_connectionDescriptors[selectedIndex] == null)
                    _connectionDescriptors[selectedIndex] = ConnectionDescriptor.CreateFromConnectionStringSettings(m_config.ConnectionStrings.ConnectionStrings[((SchemaCategory)selectedIndex).ToString()]);

                // Commits pending edits to the previously bound descriptor before rebinding;
                // without it they would be lost.
                connectionDescriptorBindingSource.EndEdit();
                connectionDescriptorBindingSource.DataSource = _connectionDescriptors[selectedIndex];
            }
        }

        /// <summary>
        /// Without an alternative file nothing is done here; the button's DialogResult closes a
        /// modal dialog.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(AlternativeConfigurationFile))
            {
                //don't prompt to restart - it will always be used after starting new process
                Close();
            }
        }

        /// <summary>
        /// Settings groups in LocalSettingsCache that hold each recent-entry list as Count plus
        /// Value1 to ValueN.
        /// </summary>
        private const string SERVER_KEY = "RecentServerList";
        private const string DATABASE_KEY = "RecentDatabaseList";

        private void LoadMRUList()
        {
            LoadMRUList(DATABASE_KEY, textBoxDatabase);
            LoadMRUList(SERVER_KEY, textEdit1);
        }

        private void SaveMRUList()
        {
            SaveMRUList(DATABASE_KEY, textBoxDatabase);
            // The server list is saved only when the server row is visible, as it is for SQL
            // Server and Oracle.
            if (layoutControlServer.Visibility == LayoutVisibility.Always)
                SaveMRUList(SERVER_KEY, textEdit1);
        }

        /// <summary>
        /// Adds stored entries from the last to the first, skipping empty ones and the current
        /// text, then adds the current text last so it is not added twice.
        /// </summary>
        private static void LoadMRUList(string key, MRUEdit editor)
        {
            int iItems = LocalSettingsCache.Get(key, "Count", 0);
            // Stored names are 1-based: Count 2 reads Value2, then Value1.
            for (int current = iItems - 1; current >= 0; current--)
            {
                string valueName = string.Format("Value{0}", current + 1);
                string sValue = LocalSettingsCache.Get(key, valueName, string.Empty);
                // With Value1 A, Value2 B and editor text B, only A is added here and B is added
                // after the loop.
                if (!string.IsNullOrEmpty(sValue) && !string.Equals(sValue, editor.Text))
                    editor.Properties.Items.Add(sValue);
            }

            if (!String.IsNullOrEmpty(editor.Text))
                editor.Properties.Items.Add(editor.Text);
        }

        /// <summary>
        /// Overwrites Count and writes Value1 to ValueN in item order; entries past the new count
        /// from an earlier save stay stored but unread.
        /// </summary>
        private static void SaveMRUList(string key, MRUEdit editor)
        {
            int iCount = editor.Properties.Items.Count;
            LocalSettingsCache.Write(key, "Count", iCount);

            for (int current = 0; current < iCount; current++)
            {
                string sValueName = string.Format("Value{0}", current + 1);
                LocalSettingsCache.Write(key, sValueName, editor.Properties.Items[current].ToString());
            }
        } //SaveMRUList
    }
}
