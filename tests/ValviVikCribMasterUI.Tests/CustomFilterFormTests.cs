using System.Collections.Generic;
using System.Reflection;
using DevExpress.Data.Filtering;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Util;
using Xunit;
using static ValviVikCribMasterUI.Tests.LayoutTests;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>The text search of a grid's filter dialog.</summary>
    public class CustomFilterFormTests
    {
        public class Row { public string Name { get; set; } }

        /// <summary>A grid whose forms use the default look and feel still offers its text columns, so a text search builds a filter.</summary>
        [Fact]
        public void TheTextSearchOfAGridWhoseFormsUseTheDefaultLookAndFeelBuildsAFilter()
        {
            using (var grid = new WxGrid { FormsUseDefaultLookAndFeel = true })
            {
                var view = new WxGridView(grid);
                grid.MainView = view;
                grid.DataSource = new List<Row> { new Row { Name = "red bolt" } };
                using (var form = new CustomFilterForm(new DevExpress.XtraEditors.Filtering.FilterColumnCollection(), null, grid.LookAndFeel, view, null))
                {
                    ((DevExpress.XtraEditors.MRUEdit)Field(form, "mruEdit1")).Text = "bolt";
                    var criteria = (CriteriaOperator)typeof(CustomFilterForm).GetMethod("GetCustomCriteria", BindingFlags.Instance | BindingFlags.NonPublic, null, new System.Type[0], null).Invoke(form, null);
                    Assert.Equal("[Name] Like '%bolt%'", CriteriaOperator.ToString(criteria));
                }
            }
        }
    }
}
