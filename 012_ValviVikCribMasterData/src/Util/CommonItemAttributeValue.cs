using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Validation;
using Csla.WORMapper;
using System.Linq.Expressions;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.Properties;
using ValviVik.CribMaster.Data.NameValueLists;

namespace ValviVik.CribMaster.Data.Util
{
	/// <summary>
	/// CommonItemAttributeValue is a class that combines AttributeDef and AttributeValue into a
	/// format that the CMUTIL.AttributeValueListUserControl class expects to be able to manipulate.
	/// </summary>
    [DefaultSort("AttributeSequence")]
    [Serializable]
	public class CommonItemAttributeValue : TransactionableObject<CommonItemAttributeValue>
		                                        , IActiveRecord
		                                        , IAttributeValue
	{
		#region Property Definitions

		private static PropertyInfo<AttributeDef> AttributeDefObjectProperty =
			RegisterProperty<AttributeDef>(new PropertyInfo<AttributeDef>("AttributeDefObject"));
        /// <summary>
        /// Gets the Attribute Def Object.
        /// </summary>
        /// <value>The Attribute Def Object.</value>
		public AttributeDef AttributeDefObject
		{
			get { return GetProperty(AttributeDefObjectProperty); }
		}

		private static PropertyInfo<AttributeValue> AttributeValueObjectProperty =
			RegisterProperty<AttributeValue>(new PropertyInfo<AttributeValue>("AttributeValueObject"));
        /// <summary>
        /// Gets the Attribute Value Object.
        /// </summary>
        /// <value>The Attribute Value Object.</value>
        public AttributeValue AttributeValueObject
		{
			get { return GetProperty(AttributeValueObjectProperty); }
		}

        private static PropertyInfo<int> AttributeValueNoProperty =
           RegisterProperty<int>(new PropertyInfo<int>("AttributeValueNo"));
        /// <summary>
        /// Gets the Attribute Value No.
        /// </summary>
        /// <value>The Attribute Value No.</value>
        public int AttributeValueNo
		{
			get { return AttributeValueObject.AttributeValueNo; }
		}
		#endregion

		[DisplayColumn("Name", 0)]
        /// <summary>
        /// Gets the name of the Attribute.
        /// </summary>
        /// <value>The name of the Attribute.</value>
        public string AttributeName
		{
			get { return AttributeDefObject.AttributeName; }
		}

        /// <summary>
        /// Gets the Attribute Def No.
        /// </summary>
        /// <value>The Attribute Def No.</value>
        public int AttributeDefNo
		{
			get { return AttributeDefObject.AttributeDefNo; }
		}

		[DisplayColumn("Type", 2)]
        /// <summary>
        /// Gets the type the Attribute.
        /// </summary>
        /// <value>The type of the Attribute.</value>
        public byte? AttributeTypeNo
		{
			get { return AttributeDefObject.AttributeTypeNo; }
		}

        /// <summary>
        /// Gets the Attribute minimum value.
        /// </summary>
        /// <value>The Attribute minimum value.</value>
        public decimal? AttributeMinValue
		{
			get { return AttributeDefObject.AttributeMinValue; }
		}

        /// <summary>
        /// Gets the Attribute maximum value.
        /// </summary>
        /// <value>The Attribute maximum value.</value>
        public decimal? AttributeMaxValue
		{
			get { return AttributeDefObject.AttributeMaxValue; }
		}

        /// <summary>
        /// Gets value indicating whether the value for this attribute is optional.
        /// </summary>
        /// <value><c>true</c> if the Attribute value is optional; otherwise, <c>false</c>.</value>
        public bool ValueOptional
		{
			// A null flag in the definition counts as required.
			get { return AttributeDefObject.ValueOptional.GetValueOrDefault(false); }
		}

		[DisplayColumn("Sequence", 3)]
        /// <summary>
        /// Gets the Attribute Sequence.
        /// </summary>
        /// <value>The Attribute Sequence.</value>
        public byte? AttributeSequence
		{
			get { return AttributeDefObject.AttributeSequence; }
		}

		[DisplayColumn("Definition", 4)]
        /// <summary>
        /// Gets the Attribute Definition.
        /// </summary>
        /// <value>The Attribute Definition.</value>
        public string AttributeDefinition
		{
			get { return AttributeDefObject.AttributeDefinition; }
		}

		[DisplayColumn("Comment", 5)]
        /// <summary>
        /// Gets the Attribute Comment.
        /// </summary>
        /// <value>The Attribute Comment.</value>
        public string AttributeComment
		{
			get { return AttributeDefObject.AttributeComments; }
		}

        /// <summary>
        /// Gets a value indicating whether to use a predefined value list for the 
		/// attributes value.
        /// </summary>
        /// <value><c>true</c> if use a predefined value list for the attributes value; otherwise, <c>false</c>.</value>
        public bool UseValueList
		{
			// A null flag in the definition means no value list is used.
			get { return AttributeDefObject.UseValueList.GetValueOrDefault(false); }
		}

        /// <summary>
        /// Gets a value indicating whether Attribute value must be unique.
        /// </summary>
        /// <value>A value indicating whether Attribute value must be unique.</value>
        public bool? NonUnique
		{
			get { return AttributeDefObject.NonUnique; }
		}

		[DisplayColumn("Value", 1)]
        /// <summary>
        /// Gets or sets the attribute value.
        /// </summary>
        /// <value>The attribute value.</value>
        public string Value
		{
			get { return AttributeValueObject.CValue; }
			set
			{
				// Only a real change raises PropertyHasChanged, so rules and dirty tracking are
				// not triggered by setting the same text again; String.Equals treats two nulls as
				// equal.
				if (!String.Equals(AttributeValueObject.CValue, value))
				{
					AttributeValueObject.CValue = value;
					PropertyHasChanged("Value");
				}
			}
		}

        /// <summary>
        /// Gets attribute Floating Point value.
        /// </summary>
        /// <value>Attribute Floating Point value.</value>
        [System.ComponentModel.Browsable(false)]
        public decimal? FValue
		{
			get { return AttributeValueObject.FValue; }
			internal set { AttributeValueObject.FValue = value; }
		}

        /// <summary>
        /// Gets a value indicating whether [the Override of FValue has been set].
        /// </summary>
        /// <value>a value indicating whether [the Override of FValue has been set].</value>
        [System.ComponentModel.Browsable(false)]
        public bool? OvrFValue
		{
			get { return AttributeValueObject.OvrFValue; }
			internal set { AttributeValueObject.OvrFValue = value; }
		}

        /// <summary>
        /// Gets the CINo of the item this attribute value belongs to.
        /// </summary>
        /// <value>The CINo of the owning item.</value>
        public int? AttributeCINo
		{
			get { return AttributeValueObject.AttributeCINo; }
			internal set { AttributeValueObject.AttributeCINo = value; }
		}

		private static PropertyInfo<bool> IsOrphanProperty =
		   RegisterProperty<bool>(new PropertyInfo<bool>("IsOrphan"));

        /// <summary>
        /// Gets value indicating whether this instance is a new item not associated to an existing item.
        /// </summary>
        /// <value><c>true</c> if this instance is a new item not associated to an existing item; otherwise, <c>false</c>.</value>
        public bool IsOrphan
		{
			get { return GetProperty(IsOrphanProperty); }
			protected internal set { SetProperty(IsOrphanProperty, value); }
		}

        /// <summary>
        /// Creates the specified attribute def.
        /// </summary>
        /// <param name="ad">The attribute def.</param>
        /// <param name="y">The attribute value.</param>
        /// <param name="isOrphan">value indicating whether [this attribute should be managed independently or owned by an item].</param>
        /// <param name="CINo">value of the CIno this attribute is assiciated to</param>
        /// <returns>a new CommonAttributeValue instance</returns>
        public static CommonItemAttributeValue Create(AttributeDef ad, AttributeValue y, bool isOrphan, int? CINo)
		{
			// Initialize our object.
            CommonItemAttributeValue val = CommonItemAttributeValue.Create();
			// The definition is loaded before the value so that the rules run below, which read
			// AttributeDefObject, can resolve it.
			val.LoadProperty(AttributeDefObjectProperty, ad);

            // Create the Attribute value object if possible..
            // You can not have a value without a parent item
            // The orphan properties does not apply to attribute values. That is all up to the
            // Attribute definition, for us we are it here.
			if (y == null) {
                // When no stored value is passed, a new child value is created for the given CINo
                // and this definition's number, so every instance always has a value object.
                y = AttributeValue.CreateChild(CINo, ad.AttributeDefNo);
            }

			// Load the passed in properties.
			val.LoadProperty(AttributeValueObjectProperty, y);
            // Rules are checked only when the value has no owning item, that is AttributeCINo is
            // null or 0; values loaded for an existing item skip the check until edited.
            bool rule = y.AttributeCINo.GetValueOrDefault(0) == 0;

            // Mark this as a child, it is owned by CommonItem
            val.MarkAsChild();

            // Check the rules. We are forcing checking of the rules for new attributes
            if (rule)
                val.ValidationRules.CheckRules();

            return val;
		}

        /// <summary>
        /// Gets a value indicating whether this instance is dirty.
        /// </summary>
        /// <value><c>true</c> if this instance is dirty; otherwise, <c>false</c>.</value>
        public override bool IsDirty
		{
            // Dirtiness comes only from the wrapped value object, so changes to IsOrphan or the
            // definition never make this instance dirty.
            get { return this.AttributeValueObject.IsDirty; }
		}

		#region Constructor
        private CommonItemAttributeValue()
		{
            DisableIEditableObject = true;
		}

        /// <summary>
        /// Called when [data portal_ create].
        /// </summary>
		protected override void DataPortal_Create()
		{ }
		#endregion

        /// <summary>
        /// Updates the CommonItemAttributeValue object
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="parent"></param>
        internal void Update(TransactionContext transaction, CommonItem parent)
        {
            // An empty value on a stored record deletes the row, and a fresh blank child replaces
            // it so the property is never left pointing at a deleted object. A new record with an
            // empty value still goes through Update.
            if ((String.IsNullOrEmpty(this.Value)) && !this.AttributeValueObject.IsNew)
			{
                int? ciNo = this.AttributeCINo;
                this.AttributeValueObject.Delete(transaction);
                this.LoadProperty(AttributeValueObjectProperty, AttributeValue.CreateChild(ciNo, this.AttributeDefNo));
			}
			else
			{
                this.AttributeValueObject.Update(transaction);
			}
            // Marking old after either branch affects only this wrapper; the delete check reads
            // the value object's own IsNew state.
            this.MarkOld();
        }

		#region Attribute Conversion Methods

        /// <summary>
        /// Gets the abbreviation.
        /// </summary>
        /// <returns>The abbreviation</returns>
		public string GetAbbreviation()
		{
			if (!string.IsNullOrEmpty(this.Value))
			{
				// The lookup goes to the stored value list by definition number and exact text. A
				// non-empty value with no match throws, and an empty or null value returns an
				// empty string.
				AttributeValueList avl = AttributeValueList.GetFirst("AVLAttributeDefNo={0} AND AVLText={1}", string.Empty, this.AttributeDefNo, this.Value);
				if (avl != null)
					return avl.AVLAbbreviation;
				else
					ValviVik.CribMaster.Util.WxException.Throw(string.Format("Value '{0}' does not appear to be a valid list entry for attribute '{1}'", this.Value, this.AttributeDefNo));
			}
			return "";
		}

        /// <summary>
        /// Returns a string that pads the value with the specified number of digits from the right side
        /// </summary>
        /// <param name="nLen">The number of digits to pad</param>
        /// <returns>a padded string</returns>
		public string GetNumber(int nLen)
		{
			string pszNumber;
			switch (this.AttributeTypeNo)
			{
				case 0:
					pszNumber = this.Value;
					break;
				case 1:
					// Type 1 reads FValue, not the text, and truncates toward zero, e.g. 12.9
					// gives "12". It fails if FValue has not been set.
					long nValue = (long)this.FValue.Value;
					pszNumber = string.Format("{0}", nValue);
					break;
				case 2:
					int nPos = this.Value.IndexOf(".");
					// For type 2 a point at position 0 is not treated as a decimal point.
					// Otherwise nLen digits are kept after the point, e.g. "3.14159" with nLen 2
					// gives "3.14"; Math.Min stops the cut past the end.
					if (nPos > 0)
					{
						if (nLen > 0)
							pszNumber = this.Value.Substring(0, Math.Min(nPos + 1 + nLen, this.Value.Length));
						else
							pszNumber = this.Value;
					}
					else
					{
						pszNumber = this.Value;
					}
					break;
				case 3:
					int nDecimalPos = this.Value.IndexOf("/");
					// For type 3 the text is cut after the run of digits that follows the first
					// slash, e.g. "1/2in" gives "1/2". A slash at position 0 keeps the whole
					// value.
					if (nDecimalPos > 0)
					{
						int nCounter = 0;
						char[] csaInstring = (this.Value).ToCharArray();

						nDecimalPos++;
						nCounter += nDecimalPos;

						while ((nCounter < csaInstring.Length) && (Char.IsDigit(csaInstring[nCounter])))
						{
							nCounter++;
							nDecimalPos++;
						}
						pszNumber = this.Value.Substring(0, nDecimalPos);
					}
					else
					{
						pszNumber = this.Value;
					}

					break;
				default:
					// Other types, including a null type, give an empty string.
					return "";
			}
			return pszNumber;
		}
        /// <summary>
        /// Formats the value.
        /// </summary>
        /// <param name="pszFormat">The format.</param>
        /// <param name="nValueFormat">The value format.</param>
        /// <returns>The formatted value</returns>
		public string FormatValueEx(string pszFormat, byte nValueFormat)
		{
			string pszValue = this.FormatValue(nValueFormat);

			// Every "%s" in the format is replaced, not just the first.
			return pszFormat.Replace("%s", pszValue);
		}

        /// <summary>
        /// Formats the value.
        /// </summary>
        /// <param name="nFormat">The format.</param>
        /// <returns>the formatted value</returns>
		public string FormatValue(byte nFormat)
		{
			AttributeDef ad = this.AttributeDefObject;
			string pszValue = string.Empty;
			// Formats outside 1 to 4 return an empty string.
			switch (nFormat)
			{
				case 1:
					// Format 1 keeps the first ValueDesc1Len characters; a value shorter than that
					// length is returned whole, and a null value or null length gives an empty string.
					string pszText = this.Value ?? string.Empty;
					pszValue = pszText.Substring(0, Math.Min(pszText.Length, (int)ad.ValueDesc1Len.GetValueOrDefault(0)));
					break;

				case 2:
					pszValue = this.Value;
					break;

				case 3:
					pszValue = this.GetAbbreviation();
					break;

				case 4:
					pszValue = this.GetNumber(ad.ValueDesc1Len.GetValueOrDefault(0));
					break;
			}	// end of switch
			return pszValue;
		}
		#endregion

		#region Business Rules and Validation

        /// <summary>
        /// Adds the business rules.
        /// </summary>
        protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
			// The numbers set rule priority: the required check runs first, then type and range,
			// then list membership.
			ValidationRules.AddRule(new RuleHandler<CommonItemAttributeValue, RuleArgs>(ValueIsRequired), 
				                    "Value", 1);
			ValidationRules.AddRule(new RuleHandler<CommonItemAttributeValue, RuleArgs>(ValidateValue), "Value", 2);
            ValidationRules.AddRule(new RuleHandler<CommonItemAttributeValue, RuleArgs>(ValueIsInList), "Value", 3);
		}

