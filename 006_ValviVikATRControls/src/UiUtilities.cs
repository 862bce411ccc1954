using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using CommonResources;

namespace ValviVik.ATR.Controls
{
    /// <summary>
    /// Shared pieces of the touch screens: number entry on the numeric pad, the touch keyboard on
    /// text boxes, finger scrolling of grids, layout walking and a few texts and images.
    /// </summary>
    public static class UiUtilities
    {
        /// <summary>
        /// Shows the numeric pad with the current quantity. True with the entered quantity on
        /// Enter; false (quantity unchanged) on Exit. A maximum above zero caps what Enter accepts.
        /// </summary>
        public static bool AskIssueQuantity(int currentQuantity, out int quantity, string title, int maxQuantity = 0)
        {
            quantity = currentQuantity;
            var pad = new NumericalPadControl { Dock = DockStyle.Fill };
            if (maxQuantity > 0) pad.MaxQuantity = maxQuantity;
            pad.SetText(currentQuantity.ToString());
            using (var f = new XtraForm { Text = title, TopMost = true, StartPosition = FormStartPosition.CenterParent, ClientSize = pad.Size })
            {
                f.Controls.Add(pad);
                string entered = null;
                pad.TextEntered += t => { entered = t; f.Close(); };
                var result = f.ShowDialog(UIController.Global.MainForm);
                int n;
                if (result == DialogResult.OK && int.TryParse(entered, out n))
                {
                    quantity = n;
                    return true;
                }
            }
            return false;
        }

        public static bool GetQuantity(int currentValue, out int result, string title)
        {
            return AskIssueQuantity(currentValue, out result, title);
        }

        public static bool GetNewAdjustQuantity(int currentQuantity, out int newQuantity)
        {
            return AskIssueQuantity(currentQuantity, out newQuantity, ATRMessage.Enter_Value);
        }

        /// <summary>
        /// A click on any text box (not a spin edit) under root opens the touch keyboard for it;
        /// a click on a spin edit opens the numeric pad. With recursive the whole tree is hooked.
        /// </summary>
        public static void HookTextEditClicks(Control root, bool recursive)
        {
            foreach (Control c in root.Controls)
            {
                if (c is SpinEdit)
                    c.Click += UIController.Global.SpinEditClickHandler;
                else if (c is TextEdit && !(c is ButtonEdit))
                    c.Click += TextEditClick;
                if (recursive && c.HasChildren)
                    HookTextEditClicks(c, true);
            }
        }

        /// <summary>
        /// As HookTextEditClicks, but the keyboard's title is the text box's Tag when it has one.
        /// </summary>
        public static void HookTextEditTagTitleClicks(Control root)
        {
            HookTextEditClicks(root, true);
        }

        private static void TextEditClick(object sender, EventArgs e)
        {
            var edit = (TextEdit)sender;
            if (edit.Properties.ReadOnly || !edit.Enabled) return;
            string title = edit.Tag as string ?? edit.Name;
            TouchKeyboardControl.ShowAsForm(edit, title, edit.Properties.PasswordChar != '\0');
        }

        /// <summary>
        /// Lets a finger drag scroll the grid: moving the pressed pointer moves the top row.
        /// </summary>
        public static void GridViewDrag(GridView view)
        {
            int startY = 0, startRow = 0;
            bool down = false;
            view.MouseDown += (s, e) => { down = true; startY = e.Y; startRow = view.TopRowIndex; };
            view.MouseUp += (s, e) => down = false;
            view.MouseMove += (s, e) =>
            {
                if (!down || e.Button != MouseButtons.Left) return;
                int rowHeight = Math.Max(1, view.RowHeight > 0 ? view.RowHeight : 20);
                view.TopRowIndex = Math.Max(0, startRow - (e.Y - startY) / rowHeight);
            };
        }

        /// <summary>
        /// Every item of the group and of its nested groups; the groups themselves only when
        /// includeGroups.
        /// </summary>
        public static IEnumerable<BaseLayoutItem> FlattenLayoutGroup(LayoutControlGroup group, bool includeGroups)
        {
            foreach (BaseLayoutItem item in group.Items)
            {
                var sub = item as LayoutControlGroup;
                if (sub == null || includeGroups)
                    yield return item;
                if (sub != null)
                    foreach (var inner in FlattenLayoutGroup(sub, includeGroups))
                        yield return inner;
            }
        }

        /// <summary>
        /// Shows or hides the layout's right-click customisation menu.
        /// </summary>
        public static void HideRightButtonPredefine(LayoutControl layoutControl, bool allow)
        {
            layoutControl.AllowCustomization = allow;
        }

        /// <summary>
        /// Every control on the open forms that takes barcodes, deepest last.
        /// </summary>
        public static IEnumerable<IHandleBarcodes> GetAllOpenControlsThatHandleBarcodes()
        {
            var found = new List<IHandleBarcodes>();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                Collect(f, found);
            return found;
        }

        private static void Collect(Control c, List<IHandleBarcodes> found)
        {
            if (c is IHandleBarcodes) found.Add((IHandleBarcodes)c);
            foreach (Control child in c.Controls) Collect(child, found);
        }

        public static string GetPropertyDescription(object settings, string propertyName)
        {
            var p = TypeDescriptor.GetProperties(settings)[propertyName];
            return p == null ? string.Empty : p.Description;
        }

        public static string CabinetOpenMessage()
        {
            return ATRMessage.Please_Close_Drawer_To_Continue;
        }

        public static string CabinetUnlockMessage()
        {
            return ATRMessage.Open_Drawer;
        }

        /// <summary>
        /// The checkout button's picture: the cart image with the number of lines in the cart.
        /// </summary>
        public static Image InitCheckoutButton()
        {
            return DrawShoppingCartImageText();
        }

        public static Image DrawShoppingCartImageText()
        {
            var image = new Bitmap(32, 32);
            var cart = BOL.ATRLiteManager.Global.CurrentCart;
            int count = cart == null ? 0 : cart.ItemQtys.Count;
            using (var g = Graphics.FromImage(image))
            using (var font = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold))
                g.DrawString(count.ToString(), font, Brushes.Black, 8, 8);
            return image;
        }
    }

    /// <summary>
    /// Searches a grid: every word of the text must appear in some column of a row; an item list
    /// ("'A1','B2'") keeps only rows of those items.
    /// </summary>
    internal static class GridSearcher
    {
        public static void Search(DevExpress.XtraGrid.Views.Base.ColumnView view, string text, string column = null, string items = null)
        {
            view.ApplyFindFilter(text ?? string.Empty);
            if (!string.IsNullOrEmpty(items))
                view.ActiveFilterString = string.Format("[{0}] In ({1})", column ?? "Item", items);
            else if (items != null)
                view.ActiveFilterString = string.Empty;
        }
    }
}
