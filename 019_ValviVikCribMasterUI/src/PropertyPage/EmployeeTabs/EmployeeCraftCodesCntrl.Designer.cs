namespace ValviVik.CribMaster.UI.PropertyPage.EmployeeTabs {
    partial class EmployeeCraftCodesCntrl {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.BindingSource craftCodeBindingSource;
        private ValviVik.CribMaster.UI.Controls.CheckGridControl craftCodeCheckGridControl;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            ValviVik.CribMaster.UI.Util.GridCheckMarksSelection gridCheckMarksSelection1 = new ValviVik.CribMaster.UI.Util.GridCheckMarksSelection();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmployeeCraftCodesCntrl));
            this.craftCodeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.craftCodeCheckGridControl = new ValviVik.CribMaster.UI.Controls.CheckGridControl();
            ((System.ComponentModel.ISupportInitialize)(this.craftCodeBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // craftCodeBindingSource
            // 
            this.craftCodeBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.CraftCode);
            // 
            // craftCodeCheckGridControl
            // 
            this.craftCodeCheckGridControl.AllowEdit = false;
            this.craftCodeCheckGridControl.AssociationList = null;
            gridCheckMarksSelection1.EnableCheckBoxes = true;
            gridCheckMarksSelection1.Selection = ((System.Collections.ArrayList)(resources.GetObject("gridCheckMarksSelection1.Selection")));
            this.craftCodeCheckGridControl.CheckHelper = gridCheckMarksSelection1;
            this.craftCodeCheckGridControl.ColumnNames = new string[] {
                        "CraftCodeMember",
                        "CraftDescription",
                        "CraftHourlyRate"};
            this.craftCodeCheckGridControl.DataMember = "";
            this.craftCodeCheckGridControl.DataSource = null;
            this.craftCodeCheckGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.craftCodeCheckGridControl.EnableCheckBoxes = true;
            this.craftCodeCheckGridControl.Location = new System.Drawing.Point(0, 0);
            this.craftCodeCheckGridControl.Name = "craftCodeCheckGridControl";
            this.craftCodeCheckGridControl.Size = new System.Drawing.Size(925, 677);
            this.craftCodeCheckGridControl.SortOrder = "CRAFTCODE";
            this.craftCodeCheckGridControl.TabIndex = 1;
            this.craftCodeCheckGridControl.ColumnViewName = "CRAFTCODE";
            // 
            // EmployeeCraftCodesCntrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.craftCodeCheckGridControl);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "EmployeeCraftCodesCntrl";
            this.Size = new System.Drawing.Size(925, 677);
            ((System.ComponentModel.ISupportInitialize)(this.craftCodeBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
