/*
 * Extends XmlDocument with readers and a writer. The readers fetch the inner text of a child found
 * by an XPath under a parent node and turn it into a string, double or int, with a fallback when
 * the node is missing or the text does not parse. The writer builds element markup into
 * MyStringWriter. It is created on first use from whatever MyStringWriter holds at that moment, so
 * that property must be set before the first XmlPush or XmlWrite. XmlPush and XmlPop must pair up,
 * because the depth they share decides when output is flushed.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// An XmlDocument with readers for the text of a named child element.
    /// </summary>
    [Serializable]
    public class WxXmlDocument : XmlDocument
    {
        public string GetStringFromNode(XmlNode parent, string elementName)
        {
            // A null parent and a path that matches nothing both end as an empty string, so
            // callers cannot tell a missing element from an empty one.
            XmlNode node = parent == null ? null : parent.SelectSingleNode(elementName);
            return node == null ? string.Empty : node.InnerText;
        }

        /// <summary>The number in the element, null when it is missing or not a number.</summary>
        public double? GetNullableDoubleFromNode(XmlNode parent, string elementName)
        {
            double value;
            return double.TryParse(GetStringFromNode(parent, elementName), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : (double?)null;
        }

        public int GetIntFromNode(XmlNode parent, string elementName)
        {
            int value;
            // NumberStyles.Integer allows signs and surrounding white space but no decimal point,
            // so "12.0" gives 0, the same as a missing element.
            return int.TryParse(GetStringFromNode(parent, elementName), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        private XmlWriter _writer;
        private int _depth;

        /// <summary>Where XmlPush/XmlWrite/XmlPop write their elements.</summary>
        public StringWriter MyStringWriter { get; set; }

        private XmlWriter Writer
        {
            get
            {
                // Cached after the first call, so setting MyStringWriter later does not redirect a
                // writer already made.
                if (_writer == null)
                    _writer = XmlWriter.Create(MyStringWriter, new XmlWriterSettings { OmitXmlDeclaration = true });
                return _writer;
            }
        }

        public void XmlPush(string elementName)
        {
            Writer.WriteStartElement(elementName);
            _depth++;
        }

        public void XmlPop()
        {
            Writer.WriteEndElement();
            // Flushing only when the outermost element closes means the StringWriter holds the
            // whole fragment once depth returns to zero, and not before.
            if (--_depth == 0)
                Writer.Flush();
        }

        public void XmlPop(string elementName)
        {
            XmlPop();
        }

        public void XmlWrite(string elementName, string value)
        {
            Writer.WriteElementString(elementName, value ?? string.Empty);
        }

        public void XmlWrite(string elementName, bool value)
        {
            // XmlConvert writes the lowercase XML forms "true" and "false".
            XmlWrite(elementName, XmlConvert.ToString(value));
        }
    }
}
