/*
 * Builds the list of attribute values for one common item and derives the item's generated number
 * and two descriptions from it. DataPortal_Fetch takes a Criteria and loads the attribute
 * definitions of the item's class and the values stored for the item. It merges them so each
 * definition gets one entry, plus orphan entries for stored values whose definition is outside the
 * class. The generation methods read the item's classes, its ValueList and the settings exposed by
 * CommonItemMgr. With fCommit they also use up and advance sequence numbers; the other flags only
 * preview them.
 */
namespace ValviVik.CribMaster.Data.Util
{
	using System;
	using System.Linq;
	using System.Collections;
	using System.Collections.Generic;
	using Csla;
	using Csla.WORMapper;
	using Csla.WORMapper.Util;
	using ValviVik.CribMaster.Util;

    [Serializable()]
	public class CommonItemAttributeValueList : ValviVik.CribMaster.Util.TransactionalObjectBusinessList<CommonItemAttributeValueList, CommonItemAttributeValue>, Csla.WORMapper.ITransactionable, Csla.WORMapper.ISimpleTransaction, Csla.Core.ITrackStatus
	{

        /// <summary>
        /// Accepts only the nested Criteria; any other criteria object ends in ArgumentException.
        /// </summary>
        protected override void DataPortal_Fetch(object criteria)
		{
			if (criteria is Criteria)
			{
				Criteria crit = (Criteria)criteria;
				LoadAttributeValues(crit.ClassNo, crit.CINo);
			}
			else
				throw new System.ArgumentException("Unsuppported criteria type");
		}

		[Serializable()]
		class Criteria
		{
			/// <summary>
			/// Leaves CINo null, and the single-argument GetList passes that null on to the value
			/// query.
			/// </summary>
			public Criteria(int classNo)
			{
				ClassNo = classNo;
			}

			public Criteria(int classNo, int? cINo)
			{
				ClassNo = classNo;
				CINo = cINo;
			}

			public int ClassNo {get; protected set;}
			public int? CINo { get; protected set; }
		}


        /// <summary>
        /// Switches off the list's change notifications for the load; the finally block turns them
        /// back on even when the merge throws for a value whose definition cannot be found.
        /// </summary>
        internal void LoadAttributeValues(int classNo, int? ciNo)
		{
			// Turn off list changed events while we do the bulk load
			this.RaiseListChangedEvents = false;
			try
			{
				// Load the list of all possible attributes
				WORMapperReadOnlyListBase<AttributeDef> attributes
					= AttributeDef.GetReadOnlyList("ATTRIBUTECLASSNO={0}", "ATTRIBUTEDEFNO", classNo);
				// Load the list of values stored in the DB for this item
				WORMapperReadOnlyListBase<AttributeValue> values		
					= AttributeValue.GetReadOnlyList("ATTRIBUTECINO={0}", "ATTRIBUTEDEFNO", ciNo);
				// Merge the two lists
				ValueMerger.MergeValues(this, attributes, values, ciNo);
			}
			finally
			{
				this.RaiseListChangedEvents = true;
			}
		}

		/// <summary>
		/// Walks the class's attribute definitions (left) against the item's stored values (right),
		/// compared by AttributeDefNo, with a missing value number counting as 0. A matched pair, a
		/// definition with no value and a value with no matching definition each add one entry to
		/// the output list.
		/// </summary>
		class ValueMerger : SimpleMergeEngine<AttributeDef, AttributeValue>
		{
			private CommonItemAttributeValueList _list;
		    private int? _CINo;

			public static void MergeValues(CommonItemAttributeValueList output,
				IList<AttributeDef> left, IList<AttributeValue> right, int? CINo)
			{
				// The matched-pair callback captures output and CINo directly, but the unmatched
				// overrides read _list and _CINo, so both fields must be set before DoMerge runs.
				var engine = CreateMergeEngine<ValueMerger>(left, right
					, (x, y) => x.AttributeDefNo.CompareTo(y.AttributeDefNo.GetValueOrDefault(0))
					, (x, y) => AddValue(output, x, y, false, CINo));
				engine._list = output;
			    engine._CINo = CINo;
				engine.DoMerge();
			}

			private static CommonItemAttributeValue AddValue(CommonItemAttributeValueList output,
				AttributeDef x, AttributeValue y, bool isOrphan, int? CINo)
			{
				var value = CommonItemAttributeValue.Create(x, y, isOrphan, CINo);
				output.Add(value);
				return value;
			}

