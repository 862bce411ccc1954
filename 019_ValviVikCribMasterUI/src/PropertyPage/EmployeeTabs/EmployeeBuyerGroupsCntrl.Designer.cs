namespace ValviVik.CribMaster.UI.PropertyPage.EmployeeTabs {
    partial class EmployeeBuyerGroupsCntrl {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.BindingSource buyerGroupBindingSource;
        private ValviVik.CribMaster.UI.Controls.CheckGridControl buyerGroupCheckGridControl;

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
            this.buyerGroupBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.buyerGroupCheckGridControl = new ValviVik.CribMaster.UI.Controls.CheckGridControl();
            ((System.ComponentModel.ISupportInitialize)(this.buyerGroupBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // buyerGroupBindingSource
            // 
            this.buyerGroupBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.BuyerGroup);
            // 
            // buyerGroupCheckGridControl
            // 
            this.buyerGroupCheckGridControl.AllowEdit = false;
            this.buyerGroupCheckGridControl.AssociationList = null;
            this.buyerGroupCheckGridControl.ColumnNames = null;
            this.buyerGroupCheckGridControl.ColumnViewName = "BUYERGROUP";
            this.buyerGroupCheckGridControl.DataMember = "";
            this.buyerGroupCheckGridControl.DataSource = this.buyerGroupBindingSource;
            this.buyerGroupCheckGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buyerGroupCheckGridControl.EnableCheckBoxes = true;
            this.buyerGroupCheckGridControl.Location = new System.Drawing.Point(0, 0);
            this.buyerGroupCheckGridControl.Margin = new System.Windows.Forms.Padding(2);
            this.buyerGroupCheckGridControl.Name = "buyerGroupCheckGridControl";
            this.buyerGroupCheckGridControl.Size = new System.Drawing.Size(694, 550);
            this.buyerGroupCheckGridControl.SortOrder = null;
            this.buyerGroupCheckGridControl.TabIndex = 1;
            this.buyerGroupCheckGridControl.SelectionChanged += new ValviVik.CribMaster.UI.Util.GridCheckMarksSelection.CheckEventHandler(this.buyerGroupCheckGridControl_SelectionChanged);
            // 
            // EmployeeBuyerGroupsCntrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buyerGroupCheckGridControl);
            this.Name = "EmployeeBuyerGroupsCntrl";
            ((System.ComponentModel.ISupportInitialize)(this.buyerGroupBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
