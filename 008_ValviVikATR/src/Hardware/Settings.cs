/*
 * Holds one setting choice's display text, value and flag, plus an empty marker attribute.
 */
using System;

namespace ValviVik.ATR.Hardware {
	public class SettingChoice {
		public string ValueDisplay { get; set; }
		public object Value { get; set; }
		public bool Ghost { get; set; }
	}

	public class UsesRfidSettings : Attribute {
	}
}
