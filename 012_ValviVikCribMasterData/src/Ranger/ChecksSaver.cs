/*
 * Holds one group of checked list entries and turns them into a filter. Create or Get builds the
 * saver, ReplaceChecks or the XML load fills Checks, and AddSelections or SqlAddSelections then
 * appends an OR-group of column comparisons to a caller's running selection. ListKeyType sets the
 * quote character, and the KvUse enum's name decides whether the key or the value text is compared
 * and shown. GaugeType replaces the clause for key "3" with fixed item-type and gauge-type tests.
 */
using System;
using System.Collections.Generic;
using Csla;
using System.Collections;
using System.Reflection;
using ValviVik.CribMaster.Util;
using System.Xml;

namespace ValviVik.CribMaster.Data.Ranger
{
    [Serializable()]
    public class ChecksSaver : Util.TransactionableObject<ChecksSaver>
    {
        private static PropertyInfo<string> SelectionNameProperty = RegisterProperty<string>(new PropertyInfo<string>("SelectionName"));
        /// <summary>
        /// Plain auto-property, not a registered field, so the field manager does not track it;
        /// Create and Get set it from ListKeyType.
        /// </summary>
        public string QuoteChar
        {
            get;
            set;
        }

        public string SelectionName
        {
            get { return GetProperty<string>(SelectionNameProperty); }
            private set { SetProperty<string>(SelectionNameProperty, value); }
        }

        private static PropertyInfo<string> ColumnNameProperty = RegisterProperty<string>(new PropertyInfo<string>("ColumnName"));
        public string ColumnName
        {
            get { return GetProperty<string>(ColumnNameProperty); }
            private set { SetProperty<string>(ColumnNameProperty, value); }
        }

        private static PropertyInfo<string> LabelNameProperty = RegisterProperty<string>(new PropertyInfo<string>("LabelName"));
        public string LabelName
        {
            get { return GetProperty<string>(LabelNameProperty); }
            private set { SetProperty<string>(LabelNameProperty, value); }
        }

        private static PropertyInfo<enumKVUse> KvUseProperty = RegisterProperty<enumKVUse>(new PropertyInfo<enumKVUse>("KvUse"));
        public enumKVUse KvUse
        {
            get { return GetProperty<enumKVUse>(KvUseProperty); }
            private set { SetProperty<enumKVUse>(KvUseProperty, value); }
        }

        private static PropertyInfo<enumListKeyType> ListKeyTypeProperty = RegisterProperty<enumListKeyType>(new PropertyInfo<enumListKeyType>("ListKeyType"));
        public enumListKeyType ListKeyType
        {
            get { return GetProperty<enumListKeyType>(ListKeyTypeProperty); }
            private set { SetProperty<enumListKeyType>(ListKeyTypeProperty, value); }
        }

        private static PropertyInfo<int> GaugeTypeProperty = RegisterProperty<int>(new PropertyInfo<int>("GaugeType"));
        public int GaugeType
        {
            get { return GetProperty<int>(GaugeTypeProperty); }
            set { SetProperty<int>(GaugeTypeProperty, value); }
        }

        /// <summary>
        /// Read through a lazy getter, so the first read of Checks creates and stores an empty
        /// list.
        /// </summary>
        private static PropertyInfo<ChecksList> ChecksProperty = RegisterProperty<ChecksList>(new PropertyInfo<ChecksList>("Checks"));
        public ChecksList Checks
        {
            get
            {
                if (!FieldManager.FieldExists(ChecksProperty))
                    LoadProperty<ChecksList>(ChecksProperty, new ChecksList());
                return GetProperty<ChecksList>(ChecksProperty);
            }
            set { SetProperty<ChecksList>(ChecksProperty, value); }
        }

        #region Factory Methods & Constructors

        protected ChecksSaver()
        {
            DisableIEditableObject = true;
        }

        protected void Child_Update()
        {
            // Checks is tested with FieldExists rather than read, because reading the property
            // would create an empty list just to update it.
            if (FieldManager.FieldExists(ChecksProperty))
                DataPortal.UpdateChild(Checks); //Update the child list
        }

