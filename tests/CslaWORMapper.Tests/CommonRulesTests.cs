using RuleArgs = Csla.Validation.RuleArgs;
using Csla.WORMapper.Validation;
using Xunit;

namespace CslaWORMapper.Tests
{
	/// <summary>
	/// The shared validation rules as a saved Widget row runs them.
	/// </summary>
	public class CommonRulesTests
	{
		[Fact]
		public void UniqueNamePassesASavedRowThatKeepsItsOwnValue()
		{
			TestDatabase.EnsureCreated();
			Widget widget = Widget.Get(3);
			widget.Qty = 4;

			Assert.True(CommonRules.UniqueName<Widget>(widget, new RuleArgs("Name")));
			widget.Name = "W004";
			Assert.False(CommonRules.UniqueName<Widget>(widget, new RuleArgs("Name")));
		}
	}
}
