using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ExceptionHelper = ValviVik.CribMaster.Util.ExceptionHelper;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The referential integrity rule list, opened by the Dispatcher as a tabbed page: every rule
    /// of the mapped tables (ReferentialIntegrityRules, with the custom rules), the referencing
    /// table and column, the table and column it refers to, and what a delete or rename does.
    /// </summary>
    public class ReferentialIntegrityListControl : DelayedBindingControl
    {
        private readonly ListView resultListView = new ListView();

        public ReferentialIntegrityListControl()
        {
            resultListView.View = View.Details;
            resultListView.FullRowSelect = true;
            resultListView.Dock = DockStyle.Fill;
            resultListView.Columns.Add("Table", 180);
            resultListView.Columns.Add("Column", 160);
            resultListView.Columns.Add("References", 220);
            resultListView.Columns.Add("Rule", 260);
            resultListView.Columns.Add("Condition", 200);
            Controls.Add(resultListView);
            Size = new Size(640, 420);
        }

        protected override void PrebindControls()
        {
            resultListView.Items.Clear();
            foreach (string typeName in DatabaseHelper.GetMappedEntityTypes("Base").OrderBy(n => n.Substring(n.LastIndexOf('.') + 1)))
            {
                string tableName = typeName.Substring(typeName.LastIndexOf('.') + 1);
                System.Collections.Generic.List<ReferentialIntegrityRule> rules;
                try
                {
                    rules = ReferentialIntegrityRules.GetRules(tableName, true);
                }
                catch (Exception x)
                {
                    // A table whose rules cannot be read is listed with the reason.
                    resultListView.Items.Add(new ListViewItem(new[] { string.Empty, string.Empty, tableName, "Rules not read", ExceptionHelper.GetInnermostMessage(x) }) { ForeColor = Color.Red });
                    continue;
                }
                foreach (ReferentialIntegrityRule rule in rules)
                {
                    resultListView.Items.Add(new ListViewItem(new[] { rule.ForeignKeyTable, rule.FirstForeignColumnName, rule.PrimaryKeyTable + "." + rule.DisplayPrimaryColumn, rule.Flags.ToString(), rule.Condition ?? string.Empty }) { Tag = rule });
                }
            }
        }
    }
}
