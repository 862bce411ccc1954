using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using ValviVik.CribMaster.Localization;
using Xunit;

namespace ValviVikCribMasterLocalization.Tests
{
    public class MultiLanguageHelperTests : IDisposable
    {
        private readonly CultureInfo _ui = Thread.CurrentThread.CurrentUICulture;
        private readonly CultureInfo _culture = Thread.CurrentThread.CurrentCulture;

        public MultiLanguageHelperTests()
        {
            FrenchKeywords.Install();
            MultiLanguageHelper.SetUICulture(new CultureInfo("en-US"));
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentUICulture = _ui;
            Thread.CurrentThread.CurrentCulture = _culture;
        }

        [Fact]
        public void TranslatesAScreenIntoTheUsersLanguage()
        {
            var screen = new UserControl();
            var back = new Label { Text = "Back" };
            var named = new Label { Name = "Cancel", Text = "Cancel" };
            var panel = new Panel();
            var cancel = new Button { Text = "Cancel" };
            var unknown = new Label { Text = "Serial 12345" };
            panel.Controls.Add(cancel);
            var layout = new LayoutControl();
            LayoutControlItem itemsOut = layout.AddItem("Items Out", new TextBox());
            var grid = new GridControl();
            var view = new GridView(grid);
            grid.MainView = view;
            var qty = view.Columns.AddVisible("Quantity");
            qty.Caption = "Qty";
            screen.Controls.AddRange(new Control[] { back, named, panel, unknown, layout, grid });

            MultiLanguageHelper.SetUICulture("fr");
            Assert.Equal("fr-FR", Thread.CurrentThread.CurrentUICulture.Name);
            Assert.Equal("fr-FR", Thread.CurrentThread.CurrentCulture.Name);

            MultiLanguageHelper.Translate(screen);
            Assert.Equal("Retour", back.Text);
            Assert.Equal("Annuler", cancel.Text);
            Assert.Equal("Cancel", named.Text);          // a caption equal to its control's name is a designer default
            Assert.Equal("Serial 12345", unknown.Text);
            Assert.Equal("Articles sortis", itemsOut.Text);
            Assert.Equal("Qté", qty.Caption);

            // bar captions are wrapped to 8 characters a line
            var bars = new BarManager();
            var barItem = new BarButtonItem(bars, "Items Out");
            MultiLanguageHelper.Translate(bars);
            Assert.Equal("Articles\nsortis", barItem.Caption);
            Assert.Equal("Saisir le mot de passe", MultiLanguageHelper.Translate("Enter Password"));

            // captions are written in US English: nothing to do there
            MultiLanguageHelper.SetUICulture("en-US");
            var english = new Label { Text = "Keywrds" };
            MultiLanguageHelper.Translate(english);
            Assert.Equal("Keywrds", english.Text);
            Assert.Equal("Keywrds", MultiLanguageHelper.Translate("Keywrds"));
        }

        [Fact]
        public void CaptionsTranslatedAfterABarManagerAreNotWrapped()
        {
            var bars = new BarManager();
            new BarButtonItem(bars, "Items Out");
            var label = new Label { Text = "Items Out" };

            MultiLanguageHelper.SetUICulture("fr");
            MultiLanguageHelper.Translate(bars);
            MultiLanguageHelper.Translate(label);
            Assert.Equal("Articles sortis", label.Text);
        }

        [Fact]
        public void ControlModeAppliesTheNamedResourcesToEverySibling()
        {
            var screen = new UserControl();
            var panel = new Panel();
            var first = new Label { Name = "lblFirst", Text = "First" };
            var second = new Label { Name = "lblSecond", Text = "2nd" };
            panel.Controls.AddRange(new Control[] { first, second });
            screen.Controls.Add(panel);

            MultiLanguageHelper.SetUICulture("fr");
            MultiLanguageHelper.Translate(screen, MultiLanguageHelper.TranslationMode.Control);
            Assert.Equal("Premier", first.Text);
            Assert.Equal("Second", second.Text);
        }

