/*
 * Supplies ACAB settings from the RFIDManagement library's settings. For each requested property
 * it first builds a fallback from the property's default string. It then replaces that fallback
 * with the same-named RFIDManagement value when the lookup succeeds. Door-lock values are adjusted
 * for the ATR hardware case, and every read ends by writing the full result into ACAB.ini through
 * INISettingsProvider.
 */
using System.Configuration;
using System.Linq;
using System;
using RFIDManagement.Properties;

namespace ACAB
{
    public class RFIDMgmtSettingsProvider : SettingsProvider
    {
        public override string Name
        {
            get
            {
                return "RFIDMgmtProvider";
            }
        }

        public override string ApplicationName
        {
            get
            {
                return "ACAB.NET";
            }
            set
            {
            }
        }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context,
            SettingsPropertyCollection collection)
        {
            RFIDManagement.Properties.Settings RFIDMgmt_settings = RFIDManagement.Properties.Settings.Default;

            SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();
            foreach (SettingsProperty setting in collection)
            {
                string RFIDMgmtSetting = setting.Name;

                // RFIDManagement knows ACAB's AR400IPADDRESS as IPADDRESS; the match ignores case,
                // and only the lookup name changes, not the property being filled.
                if (setting.Name.Equals("AR400IPADDRESS", System.StringComparison.CurrentCultureIgnoreCase))
                {
                    RFIDMgmtSetting = "IPADDRESS";
                }

                object valstrORIG;
                string valstrDEFAULT = setting.DefaultValue as string;

                if (setting.PropertyType == typeof(bool))
                {
                    bool bvalue = false;
                    int ivalue = 0;

                    // Fallback parsing: "True" gives true, "1" gives true through the integer
                    // path, and "0" or any other text gives false.
                    if (!bool.TryParse(valstrDEFAULT, out bvalue) &&
                        int.TryParse(valstrDEFAULT, out ivalue))
                    {
                        bvalue = ((ivalue == 1) ? true : false);
                    }
                    valstrORIG = bvalue;
                }
                else if (setting.PropertyType == typeof(int))
                {
                    int value1 = 0;
                    // A missing or unparsable default leaves value1 at 0.
                    int.TryParse(valstrDEFAULT, out value1);

                    //Show open-button when using new hardware, even if it is not enabled via .ini
                    if (RFIDMgmtSetting.Equals("HIDEOPENBUTTON", System.StringComparison.CurrentCultureIgnoreCase) &&
                        !string.IsNullOrEmpty(RFIDMgmt_settings.ATRDoorLockPort) &&
                        string.IsNullOrEmpty(RFIDMgmt_settings.DoorLockPort))
                    {
                        // This only shapes the fallback; a HIDEOPENBUTTON value found in
                        // RFIDManagement below still replaces it.
                        value1 = 1;
                    }

                    valstrORIG = value1;
                }
                else
                {
                    valstrORIG = valstrDEFAULT;
                }

                //Try to read the setting from the RFIDManagement settings
                try
                {
                    // The settings indexer throws for names RFIDManagement does not define, so the
                    // empty catch keeps the fallback. A value that is found is stored as
                    // RFIDManagement's own object and is not re-parsed to the ACAB property's
                    // type.
                    valstrORIG = RFIDMgmt_settings[RFIDMgmtSetting];
                }
                catch
                { }

                SettingsPropertyValue value = new SettingsPropertyValue(setting);
                value.PropertyValue = valstrORIG;
                values.Add(value);
            }

            //Hack - throw the ATR port into the Accudrawer port - to avoid having the entire SUIT of options being in both the ini and config file. 
            if (!string.IsNullOrEmpty(RFIDMgmt_settings.ATRDoorLockPort) &&
                string.IsNullOrEmpty(RFIDMgmt_settings.DoorLockPort))

            {
                // Runs after the loop so it overrides whatever DOORLOCKPORT got there, and before
                // saving so the ini receives the ATR port; if DOORLOCKPORT was not requested,
                // nothing changes.
                SettingsPropertyValue DOORLOCKPORT = values
                    .Cast<SettingsPropertyValue>()
                    .Where(o => o.Name.Equals("DOORLOCKPORT", System.StringComparison.CurrentCultureIgnoreCase))
                    .FirstOrDefault();

                if (DOORLOCKPORT != null)
                {
                    DOORLOCKPORT.PropertyValue = RFIDMgmt_settings.ATRDoorLockPort;
                }
            }

            // Each read therefore rewrites ACAB.ini, merging these values over the file's existing
            // keys.
            SetPropertyValues(context, values); //save all values to the ini file too

            return values;
        }

        public override void SetPropertyValues(SettingsContext context,
            SettingsPropertyValueCollection collection)
        {
            // Saving goes into ACAB.ini, not back into RFIDManagement's settings.
            INISettingsProvider.SavePropertiesToFile(collection);
        }
    }
}