        /// <summary>
        /// Validates the specified Attribute's value.
        /// </summary>
        /// <param name="target">The target CommonItemAttributeValue object.</param>
        /// <param name="e">The <see cref="Csla.Validation.RuleArgs"/> instance containing the event data.</param>
        /// <returns><c>true</c> if the specified value is valid; otherwise, <c>false</c></returns>
		protected static bool ValidateValue(CommonItemAttributeValue target, RuleArgs e)
		{
			bool ruleResult = true;
			if ((!string.IsNullOrEmpty(target.Value)))
			{
				AttributeValueParser parser = new AttributeValueParser();
				int nValueType;
				string pszValue;
				// With the FValue override on, the type is guessed from the text; otherwise the
				// text is still parsed for FValue but is assumed to be of the attribute's own type.
				if (target.OvrFValue.GetValueOrDefault(false))
				{
					parser.ParseValue(target.Value);
					nValueType = parser._nGuessType;
					pszValue = parser._strValue;
				}
				else
				{
					parser.ParseValue(target.Value);
					nValueType = target.AttributeTypeNo.GetValueOrDefault(0);
					pszValue = target.Value;
				}

                if (!CommonItemMgr.IsTypeCompatible(target.AttributeTypeNo.GetValueOrDefault(0), nValueType))
				{
					ruleResult = false;
					e.Description = string.Format(Resource.IDS_MSG_ATTRINVALIDVALUE, pszValue,
											target.AttributeName, AttributeTypeList.GetDescription(target.AttributeTypeNo.Value));
				}
				else if (parser._nGuessType != 0)
				{
					if (!target.OvrFValue.GetValueOrDefault(false))
						target.FValue = parser.GetDecimalEquivalent();
				}
				// The range check applies to every type except 0, and a null type counts here as
				// not 0.
				if (target.AttributeTypeNo != 0)
				{
					decimal decMinValue = target.AttributeMinValue.GetValueOrDefault(0);
					decimal decMaxValue = target.AttributeMaxValue.GetValueOrDefault(0);
					// A range is enforced only when min is below max; equal bounds, including both
					// null, turn it off. Example: min 1, max 10 rejects 12.
					if (decMinValue < decMaxValue)
					{
						// A null FValue passes the low bound, because a lifted comparison with
						// null is false, but is compared as 0 against the high bound.
						if ((target.FValue < decMinValue)
							||
							(target.FValue.GetValueOrDefault(0) > decMaxValue))
						{
							ruleResult = false;
							e.Description = string.Format(Resource.IDS_MSG_VALUEOUTOFRANGEF,
															decMinValue, decMaxValue, target.AttributeName);
						}
					}
				}
			}
			return ruleResult;
		}