        [Fact]
        public void ControlModeLocalizesLayoutItemsAfterANestedGroup()
        {
            var layout = new LayoutControl();
            layout.Root.AddGroup("Nested").Name = "grpNested";
            LayoutControlItem after = layout.AddItem("After", new TextBox());
            after.Name = "lciAfter";

            MultiLanguageHelper.SetUICulture("fr");
            MultiLanguageHelper.Translate(layout.Root, MultiLanguageHelper.TranslationMode.Control);
            Assert.Equal("Après", after.Text);
        }

        [Fact]
        public void LocalizeFindsKeysInCaptionsAndWrapsLongText()
        {
            // the key is the caption without spaces and punctuation, found regardless of case
            Assert.Equal("Keywords", MultiLanguageHelper.Localize("keywrds", 0));
            Assert.Equal("No Match Found", MultiLanguageHelper.Localize("No_Match_Found!", 0));
            // combined captions are looked up part by part
            Assert.Equal("Enter text:Keywords", MultiLanguageHelper.Localize("Entertext:Keywrds", 0));
            Assert.Equal("Nothing Known", MultiLanguageHelper.Localize("Nothing Known", 0));
            Assert.Equal("Employee\nID Not\nFound", MultiLanguageHelper.Localize("Employee ID Not Found", 8));
            Assert.Equal("Part\nNumber\nHere", MultiLanguageHelper.Wrap("Part Number Here", 8));
            Assert.Equal("Short", MultiLanguageHelper.Wrap("Short", 8));
        }

        [Fact]
        public void FindsTheKeyOfAText()
        {
            Assert.Equal("Keywrds", MultiLanguageHelper.GetResxNameByValue("KEYWORDS"));
            Assert.Equal("Adjust_Mode", MultiLanguageHelper.GetResxNameByValue("Adjust Mode"));   // a message, not a keyword
            Assert.Equal(string.Empty, MultiLanguageHelper.GetResxNameByValue("no such text"));
            Assert.Equal("Adjust Mode", MultiLanguageHelper.GetValue("Adjust_Mode"));
            Assert.Null(MultiLanguageHelper.GetValue("NoSuchKey"));
        }

        [Fact]
        public void SetUICultureAcceptsLanguageCodesAndIgnoresUnknownNames()
        {
            MultiLanguageHelper.SetUICulture("de");
            Assert.Equal("de-DE", Thread.CurrentThread.CurrentUICulture.Name);

            MultiLanguageHelper.SetUICulture("qq");
            Assert.Equal("en-US", Thread.CurrentThread.CurrentUICulture.Name);

            MultiLanguageHelper.SetUICulture("fr-FR");
            MultiLanguageHelper.SetUICulture("no-such-culture-name");
            Assert.Equal("fr-FR", Thread.CurrentThread.CurrentUICulture.Name);
        }

        [Fact]
        public void ParseFolderReportsCaptionsWithoutAKeyword()
        {
            string root = Path.Combine(Path.GetTempPath(), "l10n-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "Screens"));
            File.WriteAllLines(Path.Combine(root, "Main.cs"), new[]
            {
                "this.label1.Text = \"Keywrds\";",
                "this.button1.Text = \"Reorder Tools\";",
                "var note = \"Not a caption\";",
            });
            File.WriteAllLines(Path.Combine(root, "Screens", "Issue.Designer.cs"), new[]
            {
                "this.barButtonItem1.Caption = \"Scan Again\";",
                "this.groupBox1.Text = \"Skipped Group\";",
            });
            File.WriteAllText(Path.Combine(root, "Screens", "notes.txt"), "label.Text = \"Ignored Text\"");

            var log = new StringWriter();
            var listener = new TextWriterTraceListener(log);
            Trace.Listeners.Add(listener);
            try
            {
                MultiLanguageHelper.ParseFolder(root, "*.cs", "button|label|barButton");
            }
            finally
            {
                Trace.Listeners.Remove(listener);
                Directory.Delete(root, true);
            }
            string found = log.ToString();
            Assert.Contains("Reorder Tools", found);
            Assert.Contains("Scan Again", found);
            Assert.DoesNotContain("Keywrds", found);
            Assert.DoesNotContain("Not a caption", found);
            Assert.DoesNotContain("Skipped Group", found);
            Assert.DoesNotContain("Ignored Text", found);
        }
    }
}
