/*
 * Builds a two-column editor table from each property of Properties.Settings that carries a
 * DefaultSettingValueAttribute. Each text editor starts with that default, and when the INI file
 * exists it is overwritten with the value INISettingsProvider reads for the same property
 * collection. Editors are named after their settings, so both the load loop and Finish find them
 * in _table.Controls by name. Finish turns the editor texts back into a value collection, passes
 * it to INISettingsProvider.SavePropertiesToFile and closes the hosting form.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ACAB
{
    /// <summary>
    /// The page of the setup wizard: one editor per ACAB setting, filled from ACAB.ini when it
    /// exists (else the setting's default); Finish writes them to ACAB.ini and closes the form.
    /// </summary>
    public class ACABSetupWizardControl : XtraUserControl
    {
        private readonly TableLayoutPanel _table = new TableLayoutPanel();
        /// <summary>
        /// Filled once in the constructor, this collection decides which settings are read and
        /// saved; Finish walks it, not the table's controls.
        /// </summary>
        private readonly SettingsPropertyCollection _properties = new SettingsPropertyCollection();

        public ACABSetupWizardControl()
        {
            _table.Dock = DockStyle.Fill;
            _table.ColumnCount = 2;
            _table.AutoScroll = true;

            foreach (PropertyInfo info in typeof(Properties.Settings).GetProperties()
                .Where(p => p.IsDefined(typeof(DefaultSettingValueAttribute), false)))
            {
                SettingsProperty property = new SettingsProperty(info.Name)
                {
                    PropertyType = info.PropertyType,
                    DefaultValue = ((DefaultSettingValueAttribute)info.GetCustomAttributes(typeof(DefaultSettingValueAttribute), false)[0]).Value
                };
                _properties.Add(property);

                TextEdit editor = new TextEdit { Name = info.Name, Dock = DockStyle.Fill };
                // DefaultSettingValueAttribute.Value is text, e.g. "30" for HandshakeInterval, so
                // int and bool settings also start as plain strings.
                editor.Text = (string)property.DefaultValue;
                // With two columns, adding the label before its editor puts the label in column 0
                // and the editor in column 1 of the same row.
                _table.Controls.Add(new LabelControl { Text = info.Name, AutoSize = true });
                _table.Controls.Add(editor);
            }

            if (File.Exists(INISettingsProvider.SettingsFilename()))
            {
                foreach (SettingsPropertyValue value in new INISettingsProvider().GetPropertyValues(null, _properties))
                {
                    // The lookup by value.Name works because each editor's Name equals its
                    // setting's name; Convert.ToString turns a typed value, such as an int, back
                    // into text.
                    _table.Controls[value.Name].Text = Convert.ToString(value.PropertyValue);
                }
            }

            SimpleButton finish = new SimpleButton { Text = "Finish", Dock = DockStyle.Bottom };
            finish.Click += (sender, e) => Finish();

            Controls.Add(_table);
            Controls.Add(finish);
        }

        /// <summary>
        /// Saves every edited value into ACAB.ini and closes the wizard.
        /// </summary>
        public void Finish()
        {
            SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();
            foreach (SettingsProperty property in _properties)
            {
                // No parsing or validation happens here: whatever text is typed, e.g. "abc" for
                // ATRPortTalking, is passed on as is.
                values.Add(new SettingsPropertyValue(property) { PropertyValue = _table.Controls[property.Name].Text });
            }
            INISettingsProvider.SavePropertiesToFile(values);

            // FindForm returns null when the control is not on a form; the values are still saved,
            // but nothing is closed.
            Form form = FindForm();
            if (form != null)
                form.Close();
        }
    }
}
