namespace ValviVik.CribMaster.UI.Controls
{
  partial class PopupGridEdit
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.popupContainerEdit1 = new DevExpress.XtraEditors.PopupContainerEdit();
      this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit1.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
      this.SuspendLayout();
      // 
      // popupContainerEdit1
      // 
      this.popupContainerEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.popupContainerEdit1.Location = new System.Drawing.Point(0, 0);
      this.popupContainerEdit1.Margin = new System.Windows.Forms.Padding(0);
      this.popupContainerEdit1.Name = "popupContainerEdit1";
      this.popupContainerEdit1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.popupContainerEdit1.Properties.CloseOnLostFocus = false;
      this.popupContainerEdit1.Properties.CloseOnOuterMouseClick = false;
      this.popupContainerEdit1.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
      this.popupContainerEdit1.Size = new System.Drawing.Size(140, 22);
      this.popupContainerEdit1.TabIndex = 0;
      this.popupContainerEdit1.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.popupContainerEdit1_Closed);
      // 
      // dxErrorProvider1
      // 
      this.dxErrorProvider1.ContainerControl = this;
      // 
      // PopupGridEdit
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.Controls.Add(this.popupContainerEdit1);
      this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
      this.MinimumSize = new System.Drawing.Size(140, 25);
      this.Name = "PopupGridEdit";
      this.Size = new System.Drawing.Size(140, 25);
      ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit1.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private DevExpress.XtraEditors.PopupContainerEdit popupContainerEdit1;
    private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
  }
}
