using System;
using System.Collections.Generic;
using System.Data.SQLite;
using Csla.WORMapper;
using DevExpress.Data.Filtering;
using Xunit;

namespace CslaWORMapper.Tests
{
	/// <summary>
	/// A DevExpress grid filter becomes a parameterised SQL where clause (SQLHelper), which
	/// SQLFilterBuilder turns into the native SQL the database runs.
	/// </summary>
	public class GridFilterToSqlTests
	{
		private static string Column(string propertyName)
		{
			return "Widget." + propertyName;
		}

		private static List<string> SelectNames(SQLFilterBuilder where)
		{
			TestDatabase.EnsureCreated();
			var names = new List<string>();
			using (var connection = new SQLiteConnection(TestDatabase.ConnectionString))
			{
				connection.Open();
				using (var command = new SQLiteCommand("SELECT Name FROM Widget WHERE " + where.ToString() + " ORDER BY WidgetNo", connection))
				using (var reader = command.ExecuteReader())
				{
					while (reader.Read())
						names.Add(reader.GetString(0));
				}
			}
			return names;
		}

		[Fact]
		public void GridFilterSelectsTheRowsItNames()
		{
			CriteriaOperator filter = CriteriaOperator.And(
				new FunctionOperator(FunctionOperatorType.StartsWith, new OperandProperty("Code"), new OperandValue("AB")),
				new BinaryOperator("Qty", 8, BinaryOperatorType.GreaterOrEqual),
				new BinaryOperator("WidgetNo", 100, BinaryOperatorType.Less));

			object[] parameters;
			string sql = SQLHelper.SQLLegacyToStringWithParametersProcessor.ToString(filter, Column, 0, out parameters);

			Assert.Equal(new object[] { "AB%", 8, 100 }, parameters);
			Assert.DoesNotContain("AB", sql);
			Assert.Equal(new[] { "W008", "W018", "W028", "W038", "W048", "W058", "W068", "W078", "W088", "W098" },
				SelectNames(new SQLFilterBuilder(sql, parameters)));
		}

		[Fact]
		public void EqualsFilterMatchesTextWithAQuote()
		{
			object[] parameters;
			string sql = SQLHelper.SQLLegacyToStringWithParametersProcessor.ToString(new BinaryOperator("Name", "O'Hara"), Column, 0, out parameters);

			Assert.Equal(new[] { "O'Hara" }, SelectNames(new SQLFilterBuilder(sql, parameters)));
		}

		[Fact]
		public void EqualsFilterComparingTwoPropertiesSelectsTheRows()
		{
			object[] parameters;
			string sql = SQLHelper.SQLLegacyToStringWithParametersProcessor.ToString(new BinaryOperator(new OperandProperty("Qty"), new OperandProperty("WidgetNo"), BinaryOperatorType.Equal), Column, 0, out parameters);

			Assert.Equal(new[] { "W001", "W002", "W003", "W004", "W005", "W006", "O'Hara", "W008", "W009" }, SelectNames(new SQLFilterBuilder(sql, parameters)));
		}

		[Fact]
		public void IsNullOrEmptyFilterOnAnExpressionMatchesEmptyText()
		{
			object[] parameters;
			string sql = SQLHelper.SQLLegacyToStringWithParametersProcessor.ToString(new FunctionOperator(FunctionOperatorType.IsNullOrEmpty,
				new FunctionOperator(FunctionOperatorType.Substring, new OperandProperty("Name"), new OperandValue(5))), Column, 0, out parameters);

			Assert.Equal(TestDatabase.Rows - 1, SelectNames(new SQLFilterBuilder(sql, parameters)).Count);
		}

		[Fact]
		public void LegacyEqualsFilterKeepsTheWordsTrueAndFalseInText()
		{
			Assert.Equal("Widget.Name LIKE 'True or False'", SQLHelper.GetWhereClause(new BinaryOperator("Name", "True or False"), Column));
		}

		[Fact]
		public void LegacyEqualsFilterComparesTwoProperties()
		{
			Assert.Equal("Widget.Name = Widget.Code", SQLHelper.GetWhereClause(new BinaryOperator(new OperandProperty("Name"), new OperandProperty("Code"), BinaryOperatorType.Equal), Column));
		}

		[Fact]
		public void CommandWithOneTextValueRunsAgainstTheDefaultDatabase()
		{
			TestDatabase.EnsureCreated();
			Assert.Equal(1, SQLCommandParams.Execute("UPDATE Widget SET Qty = Qty WHERE Name = {0}", "W250"));
		}

		[Fact]
		public void AppendedFilterParametersAreRenumbered()
		{
			SQLFilterBuilder where = new SQLFilterBuilder("Widget.Qty = {0}", 3);
			where.AppendWhereSQL("AND", new SQLFilterBuilder("Widget.WidgetNo <= {0}", 50));

			Assert.Equal("Widget.Qty = {0} AND Widget.WidgetNo <= {1}", where.GetFilterString());
			Assert.Equal(new[] { "W003", "W013", "W023", "W033", "W043" }, SelectNames(where));
		}

		[Fact]
		public void NativeSqlEscapesEachKindOfValue()
		{
			SQLFilterBuilder where = new SQLFilterBuilder();
			where.AppendField("Name", "O'Hara");
			where.AppendWhereSQL("AND", "Flag = {0} AND Price = {1}", true, 2.50m);
			where.AppendWhereSQL("OR", new SQLFilterBuilder());
			where.Append(" AND ");
			where.AppendField("Code", null, true);

			Assert.Equal("Name='O''Hara' AND Flag = 1 AND Price = 2.50 AND Code IS NULL", where.ToString());
		}
	}
}
