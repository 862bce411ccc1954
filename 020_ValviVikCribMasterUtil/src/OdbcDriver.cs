/*
 * Holds one installed ODBC driver: its description name, its guessed type flag and a
 * case-insensitive set of attributes filled in by OdbcEnumerator.GetOdbcDrivers.
 */
using System;
using System.Collections.Generic;

namespace ValviVik.CribMaster.Util
{
	public class OdbcDriver
	{
		private string m_Name = null;
		private string m_DriverName = null;
		private OdbcDSN.DSNTypeFlag m_DSNType;
		private Dictionary<string,string> m_Attributes;
		
		public OdbcDriver(string Name)
		{
			m_Name = Name;
			m_DSNType = OdbcDSN.DSNTypeFlag.Unknown;
			
		}
		public string Name {
			get {return m_Name;}
			set {m_Name = value;}
		}
		public string DriverName {
			get {return m_Attributes["DRIVER"];}
		}
		public OdbcDSN.DSNTypeFlag DSNType {
			get{return m_DSNType;}
			set{m_DSNType = value;}
		}
		
		public override string ToString()
		{
			return Name;
		}
		
		#region Indexer
		
		/// <summary>
		/// Keys are upper-cased with the invariant culture on both get and set, so drv["Driver"]
		/// and drv["DRIVER"] reach the same entry. The dictionary is created on the first set.
		/// Before that, every get returns an empty string; afterwards, a key never set throws
		/// KeyNotFoundException.
		/// </summary>
		public string this[string memberName]
		{
			get 
			{
				string mbrNameUpper;
				if (m_Attributes == null) return "";
				
				mbrNameUpper = memberName.ToUpperInvariant();
				return m_Attributes [mbrNameUpper];
			}
			
			set 
			{
				string mbrNameUpper;
				
				if (m_Attributes == null) 
					m_Attributes = new Dictionary<string, string>();
					
				mbrNameUpper = memberName.ToUpperInvariant();
				if (m_Attributes.ContainsKey(mbrNameUpper))
					m_Attributes[mbrNameUpper] = value;
				else
					m_Attributes.Add(mbrNameUpper, value);
			}
		}
		#endregion

	}
}
