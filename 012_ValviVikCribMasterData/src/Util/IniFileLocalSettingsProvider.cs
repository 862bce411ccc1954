/*
 * Keeps local settings in an INI file behind ILocalSettingProvider. The default constructor picks
 * the file from the -INIPATH command-line switch or, without it, from the entry assembly's path;
 * every Get and Write then goes to that one IniFile. Booleans are stored as the integers 1 and 0.
 */
using System;
using System.IO;
using System.Reflection;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data.Util
{
	public class IniFileLocalSettingsProvider : ILocalSettingProvider
	{
		private IniFile _iniFile;

		public IniFileLocalSettingsProvider() : this(GetDefaultProfileName())
		{
		}

		public IniFileLocalSettingsProvider(string FileName)
		{
			_iniFile = new IniFile(FileName);
		}

		public static string GetDefaultProfileName()
		{
			if (CommandLineParser.Global.HasSwitch("-INIPATH"))
			{
				string psz = CommandLineParser.Global.GetSafeArgument("-INIPATH", 0, "");
				// The argument must end in .INI, in any case; any other name, including an empty
				// result, throws instead of opening a wrong file.
				if (! psz.EndsWith(".INI", StringComparison.OrdinalIgnoreCase))
				{
					throw new InvalidOperationException(string.Format("Invalid .INI file name: '{0}'", psz));
				}
				return psz;
			}
			else
			{
				// For example, Crib.exe beside it yields Crib.INI.
				return Path.ChangeExtension(Assembly.GetEntryAssembly().Location, "INI");
			}
		}

		#region ILocalSettingProvider Members

		void ILocalSettingProvider.Write(string section, string key, int value)
		{
			_iniFile.Write(section, key, value);
		}

		void ILocalSettingProvider.Write(string section, string key, string value)
		{
			_iniFile.Write(section, key, value);
		}

		void ILocalSettingProvider.Write(string section, string key, bool value)
		{
			_iniFile.Write(section, key, value ? 1 : 0);
		}

		string ILocalSettingProvider.Get(string section, string key, string defaultValue)
		{
			return _iniFile.Read(section, key, defaultValue);
		}

		int ILocalSettingProvider.Get(string section, string key, int defaultValue)
		{
			return _iniFile.Read(section, key, defaultValue);
		}

		bool ILocalSettingProvider.Get(string section, string key, bool defaultValue)
		{
			// Any stored nonzero integer reads as true, and zero reads as false.
			return _iniFile.Read(section, key, defaultValue ? 1 : 0) != 0;
		}

		/// <summary>
		/// This class keeps no values of its own, so there is nothing here to flush.
		/// </summary>
		void ILocalSettingProvider.Reset()
		{
		}

		#endregion
	}
}