        protected void Child_Insert()
        {
        }

        protected void Child_DeleteSelf()
        {
        }

        public static ChecksSaver Create(string name, string dbColumnName, string labelName, enumListKeyType listKeyType, enumKVUse kVUse)
        {
            ChecksSaver chkSaver = DataPortal.Create<ChecksSaver>();
            chkSaver.SelectionName = name;
            chkSaver.ColumnName = dbColumnName;
            chkSaver.LabelName = labelName;
            chkSaver.ListKeyType = listKeyType;
            // Only ktString keys get single quotes around each compared value; every other key
            // type is compared bare.
            if (chkSaver.ListKeyType == enumListKeyType.ktString)
                chkSaver.QuoteChar = "'";
            else
                chkSaver.QuoteChar = "";
            chkSaver.KvUse = kVUse;
            chkSaver.GaugeType = 0;
            // The saver is marked as a child so a parent object saves it through Child_Update.
            chkSaver.MarkAsChild();

            return chkSaver;
        }

        public void SetDbColumnName(string columnName)
        {
            ColumnName = columnName;
        }

        /// <summary>
        /// Clears Checks and refills it from any list whose items expose Key and Value properties,
        /// read by reflection.
        /// </summary>
        public void ReplaceChecks(IList list)
        {
            Checks.Clear();
            foreach (var item in list)
            {
                string strKey;
                // For ktEnum the key is unboxed to byte, so it is stored as its number, such as
                // "3", not the enum name; a boxed key that is neither a byte nor a byte-based enum
                // throws InvalidCastException.
                if (ListKeyType == enumListKeyType.ktEnum)
                    strKey = ((byte)ReflectHelper.GetPropertyValue(item, "Key")).ToString();
                else
                    strKey = (ReflectHelper.GetPropertyValue(item, "Key")).ToString();
                string strValue = (ReflectHelper.GetPropertyValue(item, "Value")).ToString();

                Checks.Add(strKey, strValue);
            }
        }

        /// <summary>
        /// With no checks both ref strings are left unchanged. Example: selection "A", label "" and
        /// checks (1,x),(2,y) compared by key with no quote give selection "(A) AND ({Col} = 1 OR
        /// {Col} = 2)" and label "LabelName = x or y" when the label uses the value.
        /// </summary>
        public void AddSelections(ref string selection, ref string label)
        {
            string tmpSel = string.Empty;
            string tmpLabel = string.Empty;

            if (Checks == null || Checks.Count == 0) 
                return;

            if (selection.Length > 0)
                tmpSel = string.Format("({0}) AND ", selection);

            // An existing label is extended as "old, LabelName = ..."; an empty one starts at
            // "LabelName = ".
            if (label.Length > 0)
                tmpLabel = string.Format("{0}, {1} = ", label, LabelName);
            else
                tmpLabel = string.Format("{0} = ", LabelName);

            // Parentheses wrap the OR-group only when there are two or more checks.
            if (Checks.Count > 1) tmpSel += "(";

            for (int i = 0; i < Checks.Count; i++)
            {
                if (i > 0) { tmpSel += " OR "; tmpLabel += " or "; }
                // With a non-zero GaugeType, key "3" yields a fixed item-type clause: GaugeType 1
                // tests 'Gauge', and any other non-zero value tests 'Inspected Tool'.
                if (GaugeType > 0 && Checks[i].Key == "3")
                {
                    if (GaugeType == 1)
                        tmpSel += "({INVENTRY.ItemType}=3 AND {INVENTRYGAUGE.GaugeType} = 'Gauge')";
                    else
                        tmpSel += "({INVENTRY.ItemType}=3 AND {INVENTRYGAUGE.GaugeType} = 'Inspected Tool')";
                }
                else
                {
                    // The key is compared when the KvUse name starts with "K"; otherwise the value
                    // is. Braces wrap the column name in the output.
                    if (KvUse.ToString().IndexOf("K") == 0)
                        tmpSel += string.Format("{{{0}}} = {1}{2}{1}", ColumnName, QuoteChar, Checks[i].Key);
                    else
                        tmpSel += string.Format("{{{0}}} = {1}{2}{1}", ColumnName, QuoteChar, Checks[i].Value);
                }

                // The special label text applies only when SelectionName is "ItemTypes" and the
                // key is "3", and it follows GaugeType 0, 1 or other.
                if (this.SelectionName == "ItemTypes" && Checks[i].Key == "3")
                {
                    if (GaugeType == 0)
                        tmpLabel += "Guage w/Inspected Tools";
                    else if (GaugeType == 1)
                        tmpLabel += "Guage";
                    else
                        tmpLabel += "Guage(Inspected Tools)";
                }
                else
                {
                    // The label shows the key when the last "K" in the KvUse name is at index 1,
                    // and the value otherwise, so it can differ from the compared field.
                    if (KvUse.ToString().LastIndexOf("K") == 1)
                        tmpLabel += Checks[i].Key;
                    else
                        tmpLabel += Checks[i].Value;
                }
            }

            if (Checks.Count > 1) tmpSel += ")";
            selection = tmpSel;
            label = tmpLabel;
        }

