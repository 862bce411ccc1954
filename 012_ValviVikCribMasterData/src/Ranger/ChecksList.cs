/*
 * Holds two CSLA lists. ChecksList keeps Check objects identified by a Key and Value pair, and
 * ChecksSaverList keeps ChecksSaver objects found by SelectionName. Checks enter a ChecksList from
 * XML through Get, or from any IList whose items have Key and Value properties through AddAll.
 * AddAll skips pairs that are already present. Remove and CheckInList compare both strings with
 * ordinal, case-sensitive equality. ChecksSaverList loads CheckSaver nodes that have children, and
 * FindCheckSaver looks one up by name.
 */
using System.Linq;
using Csla;
using System;
using System.Xml;
using System.Collections;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data.Ranger
{
	/// <summary>
	/// ChecksList Type.
	/// </summary>
	[Serializable]
	public class ChecksList : BusinessListBase<ChecksList, Check>
	{
		public ChecksList()
		{
		}

		
		public void Add(string key, string value)
		{
			Add(Check.Create(key,value));
		
		}

		/// <summary>
		/// Add from a list other than another ChecksList, thus RangerSelection.SELValues.
		/// </summary>
		/// <param name="list"></param>
		public void AddAll(IList list)
		{
			string key, value;
			foreach (object kv in list)
			{
				ExtractKeyAndValue(kv,out key,out value);
				// Each added pair is visible to later checks, so duplicates inside the input also
				// collapse. For example, (A,1), (A,1), (B,2) adds two checks.
				if (!CheckInList(key,value))
                    Add(key,value);
			}
		}
	
		public static void ExtractKeyAndValue(object kv, out string key, out string value)
		{	
			key = ReflectHelper.GetPropertyValue(kv,"Key").ToString();
			value = ReflectHelper.GetPropertyValue(kv,"Value").ToString();
		}
			
		public void Get(WxXmlDocument xDoc, XmlNode checksNode)
		{
			if (checksNode != null)
			{ 
				// The XPath selects Check elements under Checks children of checksNode. The list
				// is not cleared first, so repeated calls append. A null node leaves the list
				// unchanged.
				foreach (XmlNode childNode in checksNode.SelectNodes("Checks//Check"))
				{
					this.Add(Check.Get(xDoc, childNode));
				}
			}
		}

		public void Remove(string key, string value)
		{
			// The loop runs backwards so that removing an item does not shift the next candidate
			// past the index. Every matching pair is removed, not just the first one.
			for ( int i = Count-1; i > -1 ; i-- )
			{
				if ((this[i].Key == key) && (this[i].Value == value ))
				{
					this.Remove(this[i]);
				}
				
			}
		}

		/// <summary>
		/// This is a linear scan over the whole list, comparing Key and Value by value rather than
		/// by reference.
		/// </summary>
		public bool CheckInList(Check ck )
		{
			foreach (Check c in this)
			{
				if ((c.Key == ck.Key) && (c.Value == ck.Value ))
				{
					return true;
				}
			}

			return false;

		}
		public bool CheckInList(string key, string value )
		{
			foreach (Check c in this)
			{
				if ((c.Key == key) && (c.Value == value ))
				{
					return true;
				}
			}

			return false;

		}
	}

	[Serializable]
	public class ChecksSaverList: BusinessListBase<ChecksSaverList,ChecksSaver>
	{
		public ChecksSaverList()
		{
		}

		public void LoadFromXML(WxXmlDocument xDoc, XmlNode checkSavers)
		{
			if (checkSavers != null)
			{ 
				foreach (XmlNode savernode in checkSavers.SelectNodes("CheckSaver"))
				{
					// CheckSaver nodes without children are skipped, so empty placeholders never
					// become list items.
					if (savernode.HasChildNodes)
					{
						this.Add(ChecksSaver.Get(xDoc, savernode));
					}
				}
			}		
		}

		public ChecksSaver FindCheckSaver(string name)
		{
            // Returns null when no saver has the name, and returns the first one when several
            // share it.
            return this.FirstOrDefault(x => x.SelectionName == name);
		}

	}
}