			/// <summary>
			/// A definition with no stored value still gets an entry, created with a null value.
			/// </summary>
			protected override AdvanceFlag UnmatchedLeftItem(AttributeDef leftItem)
			{
				AddValue(_list, leftItem, null, false, _CINo);
				return base.UnmatchedLeftItem(leftItem);
			}

			/// <summary>
			/// A stored value whose definition is outside the class is looked up on its own and
			/// added as an orphan; if no definition exists at all, loading the item fails with
			/// WxException.
			/// </summary>
			protected override AdvanceFlag UnmatchedRightItem(AttributeValue rightItem)
			{
				AttributeDef def = AttributeDef.Get(rightItem.AttributeDefNo);
				if (def != null)
					AddValue(_list, def, rightItem, true, _CINo).IsOrphan = true;
				else
					throw new WxException($"Attribute value with key [{rightItem.AttributeValueNo}] " +
						"has an invalid attribute definition. This item cannot be loaded");
			    return base.UnmatchedRightItem(rightItem);
			}
		}

		/// <summary>
		/// Children are saved only under a CommonItem parent, which is handed to each child's
		/// Update within the same transaction; any other parent raises InvalidOperationException.
		/// </summary>
		protected override void UpdateChild(TransactionContext transaction, CommonItemAttributeValue child)
		{
			CommonItem commonItem = Parent as CommonItem;
			if (commonItem == null) throw new InvalidOperationException();
			child.Update(transaction, commonItem);
		}

		/// <summary>
		/// The values are single bits, but the generation methods compare with == rather than
		/// testing bits, so a combined value such as fNew | fCommit (6) matches none of the
		/// single-flag branches.
		/// </summary>
		public enum GenerateFlags
		{
			fRegenerate = 1, //Item already exists in the database and only the attributes may be regenerated.
			fNew = 2, //Item is new and has not been saved in the database.
			fCommit = 4
		}

		/// <summary>
		/// When the item number is marked as overridden, the stored CINumber is returned unchanged;
		/// a null override flag counts as not overridden.
		/// </summary>
		public string GenerateItemNumber(CommonItem pCI, GenerateFlags nFlags)
		{
			String strItemNumber = String.Empty;

			if (!(pCI.CINumberOvr).GetValueOrDefault(false))
			{
				strItemNumber = ComputeItemNumber(pCI, nFlags);
			}
			else
			{
				strItemNumber = pCI.CINumber;                                    
			}
			return strItemNumber;
		}

