/*
 * Edits a kit's extended user data: eighteen text fields and a template lookup, all bound through
 * extendUserDataBindingSource, with the field captions taken from the chosen template's labels.
 * PrebindControls fills the lookup with the template list first, so the bound TemplateID can show
 * as a name. UpdateBindingSource then points the inner binding source at the current KIT's
 * ExtendUserDataObject and sets the captions. The lookup's buttons clear the data, send template
 * commands through Dispatcher, or reload the list, and validating the lookup sets the captions
 * again.
 */
using System;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors.Controls;

using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Properties;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Forms;

namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls 
{
    public partial class KitExtendedDataControl : DelayedBindingControl 
    {
        WORMapperReadOnlyListBase<Template> _templateList;

        public KitExtendedDataControl ()
        {
            InitializeComponent ();
        }

        /// <summary>
        /// A null or empty text falls back to a numbered placeholder; for example, nIndex 7 with no
        /// label gives "No label 7".
        /// </summary>
        void LoadLabel (DevExpress.XtraLayout.LayoutItem li, string text, int nIndex)
        {
            if (!string.IsNullOrEmpty (text)) 
            {
                li.Text = text;
                return;
            }

            li.Text = string.Format ("No label {0}", nIndex);
        }

        /// <summary>
        /// Item N always gets LabelN, so a null template gives all eighteen items their placeholder
        /// captions.
        /// </summary>
        void LoadLabels (Template t)
        {
            LoadLabel (layoutItemData1, t == null ? string.Empty : t.Label1, 1);
            LoadLabel (layoutItemData2, t == null ? string.Empty : t.Label2, 2);
            LoadLabel (layoutItemData3, t == null ? string.Empty : t.Label3, 3);
            LoadLabel (layoutItemData4, t == null ? string.Empty : t.Label4, 4);
            LoadLabel (layoutItemData5, t == null ? string.Empty : t.Label5, 5);
            LoadLabel (layoutItemData6, t == null ? string.Empty : t.Label6, 6);
            LoadLabel (layoutItemData7, t == null ? string.Empty : t.Label7, 7);
            LoadLabel (layoutItemData8, t == null ? string.Empty : t.Label8, 8);
            LoadLabel (layoutItemData9, t == null ? string.Empty : t.Label9, 9);
            LoadLabel (layoutItemData10, t == null ? string.Empty : t.Label10, 10);
            LoadLabel (layoutItemData11, t == null ? string.Empty : t.Label11, 11);
            LoadLabel (layoutItemData12, t == null ? string.Empty : t.Label12, 12);
            LoadLabel (layoutItemData13, t == null ? string.Empty : t.Label13, 13);
            LoadLabel (layoutItemData14, t == null ? string.Empty : t.Label14, 14);
            LoadLabel (layoutItemData15, t == null ? string.Empty : t.Label15, 15);
            LoadLabel (layoutItemData16, t == null ? string.Empty : t.Label16, 16);
            LoadLabel (layoutItemData17, t == null ? string.Empty : t.Label17, 17);
            LoadLabel (layoutItemData18, t == null ? string.Empty : t.Label18, 18);
        }

        protected override void PrebindControls () 
        { 
            LoadTemplateList ();
        }

        void LoadTemplateList ()
        {
            // Replaces the cached list; the lookup and the Redo branch both read this same
            // instance.
            _templateList = Template.GetReadOnlyList (string.Empty);
            templateIDLookUpEdit.Properties.DataSource = _templateList;
        }

        protected override void UpdateBindingSource (BindingSource src)
        {
            // When the current item is not a KIT, nothing changes, and the earlier data source and
            // captions stay.
            KIT k = src.Current as KIT;
            if (k != null)
            {
                extendUserDataBindingSource.DataSource = k.ExtendUserDataObject;
                // A kit with no ExtendUserDataObject, or with no template, gets placeholder
                // captions.
                Template t = k.ExtendUserDataObject == null ? null : k.ExtendUserDataObject.TemplateObject;
                LoadLabels (t);
            }
        }

        void templateIDLookUpEdit_Properties_ButtonClick (object sender, ButtonPressedEventArgs e)
        {
            // No button does anything unless an ExtendUserData is current.
            ExtendUserData eud = extendUserDataBindingSource.Current as ExtendUserData;
            if (eud != null)
            {
                switch (e.Button.Kind)
                {
                    case ButtonPredefines.Delete:
                        // Data is cleared only after the user confirms with OK, and the captions
                        // are then reset to placeholders.
                        if (DialogResult.OK == WxMessageBox.Show (Resources.IDS_DELETEALLOFTHEUSERDEFINEDDATA, 
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                        {
                            eud.Clear ();
                            LoadLabels (null);
                        }
                        break;
                    case ButtonPredefines.Glyph:
                        // Glyph opens the property page for the current template, Plus creates a
                        // template and Minus deletes the current one, all through Dispatcher.
                        Dispatcher.ExecuteCommand ("PropertyPage", this, eud.TemplateObject);
                        break;
                    case ButtonPredefines.Plus:
                        Dispatcher.ExecuteCommand ("NewObject:" + typeof (Template).Name, this);
                        break;
                    case ButtonPredefines.Minus:
                        Dispatcher.ExecuteCommand ("DeleteObjectRecord", this, eud.TemplateObject);
                        break;
                    case ButtonPredefines.Redo:
                        // Reloads the list so that template changes made elsewhere appear, then
                        // takes the captions from the template whose key matches the editor's
                        // current value.
                        LoadTemplateList ();
                        Template t = _templateList.FindKey (templateIDLookUpEdit.EditValue);
                        LoadLabels (t);
                        break;
                }
            }
        }

        /// <summary>
        /// Runs after validation, when the default OnValidation binding has written the lookup's
        /// value back, so the captions follow the newly picked template.
        /// </summary>
        void templateIDLookUpEdit_Validated (object sender, EventArgs e)
        {
            ExtendUserData eud = extendUserDataBindingSource.DataSource as ExtendUserData;
            Template t = eud == null ? null : eud.TemplateObject;
            LoadLabels (t);
        }
    }
}
