/*
 * Builds display text for business objects in the UI. It produces a friendly name for each type
 * and caches it in a shared dictionary keyed by Type. It produces tab captions that combine that
 * name with "New", a primary key or ToString. It also supplies DevExpress lookup-edit handlers
 * that show a crib as "member - name" and turn blank input into null. Lookups and inserts on the
 * cache happen under separate locks, and the name is computed between them without holding the
 * lock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors.Controls;
using Csla.Core;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.UI.Util
{
  /// <summary>
  /// Helper methods for formatting strings used in conjunction with
  /// xtraScroll and xtraTabbed containers
  /// </summary>
  /// <remarks>
  /// Friendly names are cached in a shared lookup guarded by a lock.
  /// </remarks>
  public class FormattingHelper
  {
    private static class SingletonFriendlyNameLookup
    {
      /// <summary>
      /// Shared cache from Type to friendly name; every read and write in this class locks on the
      /// dictionary itself.
      /// </summary>
      public static Dictionary<Type, string> _singleton = new Dictionary<Type, string>();
    }

    public static Dictionary<Type, string> FriendlyNameLookup
    {
      get { return SingletonFriendlyNameLookup._singleton; }
    }

    public static string GetFriendlyName(object source)
    {
      return GetFriendlyName(source.GetType());
    }

    public static string GetFriendlyName(Type type)
    {
      string friendlyName;

      bool found = false;
      // Only the lookup is locked, so two threads can both miss and compute the same name.
      lock (FriendlyNameLookup)
        found = FriendlyNameLookup.TryGetValue(type, out friendlyName);

      if (!found)
      {
        // User table types take their name from the global user table list, looked up by the
        // type's Name; with no entry, the same fallback as other types applies.
        if (typeof(IUserTableData).IsAssignableFrom(type))
        {
          UserTableInfo info = UserTableInfoList.GlobalList[type.Name];
          if (info != null)
            friendlyName = info.Name;
          else
            friendlyName = ExtractNameFromObjectType(type);
        }
        else
          friendlyName = ExtractNameFromObjectType(type);

        lock (FriendlyNameLookup)
        {
          // Guards against the race above, since Add would throw if another thread stored the type
          // first.
          if (!FriendlyNameLookup.ContainsKey(type))
            FriendlyNameLookup.Add(type, friendlyName);
        }
      }

      return friendlyName;
    }

    private static string ExtractNameFromObjectType(Type type)
    {
      string name;
      // An explicit DisplayNameAttribute declared on the type itself wins; inherited attributes
      // are ignored.
      object[] attributes = type.GetCustomAttributes(typeof(DisplayNameAttribute), false);
      if (attributes.Length > 0)
        name = ((DisplayNameAttribute)attributes[0]).DisplayName;
      else
        name = StringUtility.InsertSpacesBeforeCapitals(type.Name);
      return name;
    }

    public static string GetPropertyPageTabText(object o)
    {
      string tabText = String.Empty;
      if (o != null)
      {
        if (o is IEditableBusinessObject)
        {
          IEditableBusinessObject obj = (IEditableBusinessObject)o;
          // New objects have no meaningful key yet, so the caption is "New " plus the friendly
          // name.
          if (obj.IsNew)
            tabText = "New " + GetFriendlyName(o);
          else
          {
            object key;
            if (obj is IPrimaryKey)
              key = ((IPrimaryKey)obj).GetPrimaryKeyValue();
            else
              key = o.ToString();

            // String keys are appended as they are; other keys get a "#" prefix, so a key of 42
            // yields "<name> #42".
            if (key is string)
              tabText = GetFriendlyName(o) + " " + ((string)key).ToString();
            else
              tabText = GetFriendlyName(o) + " #" + key.ToString();
          }
        }
        else
        {
          // Objects that are not editable business objects use their ToString after the friendly
          // name.
          tabText = GetFriendlyName(o) + " " + o.ToString();
        }
      }
      return tabText;
    }

    #region Methods to set custom functions for the Crib Lookups

    public static void CribLookUpEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
    {
      if (e.Value != null)
      {
        Crib crib = null;
        // The edit value may be a crib id, resolved through the crib cache, or a Crib instance;
        // other types leave the default text.
        if (e.Value is int)
          crib = Crib.GetCachedCrib((int)e.Value);
        else if (e.Value is Crib)
          crib = (Crib)e.Value;

        if (crib != null)
        {
          e.DisplayText = String.Format("{0} - {1}", crib.CribMember, crib.Name);
        }
      }
    }

    public static void CribLookUpEdit_ParseEditValue(object sender, ConvertEditValueEventArgs e)
    {
      // Null or whitespace-only input is marked handled and set to null, so the editor stores no
      // value instead of parsing the blank text.
      if (e.Value == null || String.IsNullOrEmpty(e.Value.ToString().Trim()))
      {
        e.Handled = true;
        e.Value = null;
      }
    }

    #endregion
  }
}