		/// <summary>
		/// The SequenceType setting picks one of two schemes. Global: a prefix plus one sequence
		/// number, so prefix "IT", precision 5 and sequence 42 give "IT00042". Per class: the major
		/// and minor codes with a class sequence suffix, or, when neither class uses sequences,
		/// attribute parts appended after the class codes.
		/// </summary>
		public string ComputeItemNumber(CommonItem pCI, GenerateFlags nFlags)
		{
			String strItemNumber = String.Empty;
			ClassDef pMinorClass = pCI.MinorClassDefObject;
			ClassDef pMajorClass = pCI.MajorClassDefObject;

			if (CommonItemMgr.GetSequenceOption() == CommonItemMgr.SEQ_TYPE_GLOBAL)
			{
				String strSuffix = String.Empty;
				bool bHasGlobalSequence = false;
				//If we are regenerating an existing item's attributes, don't increment or assign
				//a new sequence.
				if (nFlags != GenerateFlags.fNew)
				{
					if (pCI.CIGenSequence != null)
					{
						CommonItemMgr.GetSequentialSuffix(out strSuffix, (long)pCI.CIGenSequence,
														  CommonItemMgr.GetSequencePrecision());
						bHasGlobalSequence = true;
					}
				}
				if (bHasGlobalSequence == false)
				{
					// The global counter is read every time but written back, incremented, only
					// for fCommit, and only then is the number stored on the item.
					long nGlobalSequence =
						CommonItemMgr.GetNextSequence(nFlags == GenerateFlags.fCommit);
					if (nFlags == GenerateFlags.fCommit)
					{
						pCI.CIGenSequence = (int) nGlobalSequence;
					}
					CommonItemMgr.GetSequentialSuffix(out strSuffix, nGlobalSequence, 
					                                  CommonItemMgr.GetSequencePrecision());
				}
				strItemNumber = CommonItemMgr.GetSequencePrefix() + strSuffix;
				return strItemNumber;
			}

			// A missing class shows as "?" in place of its code.
			if (pMinorClass == null)
				strItemNumber = "?";
			else
				strItemNumber = pMinorClass.ClassIDCode;

			String strTemp = String.Empty;
			// Example: minor code "CD" with sequence 7 and three minimum digits gives "CD007", and
			// prepending the major code "AB" then gives "ABCD007".
			bool bMinorHasSeqSuffix =
				AppendSequentialSuffix(out strTemp, pMinorClass, pCI, nFlags);
			if (bMinorHasSeqSuffix)
				strItemNumber += strTemp;
			
			if (pMajorClass == null)
				strItemNumber = "?" + strItemNumber;
			else
				strItemNumber = pMajorClass.ClassIDCode + strItemNumber;

			//If this item has a sequential suffix from the minor class, don't get one from
			//the major class. The sequential suffix is global.
			if (bMinorHasSeqSuffix)
			{
				return strItemNumber;
			}
			// The major class suffix is tried only when the minor class added none; either suffix
			// returns before the attribute loop and the upper-case step.
			if (AppendSequentialSuffix(out strTemp, pMajorClass, pCI, nFlags))
			{
				strItemNumber += strTemp;
				return strItemNumber;
			}
			//Loop through the list of attributes looking for ones that participate in the item 
			//number.
			foreach (CommonItemAttributeValue pCIAttr in pCI.ValueList)
			{
				// Attributes are taken in ValueList order, not sorted by AttributeSequence as in
				// the description methods. Empty values are skipped. A null ValueIDGenType passes
				// the != 0 test, so its ID code is still appended while the switch adds nothing.
				AttributeDef pAD = pCIAttr.AttributeDefObject;
				if (!String.IsNullOrEmpty(pCIAttr.Value))
				{
					if (pAD.ValueIDGenType != 0)
					{
						if (!String.IsNullOrEmpty(pAD.AttributeIDCode))
							strItemNumber += pAD.AttributeIDCode;
						switch (pAD.ValueIDGenType.GetValueOrDefault(CommonItemMgr.GEN_TYPE_NONE))
						{
							case CommonItemMgr.GEN_TYPE_PREFIX:
								// A value longer than ValueIDLen is cut to that length, so "STEEL"
								// with length 3 adds "STE"; shorter values are added whole.
								if ((pCIAttr.Value.Length) > (pAD.ValueIDLen.GetValueOrDefault(0)))
									strItemNumber += (pCIAttr.Value).Substring(0, pAD.ValueIDLen.GetValueOrDefault(0));
								else
									strItemNumber += (pCIAttr.Value);
								break;

							case CommonItemMgr.GEN_TYPE_ALL:
								strItemNumber += (pCIAttr.Value);
								break;

							case CommonItemMgr.GEN_TYPE_ABBREVIATION:
								strItemNumber += (pCIAttr.GetAbbreviation());
								break;

							case CommonItemMgr.GEN_TYPE_NUMBER:
								strItemNumber += (pCIAttr.GetNumber(pAD.ValueIDLen.GetValueOrDefault(0)));
								break;
						}
					}
				}
			}
			if (CommonItemMgr.CNSUpperCaseID())
				strItemNumber = strItemNumber.ToUpperInvariant();

			// An empty result falls back to the stored CINumber.
			if (String.IsNullOrEmpty(strItemNumber))
				return pCI.CINumber;
			return strItemNumber;
		}

