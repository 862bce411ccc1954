/*
 * Lets a user keep their own arrangement of a child layout control in their profile. On first load
 * it takes the first LayoutControl among its direct children, records the designed arrangement as
 * the default, and restores any layout stored for this control's runtime type. Each time the
 * layout's context menu opens, an item is added to save the current layout to the profile, or to
 * clear the stored one when the layout is marked default. Choosing the customize item starts
 * listening for changes, which mark the layout custom until the customization form closes;
 * choosing reset marks it default again.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace ValviVik.CribMaster.UI.Controls
{
    public class SavableLayoutControl : XtraUserControl
    {
        private LayoutControl _layoutControl;
        /// <summary>
        /// Tracks whether the profile should hold a serialized layout (Custom) or none (Default).
        /// </summary>
        private LayoutType _currentLayout;
        private IContainer components;

        public SavableLayoutControl()
        {
   
        }

        #region Enum

        private enum LayoutType
        {
            Default,
            Custom
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Layouts are keyed by GetType(), so each subclass has its own profile entry. Only a
        /// Custom layout is serialized; a Default one removes the stored entry, so the next load
        /// shows the designed arrangement.
        /// </summary>
        private void SaveLayoutToProfile()
        {
            if (_layoutControl == null) return;
            if (_layoutControl != null)
            {
                if (_currentLayout == LayoutType.Custom)
                {
                    using (var ms = new MemoryStream())
                    {
                        _layoutControl.SaveLayoutToStream(ms);
                        WxSystem.UserManager.CurrentUser.Profile.SetLayout(GetType(), ms.ToArray());
                    }
                }
                else
                {
                    WxSystem.UserManager.CurrentUser.Profile.ClearLayout(GetType());
                }
            }
        }
        #endregion

        protected override void OnFirstLoad()
        {
            base.OnFirstLoad();
            // Skipped in the designer, so the profile is never read at design time.
            if (DesignMode) return;

            foreach (var control in Controls)
            {
                if (control is LayoutControl)
                {
                    _layoutControl = control as LayoutControl;
                    break;
                }
            }
            if (_layoutControl != null)
            {
                // Called before any restore, so Reset Layout returns to the designed arrangement
                // rather than the saved one.
                _layoutControl.SetDefaultLayout();

                _layoutControl.ShowContextMenu += layoutControl_ShowContextMenu;
                var layout = WxSystem.UserManager.CurrentUser.Profile.GetLayout(GetType());
                if (layout != null)
                {
                    using (var memoryStream = new MemoryStream(layout))
                    {
                        _layoutControl.RestoreLayoutFromStream(memoryStream);
                    }
                    _currentLayout = LayoutType.Custom;
                }
                else
                {
                    _currentLayout = LayoutType.Default;
                }
                // Closing the customization form ends the change tracking started by the customize
                // menu item.
                _layoutControl.HideCustomization += EndTrackCustomization;
            }
        }

        private void layoutControl_ShowContextMenu(object sender, LayoutMenuEventArgs e)
        {
            if (_layoutControl == null) return;
            // The handler runs each time the menu opens and adds the item to that menu.
            e.Menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Save Current Layout to Profile", (a, b) => SaveLayoutToProfile()));
            foreach (DevExpress.Utils.Menu.DXMenuItem item in e.Menu.Items)
            {
                // Built-in items are found by caption text, so they only match while those exact
                // strings are shown.
                if (item.Caption == "Reset Layout")
                {
                    item.Click += MarkCurrentLayoutAsDefault;
                }
                else if (item.Caption == "Customize Layout")
                {
                    item.Click += TrackCustomization;
                }
            }
        }

        public void TrackCustomization(object sender, System.EventArgs e)
        {
            // Each layout change made after this marks the layout Custom, until
            // EndTrackCustomization removes the handler.
            _layoutControl.Changed += MarkCurrentLayoutAsCustom;
        }

        public void EndTrackCustomization(object sender, System.EventArgs e)
        {
            _layoutControl.Changed -= MarkCurrentLayoutAsCustom;
        }

        public void MarkCurrentLayoutAsDefault(object sender, System.EventArgs e)
        {
            _currentLayout = LayoutType.Default;
        }

        public void MarkCurrentLayoutAsCustom(object sender, System.EventArgs e)
        {
            _currentLayout = LayoutType.Custom;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "SavableLayoutControl";
            Size = new Size(351, 314);
            ResumeLayout(false);
        }
    }
}
