using System;
using System.Collections.Generic;
using Csla.WORMapper;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using Xunit;

namespace CslaWORMapper.Tests
{
	/// <summary>
	/// The server-mode list a grid pages through: counts with the SQL filter, reads rows page
	/// by page in the grid's sort order, and narrows to the grid's filter on top of its own.
	/// </summary>
	public class PagedListTests
	{
		private static PagedEditableRootListBase<Widget> GetSmallQuantities()
		{
			TestDatabase.EnsureCreated();
			return PagedEditableRootListBase<Widget>.Get("Widget.Qty < {0}", "Widget.WidgetNo", 5);
		}

		private static void Apply(PagedEditableRootListBase<Widget> list, CriteriaOperator filter, params ServerModeOrderDescriptor[] sort)
		{
			((IListServer)list).Apply(filter, sort, 0, new List<ServerModeSummaryDescriptor>(), new List<ServerModeSummaryDescriptor>());
		}

		[Fact]
		public void PagesThroughTheRowsInTheGridsOrder()
		{
			PagedEditableRootListBase<Widget> list = GetSmallQuantities();
			Apply(list, null, new ServerModeOrderDescriptor(new OperandProperty("WidgetNo"), true));

			Assert.Equal(125, list.Count);
			Assert.Equal(250, list[0].WidgetNo);
			Assert.Equal(51, list[99].WidgetNo);
			Assert.Equal(50, list[100].WidgetNo);
			Assert.Equal(1, list[124].WidgetNo);
			Assert.Null(list[125]);
		}

		[Fact]
		public void GridFilterNarrowsTheFixedFilter()
		{
			PagedEditableRootListBase<Widget> list = GetSmallQuantities();
			Apply(list, new FunctionOperator(FunctionOperatorType.StartsWith, new OperandProperty("Code"), new OperandValue("AB")));

			Assert.Equal(75, list.Count);
			Assert.Equal(2, list[0].WidgetNo);
			Assert.Equal("AB250", list[74].Code);
		}

		[Fact]
		public void RemovingASavedRowLowersTheCount()
		{
			TestDatabase.EnsureCreated();
			PagedEditableRootListBase<Widget> list = PagedEditableRootListBase<Widget>.Get("Widget.Qty = {0}", "Widget.WidgetNo", 9);
			Assert.Equal(25, list.Count);

			list.RemoveAt(0);

			Assert.Equal(24, list.Count);
			Assert.Equal(19, list[0].WidgetNo);
		}

		[Fact]
		public void UnmappedGridColumnAndUnknownDatabaseAreRefused()
		{
			PagedEditableRootListBase<Widget> list = GetSmallQuantities();

			ArgumentException column = Assert.Throws<ArgumentException>(() => Apply(list, new BinaryOperator("Colour", "red")));
			Assert.Contains("Colour", column.Message);
			InvalidOperationException database = Assert.Throws<InvalidOperationException>(() => Cfg.GetObjectSpace("WH"));
			Assert.Contains("WH", database.Message);
		}
	}
}