        /// <summary>
        /// Returns true if the supplied attribute is required to have a value.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="e">The <see cref="Csla.Validation.RuleArgs"/> instance containing the event data.</param>
        /// <returns>
        /// true if is required
        /// </returns>
		protected static bool ValueIsRequired(CommonItemAttributeValue target, RuleArgs e)
		{
			bool ruleResult = true;
			// Orphan instances are exempt, so a value with no owning item may stay empty.
			if (!target.ValueOptional && !target.IsOrphan && string.IsNullOrEmpty(target.Value))
			{
				e.Description = string.Format(Resource.IDS_MSG_ATTRIBUTEREQUIRED, target.AttributeName);
				ruleResult = false;
			}
			return ruleResult;
		}

		/// <summary>
		/// Make sure value exists in list
		/// </summary>
		/// <param name="target"></param>
		/// <param name="e"></param>
		/// <returns></returns>
		protected static bool ValueIsInList(CommonItemAttributeValue target, RuleArgs e)
		{
			bool ruleResult = true;
			if (target.UseValueList && !string.IsNullOrEmpty(target.Value))
			{
				// This check uses the definition's loaded list in memory and an exact,
				// case-sensitive match, unlike the stored lookup in GetAbbreviation.
				ruleResult = target.AttributeDefObject.AttributeValueListList
                    .FirstOrDefault(av => av.AVLText == target.Value) != null;

				if (!ruleResult)
					e.Description = string.Format("Value '{0}' is not in the list of specified values", target.Value);
			}
			return ruleResult;
		}

        /// <summary>
        /// Gets a value indicating whether this instance is active record.
        /// </summary>
        /// <value><c>true</c> if this instance is active record; otherwise, <c>false</c>.</value>
        bool IActiveRecord.IsActiveRecord
        {
            // Only values owned by an item count as active records.
            get { return !IsOrphan; }
        }
        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <value>The value.</value>
        public string FromValue
        {
            get { return Value; }
        }
        /// <summary>
        /// Gets the empty value.
        /// </summary>
        /// <value>The empty value.</value>
        public string ToValue
        {
            get { return String.Empty; }
        }
		#endregion
	}
}