		/// <summary>
		/// When Description1 is not overridden, it is rebuilt from the class prefix made by
		/// CommonItemMgr.BuildDescriptionPrefix. Each valued attribute whose Desc1 generation type
		/// is not none is then added, in AttributeSequence order.
		/// </summary>
		public String GenerateDescription1(CommonItem pCI)
		{
			if (!(pCI.CIDescription1Ovr).GetValueOrDefault(false))
			{
				String sDesc1;

				ClassDef pMinorClass = pCI.MinorClassDefObject;
				String strMinor;
				if (pMinorClass == null)
					strMinor = "<No minor class>";
				else
					strMinor = pMinorClass.ClassDesc1Code;
				ClassDef pMajorClass = pCI.MajorClassDefObject;
				String strMajor;
				if (pMajorClass == null)
					strMajor = "<No major class>";
				else
					strMajor = pMajorClass.ClassDesc1Code;
				CommonItemMgr.BuildDescriptionPrefix(strMajor, strMinor, out sDesc1);

				String strSeparator = GlobalSettingsCache.Get("CNS", "SeparatorChar", String.Empty);

				// nIndex counts every attribute visited, skipped ones included, so the separator
				// (a space when the setting is empty) goes before any added attribute except the
				// first in sequence.
				int nIndex = 0;
                //Loop through the list of attributes looking for ones that participate in the 
                //description.
			    foreach (CommonItemAttributeValue pCIAttr in pCI.ValueList.OrderBy(x => x.AttributeSequence))
			    {
			        nIndex++;
			        AttributeDef pAD = pCIAttr.AttributeDefObject;
			        if (!String.IsNullOrEmpty(pCIAttr.Value))
				    {
                        if (pAD.ValueDesc1GenType != CommonItemMgr.GEN_TYPE_NONE)
						{
							//add separator if needed
							if (nIndex > 1)
							{
								sDesc1 = sDesc1 + (String.IsNullOrEmpty(strSeparator) ? " " : strSeparator);
							}
							if (!String.IsNullOrEmpty(pAD.AttributeDesc1Code))
							{
							    // A code containing "%s" is handed to FormatValueEx as a template
							    // in place of the "code=value" form; continue skips the plain
							    // value append.
							    if (pAD.AttributeDesc1Code.Contains("%s"))
							    {
							        sDesc1 = sDesc1 + (pCIAttr.FormatValueEx(pAD.AttributeDesc1Code, pAD.ValueDesc1GenType.GetValueOrDefault(CommonItemMgr.GEN_TYPE_NONE)));
							        continue;
							    }
							    else
							        sDesc1 = sDesc1 + pAD.AttributeDesc1Code + "=";
							}
							sDesc1 = sDesc1 + (pCIAttr.FormatValue(pAD.ValueDesc1GenType.GetValueOrDefault(CommonItemMgr.GEN_TYPE_NONE)));
                        } //end if genType != none
				    } //end if has value
			    } //end for each attribute

                // Upper-casing defaults to on. TrimEnd removes trailing whitespace, such as the
                // space BuildDescriptionPrefix leaves after the class codes when no attribute
                // follows.
                if (!String.IsNullOrEmpty(sDesc1))
				{
                    if (GlobalSettingsCache.Get("CNS", "UpperCaseDescription1", true))
                        sDesc1 = sDesc1.ToUpperInvariant();
                    sDesc1 = sDesc1.TrimEnd();
				}

				return sDesc1;
			}
			else
			{
				return pCI.CIDescription1;
			}
		}

		/// <summary>
		/// Same shape as GenerateDescription1 but with the Desc2 fields. The value itself is
		/// appended by the switch below, which runs for every attribute, including ones with an
		/// empty value.
		/// </summary>
		public string GenerateDescription2(CommonItem pCI)
		{
			if (!(pCI.CIDescription2Ovr).GetValueOrDefault(false))
			{
				string sDesc2;

				ClassDef pMinorClass = pCI.MinorClassDefObject;
				String strMinor;
				if (pMinorClass == null)
					strMinor = "<No minor class>";
				else
					strMinor = pMinorClass.ClassDesc2Code;
				ClassDef pMajorClass = pCI.MajorClassDefObject;
				String strMajor;
				if (pMajorClass == null)
					strMajor = "<No major class>";
				else
					strMajor = pMajorClass.ClassDesc2Code;
				CommonItemMgr.BuildDescriptionPrefix(strMajor, strMinor, out sDesc2);
				
				String strSeparator = GlobalSettingsCache.Get("CNS", "SeparatorChar", String.Empty);
				int nIndex = 0;
				
				//Loop through the list of attributes looking for ones that participate in the description.

                foreach (CommonItemAttributeValue pCIAttr in pCI.ValueList.OrderBy(x=>x.AttributeSequence))
				{
					AttributeDef pAD = pCIAttr.AttributeDefObject;
					nIndex++;
                    if (!String.IsNullOrEmpty(pCIAttr.Value))
					{
					    if (pAD.ValueDesc2GenType != CommonItemMgr.GEN_TYPE_NONE)
						{
							//add separator if needed
							if (nIndex > 1)
							{
                                sDesc2 = sDesc2 + (String.IsNullOrEmpty(strSeparator) ? " " : strSeparator);
							}
							if (!String.IsNullOrEmpty(pAD.AttributeDesc2Code))
							{
							    if (pAD.AttributeDesc2Code.Contains("%s"))
							    {
							        sDesc2 = sDesc2 + (pCIAttr.FormatValueEx(pAD.AttributeDesc2Code, pAD.ValueDesc2GenType.GetValueOrDefault(CommonItemMgr.GEN_TYPE_NONE)));
							        continue;
							    }
							    else
							        sDesc2 = sDesc2 + pAD.AttributeDesc2Code + "=";
							}
						}
					}//end if has value
					// Reached for every attribute not handled through a "%s" template. PREFIX cuts
					// the value to ValueDesc2Len, so "COPPER" with length 2 adds "CO"; an empty or
					// null value adds nothing visible.
					switch(pAD.ValueDesc2GenType.GetValueOrDefault(CommonItemMgr.GEN_TYPE_NONE))
					{
					case CommonItemMgr.GEN_TYPE_PREFIX:
						if (!string.IsNullOrEmpty(pCIAttr.Value))
						{
							if (pCIAttr.Value.Length > pAD.ValueDesc2Len.GetValueOrDefault(0))
								sDesc2 += (pCIAttr).Value.Substring(0, pAD.ValueDesc2Len.GetValueOrDefault(0));
							else
								sDesc2 += (pCIAttr).Value;
						}
						else
						{
							sDesc2 += (pCIAttr).Value;
						}
						break;

					case CommonItemMgr.GEN_TYPE_ALL:
						sDesc2 += (pCIAttr).Value;
						break;

					case CommonItemMgr.GEN_TYPE_ABBREVIATION:
						sDesc2 += (pCIAttr).GetAbbreviation();
						break;

					case CommonItemMgr.GEN_TYPE_NUMBER:
						sDesc2 += (pCIAttr).GetNumber(pAD.ValueDesc2Len.GetValueOrDefault(0));
						break;
					} //end switch gen type
				}//end for each attribute
                if (!string.IsNullOrEmpty(sDesc2))
				{
                    if (GlobalSettingsCache.Get("CNS", "UpperCaseDescription2", true))
                        sDesc2 = sDesc2.ToUpperInvariant();
                    sDesc2 = sDesc2.TrimEnd();
				}
				return sDesc2;
			}
			else
			{
				return pCI.CIDescription2;
			}
		}

