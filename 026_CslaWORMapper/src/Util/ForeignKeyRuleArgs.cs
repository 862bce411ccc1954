using System;
using Csla.Validation;

namespace Csla.WORMapper.Util
{
	/// <summary>
	/// Arguments of the rule that checks a foreign key names an existing primary row.
	/// </summary>
	public class ForeignKeyRuleArgs : RuleArgs
	{
		public ForeignKeyRuleArgs(string propertyName, ReferentialIntegrityRule rule)
			: base(propertyName)
		{
			ReferentialIntegityRule = rule;
		}

		public ReferentialIntegrityRule ReferentialIntegityRule { get; private set; }
	}
}
