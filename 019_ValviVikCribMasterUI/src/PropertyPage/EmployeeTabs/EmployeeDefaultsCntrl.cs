/*
 * Wraps one user-fields grid that fills the control, is held at 150 pixels tall and starts in the
 * employee context. The context and the read-only state pass straight through to that grid.
 * PrebindControls turns property editing on for it.
 */
using System.Windows.Forms;
using System.ComponentModel;

using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.PropertyPage.EmployeeTabs
{
    public class EmployeeDefaultsCntrl : DelayedBindingControl, IReadOnlyControl
    {
        private System.ComponentModel.IContainer components;
        private Controls.UserFieldsControl userTableControl1;
        public EmployeeDefaultsCntrl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

 		/// <summary>
 		/// Sets property editing on for the inner grid each time this hook runs; it does not touch
 		/// the read-only state that SetReadOnly sets.
 		/// </summary>
 		protected override void PrebindControls()
		{
			// these controls should always be edit mode
			userTableControl1.EnablePropertyEdit = true;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{

			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Hidden from designer serialization so a parent form's designer code does not store it;
        /// it reads and writes the inner grid's context.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UserTableInfo.context UserTableContext
        {
            get { return userTableControl1.UserTableContext; }
            set { userTableControl1.UserTableContext = value; }
        }

        public void SetReadOnly(bool bReadOnly)
        {
            // The grid is the only child control, so its state is the whole control's read-only
            // state.
            userTableControl1.SetReadOnly(bReadOnly);
        }

        #region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.userTableControl1 = new ValviVik.CribMaster.UI.Controls.UserFieldsControl();
            this.SuspendLayout();
            // 
            // userTableControl1
            // 
            this.userTableControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.userTableControl1.DataSource = null;
            this.userTableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userTableControl1.EnableDynamicFilter = true;
            this.userTableControl1.EnablePropertyEdit = true;
            this.userTableControl1.Location = new System.Drawing.Point(0, 0);
            this.userTableControl1.MainLayoutControl = null;
            this.userTableControl1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.userTableControl1.MaximumSize = new System.Drawing.Size(0, 150);
            this.userTableControl1.MinimumSize = new System.Drawing.Size(0, 150);
            this.userTableControl1.Name = "userTableControl1";
            this.userTableControl1.ShowInactiveEntries = false;
            this.userTableControl1.Size = new System.Drawing.Size(536, 150);
            this.userTableControl1.TabIndex = 0;
            this.userTableControl1.UserTableContext = ValviVik.CribMaster.Data.Util.UserTableInfo.context.eEmployee;
            this.userTableControl1.UserTableContextIndex = 3;
            this.userTableControl1.VisibilityIndex = 0;
            // 
            // EmployeeDefaultsCntrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.userTableControl1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "EmployeeDefaultsCntrl";
            this.Size = new System.Drawing.Size(536, 556);
            this.ResumeLayout(false);

		}
		#endregion
    }
}