		/// <summary>
		/// Returns false with an empty suffix unless the class has UseSeqID set. Otherwise the
		/// suffix is the item's saved sequence (for any flag but fNew) or the class's NextSeqID,
		/// padded to MinSeqDigits.
		/// </summary>
		public bool AppendSequentialSuffix(out string suffix, ClassDef r, CommonItem pCI, GenerateFlags nFlags)
		{
			bool retval = false;
			suffix = string.Empty;

			if (r != null && (r.UseSeqID ?? false))
			{
				bool bHasClassSequence = false;
				//If we are regenerating an existing item's attributes, don't increment or assign
				//a new sequence.
				if ((nFlags != GenerateFlags.fNew))
				{
					if (pCI.CIGenSequence.HasValue)
					{
						CommonItemMgr.GetSequentialSuffix(out suffix, pCI.CIGenSequence.Value, r.MinSeqDigits ?? 0);                                                            
						bHasClassSequence = true;
					}
				}

				if (!bHasClassSequence)
				{
					//Only increment the next sequence if this is a commit.
					if (nFlags == GenerateFlags.fCommit)
					{
						// On fCommit the item takes the class's current NextSeqID and the class
						// counter moves up by one; other flags format the same number without
						// changing anything.
						pCI.CIGenSequence = r.NextSeqID ?? 0;
					}
					CommonItemMgr.GetSequentialSuffix(out suffix, r.NextSeqID ?? 0, r.MinSeqDigits ?? 0);
					if ((nFlags == GenerateFlags.fCommit))
					{
						// We only want to save this if it is outside the transaction
						r.NextSeqID = (r.NextSeqID ?? 0) + 1;
						// The class is saved here unless its CommonItem ancestor is this same item
						// and the code is not running on the client.
						if (r.GetAncestor(typeof(CommonItem)) != pCI || ApplicationContext.LogicalExecutionLocation == ApplicationContext.LogicalExecutionLocations.Client)
							r.Save();
					}
				}
				retval = true;
			}
			else
			{
				suffix = string.Empty;
			}
			return retval;
		}

		/// <summary>
		/// Both overloads go through DataPortal.Fetch, which ends in DataPortal_Fetch above.
		/// </summary>
		public static CommonItemAttributeValueList GetList(int classNo)
		{
			return DataPortal.Fetch<CommonItemAttributeValueList>(
				new Criteria(classNo));
		}

		public static CommonItemAttributeValueList GetList(int classNo, int cINo)
		{
			return DataPortal.Fetch<CommonItemAttributeValueList>(
				new Criteria(classNo, cINo));
		}

		/// <summary>
		/// Stamps the given key, converted to int, as AttributeCINo on every entry.
		/// </summary>
		public void SetForeignKey(List<ReferentialIntegrityRule> rules, object key)
		{
			foreach (CommonItemAttributeValue pAttrVal in this)
			{
				pAttrVal.AttributeCINo = Convert.ToInt32(key);
			}
		}

	    public Type ObjectType => typeof(CommonItemAttributeValue);
	}
}
