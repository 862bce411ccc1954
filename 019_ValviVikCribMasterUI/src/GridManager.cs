using System;
using System.IO;
using DevExpress.XtraGrid.Columns;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI
{
    /// <summary>
    /// Shows chosen columns in a grid and keeps each user's saved column lists and grid layouts,
    /// one BinaryImage row (SavedColumnList) per user and grid key.
    /// </summary>
    public class GridManager
    {
        public void ShowColumns(WxGrid grid, params string[] columnNames)
        {
            GridViewManager.ShowColumns(grid.MainGridView, columnNames);
        }

        /// <summary>
        /// Sizes the columns to their contents, none wider than GridViewManager.MaxBestFitColumnWidth.
        /// </summary>
        public static void BestFitColumns(WxGridView view)
        {
            view.BestFitColumns();
            foreach (GridColumn column in view.Columns)
            {
                if (column.Width > GridViewManager.MaxBestFitColumnWidth)
                {
                    column.Width = GridViewManager.MaxBestFitColumnWidth;
                }
            }
        }

        /// <summary>
        /// The user's stored row for the key, or null.
        /// </summary>
        public static BinaryImage ReadColumnWidthData(UserManager.User user, string key)
        {
            // Before anyone logs on there is no user whose columns could be saved.
            if (user == null)
                return null;
            return BinaryImage.GetFirst("IMAGESOURCETYPE={0} AND FILENAME={1} AND EMPLOYEEID={2}",
                string.Empty,
                new object[] { (int)BinaryImage.ImageSourceTypes.SavedColumnList, key.ToUpperInvariant(), user.ID });
        }

        /// <summary>
        /// The user's saved column list for the key; null when none is stored.
        /// </summary>
        public static void ReadColumnWidthData(UserManager.User user, string key, out CachedColumnList list)
        {
            BinaryImageHelper<BinaryImage>.DeserializeBinary(ReadColumnWidthData(user, key), out list);
        }

        public static void SaveColumnWidthData(string key, CachedColumnList list, UserManager.User user)
        {
            Save(key, list, user);
        }

        public static void SaveGridLayoutStream(string key, Stream layout, UserManager.User user)
        {
            Save(key, layout, user);
        }

        /// <summary>
        /// Drops the current user's saved columns for the key, so the grid falls back to its defaults.
        /// </summary>
        public static void DeleteColumnWidthData(string key)
        {
            BinaryImage bi = ReadColumnWidthData(WxSystem.UserManager.CurrentUser, key);
            if (bi != null)
            {
                bi.Delete();
                bi.Save();
            }
        }

        private static void Save(string key, object value, UserManager.User user)
        {
            BinaryImage bi = ReadColumnWidthData(user, key);
            if (bi == null)
            {
                bi = BinaryImage.Create();
                bi.ImageSourceType = (int)BinaryImage.ImageSourceTypes.SavedColumnList;
                bi.FileName = key.ToUpperInvariant();
                bi.EmployeeID = user.ID;
            }
            bi.DateCreated = DateTime.Now;
            BinaryImageHelper<BinaryImage>.SerializeBinary(bi, value);
            bi.Save();
        }
    }
}
