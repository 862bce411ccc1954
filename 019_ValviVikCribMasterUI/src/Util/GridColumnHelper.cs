/*
 * Keeps one instance that maps entity types to callbacks that adjust a grid view's columns.
 * CheckColumns reads the view's EntityType and runs the callback registered for it. Views with a
 * null or unregistered type are left untouched. Most registered types patch the user-field
 * captions. INVENTRY instead hides the CINumber column when CNS is disabled.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.BOL.Managers;

namespace ValviVik.CribMaster.UI.Util
{
  /// <summary>
  /// Singleton dispatcher of grid(s)
  /// This class allows for centralized checking of business rules for each type of data it wants to manage.
  /// So far, it manages changing the captions of the user fields and hides the CINumber column
  /// </summary>
  public class GridColumnHelper
  {
    private class Singleton
    {
      /// <summary>
      /// Created once by the nested class's static initializer; the constructor fills the registry,
      /// so every later lookup reads a fully populated dictionary.
      /// </summary>
      public static GridColumnHelper _singleton = new GridColumnHelper();
    }

    public delegate void OnSetColumns(WxGridView view);
    private Dictionary<Type, OnSetColumns> _dictionary;
    private Dictionary<Type, OnSetColumns> ColumnHelpers
    {
      get { return _dictionary; }
    }

    private void Register(Type type, OnSetColumns action)
    {
      // Uses the indexer, so registering a type again replaces its callback instead of throwing.
      ColumnHelpers[type] = action;
    }

    static private GridColumnHelper StaticHelper
    {
      get { return Singleton._singleton; }
    }

    public static void CheckColumns(WxGridView view)
    {
      OnSetColumns handler;
      if (view.EntityType != null && StaticHelper.ColumnHelpers.TryGetValue(view.EntityType, out handler))
        handler(view);
    }

    private GridColumnHelper()
    {
      _dictionary = new Dictionary<Type, OnSetColumns>();

      Register(typeof(Asset), PatchUserTableColumns);
      Register(typeof(BatchLog), PatchUserTableColumns);
      Register(typeof(CHECKOUT), PatchUserTableColumns);
      Register(typeof(EachOrderData), PatchUserTableColumns);
      Register(typeof(EMPLOYEE), PatchUserTableColumns);
      Register(typeof(INVENTRY), CheckInventoryColumns);
      Register(typeof(PendingOrder), PatchUserTableColumns);
      Register(typeof(PODETAIL), PatchUserTableColumns);
      Register(typeof(Request), PatchUserTableColumns);
      Register(typeof(Reservation), PatchUserTableColumns);
      Register(typeof(ToolBag), PatchUserTableColumns);
      Register(typeof(TRANS), PatchUserTableColumns);
      Register(typeof(WO), PatchUserTableColumns);
      Register(typeof(WODef), PatchUserTableColumns);
      Register(typeof(WOLabor), PatchUserTableColumns);
    }

    #region Column Handlers

    void CheckInventoryColumns(WxGridView view)
    {
      // The column is hidden only when CNS is off; a hidden column is never made visible again
      // here.
      if (!ContextHelper.IsCNSEnabled)
      {
        GridColumn column = view.Columns["CINumber"];
        if (column != null && column.Visible)
          column.Visible = false;
      }
    }

    void PatchUserTableColumns(WxGridView view)
    {
      foreach (GridColumn col in view.Columns)
      {
        // Checks whether the field name ends in "User" plus exactly one character. For
        // "AssetUser3" (length 10), index is 5 and "User" is found at 5, so it matches; names
        // shorter than 5 give a negative index and are skipped.
        int index = col.FieldName.Length - ("User".Length + 1);
        if (index >= 0 && col.FieldName.IndexOf("User", index) == index)
        {
          // The final character is taken as the 1-based user field number, so "User3" maps to list
          // entry 2; a non-digit there makes Convert.ToInt32 throw.
          int number = Convert.ToInt32(col.FieldName.Substring(col.FieldName.Length - 1));
          UserTableInfo info = UserTableInfoList.GlobalList[number - 1];
          if (info.IsUsed())
            col.Caption = info.Name;
          else
          {
            col.Caption = "User" + number.ToString();
            col.Visible = false;
          }
        }
      }
    }

    #endregion
  }
}
