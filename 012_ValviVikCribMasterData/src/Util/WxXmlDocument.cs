using System;
using System.Globalization;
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
            XmlNode node = parent == null ? null : parent.SelectSingleNode(elementName);
            return node == null ? string.Empty : node.InnerText;
        }

        public int GetIntFromNode(XmlNode parent, string elementName)
        {
            int value;
            return int.TryParse(GetStringFromNode(parent, elementName), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }
}
