/*
 * Lets the user pick an inventory item, edit its item info and then its supplier info, and save
 * the item. Both edit controls are wired to the chooser control's ItemBindingSource, so they edit
 * whatever item is current in the chooser. The wizard opens on the chooser page and needs a
 * selection before Next is enabled. Next and Prev clicks retitle the pages, switch the Next label
 * between Next and Finish, and save or leave for the setup screen.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using ValviVik.CribMaster.Data;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls;
using ValviVik.CribMaster.BOL;
using ValviVik.ATR.Data;
using ValviVik.ATR.Controls.Screens;

namespace ValviVik.ATR.Controls.Wizards.ItemWizard
{
	public class EditItemWizard : UserControl

	{
			#region Members

			private System.ComponentModel.IContainer components;
			private DevExpress.XtraWizard.WizardControl wizardControl1;
			private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
			private DevExpress.XtraWizard.WizardPage editItemInfoPage;
			private ItemEditControl itemEditControl1;
			private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
			private DevExpress.XtraWizard.WizardPage editItemSupplierPage;
			private ItemEditControl itemEditControl2;
			private DevExpress.XtraWizard.WizardPage itemChooserPage;
			private ItemChooserControl itemChooserControl1;

			#endregion

			#region Construction       

				public EditItemWizard()
				{
					InitializeComponent();
					UIController.Global.UseTimeout = false;
					// Wiring is skipped in the designer; at runtime both edit controls share one
					// binding source, so the info and supplier pages act on the same current item.
					if (!DesignMode)
					{
						itemEditControl1.SetupItemInfoControl(ItemEditControl.EditType.Edit, itemChooserControl1.ItemBindingSource);
						itemEditControl2.SetupItemInfoControl(ItemEditControl.EditType.Supplier, itemChooserControl1.ItemBindingSource);
						// The chooser page starts with AllowNext false; any change of the current
						// item enables Next, and nothing here disables it again.
						itemChooserControl1.ItemBindingSource.CurrentChanged += (s, e) => itemChooserPage.AllowNext = true;
					}
					// The welcome page comes first in Pages, so this skips it.
					wizardControl1.SelectedPage = itemChooserPage;
				}
			#endregion

			
			private void wizardControl1_CancelClick(object sender, CancelEventArgs e)
			{
				UIController.Global.SwitchScreens(typeof(ATRSetupModeScreen));
			}

			private void wizardControl1_NextClick(object sender, WizardCommandButtonClickEventArgs e)
			{
				// From the info page the next page is the supplier page, the last step before
				// saving, so the button reads Finish there.
				if (e.Page == editItemInfoPage)
				{
					wizardControl1.NextText = "&Finish";
					return;
				}
				if (e.Page == editItemSupplierPage)
				{
					// Marking the click handled keeps the wizard on this page, so the completion
					// page is never shown. If the current object is not an INVENTRY or
					// OnWarningOrError returns false, nothing is saved and the user stays here.
					e.Handled = true;
					if (!(itemChooserControl1.ItemBindingSource.Current is INVENTRY changed)) return;
					if (ATRLiteManager.Global.OnWarningOrError(changed))
					{
						changed.Save();
						UIController.Global.SwitchScreens(typeof(ATRSetupModeScreen));
					}
				}
				else if (e.Page == itemChooserPage)
				{
					if (itemChooserControl1.ItemBindingSource.Current is INVENTRY inv)
					{
						// Both edit pages are titled with the chosen item's number.
						editItemInfoPage.Text = editItemSupplierPage.Text = inv.ItemNumber;
						editItemInfoPage.DescriptionText = $@"Edit info for item {inv.ItemNumber}";
						editItemSupplierPage.DescriptionText = $@"Edit supplier info for item {inv.ItemNumber}. Press Finish to save.";
					}
				}
			}

			private void wizardControl1_PrevClick(object sender, WizardCommandButtonClickEventArgs e)
			{
				if (e.Page == editItemSupplierPage)
				{
					// Undoes the Finish label set when the info page was left.
					wizardControl1.NextText = "&Next >";
					return;
				}
				// Going back from the chooser page leaves the wizard for the setup screen.
				if (e.Page == itemChooserPage)
				{
					UIController.Global.SwitchScreens(typeof(ATRSetupModeScreen));
				}
			}

			protected override void Dispose(bool disposing)
			{
				if (disposing && (components != null))
				{
					components.Dispose();
				}
				base.Dispose(disposing);
			}

			private void InitializeComponent()
			{
				this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
				this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
				this.editItemInfoPage = new DevExpress.XtraWizard.WizardPage();
				this.itemEditControl1 = new ItemEditControl();
				this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
				this.editItemSupplierPage = new DevExpress.XtraWizard.WizardPage();
				this.itemEditControl2 = new ItemEditControl();
				this.itemChooserPage = new DevExpress.XtraWizard.WizardPage();
				this.itemChooserControl1 = new ItemChooserControl();
				((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
				this.wizardControl1.SuspendLayout();
				this.editItemInfoPage.SuspendLayout();
				this.editItemSupplierPage.SuspendLayout();
				this.itemChooserPage.SuspendLayout();
				this.SuspendLayout();
				// 
				// wizardControl1
				// 
				this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
				this.wizardControl1.Controls.Add(this.editItemInfoPage);
				this.wizardControl1.Controls.Add(this.completionWizardPage1);
				this.wizardControl1.Controls.Add(this.editItemSupplierPage);
				this.wizardControl1.Controls.Add(this.itemChooserPage);
				this.wizardControl1.Name = "wizardControl1";
				this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
					this.welcomeWizardPage1,
					this.itemChooserPage,
					this.editItemInfoPage,
					this.editItemSupplierPage,
					this.completionWizardPage1});
				this.wizardControl1.UseCancelButton = false;
				this.wizardControl1.CancelClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_CancelClick);
				this.wizardControl1.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl1_NextClick);
				this.wizardControl1.PrevClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl1_PrevClick);
				// 
				// welcomeWizardPage1
				// 
				this.welcomeWizardPage1.Name = "welcomeWizardPage1";
				this.welcomeWizardPage1.Size = new System.Drawing.Size(326, 311);
				// 
				// editItemInfoPage
				// 
				this.editItemInfoPage.Controls.Add(this.itemEditControl1);
				this.editItemInfoPage.Name = "editItemInfoPage";
				this.editItemInfoPage.Size = new System.Drawing.Size(511, 299);
				// 
				// itemEditControl1
				// 
				this.itemEditControl1.Dock = System.Windows.Forms.DockStyle.Fill;
				this.itemEditControl1.Location = new System.Drawing.Point(0, 0);
				this.itemEditControl1.Name = "itemEditControl1";
				this.itemEditControl1.Size = new System.Drawing.Size(511, 299);
				this.itemEditControl1.TabIndex = 0;
				// 
				// completionWizardPage1
				// 
				this.completionWizardPage1.Name = "completionWizardPage1";
				this.completionWizardPage1.Size = new System.Drawing.Size(326, 311);
				// 
				// editItemSupplierPage
				// 
				this.editItemSupplierPage.Controls.Add(this.itemEditControl2);
				this.editItemSupplierPage.Name = "editItemSupplierPage";
				this.editItemSupplierPage.Size = new System.Drawing.Size(511, 299);
				// 
				// itemEditControl2
				// 
				this.itemEditControl2.Dock = System.Windows.Forms.DockStyle.Fill;
				this.itemEditControl2.Location = new System.Drawing.Point(0, 0);
				this.itemEditControl2.Name = "itemEditControl2";
				this.itemEditControl2.Size = new System.Drawing.Size(511, 299);
				this.itemEditControl2.TabIndex = 0;
				// 
				// itemChooserPage
				// 
				this.itemChooserPage.AllowBack = false;
				this.itemChooserPage.AllowNext = false;
				this.itemChooserPage.Controls.Add(this.itemChooserControl1);
				this.itemChooserPage.DescriptionText = "Press the Search button to search for an item to edit";
				this.itemChooserPage.Name = "itemChooserPage";
				this.itemChooserPage.Size = new System.Drawing.Size(511, 299);
				this.itemChooserPage.Text = "Search for an Item";
				// 
				// itemChooserControl1
				// 
				this.itemChooserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
				this.itemChooserControl1.Location = new System.Drawing.Point(0, 0);
				this.itemChooserControl1.Name = "itemChooserControl1";
				this.itemChooserControl1.Size = new System.Drawing.Size(511, 299);
				this.itemChooserControl1.TabIndex = 0;
				// 
				// EditItemWizard
				// 
				this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.Controls.Add(this.wizardControl1);
				this.Name = "EditItemWizard";
				this.Size = new System.Drawing.Size(543, 444);
				((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
				this.wizardControl1.ResumeLayout(false);
				this.editItemInfoPage.ResumeLayout(false);
				this.editItemSupplierPage.ResumeLayout(false);
				this.itemChooserPage.ResumeLayout(false);
				this.ResumeLayout(false);
			}
	}
}