        /// <summary>
        /// Builds the same OR-group as AddSelections but with bare column names, no label, and
        /// values passed through SqlLiteral.
        /// </summary>
        public void SqlAddSelections(ref string selection)
        {
            string tmpSel = string.Empty;

            if (Checks == null || Checks.Count == 0) 
                return;

            if (selection.Length > 0)
                tmpSel = string.Format("({0}) AND ", selection);


            if (Checks.Count > 1) tmpSel += "(";

            for (int i = 0; i < Checks.Count; i++)
            {
                if (i > 0) tmpSel += " OR ";

                if (GaugeType > 0 && Checks[i].Key == "3")
                {
                    if (GaugeType == 1)
                        tmpSel += "(INVENTRY.ItemType=3 AND INVENTRYGAUGE.GaugeType = 'Gauge')";
                    else
                        tmpSel += "(INVENTRY.ItemType=3 AND INVENTRYGAUGE.GaugeType = 'Inspected Tool')";
                }
                else
                {
                    if (KvUse.ToString().IndexOf("K") == 0)
                        tmpSel += string.Format("{0} = {1}{2}{1}", ColumnName, QuoteChar, SqlLiteral(Checks[i].Key));
                    else
                        tmpSel += string.Format("{0} = {1}{2}{1}", ColumnName, QuoteChar, SqlLiteral(Checks[i].Value));
                }
            }

            if (Checks.Count > 1) tmpSel += ")";
            selection = tmpSel;
        }

        /// <summary>
        /// Doubles single quotes only when values are quoted, so O'Brien becomes 'O''Brien';
        /// unquoted or null values come back unchanged.
        /// </summary>
        private string SqlLiteral(string value)
        {
            if (value != null && QuoteChar == "'")
                return value.Replace("'", "''");
            return value;
        }

        #endregion

        #region SAVE METHODS

        /// <summary>
        /// Reads the saver's fields from the XML node, then loads Checks from the same node.
        /// MarkOld flags the result as existing rather than new.
        /// </summary>
        public static ChecksSaver Get(WxXmlDocument xDoc, XmlNode checkSaver)
        {
            string sElement = xDoc.GetStringFromNode(checkSaver, "SelectionName");
            string cElement = xDoc.GetStringFromNode(checkSaver, "ColumnName");
            string lElement = xDoc.GetStringFromNode(checkSaver, "LabelName");
            enumKVUse kElement = (enumKVUse)xDoc.GetIntFromNode(checkSaver, "KvUse");
            enumListKeyType tElement = (enumListKeyType)xDoc.GetIntFromNode(checkSaver, "ListKeyType");

            ChecksSaver saver = ChecksSaver.Create(sElement, cElement, lElement, tElement, kElement);
            saver.Checks.Get(xDoc, checkSaver);

            saver.MarkOld();

            return saver;
        }

        #endregion
    }
}
