using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Forms;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>System Options values, the explorer's clicks and the RFID capture form (needs a display: xvfb-run -a).</summary>
    public class AdministrationTests
    {
        /// <summary>Raises a protected event method of a control as the user's key or mouse does.</summary>
        private static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// System Options > Configuration: typing on a setting's row opens its value cell, Return
        /// writes the GlobalSettings row, and the tree opened again shows the new value.
        /// </summary>
        [Fact]
        public void AnOptionValueTypedIsWrittenAndShownOnReopening()
        {
            TestDatabase.Execute("INSERT OR REPLACE INTO GlobalSettings (KeyName, String) VALUES ('I47_Greeting', 'Hello')");
            using (var form = new Form())
            {
                var options = new OptionTreeControl { Dock = DockStyle.Fill, CategoryType = OptionManager.CategoryType.GeneralSetting };
                form.Controls.Add(options);
                form.Show();
                var tree = (TreeList)PurchasingTests.Field(options, "treeList");
                tree.FocusedNode = tree.FindNodeByFieldValue("Name", "Greeting");
                Raise(tree.Controls.OfType<TreeView>().Single(), "OnKeyPress", new KeyPressEventArgs('H'));
                var editor = (DevExpress.XtraEditors.TextEdit)tree.ActiveEditor;
                editor.MaskBox.AppendText("i there");
                Raise(editor.MaskBox, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            }
            Assert.Equal("Hi there", TestDatabase.Scalar("SELECT String FROM GlobalSettings WHERE KeyName = 'I47_Greeting'"));
            using (var options = new OptionTreeControl { CategoryType = OptionManager.CategoryType.GeneralSetting })
            {
                var tree = (TreeList)PurchasingTests.Field(options, "treeList");
                Assert.Equal("Hi there", tree.FindNodeByFieldValue("Name", "Greeting").GetValue("Value"));
            }
        }

        /// <summary>
        /// The explorer: a click on a row runs that row's list command (which meets the licence
        /// check), not the row selected before; a click on a +/- glyph only collapses its node.
        /// </summary>
        [Fact]
        public void AnExplorerClickRunsTheNodeClickedAndAGlyphOnlyCollapses()
        {
            TestDatabase.EnsureCreated();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            using (var form = new Form { ClientSize = new Size(300, 500) })
            {
                var explorer = new Explorer { Dock = DockStyle.Fill };
                form.Controls.Add(explorer);
                form.Show();
                var tree = (TreeList)PurchasingTests.Field(explorer, "treeList1");
                var view = tree.Controls.OfType<TreeView>().Single();
                Func<string, TreeNode> row = text => Flatten(view.Nodes).Single(n => n.Text == text);
                // the button pressed and let go on the row, as the window system sends them
                Action<Point> click = p =>
                {
                    foreach (int message in new[] { 0x201, 0x202 })
                        typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { Message.Create(view.Handle, message, (IntPtr)(0x202 - message), (IntPtr)((p.Y << 16) | p.X)) });
                };
                tree.FocusedNode = tree.FindNode(n => (n.Tag as Explorer.ExplorerNode)?.ViewName == "ItemObjectList");

                string ran = null;
                bool held = true; // a click made while the screen opens goes where it was made
                view.Click += (s, e) => held = view.Capture;
                InventoryMaintenanceTests.AnswerDialogs(() => click(row("Suppliers").Bounds.Location + new Size(5, 5)), f =>
                {
                    ran = ((Explorer.ExplorerNode)tree.FocusedNode.Tag).ViewName;
                    f.DialogResult = DialogResult.Cancel;
                    return f is LicenseNotificationForm;
                });
                Assert.Equal("SupplierObjectList", ran);
                Assert.False(held);

                TreeNode purchasing = row("Purchasing");
                int y = purchasing.Bounds.Y + 5, glyph = Enumerable.Range(0, purchasing.Bounds.X).First(x => view.HitTest(x, y).Location == TreeViewHitTestLocations.PlusMinus);
                bool asked = false;
                InventoryMaintenanceTests.AnswerDialogs(() => click(new Point(glyph + 2, y)), f => asked = true);
                Assert.False(asked);
                Assert.False(purchasing.IsExpanded);
            }
        }

        private static System.Collections.Generic.IEnumerable<TreeNode> Flatten(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Flatten(n.Nodes)));
        }

        /// <summary>
        /// Assign RFID Tag on a bin: the capture form shows its whole control, and a tag read is
        /// listed and, with Assign Tags, saved to the bin.
        /// </summary>
        [Fact]
        public void TheCaptureFormShowsItsWholeControlAndAssignsATagToTheBin()
        {
            const string tag = "E20000000000000000004701";
            TestDatabase.Execute("INSERT OR REPLACE INTO STATION (CribBin, Crib, Bin) VALUES ('1-I47', 1, 'I47')");
            STATION bin = STATION.Get("1-I47");

            bool whole = false;
            string listed = null;
            InventoryMaintenanceTests.AnswerDialogs(() => Dispatcher.CommandTable["AssignRFIDTags"].Invoke(null, bin), form =>
            {
                var capture = form as RFIDTagCaptureForm;
                if (capture == null)
                    return false;
                var assign = (Button)PurchasingTests.Field(capture.RFIDTagCaptureControl, "assignTagsButton");
                whole = capture.ClientRectangle.Contains(capture.RectangleToClient(assign.RectangleToScreen(assign.ClientRectangle)));
                RFIDTagTests.Scan("/" + tag);
                listed = ((Control)PurchasingTests.Field(capture.RFIDTagCaptureControl, "tagInfoEdit")).Text;
                form.BeginInvoke((Action)assign.PerformClick);
                return true;
            });

            Assert.True(whole);
            Assert.Contains(tag, listed);
            Assert.Equal("1-I47", TestDatabase.Scalar("SELECT CribBin FROM RFID WHERE RFID = @p0", tag));
        }
    }
}
