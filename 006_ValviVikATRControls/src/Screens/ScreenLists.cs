using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// The parts the plain kiosk list screens share: a read-only grid of the given fields in the
    /// kiosk's list font, filling the screen, and a row of large touch buttons below it.
    /// </summary>
    internal static class ScreenLists
    {
        public static GridView AddGrid(Control screen, GridControl grid, params string[] fields)
        {
            var view = new GridView();
            grid.MainView = view;
            view.GridControl = grid;
            grid.Dock = DockStyle.Fill;
            view.OptionsBehavior.Editable = false;
            view.Appearance.Row.Font = BOL.Properties.Settings.Default.ListFont;
            foreach (string field in fields)
                view.Columns.AddVisible(field);
            screen.Controls.Add(grid);
            return view;
        }

        public static SimpleButton AddButton(Control screen, string text, Action click)
        {
            var buttons = screen.Controls["buttons"] as FlowLayoutPanel;
            if (buttons == null)
            {
                buttons = new FlowLayoutPanel { Name = "buttons", Dock = DockStyle.Bottom, Height = 70 };
                screen.Controls.Add(buttons);
            }
            var button = new SimpleButton { Text = text, Size = new System.Drawing.Size(160, 60) };
            button.Click += (s, e) => click();
            buttons.Controls.Add(button);
            return button;
        }
    }
}
