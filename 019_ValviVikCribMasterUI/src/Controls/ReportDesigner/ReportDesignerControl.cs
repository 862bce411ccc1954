/*
 * Hosts the entry point to the Stimulsoft report designer: a form with a report name, label width
 * and height, and two groups of template buttons that each open the designer on a report.
 * PrebindControls creates the CMReport the editors bind to and hooks the static StiDesigner
 * events, which OnHandleDestroyed removes. A template click stores the chosen section and label
 * flag on that record, builds a starting layout through a CMReport command and calls Design.
 * Saving in the designer packs the layout into the record and saves it. Closing the designer swaps
 * in a fresh CMReport.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using ValviVik.CribMaster.UI.Properties;
using Stimulsoft.Report;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.Managers.ReportDesigner;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.BOL.Managers;

namespace ValviVik.CribMaster.UI.Controls.ReportDesigner
{
    public class ReportDesignerControl : DelayedBindingControl
    {
        #region Class Members Region
        /// <summary>
        /// The record that the editors and designer events act on. It is replaced by the result of
        /// Save after each save and by a new object when the designer closes, so code must read the
        /// field rather than keep a copy.
        /// </summary>
        private CMReport reportBase;
        private IContainer components;
        private LayoutControl layoutControl1;
        private DevExpress.XtraEditors.SpinEdit spinLabelHeight;
        private DevExpress.XtraEditors.SpinEdit spinLabelWidth;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlGroup layoutLabelSizeGroup;
        private LayoutControlItem layoutControlItem6;
        private LayoutControlItem layoutControlItem5;
        private EmptySpaceItem emptySpaceItem1;
        private LayoutControlGroup layoutReportTemplates;
        private BindingSource cMReportBindingSource;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private LayoutControlItem layoutControlItem7;
        private EmptySpaceItem emptySpaceItem4;
        private BindingSource imageButtonBindingSource;
        #endregion

        public ReportDesignerControl()
        {
            this.InitializeComponent();            
        }

        protected override void PrebindControls()
        {
            // Replacing the design-time type with this instance as DataSource is what lets the
            // name, width and height editors write into the record.
            this.reportBase = TransactionableObject<CMReport>.Create();
            this.cMReportBindingSource.DataSource = this.reportBase;

            /* ************* Stimulsoft Event handlers ******************** */
            StiDesigner.SavingReport += new StiSavingObjectEventHandler(this.StiDesigner_SavingReport);
            // The StiDesigner events are static, so these subscriptions keep this control
            // reachable until OnHandleDestroyed removes them.
            StiDesigner.ClosedDesigner += new EventHandler(this.StiDesigner_ClosedDesigner);
            StiDesigner.LoadedDesigner += new EventHandler(this.StiDesigner_LoadedDesigner);
            StiDesigner.PreviewingReport += new EventHandler(this.StiDesigner_PreviewingReport);

            #region set up Report button images list
            // Each Tag holds "section:report type", and buttonTemplate_Click needs the colon; e.g.
            // "PO Detail:Purchasing" gives section "PO Detail" and type "Purchasing".
            List<Control> reportButtons = new List<Control>() 
            {   
                { new RptImageButton(Resources.cabinet_32_allBins, "Bin Report Template", "Use this template for reports based on Bin records") { Tag = "Bin:Bins" }},
                { new RptImageButton(Resources.group_back_24, "Employee Report Template", "Use this template for reports based on Employee records") { Tag = "Employee:Employee" }},
                { new RptImageButton(Resources.tools_next_32, "Inventory Report Template", "Use this template for reports based on Item records") { Tag = "Inventory:Items" }},
                { new RptImageButton(Resources.cashbox_help_32, "Transaction Report Template", "Use this template for reports based on Transaction records") { Tag = "Transaction:Transactions" }},
                { new RptImageButton(Resources.all_po_32, "Purchasing Report Template", "Use this template for reports based on PO records") { Tag = "PO Detail:Purchasing" }}
            };
            
            foreach(var button in reportButtons)
            {
                ((RptImageButton)button).ButtonClick += this.buttonTemplate_Click;
                // Equal 400 by 80 min and max sizes keep every template button the same size
                // whatever the group width; the item text is hidden because each button is given
                // its own title.
                LayoutControlItem item = new LayoutControlItem(this.layoutReportTemplates) 
                {
                    Control = button,
                    TextVisible = false,
                    SizeConstraintsType = SizeConstraintsType.Custom,
                    MinSize = new Size(400,80),
                    MaxSize = new Size(400,80)
                };
                this.layoutReportTemplates.AddItem(item);
            }
            #endregion

            #region Setup Label size controls
            // Every report type here contains "Label", so choosing any of these buttons sets
            // IsLabel on the record.
            List<Control> labelScrollButtons = new List<Control>() 
            {   
                { new RptImageButton(Resources.cabinet_32_allBins, "Bin Label Template", "Use this template for Bin labels") { Tag = "Bin Label:BinLabels" }},
                { new RptImageButton(Resources.rfid_details_32, "RFID Bin Label Template", "Use this template for Bin labels") { Tag = "RFID:RFIDBinLabel" }},
                { new RptImageButton(Resources.rfid_details_32, "RFID Employee Label Template", "Use this template for Employee labels/badges") { Tag = "RFID:RFIDEmployeeLabel" }},
                { new RptImageButton(Resources.rfid_details_32, "RFID Item Label Template", "Use this template for Item labels") { Tag = "RFID:RFIDItemLabel" }},
                { new RptImageButton(Resources.rfid_details_32, "RFID Serial Label Template", "Use this template for Item labels") { Tag = "RFID:RFIDSerialLabel" }}
            };
            
            foreach(var button in labelScrollButtons)
            {
                ((RptImageButton)button).ButtonClick += this.buttonTemplate_Click;
                LayoutControlItem item = new LayoutControlItem(this.layoutLabelSizeGroup)
                {
                    Control = button,
                    TextVisible = false,
                    SizeConstraintsType = SizeConstraintsType.Custom,
                    MinSize = new Size(400,80),
                    MaxSize = new Size(400,80)
                };
                this.layoutLabelSizeGroup.Add(item);
            }
            #endregion
        }

        private void StiDesigner_PreviewingReport(object sender, EventArgs e)
        {
            // Preview continues only when the CSLA data portal proxy is "Local"; for any other
            // setting the handler throws with the resource message instead of returning.
            if ("Local".Equals(Csla.ApplicationContext.DataPortalProxy))
                return;

            throw new Exception(ValviVik.CribMaster.BOL.Properties.Resources.IDS_STIDESIGNER_WS_NOT_SUPPORTED);
        }

        private void StiDesigner_LoadedDesigner(object sender, EventArgs e)
        {          
            if (this.Parent != null)
            {
                // Calls SuspendBarcodeHook by reflection on the control three parents up, so this
                // control must sit three levels below an object with a public parameterless method
                // of that name.
                var t = this.Parent.Parent.Parent.GetType();
                var s = t.GetMethod("SuspendBarcodeHook");
                var i = s.Invoke(this.Parent.Parent.Parent, null);

                return;
            }
        }

        /// <summary>
        /// Removing a new delegate works because delegates with the same target and method compare
        /// equal; this releases the static events' hold on the control once its window is gone.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // ******** Unsubscribe from Stimulsoft events 
            StiDesigner.SavingReport -= new StiSavingObjectEventHandler(this.StiDesigner_SavingReport);
            // LoadedDesigner is subscribed in PrebindControls and is removed here as well.
            StiDesigner.ClosedDesigner -= new EventHandler(this.StiDesigner_ClosedDesigner);
            StiDesigner.LoadedDesigner -= new EventHandler(this.StiDesigner_LoadedDesigner);
            StiDesigner.PreviewingReport -= new EventHandler(this.StiDesigner_PreviewingReport);

            base.OnHandleDestroyed(e);
        }

        private void StiDesigner_ClosedDesigner(object sender, EventArgs e)
        {
            // Pairs with the suspend call in StiDesigner_LoadedDesigner, resuming the host's
            // barcode hook through the same reflective lookup.
            var t = this.Parent.Parent.Parent.GetType();
            var s = t.GetMethod("ResumeBarcodeHook");
            var i = s.Invoke(this.Parent.Parent.Parent, null);

            // A new record after closing keeps the next template click from changing the one just
            // designed, and rebinding shows the new record's values in the name and size editors.
            this.reportBase = TransactionableObject<CMReport>.Create();
            this.cMReportBindingSource.DataSource = this.reportBase;
        }

        private void StiDesigner_SavingReport(object sender, StiSavingObjectEventArgs e)
        {
            var designerControl = sender as StiDesignerControl;
            // Packs the layout open in the sending designer control into bytes on the record, so
            // the saved record holds the designer's latest state.
            this.reportBase.ReportByteArray = designerControl.Report.SavePackedReportToByteArray();
            // Save returns the saved object, which replaces the field so later saves and clicks
            // act on that instance.
            this.reportBase = this.reportBase.Save();
            WxMessageBox.Show("Report Saved");
        }

        /// <summary>
        /// Left empty; the binding source gets its data in PrebindControls and
        /// StiDesigner_ClosedDesigner instead.
        /// </summary>
        protected override void UpdateBindingSource(BindingSource src)
        {

        }

        private void buttonTemplate_Click(object sender, EventArgs e)
        {
            RptImageButton b = sender as RptImageButton;
            if (!string.IsNullOrEmpty(b.Tag.ToString()))
            {
                bool useDefaultOrientation = true;
                #region Get the report type from the Tag
                // E.g. "RFID:RFIDItemLabel" splits into section "RFID" and report type
                // "RFIDItemLabel".
                string[] sections = b.Tag.ToString().Split(':');
                string section = sections[0];
                string defaultRptType = sections[1];

                // Any report type containing "Label", such as "BinLabels" or "RFIDItemLabel",
                // marks the report as a label. The flag is set on every click, so it always
                // matches the template picked last.
                this.reportBase.IsLabel =
                    defaultRptType.IndexOf("Label", 0, StringComparison.CurrentCultureIgnoreCase) > -1;

                // A report type containing "BlankReport" lets the user pick the section in a
                // dialog. Cancel returns before any lookup, while OK replaces the tag's section
                // and clears useDefaultOrientation, which goes to the design command below.
                if (defaultRptType.IndexOf("BlankReport", 0, StringComparison.CurrentCultureIgnoreCase) > -1)
                {
                    SelectReportSectionDialog dlg = new SelectReportSectionDialog();
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        section = dlg.SelectedReportSection;
                        useDefaultOrientation = false;
                    }
                    else
                        return;
                }


                // Takes the first section whose name matches; section fills the {0} in the filter.
                var rptSection = Csla.WORMapper.WORMapperBusinessBase<ReportSection>.GetFirst(
                    "ReportSectionName = {0}", string.Empty, section);

                // IsLabel is already set when this throws, so a failed lookup leaves this click's
                // flag on the record.
                if (rptSection == null)
                    throw new Exception(string.Format("Report Section not found \"{0}\"", section));
            
                this.reportBase.ReportSection = rptSection.ReportSectionId;

                #endregion

                // If the record fails validation, the click ends without opening the designer or
                // showing a message.
                if (this.reportBase.IsValid)
                {
                    Stimulsoft.Report.StiReport rptComponent = new StiReport();
                    // The command builds the starting layout bytes from the record, report type
                    // and orientation flag. Loading them into a new StiReport, setting its
                    // connection and calling Design opens the designer whose events are handled
                    // above.
                    byte[] bArr = CommandWithArg<byte[], CMReport.DesignStiReportCommand, CMReport, string, bool>.
                        Execute(this.reportBase, defaultRptType, useDefaultOrientation);
                    rptComponent.Load(bArr);
                    CMReport.SetupStimulsoftConnection(rptComponent);
                    rptComponent.Design();
                }
            }
        }

        #region Component Designer generated code

        protected override void Dispose(Boolean disposing)
        {
            // The container owns both binding sources; child controls such as the layout control
            // are disposed by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the name editor, bound to ReportName, at the top left, the report template group
        /// on the left, and the label group on the right. The label group holds Width and Height
        /// spin editors bound to ReportLabelWidth and ReportLabelHeight. The binding source holds
        /// only the CMReport type until PrebindControls supplies an instance.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.cMReportBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.spinLabelHeight = new DevExpress.XtraEditors.SpinEdit();
            this.spinLabelWidth = new DevExpress.XtraEditors.SpinEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutReportTemplates = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutLabelSizeGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.imageButtonBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cMReportBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLabelHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLabelWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutReportTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutLabelSizeGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButtonBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.textEdit1);
            this.layoutControl1.Controls.Add(this.spinLabelHeight);
            this.layoutControl1.Controls.Add(this.spinLabelWidth);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(627, 460);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // textEdit1
            // 
            this.textEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.cMReportBindingSource, "ReportName", true));
            this.textEdit1.Location = new System.Drawing.Point(82, 12);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Size = new System.Drawing.Size(205, 20);
            this.textEdit1.StyleController = this.layoutControl1;
            this.textEdit1.TabIndex = 12;
            // 
            // cMReportBindingSource
            // 
            this.cMReportBindingSource.DataSource = typeof(ValviVik.CribMaster.BOL.Managers.ReportDesigner.CMReport);
            // 
            // spinLabelHeight
            // 
            this.spinLabelHeight.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.cMReportBindingSource, "ReportLabelHeight", true));
            this.spinLabelHeight.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinLabelHeight.Location = new System.Drawing.Point(497, 89);
            this.spinLabelHeight.Name = "spinLabelHeight";
            this.spinLabelHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinLabelHeight.Size = new System.Drawing.Size(50, 20);
            this.spinLabelHeight.StyleController = this.layoutControl1;
            this.spinLabelHeight.TabIndex = 9;
            // 
            // spinLabelWidth
            // 
            this.spinLabelWidth.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.cMReportBindingSource, "ReportLabelWidth", true));
            this.spinLabelWidth.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinLabelWidth.Location = new System.Drawing.Point(373, 89);
            this.spinLabelWidth.Name = "spinLabelWidth";
            this.spinLabelWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinLabelWidth.Size = new System.Drawing.Size(50, 20);
            this.spinLabelWidth.StyleController = this.layoutControl1;
            this.spinLabelWidth.TabIndex = 8;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutReportTemplates,
            this.layoutControlItem7,
            this.layoutLabelSizeGroup,
            this.emptySpaceItem4});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(627, 460);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutReportTemplates
            // 
            this.layoutReportTemplates.CaptionImage = global::ValviVik.CribMaster.UI.Properties.Resources.invoice_zoom_32;
            this.layoutReportTemplates.CustomizationFormText = "layoutControlGroup2";
            this.layoutReportTemplates.Location = new System.Drawing.Point(0, 24);
            this.layoutReportTemplates.Name = "layoutReportTemplates";
            this.layoutReportTemplates.Size = new System.Drawing.Size(279, 416);
            this.layoutReportTemplates.Text = "Report Templates";
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.textEdit1;
            this.layoutControlItem7.CustomizationFormText = "Report Name:";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(279, 24);
            this.layoutControlItem7.Text = "Report Name:";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(67, 13);
            // 
            // layoutLabelSizeGroup
            // 
            this.layoutLabelSizeGroup.CaptionImage = global::ValviVik.CribMaster.UI.Properties.Resources.barcode_32;
            this.layoutLabelSizeGroup.CustomizationFormText = "Label Templates";
            this.layoutLabelSizeGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem6,
            this.layoutControlItem5,
            this.emptySpaceItem1});
            this.layoutLabelSizeGroup.Location = new System.Drawing.Point(279, 24);
            this.layoutLabelSizeGroup.Name = "layoutLabelSizeGroup";
            this.layoutLabelSizeGroup.Size = new System.Drawing.Size(328, 416);
            this.layoutLabelSizeGroup.Text = "Label Templates";
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.spinLabelHeight;
            this.layoutControlItem6.CustomizationFormText = "Height";
            this.layoutControlItem6.Location = new System.Drawing.Point(124, 0);
            this.layoutControlItem6.MaxSize = new System.Drawing.Size(124, 24);
            this.layoutControlItem6.MinSize = new System.Drawing.Size(124, 24);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(124, 351);
            this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem6.Text = "Height";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(67, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.spinLabelWidth;
            this.layoutControlItem5.CustomizationFormText = "Width";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem5.MaxSize = new System.Drawing.Size(124, 24);
            this.layoutControlItem5.MinSize = new System.Drawing.Size(124, 24);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(124, 351);
            this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem5.Text = "Width";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(67, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(248, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(56, 351);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(279, 0);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(328, 24);
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // imageButtonBindingSource
            // 
            this.imageButtonBindingSource.DataSource = typeof(ValviVik.CribMaster.UI.Controls.ReportDesigner.RptImageButton);
            // 
            // ReportDesignerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "ReportDesignerControl";
            this.Size = new System.Drawing.Size(627, 460);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cMReportBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLabelHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLabelWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutReportTemplates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutLabelSizeGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButtonBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
