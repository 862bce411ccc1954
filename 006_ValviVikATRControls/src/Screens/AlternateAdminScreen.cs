/*
 * Builds the admin-mode screen as a list of touch tiles. Transition tiles come first, one for each
 * admin transition that the controller allows from AdminMode; machine tiles follow, one for each
 * machine type reported by AdminScreen. A transition tile stores its transition in Tag and asks
 * the controller to change state when clicked. A machine tile stores a control Type and switches
 * straight to that screen. The controller's timeout is turned off when the screen is built, and
 * again after a machine-screen switch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.ATR.Hardware;

namespace ValviVik.ATR.Controls.Screens
{
    public class AlternateAdminScreen : UserControl, IHaveState
    {
        private IContainer components;
        private TileControl tileControl1;
        private TileGroup tileGroup1;

        public AlternateAdminScreen()
        {
            InitializeComponent();
			UIController.Global.UseTimeout = false;
			SetupTiles();
        }

		public UIController.States MyState
		{ get { return UIController.States.AdminMode; } }

		private void SetupTiles()
		{
			List<UIController.Transitions> allowedTransitions = UIController.Global.GetAvailableTransitions(this.MyState);
			Dictionary<UIController.Transitions, object[]> adminElements = AdminScreen.ButtonDetails();
			List<UIController.Transitions> tileTransitions = new List<UIController.Transitions>();

			// Tiles follow AdminScreen's order rather than the controller's, and an allowed
			// transition that AdminScreen does not handle gets no tile.
			foreach (UIController.Transitions ele in AdminScreen.TransitionsHandled())
				if (allowedTransitions.Contains(ele))
					tileTransitions.Add(ele);
			
			List<Type> machinesByType = AdminScreen.HowManyMachineUserInterfaces();

			// At most 12 tiles are made in all, transitions first; with 10 transitions and 5
			// machine types, only the first 2 machine types get tiles.
			for (int i = 0; i < 12; i++)
			{
				if (i < tileTransitions.Count)
				{
					UIController.Transitions action = tileTransitions[i];

					// extract UI elements out of Dictionary
					object[] transition = adminElements[action];
					System.Drawing.Image image = transition[0] as System.Drawing.Image;
					string title = transition[1] as string;
					string description = transition[2] as string;

					TileItem aTile = CreateTileItem(image, title, description, action);
					aTile.ItemClick += new TileItemClickEventHandler(NewTileItem_ItemClick);

					this.tileGroup1.Items.Add(aTile);
				}
				else if (i < tileTransitions.Count + machinesByType.Count())
				{
					// The index is shifted past the transition tiles; with 4 transitions, i = 6
					// takes machine type 2.
					Type machineType = machinesByType[i - tileTransitions.Count];
					// The runtime type must match exactly, so subclass instances are skipped, and
					// the first match in Machines is used.
					ISupplyMachineUserInterface aSupplyMachineInterface = MachineManager.GlobalManager.Machines.Find(m => { return m.GetType() == machineType; }) as ISupplyMachineUserInterface;
					// Tag holds the machine's ControlType, which MachineTile_ItemClick reads back
					// as a Type.
					TileItem aTile = CreateTileItem(ValviVik.ATR.Controls.Properties.Resources.home_all_motors2_32, aSupplyMachineInterface.ConfigTitle, aSupplyMachineInterface.ConfigDescription, aSupplyMachineInterface.ControlType);
					aTile.ItemClick += new TileItemClickEventHandler(MachineTile_ItemClick);
					this.tileGroup1.Items.Add(aTile);
				}
			}
		}

		private void MachineTile_ItemClick(object sender, TileItemEventArgs e)
		{
			// If Tag is not a Type, this gives null and the click does nothing.
			Type controlType = (sender as TileItem).Tag as Type;

			if (controlType != null)
			{
				UIController.Global.SwitchScreens(controlType);
				UIController.Global.UseTimeout = false;
            }
		}

        /// <summary>
        /// The title is anchored to the left of the centred image and the description below it; the
        /// tag lets the click handlers know what each tile stands for.
        /// </summary>
        private TileItem CreateTileItem(Image image, string title, string desc, object tag)
        {
			TileItem aNewTile = new TileItem();
			aNewTile.AppearanceItem.Normal.BackColor = System.Drawing.Color.Transparent;
			aNewTile.AppearanceItem.Normal.BorderColor = System.Drawing.Color.Black;
			aNewTile.AppearanceItem.Normal.ForeColor = System.Drawing.Color.Black;

			TileItemElement Logo = new TileItemElement();
			Logo.Image = image;
			Logo.ImageAlignment=DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
			aNewTile.Elements.Add(Logo);
			
			TileItemElement Title = new TileItemElement();
			Title.Text=title;
			Title.AnchorElement=Logo;
			Title.AnchorAlignment=DevExpress.Utils.AnchorAlignment.Left;
			Title.Appearance.Normal.Font = new Font(Title.Appearance.Normal.Font.FontFamily,10,FontStyle.Bold);
			aNewTile.Elements.Add(Title);

			TileItemElement Description = new TileItemElement();
			Description.Text = desc;
			Description.AnchorElement = Logo;
			Description.AnchorAlignment = DevExpress.Utils.AnchorAlignment.Bottom;
			Description.Appearance.Normal.Font = new Font(Description.Appearance.Normal.Font.FontFamily, 8, FontStyle.Italic);
			aNewTile.Elements.Add(Description);
			aNewTile.Tag = tag;

			return aNewTile;
		}

        private void NewTileItem_ItemClick(object sender, TileItemEventArgs e)
        {
            // The unboxing relies on Tag holding a Transitions value, which only the transition
            // tiles from SetupTiles set.
            UIController.Transitions action = (UIController.Transitions)(sender as TileItem).Tag;
            UIController.Global.TransitionState(this.MyState, action);
        }

        /// <summary>
        /// The getter always returns the fixed caption, so a value set here goes to base.Text but
        /// is never returned by this property.
        /// </summary>
        public override string Text
        {
            get
            {
                return "Admin Mode";
            }
            set
            {
                base.Text = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tileControl1 = new DevExpress.XtraEditors.TileControl();
            this.tileGroup1 = new DevExpress.XtraEditors.TileGroup();
            this.SuspendLayout();
            // 
            // tileControl1
            // 
            this.tileControl1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.tileControl1.ColumnCount = 2;
            this.tileControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.tileControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tileControl1.DragSize = new System.Drawing.Size(0, 0);
            this.tileControl1.Groups.Add(this.tileGroup1);
            this.tileControl1.ItemImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            this.tileControl1.ItemSize = 64;
            this.tileControl1.LayoutMode = DevExpress.XtraEditors.TileControlLayoutMode.List;
            this.tileControl1.Location = new System.Drawing.Point(0, 0);
            this.tileControl1.MaxId = 3;
            this.tileControl1.Name = "tileControl1";
            this.tileControl1.RowCount = 6;
            this.tileControl1.ScrollMode = DevExpress.XtraEditors.TileControlScrollMode.Touch;
            this.tileControl1.Size = new System.Drawing.Size(682, 370);
            this.tileControl1.TabIndex = 0;
            this.tileControl1.Text = "tileControl1";
            // 
            // tileGroup1
            // 
            this.tileGroup1.Name = "tileGroup1";
            this.tileGroup1.Text = "tileGroup1";
            // 
            // AlternateAdminScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tileControl1);
            this.Name = "AlternateAdminScreen";
            this.Size = new System.Drawing.Size(682, 370);
            this.ResumeLayout(false);
        }
    }
}
