/*
 * A user control that edits one PendingToBin object, created by PendingToBin.Create and bound to
 * pendingToBinBindingSource the first time CribBin is read or written or PrebindControls runs.
 * PrebindControls then applies PendingToBin's pending filter to the crib bin lookup. OK saves only
 * when ExceptionHelper.ShowWarningsOrErrors returns true, keeps the object Save returns and raises
 * Done. Cancel raises Done without saving.
 */
namespace ValviVik.CribMaster.UI.Controls
{
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;

  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.Controls;
  using DevExpress.XtraLayout;
  using DevExpress.XtraLayout.Converter;

  using ValviVik.CribMaster.BOL.Managers;
  using ValviVik.CribMaster.UI.Util;

  public class PendingToBinControl
    : DelayedBindingControl
      , INotifyWhenDone
  {
    /// <summary>
    /// Null until BindDataSource runs; after OK it holds the object returned by Save.
    /// </summary>
    private PendingToBin _pendingToBin;
    private TextEdit itemDescriptionTextEdit;
    private SpinEdit quantitySpinEdit;
    private BindingSource pendingToBinBindingSource;
    private TextEdit itemNumberTextEdit;
    private SimpleButton helpButton;
    private SimpleButton cancelButton;
    private SimpleButton okButton;
    private IContainer components = null;
    private TextEdit pendingReworkTextEdit;

    private PopupGridEdit cribBinPopupGridEdit;
    LayoutConverter layoutConverter1;
    LayoutControl DelayedBindingControlConvertedLayout;
    LayoutControlGroup layoutControlGroup1;
    LayoutControlGroup layoutControlGroup2;
    LayoutControlItem layoutControlItem1;
    LayoutControlItem layoutControlItem2;
    LayoutControlItem layoutControlItem3;
    LayoutControlItem layoutControlItem4;
    LayoutControlItem layoutControlItem5;
    LayoutControlItem layoutControlItem8;
    LayoutControlItem layoutControlItem6;
    LayoutControlItem layoutControlItem7;
    EmptySpaceItem emptySpaceItem1;
    EmptySpaceItem emptySpaceItem2;
    EmptySpaceItem emptySpaceItem3;

    public PendingToBinControl()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// Either accessor creates and binds the object first, so a caller can set the bin before the
    /// control is shown.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string CribBin
    {
      get
      {
        if (this._pendingToBin == null)
        {
          this.BindDataSource();
        }

        return _pendingToBin.CribBin;
      }

      set
      {
        if (this._pendingToBin == null)
        {
          this.BindDataSource();
        }

        this._pendingToBin.CribBin = value;
      }
    }

    public event EventHandler Done;

    protected override void PrebindControls()
    {
      if (this._pendingToBin == null)
      {
        this.BindDataSource();
      }
      // Runs on every PrebindControls call, after the object is sure to exist.
      cribBinPopupGridEdit.Filter = PendingToBin.GetPendingFilter();
    }

    private void BindDataSource()
    {
      // Replaces the design-time DataSource, which is only the PendingToBin type, with a live
      // instance so the editors bound in InitializeComponent show its values.
      this.BindingSource = this.pendingToBinBindingSource;
      this._pendingToBin = PendingToBin.Create();
      this.pendingToBinBindingSource.DataSource = this._pendingToBin;
    }

    private void okButton_Click(object sender, EventArgs e)
    {
      // When validation returns false the control stays open and Done is not raised.
      if (this._pendingToBin != null && ExceptionHelper.ShowWarningsOrErrors(_pendingToBin))
      {
        this._pendingToBin = this._pendingToBin.Save();
        this.OnDone();
      }
    }

    private void cancelButton_Click(object sender, EventArgs e)
    {
      // The object keeps any edits made, since nothing is saved or reset here.
      this.OnDone();
    }

    private void quantitySpinEdit_EditValueChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Does nothing when no handler is attached; the sender is this control.
    /// </summary>
    protected void OnDone()
    {
      if (this.Done != null)
      {
        this.Done(this, EventArgs.Empty);
      }
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        // components owns the binding source and layout converter created with it.
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      this.pendingReworkTextEdit = new TextEdit();
      this.pendingToBinBindingSource = new BindingSource(this.components);
      this.DelayedBindingControlConvertedLayout = new LayoutControl();
      this.quantitySpinEdit = new SpinEdit();
      this.itemNumberTextEdit = new TextEdit();
      this.cribBinPopupGridEdit = new PopupGridEdit();
      this.helpButton = new SimpleButton();
      this.okButton = new SimpleButton();
      this.cancelButton = new SimpleButton();
      this.itemDescriptionTextEdit = new TextEdit();
      this.layoutControlGroup1 = new LayoutControlGroup();
      this.layoutControlGroup2 = new LayoutControlGroup();
      this.layoutControlItem1 = new LayoutControlItem();
      this.layoutControlItem2 = new LayoutControlItem();
      this.layoutControlItem3 = new LayoutControlItem();
      this.layoutControlItem4 = new LayoutControlItem();
      this.layoutControlItem5 = new LayoutControlItem();
      this.layoutControlItem6 = new LayoutControlItem();
      this.layoutControlItem7 = new LayoutControlItem();
      this.emptySpaceItem1 = new EmptySpaceItem();
      this.layoutControlItem8 = new LayoutControlItem();
      this.emptySpaceItem2 = new EmptySpaceItem();
      this.emptySpaceItem3 = new EmptySpaceItem();
      this.layoutConverter1 = new LayoutConverter(this.components);
      ((ISupportInitialize)(this.pendingReworkTextEdit.Properties)).BeginInit();
      ((ISupportInitialize)(this.pendingToBinBindingSource)).BeginInit();
      ((ISupportInitialize)(this.DelayedBindingControlConvertedLayout)).BeginInit();
      this.DelayedBindingControlConvertedLayout.SuspendLayout();
      ((ISupportInitialize)(this.quantitySpinEdit.Properties)).BeginInit();
      ((ISupportInitialize)(this.itemNumberTextEdit.Properties)).BeginInit();
      ((ISupportInitialize)(this.cribBinPopupGridEdit)).BeginInit();
      ((ISupportInitialize)(this.cribBinPopupGridEdit.Properties)).BeginInit();
      ((ISupportInitialize)(this.itemDescriptionTextEdit.Properties)).BeginInit();
      ((ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
      ((ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
      ((ISupportInitialize)(this.layoutControlItem1)).BeginInit();
      ((ISupportInitialize)(this.layoutControlItem2)).BeginInit();
      ((ISupportInitialize)(this.layoutControlItem3)).BeginInit();
      ((ISupportInitialize)(this.layoutControlItem4)).BeginInit();
      ((ISupportInitialize)(this.layoutControlItem5)).BeginInit();
      ((ISupportInitialize)(this.layoutControlItem6)).BeginInit();
      ((ISupportInitialize)(this.layoutControlItem7)).BeginInit();
      ((ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
      ((ISupportInitialize)(this.layoutControlItem8)).BeginInit();
      ((ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
      ((ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
      this.SuspendLayout();
      // 
      // pendingReworkTextEdit
      // 
      this.pendingReworkTextEdit.DataBindings.Add(new Binding("EditValue", this.pendingToBinBindingSource, "PendingRework", true));
      this.pendingReworkTextEdit.Location = new System.Drawing.Point(113, 67);
      this.pendingReworkTextEdit.Name = "pendingReworkTextEdit";
      this.pendingReworkTextEdit.Properties.ReadOnly = true;
      this.pendingReworkTextEdit.Size = new System.Drawing.Size(103, 22);
      this.pendingReworkTextEdit.StyleController = this.DelayedBindingControlConvertedLayout;
      this.pendingReworkTextEdit.TabIndex = 13;
      // 
      // pendingToBinBindingSource
      // 
      this.pendingToBinBindingSource.DataSource = typeof(PendingToBin);
      // 
      // DelayedBindingControlConvertedLayout
      // 
      this.DelayedBindingControlConvertedLayout.Controls.Add(this.quantitySpinEdit);
      this.DelayedBindingControlConvertedLayout.Controls.Add(this.itemNumberTextEdit);
      this.DelayedBindingControlConvertedLayout.Controls.Add(this.cribBinPopupGridEdit);
      this.DelayedBindingControlConvertedLayout.Controls.Add(this.pendingReworkTextEdit);
      this.DelayedBindingControlConvertedLayout.Controls.Add(this.helpButton);
      this.DelayedBindingControlConvertedLayout.Controls.Add(this.okButton);
      this.DelayedBindingControlConvertedLayout.Controls.Add(this.cancelButton);
      this.DelayedBindingControlConvertedLayout.Controls.Add(this.itemDescriptionTextEdit);
      this.DelayedBindingControlConvertedLayout.Dock = System.Windows.Forms.DockStyle.Fill;
      this.DelayedBindingControlConvertedLayout.Location = new System.Drawing.Point(0, 0);
      this.DelayedBindingControlConvertedLayout.Name = "DelayedBindingControlConvertedLayout";
      this.DelayedBindingControlConvertedLayout.Root = this.layoutControlGroup1;
      this.DelayedBindingControlConvertedLayout.Size = new System.Drawing.Size(638, 228);
      this.DelayedBindingControlConvertedLayout.TabIndex = 1;
      // 
      // quantitySpinEdit
      // 
      this.quantitySpinEdit.DataBindings.Add(new Binding("EditValue", this.pendingToBinBindingSource, "Quantity", true));
      this.quantitySpinEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.quantitySpinEdit.Location = new System.Drawing.Point(113, 93);
      this.quantitySpinEdit.Name = "quantitySpinEdit";
      this.quantitySpinEdit.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
      this.quantitySpinEdit.Properties.Mask.EditMask = "n0";
      this.quantitySpinEdit.Size = new System.Drawing.Size(103, 22);
      this.quantitySpinEdit.StyleController = this.DelayedBindingControlConvertedLayout;
      this.quantitySpinEdit.TabIndex = 6;
      this.quantitySpinEdit.EditValueChanged += new EventHandler(this.quantitySpinEdit_EditValueChanged);
      // 
      // itemNumberTextEdit
      // 
      this.itemNumberTextEdit.DataBindings.Add(new Binding("EditValue", this.pendingToBinBindingSource, "ItemNumber", true));
      this.itemNumberTextEdit.Location = new System.Drawing.Point(113, 41);
      this.itemNumberTextEdit.Name = "itemNumberTextEdit";
      this.itemNumberTextEdit.Properties.ReadOnly = true;
      this.itemNumberTextEdit.Size = new System.Drawing.Size(165, 22);
      this.itemNumberTextEdit.StyleController = this.DelayedBindingControlConvertedLayout;
      this.itemNumberTextEdit.TabIndex = 7;
      // 
      // cribBinPopupGridEdit
      // 
      this.cribBinPopupGridEdit.AutoMinPopupSize = true;
      this.cribBinPopupGridEdit.AutoUpdateOnPopupClosed = false;
      this.cribBinPopupGridEdit.ColumnNames = new string[] {
        "CribBin",
        "Item",
        "Description1",
        "PendingRework",
        "BinQuantity",
        "Description2",
        "MfrNumber"};
      this.cribBinPopupGridEdit.ColumnProfileKey = "STATION-PENDINGTOBIN";
      this.cribBinPopupGridEdit.DataBindings.Add(new Binding("DisplayText", this.pendingToBinBindingSource, "CribBin", true));
      this.cribBinPopupGridEdit.DataSource = null;
      this.cribBinPopupGridEdit.DisplayMember = null;
      this.cribBinPopupGridEdit.DisplayText = null;
      this.cribBinPopupGridEdit.EditValue = null;
      this.cribBinPopupGridEdit.Filter = null;
      this.cribBinPopupGridEdit.Location = new System.Drawing.Point(113, 12);
      this.cribBinPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
      this.cribBinPopupGridEdit.Name = "cribBinPopupGridEdit";
      this.cribBinPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.cribBinPopupGridEdit.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
      this.cribBinPopupGridEdit.Properties.CloseOnLostFocus = false;
      this.cribBinPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
      this.cribBinPopupGridEdit.Properties.ShowDropDown = ShowDropDown.DoubleClick;
      this.cribBinPopupGridEdit.Properties.TextEditStyle = TextEditStyles.Standard;
      this.cribBinPopupGridEdit.Size = new System.Drawing.Size(513, 25);
      this.cribBinPopupGridEdit.StyleController = null;
      this.cribBinPopupGridEdit.TabIndex = 12;
      this.cribBinPopupGridEdit.TableName = "STATION";
      this.cribBinPopupGridEdit.TextEditStyle = TextEditStyles.Standard;
      // 
      // helpButton
      // 
      this.helpButton.AutoWidthInLayoutControl = true;
      this.helpButton.Location = new System.Drawing.Point(96, 193);
      this.helpButton.Name = "helpButton";
      this.helpButton.Size = new System.Drawing.Size(36, 23);
      this.helpButton.StyleController = this.DelayedBindingControlConvertedLayout;
      this.helpButton.TabIndex = 11;
      this.helpButton.Text = "Help";
      // 
      // okButton
      // 
      this.okButton.AutoWidthInLayoutControl = true;
      this.okButton.Location = new System.Drawing.Point(12, 193);
      this.okButton.Name = "okButton";
      this.okButton.Size = new System.Drawing.Size(27, 23);
      this.okButton.StyleController = this.DelayedBindingControlConvertedLayout;
      this.okButton.TabIndex = 9;
      this.okButton.Text = "OK";
      this.okButton.Click += new EventHandler(this.okButton_Click);
      // 
      // cancelButton
      // 
      this.cancelButton.AutoWidthInLayoutControl = true;
      this.cancelButton.Location = new System.Drawing.Point(43, 193);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(49, 23);
      this.cancelButton.StyleController = this.DelayedBindingControlConvertedLayout;
      this.cancelButton.TabIndex = 10;
      this.cancelButton.Text = "Cancel";
      this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
      // 
      // itemDescriptionTextEdit
      // 
      this.itemDescriptionTextEdit.DataBindings.Add(new Binding("EditValue", this.pendingToBinBindingSource, "ItemDescription", true));
      this.itemDescriptionTextEdit.Location = new System.Drawing.Point(282, 41);
      this.itemDescriptionTextEdit.Name = "itemDescriptionTextEdit";
      this.itemDescriptionTextEdit.Properties.ReadOnly = true;
      this.itemDescriptionTextEdit.Size = new System.Drawing.Size(344, 22);
      this.itemDescriptionTextEdit.StyleController = this.DelayedBindingControlConvertedLayout;
      this.itemDescriptionTextEdit.TabIndex = 8;
      // 
      // layoutControlGroup1
      // 
      this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
      this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlGroup2});
      this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
      this.layoutControlGroup1.Name = "layoutControlGroup1";
      this.layoutControlGroup1.Size = new System.Drawing.Size(638, 228);
      this.layoutControlGroup1.Text = "layoutControlGroup1";
      this.layoutControlGroup1.TextVisible = false;
      // 
      // layoutControlGroup2
      // 
      this.layoutControlGroup2.CustomizationFormText = "mainLayoutControlGroup";
      this.layoutControlGroup2.GroupBordersVisible = false;
      this.layoutControlGroup2.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem7,
            this.emptySpaceItem1,
            this.layoutControlItem8,
            this.emptySpaceItem2,
            this.emptySpaceItem3});
      this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
      this.layoutControlGroup2.Name = "groupControl2item";
      this.layoutControlGroup2.Size = new System.Drawing.Size(618, 208);
      this.layoutControlGroup2.Text = "mainLayoutControlGroup";
      // 
      // layoutControlItem1
      // 
      this.layoutControlItem1.Control = this.quantitySpinEdit;
      this.layoutControlItem1.CustomizationFormText = "Quantity:";
      this.layoutControlItem1.Location = new System.Drawing.Point(0, 81);
      this.layoutControlItem1.Name = "quantitySpinEdititem";
      this.layoutControlItem1.Size = new System.Drawing.Size(208, 26);
      this.layoutControlItem1.Text = "Quantity:";
      this.layoutControlItem1.TextSize = new System.Drawing.Size(97, 16);
      // 
      // layoutControlItem2
      // 
      this.layoutControlItem2.Control = this.itemNumberTextEdit;
      this.layoutControlItem2.CustomizationFormText = "Item Number:";
      this.layoutControlItem2.Location = new System.Drawing.Point(0, 29);
      this.layoutControlItem2.Name = "itemNumberTextEdititem";
      this.layoutControlItem2.Size = new System.Drawing.Size(270, 26);
      this.layoutControlItem2.Text = "Item Number:";
      this.layoutControlItem2.TextSize = new System.Drawing.Size(97, 16);
      // 
      // layoutControlItem3
      // 
      this.layoutControlItem3.Control = this.cribBinPopupGridEdit;
      this.layoutControlItem3.CustomizationFormText = "Crib Bin:";
      this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
      this.layoutControlItem3.Name = "PopupGridEdititem";
      this.layoutControlItem3.Size = new System.Drawing.Size(618, 29);
      this.layoutControlItem3.Text = "Crib Bin:";
      this.layoutControlItem3.TextSize = new System.Drawing.Size(97, 16);
      // 
      // layoutControlItem4
      // 
      this.layoutControlItem4.Control = this.pendingReworkTextEdit;
      this.layoutControlItem4.CustomizationFormText = "Pending Rework:";
      this.layoutControlItem4.Location = new System.Drawing.Point(0, 55);
      this.layoutControlItem4.Name = "pendingReworkTextEdititem";
      this.layoutControlItem4.Size = new System.Drawing.Size(208, 26);
      this.layoutControlItem4.Text = "Pending Rework:";
      this.layoutControlItem4.TextSize = new System.Drawing.Size(97, 16);
      // 
      // layoutControlItem5
      // 
      this.layoutControlItem5.Control = this.helpButton;
      this.layoutControlItem5.CustomizationFormText = "helpButtonitem";
      this.layoutControlItem5.Location = new System.Drawing.Point(84, 181);
      this.layoutControlItem5.Name = "helpButtonitem";
      this.layoutControlItem5.Size = new System.Drawing.Size(534, 27);
      this.layoutControlItem5.Text = "helpButtonitem";
      this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem5.TextToControlDistance = 0;
      this.layoutControlItem5.TextVisible = false;
      // 
      // layoutControlItem6
      // 
      this.layoutControlItem6.Control = this.okButton;
      this.layoutControlItem6.CustomizationFormText = "okButtonitem";
      this.layoutControlItem6.Location = new System.Drawing.Point(0, 181);
      this.layoutControlItem6.Name = "okButtonitem";
      this.layoutControlItem6.Size = new System.Drawing.Size(31, 27);
      this.layoutControlItem6.Text = "okButtonitem";
      this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem6.TextToControlDistance = 0;
      this.layoutControlItem6.TextVisible = false;
      // 
      // layoutControlItem7
      // 
      this.layoutControlItem7.Control = this.cancelButton;
      this.layoutControlItem7.CustomizationFormText = "cancelButtonitem";
      this.layoutControlItem7.Location = new System.Drawing.Point(31, 181);
      this.layoutControlItem7.Name = "cancelButtonitem";
      this.layoutControlItem7.Size = new System.Drawing.Size(53, 27);
      this.layoutControlItem7.Text = "cancelButtonitem";
      this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem7.TextToControlDistance = 0;
      this.layoutControlItem7.TextVisible = false;
      // 
      // emptySpaceItem1
      // 
      this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
      this.emptySpaceItem1.Location = new System.Drawing.Point(0, 107);
      this.emptySpaceItem1.Name = "emptySpaceItem1";
      this.emptySpaceItem1.Size = new System.Drawing.Size(618, 74);
      this.emptySpaceItem1.Text = "emptySpaceItem1";
      this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
      // 
      // layoutControlItem8
      // 
      this.layoutControlItem8.Control = this.itemDescriptionTextEdit;
      this.layoutControlItem8.CustomizationFormText = "itemDescriptionTextEdititem";
      this.layoutControlItem8.Location = new System.Drawing.Point(270, 29);
      this.layoutControlItem8.Name = "itemDescriptionTextEdititem";
      this.layoutControlItem8.Size = new System.Drawing.Size(348, 26);
      this.layoutControlItem8.Text = "itemDescriptionTextEdititem";
      this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem8.TextToControlDistance = 0;
      this.layoutControlItem8.TextVisible = false;
      // 
      // emptySpaceItem2
      // 
      this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
      this.emptySpaceItem2.Location = new System.Drawing.Point(208, 55);
      this.emptySpaceItem2.Name = "emptySpaceItem2";
      this.emptySpaceItem2.Size = new System.Drawing.Size(410, 26);
      this.emptySpaceItem2.Text = "emptySpaceItem2";
      this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
      // 
      // emptySpaceItem3
      // 
      this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
      this.emptySpaceItem3.Location = new System.Drawing.Point(208, 81);
      this.emptySpaceItem3.Name = "emptySpaceItem3";
      this.emptySpaceItem3.Size = new System.Drawing.Size(410, 26);
      this.emptySpaceItem3.Text = "emptySpaceItem3";
      this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
      // 
      // PendingToBinControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.DelayedBindingControlConvertedLayout);
      this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.Name = "PendingToBinControl";
      this.Size = new System.Drawing.Size(638, 228);
      ((ISupportInitialize)(this.pendingReworkTextEdit.Properties)).EndInit();
      ((ISupportInitialize)(this.pendingToBinBindingSource)).EndInit();
      ((ISupportInitialize)(this.DelayedBindingControlConvertedLayout)).EndInit();
      this.DelayedBindingControlConvertedLayout.ResumeLayout(false);
      ((ISupportInitialize)(this.quantitySpinEdit.Properties)).EndInit();
      ((ISupportInitialize)(this.itemNumberTextEdit.Properties)).EndInit();
      ((ISupportInitialize)(this.cribBinPopupGridEdit.Properties)).EndInit();
      ((ISupportInitialize)(this.cribBinPopupGridEdit)).EndInit();
      ((ISupportInitialize)(this.itemDescriptionTextEdit.Properties)).EndInit();
      ((ISupportInitialize)(this.layoutControlGroup1)).EndInit();
      ((ISupportInitialize)(this.layoutControlGroup2)).EndInit();
      ((ISupportInitialize)(this.layoutControlItem1)).EndInit();
      ((ISupportInitialize)(this.layoutControlItem2)).EndInit();
      ((ISupportInitialize)(this.layoutControlItem3)).EndInit();
      ((ISupportInitialize)(this.layoutControlItem4)).EndInit();
      ((ISupportInitialize)(this.layoutControlItem5)).EndInit();
      ((ISupportInitialize)(this.layoutControlItem6)).EndInit();
      ((ISupportInitialize)(this.layoutControlItem7)).EndInit();
      ((ISupportInitialize)(this.emptySpaceItem1)).EndInit();
      ((ISupportInitialize)(this.layoutControlItem8)).EndInit();
      ((ISupportInitialize)(this.emptySpaceItem2)).EndInit();
      ((ISupportInitialize)(this.emptySpaceItem3)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
