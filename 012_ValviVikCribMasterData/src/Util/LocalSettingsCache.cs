using System;
using System.Configuration;

namespace ValviVik.CribMaster.Data.Util
{
	///<summary>
	///Cache of local settings as defined by a particular flavor of ILocalSettingProvider
	///</summary>
	public class LocalSettingsCache
	{
		#region Class Data

		private static ILocalSettingProvider _provider;
		#endregion Class Data

		/// <summary>
		/// Writes the specified key value to the provider
		/// </summary>
		/// <param name="section">Section name</param>
		/// <param name="key">The key</param>
		/// <param name="value">The value</param>
		public static void Write(string section, string key, int value)
		{
			Provider.Write(section, key, value);
		}

		/// <summary>
		/// Writes the specified key string value to the provider
		/// </summary>
		/// <param name="section">Section name</param>
		/// <param name="key">THe key</param>
		/// <param name="value">The value</param>
		public static void Write(string section, string key, string value)
		{
			Provider.Write(section, key, value);
		}

		/// <summary>
		/// Write a Boolean value
		/// </summary>
		/// <param name="section">section name</param>
		/// <param name="key">The key</param>
		/// <param name="value">The value</param>
		public static void Write(string section, string key, bool value)
		{
			Provider.Write(section, key, value);
		}

		/// <summary>
		/// Gets the string value of the specified key (use only when NOT important to assign in global INI file and NOT necessary to distinguish an actual value vs. default)
		/// </summary>
		/// <param name="section">The key</param>
		/// <param name="key">The section name</param>
		/// <param name="defaultValue">The value to return if the key is not found</param>
		/// <returns>The value for the specified key</returns>
		public static string Get(string section, string key, string defaultValue)
		{
			return Provider.Get(section, key, defaultValue);
		}

		/// <summary>
		/// Gets the int value of the specified key (use only when NOT important to assign in global INI file and NOT necessary to distinguish an actual value vs. default)
		/// </summary>
		/// <param name="section">The key</param>
		/// <param name="key">The section name</param>
		/// <param name="defaultValue">The value to return if the key is not found</param>
		/// <returns>The value for the specified key</returns>
		public static int Get(string section, string key, int defaultValue)
		{
			return Provider.Get(section, key, defaultValue);
		}

		///<summary>
		///Gets the Boolean value of the specified key (use only when NOT important to assign in global INI section and NOT necessary to distinguish
		///an actual value vs. default value)
		///</summary>
		public static bool Get(string section, string key, bool defaultValue)
		{
			return Provider.Get(section, key, defaultValue);
		}

		///<summary>
		///flush the provider's cache of known values
		///</summary>
		/// <summary>As the typed Get of the value's type (bool, int or string).</summary>
		public static T Get<T>(string section, string key, T defaultValue)
		{
			object value;
			if (typeof(T) == typeof(bool))
				value = Get(section, key, (bool)(object)defaultValue);
			else if (typeof(T) == typeof(int))
				value = Get(section, key, (int)(object)defaultValue);
			else
				value = Get(section, key, (string)(object)defaultValue);
			return (T)value;
		}

		public static void Reset()
		{
			Provider.Reset();
		}

		///<summary>
		///The current configured ILocalSettingProvider
		///</summary>
		public static ILocalSettingProvider Provider
		{
			get
			{
				if (_provider == null)
				{
					string sProvider = LocalSettingProvider;
					if (! String.IsNullOrEmpty(sProvider))
					{
						// The configured value must be an assembly-resolvable type name. An
						// unresolvable name makes Type.GetType return null, and creation then
						// throws.
						_provider = (ILocalSettingProvider) Activator.CreateInstance(Type.GetType(sProvider));
					}
					else
					{
						// With no provider configured, every read returns its default and writes
						// are discarded.
						_provider = new NullLocalSettingProvider();
					}

				}
				return _provider;
			}
			// Assigning null makes the next read rebuild the provider from config.
			set{_provider = value;}
		}

		///<summary>
		///Value of LocalSettingsProvider key in application config file, or empty string if unspecified, i.e. no local settings
		///</summary>
		public static string LocalSettingProvider
		{
			get
			{
				string sProvider = ConfigurationManager.AppSettings["LocalSettingProvider"];
				if (String.IsNullOrEmpty(sProvider))
				{
					sProvider = String.Empty;
				}
				return sProvider;
			}
		}
	}

	/// <summary>
	/// This is the no-op provider used when no LocalSettingProvider key is set.
	/// </summary>
	class NullLocalSettingProvider : ILocalSettingProvider
	{
		#region ILocalSettingProvider Members

		public void Write(string section, string key, int value)
		{}

		public void Write(string section, string key, string value)
		{}

		public void Write(string section, string key, bool value)
		{}

		public string Get(string section, string key, string defaultValue)
		{
			return defaultValue;
		}

		public int Get(string section, string key, int defaultValue)
		{
			return defaultValue;
		}

		public bool Get(string section, string key, bool defaultValue)
		{
			return defaultValue;
		}

		public void Reset()
		{}
		#endregion
	}
}
